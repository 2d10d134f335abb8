/*
 * Builds an IdentificationModel from the Identification element below a device element: its serial
 * number plus lists of software versions (index, name, version parts, timestamp) and hardware
 * versions (index, name, number). When that element is absent, the model is returned without any
 * values read.
 */
using System.Linq;
using System.Xml.Linq;
using contracts.datacontracts.models;

namespace BusinessLogic.Services.ExportImport.NodeReader
{
public static class IdentificationNodeReader
    {
        public static IdentificationModel Read(XElement xDevice)
        {
            // SingleOrDefault throws when the device holds more than one Identification element at
            // any depth.
            var xIdentification = xDevice.Descendants("Identification").SingleOrDefault();
            // Created before the check, so a device without identification still gets a non-null
            // model.
            var result = new IdentificationModel();

            //read device identification attributes
            if (xIdentification != null)
            {
                result.SerialNumber = ImportParser.TryParseStringAttributeValue(xIdentification, "SerialNumber");

                //read software version list
                var xSoftwareVersionNode = xIdentification.Descendants("SoftwareVersions").SingleOrDefault();

                // A missing SoftwareVersions element leaves the software list as the model created
                // it.
                if (xSoftwareVersionNode != null)
                {
                    // Descendants also picks up SoftwareVersion elements nested deeper than direct
                    // children.
                    foreach (var xSoftwareVersion in xSoftwareVersionNode.Descendants("SoftwareVersion"))
                    {
                        // Major, Minor and Build take items 0, 1 and 2 of the array that
                        // TryParseVersionAttributeValue returns for the Version attribute, which
                        // is parsed once for each part.
                        result.SoftwareVersions.Add(new SoftwareVersionModel()
                                                        {
                                                            Index = ImportParser.TryParseIntAttributeValue(xSoftwareVersion, "Index"),
                                                            Name = ImportParser.TryParseStringAttributeValue(xSoftwareVersion, "Name"),
                                                            Major = ImportParser.TryParseVersionAttributeValue(xSoftwareVersion, "Version")[0],
                                                            Minor = ImportParser.TryParseVersionAttributeValue(xSoftwareVersion, "Version")[1],
                                                            Build = ImportParser.TryParseVersionAttributeValue(xSoftwareVersion, "Version")[2],
                                                            TimeStamp = ImportParser.TryParseDateTimeAttributeValue(xSoftwareVersion, "TimeStamp")
                                                        }
                            );
                    }
                }

                //read hardware version list
                var xHardwareVersionNode = xIdentification.Descendants("HardwareVersions").SingleOrDefault();

                // Same rule for HardwareVersions: when the element is absent, the hardware list is
                // left untouched.
                if (xHardwareVersionNode != null)
                {
                    foreach (var xHardwareVersion in xHardwareVersionNode.Descendants("HardwareVersion"))
                    {
                        // Hardware entries carry only Index, Name and Number, with no timestamp.
                        result.HardwareVersions.Add(new HardwareVersionModel()
                                                        {
                                                            Index = ImportParser.TryParseIntAttributeValue(xHardwareVersion, "Index"),
                                                            Name = ImportParser.TryParseStringAttributeValue(xHardwareVersion, "Name"),
                                                            Number = ImportParser.TryParseIntAttributeValue(xHardwareVersion, "Number"),
                                                        }
                            );
                    }
                }
            }

            return result;
        }
    }
}
