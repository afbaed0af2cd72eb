/*
 * Runs an on-screen colour picker: a 16 ms WinForms timer follows the physical cursor across
 * monitors, samples an 11×11 pixel block around it and redraws a cached magnifier-plus-info
 * bitmap, raising Updated so overlays can repaint. Overlays call Render and GetInvalidateBounds,
 * and both only act for the overlay whose screen matches the active one. Start begins sampling,
 * but mouse and Esc input are ignored until ArmInput is called. A left-button release then raises
 * Picked once, and a right-button release, Esc or Cancel raises Cancelled once. Dispose releases
 * the timer, the bitmap and all fonts, brushes and pens.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SaaS.OfficialWebSite.ColorPicker
{
    internal sealed class ScreenPickerContext : IDisposable
    {
        /// <summary>
        /// Side of the sampled square in screen pixels; odd, so SampleGridSize / 2 = 5 is an exact
        /// centre cell.
        /// </summary>
        private const int SampleGridSize = 11;
        /// <summary>
        /// Each sampled pixel becomes a 10×10 block, so the magnifier is 11 × 10 = 110 px square.
        /// </summary>
        private const int PixelZoom = 10;
        private const int InfoPanelHeight = 140;
        private const int HudPadding = 6;

        /// <summary>
        /// Indexed [x, y], column first; ScreenCaptureHelper.CaptureGrid fills it and
        /// RebuildHudBitmap reads it in the same order.
        /// </summary>
        private readonly Color[,] _sampleGrid = new Color[SampleGridSize, SampleGridSize];
        private readonly System.Windows.Forms.Timer _refreshTimer = new System.Windows.Forms.Timer();
        private readonly Font _infoFont;
        private readonly Font _liveFont;
        private readonly Font _hintFont;
        private readonly SolidBrush _panelBackdropBrush;
        private readonly SolidBrush _liveBackdropBrush;
        private readonly SolidBrush _hintBackdropBrush;
        private readonly SolidBrush _textBrush;
        private readonly SolidBrush _swatchBrush;
        private readonly Pen _magnifierBorderPen;
        private readonly Pen _panelBorderPen;
        private readonly Pen _swatchBorderPen;
        private readonly Pen _centerPen;
        /// <summary>
        /// Cached HUD image, redrawn only when the sample changes, so Render just blits it instead
        /// of redrawing 121 cells per paint.
        /// </summary>
        private Bitmap _hudBitmap;
        private Color _currentColor = Color.Black;
        private Point _cursorScreenPoint;
        /// <summary>
        /// Starts at int.MinValue, so the first unforced UpdateSample never matches a real cursor
        /// position and always samples.
        /// </summary>
        private Point _lastCursorScreenPoint = new Point(int.MinValue, int.MinValue);
        private Screen _activeScreen;
        /// <summary>
        /// Screen-local position of the HUD bitmap (HUD origin minus HudPadding); the previous
        /// value is kept so an invalidation also covers the spot the HUD moved away from.
        /// </summary>
        private Rectangle _lastHudBounds = Rectangle.Empty;
        private Rectangle _previousHudBounds = Rectangle.Empty;
        private string _coordText = string.Empty;
        private string _rgbText = string.Empty;
        private string _hexText = string.Empty;
        private string _hslText = string.Empty;
        private string _liveText = string.Empty;
        private string _screenLabel = string.Empty;
        private bool _previousLeftButtonDown;
        private bool _previousRightButtonDown;
        /// <summary>
        /// Makes PickAt and Cancel one-shot: once either has run, both return early until Start
        /// resets it.
        /// </summary>
        private bool _pickHandled;
        /// <summary>
        /// Gates all user input (Esc, mouse releases, PickAt, Cancel); Start clears it and only
        /// ArmInput sets it.
        /// </summary>
        private bool _inputArmed;
        private bool _hasCursorPoint;

        public event Action Updated;
        public event Action<Color, Point> Picked;
        public event Action Cancelled;

        public ScreenPickerContext()
        {
            _infoFont = new Font("Consolas", 10F, FontStyle.Regular);
            _liveFont = new Font("Consolas", 11F, FontStyle.Regular);
            _hintFont = new Font("Microsoft YaHei UI", 11F, FontStyle.Regular);
            _panelBackdropBrush = new SolidBrush(Color.FromArgb(230, 30, 30, 30));
            _liveBackdropBrush = new SolidBrush(Color.FromArgb(210, 20, 20, 20));
            _hintBackdropBrush = new SolidBrush(Color.FromArgb(180, 0, 0, 0));
            _textBrush = new SolidBrush(Color.White);
            _swatchBrush = new SolidBrush(Color.Black);
            _magnifierBorderPen = new Pen(Color.White, 2F);
            _panelBorderPen = new Pen(Color.White, 1F);
            _swatchBorderPen = new Pen(Color.White, 1F);
            _centerPen = new Pen(Color.Red, 2F);
            // About 60 ticks a second; a WinForms timer ticks on the UI thread, so Updated, Picked
            // and Cancelled are raised there too.
            _refreshTimer.Interval = 16;
            _refreshTimer.Tick += RefreshTimer_Tick;
        }

        public Screen ActiveScreen
        {
            get { return _activeScreen; }
        }

        public Color CurrentColor
        {
            get { return _currentColor; }
        }

        public Point CursorScreenPoint
        {
            get { return _cursorScreenPoint; }
        }

        public Rectangle LastHudBounds
        {
            get { return _lastHudBounds; }
        }

        public Rectangle PreviousHudBounds
        {
            get { return _previousHudBounds; }
        }

        public bool IsInputArmed
        {
            get { return _inputArmed; }
        }

        /// <summary>
        /// Resets every input flag, takes an immediate forced sample at the current cursor so the
        /// HUD exists before the first tick, then starts polling; input stays disarmed.
        /// </summary>
        public void Start()
        {
            _pickHandled = false;
            _inputArmed = false;
            _hasCursorPoint = false;
            _previousLeftButtonDown = false;
            _previousRightButtonDown = false;
            _cursorScreenPoint = MultiScreenHelper.ClampToVirtualScreen(MultiScreenHelper.GetCursorPhysicalPoint());
            _activeScreen = MultiScreenHelper.GetScreenFromPoint(_cursorScreenPoint);
            _hasCursorPoint = true;
            UpdateSample(true);
            _refreshTimer.Start();
        }

        [DllImport("user32.dll", SetLastError = false)]
        private static extern short GetAsyncKeyState(Keys vKey);

        /// <summary>
        /// Seeds the previous-button states with the current ones, so a release is only detected
        /// relative to what was held at arm time.
        /// </summary>
        public void ArmInput()
        {
            _previousLeftButtonDown = IsKeyPressed(Keys.LButton);
            _previousRightButtonDown = IsKeyPressed(Keys.RButton);
            _inputArmed = true;
        }

        public void Stop()
        {
            _refreshTimer.Stop();
        }

        /// <summary>
        /// Ignored unless armed and not yet handled; it stops the timer before resampling, so the
        /// colour reported in Picked is taken at the given point, clamped to the virtual screen.
        /// </summary>
        public void PickAt(Point screenPoint)
        {
            if (!_inputArmed || _pickHandled)
            {
                return;
            }

            _pickHandled = true;
            _inputArmed = false;
            _refreshTimer.Stop();
            _cursorScreenPoint = MultiScreenHelper.ClampToVirtualScreen(screenPoint);
            _activeScreen = MultiScreenHelper.GetScreenFromPoint(_cursorScreenPoint);
            _hasCursorPoint = true;
            UpdateSample(true);
            if (Picked != null)
            {
                Picked(_currentColor, _cursorScreenPoint);
            }
        }

        /// <summary>
        /// Same one-shot guard as PickAt; it stops polling and raises Cancelled without sampling.
        /// </summary>
        public void Cancel()
        {
            if (!_inputArmed || _pickHandled)
            {
                return;
            }

            _pickHandled = true;
            _inputArmed = false;
            _refreshTimer.Stop();
            if (Cancelled != null)
            {
                Cancelled();
            }
        }

        /// <summary>
        /// Does nothing on overlays for other monitors (matched by DeviceName) or before the first
        /// HUD bitmap exists.
        /// </summary>
        public void Render(MonitorOverlayForm overlay, Graphics graphics)
        {
            if (_activeScreen == null || overlay.TargetScreen.DeviceName != _activeScreen.DeviceName)
            {
                return;
            }

            if (!_hasCursorPoint || _hudBitmap == null)
            {
                return;
            }

            Rectangle hintBounds = GetHintBounds(overlay.ClientSize, graphics);
            Rectangle liveBarBounds = GetLiveBarBounds(overlay.ClientSize, _liveText);

            graphics.DrawImageUnscaled(_hudBitmap, _lastHudBounds.Location);

            graphics.FillRectangle(_hintBackdropBrush, hintBounds);
            graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            // This string must stay identical to the one measured in GetHintBounds, or the
            // backdrop will not fit the text.
            graphics.DrawString("单击左键取色（松开确认）| 右键或 Esc 取消", _hintFont, _textBrush, hintBounds.X + 12F, hintBounds.Y + 6F);

            graphics.FillRectangle(_liveBackdropBrush, liveBarBounds);
            graphics.DrawString(_liveText, _liveFont, _textBrush, liveBarBounds.X + 16F, liveBarBounds.Y + 8F);
        }

        /// <summary>
        /// Returns Rectangle.Empty for overlays not on the active screen. Otherwise it returns the
        /// union of the current and previous HUD, the hint bar and the live bar, grown 8 px on
        /// every side. The hint bounds use the fixed default size because no Graphics is passed.
        /// </summary>
        public Rectangle GetInvalidateBounds(MonitorOverlayForm overlay)
        {
            if (_activeScreen == null || overlay.TargetScreen.DeviceName != _activeScreen.DeviceName)
            {
                return Rectangle.Empty;
            }

            Rectangle bounds = Rectangle.Union(_lastHudBounds, _previousHudBounds);
            bounds = Rectangle.Union(bounds, GetHintBounds(overlay.ClientSize, null));
            bounds = Rectangle.Union(bounds, GetLiveBarBounds(overlay.ClientSize, _liveText));
            bounds.Inflate(8, 8);
            return bounds;
        }

        /// <summary>
        /// The HUD bitmap is null if no sample was ever rendered, hence the check; the other GDI
        /// objects are always created in the constructor.
        /// </summary>
        public void Dispose()
        {
            Stop();
            _refreshTimer.Dispose();

            if (_hudBitmap != null)
            {
                _hudBitmap.Dispose();
            }

            _infoFont.Dispose();
            _liveFont.Dispose();
            _hintFont.Dispose();
            _panelBackdropBrush.Dispose();
            _liveBackdropBrush.Dispose();
            _hintBackdropBrush.Dispose();
            _textBrush.Dispose();
            _swatchBrush.Dispose();
            _magnifierBorderPen.Dispose();
            _panelBorderPen.Dispose();
            _swatchBorderPen.Dispose();
            _centerPen.Dispose();
        }

        /// <summary>
        /// Esc is checked first and ends the tick. Otherwise button releases are handled, then the
        /// cursor is re-read. Work is skipped when neither the position nor the monitor changed.
        /// </summary>
        private void RefreshTimer_Tick(object sender, EventArgs e)
        {
            if (_inputArmed && IsEscapePressed())
            {
                Cancel();
                return;
            }

            CheckMouseButtons();

            Point newPoint = MultiScreenHelper.ClampToVirtualScreen(MultiScreenHelper.GetCursorPhysicalPoint());
            Screen newScreen = MultiScreenHelper.GetScreenFromPoint(newPoint);
            // Monitors are compared by DeviceName, not by Screen reference.
            bool screenChanged = _activeScreen == null || _activeScreen.DeviceName != newScreen.DeviceName;

            if (newPoint == _cursorScreenPoint && !screenChanged)
            {
                return;
            }

            // On a monitor switch the old bounds belong to another overlay, so no previous area is
            // carried over.
            _previousHudBounds = screenChanged ? Rectangle.Empty : _lastHudBounds;
            _cursorScreenPoint = newPoint;
            _activeScreen = newScreen;
            UpdateSample(false);

            if (Updated != null)
            {
                Updated();
            }
        }

        /// <summary>
        /// With force false, sampling is skipped when the cursor has not moved since the last
        /// capture. Otherwise it recomputes the colour, every text string and the HUD bitmap in
        /// that order, because RebuildHudBitmap draws those strings.
        /// </summary>
        private void UpdateSample(bool force)
        {
            if (!_hasCursorPoint)
            {
                return;
            }

            if (!force && _cursorScreenPoint == _lastCursorScreenPoint)
            {
                return;
            }

            // Captures the 11×11 block centred on the cursor into the shared grid.
            ScreenCaptureHelper.CaptureGrid(_cursorScreenPoint.X, _cursorScreenPoint.Y, SampleGridSize, _sampleGrid);
            int center = SampleGridSize / 2;
            _currentColor = _sampleGrid[center, center];
            _lastCursorScreenPoint = _cursorScreenPoint;
            _screenLabel = MultiScreenHelper.GetScreenLabel(_activeScreen);
            _coordText = string.Format("X: {0}, Y: {1}", _cursorScreenPoint.X, _cursorScreenPoint.Y);
            _rgbText = ColorFormats.ToRgb(_currentColor);
            _hexText = ColorFormats.ToCssHex(_currentColor);
            _hslText = ColorFormats.ToHsl(_currentColor);
            _liveText = string.Format("{0}  |  坐标 ({1}, {2})  |  {3}  |  {4}", _screenLabel, _cursorScreenPoint.X, _cursorScreenPoint.Y, _rgbText, _hexText);
            RebuildHudBitmap();
        }

        private void RebuildHudBitmap()
        {
            if (_activeScreen == null)
            {
                return;
            }

            // Converts the virtual-screen cursor point into coordinates local to the active
            // monitor's physical bounds, which is the space the HUD bounds and Render use.
            Point localPoint = new Point(
                _cursorScreenPoint.X - MultiScreenHelper.GetPhysicalBounds(_activeScreen).X,
                _cursorScreenPoint.Y - MultiScreenHelper.GetPhysicalBounds(_activeScreen).Y);

            const int windowSize = SampleGridSize * PixelZoom;
            // By default the HUD sits 24 px (4 × HudPadding) right of and below the cursor.
            int hudX = localPoint.X + HudPadding * 4;
            int hudY = localPoint.Y + HudPadding * 4;
            Rectangle physicalBounds = MultiScreenHelper.GetPhysicalBounds(_activeScreen);
            int monitorWidth = physicalBounds.Width;
            int monitorHeight = physicalBounds.Height;

            // Flips to the left when it would pass the right edge. For example, on a 1920-wide
            // monitor with local X 1800: 1824 + 110 + 20 = 1954 > 1920, so hudX = 1800 − 110 − 24
            // = 1666.
            if (hudX + windowSize + 20 > monitorWidth)
            {
                hudX = localPoint.X - windowSize - HudPadding * 4;
            }

            // Flips above when magnifier plus info panel would pass the bottom. With height 1080
            // and local Y 900: 924 + 110 + 140 + 20 = 1194 > 1080, so hudY = 900 − 110 − 140 − 24
            // = 626.
            if (hudY + windowSize + InfoPanelHeight + 20 > monitorHeight)
            {
                hudY = localPoint.Y - windowSize - InfoPanelHeight - HudPadding * 4;
            }

            // After flipping, both coordinates are clamped to at least 4 so the HUD never starts
            // off the top or left edge.
            if (hudX < 4)
            {
                hudX = 4;
            }

            if (hudY < 4)
            {
                hudY = 4;
            }

            int panelContentWidth = 320;
            // Width is Max(122, 320) = 320 and height is 110 + 140 + 16 = 266; both come only from
            // constants.
            int bitmapWidth = Math.Max(windowSize + 12, panelContentWidth);
            int bitmapHeight = windowSize + InfoPanelHeight + 16;
            Rectangle newBounds = new Rectangle(hudX - HudPadding, hudY - HudPadding, bitmapWidth, bitmapHeight);

            // Because the size never changes, the bitmap is in practice allocated once and then
            // redrawn in place.
            if (_hudBitmap == null || _hudBitmap.Width != bitmapWidth || _hudBitmap.Height != bitmapHeight)
            {
                if (_hudBitmap != null)
                {
                    _hudBitmap.Dispose();
                }

                _hudBitmap = new Bitmap(bitmapWidth, bitmapHeight, PixelFormat.Format32bppPArgb);
            }

            using (Graphics graphics = Graphics.FromImage(_hudBitmap))
            {
                // Cleared to transparent because the same bitmap is reused; nearest-neighbour
                // sampling with a half-pixel offset keeps the zoomed cells hard-edged.
                graphics.Clear(Color.Transparent);
                graphics.SmoothingMode = SmoothingMode.None;
                graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                graphics.PixelOffsetMode = PixelOffsetMode.Half;
                graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

                Rectangle grid = new Rectangle(HudPadding, HudPadding, windowSize, windowSize);

                graphics.FillRectangle(_panelBackdropBrush, grid.X - 4, grid.Y - 4, grid.Width + 8, grid.Height + 8);
                graphics.DrawRectangle(_magnifierBorderPen, grid);

                for (int y = 0; y < SampleGridSize; y++)
                {
                    for (int x = 0; x < SampleGridSize; x++)
                    {
                        // One brush is recoloured for each of the 121 cells rather than creating a
                        // brush per cell.
                        _swatchBrush.Color = _sampleGrid[x, y];
                        graphics.FillRectangle(_swatchBrush, grid.X + x * PixelZoom, grid.Y + y * PixelZoom, PixelZoom, PixelZoom);
                    }
                }

                int center = SampleGridSize / 2;
                // Outlines cell (5, 5), the pixel whose colour is CurrentColor.
                graphics.DrawRectangle(_centerPen, grid.X + center * PixelZoom, grid.Y + center * PixelZoom, PixelZoom, PixelZoom);

                DrawInfoPanel(graphics, new Point(HudPadding, grid.Bottom + 8), windowSize);
            }

            _previousHudBounds = _lastHudBounds;
            _lastHudBounds = newBounds;
        }

        private void DrawInfoPanel(Graphics graphics, Point location, int magnifierWidth)
        {
            // Width is Max(110 + 12, 288) = 288. The 40×40 swatch sits 10 px in, and four text
            // lines start 14 px right of it, 22 px apart from 12 px below the panel top.
            int panelWidth = Math.Max(magnifierWidth + 12, 288);
            Rectangle panel = new Rectangle(location.X - 4, location.Y, panelWidth, InfoPanelHeight);
            graphics.FillRectangle(_panelBackdropBrush, panel);
            graphics.DrawRectangle(_panelBorderPen, panel);

            Rectangle swatch = new Rectangle(panel.X + PixelZoom, panel.Y + PixelZoom, 40, 40);
            _swatchBrush.Color = _currentColor;
            graphics.FillRectangle(_swatchBrush, swatch);
            graphics.DrawRectangle(_swatchBorderPen, swatch);

            float textX = swatch.Right + 14F;
            float textY = panel.Y + 12F;
            float lineSpacing = 22F;
            graphics.DrawString("坐标: " + _coordText, _infoFont, _textBrush, textX, textY);
            graphics.DrawString("RGB: " + _rgbText, _infoFont, _textBrush, textX, textY + lineSpacing);
            graphics.DrawString("HEX: " + _hexText, _infoFont, _textBrush, textX, textY + lineSpacing * 2F);
            graphics.DrawString("HSL: " + _hslText, _infoFont, _textBrush, textX, textY + lineSpacing * 3F);
        }

        /// <summary>
        /// When a Graphics is given, the size is the measured hint text plus 24 × 12 px of padding;
        /// otherwise it is 360 × 36. Width is kept at least 280 and at most the client width minus
        /// 16 (still not below 280), centred horizontally 16 px from the top. For example, on a
        /// 1920-wide client a 360-wide hint starts at x = 780.
        /// </summary>
        private Rectangle GetHintBounds(Size clientSize, Graphics graphics)
        {
            int width = 360;
            int height = 36;
            if (graphics != null)
            {
                SizeF hintSize = graphics.MeasureString("单击左键取色（松开确认）| 右键或 Esc 取消", _hintFont);
                width = (int)Math.Ceiling(hintSize.Width) + 24;
                height = (int)Math.Ceiling(hintSize.Height) + 12;
            }
            width = Math.Min(Math.Max(width, 280), Math.Max(clientSize.Width - 16, 280));
            return new Rectangle(Math.Max(8, (clientSize.Width - width) / 2), 16, width, height);
        }

        private Rectangle GetLiveBarBounds(Size clientSize, string liveText)
        {
            // Estimated at 8 px per character with a 480 px minimum and capped at the client width
            // minus 16. A 70-character text gives 560 px, centred at x = 680 on a 1920-wide client
            // and 52 px above the bottom edge.
            int width = Math.Min(clientSize.Width - 16, Math.Max(480, liveText.Length * 8));
            const int height = 36;
            return new Rectangle(Math.Max(8, (clientSize.Width - width) / 2), clientSize.Height - height - 16, width, height);
        }

        /// <summary>
        /// Detects button releases by comparing this tick's async key state with the previous
        /// tick's; a button held across ticks fires nothing.
        /// </summary>
        private void CheckMouseButtons()
        {
            if (!_inputArmed)
            {
                return;
            }

            bool leftDown = IsKeyPressed(Keys.LButton);
            bool rightDown = IsKeyPressed(Keys.RButton);

            // A left release picks at the current cursor, so the colour is taken where the button
            // was let go.
            if (!leftDown && _previousLeftButtonDown)
            {
                PickAt(MultiScreenHelper.GetCursorPhysicalPoint());
            }

            // If both buttons are released in the same tick, the pick wins, because Cancel then
            // sees _pickHandled already set.
            if (!rightDown && _previousRightButtonDown)
            {
                Cancel();
            }

            // States are stored even after a pick or cancel, so the next armed session starts from
            // the real button state.
            _previousLeftButtonDown = leftDown;
            _previousRightButtonDown = rightDown;
        }

        private static bool IsKeyPressed(Keys key)
        {
            // The high bit (0x8000) of GetAsyncKeyState is set while the key is currently held
            // down.
            return (GetAsyncKeyState(key) & 0x8000) != 0;
        }

        private static bool IsEscapePressed()
        {
            return IsKeyPressed(Keys.Escape);
        }
    }
}
