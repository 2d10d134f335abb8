/*
 * Groups one inverter's feature services behind a single disposable object with a settable byte
 * address. Callers reach each feature through its property. Most features return a bool for
 * success and deliver read values through a callback.
 */
using System;
using Jalvalio.InverterCommunication.Bootloading;
using Jalvalio.InverterCommunication.BootupTimestamp;
using Jalvalio.InverterCommunication.CountryCode;
using Jalvalio.InverterCommunication.DateTime;
using Jalvalio.InverterCommunication.EnergyManager;
using Jalvalio.InverterCommunication.ErrorMessages;
using Jalvalio.InverterCommunication.FactoryReset;
using Jalvalio.InverterCommunication.Gateway;
using Jalvalio.InverterCommunication.Identification;
using Jalvalio.InverterCommunication.Measurement;
using Jalvalio.InverterCommunication.NominalPower;
using Jalvalio.InverterCommunication.Reset;
using Jalvalio.InverterCommunication.SerialNumber;
using Jalvalio.InverterCommunication.Yield;

namespace Jalvalio.InverterCommunication
{
    public interface ICommunicator : IDisposable
    {
        /// <summary>
        /// Held in one byte, so addresses range from 0 to 255.
        /// </summary>
        byte Address { get; set; }
        IYield Yield { get; }
        IDateTime DateTime { get; }
        IBootupTimestamp BootupTimestamp { get; }
        IMeasurement Measurement { get; }
        IErrorMessages ErrorMessages { get; }
        ISerialNumber SerialNumber { get; }
        IIdentification Identification { get; }
        INominalPower NominalPower { get; }
        ICountryCode CountryCode { get; }
        IBootloading Bootloading { get; }
        IFactoryReset FactoryReset { get; }
		IReset Reset { get; }
		/// <summary>
		/// In the RS485 implementation the energy manager is reached at its own fixed slave
		/// address.
		/// </summary>
		IEnergyManager EnergyManager { get; }
        IGateway Gateway { get; }
    }
}
