/*
 * Picks a product picture for an inverter by testing the lowercased name for a fixed, ordered
 * series of substrings and returning the first matching image resource. Names that match no family
 * get the no-picture image. The class keeps no state, so calls are independent.
 */
using System.Drawing;

namespace UserServiceSoftware.View.DeviceImages
{
    public static class DeviceImages
    {
        /// <summary>
        /// Both the name and each literal are lowercased before Contains, so "SUNPLUG tl3X" still
        /// matches. Inside the Jalvalio branch, a name with no listed number falls to the "x" test:
        /// "Jalvalio 4200x" gets the 1800x/4200x image, while "Jalvalio 3600" gets the 3000/3600
        /// image.
        /// </summary>
        public static Image Get(string inverterName)
        {
            // Matching is case-insensitive and the first hit wins, so order matters: a name
            // containing "sem" or "esm" gets the SEM picture even if it also names another family.
            // inverterName must not be null.
            if (inverterName.ToLower().Contains("SEM".ToLower()) || inverterName.ToLower().Contains("ESM".ToLower()))
            {
                // For example, "Jalvalio SEM 4000" returns this image and never reaches the
                // Jalvalio checks below, because this test runs first.
                return Properties.Images_Inverters.JalvalioGrid_SEM_S_200x350px;
            }
            else if (inverterName.ToLower().Contains("High".ToLower()))
                return Properties.Images_Inverters.Melmeto_HighEfficency_3000_3600_200x350px;
            else if (inverterName.ToLower().Contains("SF-WR-".ToLower()))
                return Properties.Images_Inverters.QuariLin_200x350px;
            else if (inverterName.ToLower().Contains("Alpin".ToLower()))
                return Properties.Images_Inverters.JMS_Cyrara_3000_3600_200x350px;
            else if (inverterName.ToLower().Contains("Sunplug".ToLower()))
            {
                // The "i" and "x" TL variants both map to the same eco image. Any other Sunplug
                // name, such as "Sunplug 600", gets the plug-and-play front picture instead.
                if (inverterName.ToLower().Contains("TL1i".ToLower()) || inverterName.ToLower().Contains("TL3i".ToLower()))
                    return Properties.Images_Inverters.Sunplug_eco_240x355px;
                else if (inverterName.ToLower().Contains("TL1x".ToLower()) || inverterName.ToLower().Contains("TL3x".ToLower()))
                    return Properties.Images_Inverters.Sunplug_eco_240x355px;
                else
                    return Properties.Images_Inverters.FenriMex_PlugnPlay_Front_400x628px;
            }
            else if (inverterName.ToLower().Contains("Jalvalio".ToLower()))
            {
                // The "+" variants must be tested before their plain numbers, because "8000+" also
                // contains "8000". "10000" also comes before "8000" and "9000".
                if (inverterName.ToLower().Contains("8000+"))
                    return Properties.Images_Inverters.JalvalioGrid_8000plus_3ph_200x350px;
                else if (inverterName.ToLower().Contains("10000+"))
                    return Properties.Images_Inverters.JalvalioGrid_10000plus_3ph_200x350px;
                else if (inverterName.ToLower().Contains("10000"))
                    return Properties.Images_Inverters.JalvalioGrid_10000_3ph_200x350px;
                else if (inverterName.ToLower().Contains("9000"))
                    return Properties.Images_Inverters.JalvalioGrid_9000_3ph_200x350px;
                else if (inverterName.ToLower().Contains("8000"))
                    return Properties.Images_Inverters.JalvalioGrid_8000_3ph_200x350px;
                else if (inverterName.ToLower().Contains("x"))
                    return Properties.Images_Inverters.JalvalioGrid_1800x_4200x_200x350px;
                else
                    return Properties.Images_Inverters.JalvalioGrid_3000_3600_200x350px;
            }
            else
                return Properties.Images_Inverters.No_Picture_found_200x350px;
        }
    }
}
