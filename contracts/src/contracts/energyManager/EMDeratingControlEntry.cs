/*
 * Extends a relay pattern entry with an integer Value, so each relay pattern carries its own
 * derating value.
 */
namespace contracts.contracts.energyManager
{
    public class EMDeratingControlEntry : EMRelaisControlEntry
    {
        public int Value { get; set; }

        public EMDeratingControlEntry(int index, int value, bool enabled) : base(index, enabled)
        {
            Value = value;
        }

        public override string ToString()
        {
            // Wraps the base text; for example index 3, value 700, enabled gives
            // "Base:RelaisValue:1100, Enabled:True Value:700".
            return string.Format("Base:{0} Value:{1}", base.ToString(), Value);
        }
    }
}
