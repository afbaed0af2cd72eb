using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace SaaS.OfficialWebSite.ColorPicker.Tests
{
    /// <summary>窗体测试基类：每个测试使用新的本地应用数据目录（Mono 下为 XDG_DATA_HOME）。</summary>
    public abstract class FormTestBase : IDisposable
    {
        /// <summary>本测试的数据目录。</summary>
        private readonly string _dataFolder = Path.Combine(Path.GetTempPath(), "ColorPickerTests-" + Guid.NewGuid().ToString("N"));
        /// <summary>本测试显示的窗体。</summary>
        private readonly List<Form> _forms = new List<Form>();

        /// <summary>指向新的数据目录。</summary>
        protected FormTestBase()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _dataFolder);
        }

        /// <summary>显示窗体并处理其消息。</summary>
        protected T Show<T>(T form) where T : Form
        {
            _forms.Add(form);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>按名称查找子控件。</summary>
        protected static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>释放窗体并删除数据目录。</summary>
        public void Dispose()
        {
            foreach (Form form in _forms)
            {
                form.Dispose();
            }

            if (Directory.Exists(_dataFolder))
            {
                Directory.Delete(_dataFolder, true);
            }
        }
    }
}
