/*
 * Keys identifications by Id and makes software and hardware versions required children linked by
 * IdentificationId, so deleting an identification also deletes both of its version lists.
 */
using contracts.datacontracts.models;

namespace DatabaseLayer.configurations
{
    public class IdentificationConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<IdentificationModel>
    {
        public IdentificationConfiguration()
        {
            this.HasKey(i => i.Id);

            this.HasMany(i => i.SoftwareVersions).WithRequired(i => i.Identification).HasForeignKey(i => i.IdentificationId).WillCascadeOnDelete(true);
            
            this.HasMany(i => i.HardwareVersions).WithRequired(i => i.Identification).HasForeignKey(i => i.IdentificationId).WillCascadeOnDelete(true);
        }
    }
}
