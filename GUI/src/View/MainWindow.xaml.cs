/*
 * Code-behind for the main tool window attached to a CAD document. It docks and positions the
 * window against its CAD owner, watches raw Win32 messages to keep its widget windows and helper
 * windows in the right z-order, and passes toolbar actions (settings, dock, import, export,
 * report) to the document's WidgetManager as Hint updates. Most handlers fetch the GUIApp
 * singleton on each call and key everything by the document ID. Little state is shared across
 * calls: windowClosing guards the message hook during shutdown, importOk carries an import result
 * into ActivateTab, and msgPool with windowMaximized track a message pattern across hook calls.
 * The dock choice is saved through AppDataPorter whenever docking changes, and OnWindowLoad reads
 * it back once.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using GuiFramework;
using GuiFramework.RefDefinitions;
using System.Threading;
using GUI.Interface;
using GUI.ViewModels;
using GUI.HelperClasses;
using GUI.Properties;
using System.Windows.Forms;
using System.Windows.Threading;

namespace GUI.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : BaseMainWindow
    {
        #region class level variables

        /// <summary>
        /// Parameterless delegate used to wrap the import routines for Dispatcher.Invoke.
        /// </summary>
        private delegate void ImportDel();

        /// <summary>
        /// Width kept free for the image buttons on the right of the tab strip; OnWindowSizeChanged
        /// subtracts it from the window width before fitting the tabs.
        /// </summary>
        private const double TOPIMAGEBUTTONSWIDTH = 140.0;

        /// <summary>
        /// Document ID kept from the constructor; OnExportClick uses it for UpdateSettings and the
        /// widget manager lookup.
        /// </summary>
        private UIntPtr inDocID;

        /// <summary>
        /// Taken from MainWindowVM in the constructor. It stays null when the view model is not a
        /// MainWindowVM, and every import and export path then returns early.
        /// </summary>
        private ImportExportWidgetVM viewModelImportExport;

        /// <summary>
        /// Settings key under which the dock state is stored and read in the DEFAULT_INPUT
        /// category.
        /// </summary>
        private readonly string IsDock = "IsDock";

        /// <summary>
        /// Result of the last import, written by the import routines and read by ActivateTab to
        /// decide whether to switch tabs.
        /// </summary>
        private bool importOk = false;

        /// <summary>
        /// Rolling text made from the ids of recent messages 28 and 71, kept across WndProcCatia
        /// calls to detect a message sequence.
        /// </summary>
        private string msgPool = string.Empty;

        /// <summary>
        /// Set when WndProcCatia sees the tracked sequence, and cleared as soon as it is handled.
        /// </summary>
        private bool windowMaximized = false;

        //Empty action used to refresh the status bar
        private Action EmptyDelegate = delegate() { };

        /// <summary>
        /// Initial width of the server tab.
        /// </summary>
        double dfxServerTabInitialWidth = double.NaN;

        #endregion

        #region Constructor(s)
        /// <summary>
        /// inDocID and the subscriptions are set only after the base constructor has run with the
        /// same docID.
        /// </summary>
        public MainWindow(IntPtr ownerWndHandle, IntPtr cadMainWindowHandle, UIntPtr docID)
            : base(ownerWndHandle, cadMainWindowHandle, docID)
        {
            inDocID = docID;
            InitializeComponent();

            // Subscribe to the window loaded event.
            Loaded += OnWindowLoad;
            // Fires on every resize. The handler refits the server tab whenever the width changes.
            this.SizeChanged += new SizeChangedEventHandler(OnWindowSizeChanged);

            // Own the Import/Export widget viewmodel.
            MainWindowVM mainWndVM = ViewModel as MainWindowVM;
            // The import/export view model is taken from the view model that the base class
            // created, not from DataContext.
            if (mainWndVM != null)
                viewModelImportExport = mainWndVM.viewModelImportExport;
        }

        protected void OnWindowSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // While maximized, the left edge is taken from RestoreBounds, which holds the window's
            // normal-state bounds.
            if (WindowState == WindowState.Maximized)
            {
                Left = RestoreBounds.Left;
            }
            if (e.WidthChanged)
            {
                MainWindowVM vmContext = DataContext as MainWindowVM;
                // The server tab is resized only when both the profile and server inputs are
                // shown.
                if (vmContext.IsProfileInputAvailable && vmContext.IsDFXServerInputAvailable)
                {
                    // NaN marks "not captured yet". Double.Equals treats NaN as equal to NaN,
                    // which == would not, so the tab's first measured width is stored once and
                    // reused as its full width.
                    if (dfxServerTabInitialWidth.Equals(double.NaN))
                    {
                        dfxServerTabInitialWidth = tabDFXServer.ActualWidth;
                    }
                    // Width needed to show all five tabs, with the server tab at its full captured
                    // width.
                    double totalWidth = this.tabProfile.ActualWidth + this.tabInput.ActualWidth + this.tabDfxResults.ActualWidth + this.tabCostResults.ActualWidth + dfxServerTabInitialWidth;
                    // Width taken by the four fixed tabs; whatever remains of the free width can
                    // go to the server tab.
                    double totalTabWidth = this.tabProfile.ActualWidth + this.tabInput.ActualWidth + this.tabDfxResults.ActualWidth + this.tabCostResults.ActualWidth;
                    // Example: window 800 and buttons 140 leave 660. Four tabs at 500 plus a
                    // server tab at 200 need 700, which is more than 660, so the server tab must
                    // shrink.
                    if (ActualWidth > TOPIMAGEBUTTONSWIDTH && totalWidth > (ActualWidth - TOPIMAGEBUTTONSWIDTH))
                    {
                        // Following the example: 660 - 500 = 160, the room left for the server
                        // tab.
                        double adjustWidth = (this.ActualWidth - TOPIMAGEBUTTONSWIDTH) - totalTabWidth;
                        // The server tab never grows past its captured width. 160 is below 200, so
                        // in the example the width becomes 160.
                        if (adjustWidth > dfxServerTabInitialWidth)
                        {
                            tabDFXServer.Width = dfxServerTabInitialWidth;
                        }
                        else
                        {
                            tabDFXServer.Width = adjustWidth;
                        }
                    }
                    else
                    {
                        //Initial width of the tab set
                        tabDFXServer.Width = dfxServerTabInitialWidth;
                    }
                }
            }
        }

        /// <summary>
        /// Event called after the window has been loaded.
        /// </summary>
        /// <param name="sender">The object of this event</param>
        /// <param name="e">Event arguments</param>
        private void OnWindowLoad(object sender, EventArgs e)
        {
            // Nothing is set up if DataContext is not a MainWindowVM. The handler then stays
            // subscribed and runs again on a later Loaded event.
            MainWindowVM vmContext = DataContext as MainWindowVM;
            if (vmContext == null)
                return;

            //Reset window location from settings
            string isDock = AppDataPorter.GetDefaultValue(IsDock, AppDataCategory.DEFAULT_INPUT);
            // An empty or missing setting means docked. bool.Parse throws FormatException for any
            // stored text other than a boolean.
            vmContext.IsDock = !String.IsNullOrEmpty(isDock) ? bool.Parse(isDock) : true;

            // Size bounds are set before docking, so DockWindow positions the window within those
            // bounds.
            ViewModel.SetWindowSizeBounds();

            //If Docking is set to true, then dock window
            if (vmContext.IsDock)
            {
                DockWindow();
            }
            //Show the profile widget by default if applicable
            if (vmContext.IsProfileInputAvailable)
            {
                // The profile widget opens at load, and tab 0 is selected with it.
                WidgetManager manager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                BaseWidgetControlVM viewModel = null;
                manager.AddWidget(Properties.Resources.TitleProfileWidget, WidgetWorkflow.PROFILE, WidgetCategory.INPUT, WidgetType.NON_DOCKABLE, out viewModel);
                //Open the first tab by default
                vmContext.SelectedTabIndex = 0;
            }
            //Show the server dashboard the widget by default
            if (vmContext.IsDFXServerInputAvailable)
            {
                // The server dashboard widget opens at load whenever the server input is
                // available, independent of the profile widget.
                WidgetManager manager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                BaseWidgetControlVM viewModel = null;
                manager.AddWidget(Properties.Resources.TitleServerDashboard, WidgetWorkflow.SERVERDASHBOARD, WidgetCategory.DFX_SERVER_RESULT, WidgetType.SERVER_DASHBOARD_WIDGET, out viewModel);
            }

            CurrentCadType = GUIApp.GetGuiAppInstance().CurrentCadType;

            // Flags the coming analysis as the first run for this document.
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (dataModel != null)
                dataModel.IsFirstAnalysisRun = true;
            // Records the loaded height and a minimum height 80 less; a 600 high window gives 520.
            ActualWindowHeight = this.Height;
            MinimumWindowHeight = this.Height - 80;

            // Unsubcribe to the loaded event to be run once only.
            Loaded -= OnWindowLoad;
        }

        /// <summary>
        /// After the base handling, a minimized window is made Topmost when ViewHelper reports that
        /// the window must be brought forward explicitly.
        /// </summary>
        protected override void OnWindowStateChanged(object sender, EventArgs e)
        {
            base.OnWindowStateChanged(sender, e);
            if (this.WindowState == WindowState.Minimized)
            {
                if (ViewHelper.IsDFMProWndRequiredToBringToFrontExplicitly())
                {
                    Topmost = true;
                }
            }
        }

        /// <summary>
        /// Closes any progress bar and clears windowClosing and the docked flag before the base
        /// close, which may still ask for confirmation.
        /// </summary>
        public override void CloseWindow(bool bGetUserConfirmation = true)
        {
            GUIApp guiapp = GUIApp.GetGuiAppInstance();
            guiapp.CloseProgressBar();
            windowClosing = false;
            //Indicate that we are no longer docked.
            OwnerAppWrapper.IsDocked = false;
            base.CloseWindow(bGetUserConfirmation);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Message hooks need the native handle, which exists only from this point. Both hooks can
        /// be attached to the same window.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            if (ViewHelper.IsDFMProWndRequiredToBringToFrontExplicitly())
            {
                HwndSource source = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
                source.AddHook(WndProc);
            }
            // WndProcCatia is attached only for the two CAD types tested here.
            if ((CADTypes.CATIA == GUIApp.GetGuiAppInstance().CurrentCadType || CADTypes.CreoUnite == GUIApp.GetGuiAppInstance().CurrentCadType))
            {
                HwndSource source = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
                source.AddHook(WndProcCatia);
            }
        }

        /// <summary>
        /// Watches only messages 28 and 71. When the last three of them arrive as 71, 28, 71 while
        /// docked, it readjusts the CAD main window rectangle for DPI. It returns hwnd and leaves
        /// handled false, so normal processing goes on.
        /// </summary>
        IntPtr WndProcCatia(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            /*
            *  Scenario 1... clicking on the Maximize icon..
            *  Operation: WindowState.Normal --> WindowState.Maximized
            *  WM_SYSCOMMAND (MOUSECLICK on Maximize Icon) = 274 = 0x112
            *  WM_SIZE (now the window is maximized) = 5 = 0x5
            *  WM_ENTERSIZEMOVE == 561 == 0x0231
            *  WM_MOVING == 534 == 0x0216
            *  WM_GETMINMAXINFO (If the window needs to be maximized then)
            *  WM_NCCALCSIZE
            *  WM_NCPAINT
            *  WM_GETMINMAXINFO (If the window needs to be maximized then)
            *  WM_SIZE (now the window is maximized) = 5 == 0x5
            *  WM_WINDOWPOSCHANGED = 71 = 0x47
            *  WM_MOVE  = 3
            *  WM_DPICHANGED = 736 = 0x2e0
            *  WM_WINDOWPOSCHANGED = 71 = 0x47
            *  WM_EXITSIZEMOVE == 562 == 0x0232
            *  
            *  Scenario 2... clicking on the Maximize icon..
            *  Operation: WindowState.Maximized --> WindowState.Normal
            *  Approach same as Scenario 1.
            *  WM_SIZE is not triggered in this case
            *  
            *  Scenario 3.. On Restoring window to WindowState.Normal state after WindowState.Minimized...
            *  The operation happens so fast that we don't see the list of messages listed below go with this scenario
            *  WM_SYSCOMMAND = 274... this is the message sent 1 equal to application SOURCE a system even proceed to  WindowState.Normal
            *  WM_WINDOWPOSCHANGING = 70
            *  WM_NCACTIVATE == 134 == 0x86
            *  WM_SHOWWINDOW = 24 == 0x18
            *  WM_GETMINMAXINFO = 36 = 0x0024
            *  WM_ACTIVATEAPP = 28 = 0x1c
            *  WM_NCACTIVATE = 134 == 0x86
            *  WM_ACTIVATE == 6 == 0x0006
            *  WM_SETFOCUS = 7 = 0x0007
            *  WM_NCPAINT = 133 == 0x85
            *  WM_ERASEBKGND = 20 = 0x0014
            *  WM_GETMINMAXINFO = 36 = 0x0024
            *  WM_PAINT = 15 = 0x0F
            *  WM_WINDOWPOSCHANGED = 71 = 0x47
           
            */
            List<int> winMgsList = new List<int> { 28, 71 };
            // Each id is two digits, so the last six characters hold exactly the last three
            // tracked messages.
            if (winMgsList.Contains(msg))
            {
                msgPool += msg.ToString();
                // Example: 71, 71, 28, 71 builds "71712871". Its last six characters are "712871",
                // which matches, so the pool is emptied and the flag is set.
                if (msgPool.Length >= 6)
                {
                    msgPool = msgPool.Substring(msgPool.Length - 6, 6);
                    if (msgPool == "712871")
                    {
                        windowMaximized = true;
                        msgPool = string.Empty;
                    }
                }

                // The flag is cleared first, so each detected sequence triggers one adjustment.
                if (windowMaximized)
                {
                    windowMaximized = false;
                    //Check if we are docked currently.
                    MainWindowVM vmContext = this.DataContext as MainWindowVM;
                    // The adjustment applies only while docked; an undocked window leaves the CAD
                    // window alone.
                    if (vmContext != null && vmContext.IsDock)
                    {
                        IntPtr cadMainWnd = OwnerAppWrapper.GetCADMainWndHandle(DocID);
                        // Passes the CAD main window as both target and reference, with the owner
                        // rectangle reported by OwnerAppWrapper.
                        Win32Utils.AjustOwnerWindowRectWrtDpi(cadMainWnd, cadMainWnd, OwnerAppWrapper.GetOwnerWindowRect(DocID));
                    }
                }
            }

            // The return value carries no result, since handled is never set.
            return hwnd;
        }

        /// <summary>
        /// Handles activation and z-order for the tracked message ids. If another window has the
        /// foreground, it decides whether the widget windows stay topmost, brings some foreign or
        /// help windows forward, and keeps the real-time window topmost. It exits at once when this
        /// window itself has the foreground.
        /// </summary>
        IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Only these message ids lead to any work; the ids 6, 28, 71 and 134 match the
            // meanings listed in WndProcCatia.
            List<int> winMgsList = new List<int> { 6, 8, 28, 71, 134, 641, 642, 49861 };
            if (winMgsList.Contains(msg))
            {
                var docMgr = GUIApp.GetGuiAppInstance().GetDocument(DocID);

                //get the handle of the currently focused window
                IntPtr hWndFocus = Win32Utils.GetForegroundWindow();
                // When this window has the foreground, there is nothing to reorder.
                if (hWndFocus == hwnd)
                    return hwnd;

                WidgetManager WidgetMgr = GetAppInstance().GetWidgetManager(DocID);
                // Skipped while closing is under way or when the document has no widget manager.
                if (windowClosing || null == WidgetMgr)
                    return hwnd;

                string ProcessName = string.Empty;
                string ProcessWindowTitle = string.Empty;
                IntPtr hMainWnd = OwnerAppWrapper.GetOwnerWndHandle(DocID);
                bool isActivateProcess = false;

                // Foreground is "owned" when it is the CAD owner window or one of this window's
                // child windows.
                bool isOwnedWnd = (hWndFocus == hMainWnd || ChildWindowHandles.Contains(hWndFocus));
            
                // With no foreground window, ProcessName stays empty, isActivateProcess stays
                // false, and the widget windows lose topmost.
                if (hWndFocus != IntPtr.Zero)
                {
                    UInt32 processId = 0;
                    //Gets the processId
                    Win32Utils.GetWindowThreadProcessId(hWndFocus, out processId);
                    //Gets the process name for the processId
                    ProcessName = Process.GetProcessById(Int32.Parse(Convert.ToString(processId))).ProcessName.ToLower();
                    ProcessWindowTitle = Process.GetProcessById(Int32.Parse(Convert.ToString(processId))).MainWindowTitle;
                    // A process counts for activation when its window is owned or its lowercased
                    // process name equals the fixed name here.
                    isActivateProcess = (isOwnedWnd || ProcessName == "xtop");
                }
                else
                {
                    WidgetMgr.SetWindowTopmostState(false);
                }

                // For this message id, every child BaseWidgetWindow is docked again.
                if (msg == 49861) // 0xC2C5
                {
                    List<BaseWidgetWindow> baseWidgetChildren = ChildWindowsCollection.OfType<BaseWidgetWindow>().ToList<BaseWidgetWindow>();
                    foreach (BaseWidgetWindow baseWidgetWindow in baseWidgetChildren)
                    {
                        baseWidgetWindow.DockWidget();
                    }
                }
                
                //bring forward the main window when the focus is on any of the DFMPro windows
                if (isActivateProcess && isOwnedWnd)
                {
                    WidgetMgr.SetWindowTopmostState(true);
                    return hMainWnd;
                }
                WidgetMgr.SetWindowTopmostState(false);
                // Foreign windows are brought forward when one of these holds: a matching
                // non-owned process, the named helper process, a one-shot help, review-comment or
                // hyperlink flag on the document, or a title containing the help title text.
                if ((isActivateProcess && !isOwnedWnd)
                     || ProcessName == "dfmprorulebuilderu"
                     || (null != docMgr && (docMgr.IsInstanceHelpInvoked
                                        || docMgr.IsReviewCommentOpened
                                        || docMgr.IsCustomMsgHyperlinkClicked))
                     || ProcessWindowTitle.Contains("DFMPro Help Overview"))
                {
                    Log.WriteLog(LogCategory.INFO, string.Format("'Activating process - {0}",ProcessName));
                    // The one-shot flags are cleared so that the next activation does not bring a
                    // window forward again for the same action.
                    if (null != docMgr)
                    {
                        if (docMgr.IsInstanceHelpInvoked)
                            docMgr.IsInstanceHelpInvoked = false;
                        if (docMgr.IsReviewCommentOpened)
                            docMgr.IsReviewCommentOpened = false;
                        if (docMgr.IsCustomMsgHyperlinkClicked)
                            docMgr.IsCustomMsgHyperlinkClicked = false;
                    }

                    //check whether the window title is empty.
                    //window title is empty for floating tooltip window
                    //so clear its owner window else tooltip
                    //is not updated properly for Dock/UnDock button on the top right corner
                    string windowTitle = Win32Utils.GetWindowTitle(hWndFocus);
                    // An empty title on a matching non-owned window marks the floating tooltip
                    // window described above, so ActivateProcess clears its owner.
                    bool isWidgetHelpWindow = isActivateProcess && !isOwnedWnd && string.IsNullOrEmpty(windowTitle);

                    ActivateProcess(hWndFocus, isWidgetHelpWindow);
                }

                // Runs for every tracked message that gets this far, even when no window was
                // brought forward.
                SetRealTimeWindowTopMost(hwnd);
            }
            return hwnd;
        }

        /// <summary>
        /// Puts the real-time window at the top of the topmost band (insert-after handle -1)
        /// without moving, resizing or activating it. Nothing happens while GUIApp holds no handle
        /// for it.
        /// </summary>
        private void SetRealTimeWindowTopMost(IntPtr hWnd)
        {
            IntPtr windowHandleRealTime = GUIApp.GetGuiAppInstance().wndHandleRealTime;
            if (IntPtr.Zero != windowHandleRealTime)
                Win32Utils.SetWindowPos(windowHandleRealTime, new IntPtr(-1), 0, 0, 0, 0,
                    19u); // SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE
        }

        /// <summary>
        /// Optionally clears the window's owner, then raises it to the top of the z-order
        /// (insert-after handle 0) and shows it, keeping its size and position.
        /// </summary>
        private void ActivateProcess(IntPtr windowHandle, bool isWidgetHelpWindow)
        {
            IntPtr windowTitleHandle = windowHandle;

            //If the window is widget help window..clear its owner window to update the tooltip
            if (isWidgetHelpWindow)
                Win32Utils.SetWindowLongPtrA(windowTitleHandle, -8, IntPtr.Zero); // GWLP_HWNDPARENT

            IntPtr hWndTopMost = new IntPtr(0);
            Win32Utils.SetWindowPos(windowTitleHandle, new IntPtr(0), 0, 0, 0, 0,
                67u // SWP_NOSIZE | SWP_NOMOVE | SWP_SHOWWINDOW
                  );
        }

        /// <summary>
        /// This method returns an instance of the view-model collaborating with this view.
        /// </summary>
        /// <remarks>The MainWindowVM returned would be created with the DocID as provided.
        /// </remarks>
        protected override GUI.ViewModels.BaseMainWindowVM CreateMainWndViewModel(UIntPtr docID)
        {
            MainWindowVM viewModel = new MainWindowVM(docID);
            return viewModel;
        }

        protected override BaseGuiApp GetAppInstance()
        {
            return GUIApp.GetGuiAppInstance();
        }

        /// <summary>
        /// Has an empty body and does nothing.
        /// </summary>
        private void ShowProgressBar()
        {
        }

        /// <summary>
        /// The CAD main window handle is read before the base close runs. For every CAD type except
        /// the one tested here, it is maximized only when no document still shows this UI; for that
        /// type it is always maximized.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            IntPtr hWnd = OwnerAppWrapper.GetCADMainWndHandle(DocID);
            base.OnClosed(e);
            bool showWnd = true;
            if (GUIApp.GetGuiAppInstance().CurrentCadType != CADTypes.NX)
                showWnd = !GUIApp.GetGuiAppInstance().IsUIActiveForAnyDocument();
            if (showWnd)
            {
                Win32Utils.ShowWindow(hWnd, 3); // SW_SHOWMAXIMIZED
            }
        }
        #endregion

        #region Event handler(s)

        /// <summary>
        /// Actual event handler called when the X on the top left corner is clicked.
        /// </summary>
        private void OnWindowClosing(object sender, CancelEventArgs e)
        {
            // Closing goes ahead unless a confirmation dialog returns false.
            var userConfirmation = true;
            var docMgr = GUIApp.GetGuiAppInstance().GetDocument(DocID);
            // Without a document manager the close goes ahead untouched, and windowClosing is not
            // set.
            if (null == docMgr)
                return;

            // Makes WndProc ignore messages while the close is processed.
            windowClosing = true;
            var guiApp = GUIApp.GetGuiAppInstance();
            var manager = guiApp.GetWidgetManager(DocID);

            if (manager.AppMainWindow.CurrentCadType == CADTypes.NX)
            {
                var isReached = false;
                // For this CAD type, the save-point hint runs first and GUIApp then reports
                // through PLMMessageFlag whether a save point was reached.
                manager.OnUpdate(new Hint(HintType.EVENT_NX_PLM_SAVE_POINT_REACH));
                isReached = guiApp.PLMMessageFlag;
                // PLM parts that reached a save point get the PLM-specific confirmation; all other
                // cases get the standard one. Neither is shown when no confirmation is wanted or
                // the document is already closing.
                if (docMgr.IsPLMPart && isReached)
                {
                    if (ShallGetCancelConfirmation && false == docMgr.IsDocumentCloseInProgress)
                        userConfirmation = ViewHelper.GetPLMCancelConfirmation(DocID);
                }
                else
                {
                    if (ShallGetCancelConfirmation && false == docMgr.IsDocumentCloseInProgress)
                        userConfirmation = ViewHelper.GetCancelConfirmation(DocID);
                }
            }
            else
            {
                if (ShallGetCancelConfirmation && false == docMgr.IsDocumentCloseInProgress)
                    userConfirmation = ViewHelper.GetCancelConfirmation(DocID);
            }
            if (userConfirmation)
            {
                // After confirmation, the last run setup and the profile run flags are reset so
                // that a later run starts fresh.
                var dataModel = docMgr.GetDataModel() as GuiDataModel;
                if (dataModel != null)
                {
                    dataModel.LastRunSetupData.Clear();
                    dataModel.IsProfileRunInProgress
                        = dataModel.IsResultObtainedFrmProfileRun
                        = false;
                }
            }

            if (!userConfirmation)
            {
                // Cancelling stops the close and skips the cleanup waits below.
                e.Cancel = true;
            }
            else if (docMgr.CurrentWorkflowStage != WorkflowStage.DEFAULT &&
                     docMgr.CurrentWorkflowStage != WorkflowStage.COMPLETED &&
                     docMgr.CurrentWorkflowStage != WorkflowStage.UNKNOWN)
            {
                // A workflow still running (a stage other than DEFAULT, COMPLETED or UNKNOWN) is
                // told to close through EVENT_CLOSE_APP, then waited for.
                ProgressBarCleanup progressBarCleanup = guiApp.ShowWorkflowTerminationProgress(DocID);
                if (manager != null)
                {
                    manager.OnUpdate(new Hint(HintType.EVENT_CLOSE_APP));
                }
                
                // Polls once a second while refreshing the progress display. The body runs at
                // least once, and when multi-threaded execution is not supported it stops after
                // that single pass.
                do
                {
                    if(null != progressBarCleanup)
                        progressBarCleanup.Refresh();
                    Thread.Sleep(1000);
                } while (!guiApp.IsWorkflowCleanupComplete && guiApp.IsMultiThreadExecutionSupported);
                guiApp.CloseProgressBar();
                windowClosing = false;
            }
            else if (docMgr.CurrentWorkflowStage == WorkflowStage.DEFAULT)
            {
                // In the DEFAULT stage the handler spins, refreshing progress, until
                // IsLicenseCheckThreadRunning reports true.
                ProgressBarCleanup progressBarCleanup = guiApp.ShowWorkflowTerminationProgress(DocID);
                while (!guiApp.IsLicenseCheckThreadRunning())
                {
                    if(null != progressBarCleanup)
                        progressBarCleanup.Refresh();
                }
                guiApp.CloseProgressBar();
                windowClosing = false;
            }

        }

        /// <summary>
        /// Shows a status message, then asks the widget manager to show settings, passing this
        /// window's handle.
        /// </summary>
        private void OnSettingButtonClick(object sender, RoutedEventArgs e)
        {
            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgSettingsOpen);

            var app = GUIApp.GetGuiAppInstance();
            var manager = app.GetWidgetManager(DocID);

            if (manager != null)
            {
                WindowInteropHelper helper = new WindowInteropHelper(this);

                if (helper != null)
                    manager.OnUpdate(new Hint(HintType.SHOW_SETTINGS), helper.Handle);
            }
        }

        /// <summary>
        /// Toggles the dock flag and applies the new state; both paths also save it for the next
        /// load.
        /// </summary>
        private void OnDockClick(object sender, RoutedEventArgs e)
        {
            var vmContext = DataContext as MainWindowVM;
            if (vmContext == null)
            {
                return;
            }
            //Set the IsDock flag to opposite of previous state
            vmContext.IsDock = !vmContext.IsDock;
            if (vmContext.IsDock)
                DockWindow();
            else
                UnDockWindow();
        }

        /// <summary>
        /// Sends the dock hint with the CAD main window handle and the current size, then a move
        /// hint to place the window outside the owner's edge. For the two CAD types tested, it
        /// maximizes the CAD window. Nothing is saved without a widget manager.
        /// </summary>
        private void UnDockWindow()
        {
            var vmContext = DataContext as MainWindowVM;
            if (vmContext == null)
            {
                return;
            }

            var app = GUIApp.GetGuiAppInstance();
            if (app == null)
                return;
            WidgetManager manager = app.GetWidgetManager(DocID);
            if (manager != null)
            {
                IntPtr ownerHandle = OwnerAppWrapper.GetCADMainWndHandle(DocID);
                manager.OnUpdate(new Hint(HintType.BASE_UPDATE_DOCK), ownerHandle, vmContext.IsDock, this.Height, this.Width);

                if (manager != null) //when not docked move the window to the other side of the owner window boundary when the owner window is maximized.
                    manager.OnUpdate(new Hint(HintType.BASE_UPDATE_MOVE_WINDOW));

                if (CADTypes.CATIA == GUIApp.GetGuiAppInstance().CurrentCadType || CADTypes.CreoUnite == GUIApp.GetGuiAppInstance().CurrentCadType)
                    Win32Utils.ShowWindow(ownerHandle, 3); // SW_SHOWMAXIMIZED
                AppDataPorter.SetDefaultValue(IsDock, vmContext.IsDock.ToString(), AppDataCategory.DEFAULT_INPUT);
            }
        }

        /// <summary>
        /// Sends the dock hint with the owner window handle, where UnDockWindow uses the CAD main
        /// window handle, then places this window with Docker and saves the state.
        /// </summary>
        private void DockWindow()
        {
            var vmContext = DataContext as MainWindowVM;
            if (vmContext == null)
            {
                return;
            }

            var app = GUIApp.GetGuiAppInstance();
            if (app == null)
                return;
            WidgetManager manager = app.GetWidgetManager(DocID);
            
            if (manager != null)
            {
                manager.OnUpdate(new Hint(HintType.BASE_UPDATE_DOCK), OwnerAppWrapper.GetOwnerWndHandle(DocID), vmContext.IsDock, this.Height, this.Width);
                Docker.SetWindowPositionOnDock(this);

                AppDataPorter.SetDefaultValue(IsDock, vmContext.IsDock.ToString(), AppDataCategory.DEFAULT_INPUT);
            }
        }
                        
        /// <summary>
        /// Forwards window deactivation to the view model.
        /// </summary>
        private void App_Deactivated(object sender, EventArgs e)
        {
            MainWindowVM vmContext = DataContext as MainWindowVM;
            if (null == vmContext)
                return;
            vmContext.OnDeactivationOfWindow();
        }

        // Recursive function to traverse the specified directory and look
        // for valid help file path.
        private string GetHelpFilePath(string strPath)
        {
            string strHelpFilePath = "";
            try
            {
                string[] fileNames = Directory.GetFiles(strPath);
                foreach (string fileName in fileNames)
                {
                    if (fileName == strPath + "\\dfmpro.chm")
                    {
                        strHelpFilePath = fileName;
                        break;
                    }
                }
                // Subdirectories are searched only when no match was found among the files at this
                // level.
                if (strHelpFilePath == "")
                {
                    string[] dirs = Directory.GetDirectories(strPath);
                    foreach (string dir in dirs)
                    {
                        // The search stops at the first subdirectory that returns a non-empty
                        // path.
                        if (strHelpFilePath == "")
                            strHelpFilePath = GetHelpFilePath(dir);
                        else
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An error is logged and ends only the search at that level, so a subdirectory
                // that cannot be read returns "" and its siblings are still searched.
                Log.WriteLog(LogCategory.ERROR, "Unable to find help file : " + ex.ToString());
            }
            return strHelpFilePath;
        }

        private void btnDFMproImage_Click(object sender, MouseButtonEventArgs e)
        {
            // Opens a fixed web address with the system's default handler.
            Process.Start("http://product-site.example");
        }

        /// <summary>
        /// Shows a hand cursor over the logo image; DFMproLogoMouseLeave restores the arrow.
        /// </summary>
        private void DFMproLogoMouseOver(object sender, EventArgs e)
        {
            System.Windows.Controls.Image dfmProImage = sender as System.Windows.Controls.Image;
            if (null != dfmProImage)
            {
                dfmProImage.Cursor = System.Windows.Input.Cursors.Hand;
            }
        }

        private void DFMproLogoMouseLeave(object sender, EventArgs e)
        {
            System.Windows.Controls.Image dfmProImage = sender as System.Windows.Controls.Image;
            if (null != dfmProImage)
            {
                dfmProImage.Cursor = System.Windows.Input.Cursors.Arrow;
            }
        }

        /// <summary>
        /// On the first scroll change after IsManuallyScrolled was cleared, jumps to the bottom and
        /// sets the flag. Later scrolling by the user is then left alone until something clears it
        /// again.
        /// </summary>
        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            MainWindowVM vmContext = DataContext as MainWindowVM;
            if (vmContext == null)
            {
                return;
            }
            ScrollViewer scrollViewer = sender as ScrollViewer;
            if (scrollViewer != null)
            {
                if (!vmContext.IsManuallyScrolled)
                {
                    scrollViewer.ScrollToBottom();
                    vmContext.IsManuallyScrolled = true;
                }
            }
        }

        /// <summary>
        /// Opens the import/export drop-down menu; contextMenu_Opened places it below the button.
        /// </summary>
        private void OnDropDownButtonClick(object sender, RoutedEventArgs e)
        {
            if (btnImExDropDown != null)
            {
                btnImExDropDown.ContextMenu.IsOpen = true;
            }
        }

        /// <summary>
        /// Exports in one of three ways. Intermediate workflow stages save an intermediate result,
        /// PLM parts with the PLM flag send a PLM export hint, and all other cases save the data to
        /// a chosen .dfmr file.
        /// </summary>
        private void OnExportClick(object sender, RoutedEventArgs e)
        {
            GUIApp.GetGuiAppInstance().UpdateSettings(inDocID);
            WidgetManager manager = GUIApp.GetGuiAppInstance().GetWidgetManager(inDocID);
            if (manager != null)
            {
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                DocumentDataManager docMgr = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                // if task bar exports
                if (docMgr != null)
                {
                    // Intermediate export happens only during post-analysis consolidation or while
                    // an intermediate workflow is executing.
                    if (docMgr.CurrentWorkflowStage == WorkflowStage.POSTANALYSIS_CONSOLIDATION ||
                         docMgr.CurrentWorkflowStage == WorkflowStage.EXECUTE_INTERMEDIATE_WORKFLOW)
                    {
                        // Check if the intermediate export request can be handled..
                        DFXError_e status = (DFXError_e)manager.OnUpdate(new Hint(HintType.EXECUTE_WORKFLOW_REQUEST_STATUS));
                        // if face data is unreadable - prevent export of current plm facedata and result json
                        if (status != DFXError_e.DFX_SUCCESS)
                            return;

                        // OpenFolderSelection(false) shows a save dialog and returns "" when
                        // cancelled.
                        string exportDfmrFileName = this.OpenFolderSelection(false);
                        if (exportDfmrFileName == "")
                        {
                            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgExportInputsCancelled);
                        }
                        //check file name have non empty, valid length and extension 
                        if (exportDfmrFileName.Length == 0 || Path.GetExtension(exportDfmrFileName).CompareTo(".dfmr") != 0)
                            return;
                        //  clear the input params for intermediate export import
                        dataModel.InputParamsForIntermediateExportImport = null;
                        // clear the mold wall classification for intermediate export import
                        dataModel.MoldWallFacesDataForIntermediateExportImport = null;
                        // these data need to obtained when the dfmr export is done
                        // so that export can import the changed reference plane data, if any
                        manager.OnUpdate(new Hint(HintType.EVENT_SAVE_INTERMEDIATE_REV_LEVEL));
                        // active classification and active input params for intermediate export import
                        if (null == dataModel.InputParamsForIntermediateExportImport)
                            return;
                        // Marks the parameters for the intermediate export and import path.
                        dataModel.InputParamsForIntermediateExportImport.IsIntermediateExportImport = true;
                        // if the export was done after tooling design or entry, do not initiate mold wall classification.
                        if (docMgr.CurrentWorkflowStage == WorkflowStage.POSTANALYSIS_CONSOLIDATION)
                            dataModel.InputParamsForIntermediateExportImport.IsMoldClassificationCheck = false;

                        // Sends the file name with the input parameters and the mold wall data
                        // captured by the previous hint.
                        manager.OnUpdate(new Hint(HintType.EVENT_SAVE_INTERMEDIATE_RESULT), exportDfmrFileName,
                            dataModel.InputParamsForIntermediateExportImport,
                            dataModel.MoldWallFacesDataForIntermediateExportImport);
                        return;
                    }
                }
                // The regular paths need both the import/export view model and the data model.
                if (viewModelImportExport == null
                    || dataModel == null)
                    return;
                if (viewModelImportExport.IsPLMPart()
                    && dataModel.GetPLMImportExportFlag())
                {
                    manager.OnUpdate(new Hint(HintType.EVENT_NX_PLM_EXPORT));
                    return;
                }

                else
                {
                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgExportResult);
                    string exportDfmrFileName = this.OpenFolderSelection(false);
                    if (exportDfmrFileName == "")
                    {
                        GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgExportResultCancelled);
                    }
                    //check file name have non empty, valid length and extension 
                    if (exportDfmrFileName.Length == 0 || Path.GetExtension(exportDfmrFileName).CompareTo(".dfmr") != 0)
                        return;
                    manager.OnUpdate(new Hint(HintType.EVENT_EXPORT_DATA), exportDfmrFileName);
                }
            }
        }

        /// <summary>
        /// Dispatcher.Invoke on the UI thread runs the delegate at once, so the import finishes
        /// before ActivateTab reads importOk.
        /// </summary>
        private void OnImportClick(object sender, RoutedEventArgs e)
        {
            GUIApp.GetGuiAppInstance().UpdateSettings(DocID);
            if (this.Dispatcher != null)
                this.Dispatcher.Invoke(new ImportDel(OnImportClickThread));
            ActivateTab();
        }

        /// <summary>
        /// Same pattern as OnImportClick, for automatic face extraction.
        /// </summary>
        private void OnAutoImportClick(object sender, RoutedEventArgs e)
        {
            GUIApp.GetGuiAppInstance().UpdateSettings(DocID);
            if (this.Dispatcher != null)
                this.Dispatcher.Invoke(new ImportDel(OnAutoImportClickThread));
            ActivateTab();
        }

        /// <summary>
        /// Sends the import flag hint, then imports PLM data for PLM parts or from a chosen .dfmr
        /// file. importOk records whether a source was obtained.
        /// </summary>
        private void OnImportClickThread()
        {
            if (viewModelImportExport == null)
                return;
            WidgetManager manager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (manager != null)
            {
                manager.OnUpdate(new Hint(HintType.EVENT_PROCESS_IMPORTFLAG), true);
            }
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (dataModel == null)
                return;
            if (viewModelImportExport.IsPLMPart() && dataModel.GetPLMImportExportFlag())
            {
                // importOk follows the result of ImportPLMData.
                if (viewModelImportExport.ImportPLMData())
                    importOk = true;
                else
                    importOk = false;
            }

            else
            {
                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgImportResult);
                // OpenFolderSelection(true) shows an open dialog; an empty result means the user
                // cancelled.
                string importDfmFile = this.OpenFolderSelection(true);
                if (importDfmFile == "")
                {
                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgImportResultCancelled);
                    importOk = false;
                }
                else
                    importOk = true;
                // Tab activation runs here before the import, and the caller runs it again
                // afterwards.
                ActivateTab();
                viewModelImportExport.ImportData(importDfmFile);
            }
        }
        /// <summary>
        /// Moves to tab 2 only after a successful, non-intermediate import, when the current tab is
        /// 0 or 1 with multi-threading supported, or when the cost module cannot run. Example: tab
        /// 1, multi-threading on, importOk true gives tab 2; tab 3 with the cost module able to run
        /// stays put.
        /// </summary>
        private void ActivateTab()
        {
            MainWindowVM vmContext = DataContext as MainWindowVM;
            if (vmContext == null)
            {
                return;
            }
            var IsMultithread = vmContext.SelectedTabIndex <= 1 && GUIApp.GetGuiAppInstance().IsMultiThreadExecutionSupported;
            if (importOk && 
                (IsMultithread || !GUIApp.GetGuiAppInstance().CanCostModuleExecute())
                && !vmContext.m_bIsIntermediateImport)
            {
                vmContext.SelectedTabIndex = 2;
            }
        }

        /// <summary>
        /// Sends the import flag and face extraction hints, then copies m_ImportOk so that
        /// ActivateTab sees the result the view model holds after extraction.
        /// </summary>
        private void OnAutoImportClickThread()
        {
            if (viewModelImportExport == null)
                return;
            WidgetManager manager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (manager == null)
                return;

            manager.OnUpdate(new Hint(HintType.EVENT_PROCESS_IMPORTFLAG), true);
            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgImportResult);
            manager.OnUpdate(new Hint(HintType.EVENT_PROCESS_AUTO_EXTRACT_FACE));
            importOk = viewModelImportExport.m_ImportOk;
        }
        /// <summary>
        /// Shows an open dialog (true) or save dialog (false) limited to .dfmr files, seeded with
        /// the import/export directory and a name built from the document file. Returns the chosen
        /// path, or "" on cancel or when there is no data model.
        /// </summary>
        private string OpenFolderSelection(bool ISopenFileDialog)
        {
            string returnValue = "";

            FileDialog folderBrowserDialog = null;
            OpenFileDialog openFileDialog = null;
            SaveFileDialog saveAsFileDialog = null;
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

            try
            {
                if (ISopenFileDialog)
                {
                    openFileDialog = new OpenFileDialog();
                    folderBrowserDialog = openFileDialog;
                    folderBrowserDialog.Title = Properties.Resources.MainWindowTitle + " - " + Properties.Resources.TitleOpenFileDialog;
                }
                else
                {
                    saveAsFileDialog = new SaveFileDialog();
                    folderBrowserDialog = saveAsFileDialog;
                    folderBrowserDialog.Title = Properties.Resources.MainWindowTitle + " - " + Properties.Resources.TitleSaveAsFolderDialog;
                }

                // Cannot be true after either branch above; returns "" if reached.
                if (folderBrowserDialog == null)
                    return returnValue;
                folderBrowserDialog.Filter = "DFMR Files (*.dfmr)|*.dfmr";
                if (ISopenFileDialog)
                {
                    if (openFileDialog != null)
                        openFileDialog.Multiselect = false;

                }

                string DocFileNameWithoutPath = GUIApp.GetGuiAppInstance().GetDocFileName(DocID);

                folderBrowserDialog.RestoreDirectory = true;
                folderBrowserDialog.ValidateNames = false;
                folderBrowserDialog.CheckFileExists = true;
                folderBrowserDialog.CheckPathExists = true;
                GuiDataModel Model = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                // Without a data model the dialog is never shown and "" is returned.
                if (Model == null)
                    return returnValue;

                if (Model != null && Directory.Exists(Model.GetImportExportDirectoryPath()))
                {
                    folderBrowserDialog.InitialDirectory = Model.GetImportExportDirectoryPath();
                }
                string tempFileName = System.IO.Path.GetFileName(DocFileNameWithoutPath);

                // One CAD type keeps the file name whole. For the others, the extension is cut at
                // the first dot for the type tested in the next line and at the last dot
                // otherwise: "part.prt.1" becomes "part" with the first dot and "part.prt" with
                // the last.
                if (CADTypes.CreoUnite != GUIApp.GetGuiAppInstance().CurrentCadType)
                {
                    // Remove the extension
                    int index = (CADTypes.NX == GUIApp.GetGuiAppInstance().CurrentCadType) ? tempFileName.IndexOf('.') : tempFileName.LastIndexOf('.');
                    // Both branches remove the text from index onward when a dot was found.
                    if (CADTypes.SOLIDWORKS == GUIApp.GetGuiAppInstance().CurrentCadType)
                    {
                        if (index != -1)
                        {
                            tempFileName = tempFileName.Remove(index);
                        }
                    }
                    else
                    {
                        if (index != -1)
                            tempFileName = tempFileName.Remove(index);
                    }
                }

                DocumentDataManager docMgr = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                // Drawing documents get "_2D" added, so "bracket" suggests "bracket_2D.dfmr".
                bool isDfmProDraftingLic = docMgr.IsDrawingFile();
                if (isDfmProDraftingLic)
                    tempFileName += "_2D";
                folderBrowserDialog.FileName = tempFileName + ".dfmr";
                // Only an OK result returns the dialog's file name; any other result leaves "".
                var result = folderBrowserDialog.ShowDialog();
                if (result.Equals(System.Windows.Forms.DialogResult.OK))
                {
                    returnValue = folderBrowserDialog.FileName;
                }
            }
            finally
            {
                // Disposes whichever dialog was created, including when an exception leaves the
                // try block.
                if (openFileDialog != null)
                    openFileDialog.Dispose();
                else if (saveAsFileDialog != null)
                    saveAsFileDialog.Dispose();
            }
            return returnValue;

        }

        /// <summary>
        /// Invokes an empty delegate synchronously at Render priority, so queued work at that
        /// priority and higher, including rendering, runs before this call returns.
        /// </summary>
        public void RefreshStatusBar()
        {
            //This is to make the frames for the progress control appear in the UI
            statusBar.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, EmptyDelegate);
        }

        /// <summary>
        /// Method to handle the Report button click event and call the OnUpdate method of the
        /// widget manager with the report hint.
        /// </summary>
        /// <param name="sender">Reference to the object</param>
        /// <param name="e">Routed Event Args</param>
        private void OnReportClickEventHandler(Object sender, RoutedEventArgs e)
        {
            WidgetManager manager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (null == manager)
                return;
            
            // Call the appropriate method in widget manager class
            manager.OnUpdate(new Hint(HintType.EVENT_INFORM_REPORT));

        }

        /// <summary>
        /// Places the menu directly below the drop-down button each time it opens.
        /// </summary>
        private void contextMenu_Opened(object sender, RoutedEventArgs e)
        {
            this.contextMenu.PlacementTarget = this.btnImExDropDown;
            this.contextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
        }

        /// <summary>
        /// Runs only for the CAD type tested here while docked. Up to six times, it reads the owner
        /// window rectangle, readjusts it for DPI and repaints it, stopping early once the owner's
        /// top edge equals the working area top of its monitor.
        /// </summary>
        private void OnMainWindow_ContentRendered(object sender, EventArgs e)
        {

            if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.NX)
            {
                MainWindowVM vmContext = DataContext as MainWindowVM;
                if (vmContext.IsDock)
                {
                    IntPtr ownerWndHandle = OwnerAppWrapper.GetOwnerWndHandle(DocID);
                    Screen currentlyActiveMonitor = System.Windows.Forms.Screen.FromHandle(ownerWndHandle);
                    int workingLeft = currentlyActiveMonitor.WorkingArea.Left;
                    int workingTop = currentlyActiveMonitor.WorkingArea.Top;
                    // Scale between physical pixels and WPF units, the larger of the width and
                    // height ratios of the primary screen: a 1920 pixel screen reported as 1536
                    // units gives 1.25.
                    double dpiScale = Math.Max(Screen.PrimaryScreen.WorkingArea.Width / System.Windows.SystemParameters.PrimaryScreenWidth, Screen.PrimaryScreen.WorkingArea.Height / System.Windows.SystemParameters.PrimaryScreenHeight);
                    double workingAreaWidth = currentlyActiveMonitor.WorkingArea.Width / dpiScale;
                    double workingAreaHeight = currentlyActiveMonitor.WorkingArea.Height / dpiScale;

                    System.Drawing.Rectangle ownerRect = new System.Drawing.Rectangle();
                    int loopcount = 0;
                    // loopcount reaches 6 on the sixth pass, and 6 <= 5 then ends the loop, so
                    // there are at most six attempts.
                    do
                    {
                        loopcount++;
                        // The rectangle is adjusted and repainted only when GetWindowRect
                        // succeeds.
                        if (Win32Utils.GetWindowRect(ownerWndHandle, out ownerRect))
                        {
                            Win32Utils.AjustOwnerWindowRectWrtDpi(ownerWndHandle, CADMainWindowHandle, ownerRect);
                            Win32Utils.UpdateWindow(ownerWndHandle);
                        }
                    }
                    while (ownerRect.Y != workingTop && loopcount <= 5);
                }
            }
        }
        #endregion
    }
}
