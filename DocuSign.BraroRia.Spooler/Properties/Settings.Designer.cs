namespace DocuSign.BraroRia.Spooler.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Docusign, Inc")]
        public string PrintDriver_LicenseCompany {
            get {
                return ((string)(this["PrintDriver_LicenseCompany"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YOUR_PRINT_DRIVER_LICENSE_CODE")]
        public string PrintDriver_LicenseCode {
            get {
                return ((string)(this["PrintDriver_LicenseCode"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DocuSign Professional")]
        public string PrintDriver_PrinterName {
            get {
                return ((string)(this["PrintDriver_PrinterName"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23069331")]
        public int PrintDriver_FileNameOptions {
            get {
                return ((int)(this["PrintDriver_FileNameOptions"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("These are the Current PrintOptions (that roll up to 23069331): NoPrompt + UseFileN" +
            "ame + EmbedFonts + MultilingualSupport + FullEmbed + EmbedStandardFonts + EmbedLi" +
            "censedFonts + EmbedSimulatedFonts")]
        public string Comment_PrintDriver_PrintOptions {
            get {
                return ((string)(this["Comment_PrintDriver_PrintOptions"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://docusign.example/support/")]
        public string AboutDialog_TechSupportURL {
            get {
                return ((string)(this["AboutDialog_TechSupportURL"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DocuSign Professional")]
        public string About_FormCaption {
            get {
                return ((string)(this["About_FormCaption"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DocuSign Professional")]
        public string About_ProductName {
            get {
                return ((string)(this["About_ProductName"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("WindowsForms10.Window.8.app.0.33c0d9d")]
        public string App_ClassName {
            get {
                return ((string)(this["App_ClassName"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DocuSign Professional")]
        public string App_WindowName {
            get {
                return ((string)(this["App_WindowName"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DocuSignProfessional.exe")]
        public string AppExe_Path {
            get {
                return ((string)(this["AppExe_Path"]));
            }
        }
        
        public Settings() {
        }
    }
}
