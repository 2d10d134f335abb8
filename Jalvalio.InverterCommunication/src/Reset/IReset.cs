/*
 * Contract to perform a reset, either once or with a given count.
 */
namespace Jalvalio.InverterCommunication.Reset
{
    public interface IReset
    {
        bool Perfom();
        bool Perfom(int count);
    }
}
