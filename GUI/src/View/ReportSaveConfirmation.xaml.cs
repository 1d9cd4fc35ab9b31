using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using GUI.ViewModels;
using GuiFramework;

namespace GUI.View
{
    /// <summary>
    /// Interaction logic for ReportSaveConfirmation.xaml
    /// </summary>
    public partial class ReportSaveConfirmation : Window
    {
        #region Static Member
        /// <summary>
        /// Choice made by the user.
        /// </summary>
        static private string userChoiceResult;
        /// <summary>
        /// Both fields are static, so IsApplyAllSelected reports the most recent dialog of any
        /// instance. ShowMsg resets them on every call.
        /// </summary>
        static private bool applyAll;
        #endregion

        #region Function
        /// <summary>
        /// shows the confirmation dialog is in modal or none modal mode
        /// </summary>
        /// <param name="parentWnd">parent Window handler</param>
        /// <returns>userChoiceResult</returns>
        public string ShowMsg(Window parentWnd)
        {
            // Reset before ShowDialog so that a value from an earlier dialog is not returned.
            userChoiceResult = "";
            applyAll = false;
            ViewUtilities.SetCadAppAsOwner(this, parentWnd as BaseMainWindow);
            ViewUtilities.ApplyThemeToChildWindow(this, parentWnd);
            ShowDialog();
            return userChoiceResult;
        }

        /// <summary>
        /// API to check whether the user selected Apply to all option or not
        /// </summary>
        /// <returns>bool</returns>
        public static bool IsApplyAllSelected()
        {
            return applyAll;
        }

        /// <summary>
        /// ReportSaveConfirmation Constructor
        /// </summary>
        /// <param name="reportSaveConfirmationVM">ReportSaveConfirmationVM ViewModel</param>
        public ReportSaveConfirmation(ReportSaveConfirmationVM reportSaveConfirmationVM)
        {
            this.DataContext = reportSaveConfirmationVM;
            InitializeComponent();           
        }
        #endregion

        #region Events

        #region Private Methods

        /// <summary>
        /// Handling stack panel button version event
        /// </summary>
        /// <param name="sender">object event handler</param>
        /// <param name="e">event argument</param>
        private void OnVersionButtonClick(object sender, RoutedEventArgs e)
        {
            Button senderBtn = sender as Button;
            if (senderBtn != null)
                userChoiceResult = senderBtn.Name;  
         
            // IsChecked is bool?, so this cast needs the check box to hold true or false.
            applyAll = (bool)ApplyAll.IsChecked;
            Close();
        }

        /// <summary>
        /// Handling stack panel button Overwrite event
        /// </summary>
        /// <param name="sender">object event handler</param>
        /// <param name="e">event argument</param>
        private void OnOverwriteButtonClick(object sender, RoutedEventArgs e)
        {
            Button senderBtn = sender as Button;
            if (senderBtn != null)
                userChoiceResult = senderBtn.Name;
           
            applyAll = (bool)ApplyAll.IsChecked;
            Close();
        }

        /// <summary>
        /// Handling Cancel button click event
        /// </summary>        
        /// <param name="sender">object event handler</param>
        /// <param name="e">event argument</param>
        private void OnCancel(object sender, RoutedEventArgs e)
        {
            Close();
            // ShowMsg reads these only after this handler returns, so assigning them after Close
            // still takes effect.
            applyAll = false;
            userChoiceResult = "Cancel";
        }

        /// <summary>
        /// Handling Window closed event
        /// </summary>
        /// <param name="sender">object event handler</param>
        /// <param name="e">event argument</param>
        private void Window_Closed(object sender, System.EventArgs e)
        {
            Close();
            // Closing without a button, for example from the title bar, leaves the result empty,
            // and it becomes "Cancel".
            if (String.IsNullOrEmpty(userChoiceResult))
                userChoiceResult = "Cancel";
        }
        #endregion
        #endregion
    }
}
