/*
 * Hosts the tubing settings page and assigns a new TubingSettingsVM as DataContext before
 * InitializeComponent, so its XAML bindings resolve.
 */
using JalvaTro.SettingViewModel;
using System.Windows;
using System.Windows.Controls;

namespace JalvaTro.SettingView
{
    /// <summary>
    /// Interaction logic for TubingSettings.xaml
    /// </summary>
    public partial class TubingSettingsView : UserControl
    {
        #region Ctor
        public TubingSettingsView()
        {
            this.DataContext = new TubingSettingsVM();
            InitializeComponent();
        }
        #endregion
    }
}
