/*
 * Copies a square block of screen pixels around a point into a grid supplied by the caller,
 * filling any part outside the virtual screen with black.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace SaaS.OfficialWebSite.ColorPicker
{
    /// <summary>屏幕像素采样。</summary>
    internal static class ScreenCaptureHelper
    {
        /// <summary>以 (x, y) 为中心采样 size x size 像素，grid[列, 行]；虚拟屏幕外为黑色。</summary>
        public static void CaptureGrid(int x, int y, int size, Color[,] grid)
        {
            // With size 11 at x 100, the block covers 95 to 105 and x sits at index 5.
            Rectangle block = new Rectangle(x - size / 2, y - size / 2, size, size);
            Rectangle inside = Rectangle.Intersect(block, SystemInformation.VirtualScreen);
            for (int i = 0; i < size; i++)
            {
                for (int j = 0; j < size; j++)
                {
                    // The grid must be at least size by size; every cell is reset first, so cells
                    // off the screen read black instead of keeping old values.
                    grid[i, j] = Color.Black;
                }
            }

            if (inside.IsEmpty)
            {
                return;
            }

            // 只复制屏幕内的部分，一次复制整块
            using (Bitmap bitmap = new Bitmap(inside.Width, inside.Height, PixelFormat.Format32bppArgb))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.CopyFromScreen(inside.Location, Point.Empty, inside.Size);
                }

                for (int i = 0; i < inside.Width; i++)
                {
                    for (int j = 0; j < inside.Height; j++)
                    {
                        // Offsets map bitmap pixels back into the block: if the block starts at x
                        // -3 and the screen starts at 0, bitmap column 0 goes to grid column 3.
                        grid[inside.X - block.X + i, inside.Y - block.Y + j] = bitmap.GetPixel(i, j);
                    }
                }
            }
        }
    }
}
