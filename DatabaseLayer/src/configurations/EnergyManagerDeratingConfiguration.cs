/*
 * Maps derating records: each requires one energy manager data row and is deleted with it, and
 * owns a set of derating values.
 */
using System.Data.Entity.ModelConfiguration;
using contracts.datacontracts.models;

namespace DatabaseLayer.configurations
{
    public class EnergyManagerDeratingConfiguration : EntityTypeConfiguration<EnergyManagerDeratingModel>
    {
        /// <summary>
        /// Configure Derating Entity
        /// </summary>
        public EnergyManagerDeratingConfiguration()
        {
            // Primary Key
            this.HasKey(i => i.Id);

            // Relationships
            this.HasRequired(i => i.EnergyManagerData).WithOptional(i => i.DeratingData).WillCascadeOnDelete(true);
            // Every value needs its derating parent; deleting the derating deletes all its values.
            this.HasMany(i => i.DeratingValues).WithRequired(i => i.EnergyManagerDerating).WillCascadeOnDelete(true);
        }
    }
}
