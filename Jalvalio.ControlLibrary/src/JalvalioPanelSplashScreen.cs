using System.Windows.Forms;

namespace Jalvalio.ControlLibrary
{
    /// <summary>
    /// Splash panels (instructions for detectors) should have a different bg color.
    /// This class is used to identify them in the list of components of a window.
    /// </summary>
    public class JalvalioPanelSplashScreen : JalvalioPanel
    {
        protected override void InitLayout()
        {
            base.InitLayout();
            // Runs after base.InitLayout, so any BackColor set there is replaced; one OEM name
            // takes BackColor, every other takes BackColorContent.
            this.BackColor = JalvalioControlCommon.OEMName == "FenriMex"
                ? JalvalioControlCommon.BackColor
                : JalvalioControlCommon.BackColorContent;
        }
    }
}
