/*
 * Passes error-log commands from a view to a service and the service's start, progress and finish
 * reports back to the view. The view can read entries from the database or from devices, delete
 * them from the database or completely, and abort; every request except abort carries a project ID
 * and inverter addresses. Results arrive as a final state together with a collection of error
 * message view models.
 */
using System;
using System.Collections.Generic;

using BusinessLogic.Services.ErrorLog;

using contracts.contracts.errorMessages;
using contracts.datacontracts.enums;

using UserServiceSoftware.View.ErrorLogView;

namespace UserServiceSoftware.Presenter
	{
	public class ErrorLogPresenter
		{
		private IErrorLogView view;
		private IErrorLogService service;

		public ErrorLogPresenter(IErrorLogService service, IErrorLogView view)
			{
			if (service == null)
				throw new ArgumentNullException("service");
			if (view == null)
				throw new ArgumentNullException("view");

			this.service = service;
			this.service.ErrorLogStarted += new Action<ErrorLogServiceAction>(service_Started);
			this.service.ErrorLogProgress += new Action<double, ErrorLogServiceAction, string>(service_Progress);
			this.service.ErrorLogFinished += new Action<ErrorLogServiceState, IEnumerable<ErrorMessageViewModel>>(service_Finished);

			this.view = view;
			// Abort uses a standard EventHandler, unlike the Action-typed requests, so its handler
			// receives a sender and event arguments and ignores both.
			this.view.ErrorLogAbort += new EventHandler(view_ErrorLOgAbort);
			this.view.ErrorLogReadEntriesFromDB += new Action<int, IEnumerable<byte>>(view_ErrorLogReadEntriesFromDB);
			// Device reads carry an extra isServiceSoftware flag that is passed to the service
			// unchanged.
			this.view.ErrorLogReadEntriesFromDevice += new Action<int, IEnumerable<byte>, bool>(view_ErrorLogReadEntriesFromDevice);
			this.view.ErrorLogDeleteEntriesInDB += new Action<int, IEnumerable<byte>>(view_ErrorLogDeleteEntriesInDB);
			this.view.ErrorLogDeleteEntriesCompletely += new Action<int, IEnumerable<byte>>(view_ErrorLogDeleteEntriesCompletely);
			}

		#region service

		private void service_Started(ErrorLogServiceAction action)
			{
			view.ErrorLogStarted(action);
			}

		private void service_Progress(double progress, ErrorLogServiceAction action, string device)
			{
			view.ErrorLogProgress(progress, action, device);
			}

		/// <summary>
		/// The final state and the entries are delivered together in one view call.
		/// </summary>
		private void service_Finished(ErrorLogServiceState state, IEnumerable<ErrorMessageViewModel> models)
			{
			view.ErrorLogFinished(state, models);
			}
		
		#endregion

		#region view

		private void view_ErrorLOgAbort(object sender, EventArgs e)
			{
			service.ErrorLogAbort();
			}

		private void view_ErrorLogReadEntriesFromDB(int projectID, IEnumerable<byte> addressesToProcess)
			{
			try
				{
				service.ErrorLogReadEntriesFromDb(projectID, addressesToProcess);
				}
			catch(Exception)
			{}
			}

		private void view_ErrorLogReadEntriesFromDevice(int projectID, IEnumerable<byte> addressesToProcess, bool isServiceSoftware)
			{
			service.ErrorLogReadEntriesFromDevice(projectID, addressesToProcess, isServiceSoftware);
			}

		private void view_ErrorLogDeleteEntriesInDB(int projectID, IEnumerable<byte> addressesToProcess)
			{
			service.ErrorLogDeleteEntriesInDB(projectID, addressesToProcess);
			}

		private void view_ErrorLogDeleteEntriesCompletely(int projectID, IEnumerable<byte> addressesToProcess)
			{
			// Complete deletion is a separate service call from database-only deletion; both
			// receive the same project ID and addresses.
			service.ErrorLogDeleteEntriesCompletely(projectID, addressesToProcess);
			}

		#endregion
		}
	}
