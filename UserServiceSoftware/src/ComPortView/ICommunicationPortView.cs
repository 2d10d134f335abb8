/*
 * The view reports a port choice by its string and pulls the port list, the current selection and
 * availability from its subscriber through Func events. A Func event returns the value of the last
 * handler it calls, so with several handlers only the last answer counts.
 */
using System;
using System.Collections.Generic;
using contracts.contracts.communicationPort;

namespace UserServiceSoftware.View.ComPortView
{
    public interface ICommunicationPortView
    {
        event Action<string> CommunicationPortSelect;
        event Func<IEnumerable<CommunicationPortModel>> CommuncationPortsGet;
        event Func<CommunicationPortModel> CommunicationPortSelected;
        event Func<bool> CommunicationPortAvailbale;

        void UpdateCommuncationPortListView(IEnumerable<CommunicationPortModel> ports, CommunicationPortModel selected);
        void UpdateCommuncationPortSelectionView(CommunicationPortModel port);
    }
}
