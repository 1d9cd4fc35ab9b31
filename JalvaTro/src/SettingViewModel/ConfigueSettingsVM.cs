/*
 * A WPF view model for a settings page that shows the global settings directory from the
 * DFX_GLOBAL_SETTINGS_DIR environment variable and lets the user choose a file to upgrade from.
 * The directory is read in the constructor and read again on every OnUpdate call. Setting the
 * chosen path also notifies EnableUpgrade, so a bound control re-checks whether that file exists.
 * Upgrade sends the path to the app in an UPGRADE_SETTINGS hint callback.
 */
using System;
using System.Windows;
using System.ComponentModel; //for triggering the notification
using System.IO;

using JalvaTro.SettingsHelperClasses;

namespace JalvaTro.SettingViewModel
{   
    class ConfigueSettingsVM : SettingsBaseVM, INotifyPropertyChanged
    {
        private string dfxGlobalSettingsDirectory;
        private string m_strGlobalSettingPath;
        public event PropertyChangedEventHandler PropertyChanged;
        bool isAdminMode;
        public ConfigueSettingsVM()
        {
            // Admin mode is read only here, and isAdminModeVis never raises a change notification.
            isAdminMode = JalvaTroApp.GetSettingGUIApp().IsAdminMode();

            string strGlobalDir = System.Environment.GetEnvironmentVariable("DFX_GLOBAL_SETTINGS_DIR");
            // An unset variable returns null, which is stored as an empty string so bindings show
            // a blank field.
            if(strGlobalDir != null)
                this.DfxGlobalSettingsDirectory = strGlobalDir;
            else
                this.DfxGlobalSettingsDirectory = "";
        }

        public override bool OnUpdate(IHint hint, params object[] hintData)
        {
            // Re-reads the variable so a change made after construction appears; hint and hintData
            // are ignored.
            string strGlobalDir = System.Environment.GetEnvironmentVariable("DFX_GLOBAL_SETTINGS_DIR");
            if (strGlobalDir != null)
                this.DfxGlobalSettingsDirectory = strGlobalDir;
            else
                this.DfxGlobalSettingsDirectory = "";
            return true;
        }

        #region Views
        public string DfxGlobalSettingsDirectory
        {
            get
            {
                return dfxGlobalSettingsDirectory;
            }
            set
            {
                dfxGlobalSettingsDirectory = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("DfxGlobalSettingsDirectory"));

                }
            }
        }

        public string NewGlobalSettingPath
        {
            get
            {
                return m_strGlobalSettingPath;
            }

            set
            {
                m_strGlobalSettingPath = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("NewGlobalSettingPath"));
                    // EnableUpgrade has no setter, so this extra notification is the only way
                    // bindings learn its value may have changed.
                    PropertyChanged(this, new PropertyChangedEventArgs("EnableUpgrade"));
                }
            }
        }

        public bool EnableUpgrade
        {           
            get
            {
                // IsNullOrWhiteSpace also covers null and empty, so "  " returns false without
                // touching the file system.
                if (string.IsNullOrEmpty(m_strGlobalSettingPath) || string.IsNullOrWhiteSpace(m_strGlobalSettingPath))
                    return false;
                return File.Exists(m_strGlobalSettingPath);
            }
        }

        public Visibility isAdminModeVis
        {
            get
            {
                if (isAdminMode)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }
        #endregion

        #region Command

        public void Upgrade()
        {
            if (JalvaTroApp.GetSettingGUIApp() == null)
                return;
            // The path is passed as is, without the File.Exists check that EnableUpgrade does.
            JalvaTroApp.GetSettingGUIApp().InvokeCallBack(new Hint(HintType.UPGRADE_SETTINGS), m_strGlobalSettingPath);
        }
        #endregion
    }
}
