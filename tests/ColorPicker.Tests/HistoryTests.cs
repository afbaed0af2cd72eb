using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace SaaS.OfficialWebSite.ColorPicker.Tests
{
    /// <summary>取色记录的保存、选中与复制。</summary>
    public class HistoryTests : FormTestBase
    {
        /// <summary>保存两条记录后打开新的主窗体。</summary>
        private Form1 ShowForm1WithTwoRecords()
        {
            ColorHistory history = new ColorHistory();
            history.Add(new ColorPickRecord { PickedAt = new DateTime(2026, 1, 2, 3, 4, 5), ScreenPoint = new Point(10, 20), Color = Color.FromArgb(64, 158, 255) });
            history.Add(new ColorPickRecord { PickedAt = new DateTime(2026, 1, 2, 3, 4, 6), ScreenPoint = new Point(30, 40), Color = Color.FromArgb(255, 128, 0) });
            return Show(new Form1());
        }

        [Fact]
        public void RecordsLastAcrossStartsNewestFirstNumberedDown()
        {
            ListView list = Find<ListView>(ShowForm1WithTwoRecords(), "lvHistory");

            Assert.Equal(2, list.Items.Count);
            Assert.Equal(new[] { "2", "2026-01-02 03:04:06", "30", "40", "#FF8000", "rgb(255, 128, 0)" }, ItemTexts(list.Items[0]));
            Assert.Equal(new[] { "1", "2026-01-02 03:04:05", "10", "20", "#409EFF", "rgb(64, 158, 255)" }, ItemTexts(list.Items[1]));
        }

        [Fact]
        public void SelectingRowShowsItsRecord()
        {
            Form1 form = ShowForm1WithTwoRecords();

            Find<ListView>(form, "lvHistory").Items[1].Selected = true;
            Application.DoEvents();

            Assert.Equal("X: 10, Y: 20", Find<TextBox>(form, "txtCoordinate").Text);
            Assert.Equal("rgb(64, 158, 255)", Find<TextBox>(form, "txtRgb").Text);
            Assert.Equal("#409EFF", Find<TextBox>(form, "txtHex").Text);
            Assert.Equal("hsl(210, 100%, 63%)", Find<TextBox>(form, "txtHsl").Text);
            Assert.Equal(Color.FromArgb(64, 158, 255).ToArgb(), Find<Panel>(form, "pnlColorPreview").BackColor.ToArgb());
        }

        [Fact]
        public void CopyPutsFieldOnClipboardAndEmptyFieldKeepsIt()
        {
            Form1 form = ShowForm1WithTwoRecords();
            Clipboard.SetText("kept");

            Find<Button>(form, "btnCopyHex").PerformClick();
            Assert.Equal("kept", Clipboard.GetText());

            Find<ListView>(form, "lvHistory").Items[0].Selected = true;
            Application.DoEvents();
            Find<Button>(form, "btnCopyHex").PerformClick();
            Assert.Equal("#FF8000", Clipboard.GetText());
        }

        [Theory]
        [InlineData(0, 0, 0, "rgb(0, 0, 0)", "#000000", "hsl(0, 0%, 0%)")]
        [InlineData(255, 255, 255, "rgb(255, 255, 255)", "#FFFFFF", "hsl(0, 0%, 100%)")]
        [InlineData(128, 128, 128, "rgb(128, 128, 128)", "#808080", "hsl(0, 0%, 50%)")]
        [InlineData(255, 128, 0, "rgb(255, 128, 0)", "#FF8000", "hsl(30, 100%, 50%)")]
        [InlineData(255, 0, 128, "rgb(255, 0, 128)", "#FF0080", "hsl(330, 100%, 50%)")]
        [InlineData(40, 200, 120, "rgb(40, 200, 120)", "#28C878", "hsl(150, 67%, 47%)")]
        [InlineData(64, 158, 255, "rgb(64, 158, 255)", "#409EFF", "hsl(210, 100%, 63%)")]
        public void ColorTexts(int r, int g, int b, string rgb, string hex, string hsl)
        {
            Color color = Color.FromArgb(r, g, b);

            Assert.Equal(rgb, ColorFormats.ToRgb(color));
            Assert.Equal(hex, ColorFormats.ToCssHex(color));
            Assert.Equal(hsl, ColorFormats.ToHsl(color));
        }

        /// <summary>列表项各列文字。</summary>
        private static string[] ItemTexts(ListViewItem item)
        {
            string[] texts = new string[item.SubItems.Count];
            for (int i = 0; i < texts.Length; i++)
            {
                texts[i] = item.SubItems[i].Text;
            }
            return texts;
        }
    }
}
