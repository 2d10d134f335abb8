/*
 * Contract for reading energy-manager feeding-power settings from a project and writing them to
 * the database or to the device, with start and finish events.
 */
using System;

using contracts.contracts.energyManager;

namespace BusinessLogic.Services.EnergyManager {
    public interface IEnergyManagerService {
        EnergyManagerViewEditModel GetFromDatabase(int projectId);
        void StartWrite(int projectId, EnergyManagerViewEditModel model);
        void StartWriteToDevice(int projectId, EnergyManagerViewEditModel model);
        void StartReadFromDevice(int projectId);
        event Action Started;
        event Action<bool, EnergyManagerViewEditModel> Finished;
    }
}
