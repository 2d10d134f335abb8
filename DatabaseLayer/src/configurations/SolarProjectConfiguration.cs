/*
 * Keys projects by Id; devices are required children linked by SolarProjectId, so deleting a
 * project deletes its devices and their dependents.
 */
using contracts.datacontracts.models;

namespace DatabaseLayer.configurations
{
    public class SolarProjectConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<SolarProjectModel>
    {
        public SolarProjectConfiguration()
        {
            this.HasKey(i => i.Id);

            this.HasMany(i => i.Devices).WithRequired(i => i.SolarProject).HasForeignKey(i => i.SolarProjectId).WillCascadeOnDelete(true);
        }
    }
}
