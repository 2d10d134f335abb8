/*
 * Opens an RS485 link to one inverter and exposes each feature (yield, measurements, resets,
 * bootloading and so on) as its own service object. Every feature object is built around the same
 * RS485Services instance. Bootloading also receives the advanced services, which stay null unless
 * a task scheduler is supplied. The constructor creates the feature objects, then connects, then
 * sets retry and authorisation options. Dispose disconnects and releases both connections.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Jalvalio.InverterCommunication.BootupTimestamp;
using Jalvalio.InverterCommunication.Bootloading;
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
using Jalvalio.RS485.CommunicationFoundation;
using Jalvalio.RS485.CommunicationFoundation.Advanced;

namespace Jalvalio.InverterCommunication
{
    public class Communicator : IDisposable, ICommunicator
    {
        /// <summary>
        /// Local address passed to Connect for this side of the link; the inverter being addressed
        /// is the separate Address property.
        /// </summary>
        private const byte RS485_MASTERADDRESS = 201;

        /// <summary>
        /// Shared by every feature object and set to null by Dispose, after which reading or
        /// writing Address throws NullReferenceException.
        /// </summary>
        private RS485Services services;
        /// <summary>
        /// Created only on the scheduler path; otherwise it stays null and is passed to
        /// Rs485Bootloading as null.
        /// </summary>
        private RS485AdvancedServices advancedServices;

        /// <summary>
        /// Reads and writes SlaveAddress on the shared services object, so a change applies to the
        /// object that every feature was built with.
        /// </summary>
        public byte Address
        {
            get { return services.SlaveAddress; }
            set { services.SlaveAddress = value; }
        }

        /// <summary>
        /// Each feature property is assigned once in the constructor; the internal setter lets code
        /// in this assembly replace an implementation.
        /// </summary>
        public IYield Yield { get; internal set; }
        public IDateTime DateTime { get; internal set; }
        public IBootupTimestamp BootupTimestamp { get; internal set; }
        public IMeasurement Measurement { get; internal set; }
        public IErrorMessages ErrorMessages { get; internal set; }
        public ISerialNumber SerialNumber { get; internal set; }
        public IIdentification Identification { get; internal set; }
        public INominalPower NominalPower { get; internal set; }
        public ICountryCode CountryCode { get; internal set; }
        public IBootloading Bootloading { get; internal set; }
        public IFactoryReset FactoryReset { get; internal set; }
        public IReset Reset { get; internal set; }
        public IEnergyManager EnergyManager { get; internal set; }
        public IGateway Gateway { get; internal set; }

        /// <summary>
        /// Only port names containing "COM" (case-sensitive) or device paths under /dev/ are accepted;
        /// anything else throws.
        /// maxAttempts defaults to 2 and is forced to 1 when a scheduler is passed.
        /// </summary>
        public Communicator(string Port, TaskScheduler bootloaderTaskScheduler = null, byte maxAttempts = 2)
        {
            // Both checks are ordinal and case-sensitive: "COM3" and "/dev/ttyUSB0" pass, "com3"
            // throws, and a null Port throws NullReferenceException before anything is created.
            bool isRS485 = Port.Contains("COM") || Port.StartsWith("/dev/");

            if (isRS485)
            {
                // Open RS485 connection for all services
                services = new RS485Services();

                // Open RS485 connection for Bootloader service
                // If we cannot open RS485AdvancedService directly, we need to put it into task scheduler which is single threaded
                // For further details, please see https://msdn.microsoft.com/de-de/library/system.io.ioexception.aspx
                if (bootloaderTaskScheduler != null)
                {
                    // Wait blocks until the task ends, so advancedServices and maxAttempts are set
                    // before they are used below; a failure inside surfaces as AggregateException.
                    // The lambda captures the maxAttempts parameter, so its assignment changes the
                    // value later given to MaxAttempts.
                    Task.Factory.StartNew(() =>
                    {
                        advancedServices = new RS485AdvancedServices(services);
                        maxAttempts = 1;
                    }, CancellationToken.None, TaskCreationOptions.None, bootloaderTaskScheduler).Wait();

                }

                // Create the individual services
                Yield = new Rs485Yield(services);
                // The feature objects are created before Connect, so they hold the services
                // reference while the link is not yet open.
                DateTime = new Rs485DateTime(services);
                BootupTimestamp = new Rs485BootupTimeStamp(services);
                Measurement = new Rs485Measurement(services);
                ErrorMessages = new Rs485ErrorMessages(services);
                SerialNumber = new Rs485SerialNumber(services);
                Identification = new Rs485Identification(services);
                NominalPower = new Rs485NominalPower(services);
                CountryCode = new Rs485CountryCode(services);
                Bootloading = new Rs485Bootloading(services, advancedServices);
                FactoryReset = new Rs485FactoryReset(services);
                Reset = new Rs485Reset(services);
                EnergyManager = new Rs485EnergyManager(services);
                Gateway = new Rs485Gateway(services);

                // Connect to the RS485 network on the designated port using the dedicated address for master devices
                services.Connect(Port + ":", RS485_MASTERADDRESS);

                // Set maximum number of attempts for service requests
                services.MaxAttempts = maxAttempts;

                // Set the authorisation level to 'manager level'
                services.AuthorizationLevel = RS485AuthorizationLevel.User;
            }
            else
            {
                // Services is never created on this path, so a rejected port leaves nothing to
                // dispose.
                throw new NotSupportedException("The port '" + Port + "' is not supported.");
            }
        }

        #region IDisposable Members

        /// <summary>
        /// SuppressFinalize is called after cleanup because the class has no finalizer work left to
        /// do once disposed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (services != null)
                {
                    // Disconnect runs before Dispose so the link is closed while the object is
                    // still usable.
                    services.Disconnect(false);
                    services.Dispose();
                    services = null;

                    // Checked only inside the services branch, so a second Dispose call finds
                    // services null and does nothing; the feature properties still reference the
                    // disposed objects.
                    if (advancedServices != null)
                    {
                        advancedServices.Dispose();
                        advancedServices = null;
                    }
                }
            }
        }

        #endregion
    }
}
