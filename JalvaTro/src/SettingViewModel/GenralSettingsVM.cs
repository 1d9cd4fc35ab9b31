using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using JalvaTro.SettingsHelperClasses;

namespace JalvaTro.SettingViewModel
{
    /// <summary>
    /// General settings page: database and analytics connection, DFX server, auto-import folders.
    /// </summary>
    class GenralSettingsVM : SettingsBaseVM, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private int pathListSelectedIndex = -1;
        private bool isLoadingPaths;

        public GenralSettingsVM()
        {
            PathList = new ObservableCollection<FilePath>();
            SelectedPaths = new List<FilePath>();
            LoadPathList();
            PathList.CollectionChanged += (sender, e) => { if (!isLoadingPaths) StorePathList(); };
        }

        private GenralSettings Settings
        {
            get { return JalvaTroApp.GetSettingGUIApp().GetDataModel().GetGenralSetting(); }
        }

        public ObservableCollection<FilePath> PathList { get; private set; }

        public List<FilePath> SelectedPaths { get; set; }

        public int PathListSelectedIndex
        {
            get { return pathListSelectedIndex; }
            set { pathListSelectedIndex = value; NotifyPropertyChanged("PathListSelectedIndex"); }
        }

        public bool EnableAnalytics { get { return Settings.EnableAnalytics; } set { Settings.EnableAnalytics = value; NotifyPropertyChanged("EnableAnalytics"); } }
        public string AnalyticsServerName { get { return Settings.AnalyticsServerName; } set { Settings.AnalyticsServerName = value; NotifyPropertyChanged("AnalyticsServerName"); } }
        public string AnalyticsDatabaseName { get { return Settings.AnalyticsDatabaseName; } set { Settings.AnalyticsDatabaseName = value; NotifyPropertyChanged("AnalyticsDatabaseName"); } }
        public string DisplayAuthentication { get { return Settings.DisplayAuthentication; } set { Settings.DisplayAuthentication = value; NotifyPropertyChanged("DisplayAuthentication"); } }
        public string LoginID { get { return Settings.LoginID; } set { Settings.LoginID = value; NotifyPropertyChanged("LoginID"); } }

        public string Password
        {
            get { return Settings.Password; }
            set { Settings.Password = value; NotifyPropertyChanged("Password"); }
        }

        /// <summary>
        /// Asks for a folder; returns the chosen one, or an empty list when the user cancels.
        /// </summary>
        public List<string> SelectFolder(bool showNewFolderButton)
        {
            List<string> folders = new List<string>();
            using (FolderBrowserDialogEx folderBrowser = new FolderBrowserDialogEx { ShowNewFolderButton = showNewFolderButton, ShowEditBox = true, ShowFullPathInEditBox = true })
            {
                if (folderBrowser.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    folders.Add(folderBrowser.SelectedPath);
            }
            return folders;
        }

        public void RefreshPathList()
        {
            StorePathList();
            NotifyPropertyChanged("PathList");
        }

        public void RefreshManualCheckSelection() { NotifyPropertyChanged(string.Empty); }
        public void RefreshNXCheckmateSelection() { NotifyPropertyChanged(string.Empty); }
        public void RefreshInputTabSelection() { NotifyPropertyChanged(string.Empty); }
        public void RefreshCompIdentificationVisibility() { NotifyPropertyChanged(string.Empty); }
        public void RefreshDFXServerTabSelection() { NotifyPropertyChanged(string.Empty); }

        public void ValidateDatabaseConnection()
        {
            ValidatedatabaseConnectionDelegate validate = JalvaTroApp.GetSettingGUIApp().GetEventManager().ValidateDatabaseConnection;
            ShowValidationResult(validate != null && validate(Settings));
        }

        public void ValidateAnalyticsDatabaseConnection()
        {
            ValidateAnalyticsDatabaseConnectionDelegate validate = JalvaTroApp.GetSettingGUIApp().GetEventManager().ValidateAnalyticsDatabaseConnection;
            ShowValidationResult(validate != null && validate(Settings));
        }

        public override bool OnUpdate(IHint hint, params object[] hintData)
        {
            LoadPathList();
            NotifyPropertyChanged(string.Empty);
            return true;
        }

        private void ShowValidationResult(bool isValid)
        {
            MessageBox.Show(isValid ? Properties.Resources.MsgDatabaseConnectionSuccess : Properties.Resources.MsgDatabaseConnectionFail, "DFMPro", MessageBoxButton.OK);
        }

        /// <summary>Shows the data model's auto-import folders, a missing folder in red.</summary>
        private void LoadPathList()
        {
            isLoadingPaths = true;
            PathList.Clear();
            foreach (string path in Settings.AutoImportPaths)
                PathList.Add(new FilePath(path, Directory.Exists(path) ? Colors.Black : Colors.Red));
            isLoadingPaths = false;
        }

        private void StorePathList()
        {
            Settings.AutoImportPaths = PathList.Select(path => path.PathString).ToList();
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
