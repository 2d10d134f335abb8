using System.Drawing;

namespace UserServiceSoftware.Properties
{
    /// <summary>
    /// Blank pictures and icons of a given size (icons in one colour, so that kinds stay apart). They stand in for the product's image files,
    /// which are not part of the repository.
    /// </summary>
    internal static class PlaceholderImages
    {
        public static Bitmap Blank(int width, int height)
        {
            return Blank(width, height, Color.White);
        }

        public static Bitmap Blank(int width, int height, Color color)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(color);
            }
            return bitmap;
        }

        public static Icon BlankIcon(int size, Color color)
        {
            using (Bitmap bitmap = Blank(size, size, color))
            {
                return Icon.FromHandle(bitmap.GetHicon());
            }
        }
    }
}
