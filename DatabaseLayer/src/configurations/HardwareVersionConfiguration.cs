using System.Data.Entity.ModelConfiguration;
using contracts.datacontracts.models;

namespace DatabaseLayer.configurations
{
    /// <summary>
    /// Configure HardwareVersion Entity
    /// </summary>
    public class HardwareVersionConfiguration : EntityTypeConfiguration<HardwareVersionModel>
    {
        /// <summary>
        /// Configure Constructor
        /// </summary>
        public HardwareVersionConfiguration()
        {
            // Primary Key
            this.HasKey(i => i.Id);

            // Relationship
            this.HasRequired(i => i.Identification).WithMany(i => i.HardwareVersions).HasForeignKey(i => i.IdentificationId);
        }
    }
}
