/*
 * Starts the application. It first checks that the required files sit next to the executable. It
 * then reads ProductConfiguration.xml to choose the branding and product type, stored in
 * SoftwareConfiguration. After that it creates the main form, captures the UI task scheduler and
 * prepares a per-user, per-version database folder. Finally it wires each presenter to its service
 * and to the single shared view, and runs the message loop. A startup failure, or an exception
 * that escapes the message loop, ends up in one error dialog, and Main then returns.
 */
using BusinessLogic;
using BusinessLogic.Services.Bootloading;
using BusinessLogic.Services.ComPort;
using BusinessLogic.Services.CountryCode;
using BusinessLogic.Services.Devices;
using BusinessLogic.Services.EnergyManager;
using BusinessLogic.Services.ErrorLog;
using BusinessLogic.Services.ExportImport;
using BusinessLogic.Services.InvertersFind;
using BusinessLogic.Services.Measurement;
using BusinessLogic.Services.SolarProject;
using BusinessLogic.Services.YieldData;
using BusinessLogic.Services.YieldRS485;
using contracts.datacontracts.repositories;
using DatabaseLayer.repositories;
using Jalvalio.ControlLibrary;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using UserServiceSoftware.OemBranding;
using UserServiceSoftware.OemBranding.Jalvalio;
using UserServiceSoftware.Presenter;
using UserServiceSoftware.View;

namespace UserServiceSoftware
{
    /// <summary>
    /// Holds the startup list of required files and the chosen branding as static state used only
    /// by Main.
    /// </summary>
    static class Program
    {
        // Set this list to all available files, that we need for runtime.
        static readonly string[] RequiredDependecies = { 
            "DatabaseLayer.dll",
            "BusinessLogic.dll",
            "contracts.dll",
            "DotNetZip.dll",
            "RS485_Service.dll",
            "EntityFramework.dll",
            "Jalvalio.ControlLibrary.dll",
            "Jalvalio.InverterCommunication.dll",
            "Jalvalio.RS485.ValueConverter.dll",
            "Jalvalio.TeeChartExtension.dll",
            "Jalvalio.BootloaderPackage.UPD.dll",
            "Jalvalio.RS485.CommunicationFoundation.dll",
            "Jalvalio.RS485.CommunicationFoundation.Advanced.dll",
            "Jalvalio.TeeChartExtension.dll",
            "TeeChart.Lite.dll",
            "System.Data.SqlServerCe.dll",
            "System.Data.SqlServerCe.Entity.dll",
            @"amd64\sqlceca40.dll",
            @"amd64\sqlcecompact40.dll",
            @"amd64\sqlceer40EN.dll",
            @"amd64\sqlceme40.dll",
            @"amd64\sqlceqp40.dll",
            @"amd64\sqlcese40.dll",
            @"x86\sqlceca40.dll",
            @"x86\sqlcecompact40.dll",
            @"x86\sqlceer40EN.dll",
            @"x86\sqlceme40.dll",
            @"x86\sqlceqp40.dll",
            @"x86\sqlcese40.dll",
            @"en-US\UserServiceSoftware.resources.dll",
            @"it-IT\UserServiceSoftware.resources.dll",
            @"de-DE\UserServiceSoftware.resources.dll",
            "CountryCodeDescription.xml",
            "ProductConfiguration.xml"
        };

        /// <summary>
        /// Set only by the OEM switch below; later read for the icon, the company name and the
        /// product folder name.
        /// </summary>
        static IOemBranding oemBranding;
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The try block also covers Application.Run, so exceptions that escape the message
            // loop reach the same dialog.
            try
            {
                //app checks if all require files are located in app directory
                foreach (string dependency in RequiredDependecies)
                {
                    // Paths are resolved against the executable's folder, and the XML below is
                    // loaded from the same folder, so the check and the load see the same files.
                    string dependencyPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), dependency.Replace('\\', Path.DirectorySeparatorChar));
                    if (!File.Exists(dependencyPath))
                    {
                        // The first missing file ends startup. Because the check runs before the
                        // XML is loaded, a missing ProductConfiguration.xml is reported as "File
                        // missing" and not as an XML load error.
                        throw new FileNotFoundException("File missing: " + dependencyPath);
                    }
                }

                //## READ GENERATED XML CONFIG FILE
                XDocument doc = XDocument.Load(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "ProductConfiguration.xml"));
                // Descendants finds ProductConfiguration elements at any depth. Single() below
                // throws InvalidOperationException if the document holds zero OEM elements or more
                // than one, and the same holds for Product.
                var OEM = doc.Descendants("ProductConfiguration").Elements("OEM");
                var productType = doc.Descendants("ProductConfiguration").Elements("Product");

                if (OEM != null && productType != null)
                {
                    // Any value other than the two listed names, including a misspelled one, falls
                    // back to the Jalvalio branding.
                    switch (OEM.Single().Value)
                    {
                        // The string comparison is case-sensitive, so a value that differs only in
                        // letter case takes the default branch.
                        case "QuariLin":
                            oemBranding = new UserServiceSoftware.OemBranding.QuariLin.OemBrandingQuariLin();
                            SoftwareConfiguration.OemType = OemTypes.QuariLin;
                            break;
                        case "FenriMex":
                            oemBranding = new UserServiceSoftware.OemBranding.FenriMex.OemBrandingFenriMex();
                            SoftwareConfiguration.OemType = OemTypes.FenriMex;
                            break;
                        default:
                            oemBranding = new OemBrandingJalvalio();
                            SoftwareConfiguration.OemType = OemTypes.Jalvalio;
                            break;
                    }

                    // Only the exact value "S" selects SP; any other value, such as "s" or "SP",
                    // gives OV.
                    switch (productType.Single().Value)
                    {

                        case "S":
                            SoftwareConfiguration.ProductType = ProductTypes.SP;
                            break;

                        default:
                            SoftwareConfiguration.ProductType = ProductTypes.OV;
                            break;
                    }
                }
                else
                {
                    JalvalioMessageBox.ShowDialog("Either 'OEM' or 'Product' in element ProductConfiguration is missing!",
                    "Missing Configuration Entry", MessageBoxIcon.Hand);

                    Application.Exit();
                }

                //## INITIALIZE SOFTWARECONFIGURATION CLASS
                SoftwareConfiguration.ProgramIcon = oemBranding.UniversalIcon;
                // These values are copied into SoftwareConfiguration before MainForm is
                // constructed.
                SoftwareConfiguration.CompanyProduct = oemBranding.CompanyProduct;

                #region ### GUI SECTION ###  
                // Both calls must come before the first window is created.
                // SetCompatibleTextRenderingDefault throws InvalidOperationException once any
                // window exists.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                //Create user interaction task scheduler
                MainForm view = new MainForm();
                // This must follow the MainForm constructor. Creating the first WinForms control
                // installs the thread's synchronization context, and without one
                // FromCurrentSynchronizationContext throws InvalidOperationException.
                SoftwareConfiguration.UiTaskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
                // The version feeds AppVersionString, which is part of the database folder path.
                // As a result, each version string gets its own folder and database.
                SoftwareConfiguration.AppVersion = Assembly.GetExecutingAssembly().GetName().Version;
                #endregion

                //assemble path to the user application directory
                //for example C:\Users\UserName\Jalvalio\Solar
                string localDbFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
                                           oemBranding.Company,
                                           oemBranding.CompanyProduct,
                                           SoftwareConfiguration.ProductName,
                                           SoftwareConfiguration.AppVersionString);

                if (!Directory.Exists(localDbFolderPath))
                {
                    // CreateDirectory also creates every missing parent folder along the path.
                    Directory.CreateDirectory(localDbFolderPath);
                }

                //build full local application database path             
                string localDbPath = "Data Source=" + Path.Combine(localDbFolderPath, @"Database.sdf") + ";Persist Security Info=False";
                // The result is a SQL Server Compact connection string, for example "Data
                // Source=<folder>\Database.sdf;Persist Security Info=False". A single factory is
                // shared by every service that takes one.
                RepositoryContextFactory localDbRepositoryFactory = new RepositoryContextFactory(localDbPath);             

                //## CREATE PRESENTERS
                new BootloadingPresenter(new BootloadingService(), view);               
                new CommunicationPortPresenter(new ComPortService(), view);
                new InvertersFindPresenter(new InvertersFindService(localDbRepositoryFactory), view);
                new SolarProjectPresenter(new SolarProjectService(localDbRepositoryFactory), view);
                new YieldRS485Presenter(new YieldRS485Service(localDbRepositoryFactory), view);
                new DevicePresenter(new DevicesService(localDbRepositoryFactory), view);
                new MeasurementPresenter(new MeasurementService(localDbRepositoryFactory), view);
                new YieldDataPresenter(new YieldDataService(localDbRepositoryFactory), view);
                new ExportImportPresenter(new ExportImportService(localDbRepositoryFactory), view);
                new CountryCodePresenter(new CountryCodeService(localDbRepositoryFactory), view);
                new ErrorLogPresenter(new ErrorLogService(localDbRepositoryFactory), view);
                new EnergyManagerPresenter(new EnergyManagerService(localDbRepositoryFactory), view);

                // This call blocks until the main form closes.
                Application.Run(view);
            }
            catch (Exception ex)
            {
                // Only ex.Message is shown, for example "File missing: <path>". Inner exceptions
                // and the stack trace are not displayed.
                JalvalioMessageBox.ShowDialog("Unexpected Error occured!\r\n\r\nDetails:\r\n" + ex.Message, "Unhandled Exception", MessageBoxIcon.Hand);
            }
        }
    }
}
