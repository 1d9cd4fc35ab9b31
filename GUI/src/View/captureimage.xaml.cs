/*
 * Runs a WPF dialog where a user attaches a captured image and threaded review comments to one or
 * more instances, with one numbered toggle-button tab per ReviewDetails record held by
 * CaptureImageVM. The constructor builds the tabs and sizes and places the window beside its
 * parent and the CAD main window. Later handlers move between tabs, compose, reply to, edit and
 * delete comments, and offer word suggestions while typing. Each change is reported to the
 * document's WidgetManager through OnUpdate hints. OK drops empty records, gives the first
 * instance the current details and copies them to the other instances. Closing after unsaved edits
 * asks for confirmation and restores the details saved in PrevInstances; the shared flag
 * isCaptureImageEdited decides which path closing takes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

using GuiFramework;

using GUI.HelperClasses;

namespace GUI.View
{
    /// <summary>
    /// Interaction logic for CaptureImage.xaml
    /// </summary>
    public partial class CaptureImage
    {
        /// <summary>
        /// Standard Win32 indexes for GetWindowLong/SetWindowLong that select the window style and
        /// the extended style. Window_SourceInitialized uses them to change the title-bar buttons.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int GWL_EXSTYLE = -20;
        /// <summary>
        /// Style bits cleared together in Window_SourceInitialized. Win32 shows the context-help
        /// button only on windows without minimize and maximize boxes, so both must go for the help
        /// button to appear.
        /// </summary>
        private const uint WS_MAXIMIZEBOX = 0x00010000;
        private const uint WS_MINIMIZEBOX = 0x00020000;
        /// <summary>
        /// Extended style bit that puts the "?" help button in the caption. Clicking it makes
        /// Windows send WM_SYSCOMMAND with SC_CONTEXTHELP, which HelpHook handles.
        /// </summary>
        private const uint WS_EX_CONTEXTHELP = 0x00000400;
        /// <summary>
        /// SetWindowPos flags. Together they keep the position, size and z-order and only make
        /// Windows redraw the frame, so the style changes take effect at once.
        /// </summary>
        private const uint SWP_NOSIZE = 0x0001;
        private const uint SWP_NOMOVE = 0x0002;
        private const uint SWP_NOZORDER = 0x0004;
        private const uint SWP_FRAMECHANGED = 0x0020;
        /// <summary>
        /// Message and command value that HelpHook compares against to catch a click on the caption
        /// help button.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_CONTEXTHELP = 0xF180;

        /// <summary>
        /// Created once in the constructor from the given instances and used as DataContext. It
        /// holds the instance list, the review details list behind the tabs and the selected tab
        /// index that nearly every handler reads.
        /// </summary>
        private ViewModels.CaptureImageVM viewModel;

        /// <summary>
        /// Taken from the ScrollViewer template in OnButtonPanelScrollBarLoaded. It stays null
        /// until then, and UpdateScrollBarButtonVisiblity does nothing while it is null.
        /// </summary>
        public System.Windows.Controls.Primitives.ScrollBar HorizontalScorllBar;

        /// <summary>
        /// Key passed to every GUIApp lookup in this window (widget manager, data model, document,
        /// owner window handles), so it ties the dialog to one open document.
        /// </summary>
        public nuint DocID { get; private set; }

        /// <summary>
        /// May be null. When it is null the constructor skips all sizing and placement, and the
        /// closing handler skips unregistering from the parent and re-activating it.
        /// </summary>
        public System.Windows.Window ParentWindow { get; private set; }

        #region contructor & init

        /// <summary>
        /// Initializes a new instance of the <see cref="CaptureImage"/> class.
        /// </summary>
        public CaptureImage(nuint docID, System.Windows.Window parentWnd,
            List<Instance> instances, List<Instance> PreviousInstances,
            bool isImageAvailable, bool bIntanceIgnoringInProgress, HelperClasses.IgnoreOptions ignoreOptionAfterImgCapture = HelperClasses.IgnoreOptions.IGNORE_NONE)
        {
            // Must come first: the code below reads named XAML elements such as CommentSectionRow,
            // tbComments, lvCommentSection and ButtonPanel.
            InitializeComponent();

            // Kept until OK is pressed, where it chooses which ignore hint, if any, is sent after
            // the close hint.
            eIgnoreInstanceOnOk = ignoreOptionAfterImgCapture;

            // With no image available the dialog starts out as edited. Closing it by Cancel or the
            // caption button therefore goes through the confirm-and-restore path of
            // OnWindowClosingHandler, not the commit path.
            if (!isImageAvailable)
                isCaptureImageEdited = true;
            else
                isCaptureImageEdited = false;

            DocID = docID;

            viewModel = new ViewModels.CaptureImageVM(instances);

            // When this flag is set, comment changes raise PropertyChanged for "CanCapture" so the
            // capture command state is re-evaluated.
            viewModel.IsInstanceIgnored = bIntanceIgnoringInProgress;

            this.DataContext = viewModel;

            // Builds one tab per review record, labelled 1..N. AddButtonsToToolBar adds each
            // button already checked, so all are unchecked afterwards and only the first is
            // activated. For 3 records the tabs read " 1 ", " 2 ", " 3 "; tab 1 is checked,
            // Previous is off and Next is on. With a single record both arrows stay off.
            if (viewModel.ToolBarButtonCount > 0)
            {
                for (int i = 0; i < viewModel.ToolBarButtonCount; i++)
                {
                    AddButtonsToToolBar(i + 1);
                }

                DeactivateToolBarButtons();
                ActivateToolBarButton(0);
                viewModel.SelectedReviewDetailsIndex = 0;
                viewModel.IsPrevButtonEnabled = false;
                if (viewModel.ToolBarButtonCount > 1)
                    viewModel.IsNextButtonEnabled = true;
                else
                    viewModel.IsNextButtonEnabled = false;
            }

            // Snapshot of the caller's earlier instance state. OnWindowClosingHandler copies it
            // back, position by position, when the user confirms closing with unsaved edits.
            PrevInstances = PreviousInstances;

            this.DataContext = viewModel;
            ParentWindow = parentWnd;

            // With no widget manager the constructor stops here. Theming, placement, binding of
            // the comment list, the Closing and Loaded hookups and the comment ID reset are then
            // all skipped.
            WidgetManager guiWidgetManager =
                GUI.GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);

            if (guiWidgetManager == null)
            {
                return;
            }

            ViewUtilities.ApplyThemeToChildWindow((Window)this, (Window)guiWidgetManager.AppMainWindow);
            // Manual startup location is needed for the Top and Left values set below to be used
            // instead of WPF's own placement.
            WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;

            System.Drawing.Rectangle topDockWindowRect = System.Drawing.Rectangle.Empty;
            System.IntPtr ownerHandle = OwnerAppWrapper.GetOwnerWndHandle(DocID);
            System.IntPtr cadMainWndHandle = OwnerAppWrapper.GetCADMainWndHandle(DocID);
            // Screen rectangle of the CAD main window, used as the docking reference. The
            // Right/Bottom > 0 test further down decides whether it can be used.
            Win32Utils.GetWindowRect(cadMainWndHandle, out topDockWindowRect);

            // Starts with the primary screen and switches to the monitor showing the parent
            // window, so sizes are taken from the screen the user is looking at.
            var currScreen = System.Windows.Forms.Screen.PrimaryScreen;

            if (ParentWindow != null)
            {
                System.Windows.Interop.WindowInteropHelper wih = new System.Windows.Interop.WindowInteropHelper(ParentWindow);
                currScreen = System.Windows.Forms.Screen.FromHandle(wih.Handle);
            }

            // Ratio of device pixels (WinForms working area) to WPF device-independent units
            // (SystemParameters), taken from the primary screen. Example at 150% scaling on
            // 1920x1080 with a 40 px taskbar: 1920/1280 = 1.5 and 1040/720 ≈ 1.44, so the scale is
            // 1.5. The working area is then 1280 by about 693 units.
            double scale = Math.Max(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / System.Windows.SystemParameters.PrimaryScreenWidth,
                System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / System.Windows.SystemParameters.PrimaryScreenHeight);

            // Converts the chosen screen's working area into WPF units with the primary-screen
            // scale, because Width, Height and MinHeight are set in WPF units.
            double currScreenWidth = currScreen.WorkingArea.Width / scale;
            double currScreenHeight = currScreen.WorkingArea.Height / scale;

            if (ParentWindow != null)
            {
                // A single tab with no comments gets the compact 525-unit layout, with the comment
                // row at 2*. Any other case gets 85% of the screen height, for example about 589
                // units on a 693-unit-high working area.
                if (viewModel.CurrentInstanceReviewDetails.Count == 1
                    && viewModel.CurrentInstanceReviewDetails[viewModel.SelectedReviewDetailsIndex].capturedImageCommentsList.Count == 0)
                {
                    this.Height = 525.0;
                    GridLength len = new GridLength((2.0), GridUnitType.Star);
                    this.CommentSectionRow.Height = len;
                }
                else
                {
                    this.tbComments.Text = Properties.Resources.CommentsLabel;
                    this.Height = currScreenHeight * 0.85;
                }

                // This overrides the label set just above. It depends only on whether the selected
                // tab has comments: "no comments" when its list is empty, otherwise the normal
                // comments label.
                if (viewModel.CurrentInstanceReviewDetails[viewModel.SelectedReviewDetailsIndex].capturedImageCommentsList.Count == 0)
                    this.tbComments.Text = Properties.Resources.NoCommentsLabel;
                else
                    this.tbComments.Text = Properties.Resources.CommentsLabel;

                // Width starts at 23% of the screen and may grow to 40% but not shrink below its
                // start. On a 1280-unit-wide screen that is 294.4 wide with a maximum of 512.
                // MinHeight also fixes the starting height as the least height.
                this.Width = currScreenWidth * 0.23;
                this.MaxWidth = currScreenWidth * 0.40;
                this.MinWidth = this.Width;
                this.MinHeight = this.Height;

                // Docked placement. The bottom edge lines up with whichever of the CAD window
                // bottom and the parent bottom is higher on screen. Horizontally the window goes
                // left of the parent when there is room, otherwise right of it, otherwise at the
                // CAD window's left edge.
                if (topDockWindowRect.Right > 0 && topDockWindowRect.Bottom > 0)
                {
                    if (topDockWindowRect.Bottom < (ParentWindow.Top + ParentWindow.Height))
                        this.Top = topDockWindowRect.Bottom - this.Height;
                    else
                        this.Top = (ParentWindow.Top + ParentWindow.Height) - this.Height;
                    // Example: parent Left 800 and Width 400 with this window 300 wide give
                    // leftPoint 500 and rightPoint 1200. A CAD left of 0 is not greater than 500,
                    // so Left becomes 500.
                    double leftPoint = (ParentWindow.Left - this.Width);
                    double rightPoint = (ParentWindow.Left + ParentWindow.Width);

                    if (topDockWindowRect.Left > leftPoint)
                    {
                        // Left of the parent is used only when both the screen's left edge and the
                        // CAD window's left edge lie left of leftPoint. Otherwise the window goes
                        // right of the parent if the screen's right edge lies beyond rightPoint
                        // plus this width.
                        if (currScreen.WorkingArea.Left < leftPoint
                            && currScreen.WorkingArea.Left < topDockWindowRect.Left)
                        {
                            this.Left = leftPoint;
                        }
                        else if (currScreen.WorkingArea.Right > (rightPoint + this.Width))
                        {
                            this.Left = rightPoint;
                        }
                        else
                        {
                            this.Left = topDockWindowRect.Left;
                        }
                    }
                    else
                        this.Left = leftPoint;
                }
                else
                {
                    // Without a usable CAD rectangle the window sits flush to the parent's left
                    // side with the two bottom edges aligned.
                    this.Left = ParentWindow.Left - this.Width;
                    this.Top = (ParentWindow.Top + ParentWindow.Height) - this.Height;
                }
            }

            // The comment list shows the selected record's comments, which is record 0 at this
            // point. Tab switches rebind it in ActivateToolBarButton.
            lvCommentSection.ItemsSource = viewModel.CurrentInstanceReviewDetails[viewModel.SelectedReviewDetailsIndex].capturedImageCommentsList;
            lvCommentSection.Visibility = System.Windows.Visibility.Visible;

            // Hook up events.
            this.Closing += new System.ComponentModel.CancelEventHandler(OnWindowClosingHandler);
            this.Loaded += new System.Windows.RoutedEventHandler(OnCaptureImageLoaded);

            // Counter for comment and reply IDs. OnSendClickEventHandler and replyButton_Click
            // post-increment it, and GetListViewItem, DeleteComment and editSendButton_Click use
            // the IDs to match replies to parents.
            lCommentIndex = 0;
        }

        void OnCaptureImageLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Ownership is set once the window is loaded and can be tied to the CAD application
            // window through the parent.
            GuiFramework.ViewUtilities.SetCadAppAsOwner(this, ParentWindow as BaseMainWindow);

            if (RefDefinitions.CADTypes.MSTNPE == GUI.GUIApp.GetGuiAppInstance().CurrentCadType)
            {
                // For ProjectWise: usually open in front of modal parent, but without focus
                Topmost = true;
            }


            // Cuts the tab strip's column to a whole number of 30-unit tab buttons (the width set
            // in AddButtonsToToolBar) plus a fifth of one. Example: ActualWidth 200 gives 200/30 =
            // 6.67, truncated to 6, so the new width is 6.2 × 30 = 186 pixels.
            double separator = MiddleColumn.ActualWidth / 30;
            int visibleBottons = (int)separator;
            double newWidth = (visibleBottons + 0.200) * 30;
            MiddleColumn.Width = new System.Windows.GridLength(newWidth, System.Windows.GridUnitType.Pixel);

            ButtonPanelScrollBar.ScrollToLeftEnd();
        }

        /// <summary>
        /// Gives every current instance the same list argument as its review details.
        /// </summary>
        public void UpdateImage(List<ReviewDetails> InstanceDetails)
        {
            viewModel.CurrentInstances.ForEach(i => i.InstanceReviewDetails = InstanceDetails);
        }

        /// <summary>
        /// Decides what closing means: discard with confirmation when the dialog was edited,
        /// otherwise commit. The whole handler is skipped while the parent window is closing or the
        /// document's data model reports an import in progress.
        /// </summary>
        private void OnWindowClosingHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
            BaseMainWindow parentWnd = ParentWindow as BaseMainWindow;
            HelperClasses.GuiDataModel  DM = GUI.GUIApp.GetGuiAppInstance().GetDataModel(DocID) as HelperClasses.GuiDataModel;
            if ((parentWnd == null || !parentWnd.IsWindowClosingInProgress) && !DM.IsImportInProgress)
            {
                if (viewModel == null)
                    return;

                // Edited state: the user must confirm discarding. On Yes the widget manager is
                // told the view closed without saving, and each current instance gets back the
                // details from PrevInstances at the same position. A null previous list becomes an
                // empty list, and only positions both lists have are restored. On No the close is
                // cancelled.
                if (isCaptureImageEdited)
                {
                    var cancelConfirmation = HelperClasses.ViewHelper.GetCancelConfirmation(DocID, "CaptureImageCancel");
                    if (cancelConfirmation)
                    {
                        WidgetManager guiWidgetManager =
                            GUI.GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);

                        if (guiWidgetManager != null)
                            guiWidgetManager.OnUpdate(new GUI.Interface.Hint(RefDefinitions.HintType.TM_UPDATE_CLOSE_CAPTURE_IMAGE_VIEW), new object[] { viewModel.CurrentInstances });
                        if (viewModel.CurrentInstances != null && PrevInstances != null)
                            for (int j = 0; j < viewModel.CurrentInstances.Count; j++)
                            {
                                if (j < viewModel.CurrentInstances.Count && j < PrevInstances.Count)
                                {
                                    viewModel.CurrentInstances[j].InstanceReviewDetails = PrevInstances[j].InstanceReviewDetails != null ? PrevInstances[j].InstanceReviewDetails : new List<ReviewDetails>();
                                }
                            }
                    }
                    else
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else
                {
                    // Unedited state, which includes an OK close because OK clears the flag before
                    // calling Close. The selected details go to instance 0, are copied to the
                    // other instances, and the close hint carries the instances and the edited
                    // flag.
                    viewModel.CurrentInstances[0].InstanceReviewDetails = viewModel.CurrentInstanceReviewDetails;

                    // Copy review details information from instance 0th to remaining instances.
                    if (viewModel.CurrentInstances.Count > 1)
                        AssignDuplicateRDToInstanceList();

                    WidgetManager guiWidgetManager =
                        GUI.GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);

                    if (guiWidgetManager != null)
                    {
                        guiWidgetManager.OnUpdate(new GUI.Interface.Hint(RefDefinitions.HintType.TM_CLOSE_CAPTURE_IMAGE_VIEW), new object[] { viewModel.CurrentInstances, isCaptureImageEdited });
                    }
                    isCaptureImageEdited = false;
                }

                // The window is taken out of the parent's child window collection and handle list,
                // then the parent is activated so focus returns to it.
                if (ParentWindow != null)
                {
                    if (parentWnd != null)
                    {
                        parentWnd.ChildWindowsCollection.Remove(this);

                        System.Windows.Interop.WindowInteropHelper wih = new System.Windows.Interop.WindowInteropHelper(this);
                        parentWnd.ChildWindowHandles.Remove(wih.Handle);
                    }
                    ParentWindow.Activate();
                }
            }
        }
        /// <summary>
        /// Cancel only closes. OnWindowClosingHandler decides whether to confirm, discard or
        /// commit.
        /// </summary>
        private void OnCancelEventHanlder(object sender, System.Windows.RoutedEventArgs e)
        {
            Close();
        }

        #region Capture Image functionality

        private void OnCaptureImageEventHandler(object sender, System.Windows.RoutedEventArgs e)
        {
            CaptureImageFunction();
        }

        /// <summary>
        /// Marks the dialog edited and gives instance 0 the current details, copied to the others,
        /// before sending the change-report hint with the selected tab index. The image path is
        /// then read back from instance 0's record at that index after the hint was handled. It
        /// becomes the shown ImageSource and is stored on the current record.
        /// </summary>
        private void CaptureImageFunction()
        {
            isCaptureImageEdited = true;
            viewModel.CurrentInstances[0].InstanceReviewDetails = viewModel.CurrentInstanceReviewDetails;

            // Copy review details information from instance 0th to remaining instances.
            if (viewModel.CurrentInstances.Count > 1)
                AssignDuplicateRDToInstanceList();

            WidgetManager guiWidgetManager =
                GUI.GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);

            if (guiWidgetManager != null)
                guiWidgetManager.OnUpdate(new GUI.Interface.Hint(RefDefinitions.HintType.TM_CAPTURE_IMAGE_CHANGE_REPORT), new object[] { viewModel.CurrentInstances, viewModel.SelectedReviewDetailsIndex });
            viewModel.ImageSource = viewModel.CurrentInstances[0].InstanceReviewDetails[viewModel.SelectedReviewDetailsIndex].capturedImageFilePath;
            viewModel.CurrentInstanceReviewDetails[viewModel.SelectedReviewDetailsIndex].capturedImageFilePath = viewModel.ImageSource;
        }

        private void OnDeleteImageEventHandler(object sender, System.Windows.RoutedEventArgs e)
        {
            DeleteImage();
        }

        /// <summary>
        /// Handle deleting image 
        /// </summary>
        private void DeleteImage()
        {
            this.isCaptureImageEdited = true;
            WidgetManager guiWidgetManager =
                GUI.GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);

            if (guiWidgetManager != null)
                guiWidgetManager.OnUpdate(new GUI.Interface.Hint(RefDefinitions.HintType.TM_REMOVE_IMAGE_FROM_REPORT), new object[] { viewModel.CurrentInstances });

            if (this.viewModel.ImageSource != null)
            {
                if (System.IO.File.Exists(viewModel.ImageSource))
                {
                    this.viewModel.CurrentInstanceReviewDetails[viewModel.SelectedReviewDetailsIndex].capturedImageFilePath = string.Empty;
                    this.viewModel.ImageSource = string.Empty;
                }
            }
            this.viewModel.ImageSource = string.Empty;
        }

        #endregion

        #region Comments section

        /// <summary>
        /// Handle clearing comments.
        /// </summary>
        private void OnClearCommentEventHandler(object sender, System.Windows.RoutedEventArgs e)
        {
            ClearComments();
        }

        /// <summary>
        /// Clear Review Comment
        /// </summary>
        private void ClearComments()
        {
            if (lvCommentSection.Items.Count == 0)
                return;

            WidgetManager guiWidgetManager =
                GUI.GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);

            if (guiWidgetManager != null)
            {
                System.Windows.Window ownerWnd = guiWidgetManager != null ? guiWidgetManager.AppMainWindow : null;
                MessageBoxResult result = GuiMessageBox.Show(ownerWnd,
                  Properties.Resources.MsgCaptureImageCmntClearWarning,
                  Properties.Resources.titleWarning,
                  MessageBoxButton.YesNo);

                if (result != MessageBoxResult.Yes)
                    return;
            }


            // Hides the suggestion popup and lets the comments section span two grid columns
            // before the clear hint goes out.
            this.isCaptureImageEdited = true;
            this.lbSuggestionBorder.Visibility = System.Windows.Visibility.Hidden;
            this.CommentsSection.SetValue(System.Windows.Controls.Grid.ColumnSpanProperty, 2);

            if (guiWidgetManager != null)
                guiWidgetManager.OnUpdate(new GUI.Interface.Hint(RefDefinitions.HintType.TM_FAILURE_CAPTURE_IMAGE_CLEAR_COMMENTS), new object[] { viewModel.CurrentInstances });

            // Clears the bound comment text, the unprocessed comment string and the comment list
            // of the selected record, so all three forms of the comments stay empty together.
            this.viewModel.ImageComments = "";
            this.viewModel.CurrentInstanceReviewDetails[viewModel.SelectedReviewDetailsIndex].capturedImageCommentsUnProcessed = string.Empty;
            this.viewModel.CurrentInstanceReviewDetails[viewModel.SelectedReviewDetailsIndex].capturedImageCommentsList.Clear();

            if (viewModel.IsInstanceIgnored)
                viewModel.OnPropertyChanged("CanCapture");
        }

        private void OnViewCommentsEventHandler(object sender, System.Windows.RoutedEventArgs e)
        {
            // Marks the document's review comment as opened, then opens the comments file in
            // Notepad with its path as the argument.
            DocumentDataManager Document = GUI.GUIApp.GetGuiAppInstance().GetDocument(DocID);
            if (Document != null)
                Document.IsReviewCommentOpened = true;

            lbSuggestionBorder.Visibility = System.Windows.Visibility.Hidden;
            String comments = GUI.HelperClasses.UtilityHelper.GetCommentsFile();
            System.Diagnostics.Process.Start("notepad.exe", comments);
        }

        #endregion

        #endregion

        #region control event handler

        /// <summary>
        /// Before closing, each record rebuilds its comment text and display comment from its
        /// comment list. Records with both an empty image path and empty unprocessed comments are
        /// listed by 1-based number in a Yes/No warning. For example, empty records at indexes 0
        /// and 2 give "1, 3". Any answer other than Yes keeps the dialog open.
        /// </summary>
        private void OnOkClickEventHandler(object sender, System.Windows.RoutedEventArgs e)
        {

            bool bConfirmed = true;
            foreach (ReviewDetails details in viewModel.CurrentInstanceReviewDetails)
            {
                // Update Display Comment from comment list.
                details.GenerateCommentText();
                details.GenerateDispCommentFromList();
            }
            WidgetManager guiWidgetManager = GUI.GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            var emptyRecordNumbers = viewModel.CurrentInstanceReviewDetails.Select((item, i) => new { index = i, item }).Where(p => p.item.capturedImageFilePath == string.Empty && p.item.capturedImageCommentsUnProcessed == string.Empty).Select(item => item.index).ToList();
            // Joins the 1-based numbers with ", ": the separator is added only when the builder
            // already has text, so there is none before the first number.
            string emptyRecordNumbersString = emptyRecordNumbers.Aggregate(new System.Text.StringBuilder(), (current, next) => current.Append(current.Length == 0 ? "" : ", ").Append(next + 1)).ToString();
            if(!string.IsNullOrEmpty(emptyRecordNumbersString))
            {
                System.Windows.Window ownerWnd = guiWidgetManager != null ? guiWidgetManager.AppMainWindow : null;
                MessageBoxResult result = GuiMessageBox.Show(ownerWnd,
                  string.Format(Properties.Resources.MsgCaptureImageOkWarning,emptyRecordNumbersString),
                  Properties.Resources.titleWarning,
                  MessageBoxButton.YesNo);
                
                if(result != MessageBoxResult.Yes)
                    return;
            }
            if (bConfirmed)
            {
                // Remove the empty records from the list while OK button is pressed.
                viewModel.CurrentInstanceReviewDetails.RemoveAll(x => string.IsNullOrEmpty(x.capturedImageFilePath) && string.IsNullOrEmpty(x.capturedImageCommentsUnProcessed));

                // Update the first review details information from current review details information.
                viewModel.CurrentInstances[0].InstanceReviewDetails = viewModel.CurrentInstanceReviewDetails;

                // Copy review details information from instance 0th to remaining instances.
                if (viewModel.CurrentInstances.Count > 1)
                    AssignDuplicateRDToInstanceList();

                // After the close hint, the ignore option chosen at construction runs.
                // IGNORE_CURRENT sends the failed-instance ignore hint. IGNORE_SIMILAR first marks
                // every instance ignored and then sends the tests-to-ignore hint. The last
                // instance's extra info is then reported as the last ignored test.
                if (guiWidgetManager != null)
                {
                    guiWidgetManager.OnUpdate(new GUI.Interface.Hint(RefDefinitions.HintType.TM_CLOSE_CAPTURE_IMAGE_VIEW), new object[] { viewModel.CurrentInstances, isCaptureImageEdited });

                    if (eIgnoreInstanceOnOk == GUI.HelperClasses.IgnoreOptions.IGNORE_CURRENT)
                        guiWidgetManager.OnUpdate(new GUI.Interface.Hint(RefDefinitions.HintType.TM_FAILED_INSTANCE_INGORE), new object[] { viewModel.CurrentInstances });
                    else if (eIgnoreInstanceOnOk == GUI.HelperClasses.IgnoreOptions.IGNORE_SIMILAR)
                    {
                        this.viewModel.CurrentInstances.ForEach(i => i.IsIgnored = true);
                        guiWidgetManager.OnUpdate(new GUI.Interface.Hint(RefDefinitions.HintType.TM_UPDATE_TESTS_TO_IGNORE), new object[] { viewModel.CurrentInstances });
                    }

                    if (viewModel.CurrentInstances != null)
                        guiWidgetManager.OnUpdate(new GUI.Interface.Hint(RefDefinitions.HintType.TM_UPDATE_LAST_IGNORED_TEST_INFO), new object[] { GUI.HelperClasses.UtilityHelper.GetInstanceAdditionalInfo(viewModel.CurrentInstances.LastOrDefault()), Properties.Resources.LabelFailedInstanceDesc });
                }
                // Clearing the flag before Close sends OnWindowClosingHandler down its commit
                // branch instead of asking for discard confirmation.
                isCaptureImageEdited = false;
                Close();

            }
        }

        /// <summary>
        /// Shows record 0's image when the view model has records, otherwise no image. Every
        /// instance's own details are then replaced with a new empty list. The view model's current
        /// records are not changed, and those are what OK and closing write back.
        /// </summary>
        void OnWindowLoaded(object sender, System.Windows.RoutedEventArgs e)
        {

            if (viewModel.CurrentInstances != null && viewModel.CurrentInstances.Count > 0)
            {
                if (viewModel.CurrentInstanceReviewDetails.Count > 0)
                    viewModel.ImageSource = viewModel.CurrentInstanceReviewDetails[0].capturedImageFilePath;
                else
                    viewModel.ImageSource = string.Empty;
                viewModel.CurrentInstances.ForEach(i => i.InstanceReviewDetails = new List<ReviewDetails>());
            }
            else
            {
                viewModel.ImageSource = string.Empty;
                viewModel.CurrentInstances.ForEach(i => i.InstanceReviewDetails = new List<ReviewDetails>());
            }
        }

        /// <summary>
        /// Handle modification on review comment. 
        /// </summary>
        private void OnCommentModify(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (CommentBox.Text != "")
            {
                SendButton.IsEnabled = true;
                SendButtonImage.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("../Images/Send.png", UriKind.Relative));
            }
            else
            {
                SendButton.IsEnabled = false;
                SendButtonImage.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("../Images/SendDisabled.png", UriKind.Relative));

            }
            
            if (this.CommentBoxValidText.Visibility == System.Windows.Visibility.Visible)
            {
                CommentsSection.BorderBrush = System.Windows.Media.Brushes.Teal;
                this.CommentBoxValidText.Visibility = System.Windows.Visibility.Hidden;
            }
            isCaptureImageEdited = true;
            SuggestionsOnTextChanged(sender, e);
        }

        /// <summary>
        /// Handle selecting comment suggestion
        /// </summary>
        private void OnSuggestionSelection(object sender, System.Windows.RoutedEventArgs e)
        {
            string selectedSuggestion = (string)lbSuggestion.SelectedItem;
            if (!string.IsNullOrEmpty(selectedSuggestion))
            {
                this.lbSuggestionBorder.Visibility = System.Windows.Visibility.Hidden;
                string selectedText = editingTB.Text;

                int caretIndex = editingTB.CaretIndex;
                string[] allword = null;
                allword = selectedText.Split(' ');
                if (allword.Length < 1)
                    return;
                // The letters just before the caret, the word typed so far, are replaced by the
                // chosen suggestion. Typing "check wa" and picking "wall " gives "check wall ".
                int wordStart = caretIndex;
                while (wordStart > 0 && char.IsLetter(selectedText[wordStart - 1]))
                    wordStart--;
                // The suggestion is inserted where the typed word began; suggestions carry a
                // trailing space.
                selectedText = selectedText.Remove(wordStart, caretIndex - wordStart).Insert(wordStart, selectedSuggestion);
                // The text is replaced as a whole and the caret then moves to just after the
                // inserted suggestion. For "check wa" with "wall " chosen, the caret ends at index
                // 11.
                editingTB.Clear();
                editingTB.Text = selectedText;
                this.lbSuggestionBorder.Visibility = System.Windows.Visibility.Hidden;
                editingTB.CaretIndex = wordStart + selectedSuggestion.Length;
                editingTB.Focus();
            }
            // Leaves the suggestion list with nothing selected once the choice has been used or
            // found empty.
            lbSuggestion.SelectedIndex = -1;
        }

        /// <summary>
        /// Turns star and auto rows into fixed pixel sizes equal to their first measured sizes. The
        /// send and cancel buttons each get half the compose box height, and the compose section
        /// starts hidden. The image row keeps its measured height when the tab has no comments.
        /// Otherwise it takes the image height plus 14, or the row height if the image has no
        /// height yet.
        /// </summary>
        private void SetWindowControlsSize()
        {
            double titleRowHight = CommentTitleRow.ActualHeight;
            CommentTitleRow.Height = new GridLength(titleRowHight, GridUnitType.Pixel);
            double commentBoxHight = CommentBox.ActualHeight;
            SendButton.Height = commentBoxHight / 2;
            addCancelButton.Height = commentBoxHight / 2;
            CommentsSection.Visibility = System.Windows.Visibility.Hidden;

            double bottonRowHight = OkCancelRow.ActualHeight;
            IconsRow.Height = new GridLength(bottonRowHight, GridUnitType.Pixel);
            double iconColumnWidth = IconsColumn2.ActualWidth;
            IconsColumn2.Width = new GridLength(iconColumnWidth, GridUnitType.Pixel);

            this.AddButton.Height = this.PrevButton.ActualHeight;
            if (viewModel.CurrentInstanceReviewDetails[viewModel.SelectedReviewDetailsIndex].capturedImageCommentsList.Count == 0)
            {
                double imageRowHight = ImageRow.ActualHeight;
                ImageRow.Height = new GridLength(imageRowHight, GridUnitType.Pixel);
            }
            else
            {
                double imageHeight = CapturedImage.ActualHeight > 0 ? CapturedImage.ActualHeight + 14 : ImageRow.ActualHeight;
                ImageRow.Height = new GridLength(imageHeight, GridUnitType.Pixel);
            }
        }

        /// <summary>
        /// Hides the edit and delete buttons of one comment row, but only when both are found in
        /// its template. If either is missing, neither is hidden.
        /// </summary>
        private void HideEditDeleteButtons(System.Windows.Controls.ListViewItem lvi)
        {
            System.Windows.Controls.Button editButton = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.Button>(lvi, "editButton");
            System.Windows.Controls.Button deleteButton = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.Button>(lvi, "deleteButton");
            if ((editButton != null) && (deleteButton != null))
            {
                editButton.Visibility = System.Windows.Visibility.Hidden;
                deleteButton.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Only the current user's own comments keep edit and delete buttons. Comments by other
        /// users, comments marked as old UI, and comments whose author is the unknown label lose
        /// them. In each comment's nested reply list, replies by other users lose them as well. It
        /// depends on list containers already being generated.
        /// </summary>
        private void SetWindowButtonVisibility()
        {
            foreach (var item in lvCommentSection.Items)
            {
                Comment cTemp = (Comment)item;
                int index = lvCommentSection.Items.IndexOf(item);
                System.Windows.Controls.ListViewItem lvi = lvCommentSection.ItemContainerGenerator.ContainerFromIndex(index) as System.Windows.Controls.ListViewItem;
                if (GetCurrentUser() != cTemp.Username || cTemp.IsOldUICmnt || Properties.Resources.Comment_Info_Unknown == cTemp.Username)
                {
                    HideEditDeleteButtons(lvi);
                }


                System.Windows.Controls.ListView LView = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.ListView>(lvi, "ReplyListView");
                if (LView != null)
                {

                    foreach (var reply in cTemp.replies)
                    {
                        if (GetCurrentUser() != reply.Username)
                        {
                            int replyIndex = LView.Items.IndexOf(reply);
                            System.Windows.Controls.ListViewItem lviReply = LView.ItemContainerGenerator.ContainerFromIndex(replyIndex) as System.Windows.Controls.ListViewItem;
                            HideEditDeleteButtons(lviReply);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// At SourceInitialized the native window handle exists but the window is not shown yet, so
        /// sizes can be fixed and styles changed before the first display.
        /// </summary>
        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            SetWindowControlsSize();
            SetWindowButtonVisibility();

            // Removes the minimize and maximize boxes, adds the help button, forces a frame
            // redraw, and then hooks the window procedure so the help click reaches HelpHook.
            IntPtr handle = new System.Windows.Interop.WindowInteropHelper(this).Handle;

            uint style = Win32Utils.GetWindowLong(handle, GWL_STYLE);
            style &= ~(WS_MAXIMIZEBOX | WS_MINIMIZEBOX);
            Win32Utils.SetWindowLong(handle, GWL_STYLE, style);

            style = Win32Utils.GetWindowLong(handle, GWL_EXSTYLE);
            style |= WS_EX_CONTEXTHELP;
            Win32Utils.SetWindowLong(handle, GWL_EXSTYLE, style);

            Win32Utils.SetWindowPos(handle, IntPtr.Zero, 0, 0, 0, 0,
                (SWP_FRAMECHANGED | SWP_NOMOVE | SWP_NOSIZE | SWP_NOZORDER));


            System.Windows.PresentationSource source = (System.Windows.PresentationSource)System.Windows.PresentationSource.FromVisual(this);
            ((System.Windows.Interop.HwndSource)source).AddHook(new System.Windows.Interop.HwndSourceHook(HelpHook));
        }
        /// <summary>
        /// Catches WM_SYSCOMMAND for the caption help button. Windows uses the low four bits of
        /// wParam internally, so they are masked off before comparing with SC_CONTEXTHELP. The same
        /// topic is opened as a CHM topic for MSTNCONNECT and through ShowHelp for other CAD types.
        /// Setting handled stops default processing.
        /// </summary>
        private IntPtr HelpHook(IntPtr hwnd, Int32 msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_SYSCOMMAND)
            {
                if ((wParam.ToInt32() & 0xfff0) == SC_CONTEXTHELP)
                {
                    if (RefDefinitions.CADTypes.MSTNCONNECT == GUI.GUIApp.GetGuiAppInstance().CurrentCadType)
                    {
                        ViewUtilities.OpenChmWithTopic("19012");
                    }
                    else
                    {
                        ViewUtilities.ShowHelp("19012");
                    }
                    handled = true;
                }
            }
            return IntPtr.Zero;
        }

        private void OnTabAddButtonClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // The new tab's number is the button count plus one. The new button is appended
            // checked and, being last, leaves Next disabled and Previous enabled. The comment ID
            // counter carries on, so IDs stay distinct when earlier tabs get more comments.
            int tabNumber = ButtonPanel.Children.Count;
            DeactivateToolBarButtons();
            AddButtonsToToolBar(tabNumber + 1);

            // The view model adds the new record. The comment list is then bound to the record
            // that is selected after that call, and the compose box and label follow it.
            viewModel.AddNewReviewDetails();
            this.isCaptureImageEdited = true;
            viewModel.IsNextButtonEnabled = false;
            viewModel.IsPrevButtonEnabled = true;
            lvCommentSection.ItemsSource = viewModel.CurrentInstanceReviewDetails[viewModel.SelectedReviewDetailsIndex].capturedImageCommentsList;
            lvCommentSection.Visibility = System.Windows.Visibility.Visible;
            SetCommentBoxVisibility(viewModel.SelectedReviewDetailsIndex);
            DisplayCommentsLabel();
        }

        /// <summary>
        /// The "no comments" label appears only when the selected tab has no comments and the
        /// compose section is not open. Otherwise the normal label shows. The send and cancel
        /// buttons are made visible in both cases.
        /// </summary>
        private void DisplayCommentsLabel()
        {
            if (viewModel.CurrentInstanceReviewDetails[viewModel.SelectedReviewDetailsIndex].capturedImageCommentsList.Count == 0
                    && CommentsSection.Visibility != System.Windows.Visibility.Visible)
            {
                this.tbComments.Text = Properties.Resources.NoCommentsLabel;
            }
            else
            {
                this.tbComments.Text = Properties.Resources.CommentsLabel;
            }

            SendButton.Visibility = System.Windows.Visibility.Visible;
            addCancelButton.Visibility = System.Windows.Visibility.Visible;

        }

        /// <summary>
        /// Creates one tab button labelled with the padded number, 30 units wide to match the width
        /// used in OnCaptureImageLoaded. Its automation ID ends with the same number. It starts
        /// checked, gets the click and preview-left-button handlers and the shared context menu,
        /// styled from the main window when one exists. Inserting at the current child count places
        /// it last.
        /// </summary>
        private void AddButtonsToToolBar(int buttonHeader)
        {
            int currentButtonCounter = ButtonPanel.Children.Count;
            System.Windows.Controls.Primitives.ToggleButton toolBarButton = new System.Windows.Controls.Primitives.ToggleButton();
            toolBarButton.Content = " " + buttonHeader.ToString() + " ";
            toolBarButton.Width = 30;
            string strbtnAutoId = "CAPTURE_BTN_PANEL_BTN_" + buttonHeader.ToString();
            toolBarButton.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, strbtnAutoId);
            toolBarButton.IsChecked = true;
            toolBarButton.Click += new System.Windows.RoutedEventHandler(OnTabButtonClick);
            toolBarButton.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(OnTabButtonRightClick);

            System.Windows.Controls.ContextMenu ToolBarButtonContextMenu = this.FindResource("ToolBarButtonContextMenu") as System.Windows.Controls.ContextMenu;
            toolBarButton.ContextMenu = ToolBarButtonContextMenu;

            WidgetManager guiWidgetManager =
                GUI.GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);

            if (guiWidgetManager != null &&
                guiWidgetManager.AppMainWindow != null)
            {
                toolBarButton.ContextMenu.Style = (System.Windows.Style)guiWidgetManager.AppMainWindow.Resources["ContextMenuNoIconTemplate"];
            }

            ButtonPanel.Children.Insert(currentButtonCounter, toolBarButton);
        }

        /// <summary>
        /// The tab index comes from the button's position in ButtonPanel. Previous turns off on the
        /// first tab and Next on the last. Example with 3 tabs: clicking the second gives index 1
        /// and both arrows on; clicking the third gives index 2, and 2 + 1 &gt; 2 turns Next off.
        /// </summary>
        private void OnTabButtonClick(object sender, System.Windows.RoutedEventArgs e)
        {
            DeactivateToolBarButtons();
            System.Windows.Controls.Primitives.ToggleButton sb_tempButton = sender as System.Windows.Controls.Primitives.ToggleButton;
            SetCommentBoxVisibility(ButtonPanel.Children.IndexOf(sb_tempButton));
            ActivateToolBarButton(ButtonPanel.Children.IndexOf(sb_tempButton));
            int index = viewModel.SelectedReviewDetailsIndex;

            if (index - 1 < 0)
                viewModel.IsPrevButtonEnabled = false;
            else
                viewModel.IsPrevButtonEnabled = true;
            if (index + 1 > ButtonPanel.Children.Count - 1)
                viewModel.IsNextButtonEnabled = false;
            else
                viewModel.IsNextButtonEnabled = true;

            DisplayCommentsLabel();
        }

        /// <summary>
        /// Attached to PreviewMouseLeftButtonDown, so it runs before the tab's Click. While a
        /// compose, reply or edit box still holds pending input, the press is marked handled and
        /// the tab does not change. Otherwise all tabs are unchecked and the pressed one is
        /// checked.
        /// </summary>
        private void OnTabButtonRightClick(object sender, System.Windows.RoutedEventArgs e)
        {

            if (!IsActionAllowed(null))
            {
                e.Handled = true;
            }
            else
            {
                DeactivateToolBarButtons();
                System.Windows.Controls.Primitives.ToggleButton sb_tempButton = sender as System.Windows.Controls.Primitives.ToggleButton;
                sb_tempButton.IsChecked = true;
            }
        }
        /// <summary>
        /// Unchecks every toggle button in the panel and sets its ClickMode to Release. Other child
        /// types are skipped.
        /// </summary>
        private void DeactivateToolBarButtons()
        {
            foreach (var item in ButtonPanel.Children)
            {
                if (item is System.Windows.Controls.Primitives.ToggleButton)
                {
                    (item as System.Windows.Controls.Primitives.ToggleButton).IsChecked = false;
                    (item as System.Windows.Controls.Primitives.ToggleButton).ClickMode = System.Windows.Controls.ClickMode.Release;
                }
                else
                {
                    continue;
                }
            }
        }

        /// <summary>
        /// Selects the record in the view model, checks its button and hides suggestions. A
        /// non-empty draft for the tab is put back in the compose box; an empty draft leaves the
        /// box text as it is. The list is rebound while hidden, then a Background-priority
        /// dispatcher flush lets the ListView generate item containers. Only after that can
        /// SetWindowButtonVisibility find the edit and delete buttons.
        /// </summary>
        private void ActivateToolBarButton(int buttonIndex)
        {
            System.Windows.Controls.Primitives.ToggleButton tempButton = ButtonPanel.Children[buttonIndex] as System.Windows.Controls.Primitives.ToggleButton;

            viewModel.SelectedDetails(buttonIndex);

            tempButton.IsChecked = true;
            this.lbSuggestionBorder.Visibility = System.Windows.Visibility.Hidden;

            if (!string.IsNullOrEmpty(viewModel.CurrentInstanceReviewDetails[buttonIndex].currentComment))
            {
                this.CommentBox.Text = viewModel.CurrentInstanceReviewDetails[buttonIndex].currentComment;
            }

            lvCommentSection.ItemsSource = viewModel.CurrentInstanceReviewDetails[buttonIndex].capturedImageCommentsList;
            lvCommentSection.Visibility = System.Windows.Visibility.Hidden;

            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
            new Action(delegate { }));

            this.SetWindowButtonVisibility();
            lvCommentSection.Visibility = System.Windows.Visibility.Visible;
        }

        private void OnTabDeleteButtonClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // The tab comes from the context menu's PlacementTarget, because the menu item itself
            // is the sender.
            System.Windows.Controls.Primitives.ToggleButton tempButton = ((sender as System.Windows.Controls.MenuItem).Parent as System.Windows.Controls.ContextMenu).PlacementTarget as System.Windows.Controls.Primitives.ToggleButton;
            WidgetManager guiWidgetManager = GUI.GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            System.Windows.Window ownerWnd = guiWidgetManager != null ? guiWidgetManager.AppMainWindow : null;
            MessageBoxResult result = GuiMessageBox.Show(ownerWnd,
                                    Properties.Resources.MsgCaptureDeleteWarning,
                                    Properties.Resources.titleWarning,
                                    MessageBoxButton.YesNo);
            if (result != MessageBoxResult.Yes)
                return;
            isCaptureImageEdited = true;
            int index = ButtonPanel.Children.IndexOf(tempButton);

            // With several tabs, the record and its button are removed, the remaining tabs are
            // renumbered, and the index moves back when the last tab was removed. Example:
            // deleting tab 3 of 3 (index 2) leaves 2 tabs, and 2 > 1 gives index 1. With one tab
            // left, its comments and image are cleared and the capture routine runs instead.
            // Clearing comments asks its own question when comments exist.
            if (ButtonPanel.Children.Count > 1)
            {
                viewModel.RemoveReviewDetails(index);
                ButtonPanel.Children.RemoveAt(index);
                UpdateToolBar();
                DeactivateToolBarButtons();
                if (index > ButtonPanel.Children.Count - 1)
                    index--;
            }
            else
            {
                ClearComments();
                DeleteImage();
                CaptureImageFunction();
            }

            SetCommentBoxVisibility(index);
            ActivateToolBarButton(index);
        }

        /// <summary>
        /// Moves one tab right. Previous is turned on. Reaching or passing the last tab clamps the
        /// index there and turns Next off. When the right scroll arrow is visible, the strip
        /// scrolls right by two lines to keep the new tab in view.
        /// </summary>
        private void OnTabNextButtonClick(object sender, System.Windows.RoutedEventArgs e)
        {
            DeactivateToolBarButtons();

            int index = viewModel.SelectedReviewDetailsIndex + 1;

            viewModel.IsPrevButtonEnabled = true;
            if (index < ButtonPanel.Children.Count - 1)
            {

            }
            else
            {
                viewModel.IsNextButtonEnabled = false;
                index = ButtonPanel.Children.Count - 1;
            }

            SetCommentBoxVisibility(index);
            ActivateToolBarButton(index);

            if (NextWrapButton.Visibility == System.Windows.Visibility.Visible)
            {
                ButtonPanelScrollBar.LineRight();
                ButtonPanelScrollBar.LineRight();
            }

            DisplayCommentsLabel();
        }

        /// <summary>
        /// Mirror of the Next handler: moves one tab left, turns Next on, and clamps to index 0
        /// with Previous turned off. It scrolls left by two lines while the left arrow is visible.
        /// </summary>
        private void OnTabPreviousButtonClick(object sender, System.Windows.RoutedEventArgs e)
        {
            DeactivateToolBarButtons();

            int index = viewModel.SelectedReviewDetailsIndex - 1;

            viewModel.IsNextButtonEnabled = true;
            if (index > 0)
            {

            }
            else
            {
                viewModel.IsPrevButtonEnabled = false;
                index = 0;
            }

            SetCommentBoxVisibility(index);
            ActivateToolBarButton(index);
            if (PrevWrapButton.Visibility == System.Windows.Visibility.Visible)
            {
                ButtonPanelScrollBar.LineLeft();
                ButtonPanelScrollBar.LineLeft();
            }

            DisplayCommentsLabel();
        }
        /// <summary>
        /// The compose section is open exactly when the record at that index has a non-empty saved
        /// draft.
        /// </summary>
        private void SetCommentBoxVisibility(int index)
        {
            if (!string.IsNullOrEmpty(viewModel.CurrentInstanceReviewDetails[index].currentComment))
            {
                CommentsSection.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                CommentsSection.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Saves the trimmed compose text as the selected record's draft when focus leaves, so
        /// SetCommentBoxVisibility and ActivateToolBarButton can restore it after a tab switch.
        /// </summary>
        private void CommentBox_LostKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            viewModel.CurrentInstanceReviewDetails[viewModel.SelectedReviewDetailsIndex].currentComment = (sender as System.Windows.Controls.TextBox).Text.Trim();
        }
        /// <summary>
        /// Renumbers toggle buttons 1..N in panel order after a removal. With tabs " 1 ", " 2 ", "
        /// 3 " and the second deleted, the remaining two become " 1 " and " 2 ".
        /// </summary>
        private void UpdateToolBar()
        {
            int count = 0;
            foreach (var item in ButtonPanel.Children)
            {
                if (item is System.Windows.Controls.Primitives.ToggleButton)
                {
                    count++;
                    (item as System.Windows.Controls.Primitives.ToggleButton).Content = " " + count.ToString() + " ";
                }
                else
                {
                    continue;
                }
            }

        }

        /// <summary>
        /// When the buttons are wider than their column, the strip scrolls to its right end so a
        /// newly appended tab shows.
        /// </summary>
        public void OnButtonPanelSizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {

            if (MiddleColumn.ActualWidth < ButtonPanel.ActualWidth)
            {
                this.ButtonPanelScrollBar.ScrollToRightEnd();
            }
        }

        /// <summary>
        /// PART_HorizontalScrollBar is the scroll bar part inside the ScrollViewer template. Its
        /// Value, Minimum and Maximum drive the arrow buttons.
        /// </summary>
        public void OnButtonPanelScrollBarLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Controls.ScrollViewer sv = sender as System.Windows.Controls.ScrollViewer;
            HorizontalScorllBar = sv.Template.FindName("PART_HorizontalScrollBar", sv) as System.Windows.Controls.Primitives.ScrollBar;
            UpdateScrollBarButtonVisiblity();
        }

        public void OnButtonPanelScrollBarSizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            UpdateScrollBarButtonVisiblity();
        }

        public void OnButtonPanelScrollBarScollChanged(object sender, System.Windows.Controls.ScrollChangedEventArgs e)
        {
            UpdateScrollBarButtonVisiblity();
        }

        /// <summary>
        /// Shows the scroll arrows only when the tab buttons are wider than the viewer plus any
        /// arrows already visible. The left arrow then hides at the scroll minimum and the right
        /// arrow at the maximum. Example: 8 tabs × 30 = 240 against a 150-wide viewer with no
        /// arrows overflows. At the minimum only the right arrow shows.
        /// </summary>
        private void UpdateScrollBarButtonVisiblity()
        {
            if (HorizontalScorllBar == null)
                return;
            double toolBarButtonPanelWidth = 0;
            foreach (System.Windows.UIElement item in this.ButtonPanel.Children)
            {
                if (item is System.Windows.FrameworkElement)
                {
                    System.Windows.FrameworkElement FEItem = (System.Windows.FrameworkElement)item;
                    toolBarButtonPanelWidth += FEItem.ActualWidth;
                }
            }
            double scrollBarWidth = ButtonPanelScrollBar.ActualWidth;
            if (PrevWrapButton.Visibility == System.Windows.Visibility.Visible) scrollBarWidth += PrevWrapButton.ActualWidth;
            if (NextWrapButton.Visibility == System.Windows.Visibility.Visible) scrollBarWidth += NextWrapButton.ActualWidth;

            System.Windows.Visibility prevBtnVisiblity, nextBtnVisiblity;
            if (scrollBarWidth < toolBarButtonPanelWidth)
            {

                bool isScrollBarStart = false;
                bool isScrollBarEnd = false;
                if (HorizontalScorllBar != null)
                {
                    if (HorizontalScorllBar.Value == HorizontalScorllBar.Maximum) isScrollBarEnd = true;
                    if (HorizontalScorllBar.Value == HorizontalScorllBar.Minimum) isScrollBarStart = true;
                }

                if (isScrollBarStart) prevBtnVisiblity = System.Windows.Visibility.Collapsed;
                else prevBtnVisiblity = System.Windows.Visibility.Visible;

                if (isScrollBarEnd) nextBtnVisiblity = System.Windows.Visibility.Collapsed;
                else nextBtnVisiblity = System.Windows.Visibility.Visible;

            }
            else
            {
                prevBtnVisiblity = System.Windows.Visibility.Collapsed;
                nextBtnVisiblity = System.Windows.Visibility.Collapsed;
            }

            this.PrevWrapButton.Visibility = prevBtnVisiblity;
            this.NextWrapButton.Visibility = nextBtnVisiblity;
        }

        #endregion
        #region Comment Delete Edit
        /// <summary>
        /// Comment last picked by a reply, edit or delete handler from the sender's DataContext.
        /// DeleteComment and the edit paths act on it.
        /// </summary>
        private Comment currComment;
        /// <summary>
        /// Text box that last raised a text change. OnSuggestionSelection inserts the chosen
        /// suggestion into it.
        /// </summary>
        private TextBox editingTB;
        int lCommentIndex = 0;

        /// <summary>
        /// Adds a reply under the comment whose reply button was pressed. The reply's text comes
        /// from the ReplyTextBox in that comment's row. It is marked IsReply, takes the parent's ID
        /// as ParentID and gets the next ID from the counter. The box is then cleared and the
        /// comment view scrolled down.
        /// </summary>
        private void replyButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            currComment = (Comment)(sender as FrameworkElement).DataContext;
            int index = lvCommentSection.Items.IndexOf(currComment);
            System.Windows.Controls.ListViewItem mvi = lvCommentSection.ItemContainerGenerator.ContainerFromIndex(index) as System.Windows.Controls.ListViewItem;
            System.Windows.Controls.TextBox editTB = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.TextBox>(mvi, "ReplyTextBox");
            if (editTB != null)
            {
                currComment.replies.Add(new Comment { Username = GetCurrentUser(), MsgTimeStamp = GetCurrentTimestamp(), ReviewComment = editTB.Text, replies = new ObservableCollection<Comment>(), IsReply = true, ParentID = currComment.ID, ID = lCommentIndex++ });
                editTB.Clear();
                CommentsSV.ScrollToVerticalOffset(mvi.ActualHeight + 25);
            }

        }
        /// <summary>
        /// The user name is looked up once per window and cached. The unknown label is used when
        /// there is no document or its userID is empty. SetWindowButtonVisibility compares authors
        /// against this value.
        /// </summary>
        private bool m_IsCurrUserDispNameFeatched = false;
        private string m_CurrUserDispName = Properties.Resources.Comment_Info_Unknown;
        private string GetCurrentUser()
        {
            if (!m_IsCurrUserDispNameFeatched)
            {
                DocumentDataManager Document = GUI.GUIApp.GetGuiAppInstance().GetDocument(DocID);
                if (Document != null && !string.IsNullOrEmpty(Document.userID))
                {
                    m_CurrUserDispName = Document.userID;
                }
                else
                {
                    m_CurrUserDispName = Properties.Resources.Comment_Info_Unknown;
                }
                m_IsCurrUserDispNameFeatched = true;
            }
            return m_CurrUserDispName;
        }
        public string GetReviewComment()
        {
            return CommentBox.Text;
        }

        /// <summary>
        /// Formats the current local time as a two-digit day, full month name, four-digit year, and
        /// 12-hour time with the AM/PM designator, using the current culture. The unknown label is
        /// returned only if formatting gives null or empty text.
        /// </summary>
        public string GetCurrentTimestamp()
        {
            string formatedDateString = DateTime.Now.ToString("dd MMMM yyyy, hh:mm tt");
            if (null != formatedDateString && String.Empty != formatedDateString)
                return formatedDateString;
            else
                return Properties.Resources.Comment_Info_Unknown;
        }

        /// <summary>
        /// A reply is found by scanning top-level items for the one whose ID matches its ParentID,
        /// then that parent's replies for its own ID. The method returns right after RemoveAt,
        /// because moving on in a foreach over a changed collection throws. A top-level comment is
        /// removed from the selected record's list together with its replies.
        /// </summary>
        private void DeleteComment()
        {
            if (currComment.IsReply)
            {

                foreach (var item in lvCommentSection.Items)
                {
                    Comment cTemp = (Comment)item;
                    if (cTemp.ID != currComment.ParentID) continue;

                    foreach (var reply in cTemp.replies)
                    {
                        if (reply.ID != currComment.ID) continue;
                        int index = cTemp.replies.IndexOf(reply);
                        cTemp.replies.RemoveAt(index);
                        return;
                    }
                }
            }
            else
            {
                viewModel.CurrentInstanceReviewDetails[viewModel.SelectedReviewDetailsIndex].capturedImageCommentsList.Remove(currComment);
            }
        }
        /// <summary>
        /// Posts the compose text as a new top-level comment (ParentID -1, next ID) on the selected
        /// tab. It then clears and closes the compose area, disables send and drops the saved
        /// draft.
        /// </summary>
        private void OnSendClickEventHandler(object sender, System.Windows.RoutedEventArgs e)
        {
            lvCommentSection.Visibility = System.Windows.Visibility.Visible;
            Comment c = new Comment {Username = GetCurrentUser(), ReviewComment = GetReviewComment(), MsgTimeStamp = GetCurrentTimestamp(), replies = new ObservableCollection<Comment>(), ParentID = -1, ID = lCommentIndex++};
            viewModel.CurrentInstanceReviewDetails[viewModel.SelectedReviewDetailsIndex].capturedImageCommentsList.Add(c);
            CommentBox.Clear();

            SendButton.IsEnabled = false;
            SendButtonImage.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("../Images/SendDisabled.png", UriKind.Relative));
            CommentsSection.Visibility = System.Windows.Visibility.Hidden;
            GridLength grdLen = new GridLength(0, GridUnitType.Auto);
            this.CommentBoxRow.Height = grdLen;

            // reset comment, in case cancel editing
            viewModel.CurrentInstanceReviewDetails[viewModel.SelectedReviewDetailsIndex].currentComment = string.Empty;


            var currScreen = System.Windows.Forms.Screen.PrimaryScreen;

            if (ParentWindow != null)
            {
                System.Windows.Interop.WindowInteropHelper wih = new System.Windows.Interop.WindowInteropHelper(ParentWindow);
                currScreen = System.Windows.Forms.Screen.FromHandle(wih.Handle);
            }

            double scale = Math.Max(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / System.Windows.SystemParameters.PrimaryScreenWidth,
                System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / System.Windows.SystemParameters.PrimaryScreenHeight);

            double currScreenWidth = currScreen.WorkingArea.Width / scale;
            double currScreenHeight = currScreen.WorkingArea.Height / scale;

            // Grows the window to 85% of the screen height, raising Top by the added height so the
            // bottom stays put, but not above the working area's top. Example: target 589 and
            // ActualHeight 525 give a difference of 64, so a Top of 300 becomes 236.
            if (this.ActualHeight < (currScreenHeight * 0.85))
            {
                double temp = this.ActualHeight;
                double diffHight = (currScreenHeight * 0.85) - temp;
                this.Height = currScreenHeight * 0.85;
                if (currScreen.WorkingArea.Y < this.Top - diffHight)
                    this.Top -= diffHight;
                else
                    this.Top = currScreen.WorkingArea.Y;
            }

            if (viewModel.IsInstanceIgnored)
                viewModel.OnPropertyChanged("CanCapture");

        }

        /// <summary>
        /// Finds the on-screen row for a comment. For a reply, the parent is located by ParentID in
        /// the selected record, then its row, then the nested ReplyListView, then the reply's row
        /// there. Null comes back when the reply is not in that list.
        /// </summary>
        private System.Windows.Controls.ListViewItem GetListViewItem(Comment commMsg)
        {
            System.Windows.Controls.ListViewItem lvi = null;
            int index;

            if (commMsg.IsReply)
            {
                int cmntID = commMsg.ParentID;
                Comment parentComment = viewModel.CurrentInstanceReviewDetails[viewModel.SelectedReviewDetailsIndex].capturedImageCommentsList.FirstOrDefault(i => i.ID == cmntID);
                int parentIndex = lvCommentSection.Items.IndexOf(parentComment);
                System.Windows.Controls.ListViewItem parentLvi = lvCommentSection.ItemContainerGenerator.ContainerFromIndex(parentIndex) as System.Windows.Controls.ListViewItem;
                System.Windows.Controls.ListView LView = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.ListView>(parentLvi, "ReplyListView");
                index = LView.Items.IndexOf(commMsg);
                if (0 <= index)
                    lvi = LView.ItemContainerGenerator.ContainerFromIndex(index) as System.Windows.Controls.ListViewItem;
            }
            else
            {
                index = lvCommentSection.Items.IndexOf(commMsg);
                lvi = lvCommentSection.ItemContainerGenerator.ContainerFromIndex(index) as System.Windows.Controls.ListViewItem;
            }

            return lvi;
        }
        /// <summary>
        /// Switches one comment row into edit mode: the text block hides, and the edit box, its
        /// send and cancel buttons and the border around the box appear. All four parts must be
        /// found. The box is filled with the current text, with the caret and scroll at the end.
        /// </summary>
        private void editButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            currComment = (Comment)(sender as FrameworkElement).DataContext;
            System.Windows.Controls.ListViewItem lvi = GetListViewItem(currComment);
            if (lvi != null)
            {
                System.Windows.Controls.TextBox editTB = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.TextBox>(lvi, "EditTextBox");
                System.Windows.Controls.TextBlock msgText = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.TextBlock>(lvi, "ReviewCommentText");
                System.Windows.Controls.Button editSendButton = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.Button>(lvi, "editSendButton");
                System.Windows.Controls.Button editCancelButton = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.Button>(lvi, "editCancelButton");
                if (editTB != null && msgText != null && editSendButton != null && editCancelButton != null)
                {
                    msgText.Visibility = System.Windows.Visibility.Hidden;
                    editTB.Visibility = System.Windows.Visibility.Visible;
                    editSendButton.Visibility = System.Windows.Visibility.Visible;
                    editCancelButton.Visibility = System.Windows.Visibility.Visible;
                    System.Windows.Controls.Border parentBorder = FindParent<System.Windows.Controls.Border>(editTB);
                    if(parentBorder != null)
                        parentBorder.Visibility = System.Windows.Visibility.Visible;
                    editTB.Text = currComment.ReviewComment;
                    editTB.CaretIndex = currComment.ReviewComment.Length;
                    editTB.ScrollToEnd();
                    editTB.Focus();
                }
            }
           
        }

        /// <summary>
        /// Deletes at once with no confirmation, then refreshes CanCapture while the instance is
        /// being ignored.
        /// </summary>
        private void deleteButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            currComment = (Comment)(sender as FrameworkElement).DataContext;
            DeleteComment();
            if (viewModel.IsInstanceIgnored)
                viewModel.OnPropertyChanged("CanCapture");
        }
        private void editSendButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            currComment = (Comment)(sender as FrameworkElement).DataContext;
            
            System.Windows.Controls.ListViewItem lvi = GetListViewItem(currComment);
            if (lvi != null)
            {
                System.Windows.Controls.TextBox editTB = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.TextBox>(lvi, "EditTextBox");
                System.Windows.Controls.TextBlock msgText = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.TextBlock>(lvi, "ReviewCommentText");
                System.Windows.Controls.TextBlock msgTime = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.TextBlock>(lvi, "MsgTimeStampText");
                System.Windows.Controls.Button editSendButton = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.Button>(lvi, "editSendButton");
                System.Windows.Controls.Button editCancelButton = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.Button>(lvi, "editCancelButton");
                if (editTB != null && msgText != null && editSendButton != null && editCancelButton != null)
                {
                    // The replacement copies the author, IDs and reply flag, takes the edited text
                    // and a new timestamp, is marked edited, and gets a new collection holding the
                    // same reply objects.
                    Comment newComment = new Comment { Username = currComment.Username, ReviewComment = editTB.Text, MsgTimeStamp = GetCurrentTimestamp(), replies = new ObservableCollection<Comment>(currComment.replies), IsEdited = true, ID = currComment.ID, ParentID = currComment.ParentID, IsReply = currComment.IsReply };
                    // An edited reply replaces the old object at the same position in its parent's
                    // replies, so the nested list shows the new object. The method returns at that
                    // point, so the edit-mode reset at the end runs only for top-level comments.
                    if (currComment.IsReply)
                    {
                        foreach (var item in lvCommentSection.Items)
                        {
                            Comment cTemp = (Comment)item;
                            if (cTemp.ID != currComment.ParentID) continue;

                            foreach (var reply in cTemp.replies)
                            {
                                if (reply.ID != currComment.ID) continue;
                                int index = cTemp.replies.IndexOf(reply);
                                cTemp.replies.RemoveAt(index);
                                cTemp.replies.Insert(index, newComment);
                                return;
                            }
                        }
                    }
                    else
                    {
                        // A top-level comment is changed in place, and its text and time blocks
                        // are updated directly. Nothing happens if the comment is no longer in the
                        // list.
                        int index = lvCommentSection.Items.IndexOf(currComment);
                        if (0 > index)
                            return;
                        currComment.ReviewComment = editTB.Text;
                        msgText.Text = editTB.Text;
                        if (msgTime != null)
                        {
                            currComment.MsgTimeStamp = GetCurrentTimestamp();
                            msgTime.Text = GetCurrentTimestamp();

                        }
                        currComment.IsEdited = true;
                    }

                    editTB.Clear();
                    msgText.Visibility = System.Windows.Visibility.Visible;
                    editTB.Visibility = System.Windows.Visibility.Hidden;
                    editSendButton.Visibility = System.Windows.Visibility.Hidden;
                    editCancelButton.Visibility = System.Windows.Visibility.Hidden;
                    System.Windows.Controls.Border parentBorder = FindParent<System.Windows.Controls.Border>(editTB);
                    if(parentBorder != null)
                        parentBorder.Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Opens the compose area. If the tab has no comments and the window is under 680 units, it
        /// grows to 680 and Top rises by 155, which is 680 minus the compact 525, so the bottom
        /// edge stays. Top is not raised above the working area. Otherwise the window grows to 85%
        /// of the screen as after sending.
        /// </summary>
        private void addNewComment_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            tbComments.Text = Properties.Resources.CommentsLabel;
            var currScreen = System.Windows.Forms.Screen.PrimaryScreen;

            if (ParentWindow != null)
            {
                System.Windows.Interop.WindowInteropHelper wih = new System.Windows.Interop.WindowInteropHelper(ParentWindow);
                currScreen = System.Windows.Forms.Screen.FromHandle(wih.Handle);
            }

            double scale = Math.Max(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / System.Windows.SystemParameters.PrimaryScreenWidth,
                System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / System.Windows.SystemParameters.PrimaryScreenHeight);

            double currScreenWidth = currScreen.WorkingArea.Width / scale;
            double currScreenHeight = currScreen.WorkingArea.Height / scale;

            if (viewModel.CurrentInstanceReviewDetails[viewModel.SelectedReviewDetailsIndex].capturedImageCommentsList.Count == 0 && this.ActualHeight < 680)
            {
                this.Height = 680;
                if (currScreen.WorkingArea.Y < this.Top - 155)
                    this.Top -= 155;
                else
                    this.Top = currScreen.WorkingArea.Y;
            }
            else if (this.ActualHeight < (currScreenHeight * 0.85))
            {
                double temp = this.ActualHeight;
                double diffHight = (currScreenHeight * 0.85) - temp;
                this.Height = currScreenHeight * 0.85;
                if (currScreen.WorkingArea.Y < this.Top - diffHight)
                    this.Top -= diffHight;
                else
                    this.Top = currScreen.WorkingArea.Y;
            }

            CommentsSection.Visibility = System.Windows.Visibility.Visible;
            CommentsSV.ScrollToBottom();
            CommentBox.Focus();
        }
        /// <summary>
        /// Leaves edit mode without changing the comment: the edit box is cleared and hidden, its
        /// buttons and border hidden, and the original text shown again.
        /// </summary>
        private void editCancelButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            currComment = (Comment)(sender as FrameworkElement).DataContext;
            
            System.Windows.Controls.ListViewItem lvi = GetListViewItem(currComment);
            if (lvi != null)
            {
                System.Windows.Controls.TextBox editTB = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.TextBox>(lvi, "EditTextBox");
                System.Windows.Controls.TextBlock msgText = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.TextBlock>(lvi, "ReviewCommentText");
                System.Windows.Controls.Button editSendButton = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.Button>(lvi, "editSendButton");
                System.Windows.Controls.Button editCancelButton = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.Button>(lvi, "editCancelButton");
                if (editTB != null && msgText != null && editSendButton != null && editCancelButton != null)
                {
                    editTB.Clear();
                    editTB.Visibility = System.Windows.Visibility.Hidden;
                    editSendButton.Visibility = System.Windows.Visibility.Hidden;
                    editCancelButton.Visibility = System.Windows.Visibility.Hidden;
                    msgText.Visibility = System.Windows.Visibility.Visible;
                    System.Windows.Controls.Border parentBorder = FindParent<System.Windows.Controls.Border>(editTB);
                    if(parentBorder != null)
                        parentBorder.Visibility = System.Windows.Visibility.Hidden;
                }
            }
          
        }
        /// <summary>
        /// Discards the draft and closes the compose area. For a single tab with no comments, the
        /// window shrinks back to the compact 525 and moves down by the removed height so the
        /// bottom stays. Example: ActualHeight 680 gives a difference of 155, so Top grows by 155.
        /// </summary>
        private void addCancelButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CommentsSection.BorderBrush = System.Windows.Media.Brushes.Teal;
            CommentBoxValidText.Visibility = System.Windows.Visibility.Hidden;
            CommentBox.Clear();
            CommentsSection.Visibility = System.Windows.Visibility.Hidden;
            viewModel.CurrentInstanceReviewDetails[viewModel.SelectedReviewDetailsIndex].currentComment = string.Empty;
            if (viewModel.CurrentInstanceReviewDetails.Count == 1 && viewModel.CurrentInstanceReviewDetails[viewModel.SelectedReviewDetailsIndex].capturedImageCommentsList.Count == 0)
            {
                double heightDiff = this.ActualHeight - 525;
                if (heightDiff > 0) this.Top += heightDiff;
                this.Height = 525.0;
                GridLength len = new GridLength((2.0), GridUnitType.Star);
                this.CommentSectionRow.Height = len;
            }
            DisplayCommentsLabel();
        }

        /// <summary>
        /// Walks up the visual tree one parent at a time and returns the nearest ancestor of type
        /// T, or null at the root.
        /// </summary>
        public static T FindParent<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject parentObject = System.Windows.Media.VisualTreeHelper.GetParent(child);
            if (parentObject == null) return null;
            T parent = parentObject as T;
            if (parent != null)
                return parent;
            else
                return FindParent<T>(parentObject);
        }
        /// <summary>
        /// The reply box sits in the parent comment's row, so the sender's DataContext is that
        /// comment. The reply button and its icon follow whether the box has text. Typing sets the
        /// border back to light gray from the red warning and hides the warning text before
        /// suggestions refresh.
        /// </summary>
        private void OnReplyModify(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            Comment c = (Comment)(sender as FrameworkElement).DataContext;
            System.Windows.Controls.ListViewItem lvi = GetListViewItem(c);
            if (lvi != null)
            {
                System.Windows.Controls.TextBox editTB = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.TextBox>(lvi, "ReplyTextBox");
                System.Windows.Controls.Button editSendButton = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.Button>(lvi, "replyButton");
                System.Windows.Controls.Image editSendButtonImage = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.Image>(lvi, "ReplyButtonImage");
                System.Windows.Controls.TextBlock commentValidText = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.TextBlock>(lvi, "CommentValidText");
                if (editTB != null && editSendButton != null && editSendButtonImage != null)
                {
                    if (editTB.Text != "")
                    {
                        editSendButton.IsEnabled = true;
                        editSendButtonImage.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("../Images/Send.png", UriKind.Relative));
                    }
                    else
                    {
                        editSendButton.IsEnabled = false;
                        editSendButtonImage.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("../Images/SendDisabled.png", UriKind.Relative));
                    }
                }
                System.Windows.Controls.Border parentBorder = FindParent<System.Windows.Controls.Border>(editTB);

                if (parentBorder != null)
                    parentBorder.BorderBrush = System.Windows.Media.Brushes.LightGray;

                if (commentValidText != null)
                {
                    if (commentValidText.Visibility == System.Windows.Visibility.Visible)
                        commentValidText.Visibility = System.Windows.Visibility.Hidden;
                }

            }
            
            SuggestionsOnTextChanged(sender, e);

        }

        /// <summary>
        /// Handle modification on an edited review comment. 
        /// </summary>
        private void OnEditModify(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            Comment c = (Comment)(sender as FrameworkElement).DataContext;
            System.Windows.Controls.ListViewItem lvi = GetListViewItem(c);
            if (lvi != null)
            {
                System.Windows.Controls.TextBox editTB = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.TextBox>(lvi, "EditTextBox");
                System.Windows.Controls.Button editSendButton = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.Button>(lvi, "editSendButton");
                System.Windows.Controls.Image editSendButtonImage = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.Image>(lvi, "EditSendImage");
                System.Windows.Controls.TextBlock commentValidText = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.TextBlock>(lvi, "EditCommentValidText");
                if (editTB != null && editSendButton != null && editSendButtonImage != null)
                {
                    if (editTB.Text != "")
                    {
                        editSendButton.IsEnabled = true;
                        editSendButtonImage.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("../Images/Send.png", UriKind.Relative));
                    }
                    else
                    {
                        editSendButton.IsEnabled = false;
                        editSendButtonImage.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("../Images/SendDisabled.png", UriKind.Relative));

                    }
                }
                System.Windows.Controls.Border parentBorder = FindParent<System.Windows.Controls.Border>(editTB);

                if (parentBorder != null)
                    parentBorder.BorderBrush = System.Windows.Media.Brushes.LightGray;

                if (commentValidText != null)
                {
                    if (commentValidText.Visibility == System.Windows.Visibility.Visible)
                        commentValidText.Visibility = System.Windows.Visibility.Hidden;
                }

            }

            SuggestionsOnTextChanged(sender, e);
        }
        /// <summary>
        /// Show comment suggestions for the word being typed
        /// </summary>
        private void SuggestionsOnTextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.editingTB = sender as System.Windows.Controls.TextBox;
            List<string> sourceList1 = new List<string>();
            List<string> suggestionlist = GUI.HelperClasses.UtilityHelper.GetCommentsList();

            // GetLineIndexFromCharacterIndex gives -1 when layout is not available, and the method
            // then stops without changing the popup.
            curPos = editingTB.GetLineIndexFromCharacterIndex(editingTB.SelectionStart);

            if (curPos == -1) return;

            string SelIndex = editingTB.GetLineText(curPos);

            if (SelIndex != "" && !SelIndex.EndsWith(" "))
            {
                string[] allword = null;
                allword = SelIndex.Split(' ');
                if (allword.Length < 1)
                    sourceList1.Clear();
                foreach (var item in suggestionlist)
                {
                    if (item.ToUpper().Contains(allword[allword.Length - 1].ToUpper()) && !sourceList1.Contains(item))
                    {
                        string s = item.ToString() + " ";
                        sourceList1.Add(s);
                    }

                }

                // The first match is selected and scrolled into view, and focus goes to the
                // compose box so its key handler can drive the list.
                if (sourceList1.Count > 0)
                {
                    this.lbSuggestion.ItemsSource = sourceList1;
                    this.lbSuggestionBorder.Visibility = System.Windows.Visibility.Visible;
                    this.lbSuggestion.SelectedIndex = 0;
                    this.lbSuggestion.ScrollIntoView(lbSuggestion.SelectedItem);
                    this.CommentBox.Focus();
                }
                else
                {
                    this.lbSuggestion.ItemsSource = null;
                    this.lbSuggestionBorder.Visibility = System.Windows.Visibility.Hidden;
                    sourceList1.Clear();
                }

            }
            else
            {
                this.lbSuggestionBorder.Visibility = System.Windows.Visibility.Hidden;
            }
        }
        /// <summary>
        /// While suggestions show, Down and Up move the selection within the list bounds and Return
        /// inserts the selected item. Marking these keys handled keeps the text box from moving its
        /// caret or taking the Return.
        /// </summary>
        private void CommentBox_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (this.lbSuggestionBorder.Visibility == System.Windows.Visibility.Visible)
            {
                if (e.Key == System.Windows.Input.Key.Down)
                {
                    int index = this.lbSuggestion.SelectedIndex + 1;
                    if (this.lbSuggestion.Items.Count > index)
                    {
                        lbSuggestion.SelectedIndex = index;
                        this.lbSuggestion.ScrollIntoView(lbSuggestion.SelectedItem);
                    }
                    e.Handled = true;
                }
                else if (e.Key == System.Windows.Input.Key.Up)
                {
                    if (this.lbSuggestion.SelectedIndex <= 0)
                        this.lbSuggestion.SelectedIndex = 0;
                    else
                        this.lbSuggestion.SelectedIndex -= 1;
                    this.lbSuggestion.ScrollIntoView(lbSuggestion.SelectedItem);
                    e.Handled = true;
                }
                else if (e.Key == System.Windows.Input.Key.Return)
                {
                    if (this.lbSuggestion.SelectedIndex >= 0)
                        OnSuggestionSelection(null, null);
                    e.Handled = true;
                }
            }
        }

        private void lbSuggestion_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (this.lbSuggestion.SelectedIndex >= 0)
            {
                OnSuggestionSelection(null, null);
            }
        }

        /// <summary>
        /// The list would otherwise use the wheel itself. The event is marked handled and a new
        /// MouseWheel event is raised on the ListView's parent, so the surrounding container
        /// scrolls instead.
        /// </summary>
        private void lvCommentSection_PreviewMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            if (sender is System.Windows.Controls.ListView)
            {
                if (!e.Handled)
                {
                    e.Handled = true;
                    System.Windows.Input.MouseWheelEventArgs eventArg = new System.Windows.Input.MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
                    eventArg.RoutedEvent = UIElement.MouseWheelEvent;
                    eventArg.Source = sender;
                    System.Windows.UIElement parentElement = (sender as System.Windows.Controls.Control).Parent as System.Windows.UIElement;
                    parentElement.RaiseEvent(eventArg);
                }
            }
        }
        /// <summary>
        /// Returns false when unfinished input elsewhere should block the action, after marking it
        /// with a red border and its warning text. That covers an open compose area, unless
        /// currTxtBox is the compose box; any reply box with text; and any visible edit box, nested
        /// replies included. The box passed in is exempt; null exempts nothing. The dispatcher
        /// flush first lets pending layout finish so row containers can be found.
        /// </summary>
        private bool IsActionAllowed(System.Windows.Controls.TextBox currTxtBox)
        {
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                new Action(delegate { }));
            if (CommentBox != currTxtBox && CommentsSection.Visibility == System.Windows.Visibility.Visible)
            {
                CommentsSection.BorderBrush = System.Windows.Media.Brushes.Tomato;
                CommentBoxValidText.Visibility = System.Windows.Visibility.Visible;
                return false;
            }

            for (int i = 0; i < lvCommentSection.Items.Count; i++)
            {
                System.Windows.Controls.ListViewItem lvi = lvCommentSection.ItemContainerGenerator.ContainerFromIndex(i) as System.Windows.Controls.ListViewItem;
                System.Windows.Controls.TextBox replyTB = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.TextBox>(lvi, "ReplyTextBox");
                System.Windows.Controls.TextBlock commentValidText = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.TextBlock>(lvi, "CommentValidText");
                System.Windows.Controls.TextBlock editCommentValidText = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.TextBlock>(lvi, "EditCommentValidText");
                if (replyTB != null)
                {
                    System.Windows.Controls.Border parentBorder = FindParent<System.Windows.Controls.Border>(replyTB);
                    if (!string.IsNullOrEmpty(replyTB.Text))
                    {
                        if (replyTB == currTxtBox) continue;
                        if (commentValidText != null)
                        {
                            commentValidText.Visibility = System.Windows.Visibility.Visible;
                            commentValidText.BringIntoView();
                        }
                        if (parentBorder != null) parentBorder.BorderBrush = System.Windows.Media.Brushes.Tomato;
                        return false;
                    }

                }
                System.Windows.Controls.TextBox editTB = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.TextBox>(lvi, "EditTextBox");
                if (editTB != null)
                {
                    if (editTB.Visibility == System.Windows.Visibility.Visible)
                    {
                        if (editTB == currTxtBox) continue;
                        System.Windows.Controls.Border parentBorder = FindParent<System.Windows.Controls.Border>(editTB);
                        if (editCommentValidText != null)
                        {
                            editCommentValidText.BringIntoView();
                            editCommentValidText.Visibility = System.Windows.Visibility.Visible;
                        }

                        if (parentBorder != null) parentBorder.BorderBrush = System.Windows.Media.Brushes.Tomato;
                        return false;
                    }
                }

                System.Windows.Controls.ListView LView = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.ListView>(lvi, "ReplyListView");
                if (LView != null)
                {
                    for (int j = 0; j < LView.Items.Count; j++)
                    {
                        System.Windows.Controls.ListViewItem lviLView = LView.ItemContainerGenerator.ContainerFromIndex(j) as System.Windows.Controls.ListViewItem;
                        System.Windows.Controls.TextBox editTextBox = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.TextBox>(lviLView, "EditTextBox");
                        System.Windows.Controls.TextBlock replyEditCommentValidText = HelperClasses.ViewHelper.FindVisualChild<System.Windows.Controls.TextBlock>(lviLView, "EditCommentValidText");

                        if (editTextBox != null)
                        {
                            if (editTextBox.Visibility == System.Windows.Visibility.Visible)
                            {
                                if (editTextBox == currTxtBox) continue;
                                if (replyEditCommentValidText != null)
                                {
                                    replyEditCommentValidText.BringIntoView();
                                    replyEditCommentValidText.Visibility = System.Windows.Visibility.Visible;
                                }
                                System.Windows.Controls.Border parentBorder = FindParent<System.Windows.Controls.Border>(editTextBox);
                                if (parentBorder != null)
                                    parentBorder.BorderBrush = System.Windows.Media.Brushes.Tomato;
                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// A click into another text box is swallowed while other input is pending, so only one
        /// comment can be composed, replied to or edited at a time.
        /// </summary>
        private void TextBox_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Controls.TextBox senderOppTB = sender as System.Windows.Controls.TextBox;
            if (!IsActionAllowed(senderOppTB))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Line index of the caret, set by SuggestionsOnTextChanged.
        /// </summary>
        private int curPos;
        /// <summary>
        /// True once the user changed anything. It chooses between the discard and commit paths in
        /// OnWindowClosingHandler and goes with the close hint.
        /// </summary>
        private bool isCaptureImageEdited;
        private List<Instance> PrevInstances;
        private HelperClasses.IgnoreOptions eIgnoreInstanceOnOk = HelperClasses.IgnoreOptions.IGNORE_NONE;        
        /// <summary>
        /// Gives instances 1..N-1 their own ReviewDetails objects copied field by field from the
        /// current records; instance 0 is not touched. Each copy gets a new comment collection
        /// holding the same Comment objects. The source is snapshotted first, so clearing an
        /// instance's list cannot empty it. Example: 3 instances and 2 records give instances 1 and
        /// 2 two new records each.
        /// </summary>
        public void AssignDuplicateRDToInstanceList()
        {            
            List<ReviewDetails> srcInstReviewList = new List<ReviewDetails>(viewModel.CurrentInstanceReviewDetails);

            for (int i = 1; i < viewModel.CurrentInstances.Count; i++)
            {
                viewModel.CurrentInstances[i].InstanceReviewDetails.Clear();
                List<ReviewDetails> destInstReviewList = new List<ReviewDetails>();
                for (int j = 0; j < srcInstReviewList.Count; j++)
                {
                    List<Comment> lComments = new List<Comment>(srcInstReviewList[j].capturedImageCommentsList);
                    
                    ReviewDetails rd = new ReviewDetails();
                    rd.capturedImageComments = srcInstReviewList[j].capturedImageComments;
                    rd.capturedImageCommentsList = new ObservableCollection<Comment>(lComments);
                    rd.capturedImageCommentsUnProcessed = srcInstReviewList[j].capturedImageCommentsUnProcessed;
                    rd.capturedImageFilePath = srcInstReviewList[j].capturedImageFilePath;
                    rd.currentComment = srcInstReviewList[j].currentComment;
                    rd.m_capturedImageDispComments = srcInstReviewList[j].m_capturedImageDispComments;

                    destInstReviewList.Add(rd);
                }
                viewModel.CurrentInstances[i].InstanceReviewDetails = destInstReviewList;
            }
        }
        #endregion
    }
}
