/*
 * Contract to trigger a factory reset, reporting success as a boolean.
 */
namespace Jalvalio.InverterCommunication.FactoryReset
{
    public interface IFactoryReset
    {
        bool Perform();
    }
}
