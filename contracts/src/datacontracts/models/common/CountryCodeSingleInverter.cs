/*
 * Holds one inverter's country code choice, starting at address 255 with an empty list of
 * available codes and a selected code of -1.
 */
using System.Collections.Generic;

namespace contracts.datacontracts.models.common
{
    public class CountryCodeSingleInverter
    {
        public CountryCodeSingleInverter()
        {
            Address = 255;
            AvailableCountryCodes = new List<int>();
            SelectedCountryCode = -1;
        }

        public byte Address {get;set;}
        public List<int> AvailableCountryCodes {get;set;}
        public int SelectedCountryCode { get; set; }
    }
}
