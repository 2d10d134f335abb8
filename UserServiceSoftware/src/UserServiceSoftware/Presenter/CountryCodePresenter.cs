/*
 * Relays country-code operations between a view and a service. The view raises read, write and
 * delete requests that carry a project ID and the selected inverter addresses, plus selection
 * changes, abort and factory reset; each one goes straight to the matching service call. The
 * service reports the code list, start, progress and a success flag for each kind of finished
 * operation, and each report is handed to the matching view method. All wiring happens once in the
 * constructor, which requires both collaborators to be non-null.
 */
using System;
using System.Collections.Generic;

using BusinessLogic.Services.CountryCode;
using contracts.datacontracts.models.common;

using UserServiceSoftware.View.CountryCodeView;

namespace UserServiceSoftware.Presenter
	{
	public class CountryCodePresenter
		{
		private ICountryCodeView view;
		private ICountryCodeService service;

		public CountryCodePresenter(ICountryCodeService service, ICountryCodeView view)
			{
			if (service == null)
				throw new ArgumentNullException("service");
			if (view == null)
				throw new ArgumentNullException("view");

			this.service = service;
			// The event supplies a List<int> while the handler takes IEnumerable<int>; delegate
			// parameter variance lets the method bind, and the view receives the list as an
			// enumerable.
			this.service.CountryCodeShowList += new Action<List<int>, IEnumerable<CountryCodeSingleInverter>>(service_CountryCodeShowList);
			this.service.CountryCodeStarted += new Action(service_CountryCodeStarted);
			this.service.CountryCodeProcess += new Action<double, string, contracts.datacontracts.models.common.CountryCodeState>(service_CountryCodeProcess);
			this.service.CountryCodeFinishedRead += new Action<bool>(service_CountryCodeFinishedRead);
			this.service.CountryCodeFinishedWrite += new Action<bool>(service_CountryCodeFinishedWrite);
			this.service.CountryCodeFinishedDelete += new Action<bool>(service_CountryCodeFinishedDelete);
			this.service.CountryCodeFinishedFactoryReset += new Action<bool>(service_CountryCodeFinishedFactoryReset);

			this.view = view;
			this.view.CounrtyCodeStartRead += new Action<int, IEnumerable<byte>>(view_CounrtyCodeStartRead);
			this.view.CounrtyCodeStartWrite += new Action<int, IEnumerable<byte>, int>(view_CounrtyCodeStartWrite);
			this.view.CounrtyCodeStartDelete += new Action<int, IEnumerable<byte>>(view_CounrtyCodeStartDelete);
			this.view.CoutryCodeInverterSelectionChanged+=new Action<IEnumerable<byte>>(view_CoutryCodeInverterSelectionChanged);
			this.view.CountryCodeAbort += new Action(view_CountryCodeAbort);
			// Factory reset carries no project ID or inverter selection, unlike read, write and
			// delete.
			this.view.CountryCodePerformFactoryReset += new Action(view_CountryCodePerfromFactoryReset);
			}

		void view_CountryCodePerfromFactoryReset()
			{
			service.CountryCoderFactoryResetForFailedInverters();
			}

		#region presenter -> view

		#region Service
		/// <summary>
		/// The intersection and the per-inverter codes reach the view together in one call.
		/// </summary>
		private void service_CountryCodeShowList(IEnumerable<int> intersection, IEnumerable<CountryCodeSingleInverter> invertersCountryCode)
			{
			view.CountryCodeUpdateView(intersection, invertersCountryCode);
			}

		private void service_CountryCodeStarted()
			{
			view.CountryCodeStarted();
			}

		private void service_CountryCodeProcess(double progress, string device, contracts.datacontracts.models.common.CountryCodeState state)
			{
			view.CountryCodeProcess(progress, device, state);
			}

		/// <summary>
		/// Read, write, delete and factory reset each finish through their own view method, so the
		/// view can tell which operation succeeded or failed by which method is called.
		/// </summary>
		private void service_CountryCodeFinishedRead(bool success)
			{
			view.CountryCodeFinishedRead(success);
			}

		private void service_CountryCodeFinishedWrite(bool success)
			{
			view.CountryCodeFinishedWrite(success);
			}

		private void service_CountryCodeFinishedDelete(bool success)
			{
			view.CountryCodeFinishedDelete(success);
			}

		private void service_CountryCodeFinishedFactoryReset(bool success)
			{
			view.CountryCodeFinishedFactoryReset(success);
			}

		#endregion
		#endregion

		#region view -> service
		#region View
		private void view_CounrtyCodeStartRead(int projectID, IEnumerable<byte> selectedInverters)
			{
			service.CountryCodeRead(projectID, selectedInverters);
			}

		/// <summary>
		/// Write is the only request that also carries the country code to apply; project ID and
		/// selected addresses keep the same order as in read and delete.
		/// </summary>
		private void view_CounrtyCodeStartWrite(int projectID, IEnumerable<byte> selectedInverters, int countryCode)
			{
			service.CountryCodeWrite(projectID, selectedInverters, countryCode);
			}

		private void view_CounrtyCodeStartDelete(int projectID, IEnumerable<byte> selectedInverters)
			{
			this.service.CountryCodeDelete(projectID, selectedInverters);
			}

		/// <summary>
		/// This request carries only the selected addresses, with no project ID.
		/// </summary>
		void view_CoutryCodeInverterSelectionChanged(IEnumerable<byte> selectedInverters)
			{
			service.CountryCodeInverterSelectionChanged(selectedInverters);
			}

		private void view_CountryCodeAbort()
			{
			service.CountryCodeAbort();
			}
		#endregion
		#endregion
		}
	}
