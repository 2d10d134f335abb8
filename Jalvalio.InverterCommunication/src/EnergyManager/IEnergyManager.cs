/*
 * Declares the energy manager's relay and derating modes and the contract to read measurements,
 * relay history and configuration, and to write configuration.
 */
using System;
using System.Collections.Generic;
using Jalvalio.InverterCommunication.EnergyManager;

namespace Jalvalio.InverterCommunication.EnergyManager
{

    public enum EMRelaisMode
    {
        Off = 0,
        InputPattern = 1,
        MinimumPower = 2,
        MinimumPower_SmartGrid = 3,
        /// <summary>
        /// Alias that shares value 3 with MinimumPower_SmartGrid.
        /// </summary>
        SG_Ready = MinimumPower_SmartGrid,
    }


    /// <summary>
    /// Rs485EnergyManager casts these from a single payload byte.
    /// </summary>
    public enum EMDeratingMode
    {
        Off = 0,
        RippleControl = 1,
        PowerLimit = 2,
        EasyBox = 3
    }

    public interface IEnergyManager
    {
        bool ReadMeasurements(Action<EMMeasurements> publishResult);
        bool ReadRelaisHistory(Action<IEnumerable<double>> publishResult);
        bool ReadConfiguration(Action<CommunicatorEnergyManagerModel> publishResult);
        bool WriteConfiguration(CommunicatorEnergyManagerModel data);
    }
}
