/*
 * A dialog for DFM report options that forwards its buttons to a DFMReportOptionsVM and registers
 * itself as owned by the CAD application's main window. On SourceInitialized it changes the native
 * window style to drop the minimize and maximize boxes and add a context help button. A message
 * hook opens a fixed help topic when that button is pressed. Closing removes the window and its
 * handle from the main window's child lists before the base handling runs.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using GuiFramework;
using GUI.ViewModels;

namespace GUI.View
{
    /// <summary>
    /// Interaction logic for DFMReportOptionsWindow.xaml
    /// </summary>
    /// 
    public partial class DFMReportOptionsWindow : Window
    {
        private DFMReportOptionsVM CurrentViewModel = null;
        private nuint DocID;
        public DFMReportOptionsWindow( nuint iDocID, DFMReportOptionsVM viewModel)
        {
            DocID = iDocID;
            InitializeComponent();

            // A null view model is replaced by a new one. Either way it is set up for this
            // document as a report workflow with an unknown widget type.
            if (viewModel == null) viewModel = new DFMReportOptionsVM();

            viewModel.InitializeParameters(iDocID, "", RefDefinitions.WidgetWorkflow.Report, RefDefinitions.WidgetCategory.Reporting, RefDefinitions.WidgetType.unknown);

            CurrentViewModel = viewModel;
            this.DataContext = viewModel;

            // Set the Application main window as owner
            WidgetManager curWidgtManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            // The owner is set only when the document has a widget manager.
            if (curWidgtManager!=null) ViewUtilities.SetCadAppAsOwner(this, curWidgtManager.AppMainWindow);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (CurrentViewModel != null)
            {
                WidgetManager wManager = GUIApp.GetGuiAppInstance().GetWidgetManager(CurrentViewModel.DocID);
                if (wManager != null && wManager.AppMainWindow != null)
                {
                    // Remove it first because it can be reshown during close, default Closing event handle will remove it 2nd time
                    wManager.AppMainWindow.ChildWindowsCollection.Remove(this);

                    // Remove the Handle
                    WindowInteropHelper temp = new WindowInteropHelper(this);
                    wManager.AppMainWindow.ChildWindowHandles.Remove(temp.Handle);
                }
            }
            
            base.OnClosing(e);
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            CurrentViewModel.OnOKClick();
        }       

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            CurrentViewModel.OnCancelClick();
            DialogResult = false;
            this.Close();
        }

        private void windowDFMReportOptions_Closing(object sender, EventArgs e)
        {
            // Runs the view model's cancel handling only when DialogResult is already false as
            // closing starts.
            if (this.DialogResult.HasValue && this.DialogResult.Value == false)
                CurrentViewModel.OnCancelClick();
        }

        private void buttonBrowse_Click(object sender, RoutedEventArgs e)
        {
            CurrentViewModel.OnBrowseClick();
        }

        public void UpdateFromSavedValues()
        {
            CurrentViewModel.UpdateFromSavedValues();
        }
        public void SetReportDirectorypath(string iReportDir)
        {
            CurrentViewModel.SetReportDirectorypath(iReportDir);
        }
        private void windowDFMReportOptions_SourceInitialized(object sender, EventArgs e)
        {
            IntPtr handle = new WindowInteropHelper(this).Handle;
            uint style = Win32Utils.GetWindowLong(handle, Win32Utils.GWL_STYLE);
            // Clears the minimize and maximize bits, because Windows shows the context help button
            // only when neither is present.
            style = (style & uint.MaxValue & ~Win32Utils.WS_MINIMIZEBOX & ~Win32Utils.WS_MAXIMIZEBOX);
            Win32Utils.SetWindowLong(handle, Win32Utils.GWL_STYLE, style);

            // Get the extended window style.
            style = Win32Utils.GetWindowLong(handle, Win32Utils.GWL_EXSTYLE);

            // Update the extended window style to include the WS_EX_CONTEXTHELP style.
            // It will always display the context-sensitive help button (?).
            style |= Win32Utils.WS_EX_CONTEXTHELP;
            Win32Utils.SetWindowLong(handle, Win32Utils.GWL_EXSTYLE, style);

            // SWP_FRAMECHANGED makes the frame redraw with the new styles, while position, size
            // and z-order stay as they are.
            Win32Utils.SetWindowPos(handle, IntPtr.Zero, 0, 0, 0, 0,
                Win32Utils.SWP_FRAMECHANGED | Win32Utils.SWP_NOMOVE | Win32Utils.SWP_NOSIZE |
                Win32Utils.SWP_NOZORDER);
            var source = (HwndSource)PresentationSource.FromVisual(this);
            source.AddHook(this.HelpHook);
        }

        IntPtr HelpHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // The system uses the low four bits of wParam, so they are masked off before comparing
            // with SC_CONTEXTHELP.
            if (msg == Win32Utils.WM_SYSCOMMAND && ((int)(wParam) & 0xFFF0) == Win32Utils.SC_CONTEXTHELP)
            {
                // For NX the topic opens from the CHM file; other CAD types go through ShowHelp.
                if (RefDefinitions.CADTypes.NX == GUIApp.GetGuiAppInstance().CurrentCadType)
                    ViewUtilities.OpenChmWithTopic("8060");
                else
                    ViewUtilities.ShowHelp("8060");

                // Marking the message handled stops Windows from entering its default context help
                // mode.
                handled = true;
            }
            return IntPtr.Zero;
        }

    }

}
