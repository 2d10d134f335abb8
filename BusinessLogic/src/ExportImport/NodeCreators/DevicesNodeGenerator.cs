/*
 * Builds the Devices element of a project export, with each device of the project taken in
 * ascending Address order and written as an Inverter or EnergyManager element. Every device gets
 * identification, yield and error-message children from the other generators. The inverter flag
 * picks what else is added: inverters get two extra attributes, while the other devices get an
 * energy-manager Data child instead.
 */
using System.Linq;
using System.Xml.Linq;

using contracts.datacontracts.repositories;
using contracts.datacontracts.models.common;

namespace BusinessLogic.Services.ExportImport.NodeCreators
{
    public static class DevicesNodeGenerator
    {
        public static XElement Create( IRepositoryContext rep, int projectId )
        {
            var xDevices = new XElement( "Devices" );

            var devices = rep.DeviceRepository.Find( i => i.SolarProjectId == projectId ).OrderBy( i => i.Address ).ToList();

            devices.ForEach( device =>
            {
                var d = new XElement( device.IsInverter ? "Inverter" : "EnergyManager" );
                // TraceColor is formatted as eight uppercase hex digits after a '#', so 255
                // becomes #000000FF.
                d.Add( new XAttribute( "Name", device.Name ),
                       new XAttribute( "Address", device.Address ),
                       new XAttribute( "IsVirtual", device.IsVirtual ),
                       new XAttribute( "TraceColor", (string.Format( "#{0:X8}", device.TraceColor )) ) );

                d.Add( IdentificationNodeGenerator.Create( rep, device.Id ) );

                if ( device.IsInverter )
                {
                    // These attributes are added after the Identification child, but they still
                    // end up in the element's start tag with the other attributes.
                    d.Add( new XAttribute( "NominalPower", device.NominalPower ), new XAttribute( "CountryCode", device.CountryCode ) );
                }
                else
                {
                    d.Add( NodeGenerators.EnergyManagerDataNodeGenerator.Create( rep, device.Id ) );
                }

                d.Add( YieldNodeGenerator.Create( rep, device.Id ) );

                d.Add( NodeGenerators.ErrorMessageNodeGenerator.Create( rep, device.Id ) );

                xDevices.Add( d );
            } );

            return xDevices;
        }
    }
}
