/*
 * Exports yield data of selected devices to a CSV text file, exports whole projects to XML, and
 * imports projects back from such XML. Each operation runs on a background task started with
 * Task.Factory.StartNew, so the public methods return at once. Start, progress and finish are
 * reported through events whose invocators hand the call to UIContext.Execute. Every operation
 * creates its own repository context from the stored factory and disposes it at the end, and
 * GenerateXmlFromProject opens a separate context per project for ProjectNodeGenerator. Import
 * picks an importer by the major number of the first Version element, which the database export
 * fills from the running application's version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using contracts.datacontracts.enums;
using contracts.datacontracts.models;
using contracts.datacontracts.models.common;
using contracts.datacontracts.repositories;
using DatabaseLayer.repositories;
using System.Threading.Tasks;
using BusinessLogic.Services.ExportImport.NodeCreators;

namespace BusinessLogic.Services.ExportImport
{
    public class ExportImportService : IExportImportService
    {
        #region private fields
        /// <summary>
        /// No context is kept between calls; each operation creates one from this factory and
        /// disposes it when done.
        /// </summary>
        private readonly IRepositoryContextFactory repositoryContextFactory;
        #endregion

        #region public usage

        /// <summary>
        /// Takes the concrete RepositoryContextFactory but keeps it only through the
        /// IRepositoryContextFactory interface.
        /// </summary>
        public ExportImportService(RepositoryContextFactory repositoryContextFactory)
        {
            this.repositoryContextFactory = repositoryContextFactory;
            // Subscribes to a static event of ImportService_v1_v2x and forwards its progress with
            // the Importing state; every constructed instance adds its own handler, so each
            // instance reports progress for any v1/v2 import.
            ImportService_v1_v2x.ImportProgressHandler += (progress) => InvokeImportProgress(ImportServiceState.Importing, progress);
        }
        #endregion

        #region Events and their invocators

        public event Action ImportStarted;
        /// <summary>
        /// The invocators below run every event through UIContext.Execute, including the events
        /// raised from inside the background tasks.
        /// </summary>
        private void InvokeImportStarted()
        {
            UIContext.Execute(() => ImportStarted());
        }

        /// <summary>
        /// Progress is on a 0 to 100 scale; the state separates importer progress (Importing) from
        /// the final SavingToDatabase step.
        /// </summary>
        public event Action<ImportServiceState, double> ImportProgress;
        private void InvokeImportProgress(ImportServiceState state, double progress)
        {
            UIContext.Execute(() => ImportProgress(state, progress));
        }

        /// <summary>
        /// Every call made by this class passes null as the project list.
        /// </summary>
        public event Action<ImportServiceState, List<SolarProjectModel>> ImportFinished;
        private void InvokeImportFinished(ImportServiceState state, List<SolarProjectModel> projects)
        {
            UIContext.Execute(() => ImportFinished(state, projects));
        }

        public event Action ExportStarted;
        private void InvokeExportStarted()
        {
            UIContext.Execute(() => ExportStarted());
        }

        /// <summary>
        /// Receives percentages computed per device or per project, followed by a final 100.
        /// </summary>
        public event Action<double> ExportProgress;
        private void InvokeExportProgress(double progress)
        {
            UIContext.Execute(() => ExportProgress(progress));
        }

        /// <summary>
        /// Carries Success or Failed; ExportAsXml never raises it.
        /// </summary>
        public event Action<ExportServiceState> ExportFinished;
        private void InvokeExportFinished(ExportServiceState state)
        {
            UIContext.Execute(() => ExportFinished(state));
        }
        #endregion

        #region private helpers
        /// <summary>
        /// One device's section of the CSV: the heading name, its ordered values and the .NET date
        /// format used for their timestamps.
        /// </summary>
        private struct ExportValuesList
        {
            public string Name;
            public IEnumerable<YieldValueModel> Values;
            public string DatetimeFormatString;
        }

        /// <summary>
        /// Builds the device heading: an empty string for no device, the bare name without
        /// identification, otherwise address 3, name "Inv" and serial "A1" give "#3 Inv
        /// (Serial:A1)".
        /// </summary>
        private string CreateName(DeviceModel d)
        {
            if (d == null) return "";
            if (d.Identification == null) return d.Name;
            return string.Format("#{0} {1} (Serial:{2})", d.Address, d.Name, d.Identification.SerialNumber);
        }
        #endregion

        #region CSV (Export only)
            /// <summary>
        /// exports yield for devices with address inside list "selectedAddresses" to csv file with name "fileName"
        /// </summary>
        public void ExportYieldAsCsv(string fileName, int projectId, IEnumerable<byte> selectedAddresses, ExportServiceMode mode)
        {
            // Raised on the calling thread before the task is queued; the outcome arrives later,
            // only through ExportFinished.
            InvokeExportStarted();

            Task.Factory.StartNew(() =>
            {
                try
                {
                    using (var context = repositoryContextFactory.Create())
                    {
                        // Stays null when the mode matches no case or building the query throws;
                        // the Any() call then throws ArgumentNullException, which the outer catch
                        // reports as Failed.
                        IEnumerable<ExportValuesList> exportData = null;

                        try
                        {
                            // All four cases filter yields by selected device address and project,
                            // load the device and its identification for the heading, and keep
                            // only Produced yields; they differ only in the value collection and
                            // the date format.
                            switch (mode)
                            {
                                    //csv export of day curves 
                                case ExportServiceMode.DayCurves:
                                    // Flattens the ten-minute values of every day curve into one
                                    // timestamp-ordered sequence per yield, printed with the time
                                    // of day.
                                    exportData = context.YieldRepository.FindIncludeMultiple(i => selectedAddresses.Contains(i.Device.Address) && i.Device.SolarProjectId == projectId, i => i.DayCurves, i => i.Device, i => i.Device.Identification)
                                                        .Where(i => i.Type == (int)YieldType.Produced)
                                                        .Select(d => new ExportValuesList
                                                        {
                                                            Name = CreateName(d.Device),
                                                            DatetimeFormatString = "dd.MM.yyyy HH:mm",
                                                            Values = d.DayCurves
                                                            .SelectMany(c => c.TenMinuteValues)
                                                            .OrderBy(i => i.TimeStamp)
                                                        });
                                    break;

                                    //csv export of day values    
                                case ExportServiceMode.DayValues:
                                    // Day values are copied into YieldValueModel so every mode
                                    // hands the same value type to the writer below.
                                    exportData = context.YieldRepository.FindIncludeMultiple(i => selectedAddresses.Contains(i.Device.Address) && i.Device.SolarProjectId == projectId, i => i.DayValues, i => i.Device, i => i.Device.Identification)
                                                        .Where(i => i.Type == (int)YieldType.Produced)
                                                        .Select(d => new ExportValuesList
                                                        {
                                                            Name = CreateName(d.Device),
                                                            DatetimeFormatString = "dd.MM.yyyy",
                                                            Values = d.DayValues.OrderBy(i => i.TimeStamp).Select(i => new YieldValueModel { TimeStamp = i.TimeStamp, Value = i.Value })
                                                        });
                                    break;

                                    //csv export of month values
                                case ExportServiceMode.MonthValues:
                                    // Month values use the same date-only format, so each is
                                    // written as the full date of its stored timestamp.
                                    exportData = context.YieldRepository.FindIncludeMultiple(i => selectedAddresses.Contains(i.Device.Address) && i.Device.SolarProjectId == projectId, i => i.MonthValues, i => i.Device, i => i.Device.Identification)
                                                        .Where(i => i.Type == (int)YieldType.Produced)
                                                        .Select(d => new ExportValuesList
                                                        {
                                                            Name = CreateName(d.Device),
                                                            DatetimeFormatString = "dd.MM.yyyy",
                                                            Values = d.MonthValues
                                                                      .OrderBy(i => i.TimeStamp)
                                                                      .Select(i => new YieldValueModel { TimeStamp = i.TimeStamp, Value = i.Value })
                                                        });
                                    break;

                                    //csv export of year value
                                case ExportServiceMode.YearValues:
                                    // Year values likewise use the date-only format.
                                    exportData = context.YieldRepository.FindIncludeMultiple(i => selectedAddresses.Contains(i.Device.Address) && i.Device.SolarProjectId == projectId, i => i.YearValues, i => i.Device, i => i.Device.Identification)
                                                        .Where(i => i.Type == (int)YieldType.Produced)
                                                        .Select(d => new ExportValuesList
                                                        {
                                                            Name = CreateName(d.Device),
                                                            DatetimeFormatString = "dd.MM.yyyy",
                                                            Values = d.YearValues.OrderBy(i => i.TimeStamp).Select(i => new YieldValueModel { TimeStamp = i.TimeStamp, Value = i.Value })
                                                        });
                                    break;
                            }
                        }
                        catch //no exception handling needed -> runtime warning
                        {
                        }

                        // With no matching device nothing is written and the export is reported as failed.
                        if (!exportData.Any())
                        {
                            InvokeExportFinished(ExportServiceState.Failed);
                            // The return leaves the task without creating the file; the using
                            // block still disposes the context.
                            return;
                        }

                        // false overwrites an existing file instead of appending to it.
                        using (var streamWriter = new StreamWriter(fileName, false))
                        {
                            // exportData is built with lazy Select calls, so this Count and the
                            // ToList below enumerate it again, and exceptions raised there are not
                            // caught by the inner catch.
                            var totalDatasets = exportData.Count();
                            var processedDatasets = 0;

                            // The whole text is collected in memory and written in one call after
                            // the loop.
                            var fileContent = new StringBuilder();
                            
                            fileContent.AppendLine("Header");
                            // DateTime.Now is local time, formatted with the current culture.
                            fileContent.AppendLine(string.Format("Exported: {0}", DateTime.Now));
                            fileContent.AppendLine();

                            exportData.ToList().ForEach(d =>
                            {
                                // For day curves this builds "{0:dd.MM.yyyy HH:mm}; {1}", so each
                                // line holds the formatted timestamp, a semicolon and a space,
                                // then the value in current-culture formatting.
                                var completeFormatString = "{0:" + d.DatetimeFormatString + "}; {1}";

                                // Two blank lines separate device sections, and the dashed line
                                // underlines the device heading.
                                fileContent.AppendLine();
                                fileContent.AppendLine();
                                fileContent.AppendLine(string.Format("Device: {0}", d.Name));
                                fileContent.AppendLine("---------------------------------------------------------------------------------------------------------------------------");
                                fileContent.AppendLine(string.Format("{0}; {1}", "Timestamp", "Value"));
                                // The lines are produced lazily and are only materialized by the
                                // ToList that appends them.
                                var lines = d.Values.Select(v => string.Format(completeFormatString, v.TimeStamp, v.Value));

                                lines.ToList().ForEach(l => fileContent.AppendLine(l));

                                // Increments before dividing, and 100d keeps the division in
                                // floating point; with 3 devices this reports 33.3, 66.7 and 100.
                                InvokeExportProgress(100d * ++processedDatasets / totalDatasets);
                            });

                            streamWriter.Write(fileContent.ToString());
                            streamWriter.Close();
                            streamWriter.Dispose();
                        }

                        // Repeats 100 right before Success, so the last progress value of a
                        // successful run is 100.
                        InvokeExportProgress(100);
                        InvokeExportFinished(ExportServiceState.Success);
                    }
                }
                catch //no exception handling needed -> runtime warning
                {
                    // Failures in the query, its enumeration or the file access end here as
                    // Failed; nothing is rethrown to the caller.
                    InvokeExportFinished(ExportServiceState.Failed);
                }
            });
        }
        #endregion

        #region XML Export/Import

        /// <summary>
        /// A null list exports every project; otherwise only projects whose Id is listed are
        /// exported, and unknown ids simply match nothing.
        /// </summary>
        public void ExportDatabaseAsXml(string fileName, List<int> projects)
        {
            InvokeExportStarted();

            Task.Factory.StartNew(() =>
            {
                try
                {
                    using (var context = repositoryContextFactory.Create())
                    {
                        // Both branches below overwrite this initial empty sequence.
                        IEnumerable<SolarProjectModel> foundProjects = Enumerable.Empty<SolarProjectModel>();

                        if (projects == null)
                        {
                            foundProjects = context.SolarProjectRepository.GetData();
                        }
                        else
                        {
                            foundProjects = context.SolarProjectRepository.Find(i => projects.Contains(i.Id));
                        }

                        var xProjectList = new List<XElement>();
                        // Equal share per project, e.g. 4 projects give 25 each; with no projects
                        // the double division yields infinity, but the loop never reports it, and
                        // a file holding only the Version element is still written.
                        var singleInverterProgress = 100d / foundProjects.Count();
                        var progress = 0d;

                        // Each project becomes one element through GenerateXmlFromProject, which
                        // looks it up again by Id in its own context.
                        foundProjects.ToList().ForEach(sp =>
                        {
                            xProjectList.Add(GenerateXmlFromProject(sp));
                            progress += singleInverterProgress;
                            InvokeExportProgress(progress);
                        });

                        //build xml document
                        var xmlDoc = new XElement("ProjectRepository",
                                                new XElement("Version", SoftwareConfiguration.AppVersionString),
                                                xProjectList);
                        // Overwrites the file with the ProjectRepository root; its Version child
                        // holds the running version that ImportDatabaseFromXml later switches on.
                        using (var streamWriter = new StreamWriter(fileName, false))
                        {
                            streamWriter.Write(xmlDoc.ToString());
                            streamWriter.Close();
                            streamWriter.Dispose();
                        }
                        InvokeExportProgress(100);
                        InvokeExportFinished(ExportServiceState.Success);
                    }
                }
                catch //no exception handling needed -> runtime warning
                {
                    // Any failure in querying, generating or writing ends here as Failed.
                    InvokeExportFinished(ExportServiceState.Failed);
                }
            });
        }

        /// <summary>
        /// ImportStarted is raised only after the file has loaded, so an unreadable or malformed
        /// file ends with NoImportPossible and no start event.
        /// </summary>
        public void ImportDatabaseFromXml(string fileName)
        {
            Task.Factory.StartNew(() =>
            {
                // The context is created outside the try, so a failure here is not reported
                // through ImportFinished.
                using (var context = repositoryContextFactory.Create())
                {
                    try
                    {
                        var projects = new List<SolarProjectModel>();
                        XDocument xDoc;
                        // DTDs are ignored and no resolver is set, so no external resources are
                        // fetched while the XML is read.
                        using (var xmlReader = XmlReader.Create(fileName, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                        {
                            xDoc = XDocument.Load(xmlReader);
                        }

                        InvokeImportStarted();
                        // Takes the first Version element at any depth, which in files from
                        // ExportDatabaseAsXml is the root's first child.
                        var firstVersionElement = xDoc.Descendants("Version").FirstOrDefault();

                        // Without a Version element nothing is added, yet the save below still
                        // runs and Success is reported.
                        if (firstVersionElement != null)
                        {
                            var computerSoftwareVersionString = firstVersionElement.Value;
                            // Uses the text before the first dot, so "3.2.1" gives "3" and the v3
                            // importer; text without a dot is used whole.
                            switch (computerSoftwareVersionString.Split('.').First())
                            {
                                case "1":
                                case "2":
                                    {
                                        projects = ImportService_v1_v2x.ImportXMLDatabase(xDoc);
                                        break;
                                    }
                                case "3":
                                    {
                                        projects = ImportService_v3x.ImportXMLDatabase(xDoc);
                                        break;
                                    }
                                case "4":
                                    {
                                        projects = ImportService_v4x.ImportXMLDatabase(xDoc);
                                        break;
                                    }
                                default:
                                {
                                    // After reporting NoImportPossible nothing is saved.
                                    InvokeImportFinished(ImportServiceState.NoImportPossible, null);
                                    return;
                                }
                            }

                            // A project named "Roof" is stored as "Roof [imported]".
                            projects.ForEach(i => i.Name = i.Name + " [imported]");

                            // Adding only registers the projects with the context; nothing is
                            // stored until SaveChanges.
                            context.SolarProjectRepository.AddRange(projects);
                        }

                        // Saving is reported at 100 before SaveChanges runs.
                        InvokeImportProgress(ImportServiceState.SavingToDatabase, 100);
                        context.SaveChanges();
                        // Success passes null instead of the imported projects.
                        InvokeImportFinished(ImportServiceState.Success, null);
                    }
                    catch //no exception handling needed -> runtime warning
                    {
                        // Load, parse, importer and save failures all end here as
                        // NoImportPossible.
                        InvokeImportFinished(ImportServiceState.NoImportPossible, null);
                    }
                }
            });
        }

        /// <summary>
        /// exports project with id "projectId" to xml file with name "filename"
        /// </summary>
        public void ExportAsXml(int projectId, string fileName)
        {
            // Raises none of the export events and catches nothing, so the caller is told of
            // neither success nor failure.
            Task.Factory.StartNew(() =>
            {
                using (var context = repositoryContextFactory.Create())
                {
                    // Single throws unless exactly one project has this Id.
                    var project = context.SolarProjectRepository.Find(i => i.Id == projectId).Single();
                    // Writes only the project element, without the ProjectRepository root or its
                    // Version element.
                    var xml = GenerateXmlFromProject(project);

                    using (var streamWriter = new StreamWriter(fileName, false))
                    {
                        streamWriter.Write(xml.ToString());

                        streamWriter.Close();
                        streamWriter.Dispose();
                    }
                }
            });
        }

        /// <summary>
        /// Only project.Id is used; ProjectNodeGenerator builds the node from a fresh context,
        /// which is disposed once the element is returned.
        /// </summary>
        private XElement GenerateXmlFromProject(SolarProjectModel project)
        {
            using (var context = repositoryContextFactory.Create())
            {
                var projectId = project.Id;

                //create Xml node of project
                var result = ProjectNodeGenerator.Create(context, projectId);

                return result;
            }
        }

        #endregion


    }
}
