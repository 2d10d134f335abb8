/*
 * Converts energy manager configuration between the application's EnergyManagerDataModel and the
 * communication library's model, reading it from or writing it to a device over an open
 * Communicator. Most fields are copied across with casts. The parts that change shape are the
 * relay patterns, which are folded into one bit mask on read and unfolded into 16 entries on
 * write. The derating values take their list position as the entry index on write, and the relay
 * mode turns SG_Ready into 2 on read.
 */
using System.Linq;

using contracts.datacontracts.models;
using contracts.datacontracts.models.common;

using Jalvalio.InverterCommunication;

namespace BusinessLogic.Services.EnergyManager.Helper
{
    public static class EnergyManagerHelper
    {
        public static EnergyManagerDataModel ReadFromDevice(Communicator communicator)
        {
            // Stays null unless ReadConfiguration runs the callback before it returns, so a null
            // result means the callback did not run.
            EnergyManagerDataModel newModel = null;
            communicator.EnergyManager.ReadConfiguration(communicatorEnergyManagerModel =>
            {
                int bitPattern = 0;

                // Patterns are visited from the highest value down, and each shifts the mask left
                // before adding its flag, so the lowest pattern ends up in bit 0. Example:
                // patterns 0, 1 and 2 enabled as yes, no, yes are visited as 2, 1, 0 and give
                // binary 101, which is 5.
                communicatorEnergyManagerModel.RelaisPatterns.OrderByDescending(i => i.Pattern).ToList()
                .ForEach(i => {bitPattern <<= 1; bitPattern |= i.Enabled ? 1 : 0;});

                // SG_Ready is stored as relay mode 2 and every other relay mode as its numeric
                // value; derating values keep the order the device reports.
                newModel = new EnergyManagerDataModel
                {
                    S0PulsesPerkWh = communicatorEnergyManagerModel.S0PulsesPerkWh,

                    DeratingData = new EnergyManagerDeratingModel
                    {
                        Mode = (int)communicatorEnergyManagerModel.DeratingMode,
                        NominalPower_W = (int)communicatorEnergyManagerModel.DeraringNominalPowerW,
                        PowerLimit_W = (int)communicatorEnergyManagerModel.DeratingPowerLimitW,

                        DeratingValues = communicatorEnergyManagerModel.DeratingPatterns.Select(i => new EnergyManagerDeratingValueModel { Value = i.Value }).ToList(),

                        ControlParamater_kp = communicatorEnergyManagerModel.DeratingContronlParameters.Kp,
                        ControlParamater_ki = communicatorEnergyManagerModel.DeratingContronlParameters.Ki,
                        ControlParamater_kd = communicatorEnergyManagerModel.DeratingContronlParameters.Kd,

                        ControlParamater_MinPeriod = communicatorEnergyManagerModel.DeratingContronlParameters.PeriodeMin_s,
                        ControlParamater_MaxPeriod = communicatorEnergyManagerModel.DeratingContronlParameters.PeriodeMax_s,
                        ControlParamater_LimitPermill = communicatorEnergyManagerModel.DeratingContronlParameters.Limit_Permill,
                    },

                    RelaisControlData = new EnergyManagerRelaisControlModel
                    {
                        Mode = communicatorEnergyManagerModel.RelaisMode == Jalvalio.InverterCommunication.EnergyManager.EMRelaisMode.SG_Ready ? 2 : (int)communicatorEnergyManagerModel.RelaisMode,
                        BitPattern = bitPattern,

                        OnThresholdPowerW = (int)communicatorEnergyManagerModel.RelaisControlParameters.Activation.ThresholdPower_W,
                        OnThresholdDeratingPermill = communicatorEnergyManagerModel.RelaisControlParameters.Activation.ThresholdDerating_Permille,
                        OnHoldTimeSec = (int)communicatorEnergyManagerModel.RelaisControlParameters.Activation.HoldTime_s,
                        OnLatencySec = (int)communicatorEnergyManagerModel.RelaisControlParameters.Activation.Latency_s,

                        OffThresholdPowerW = (int)communicatorEnergyManagerModel.RelaisControlParameters.Deactivation.ThresholdPower_W,
                        OffThresholdDeratingPermill = communicatorEnergyManagerModel.RelaisControlParameters.Deactivation.ThresholdDerating_Permille,
                        OffHoldTimeSec = (int)communicatorEnergyManagerModel.RelaisControlParameters.Deactivation.HoldTime_s,
                        OffLatencySec = (int)communicatorEnergyManagerModel.RelaisControlParameters.Deactivation.Latency_s
                    }
                };

            });

            return newModel;
        }

        /// <summary>
        /// Builds the library model from the application model and returns the result of
        /// WriteConfiguration. Mode values are cast straight to the library enums, so relay mode 2
        /// is sent as the enum member whose value is 2.
        /// </summary>
        public static bool WriteToDevice(Communicator communicator, EnergyManagerDataModel model)
        {
            // For RelaisPatterns, the reversed Range values are ignored and only the Select index
            // is used. This gives entries 0 to 15, each enabled when that bit of BitPattern is
            // set. For example, BitPattern 5 enables entries 0 and 2, which matches the read fold
            // when the device reports patterns 0 to 15.
            Jalvalio.InverterCommunication.EnergyManager.CommunicatorEnergyManagerModel communicatorModel = new Jalvalio.InverterCommunication.EnergyManager.CommunicatorEnergyManagerModel
            {
                S0PulsesPerkWh = model.S0PulsesPerkWh,
                DeratingMode = (Jalvalio.InverterCommunication.EnergyManager.EMDeratingMode)model.DeratingData.Mode,
                DeraringNominalPowerW = (uint)model.DeratingData.NominalPower_W,
                DeratingPowerLimitW = (uint)model.DeratingData.PowerLimit_W,

                DeratingContronlParameters = new Jalvalio.InverterCommunication.EnergyManager.EMDeratingControlParameters
                {
                    Kp = model.DeratingData.ControlParamater_kp,
                    Ki = model.DeratingData.ControlParamater_ki,
                    Kd = model.DeratingData.ControlParamater_kd,
                    PeriodeMin_s = model.DeratingData.ControlParamater_MinPeriod,
                    PeriodeMax_s = model.DeratingData.ControlParamater_MaxPeriod,
                    Limit_Permill = model.DeratingData.ControlParamater_LimitPermill
                },

                DeratingPatterns = model.DeratingData.DeratingValues
                .Select((EnergyManagerDeratingValueModel i, int index) =>
                {
                    // Each derating value's list position becomes its entry index, so the third
                    // value gets index 2.
                    return new Jalvalio.InverterCommunication.EnergyManager.EnergyManagerRippleControlEntry(index, i.Value);
                }).ToList(),

                RelaisMode = (Jalvalio.InverterCommunication.EnergyManager.EMRelaisMode)model.RelaisControlData.Mode,

                RelaisControlParameters = new Jalvalio.InverterCommunication.EnergyManager.EMRelaisControlParameters
                {
                    Activation = new Jalvalio.InverterCommunication.EnergyManager.EMRelaisControlParamertersBase
                    {
                        ThresholdPower_W = (uint)model.RelaisControlData.OnThresholdPowerW,
                        ThresholdDerating_Permille = model.RelaisControlData.OnThresholdDeratingPermill,
                        Latency_s = (uint)model.RelaisControlData.OnLatencySec,
                        HoldTime_s = (uint)model.RelaisControlData.OnHoldTimeSec
                    },

                    Deactivation = new Jalvalio.InverterCommunication.EnergyManager.EMRelaisControlParamertersBase
                    {
                        ThresholdPower_W = (uint)model.RelaisControlData.OffThresholdPowerW,
                        ThresholdDerating_Permille = model.RelaisControlData.OffThresholdDeratingPermill,
                        Latency_s = (uint)model.RelaisControlData.OffLatencySec,
                        HoldTime_s = (uint)model.RelaisControlData.OffHoldTimeSec
                    }
                },

                RelaisPatterns = Enumerable.Range(0, 16).Reverse().Select((i, index) => new Jalvalio.InverterCommunication.EnergyManager.EMRelaisControlEntry(index, (model.RelaisControlData.BitPattern & (1 << index)) > 0)).ToList()
            };

            return communicator.EnergyManager.WriteConfiguration(communicatorModel);
        }
    }
}
