/*
 * Main window of a screen colour picker. The pick button hides the window and runs a modal
 * ScreenColorPickerForm; a confirmed pick becomes a ColorPickRecord that goes into ColorHistory,
 * then into the top row of the history list, then into the preview panel and text boxes. The
 * history ListView is owner-drawn with brushes and a font created on Load, and each row's swatch
 * lives in imgColorHistory at the same index as the row. Closing the window by the user only hides
 * it to the tray; the window really closes only through the tray Exit item or a non-user close
 * reason.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SaaS.OfficialWebSite.ColorPicker
{
    /// <summary>主窗体。</summary>
    public partial class Form1 : Form
    {
        /// <summary>原生释放图标句柄。</summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool DestroyIcon(IntPtr handle);

        /// <summary>取色历史记录。</summary>
        private readonly ColorHistory _colorHistory = new ColorHistory();
        /// <summary>是否由代码更新历史列表选中项。</summary>
        private bool _suppressHistorySelection;
        /// <summary>是否由托盘菜单确认退出。</summary>
        private bool _isExiting;
        /// <summary>托盘图标。</summary>
        private Icon _trayIcon;
        /// <summary>扁平化列表文字字体。</summary>
        private Font _listViewFont;
        /// <summary>扁平化列表表头画刷。</summary>
        private Brush _headerBrush;
        /// <summary>扁平化列表表头文字画刷。</summary>
        private Brush _headerTextBrush;
        /// <summary>扁平化列表选中行画刷。</summary>
        private Brush _selectedItemBrush;
        /// <summary>扁平化列表普通行画刷。</summary>
        private Brush _normalItemBrush;
        /// <summary>扁平化列表选中文字画刷。</summary>
        private Brush _selectedTextBrush;
        /// <summary>扁平化列表普通文字画刷。</summary>
        private Brush _normalTextBrush;
        /// <summary>扁平化列表网格线。</summary>
        private Pen _gridPen;

        /// <summary>初始化主窗体。</summary>
        public Form1()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it assigns to notifyIcon, which that call
            // creates.
            InitializeTrayIcon();
            // A null record clears the preview to white and empties every text box, so the copy
            // buttons do nothing until a colour is picked.
            UpdateColorDisplay(null);

            // Opens the about page in the default browser each time the form is constructed;
            // failures are swallowed inside OpenAboutPage.
            OpenAboutPage();
            ResizeLastColumn();
        }

        /// <summary>窗体加载时加载历史记录并应用样式。</summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // 白色背景
            BackColor = Color.White;

            // 应用自定义样式
            ApplyFlatStyle();
            // Runs after ApplyFlatStyle, so rows are added once owner drawing and its brushes are
            // in place.
            LoadHistoryRecords();
        }

        /// <summary>加载已有取色历史记录。</summary>
        private void LoadHistoryRecords()
        {
            // BeginUpdate with EndUpdate in finally stops redraws per row and re-enables drawing
            // even if a row throws.
            lvHistory.BeginUpdate();
            try
            {
                foreach (ColorPickRecord record in _colorHistory.Records)
                {
                    // Each record gets a swatch appended to the image list, so the row's
                    // ImageIndex is the last image index at that moment.
                    Bitmap icon = CreateColorIcon(record.Color);
                    imgColorHistory.Images.Add(icon);
                    // With an empty image list at the start, the first record enumerated gets the
                    // highest number: for 3 records the rows read 3, 2, 1.
                    ListViewItem item = new ListViewItem((_colorHistory.Count - imgColorHistory.Images.Count + 1).ToString())
                    {
                        Tag = record,
                        ImageIndex = imgColorHistory.Images.Count - 1
                    };
                    item.SubItems.Add(record.TimeText);
                    item.SubItems.Add(record.ScreenPoint.X.ToString());
                    item.SubItems.Add(record.ScreenPoint.Y.ToString());
                    item.SubItems.Add(record.HexText);
                    item.SubItems.Add(record.RgbText);
                    lvHistory.Items.Add(item);
                }
            }
            finally
            {
                lvHistory.EndUpdate();
            }
        }

        /// <summary>应用扁平化UI样式。</summary>
        private void ApplyFlatStyle()
        {
            // 初始化字体
            _listViewFont = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular);

            // 初始化画刷
            _headerBrush = new SolidBrush(Color.FromArgb(245, 245, 245));
            _headerTextBrush = new SolidBrush(Color.FromArgb(100, 100, 100));
            _selectedItemBrush = new SolidBrush(Color.FromArgb(230, 245, 255));
            _normalItemBrush = new SolidBrush(Color.White);
            _selectedTextBrush = new SolidBrush(Color.FromArgb(64, 64, 64));
            _normalTextBrush = new SolidBrush(Color.FromArgb(80, 80, 80));

            // 初始化网格线
            _gridPen = new Pen(Color.FromArgb(230, 230, 230));

            // 启用自定义绘制
            lvHistory.OwnerDraw = true;
            // These handlers read the brushes and font created just above, so they must not run
            // before this method.
            lvHistory.DrawColumnHeader += LvHistory_DrawColumnHeader;
            lvHistory.DrawItem += LvHistory_DrawItem;
            lvHistory.DrawSubItem += LvHistory_DrawSubItem;

            // 启用双缓冲减少闪烁
            typeof(Control).InvokeMember(
                "DoubleBuffered",
                System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic,
                null,
                lvHistory,
                new object[] { true });
        }

        /// <summary>绘制历史列表表头。</summary>
        private void LvHistory_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // 绘制表头背景
            e.Graphics.FillRectangle(_headerBrush, e.Bounds);

            // 绘制表头文字
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            // Header text is centred both horizontally and vertically inside the header cell.
            e.Graphics.DrawString(e.Header.Text, _listViewFont, _headerTextBrush, e.Bounds, sf);
        }

        /// <summary>绘制历史列表行。</summary>
        private void LvHistory_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // 选中行背景色
            Brush backColor = e.Item.Selected ? _selectedItemBrush : _normalItemBrush;
            Brush textColor = e.Item.Selected ? _selectedTextBrush : _normalTextBrush;

            // 绘制背景
            e.Graphics.FillRectangle(backColor, e.Bounds);

            // 绘制列
            int iconSize = 16;
            int iconPadding = 4;
            // Centres the 16-pixel swatch vertically: for a row 24 pixels high at Top 100, iconTop
            // is 100 + (24 - 16) / 2 = 104.
            int iconTop = e.Bounds.Top + (e.Bounds.Height - iconSize) / 2;

            for (int i = 0; i < e.Item.SubItems.Count; i++)
            {
                // Skips sub-items that have no matching column, so an item with extra sub-items
                // draws nothing for them.
                if (i < lvHistory.Columns.Count)
                {
                    int colWidth = lvHistory.Columns[i].Width;
                    int x = 0;
                    // The cell's left edge is the sum of the widths of all earlier columns,
                    // starting from 0 at the left of the list.
                    for (int j = 0; j < i; j++)
                    {
                        x += lvHistory.Columns[j].Width;
                    }

                    Rectangle cellRect = new Rectangle(x, e.Bounds.Top, colWidth, e.Bounds.Height);

                    // 第1列绘制颜色图标
                    if (i == 0 && e.Item.ImageIndex >= 0 && e.Item.ImageIndex < imgColorHistory.Images.Count)
                    {
                        int iconLeft = cellRect.Left + iconPadding;
                        e.Graphics.DrawImage(imgColorHistory.Images[e.Item.ImageIndex], iconLeft, iconTop, iconSize, iconSize);

                        // 文字绘制在图标右侧
                        int textLeft = iconLeft + iconSize + iconPadding;
                        // Text starts after padding, icon and padding: with a cell at Left 0 the
                        // text begins at 24 and its width is the column width minus 24.
                        Rectangle textRect = new Rectangle(textLeft, cellRect.Top, cellRect.Width - (textLeft - cellRect.Left), cellRect.Height);

                        StringFormat textSf = new StringFormat();
                        textSf.LineAlignment = StringAlignment.Center;
                        e.Graphics.DrawString(e.Item.SubItems[i].Text, _listViewFont, textColor, textRect, textSf);
                    }
                    else
                    {
                        // 其他列垂直居中绘制
                        StringFormat sf = new StringFormat();
                        sf.LineAlignment = StringAlignment.Center;
                        e.Graphics.DrawString(e.Item.SubItems[i].Text, _listViewFont, textColor, cellRect, sf);
                    }

                    // 底部网格线
                    e.Graphics.DrawLine(_gridPen, cellRect.Left, cellRect.Bottom - 1, cellRect.Right, cellRect.Bottom - 1);
                }
            }

            // The whole row, every cell included, has been painted here, so the default drawing is
            // turned off.
            e.DrawDefault = false;
        }

        /// <summary>绘制历史列表子列。</summary>
        private void LvHistory_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // All cells are already drawn in LvHistory_DrawItem, so the default sub-item drawing
            // is suppressed to avoid painting them twice.
            e.DrawDefault = false;
        }

        /// <summary>调整最后一列宽度。</summary>
        private void ResizeLastColumn()
        {
            // Sums the five fixed columns; with the default width of 60 for the unsized ones this
            // is 60 + 157 + 60 + 60 + 89 = 426.
            int totalWidth = colIndex.Width + colTime.Width + colX.Width + colY.Width + colHex.Width;
            // For example, a client width of 751 leaves 751 - 426 - 20 = 305 for RGB; anything
            // below 100 is raised to 100 on the next line.
            int rgbWidth = lvHistory.ClientSize.Width - totalWidth - 20; // 减去滚动条宽度
            colRgb.Width = Math.Max(100, rgbWidth);
        }

        /// <summary>窗体关闭时释放图形资源。</summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // 释放托盘图标
            if (_trayIcon != null)
            {
                // Detaches the icon from the tray before disposing it, so the NotifyIcon holds no
                // reference to a disposed icon.
                notifyIcon.Icon = null;
                _trayIcon.Dispose();
                _trayIcon = null;
            }

            // 释放自定义资源
            _listViewFont?.Dispose();
            // Null-conditional calls because these objects exist only after Form1_Load has run
            // ApplyFlatStyle.
            _headerBrush?.Dispose();
            _headerTextBrush?.Dispose();
            _selectedItemBrush?.Dispose();
            _normalItemBrush?.Dispose();
            _selectedTextBrush?.Dispose();
            _normalTextBrush?.Dispose();
            _gridPen?.Dispose();

            base.OnFormClosed(e);
        }

        /// <summary>初始化托盘图标。</summary>
        private void InitializeTrayIcon()
        {
            // Uses the icon associated with the running executable; that source icon is disposed
            // at the end of the using block, so only the 16x16 copy is kept.
            using (Icon appIcon = Icon.ExtractAssociatedIcon(Application.ExecutablePath))
            {
                if (appIcon != null)
                {
                    _trayIcon = new Icon(appIcon, 16, 16);
                }
                else
                {
                    // Fallback when no associated icon is found: draws a filled circle with two
                    // white lines on a transparent 16x16 bitmap.
                    using (Bitmap icon = new Bitmap(16, 16))
                    using (Graphics graphics = Graphics.FromImage(icon))
                    {
                        graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        graphics.Clear(Color.Transparent);
                        using (SolidBrush brush = new SolidBrush(Color.FromArgb(0, 122, 204)))
                        {
                            graphics.FillEllipse(brush, 1, 1, 14, 14);
                        }

                        using (Pen pen = new Pen(Color.White, 2))
                        {
                            graphics.DrawLine(pen, 8, 4, 8, 10);
                            graphics.DrawLine(pen, 5, 10, 11, 10);
                        }

                        // GetHicon creates a native handle that the Icon from FromHandle does not
                        // own, so the icon is cloned into a managed copy and the handle is then
                        // released with DestroyIcon.
                        IntPtr hIcon = icon.GetHicon();
                        _trayIcon = (Icon)Icon.FromHandle(hIcon).Clone();
                        DestroyIcon(hIcon);
                    }
                }
            }

            notifyIcon.Icon = _trayIcon;
        }

        /// <summary>点击关闭按钮时隐藏到托盘。</summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Lets the close go ahead when the tray Exit set _isExiting or when the close did not
            // come from the user, such as Application.Exit or a system shutdown.
            if (_isExiting || e.CloseReason != CloseReason.UserClosing)
            {
                return;
            }

            // Cancelling the user close keeps the form and its history alive; it is only hidden.
            e.Cancel = true;
            HideToTray();
        }

        /// <summary>隐藏主窗体到系统托盘。</summary>
        private void HideToTray()
        {
            Hide();
            // Removes the taskbar button while hidden, so the tray icon is the only way back to
            // the window.
            ShowInTaskbar = false;
            notifyIcon.Visible = true;
        }

        /// <summary>显示主窗体。</summary>
        private void ShowMainWindow()
        {
            Show();
            ShowInTaskbar = true;
            WindowState = FormWindowState.Normal;
            // Setting TopMost briefly and then clearing it brings the window in front of other
            // applications without leaving it pinned on top.
            TopMost = true;
            Activate();
            BringToFront();
            TopMost = false;
        }

        /// <summary>托盘菜单显示界面。</summary>
        private void menuShow_Click(object sender, EventArgs e)
        {
            ShowMainWindow();
        }

        /// <summary>双击托盘图标显示界面。</summary>
        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            ShowMainWindow();
        }

        /// <summary>托盘菜单退出程序。</summary>
        private void menuExit_Click(object sender, EventArgs e)
        {
            // Set before Application.Exit so Form1_FormClosing does not cancel the close and hide
            // the window again.
            _isExiting = true;
            notifyIcon.Visible = false;
            Application.Exit();
        }

        /// <summary>打开关于我们页面。</summary>
        private void menuAbout_Click(object sender, EventArgs e)
        {
            OpenAboutPage();
        }

        /// <summary>使用默认浏览器打开官网页面。</summary>
        private void OpenAboutPage()
        {
            try
            {
                // UseShellExecute makes the shell open the address with the default browser; any
                // exception is ignored so the window stays usable.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = "https://welvolix.example/Tools/ColorPicker",
                    UseShellExecute = true
                });
            }
            catch
            {
                // 浏览器不可用时保持主窗体可用。
            }
        }

        /// <summary>开始屏幕取色。</summary>
        private void btnPickColor_Click(object sender, EventArgs e)
        {
            // The main window is hidden while the picker dialog is open, so it is off screen
            // during the pick.
            Hide();
            try
            {
                using (ScreenColorPickerForm pickerForm = new ScreenColorPickerForm())
                {
                    // Needs both an OK result and WasPicked before a record is made; cancelling
                    // with a right-click or Esc adds nothing.
                    if (pickerForm.ShowDialog() == DialogResult.OK && pickerForm.WasPicked)
                    {
                        ColorPickRecord record = new ColorPickRecord
                        {
                            PickedAt = DateTime.Now,
                            ScreenPoint = pickerForm.PickedPoint,
                            Color = pickerForm.PickedColor
                        };
                        // The record is added to the history first, so AddHistoryItem reads the
                        // new count as the top row's number.
                        _colorHistory.Add(record);
                        AddHistoryItem(record, 1);
                        UpdateColorDisplay(record);
                        // Selecting the new row goes through the suppression flag, so the display
                        // update just above is not repeated by the selection event.
                        SelectHistoryRecord(record);
                    }
                }
            }
            finally
            {
                // In finally, so the main window comes back whether the pick was confirmed,
                // cancelled or threw.
                ShowMainWindow();
            }
        }

        /// <summary>更新当前颜色展示区域。</summary>
        private void UpdateColorDisplay(ColorPickRecord record)
        {
            if (record == null)
            {
                pnlColorPreview.BackColor = Color.White;
                txtCoordinate.Text = string.Empty;
                txtRgb.Text = string.Empty;
                txtHex.Text = string.Empty;
                txtHsl.Text = string.Empty;
                return;
            }

            pnlColorPreview.BackColor = record.Color;
            txtCoordinate.Text = record.CoordinateText;
            txtRgb.Text = record.RgbText;
            txtHex.Text = record.HexText;
            txtHsl.Text = record.HslText;
        }

        /// <summary>添加历史记录列表项。</summary>
        private void AddHistoryItem(ColorPickRecord record, int index)
        {
            lvHistory.BeginUpdate();
            try
            {
                // The history already includes the new record, so this is the number shown on the
                // new top row.
                int number = _colorHistory.Count;

                // 创建颜色图标
                Bitmap icon = CreateColorIcon(record.Color);

                // 收集现有图标，重建列表
                List<Bitmap> existingIcons = new List<Bitmap>();
                for (int i = 0; i < imgColorHistory.Images.Count; i++)
                {
                    // Copies every existing swatch in order, because the image list is cleared and
                    // rebuilt with the new swatch at index 0.
                    existingIcons.Add(new Bitmap(imgColorHistory.Images[i]));
                }
                imgColorHistory.Images.Clear();
                imgColorHistory.Images.Add(icon);
                foreach (Bitmap existingIcon in existingIcons)
                {
                    imgColorHistory.Images.Add(existingIcon);
                    existingIcon.Dispose();
                }

                ListViewItem item = new ListViewItem(number.ToString())
                {
                    Tag = record,
                    ImageIndex = 0
                };

                item.SubItems.Add(record.TimeText);
                item.SubItems.Add(record.ScreenPoint.X.ToString());
                item.SubItems.Add(record.ScreenPoint.Y.ToString());
                item.SubItems.Add(record.HexText);
                item.SubItems.Add(record.RgbText);
                // The new row goes in at the top, matching the new swatch at image index 0.
                lvHistory.Items.Insert(0, item);

                // 重新编号并更新图标索引
                for (int i = 0; i < lvHistory.Items.Count; i++)
                {
                    // Renumbers from the top down and realigns image indexes: with number 4, rows
                    // read 4, 3, 2, 1 and use images 0 to 3.
                    lvHistory.Items[i].Text = (number - i).ToString();
                    lvHistory.Items[i].ImageIndex = i;
                }
            }
            finally
            {
                lvHistory.EndUpdate();
            }
        }

        /// <summary>创建 16x16 颜色图标。</summary>
        private static Bitmap CreateColorIcon(Color color)
        {
            // A 32-bit ARGB bitmap keeps the cleared background transparent around the swatch.
            Bitmap icon = new Bitmap(16, 16, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics graphics = Graphics.FromImage(icon))
            {
                graphics.Clear(Color.Transparent);
                using (SolidBrush brush = new SolidBrush(color))
                using (Pen pen = new Pen(Color.Gray))
                {
                    // Fills and outlines the same 14x14 square at offset 1, leaving a one-pixel
                    // transparent margin in the 16x16 icon.
                    graphics.FillRectangle(brush, 1, 1, 14, 14);
                    graphics.DrawRectangle(pen, 1, 1, 14, 14);
                }
            }
            return icon;
        }

        /// <summary>选中指定历史记录。</summary>
        private void SelectHistoryRecord(ColorPickRecord record)
        {
            // Raised for the whole search so lvHistory_SelectedIndexChanged ignores selection
            // changes made from code.
            _suppressHistorySelection = true;
            try
            {
                foreach (ListViewItem item in lvHistory.Items)
                {
                    // Matches by reference, so only the same record instance is selected, not an
                    // equal copy.
                    if (item.Tag == record)
                    {
                        item.Selected = true;
                        item.EnsureVisible();
                        // The return still runs the finally block, so the flag is always reset.
                        return;
                    }
                }
            }
            finally
            {
                _suppressHistorySelection = false;
            }
        }

        /// <summary>点击历史记录项时显示对应颜色信息。</summary>
        private void lvHistory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also ignores the event while nothing is selected, which happens as the old selection
            // is cleared.
            if (_suppressHistorySelection || lvHistory.SelectedItems.Count == 0)
            {
                return;
            }

            // The as cast gives null for a row whose Tag is not a record, and that row leaves the
            // display unchanged.
            ColorPickRecord record = lvHistory.SelectedItems[0].Tag as ColorPickRecord;
            if (record != null)
            {
                UpdateColorDisplay(record);
            }
        }

        /// <summary>双击历史记录时弹出详情。</summary>
        private void lvHistory_DoubleClick(object sender, EventArgs e)
        {
            if (lvHistory.SelectedItems.Count == 0)
            {
                return;
            }

            ColorPickRecord record = lvHistory.SelectedItems[0].Tag as ColorPickRecord;
            if (record == null)
            {
                return;
            }

            // Builds the details from the same formatted text properties shown in the boxes, one
            // per line.
            string message = "取色时间：" + record.TimeText + Environment.NewLine
                           + "屏幕坐标：" + record.CoordinateText + Environment.NewLine
                           + "RGB：" + record.RgbText + Environment.NewLine
                           + "HEX：" + record.HexText + Environment.NewLine
                           + "HSL：" + record.HslText;
            MessageBox.Show(message, "取色记录详情", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>复制 RGB 到剪贴板。</summary>
        private void btnCopyRgb_Click(object sender, EventArgs e)
        {
            CopyToClipboard(txtRgb.Text);
        }

        /// <summary>复制 HEX 到剪贴板。</summary>
        private void btnCopyHex_Click(object sender, EventArgs e)
        {
            CopyToClipboard(txtHex.Text);
        }

        /// <summary>复制 HSL 到剪贴板。</summary>
        private void btnCopyHsl_Click(object sender, EventArgs e)
        {
            CopyToClipboard(txtHsl.Text);
        }

        /// <summary>复制坐标到剪贴板。</summary>
        private void btnCopyCoordinate_Click(object sender, EventArgs e)
        {
            CopyToClipboard(txtCoordinate.Text);
        }

        /// <summary>复制文本到剪贴板。</summary>
        private void CopyToClipboard(string text)
        {
            // Skips empty text, such as the cleared boxes before any pick, so no empty value is
            // written to the clipboard.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            Clipboard.SetText(text);
        }
    }
}
