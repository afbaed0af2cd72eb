using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace SaaS.OfficialWebSite.ColorPicker.Tests
{
    /// <summary>屏幕取色：xdotool 操作真实的鼠标和键盘。</summary>
    public class PickTests : FormTestBase
    {
        /// <summary>主窗体点击“屏幕取色”，xdotool 在取色层出现后执行 actions。</summary>
        private Form1 PickWith(string actions)
        {
            Form1 form = Show(new Form1());
            Show(new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(1100, 50, 150, 150), BackColor = Color.FromArgb(12, 200, 90) });
            using (Process.Start("xdotool", "sleep 2 " + actions))
            {
                Find<Button>(form, "btnPickColor").PerformClick();
            }
            return form;
        }

        [Fact]
        public void ClickPicksColorUnderCursorIntoFieldsAndHistory()
        {
            Form1 form = PickWith("mousemove 1175 125 mousedown 1 sleep 0.3 mouseup 1");

            Assert.Equal("#0CC85A", Find<TextBox>(form, "txtHex").Text);
            Assert.Equal("X: 1175, Y: 125", Find<TextBox>(form, "txtCoordinate").Text);
            ListView list = Find<ListView>(form, "lvHistory");
            Assert.Single(list.Items);
            Assert.Equal("#0CC85A", list.Items[0].SubItems[4].Text);
            Assert.True(form.Visible);
        }

        [Fact]
        public void EscapeCancelsWithoutRecord()
        {
            Form1 form = PickWith("mousemove 1175 125 keydown Escape sleep 0.3 keyup Escape");

            Assert.Equal(string.Empty, Find<TextBox>(form, "txtHex").Text);
            Assert.Empty(Find<ListView>(form, "lvHistory").Items);
            Assert.True(form.Visible);
        }
    }
}
