/*
 * Builds the Data element that describes an energy manager's settings. The device is loaded with
 * its energy-manager data, relay control data, derating data and derating values. These become a
 * pulse-rate attribute plus DeratingControl and RelaisControl children. If the device, its
 * energy-manager data or its derating data is absent, the element stays empty.
 * DevicesNodeGenerator calls this only for devices that are not inverters.
 */
using System.Linq;
using System.Xml.Linq;

using contracts.datacontracts.repositories;
using contracts.datacontracts.models;

namespace BusinessLogic.Services.ExportImport.NodeGenerators
{
    public static class EnergyManagerDataNodeGenerator
    {
        public static XElement Create( IRepositoryContext rep, int deviceId )
        {
            // SingleOrDefault returns null when no device has the id and throws if more than one
            // does.
            var energyManagerDataModel =
            rep.DeviceRepository.FindIncludeMultiple( i => i.Id == deviceId,
                                                      i => i.EnergyManagerData,
                                                      i => i.EnergyManagerData.RelaisControlData,
                                                      i => i.EnergyManagerData.DeratingData,
                                                      i => i.EnergyManagerData.DeratingData.DeratingValues )
                                              .SingleOrDefault();

            var data = new XElement( "Data" );
            
            if( energyManagerDataModel != null
                && energyManagerDataModel.EnergyManagerData != null 
                && energyManagerDataModel.EnergyManagerData.DeratingData != null  )
            {
                var em = energyManagerDataModel.EnergyManagerData;

                // S0PulsesPerkWh is written as an attribute of Data itself, not of a child
                // element.
                data.Add( new XAttribute("S0PulsesPerkWh", em.S0PulsesPerkWh) );
                
                // Derating settings hold the mode, nominal power, power limit and value list, with
                // the controller parameters grouped under PIDParameters.
                data.Add( new XElement( "DeratingControl", 
                    new XAttribute("Mode", em.DeratingData.Mode),
                    new XAttribute("NominalPower", em.DeratingData.NominalPower_W),
                    new XAttribute("PowerLimit", em.DeratingData.PowerLimit_W),
                    new XElement( "Values", 
                        from i in em.DeratingData.DeratingValues
                        select new XElement( "Value", i.Value )),
                    new XElement( "PIDParameters",
                        new XAttribute("kp", em.DeratingData.ControlParamater_kp),
                        new XAttribute("ki", em.DeratingData.ControlParamater_ki),
                        new XAttribute("kd", em.DeratingData.ControlParamater_kd),
                        new XAttribute("MinPeriode", em.DeratingData.ControlParamater_MinPeriod),
                        new XAttribute("MaxPeriode", em.DeratingData.ControlParamater_MaxPeriod),
                        new XAttribute("LimitPermill", em.DeratingData.ControlParamater_LimitPermill) )));

                // Relay settings split into Activation and Deactivation, each with the same four
                // attributes taken from the On and Off properties respectively. The latency
                // properties are written as DelayTimeSec.
                data.Add( new XElement( "RelaisControl",
                    new XAttribute("Mode", em.RelaisControlData.Mode),
                    new XAttribute("Pattern", em.RelaisControlData.BitPattern),
                    new XElement( "Activation",
                        new XAttribute("ThresholdPowerW", em.RelaisControlData.OnThresholdPowerW),
                        new XAttribute("ThresholdDeratingPermill", em.RelaisControlData.OnThresholdDeratingPermill),
                        new XAttribute("DelayTimeSec", em.RelaisControlData.OnLatencySec),
                        new XAttribute("HoldTimeSec", em.RelaisControlData.OnHoldTimeSec) ),
                    new XElement( "Deactivation",
                        new XAttribute("ThresholdPowerW", em.RelaisControlData.OffThresholdPowerW),
                        new XAttribute("ThresholdDeratingPermill", em.RelaisControlData.OffThresholdDeratingPermill),
                        new XAttribute("DelayTimeSec", em.RelaisControlData.OffLatencySec),
                        new XAttribute("HoldTimeSec", em.RelaisControlData.OffHoldTimeSec) )));
            }

            return data;
        }
    }
}
