namespace Jalvalio.RS485.CommunicationFoundation.Internal
{
    /// <summary>
    /// Description:
    /// Request object for execute ReadIdentification command.
    /// </summary>
    internal sealed class ReadIdentificationRequest : BaseRequest, IRequestObject
    {
        /// <summary>
        /// Gets or sets action for the response, must be a method that returns void type an accept a IRS485Transaction type.
        /// </summary>
        public System.Action<IRS485Transaction> ResponseHandler { get; set; }

        /// <summary>
        /// Summary:
        /// Initializes a new instance of the ReadIdentificationRequest class with the necessary parameter for it functionality.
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
        public ReadIdentificationRequest(System.Action<IRS485Transaction> responseHandler, byte slaveAddress, object responseTag, IManagedServices managedServices)
        {
            // The arguments are stored unchecked. A null tag is allowed and is copied onto the
            // transaction as null.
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
            // Only the slave address reaches the service, so it never sees the tag. If the service
            // returns null, the next line throws a NullReferenceException.
            IRS485Transaction transaction = this.managedServices.ReadIdentification(this.slaveAddress);
            // The tag is set after the command has been sent, so it is on the returned transaction
            // but absent from anything the service produced during the call.
            transaction.ResponseTag = this.responseTag;
            return transaction;
        }
    }
}
