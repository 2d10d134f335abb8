/*
 * Groups one repository per stored model type into a single disposable unit with one SaveChanges:
 * yield curves and values, device identity and versions, error messages, energy-manager settings,
 * and solar projects. Callers get an instance from IRepositoryContextFactory.Create, work through
 * its repositories, then call SaveChanges and dispose the instance.
 */
using System;
using contracts.datacontracts.models;
using contracts.datacontracts.models.common;

namespace contracts.datacontracts.repositories
{
    public interface IRepositoryContext : IDisposable
    {
        /// <summary>
        /// This property is write-only, so callers can set change detection but cannot read its
        /// current setting.
        /// </summary>
        bool AutoDetectChangesEnabled { set; }
        IGenericRepository<DayCurveModel> DayCurveRepository { get; }
        IGenericRepository<DayValueModel> DayValueRepository { get; }
        IGenericRepository<MonthValueModel> MonthValueRepository { get; }
        IGenericRepository<YearValueModel> YearValueRepository { get; }
        IGenericRepository<YieldModel> YieldRepository { get; }
        IGenericRepository<HardwareVersionModel> HardwareVersionRepository { get; }
        IGenericRepository<IdentificationModel> IdentificationRepository { get; }
        IGenericRepository<SoftwareVersionModel> SoftwareVersionRepository { get; }
        IGenericRepository<ErrorMessageModel> ErrorMessageRepository { get; }
        IGenericRepository<DeviceModel> DeviceRepository { get; }
        IGenericRepository<EnergyManagerDataModel> EnergyManagerDataRepository { get; }
        IGenericRepository<EnergyManagerDeratingModel> EnergyManagerDeratingRepository { get; }
        IGenericRepository<EnergyManagerDeratingValueModel> EnergyManagerDeratingValueRepository { get; }
        IGenericRepository<EnergyManagerRelaisControlModel> EnergyManagerRelaisControlRepository { get; }
        IGenericRepository<SolarProjectModel> SolarProjectRepository { get; }
        
        int SaveChanges();
    }
}
