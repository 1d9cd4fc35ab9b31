/*
 * Shows the dotted spinner in a borderless window stretched across its parent. On each Refresh it
 * turns the spinner a little and makes the dispatcher render the change before returning.
 */
using System.Windows;

namespace GUI.View
{
    /// <summary>
    /// Interaction logic for ProgressBarDottedWnd.xaml
    /// </summary>
    public partial class ProgressBarDottedWnd:BaseSingleThreadedProgressBar
    {
        /// <summary>
        /// Constructor
        /// </summary>
        ///<param name="inDocID">Workflow unique document ID</param>
        ///<param name="parentWnd">Parent window</param>
        ///<param name="inViewModel">View Model</param>
        public ProgressBarDottedWnd(nuint inDocID, Window parentWnd, GUI.ViewModels.ProgressBarWndVM inViewModel, GuiFramework.WidgetManager inWidgetMgr)
            : base(inDocID, parentWnd, inViewModel, inWidgetMgr)
        {
            // The top sits 75 units above the parent's vertical middle: a parent at Top 100 with
            // ActualHeight 600 gives 325. Left and Width keep 10-unit margins on both sides.
            this.Top = parentWnd.Top + ((parentWnd.ActualHeight / 2) - 75);
            this.Left = parentWnd.Left + 10;
            this.Width = parentWnd.Width - 20;
           
            this.InitializeComponent();
            this.ShowInTaskbar = false;
            this.WindowStyle = WindowStyle.None;
            this.ResizeMode = ResizeMode.NoResize;
        }

        /// <summary>
        /// Refresh
        /// </summary>
        protected override void Refresh()
        {
            // Steps the angle by 10: 350 becomes 360, and the next call resets it to 0.
            if(DottedProgressBar.SpinnerRotate.Angle >= 360)
                DottedProgressBar.SpinnerRotate.Angle = 0;
            else
                DottedProgressBar.SpinnerRotate.Angle = DottedProgressBar.SpinnerRotate.Angle + 10;

            // A synchronous Invoke at Render priority lets queued render work run before Refresh
            // returns.
            DottedProgressBar.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, EmptyDelegate);
           
        }
    }
}
