/*
 * Every event carries an int: show, read, store and transmit go out from the view. Started and
 * Finished come back, with Finished carrying the success flag and the resulting model.
 */
using System;
using contracts.contracts.energyManager;

namespace UserServiceSoftware.View.EnergyManager
{
    public interface IEnergyManagerView
    {
        event Action<int> EnergyManagerShow;
        event Action<int, EnergyManagerViewEditModel> EnergyManagerStoreModel;
        event Action<int> EnergyManagerRead;
        event Action<int, EnergyManagerViewEditModel> EnergyManagerTransmit;

        void Started();
        void Finished(bool success, EnergyManagerViewEditModel model);
    }
}
