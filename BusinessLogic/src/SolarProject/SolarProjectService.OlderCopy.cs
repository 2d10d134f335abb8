/*
 * Keeps solar project records in the main database: it loads one record or all of them as edit
 * view models, creates or updates one from a view model, and removes one together with its two
 * database files. Every method opens its own DbAccess, takes the SolarProject repository from it,
 * and disposes both when it returns. Calls therefore share no state, and each one runs in a
 * separate unit of work. Only Remove and Save write to the database, and each does so with a
 * single SaveChanges as its last step.
 */
using System;
using System.Collections.Generic;

using DatabaseLayer;

using contracts.contracts.solarproject;

namespace BusinessLogic.Services.SolarProject {
    public class SolarProjectService : ISolarProjectService {
        /// <summary>
        /// Opens the main database, not a project database.
        /// </summary>
        public SolarProjectEditViewModel SolarProjectGet(int id) {
            using(var uow = new DbAccess()) {
                IRepository<Model.Solarproject.SolarProject> repository = uow.GetRepository<Model.Solarproject.SolarProject>();
                // The view model is built before the using block ends, so the entity is read while
                // its unit of work is still open.
                return new SolarProjectEditViewModel(repository.Get(id));
            }
        }

        public IEnumerable<SolarProjectEditViewModel> SolarProjectGetAll() {
            using(var uow = new DbAccess()) {
                IRepository<Model.Solarproject.SolarProject> repository = uow.GetRepository<Model.Solarproject.SolarProject>();
                // ConvertAll runs at once, so every entity is converted inside the open unit of
                // work and the caller gets a finished list rather than a deferred query.
                return repository.GetAll().ConvertAll(e => new SolarProjectEditViewModel(e));
            }
        }

        /// <summary>
        /// Deletes both database files of the project before its record; an unknown id fails at the
        /// project lookup.
        /// </summary>
        public void SolarProjectRemove(int id) {
            using(var uow = new DbAccess()) {
                IRepository<Model.Solarproject.SolarProject> repository = uow.GetRepository<Model.Solarproject.SolarProject>();
                
                Model.Solarproject.SolarProject project = repository.Get(id);
                // The files are deleted first. The removal of the record is written only by
                // SaveChanges below, after both deletions have returned.
                DbAccess.DeleteDbFile(project.TemplateFilePath);
                DbAccess.DeleteDbFile(project.ActualFilePath);

                repository.Remove(id);
                uow.SaveChanges();
            }
        }

        /// <summary>
        /// Id 0 creates a project; any other id updates the existing one. State is always set to
        /// "Created", overriding what the caller passed.
        /// </summary>
        public void SolarProjectSave(SolarProjectEditViewModel model) {
            using(var uow = new DbAccess()) {
                IRepository<Model.Solarproject.SolarProject> repository = uow.GetRepository<Model.Solarproject.SolarProject>();
                
                // This also changes the caller's own model object, so after the call it reads
                // "Created" whatever it held before.
                model.State = "Created";
                if(model.Id == 0) {
                    repository.Add(new Model.Solarproject.SolarProject {
                            Name = model.Name,
                            Author = model.Author,
                            MountingPlace = model.MountingPlace,
                            Customer = model.Customer,
                            Description = model.Description,
                            MasterDeviceType = model.MasterDeviceType,
                            TemplateFilePath = model.TemplateFilePath,
                            ActualFilePath = model.ActualFilePath,
                            State = model.State,
                            Location = model.Location
                        });
                } else {
                    // The update copies the same ten fields as the add branch, so a field added to
                    // one branch has to be added to the other as well.
                    Model.Solarproject.SolarProject project = repository.Get(model.Id);
                    project.Name = model.Name;
                    project.Author = model.Author;
                    project.MountingPlace = model.MountingPlace;
                    project.Customer = model.Customer;
                    project.Description = model.Description;
                    project.MasterDeviceType = model.MasterDeviceType;
                    project.TemplateFilePath = model.TemplateFilePath;
                    project.ActualFilePath = model.ActualFilePath;
                    project.State = model.State;
                    project.Location = model.Location;
                }

                // A single SaveChanges writes whichever branch ran, the new entity or the changed
                // fields.
                uow.SaveChanges();
            }
        }

        public event Action<SolarProjectEditViewModel, bool> SolarProjectUpdate_StartScan;
    }
}
