/*
 * Shows license status in a window whose XAML bindings read from the view model passed to its
 * constructor.
 */
using GUI.ViewModels;
using System.Windows;

namespace GUI.View
{
    public partial class LicenseStatusWindow : Window
    {
        public LicenseStatusWindow(LicenseStatusWindowVM iLicStatusVM)
        {
            // Assigned before InitializeComponent, so the view model is already in place when the
            // XAML is loaded.
            this.DataContext = iLicStatusVM;
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
