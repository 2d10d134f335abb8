/*
 * Holds derating settings with defaults: a mode, nominal power and power limit in watts, six
 * control parameters and a list of derating values. The constructor sets the scalar defaults but
 * not the list; GenerateDefault_DeratingValues builds a fresh 16-entry default list on each call.
 */
using contracts.datacontracts.models.common;
using System.Collections.Generic;

namespace contracts.datacontracts.models
{
    public class EnergyManagerDeratingModel : Entity
    {
        public static List<EnergyManagerDeratingValueModel> GenerateDefault_DeratingValues()
        {
            // Entries are in position order, marked every fourth; each Value set here overrides
            // the 1000 a new value model starts with, and -1 fills most positions from 5 on.
            return new List<EnergyManagerDeratingValueModel>
            {
                new EnergyManagerDeratingValueModel { Value = 1000 },
                new EnergyManagerDeratingValueModel { Value = 0 },
                new EnergyManagerDeratingValueModel { Value = 300 },
                new EnergyManagerDeratingValueModel { Value = 700 },

                //4
                new EnergyManagerDeratingValueModel { Value = 600},
                new EnergyManagerDeratingValueModel { Value = -1},
                new EnergyManagerDeratingValueModel { Value = 0},
                new EnergyManagerDeratingValueModel { Value = -1},

                //8
                new EnergyManagerDeratingValueModel { Value = 1000},
                new EnergyManagerDeratingValueModel { Value = -1},
                new EnergyManagerDeratingValueModel { Value = -1},
                new EnergyManagerDeratingValueModel { Value = -1},

                //12
                new EnergyManagerDeratingValueModel { Value = -1},
                new EnergyManagerDeratingValueModel { Value = -1},
                new EnergyManagerDeratingValueModel { Value = -1},
                new EnergyManagerDeratingValueModel { Value = -1},
            };
        }

        /// <summary>
        /// DeratingValues is not set here and stays null until assigned.
        /// </summary>
        public EnergyManagerDeratingModel()
        {
            Mode = 1;
            NominalPower_W = 0;
            PowerLimit_W = 3000;

            ControlParamater_kp = 0;
            ControlParamater_ki = 200;
            ControlParamater_kd = 0;
            ControlParamater_MinPeriod = 5000;
            ControlParamater_MaxPeriod = 30000;
            ControlParamater_LimitPermill = 0;
        }

        /// <summary>
        /// Back reference to the energy manager data that holds these settings as DeratingData.
        /// </summary>
        public EnergyManagerDataModel EnergyManagerData { get; set; }


        public int Mode { get; set; }

        //16 Entries!
        public List<EnergyManagerDeratingValueModel> DeratingValues { get; set; }

        public int NominalPower_W { get; set; }

        public int PowerLimit_W { get; set; }


        public int ControlParamater_kp { get; set; }

        public int ControlParamater_ki { get; set; }

        public int ControlParamater_kd { get; set; }

        public int ControlParamater_MinPeriod { get; set; }

        public int ControlParamater_MaxPeriod { get; set; }

        public int ControlParamater_LimitPermill { get; set; }

    }

}
