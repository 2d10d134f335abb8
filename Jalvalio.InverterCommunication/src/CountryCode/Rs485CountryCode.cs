/*
 * Maps the country-code operations onto RS485 data IDs: 0x32 reads the current code and 0x33 the
 * list. ID 0x0B is written both to set a code and, with 0xFFFF, to clear it. Each call issues one
 * request and succeeds when the response code is OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvalio.InverterCommunication.CountryCode;
using Jalvalio.RS485.CommunicationFoundation;
using Jalvalio.RS485.ValueConverter;

namespace Jalvalio.InverterCommunication.CountryCode
{
    public class Rs485CountryCode : ICountryCode
    {
        private readonly IRS485Services services;

        public Rs485CountryCode(IRS485Services services)
        {
            this.services = services;
        }

        public bool Read(Action<int> publishResult)
        {
            // The request is sent, and true is returned on OK, even when no callback is given.
            services.GetDataById((byte)0x32);
            if (services.Response.ResponseCode == RS485ResponseCode.OK)
            {
                var value = RS485ValueConverter.GetValues(services.Response.Payload);
                var intValue = (int)value.FirstOrDefault();
                if (publishResult != null)
                {
                    publishResult(intValue);
                }

                return true;
            }
            return false;
        }

        public bool ReadList(Action<IEnumerable<int>> publishResult)
        {
            services.GetDataById((byte)0x33);
            if (services.Response.ResponseCode == RS485ResponseCode.OK)
            {
                var value = RS485ValueConverter.GetValues(services.Response.Payload);
                // Select is deferred, so the subscriber gets a sequence that converts the decoded
                // values each time it is enumerated.
                var intValue = value.Select(i => (int)i);

                if (publishResult != null)
                {
                    publishResult(intValue);
                }

                return true;
            }
            return false;
        }

        public bool Write(int countryCode)
        {
            // The int is cast unchecked to uint, so a negative code is sent as its
            // two's-complement value; for example, -1 is sent as 0xFFFFFFFF.
            services.WriteDataById((byte)0x0B, (uint)countryCode);
            return services.Response.ResponseCode == RS485ResponseCode.OK;
        }

        public bool Delete()
        {
            services.WriteDataById((byte)0x0B, 0xFFFFu);
            return services.Response.ResponseCode == RS485ResponseCode.OK;
        }
    }
}
