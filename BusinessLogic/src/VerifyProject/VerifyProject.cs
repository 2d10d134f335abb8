/*
 * Declares a contract to start verifying a project and to report the result through
 * VerifyProjectFinished, and implements it over a single repository context that is passed in
 * rather than a factory. The start method reads the project's devices ordered by address, and the
 * finished event is raised on the UI context.
 */
using System;
using System.Linq;
using Jalvalio.InverterCommunication;
using contracts.datacontracts.repositories;
using contracts.datacontracts.models.common;
using contracts.contracts.inverter;

namespace BusinessLogic.Services.VerifyProject
{
    interface IVerifyProject {
        void VerifyProjectStart(int projectId);

        event Action<bool> VerifyProjectFinished;
    }

    public class VerifyProject :IVerifyProject
    {
        /// <summary>
        /// Shared by every call on this instance; the instance does not dispose it.
        /// </summary>
        private readonly IRepositoryContext repositoryContext;

        public VerifyProject(IRepositoryContext repositoryContext)
        {
            this.repositoryContext = repositoryContext;
        }

        ///EVENT: VerifyProjectFinished
        public event Action<Boolean> VerifyProjectFinished;

        ///INVOKE: VerifyProjectFinished
        void InvokeVerifyProjectFinished(Boolean result)
        {
            UIContext.Execute(() => VerifyProjectFinished(result));
        }

        ///FUNCTION: VerifyProjectStart
        public void VerifyProjectStart(int projectId)
        {


            ///Read inverters from database
            var devicesFromDatabase = repositoryContext.DeviceRepository.Find(i => i.SolarProjectId == projectId).OrderBy(i=>i.Address);

        }


    }
}
