/*
 * Hosts the configuration settings panel. The constructor gives it a new ConfigueSettingsVM as its
 * DataContext before the XAML loads. The upgrade button calls that view model's Upgrade, or does
 * nothing if the DataContext is another type.
 */
using JalvaTro.Properties;
using JalvaTro.SettingsHelperClasses;
using JalvaTro.SettingViewModel;
using System.Windows;
using System.Windows.Controls;

namespace JalvaTro.SettingView
{
    public partial class ConfigueSettingsView : UserControl
    {
        public ConfigueSettingsView()
        {
            this.DataContext = new ConfigueSettingsVM();
            InitializeComponent();
        }
        private void OnUpgradeClickHandler(object sender, RoutedEventArgs e)
        {
            ConfigueSettingsVM configueVM = this.DataContext as ConfigueSettingsVM;
            if (configueVM == null)
                return;
            configueVM.Upgrade();
        }
    }
}
