/*
 * Shows a help popup whose title and text come from the caller, placed at the mouse cursor and
 * kept inside the primary screen's working area. The constructor stores a scale factor and uses it
 * to turn the cursor position into window coordinates. Window_Loaded reuses that factor once the
 * window's actual size is known. Window_SourceInitialized changes the native frame, and Escape
 * sets Helper.popUpDialog before closing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Navigation;

namespace ElteNex
{
    /// <summary>
    /// Interaction logic for HelpWindow.xaml
    /// </summary>
    public partial class HelpWindow : Window
    {
        private double scalingFactor = 1.0;
        public HelpWindow(string helpFor, string helpText, bool isConfigMode)
        {
            InitializeComponent();
            this.Title = helpFor;
            this.HelpContent.Text = helpText;

            // Ratio of working-area pixels to WPF's primary screen size, taking the larger of the
            // width and height ratios; at 150% scaling on 1920x1080 with a 40-pixel taskbar,
            // 1920/1280=1.5 beats 1040/720≈1.44.
            scalingFactor = Math.Max(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / SystemParameters.PrimaryScreenWidth,
                                            System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / SystemParameters.PrimaryScreenHeight);
            System.Drawing.Point mouseLocation = System.Windows.Forms.Control.MousePosition;
            // The cursor position is in device pixels, so dividing by the factor converts it to
            // the units Left and Top use.
            this.Left = mouseLocation.X / scalingFactor;
            this.Top = mouseLocation.Y / scalingFactor;

            if (isConfigMode)
            {                
                // Config mode collapses the grid's second row to zero height.
                gridHelpWindow.RowDefinitions[1].Height = new GridLength(0);
            }
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Escape)
            {
                Helper.popUpDialog = true;
                this.Close();
            }
        }

        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            IntPtr windowPointer = new WindowInteropHelper((Window)this).Handle;
            uint windowStyle = DataUtilities.GetWindowLong(windowPointer, DataUtilities.GWL_EXSTYLE);
            uint style = DataUtilities.GetWindowLong(windowPointer, DataUtilities.GWL_STYLE);

            // Clears the minimize and maximize box bits and keeps the other style bits.
            DataUtilities.SetWindowLong(windowPointer, DataUtilities.GWL_STYLE, style & ~(DataUtilities.WS_MINIMIZEBOX) & ~(DataUtilities.WS_MAXIMIZEBOX));
            DataUtilities.SetWindowLong(windowPointer, DataUtilities.GWL_EXSTYLE, windowStyle | DataUtilities.WS_EX_DLGMODALFRAME);

            // WM_SETICON with wParam 0 and then 1 sets the small and big icons to none.
            DataUtilities.SendMessage(windowPointer, DataUtilities.WM_SETICON, IntPtr.Zero, IntPtr.Zero);
            DataUtilities.SendMessage(windowPointer, DataUtilities.WM_SETICON, new IntPtr(1), IntPtr.Zero);
            // SWP_FRAMECHANGED makes Windows apply the changed styles without moving, resizing or
            // reordering the window.
            DataUtilities.SetWindowPos(windowPointer, IntPtr.Zero, 0, 0, 0, 0, DataUtilities.SWP_FRAMECHANGED | DataUtilities.SWP_NOMOVE | DataUtilities.SWP_NOSIZE | DataUtilities.SWP_NOZORDER);
        }

        // To view the userguide document
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                // Any failure to open the PDF is swallowed, so the help window stays open.
                Process.Start(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\lang\\English\\UserGuide\\VisualRuleModelerFrameworkHelp.pdf");
            }
            catch { }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var rightSide = Left + this.ActualWidth;
            var bottomSide = Top + this.ActualHeight;

            // With Left 1200, width 200 and a limit of 1280, rightSide is 1400, so Left moves back
            // 120 to 1080.
            if (rightSide > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / scalingFactor)
                this.Left = this.Left - (rightSide - System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / scalingFactor);
            if (bottomSide > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / scalingFactor)
                this.Top = this.Top - (bottomSide - System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / scalingFactor);
        }
    }
}
