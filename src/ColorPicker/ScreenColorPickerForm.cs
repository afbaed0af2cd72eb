/*
 * Runs one screen-picking session from a tiny off-screen dialog. When shown, it creates a
 * ScreenPickerContext and one overlay per screen, then starts the context. It repaints overlays
 * when the context reports updates, and ends with OK or Cancel when a color is picked or picking
 * is cancelled. Closing the form closes every overlay and disposes the context.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SaaS.OfficialWebSite.ColorPicker
{
    /// <summary>屏幕取色对话框：为每个屏幕显示覆盖层，取色或取消后关闭。</summary>
    internal sealed class ScreenColorPickerForm : Form
    {
        /// <summary>各屏幕的覆盖层。</summary>
        private readonly List<MonitorOverlayForm> _overlays = new List<MonitorOverlayForm>();
        /// <summary>取色上下文。</summary>
        private ScreenPickerContext _context;
        /// <summary>上次绘制放大镜的屏幕。</summary>
        private Screen _lastScreen;

        /// <summary>初始化不可见的对话框。</summary>
        public ScreenColorPickerForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            // Placed far off-screen at 1x1, so the dialog itself stays out of view while the
            // overlays fill the screens.
            Location = new Point(-32000, -32000);
            Size = new Size(1, 1);
        }

        /// <summary>是否已取色。</summary>
        public bool WasPicked { get; private set; }

        /// <summary>取到的颜色。</summary>
        public Color PickedColor { get; private set; }

        /// <summary>取色的屏幕坐标。</summary>
        public Point PickedPoint { get; private set; }

        /// <summary>显示时为每个屏幕创建覆盖层并开始取色。</summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            _context = new ScreenPickerContext();
            _context.Updated += Context_Updated;
            _context.Picked += Context_Picked;
            _context.Cancelled += Context_Cancelled;

            // Every overlay is built, and so captures its snapshot, before any is shown, so no
            // snapshot contains another overlay.
            foreach (Screen screen in Screen.AllScreens)
            {
                _overlays.Add(new MonitorOverlayForm(screen, _context));
            }

            foreach (MonitorOverlayForm overlay in _overlays)
            {
                overlay.Show();
            }

            _context.Start();
            // Read after Start, so the first Updated compares against the screen where picking
            // began.
            _lastScreen = _context.ActiveScreen;
            _context.ArmInput();
        }

        /// <summary>光标移动后重绘放大镜区域。</summary>
        private void Context_Updated()
        {
            // Screens are compared by DeviceName rather than by object; a null _lastScreen counts
            // as no change.
            bool screenChanged = _lastScreen != null && _lastScreen.DeviceName != _context.ActiveScreen.DeviceName;
            foreach (MonitorOverlayForm overlay in _overlays)
            {
                // When the cursor has moved to another screen, the overlay of the previous screen
                // is repainted in full rather than only by the region the context reports.
                if (screenChanged && overlay.TargetScreen.DeviceName == _lastScreen.DeviceName)
                {
                    overlay.Invalidate();
                    continue;
                }

                // Other overlays repaint only the region the context reports; an empty rectangle
                // means that overlay needs no redraw.
                Rectangle bounds = _context.GetInvalidateBounds(overlay);
                if (!bounds.IsEmpty)
                {
                    overlay.Invalidate(bounds);
                }
            }

            _lastScreen = _context.ActiveScreen;
        }

        /// <summary>取色完成。</summary>
        private void Context_Picked(Color color, Point point)
        {
            WasPicked = true;
            PickedColor = color;
            PickedPoint = point;
            // Setting DialogResult on a modal form closes it, so the result properties are set
            // first for the caller to read after ShowDialog returns.
            DialogResult = DialogResult.OK;
        }

        /// <summary>取消取色。</summary>
        private void Context_Cancelled()
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>关闭时关闭覆盖层并释放上下文。</summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            foreach (MonitorOverlayForm overlay in _overlays)
            {
                overlay.Close();
            }

            _overlays.Clear();
            // The null check covers a form closed before OnShown created the context.
            if (_context != null)
            {
                _context.Dispose();
                _context = null;
            }

            base.OnFormClosed(e);
        }
    }
}
