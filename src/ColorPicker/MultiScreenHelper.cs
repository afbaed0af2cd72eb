/*
 * Thin wrappers over Cursor, Screen and SystemInformation that the picker uses for the cursor
 * position, screen lookup, bounds and screen labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SaaS.OfficialWebSite.ColorPicker
{
    /// <summary>多显示器辅助方法，坐标均为物理像素（见 app.manifest）。</summary>
    internal static class MultiScreenHelper
    {
        /// <summary>获取光标的屏幕坐标。</summary>
        public static Point GetCursorPhysicalPoint()
        {
            return Cursor.Position;
        }

        /// <summary>将坐标限制在虚拟屏幕内（含最后一个像素）。</summary>
        public static Point ClampToVirtualScreen(Point point)
        {
            Rectangle virtualScreen = SystemInformation.VirtualScreen;
            // Right and Bottom are exclusive, hence the minus one: with a virtual screen from 0,0
            // to 3840x1080, the point (5000, -10) becomes (3839, 0).
            return new Point(
                Math.Min(Math.Max(point.X, virtualScreen.Left), virtualScreen.Right - 1),
                Math.Min(Math.Max(point.Y, virtualScreen.Top), virtualScreen.Bottom - 1));
        }

        /// <summary>获取坐标所在的屏幕。</summary>
        public static Screen GetScreenFromPoint(Point point)
        {
            return Screen.FromPoint(point);
        }

        /// <summary>获取屏幕边界。</summary>
        public static Rectangle GetPhysicalBounds(Screen screen)
        {
            return screen.Bounds;
        }

        /// <summary>获取屏幕说明，如“屏幕 2 (主) 1920x1080”。</summary>
        public static string GetScreenLabel(Screen screen)
        {
            // The number is the screen's 1-based position in Screen.AllScreens; the second entry
            // gives "屏幕 2".
            int number = Array.IndexOf(Screen.AllScreens, screen) + 1;
            Rectangle bounds = GetPhysicalBounds(screen);
            return string.Format("屏幕 {0}{1} {2}x{3}", number, screen.Primary ? " (主)" : string.Empty, bounds.Width, bounds.Height);
        }
    }
}
