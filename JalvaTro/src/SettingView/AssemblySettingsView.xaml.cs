/*
 * Code-behind for the assembly settings view: it builds its own view model, asks it to refresh the
 * preselection and component identifier when a tab loads, and prepares the custom text box when
 * the custom option is chosen.
 */
using System.Windows;
using JalvaTro.SettingViewModel;
using System.Windows.Controls;

namespace JalvaTro.SettingView
{
    /// <summary>
    /// Interaction logic for AssemblySettings.xaml
    /// </summary>
    public partial class AssemblySettingsView
    {
        public AssemblySettingsView()
        {
            // The view model is assigned before the markup loads, so bindings find it from the
            // start.
            DataContext = new AssemblySettingsVM();
            InitializeComponent();
        }

        private void TabItem_Loaded(object sender, RoutedEventArgs e)
        {
            var dataContext = DataContext as AssemblySettingsVM;
            // Does nothing if the DataContext has been replaced by another type.
            if (dataContext == null) return;
            dataContext.RefreshAssemblyPreSelection();
            dataContext.RefreshAssemblyComponentIdentifier();
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //Show the custom text box if user have selected the Custom option
            if (CustomText != null && e.AddedItems != null && e.AddedItems.Count > 0 && e.AddedItems[0].ToString() == Properties.Resources.AssemblyPartIdentifierCustom)
            {

                // Existing custom text is kept; only an empty box gets the placeholder, which is
                // selected so typing replaces it.
                if (string.IsNullOrEmpty(CustomText.Text))
                {
                    CustomText.Text = Properties.Resources.AssemblyPartIdentifierCustomEntryText;
                    CustomText.SelectAll();
                }

                CustomText.Focus();
            }
        }

        private void ComboBox_HardwareSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
    }
}
