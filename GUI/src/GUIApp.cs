using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Runtime.InteropServices;

namespace GUI
{
    /// <summary>
    /// Singleton class containing all the public Delegate methods required for communication between GUI and CATIA
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    public class GUIApp : GuiFramework.BaseGuiApp
    {
        #region Static Variables

        protected static GUIApp thisAppInstance;
        #endregion Static Variables

        #region Properties

        /// <summary>
        /// Get or set the flag indicating if workflow cleanup is completed
        /// </summary>
        public bool IsWorkflowCleanupComplete { get; set; }

        /// <summary>
        /// Get the CAD Type of the current document being handled
        /// </summary>
        public GuiFramework.RefDefinitions.CADTypes CurrentCadType { get; private set; }
        /// <summary>
        /// Used for setting part rule file path
        /// </summary>
        public string PartRuleFile { get; set; }

        /// <summary>
        /// Used for setting part related process
        /// </summary>
        public string PartProcess { get; set; }

        /// <summary>
        /// CAD Model is modified and rerun is required
        /// </summary>
        public bool IsCADModelModifiedAndRerun { get; set; }
        #endregion Properties

        #region Member Variables

        /// <summary>
        /// Defaults to success, so CanCostModuleExecute returns true until ShowInputWindow or
        /// ConfigureCostControls stores the status reported by the host.
        /// </summary>
        private GUI.HelperClasses.CostModuleInitialiseStatus m_eCostModuleStatus = GUI.HelperClasses.CostModuleInitialiseStatus.COST_INITIALISE_SUCCESS;

        /// <summary>
        /// Close progress bar
        /// </summary>
        private GUI.View.ProgressBarCleanup m_cleanupProgressBar = null;

        /// <summary>
        /// Single Thread progress bar variable
        /// </summary>
        private GUI.View.BaseSingleThreadedProgressBar m_singleThreadProgressBar = null;

        /// <summary>
        /// Dispatcher object 'Main Thread'
        /// </summary>
        private Dispatcher m_uiThreadDispatcher = null;

        /// <summary> Variable to store Cost License Initialization Status</summary>
        private Boolean IsCostLicenseChecked = false;

        /// <summary>
        /// Variable used to check Multi Threaded execution setting
        /// </summary>
        public bool IsMultiThreadExecutionSupported = true;
        #endregion Member Variables

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        private GUIApp()
        {
        }

        #endregion Constructor

        #region API's for GUI access

        /// <summary>
        /// method to Get the CAD setting data 
        /// </summary>
        /// <param name="docID">document handle</param>
        /// <returns>CADSettingValues object</returns>
        public GUISettingValues GetSettingValues(UIntPtr docID)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetDataModel(docID) as GUI.HelperClasses.GuiDataModel;
            // Returns null when the document has no data model.
            if (null != dataModel)
                return dataModel.GetGuiSettingValues();
            else
                return null;
        }

        /// <summary>
        /// This method returns Rule file path and process name
        /// </summary>
        /// <returns></returns>
        public string GetDeafaultRuleFile(UIntPtr inDocId)
        {
            // The setting holds several rule file paths separated by ';'. The most recent path is
            // expected first, because the loop stops at the first hit.
            string processRuleFile = HelperClasses.AppDataPorter.GetDefaultValue("RecentRuleConfigFile", GUI.HelperClasses.AppDataCategory.DEFAULT_INPUT);
            string[] files;
            char[] delimiterChars = { ';' };
            files = processRuleFile.Split(delimiterChars);
            if (files.Length < 1)
                processRuleFile = String.Empty;
            else
            {
                // Only the entries before the last ';' are tested. For example, "a.xml;b.xml;"
                // splits into three entries, and the trailing empty one is never checked. The
                // first entry whose file exists wins.
                for (int count = 0; count < (files.Length - 1); count++)
                {
                    if (File.Exists(files[count]))
                    {
                        processRuleFile = files[count];
                        break;
                    }
                }
            }

            return processRuleFile;
        }

        /// <summary>
        /// Get the collection of seclected components
        /// </summary>
        /// <returns></returns>
        public List<string> GetSelectedComponentList(UIntPtr inDocId)
        {
            IEnumerable<string> asmCompPaths = null;

            GUI.HelperClasses.GuiDataModel dataModel = GetDataModel(inDocId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
            {
                List<AssemblyComponent> listAssemblyCompParent = new List<AssemblyComponent>();
                listAssemblyCompParent.Add(dataModel.AssemblyCoponents);
                // GetChildren appends into the list that is passed in, so the root added just
                // before stays at index 0.
                dataModel.AssemblyCoponents.GetChildren(ref listAssemblyCompParent);

                // Collects the root and all its children, and keeps only the selected ones. Creo
                // hosts identify components by UniqueID, and the other hosts identify them by
                // Path, so callers must pass the result back to the same kind of host.
                asmCompPaths = (from itrComp in listAssemblyCompParent
                                where itrComp.IsComponentSelected != false
                                select (((CurrentCadType == GuiFramework.RefDefinitions.CADTypes.CREO_PARAMETRIC) || (CurrentCadType == GuiFramework.RefDefinitions.CADTypes.CREO)) ?
                                         itrComp.UniqueID : itrComp.Path));

            }

            // Returns null when the document has no data model. It returns an empty list when the
            // model exists but nothing is selected.
            if (null != asmCompPaths)
                return asmCompPaths.ToList();

            return null;
        }

        /// <summary>
        /// Get the collection of selected components from assembly view tree, used in case of direct PLM import
        /// </summary>
        /// <returns></returns>
        public List<string> CollectSelectedComponents(UIntPtr inDocId)
        {
            CollectSelectedComponentsDelegate instanceSelectedDelegate = HostEventManager.GetDelegate(GuiFramework.RefDefinitions.HintType.CollectSelectedComponents) as CollectSelectedComponentsDelegate;
            // Returns null when the host has not registered a CollectSelectedComponents delegate.
            if (null != instanceSelectedDelegate)
                return instanceSelectedDelegate(inDocId);
            else
                return null;
        }

        /// <summary>
        /// Show Message Box
        /// </summary>
        /// <param name="inDocId">Document ID</param>
        /// <param name="iErrorCode">Message Box Error Code: MessageBoxReturnCode</param>
        public void ShowMessageBox(UIntPtr inDocId, int iErrorCode)
        {
            ErrorHandler.ShowMessageBox(inDocId, iErrorCode);
        }

        /// <summary>
        /// Initialize gui for current session
        /// </summary>
        /// <param name="inParentCadType">Current cad type</param>
        /// <param name="strLogDir">Log directory path</param>
        public void Initialize(List<string> lstVersionData, int inParentCadType, string strLogDir, bool bIsMultithreadedExecutionSupported)
        {
            // The CAD type must be set first, because the logger file name and the config folder
            // below both depend on it.
            CurrentCadType = (GuiFramework.RefDefinitions.CADTypes)inParentCadType;

            //Enable or disable multithreaded execution
            IsMultiThreadExecutionSupported = bIsMultithreadedExecutionSupported;

            //Initialize logger
            if (strLogDir.Length > 0)
                InitializeLogger(inParentCadType, strLogDir);

            // The per-CAD config lives under the application data folder, in DFMPro\<CAD
            // description>.
            string strConfigFileExpectedPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                "\\DFMPro\\" + GuiFramework.EnumExtensions.GetDescription(CurrentCadType);
            HelperClasses.AppDataPorter.CreateAppDataConfigFile(strConfigFileExpectedPath);

            // Initializes version data
            InitializeVersionData(lstVersionData);
        }

        /// <summary>
        /// Sets rule file resource string data - This data represents multiple language support for the rule strings. Sets HWL data
        /// </summary>
        /// <param name="iResourceDataPairList">Dictionary data - Id -> String value</param>
        public void SetRuleResourceStringData(Dictionary<string, string> iResourceDataPairList)
        {
            // Resource strings are stored in a static helper and shared by all documents.
            HelperClasses.UtilityHelper.SetResourceString(iResourceDataPairList);
        }

        /// <summary>
        /// Returns rules hierarchical language data
        /// </summary>
        /// <returns>Dictionary Data</returns>
        public Dictionary<string, string> GetRuleResourceStringData()
        {
            return HelperClasses.UtilityHelper.GetResourceString();
        }

        /// <summary>
        /// Initializes Logger interface
        /// </summary>
        /// <param name="inParentCadType">Current CAD Type</param>
        /// <param name="strLogDir">CATIA log dir</param>
        private void InitializeLogger(int inParentCadType, string strLogDir)
        {
            DirectoryInfo info;
            // A relative or empty-rooted path is not used. Logs then go to the user's application
            // data folder.
            if (!Path.IsPathRooted(strLogDir))
            {
                //No log path was specified for DFX. Will create it in the current user location           
                string strCurrentUserAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                info = new DirectoryInfo(strCurrentUserAppDataPath + "\\PririMex\\DFX_LOG");
                try
                {
                    if (!info.Exists)
                    {
                        info.Create();
                    }
                }
                catch (Exception excep)
                {
                    // If the folder cannot be created, the logger is left uninitialized and
                    // logging is skipped for this session.
                    GuiFramework.Log.WriteLog(excep, "");
                    return;
                }
            }
            else
            {
                //User specified log directory location
                info = new DirectoryInfo(strLogDir);
                try
                {
                    if (!Directory.Exists(strLogDir))
                    {
                        info.Create();
                    }
                }
                catch (Exception excep)
                {
                    GuiFramework.Log.WriteLog(excep, "");
                    return;
                }
            }

            // With NOCAD the name has no CAD suffix. For example, process 4321 logs to
            // "4321_DFX_UI_.log".
            string strCADType = (CurrentCadType == GuiFramework.RefDefinitions.CADTypes.NOCAD) ? string.Empty :
                GuiFramework.EnumExtensions.GetDescription(CurrentCadType);

            string fileName = string.Format("{0}_DFX_UI_{1}.log", System.Diagnostics.Process.GetCurrentProcess().Id,
                                            strCADType.ToUpper());  // <ProcessId>_DFX_UI_<CAD>.log
            // The DirectoryInfo converts to the path it was created with, and the file name is
            // appended to it.
            GuiFramework.Log.Initialize(info + "\\" + fileName);
        }

        /// <summary>
        /// Add Detail
        /// </summary>
        /// <param name="iID"></param>
        /// <param name="iName"></param>
        /// <returns></returns>
        public IDetail CreateOperationDetail(Int64 iID, String iName)
        {
            // The detail is created with its child name and ID already set. It is not added to any
            // data model here.
            IDetail detail = new Detailcost();
            detail.SetDetailChildName(iName);
            detail.SetDetailID(iID);
            return detail;
        }

        /// <summary>
        /// Creo popup window opened status update
        /// </summary>
        /// <param name="docId">document Id</param>
        public void CreoPopupWindowLaunched(UIntPtr docId)
        {
            GuiFramework.DocumentDataManager docDataMgr = GetDocument(docId);
            // The Creo command flag is recorded per document.
            if (null != docDataMgr)
                docDataMgr.IsCreoCommandLaunched = true;

            GuiFramework.WidgetManager widgetMgr = GetWidgetManager(docId);
            if (null != widgetMgr)
                widgetMgr.SetWindowTopmostState(false);
        }

        /// <summary>
        /// Creo popup window closed status update
        /// </summary>
        /// <param name="docId">document Id</param>
        public void CreoPopupWindowClosed(UIntPtr docId)
        {
            GuiFramework.DocumentDataManager docDataMgr = GetDocument(docId);
            if (null != docDataMgr)
                docDataMgr.IsCreoCommandLaunched = false;

            GuiFramework.WidgetManager widgetMgr = GetWidgetManager(docId);
            if (null != widgetMgr)
                widgetMgr.SetWindowTopmostState(true);
        }

        /// <summary>
        /// WndHandle of RealTime window
        /// </summary>
        /// <param name="hWndRealTime"></param>
        public void BeforeShowRealTimeWindow(IntPtr hWndRealTime)
        {
            wndHandleRealTime = hWndRealTime;
            // An insert-after value of -1 is HWND_TOPMOST. The flags keep the window's current
            // size and position and do not activate it.
            GuiFramework.Win32Utils.SetWindowPos(hWndRealTime, new IntPtr(-1), 0, 0, 0, 0, GuiFramework.Win32Utils.SWP_NOSIZE | GuiFramework.Win32Utils.SWP_NOMOVE | GuiFramework.Win32Utils.SWP_NOACTIVATE);
        }

      
        /// <summary>
        /// If bounding box of part or assembly is upated then need to set the window handle to null
        /// </summary>
        public void CloseRealTime()
        {
            // A zero handle means no real-time window is tracked.
            wndHandleRealTime = IntPtr.Zero;
        }

        ///<summary>
        /// Get combined process rules available flag
        /// </summary>
        /// <param name="inDocId">Active document id</param>
        public bool IsCombinedProcessRulesAvailable(UIntPtr inDocId)
        {
            bool isAvailable = false;
            HelperClasses.GuiDataModel guiDataModel = GetDataModel(inDocId) as HelperClasses.GuiDataModel;
            if (null != guiDataModel)
            {
                isAvailable = guiDataModel.IsCombinedProcessRuleAvailable;
            }
            return isAvailable;
        }

        ///<summary>
        /// Set combined process rules available flag
        /// </summary>
        /// <param name="inDocId">Active document id</param>
        /// <param name="isAvailable">Combined process rules available flag</param>
        public void SetCombinedProcessRulesAvailable(UIntPtr inDocId, bool isAvailable)
        {
            HelperClasses.GuiDataModel guiDataModel = GetDataModel(inDocId) as HelperClasses.GuiDataModel;
            if (null != guiDataModel)
            {
                guiDataModel.IsCombinedProcessRuleAvailable = isAvailable;
            }
        }

        #endregion Public APIs

        #region Overrides

        /// <summary>
        /// Create a Data Model to hold all data related to document
        /// </summary>
        /// <param name="docID">Handle of document</param>
        /// <returns>Instance of GuiDataModel </returns>
        protected override GUI.Interface.IGuiDataModel CreateDataModel(UIntPtr docID)
        {
            return new GUI.HelperClasses.GuiDataModel(docID);
        }

        /// <summary>
        /// Create Instance of EventManager
        /// </summary>
        /// <returns></returns>
        protected override GUI.Interface.IEventManager CreateEventManager()
        {
            return new GUI.HelperClasses.EventManager();
        }

        /// <summary>
        /// Create Instance of WidgetFactory
        /// </summary>
        /// <returns></returns>
        protected override GUI.Interface.IWidgetFactory CreateWidgetFactory()
        {
            return new GUI.HelperClasses.WidgetFactory();
        }

        /// <summary>
        /// Create Instance of WidgetSeqManager
        /// </summary>
        /// <returns></returns>
        protected override GuiFramework.BaseWidgetSequencer CreateWidgetSequencer()
        {
            return new GUI.HelperClasses.WidgetSeqManager();
        }

        /// <summary>
        /// Gets instance of GuiApp object
        /// </summary>
        /// <returns></returns>
        protected override GuiFramework.BaseGuiApp GetInstance()
        {
            return thisAppInstance;
        }
        /// <summary>
        /// Get GuiApp instance
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static GUIApp GetGuiAppInstance()
        {
            // The instance is created on first use and returned on every later call.
            if (null == thisAppInstance)
                thisAppInstance = new GUIApp();

            return thisAppInstance;
        }
        #endregion

        #region GUI Hint Handlers

        /// <summary>
        /// Called when workflow execution encounters error in CAD API's or BA module
        /// </summary>
        /// <param name="inDocID">Doc ID</param>
        /// <param name="inpErrorCode">ErrorCode</param>
        public void ResetWorkflowExecution(UIntPtr inDocID, int inpErrorCode, InputParameters inpParams)
        {
            //Close Progress bar for API analysis
            CloseModelProgressBar(inDocID);
            // A user-initiated termination only needs the progress bar closed. Partial migration
            // or costing results are kept, so no cleanup hint is sent and the flag is set directly
            // on the calling thread.
            if (inpErrorCode == (int)GUI.HelperClasses.DFXExecutionStatus_e.EXECUTION_TERMINATED)
            {
                //If execution status is UI close while executin in progress then, only require to close progress bar
                //because migration or costing task can be use full so no need to cleanup model in that case.
                IsWorkflowCleanupComplete = true;
            }
            else
            {
                // Without a dispatcher there is no main window to update, so the error status is
                // not shown.
                if (m_uiThreadDispatcher == null)
                    return;

                Action cleanupAction = () =>
                {

                    HelperClasses.DFXExecutionStatus_e eCurStatus = GUI.HelperClasses.DFXExecutionStatus_e.NONE;
                    eCurStatus = (HelperClasses.DFXExecutionStatus_e)inpErrorCode;

                    bool bIsCleanupRequired = true;

                    string strLicErrMsg = string.Empty;
                    if (eCurStatus == GUI.HelperClasses.DFXExecutionStatus_e.LICENSE_CHECK_FAILED)
                    {
                        // Turns a comma-separated process list into one quoted phrase. For
                        // example, "A,B,C" becomes "A' and 'B' and 'C". The resource text is
                        // expected to supply the outer quotes. A null inpParams yields an empty
                        // process name.
                        string strProcess = (inpParams == null) ? string.Empty : inpParams.Process;
                        string[] strArray = strProcess.Split(new Char[] { ',' });
                        strProcess = strArray.FirstOrDefault();
                        for (int count = 1; count < strArray.Length; count++)
                        {
                            strProcess += "\' and \'" + strArray[count];
                        }

                        strLicErrMsg = string.Format(GUI.Properties.Resources.MsgLicenseCheckError, strProcess);
                    }

                    if (!string.IsNullOrEmpty(strLicErrMsg))
                        SetStatusBarMessage(inDocID, strLicErrMsg, (int)GuiFramework.RefDefinitions.StatusBarMessageType.ERROR);

                    if (eCurStatus == GUI.HelperClasses.DFXExecutionStatus_e.EXECUTION_TERMINATED)
                        bIsCleanupRequired = (m_cleanupProgressBar == null);

                    //Update the UI with the Error Code returned
                    GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(inDocID);
                    // The error code goes to the widgets as the UpdateCADClosedStatus hint,
                    // together with the status enum. The widgets decide how to react to each
                    // status.
                    if (null != widgetMgr && bIsCleanupRequired)
                        widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.UpdateCADClosedStatus), new object[] { eCurStatus });
                };

                // Invoke blocks the calling host thread until the status bar and widgets have been
                // updated.
                m_uiThreadDispatcher.Invoke(cleanupAction);
            }
        }

        /// <summary>
        /// Close analysis runtime progress bar (cleanup/export)
        /// </summary>
        public void CloseProgressBar()
        {
            // Closing the cleanup bar also logs completion and restores the default cursor. The
            // single-threaded bar reference is cleared in either case.
            if (m_cleanupProgressBar != null)
            {
                m_cleanupProgressBar.Close();

                //Write workflow termination progress completion in file
                GuiFramework.Log.WriteLog(GuiFramework.LogCategory.USER_ACTION, "Process successfully completed.");

                m_cleanupProgressBar = null;

                //Reset Mouse cusor to Normal
                Mouse.SetCursor(null);
            }

            m_singleThreadProgressBar = null;
        }

        /// <summary>
        /// check if main window closing is in progress
        /// </summary>
        /// <returns></returns>
        public bool IsMainWindowClosed(UIntPtr inDocID)
        {
            // Defaults to true, so a document with no widget manager or no main window is treated
            // as closed.
            bool bMainWindowClosingInProgress = true;
            GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(inDocID);
            if ((null != widgetMgr) && (null != widgetMgr.AppMainWindow))
                bMainWindowClosingInProgress = widgetMgr.AppMainWindow.IsWindowClosingInProgress;

            return bMainWindowClosingInProgress;
        }
       
        
        /// <summary>
        /// Check whether analysis (Import or DFX execution) is being run for other document
        /// Note: In multi document environment, this will check IsAnalysisRuning for all the other
        /// open document except current one
        /// </summary>
        /// <param name="inDocID">Document ID</param>
        /// <returns>Returns TRUE if analysis is running</returns>
        public bool IsAnalysisRunningForOtherDocuments(UIntPtr inDocID)
        {
            bool bIsAnalysisRunning = false;

            // Any stage other than READY, RESULT or ResultImported counts as a running analysis.
            // The document given as inDocID is excluded from the check.
            bIsAnalysisRunning = listDocManagers.Any(doc => (doc.DocID != inDocID && (doc.CurrentWorkflowStage != GuiFramework.WorkflowStage.READY && doc.CurrentWorkflowStage != GuiFramework.WorkflowStage.RESULT
                && doc.CurrentWorkflowStage != GuiFramework.WorkflowStage.ResultImported)));

            return bIsAnalysisRunning;
        }

        /// <summary>
        /// get Document ID whose analysis is being executed
        /// </summary>
        /// <returns>Document ID of the running analysis, or zero</returns>
        public UIntPtr GetDocumentIDForRunningAnalysis()
        {
            // Returns the first busy document in list order. If none is busy, it returns
            // UIntPtr.Zero.
            GuiFramework.DocumentDataManager doc = listDocManagers.Where(itrDoc => itrDoc.CurrentWorkflowStage != GuiFramework.WorkflowStage.READY && itrDoc.CurrentWorkflowStage != GuiFramework.WorkflowStage.RESULT
                && itrDoc.CurrentWorkflowStage != GuiFramework.WorkflowStage.ResultImported).FirstOrDefault();
            UIntPtr docId = UIntPtr.Zero;
            if (null != doc)
                docId = doc.DocID;
            return docId;
        }

        /// <summary>
        /// Check whether results are obtained from profile execution
        /// </summary>
        /// <param name="inDocID">Document ID</param>
        /// <returns>Returns TRUE if results are obtained from profile</returns>
        public bool IsResultsObtainedFromProfileExecution(UIntPtr inDocID)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetDataModel(inDocID) as GUI.HelperClasses.GuiDataModel;
            // Returns false when the document has no data model.
            return (dataModel == null) ? false : dataModel.IsResultObtainedFrmProfileRun;
        }

        /// <summary>
        /// Check whether UI is active for any of the document
        /// </summary>
        /// <returns>Returns TRUE if UI is active for any of the document</returns>
        public bool IsUIActiveForAnyDocument()
        {
            bool bIfUIIsActiveForAnyDocument = false;

            // This assumes every document manager has a widget manager. A document counts only
            // when its main window exists and is not closing.
            bIfUIIsActiveForAnyDocument = listDocManagers.Any(doc => ((doc.GetWidgetManager().AppMainWindow != null) && (!IsMainWindowClosed(doc.DocID))));

            return bIfUIIsActiveForAnyDocument;
        }

        /// <summary>
        /// Check whether UI is active for specified document
        /// </summary>
        /// <param name="inDocID">Document Id</param>
        /// <returns>Returns TRUE if UI is active for the document</returns>
        public bool IsUIActiveForDocument(UIntPtr inDocID)
        {
            bool bIfUIIsActiveForDocument = false;

            bIfUIIsActiveForDocument = listDocManagers.Any(doc => (doc.DocID == inDocID && ((doc.GetWidgetManager().AppMainWindow != null) && (!IsMainWindowClosed(doc.DocID)))));

            return bIfUIIsActiveForDocument;
        }
        /// <summary>
        /// Check whether License thread is runing
        /// </summary>
        /// <returns></returns>
        public bool IsLicenseCheckThreadRunning()
        {
            // Set back to false each time a new main window is created, and set to true once
            // ConfigureCostControls runs.
            return IsCostLicenseChecked;

        }
        /// <summary>
        /// Starts progress bar for workflow termination
        /// This will also set the cursor to Wait, till the time termination of workflow is completed
        /// </summary>
        /// <returns>progress bar object</returns>
        public GUI.View.ProgressBarCleanup ShowWorkflowTerminationProgress(UIntPtr inDocID)
        {
            // The wait cursor is set on every call, even when the bar already exists.
            // CloseProgressBar is what restores the cursor.
            Mouse.SetCursor(Cursors.Wait);
            if (m_cleanupProgressBar == null)
            {
                GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(inDocID);
                GUI.View.BaseMainWindow mainWndReference = (null != widgetMgr) ? widgetMgr.AppMainWindow : null;
                m_cleanupProgressBar = new GUI.View.ProgressBarCleanup(mainWndReference, GUI.Properties.Resources.CleanupProgressMsg);

                //Write workflow termination progress started in file
                GuiFramework.Log.WriteLog(GuiFramework.LogCategory.USER_ACTION, "Process Cleanup started");

                // Show is non-modal, so the caller continues while the bar is displayed.
                m_cleanupProgressBar.Show();
            }
            // The bar that is returned may have been created by an earlier call.
            return m_cleanupProgressBar;
        }

        /// <summary>
        /// Starts progress bar for import
        /// </summary>
        /// <returns>progress bar object</returns>
        public GUI.View.ProgressBarCleanup ShowImportProgress(UIntPtr inDocID)
        {
            Mouse.SetCursor(Cursors.Wait);
            if (m_cleanupProgressBar == null)
            {
                GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(inDocID);
                GUI.View.BaseMainWindow mainWndReference = (null != widgetMgr) ? widgetMgr.AppMainWindow : null;
                m_cleanupProgressBar = new GUI.View.ProgressBarCleanup(mainWndReference, GUI.Properties.Resources.ImportProgressMsg);

                m_cleanupProgressBar.Show();
            }
            // If a cleanup bar is already open, it is returned and the import message is not
            // shown.
            return m_cleanupProgressBar;
        }
       
        /// <summary>
        /// Creates and shows progress bar window on top of main Window
        /// </summary>
        /// <param name="inDocID">Current Document ID</param>
        /// <param name="inbIsInputDataFetchingInProgress">flag to indicate type of progress bar to be shown - single or dotted</param>
        /// <param name="inMsgText">Message Text to be displayed at initialization</param>
        /// <param name="inStrProcess">Process being rerun after CAD Model modification</param>
        public void ShowModelProgressBar(UIntPtr inDocID, bool inbIsInputDataFetchingInProgress, string inMsgText, string inStrProcess)
        {
            // The model progress bar is used only in single-threaded execution mode, and at most
            // one is shown at a time.
            if (IsMultiThreadExecutionSupported)
                return;
            if (m_singleThreadProgressBar != null) return;
            GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(inDocID);
            GuiFramework.DocumentDataManager activeDoc = GetGuiAppInstance().GetDocument(inDocID);
            if (null != widgetMgr && null != widgetMgr.AppMainWindow && null != activeDoc)
            {
                GUI.ViewModels.MainWindowVM writeVM = widgetMgr.AppMainWindow.DataContext as GUI.ViewModels.MainWindowVM;

                if (null == writeVM)
                    return;
                
                //change the tab index while preparing geometric for results datamodel
                //on import we need to focots on input tab while extracting the features for a imported file
                writeVM.SelectedTabIndex = (inbIsInputDataFetchingInProgress == true) ? 1 : 2;

                //Create progress bar instance
                GUI.ViewModels.ProgressBarWndVM progressBarWndVM = new GUI.ViewModels.ProgressBarWndVM(GUI.Properties.Resources.MainWindowTitle, GUI.Properties.Resources.LabelCancelButton, "Images\\DFMSmall.png");

                if (true == inbIsInputDataFetchingInProgress)
                {
                    //fetching data, show progress bar with Lenear progress
                    m_singleThreadProgressBar = new GUI.View.ProgressBarContinuousWnd(inDocID, widgetMgr.AppMainWindow, progressBarWndVM, widgetMgr);
                    // The continuous bar is positioned over the input widgets. It is constructed
                    // first because GetInputTopWidgetsPosition takes the bar itself as an
                    // argument.
                    m_singleThreadProgressBar.Top = writeVM.GetInputTopWidgetsPosition(m_singleThreadProgressBar);
                }
                else
                {
                    // The analysis flags are set only for the dotted bar. Input fetching does not
                    // call this.
                    writeVM.SetAnalysisProgressFlags(inStrProcess);
                    //DFx execution is in progress, show progress bar with animation & dotted progress
                    m_singleThreadProgressBar = new GUI.View.ProgressBarDottedWnd(inDocID, widgetMgr.AppMainWindow, progressBarWndVM, widgetMgr);
                }
                // Show is non-modal, and the bar stays open until CloseModelProgressBar is called.
                m_singleThreadProgressBar.Show();
            }  
        }

        /// <summary>
        /// Close progress bar for single thread enviornment
        /// </summary>
        public void CloseModelProgressBar(UIntPtr inDocID)
        {
            if (m_singleThreadProgressBar != null)
            {
                // The bar is closed and its reference cleared before focus moves back. A later
                // ShowModelProgressBar can then create a new bar.
                m_singleThreadProgressBar.Close();
                m_singleThreadProgressBar = null;

                GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(inDocID);
                if ((null != widgetMgr) && (null != widgetMgr.AppMainWindow))
                {
                    // After the progress window closes, focus and activation go back to the main
                    // window.
                    widgetMgr.AppMainWindow.Focus();
                    widgetMgr.AppMainWindow.ShowActivated = true;
                }
            }
        }

        /// <summary>
        /// Set Progress value and Text for for input data fetching
        /// </summary>
        /// <param name="inStrMsg">Progress Text description</param>
        /// <param name="inPercent">Progress Value</param>
        /// <param name="inbShowProgressPercentage">Flag to show progress value percentage text with description</param>
        public void SetProgressValueText(string inStrMsg, int inPercent, bool inbShowProgressPercentage)
        {
            // When there is no single-threaded bar, nothing happens. This is always the case when
            // multithreaded execution is enabled.
            if (m_singleThreadProgressBar != null)
            {
                m_singleThreadProgressBar.SetProgressValueText(inStrMsg, inPercent, inbShowProgressPercentage);
            }
        }

        /// <summary>
        /// Display Input window to the user
        /// </summary>
        /// <param name="inDocID">document handle</param>
        /// <param name="parentWindow">handle of CAD main window</param>
        /// <param name="iStatus">Indicates whether cost license is available</param>
        /// <param name="iDfmStatus">Indicates whether DFM license is available with current document</param> 
        /// <param name="CadType">CAD parent type</param> 
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
            MessageId = "GuiFramework.WidgetManager.AddWidget(System.String,GuiFramework.RefDefinitions.WidgetWorkflow,GuiFramework.RefDefinitions.WidgetCategory,GuiFramework.RefDefinitions.WidgetType,GUI.ViewModels.BaseWidgetControlVM@)")]
        public bool ShowInputWindow(UIntPtr inDocID, IntPtr ownerWndHandle, IntPtr cadMainWindowHandle, int iStatus, int iDfmStatus, int CadType)
        {
            
            // The cost status is stored before anything else. CanCostModuleExecute and
            // GetCostModuleInitialiseStatus report it even if the method returns early below.
            m_eCostModuleStatus = (GUI.HelperClasses.CostModuleInitialiseStatus)iStatus;

            // A licence or document-validation failure only shows a message box. The window is
            // still opened, and the method does not return here.
            if (iDfmStatus != (int)GUI.HelperClasses.DFMLicenseStatus_e.LICENSE_AVAILABLE)
            {
                int iErrCode = (int)GUI.HelperClasses.MessageBoxReturnCodes_e.LICENSE_CHECK_FAILED;
                if (iDfmStatus == (int)GUI.HelperClasses.DFMLicenseStatus_e.DOC_VALIDATION_FAILED)
                    iErrCode = (int)GUI.HelperClasses.MessageBoxReturnCodes_e.DOC_VALIDATION_FAILED;
                ShowMessageBox(inDocID, iErrCode);
            }

            if (null == ActiveDocument)
            {
                GuiFramework.Log.WriteLog(GuiFramework.LogCategory.ERROR, "Catia Command launched when no document is active");
                return false;
            }

            GuiFramework.WidgetManager widgetMgr = ActiveDocument.GetWidgetManager();
            if (null == widgetMgr)
                return false;

            bool bIsMainWindowNewlyCreated = false;
            // The main window, theme and input widget are created only once per document. Later
            // calls just show the existing window again.
            if (null == widgetMgr.AppMainWindow)
            {
                //Set current UI language
                SetUICulture();

                //Create new Main Window instance for input dialog
                GUI.View.BaseMainWindow mainGuiWindow = widgetMgr.CreateMainWindow(ownerWndHandle, cadMainWindowHandle);
                if (null != mainGuiWindow)
                {
                    mainGuiWindow.SetTitle();

                    // Set dispatcher object corresponding to newly created UI (Main) thread
                    m_uiThreadDispatcher = mainGuiWindow.Dispatcher;

                    // Set themes for All CATIA Interface elements theme
                    ResourceDictionary objDFMProResourceDictionary = new ResourceDictionary();

                    // CREO, CREO_PARAMETRIC, CATIAV5 and any unlisted CAD type all use the Creo
                    // theme. Only NX and SW have their own themes.
                    switch ((GuiFramework.RefDefinitions.CADTypes)CadType)
                    {
                        case GuiFramework.RefDefinitions.CADTypes.CREO_PARAMETRIC:
                            {
                                objDFMProResourceDictionary.Source = new Uri("pack://application:,,,/GuiFramework;component/Themes/CreoTheme.xaml", UriKind.Absolute);
                                break;
                            }
                        case GuiFramework.RefDefinitions.CADTypes.CREO:
                            {
                                objDFMProResourceDictionary.Source = new Uri("pack://application:,,,/GuiFramework;component/Themes/CreoTheme.xaml", UriKind.Absolute);
                                break;
                            }  
                        case GuiFramework.RefDefinitions.CADTypes.CATIAV5:
                            objDFMProResourceDictionary.Source = new Uri("pack://application:,,,/GuiFramework;component/Themes/CreoTheme.xaml", UriKind.Absolute);
                            break;
                        case GuiFramework.RefDefinitions.CADTypes.NX:
                            objDFMProResourceDictionary.Source = new Uri("pack://application:,,,/GuiFramework;component/Themes/NxTheme.xaml", UriKind.Absolute);
                            break;
                        case GuiFramework.RefDefinitions.CADTypes.SW:
                            objDFMProResourceDictionary.Source = new Uri("pack://application:,,,/GuiFramework;component/Themes/SwTheme.xaml", UriKind.Absolute);
                            break;
                        default:
                            objDFMProResourceDictionary.Source = new Uri("pack://application:,,,/GuiFramework;component/Themes/CreoTheme.xaml", UriKind.Absolute);
                            break;
                    }

                    // Clearing the merged dictionaries first leaves exactly one theme dictionary
                    // on the window.
                    mainGuiWindow.Resources.MergedDictionaries.Clear();
                    mainGuiWindow.Resources.MergedDictionaries.Add(objDFMProResourceDictionary);

                }
                // This is set even when CreateMainWindow returned null, so the licence check below
                // still starts for a new document.
                bIsMainWindowNewlyCreated = true;

                // Create input widget
                GUI.ViewModels.BaseWidgetControlVM vm = null;
                widgetMgr.AddWidget(GUI.Properties.Resources.TitleInputWidget, GuiFramework.RefDefinitions.WidgetWorkflow.Input,
                    GuiFramework.RefDefinitions.WidgetCategory.DFM, GuiFramework.RefDefinitions.WidgetType.Input, out vm);

           }
            Window mainWindow = widgetMgr.AppMainWindow;
            if (null != mainWindow)
                mainWindow.Show();

            if (bIsMainWindowNewlyCreated)
            {
                // Reset so that IsLicenseCheckThreadRunning reports false until the host calls
                // ConfigureCostControls for this window.
                IsCostLicenseChecked = false;
                //Lock mainwindow while checking for license
                SetStatusBarMessage(inDocID, GUI.Properties.Resources.MsgProgressBarTextLicenseCheck, (int)GuiFramework.RefDefinitions.StatusBarMessageType.PROGRESS);

                // The licence check runs on a separate thread, so the host call does not block the
                // UI. Threads created this way are foreground threads by default. Only the first
                // element of the argument array, the document ID, is read.
                Thread thrStartLicenseCheck = new Thread(new ParameterizedThreadStart(StartLicenseCheck));
                InputParameters inputParam = new InputParameters();
                thrStartLicenseCheck.Start(new object[] { inDocID, inputParam });
            }

            return bIsMainWindowNewlyCreated;
        }

        /// <summary>
        /// Runs on the thread started by ShowInputWindow, not on the UI thread. It expects an
        /// object[] whose first element is the document UIntPtr. It does nothing when no
        /// StartLicenseCheck delegate is registered.
        /// </summary>
        public void StartLicenseCheck(object inObj)
        {
            StartLicenseCheckDelegate deligate = HostEventManager.GetDelegate(GuiFramework.RefDefinitions.HintType.StartLicenseCheck) as StartLicenseCheckDelegate;
            if (null != deligate)
            {

                object[] inputObjectsArray = inObj as object[];
                if (null == inputObjectsArray)
                {
                    GuiFramework.Log.WriteLog(GuiFramework.LogCategory.ERROR, "Invalid parameters received in StartLicenseCheck()");
                    return;
                }
                UIntPtr inDocID = (UIntPtr)inputObjectsArray[0];

                GUI.HelperClasses.GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(inDocID) as GUI.HelperClasses.GuiDataModel;
                // The flag marks the check as pending. The failure path below looks at it to
                // decide whether to hide the DFX server widgets before closing.
                dataModel.IsLicenseCheckInProgress = true;
                // The host delegate decides the licence outcome for the document. True means the
                // licence is available.
                if (deligate(inDocID))
                {
                    dataModel.IsLicenseCheckInProgress = false;

                    GuiFramework.WidgetManager widgetMgr = (null == ActiveDocument) ? null : ActiveDocument.GetWidgetManager();
                    if (null == widgetMgr)
                        return;

                    if (null != widgetMgr.AppMainWindow)
                    {
                        GUI.ViewModels.MainWindowVM writeVM = widgetMgr.AppMainWindow.ViewModel as GUI.ViewModels.MainWindowVM;
                        if (writeVM.SelectedTabIndex == 4)
                        {
                            if(GUI.HelperClasses.DFXServerHelper.CheckServerAvailabel(inDocID))
                            {
                                PopulateDFXServerDashboard(inDocID);
                            }
                            else
                            {
                                writeVM.IsDFXServerProgressBarVisible = false;
                            }
                        }
                    }
                }
                else
                {
                    GuiFramework.WidgetManager widgetMgr = (null == ActiveDocument) ? null : ActiveDocument.GetWidgetManager();
                    // If the licence check fails, the main window is closed on the UI thread.
                    // Invoke makes this worker thread wait until the window has closed.
                    if ((null != widgetMgr) && (m_uiThreadDispatcher != null))
                    {
                        Action cleanupAction = () =>
                        {
                            if (dataModel.IsLicenseCheckInProgress)
                            {
                                GUI.ViewModels.MainWindowVM writeVM = widgetMgr.AppMainWindow.ViewModel as GUI.ViewModels.MainWindowVM;
                                writeVM.IsDFXServerProgressBarVisible = false;
                                writeVM.IsDFXServerWidgetCollectionVisible = false;
                                dataModel.IsLicenseCheckInProgress = false;
                            }
                            widgetMgr.AppMainWindow.CloseWindow(false);
                        };
                        m_uiThreadDispatcher.Invoke(cleanupAction);
                    }
                }
            }
        }

        /// <summary>
        /// return width and height of the mainWindow
        /// </summary>
        /// <param name="nWidth"></param>
        /// <param name="nHeight"></param>
        public void GetMainWindowSize(ref double nWidth, ref double nHeight)
        {
            GuiFramework.WidgetManager widgetMgr = (null == ActiveDocument) ? null : ActiveDocument.GetWidgetManager();
            if (null != widgetMgr)
            {
                Window mainWindow = widgetMgr.AppMainWindow;
                if (null != mainWindow)
                {
                    nHeight = mainWindow.Height;
                    nWidth = mainWindow.Width;
                }
            }
        }

        /// <summary>
        /// To populate DFX server availability
        /// </summary>
        public void PopulateDFXServerDashboard(UIntPtr inDocID)
        {
            if (null == ActiveDocument)
            {
                GuiFramework.Log.WriteLog(GuiFramework.LogCategory.ERROR, "Catia Command launched when no document is active");
                return;
            }
            Action cleanupAction = () =>
            {
                GuiFramework.WidgetManager widgetMgr = ActiveDocument.GetWidgetManager();
                widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.UpdateDFXServerDashBoardData));

            };
            // BeginInvoke with Send priority queues the update at the highest priority and returns
            // at once, without waiting for it. The widget manager comes from whichever document is
            // active when the action runs, not from inDocID.
            m_uiThreadDispatcher.BeginInvoke(cleanupAction, DispatcherPriority.Send);

        }

        /// <summary>
        /// To populate material, material grade, process list on DFM Input controls
        /// </summary>
        /// <param name="listMaterials"></param>
        /// <param name="listMatGrades"></param>
        /// <param name="listRuleFile"></param>
        /// <param name="listProcesses"></param>
        public void PopulateDFMInput(List<string> listMaterials, List<string> listMatGrades, List<string> listRuleFile, List<string> listProcesses)
        {
            if (null == ActiveDocument)
            {
                GuiFramework.Log.WriteLog(GuiFramework.LogCategory.ERROR, "Catia Command launched when no document is active");
                return;
            }

            GuiFramework.WidgetManager widgetMgr = ActiveDocument.GetWidgetManager();
            
           
                // The update is queued on the UI thread, like the cost input after it (the host
                // calls this from the licence thread), and it targets the active document.
                m_uiThreadDispatcher?.BeginInvoke((Action)(() => widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.PopulateDFMInput),
                    new object[] { listMaterials, listMatGrades, listRuleFile, listProcesses })), DispatcherPriority.Send);
        }

        

        /// <summary>
        /// To populate material, material grade, process list on COST Input controls
        /// </summary>
        /// <param name="listPlants"></param>
        /// <param name="listMaterials"></param>
        /// <param name="listMatGrades"></param>
        /// <param name="quantity"></param>
        /// <param name="LifeCycle"></param>
        /// <param name="ToolingCost"></param>
        /// <param name="listTemplate"></param>
        /// <param name="listCuttingProcess"></param>
        public void PopulateCostInput(List<string> listPlants, List<string> listMaterials, List<string> listMatGrades, int quantity, int AnnualQuantity, int LifeCycle, int NoOfCavities, double ToolingCost, List<string> listTemplate, List<string> listCuttingProcess)
        {
            if (null == ActiveDocument)
            {
                GuiFramework.Log.WriteLog(GuiFramework.LogCategory.ERROR, "Catia Command launched when no document is active");
                return;
            }

            if (m_uiThreadDispatcher == null)
                return;

            // The active document is read inside the action, at the moment it runs on the UI
            // thread. The lists and values are captured as passed in.
            Action cleanupAction = () =>
            {
                GuiFramework.WidgetManager widgetMgr = ActiveDocument.GetWidgetManager();
                widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.PopulateCostInput),
                        new object[] { listPlants, listMaterials, listMatGrades, quantity, AnnualQuantity, LifeCycle, NoOfCavities, ToolingCost, listTemplate, listCuttingProcess });
            };

            // This call is asynchronous: the caller continues before the cost input controls are
            // filled.
            m_uiThreadDispatcher.BeginInvoke(cleanupAction, DispatcherPriority.Send);
        }

        /// <summary>
        /// Gets the matching rule object
        /// </summary>
        /// <param name="inDocID">Document ID</param>
        /// <param name="inpRuleName">Rule Name</param>
        /// <param name="inpRuleCategory">Rule Category</param>
        /// <param name="inpRuleModuleName2D">Rule module name 2D</param>
        /// <returns>Matching Rule object</returns>
        public Rule GetMatchingRule(UIntPtr inDocID, string inpRuleName, string inpRuleCategory, string inpRuleModuleName2D)
        {
            Rule inpRule = null;
            GUI.HelperClasses.GuiDataModel dataModel = GetDataModel(inDocID) as GUI.HelperClasses.GuiDataModel;
            // All three keys must match exactly and case-sensitively. The category is compared by
            // its enum description string. The method returns null when there is no data model or
            // no match.
            if (null != dataModel)
                inpRule = dataModel.RulesCollection.Where(rule => rule.RuleName == inpRuleName &&
                    GuiFramework.EnumExtensions.GetDescription(rule.RuleCategory) == inpRuleCategory &&
                    rule.RuleModuleName2D == inpRuleModuleName2D).FirstOrDefault();

            return inpRule;
        }

        /// <summary>
        /// Sets Potential savings value for feature.
        /// </summary>
        /// <param name="inDocID">Document ID</param>
        /// <param name="inpFeatureName">FeatureName</param>
        /// <param name="dPotentialSavings">Potential Savings value</param>
        public void SetFeaturePotentialSavings(UIntPtr inDocID, string inpFeatureName, double dPotentialSavings)
        {
            Feature featureObj = null;
            GUI.HelperClasses.GuiDataModel dataModel = GetDataModel(inDocID) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
            {
                // Feature names are matched case-insensitively, and only the first match is
                // updated. An unknown name is ignored.
                featureObj = dataModel.FeaturesCollection.Where(feature => string.Compare(feature.FeatureName,
                    inpFeatureName, true) == 0).FirstOrDefault();

                if (featureObj != null)
                    featureObj.SetPotentialSavingsValue(dPotentialSavings);
            }
        }

        /// <summary>
        /// Register callback for PreAnalysis Validation
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetCancelWorkflowDelegate(CancelWorkflowDelegate iDelegate)
        {
            // Registration is skipped while the host event manager does not exist.
            if (null == HostEventManager)
                return;

            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.CancelWorkflow, iDelegate);
        }

        /// <summary>
        /// Register Process Start
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetInputOKDelegate(InputOKDelegate iDelegate)
        {
            // Each setter replaces any delegate already registered for its hint type.
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.InputOK, iDelegate);
        }

        /// <summary>
        /// Register Process Start
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetEntitySelectionOKDelegate(EntitySelectionOKDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.EntitySelectionOK, iDelegate);
        }

        /// <summary>
        /// Register Process Start
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetMoldClassificationOKDelegate(MoldClasssificationOkDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.MoldClassificationOk, iDelegate);
        }

        public void SetEditMachineSetupOkDelegate(EditMachineSetupOKDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.EditMachineSetupOKDelegate, iDelegate);
        }

        /// <summary>
        /// Register Process Start
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetMachineEntitySelectionOKDelegate(MachineEntitySelectionOKDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.MachineEntitySelectionOK, iDelegate);
        }

        /// <summary>
        /// Register Process Start
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetComponentSelectionOKDelegate(ComponentSelectionOKDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.ComponentSelectionOK, iDelegate);
        }

        /// <summary>
        /// Register Process Start
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetComponentClickDelegate(ComponentClickDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.ComponentClick, iDelegate);
        }

        /// <summary>
        /// Register Process Start
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetMatChangeDelegate(MatChangeDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.MatChange, iDelegate);
        }

        /// <summary>
        /// Register Process Start
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetProcessChangeDelegate(ProcessChangedDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.ProcessChanged, iDelegate);
        }

        /// <summary>
        /// To set instance Selection delegate
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetInstanceSelectionDelegate(InstanceSelectionDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.InstanceSelection, iDelegate);
        }

        /// <summary>
        /// To set Part Zoom to Fit Delegate
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetZoomToFitDelegate(ZoomToFitDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.ZoomToFitInstance, iDelegate);
        }

        /// <summary>
        /// Register Selection of part from model tree
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetEntitySelectionDelegate(EntitySelectionDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.EntitySelection, iDelegate);
        }

        /// <summary>
        /// Register Selection of part from model tree
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetCompleteEntitySelectionDelegate(CompleteEntitySelectionDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.CompleteEntitySelection, iDelegate);
        }

        /// <summary>
        /// This method is used to initalize edit mold classification input widget with already
        /// loaded entities from loaded ACD
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetEditMoldClassificationData(InitializeEditMoldClassificationData iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.InitializeEditMoldClassificationData, iDelegate);
        }

        public void SetEditMachineSetupData(InitializeEditMachineSetupData iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.InitializeEditMachineSetupData, iDelegate);
        }

        public void SetDFXServerStatusData(UpdateDFXServerDashBoardData iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.UpdateDFXServerDashBoardData, iDelegate);
        }

        /// <summary>
        /// Register Process Start
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetDFXServerRequestCancel(CancelDFXServerRequestDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.CancelDFXServerRequest, iDelegate);
        }
       
        /// <summary>
        /// This is used to check whether selected entity is hole or not along with hole directions
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetFetchEntitiesDelegate(FetchEntitiesDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.FetchEntities, iDelegate);
        }

        /// <summary>
        /// This is used to Update the hole directions between UI and Host applications
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetEntDirChangeDelegate(EntDirChangedDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.EntDirChanged, iDelegate);
        }
        /// <summary>
        /// To set FeatureSelectionDelegate
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetFeatureSelectionDelegate(FeatureSelectionDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.FeatureSelection, iDelegate);
        }

        /// <summary>
        /// To set SetupSelectionDelegate
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetSetupSelectionDelegate(MachineSetupSelectionDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.MachineSetupSelection, iDelegate);
        }

        /// <summary>
        /// Register Process Start
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetMachineFeatureSelectionDelegate(MachineFeatureSelectionDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.MachiningFeatureSelection, iDelegate);
        }

        /// <summary>
        /// Register ShowAllMachiningDirectionDelegate
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetShowAllMachiningDirectionDelegate(ShowAllMachiningDirectionDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.ShowAllMachiningDirection, iDelegate);
        }

        /// <summary>
        /// DFM process status info update
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetProcessStatusQueryDelegate(ProcessStatusQueryDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.ProcessStatusForDFMandCost, iDelegate);
        }

        /// <summary>
        /// COST process status info update
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetQueryProcessListDelegate(QueryProcessListDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.QueryProcessList, iDelegate);
        }

        /// <summary>
        /// Get Rule Hint text
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetRuleHelpDelegate(GetRuleHelpDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.RuleHint, iDelegate);
        }

        /// <summary>
        /// To check more than one paramerer is used for finding bored holes.
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetAsmCompCheckDelegate(GetAsmCompCheckDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.GetAsmCompCheck, iDelegate);
        }

        /// <summary>
        /// Register Process Start
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetDeleteInstanceCommentsDelegate(DeleteInstanceCommentsDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.Comment_Update_Delete, iDelegate);
        }

        /// <summary>
        /// Register Process Start for image delete
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetDeleteImageDelegate(DeleteImageDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.Image_Update_Delegate, iDelegate);
        }

        /// <summary>
        /// Register Process Start for image capture
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetCaptureImageDelegate(CaptureImageDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.Image_Capture, iDelegate);
        }

        /// <summary>
        /// Register the ok click event of instance capture from host.
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetInstanceCaptureOkClickDelgeate(InstanceCaptureOkClickDelgeate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.GUIInstanceCaptureOk, iDelegate);
        }

        /// <summary>
        /// Register the Ignore  event from host.
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetIgnoreInstanceDelgeate(IgnoreInstanceDelgeate iDelegate)
        {
            // The same delegate is registered for both the ignore hint and the un-ignore hint, so
            // it has to handle both directions.
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.GUIIgnoreInstance, iDelegate);
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.GUIUnIgnoreInstance, iDelegate);
        }

        /// <summary>
        /// Register the PLM popup window
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetPLMPopupMessage(PLMInstanceDelgeate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.OpenPLMInstRuleDialog, iDelegate);
        }

        /// <summary>
        /// Register the Ignore  event from host.
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetIgnoreSimilarInstanceDelgeate(IgnoreSimilarInstanceDelgeate iDelegate)
        {
            // The same delegate serves both the ignore and un-ignore hints for similar instances.
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.IgnoreSimilarInstanceDetected, iDelegate);
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.UnIgnoreSimilarInstanceDetected, iDelegate);
        }

        /// <summary>
        /// Register capture instanc cancel request from host.
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetInstanceCaptureCancelClickDelgeate(InstanceCaptureCancelClickDelgeate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.GUIInstanceCaptureCancel, iDelegate);
        }

        /// <summary>
        /// To set PopulateCheckmateResults delegate
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetPopulateCheckmateResultsDelegate(PopulateCheckmateResultsDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.PopulateCheckmateResults, iDelegate);
        }

        /// <summary>
        /// To set ViewComments delegate
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetViewCommentsDelgeate(ViewCommentsDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.ViewComments_UI, iDelegate);
        }

        /// <summary>
        /// To set FilterRules delegate
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetFilterRulesDelgeate(FilterRulesDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.FilterRules, iDelegate);
        }

        /// <summary>
        /// Add operation delegates
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetAddOpertaionDelegate(AddOpertaionsDelegate iDelegate)
        {
            if (null == HostEventManager)
                return;

            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.AddOperation, iDelegate);
        }

        /// <summary>
        /// Remove operation delegates
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetRemoveOpertaionDelegate(RemoveOpertaionsDelegate iDelegate)
        {
            if (null == HostEventManager)
                return;

            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.RemoveOperation, iDelegate);
        }

        /// <summary>
        /// Remove Detail delegate
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetRemoveDetailDelegate(RemoveDetailDelegate iDelegate)
        {
            if (null == HostEventManager)
                return;

            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.RemoveDetail, iDelegate);
        }

        /// <summary>
        /// Edit Detail delegate
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetEditDetailDelegate(EditDetailDelegate iDelegate)
        {
            if (null == HostEventManager)
                return;

            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.EditDetailOperation, iDelegate);
        }

        /// <summary>
        /// Populate operation parameters delegate
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetPopulateOpParamDelegate(EditDetailDelegate iDelegate)
        {
            if (null == HostEventManager)
                return;

            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.PopulateOperationParameters, iDelegate);
        }

        /// <summary>
        /// Report Cost delegate
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetCostReportDelegate(CostReportDelegate iDelegate)
        {
            if (null == HostEventManager)
                return;
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.ReportCost, iDelegate);
        }

        /// <summary>
        /// Report DFM delegate
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetDfmReportDelegate(DfmReportDelegate iDelegate)
        {
            if (null == HostEventManager)
                return;
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.ReportDfm, iDelegate);
        }

        /// <summary>
        /// Add Detail delegate
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetAddDetailsDelegate(AddDetailsDelegate iDelegate)
        {
            if (null == HostEventManager)
                return;
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.AddDetails, iDelegate);
        }

        /// <summary>
        /// SetHighlightMoldTypeEntities method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetHighlightMoldTypeEntities(HighlightMoldTypeEntities iDelegate)
        {
            if (null == HostEventManager)
                return;
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.HighlightMoldEntityBasedOnMoldtype, iDelegate);
        }

        /// <summary>
        /// SetHighlightAllMoldEntities method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetHighlightAllMoldEntities(HighlightAllMoldEntities iDelegate)
        {
            if (null == HostEventManager)
                return;
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.HighlightAllMoldEntitiesHint, iDelegate);
        }

        /// <summary>
        /// Register Process Start
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetHighLightUnanalyzedFacesDelegate(HighLightUnanalyzedFacesDelegate iDelegate)
        {
            if (null == HostEventManager)
                return;
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.HighlightUnanalyzedFaces, iDelegate);
        }

        /// <summary>
        /// SetClearHighlightEntitiesDelegate method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetClearHighlightEntitiesDelegate(ClearHighlightEntities iDelegate)
        {
            if (null == HostEventManager)
                return;
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.ClearHighlightAutoBased, iDelegate);
        }

        /// <summary>
        /// Register delegate to track usage data
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetTrackUsageDataDelegate(TrackUsageData iDelegate)
        {
            if (null == HostEventManager)
                return;
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.TrackUsageData, iDelegate);
        }

        /// <summary>
        /// SetRestoreMachineSetupDelegate method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetRestoreMachineSetupDelegate(RestoreMachineSetup iDelegate)
        {
            if (null == HostEventManager)
                return;
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.RestoreMachineSetup, iDelegate);
        }

        /// <summary>
        /// Delete Entity from Schema
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetDeleteEntityFromSchemaDelegate(DeleteEntityFromSchema iDelegate)
        {
            if (null == HostEventManager)
                return;
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.DeleteEntityFromSchema, iDelegate);
        }

        /// <summary>
        /// Delegate to Import DFMA analysis data
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetImportDFMAnalysisDelegate(ImportDFMAnlysisDelegate iDelegate)
        {
            if (null == HostEventManager)
                return;

            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.ImportDFMAnalysisData, iDelegate);
        }

        /// <summary>
        /// Delegate to PreImport DFMA analysis data
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetPreImportDFMAnalysisDelegate(PreImportDFMAnalysisDelegate iDelegate)
        {
            if (null == HostEventManager)
                return;

            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.PreImportDFMAnalysisData, iDelegate);
        }
        
        /// <summary>
        /// Delegate to Export DFMA analysis data
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetExportDFMAnalysisDelegate(ExportDFMAnlysisDelegate iDelegate)
        {
            if (null == HostEventManager)
                return;

            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.ExportDFMAnalysisData, iDelegate);
        }

        /// <summary>
        /// SetGetPartingLineEntities method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetGetPartingLineEntities(GetPartingLineEntities iDelegate)
        {
            if (null == HostEventManager)
                return;
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.GetPartingLineEntities, iDelegate);
        }
        
        /// <summary>
        /// SetGetAutoImportPAths method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetGetAutoImportPaths(GetAutoImportPaths iDelegate)
        {
            if (null == HostEventManager)
                return;
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.GetAutoImportPath, iDelegate);
        }

        /// <summary>
        /// SetShowSettingWindowDelegate method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetShowSettingWindowDelegate(ShowSettingWindowDelegate iDelegate)
        {
            if (null == HostEventManager)
                return;
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.ShowSettingsWindow, iDelegate);
        }

        /// <summary>
        /// SetOnTabChangedDelegate method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetOnTabChangedDelegate(OnTabChangedDelegate iDelegate)
        {
            if (null == HostEventManager)
                return;
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.OnTabChanged, iDelegate);
        }

        /// <summary>
        /// SetInitializeDfmReportDelegate method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetInitializeDfmReportDelegate(InitializeDfmReportDelegate iDelegate)
        {
            if (null == HostEventManager)
                return;
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.InitializeDfmReport, iDelegate);
        }

        /// <summary>
        /// SetInitializeCostReportDelegate method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetInitializeCostReportDelegate(InitializeCostReportDelegate iDelegate)
        {
            if (null == HostEventManager)
                return;
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.InitializeCostReport, iDelegate);
        }

        /// <summary>
        /// SetFilterRulesGroupDataDelegate method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetFilterRulesGroupDataDelegate(FilterRulesGroupDataDelegate iDelegate)
        {
            if (null == HostEventManager)
                return;
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.FilterRulesGroupData, iDelegate);
        }


        /// <summary>
        /// SetUpdateSettingDeleget method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetUpdateSettingDeleget(UpdateSettingsDelegate iDelegate)
        {
            if (null == HostEventManager)
                return;
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.UpdateSettings, iDelegate);
        }

        /// <summary>
        /// SetCloseGraphicalFilterDelegate method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetCloseGraphicalFilterDelegate(CloseGraphicalFilterDelegate iDelegate)
        {
            if (null == HostEventManager)
                return;
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.CloseGraphicalFilter, iDelegate);
        }

        /// <summary>
        /// SetClosePartingLineDelegate method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetClosePartingLineDelegate(ClosePartingLineDelegate iDelegate)
        {
            if (null == HostEventManager)
                return;
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.ClosePartingLineDialog, iDelegate);
        }

        /// <summary>
        /// SetCanPerformAnalysisDelegate method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetCanPerformAnalysisDelegate(CanPerformAnalysisDelegate iDelegate)
        {
            if (null == HostEventManager)
                return;
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.CanPerformAnalysis, iDelegate);
        }

        /// <summary>
        /// SetPopulateDfmRecommDelegate method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetPopulateDfmRecommDelegate(PopulateDfmRecommDelegate iDelegate)
        {
            if (null == HostEventManager)
                return;
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.PopulateDFMReccoAndTips, iDelegate);
        }

        /// <summary>
        /// SetPopulatePotentialSavingsDelegate method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetPopulatePotentialSavingsDelegate(PopulatePotentialSavingsDelegate iDelegate)
        {
            if (null == HostEventManager)
                return;
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.PopulatePotentialSavings, iDelegate);
        }

        /// <summary>
        /// Query Host application for feature extraction status
        /// </summary>
        /// <param name="processName">Process name</param>
        /// <returns>Process completion status DFM or Cost or NONE</returns>
        public GuiFramework.RefDefinitions.GeoCompletionStatus_e GetProcessCompletionStatus(string processName)
        {
            GuiFramework.RefDefinitions.GeoCompletionStatus_e eStatus = GuiFramework.RefDefinitions.GeoCompletionStatus_e.NONE;
            // Returns NONE when no delegate is registered. The host's integer result is cast
            // directly to the enum.
            ProcessStatusQueryDelegate iDelegate = HostEventManager.GetDelegate(GuiFramework.RefDefinitions.HintType.ProcessStatusForDFMandCost) as ProcessStatusQueryDelegate;

            if (null != iDelegate)
                eStatus = (GuiFramework.RefDefinitions.GeoCompletionStatus_e)iDelegate(processName);

            return eStatus;
        }

        public void NotifyFeatureExtractionComplete(UIntPtr inDocID)
        {
            GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(inDocID);
            if (null != widgetMgr)
            {
                // This is sent on the calling thread.
                widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.EntitySelectionComplete));
            }
        }

        /// <summary>
        /// The analysis counts as running if either the DFM process or the cost process reports
        /// IN_PROGRESS.
        /// </summary>
        public bool IsAnalysisRunningInBackground()
        {
            GuiFramework.RefDefinitions.GeoCompletionStatus_e eDfmStatus = GetProcessCompletionStatus(HelperClasses.GuiConstants.DfxProcess);
            GuiFramework.RefDefinitions.GeoCompletionStatus_e eCostStatus = GetProcessCompletionStatus(HelperClasses.GuiConstants.CostProcess);

            bool bDFMIsRunning = (eDfmStatus == GuiFramework.RefDefinitions.GeoCompletionStatus_e.IN_PROGRESS);
            bool bCostIsRunning = (eCostStatus == GuiFramework.RefDefinitions.GeoCompletionStatus_e.IN_PROGRESS);

            bool bIsRunning = (bDFMIsRunning || bCostIsRunning);
            return bIsRunning;
        }

        /// <summary>
        /// SetGenerateDFMInputeFileDelegate method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetGenerateDFMInputeFileDelegate(GenerateDFMInputeFileDelegate iDelegate)
        {
            if (null == HostEventManager)
                return;
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.CreateDFMInputeFile, iDelegate);
        }

        /// <summary>
        /// SetDockWindowDelegate method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetDockWindowDelegate(DockWindowDelegate iDelegate)
        {
            if (null == HostEventManager)
                return;
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.DockWindow, iDelegate);
        }

        /// <summary>
        /// SetAssemblyExecutionPathDelegate method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetAssemblyExecutionPathDelegate(AssemblyExecutionPathDelegate iDelegate)
        {
            if (null == HostEventManager)
                return;
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.GetAssemblyExecutionPath, iDelegate);
        }

        /// <summary>
        /// Get the active document
        /// </summary>
        /// <returns>Active document data manager</returns>
        public GuiFramework.DocumentDataManager GetActiveDocument()
        {
            return ActiveDocument;
        }

        /// <summary>
        /// OnPartModification method to convey part modification notification
        /// </summary>
        /// <param name="inDocID"></param>
        public void OnPartModification(UIntPtr inDocID)
        {
            //Set background
            GuiFramework.DocumentDataManager doc = GetGuiAppInstance().GetDocument(inDocID);
            if (doc == null)
                return;

            // The modified flag is set before the background refresh and the PartModified hint. It
            // is set even when the document has no widget manager.
            HelperClasses.GuiDataModel dataModel = doc.GetDataModel() as HelperClasses.GuiDataModel;
            if (dataModel != null)
            {
                dataModel.m_bIsPartModified = true;
            }
            // The widget background refresh runs even when the data model is missing.
            HelperClasses.UtilityHelper.UpdateWidgetBackground(inDocID);

            GuiFramework.WidgetManager widgetMgr = doc.GetWidgetManager();
            if (null != widgetMgr)
                widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.PartModified));
        }

        /// <summary>
        /// OnPartSave method to convey part save notification
        /// </summary>
        /// <param name="inDocID"></param>
        public void OnPartSave(UIntPtr inDocID, List<string> lstModifiedIds)
        {
            HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(inDocID) as HelperClasses.GuiDataModel;
            if (dataModel != null)
            {
                // The flag is set before the widget manager check, so a save is recorded even when
                // no UI is open for the document.
                dataModel.m_bIsPartModified = true;
            }

            GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(inDocID);
            if (null == widgetMgr)
                return;

            HelperClasses.UtilityHelper.UpdateWidgetBackground(inDocID);
            // PartSave, carrying the modified IDs, is sent before PartModified, and the status
            // message comes last.
            widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.PartSave), new object[] { lstModifiedIds });
            widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.PartModified));
            GetGuiAppInstance().SetStatusBarMessage(inDocID, Properties.Resources.OnPartSave, (int)GuiFramework.RefDefinitions.StatusBarMessageType.INFO);
        }

        public void OnPartModifiedForSWandNX(UIntPtr inDocID, List<string> lstModifiedIds)
        {
            HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(inDocID) as HelperClasses.GuiDataModel;
            if (dataModel != null)
            {
                dataModel.m_bIsPartModified = true;
            }

            GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(inDocID);
            if (null == widgetMgr)
                return;

            HelperClasses.UtilityHelper.UpdateWidgetBackground(inDocID);
            // SW and NX send CompleteSWModified where OnPartSave sends PartSave. Both then send
            // PartModified.
            widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.CompleteSWModified), new object[] { lstModifiedIds });
            widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.PartModified));
        }

        /// <summary>
        /// Enable input widget controls after process termination
        /// </summary>
        /// <param name="inDocID">Document ID</param>
        public void EnableInputWidgetControls(UIntPtr inDocID)
        {
            if (m_uiThreadDispatcher == null)
                return;

            Action cleanupAction = () =>
            {
                //Close progress Bar for API analysis
                CloseModelProgressBar(inDocID);

                //Update the UI with the Error Code returned
                GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(inDocID);
                if (null == widgetMgr)
                    return;
                GuiFramework.DocumentDataManager doc = GetGuiAppInstance().GetDocument(inDocID);
                if (doc != null)
                    doc.CurrentWorkflowStage = GuiFramework.WorkflowStage.READY;

                widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.UnHighlightModel));
            };
            m_uiThreadDispatcher.Invoke(cleanupAction);
        }

        public bool IsCombinedProcessSelected(string primaryProcess, string secondaryProcess)
        {
            // These are compared with localized resource strings, so the process names must be in
            // the current UI language. Only a casting primary process combined with prismatic
            // milling counts as combined.
            if((Properties.Resources.Casting == primaryProcess || Properties.Resources.DieCasting == primaryProcess || Properties.Resources.SandCasting == primaryProcess)
                && Properties.Resources.PrismaticMill == secondaryProcess)
                return true;

            return false;
        }

        /// <summary>
        /// Register Rule File Change Event
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetRuleFileChangeDelegate(RuleFileChangedDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.RuleFileChanged, iDelegate);
        }

        /// <summary>
        /// delegate called while comparing COST for assembly parent
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetCompareCostDelegate(CompareCostDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.CompareCost, iDelegate);
        }

        /// <summary>
        /// To get relative assembly components data
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetGetRelativeComponentIdsDelegate(GetRelativeComponentIdsDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.GetRelativeComponentIds, iDelegate);
        }

        /// <summary>
        /// To set UpdateParentAssemblyComponentCostDelegate
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetUpdateParentAssemblyComponentCostDelegate(UpdateParentAssemblyComponentCostDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.UpdateParentAssemblyComponentCost, iDelegate);
        }

        /// <summary>
        /// SetCommitAssemblyComponentCostDelegate method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetCommitAssemblyComponentCostDelegate(CommitAssemblyComponentCostDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.CommitAssemblyComponentCost, iDelegate);
        }

        /// <summary>
        /// SetRefreshAssemblyComponentCostDelegate method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetRefreshAssemblyComponentCostDelegate(RefreshAssemblyComponentCostDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.RefreshAssemblyComponentCost, iDelegate);
        }

        /// <summary>
        /// SetOnEditMoldClassificationDataChangeDelegate method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetEditMoldDataChangeDelegate(EditMoldClassificationDataChanged iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.EditMoldClassificationDataChanged, iDelegate);
        }

        /// <summary>
        /// Attach report
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetAttachReportDelegate(AttachReportDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.AttachReport, iDelegate);
        }

        /// <summary>
        /// IsPLMPart check
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetIsPLMPartDelegate(IsPLMPartDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.IsPLMPart, iDelegate);
        }

        /// <summary>
        /// StartLicenseCheck check
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetStartLicenseCheckDelegate(StartLicenseCheckDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.StartLicenseCheck, iDelegate);
        }

        /// <summary>
        /// PredictMfgProcess
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetPredictMfgProcessDelegate(PredictMfgProcessDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.PredictMfgProcess, iDelegate);
        }

        /// <summary>
        /// SetGetReportLicenseAvailabilityStatusDelegate method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetGetReportLicenseStatusDelegate(GetReportLicenseStatusDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.GetReportLicenseStatus, iDelegate);
        }

        /// <summary>
        /// SetValidateReportInput
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetValidateReportInputDelegate(ValidateReportInputDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.ValidateReportInput, iDelegate);
        }

        /// <summary>
        /// SetImportDFMAnlysisPLMDelegat method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetImportDFMAnlysisPLMDelegat(ImportDFMAnlysisPLMDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.ImportDFMAnalysisPLM, iDelegate);
        }

        /// <summary>
        /// Register SetPreImportDFMAnalysisPLMDelegat
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetPreImportDFMAnalysisPLMDelegat(PreImportDFMAnalysisPLMDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.PreImportDFMAnalysisPLM, iDelegate);
        }

        /// <summary>
        /// SetExportDFMAnlysisPLMDelegat method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetExportDFMAnlysisPLMDelegat(ExportDFMAnlysisPLMDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.ExportDFMAnalysisPLM, iDelegate);
        }

        /// <summary>
        /// SetSendCostDataToDatabase method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetSendCostDataToDatabase(SendCostDataToDatabaseDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.SendCostDataToDatabase, iDelegate);
        }

        /// <summary>
        /// SetSecEntitiesForEditMold method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetSecEntitiesForEditMold(PopulateSecEntitiesForEditMoldDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.PopulateSecEntitiesForEditMold, iDelegate);
        }

        /// <summary>
        /// SetIsPartAnalysedDelegate method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetIsPartAnalysedDelegate(IsPartAnalysedDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.IsPartAnalysed, iDelegate);
        }

        /// <summary>
        /// To set SetIsAutoNominalThicknessCheck
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetIsAutoNominalThicknessCheck(IsAutoNominalThicknessCheckDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.IsAutoNominalThicknessCheck, iDelegate);
        }
        /// <summary>
        /// SetIsEditMoldOptionCheckedDelegate method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetIsEditMoldOptionCheckedDelegate(IsEditMoldOptionCheckedDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.IsEditMoldOptionChecked, iDelegate);
        }

        /// <summary>
        /// SetFetchEntitySelectionInputValuesDelegate method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetFetchEntitySelectionInputValuesDelegate(FetchEntitySelectionInputValuesDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.FetchEntitySelectionInputValues, iDelegate);
        }

        /// <summary>
        /// SetUpdateParametersDelegate method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetUpdateParametersDelegate(UpdateParametersDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.UpdateParameters, iDelegate);
        }

        /// <summary>
        /// SetPLMRevisonDelegat method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetPLMRevisonDelegat(SetPLMRevisonDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.SetPLMRevision, iDelegate);
        }

        /// <summary>
        /// SetAutoImportPLMDelegat method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetAutoImportPLMDelegat(AutoImportResultsToPLMDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.AutoImportResultsToPLM, iDelegate);
        }

        /// <summary>
        /// SetLoadUsageTrackerDelegate
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetLoadUsageTrackerDelegate(LoadUsageTrackerDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.LoadUsageTracker, iDelegate);
        }

        /// <summary>
        /// SetUnHideAsmComp method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetUnHideAsmComp(UnHideAsmCompDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.UnHideAsmComp, iDelegate);
        }

        /// <summary>
        /// SetCancleOnMainThread method for rerun from model tree
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetCancleOnMainThread(CancelWorkflowManinThreadDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.CancelOnMainThread, iDelegate);
        }
        /// <summary>
        /// SetFaceSelForEditMoldClassification method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetFaceSelForEditMoldClassification(EditMoldClassificationDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.FaceSelForEditMoldClassification, iDelegate);
        }

        /// <summary>
        /// SetModelBackUpDelegate method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetModelBackUpDelegate(TakeModelBackUpDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.TakeModelBackUp, iDelegate);
        }

        /// <summary>
        /// SetPartingLinesSelectionCompletedDelegate method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetPartingLinesSelectionCompletedDelegate(PartingLinesSelectionCompletedDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.PartingLinesSelectionCompleted, iDelegate);
        }

        public void SetSelectedComponents(UIntPtr inDocID, List<string> iListCompPaths)
        {
            GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(inDocID);
            if (null == widgetMgr) return;
            // Selected component paths go straight to the widgets on the calling thread.
            widgetMgr.OnUpdate(new Interface.Hint(GuiFramework.RefDefinitions.HintType.SelectedComponents), new object[] { iListCompPaths });
        }

        /// <summary>
        /// SetCollectSelectedComponentsDelegate method
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetCollectSelectedComponentsDelegate(CollectSelectedComponentsDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.CollectSelectedComponents, iDelegate);
        }

        /// <summary>
        /// To set SetIntermediateExportDelegate
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetIntermediateExportDelegate(IntermediateExportDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.IntermediateExportDelegate, iDelegate);
        }

        /// <summary>
        /// To set DFX Server related delegates
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetDownloadResultDelegate(DownloadResultDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.IsTheResultAvailableInCache, iDelegate);
        }

        /// <summary>
        /// To initialize Revulytics SDK delegate
        /// </summary>
        /// <param name="iDelegate"></param>
        public void SetRevulyticsSDKDelegate(RevulyticsSDKDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.RevulyticsSDK, iDelegate);
        }

        /// <summary>
        /// Add Rules to model data
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="inpRule"></param>
        public void AddRule(UIntPtr docId, Rule inpRule)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel && null != inpRule)
            {
                GuiFramework.Log.WriteLog(GuiFramework.LogCategory.INFO, "New rule being added: " + inpRule.RuleName);
                // The rule's name is logged before it is added.
                dataModel.AddRule(inpRule);
            }
        }

        public void AddCostParameters(UIntPtr docId, List<CostOperationParameter> inLstParameters, string operationName)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel && null != inLstParameters)
            {
                GuiFramework.Log.WriteLog(GuiFramework.LogCategory.INFO, "Costparameters are being added for operation: " + operationName);
                // The incoming list is copied, so later changes to the caller's list do not reach
                // the data model. Each call replaces the previous parameters.
                dataModel.CostParameters = new List<CostOperationParameter>(inLstParameters);
            }
        }

        public List<CostOperationParameter> GetCostOperationParameters(UIntPtr docId)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
            {
                
                GuiFramework.Log.WriteLog(GuiFramework.LogCategory.INFO, "Costparameters are being retrived for operation: " );
                
                // The stored list itself is returned, not a copy.
                return dataModel.CostParameters;
            }
            else 
            {
                return null;
            }
        }
        
        /// <summary>
        /// Show DFM analysis results
        /// </summary>
        /// <param name="docId"></param>
        public void ShowDfxAnalysisResults(UIntPtr docId, string Process)
        {
            if (m_uiThreadDispatcher == null)
                return;

            Action cleanupAction = () =>
            {
                GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
                if (null != widgetMgr)
                {
                    // Existing automatic highlights are cleared before the results are shown.
                    widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.ClearHighlightAutoBased));
                    widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.ShowDFMAnalysisResults), new object[] { Process });
                }
            };
            m_uiThreadDispatcher.Invoke(cleanupAction);
        }

        /// <summary>
        /// Mark Import completion
        /// </summary>
        /// <param name="docId"></param>
        public void MarkImportCompletion(UIntPtr docId)
        {
            if (m_uiThreadDispatcher == null)
                return;

            Action cleanupAction = () =>
            {
                GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
                if (null != widgetMgr)
                    widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.ImportCompleted));
            };
            m_uiThreadDispatcher.Invoke(cleanupAction);
        }

        /// <summary>
        /// Set PLM Revison
        /// </summary>
        /// <param name="docId"></param>
        public void SetPLMRevison(UIntPtr docId)
        {
            if (m_uiThreadDispatcher == null)
                return;

            Action cleanupAction = () =>
            {
                GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
                if (null != widgetMgr)
                    widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.SetPLMRevision));
            };
            m_uiThreadDispatcher.Invoke(cleanupAction);
        }

        /// <summary>
        /// Activate Result Tab 
        /// </summary>
        /// <param name="docId"></param>
        public void ActivateResultTab(UIntPtr docId)
        {
            if (m_uiThreadDispatcher == null)
                return;

            Action cleanupAction = () =>
            {
                GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
                if (null != widgetMgr)
                    widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.ActivateResultTab));
            };
            m_uiThreadDispatcher.Invoke(cleanupAction);
        }


        /// <summary>
        /// To show DFX server request sent status
        /// </summary>
        /// <param name="docId"></param>
        public void ShowDFXServerRequestSendStatus(UIntPtr docId, string Process, string serverMessage)
        {
            if (m_uiThreadDispatcher == null)
                return;

            Action showDFXRequestStatusAction = () =>
            {
                GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
                if (null != widgetMgr)
                    widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.DFXServerRequestSendStatus), new object[] { Process, serverMessage });
            };
            m_uiThreadDispatcher.Invoke(showDFXRequestStatusAction);
        }

        /// <summary>
        /// To show DFX server Cancel request sent status
        /// </summary>
        /// <param name="docId"></param>
        public void ShowDFXServerCancelRequestStatus(UIntPtr docId, bool requestCanelStatus)
        {
            if (m_uiThreadDispatcher == null)
                return;

            Action showDFXRequestStatusAction = () =>
            {
                GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
                if (null != widgetMgr)
                    widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.DFXServerCancelRequestStatus), new object[] { requestCanelStatus });
            };
            m_uiThreadDispatcher.Invoke(showDFXRequestStatusAction);
        }

        /// <summary>
        /// Show DFM Export results
        /// </summary>
        /// <param name="docId"></param>
        public void ShowCheckmateResults(UIntPtr docId)
        {
            // Checkmate results are populated here only in single-threaded mode.
            if ((m_uiThreadDispatcher == null) || (IsMultiThreadExecutionSupported))
                return;

            Action cleanupAction = () =>
            {
                //Change cursor to Waiting
                Mouse.SetCursor(Cursors.Wait);
                GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
                if (null != widgetMgr)
                    widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.PopulateCheckmateResults));

                // Reset the cursor to normal mode
                Mouse.SetCursor(null);
            };
            m_uiThreadDispatcher.Invoke(cleanupAction);
        }

        /// <summary>
        /// Update Input Parameter
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="iInputParams">Input Parameter</param>
        /// <param name="isImportWorkflow">TRUE when import or intermediate export for direct plm</param>
        public void UpdateInputParamater(UIntPtr docId, InputParameters iInputParams, bool isImportWorkflow)
        {
            if (m_uiThreadDispatcher == null)
                return;

            Action cleanupAction = () =>
            {
                GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
                if (null != widgetMgr)
                    widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.UpadateInputParamters), new object[] { iInputParams, isImportWorkflow });
            };
            m_uiThreadDispatcher.Invoke(cleanupAction);
        }
        
        /// <summary>
        /// Show about box
        /// </summary>
        /// <param name="inDocID">Document ID</param>
        public void ShowAboutBoxWindow(UIntPtr inDocID, IntPtr iOwnerWndHandle)
        {
            View.AboutDFMProWindow objAboutBox = new View.AboutDFMProWindow(inDocID, iOwnerWndHandle);
            objAboutBox.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            objAboutBox.ShowInTaskbar = false;

            // ShowDialog blocks until the about box is closed.
            objAboutBox.ShowDialog();
        }

        /// <summary>
        /// Shows license window
        /// </summary>
        public void ShowLicenseStatusWindow(ViewModels.LicenseStatusWindowVM iLicStatusVM)
        {
            View.LicenseStatusWindow objLICStatus = new View.LicenseStatusWindow(iLicStatusVM);
            objLICStatus.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // Blocks until the licence status window is closed.
            objLICStatus.ShowDialog();
        }
        
        /// <summary>
        /// This method is used to Disconnect DFMPro-UI from DFX-Catia if disconncted
        /// the UI operations will be acceccible
        /// </summary>
        /// <param name="inDocID">Document Handle</param>
        public void DisconnectDFXCatia(UIntPtr inDocID)
        {
            GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(inDocID);
            GuiFramework.DocumentDataManager factiveDoc = GetGuiAppInstance().GetDocument(inDocID);

            if ((null != widgetMgr) && (null != widgetMgr.AppMainWindow) && (null != factiveDoc))
            {
                GUI.ViewModels.MainWindowVM writeVM = widgetMgr.AppMainWindow.DataContext as GUI.ViewModels.MainWindowVM;

                if (null == writeVM)
                    return;
                // The mask blocks UI operations while the host connection is suspended.
                writeVM.ShowDFMProMask = true;
            }
        }

        /// <summary>
        /// This method is used to Enable DFMPro-UI Operations when DFXCatia disconnected
        /// </summary>
        /// <param name="inDocID">Document Handle</param>
        public void ConnectDFXCatia(UIntPtr inDocID, List<string> lstModifiedIds, bool ibIsCATIADocModified = false)
        {
            IsCADModelModifiedAndRerun = ibIsCATIADocModified;

            GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(inDocID);
            GuiFramework.DocumentDataManager factiveDoc = GetGuiAppInstance().GetDocument(inDocID);

            if ((null != widgetMgr) && (null != widgetMgr.AppMainWindow) && (null != factiveDoc))
            {
                GUI.ViewModels.MainWindowVM writeVM = widgetMgr.AppMainWindow.DataContext as GUI.ViewModels.MainWindowVM;
                
                if (null == writeVM)
                    return;
                // Removes the mask that DisconnectDFXCatia set, so the UI accepts input again.
                writeVM.ShowDFMProMask = false;

                if (ibIsCATIADocModified)
                {
                    //Set background
                    GuiFramework.DocumentDataManager doc = GetGuiAppInstance().GetDocument(inDocID);
                    if (doc == null)
                        return;

                    HelperClasses.GuiDataModel dataModel = doc.GetDataModel() as HelperClasses.GuiDataModel;
                    if (dataModel != null)
                    {
                        dataModel.m_bIsPartModified = true;
                    }
                    // When the document was modified, it is handled like a save. The modified
                    // flag, background refresh and PartSave hint match OnPartSave, and
                    // CompleteCATIAModified follows.
                    HelperClasses.UtilityHelper.UpdateWidgetBackground(inDocID);
                    widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.PartSave), new object[] { lstModifiedIds });
                    widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.CompleteCATIAModified));

                    //Show message to user that either switch to old UI operations or create a new analysis
                    if (factiveDoc.CurrentWorkflowStage != GuiFramework.WorkflowStage.READY && factiveDoc.CurrentWorkflowStage != GuiFramework.WorkflowStage.RESULT)
                        ShowMessageBox(inDocID, (int)HelperClasses.MessageBoxReturnCodes_e.ONLY_SWITCH_TO_NEW_ANALYSIS);
                }
            }
        }

        /// <summary>
        /// Initialize ComponentsCollection to an empty list
        /// </summary>
        /// <param name="docId"></param>
        public void InitializeComponentsCollection(UIntPtr docId)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
            {
                // Any previous components are dropped without being cleared.
                dataModel.ComponentsCollection = new List<Component>();
            }
        }

        /// <summary>
        /// Initialize RulesCollection to an empty list
        /// </summary>
        /// <param name="docId"></param>
        public void InitializeRulesCollection(UIntPtr docId)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
            {
                // The old list is emptied before it is replaced, so anyone still holding the
                // previous list also sees it empty.
                if (null != dataModel.RulesCollection)
                    dataModel.RulesCollection.Clear();
                dataModel.RulesCollection = new List<Rule>();
            }
        }

        /// <summary>
        /// AddComponent to Model data
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="quantity"></param>
        /// <param name="potentialCostSave"></param>
        public void AddComponent(UIntPtr docId, UInt64 id, string name, int quantity, double potentialCostSave, double partCost, double processCost, double rolledUpProcessCost,
                                int componentCategory, int ComponentType, int compState, bool isCompSelected)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            // Components are added only after InitializeComponentsCollection has created the list.
            // Before that, calls are ignored.
            if (null != dataModel && null != dataModel.ComponentsCollection)
            {
                // A name already present, compared case-insensitively, is not added again. The
                // first component's values are kept.
                IComponent component = dataModel.ComponentsCollection.Where(itr => string.Compare(itr.Name, name, true) == 0).FirstOrDefault();
                // The component is added with every cost and state value exactly as passed.
                if (null == component)
                    dataModel.AddComponent(id, name, quantity, potentialCostSave, partCost, processCost, rolledUpProcessCost, componentCategory, ComponentType, compState, isCompSelected);
            }
        }
        
        /// <summary>
        /// Resetting AssemblyComponentSelection to Initial State (Selected)
        /// </summary>
        /// <param name="docId"></param>
        public void ResetAssemblyComponentSelection(UIntPtr docId)
        {
            if (m_uiThreadDispatcher == null)
                return;

            Action actionToResetAsmSel = () =>
            {
                GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
                if (null != dataModel && null != dataModel.AssemblyCoponents)
                {
                    List<AssemblyComponent> listAssemblyCompParent = new List<AssemblyComponent>();
                    dataModel.AssemblyCoponents.GetChildren(ref listAssemblyCompParent);
                    // Every collected component is marked selected on the UI thread. Invoke blocks
                    // the caller until this is done.
                    listAssemblyCompParent.ForEach(itrAsmComp => itrAsmComp.IsComponentSelected = true);
                }
            };

            m_uiThreadDispatcher.Invoke(actionToResetAsmSel);
        }

        /// <summary>
        /// SetAssemblyComponents
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="assembyComponent"></param>
        public void SetAssemblyComponents(UIntPtr docId, AssemblyComponent assembyComponent)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
            {
                // The whole assembly tree is replaced, including each component's selection state.
                dataModel.AssemblyCoponents = assembyComponent;
            }
        }

        /// <summary>
        /// SetAsmComponentDetailID
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="name"></param>
        /// <param name="compPath"></param>
        /// <param name="detailID"></param>
        public void SetAsmComponentDetailID(UIntPtr docId, string name, string compPath, ulong detailID)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel && null != dataModel.AssemblyCoponents)
            {
                List<AssemblyComponent> listAssemblyCompParent = new List<AssemblyComponent>();
                listAssemblyCompParent.Add(dataModel.AssemblyCoponents);
                dataModel.AssemblyCoponents.GetChildren(ref listAssemblyCompParent);

                
                // The name is compared case-sensitively and the path case-insensitively. Only the
                // first match gets the detail ID.
                AssemblyComponent assemComp = listAssemblyCompParent.Where(comp => string.Compare(comp.Name, name, false) == 0 &&
                    string.Compare(comp.Path, compPath, true) == 0).FirstOrDefault();
                
                if (null != assemComp)
                    assemComp.SetDetailID(detailID);
            }
        }

        /// <summary>
        /// AddFeature
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="featureName"></param>
        /// <param name="featureCost"></param>
        public void AddFeature(UIntPtr docId, string featureName, double featureCost)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
            {
                // A feature name already present, compared case-insensitively, is skipped, so the
                // first cost stays.
                ICostFeature feature = dataModel.FeaturesCollection.Where(itrFeat => string.Compare(itrFeat.FeatureName, featureName, true) == 0).FirstOrDefault();
                if (null == feature)
                    dataModel.AddFeature(featureName, featureCost);
            }
        }
      
        /// <summary>
        ///  SetOperationList
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="costOperationList"></param>
        public void SetOperationList(UIntPtr docId, ICostOperationList costOperationList)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
                dataModel.OperationList = costOperationList;
        }

        /// <summary>
        ///  Set Target Cost
        /// </summary>
        /// <param name="docId"></param>
        public void SetTargetCost(UIntPtr docId, double cost)
            {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
                dataModel.TargetCost = cost.ToString();
            }

        /// <summary>
        /// Set Material Cost
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="materialCost"></param>
        public void SetMaterialCost(UIntPtr docId, double materialCost)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
                dataModel.MaterialCost = materialCost;
        }

        /// <summary>
        /// Set Process Cost
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="laborCost"></param>
        public void SetProcessCost(UIntPtr docId, double laborCost)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
                dataModel.ProcessCost = laborCost;
        }

        /// <summary>
        /// SetMaterialShape
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="materialshape"></param>
        public void SetMaterialShape(UIntPtr docId, string materialshape)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
                dataModel.MaterialShape = materialshape;
        }

        /// <summary>
        /// Set Total Cost
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="totalCost"></param>
        public void SetTotalCost(UIntPtr docId, double totalCost)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
                dataModel.TotalCost = totalCost;
        }

        /// <summary>
        /// GetASMTotalCost
        /// </summary>
        /// <param name="docId"></param>
        /// <returns></returns>
        public double GetASMTotalCost(UIntPtr docId)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
                return dataModel.TotalCost;
            else
                return 0.00;
        }

        /// <summary>
        /// Set Part Cost
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="partCost"></param>
        public void SetPartCost(UIntPtr docId, double partCost)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
                dataModel.PartCost = partCost;
        }

        /// <summary>
        /// Set Tooling Cost
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="toolCost"></param>
        public void SetToolingCost(UIntPtr docId, double toolCost)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
                dataModel.ToolingCost = toolCost;
        }

        /// <summary>
        /// SetBuyToFlyActualValue
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="BuyToFlyActualValue"></param>
        public void SetBuyToFlyActualValue(UIntPtr docId, double BuyToFlyActualValue)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
                dataModel.BuyToFlyActualValue = BuyToFlyActualValue;
        }
        
        /// <summary>
        /// SetBuyToFlyRecomValue
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="BuyToFlyRecomndValue"></param>
        public void SetBuyToFlyRecomndValue(UIntPtr docId, double BuyToFlyRecomndValue)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
                dataModel.BuyToFlyRecomndValue = BuyToFlyRecomndValue;
        }

        /// <summary>
        /// Show progress bar before potential savings value being calculated
        /// </summary>
        /// <param name="docId"></param>
        public void ShowPotentialSavingsCalcProgress(UIntPtr docId)
        {
            if (m_uiThreadDispatcher == null)
                return;

            Action cleanupAction = () =>
            {
                GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
                if (null != widgetMgr)
                    widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.DFMAnalysisCompleted));
            };
            m_uiThreadDispatcher.Invoke(cleanupAction);
        }

        /// <summary>
        /// Show potential saving data
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="IsPotentialCostSavingAvailable"></param>
        public void ShowPotentialSavingsData(UIntPtr docId, bool IsPotentialCostSavingAvailable)
        {
            if (m_uiThreadDispatcher == null)
                return;

            Action actionToUpdateData = () =>
            {
                GuiFramework.DocumentDataManager inDocument = GetGuiAppInstance().GetDocument(docId);
                // Moving to RESULT marks the analysis as finished for the other-document checks.
                if (inDocument != null)
                    inDocument.CurrentWorkflowStage = GuiFramework.WorkflowStage.RESULT;

                GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
                if (null != widgetMgr)
                    widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.UpdatePSValue),
                        new object[] { IsPotentialCostSavingAvailable });
            };

            m_uiThreadDispatcher.Invoke(actionToUpdateData);
        }

        /// <summary>
        /// show message for both profile execution
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="bAddCostWidgets"></param>
        /// <param name="IsCostModuleLicenseAvailable"></param>
        /// <param name="Process"></param>
        public void ShowCostAnalysisResults(UIntPtr docId, bool bAddCostWidgets, bool IsCostModuleLicenseAvailable, string Process, int status)
        {
            if (m_uiThreadDispatcher == null)
                return;

            Action actionToUpdateData = () =>
            {
                GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
                if (null != widgetMgr)
                    widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.CostAnalysisComplete),
                        new object[] { bAddCostWidgets, IsCostModuleLicenseAvailable, Process, ((HelperClasses.DFXExecutionStatus_e)status) });
            };
            m_uiThreadDispatcher.Invoke(actionToUpdateData);
        }

        /// <summary>
        /// Populate UI with all imported info
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="inputParam"></param>
        public void PopulateInputWidgetsWithImportData(UIntPtr docId, InputParameters inputParam)
        {
            if (m_uiThreadDispatcher == null)
                return;

            Action actionToPopulateUiWithImportData = () =>
            {
                GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
                // IsImportInProgress is true only while the ImportCAPP hint runs. Invoke makes
                // this synchronous, so the flag covers the whole widget update.
                if (null != dataModel)
                    dataModel.IsImportInProgress = true;

                GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
                if (null != widgetMgr)
                    widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.ImportCAPP), new object[] { inputParam });

                if (null != dataModel)
                    dataModel.IsImportInProgress = false;

                GuiFramework.DocumentDataManager activeDoc = GetGuiAppInstance().GetDocument(docId);
                if (activeDoc != null && inputParam != null)
                {
                    // An intermediate export import leaves the stage unchanged, because the Direct
                    // PLM import workflow runs it again.
                    if (!inputParam.IsIntermediateExportImport) //Intermediate Import will be again run for Direct PLM Import Workflow
                        activeDoc.CurrentWorkflowStage = GuiFramework.WorkflowStage.RESULT;
                }
            };
            m_uiThreadDispatcher.Invoke(actionToPopulateUiWithImportData);
        }

        /// <summary>
        /// Show selected entity
        /// </summary>
        /// <param name="docId">Active document</param>
        /// <param name="ientity">Selected entity</param>
        public void ShowSelectedEntity(UIntPtr docId, Entity ientity)
        {
            GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
            if (null != widgetMgr)
                widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.FetchEntities),
                    new object[] { ientity });
        }

        /// <summary>
        /// Mark Edit Mold Face selection complete
        /// </summary>
        /// <param name="inSelectedMoldEntities">Faces</param>
        /// <param name="inParentClassificationIndex">Color</param>
        public void MarkCompletionForEditMoldFaceSelection(UIntPtr docId, SelectedMoldEntities inSelectedMoldEntities, int inParentClassificationIndex, int inMoldGroupIndex)
        {
            GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
            if (null != widgetMgr)
                widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.CompleteEntitySelection),
                    new object[] { inSelectedMoldEntities, inParentClassificationIndex, inMoldGroupIndex, null });
        }

        /// <summary>
        /// Show selected entities
        /// </summary>
        /// <param name="docId">Active document</param>
        /// <param name="ientities">Selected entities</param>
        public void ShowSelectedEntities(UIntPtr docId, List<Entity> ientities)
        {
            GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
            if (null != widgetMgr)
                widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.UpdateInputWdgtOnAutoSelection),
                    new object[] { ientities});
        }

        /// <summary>
        /// Set Part Material
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="partMat"></param>
        public void SetPartMaterial(UIntPtr docId, string partMat)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
                dataModel.PartMaterial = partMat;
        }
        
        /// <summary>
        /// Set Model Unit Label
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="unitType"></param>
        public void SetUnitLabel(UIntPtr docId, string unitType)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
                dataModel.UnitLblName = unitType;
        }

        /// <summary>
        /// Show Message in Status Bar
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="MessageText"></param>
        /// <param name="MessageType"></param>
        public void SetStatusBarMessage(UIntPtr docId, string MessageText, int MessageType = 0)
        {
            GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
            if (null != widgetMgr)
            {
                // Set status bar message
                View.StatusBarMessage statusBarMessage = new View.StatusBarMessage(MessageText, (GuiFramework.RefDefinitions.StatusBarMessageType)MessageType);
                if (null != statusBarMessage)
                    widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.UpdateStatusBar), new object[] { statusBarMessage });
            }
        }

        /// <summary>
        /// Set flag for PLM popup window
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="isPLMMessage"></param>
        public void PLMMessage(UIntPtr docId, bool isPLMMessage)
        {            

            GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
            // The flag is global and is not kept per document.
            PLMMessageFlag = isPLMMessage;
        }

        /// <summary>
        /// Set ManualCheckRulesSelected for JTD Generation
        /// </summary>
        /// <param name="docID"></param>
        /// <param name="manualRulePresent"></param>
        public void SetManualCheckRulesSelected(UIntPtr docID, bool manualRulePresent)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docID) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
                dataModel.IsOnlyManualCheckRulePresentFlag = !manualRulePresent;
        }

        /// <summary>
        /// Show Progress bar for DFM execution
        /// </summary>
        /// <param name="docId">Doc Id</param>
        /// <param name="inMessageText">Message text</param>
        /// <param name="inPercentageCompleted">Percentage value</param>
        public void ShowDFXExecutionStatus(UIntPtr docId, string inMessageText, int inPercentageCompleted)
        {
            GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
            if (null != widgetMgr)
            {
                widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.UpdateProgressStatus), new object[] { inMessageText, inPercentageCompleted });
            }

            // Percentages are hidden for the initializing message and for the Checkmate population
            // message. inMessageText must not be null, because Contains is called on it.
            bool showProgressPercentage = ((Properties.Resources.ProgressBarMsgInitializing != inMessageText) &&
                !inMessageText.Contains(GUI.Properties.Resources.MsgPopulateCheckmateResults));
            SetProgressValueText(inMessageText, inPercentageCompleted, showProgressPercentage);
        }

        /// <summary>
        /// Show Progress bar for Cost execution
        /// </summary>
        /// <param name="docId">Doc Id</param>
        /// <param name="inMessageText">Message text</param>
        /// <param name="inPercentageCompleted">Percentage value</param>
        public void ShowCOSTExecutionStatus(UIntPtr docId, string inMessageText, int inPercentageCompleted)
        {
            GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
            if (null != widgetMgr)
            {
                widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.UpdateProgressStatusCOST), new object[] { inMessageText, inPercentageCompleted });
            }

            // Same rule as for DFM progress, except that the cost-analysis message is the one that
            // suppresses the percentage.
            bool showProgressPercentage = ((Properties.Resources.ProgressBarMsgInitializing != inMessageText) &&
                !inMessageText.Contains(GUI.Properties.Resources.MsgCostAnalysisInProgress));
            SetProgressValueText(inMessageText, inPercentageCompleted, showProgressPercentage);
        }

        /// <summary>
        /// SetStatusBarAndMessageBoxMessages method to print status info on UI
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="MessageText"></param>
        /// <param name="MessageType"></param>
        public void SetStatusBarAndMessageBoxMessages(UIntPtr docId, string MessageText, int MessageType)
        {
            GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
            if (null != widgetMgr)
            {
                // Set status bar message
                View.StatusBarMessage statusBarMessage = new View.StatusBarMessage(MessageText, (GuiFramework.RefDefinitions.StatusBarMessageType)MessageType);
                if (null != statusBarMessage)
                {
                    widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.UpdateStatusBar), new object[] { statusBarMessage });

                    // widgetMgr is already known to be non-null here, so the main window reference
                    // depends only on whether AppMainWindow exists.
                    Window mainWndReference = (null != widgetMgr) ? widgetMgr.AppMainWindow : null;
                    // The status bar is updated first. Then a modal box shows the same text, and
                    // the main window is re-activated after the box closes.
                    GUI.View.GuiMessageBox.Show(mainWndReference, statusBarMessage.MessageText,
                        Properties.Resources.MainWindowTitle, MessageBoxButton.OK);

                    if (null != mainWndReference)
                        mainWndReference.Activate();
                }
            }
        }

        /// <summary>
        /// Clear Status bar message
        /// </summary>
        /// <param name="docId"></param>
        public void ClearStatusBarMessage(UIntPtr docId)
        {
        }

        /// <summary>
        /// Open Machine Region Input widget
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="inpParams">Input parameters</param>
        public void InvokeMachineRegionInputWidget(UIntPtr docId, InputParameters inpParams)
        {
            if (m_uiThreadDispatcher == null)
                return;

            Action cleanupAction = () =>
            {
                GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
                if (null != widgetMgr)
                    widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.InvokeMachineRegionInputWidget),
                        new object[] { inpParams });
            };
            m_uiThreadDispatcher.Invoke(cleanupAction);
        }

        /// <summary>
        /// InitializeDefaultEntities method
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="inpParams">Input parameters</param>
        /// <param name="listDefaultSelectedEntities"></param>
        public void InitializeDefaultEntities(UIntPtr docId, InputParameters inpParams, List<Entity> listDefaultSelectedEntities)
        {
            if (m_uiThreadDispatcher == null)
                return;

            Action cleanupAction = () =>
            {
                GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
                if (null != widgetMgr)
                    widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.InitializeDefaultEntities),
                        new object[] { inpParams, listDefaultSelectedEntities });
            };
            m_uiThreadDispatcher.Invoke(cleanupAction);
        }

        /// <summary>
        /// Initialize Mold Entities method
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="objEntitiesofMoldTypeList"></param>
        /// <param name="bIsDataImported"></param>
        /// <param name="inThermoMoldType"></param>
        /// <param name="inInjectionMoldType"></param>
        public void InitializeMoldEntities(UIntPtr docId, List<EntitiesofMoldType> objEntitiesofMoldTypeList, bool bIsDataImported,
            GUI.HelperClasses.ThermoformingMoldTypes inThermoMoldType, HelperClasses.InjectionMoldTypes inInjectionMoldType)
        {
            if (m_uiThreadDispatcher == null)
                return;

            Action cleanupAction = () =>
            {
                GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
                if (null != widgetMgr)
                    widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.InitializeEditMoldClassificationData),
                        new object[] { objEntitiesofMoldTypeList, bIsDataImported, inThermoMoldType, inInjectionMoldType });
            };
            m_uiThreadDispatcher.Invoke(cleanupAction);
        }

        /// <summary>
        /// Initialize Setup Data
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="setupDataList"></param>
        /// <param name="bIsDataImported"></param>
        public void InitializeSetupData(UIntPtr docId, List<MachineSetup> setupDataList, bool bIsDataImported)
        {
            if (m_uiThreadDispatcher == null)
                return;

            Action cleanupAction = () =>
            {
                GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
                if (null != widgetMgr)
                    widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.InitializeEditMachineSetupData),
                        new object[] { setupDataList, bIsDataImported });
            };
            m_uiThreadDispatcher.Invoke(cleanupAction);
        }

        /// <summary>
        /// SetAnalysisStageOnFeatureNotFound method
        /// </summary>
        /// <param name="docID"></param>
        /// <param name="inStrProcess">Process being rerun after CAD Model modification</param>
        public void SetAnalysisStageOnFeatureNotFound(UIntPtr docID, string inStrProcess)
        {
            if (m_uiThreadDispatcher == null)
                return;

            Action actionHandler = () =>
            {
                //Close potential saving progress bar
                CloseModelProgressBar(docID);

                //Show Input Data fetching progress bar
                ShowModelProgressBar(docID, false, GUI.Properties.Resources.ProgressBarMsgInitializing, inStrProcess);

                GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docID);
                if (null != widgetMgr)
                    widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.InitializeFeatureFetchingStage));
            };

            m_uiThreadDispatcher.Invoke(actionHandler);
        }

        /// <summary>
        /// ClearFeatureCollection method
        /// </summary>
        /// <param name="docId"></param>
        public void ClearFeatureCollection(UIntPtr docId)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
                dataModel.FeaturesCollection.Clear();
        }

        /// <summary>
        /// SetUnanalyzedFaceAvailablity method
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="isAvailable"></param>
        public void SetUnanalyzedFacesAvailablity(UIntPtr docId, bool isAvailable)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
                dataModel.UnanalyzedFacesAvailable = isAvailable;
        }

        /// <summary>
        /// SetImportedWithErrorsFlag method
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="flagValue"></param>
        public void SetImportedWithErrorsFlag(UIntPtr docId, bool flagValue)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            // Stays set until the host calls again.
            if (null != dataModel)
                dataModel.m_bImportedWithErrors = flagValue;
        }

        /// <summary>
        /// GetImportedWithErrorsFlag method
        /// </summary>
        /// <param name="docId"></param>
        public bool GetImportedWithErrorsFlag(UIntPtr docId)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
                return dataModel.m_bImportedWithErrors;
            else
                return false;
        }

        /// <summary>
        /// UpdateSettings method
        /// </summary>
        /// <param name="docId"></param>
        public void UpdateSettings(UIntPtr docId)
        {
            GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
            if (null != widgetMgr)
                widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.UpdateSettings));
        }

        /// <summary>
        /// SetVisibilityOfEDrawingReport method
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="flagValue"></param>
        public void SetVisibilityOfEDrawingReport(UIntPtr docId, bool flagValue)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            // Only the data model flag is set here. Widgets pick it up when they next read it.
            if (null != dataModel)
                dataModel.EnableEDrawingReportOption = flagValue;
        }

        /// <summary>
        /// SetVisibilityOf3DPDFReport method
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="flagValue"></param>
        public void SetVisibilityOf3DPDFReport(UIntPtr docId, bool flagValue)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            // Same as the eDrawing option: only the flag is stored.
            if (null != dataModel)
                dataModel.Enable3DPDFReportOption = flagValue;
        }

        /// <summary>
        /// EnableProfileExecution method
        /// </summary>
        /// <param name="docId"></param>
        public void EnableProfileExecution(UIntPtr docId)
        {
            Action cleanupAction = () =>
            {
                GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
                if (null == widgetMgr) return;
                widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.EnableProfileExecution));
            };
            m_uiThreadDispatcher.Invoke(cleanupAction);
        }

        /// <summary>
        /// Enable or Disable dependent cost controls
        /// </summary> 
        /// <param name="docId"></param>
        /// <param name="ieCostLicenseStatus"></param>
        public void ConfigureCostControls(UIntPtr docId, int ieCostLicenseStatus)
        {
            // This is set on the calling thread before the UI update runs. From this point,
            // IsLicenseCheckThreadRunning returns true.
            IsCostLicenseChecked = true;

            Action cleanupAction = () =>
            {
                GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
                if (null == widgetMgr) return;
                // The status is stored only when the document still has a widget manager.
                m_eCostModuleStatus = (GUI.HelperClasses.CostModuleInitialiseStatus)ieCostLicenseStatus;
                widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.ConfigureCostControls)); 
            };
            m_uiThreadDispatcher.Invoke(cleanupAction);
        }

        /// <summary>
        ///  Export to PLM by Json file
        /// </summary>
        /// <param name="docId"></param>
        public void AutoImpExpResultsToPLM(UIntPtr docId)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            // The import flag is raised before the synchronous UI update and lowered after Invoke
            // returns. It therefore covers the whole export hint.
            dataModel.IsImportInProgress = true;
            Action cleanupAction = () =>
            {
                GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
                if (null == widgetMgr) return;
                widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.AutoImportResultsToPLM));
                
            };
            m_uiThreadDispatcher.Invoke(cleanupAction);
            dataModel.IsImportInProgress = false;

        }

        /// <summary>
        /// Set CAD Version
        /// </summary>
        /// <param name="cadVersion"></param>
        public void SetCadVersion(string cadVersion)
        {
            // CAD version data is static and shared by all documents.
            HelperClasses.GuiConstants.CADVersion = cadVersion;
        }
        /// <summary>
        /// Get CAD Version
        /// </summary>
        /// <returns></returns>
        public string GetCadVersion()
        {
            return HelperClasses.GuiConstants.CADVersion;
        }

        /// <summary>
        /// Set CAD MainVersion
        /// </summary>
        public void SetCADMainVersion(int cadMainVersion)
        {
            // The major version is shared by all documents, like CADVersion.
            HelperClasses.GuiConstants.CADMainVersion= cadMainVersion;
        }
        /// <summary>
        /// Get CAD MainVersion
        /// </summary>
        public int GetCADMainVersion()
        {
            return HelperClasses.GuiConstants.CADMainVersion;
        }

        /// <summary>
        /// Show Geomentric Analysis Completed Status
        /// </summary>
        public void AllExecutionCompletedHint(UIntPtr docId, HelperClasses.RunAnalysisType runAnalysisType)
        {
            if (m_uiThreadDispatcher != null)
            {
                Action cleanupAction = () =>
                {
                    GuiFramework.DocumentDataManager doc = GetGuiAppInstance().GetDocument(docId);
                    // RESULT marks the document as no longer busy.
                    if (doc != null)
                        doc.CurrentWorkflowStage = GuiFramework.WorkflowStage.RESULT;
                    
                    GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(docId);
                    if (null != widgetMgr)
                    {
                        // AnalysisCompleted is always sent. ImportCompleted is added only for
                        // local runs, which moves the UI to the result page.
                        widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.AnalysisCompleted));
                        // For current product aspects, after local run, need to move to result page.
                        if (HelperClasses.RunAnalysisType.LOCAL == runAnalysisType)
                            widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.ImportCompleted));
                    }
                };
                m_uiThreadDispatcher.Invoke(cleanupAction);
            }
        }

        /// <summary>
        /// Update Entity Selection completion status
        /// </summary> 
        /// <param name="docId"></param>
        /// <param name="isEntitySelectionEnable"></param>
        public void SetEntitySelectionEnableStatus(UIntPtr docId, bool isEntitySelectionEnable)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
            {
                dataModel.IsEntitySelectionEnabled = isEntitySelectionEnable;
            }
        }

        /// <summary>
        /// Set imported first process
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="process"></param>
        public void SetImportedProcess(UIntPtr docId, string process)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
                dataModel.SelectedProcess = process;
        }

        /// <summary>
        /// Set imported first sub process imported
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="subProcess"></param>
        public void SetImportedSubProcess(UIntPtr docId, string subProcess)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docId) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
                dataModel.SelectedSubProcess = subProcess;
        }

        /// <summary>
        /// Method to set Cad execution preference is Server / Local
        /// </summary>
        /// <param name="docID"></param>
        /// <param name="iServerSelected"></param>
        public void SetServerSelected(UIntPtr docID, bool iServerSelected, Int32 NumComponents, Int32 NumApplicableRules, Int32  NumCPU , Int32 NRAM)
        {
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docID) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
            {                
                // The server choice and the machine figures are stored together so that later
                // reads see one consistent set.
                dataModel.IsServerSelected = iServerSelected;
                dataModel.NumComponents = NumComponents;
                dataModel.NumApplicableRules = NumApplicableRules;
                dataModel.NumCPU = NumCPU;
                dataModel.NRAM = NRAM;
            }
        }

        /// <summary>
        /// Method which tells is server preference selection is required or not
        /// </summary>
        /// <param name="docID"></param>
        /// <returns></returns>    
        public bool GetIfServerSelectionIsRequired(UIntPtr docID)
        {
            bool bRetVal = false;            
            
            GUI.HelperClasses.GuiDataModel dataModel = GetGuiAppInstance().GetDataModel(docID) as GUI.HelperClasses.GuiDataModel;
            if (null != dataModel)
                bRetVal = dataModel.IfServerSelectionIsRequired;
            
            return bRetVal;
        }

        /// <summary>
        /// Sets current UILanguage based on the enviornment variable settings in TWB file
        /// </summary>
        private void SetUICulture()
        {
            string appLang = null;
            try
            {
                //Get the language environment variable from env
                appLang = System.Environment.GetEnvironmentVariable("DFMPRO_LANG");
                // The value is compared case-insensitively. An unset variable or an unknown value
                // falls back to English.
                if (appLang != null)
                {
                    if (string.Compare(appLang, "english", StringComparison.CurrentCultureIgnoreCase) == 0)
                    {
                        // Only the UI culture of the current thread changes. Number and date
                        // formatting still follow CurrentCulture.
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                    }
                    else if (string.Compare(appLang, "French", StringComparison.CurrentCultureIgnoreCase) == 0)
                    {
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("fr");
                    }
                    else if (string.Compare(appLang, "Japanese", StringComparison.CurrentCultureIgnoreCase) == 0)
                    {
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ja");
                    }
                    else if (string.Compare(appLang, "Korean", StringComparison.CurrentCultureIgnoreCase) == 0)
                    {
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ko");
                    }
                    else if (string.Compare(appLang, "Simpl_Chinese", StringComparison.CurrentCultureIgnoreCase) == 0)
                    {
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh");
                    }
                    else
                    {
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                    }                    
                }
                else
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                }
            }
            // When an exceptions occurs set current UI culture to default English
            catch (Exception)
            {
                if (appLang == null)
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            }
        }

        /// <summary>
        /// Enable Input Setting
        /// </summary>
        /// <param name="inDocID"></param>
        public void EnableSettings(UIntPtr inDocID)
        {
            GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(inDocID);
            GuiFramework.DocumentDataManager factiveDoc = GetGuiAppInstance().GetDocument(inDocID);

            if ((null != widgetMgr) && (null != widgetMgr.AppMainWindow) && (null != factiveDoc))
            {
                GUI.ViewModels.MainWindowVM writeVM = widgetMgr.AppMainWindow.DataContext as GUI.ViewModels.MainWindowVM;

                if (null == writeVM)
                    return;
                // This runs on the calling thread. Nothing changes if the window or view model is
                // missing.
                writeVM.bCanChangeSettings = true;
            }
        }

        /// <summary>
        /// Register delegate for if InitParam has Analytics settings
        /// </summary>
        public void SetIsAnalyticsParamEmptyDelegate(IsAnalyticsParamEmptyDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.IsAnalyticsParamEmpty, iDelegate);
        }

        /// <summary>
        /// Register delegate to set secondary process
        /// </summary>
        public void SetSetSecondaryProcessDelegate(SetSecondaryProcessDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.SetSecondaryProcess, iDelegate);
        }
        /// <summary>
        /// Register delegate to check whether rule files have the same process
        /// </summary>
        public void SetRuleFilesHaveSameProcessDelegate(RuleFilesHaveSameProcessDelegate iDelegate)
        {
            HostEventManager.SetDelegate(GuiFramework.RefDefinitions.HintType.RuleFilesHaveSameProcess, iDelegate);
        }


        /// <summary>
        /// Check whether Cost Module can execute
        /// </summary>
        /// <returns></returns>
        public bool CanCostModuleExecute()
        {
            return (m_eCostModuleStatus == GUI.HelperClasses.CostModuleInitialiseStatus.COST_INITIALISE_SUCCESS);
        }

        /// <summary>
        /// Get cost module initialise status
        /// </summary>
        /// <returns></returns>
        public GUI.HelperClasses.CostModuleInitialiseStatus GetCostModuleInitialiseStatus()
        {
            return m_eCostModuleStatus;
        }

        /// <summary>
        /// To get product and Build details
        /// </summary>
        private void InitializeVersionData(List<string> lstVersionData)
        {
            // Entries are positional: [0] is the product version, [1] the build version, [2] a
            // build string starting with a dd-MM-yyyy token, and [3] the CAD version. With fewer
            // than two entries, nothing is set.
            if (lstVersionData.Count < 2)
                return;

            //To set Product Version
            HelperClasses.GuiConstants.ProductVersion = lstVersionData[0].ToString();
            // The build version is read without validation. Only the build date is parsed.
            HelperClasses.GuiConstants.BuildVersion = lstVersionData[1].ToString();

            //Obtaining Build date and Format the date string
            string[] lstBuildVersionWithDate = (lstVersionData.Count > 2) ? lstVersionData[2].ToString().Split(' ') : new string[0];
            if (lstBuildVersionWithDate.Count() > 0)
            {
                //To set BuildDate
                try
                {
                    // Only the first space-separated token is parsed. It is reformatted as "MMM dd
                    // yyyy", using the current culture's month names.
                    HelperClasses.GuiConstants.BuildDate = DateTime.ParseExact
                                                          (lstBuildVersionWithDate[0].ToString(), "dd-MM-yyyy",
                                                           System.Globalization.CultureInfo.InvariantCulture)
                                                          .ToString("MMM dd yyyy");
                }
                catch (Exception exc)
                {
                    // A badly formatted date is logged, and BuildDate keeps its previous value.
                    GuiFramework.Log.WriteLog(GuiFramework.LogCategory.USER_ACTION, exc.ToString());
                }
            }

            if (lstVersionData.Count > 3)
                HelperClasses.GuiConstants.CADVersion = lstVersionData[3].ToString();
        }
       

        /// <summary>
        /// To handle export to PLM progress
        /// </summary>
        /// <param name="inDocID"></param>
        public void ShowExportProgressBar(UIntPtr inDocID)
        {
            GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(inDocID);
            GuiFramework.DocumentDataManager factiveDoc = GetGuiAppInstance().GetDocument(inDocID);

            if ((null != widgetMgr) && (null != widgetMgr.AppMainWindow) && (null != factiveDoc))
            {
                GUI.ViewModels.MainWindowVM writeVM = widgetMgr.AppMainWindow.DataContext as GUI.ViewModels.MainWindowVM;

                if (null == writeVM)
                    return;

                // The current tab is saved so that StopExportProgressBar can return to it.
                LastSelectedIndex = writeVM.SelectedTabIndex;

                writeVM.DFXExecutionStatusMessage = GUI.Properties.Resources.ProgressBarMsgPLMExport;
                writeVM.IsTabEnabled = false;
                // During PLM export, tab switching is turned off and tab 2 is shown with an
                // in-progress status.
                writeVM.SelectedTabIndex = 2;
                writeVM.DfxAnalysisStatus = GuiFramework.RefDefinitions.GeoCompletionStatus_e.IN_PROGRESS;
                // The PLM export button is turned off until StopExportProgressBar turns it back
                // on.
                writeVM.EnableDisableBtnPLMExport(false);
            }
        }

        /// <summary>
        /// To stop export to PLM progress
        /// </summary>
        /// <param name="inDocID"></param>
        public void StopExportProgressBar(UIntPtr inDocID)
        {
            Action actionToShowExportProgress = () =>
            {
                GuiFramework.WidgetManager widgetMgr = GetGuiAppInstance().GetWidgetManager(inDocID);
                // The view model is reached through the window's DataContext. If it is missing,
                // the export state is left as it is.
                GuiFramework.DocumentDataManager factiveDoc = GetGuiAppInstance().GetDocument(inDocID);

                if ((null != widgetMgr) && (null != widgetMgr.AppMainWindow) && (null != factiveDoc))
                {
                    GUI.ViewModels.MainWindowVM writeVM = widgetMgr.AppMainWindow.DataContext as GUI.ViewModels.MainWindowVM;

                    if (null == writeVM)
                        return;

                    // The tab is restored only when a saved index exists. The index is then
                    // cleared.
                    if (LastSelectedIndex != -1)
                        writeVM.SelectedTabIndex = LastSelectedIndex;

                    LastSelectedIndex = -1;
                    writeVM.IsTabEnabled = true;
                    writeVM.DfxAnalysisStatus = GuiFramework.RefDefinitions.GeoCompletionStatus_e.COMPLETED;
                    // The button is turned back on and the status is marked completed, whichever
                    // tab is restored.
                    writeVM.EnableDisableBtnPLMExport(true);
                }
            };

            m_uiThreadDispatcher.Invoke(actionToShowExportProgress);
        }

        #region Variables
        public bool IsCreoCommandLaunched = false;
        public IntPtr wndHandleRealTime = IntPtr.Zero;

        /// <summary>
        /// Get Import completion status.
        /// </summary>
        public bool PLMMessageFlag;

        /// <summary>
        /// Part saved status per document
        /// </summary>
        public System.Collections.Generic.Dictionary<UIntPtr, bool> m_PartSavedStatus = new System.Collections.Generic.Dictionary<UIntPtr, bool>();

        /// <summary>
        /// -1 means no tab index is saved. ShowExportProgressBar stores the current tab here, and
        /// StopExportProgressBar restores it and resets it to -1.
        /// </summary>
        public int LastSelectedIndex = -1;
        #endregion

        #endregion GUI Hint Handlers
    }
}
