/*
 * Holds one module tracking record: a module type plus article code, production number and serial
 * number, which are either all set or left empty. Lenght counts the module type, its terminator
 * and those fields, but not the terminator after them; all four strings start empty so Lenght
 * works on a fresh record.
 */
namespace Jalvalio.Rs485.IdentificationConverter {
    public class ProductionTrackingData {
        public ProductionTrackingData() {
            this.Modultyp = string.Empty;
            this.ArticelCode = string.Empty;
            this.ProductionNumber = string.Empty;
            this.SerialNumber = string.Empty;
        }

        public string Modultyp { get; set; }
        public string ArticelCode { get; set; }
        public string ProductionNumber { get; set; }
        public string SerialNumber { get; set; }

        public int Lenght {
            get {
                return this.Modultyp.Length + 1 + this.ArticelCode.Length + this.ProductionNumber.Length + this.SerialNumber.Length;
            }
        }
    }
}
