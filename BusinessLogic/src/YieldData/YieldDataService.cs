/*
 * Builds yield chart data for one solar project from repository records held in memory.
 * YieldDataReloadCache loads the project, its devices and its day-curve, day, month and year
 * values into fields, and every other method reads only those fields. YieldDataStartShow picks one
 * cache by notation on a background task, builds a series per selected inverter plus optional
 * plant and energy-manager series, and reports through the Started, Show and Finished events.
 * YieldDataUpdateDateLimits reports the oldest and newest timestamp in the cache for a notation.
 * The cache must be reloaded before either method, or they see an empty project.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;

using contracts.contracts.inverter;
using contracts.contracts.solarproject;
using contracts.datacontracts.enums;
using contracts.datacontracts.models;
using contracts.datacontracts.models.common;
using contracts.datacontracts.repositories;

#endregion




namespace BusinessLogic.Services.YieldData
{
    public class YieldDataService : IYieldDataService
    {


        #region Fields 

        /// <summary>
        /// Each reload opens its own context from this factory and disposes it, so no context is
        /// held between calls.
        /// </summary>
        private readonly IRepositoryContextFactory repositoryContextFactory;

        #region Properties cached from repository

        /// <summary>
        /// Stays null until a reload finds a project with the given id; while null,
        /// YieldDataStartShow raises only Started and Finished.
        /// </summary>
        private SolarProjectModel cachedSolarProject;

        /// <summary>
        /// All devices of the project, used to pick inverters by address, to compute the power
        /// scale and to find the energy manager.
        /// </summary>
        private IEnumerable<DeviceModel> cachedDevices;

        /// <summary>
        /// Source for the DayCurve notation; each entry holds a list of ten-minute values.
        /// </summary>
        private IEnumerable<DayCurveModel> cachedDayCurves;

        /// <summary>
        /// Source for the MonthHistogram notation, one value per day.
        /// </summary>
        private IEnumerable<DayValueModel> cachedDayValues;

        /// <summary>
        /// Source for the YearHistogram notation, one value per month.
        /// </summary>
        private IEnumerable<MonthValueModel> cachedMonthValues;

        /// <summary>
        /// Source for the OverallHistogram notation, one value per year.
        /// </summary>
        private IEnumerable<YearValueModel> cachedYearValues;

        #endregion

        #endregion


        #region Constructor

        // constructor
        public YieldDataService(IRepositoryContextFactory repositoryContextFactory)
        {
            this.repositoryContextFactory = repositoryContextFactory;
            // The caches start empty rather than null, so Any, Where and Min calls work before the
            // first reload.
            this.cachedDevices = Enumerable.Empty<DeviceModel>();
            this.cachedDayCurves = Enumerable.Empty<DayCurveModel>();
            this.cachedDayValues = Enumerable.Empty<DayValueModel>();
            this.cachedMonthValues = Enumerable.Empty<MonthValueModel>();
            this.cachedYearValues = Enumerable.Empty<YearValueModel>();
        }

        #endregion


        #region Services Interface

        public event Action YieldDataStarted;
        private void InvokeYieldDataStarted()
        {
            UIContext.Execute(YieldDataStarted);
        }

        public event Action YieldDataFinished;
        private void InvokeYieldDataFinished()
        {
            UIContext.Execute(YieldDataFinished);
        }

        public event Action<YieldDataCollection> YieldDataShow;
        private void InvokeYieldDataShow(YieldDataCollection dataCollection)
        {
            // The lambda captures the finished collection so the handler receives exactly the
            // object built by the background task.
            UIContext.Execute(() => YieldDataShow(dataCollection));
        }


        public event Action<YieldNotation, DateTime, DateTime> YieldDataUpdateDateLimitsFinished;
        private void InvokeYieldDataUpdateDateLimitsFinished(YieldNotation notation, DateTime min, DateTime max)
        {
            // All three values are captured in the lambda so the handler gets the notation
            // together with its computed limits.
            UIContext.Execute(() => YieldDataUpdateDateLimitsFinished(notation, min, max));
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Runs synchronously and replaces every cache in one pass; a later YieldDataStartShow or
        /// YieldDataUpdateDateLimits sees only the project loaded here.
        /// </summary>
        public void YieldDataReloadCache(int projectId)
        {
            using (var repositoryContext = repositoryContextFactory.Create())
            {
                repositoryContext.AutoDetectChangesEnabled = false;
                // ToList then SingleOrDefault gives null when no project has the id and throws
                // when more than one does.
                cachedSolarProject = repositoryContext.SolarProjectRepository.Find(i => i.Id == projectId).ToList().SingleOrDefault();
                cachedDevices = repositoryContext.DeviceRepository.Find(i => i.SolarProjectId == projectId);
                // Value rows are selected through their yield's device's project id, and the yield
                // is included because the helpers read Yield.DeviceId and Yield.Type.
                cachedDayValues = repositoryContext.DayValueRepository.FindIncludeMultiple(i => i.Yield.Device.SolarProjectId == projectId, i => i.Yield);
                cachedMonthValues = repositoryContext.MonthValueRepository.FindIncludeMultiple(i => i.Yield.Device.SolarProjectId == projectId, i => i.Yield);
                cachedYearValues = repositoryContext.YearValueRepository.FindIncludeMultiple(i => i.Yield.Device.SolarProjectId == projectId, i => i.Yield);
                cachedDayCurves = repositoryContext.DayCurveRepository.FindIncludeMultiple(i => i.Yield.Device.SolarProjectId == projectId, i => i.Yield);
            }
        }

        /// <summary>
        /// Returns at once; all work runs on a separate task, and results arrive only through the
        /// events.
        /// </summary>
        public void YieldDataStartShow(YieldNotation notation, IEnumerable<byte> addressesToProcess, DateTime start, DateTime end, bool plantSelected)
        {
            // The task is created LongRunning on the default scheduler with a new
            // CancellationToken, which is never signalled, so a started run cannot be cancelled.
            Task.Factory.StartNew(() =>
            {
                // Started is raised before any work; Finished follows on every path that completes
                // normally, with or without a Show in between.
                InvokeYieldDataStarted();
                int powerScale;
                // With the plant or address 101 selected the scale is the sum of all inverters'
                // nominal power, for example 5000 and 3000 give 8000.
                if (plantSelected || addressesToProcess.Contains((byte)101))
                {
                    powerScale = cachedDevices.Where(i => i.IsInverter).Select(i => i.NominalPower).Sum();

                }
                else
                {
                    // Otherwise the scale is the largest nominal power among the selected
                    // inverters, for example 5000 and 3000 give 5000.
                    var scales = cachedDevices.Where(i => addressesToProcess.Contains(i.Address) && i.IsInverter)
                                                      .Select(i => i.NominalPower);
                    // Materialising once lets Any and Max run over the same array without
                    // enumerating the query twice.
                    var enumerable = scales as int[] ?? scales.ToArray();
                    // When no selected address belongs to an inverter the array is empty and the
                    // scale falls back to 0 instead of Max throwing.
                    powerScale = (enumerable.Any()) ? enumerable.Max() : 0;
                }

                // Checked after the power scale, so a missing project still ends with Finished but
                // no Show; the plant helpers below rely on this check because they read the
                // project.
                if (cachedSolarProject == null)
                {
                    InvokeYieldDataFinished();
                    return;
                }
                var collection = new YieldDataCollection
                {
                    Notation = notation,
                    ProjectName = new SolarProjectEditViewModel(cachedSolarProject).ToString(),
                    PowerScale = powerScale,
                    Start = start,
                    End = end,
                    InvertersData = new List<YieldDataSingleInverter>(),
                    EnergyManagerData = new YieldCollectionEnergyManager()
                };
                // The span between start and end feeds DataSetCount in every notation.
                var time = end - start;
                switch (notation)
                {
                    case YieldNotation.DayCurve:
                        // Only devices that are both selected and inverters get a series; selected
                        // addresses with no matching inverter are skipped, and series follow the
                        // order of cachedDevices.
                        cachedDevices.Where(i => addressesToProcess.Contains(i.Address) && i.IsInverter)
                                     .ToList()
                                     .ForEach(device =>
                                     {
                                         collection.InvertersData.Add(YieldGetDayCurve(start, end, device));
                                     });
                        // The plant series is added in addition to the per-inverter series, not
                        // instead of them.
                        if (plantSelected)
                            collection.PlantData = YieldGetDayCurvePlant(start, end);
                        // Counts calendar days in the range with truncation, for example start on
                        // the 1st at 00:00 and end on the 3rd at 12:00 gives 2.5 days, cast to 2,
                        // plus 1 gives 3.
                        collection.DataSetCount = (int)time.TotalDays + 1;
                        // Address 101 in the selection is what adds energy-manager data,
                        // independent of whether any inverter was selected.
                        if (addressesToProcess.Contains((byte)101))
                        {
                            // The energy manager is the one device that is neither an inverter nor
                            // virtual; SingleOrDefault throws if the project has more than one
                            // such device and yields null if it has none.
                            var energyManager = this.cachedDevices.SingleOrDefault(i => i.IsInverter == false && i.IsVirtual == false);
                            if (energyManager != null)
                            {
                                collection.EnergyManagerData.DataPresent = true;
                                // The same device is queried four times, once per YieldType, and
                                // each result is copied into fresh YieldValueModel objects.
                                collection.EnergyManagerData.Produced = YieldGetDayCurve(start, end, energyManager).Values.Select(i => new YieldValueModel { Value = i.Value, TimeStamp = i.TimeStamp });
                                collection.EnergyManagerData.Consumed = YieldGetDayCurve(start, end, energyManager, YieldType.Consumed).Values.Select(i => new YieldValueModel { Value = i.Value, TimeStamp = i.TimeStamp });
                                collection.EnergyManagerData.DeratingValue = YieldGetDayCurve(start, end, energyManager, YieldType.Derating).Values.Select(i => new YieldValueModel { Value = i.Value, TimeStamp = i.TimeStamp });
                                collection.EnergyManagerData.RelaisState = YieldGetDayCurve(start, end, energyManager, YieldType.RelaisState).Values.Select(i => new YieldValueModel { Value = i.Value, TimeStamp = i.TimeStamp });
                            }
                        }
                        break;
                    // The month histogram shows the days of a month from the daily values, so
                    // it uses the helpers named after month histograms; the year histogram
                    // shows month values and the overall histogram all year values.
                    case YieldNotation.MonthHistogram:
                        cachedDevices.Where(i => addressesToProcess.Contains(i.Address) && i.IsInverter)
                                     .ToList()
                                     .ForEach(device =>
                                     {
                                         // Each inverter series here comes from cached day values
                                         // between start and end.
                                         collection.InvertersData.Add(YieldGetMonthHistogram(start, end, device));
                                     });
                        if (plantSelected)
                            collection.PlantData = YieldGetMonthHistogramPlant(start, end);
                        // Uses the same day count as the day curve, so a month of day values from
                        // the 1st to the 30th gives 30.
                        collection.DataSetCount = (int)time.TotalDays + 1;
                        if (addressesToProcess.Contains((byte)101))
                        {
                            var energyManager = this.cachedDevices.SingleOrDefault(i => i.IsInverter == false && i.IsVirtual == false);
                            if (energyManager != null)
                            {
                                collection.EnergyManagerData.DataPresent = true;
                                collection.EnergyManagerData.Produced = YieldGetMonthHistogram(start, end, energyManager).Values.Select(i => new YieldValueModel { Value = i.Value, TimeStamp = i.TimeStamp });
                                collection.EnergyManagerData.Consumed = YieldGetMonthHistogram(start, end, energyManager, YieldType.Consumed).Values.Select(i => new YieldValueModel { Value = i.Value, TimeStamp = i.TimeStamp });
                                collection.EnergyManagerData.DeratingValue = YieldGetMonthHistogram(start, end, energyManager, YieldType.Derating).Values.Select(i => new YieldValueModel { Value = i.Value, TimeStamp = i.TimeStamp });
                                collection.EnergyManagerData.RelaisState = YieldGetMonthHistogram(start, end, energyManager, YieldType.RelaisState).Values.Select(i => new YieldValueModel { Value = i.Value, TimeStamp = i.TimeStamp });
                            }
                        }
                        break;
                    case YieldNotation.YearHistogram:
                        cachedDevices.Where(i => addressesToProcess.Contains(i.Address) && i.IsInverter)
                                     .ToList()
                                     .ForEach(device =>
                                     {
                                         // Each inverter series here comes from cached month
                                         // values between start and end.
                                         collection.InvertersData.Add(YieldGetYearHistogram(start, end, device));
                                     });
                        if (plantSelected)
                            collection.PlantData = YieldGetYearHistogramPlant(start, end);
                        // Still counts days, not months: a range from January 1 to December 31 of
                        // a non-leap year gives 365.
                        collection.DataSetCount = (int)time.TotalDays + 1;
                        if (addressesToProcess.Contains((byte)101))
                        {
                            var energyManager = this.cachedDevices.SingleOrDefault(i => i.IsInverter == false && i.IsVirtual == false);
                            if (energyManager != null)
                            {
                                collection.EnergyManagerData.DataPresent = true;
                                collection.EnergyManagerData.Produced = YieldGetYearHistogram(start, end, energyManager).Values.Select(i => new YieldValueModel { Value = i.Value, TimeStamp = i.TimeStamp });
                                collection.EnergyManagerData.Consumed = YieldGetYearHistogram(start, end, energyManager, YieldType.Consumed).Values.Select(i => new YieldValueModel { Value = i.Value, TimeStamp = i.TimeStamp });
                                collection.EnergyManagerData.DeratingValue = YieldGetYearHistogram(start, end, energyManager, YieldType.Derating).Values.Select(i => new YieldValueModel { Value = i.Value, TimeStamp = i.TimeStamp });
                                collection.EnergyManagerData.RelaisState = YieldGetYearHistogram(start, end, energyManager, YieldType.RelaisState).Values.Select(i => new YieldValueModel { Value = i.Value, TimeStamp = i.TimeStamp });
                            }
                        }
                        break;
                    case YieldNotation.OverallHistogram:
                        cachedDevices.Where(i => addressesToProcess.Contains(i.Address) && i.IsInverter)
                                     .ToList()
                                     .ForEach(device =>
                                     {
                                         // The overall histogram takes every cached year value of
                                         // the device; start and end play no part in the values.
                                         collection.InvertersData.Add(YieldGetOverallHistogram(device));
                                     });
                        if (plantSelected)
                            collection.PlantData = YieldGetOverallHistogramPlant();
                        // Start and end still set DataSetCount here even though the series are not
                        // limited by them.
                        collection.DataSetCount = (int)time.TotalDays + 1;
                        if (addressesToProcess.Contains((byte)101))
                        {
                            var energyManager = this.cachedDevices.SingleOrDefault(i => i.IsInverter == false && i.IsVirtual == false);
                            if (energyManager != null)
                            {
                                collection.EnergyManagerData.DataPresent = true;
                                collection.EnergyManagerData.Produced = YieldGetOverallHistogram(energyManager).Values.Select(i => new YieldValueModel { Value = i.Value, TimeStamp = i.TimeStamp });
                                collection.EnergyManagerData.Consumed = YieldGetOverallHistogram(energyManager, YieldType.Consumed).Values.Select(i => new YieldValueModel { Value = i.Value, TimeStamp = i.TimeStamp });
                                collection.EnergyManagerData.DeratingValue = YieldGetOverallHistogram(energyManager, YieldType.Derating).Values.Select(i => new YieldValueModel { Value = i.Value, TimeStamp = i.TimeStamp });
                                collection.EnergyManagerData.RelaisState = YieldGetOverallHistogram(energyManager, YieldType.RelaisState).Values.Select(i => new YieldValueModel { Value = i.Value, TimeStamp = i.TimeStamp });
                            }
                        }
                        break;
                }

                // Show comes before Finished, so handlers see the data before the run is reported
                // as done.
                InvokeYieldDataShow(collection);
                InvokeYieldDataFinished();
            }, new System.Threading.CancellationToken(), TaskCreationOptions.LongRunning, TaskScheduler.Default);
        }

        /// <summary>
        /// Runs synchronously on the caller's thread and reads only the cache matching the
        /// notation.
        /// </summary>
        public void YieldDataUpdateDateLimits(YieldNotation notation)
        {
            // Both limits default to today, which is what the event reports when the matching
            // cache is empty or the notation has no case below.
            var min = DateTime.Today;
            var max = DateTime.Today;

            switch (notation)
            {
                case YieldNotation.DayCurve:
                    if (cachedDayCurves.Any())
                    {
                        // Min and Max each enumerate the cache once; the Any check above keeps
                        // them from throwing on an empty sequence.
                        min = cachedDayCurves.Select(i => i.TimeStamp).Min();
                        max = cachedDayCurves.Select(i => i.TimeStamp).Max();
                    }
                    break;
                case YieldNotation.MonthHistogram:
                    if (cachedDayValues.Any())
                    {
                        min = cachedDayValues.Select(i => i.TimeStamp).Min();
                        max = cachedDayValues.Select(i => i.TimeStamp).Max();
                    }
                    break;
                case YieldNotation.YearHistogram:
                    if (cachedMonthValues.Any())
                    {
                        min = cachedMonthValues.Select(i => i.TimeStamp).Min();
                        max = cachedMonthValues.Select(i => i.TimeStamp).Max();
                    }
                    break;
                case YieldNotation.OverallHistogram:
                    if (cachedYearValues.Any())
                    {
                        min = cachedYearValues.Select(i => i.TimeStamp).Min();
                        max = cachedYearValues.Select(i => i.TimeStamp).Max();
                    }
                    break;
            }

            InvokeYieldDataUpdateDateLimitsFinished(notation, min, max);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Selects the device's day curves of one yield type with timestamps inside the inclusive
        /// range, flattens their ten-minute values and orders them by timestamp; energy-manager
        /// series reuse it with other yield types.
        /// </summary>
        private YieldDataSingleInverter YieldGetDayCurve(DateTime start, DateTime end, DeviceModel device, YieldType yieldType = YieldType.Produced)
        {
            // Values is a deferred query over the cache collection held at call time, so each
            // enumeration repeats the filter and sort.
            var values = this.cachedDayCurves.Where(i => i.Yield.DeviceId == device.Id && i.TimeStamp >= start && i.TimeStamp <= end && i.Yield.Type == (int)yieldType)
                .SelectMany(i => i.TenMinuteValues).OrderBy(i => i.TimeStamp);
            return
                new YieldDataSingleInverter
                {
                    Name = new DeviceEditViewModel(device).ToString(),
                    Values = values,
                    NominalPower = device.NominalPower,
                    TraceColor = Color.FromArgb(device.TraceColor)
                };
        }

        /// <summary>
        /// Sums the ten-minute values of every inverter's day curves in the range, across all yield
        /// types, into one plant series.
        /// </summary>
        private YieldDataSingleInverter YieldGetDayCurvePlant(DateTime start, DateTime end)
        {
            var values = this.cachedDayCurves.Where(i => i.TimeStamp >= start && i.TimeStamp <= end && i.Yield.Device.IsInverter)
                .SelectMany(i => i.TenMinuteValues).OrderBy(i => i.TimeStamp);

            // Points with equal timestamps are added together, for example 3 and 5 at 10:00 from
            // two inverters become one point of 8 at 10:00; groups follow the sorted order above.
            var summedValues = from t in values
                               group t by t.TimeStamp into r
                               select new YieldValueModel()
                               {
                                   Value = r.Sum(t => t.Value),
                                   TimeStamp = r.First().TimeStamp
                               };

            return
                new YieldDataSingleInverter
                {
                    Name = new SolarProjectEditViewModel(cachedSolarProject).ToString(),
                    NominalPower = this.cachedSolarProject.CalulatedTotalPower,
                    TraceColor = Color.Empty,
                    Values = summedValues
                };
        }

        /// <summary>
        /// Builds one device's daily series of one yield type from cached day values in the
        /// inclusive range, ordered by timestamp.
        /// </summary>
        private YieldDataSingleInverter YieldGetMonthHistogram(DateTime start, DateTime end, DeviceModel device, YieldType yieldType = YieldType.Produced)
        {
            var values = this.cachedDayValues.Where(i => i.Yield.DeviceId == device.Id && i.TimeStamp >= start && i.TimeStamp <= end && i.Yield.Type == (int)yieldType)
                .OrderBy(i => i.TimeStamp).Select(i => new YieldValueModel { Value = i.Value, TimeStamp = i.TimeStamp });

            return
                new YieldDataSingleInverter
                {
                    Name = new DeviceEditViewModel(device).ToString(),
                    Values = values,
                    NominalPower = device.NominalPower,
                    TraceColor = Color.FromArgb(device.TraceColor)
                };
        }

        /// <summary>
        /// Sums day values of all inverters in the range by timestamp, with no yield-type filter.
        /// </summary>
        private YieldDataSingleInverter YieldGetMonthHistogramPlant(DateTime start, DateTime end)
        {
            var values = this.cachedDayValues.Where(i => i.TimeStamp >= start && i.TimeStamp <= end && i.Yield.Device.IsInverter);

            // No ordering is applied before grouping, so the summed points come out in the order
            // their timestamps first appear in the cache.
            var summedValues = from t in values
                               group t by t.TimeStamp into r
                               select new YieldValueModel()
                               {
                                   Value = r.Sum(t => t.Value),
                                   TimeStamp = r.First().TimeStamp
                               };

            return
                new YieldDataSingleInverter
                {
                    Name = new SolarProjectEditViewModel(cachedSolarProject).ToString(),
                    NominalPower = this.cachedSolarProject.CalulatedTotalPower,
                    TraceColor = Color.Empty,
                    Values = summedValues
                };
        }

        /// <summary>
        /// Builds one device's monthly series of one yield type from cached month values in the
        /// inclusive range, ordered by timestamp.
        /// </summary>
        private YieldDataSingleInverter YieldGetYearHistogram(DateTime start, DateTime end, DeviceModel device, YieldType yieldType = YieldType.Produced)
        {
            var values = this.cachedMonthValues.Where(i => i.Yield.DeviceId == device.Id && i.TimeStamp >= start && i.TimeStamp <= end && i.Yield.Type == (int)yieldType)
                .OrderBy(i => i.TimeStamp).Select(i => new YieldValueModel { Value = i.Value, TimeStamp = i.TimeStamp });

            return
                new YieldDataSingleInverter
                {
                    Name = new DeviceEditViewModel(device).ToString(),
                    Values = values,
                    NominalPower = device.NominalPower,
                    TraceColor = Color.FromArgb(device.TraceColor)
                };
        }

        /// <summary>
        /// Sums month values of all inverters in the range by timestamp, across all yield types, in
        /// cache order.
        /// </summary>
        private YieldDataSingleInverter YieldGetYearHistogramPlant(DateTime start, DateTime end)
        {
            var values = this.cachedMonthValues.Where(i => i.TimeStamp >= start && i.TimeStamp <= end && i.Yield.Device.IsInverter);

            var summedValues = from t in values
                               group t by t.TimeStamp into r
                               select new YieldValueModel()
                               {
                                   Value = r.Sum(t => t.Value),
                                   TimeStamp = r.First().TimeStamp
                               };

            return
                new YieldDataSingleInverter
                {
                    Name = new SolarProjectEditViewModel(cachedSolarProject).ToString(),
                    NominalPower = this.cachedSolarProject.CalulatedTotalPower,
                    TraceColor = Color.Empty,
                    Values = summedValues
                };
        }

        /// <summary>
        /// Builds one device's series from all its cached year values of the given type; there are
        /// no date bounds here.
        /// </summary>
        private YieldDataSingleInverter YieldGetOverallHistogram(DeviceModel device, YieldType yieldType = YieldType.Produced)
        {
            var values = this.cachedYearValues.Where(i => i.Yield.DeviceId == device.Id && i.Yield.Type == (int)yieldType)
                .OrderBy(i => i.TimeStamp).Select(i => new YieldValueModel { Value = i.Value, TimeStamp = i.TimeStamp });

            return
                new YieldDataSingleInverter
                {
                    Name = new DeviceEditViewModel(device).ToString(),
                    Values = values,
                    NominalPower = device.NominalPower,
                    TraceColor = Color.FromArgb(device.TraceColor)
                };
        }

        /// <summary>
        /// Sums every cached year value of every inverter by timestamp into one plant series,
        /// across all yield types.
        /// </summary>
        private YieldDataSingleInverter YieldGetOverallHistogramPlant()
        {
            var values = this.cachedYearValues.Where(i => i.Yield.Device.IsInverter);

            // As in the other plant helpers, each timestamp becomes one point whose value is the
            // total of all inverters at that time.
            var summedValues = from t in values
                               group t by t.TimeStamp into r
                               select new YieldValueModel()
                               {
                                   Value = r.Sum(t => t.Value),
                                   TimeStamp = r.First().TimeStamp
                               };

            return
                new YieldDataSingleInverter
                {
                    Name = new SolarProjectEditViewModel(cachedSolarProject).ToString(),
                    NominalPower = this.cachedSolarProject.CalulatedTotalPower,
                    TraceColor = Color.Empty,
                    Values = summedValues
                };
        }

        #endregion
    }
}
