using System;
using Jalvalio.RS485.CommunicationFoundation;

namespace Jalvalio.RS485.CommunicationFoundation.Internal
{
    // Interface for request objects that can handle a service request
    internal interface IRequestObject
    {
        // Optional callback (if set) is used to handle the response message in async mode
        Action<IRS485Transaction> ResponseHandler { get; set; }

        // Execute the request (send to slave and wait for response + timeout)
        IRS485Transaction Request();
    }
}
