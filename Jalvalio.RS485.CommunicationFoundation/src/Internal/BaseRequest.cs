namespace Jalvalio.RS485.CommunicationFoundation.Internal
{
    /// <summary>
    /// Summary:
    /// Base class for requests objects.
    /// </summary>
    internal abstract class BaseRequest
    {
        /// <summary>
        /// Summary:
        /// Manage all internal managed services object.
        /// </summary>
        protected IManagedServices managedServices;

        /// <summary>
        /// Summary:
        /// RS485 byte slave address.
        /// </summary>
        protected byte slaveAddress = 0;

        /// <summary>
        /// Summary:
        /// RS485 current transaction ResponseTag object.
        /// </summary>
        protected object responseTag = null;

        /// <summary>
        /// The error code starts at zero.
        /// </summary>
        protected uint errorCode = 0;

        /// <summary>
        /// These fields start at zero or null, and derived requests may read them before ever
        /// assigning them.
        /// </summary>
        protected byte id = 0;
        protected uint value = 0;
        protected byte[] data = null;
        protected int dataLength = 0;
        protected uint memoryAddress = 0;
        protected byte[] headerRecord = null;
    }
}
