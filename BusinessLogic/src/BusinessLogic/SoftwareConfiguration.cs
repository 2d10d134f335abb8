/*
 * Holds process-wide static settings that the rest of the program reads. CompanyProduct and
 * ProductType must be set before AppDataPath or UdbFileFilter are read, because both are built
 * from them. ProductName throws when ProductType is neither UserSoftware nor ServiceSoftare.
 * AppVersion must be set before AppVersionString is read.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;

namespace BusinessLogic
{
    public class SoftwareConfiguration
    {
        public static TaskScheduler UiTaskScheduler;

        public static string AppDataPath
        {
            get
            {
                // Builds CommonDocuments/CompanyProduct/ProductName/Exports, so it throws through
                // ProductName whenever ProductType has no matching case.
                return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), CompanyProduct, ProductName, "Exports");
            }
        }

        public static string UdbFileFilter
        {
            get
            {
                // Each filter is a series of description|pattern pairs joined by pipes, the format
                // that file dialog Filter properties take.
                return CompanyProduct + " Database(*.udb)|*.udb|All files (*.*)|*.*";
            }
        }

        public static string UpdFileFilter
        {
            get
            {
                return "Firmware Image Files (*.img)|*.img|All files (*.*)|*.*";
            }
        }

        public static string XmlFileFilter
        {
            get
            {
                return "XML Files (*.xml)|*.xml|All files (*.*)|*.*";
            }
        }

        public static string BmpFileFilter
        {
            get
            {
                return "Bitmap (*.bmp)|*.bmp|All files (*.*)|*.*";
            }
        }

        public static string CsvFileFilter
        {
            get
            {
                return "Comma Seperated Values (*.csv)|*.csv|All files (*.*)|*.*";
            }
        }

        public static ProductTypes ProductType { get; set; }

        public static OemTypes OemType { get; set; }

        public static Icon ProgramIcon { get; set; }

        public static bool SemTabVisible
        {
            get
            {
                // The SEM tab is shown only for the Jalvalio OEM.
                return OemType == OemTypes.Jalvalio;
            }
        }

        public static bool CountryCodeTabVisible
        {
            get
            {
                // The country code tab is shown only in the service product.
                return ProductType == ProductTypes.ServiceSoftare;
            }
        }

        public static string CompanyProduct { get; set; }

        public static string ProductName
        {
            get
            {
                switch (ProductType)
                {
                    case ProductTypes.UserSoftware:
                        return "UserSoftware";

                    case ProductTypes.ServiceSoftare:
                        return "ServiceSoftware";

                    default:
                        // Any enum value without a case, including one never assigned, ends here.
                        throw new Exception("ProductType not set");
                }
            }
        }

        public static Version AppVersion { get; set; }

        public static string AppVersionString
        {
            get
            {
                // A build number of zero is dropped, so 2.5.0 gives "2.5" and 2.5.3 gives "2.5.3".
                // The revision is never shown.
                return AppVersion.Build != 0 ? String.Format("{0}.{1}.{2}", AppVersion.Major, AppVersion.Minor, AppVersion.Build) : String.Format("{0}.{1}", AppVersion.Major, AppVersion.Minor);
            }
        }
    }
}
