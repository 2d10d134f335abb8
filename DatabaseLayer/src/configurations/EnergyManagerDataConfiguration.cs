/*
 * Maps energy manager data as a one-to-one hub: it requires a device and is deleted with it, and
 * may own one relais-control and one derating record.
 */
using System.Data.Entity.ModelConfiguration;
using contracts.datacontracts.models;

namespace DatabaseLayer.configurations
{
    public class EnergyManagerDataConfiguration : EntityTypeConfiguration<EnergyManagerDataModel>
    {
        /// <summary>
        /// Configure EnergyManagerData Entity
        /// </summary>
        public EnergyManagerDataConfiguration()
        {
            // Primary Key
            this.HasKey(i => i.Id);

            // Relationships
            this.HasRequired(i => i.Device).WithOptional(i => i.EnergyManagerData).WillCascadeOnDelete(true);
            // In this one-to-one link the relais-control Id also serves as its foreign key;
            // deleting the data row deletes it.
            this.HasOptional(i => i.RelaisControlData).WithRequired(i => i.EnergieManagerData).WillCascadeOnDelete(true);
            // Declared again from the derating side, so both mappings must stay alike.
            this.HasOptional(i => i.DeratingData).WithRequired(i => i.EnergyManagerData).WillCascadeOnDelete(true);
        }
    }
}
