using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GUI.ViewModels;
using System.Windows.Controls.Primitives;
using System.Threading;
using GUI.HelperClasses;

//Added references
using GuiFramework.RefDefinitions;

namespace GUI.View
{
    /// <summary>
    /// Interaction logic for ProfilesListWidget.xaml
    /// </summary>
    public partial class ProfilesList : BaseWidgetControl
    {
        #region Constructor
        public ProfilesList(UIntPtr docID, string strTitle, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetCategory wdCategory, WidgetType wdType, BaseWidgetControlVM inViewModel)
            : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            InitializeComponent();
            this.CanFloat = false;
            this.Loaded += new RoutedEventHandler(OnProfileWidgetLoaded);
        }
        #endregion

        #region Event Handler

        /// <summary>
        /// Event handler for the control loded event of the profile widget
        /// </summary>
        private void OnProfileWidgetLoaded(object sender, RoutedEventArgs e)
        {
            // Get the instance of the view model and initialize the list box with profiles
            ProfilesListVM viewModel = this.viewModel as ProfilesListVM;
            if (viewModel == null) return;

            // Get the widgetmanger instance
            var widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
            // Half the main window width less 30 for margin: a 1000-wide window gives 470. The
            // change notice is raised even when no width is set.
            if (widgetMgr != null && widgetMgr.AppMainWindow != null)
                viewModel.MinColumnWidth = (widgetMgr.AppMainWindow.ActualWidth / 2) - 30; // reducing 30 to Margin divideby 2 for ActualWidth as rquired widget instance is ready at the time of loaded event.
            viewModel.NotifyPropertyChanged("MinColumnWidth");
            viewModel.InitializeProfiles();
            // Detaching after the first run means profiles are initialised only once. Removal
            // works with a new delegate because delegates compare by target and method.
            this.Loaded -= new RoutedEventHandler(OnProfileWidgetLoaded);
        }

        /// <summary>
        /// Event handler for profile button
        /// </summary>
        private void OnProfileClick(object sender, RoutedEventArgs e)
        {
            // Get the Button object        
            Button profileBtn = e.Source as Button;

            //Get the ProfilesListVm instance .
            ProfilesListVM viewModel = this.viewModel as ProfilesListVM;
            // The in-progress flag blocks a second analysis from starting while one runs. It is
            // set before the buttons are disabled.
            if (profileBtn != null && !viewModel.IsAnalysisInProgress)
            {
                viewModel.IsAnalysisInProgress = true;
                Action emptyDelegate = delegate() { };
                viewModel.DisableProfileButtons();
                // A work around to display the IsSelected color in the profile by calling the dispatcher thread
                foreach (Button btn in ViewHelper.FindVisualChildren<Button>(this))
                {
                    if (btn.Content is StackPanel)
                    {
                        // Running an empty delegate at Render priority flushes pending rendering
                        // so the selected colour shows before the analysis blocks. Each StackPanel
                        // button adds a 100 ms pause, so 5 buttons delay it by 500 ms.
                        btn.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, emptyDelegate);
                        Thread.Sleep(100);
                    }
                }
                // The button's TabIndex is the value handed to the analysis as the profile to run.
                viewModel.ExecuteProfileAnalysis(profileBtn.TabIndex);
            }
        }

        /// <summary>
        /// Event handler for profile button Mouse Enter event
        /// </summary>
        private void OnProfileBtnMouseEnter(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Event handler for profile button Mouse Leave event
        /// </summary>
        private void OnProfileBtnMouseLeave(object sender, MouseEventArgs e)
        {
        }
        #endregion
    }
}
