/*
 * Defines error-message states and severity classes, and the contract to read the message list
 * with a service-software flag and to delete messages.
 */
using System;
using System.Collections.Generic;

namespace Jalvalio.InverterCommunication.ErrorMessages
{

    public enum CommunicatorErrorState
    {
        New = 0,
        Active = 1,
        Deleted = 2,
        Passive = 3,
        Invalid = 4
    }

    public enum CommunicatorErrorClassification
    {
        Hint = 0,
        Warning = 1,
        Error = 2,
    }

    public interface IErrorMessages
    {
        bool Delete();
        bool Read(bool isServiceSoftware, Action<IEnumerable<CommunicatorErrorMessageModel>> publishResult);
    }
}
