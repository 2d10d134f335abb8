/*
 * Keys derating values by Id and requires each to have a derating parent, whose deletion deletes
 * them too. No foreign key property is named, so conventions set the column.
 */
using contracts.datacontracts.models.common;

namespace DatabaseLayer.configurations
{
    public class EnergyManagerDeratingValueModelConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<EnergyManagerDeratingValueModel>
    {
        public EnergyManagerDeratingValueModelConfiguration()
        {
            this.HasKey(i => i.Id);

            this.HasRequired(i => i.EnergyManagerDerating).WithMany(i => i.DeratingValues).WillCascadeOnDelete(true);
        }
    }
}
