/*
 * Maps day curves keyed by Id, each tied to one required yield through YieldId, so deleting that
 * yield deletes its curves.
 */
using System.Data.Entity.ModelConfiguration;
using contracts.datacontracts.models;
using contracts.datacontracts.models.common;

namespace DatabaseLayer.configurations
{
    /// <summary>
    /// Configure DayCurve Entity
    /// </summary>
    public class DayCurveConfiguration : EntityTypeConfiguration<DayCurveModel>
    {
        public DayCurveConfiguration()
        {
            // Primary Key
            this.HasKey(i => i.Id);
            //Relationship
            this.HasRequired(i => i.Yield).WithMany(i => i.DayCurves).HasForeignKey(i => i.YieldId).WillCascadeOnDelete(true);
            // TenMinuteValues gets no column, so EF neither saves nor loads it.
            this.Ignore(i => i.TenMinuteValues);
        }
    }
}
