/*
 * Shows an about window whose DataContext is a new AboutDFMProWindowVM and whose owner is a native
 * window handle supplied by the caller. When ViewHelper asks for it, a message hook is installed
 * once the window's native handle exists. On activation- and focus-related messages, the hook sets
 * Topmost to true while the owner window is in the foreground and to false for other foreground
 * windows. OnClosing sets a flag that stops the hook from changing Topmost during shutdown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Navigation;

namespace GUI.View
{
    /// <summary>
    /// Interaction logic for AboutDFMProWindow.xaml
    /// </summary>
    public partial class AboutDFMProWindow : Window
    {
        /// <summary>
        /// Owner handle; WndProc compares the foreground window against it to decide Topmost.
        /// </summary>
        private IntPtr ParentWindowHandle = IntPtr.Zero;
        private UIntPtr DocID;
        /// <summary>
        /// Set by OnClosing; once true, WndProc returns before touching Topmost.
        /// </summary>
        private bool bClosingInProgress = false;

        public AboutDFMProWindow(UIntPtr iDocID, IntPtr iOwnerWndHandle)
        {
            DocID = iDocID;

            ParentWindowHandle = iOwnerWndHandle;

            WindowInteropHelper helper = new WindowInteropHelper(this);

            // Setting Owner through WindowInteropHelper lets a native, non-WPF window own this
            // one, and it is done before the native handle is created.
            helper.Owner = iOwnerWndHandle;

            ViewModels.AboutDFMProWindowVM savedFilesVM = new ViewModels.AboutDFMProWindowVM();

            this.DataContext = savedFilesVM;

            bClosingInProgress = false;

            InitializeComponent();
        }

        protected override void OnSourceInitialized(System.EventArgs e)
        {
            base.OnSourceInitialized(e);

            // The hook is added here because the native handle and its HwndSource exist only after
            // source initialization.
            if (HelperClasses.ViewHelper.IsDFMProWndRequiredToBringToFrontExplicitly())
            {
                HwndSource source = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
                source.AddHook(WndProc);
            }
        }
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            const int WM_ACTIVATE = 6;
            const int WM_KILLFOCUS = 8;
            const int WM_ACTIVATEAPP = 28;
            const int WM_WINDOWPOSCHANGED = 0x47;
            const int WM_NCACTIVATE = 0x86;
            const int WM_IME_SETCONTEXT = 0x281;
            const int WM_IME_NOTIFY = 0x282;

            List<int> uMessages = new List<int> { WM_ACTIVATE, WM_KILLFOCUS, WM_ACTIVATEAPP, WM_WINDOWPOSCHANGED, WM_NCACTIVATE, WM_IME_SETCONTEXT, WM_IME_NOTIFY };

            // Only these activation, focus, position and IME messages are inspected; all others
            // pass straight through.
            if (uMessages.Contains(msg))
            {
                IntPtr hWndFGround = GuiFramework.Win32Utils.GetForegroundWindow();

                // If this window is itself in the foreground, Topmost is left unchanged.
                if (hWndFGround == hwnd)
                    return hwnd;

                if (bClosingInProgress)
                    return hwnd;

                string CurrentForegroundWndOwningProcName = string.Empty;
                string CurrentForegroundWndText = string.Empty;
                bool bIsDFMProWndParent = false;

                bool bIsDFMProWindowArcBallRelated = (hWndFGround == ParentWindowHandle);

                if (hWndFGround != IntPtr.Zero)
                {
                    uint nAChildProcessId;
                    GuiFramework.Win32Utils.GetWindowThreadProcessId(hWndFGround, out nAChildProcessId);
                    // The foreground window's process name is lowercased so it matches the
                    // lowercase literal below.
                    CurrentForegroundWndOwningProcName = System.Diagnostics.Process.GetProcessById(Convert.ToInt32(nAChildProcessId)).ProcessName.ToLower();
                    CurrentForegroundWndText = System.Diagnostics.Process.GetProcessById(Convert.ToInt32(nAChildProcessId)).MainWindowTitle;
                    bIsDFMProWndParent = bIsDFMProWindowArcBallRelated || CurrentForegroundWndOwningProcName == "xtop";

                    //CurrentForegroundWndOwningProcName == "xtop" represents that the parent is xTOP
                }
                else
                {
                    Topmost = false;
                }

                // When the foreground is non-zero, the second flag implies the first, so this
                // holds exactly when the foreground is the owner: the owner in front gives Topmost
                // true, while another application's window gives false.
                if (bIsDFMProWndParent && bIsDFMProWindowArcBallRelated)
                {
                    Topmost = true;
                    return ParentWindowHandle;
                }
                else
                {
                    Topmost = false;
                }

            }

            return hwnd;
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The flag is raised before base.OnClosing so deactivation messages during closing are
            // ignored.
            bClosingInProgress = true;

            base.OnClosing(e);
        }


        private void OKBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Starts the link's absolute URI as a process, and marking the event handled stops WPF
            // from navigating itself.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }


    }
}
