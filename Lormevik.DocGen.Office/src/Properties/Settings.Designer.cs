namespace Lormevik.DocGen.Office.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://host-a.example/_layouts/15/LormevikDocumentGeneration/SharePointAdmin.asmx")]
        public string Lormevik_DocGen_Office2013_WSSharePointAdmin_SharePointAdmin {
            get {
                return ((string)(this["Lormevik_DocGen_Office2013_WSSharePointAdmin_SharePointAdmin"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://host-a.example/_vti_bin/Authentication.asmx")]
        public string Lormevik_DocGen_Office2013_WSAuthentication_Authentication {
            get {
                return ((string)(this["Lormevik_DocGen_Office2013_WSAuthentication_Authentication"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://host-b.example:4369/_layouts/15/LormevikDocumentGeneration2013/Templates.asmx")]
        public string Lormevik_DocGen_Office2013_WSTemplates_Templates {
            get {
                return ((string)(this["Lormevik_DocGen_Office2013_WSTemplates_Templates"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://host-c.example:27423/_layouts/15BreezeService.asmx")]
        public string Lormevik_DocGen_Office2013_WSBreeze_BreezeService {
            get {
                return ((string)(this["Lormevik_DocGen_Office2013_WSBreeze_BreezeService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://host-b.example:4369/_layouts/15/LormevikDocumentGeneration2013/Engine.asmx")]
        public string Lormevik_DocGen_Office2013_WSEngine_Engine {
            get {
                return ((string)(this["Lormevik_DocGen_Office2013_WSEngine_Engine"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://portal.example/_layouts/15/LormevikDocumentGeneration2013/DataSources.asmx")]
        public string Lormevik_DocGen_Office2013_WSDataSources_DataSources {
            get {
                return ((string)(this["Lormevik_DocGen_Office2013_WSDataSources_DataSources"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://host-b.example:4369/_layouts/15/LormevikDocumentGeneration2013/SharePoint.asmx")]
        public string Lormevik_DocGen_Office2013_WSSharePoint_SharePoint {
            get {
                return ((string)(this["Lormevik_DocGen_Office2013_WSSharePoint_SharePoint"]));
            }
        }
    }
}
