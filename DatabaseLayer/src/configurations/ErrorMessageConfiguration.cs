using System.Data.Entity.ModelConfiguration;
using contracts.datacontracts.models;

namespace DatabaseLayer.configurations
{
    /// <summary>
    /// Configure ErrorMessage Entity
    /// </summary>
    public class ErrorMessageConfiguration : EntityTypeConfiguration<ErrorMessageModel>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ErrorMessageConfiguration()
        {
            // Primary Key
            this.HasKey(i => i.Id);

            // Relationship (Remenber: Device Has ErrorMessages Collection)
            this.HasRequired(i => i.Device).WithMany(i => i.ErrorMessages).HasForeignKey(i => i.DeviceId);
        }
    }
}
