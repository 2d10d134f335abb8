/*
 * Contract for getting, listing, removing and saving solar projects, with an event that carries a
 * project and a flag for starting a scan.
 */
using System;
using System.Collections.Generic;

using contracts.contracts.solarproject;

namespace BusinessLogic.Services.SolarProject {
    public interface ISolarProjectService {
        SolarProjectEditViewModel SolarProjectGet(int id);
        IEnumerable<SolarProjectEditViewModel> SolarProjectGetAll();
        void SolarProjectRemove(int id);
        void SolarProjectSave(SolarProjectEditViewModel model);
        event Action<SolarProjectEditViewModel, bool> SolarProjectUpdate_StartScan;
    }
}
