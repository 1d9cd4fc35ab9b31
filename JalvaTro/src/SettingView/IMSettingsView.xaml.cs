/*
 * Hosts the IM settings panel and gives it a new IMSettingsVM as DataContext before the XAML
 * loads.
 */
using JalvaTro.SettingViewModel;
using System.Windows;
using System.Windows.Controls;

namespace JalvaTro.SettingView
{
    public partial class IMSettingsView : UserControl
    {
        public IMSettingsView()
        {
            this.DataContext = new IMSettingsVM();
            InitializeComponent();
        }
    }
}
