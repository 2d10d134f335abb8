/*
 * Mediates between the energy-manager view and service: the view's show, store, read and transmit
 * requests become service calls, and the service's start and finish notifications go back to the
 * view. Showing loads the model from the database inside the handler and reports it through the
 * same Finished path as a device result, always flagged as successful.
 */
using System;

using BusinessLogic.Services.EnergyManager;

using contracts.contracts.energyManager;

using UserServiceSoftware.View.EnergyManager;

namespace UserServiceSoftware.Presenter
	{
	public class EnergyManagerPresenter
		{
		private IEnergyManagerService service;
		private IEnergyManagerView view;

		public EnergyManagerPresenter(IEnergyManagerService service, IEnergyManagerView view)
			{
			if (service == null)
				throw new ArgumentNullException("service");
			if (view == null)
				throw new ArgumentNullException("view");

			this.service = service;
			this.view = view;

			this.service.Started += service_Started;
			this.service.Finished += service_Finished;

			this.view.EnergyManagerShow += ViewEnergyManagerShow;
			this.view.EnergyManagerStoreModel += ViewStoreModel;
			this.view.EnergyManagerRead += ViewEnergyManagerRead;
			this.view.EnergyManagerTransmit += ViewEnergyManagerTransmit;
			}

		#region view actions
		private void ViewEnergyManagerTransmit(int id, EnergyManagerViewEditModel model)
			{
			service.StartWriteToDevice(id, model);
			}

		private void ViewEnergyManagerRead(int id)
			{
			service.StartReadFromDevice(id);
			}

		#endregion view actions

		#region service actions

		void service_Finished(bool success, EnergyManagerViewEditModel model)
			{
			view.Finished(success, model);
			}

		private void service_Started()
			{
			view.Started();
			}
		#endregion service actions

		#region view events

		/// <summary>
		/// Store maps to StartWrite, whereas transmit maps to StartWriteToDevice; the two view
		/// actions reach different service calls.
		/// </summary>
		private void ViewStoreModel(int id, EnergyManagerViewEditModel model)
			{
			service.StartWrite(id, model);
			}

		private void ViewEnergyManagerShow(int projectId)
			{
			var model = service.GetFromDatabase(projectId);
			// Passing true lets the view display database data through the same path it uses for a
			// finished device operation.
			view.Finished(true, model);
			}

		#endregion view events
		}
	}
