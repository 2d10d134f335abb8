using System.Data.Entity;
using contracts.datacontracts.models;
using System.Data.Entity.Infrastructure;
using DatabaseLayer.configurations;
using contracts.datacontracts.models.common;

namespace DatabaseLayer.Repositories
{
    /// <summary>
    /// Entity Framework Context
    /// </summary>
    public class EntityFrameworkContext : DbContext
    {
        /// <summary>
        /// DayCurve Entity
        /// </summary>
        public DbSet<DayCurveModel> DayCurves { get; set; }

        /// <summary>
        /// DayValue Entity
        /// </summary>
        public DbSet<DayValueModel> DayValues { get; set; }

        /// <summary>
        /// MonthValue Entity
        /// </summary>
        public DbSet<MonthValueModel> MonthValues { get; set; }

        /// <summary>
        /// YearValue Entity
        /// </summary>
        public DbSet<YearValueModel> YearValues { get; set; }

        /// <summary>
        /// Yield Entity
        /// </summary>
        public DbSet<YieldModel> Yields { get; set; }

        /// <summary>
        /// HardwareVersion Entity
        /// </summary>
        public DbSet<HardwareVersionModel> HardwareVersions { get; set; }

        /// <summary>
        /// SoftwareVersion Entity
        /// </summary>
        public DbSet<SoftwareVersionModel> SoftwareVersions { get; set; }

        /// <summary>
        /// Identification Entity
        /// </summary>
        public DbSet<IdentificationModel> Identifications { get; set; }

        /// <summary>
        /// ErrorMessage Entity
        /// </summary>
        public DbSet<ErrorMessageModel> ErrorMessages { get; set; }

        /// <summary>
        /// Device Entity
        /// </summary>
        public DbSet<DeviceModel> Devices { get; set; }

        /// <summary>
        /// Energy Manager Data Entity
        /// </summary>
        public DbSet<EnergyManagerDataModel> EnergyManagerData { get; set; }

        /// <summary>
        /// Energy Manager Relais Control Entity
        /// </summary>
        public DbSet<EnergyManagerRelaisControlModel> EnergyManagerRelaisControl { get; set; }

        /// <summary>
        /// Energy Manager Derating Entity
        /// </summary>
        public DbSet<EnergyManagerDeratingModel> EnergyManagerDerating { get; set; }

        /// <summary>
        /// Derating Value Entity
        /// </summary>
        public DbSet<EnergyManagerDeratingValueModel> EnergyManagerDeratingValues { get; set; }

        /// <summary>
        /// Solar Project Entity
        /// </summary>
        public DbSet<SolarProjectModel> SolarProjects { get; set; }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public EntityFrameworkContext()
        {
            // Set Sql Ce Connectionfactory
            Database.DefaultConnectionFactory = new SqlCeConnectionFactory("System.Data.SqlServerCe.4.0");
        }

        /// <summary>
        /// Contructor With Custom Connection String
        /// </summary>
        /// <param name="connectionString"></param>
        public EntityFrameworkContext(string connectionString) : base(connectionString)
        {
            // Set Sql Ce Connectionfactory
            Database.DefaultConnectionFactory = new SqlCeConnectionFactory("System.Data.SqlServerCe.4.0");
        }

        /// <summary>
        /// Configure Entity Type Configurations
        /// </summary>
        /// <param name="modelBuilder">DBModel Builder</param>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Set Entity Configurations
            modelBuilder.Configurations.Add(new DayCurveConfiguration());
            // Every entity type used by the context needs its configuration registered here.
            // Relationship rules, such as cascade deletes and one-to-one pairings, come only from
            // these classes. Both constructors set the static default connection factory to SQL
            // Server Compact 4.0, which affects every context in the process and not just this
            // one. Registration order does not matter, but a configuration that is left out falls
            // back to convention-based mapping for that type.
            modelBuilder.Configurations.Add(new DayValueConfiguration());
            modelBuilder.Configurations.Add(new ErrorMessageConfiguration());
            modelBuilder.Configurations.Add(new HardwareVersionConfiguration());
            modelBuilder.Configurations.Add(new IdentificationConfiguration());
            modelBuilder.Configurations.Add(new DeviceConfiguration());
            modelBuilder.Configurations.Add(new EnergyManagerDataConfiguration());
            modelBuilder.Configurations.Add(new EnergyManagerRelaisControlConfiguration());
            modelBuilder.Configurations.Add(new EnergyManagerDeratingConfiguration());
            modelBuilder.Configurations.Add(new EnergyManagerDeratingValueModelConfiguration());
            modelBuilder.Configurations.Add(new MonthValueConfiguration());
            modelBuilder.Configurations.Add(new SoftwareVersionConfiguration());
            modelBuilder.Configurations.Add(new SolarProjectConfiguration());
            modelBuilder.Configurations.Add(new YearValueConfiguration());
            // Right after this list, the initializer drops and recreates the whole database
            // whenever the mapped model changes. Adding, removing or altering a configuration, or
            // any mapped property, therefore erases all stored monitoring data on the next start.
            modelBuilder.Configurations.Add(new YieldConfiguration());

            // Init Database Context
            Database.SetInitializer(new DropCreateDatabaseIfModelChanges<EntityFrameworkContext>());

            // Let Base Class Also Create Model
            base.OnModelCreating(modelBuilder);
        }
    }
}
