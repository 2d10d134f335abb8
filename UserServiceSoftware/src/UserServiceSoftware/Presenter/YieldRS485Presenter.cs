/*
 * Connects one RS485 yield view to one RS485 yield service by forwarding events. Download, upload
 * and abort requests go from view to service; the first two carry a project id and addresses.
 * Start, progress and finish notices, each with a YieldServiceState, go back to the view. The
 * set-time question is the one two-way path: the service raises it with a device name and gets the
 * view's bool answer as the event's return value.
 */
using System;
using System.Collections.Generic;

using BusinessLogic.Services.YieldRS485;
using contracts.datacontracts.enums;

using UserServiceSoftware.View.YieldRS485View;

namespace UserServiceSoftware.Presenter
	{
	/// <summary>
	/// Relays yield transfers over RS485 between view and service and passes the set-time
	/// question to the view.
	/// </summary>
	public class YieldRS485Presenter
		{
		private IYieldRs485View view;
		private IYieldRs485Service service;

		public YieldRS485Presenter(IYieldRs485Service service, IYieldRs485View view)
			{
			if (service == null)
				throw new ArgumentNullException("service");
			if (view == null)
				throw new ArgumentNullException("view");

			this.service = service;
			this.service.YieldRs485TransmissionStarted += new Action<YieldServiceState>(service_YieldRs485TransmissionStarted);
			this.service.YieldRs485TransmissionProcess += new Action<double, string, YieldServiceState>(service_YieldRs485TransmissionProcess);
			this.service.YieldRs485TransmissionFinished += new Action<YieldServiceState>(service_YieldRs485TransmissionFinished);
			// Because this is a Func event, the service's raise returns only after the view's
			// YieldRs485QuestionSetTime has returned, and the bool it gets back is that answer.
			this.service.YieldRs485QuestionSetTime += new Func<string, bool>(service_YieldRs485QuestionSetTime);

			this.view = view;
			this.view.YieldRs485DownloadStart += new Action<int, IEnumerable<byte>>(view_YieldRs485DownloadStart);
			this.view.YieldRs485UploadStart += new Action<int, IEnumerable<byte>>(view_YieldRs485UploadStart);
			this.view.YieldRs485TransmissionAbort += new Action(view_YieldRs485TransmissionAbort);
			}

		#region service

		private void service_YieldRs485TransmissionStarted(YieldServiceState state)
			{
			view.YieldRs485TransmissionStarted(state);
			}

		private void service_YieldRs485TransmissionProcess(double progress, string device, YieldServiceState state)
			{
			view.YieldRs485TransmissionProcess(progress, device, state);
			}

		private void service_YieldRs485TransmissionFinished(YieldServiceState state)
			{
			view.YieldRs485TransmissionFinished(state);
			}

		private bool service_YieldRs485QuestionSetTime(string device)
			{
			return view.YieldRs485QuestionSetTime(device);
			}
		#endregion

		#region view

		private void view_YieldRs485DownloadStart(int projectId, IEnumerable<byte> addressesToProcess)
			{
			// Download means the service receives from the inverters. The address sequence is
			// handed on as given, without ToList, so the service enumerates the view's sequence
			// itself.
			service.YieldRs485ReceiveFromInverter(projectId, addressesToProcess);
			}

		private void view_YieldRs485UploadStart(int projectId, IEnumerable<byte> addressesToProcess)
			{
			service.YieldRs485SendToInverter(projectId, addressesToProcess);
			}

		private void view_YieldRs485TransmissionAbort()
			{
			service.YieldRs485TransmissionAbort();
			}
		#endregion
		}
	}
