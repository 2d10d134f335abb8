/*
 * The view starts a search with an int or aborts it, receives progress for each inverter and a
 * final state, and answers two yes-or-no questions by returning a bool to its caller.
 */
using System;
using contracts.datacontracts.models.common;

namespace UserServiceSoftware.View.InvertersFindView
{
    public interface IInvertersFindView
    {
        event Action<int> InvertersFind;
        event Action InvertersFindAbort;

        void InvertersFindStarted();
        void InvertersFindProgress(double progress, string inverterName, InvertersFindProgressState state);
        void InvertersFindFinished(InvertersFindFinishedState state);
        bool InvertersFindQuestionDeleteMissingInverters();
        bool EnergyManagerQuestionUseRealModelData();
    }
}
