/*
 * Covers one screen with a borderless, topmost window that shows a still image of that screen, and
 * hands drawing on top of it to the shared ScreenPickerContext. The image is taken in the
 * constructor, before the window appears. It is drawn unscaled at 0,0 over the same bounds it was
 * captured from, so each drawn pixel sits over the screen pixel it copies.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace SaaS.OfficialWebSite.ColorPicker
{
    /// <summary>覆盖一个屏幕的取色层，显示该屏幕的快照并绘制放大镜。</summary>
    internal sealed class MonitorOverlayForm : Form
    {
        /// <summary>取色上下文。</summary>
        private readonly ScreenPickerContext _context;
        /// <summary>覆盖的屏幕。</summary>
        private readonly Screen _targetScreen;
        /// <summary>显示前截取的屏幕快照。</summary>
        private readonly Bitmap _snapshot;

        /// <summary>截取屏幕快照并初始化覆盖层。</summary>
        public MonitorOverlayForm(Screen targetScreen, ScreenPickerContext context)
        {
            _targetScreen = targetScreen;
            _context = context;

            Rectangle bounds = MultiScreenHelper.GetPhysicalBounds(targetScreen);
            _snapshot = new Bitmap(bounds.Width, bounds.Height, PixelFormat.Format32bppArgb);
            using (Graphics graphics = Graphics.FromImage(_snapshot))
            {
                // The capture runs before Show, so this overlay is not in its own image.
                graphics.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
            }

            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            // Bounds equal the capture rectangle, which keeps the snapshot aligned with the real
            // screen.
            Bounds = bounds;
            TopMost = true;
            DoubleBuffered = true;
            Cursor = Cursors.Cross;
        }

        /// <summary>覆盖的屏幕。</summary>
        public Screen TargetScreen
        {
            get { return _targetScreen; }
        }

        /// <summary>绘制快照与放大镜。</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawImageUnscaled(_snapshot, 0, 0);
            // The context draws after the snapshot, so its output appears on top; it receives this
            // form, passing on which overlay is being painted.
            _context.Render(this, e.Graphics);
        }

        /// <summary>释放快照。</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The snapshot belongs to this form and is released only on explicit disposal.
                _snapshot.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
