/*
 * Relays project reads, saves and deletes from the project view to ISolarProjectService. The one
 * service event comes back to the view as SolarProject_Update, with the project and a flag for
 * whether a scan should start. No state is kept besides the two references, and the constructor
 * wires both directions at once.
 */
using System;
using System.Collections.Generic;

using BusinessLogic.Services.SolarProject;
using contracts.contracts.solarproject;

using UserServiceSoftware.View.SolarProjectView;

namespace UserServiceSoftware.Presenter
	{
	/// <summary>
	/// Relays project reads, saves and deletes between view and service.
	/// </summary>
	public class SolarProjectPresenter
		{
		private ISolarProjectView view;
		private ISolarProjectService service;

		public SolarProjectPresenter(ISolarProjectService service, ISolarProjectView view)
			{
			// Both arguments are checked before any subscription, so a rejected argument leaves
			// neither side with handlers attached.
			if (service == null)
				throw new ArgumentNullException("service");
			if (view == null)
				throw new ArgumentNullException("view");

			this.service = service;
			this.service.SolarProjectUpdate_StartScan += new Action<SolarProjectEditViewModel, bool>(service_SolarProjectUpdate_StartScan);

			this.view = view;
			this.view.SolarProject_Delete += new Action<int>(view_SolarProject_Delete);
			// Get and GetAll are Func events, so the view receives the service's return values
			// through its own event call.
			this.view.SolarProject_GetAll += new Func<IEnumerable<SolarProjectEditViewModel>>(view_SolarProject_GetAll);
			this.view.SolarProject_Get += new Func<int, SolarProjectEditViewModel>(view_SolarProject_Get);
			this.view.SolarProject_Save += new Action<SolarProjectEditViewModel>(view_SolarProject_Save);
			}

		#region service

		private void service_SolarProjectUpdate_StartScan(SolarProjectEditViewModel project, bool startScan)
			{
			view.SolarProject_Update(project, startScan);
			}
		#endregion

		#region view

		/// <summary>
		/// Deletion takes only the id; the presenter does nothing to the view's list afterwards.
		/// </summary>
		private void view_SolarProject_Delete(int id)
			{
			service.SolarProjectRemove(id);
			}

		private IEnumerable<SolarProjectEditViewModel> view_SolarProject_GetAll()
			{
			return service.SolarProjectGetAll();
			}

		private SolarProjectEditViewModel view_SolarProject_Get(int id)
			{
			return service.SolarProjectGet(id);
			}

		private void view_SolarProject_Save(SolarProjectEditViewModel model)
			{
			service.SolarProjectSave(model);
			}
		#endregion
		}
	}
