/*
 * Produces the Identification element for one device. The identification record whose Id equals
 * the device id is loaded together with its software and hardware versions. Its serial number and
 * both version lists are then written out. When no record matches, an empty Identification element
 * is returned, so callers can always add the result.
 */
using System.Linq;
using System.Xml.Linq;

using contracts.datacontracts.repositories;
using contracts.datacontracts.models;

namespace BusinessLogic.Services.ExportImport.NodeCreators
{
    public static class IdentificationNodeGenerator
    {   
        public static XElement Create( IRepositoryContext rep, int deviceId )
        {
            // SingleOrDefault gives null when no record matches and throws if more than one record
            // shares the id.
            var identificationModel = rep.IdentificationRepository.FindIncludeMultiple( i => i.Id == deviceId,
                i => i.SoftwareVersions,
                i => i.HardwareVersions ).SingleOrDefault();

            XElement ident = new XElement( "Identification" );
            if ( identificationModel != null )
            {
                ident.Add( new XAttribute( "SerialNumber", identificationModel.SerialNumber ) );

                // Software versions are sorted by Index, and Major 2, Minor 10, Build 3 is written
                // as Version "2.10.3".
                ident.Add( new XElement( "SoftwareVersions", from sw in identificationModel.SoftwareVersions.OrderBy( sw => sw.Index )
                                                             select new XElement( "SoftwareVersion",
                                                                     new XAttribute( "Index", sw.Index ),
                                                                     new XAttribute( "Name", sw.Name ),
                                                                     new XAttribute( "Version", string.Format("{0}.{1}.{2}", sw.Major, sw.Minor, sw.Build) ),
                                                                     new XAttribute( "TimeStamp", sw.TimeStamp ) ) ) );

                // Hardware entries are also sorted by Index, but they carry their Number as it is
                // rather than a composed version string.
                ident.Add( new XElement( "HardwareVersions", from hw in identificationModel.HardwareVersions.OrderBy( hw => hw.Index )
                                                             select new XElement( "HardwareVersion",
                                                                     new XAttribute( "Index", hw.Index ),
                                                                     new XAttribute( "Name", hw.Name ),
                                                                     new XAttribute( "Number", hw.Number ) ) ) );
            }
            return ident;
        }
    }
}
