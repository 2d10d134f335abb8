/*
 * Plain managed transaction record implementing IRS485Transaction. Every property is a direct get
 * and set over a private field with no validation, so the same type can carry a request or a
 * response.
 */
using Jalvalio.RS485.CommunicationFoundation.Internal.Unmanaged;

namespace Jalvalio.RS485.CommunicationFoundation
{
    public sealed class RS485Transaction : IRS485Transaction
    {
        private RS485ServiceCode serviceCode;
        private RS485AuthorizationLevel authorizationLevel;
        private RS485ResponseCode responseCode;
        private byte senderAddress;
        private byte receiverAddress;
        /// <summary>
        /// Payload and payloadLength are set independently, and nothing in this class keeps the
        /// length consistent with the array size.
        /// </summary>
        private byte[] payload;
        private ushort payloadLength;
        private bool inProgress;
        private object responseTag;

        public RS485ServiceCode ServiceCode { get { return serviceCode; } set { serviceCode = value; } }
        public RS485AuthorizationLevel AuthorizationLevel { get { return authorizationLevel; } set { authorizationLevel = value; } }
        public RS485ResponseCode ResponseCode { get { return responseCode; } set { responseCode = value; } }

        public byte SenderAddress { get { return senderAddress; } set { senderAddress = value; } }
        public byte ReceiverAddress { get { return receiverAddress; } set { receiverAddress = value; } }

        public byte[] Payload { get { return payload; } set { payload = value; } }
        public ushort PayloadLength { get { return payloadLength; } set { payloadLength = value; } }

        /// <summary>
        /// A plain flag: unlike the native inProgress, setting it triggers nothing in this class.
        /// </summary>
        public bool InProgress { get { return inProgress; } set { inProgress = value; } }

        public object ResponseTag { get { return responseTag; } set { responseTag = value; } }
    }
}
