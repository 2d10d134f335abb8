/*
 * Lists, reads, saves and removes solar projects, each call through its own repository context
 * with the project's devices loaded. Saving and removing both end by raising
 * SolarProjectUpdate_StartScan on the UI context, which tells subscribers which project to show
 * and whether a device scan should start.
 */
using System.Collections.Generic;
using System.Linq;
using contracts.contracts.solarproject;
using contracts.datacontracts.models;
using contracts.datacontracts.repositories;
using System;

namespace BusinessLogic.Services.SolarProject
{
    public class SolarProjectService : ISolarProjectService
    {
        private readonly IRepositoryContextFactory repositoryContextFactory;

        public SolarProjectService(IRepositoryContextFactory repositoryContextFactory)
        {
            this.repositoryContextFactory = repositoryContextFactory;
        }

        ///EVENT: SolarProjectUpdate_StartScan
        public event Action<SolarProjectEditViewModel, bool> SolarProjectUpdate_StartScan;

        ///INVOKE: SolarProjectUpdate
        private void Invoke_SolarProjectUpdate(SolarProjectEditViewModel project, bool scanDevices)
        {
            // The null-conditional call means raising the event does nothing when nobody
            // subscribes.
            UIContext.Execute(() => SolarProjectUpdate_StartScan?.Invoke(project, scanDevices));
        }

        public void SolarProjectRemove(int id)
        {
            using (IRepositoryContext repositoryContext = repositoryContextFactory.Create())
            {
                // Single throws when no project has this id.
                var solarProject = repositoryContext.SolarProjectRepository.FindIncludeMultiple(i => i.Id == id, i => i.Devices).Single();
                repositoryContext.SolarProjectRepository.Delete(solarProject);
                repositoryContext.SaveChanges();

                //NEU EINLESEN, DA SONST LOCAL Cache immer wieder hochkommt
                var firstProject = repositoryContext.SolarProjectRepository.GetData().FirstOrDefault();
                // After the delete, the first remaining project, or null when none is left, is
                // passed on without a scan request.
                SolarProjectEditViewModel firstEntry = (firstProject != null) ? new SolarProjectEditViewModel(firstProject) : null;
                Invoke_SolarProjectUpdate(firstEntry,false);
            }
        }

        public IEnumerable<SolarProjectEditViewModel> SolarProjectGetAll()
        {
            using (IRepositoryContext repositoryContext = repositoryContextFactory.Create())
            {
                // The filter matches every stored project, so this returns all of them as view
                // models.
                return repositoryContext.SolarProjectRepository.FindIncludeMultiple(i => i != null, i => i.Devices).Select(i => new SolarProjectEditViewModel(i));
            }
        }

        public SolarProjectEditViewModel SolarProjectGet(int id)
        {
            SolarProjectModel project;
            using (IRepositoryContext repositoryContext = repositoryContextFactory.Create())
            {
                // SingleOrDefault gives null for an unknown id, which is returned as null; a
                // duplicate id throws.
                project = repositoryContext.SolarProjectRepository.FindIncludeMultiple(i => i.Id == id, i => i.Devices).SingleOrDefault();
            }
            if (project == null)
                return null;

            return new SolarProjectEditViewModel(project);
        }

        public void SolarProjectSave(SolarProjectEditViewModel model)
        {
            using (IRepositoryContext repositoryContext = repositoryContextFactory.Create())
            {
                // Only a newly created project asks subscribers to scan for devices; editing an
                // existing one copies the changes back without a scan.
                bool doScanning = false;
                var project = repositoryContext.SolarProjectRepository.FindIncludeMultiple(i => i.Id == model.Id, i => i.Devices).SingleOrDefault();
                if (project != null)
                {
                    model.StoreBack(project);
                }
                else
                {
                    project = new SolarProjectModel();
                    model.StoreBack(project);
                    repositoryContext.SolarProjectRepository.Add(project);
                    doScanning = true;
                }
                repositoryContext.SaveChanges();
                // The event is raised after SaveChanges, so the view model is built from the
                // stored project.
                Invoke_SolarProjectUpdate(new SolarProjectEditViewModel(project), doScanning);
            }
        }
    }
}
