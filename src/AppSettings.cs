namespace AboutBox
{
    using System.CodeDom.Compiler;
    using System.Configuration;
    using System.Runtime.CompilerServices;

    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed class AppSettings : ApplicationSettingsBase
    {
        private static AppSettings defaultInstance = ((AppSettings) SettingsBase.Synchronized(new AppSettings()));

        [SpecialName]
        public static AppSettings Instance()
        {
            return defaultInstance;
        }
    }
}
