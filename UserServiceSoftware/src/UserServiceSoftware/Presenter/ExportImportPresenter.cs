/*
 * Two-way relay between the export/import view and IExportImportService. View requests to export
 * the database as XML, import it from XML, or export yields as CSV each become a single service
 * call. The service's started, progress and finished events for export and import are handed to
 * the matching view methods. No state is kept besides the two references.
 */
using System;
using System.Collections.Generic;

using BusinessLogic.Services.ExportImport;
using contracts.datacontracts.enums;
using contracts.datacontracts.models;

using UserServiceSoftware.View.ExportImportView;

namespace UserServiceSoftware.Presenter
	{
	/// <summary>
	/// Relays database export/import and yield CSV export between view and service.
	/// </summary>
	public class ExportImportPresenter
		{
		private IExportImportView view;
		private IExportImportService service;

		public ExportImportPresenter(IExportImportService service, IExportImportView view)
			{
			// Both arguments are checked before any subscription, so a failed construction leaves
			// neither side with handlers attached.
			if (service == null)
				throw new ArgumentNullException("service");
			if (view == null)
				throw new ArgumentNullException("view");

			this.service = service;
			this.service.ExportStarted += new Action(service_ExportStarted);
			this.service.ExportProgress += new Action<double>(service_ExportProgress);
			this.service.ExportFinished += new Action<ExportServiceState>(service_ExportFinished);
			this.service.ImportStarted += new Action(service_ImportStarted);
			// Import progress carries a state with each step, whereas export progress is a bare
			// number.
			this.service.ImportProgress += new Action<ImportServiceState, double>(service_ImportProgress);
			this.service.ImportFinished += new Action<ImportServiceState, List<SolarProjectModel>>(service_ImportFinished);

			this.view = view;
			this.view.ExportDatabase += new Action<string, List<int>>(view_ExportDatabase);
			this.view.ImportDatabase += new Action<string>(view_ImportDatabase);
			// CSV export takes a project id, the selected address bytes and a mode, and all of
			// them pass straight through.
			this.view.ExportYieldCsv += new Action<string, int, IEnumerable<byte>, ExportServiceMode>(view_ExportYieldCsv);
			}

		#region service

		/// <summary>
		/// Service events are relayed one to one, so the view sees started, then progress calls,
		/// then finished, in the order the service raises them.
		/// </summary>
		private void service_ExportStarted()
			{
			view.ExportStarted();
			}

		private void service_ExportProgress(double progress)
			{
			view.ExportProgress(progress);
			}

		private void service_ExportFinished(ExportServiceState state)
			{
			view.ExportFinished(state);
			}

		private void service_ImportStarted()
			{
			view.ImportStarted();
			}

		private void service_ImportProgress(ImportServiceState state, double progress)
			{
			view.ImportProgress(state, progress);
			}

		private void service_ImportFinished(ImportServiceState state, List<SolarProjectModel> importedProjects)
			{
			// The view reloads the projects itself; the list is not passed on.
			view.ImportFinished(state);
			}
		#endregion

		#region view

		/// <summary>
		/// Only the listed project ids are given to the XML export.
		/// </summary>
		private void view_ExportDatabase(string fileName, List<int> projectIds)
			{
			service.ExportDatabaseAsXml(fileName, projectIds);
			}

		private void view_ImportDatabase(string fileName)
			{
			service.ImportDatabaseFromXml(fileName);
			}

		private void view_ExportYieldCsv(string fileName, int projectId, IEnumerable<byte> selectedAddresses, ExportServiceMode mode)
			{
			service.ExportYieldAsCsv(fileName, projectId, selectedAddresses, mode);
			}
		#endregion
		}
	}
