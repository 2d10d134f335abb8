/*
 * Contract for reading a project's devices as edit models and saving edited models back.
 */
using System.Collections.Generic;

using contracts.contracts.inverter;

namespace BusinessLogic.Services.Devices {
    public interface IDevicesService {
        IEnumerable<DeviceEditViewModel> Devices_GetInfo(int projectId);
        void Devices_SaveSettings(IEnumerable<DeviceEditViewModel> devices);
    }
}
