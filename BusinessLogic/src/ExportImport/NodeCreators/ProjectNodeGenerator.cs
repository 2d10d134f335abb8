/*
 * Creates the root Project element of an export. The project's descriptive and address fields
 * become attributes. The Devices subtree that DevicesNodeGenerator builds for the same id is then
 * appended as its only child.
 */
using System.Linq;
using System.Xml.Linq;

using contracts.datacontracts.repositories;

using BusinessLogic.Services.ExportImport.NodeCreators;

namespace BusinessLogic.Services.ExportImport.NodeCreators
{
    public static class ProjectNodeGenerator
    {
        public static XElement Create( IRepositoryContext repositoryContext, int projectId )
        {
            // Single throws when no project, or more than one project, has this id, so an unknown
            // id stops the export instead of producing an empty Project.
            var projectModel = repositoryContext.SolarProjectRepository.Find( i => i.Id == projectId ).Single();

            XElement xProject = new XElement( "Project",
                new XAttribute( "Name", projectModel.Name ),
                new XAttribute( "Owner", projectModel.Owner ),
                new XAttribute( "PanelType", projectModel.PanelType ),
                new XAttribute( "PanelCount", projectModel.PanelCount ),
                new XAttribute( "Pitch", projectModel.Pitch ),
                new XAttribute( "Alignment", projectModel.Alignment ),
                new XAttribute( "TotalPower", projectModel.TotalPower ),
                new XAttribute( "CalculatedTotalPower", projectModel.CalulatedTotalPower ),
                new XAttribute( "City", projectModel.City ),
                new XAttribute( "ZIPCode", projectModel.ZipCode ),
                new XAttribute( "Street", projectModel.Street ),
                new XAttribute( "StreetNumber", projectModel.StreetNumber ) );
            
            xProject.Add( DevicesNodeGenerator.Create( repositoryContext, projectId ) );

            return xProject;
        }
    }
}
