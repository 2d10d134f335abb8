/*
 * Holds the integer settings of the derating control: Kp, Ki and Kd, a minimum and maximum period,
 * and a limit in per mille.
 */
namespace contracts.contracts.energyManager
{
    public class EMDeratingControlParameters
    {
        public int Kp { get; set; }

        public int Ki { get; set; }

        public int Kd { get; set; }

        public int PeriodeMin_s { get; set; }

        public int PeriodeMax_s { get; set; }

        public int Limit_Permill { get; set; }


    }
}
