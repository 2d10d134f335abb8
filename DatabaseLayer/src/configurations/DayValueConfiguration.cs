/*
 * Maps day values keyed by Id, each required to belong to one yield through YieldId; deleting that
 * yield cascades to its day values.
 */
using System.Data.Entity.ModelConfiguration;
using contracts.datacontracts.models;

namespace DatabaseLayer.configurations
{
    /// <summary>
    /// Configure DayValue Entity
    /// </summary>
    public class DayValueConfiguration : EntityTypeConfiguration<DayValueModel>
    {
        public DayValueConfiguration()
        {
            // Primary Key
            this.HasKey(i => i.Id);
            // Relationship
            this.HasRequired(i => i.Yield).WithMany(i => i.DayValues).HasForeignKey(i => i.YieldId).WillCascadeOnDelete(true);
        }
    }
}
