/*
 * Wires a port view to ICOMPortService. The constructor subscribes to four view events, and each
 * handler makes one service call and hands its result back unchanged. This lets the view list
 * ports, select a port by name, ask which port is selected and check whether one is available. No
 * state is kept besides the two references.
 */
using System;
using System.Collections.Generic;

using BusinessLogic.Services.ComPort;
using contracts.contracts.communicationPort;

using UserServiceSoftware.View.ComPortView;

namespace UserServiceSoftware.Presenter
	{
	/// <summary>
	/// Answers the view's port queries from the service. The service raises no events.
	/// </summary>
	public class CommunicationPortPresenter
		{
		private ICommunicationPortView view;
		private ICOMPortService service;

		public CommunicationPortPresenter(ICOMPortService service, ICommunicationPortView view)
			{
			// Both arguments are checked before any subscription, so a rejected argument leaves
			// the view with no handlers attached.
			if (service == null)
				throw new ArgumentNullException("service");
			if (view == null)
				throw new ArgumentNullException("view");

			this.service = service;

			this.view = view;
			this.view.CommunicationPortSelect += new Action<string>(view_CommunicationPortSelect);
			// For Func events the view receives a handler's return value; with several
			// subscribers, only the last one's value reaches it.
			this.view.CommuncationPortsGet += new Func<IEnumerable<CommunicationPortModel>>(view_CommuncationPortsGet);
			this.view.CommunicationPortSelected += new Func<CommunicationPortModel>(view_CommunicationPortSelected);
			this.view.CommunicationPortAvailbale += new Func<bool>(view_CommunicationPortAvailbale);
			}

		#region view

		private void view_CommunicationPortSelect(string comPort)
			{
			service.ComPortSelect(comPort);
			}

		private IEnumerable<CommunicationPortModel> view_CommuncationPortsGet()
			{
			return service.ComPortGetList();
			}

		private CommunicationPortModel view_CommunicationPortSelected()
			{
			return service.ComPortGetSelected();
			}

		private bool view_CommunicationPortAvailbale()
			{
			return service.ComPortAvailable();
			}
		#endregion
		}
	}
