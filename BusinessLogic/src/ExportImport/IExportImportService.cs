/*
 * Contract for exporting projects to XML, importing them from XML, and exporting yields of
 * selected addresses as CSV. Separate events report export and import start, progress and finish;
 * the import finish carries the imported projects.
 */
using System;
using System.Collections.Generic;

using contracts.datacontracts.enums;
using contracts.datacontracts.models;

namespace BusinessLogic.Services.ExportImport {
    public interface IExportImportService {
        void ExportDatabaseAsXml(string fileName, List<int> projectIds);
        void ImportDatabaseFromXml(string fileName);
        void ExportYieldAsCsv(string fileName, int projectId, IEnumerable<byte> selectedAddresses, ExportServiceMode mode);
        event Action ExportStarted;
        event Action<double> ExportProgress;
        event Action<ExportServiceState> ExportFinished;
        event Action ImportStarted;
        event Action<ImportServiceState, double> ImportProgress;
        event Action<ImportServiceState, List<SolarProjectModel>> ImportFinished;
    }
}
