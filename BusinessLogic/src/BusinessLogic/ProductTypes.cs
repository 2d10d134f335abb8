namespace BusinessLogic {
    /// <summary>
    /// Product edition; decides how many bus addresses a search scans.
    /// </summary>
    public enum ProductTypes {
        NotSet = 0,
        ServiceSoftare = 1,
        UserSoftware = 2,
        // Names the view uses; the editions keep the values above.
        SP = ServiceSoftare,
        OV = UserSoftware,
        ServiceSoftware = ServiceSoftare,
        datalogger = ServiceSoftare,
        // Never set by the program, so measurement texts get no unit appended.
        JALVALIO_GRID = 3
    }
}
