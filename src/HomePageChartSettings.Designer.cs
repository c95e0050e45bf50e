namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.Configuration.SettingsProviderAttribute(typeof(global::BrariVan.Application.Framework.WinForms.BrariVanSettingsProvider))]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class HomePageChartSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static HomePageChartSettings defaultInstance = ((HomePageChartSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new HomePageChartSettings())));
        
        public HomePageChartSettings() {
        }
        
        public HomePageChartSettings(global::System.ComponentModel.IComponent owner) : 
                base(owner) {
        }
        
        public HomePageChartSettings(global::System.ComponentModel.IComponent owner, string settingsKey) : 
                base(owner, settingsKey) {
        }
        
        public static HomePageChartSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ActiveView {
            get {
                return ((string)(this["ActiveView"]));
            }
            set {
                this["ActiveView"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowLegend {
            get {
                return ((bool)(this["ShowLegend"]));
            }
            set {
                this["ShowLegend"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowXLabel {
            get {
                return ((bool)(this["ShowXLabel"]));
            }
            set {
                this["ShowXLabel"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowYLabel {
            get {
                return ((bool)(this["ShowYLabel"]));
            }
            set {
                this["ShowYLabel"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowTitle {
            get {
                return ((bool)(this["ShowTitle"]));
            }
            set {
                this["ShowTitle"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Rotated {
            get {
                return ((bool)(this["Rotated"]));
            }
            set {
                this["Rotated"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ActiveQuery {
            get {
                return ((string)(this["ActiveQuery"]));
            }
            set {
                this["ActiveQuery"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ActiveTable {
            get {
                return ((string)(this["ActiveTable"]));
            }
            set {
                this["ActiveTable"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ActiveTimeDimension {
            get {
                return ((string)(this["ActiveTimeDimension"]));
            }
            set {
                this["ActiveTimeDimension"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ActiveTimeSlice {
            get {
                return ((string)(this["ActiveTimeSlice"]));
            }
            set {
                this["ActiveTimeSlice"] = value;
            }
        }
    }
}
