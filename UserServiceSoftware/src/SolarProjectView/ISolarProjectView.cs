/*
 * Defines the project screen's contract: the view raises events to delete, fetch all, fetch one
 * and save projects, and is handed an updated project plus whether to start a scan.
 */
using System;
using System.Collections.Generic;
using contracts.contracts.solarproject;

namespace UserServiceSoftware.View.SolarProjectView
{
    public interface ISolarProjectView
    {
        event Action<int> SolarProject_Delete;
        event Func<IEnumerable<SolarProjectEditViewModel>> SolarProject_GetAll;
        event Func<int, SolarProjectEditViewModel> SolarProject_Get;
        event Action<SolarProjectEditViewModel> SolarProject_Save;

        void SolarProject_Update(SolarProjectEditViewModel project, bool startScan);
    }
}
