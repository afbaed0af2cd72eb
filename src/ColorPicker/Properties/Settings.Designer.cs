using System.CodeDom.Compiler;
using System.Configuration;
using System.Resources;
using SaaS.OfficialWebSite.ColorPicker.Properties;

namespace SaaS.OfficialWebSite.ColorPicker.Properties {
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed partial class Settings : ApplicationSettingsBase {
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        static Settings defaultInstance = ((Settings)(SettingsBase.Synchronized(new Settings())));

        public Settings() {
        }
    }
}
