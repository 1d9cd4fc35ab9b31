/*
 * Shows a message window at the bottom-right corner of the primary screen's working area. The
 * window closes itself after a given number of seconds unless the mouse is over it. The
 * constructor binds a view model holding the title and message, queues the positioning for idle
 * time, and prepares the timer. Show starts the timer. While the pointer is inside the window,
 * each tick is skipped and the close is retried on the next interval.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media;
using GuiFramework;
using GUI.ViewModels;
using System.Windows.Interop;
using System.Windows.Threading;

namespace GUI.View
{
    using System;

    /// <summary>
    /// Interaction logic for NotificationWindow.xaml
    /// </summary>
    public partial class NotificationWindow : Window
    {
        NotificationWindowVM notificationVM;

        public Window ParentWindow{ get; private set; }

        private DispatcherTimer timer = new DispatcherTimer();
        private bool windowHoldFlag = false;

        public NotificationWindow(UIntPtr docID, Window parentWnd, string windowTitle, string notifyMessage, double messageWaitTime)
        {
            InitializeComponent();

            ViewUtilities.SetCadAppAsOwner(this, ParentWindow as BaseMainWindow);

            notificationVM = new NotificationWindowVM(windowTitle, notifyMessage);
            DataContext = notificationVM;

            // Runs at ApplicationIdle so the window has a presentation source and measured
            // ActualWidth and ActualHeight. If the source is null, the window is left where it is.
            this.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() =>
            {
                System.Drawing.Rectangle workingArea = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;

                PresentationSource source = PresentationSource.FromVisual(this);
                if (source != null)
                {
                    // WorkingArea is in device pixels and Left/Top are device-independent units,
                    // so the corner is converted first. For example, at 150% scaling a right edge
                    // of 1920 becomes 1280, and a 300-wide window gets Left 980.
                    Matrix transformMatrix = source.CompositionTarget.TransformFromDevice;

                    Point dpiIndependentSize = transformMatrix.Transform(
                        new Point(workingArea.Right, workingArea.Bottom));

                    this.Left = dpiIndependentSize.X - this.ActualWidth;
                    this.Top = dpiIndependentSize.Y - this.ActualHeight;

                    this.ParentWindow = parentWnd;
                    this.Topmost = true;
                }
            }));

            timer.Interval = TimeSpan.FromSeconds(messageWaitTime);
            timer.Tick += timer_Tick;
        }


        /// <summary>
        /// Hides Window.Show with new, so the timer starts only when the call is made through a
        /// NotificationWindow reference.
        /// </summary>
        public new void Show()
        {
            base.Show();
            timer.Start();
        }


        void timer_Tick(object sender, EventArgs e)
        {
            if (!windowHoldFlag)
            {
                timer.Stop();
                Close();
            }
        }

        private void OnCloseButtonClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_MouseEnter(object sender, MouseEventArgs e)
        {
            windowHoldFlag = true;
        }

        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {
            windowHoldFlag = false;
        }


    }
}
