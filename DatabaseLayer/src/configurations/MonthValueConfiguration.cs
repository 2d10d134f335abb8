/*
 * Keys month values by Id and binds each to a required yield through YieldId, so deleting the
 * yield deletes them.
 */
using contracts.datacontracts.models;

namespace DatabaseLayer.configurations
{
    public class MonthValueConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<MonthValueModel>
    {
        public MonthValueConfiguration()
        {
            this.HasKey(i => i.Id);

            this.HasRequired(i => i.Yield).WithMany(i => i.MonthValues).HasForeignKey(i => i.YieldId).WillCascadeOnDelete(true);
        }
    }
}
