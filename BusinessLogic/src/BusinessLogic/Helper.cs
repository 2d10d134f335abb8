using contracts.datacontracts.enums;

namespace BusinessLogic
{
    public static class Helper
    {
        /// <summary>
        /// Unit of the values of a yield view: day curves hold power in W, the other views
        /// energy in kWh.
        /// </summary>
        public static string PowerUnitString(YieldNotation notation)
        {
            return notation == YieldNotation.DayCurve ? "W" : "kWh";
        }
    }
}
