/*
 * Pairs a port's connection string with an optional description and renders them as display text.
 */
namespace contracts.contracts.communicationPort
{
    public class CommunicationPortModel
    {


        public string ConnectionString { get; set; }
        public string ConnectionDescription { get; set; }


        public override string ToString()
        {
            if (ConnectionString == null)
                return "No communication Port available!";
            // A null or empty description gives just the string, while "COM3" with "USB" gives
            // "COM3 (USB)".
            if (!string.IsNullOrEmpty(ConnectionDescription))
            {
                return string.Format("{0} ({1})", ConnectionString, ConnectionDescription);
            }
            return string.Format("{0}", ConnectionString);
        }
    }
}
