namespace BusinessLogic {
    /// <summary>
    /// Product edition; decides how many bus addresses a search scans.
    /// </summary>
    public enum ProductTypes {
        NotSet = 0,
        ServiceSoftare = 1,
        UserSoftware = 2
    }
}
