/*
 * Reads the device serial number over RS485. Read first uploads id 0x09 and decodes the serial as
 * ASCII. If the device answers RequestOutOfRange, it falls back to the identification block and
 * concatenates three production tracking fields. The string reaches the caller only through the
 * callback.
 */
using System;
using Jalvalio.RS485.CommunicationFoundation;
using Jalvalio.Rs485.IdentificationConverter;
using System.Text;

namespace Jalvalio.InverterCommunication.SerialNumber
{
    public class Rs485SerialNumber : ISerialNumber
    {
        #region Fields

        private readonly IRS485Services services;

        #endregion

        #region Constructor
        public Rs485SerialNumber(IRS485Services services)
        {
            this.services = services;
        }
        #endregion

        #region Public Methods
        public Boolean Read(Action<string> publishResult)
        {
            // Placeholder value; it is never published, because every publishing path overwrites
            // it first.
            string serialnumber = "error";
            this.services.UploadDataById(0x09);
            if (this.services.Response.ResponseCode == RS485ResponseCode.ZERO)
            {
                // Takes 0x14 (20) ASCII bytes starting at payload byte 1, skipping byte 0;
                // Encoding.ASCII decodes bytes above 0x7F as '?'.
                serialnumber = Encoding.ASCII.GetString(this.services.Response.Payload, 1, 0x14);
                // True is returned only when a callback exists; with a null callback the method
                // falls through to false even after a successful read.
                if (publishResult != null)
                {
                    publishResult(serialnumber);
                    return true;
                }
            }
            else if (this.services.Response.ResponseCode == RS485ResponseCode.RequestOutOfRange)
            {
                // This fallback is taken only for RequestOutOfRange; any other failure code goes
                // straight to false.
                this.services.ReadIdentification();
                if (this.services.Response.ResponseCode == RS485ResponseCode.ZERO)
                {
                    Rs485IdetificationData rs485Identification = Rs485IdetificationData.TryParse(this.services.Response.Payload);
                    ProductionTrackingData productionTrackingData = rs485Identification.ProductionTrackingData;
                    // Article code, production number and serial number are joined with no
                    // separator.
                    serialnumber = productionTrackingData.ArticelCode + productionTrackingData.ProductionNumber+ productionTrackingData.SerialNumber;
                    if (publishResult != null)
                    {
                        publishResult(serialnumber);
                        return true;
                    }

                }
            }
            return false;
        }
        #endregion
    }
}
