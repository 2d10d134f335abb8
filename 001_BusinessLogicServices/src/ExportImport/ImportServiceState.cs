namespace BusinessLogic.Services.ExportImport {
    /// <summary>
    /// Import states; Success stays 0.
    /// </summary>
    public enum ImportServiceState {
        Success = 0,
        Error = 1,
        NoImportPossible = 2,
        SavingToDatabase = 3,
        Importing = 4
    }
}
