namespace BusinessLogic.Services.ExportImport {
    /// <summary>
    /// Import states; Success stays 0.
    /// </summary>
    public enum ImportServiceState {
        Success = 0,
        Error = 1,
        NoImportPossible = 2,
        SavingToDatabase = 3,
        Importing = 4,
        // Names the view uses; same values as the members above.
        PROGRESS_APPLYCHANGES = Importing,
        PROGRESS_SAVINGTODATABASE = SavingToDatabase,
        EXPORTIMPORTSERVICESTATE_OK = Success,
        EXPORTIMPORTSERVICESTATE_ERROR = Error,
        EXPORTIMPORTSERVICESTATE_UNKNOWN_EXTENSION = NoImportPossible
    }
}
