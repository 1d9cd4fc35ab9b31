/*
 * Code-behind for the general settings panel, which edits the GenralSettingsVM it creates as its
 * own DataContext. Each handler casts DataContext back to that view model and returns if the cast
 * fails. The auto-import path buttons add folders picked through the view model, marking missing
 * ones red and skipping duplicates. They remove whatever ListBox_SelectionChanged last stored in
 * SelectedPaths, so removal depends on that handler having run. Other handlers forward validate
 * clicks and tab loads, and copy the analytics password between the PasswordBox and the view model
 * by hand.
 */
using System;
using System.Collections.Generic;
using JalvaTro;
using JalvaTro.SettingsHelperClasses;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using JalvaTro.ViewModel;
using System.Windows.Forms;
using System.IO;
using System.Windows.Media;
using System.Xml.Linq;
using JalvaTro.SettingViewModel;
using System.Windows.Controls.Primitives;

namespace JalvaTro.SettingView
{
    public partial class GenralSettings : System.Windows.Controls.UserControl
    {
        public GenralSettings()
        {
            // Set before InitializeComponent so that bindings built while the XAML loads already
            // resolve against this view model.
            this.DataContext = new SettingViewModel.GenralSettingsVM();
            InitializeComponent();
        }

        /// <summary>
        /// Adds the folders returned by SelectFolder to PathList as FilePath entries. Empty strings
        /// are dropped, and a folder missing on disk is still added but coloured red instead of
        /// black. After each accepted add, the selection moves to the last item. With three paths
        /// listed and two new ones accepted, PathListSelectedIndex goes to 3 and then 4.
        /// </summary>
        private void AddAutoImportPath_Click(object sender, RoutedEventArgs e)
        {

            JalvaTro.SettingViewModel.GenralSettingsVM genralSettingsVM = this.DataContext as JalvaTro.SettingViewModel.GenralSettingsVM;
            if (genralSettingsVM != null)
            {
                if (genralSettingsVM.PathList != null)
                {

                    List<string> pathLists = genralSettingsVM.SelectFolder(true);
                    List<FilePath> lstpath = new List<FilePath>();
                    foreach (string strPath in pathLists)
                    {
                        if (string.Empty == strPath || strPath == "")
                            continue;
                        System.Windows.Media.Color color = System.Windows.Media.Colors.Black;
                        DirectoryInfo dirInfo = new DirectoryInfo(strPath);
                        // DirectoryInfo.Exists is false both for a missing folder and for a path
                        // that names a file, so both show red.
                        if (!dirInfo.Exists)
                            color = System.Windows.Media.Colors.Red;

                        FilePath strp = new FilePath(strPath, color);
                        lstpath.Add(strp);
                    }
                    if (lstpath == null)
                        return;

                    if (lstpath.Count <= 0)
                        return;


                    foreach (FilePath strPath in lstpath)
                    {
                        // Each accepted path is added to PathList before the next one is checked,
                        // so a path picked twice in one go is added only once.
                        if (!CheckIfPathAlreadyAvailable(strPath, genralSettingsVM))
                        {

                            genralSettingsVM.PathList.Add(strPath);
                            if (genralSettingsVM.PathList.Count - 1 >= 0)
                                genralSettingsVM.PathListSelectedIndex = genralSettingsVM.PathList.Count - 1;
                        }


                    }
                }
            }

        }

        /// <summary>
        /// Removes every FilePath held in SelectedPaths from PathList, then has the view model
        /// refresh the list. Nothing is removed if the list is empty, nothing is selected, or the
        /// application's event manager is null.
        /// </summary>
        private void RemoveAutoImportPath_Click(object sender, RoutedEventArgs e)
        {
            JalvaTro.SettingViewModel.GenralSettingsVM genralSettingsVM = this.DataContext as JalvaTro.SettingViewModel.GenralSettingsVM;
            if (genralSettingsVM != null)
            {
                if (genralSettingsVM.PathList != null && genralSettingsVM.PathList.Count > 0)
                {

                    // Removal walks this copy rather than SelectedPaths, so the loop does not
                    // depend on SelectedPaths staying the same while PathList changes.
                    List<FilePath> lstpath = new List<FilePath>();

                    if (genralSettingsVM.SelectedPaths == null || genralSettingsVM.SelectedPaths.Count == 0)
                        return;
                    foreach (FilePath strPath in genralSettingsVM.SelectedPaths)
                    {
                        lstpath.Add(strPath);
                    }
                    if (lstpath == null)
                        return;

                    if (JalvaTroApp.GetSettingGUIApp().GetEventManager() != null)
                    {
                        foreach (FilePath strPath in lstpath)
                        {
                            genralSettingsVM.PathList.Remove(strPath);
                        }

                        genralSettingsVM.RefreshPathList();
                    }

                }
            }
        }

        /// <summary>
        /// Copies the list box's current SelectedItems into a fresh list and stores it in
        /// SelectedPaths, which RemoveAutoImportPath_Click reads later. The loop's cast expects
        /// every selected item to be a FilePath. A null SelectedPaths is never replaced, so the
        /// selection is then not stored.
        /// </summary>
        private void ListBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            JalvaTro.SettingViewModel.GenralSettingsVM genralSettingsVM = this.DataContext as JalvaTro.SettingViewModel.GenralSettingsVM;
            if (genralSettingsVM == null)
                return;
            System.Windows.Controls.ListBox box = sender as System.Windows.Controls.ListBox;
            if (box == null)
                return;
            List<FilePath> lstPath = new List<FilePath>();
            foreach (FilePath path in box.SelectedItems)
            {
                lstPath.Add(path);
            }
            if (genralSettingsVM.SelectedPaths == null)
                return;
            genralSettingsVM.SelectedPaths = lstPath;

        }

        /// <summary>
        /// Compares PathString with ordinal, case-sensitive string equality, so C:\Data and c:\Data
        /// count as different paths and both can be added.
        /// </summary>
        private bool CheckIfPathAlreadyAvailable(FilePath strPath, JalvaTro.SettingViewModel.GenralSettingsVM genralSettingsVM)
        {

            foreach (FilePath path in genralSettingsVM.PathList)
            {
                if (path.PathString == strPath.PathString)
                    return true;
            }

            return false;
        }

        private void OnDatabaseValidateClick(object sender, RoutedEventArgs e)
        {
            JalvaTro.SettingViewModel.GenralSettingsVM genralSettingsVM = this.DataContext as JalvaTro.SettingViewModel.GenralSettingsVM;
            if (genralSettingsVM == null)
                return;
            genralSettingsVM.ValidateDatabaseConnection();
        }

        private void OnAnalyticsDatabaseValidateClick(object sender, RoutedEventArgs e)
        {
            JalvaTro.SettingViewModel.GenralSettingsVM genralSettingsVM = this.DataContext as JalvaTro.SettingViewModel.GenralSettingsVM;
            if (genralSettingsVM == null)
                return;
            genralSettingsVM.ValidateAnalyticsDatabaseConnection();
        }

        /// <summary>
        /// WPF can raise Loaded again each time the tab is shown after being unloaded, so these
        /// selections and the visibility are recomputed on every visit.
        /// </summary>
        private void TabItem_Loaded(object sender, RoutedEventArgs e)
        {
            JalvaTro.SettingViewModel.GenralSettingsVM genralSettingsVM = this.DataContext as JalvaTro.SettingViewModel.GenralSettingsVM;
            if (genralSettingsVM == null)
                return;
            genralSettingsVM.RefreshManualCheckSelection();
            genralSettingsVM.RefreshNXCheckmateSelection();
            genralSettingsVM.RefreshInputTabSelection();
            genralSettingsVM.RefreshCompIdentificationVisibility();
            genralSettingsVM.RefreshDFXServerTabSelection();
        }

        /// <summary>
        /// PasswordBox.Password is not a dependency property and cannot be bound, so the stored
        /// value is pushed into the box by hand when it loads.
        /// </summary>
        private void AnalyticsPasswordTxtBox_Loaded(object sender, RoutedEventArgs e)
        {
            SettingViewModel.GenralSettingsVM genralSettingsVM = this.DataContext as SettingViewModel.GenralSettingsVM;
            if (genralSettingsVM == null)
                return;
            AnalyticsPasswordTxtBox.Password = genralSettingsVM.Password;
        }

        /// <summary>
        /// Copies each edit back to the view model. Setting the password in the Loaded handler also
        /// fires this, writing the same value back.
        /// </summary>
        private void AnalyticsPasswordTxtBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            SettingViewModel.GenralSettingsVM genralSettingsVM = this.DataContext as SettingViewModel.GenralSettingsVM;
            if (genralSettingsVM == null)
                return;
            genralSettingsVM.Password = AnalyticsPasswordTxtBox.Password;
        }
    }

}
