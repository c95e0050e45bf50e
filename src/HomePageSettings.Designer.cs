namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
    [global::System.Configuration.SettingsProviderAttribute(typeof(global::BrariVan.Application.Framework.WinForms.BrariVanSettingsProvider))]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class HomePageSettings : global::System.Configuration.ApplicationSettingsBase
    {

        private static HomePageSettings defaultInstance = ((HomePageSettings)(global::System.Configuration.SettingsBase.Synchronized(new HomePageSettings())));

        public static HomePageSettings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        public HomePageSettings()
        {
        }

        public HomePageSettings(global::System.ComponentModel.IComponent owner)
            :
                base(owner)
        {
        }

        public HomePageSettings(global::System.ComponentModel.IComponent owner, string settingsKey)
            :
                base(owner, settingsKey)
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowDiscoveredAssetsNew
        {
            get
            {
                return ((bool)(this["ShowDiscoveredAssetsNew"]));
            }
            set
            {
                this["ShowDiscoveredAssetsNew"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowDiscoveredAssetsMissing
        {
            get
            {
                return ((bool)(this["ShowDiscoveredAssetsMissing"]));
            }
            set
            {
                this["ShowDiscoveredAssetsMissing"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int DiscoveredAssetsMissingInterval
        {
            get
            {
                return ((int)(this["DiscoveredAssetsMissingInterval"]));
            }
            set
            {
                this["DiscoveredAssetsMissingInterval"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowBarCodeAssetsNew
        {
            get
            {
                return ((bool)(this["ShowBarCodeAssetsNew"]));
            }
            set
            {
                this["ShowBarCodeAssetsNew"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowBarCodeAssetsMissing
        {
            get
            {
                return ((bool)(this["ShowBarCodeAssetsMissing"]));
            }
            set
            {
                this["ShowBarCodeAssetsMissing"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int BarCodeAssetsMissingInterval
        {
            get
            {
                return ((int)(this["BarCodeAssetsMissingInterval"]));
            }
            set
            {
                this["BarCodeAssetsMissingInterval"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowAuditedAssets
        {
            get
            {
                return ((bool)(this["ShowAuditedAssets"]));
            }
            set
            {
                this["ShowAuditedAssets"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowAssetsAuditedFirstTime
        {
            get
            {
                return ((bool)(this["ShowAssetsAuditedFirstTime"]));
            }
            set
            {
                this["ShowAssetsAuditedFirstTime"] = value;
            }
        }
    }
}
