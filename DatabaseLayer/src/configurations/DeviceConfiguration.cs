/*
 * Maps devices for Entity Framework 6: each has an Id key and a required solar project, and its
 * identification, energy-manager data, yields and error messages are deleted along with it.
 */
using contracts.datacontracts.models;
using contracts.datacontracts.models.common;

namespace DatabaseLayer.configurations
{
    public class DeviceConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<DeviceModel>
    {
        public DeviceConfiguration()
        {
            this.HasKey(i => i.Id);
            
            this.HasRequired(i => i.SolarProject).WithMany(i => i.Devices).HasForeignKey(i => i.SolarProjectId);
            
            // Identification and energy-manager data use the device's primary key instead of their
            // own foreign key column.
            this.HasOptional(i => i.Identification).WithRequired(i => i.Device).WillCascadeOnDelete(true);          
            
            this.HasMany(i => i.Yields).WithRequired(i => i.Device).HasForeignKey(i => i.DeviceId).WillCascadeOnDelete(true);

            this.HasMany(i => i.ErrorMessages).WithRequired(i => i.Device).HasForeignKey(i => i.DeviceId).WillCascadeOnDelete(true);
            
            this.HasOptional(i => i.EnergyManagerData).WithRequired(i => i.Device).WillCascadeOnDelete(true);
        }
    }
}
