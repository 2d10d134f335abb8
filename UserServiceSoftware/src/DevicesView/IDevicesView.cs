/*
 * The view pulls device view models for an int through a Func event and hands the edited models
 * back for saving.
 */
using System;
using System.Collections.Generic;
using contracts.contracts.inverter;

namespace UserServiceSoftware.View.DevicesView
{
    public interface IDevicesView
    {
        event Func<int, IEnumerable<DeviceEditViewModel>> Devices_GetInfo;
        event Action<IEnumerable<DeviceEditViewModel>> Devices_SaveSettings;
    }
}
