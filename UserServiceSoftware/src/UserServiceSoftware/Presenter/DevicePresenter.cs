/*
 * Forwards the devices view's two events to IDevicesService: loading the device models of a
 * project by id, and saving a list of edited models. Results and arguments pass through unchanged,
 * and nothing is cached.
 */
using System;
using System.Collections.Generic;

using BusinessLogic.Services.Devices;
using contracts.contracts.inverter;

using UserServiceSoftware.View.DevicesView;

namespace UserServiceSoftware.Presenter
	{
	/// <summary>
	/// Answers the view's device queries and saves edited device settings. The service raises no
	/// events.
	/// </summary>
	public class DevicePresenter
		{
		private IDevicesView view;
		private IDevicesService service;

		public DevicePresenter(IDevicesService service, IDevicesView view)
			{
			// Both arguments are checked before anything is subscribed, so a rejected argument
			// leaves the view without handlers.
			if (service == null)
				throw new ArgumentNullException("service");
			if (view == null)
				throw new ArgumentNullException("view");

			this.service = service;

			this.view = view;
			this.view.Devices_GetInfo += new Func<int, IEnumerable<DeviceEditViewModel>>(view_Devices_GetInfo);
			this.view.Devices_SaveSettings += new Action<IEnumerable<DeviceEditViewModel>>(view_Devices_SaveSettings);
			}

		#region view

		private IEnumerable<DeviceEditViewModel> view_Devices_GetInfo(int projectId)
			{
			return service.Devices_GetInfo(projectId);
			}

		private void view_Devices_SaveSettings(IEnumerable<DeviceEditViewModel> devices)
			{
			service.Devices_SaveSettings(devices);
			}
		#endregion
		}
	}
