/*
 * Connects a bootloading service to its view in both directions: the constructor subscribes to
 * four service events and three view events, and each handler calls the matching member on the
 * other side. Most handlers pass their arguments through unchanged, but progress is reordered and
 * opening a file involves both sides. The presenter keeps no state beyond the two references, and
 * its handlers stay attached for as long as the service and view hold them.
 */
using System;
using System.Collections.Generic;

using BusinessLogic.Services.Bootloading;

using contracts.datacontracts.models.common;
using UserServiceSoftware.View.BootloadingView;

namespace UserServiceSoftware.Presenter
	{
	public class BootloadingPresenter
		{
		private IBootloadingView view;
		private IBootloadingService service;

		/// <summary>
		/// Both collaborators must be non-null; the argument name is reported in the exception.
		/// </summary>
		public BootloadingPresenter(IBootloadingService service, IBootloadingView view)
			{
			if (service == null)
				throw new ArgumentNullException("service");
			if (view == null)
				throw new ArgumentNullException("view");

			this.service = service;
			this.service.BootloadingStarted += new Action(service_BootloadingStarted);
			this.service.BootloadingProgress += new Action<double, double, double, string, contracts.datacontracts.enums.BootloadingServiceState>(service_BootloadingProgress);
			this.service.BootloadingFinished += new Action<contracts.datacontracts.enums.BootloadingServiceState>(service_BootloadingFinished);
			this.service.BootloadindShowContent += new Action<IEnumerable<BootloadingFileInfo>>(service_BootloadindShowContent);

			this.view = view;
			this.view.BootloadingOpenFile += new Action(view_BootloadingOpenFile);
			this.view.BootloadingStart += new Action<IEnumerable<byte>>(view_BootloadingStart);
			this.view.BootloadingAbort += new Action(view_BootloadingAbort);
			}

		#region service

		private void service_BootloadingStarted()
			{
			view.BootloadingStarted();
			}

		private void service_BootloadingProgress(double totalProgress, double inverterProgress, double fileProgress, string contentInUse, contracts.datacontracts.enums.BootloadingServiceState state)
			{
			// The view takes the same five values in reverse order, state first and total progress
			// last, so swapping these parameters would show file progress as total progress.
			view.BootloadingProgress(state, contentInUse, fileProgress, inverterProgress, totalProgress);
			}

		private void service_BootloadingFinished(contracts.datacontracts.enums.BootloadingServiceState state)
			{
			view.BootloadingFinished(state);
			}

		private void service_BootloadindShowContent(IEnumerable<BootloadingFileInfo> contentList)
			{
			view.BootloadindShowContent(contentList);
			}
		#endregion

		#region view

		private void view_BootloadingOpenFile()
			{
			// Opening a file takes three steps: the service supplies the filter, the view shows
			// the dialog with it, and the service opens the chosen file.
			string filter = service.BootloadingGetFileFilter();
			string filename = view.BootloadingShowOpenFileDialog(filter);
			// Only a non-empty filename reaches the service; an empty result from the dialog opens
			// nothing.
			if (filename.Length > 0)
				{
				service.BootloadingOpenFile(filename);
				}
			}

		private void view_BootloadingStart(IEnumerable<byte> addressesToProcess)
			{
			service.BootloadingStart(addressesToProcess);
			}

		private void view_BootloadingAbort()
			{
			service.BootloadingAbort();
			}
		#endregion
		}
	}
