namespace RaldaRa.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.5.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point PartDetailModel_Location {
            get {
                return ((global::System.Drawing.Point)(this["PartDetailModel_Location"]));
            }
            set {
                this["PartDetailModel_Location"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size PartDetailModel_Size {
            get {
                return ((global::System.Drawing.Size)(this["PartDetailModel_Size"]));
            }
            set {
                this["PartDetailModel_Size"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point PartOpen_Location {
            get {
                return ((global::System.Drawing.Point)(this["PartOpen_Location"]));
            }
            set {
                this["PartOpen_Location"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size PartOpen_Size {
            get {
                return ((global::System.Drawing.Size)(this["PartOpen_Size"]));
            }
            set {
                this["PartOpen_Size"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState PartOpen_State {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["PartOpen_State"]));
            }
            set {
                this["PartOpen_State"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState PartDetailModel_State {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["PartDetailModel_State"]));
            }
            set {
                this["PartDetailModel_State"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point RecentFileList_Location {
            get {
                return ((global::System.Drawing.Point)(this["RecentFileList_Location"]));
            }
            set {
                this["RecentFileList_Location"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size RecentFileList_Size {
            get {
                return ((global::System.Drawing.Size)(this["RecentFileList_Size"]));
            }
            set {
                this["RecentFileList_Size"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState RecentFileList_State {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["RecentFileList_State"]));
            }
            set {
                this["RecentFileList_State"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point DatabaseSelectV3_Location {
            get {
                return ((global::System.Drawing.Point)(this["DatabaseSelectV3_Location"]));
            }
            set {
                this["DatabaseSelectV3_Location"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size DatabaseSelectV3_Size {
            get {
                return ((global::System.Drawing.Size)(this["DatabaseSelectV3_Size"]));
            }
            set {
                this["DatabaseSelectV3_Size"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState DatabaseSelectV3_State {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["DatabaseSelectV3_State"]));
            }
            set {
                this["DatabaseSelectV3_State"] = value;
            }
        }
    }
}
