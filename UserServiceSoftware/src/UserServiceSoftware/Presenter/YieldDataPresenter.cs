/*
 * Connects one yield data view to one yield data service by forwarding events. The constructor
 * subscribes to four service events and three view events, and each handler makes a single call on
 * the other side. Requests to reload the cache for a project, fetch a notation's date range or
 * show values go from view to service. Start, finish, values and date limits come back from
 * service to view. The presenter keeps no state besides the two references, so no call order is
 * needed after construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BusinessLogic.Services.YieldData;
using contracts.datacontracts.enums;
using contracts.datacontracts.models.common;

using UserServiceSoftware.View.YieldDataView;

namespace UserServiceSoftware.Presenter
	{
	/// <summary>
	/// Relays yield data queries between view and service.
	/// </summary>
	public class YieldDataPresenter
		{
		private IYieldDataView view;
		private IYieldDataService service;

		public YieldDataPresenter(IYieldDataService service, IYieldDataView view)
			{
			// Both null checks run before any subscription, so a rejected argument leaves neither
			// object with a handler attached.
			if (service == null)
				throw new ArgumentNullException("service");
			if (view == null)
				throw new ArgumentNullException("view");

			this.service = service;
			this.service.YieldDataStarted += new Action(service_YieldDataStarted);
			this.service.YieldDataFinished += new Action(service_YieldDataFinished);
			this.service.YieldDataShow += new Action<YieldDataCollection>(service_YieldDataShow);
			this.service.YieldDataUpdateDateLimitsFinished += new Action<YieldNotation, DateTime, DateTime>(service_YieldDataUpdateDateLimitsFinished);

			this.view = view;
			this.view.YieldDataReloadCache += new Action<int>(view_YieldDataReloadCache);
			this.view.YieldDataStartDateLimitsUpdate += new Action<YieldNotation>(view_YieldDataStartDateLimitsUpdate);
			this.view.YieldDataStartShow += new Action<YieldNotation, IEnumerable<byte>, DateTime, DateTime, bool>(view_YieldDataStartShow);
			}

		#region service

		private void service_YieldDataStarted()
			{
			view.YieldDataStarted();
			}

		private void service_YieldDataFinished()
			{
			view.YieldDataFinished();
			}

		private void service_YieldDataShow(YieldDataCollection yieldDataCollection)
			{
			view.YieldDataShowValues(yieldDataCollection);
			}

		/// <summary>
		/// The range is passed on together with its notation, so the view can tell which notation
		/// the min and max belong to.
		/// </summary>
		private void service_YieldDataUpdateDateLimitsFinished(YieldNotation notation, DateTime min, DateTime max)
			{
			view.YieldDataShowDateLimits(notation, min, max);
			}
		#endregion

		#region view

		private void view_YieldDataReloadCache(int projectId)
			{
			service.YieldDataReloadCache(projectId);
			}

		private void view_YieldDataStartDateLimitsUpdate(YieldNotation notation)
			{
			service.YieldDataUpdateDateLimits(notation);
			}

		/// <summary>
		/// A null address sequence makes ToList throw ArgumentNullException here, before the
		/// service is called.
		/// </summary>
		private void view_YieldDataStartShow(YieldNotation notation, IEnumerable<byte> addressesToProcess, DateTime start, DateTime end, bool plantSelected)
			{
			// The view's address list is a deferred query over its tree; it is read here, on the
			// UI thread, before the service's worker uses it.
			service.YieldDataStartShow(notation, addressesToProcess.ToList(), start, end, plantSelected);
			}
		#endregion
		}
	}
