/*
 * Settings user control whose constructor gives each instance its own new CablingSettingsVM as
 * data context.
 */
using System.Windows;
using System.Windows.Controls;
using JalvaTro.SettingViewModel;

namespace JalvaTro.SettingView
{
    /// <summary>
    /// CablingSettings.xaml の相互作用ロジック
    /// </summary>
    public partial class CablingSettingsView : UserControl
    {
        public CablingSettingsView()
        {
            // Assigned before InitializeComponent, so markup bindings find the view model as soon
            // as they load.
            this.DataContext = new CablingSettingsVM();
            InitializeComponent();
        }
    }
}
