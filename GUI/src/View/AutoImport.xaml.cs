  /*
   * Shows a modal dialog that lets the user pick a file to re-import for one CAD document. The
   * constructor gives the document id to the view model, binds the view model as DataContext and
   * makes the CAD main window the owner. OK sends the chosen file to the widget manager as a
   * ReImportDFMSelected hint; Cancel discards the choice. On closing, the window removes itself
   * from the main window's child lists. Once the native window exists, its minimize and maximize
   * boxes are replaced by a help button, and a message hook opens the help topic when that button
   * is used.
   */
  using System;
  using System.Collections.Generic;
  using System.Windows;
  using GUI.ViewModels;
using GuiFramework;
using GuiFramework.RefDefinitions;
using System.Windows.Interop;
using GUI.HelperClasses;
using GUI.Interface;
using System.ComponentModel;

namespace GUI.View
{
    /// <summary>
    /// Interaction logic for AutoImport.xaml
    /// </summary>
    public partial class AutoImport : Window
    {
        /// <summary>
        /// Without a view model, DataContext stays unset and both button handlers return early
        /// without closing. The view model gets the same document id, so both look up the same
        /// widget manager.
        /// </summary>
        public AutoImport(UIntPtr docID, AutoImportVM viewmodel)
        {
            InitializeComponent();
            this.DocID = docID;
            if (null != viewmodel)
            {
                viewmodel.DocID = docID;
                this.DataContext = viewmodel;
            }
            // The CAD main window becomes the owner only when a widget manager exists for this
            // document; otherwise the dialog has no owner.
            var widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
            if (null != widgetManager) ViewUtilities.SetCadAppAsOwner(this, widgetManager.AppMainWindow);
        }

        public UIntPtr DocID { get; private set; }

        /// <summary>
        /// Removes this window and its HWND from the main window's child collections before the
        /// base closing logic runs.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            var widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
            if (widgetManager != null && widgetManager.AppMainWindow != null)
            {
                widgetManager.AppMainWindow.ChildWindowsCollection.Remove(this);
                var windowHandle = new System.Windows.Interop.WindowInteropHelper(this);
                widgetManager.AppMainWindow.ChildWindowHandles.Remove(windowHandle.Handle);
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Does nothing unless a view model and a selected file are both present, so OK leaves the
        /// dialog open until a file is chosen. The selection goes out as a hint before the dialog
        /// result is set, and the file list is cleared only after Close has run.
        /// </summary>
        void OnOKClick(object sender, RoutedEventArgs e)
        {
            var viewModel = this.DataContext as AutoImportVM;
            if (null == viewModel) return;
            if (null == viewModel.SelectedFileData) return;

            var widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
            if (null != widgetManager) widgetManager.OnUpdate(new Hint(HintType.ReImportDFMSelected), viewModel.SelectedFileData);
            
            DialogResult = true;
            Close();
            viewModel.FilesData.Clear();
        }

        /// <summary>
        /// Unlike OK, Cancel also sets SelectedFileData to null, so the next showing starts with no
        /// selection.
        /// </summary>
        void OnCancelClick(object sender, RoutedEventArgs e)
        {
            var viewModel = this.DataContext as AutoImportVM;
            if (null == viewModel) return;

            this.DialogResult = false;
            this.Close();
            viewModel.FilesData.Clear();
            viewModel.SelectedFileData = null;
        }

        #region Private Specificial Help

        void Window_SourceInitialized(object sender, EventArgs e)
        {
            var helper = new WindowInteropHelper(this);
            IntPtr hWnd = helper.Handle;
            uint style = Win32Utils.GetWindowLong(hWnd, Win32Utils.GWL_STYLE);
            // Windows shows the context-help title-bar button only when the minimize and maximize
            // boxes are absent, so both are cleared before WS_EX_CONTEXTHELP is added.
            style &= ~(Win32Utils.WS_MINIMIZEBOX | Win32Utils.WS_MAXIMIZEBOX);
            Win32Utils.SetWindowLong(hWnd, Win32Utils.GWL_STYLE, style);
            uint exStyle = Win32Utils.GetWindowLong(hWnd, Win32Utils.GWL_EXSTYLE);
            exStyle |= Win32Utils.WS_EX_CONTEXTHELP;
            Win32Utils.SetWindowLong(hWnd, Win32Utils.GWL_EXSTYLE, exStyle);
            // Windows caches frame styles changed through SetWindowLong until SetWindowPos is
            // called, so this call has to follow the style changes.
            Win32Utils.SetWindowPos(hWnd, IntPtr.Zero, 0, 0, 0, 0, 39);

            // The as-cast assumes the window is backed by an HwndSource, which exists by
            // SourceInitialized.
            var source = PresentationSource.FromVisual(this) as HwndSource;
            source.AddHook(HelpHook);
        }

        IntPtr HelpHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            const int chelp = unchecked((int)0xF180);
            // The low four bits of wParam in WM_SYSCOMMAND are used internally by Windows, so they
            // are masked off before the comparison with chelp.
            if (msg == Win32Utils.WM_SYSCOMMAND && ((int)wParam & 0xFFF0) == chelp)
            {
                // Inventor opens the topic through OpenChmWithTopic; all other CAD types use
                // ShowHelp with the same topic id.
                if (CADTypes.INVENTOR == GUIApp.GetGuiAppInstance().CurrentCadType)
                    ViewUtilities.OpenChmWithTopic("22000");
                else
                    ViewUtilities.ShowHelp("22000");

                // Setting handled stops WPF and the default window procedure from processing the
                // help command further.
                handled = true;
            }
            return IntPtr.Zero;
        }
        #endregion
    }
}
