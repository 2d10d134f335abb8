/*
 * Loads the devices of one project database into edit models and copies edited values back onto
 * the stored rows, matching them by address. The models carry ProjectId -1, not the real project
 * id. Each new read disposes the access object of the previous read before opening a new one for
 * the given project.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DatabaseLayer;
using contracts.contracts.inverter;

namespace BusinessLogic.Services.Devices {
    public class DevicesService : IDevicesService {
        /// <summary>
        /// Devices_GetInfo sets it and Devices_SaveSettings needs it, so save must follow a read
        /// on the same instance.
        /// </summary>
        private DbAccess _uow = null;

        /// <summary>
        /// ToList builds the models here, so the returned list no longer depends on the query.
        /// </summary>
        public IEnumerable<DeviceEditViewModel> Devices_GetInfo(int projectId) {
            if(_uow != null) _uow.Dispose();
            _uow = new DbAccess(projectId);
            ModelRepository deviceRepository = _uow.GetModelRepository();

            IEnumerable<DeviceEditViewModel> ret = deviceRepository.GetQueryable<Device>().Select(device =>
                    new DeviceEditViewModel {
                        Address = device.Address,
                        ProjectId = -1,
                        Type = device.Type,
                        Version = device.Version,
                        ConnectionStatusPower = device.ConnectionStatusPower,
                        ConnectionStatusData = device.ConnectionStatusData,
                        StringCount = device.StringCount,
                        FeedingPowerMax = device.FeedingPowerMax,
                        FeedingPowerMode = device.FeedingPowerMode,
                        FeedingPowerMaxMode = device.FeedingPowerMaxMode
                    }).ToList();

            // The access object stays open in the field for the later save; the next read disposes it.
            return ret;
        }

        /// <summary>
        /// Each stored device takes the values of the first model with the same address. Models
        /// with no stored device are ignored, and stored devices with no model are left as they
        /// are. Every matched device also gets State 0 and FoundOnAddressScan true. All changes are
        /// written with one SubmitChanges.
        /// </summary>
        public void Devices_SaveSettings(IEnumerable<DeviceEditViewModel> devices) {
            if(_uow == null) throw new InvalidOperationException();

            ModelRepository deviceRepository = _uow.GetModelRepository();

            IList<Device> tempDevices = deviceRepository.GetQueryable<Device>().ToList();
            foreach(Device device in tempDevices) {
                // A local copy of the loop variable for the lambda below.
                Device device1 = device;
                DeviceEditViewModel selectedDevice = devices.Where(d => d.Address == device1.Address).FirstOrDefault();
                if(selectedDevice != null) {
                    device.Type = selectedDevice.Type;
                    device.Version = selectedDevice.Version;
                    device.ConnectionStatusPower = selectedDevice.ConnectionStatusPower;
                    device.ConnectionStatusData = selectedDevice.ConnectionStatusData;
                    device.StringCount = selectedDevice.StringCount;
                    device.FeedingPowerMax = selectedDevice.FeedingPowerMax;
                    device.FeedingPowerMode = selectedDevice.FeedingPowerMode;
                    device.FeedingPowerMaxMode = selectedDevice.FeedingPowerMaxMode;
                    device.State = 0;
                    device.FoundOnAddressScan = true;
                }
            }
            deviceRepository.SubmitChanges();

            _uow.Reset();
        }
    }
}
