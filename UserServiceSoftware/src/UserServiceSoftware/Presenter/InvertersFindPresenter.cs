/*
 * Wires an inverter search between a view and a service through events only: the constructor
 * subscribes to six service events and two view events, and every later call arrives through one
 * of those handlers. Service notifications go straight through to the view, and the two yes/no
 * questions return the view's answer to the service as the handler's result. A search request from
 * the view reaches the service with the colour palette added. Besides the two references, the
 * presenter holds no state.
 */
using System;

using BusinessLogic.Services.InvertersFind;
using contracts.datacontracts.models.common;

using UserServiceSoftware.View.InvertersFindView;

namespace UserServiceSoftware.Presenter
	{
	/// <summary>
	/// Relays the inverter search between view and service, adds the colour palette to the start
	/// call and passes the service's two yes/no questions to the view.
	/// </summary>
	public class InvertersFindPresenter
		{
		private IInvertersFindView view;
		private IInvertersFindService service;

		public InvertersFindPresenter(IInvertersFindService service, IInvertersFindView view)
			{
			// Both checks run before any subscription, so a null argument leaves no handler
			// attached to either object.
			if (service == null)
				throw new ArgumentNullException("service");
			if (view == null)
				throw new ArgumentNullException("view");

			this.service = service;
			this.service.InvertersFindStarted += new Action(service_InvertersFindStarted);
			this.service.InvertersFindProgress += new Action<string, double, InvertersFindProgressState>(service_InvertersFindProgress);
			this.service.InvertersFindFinished += new Action<InvertersFindFinishedState>(service_InvertersFindFinished);
			this.service.InvertersFindError += new Action<InverterFindServiceError>(service_InvertersFindError);
			// These two events are Func<bool>: the value the view returns here is the answer the
			// service receives.
			this.service.InvertersFindQuestionDeleteMissingInverters += new Func<bool>(service_InvertersFindQuestionDeleteMissingInverters);
			this.service.Question_UsedRealDeviceData += new Func<bool>(service_Question_UsedRealDeviceData);

			this.view = view;
			this.view.InvertersFind += new Action<int>(view_InvertersFind);
			this.view.InvertersFindAbort += new Action(view_InvertersFindAbort);
			}

		#region service

		private void service_InvertersFindStarted()
			{
			view.InvertersFindStarted();
			}

		private void service_InvertersFindProgress(string inverterName, double progress, InvertersFindProgressState state)
			{
			// The view takes progress first, then the name.
			view.InvertersFindProgress(progress, inverterName, state);
			}

		private void service_InvertersFindFinished(InvertersFindFinishedState state)
			{
			view.InvertersFindFinished(state);
			}

		private void service_InvertersFindError(InverterFindServiceError error)
			{
			// The view has no member for errors; the service reports the outcome through
			// InvertersFindFinished.
			}

		private bool service_InvertersFindQuestionDeleteMissingInverters()
			{
			return view.InvertersFindQuestionDeleteMissingInverters();
			}

		private bool service_Question_UsedRealDeviceData()
			{
			// The service's question about real device data is answered by the view's energy
			// manager question.
			return view.EnergyManagerQuestionUseRealModelData();
			}
		#endregion

		#region view

		private void view_InvertersFind(int solarProjectId)
			{
			// The palette is read again at each start and passed with the selected project id.
			service.InvertersFind(solarProjectId, Jalvalio.ControlLibrary.JalvalioColorPalette.Palette);
			}

		private void view_InvertersFindAbort()
			{
			service.InvertersFindAbort();
			}
		#endregion
		}
	}
