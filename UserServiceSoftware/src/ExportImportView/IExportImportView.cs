/*
 * Exporting a database takes a string and a list of ints, importing takes only a string, and yield
 * CSV export adds an int, bytes and a mode. Import and export each report back through their own
 * Started, Progress and Finished calls.
 */
using System;
using System.Collections.Generic;
using BusinessLogic.Services.ExportImport;
using contracts.datacontracts.enums;

namespace UserServiceSoftware.View.ExportImportView
{
    public interface IExportImportView
    {
        event Action<string, List<int>> ExportDatabase;
        event Action<string> ImportDatabase;
        event Action<string, int, IEnumerable<byte>, ExportServiceMode> ExportYieldCsv;

        void ImportStarted();
        void ImportProgress(ImportServiceState state, double progress);
        void ImportFinished(ImportServiceState state);
        void ExportStarted();
        void ExportProgress(double progress);
        void ExportFinished(ExportServiceState state);
    }
}
