/*
 * Loads, saves and transfers a solar project's energy manager settings between the database, an
 * edit view model and the device on the selected COM port. Each operation looks up the project's
 * first energy manager data row, by the device's project id, together with its derating data,
 * derating values and relay control data. Start and end are reported through the Started and
 * Finished events, both raised through UIContext.Execute. The two device operations run on a
 * background task and raise Finished from a finally block, with a view model built from whatever
 * data row was loaded, or null.
 */
using BusinessLogic.Services.ComPort;
using BusinessLogic.Services.EnergyManager.Helper;
using contracts.contracts.energyManager;
using contracts.datacontracts.repositories;
using DatabaseLayer.Repositories;
using Jalvalio.InverterCommunication;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace BusinessLogic.Services.EnergyManager
{
    public class EnergyManagerService : IEnergyManagerService
    {
        private readonly IRepositoryContextFactory repositoryContextFactory;

        public EnergyManagerService(IRepositoryContextFactory repositoryContextFactory)
        {
            this.repositoryContextFactory = repositoryContextFactory;
        }

        public event Action Started;
        /// <summary>
        /// Passes the Started delegate as it is at the moment of the call, so only handlers already
        /// subscribed by then are included.
        /// </summary>
        private void InvokeStarted() { UIContext.Execute(Started); }


        public event Action<Boolean, EnergyManagerViewEditModel> Finished;
        /// <summary>
        /// Finished is read inside the lambda, after a 500 ms sleep on whichever thread
        /// UIContext.Execute runs it on.
        /// </summary>
        private void InvokeFinished(Boolean success, EnergyManagerViewEditModel model) { UIContext.Execute(() => { Thread.Sleep(500); Finished(success, model); }); }

        /// <summary>
        /// Returns null when the project has no energy manager row; otherwise it wraps the loaded
        /// row in a new view model.
        /// </summary>
        public EnergyManagerViewEditModel GetFromDatabase(int projectId)
        {
            using (var ctx = repositoryContextFactory.Create())
            {
                var model = ctx.EnergyManagerDataRepository.FindIncludeMultiple(i => i.Device.SolarProjectId == projectId,
                    i => i.DeratingData, i => i.DeratingData.DeratingValues, i => i.RelaisControlData).FirstOrDefault();

                return model != null ? new EnergyManagerViewEditModel(model) : null;
            }
        }

        /// <summary>
        /// Unlike the device methods, this runs on the caller's thread. StoreBack copies the edits
        /// into the tracked row so SaveChanges writes them, and Finished always reports true.
        /// </summary>
        public void StartWrite(int projectId, EnergyManagerViewEditModel model)
        {
            InvokeStarted();

            using (var ctx = repositoryContextFactory.Create())
            {
                var dataModel = ctx.EnergyManagerDataRepository.FindIncludeMultiple(i => i.Device.SolarProjectId == projectId,
                    i => i.DeratingData, i => i.DeratingData.DeratingValues, i => i.RelaisControlData).FirstOrDefault();

                model.StoreBack(dataModel);
                ctx.SaveChanges();
            }

            InvokeFinished(true, model);
        }

        public void StartWriteToDevice(int projectId, EnergyManagerViewEditModel model)
        {

            // Everything from Started to Finished runs on a separate task, so the call returns at
            // once.
            Task.Factory.StartNew(() =>
            {
                Boolean result = false;
                var dataModel = (contracts.datacontracts.models.EnergyManagerDataModel)null;

                InvokeStarted();

                try
                {
                    using (var communicator = new Communicator(ComPortSelection.Selected))
                    {
                        using (var ctx = repositoryContextFactory.Create())
                        {
                            // Device is included here as well, because its Address is needed for
                            // the write below.
                            dataModel = ctx.EnergyManagerDataRepository.FindIncludeMultiple(i => i.Device.SolarProjectId == projectId,
                                i => i.DeratingData, i => i.DeratingData.DeratingValues, i => i.RelaisControlData, i => i.Device).FirstOrDefault();

                            // The edits are saved before the device is contacted, so a failed
                            // device write leaves them stored while result stays false.
                            model.StoreBack(dataModel);
                            ctx.SaveChanges();

                            communicator.Address = dataModel.Device.Address;
                            result = EnergyManagerHelper.WriteToDevice(communicator, dataModel);
                        }
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // After a successful lookup the view model reflects the saved edits whether or
                    // not the device write worked; it is null only if the failure came before the
                    // row was loaded.
                    EnergyManagerViewEditModel viewModel = (dataModel != null) ? new EnergyManagerViewEditModel(dataModel) : null;
                    InvokeFinished(result, viewModel);
                }
            });
        }

        /// <summary>
        /// Reads the settings from the project's energy manager device and stores them as that
        /// device's data row, then reports through Finished.
        /// </summary>
        public void StartReadFromDevice(int projectId)
        {
            Task.Factory.StartNew(() =>
            {
                Boolean result = false;
                var dataModel = (contracts.datacontracts.models.EnergyManagerDataModel)null;

                InvokeStarted();

                try
                {
                    using (Communicator communicator = new Communicator(ComPortSelection.Selected))
                    {
                        using (var ctx = repositoryContextFactory.Create())
                        {
                            // The first device of the project that is not an inverter supplies the
                            // address and becomes the owner of any newly read row.
                            var deviceModel = ctx.DeviceRepository.Find(i => i.SolarProjectId == projectId && !i.IsInverter).FirstOrDefault();

                            dataModel = ctx.EnergyManagerDataRepository.FindIncludeMultiple(i => i.Device.SolarProjectId == projectId,
                                i => i.DeratingData, i => i.DeratingData.DeratingValues, i => i.RelaisControlData).FirstOrDefault();


                            // A successful read replaces the settings row of the project's
                            // energy manager, removed and saved first as the scan does.
                            communicator.Address = deviceModel.Address;
                            var eMData = EnergyManagerHelper.ReadFromDevice(communicator);
                            // When the read returns null, nothing is changed, result stays false
                            // and dataModel keeps the stored row, so Finished shows the old
                            // settings.
                            if (eMData != null)
                            {
                                if (dataModel != null)
                                {
                                    ctx.EnergyManagerDataRepository.Delete(dataModel);
                                    // The delete is saved before the new row is added, so at no
                                    // point are two rows stored for the device.
                                    ctx.SaveChanges();
                                }
                                eMData.Device = deviceModel;
                                dataModel = eMData;
                                result = true;

                                ctx.EnergyManagerDataRepository.Add(eMData);
                            }

                            // Writes the added row; when the read returned null, no changes are
                            // pending.
                            ctx.SaveChanges();
                        }
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    EnergyManagerViewEditModel viewModel = (dataModel != null) ? new EnergyManagerViewEditModel(dataModel) : null;
                    InvokeFinished(result, viewModel);
                }
            });
        }
    }
}
