using System.Windows;

namespace GUI.View
{
    /// <summary>
    /// Interaction logic for ProgressBarWnd.xaml
    /// </summary>
    public partial class ProgressBarWnd:BaseSingleThreadedProgressBar
    {
        /// <summary>
        /// Constructor
        /// </summary>
        ///<param name="inDocID">Workflow unique document ID</param>
        ///<param name="parentWnd">Parent window</param>
        ///<param name="inViewModel">View Model</param>
        public ProgressBarWnd(nuint inDocID, Window parentWnd, GUI.ViewModels.ProgressBarWndVM inViewModel, GuiFramework.WidgetManager inWidgetMgr)
            : base(inDocID, parentWnd, inViewModel, inWidgetMgr)
        {
            // The position comes from the owner window found by document ID, not from parentWnd.
            System.Drawing.Rectangle parentRect = GuiFramework.OwnerAppWrapper.GetOwnerWindowRect(inDocID);

            // Places the window 10 px in from the owner's top-left corner.
            this.Top = parentRect.Top + 10;
            this.Left = parentRect.Left + 10;
            this.InitializeComponent();
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            // The Cancel button stops the workflow that is running, not just this window.
            CancelWorkflowExecution();
        }



    }
}
