/*
 * Loads a solar project's devices as edit view models and stores their trace colors back, each
 * call in its own repository context. Reading a project that exists but has no non-inverter device
 * also creates and saves a virtual "Offline" device at address 101, the address the inverter scan
 * uses for the energy manager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using contracts.contracts.inverter;
using contracts.datacontracts.models;
using contracts.datacontracts.models.common;
using contracts.datacontracts.repositories;


namespace BusinessLogic.Services.Devices
{
    public class DevicesService : IDevicesService
    {
        private readonly IRepositoryContextFactory _repositoryContextFactory;

        /// CONSTRUCTOR
        public DevicesService(IRepositoryContextFactory repositoryContextFactory)
        {
            _repositoryContextFactory = repositoryContextFactory;
        }

        ///FUNCTION: Devices_GetInfo
        public IEnumerable<DeviceEditViewModel> Devices_GetInfo(int projectId)
        {
            using (IRepositoryContext repositoryContext = _repositoryContextFactory.Create())
            {
                var solarProjects = repositoryContext.SolarProjectRepository.GetData();

                // Devices come with identification and both version lists loaded and are sorted by
                // bus address, so the view models follow address order.
                var devicesInformation = repositoryContext.DeviceRepository.FindIncludeMultiple(i => i.SolarProjectId == projectId, i => i.Identification, i => i.Identification.SoftwareVersions, i => i.Identification.HardwareVersions).OrderBy(i => i.Address).ToList();
                var devices = devicesInformation.Select(i => new DeviceEditViewModel(i)).ToList();

                // The placeholder is only created when the project id is in the project table; an
                // unknown id just returns the empty device list. Once any non-inverter device
                // exists, for example after a scan found the energy manager, no further
                // placeholder is added.
                if (solarProjects.Any(i => i.Id == projectId) && devicesInformation.Any(i => i.IsInverter == false) == false)
                {
                    ///Add offline record
                    DeviceModel device = new DeviceModel
                    {
                        SolarProjectId = projectId,
                        Name = "Offline",
                        Address = 101,
                        IsInverter = false,
                        IsVirtual = true,
                        EnergyManagerData = new EnergyManagerDataModel
                        {
                            DeratingData = new EnergyManagerDeratingModel
                            {
                                DeratingValues = EnergyManagerDeratingModel.GenerateDefault_DeratingValues()
                            },
                            RelaisControlData = new EnergyManagerRelaisControlModel()
                        }
                    };
                    repositoryContext.DeviceRepository.Add(device);
                    repositoryContext.SaveChanges();
                    // The placeholder is appended after the sorted list, so it comes last.
                    devices.Add(new DeviceEditViewModel(device));
                }
                return devices;
            }
        }


        public void Devices_SaveSettings(IEnumerable<DeviceEditViewModel> devices)
        {
            using (IRepositoryContext repositoryContext = _repositoryContextFactory.Create())
            {
                devices.ToList().ForEach(delegate(DeviceEditViewModel d)
                {
                    // Single throws when no device or more than one has this id, and then no color
                    // from this call is saved, since saving happens once after the loop.
                    DeviceModel device = repositoryContext.DeviceRepository.Find(i => i.Id == d.Id).Single();
                    device.TraceColor = d.Color.ToArgb();
                });
                repositoryContext.SaveChanges();
            }
        }
    }
}
