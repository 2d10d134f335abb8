/*
 * Checks that a project's database file still exists. If it does, it marks the project Verified,
 * records the hardware type of the first module as the master device type, and saves the project
 * through SolarProjectService. The result is raised through VerifyProjectFinished, which is called
 * directly on the caller's thread rather than through UIContext. Interface and class are internal
 * to this assembly.
 */
using System;
using System.IO;
using System.Linq;
using BusinessLogic.Services.SolarProject;
using DatabaseLayer;
using contracts.contracts.solarproject;
using contracts.contracts.workbench;
using contracts.datacontracts.enums;
using contracts.datacontracts.models;

namespace BusinessLogic.Services.VerifyProject {
    interface IVerifyProject {
        void VerifyProjectStart(int projectId);

        event Action<bool> VerifyProjectFinished;
    }

    class VerifyProjectService : IVerifyProject {
        public event Action<bool> VerifyProjectFinished;

        public void VerifyProjectStart(int projectId) {
            SolarProjectService solarProjects = new SolarProjectService();
            SolarProjectEditViewModel project = solarProjects.SolarProjectGet(projectId);
            var databasePath = project.ActualFilePath;

            //first make sure, that the database still exists
            FileInfo file = new FileInfo(databasePath);

            // A missing file reports false and leaves the project unchanged.
            if(!file.Exists) {
                VerifyProjectFinished(false);
                return;
            }
            //open database and get all modules
            using(var uow = new DbAccess()) {
                IRepository<SolarProjectModule> moduleRepository = uow.GetRepository<SolarProjectModule>();
                System.Collections.Generic.List<SolarProjectModule> modules = moduleRepository.Repository.GetAll().ToList();

                // With no modules the master device type becomes INVALID.
                project.MasterDeviceType = (modules.Count > 0 ? modules.FirstOrDefault().HardwareType : InverterPowerTypes.INVALID);
                project.State = ProjectStates.Verified.ToString();

                SolarProjectService projectService = new SolarProjectService();
                projectService.SolarProjectSave(project);

                VerifyProjectFinished(true); 
            }
        }
    }
}
