using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Interop;
using GuiFramework;
using GUI.Interface;

namespace GUI.View
{
    /// <summary>
    /// Interaction logic for GraphicalSelection.xaml
    /// </summary>
    public partial class GraphicalSelection : Window
    {
        #region Constructor
        public nuint DocID { get; private set; }

        // Indexes for parent classification and mold group.
        int iParentClassificationIndex = 0;
        int iMoldGroupIndex = 0;
        /// <summary>
        /// Ensures the completion event is raised only once per window, whether the window closes
        /// through a button or otherwise.
        /// </summary>
        bool bIsWindowClosingInProgress = false;

        /// <summary>
        /// Graphical Selection Parameterized Constructor.
        /// </summary>
        /// <param name="docID">Document ID.</param>
        /// <param name="inParentClassificationIndex"> Parent classification index.</param>
        /// <param name="inMoldGroupIndex"> Mold group index.</param>
        public GraphicalSelection(nuint docID, int inParentClassificationIndex, int inMoldGroupIndex)
        {
            DocID = docID;
            iParentClassificationIndex = inParentClassificationIndex;
            iMoldGroupIndex = inMoldGroupIndex;
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(OnGraphicalSelectionLoaded);
        }
        #endregion

        #region Private events

        /// <summary>
        /// To handle the event raised on when the Graphical Selection window has loaded
        /// </summary>
        /// <param name="sender">Object of the sender.</param>
        /// <param name="e">Route Event Arguments.</param>
        private void OnGraphicalSelectionLoaded(object sender, RoutedEventArgs e)
        {
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr != null)
                ViewUtilities.SetCadAppAsOwner(this, widgetMgr.AppMainWindow);
            // Unlike RegionBasedFilter, this window is topmost in every CAD workflow.
            this.Topmost = true;
        }

        /// <summary>
        /// To handle the event raised on closing the Graphical Selection window.
        /// </summary>
        /// <param name="e">Event argument.</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Only non selection events should raise selection completion event
            // When user cancels mapping, this function does get called for closing
            // As OK button raises graphical selection completion, so skip raising
            // the selection completion event by checking whether window closing is already
            // in progress.
            if(!bIsWindowClosingInProgress)
                RaiseSelectionCompletionEvent(true);


            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr != null && widgetMgr.AppMainWindow != null)
            {
                widgetMgr.AppMainWindow.ChildWindowsCollection.Remove(this);
                WindowInteropHelper windowInterop = new WindowInteropHelper(this);
                widgetMgr.AppMainWindow.ChildWindowHandles.Remove(windowInterop.Handle);
            }
           
            base.OnClosing(e);
        }
        #endregion

        #region Methods

        /// <summary>
        /// To handle Graphical Selection  OK Button .
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void OnOKClick(object sender, RoutedEventArgs e)
        {
            // The flag is set before Close so that OnClosing does not raise a second, cancelling
            // completion event.
            bIsWindowClosingInProgress = true;
            RaiseSelectionCompletionEvent(false);
            this.Close();
        }

        /// <summary>
        /// To handle Graphical Selection Cancel Button.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            bIsWindowClosingInProgress = true;
            RaiseSelectionCompletionEvent(true);
            this.Close();
        }

        private void RaiseSelectionCompletionEvent(bool bIsCancel)
        {
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr != null)
            {
                // The argument order is null, parent classification index, mold group index, then
                // the cancel flag.
                widgetMgr.OnUpdate(new Hint(RefDefinitions.HintType.HT_GRAPHICALSELECTION_COMPLETION), new object[]{ null, iParentClassificationIndex, iMoldGroupIndex, bIsCancel });
            }

        }
        #endregion
    }
}
