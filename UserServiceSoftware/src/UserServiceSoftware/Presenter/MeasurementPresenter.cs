/*
 * Connects the measurement view and IMeasurementService in both directions. Start and abort
 * requests from the view go to the service, and the service's started, progress and finished
 * events come back to the view. Every service state first passes through Map, because the view
 * methods take MeasurementViewState.
 */
using System;
using System.Collections.Generic;

using BusinessLogic.Services.Measurement;
using contracts.datacontracts.enums;

using UserServiceSoftware.View.MeasurementView;

namespace UserServiceSoftware.Presenter
	{
	/// <summary>
	/// Relays measurements between view and service and maps the service state onto the view's
	/// state.
	/// </summary>
	public class MeasurementPresenter
		{
		private IMeasurementView view;
		private IMeasurementService service;

		public MeasurementPresenter(IMeasurementService service, IMeasurementView view)
			{
			if (service == null)
				throw new ArgumentNullException("service");
			if (view == null)
				throw new ArgumentNullException("view");

			this.service = service;
			this.service.MeasurementStarted += new Action(service_MeasurementStarted);
			this.service.MeasurementProgress += new Action<float, string, MeasurementServiceState>(service_MeasurementProgress);
			this.service.MeasurementFinished += new Action<List<MeasurementModel>, MeasurementServiceState>(service_MeasurementFinished);

			this.view = view;
			this.view.MeasurementStart += new Action<int, IEnumerable<byte>>(view_MeasurementStart);
			this.view.MeasurementAbort += new EventHandler(view_MeasurementAbort);
			}

		/// <summary>
		/// The three states both enums share are translated by name. Any other service value falls
		/// into default and becomes CommunicationError, so a state not listed here is never
		/// reported as Ok. Example: NoResponse becomes NoResponse.
		/// </summary>
		private static MeasurementViewState Map(MeasurementServiceState state)
			{
			switch (state)
				{
				case MeasurementServiceState.Ok:
					return MeasurementViewState.Ok;
				case MeasurementServiceState.NoResponse:
					return MeasurementViewState.NoResponse;
				case MeasurementServiceState.NoInvertersToProcess:
					return MeasurementViewState.NoInvertersToProcess;
				default:
					return MeasurementViewState.CommunicationError;
				}
			}

		#region service

		private void service_MeasurementStarted()
			{
			view.MeasurementStarted();
			}

		private void service_MeasurementProgress(float progress, string device, MeasurementServiceState state)
			{
			view.MeasurementProgress(progress, device, Map(state));
			}

		private void service_MeasurementFinished(List<MeasurementModel> data, MeasurementServiceState state)
			{
			view.MeasurementFinished(data, Map(state));
			}
		#endregion

		#region view

		/// <summary>
		/// The project id and address bytes go through untouched; nothing here checks for an empty
		/// address set.
		/// </summary>
		private void view_MeasurementStart(int projectId, IEnumerable<byte> addressesToProcess)
			{
			service.MeasurementStart(projectId, addressesToProcess);
			}

		/// <summary>
		/// sender and e are ignored; each raise of MeasurementAbort leads to exactly one service
		/// abort call.
		/// </summary>
		private void view_MeasurementAbort(object sender, EventArgs e)
			{
			service.MeasurementAbort();
			}
		#endregion
		}
	}
