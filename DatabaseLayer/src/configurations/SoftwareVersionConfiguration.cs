/*
 * Keys software versions by Id and requires each to reference an identification through
 * IdentificationId; this side sets no cascade option.
 */
using contracts.datacontracts.models;

namespace DatabaseLayer.configurations
{
    public class SoftwareVersionConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<SoftwareVersionModel>
    {
        public SoftwareVersionConfiguration()
        {
            this.HasKey(i => i.Id);

            this.HasRequired(i => i.Identification).WithMany(i => i.SoftwareVersions).HasForeignKey(i => i.IdentificationId);
        }
    }
}
