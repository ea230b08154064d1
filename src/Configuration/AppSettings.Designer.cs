using System.CodeDom.Compiler;
using System.Configuration;
using System.Runtime.CompilerServices;

namespace Configuration
{
  [CompilerGenerated]
  [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
  internal sealed class AppSettings : ApplicationSettingsBase
  {
    private static AppSettings defaultInstance = (AppSettings) SettingsBase.Synchronized(new AppSettings());

    public static AppSettings Default
    {
      get
      {
        return AppSettings.defaultInstance;
      }
    }
  }
}
