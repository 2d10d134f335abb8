namespace UserServiceSoftware.Properties
{
    /// <summary>
    /// Help pictures of the energy manager pages (blank placeholders).
    /// </summary>
    internal class HelpImages
    {
        internal static System.Drawing.Bitmap EnergyManagerRelaisHelp
        {
            get
            {
                return PlaceholderImages.Blank(640, 480);
            }
        }
    }
}
