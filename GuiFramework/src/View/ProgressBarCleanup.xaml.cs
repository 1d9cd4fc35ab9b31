using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using GuiFramework;

namespace GUI.View
{
	/// <summary>
	/// Interaction logic for ProgressBarCleanup.xaml
	/// </summary>
    public partial class ProgressBarCleanup : Window
    {
        BaseMainWindow ParentWindow = null;
        private Action EmptyDelegate = delegate() { };

        //NOTE1: a custom window will not inherit from WindowWithSysCommands and therefore needs code to set parentwindow and such in the XAML code
        public ProgressBarCleanup(Window parentWnd, string message)
        {
            // Null when parentWnd is not a BaseMainWindow.
            ParentWindow = parentWnd as BaseMainWindow;
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            InitializeComponent();
            txtProgressBarCleanup.Text = message;
            this.Loaded += OnProgressBarCleanupLoaded;
        }

        //NOTE1: a custom window will not inherit from WindowWithSysCommands and therefore needs code to set parentwindow and such in the XAML code
        void OnProgressBarCleanupLoaded(object sender, RoutedEventArgs e)
        {
            ViewUtilities.SetCadAppAsOwner(this, ParentWindow);
        }


        /// <summary>
        /// Blocks until the dispatcher has run everything queued at Render priority or higher. This
        /// lets the message and progress bar repaint while the caller holds the UI thread.
        /// </summary>
        public void Refresh()
        {
            this.Dispatcher.Invoke(DispatcherPriority.Render, EmptyDelegate);
        }


    }
}
