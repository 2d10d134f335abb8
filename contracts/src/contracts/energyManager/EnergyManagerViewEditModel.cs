/*
 * Converts an energy manager's stored settings into an editable view form and writes edits back
 * onto a data model. The constructor decodes the stored shape: the sign of the S0 pulse count
 * becomes a consumption flag, and the numeric derating and relay mode pair becomes one
 * EnergyManagerMode. It also divides derating values by ten and splits the relay bit pattern into
 * sixteen per-bit entries. StoreBack reverses each step. It indexes the view's derating list by
 * the model's derating count, so the model's list must not be longer than the one the view was
 * built from.
 */
using System;
using System.Linq;
using contracts.datacontracts.models;

namespace contracts.contracts.energyManager
{
    /// <summary>
    /// Each member stands for one allowed pairing of derating and relay mode codes, which the
    /// constructor decodes and StoreBack encodes.
    /// </summary>
    public enum EnergyManagerMode
    {
        PowerManagement,
        RelaisControl,
        RippleControl,
        EasyBoxMode,
        // Names the view uses; same values as the members above.
        PowerManager = PowerManagement,
        FreeRelayControl = RelaisControl,
        RippleControlreceiver = RippleControl,
        EasyBox = EasyBoxMode
    }

    /// <summary>
    /// The numbers match the relay mode codes compared as raw integers below: 1 gives
    /// RelaisControl, and 2 switches the relay on under PowerManagement.
    /// </summary>
    public enum EMRelaisMode
    {
        Off = 0,
        InputPattern = 1,
        MinimumPower = 2
    }

    /// <summary>
    /// The numbers match the raw derating mode codes used below: 1 gives ripple control, 2 power
    /// management and 3 EasyBox.
    /// </summary>
    public enum EMDeratingMode
    {
        Off = 0,
        RippleControl = 1,
        PowerLimit = 2,
        EasyBox = 3
    }

    public class EnergyManagerViewEditModel
    {
        #region Public Members

        /// <summary>
        /// The constructor stores only the magnitude, and MeassurementMode_Consumption carries the
        /// sign.
        /// </summary>
        public int S0PulsesPerkWh { get; set; }

        public EnergyManagerMode Mode { get; set; }

        public EMDeratingControl Derating { get; set; }

        public EMRelaisControl Relais { get; set; }

        /// <summary>
        /// StoreBack reads this only under PowerManagement, where it picks relay code 2 instead of
        /// 0.
        /// </summary>
        public bool PowerManagementRelaisActivated { get; set; }

        /// <summary>
        /// This is true when the stored count is zero or positive, and StoreBack negates the count
        /// when it is false.
        /// </summary>
        public bool MeassurementMode_Consumption { get; set; }

        #endregion

        #region Private Methods

        /// <summary>
        /// C# masks the shift count to five bits, so an index of 32 would test bit 0; the calls
        /// here use only 0 to 15.
        /// </summary>
        private bool CheckBitEnabled(Int32 pattern, Int32 index)
        {
            return ((pattern & (1 << index)) != 0) ? true : false;
        }
        #endregion

        #region Constructors

        public EnergyManagerViewEditModel(EnergyManagerDataModel model)
        {
            MeassurementMode_Consumption = (model.S0PulsesPerkWh >= 0) ? true : false;

            // A stored -800 becomes 800 with the consumption flag false, and StoreBack turns it
            // back into -800.
            S0PulsesPerkWh = Math.Abs(model.S0PulsesPerkWh);

            // The (derating, relay) pairs map as follows: (2,0) or (2,2) to PowerManagement, (0,1)
            // to RelaisControl, (1,0) to RippleControl and (3,0) to EasyBoxMode. Any other pair
            // leaves Mode at its default PowerManagement with the relay flag false, so StoreBack
            // would write (2,0).
            if (model.DeratingData.Mode == 2 &&
                (model.RelaisControlData.Mode == 2 ||
                 model.RelaisControlData.Mode == 0))
            {
                Mode = EnergyManagerMode.PowerManagement;

                PowerManagementRelaisActivated = (model.RelaisControlData.Mode == 2 ) ? true : false;
            }
            else if (model.DeratingData.Mode == 0 &&
                     model.RelaisControlData.Mode == 1)
            {
                Mode = EnergyManagerMode.RelaisControl;
            }
            else if (model.DeratingData.Mode == 1 &&
                     model.RelaisControlData.Mode == 0)
            {
                Mode = EnergyManagerMode.RippleControl;
            }
            else if (model.DeratingData.Mode == 3 &&
                     model.RelaisControlData.Mode == 0)
            {
                Mode = EnergyManagerMode.EasyBoxMode;
            }

            // Each stored value becomes an entry with its list index and the value divided by ten,
            // enabled when the value is non-negative; for example, 250 shows as 25, enabled.
            Derating = new EMDeratingControl
                           {
                               DeraringNominalPowerW = model.DeratingData.NominalPower_W,
                               DeratingPowerLimitW = model.DeratingData.PowerLimit_W,
                               DeratingPatterns = model.DeratingData.DeratingValues.Select((i, index) => new EMDeratingControlEntry(index, i.Value / 10, i.Value >= 0)).ToList(),
                               DeratingContronlParameters = null
                           };

            // There is one entry per bit 0 to 15 of BitPattern, so a pattern of 5 enables entries
            // 0 and 2, and higher bits are dropped.
            Relais = new EMRelaisControl
                         {
                             RelaisPatterns = Enumerable.Range(0, 16).ToList().Select((i, index) => new EMRelaisControlEntry(index, CheckBitEnabled(model.RelaisControlData.BitPattern, index))).ToList(),
                             RelaisControlParameters = new EMRelaisControlParameters
                                                           {
                                                               Activation = new EMRelaisControlParamertersBase
                                                                                {
                                                                                    ThresholdPowerW = model.RelaisControlData.OnThresholdPowerW,
                                                                                    DelayTimeSec = model.RelaisControlData.OnLatencySec,
                                                                                    HoldTimeSec = model.RelaisControlData.OnHoldTimeSec
                                                                                },
                                                               Deactivation = new EMRelaisControlParamertersBase
                                                                                  {
                                                                                        ThresholdPowerW = model.RelaisControlData.OffThresholdPowerW,
                                                                                        DelayTimeSec = model.RelaisControlData.OffLatencySec,
                                                                                        HoldTimeSec = model.RelaisControlData.OffHoldTimeSec
                                                                                  }
                                                           }
                         };
        }
        #endregion

        #region Public Methods

        public void StoreBack(EnergyManagerDataModel model)
        {
            if (model == null)
                return;

            model.S0PulsesPerkWh = S0PulsesPerkWh * ((MeassurementMode_Consumption) ? 1 : -1);

            // Disabled entries are stored as -1, and enabled ones are multiplied back by ten, so
            // 25 becomes 250.
            for (int x = 0; x < model.DeratingData.DeratingValues.Count; x++)
            {
                if (Derating.DeratingPatterns[x].Enabled)
                {
                    model.DeratingData.DeratingValues[x].Value = Derating.DeratingPatterns[x].Value * 10;
                }
                else
                {
                    model.DeratingData.DeratingValues[x].Value = -1;
                }
            }

            model.DeratingData.NominalPower_W = Derating.DeraringNominalPowerW;
            model.DeratingData.PowerLimit_W = Derating.DeratingPowerLimitW;
            // The pattern is reset first because the loop below only shifts and ORs into the
            // existing value.
            model.RelaisControlData.BitPattern = 0;

            // Entries go from largest Pattern to smallest, each shifting left before setting the
            // low bit, so the smallest ends in bit 0. With sixteen entries, enabling the first and
            // third smallest gives 5.
            Relais.RelaisPatterns.OrderByDescending(i => i.Pattern).ToList().ForEach(i =>
                                        {
                                            model.RelaisControlData.BitPattern <<= 1;
                                            model.RelaisControlData.BitPattern |= (i.Enabled) ? 1 : 0;
                                        });

            model.RelaisControlData.OnThresholdPowerW = Relais.RelaisControlParameters.Activation.ThresholdPowerW;
            // The view has no field for the permill thresholds, so every store writes them as
            // zero.
            model.RelaisControlData.OnThresholdDeratingPermill = 0;
            model.RelaisControlData.OnLatencySec = Relais.RelaisControlParameters.Activation.DelayTimeSec;
            model.RelaisControlData.OnHoldTimeSec = Relais.RelaisControlParameters.Activation.HoldTimeSec;

            model.RelaisControlData.OffThresholdPowerW = Relais.RelaisControlParameters.Deactivation.ThresholdPowerW;
            model.RelaisControlData.OffThresholdDeratingPermill = 0;
            model.RelaisControlData.OffLatencySec = Relais.RelaisControlParameters.Deactivation.DelayTimeSec;
            model.RelaisControlData.OffHoldTimeSec = Relais.RelaisControlParameters.Deactivation.HoldTimeSec;

            // This is the inverse of the constructor's table, and alias names such as EasyBox
            // share values with these cases.
            switch (Mode)
            {
                case EnergyManagerMode.PowerManagement:
                    {
                        model.RelaisControlData.Mode = ((PowerManagementRelaisActivated)) ? 2 : 0;
                        model.DeratingData.Mode = 2;
                        break;
                    }
                case EnergyManagerMode.RelaisControl:
                    {
                        model.RelaisControlData.Mode = 1;
                        model.DeratingData.Mode = 0;
                        break;
                    }
                case EnergyManagerMode.RippleControl:
                    {
                        model.RelaisControlData.Mode = 0;
                        model.DeratingData.Mode = 1;
                        break;
                    }
                case EnergyManagerMode.EasyBoxMode:
                // Any unlisted value is also stored as the EasyBox pair (3,0).
                default:
                    {
                        model.RelaisControlData.Mode = 0;
                        model.DeratingData.Mode = 3;
                        break;
                    }
            }
        }

        #endregion
    }
}
