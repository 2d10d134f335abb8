/*
 * Issues device resets through the injected RS485 services, once or a given number of times, and
 * always reports true without checking any response.
 */
using Jalvalio.RS485.CommunicationFoundation;
using System;
namespace Jalvalio.InverterCommunication.Reset
{
    public class Rs485Reset : IReset
    {
        #region Fields
        private readonly IRS485Services services;
        #endregion

        #region Constructor
        public Rs485Reset(IRS485Services services)
        {
            this.services = services;
        }
        #endregion
        public Boolean Perfom()
        {
            this.services.Reset();
            return true;
        }

        public Boolean Perfom(Int32 count)
        {
            // Count is post-decremented, so a count of 3 sends three resets, and zero or a
            // negative count sends none.
            while (count-- > 0)
            {
                this.services.Reset();
            }

            return true;
        }
    }
}
