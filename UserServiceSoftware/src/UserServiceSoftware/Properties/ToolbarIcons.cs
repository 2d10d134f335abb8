/*
 * Gives the error log table one placeholder icon of size 16 per severity, told apart only by
 * color: red for problems, royal blue for info, gold for warnings.
 */
namespace UserServiceSoftware.Properties
{
    /// <summary>
    /// Icons of the error log table (blank placeholders).
    /// </summary>
    internal class ToolbarIcons
    {
        internal static System.Drawing.Icon Problem
        {
            // Nothing is cached here, so every read calls PlaceholderImages.BlankIcon again.
            get
            {
                return PlaceholderImages.BlankIcon(16, System.Drawing.Color.Red);
            }
        }

        internal static System.Drawing.Icon Info
        {
            get
            {
                return PlaceholderImages.BlankIcon(16, System.Drawing.Color.RoyalBlue);
            }
        }

        internal static System.Drawing.Icon Warning
        {
            get
            {
                return PlaceholderImages.BlankIcon(16, System.Drawing.Color.Gold);
            }
        }
    }
}
