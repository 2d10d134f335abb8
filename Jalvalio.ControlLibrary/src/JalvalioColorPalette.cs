using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;

namespace Jalvalio.ControlLibrary
{
    /// <summary>
    /// A repository of colors for 'Jalvalio'.
    /// </summary>
    public static class JalvalioColorPalette
    {
        /// <summary>
        /// This returns the shared array itself, so writing an element changes the colors of every
        /// JalvalioColorDialog created afterwards.
        /// </summary>
        public static Color[] Palette
        {
            get
            {
                return palette;
            }
        }

        /// <summary>
        /// The order here is the order of the custom color slots in JalvalioColorDialog.
        /// </summary>
        private static Color[] palette = new Color[10] 
        {
            Color.Purple,
            Color.Red, 
            Color.Blue, 
            Color.SeaGreen, 
            Color.RoyalBlue, 
            Color.SkyBlue, 
            Color.Orange, 
            Color.Yellow, 
            Color.DeepPink, 
            Color.BlueViolet
        };
    }
}
