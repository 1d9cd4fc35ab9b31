using System.Windows;

namespace GUI.View
{
    /// <summary>
    /// Interaction logic for ProgressBarContinuousWnd.xaml
    /// </summary>
    public partial class ProgressBarContinuousWnd:BaseSingleThreadedProgressBar
    {
        /// <summary>
        /// Constructor
        /// </summary>
        ///<param name="inDocID">Workflow unique document ID</param>
        ///<param name="parentWnd">Parent window</param>
        ///<param name="inViewModel">View Model</param>
        public ProgressBarContinuousWnd(nuint inDocID, Window parentWnd, GUI.ViewModels.ProgressBarWndVM inViewModel, GuiFramework.WidgetManager inWidgetMgr)
            : base(inDocID, parentWnd, inViewModel, inWidgetMgr)
        {
            this.InitializeComponent();
            // Insets the window 10 px from each side of the parent: Left +10, Width -20.
            this.Left = parentWnd.Left + 10;
            this.Width = parentWnd.Width - 20;


            // Borderless, fixed-size and kept out of the taskbar, so it looks like part of the
            // parent window.
            this.ShowInTaskbar = false;
            this.WindowStyle = WindowStyle.None;
            this.ResizeMode = ResizeMode.NoResize;
        }
    }
}
