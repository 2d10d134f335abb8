/*
 * Reads a device's identification block over RS485 and republishes it as plain model objects.
 * Rs485Identification.Read asks the injected services for the identification data. Only when the
 * response code is ZERO does it parse the payload and build a Communicator_IdentificationData.
 * That object's name and its software and hardware versions come from the parsed record, and its
 * address comes from the services. The result goes to the caller's callback, and the boolean
 * return reports whether the read succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvalio.RS485.CommunicationFoundation;
using Jalvalio.RS485.ValueConverter;
using Jalvalio.Rs485.IdentificationConverter;

namespace Jalvalio.InverterCommunication.Identification
{
    using DateTime = System.DateTime;
    /// <summary>
    /// Hardware version entry; Number receives the Version value of the parsed record.
    /// </summary>
    public class Communicator_HardwareVersionModel
    {
        public string Name { get; set; }
        public int Index { get; set; }
        public int Number { get; set; }
    }

    /// <summary>
    /// The result handed to the callback of Rs485Identification.Read; both version sequences are
    /// lazy LINQ queries over the parsed record.
    /// </summary>
    public class Communicator_IdentificationData
    {
        public string Name { get; set; }
        public int Address { get; set; }
        public IEnumerable<Communicator_SoftwareVersionModel> SoftwareVersions { get; set; }
        public IEnumerable<Communicator_HardwareVersionModel> HardwareVersions { get; set; }
    }

    public class Communicator_SoftwareVersionModel
    {
        public string Name { get; set; }
        public int Major { get; set; }
        public int Minor { get; set; }
        public int Build { get; set; }
        public int Index { get; set; }
        public DateTime Timestamp { get; set; }
    }

    public class Rs485Identification : IIdentification
    {
        #region Fields

        private readonly IRS485Services services;

        #endregion

        #region Constructor
        public Rs485Identification(IRS485Services services)
        {
            this.services = services;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns true whenever the response code is ZERO, even if publishResult is null; any
        /// other code returns false without parsing.
        /// </summary>
        public Boolean Read(Action<Communicator_IdentificationData> publishResult)
        {
            this.services.ReadIdentification();
            if (this.services.Response.ResponseCode == RS485ResponseCode.ZERO)
            {
                // Assumes TryParse returns an object. The result is not checked for null
                // before it is used.
                Rs485IdetificationData rs485Identification = Rs485IdetificationData.TryParse(this.services.Response.Payload);
                // Address is the services' slave address at the time of the call. Select is
                // deferred, so the version models are rebuilt from rs485Identification each time a
                // consumer enumerates SoftwareVersions or HardwareVersions; a consumer that needs
                // one fixed set has to copy them, for example with ToList.
                Communicator_IdentificationData identificationData = new Communicator_IdentificationData()
                {
                    Address = this.services.SlaveAddress,
                    Name = rs485Identification.ProductionTrackingData.Modultyp,
                    SoftwareVersions = rs485Identification.SoftwareVersions.Select(i => new Communicator_SoftwareVersionModel()
                    {
                        Name = i.Name,
                        Major = i.Major,
                        Minor = i.Minor,
                        Build = i.Build,
                        Index = i.Index,
                        Timestamp = i.TimeStamp
                    }),
                    HardwareVersions = rs485Identification.HardwareVersions.Select(i => new Communicator_HardwareVersionModel()
                    {
                        Name = i.Name,
                        Number = i.Version,
                        Index = i.Index,
                    }),
                };
                // The callback is optional; the model is still built when it is null.
                if (publishResult != null)
                    publishResult(identificationData);

                return true;
            }
            return false;
        }

        #endregion
    }
}
