using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace SaaS.OfficialWebSite.ColorPicker.Tests
{
    /// <summary>屏幕采样与坐标限制。</summary>
    public class ScreenCaptureTests : FormTestBase
    {
        private static readonly Color Left = Color.FromArgb(200, 30, 40);
        private static readonly Color Right = Color.FromArgb(20, 180, 90);

        /// <summary>在屏幕左上角显示左右两种颜色的窗口，各 20x20。</summary>
        private void ShowTwoColorWindow()
        {
            Form form = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(0, 0, 40, 20), BackColor = Left };
            form.Controls.Add(new Panel { Bounds = new Rectangle(20, 0, 20, 20), BackColor = Right });
            Show(form);
        }

        [Fact]
        public void CaptureGridCentresOnPointByColumnAndRow()
        {
            ShowTwoColorWindow();
            Color[,] grid = new Color[11, 11];

            ScreenCaptureHelper.CaptureGrid(19, 10, 11, grid);

            Assert.Equal(Left.ToArgb(), grid[5, 5].ToArgb());
            Assert.Equal(Right.ToArgb(), grid[6, 5].ToArgb());
        }

        [Fact]
        public void CaptureGridAtScreenCornerFillsOutsideWithBlack()
        {
            ShowTwoColorWindow();
            Color[,] grid = new Color[11, 11];

            ScreenCaptureHelper.CaptureGrid(0, 0, 11, grid);

            Assert.Equal(Left.ToArgb(), grid[5, 5].ToArgb());
            Assert.Equal(Color.Black.ToArgb(), grid[4, 5].ToArgb());
            Assert.Equal(Color.Black.ToArgb(), grid[5, 4].ToArgb());
        }

        [Fact]
        public void ClampToVirtualScreenKeepsEdgePixel()
        {
            Rectangle screen = SystemInformation.VirtualScreen;

            Assert.Equal(new Point(screen.Right - 1, screen.Top), MultiScreenHelper.ClampToVirtualScreen(new Point(100000, -100000)));
        }
    }
}
