/*
 * Maps relais-control records as the required dependent of energy manager data, keyed by Id and
 * deleted together with that data row.
 */
using System.Data.Entity.ModelConfiguration;
using contracts.datacontracts.models;

namespace DatabaseLayer.configurations
{
    public class EnergyManagerRelaisControlConfiguration : EntityTypeConfiguration<EnergyManagerRelaisControlModel>
    {
        /// <summary>
        /// Configure EnergyManagerRelaisControl Entity
        /// </summary>
        public EnergyManagerRelaisControlConfiguration()
        {
            // Primary Key
            this.HasKey(i => i.Id);

            // Relationships
            this.HasRequired(i => i.EnergieManagerData).WithOptional(i => i.RelaisControlData).WillCascadeOnDelete(true);
        }
    }
}
