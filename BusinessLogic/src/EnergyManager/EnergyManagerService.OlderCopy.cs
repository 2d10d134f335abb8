/*
 * Copies feeding-power settings from an energy-manager view model onto the project's
 * energy-manager devices, and reads them back from the database. StartWrite and StartWriteToDevice
 * both read the devices through a new DevicesService. Only StartWrite saves, and it saves through
 * that same instance, since a save needs the read done on it. StartWriteToDevice starts
 * DeviceWriteThread for each matching device instead. StartReadFromDevice does nothing.
 */
using System.Threading;
using contracts.contracts.energyManager;
using contracts.contracts.inverter;
using contracts.datacontracts.enums;
using contracts.datacontracts.models.common;
using DatabaseLayer;
using BusinessLogic.Services.Devices;

namespace BusinessLogic.Services.EnergyManager {
    public partial class EnergyManagerService : IEnergyManagerService {
        #region Events

        public event System.Action Started;
        public event System.Action<bool, EnergyManagerViewEditModel> Finished;

        #endregion

        #region public methods

        /// <summary>
        /// Raises Started, then raises Finished(true, model) once for each energy-manager device,
        /// before the save. A project without one gets no Finished event, but its devices are still
        /// saved unchanged.
        /// </summary>
        public void StartWrite(int projectId, EnergyManagerViewEditModel model) {
            UIContext.Execute(() => this.Started());
            IDevicesService service = new DevicesService();
            var devices = service.Devices_GetInfo(projectId);
            foreach(var device in devices) {
                // Only devices whose type equals ENERGYMANAGER take the new values and the WAITING
                // state.
                if(Equals(device.Type, InverterPowerTypes.ENERGYMANAGER)) {
                    device.FeedingPowerMax = model.FeedingPowerMax;
                    device.FeedingPowerMode = model.FeedingPowerMode;
                    device.FeedingPowerMaxMode = model.FeedingPowerMaxMode;
                    device.State = (int) InverterStates.WAITING;

                    UIContext.Execute(() => this.Finished(true, model));
                }
            }
            service.Devices_SaveSettings(devices);
        }

        public void StartWriteToDevice(int projectId, EnergyManagerViewEditModel model) {
            IDevicesService service = new DevicesService();
            var devices = service.Devices_GetInfo(projectId);
            foreach(var device in devices) {
                if(Equals(device.Type, InverterPowerTypes.ENERGYMANAGER)) {
                    device.FeedingPowerMax = model.FeedingPowerMax;
                    device.FeedingPowerMode = model.FeedingPowerMode;
                    device.FeedingPowerMaxMode = model.FeedingPowerMaxMode;
                    device.State = (int) InverterStates.WAITING;

                    // Starts one new named thread for each matching device. Finished is raised
                    // right after the start, without waiting for the thread.
                    var thread = new Thread(DeviceWriteThread) {Name = "DeviceWriteThread"};
                    thread.Start();
                    UIContext.Execute(() => this.Finished(true, model));
                }
            }
        }

        public void StartReadFromDevice(int projectId) {
        }

        #endregion

        #region private methods
        /// <summary>
        /// Explicit interface implementation, so it can be called only through
        /// IEnergyManagerService. Available is set true only when a device of type "ENERGY_MANAGER"
        /// exists. Otherwise the model keeps its default values.
        /// </summary>
        EnergyManagerViewEditModel IEnergyManagerService.GetFromDatabase(int projectId) {
            var model = new EnergyManagerViewEditModel();

            var uow = new DbAccess(projectId);
            ModelRepository repository = uow.GetModelRepository();

            Device device = repository.GetSingleDeviceByType("ENERGY_MANAGER");
            if(device != null) {
                model.FeedingPowerMax = device.FeedingPowerMax;
                model.FeedingPowerMode = device.FeedingPowerMode;
                model.FeedingPowerMaxMode = device.FeedingPowerMaxMode;
                model.Available = true;
            }

            return model;
        }
        #endregion
    }
}
