/*
 * Keeps per-user connection settings as string values in .NET application settings: two credential
 * sets (Lormevik and proxy), a proxy flag, an authentication mode, a token service URL and a
 * default-credentials flag. Every property reads and writes the base class indexer under a key
 * equal to its own name, so renaming a property changes the stored key. All callers share one
 * instance, reached through Default. Changes stay in memory until Save on the base class is
 * called.
 */
namespace Lormevik.DocGen.Office {
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed class SecuritySettings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Created once, when the type is first used. Synchronized wraps the new instance so that
        /// calls from several threads go through one synchronized object rather than separate
        /// copies.
        /// </summary>
        private static SecuritySettings defaultInstance = ((SecuritySettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new SecuritySettings())));
        
        public static SecuritySettings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// User scope makes this value writable and stored per user. Application-scoped values, in
        /// contrast, are read-only at run time.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LormevikAuthUser {
            get {
                // The indexer returns object and is keyed by string. The key must match the
                // property name exactly, because the base class finds each setting by the name of
                // its attributed property.
                return ((string)(this["LormevikAuthUser"]));
            }
            set {
                // Assigning only updates the in-memory value and raises the base class change
                // events. Nothing is written to storage until Save runs.
                this["LormevikAuthUser"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LormevikAuthPass {
            get {
                return ((string)(this["LormevikAuthPass"]));
            }
            set {
                this["LormevikAuthPass"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LormevikAuthDomain {
            get {
                return ((string)(this["LormevikAuthDomain"]));
            }
            set {
                this["LormevikAuthDomain"] = value;
            }
        }
        
        /// <summary>
        /// The proxy user, password and domain follow the same pattern as the Lormevik set. How the
        /// three are combined is left to callers of this class.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProxyAuthUser {
            get {
                return ((string)(this["ProxyAuthUser"]));
            }
            set {
                this["ProxyAuthUser"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProxyAuthPass {
            get {
                return ((string)(this["ProxyAuthPass"]));
            }
            set {
                this["ProxyAuthPass"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProxyAuthDomain {
            get {
                return ((string)(this["ProxyAuthDomain"]));
            }
            set {
                this["ProxyAuthDomain"] = value;
            }
        }
        
        /// <summary>
        /// This flag is stored as a string, not a bool, so callers must parse it themselves. The
        /// accepted texts are not defined here.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UseProxySettings {
            get {
                return ((string)(this["UseProxySettings"]));
            }
            set {
                this["UseProxySettings"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LormevikAuthentication {
            get {
                return ((string)(this["LormevikAuthentication"]));
            }
            set {
                this["LormevikAuthentication"] = value;
            }
        }
        
        /// <summary>
        /// Held as plain text like the other values. The URL format is not checked when it is
        /// assigned.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SecureTokenServiceUrl {
            get {
                return ((string)(this["SecureTokenServiceUrl"]));
            }
            set {
                this["SecureTokenServiceUrl"] = value;
            }
        }
        
        /// <summary>
        /// Another string flag; as with UseProxySettings, any parsing happens in the code that
        /// reads it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UseDefaultCredentials {
            get {
                return ((string)(this["UseDefaultCredentials"]));
            }
            set {
                this["UseDefaultCredentials"] = value;
            }
        }
    }
}
