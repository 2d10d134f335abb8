/*
 * Lists every error message stored for one device as ErrorMessage elements under an ErrorMessages
 * element, in the order the repository returns them, with no sort applied.
 */
using System.Linq;
using System.Xml.Linq;

using contracts.datacontracts.repositories;
using contracts.datacontracts.enums;

namespace BusinessLogic.Services.ExportImport.NodeGenerators
{
    public static class ErrorMessageNodeGenerator
    {
        public static XElement Create( IRepositoryContext rep, int deviceId )
        {
            var errorMessages = rep.ErrorMessageRepository.Find( i => i.DeviceId == deviceId );

            var errorNodes = new XElement( "ErrorMessages" );

            if ( errorMessages != null )
            {
                // State, Type and Classification are cast to their enums before ToString, so they
                // appear as member names; a number with no defined member comes out as its digits,
                // for example "7".
                errorNodes.Add( from e in errorMessages
                                select new XElement( "ErrorMessage",
                                        new XAttribute( "TimestampStart", e.TimeStampStart ),
                                        new XAttribute( "TimestampEnd", e.TimeStampEnd ),
                                        new XAttribute( "State", ((ErrorMessageState)e.State).ToString() ),
                                        new XAttribute( "Type", ((ErrorMessageType)e.Type).ToString() ),
                                        new XAttribute( "Text", e.Text ),
                                        new XAttribute( "Count", e.Count ),
                                        new XAttribute( "Classification", ((ErrorMessageClassification)e.Classification).ToString() ),
                                        new XAttribute( "GeneralIndex", e.GeneralIndex ) ) );
            }

            return errorNodes;
        }
    }
}
