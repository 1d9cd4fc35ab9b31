/*
 * Code-behind for a rule options window owned by one document's CAD main window. On load it sets
 * that ownership, and on closing it removes itself from the main window's child-window tracking.
 * Its help button sends SelectedRule to the WidgetManager and hides the window; without a
 * SelectedRule the click only hides it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using GUI.ViewModels;
using GuiFramework;
using System.Windows.Interop;
using GUI.Interface;

namespace GUI.View
{
    /// <summary>
    /// Interaction logic for RuleOptionsWindow.xaml
    /// </summary>
    public partial class RuleOptionsWindow : Window
    {
        #region Members
        /// <summary>
        /// Document identifier used to find the WidgetManager and the document manager in each
        /// handler.
        /// </summary>
        private nuint DocID;
        #endregion

        #region Properties
        /// <summary>
        /// Rule whose options are shown; it is assigned from outside and read only by the help
        /// handler.
        /// </summary>
        public Rule SelectedRule
        {
            get;
            set;
        }
        #endregion
        #region Constructor


        /// <summary>
        /// Default constructor.
        /// </summary>
        public RuleOptionsWindow(nuint docID)
        {
            // Store docId
            DocID = docID;

            InitializeComponent();

            this.Loaded += new RoutedEventHandler(OnRuleOptionsWindowLoaded);

        }


        #endregion

        #region Events

        /// <summary>
        /// To handle the event raised on when the Rule Options window has loaded.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event Argumnet.</param>
        private void OnRuleOptionsWindowLoaded(object sender, RoutedEventArgs e)
        {
            // Ownership is set on Loaded; when no WidgetManager is found, the window stays
            // unowned.
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr != null)
                ViewUtilities.SetCadAppAsOwner(this, widgetMgr.AppMainWindow);
        }

        /// <summary>
        /// To handle the event raised on closing the Rule Options window.
        /// </summary>
        /// <param name="e">Event argument.</param>
        protected override void OnClosing(CancelEventArgs e)
        {

            // Unregisters the window and its native handle from the main window's child
            // collections before the base class raises the Closing event.
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr != null && widgetMgr.AppMainWindow != null)
            {
                widgetMgr.AppMainWindow.ChildWindowsCollection.Remove(this);
                WindowInteropHelper windowInterop = new WindowInteropHelper(this);
                widgetMgr.AppMainWindow.ChildWindowHandles.Remove(windowInterop.Handle);
            }
            base.OnClosing(e);
        }

        private void OnRuleHelpClick(object sender, RoutedEventArgs e)
        {
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            DocumentDataManager docmgr = GUIApp.GetGuiAppInstance().GetDocument(DocID);
            // Help is forwarded only when both a WidgetManager and a selected rule exist.
            // IsInstanceHelpInvoked is set before the hint is sent, and a missing document manager
            // skips only that flag.
            if (widgetMgr != null && SelectedRule != null)
            {
                if (docmgr != null)
                    docmgr.IsInstanceHelpInvoked = true;

                widgetMgr.OnUpdate(new Hint(RefDefinitions.HintType.HT_CLEARSTATUSBAR),new object[]{ SelectedRule});
            }
            // The window is hidden rather than closed, so OnClosing and its child-window cleanup
            // do not run here.
            Visibility = Visibility.Hidden;
        }
        #endregion
    }
}
