using System;
using DatabaseLayer.repositories;
using contracts.datacontracts.models;
using contracts.datacontracts.models.common;
using contracts.datacontracts.repositories;




namespace DatabaseLayer.Repositories
{
    /// <summary>
    /// Defines all low level creation, modification and deletion 
    /// operations for all data model objects.
    /// </summary>
    public class RepositoryContext : IRepositoryContext 
    {
        /// <summary>
        /// The database connection between EntityFramework and SQL Server.
        /// </summary>
        private EntityFrameworkContext context;
       
        /// <summary>
        /// Indicates whether the nested data should be considered 
        /// when persisting all changes.
        /// </summary>
        /// <remarks>
        /// Should be set false for manual called persisting method.
        /// and should be set true when not every single nested data model 
        /// is added manual to the entity framework objects.
        /// </remarks>
        public bool AutoDetectChangesEnabled
        {
            // The value is written straight to the shared context, so it applies to every later
            // SaveChanges on it. Calling this after Dispose throws, because the context is then
            // null.
            set { this.context.Configuration.AutoDetectChangesEnabled = value; }
        }

       

        /// <summary>
        /// The repositories are assigned only in the constructor and live only as long as the
        /// context.
        /// </summary>
        public IGenericRepository<SolarProjectModel> SolarProjectRepository { get; private set; }
        public IGenericRepository<DeviceModel> DeviceRepository { get; private set; }
        public IGenericRepository<EnergyManagerDataModel> EnergyManagerDataRepository { get; private set; }
        public IGenericRepository<EnergyManagerDeratingValueModel> EnergyManagerDeratingValueRepository { get; private set; }
        public IGenericRepository<EnergyManagerDeratingModel> EnergyManagerDeratingRepository { get; private set; }
        public IGenericRepository<EnergyManagerRelaisControlModel> EnergyManagerRelaisControlRepository { get; private set; }
        public IGenericRepository<IdentificationModel> IdentificationRepository { get; private set; }
        public IGenericRepository<SoftwareVersionModel> SoftwareVersionRepository { get; private set; }
        public IGenericRepository<HardwareVersionModel> HardwareVersionRepository { get; private set; }
        public IGenericRepository<YieldModel> YieldRepository { get; private set; }
        public IGenericRepository<DayCurveModel> DayCurveRepository { get; private set; }
        public IGenericRepository<DayValueModel> DayValueRepository { get; private set; }
        public IGenericRepository<MonthValueModel> MonthValueRepository { get; private set; }
        public IGenericRepository<YearValueModel> YearValueRepository { get; private set; }
        public IGenericRepository<ErrorMessageModel> ErrorMessageRepository { get; private set; }
        
        

        /// <summary>
        /// Default database connection context constructor for injection.
        /// </summary>
        /// <param name="efContext">The database connection between EntityFramework and SQL Server.</param>
        private RepositoryContext(EntityFrameworkContext efContext)
        {
            if (efContext == null)
                throw new ArgumentNullException("efContext");

            this.context = efContext;

            // Every repository wraps a set of the same context, so one SaveChanges call writes
            // pending changes from all of them together. The order of these assignments does not
            // matter.
            this.SolarProjectRepository = new GenericRepository<SolarProjectModel>(context.SolarProjects);
            this.DeviceRepository = new GenericRepository<DeviceModel>(context.Devices);
            this.EnergyManagerDataRepository = new GenericRepository<EnergyManagerDataModel>(context.EnergyManagerData);
            this.EnergyManagerRelaisControlRepository = new GenericRepository<EnergyManagerRelaisControlModel>(context.EnergyManagerRelaisControl);
            this.EnergyManagerDeratingRepository = new GenericRepository<EnergyManagerDeratingModel>(context.EnergyManagerDerating);
            this.EnergyManagerDeratingValueRepository = new GenericRepository<EnergyManagerDeratingValueModel>(context.EnergyManagerDeratingValues);
            this.IdentificationRepository = new GenericRepository<IdentificationModel>(context.Identifications);
            this.SoftwareVersionRepository = new GenericRepository<SoftwareVersionModel>(context.SoftwareVersions);
            this.HardwareVersionRepository = new GenericRepository<HardwareVersionModel>(context.HardwareVersions);
            this.YieldRepository = new GenericRepository<YieldModel>(context.Yields);
            this.DayCurveRepository = new GenericRepository<DayCurveModel>(context.DayCurves);
            this.DayValueRepository = new GenericRepository<DayValueModel>(context.DayValues);
            this.MonthValueRepository = new GenericRepository<MonthValueModel>(context.MonthValues);
            this.YearValueRepository = new GenericRepository<YearValueModel>(context.YearValues);
            this.ErrorMessageRepository = new GenericRepository<ErrorMessageModel>(context.ErrorMessages);
            

        }

        /// <summary>
        /// Constructor to create a database connection with the given connection string.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        public RepositoryContext(string connectionString) : this(new EntityFrameworkContext(connectionString))
        {      
        }

        /// <summary>
        /// Constructor to create a database connection with the default connection settings.
        /// </summary>
        public RepositoryContext() : this(new EntityFrameworkContext())
        {
        }
 
        /// <summary>
        /// Saves all changes to the database for all nested data 
        /// if auto detect is enabled.
        /// </summary>
        /// <returns>The number of objects written to the database.</returns>
        /// <exception cref="DbUpdateException">if an error occurs while saving the data.</exception>
        public int SaveChanges()
        {
            // Entity Framework runs change detection here only while AutoDetectChangesEnabled is
            // true. When it is false, changes to entities the context has not already been told
            // about are not saved.
            return context.SaveChanges();
        }

        #region DISPOSABLE INTERFACE METHODS

        public void Dispose()
        {
            Dispose(true);
            // This class declares no finalizer. The call covers a derived class that adds one.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (this.context != null)
            {
                // On the finalizer path (disposing false), the context is left alone, because
                // managed objects may already have been finalized.
                if (disposing)
                {
                    context.Dispose();
                    // Setting the field to null makes a second Dispose call do nothing, because of
                    // the check above. After that, SaveChanges and AutoDetectChangesEnabled throw
                    // NullReferenceException. The repositories also still wrap sets of the
                    // disposed context.
                    context = null;
                }
            }
        }

        #endregion
        
    }
}
