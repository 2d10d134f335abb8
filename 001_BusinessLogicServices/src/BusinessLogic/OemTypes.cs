namespace BusinessLogic {
    public enum OemTypes {
        Jalvalio = 0,
        QuariLin = 1,
        FenriMex = 2
    }
}
