namespace Jalvalio.RS485.CommunicationFoundation
{
    /// <summary>
    /// Public view of a transaction in both directions: the request built by a service call and the
    /// response returned from the device.
    /// </summary>
    public interface IRS485Transaction
    {
        // Service code
        RS485ServiceCode ServiceCode { get; set; }

        // Authorization level
        RS485AuthorizationLevel AuthorizationLevel { get; set; }

        // Response code
        RS485ResponseCode ResponseCode { get; set; }

        // Addressing
        byte SenderAddress { get; set; }
        byte ReceiverAddress { get; set; }

        // Payload
        byte[] Payload { get; set; }
        /// <summary>
        /// The real length of valid bytes, which may be shorter than Payload.Length.
        /// </summary>
        ushort PayloadLength { get; set; }

        // Flag indicating a pending transaction
        bool InProgress { get; set; }

        // Additional data for app
        object ResponseTag { get; set; }
    }
}
