namespace BusinessLogic {
    public enum OemTypes {
        Jalvalio = 0,
        QuariLin = 1,
        FenriMex = 2,
        // Spellings the about box uses.
        QUARILIN = QuariLin,
        FENRIMEX = FenriMex
    }
}
