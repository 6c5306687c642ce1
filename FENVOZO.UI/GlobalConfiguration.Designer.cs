namespace FENVOZO.UI {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed partial class GlobalConfiguration : global::System.Configuration.ApplicationSettingsBase {
        
        private static GlobalConfiguration defaultInstance = ((GlobalConfiguration)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new GlobalConfiguration())));
        
        public static GlobalConfiguration Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int MAXIMUM_PROGRAM {
            get {
                return ((int)(this["MAXIMUM_PROGRAM"]));
            }
            set {
                this["MAXIMUM_PROGRAM"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int MAXIMUM_CYCLE {
            get {
                return ((int)(this["MAXIMUM_CYCLE"]));
            }
            set {
                this["MAXIMUM_CYCLE"] = value;
            }
        }
    }
}
