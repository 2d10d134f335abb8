/*
 * Keys year values by Id and binds each to a required yield through YieldId, so deleting the yield
 * deletes them.
 */
using contracts.datacontracts.models;

namespace DatabaseLayer.configurations
{
    public class YearValueConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<YearValueModel>
    {
        public YearValueConfiguration()
        {
            this.HasKey(i => i.Id);

            this.HasRequired(i => i.Yield).WithMany(i => i.YearValues).HasForeignKey(i => i.YieldId).WillCascadeOnDelete(true);
        }
    }
}
