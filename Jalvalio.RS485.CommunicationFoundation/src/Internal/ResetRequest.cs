namespace Jalvalio.RS485.CommunicationFoundation.Internal
{
    /// <summary>
    /// Description:
    /// Request object for execute Reset command.
    /// </summary>
    internal sealed class ResetRequest : BaseRequest, IRequestObject
    {
        /// <summary>
        /// Gets or sets action for the response, must be a method that returns void type an accept a IRS485Transaction type.
        /// </summary>
        public System.Action<IRS485Transaction> ResponseHandler { get; set; }

        /// <summary>
        /// Summary:
        /// Initializes a new instance of the ResetRequest class with the necessary parameter for it functionality.
        /// </summary>
        /// <param name="responseHandler">
        /// Action for the response, must be a method that returns void type an accept a IRS485Transaction type.
        /// </param>
        /// <param name="slaveAddress">
        /// RS485 byte slave address.
        /// </param>
        /// <param name="responseTag">
        /// RS485 current transaction ResponseTag object.
        /// </param>
        /// <param name="managedServices">
        /// IManagedServices instance given.
        /// </param>
        public ResetRequest(System.Action<IRS485Transaction> responseHandler, byte slaveAddress, object responseTag, IManagedServices managedServices)
        {
            // The arguments are stored unchecked, so a null handler or null services object is
            // accepted here; a null services object fails only when Request runs.
            this.ResponseHandler = responseHandler;
            this.slaveAddress = slaveAddress;
            this.responseTag = responseTag;
            this.managedServices = managedServices;
        }

        /// <summary>
        /// Summary:
        /// Create the request and send it.
        /// </summary>
        /// <returns>RS485 transaction object with information about the request and response status.</returns>
        public IRS485Transaction Request()
        {
            // The transaction is returned exactly as the service produced it. Each call sends a
            // new reset, so calling Request twice resets the device twice.
            return this.managedServices.Reset(this.slaveAddress);
        }
    }
}
