/*
 * Hosts a settings page whose XAML binds to a new SMSettingsVM, assigned as DataContext before
 * InitializeComponent runs.
 */
using JalvaTro.SettingViewModel;
using System.Windows;
using System.Windows.Controls;

namespace JalvaTro.SettingView
{
    /// <summary>
    /// Interaction logic for SMSettings.xaml
    /// </summary>
    public partial class SMSettingsView : UserControl
    {
        #region Ctor
        public SMSettingsView()
        {
            this.DataContext = new SMSettingsVM();
            InitializeComponent();
        }
        #endregion
    }
}
