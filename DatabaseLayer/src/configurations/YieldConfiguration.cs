/*
 * Keys yields by Id and makes day curves, day values, month values and year values required
 * children linked by YieldId. Deleting a yield deletes all four of these child sets with it.
 */
using contracts.datacontracts.models;

namespace DatabaseLayer.configurations
{
    public class YieldConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<YieldModel>
    {
        public YieldConfiguration()
        {
            this.HasKey(i => i.Id);

            this.HasMany(i => i.DayCurves).WithRequired(i => i.Yield).HasForeignKey(i => i.YieldId).WillCascadeOnDelete(true);
            
            this.HasMany(i => i.DayValues).WithRequired(i => i.Yield).HasForeignKey(i => i.YieldId).WillCascadeOnDelete(true);
            
            this.HasMany(i => i.MonthValues).WithRequired(i => i.Yield).HasForeignKey(i => i.YieldId).WillCascadeOnDelete(true);

            this.HasMany(i => i.YearValues).WithRequired(i => i.Yield).HasForeignKey(i => i.YieldId).WillCascadeOnDelete(true);
        }
    }
}
