/*
 * Hosts the rule manager settings and gives its XAML a new RuleManagerVM as DataContext before
 * InitializeComponent, so bindings resolve against it.
 */
using JalvaTro.SettingViewModel;
using System.Windows;
using System.Windows.Controls;

namespace JalvaTro.SettingView
{
    /// <summary>
    /// Interaction logic for RuleManagerSettings.xaml
    /// </summary>
    public partial class RuleManagerSettingsView : UserControl
    {
        #region Ctor
        public RuleManagerSettingsView()
        {
            this.DataContext = new RuleManagerVM();
            InitializeComponent();
        }
        #endregion
    }
}
