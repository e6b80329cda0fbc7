using System.Diagnostics;
using System.Configuration;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;

namespace obsaNex.Properties
{
    [CompilerGenerated]
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.13.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return defaultInstance;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("True")]
        public bool IsValid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ((bool)(this["IsValid"]));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this["IsValid"] = value;
            }
        }
    }
}
