using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SaaS.OfficialWebSite.ColorPicker.Tests
{
    /// <summary>主窗体启动与托盘。</summary>
    public class MainWindowTests : FormTestBase
    {
        [Fact]
        public void StartsWithTitleEmptyFieldsAndWhitePreview()
        {
            Form1 form = Show(new Form1());

            Assert.Equal("屏幕取色器", form.Text);
            foreach (string name in new[] { "txtCoordinate", "txtRgb", "txtHex", "txtHsl" })
            {
                Assert.Equal(string.Empty, Find<TextBox>(form, name).Text);
            }
            Assert.Equal(Color.White.ToArgb(), Find<Panel>(form, "pnlColorPreview").BackColor.ToArgb());
        }

        [Fact]
        public void UserCloseHidesToTrayAndShowMenuBringsItBackButShutdownCloses()
        {
            Form1 form = Show(new Form1());

            form.Close();
            Application.DoEvents();
            Assert.False(form.IsDisposed);
            Assert.False(form.Visible);

            ToolStripMenuItem menuShow = (ToolStripMenuItem)typeof(Form1).GetField("menuShow", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            menuShow.PerformClick();
            Application.DoEvents();
            Assert.True(form.Visible);

            // 注销或关机时不拦截关闭
            FormClosingEventArgs shutdown = new FormClosingEventArgs(CloseReason.WindowsShutDown, false);
            typeof(Form).GetMethod("OnFormClosing", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { shutdown });
            Assert.False(shutdown.Cancel);
            Assert.True(form.Visible);
        }
    }
}
