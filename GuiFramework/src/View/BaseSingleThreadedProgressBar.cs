/*
 * Progress window for work running on the UI thread. SetProgressValueText updates the view model
 * and forces a render pass, so new values show even while the caller keeps the thread busy. On
 * load the window hides its close button, sets the CAD application as owner and shows the wait
 * cursor. CancelWorkflowExecution sends cancel and status-clear hints to the widget manager.
 */
namespace GUI.View
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;
    using System.ComponentModel;
    using System.Windows.Interop;

    using GuiFramework;
    using GUI.Interface;
	using GUI.ViewModels;

    public class BaseSingleThreadedProgressBar : System.Windows.Window
    {
		// Member data
		protected WidgetManager widgetMgr;
		/// <summary>
		/// True between Closing and Closed; CancelWorkflowExecution does nothing while it is set.
		/// </summary>
		protected bool bIsWndClosingInProgress;

		protected Action EmptyDelegate = delegate { };
		protected BaseMainWindow ParentWindow = null;

		public BaseSingleThreadedProgressBar(nuint inDocID, System.Windows.Window parentWnd, ProgressBarWndVM inViewModel, WidgetManager inWidgetMgr)
		{
			if (inViewModel != null)
				DataContext = inViewModel;

			ParentWindow = parentWnd as BaseMainWindow;
			widgetMgr = inWidgetMgr;
			bIsWndClosingInProgress = false;

			this.Closing += new System.ComponentModel.CancelEventHandler(OnProgressBarWndClosing);
			this.Closed += new System.EventHandler(OnProgressBarWndClosed);
			this.Loaded += new RoutedEventHandler(OnProgressBarWndLoaded);
		}

        /// <summary>
        /// Invoke at Render priority returns only after the dispatcher has handled queued work at
        /// that priority and above, so pending layout and rendering happen before the caller
        /// continues.
        /// </summary>
        protected virtual void Refresh()
        {
            Dispatcher.Invoke(DispatcherPriority.Render, EmptyDelegate);
        }

        public void SetProgressValueText(String inStrMsg, int inPercent, bool inbShowProgressPercentage)
        {
            ProgressBarWndVM viewModel = DataContext as ProgressBarWndVM;
            if (viewModel != null)
            {
                // Skips the update when message, percentage and visibility are all unchanged, so
                // repeated calls with the same values don't re-render or take focus.
                if ((viewModel.ProgressMessage != inStrMsg ||
                        viewModel.ProgressPercentage != inPercent) ||
                        viewModel.ProgressPercentageTextVisibility != inbShowProgressPercentage)
                {
                    viewModel.ProgressMessage = inStrMsg;
                    viewModel.ProgressPercentage = inPercent;
                    viewModel.ProgressPercentageTextVisibility = inbShowProgressPercentage;
                    Refresh();
                    this.Focus();
                    this.Activate();
                    Mouse.SetCursor(Cursors.Wait);
                }
            }
        }

		private void OnProgressBarWndClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			bIsWndClosingInProgress = true;
            CancelWorkflowExecution();
        }
        private void OnProgressBarWndLoaded(object sender, RoutedEventArgs e)
        {
            nint windowInteropHandle = new WindowInteropHelper(this).Handle;
            GuiFramework.Win32Utils.HideCloseButtonInWindowTitleBar(windowInteropHandle);

            ViewUtilities.SetCadAppAsOwner(this, ParentWindow);
            this.Focus();
            this.Activate();
            Mouse.SetCursor(Cursors.Wait);
        }

		private void OnProgressBarWndClosed(object sender, System.EventArgs e)
		{
			bIsWndClosingInProgress = false;

            // Clears the wait cursor set while the window was shown.
            Mouse.SetCursor(null);
		}

		// Utility Methods
		protected void CancelWorkflowExecution()
		{
			if (widgetMgr == null || bIsWndClosingInProgress)
				return;

			// Setting DialogResult closes a window shown as a dialog, reporting false.
			DialogResult = false;
			// Notify Widget Manager That Cancel Workflow is requested by User
			Hint hint = new Hint(GuiFramework.RefDefinitions.HintType.CANCEL_WORKFLOW);
			// The cancel hint is sent first, then the status-bar clear.
			widgetMgr.OnUpdate(hint);

			hint = new Hint(GuiFramework.RefDefinitions.HintType.CLEAR_STATUSBAR_MESSAGE);
			widgetMgr.OnUpdate(hint);
		}
    }
}
