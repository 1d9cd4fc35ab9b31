/*
 * Main-window view model for one CAD document. It holds the widget lists for each workflow (input,
 * DFX results, cost results, profile, server) that the view binds to, along with the selected tab,
 * the progress and status-bar text, and the flags that enable import, export, reports and
 * settings. Nearly all behaviour runs through OnUpdate, which branches on the hint type. Depending
 * on the hint it changes DfxAnalysisStatus and CostAnalysisStatus, switches tabs, adds or removes
 * widgets through the WidgetManager and ViewHelper, and writes the GuiDataModel and the document's
 * workflow stage. Imports go from OnUpdate into ImportDFMAnalysis, which rebuilds the input
 * widgets. MarkAnalysisCompletion closes a run once both the DFX and cost statuses count as
 * finished. OnUpdate ends by re-raising the computed enable properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;

using GUI.Interface;

using GuiFramework;
using GuiFramework.RefDefinitions;
using GUI.HelperClasses;
using GUI.View;
using GUI.Properties;
using GUI.ViewModels;

namespace GUI.ViewModels
{
    /// <summary>
    ///  Viewmodel class for the application main window
    /// </summary>
    public class MainWindowVM : BaseMainWindowVM
    {
        /// <summary>
        /// Assigned by AddEditMoldWidget from the view model the widget manager returns.
        /// InitalizeMoldData pushes the mold types and classified entities into it, and
        /// OnDeactivationOfWindow hides its group panel. It stays null until an edit-mold widget
        /// has been added, or when the returned view model is not an EditMoldClassificationVM.
        /// </summary>
        EditMoldClassificationVM m_EditMoldWidgetViewModel = null;
        /// <summary>
        /// Assigned by AddEditMachiningSetupWidget. InitalizeMachineSetupData binds setup data into
        /// it. It is null until that widget exists or when the returned view model has another
        /// type.
        /// </summary>
        EditMachiningSetupVM m_EditMachiningSetupViewModel = null;
        /// <summary>
        /// Keyed by DocID. While an import is in progress, DFX_IMPORT_PROGRESS stores the process
        /// string here instead of showing results. IMPORT_DFMA_ANALYSIS later reads the string to
        /// show results and then resets it to an empty string so the results are not shown twice.
        /// Only this view model's DocID is ever used as a key.
        /// </summary>
        Dictionary<nuint, string> importHint = new Dictionary<nuint, string>();
        /// <summary>
        /// The report-options dialog most recently created by PopulateReportWindow. The
        /// GENERATE_REPORTS hint uses it to generate reports and close the dialog. It stays null
        /// until the first report window is opened.
        /// </summary>
        DFMReportOptionsWindow dfmReportWindow = null;
        /// <summary>
        /// Upper bound for listStatusMsgs. Once 10 messages are held, each new distinct message
        /// pushes out the oldest, so the count stays at 10.
        /// </summary>
        const int MAX_STATUS_MSG_CNT = 10;
        /// <summary>
        /// Import/export widget view model created in the constructor with the Common workflow.
        /// Auto-import, PLM detection and the window title read from it.
        /// </summary>
        internal ImportExportWidgetVM viewModelImportExport { get; private set; }
        /// <summary>
        /// Stays false until the LICENSE_CHECK_COMPLETE hint arrives. Until then CanImport and
        /// CanAutoImport both return false whatever else holds.
        /// </summary>
        private bool m_bIsCostLicenseChecked = false;
        /// <summary>
        /// Set the first time the tab-4 branch of DFX_UTILITY_CHANGE_TAB_INDEX gets past the
        /// licence check, whether or not the server is available. This makes the server check and
        /// the data request happen once per view model.
        /// </summary>
        private bool bIsServerDashboardLoaded = false;
        /// <summary>
        /// Copied from the imported InputParameters in ImportDFMAnalysis. True when the last import
        /// was an intermediate (non-final) export file.
        /// </summary>
        public bool m_bIsIntermediateImport = false;
        /// <summary>
        /// Backing history for the status bar. StatusBarMessages is rebuilt from this list each
        /// time a message is logged.
        /// </summary>
        List<StatusBarMessage> listStatusMsgs;

        /// <summary>
        /// Report-options view model, created once in the constructor and handed to every
        /// DFMReportOptionsWindow that PopulateReportWindow creates.
        /// </summary>
        internal DFMReportOptionsVM viewModelReportOptions { get; set; }

        /// <summary>
        ///  Constructor
        /// </summary>
        /// <param name="docID">Associated document id</param>
        /// <returns>None</returns>
        public MainWindowVM(nuint docID) : base(docID)
        {
            // All five widget lists start empty, not null, so AddWidget can Insert into them and
            // RemoveWidget can filter them without null checks.
            listInputWidgets = new List<IWidget>();
            listDfxResultsWidgets = new List<IWidget>();
            listCostResultsWidgets = new List<IWidget>();
            listProfileWidgets = new List<IWidget>();
            listDFXServerWidgets = new List<IWidget>();
            // Both analyses start as NotStarted, so IsDfxAnalysisComplete and
            // IsCostAnalysisComplete read false until a run finishes.
            dfxAnalysisStatus = GeoCompletionStatus_e.NotStarted;
            costAnalysisStatus = GeoCompletionStatus_e.NotStarted;
            // Assigned to the field rather than through SelectedTabIndex. This skips the setter's
            // child-window closing and its DFX_UTILITY_CHANGE_TAB_INDEX broadcast while the object
            // is still being built.
            selectedTabIndex = 1;
            // Fixed offset of 150 plus the medium widget height plus the status bar height, kept
            // by the base class.
            dMainWndHeightOffset = 150 + Constants.MediumWidgetHeight + Constants.StatusBarHeight;
            StatusBarMessages = new ObservableCollection<StatusBarMessage>();
            listStatusMsgs = new List<StatusBarMessage>();
            // Export and report generation stay disabled until an analysis or import enables them,
            // either in MarkAnalysisCompletion, ImportDFMAnalysis or the
            // GET_WIDGET_GLOBAL_ID_POINT hint.
            canGenerateReport = canExport = false;
            // These are field assignments, so the IsDock setter does not run here.
            // OwnerAppWrapper.IsDocked is not updated and the image and tooltip are set explicitly
            // on the next lines.
            isDock = true;
            bCanChangeSettings = true;
            dockImagePath = "pack://application:,,,/GUI;component/Images/Unpin.png";
            dFMProLogoWidth = 170;
            dockBtnTooltip = Properties.Resources.TooltipDock;
            // Fills helpItems directly through the field, so no HelpItems change notification is
            // raised during construction.
            BindHelp();

            // Goes through the property setters. Because the value equals
            // ProgressBarMsgInitializing, both setters also turn the percentage text off.
            DFXExecutionStatusMessage = COSTExecutionStatusMessage = Properties.Resources.ProgressBarMsgInitializing;
            // Assigned to the fields, so neither percentage setter runs and no change notification
            // is raised.
            dfxExecutionStatusPercentage = costExecutionStatusPercentage = GuiConstants.PORGRESS_PERCENTAGE_DEFAULT_VAL;

            DFXServerExecutionStatusMessage = Properties.Resources.MsgProgressBarTextLicenseCheck;
            // Cleared so that the first visit to tab 4 performs the server availability check.
            bIsServerDashboardLoaded = false;

            // Initialised with the Common workflow and the ImportExport category and type. The
            // Title getter and the auto-import hint depend on this instance.
            viewModelImportExport = new ImportExportWidgetVM();
            viewModelImportExport.InitializeParameters((nuint)docID, Properties.Resources.TitleImportExportWidget, WidgetWorkflow.Common, WidgetCategory.ImportExport, WidgetType.ImportExport);

            // May be null when the app has no document for this id. Every use in the constructor
            // below guards against that.
            GuiFramework.DocumentDataManager docDataManager = GUIApp.GetGuiAppInstance().GetDocument(DocID);

            // The report options get an empty title and an Undefined widget type. IsPLMPart falls
            // back to false without a document.
            viewModelReportOptions = new DFMReportOptionsVM();
            viewModelReportOptions.InitializeParameters((nuint)docID, "", WidgetWorkflow.Common, WidgetCategory.ReportsOption, WidgetType.Undefined);
            viewModelReportOptions.IsPLMPart = (docDataManager != null) ? docDataManager.IsPLMPart : false;

            // The profile and server availability flags are read once here and have private
            // setters. A later change in the data model does not update them.
            GuiDataModel guiDataModel = (docDataManager != null) ? (docDataManager.GetDataModel() as GuiDataModel) : null;
            IsProfileInputAvailable = (guiDataModel != null) ? guiDataModel.IsProfileWorkflowEnabled() : false;
            IsDFXServerInputAvailable = (guiDataModel != null) ? guiDataModel.IsDFXServerWorkFlowEnabled() : false;
            IsManuallyScrolled = true;

            IsTabEnabled = true;
            IsImportExportBtnEnabled = true;
            IsDockBtnEnabled = true;
        }

        /// <summary>
        /// Called when the window loses activation. It hides the group stack panel of the edit-mold
        /// widget if one has been added, and does nothing otherwise.
        /// </summary>
        public void OnDeactivationOfWindow()
        {
            if (m_EditMoldWidgetViewModel != null)
            {
                m_EditMoldWidgetViewModel.IsGroupStackPanelVisible = false;
            }
        }

        
        /// <summary>
        /// Replaces the DFX or cost list with the modified collection sorted by descending
        /// PositionIndex. The list is assigned through its property so the view is notified.
        /// Changes to the other workflows are ignored here.
        /// </summary>
        protected override void OnWidgetCollectionModified(object sender, WidgetCollectionModifiedEventArgs args)
        {
            if (args.ModifiedWidgetsWorkflow == WidgetWorkflow.DfxAnalysis)
                DfxWidgetsCollection = new List<IWidget>(args.ModifiedWidgetsCollection.OrderByDescending(widget => widget.PositionIndex));
            else if (args.ModifiedWidgetsWorkflow == WidgetWorkflow.CostAnalysis)
                CostWidgetsCollection = new List<IWidget>(args.ModifiedWidgetsCollection.OrderByDescending(widget => widget.PositionIndex));
        }

        #region Properties

        /// <summary>
        /// Read live from the app on every access. No change notification is ever raised for it.
        /// </summary>
        public bool ShowMultithreadedProgressBar
        {
            get
            {
                return GUIApp.GetGuiAppInstance().IsMultiThreadExecutionSupported;
            }
        }
        private bool showDFMProMask = false;
        /// <summary>
        /// Plain notifying property. Nothing in this class sets it.
        /// </summary>
        public bool ShowDFMProMask
        {
            get { return showDFMProMask; }
            set { showDFMProMask = value; NotifyPropertyChanged("ShowDFMProMask"); }
        }

        /// <summary>
        /// One input to CanImport and CanAutoImport. It is set true by DFX_IMPORT_PROGRESS and by a
        /// change to the InputExamined stage, and set false by a change to the EditProcessEntity
        /// stage.
        /// </summary>
        private bool canImport = true;
        /// <summary>
        /// Import needs four things: no analysis in progress on the active document (stage Loaded,
        /// ResultObtained or ResultImported) or on any other document, a modifiable schema for this document, the
        /// canImport flag, and a completed licence check. Returns false when there is no app
        /// instance.
        /// </summary>
        public bool CanImport
        {
            get
            {
                bool bImportReturnVal = false;
                GUIApp guiApp = GUIApp.GetGuiAppInstance();
                if (guiApp != null)
                {
                    GuiFramework.DocumentDataManager documentMgr = guiApp.GetActiveDocument();
                    // This check uses the active document, not necessarily this view model's
                    // DocID. With no active document it counts as not in progress. For example,
                    // stage InputExamined means in progress, so import is disabled.
                    bool analysisInProgress = ((documentMgr != null) && documentMgr.CurrentWorkflowStage != WorkflowStage.Loaded
                                                                        && documentMgr.CurrentWorkflowStage != WorkflowStage.ResultImported && documentMgr.CurrentWorkflowStage != WorkflowStage.ResultObtained);
                    // An analysis running on any other document also blocks import, even when this
                    // document is idle.
                    bool bAnalysisRunningForOthers = GUIApp.GetGuiAppInstance().IsAnalysisRunningForOtherDocuments(DocID);
                    analysisInProgress = analysisInProgress || bAnalysisRunningForOthers;

                    // The schema check uses this view model's own document. A missing document
                    // makes bSchemaMod false.
                    GuiFramework.DocumentDataManager doc = guiApp.GetDocument(DocID);
                    bool bSchemaMod = doc != null && doc.CanSchemaModify();

                    bImportReturnVal = (canImport && !analysisInProgress) && bSchemaMod && m_bIsCostLicenseChecked;
                }

                return bImportReturnVal;
            }
        }
        /// <summary>
        /// Written as a side effect of the CanAutoImport getter. It keeps whatever value the last
        /// evaluation produced and is null before the first evaluation.
        /// </summary>
        public String TooltipAutoImportMenu { get; private set; }

        /// <summary>
        /// Same gating as CanImport, but the in-progress check uses this view model's document
        /// rather than the active one. It also requires auto-import directories and excludes PLM
        /// parts that have PLM import/export switched on. Evaluating it updates the menu tooltip
        /// and raises its change notification.
        /// </summary>
        public bool CanAutoImport
        {
            get
            {
                bool bAutoImportReturnVal = false;
                GUIApp guiApp = GUIApp.GetGuiAppInstance();
                
                if (guiApp != null)
                {
                    // Unlike CanImport, the workflow stage is taken from this view model's
                    // document rather than from the active document.
                    GuiFramework.DocumentDataManager documentMgr = guiApp.GetDocument(DocID);
                    bool analysisInProgress = ((documentMgr != null) && documentMgr.CurrentWorkflowStage != WorkflowStage.Loaded
                                                                        && documentMgr.CurrentWorkflowStage != WorkflowStage.ResultImported && documentMgr.CurrentWorkflowStage != WorkflowStage.ResultObtained);
                    bool bAnalysisRunningForOthers = GUIApp.GetGuiAppInstance().IsAnalysisRunningForOtherDocuments(DocID);
                    analysisInProgress = analysisInProgress || bAnalysisRunningForOthers;

                    bool bSchemaMod = documentMgr != null && documentMgr.CanSchemaModify();

                    bool isPLMAutoExportEnable = false;
                    GuiDataModel guiDataModel = guiApp.GetDataModel(DocID) as GuiDataModel;

                    // Returns false before the tooltip is updated, so the tooltip keeps its
                    // previous value when the data model or the document is missing.
                    if (guiDataModel == null || documentMgr == null)
                        return bAutoImportReturnVal;
                    // For a PLM part whose data model has the PLM import/export flag set,
                    // auto-import is always refused.
                    if (documentMgr.IsPLMPart && guiDataModel.GetPLMImportExportFlag()) isPLMAutoExportEnable = true;

                    bAutoImportReturnVal = (canImport && !analysisInProgress) && bSchemaMod && !isPLMAutoExportEnable && m_bIsCostLicenseChecked;

                    // The list must not be null, because Count is read on it without a check.
                    List<string> pathList = guiDataModel.GetAutoImportDirectoryPaths();

                    // while auto import directory list is empty, we should not allow user access to autoimport
                    if (pathList.Count == 0)
                    {
                        bAutoImportReturnVal = false;
                    }

                    // The tooltip tells the user whether the menu item is available. It is
                    // recomputed each time the binding reads CanAutoImport, which OnUpdate
                    // triggers after every hint.
                    if (!bAutoImportReturnVal)
                    {
                        TooltipAutoImportMenu = Resources.TooltipAutoImportMenuItemDisable;
                    }
                    else
                    {
                        TooltipAutoImportMenu = Resources.TooltipAutoImportMenuItem;
                    }
                    NotifyPropertyChanged("TooltipAutoImportMenu");
                }

                return bAutoImportReturnVal;
            }
        }
        /// <summary>
        /// Has no setter. Code in this class assigns the field and then raises CanExport by hand.
        /// </summary>
        bool canExport;
        public bool CanExport { get { return canExport; } }
        /// <summary>
        /// Same pattern as canExport, for the report button.
        /// </summary>
        bool canGenerateReport;
        public bool CanGenerateReport { get { return canGenerateReport; } }

        List<Help> helpItems = null;
        public List<Help> HelpItems
        {
            get { return helpItems; }
            set { helpItems = value; NotifyPropertyChanged("HelpItems"); }
        }

        /// <summary>
        /// Holds the Default-workflow widgets, that is the input panel. AddWidget and RemoveWidget
        /// replace this list through the property.
        /// </summary>
        List<IWidget> listInputWidgets = null;
        public List<IWidget> InputWidgetsCollection
        {
            get { return listInputWidgets; }
            set { listInputWidgets = value; NotifyPropertyChanged("InputWidgetsCollection"); }
        }

        /// <summary>
        /// Results widgets for the DFX workflow. The list is kept in descending PositionIndex order
        /// by AddWidget and OnWidgetCollectionModified.
        /// </summary>
        protected List<IWidget> listDfxResultsWidgets = null;
        public List<IWidget> DfxWidgetsCollection
        {
            get { return listDfxResultsWidgets; }
            set { listDfxResultsWidgets = value; NotifyPropertyChanged("DfxWidgetsCollection"); }
        }

        /// <summary>
        /// Widgets for the cost workflow, ordered the same way.
        /// </summary>
        protected List<IWidget> listCostResultsWidgets = null;
        public List<IWidget> CostWidgetsCollection
        {
            get { return listCostResultsWidgets; }
            set { listCostResultsWidgets = value; NotifyPropertyChanged("CostWidgetsCollection"); }
        }

        /// <summary>
        /// Widgets for the Profile workflow.
        /// </summary>
        protected List<IWidget> listProfileWidgets = null;
        public List<IWidget> ProfileWidgetsCollection
        {
            get { return listProfileWidgets; }
            set { listProfileWidgets = value; NotifyPropertyChanged("ProfileWidgetsCollection"); }
        }

        /// <summary>
        /// Widgets added with WidgetWorkflow.DFMServer. IsDFXServerWidgetCollectionVisible controls
        /// whether the view shows them.
        /// </summary>
        protected List<IWidget> listDFXServerWidgets = null;
        public List<IWidget> DFXServerWidgetsCollection
        {
            get { return listDFXServerWidgets; }
            set { listDFXServerWidgets = value; NotifyPropertyChanged("DFXServerWidgetsCollection"); }
        }

        /// <summary>
        /// False for the AutoCAD and both CATIA CAD types, true otherwise. It is re-evaluated on
        /// each read and never notified.
        /// </summary>
        public bool IsCostTabVisible
        {
            get
            {
                return (GUIApp.GetGuiAppInstance().CurrentCadType != CADTypes.CADType_AutoCAD &&
                    GUIApp.GetGuiAppInstance().CurrentCadType != CADTypes.CADType_CATIAV5 &&
                    GUIApp.GetGuiAppInstance().CurrentCadType != CADTypes.CADType_CATIAV6);
            }
        }

        /// <summary>
        /// Backing fields for the analysis statuses. Some code, such as the
        /// DFX_UTILITY_CHANGE_TAB_INDEX branch, reads these fields directly instead of the
        /// properties.
        /// </summary>
        private GeoCompletionStatus_e dfxAnalysisStatus;
        private GeoCompletionStatus_e costAnalysisStatus;
        /// <summary>
        /// Fixed at construction from the data model's profile and server workflow switches.
        /// </summary>
        public bool IsProfileInputAvailable { get; private set; }
        public bool IsDFXServerInputAvailable { get; private set; }

        /// <summary>
        /// For a PLM part the document name is shown exactly as returned. Otherwise only the
        /// file-name part is kept, so "dir\part.prt" becomes "part.prt". No change notification is
        /// raised for this property.
        /// </summary>
        public string Title
        {
            get
            {
                string title = string.Empty;
                if (viewModelImportExport.IsPLMPart())
                    title = string.Format("{0} - {1}", Resources.MainWindowTitle , GUIApp.GetGuiAppInstance().GetDocFileName(DocID));
                else
                    title = string.Format("{0} - {1}", Resources.MainWindowTitle, System.IO.Path.GetFileName(GUIApp.GetGuiAppInstance().GetDocFileName(DocID)));
                return title;
            }
        }

        /// <summary>
        /// True only when the DFX status is Used and the current tab is not 2. For example, Used on
        /// tab 1 gives true and Used on tab 2 gives false. The value is re-notified only when
        /// DfxAnalysisStatus changes, not when the tab changes.
        /// </summary>
        public bool IsDfxAnalysisComplete
        {
            get
            {
                bool isDfxAnalysisCompleted = false;

                if (this.SelectedTabIndex == 2 && this.DfxAnalysisStatus == GeoCompletionStatus_e.Used)
                {
                    isDfxAnalysisCompleted = false;
                }
                else if (this.DfxAnalysisStatus == GeoCompletionStatus_e.Used)
                {
                    isDfxAnalysisCompleted = true;
                }
                else isDfxAnalysisCompleted = false;

                return isDfxAnalysisCompleted;
            }
        }

        /// <summary>
        /// Mirrors IsDfxAnalysisComplete for cost, with tab 3 as the excluded tab. For example,
        /// Used on tab 2 gives true and Used on tab 3 gives false.
        /// </summary>
        public bool IsCostAnalysisComplete
        {
            get
            {
                bool isCostAnalysisCompleted = false;
                if (this.SelectedTabIndex == 3 && this.CostAnalysisStatus == GeoCompletionStatus_e.Used)
                {
                    isCostAnalysisCompleted = false;
                }
                else if (this.CostAnalysisStatus == GeoCompletionStatus_e.Used)
                {
                    isCostAnalysisCompleted = true;
                }
                else isCostAnalysisCompleted = false;

                return isCostAnalysisCompleted;
            }
        }

        /// <summary>
        /// The setter also raises IsDfxAnalysisComplete, because that property is derived from this
        /// status.
        /// </summary>
        public GeoCompletionStatus_e DfxAnalysisStatus
        {
            get { return dfxAnalysisStatus; }
            set
            {
                dfxAnalysisStatus = value;
                NotifyPropertyChanged("DfxAnalysisStatus");
                NotifyPropertyChanged("IsDfxAnalysisComplete");
            }
        }

        /// <summary>
        /// The setter also raises IsCostAnalysisComplete, because that property is derived from
        /// this status.
        /// </summary>
        public GeoCompletionStatus_e CostAnalysisStatus
        {
            get { return costAnalysisStatus; }
            set
            {
                costAnalysisStatus = value;
                NotifyPropertyChanged("CostAnalysisStatus");
                NotifyPropertyChanged("IsCostAnalysisComplete");
            }
        }

        /// <summary>
        /// Set true once server data has arrived through GET_SERVER_ANALYSIS_DATA. It is set false
        /// while loading or when the server is unavailable.
        /// </summary>
        bool isDFXServerWidgetCollectionVisible;
        public bool IsDFXServerWidgetCollectionVisible
        {
            get { return isDFXServerWidgetCollectionVisible; }
            set { isDFXServerWidgetCollectionVisible = value; NotifyPropertyChanged("IsDFXServerWidgetCollectionVisible"); }
        }

        /// <summary>
        /// Shown while the tab-4 branch waits for server data. It is hidden again on arrival of the
        /// data or when the server is unavailable.
        /// </summary>
        bool isDFXServerProgressBarVisible;
        public bool IsDFXServerProgressBarVisible
        {
            get { return isDFXServerProgressBarVisible; }
            set { isDFXServerProgressBarVisible = value; NotifyPropertyChanged("IsDFXServerProgressBarVisible"); }
        }

        /// <summary>
        /// Whichever branch is taken, the result equals IsDFXServerProgressBarVisible. It is not
        /// re-notified when that property changes.
        /// </summary>
        public bool IsDFXServerStatusGetComplete
        {
            get
            {
                bool isServerDashboardAvailable = false;

                if (this.SelectedTabIndex == 4 && (IsDFXServerProgressBarVisible == false))
                {
                    isServerDashboardAvailable = false;
                }
                else if (IsDFXServerProgressBarVisible == true)
                {
                    isServerDashboardAvailable = true;
                }
                else isServerDashboardAvailable = false;

                return isServerDashboardAvailable;
            }
        }

        string dFXServerExecutionStatusMessage;
        public string DFXServerExecutionStatusMessage
        {
            get { return dFXServerExecutionStatusMessage; }
            set
            {
                dFXServerExecutionStatusMessage = value;
                NotifyPropertyChanged("DFXServerExecutionStatusMessage");
            }
        }

        /// <summary>
        /// Tab indices as this class uses them: 0 after profile runs, 1 for input, 2 for DFX
        /// results, 3 for cost, 4 for the server dashboard, and 5 for the branch that shows the
        /// utility-tab messages.
        /// </summary>
        int selectedTabIndex;
        public int SelectedTabIndex
        {
            get { return selectedTabIndex; }
            set
            {
                // Assigning the current value returns at once. No child window is closed, no hint
                // is sent and no notification is raised.
                if (selectedTabIndex == value)
                    return;
              
                selectedTabIndex = value;


                // The field is already updated before the hint goes out, so any handler that reads
                // selectedTabIndex, including this class's DFX_UTILITY_CHANGE_TAB_INDEX branch,
                // sees the new tab.
                WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                
                if (widgetMgr != null && widgetMgr.AppMainWindow != null)
                {
                    // Each lookup closes only the first child window of its type, for auto import,
                    // parting line and region filter in turn.
                    Window modalWindow = widgetMgr.AppMainWindow.ChildWindowsCollection.OfType<AutoImport>().FirstOrDefault();
                    if (modalWindow != null)
                        modalWindow.Close();
                    modalWindow = widgetMgr.AppMainWindow.ChildWindowsCollection.OfType<PartingLine>().FirstOrDefault();
                    if (modalWindow != null)
                        modalWindow.Close();
                    modalWindow = widgetMgr.AppMainWindow.ChildWindowsCollection.OfType<RegionBasedFilter>().FirstOrDefault();
                    if (modalWindow != null)
                        modalWindow.Close();
                    // Broadcasts the tab change with no data. The DFX_UTILITY_CHANGE_TAB_INDEX
                    // branch in OnUpdate handles status-bar text and the tab-4 server load for
                    // this hint.
                    widgetMgr.OnUpdate(new Hint(HintType.DFX_UTILITY_CHANGE_TAB_INDEX), new object[] { });
                }
                NotifyPropertyChanged("SelectedTabIndex");
            }
        }
        /// <summary>
        /// Public field, cleared when an analysis starts or an edit widget opens, and set again on
        /// completion. Assigning it raises nothing, so callers notify AllowedToChangeSettings
        /// themselves.
        /// </summary>
        public bool bCanChangeSettings = true;
        /// <summary>
        /// Requires bCanChangeSettings, a document whose schema can be modified, and no analysis
        /// running for any other document. It is false when this document is missing.
        /// </summary>
        public bool AllowedToChangeSettings
        {
            get
            {
                bool isAnalysisRunningInOtherDocument = GUIApp.GetGuiAppInstance().IsAnalysisRunningForOtherDocuments(DocID);
                GuiFramework.DocumentDataManager doc = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                bool bSchemaMod = doc != null && doc.CanSchemaModify();
                return bCanChangeSettings && bSchemaMod && !isAnalysisRunningInOtherDocument;
            }
        }

        /// <summary>
        /// Backing field. The constructor sets it directly; afterwards the IsDock setter keeps it
        /// in step with OwnerAppWrapper.IsDocked.
        /// </summary>
        private bool isDock;
        public bool IsDock
        {
            get { return isDock; }
            set
            {
                isDock = value;
                // Pushes the new dock state to the host wrapper before the image and tooltip are
                // switched. Docked shows the Pin image with the undock tooltip; undocked shows
                // Unpin with the dock tooltip.
                OwnerAppWrapper.IsDocked = isDock;
                if (isDock)
                {
                    DockImagePath = "pack://application:,,,/GUI;component/Images/Pin.png";
                    DockBtnTooltip = Properties.Resources.TooltipUnDock;
                }
                else
                {
                    DockImagePath = "pack://application:,,,/GUI;component/Images/Unpin.png";
                    DockBtnTooltip = Properties.Resources.TooltipDock;
                }
                NotifyPropertyChanged("IsDock");
            }
        }

        private string dockImagePath;
        public string DockImagePath
        {
            get { return dockImagePath; }
            set
            {
                dockImagePath = value;
                NotifyPropertyChanged("DockImagePath");
            }
        }

        private string dockBtnTooltip;
        public string DockBtnTooltip
        {
            get { return dockBtnTooltip; }
            set
            {
                dockBtnTooltip = value;
                NotifyPropertyChanged("DockBtnTooltip");
            }
        }

        /// <summary>
        /// The value must not be null, because Equals is called on it. The Initializing and
        /// PLM-export messages hide the percentage text; any other message shows it.
        /// </summary>
        string dfxExecutionStatusMessage;
        public string DFXExecutionStatusMessage
        {
            get { return dfxExecutionStatusMessage; }
            set
            {
                if (value.Equals(Properties.Resources.ProgressBarMsgInitializing) ||
                    value.Equals(Properties.Resources.ProgressBarMsgPLMExport))
                    ShowDFXPercentageTextStatus = false;
                else
                    ShowDFXPercentageTextStatus = true;
                dfxExecutionStatusMessage = value;
                NotifyPropertyChanged("DFXExecutionStatusMessage");
            }
        }

        /// <summary>
        /// A value of -1 means no new percentage. The stored value is kept, but the notification
        /// still fires. Other negatives are clamped to 0, for example -5 is stored as 0 and 40 is
        /// stored as 40.
        /// </summary>
        int dfxExecutionStatusPercentage;
        public int DFXExecutionStatusPercentage
        {
            get { return dfxExecutionStatusPercentage; }
            set
            {
                if (value != -1)
                    dfxExecutionStatusPercentage = value > 0 ? value : 0;
                NotifyPropertyChanged("DFXExecutionStatusPercentage");
            }
        }

        /// <summary>
        /// Unlike the DFX setter, -1 returns before the notification. Other negatives clamp to 0,
        /// so -3 becomes 0.
        /// </summary>
        int costExecutionStatusPercentage;
        public int CostExecutionStatusPercentage
        {
            get { return costExecutionStatusPercentage; }
            set
            {
                if (value == -1)
                    return;

                costExecutionStatusPercentage = value > 0 ? value : 0;
                NotifyPropertyChanged("CostExecutionStatusPercentage");
            }
        }

        /// <summary>
        /// Only the Initializing message hides the cost percentage text. The value must not be null
        /// for the same reason as in the DFX setter.
        /// </summary>
        string costExecutionStatusMessage;
        public string COSTExecutionStatusMessage
        {
            get { return costExecutionStatusMessage; }
            set
            {
                if(value.Equals(Properties.Resources.ProgressBarMsgInitializing))
                    ShowCostPercentageTextStatus = false;
                else
                    ShowCostPercentageTextStatus = true;
                costExecutionStatusMessage = value;
                NotifyPropertyChanged("COSTExecutionStatusMessage");
            }
        }

        /// <summary>
        /// Private setter. It is driven by COSTExecutionStatusMessage and by COST_ANALYSIS_START.
        /// </summary>
        bool bShowCostPercentageText = false;
        public bool ShowCostPercentageTextStatus
        {
            get { return bShowCostPercentageText; }
            private set
            {
                bShowCostPercentageText = value;

                NotifyPropertyChanged("ShowCostPercentageTextStatus");
            }
        }

        /// <summary>
        /// Private setter, driven only by DFXExecutionStatusMessage.
        /// </summary>
        bool bShowDFXPercentageTextStatus = false;
        public bool ShowDFXPercentageTextStatus
        {
            get { return bShowDFXPercentageTextStatus; }
            private set
            {
                bShowDFXPercentageTextStatus = value;

                NotifyPropertyChanged("ShowDFXPercentageTextStatus");
            }
        }

        private object profileProcessImage;
        public object ProfileProcessImageSrc
        {
            get { return profileProcessImage; }
            private set
            {
                profileProcessImage = value;
                NotifyPropertyChanged("ProfileProcessImageSrc");
            }
        }

        /// <summary>
        /// Additive manufacturing is pictured by its sub-process; every other process is pictured
        /// by its process image. The result is null when there is no data model or the process has
        /// no image. The RECOLOR_INSTANCE_BAND hints re-raise this property.
        /// </summary>
        public object ProcessGIFSource
        {
            get
            {
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (dataModel != null)
                {
                    if (dataModel.SelectedProcess != null && dataModel.SelectedProcess.Equals(Resources.AdditiveManufacturing))
                        return GetSubProcessImage(dataModel.SelectedSubProcess);
                    else
                        return GetProcessImage(dataModel.SelectedProcess);
                }
                return null;
            }
        }

        public double ProcessGIFHeight
        {
            get { return Constants.MediumWidgetHeight; }
        }
        /// <summary>
        /// Follows the main window's width when the widget manager has a window, and falls back to
        /// this view model's own Width otherwise.
        /// </summary>
        public double ProcessGIFWidth
        {
            get
            {
                WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                if (widgetMgr != null && widgetMgr.AppMainWindow != null)
                {
                    return widgetMgr.AppMainWindow.Width;
                }
                else
                    return this.Width;
            }
        }

        /// <summary>
        /// Returns a constant. No notification is needed.
        /// </summary>
        public double DFMProLogoHeight
        {
            get { return Constants.SmallWidgetHeight; }
        }

        /// <summary>
        /// The constructor sets 170. SetDFMProLogoHeight changes it to half the main window's
        /// width.
        /// </summary>
        private double dFMProLogoWidth;
        public double DFMProLogoWidth 
        { 
            get {return dFMProLogoWidth;} 
            set
            {
                dFMProLogoWidth = value;
                NotifyPropertyChanged("DFMProLogoWidth");
            }
        }

        /// <summary>
        /// The tab, import/export and dock enable flags start true in the constructor.
        /// EnableDisableBtnPLMExport switches the import/export and dock flags.
        /// </summary>
        private bool isTabEnabled;
        public bool IsTabEnabled
        {
            get { return isTabEnabled; }
            set
            {
                isTabEnabled = value;
                NotifyPropertyChanged("IsTabEnabled");
            }
        }

        private bool isImportExportBtnEnabled;
        public bool IsImportExportBtnEnabled
        {
            get { return isImportExportBtnEnabled; }
            set
            {
                isImportExportBtnEnabled = value;
                NotifyPropertyChanged("IsImportExportBtnEnabled");
            }
        }

        private bool isDockBtnEnabled;
        public bool IsDockBtnEnabled
        {
            get { return isDockBtnEnabled; }
            set
            {
                isDockBtnEnabled = value;
                NotifyPropertyChanged("IsDockBtnEnabled");
            }
        }

        /// <summary>
        /// Set false whenever LOG_STATUS_BAR_MESSAGE appends a new message. The constructor sets it
        /// true. Changing it raises no notification.
        /// </summary>
        public bool IsManuallyScrolled
        {
            get;
            set;
        }

        /// <summary>
        /// Replaced wholesale rather than edited in place, so the binding sees a new collection on
        /// each log. The private setter raises the notification.
        /// </summary>
        private ObservableCollection<StatusBarMessage> listMessages;
        public ObservableCollection<StatusBarMessage> StatusBarMessages
        {
            get { return listMessages; }
            private set
            {
                listMessages = value;
                NotifyPropertyChanged("StatusBarMessages");
            }
        }

        /// <summary>
        /// Plain notifying brush property. Nothing in this class sets it.
        /// </summary>
        private SolidColorBrush separatorColor;
        public SolidColorBrush SeparatorColor
        {
            get { return separatorColor; }
            set 
            { 
                separatorColor = value;
                NotifyPropertyChanged("SeparatorColor");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Supplies the base class with this application's singleton.
        /// </summary>
        protected override GuiFramework.BaseGuiApp GetAppInstance()
        {
            return GUIApp.GetGuiAppInstance();
        }

        /// <summary>
        /// Central hint dispatcher for this document. hintData[0] is an optional direct payload.
        /// Many hints put an object[] in hintData[1], whose element 0 is usually the
        /// InputParameters. Exactly one branch runs per hint, chosen by hint type. Branches that
        /// return early also skip the enable-property notifications at the end.
        /// </summary>
        public override void OnUpdate(IHint hint, params object[] hintData)
        {
            // Raised for every hint, whatever its type.
            NotifyPropertyChanged("DockImagePath");
            // Error codes are split into two groups. Model-state errors reset as a part
            // modification; invalid-geometry or material errors reset as an invalid model. In both
            // groups, the message box appears only for CADType_ProEngineer.
            if (hint.GetHint() == HintType.DFX_ANALYSIS_ERROR)
            {
                if (hintData[0] != null)
                {
                    DFXError_e analysisError = (DFXError_e)hintData[0];
                    // Either error invalidates current results. Export is turned off, both
                    // statuses go back to NotStarted and the tab returns to 1.
                    if (analysisError == DFXError_e.ANOTHER_COMMAND_ACTIVE || analysisError == DFXError_e.DFX_MODEL_MODIFIED)
                    {
                        canExport = false;
                        NotifyPropertyChanged("CanExport");
                        OnPartModify();
                        // Only under this CAD type does the user get a dialog. Only a model
                        // modification adds a warning to the status bar as well.
                        if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CADType_ProEngineer)
                        {
                            ErrorHandler.ShowMessageBox(DocID, (int)analysisError);
                            if (analysisError == DFXError_e.DFX_MODEL_MODIFIED)
                                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.ModelModified,
                                                                                StatusBarMessageID.Warning);
                        }
                        
                    }
                    else
                    {
                        // Every listed body or material error gets the same reset through
                        // OnInvalidCadModel. Any other error code changes nothing here apart from
                        // the trailing notifications.
                        switch(analysisError)
                        {
                            case DFXError_e.DFX_NO_IM_BODY_FOR_IM_PART:
                            case DFXError_e.DFX_NO_MATERIAL_MAPPED_FOR_PROCESS:
                            case DFXError_e.DFX_NO_VALID_IM_BODY_MATERIAL:
                            case DFXError_e.DFX_MULTI_SOLID_BODY_FOR_PART:
                            case DFXError_e.DFX_NO_SM_BODY_FOR_PART:
                            case DFXError_e.DFX_NO_SOLID_BODY_FOR_PART:
                                {
                                    canExport = false;
                                    NotifyPropertyChanged("CanExport");
                                    OnInvalidCadModel();
                                    if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CADType_ProEngineer)
                                    {
                                        ErrorHandler.ShowMessageBox(DocID, (int)analysisError);
                                        ErrorHandler.ShowStatusBarMessage(DocID, (int)analysisError, StatusBarMessageID.Error);
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            else if (hint.GetHint() == HintType.DFX_FILE_IMPORT && hintData.Count() >= 2)
            {
                Object[] hintData2 = hintData[1] as Object[];
                if (hintData2.Count() < 1) 
                    return;

                WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                if (widgetMgr != null)
                {
                    InputParameters inputParams = hintData2[0] as InputParameters;
                    AddWidgetOnProcessType(inputParams);
                }
            }
            else if (hint.GetHint() == HintType.DFX_ANALYSIS_INIT && hintData.Count() >= 2)
            {
                Object[] hintData2 = hintData[1] as Object[];
                if (hintData2.Count() < 1 || hintData2[0] == null)
                    return;

                // The call only supplies its argument; what ClearStatusBarMessages does is defined
                // by its own body further down.
                ClearStatusBarMessages(true);

                WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                // Single-threaded runs skip every widget and tab change below.
                if (widgetMgr != null && GUIApp.GetGuiAppInstance().IsMultiThreadExecutionSupported)
                {
                    bool addProgressBarWidgets = false;
                    InputParameters inputParams = hintData2[0] as InputParameters;
                    if (inputParams == null)
                        return;
                    ResetAnalysisFlags(inputParams.Process);
                    // For casting processes the mold classification checkbox decides whether a
                    // progress bar is shown first. For other processes addProgressBarWidgets stays
                    // false.
                    if (DataHelper.IsCastingProcessSelected(inputParams.Process))
                        addProgressBarWidgets = inputParams.IsMoldClassificationCheck;

                    // Example: a casting run with mold classification checked and no combined
                    // process stays on tab 1 with the "classifying mold faces" progress bar. A
                    // combined process always takes the else path.
                    if (addProgressBarWidgets && !GUIApp.GetGuiAppInstance().IsCombinedProcessSelected(inputParams.Process, inputParams.SecondaryProcess))
                    {
                        SelectedTabIndex = 1;
                        if (widgetMgr != null)
                            widgetMgr.AddProgressBarWidget("Progress", WidgetWorkflow.Default, WidgetCategory.DfxAnalysisProgressBar, WidgetType.None, Resources.MsgClassifyingMoldFaces);
                    }
                    else
                    {
                        // With a combined process the tab is left unchanged. Otherwise the tab
                        // moves to 2 and the flags are reset again.
                        if (!GUIApp.GetGuiAppInstance().IsCombinedProcessSelected(inputParams.Process, inputParams.SecondaryProcess))
                        {
                            SelectedTabIndex = 2;
                            ResetAnalysisFlags(inputParams.Process);
                        }
                    }
                }
            }
            else if (hint.GetHint() == HintType.DFX_ANALYZE_IMPORT)
            {
                if (hintData.Count() < 2)
                    return;

                bool addProgressBarWidgets = false;

                Object[] hintData2 = hintData[1] as Object[];
                // With fewer than two entries in hintData[1], a null first entry or
                // single-threaded execution, the method returns and the trailing notifications are
                // skipped.
                if (hintData2.Count() < 2 || hintData2[0] == null || !GUIApp.GetGuiAppInstance().IsMultiThreadExecutionSupported)
                    return;

                WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);

                if (widgetMgr != null && GUIApp.GetGuiAppInstance().IsMultiThreadExecutionSupported)
                {
                    InputParameters inputParams = hintData2[0] as InputParameters; ;
                    // When the imported inputs ask for edit machine setup, the run stays on tab 1
                    // with a "fetching setup data" progress bar.
                    addProgressBarWidgets = inputParams.IsEditMachineSetupCheck;
                    if (addProgressBarWidgets)
                    {
                        SelectedTabIndex = 1;
                        if (widgetMgr != null)
                            widgetMgr.AddProgressBarWidget("Progress", WidgetWorkflow.Default, WidgetCategory.DfxAnalysisProgressBar, WidgetType.None, Resources.MsgFetchingSetupData);
                    }
                    else
                    {
                        // Only a combined process that also has mold classification checked stays
                        // where it is. Every other case moves to tab 2 and resets the flags.
                        if (!GUIApp.GetGuiAppInstance().IsCombinedProcessSelected(inputParams.Process, inputParams.SecondaryProcess) || !inputParams.IsMoldClassificationCheck)
                        {
                            SelectedTabIndex = 2;
                            ResetAnalysisFlags(inputParams.Process);
                        }
                    }
                }
            }
            else if (hint.GetHint() == HintType.EDIT_MOLD_CLASSIFICATION_START)
            {
                bCanChangeSettings = canExport = canGenerateReport = false;
                canExport = IsIntermediateExportSupported();
                NotifyPropertyChanged("CanExport");
                NotifyPropertyChanged("CanGenerateReport");
            }
            else if (hint.GetHint() == HintType.DFX_ANALYSIS_COMPLETE)
            {
                if (hintData.Count() < 2)
                    return;

                Object[] hintData2 = hintData[1] as Object[];
                if (hintData2.Count() < 1 || hintData2[0] == null || !GUIApp.GetGuiAppInstance().IsMultiThreadExecutionSupported)
                    return;

                InputParameters inputParams = hintData2[0] as InputParameters;
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                // A server run for assembly, tubing or cabling under CADType_ProEngineer, when not
                // all rules are manual checks, only posts a "Sending Analysis Request" progress
                // bar. Both statuses are set to NotStarted and the tab is not changed.
                if (((inputParams.Process == Resources.Assembly) || (inputParams.Process == Resources.Tubing) || (inputParams.Process == Resources.Cabling)) && (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CADType_ProEngineer && !(dataModel.IsOnlyManualCheckRulePresentFlag)) && (inputParams.RunAnalysisType == RunAnalysisType.DFXSERVER))
                {
                    CostAnalysisStatus = GeoCompletionStatus_e.NotStarted;
                    DfxAnalysisStatus = GeoCompletionStatus_e.NotStarted;
                    WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                    if (widgetMgr != null)
                    {
                        widgetMgr.AddProgressBarWidget("Progress", WidgetWorkflow.Default, WidgetCategory.DfxAnalysisProgressBar, WidgetType.None, "Sending Analysis Request");
                    }
                }
                else
                {
                    // Any other completed DFX input moves to the results tab and starts the run
                    // state through ResetAnalysisFlags.
                    SelectedTabIndex = 2;
                    ResetAnalysisFlags(inputParams.Process);
                }
            }
            else if (hint.GetHint() == HintType.DFX_ENTITY_SELECTION)
            {
                Object[] hintData2 = hintData[1] as Object[];
                if (hintData2.Count() < 1)
                    return;
                AddEntitySelectionWidget(hintData2[0] as InputParameters);
            }
            else if (hint.GetHint() == HintType.DFX_ANALYSIS_ENTITY_SELECTION)
            {
                Object[] hintData2 = hintData[1] as Object[];
                if (hintData2.Count() < 1)
                    return;
                AddAnalysisEntitySelectionWidget(hintData2[0] as InputParameters);
            }
            else if (hint.GetHint() == HintType.DFX_CASTING_MOLD_CLASSIFY)
            {
                if (hintData != null && hintData[0] != null)
                {
                    // Unboxing the import flag and the mold types requires exactly those types at
                    // those positions, or the cast throws.
                    List<EntitiesofMoldType> entitiesofMoldType = hintData[0] as List<EntitiesofMoldType>;
                    Object[] hintData2 = hintData[1] as Object[];
                    bool bIsDataImported = (bool)hintData2[1];
                    ThermoformingMoldTypes _inThermoMoldType = (ThermoformingMoldTypes)hintData2[2];
                    InjectionMoldTypes _inInectionMoldType = (InjectionMoldTypes)hintData2[3];
                    InitalizeMoldData(entitiesofMoldType, bIsDataImported, _inThermoMoldType, _inInectionMoldType);
                }
            }
            else if (hint.GetHint() == HintType.DFX_ANALYSIS_ERROR_INFO)
            {
                ClearStatusBarMessages(true);
                SelectedTabIndex = 2;
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (dataModel != null && dataModel.SelectedProcess != null)
                    ResetAnalysisFlags(dataModel.SelectedProcess);
            }
            else if (hint.GetHint() == HintType.DFX_MACHINE_SETUP_DATA_CLASSIFY)
            {
                if (hintData != null && hintData[0] != null)
                {
                    List<MachineSetup> setupList = hintData[0] as List<MachineSetup>;
                    Object[] hintData2 = hintData[1] as Object[];
                    bool bIsDataImported = (bool)hintData2[1];
                    InitalizeMachineSetupData(setupList, bIsDataImported);
                }
            }
            else if (hint.GetHint() == HintType.DFX_MACHINE_SETUP_ERROR_INFO)
            {
                ViewHelper.RemoveProgressBarWidget(DocID, WidgetWorkflow.Default);
                SelectedTabIndex = 2;
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (dataModel != null && dataModel.SelectedProcess != null)
                    ResetAnalysisFlags(dataModel.SelectedProcess);
            }
            else if (hint.GetHint() == HintType.RESET_ANALYSIS_FLAGS)
            {
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                if (dataModel != null && dataModel.SelectedProcess != null)
                {
                    // Casting-family processes with mold wall classification checked stay on tab 1
                    // behind a "classifying mold faces" progress bar, and ResetAnalysisFlags is
                    // not called here. Any other process clears messages, moves to tab 2 and
                    // resets the flags.
                    if ((dataModel.SelectedProcess == Resources.Casting 
                        || dataModel.SelectedProcess == Resources.DieCasting 
                        || dataModel.SelectedProcess == Resources.SandCasting) && dataModel.IsMoldWallClassificationChecked)
                    {
                        SelectedTabIndex = 1;
                        if (widgetMgr != null)
                            widgetMgr.AddProgressBarWidget("Progress", WidgetWorkflow.Default, WidgetCategory.DfxAnalysisProgressBar, WidgetType.None, Resources.MsgClassifyingMoldFaces);
                    }
                    else
                    {
                        ClearStatusBarMessages(true);
                        SelectedTabIndex = 2;
                        ResetAnalysisFlags(dataModel.SelectedProcess);
                    }
                }
            }
            else if (hint.GetHint() == HintType.RECOLOR_INSTANCE_BAND)
            {
                NotifyPropertyChanged("ProcessGIFSource");
                if (GUIApp.GetGuiAppInstance().CanCostModuleExecute())
                    AdjustWindowHeight();
            }
            else if (hint.GetHint() == HintType.RECOLOR_INSTANCE_BAND_INITIAL)
            {
                NotifyPropertyChanged("ProcessGIFSource");
            }
            else if (hint.GetHint() == HintType.ADJUST_DFM_PRO_LOGO_HEIGHT_WIDTH)
            {
                NotifyPropertyChanged("DFMProLogoWidth");
                AdjustWindowHeight();
            }
            else if (hint.GetHint() == HintType.DFX_COST_PANEL)
            {
                WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                if (widgetMgr != null)
                {
                    widgetMgr.AddProgressBarWidget("Progress", WidgetWorkflow.CostAnalysis, WidgetCategory.DfxAnalysisProgressBar, WidgetType.None, Resources.MsgFetchingPotentialSavings);
                }
            }
            else if (hint.GetHint() == HintType.GET_WIDGET_GLOBAL_ID_POINT)
            {
                Object[] hintData2 = hintData[1] as Object[];
                if (hintData2.Count() < 1)
                    return;
                // Index 0 of the object[] in hintData[1] must be a boxed bool. False adds a cost
                // warning widget under the potential-savings title.
                bool status = (bool)hintData2[0];
                ViewHelper.RemoveProgressBarWidget(DocID, WidgetWorkflow.CostAnalysis);


                if (!status)
                    ViewHelper.AddCostWarningWidget(DocID, Resources.TitlePotentialCostSaving);
                // The flags are enabled whether status was true or false, once the cost progress
                // bar is gone.
                canExport = true;
                canGenerateReport = true;
                bCanChangeSettings = true;
                NotifyPropertyChanged("CanExport");
                NotifyPropertyChanged("CanGenerateReport");
                NotifyPropertyChanged("AllowedToChangeSettings");
                NotifyPropertyChanged("CanImport");
            }
            else if (hint.GetHint() == HintType.INSTANCE_COST_ANALYSIS)
            {
                CostAnalysisStatus = GeoCompletionStatus_e.Used;
                Object[] hintData2 = hintData[1] as Object[];
                bool costExecutionStatus = true;
                bool costDetailsReportStatus = true;
                DFXExecutionStatus_e cost_import_Status = DFXExecutionStatus_e.COST_EXECUTION_COMPLETED;
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                // Expected layout of the object[] in hintData[1]: [0] cost execution succeeded,
                // [1] details report status, [2] process name, [3] import status. With fewer than
                // four entries the defaults apply: success and COST_EXECUTION_COMPLETED.
                if ((hintData2 != null) && (hintData2.Count() >= 4))
                {
                    costExecutionStatus = (bool)hintData2[0];
                    costDetailsReportStatus = (bool)hintData2[1];
                    cost_import_Status = (DFXExecutionStatus_e)hintData2[3];
                    if(dataModel !=null)
                        dataModel.m_eCostImportStatus = cost_import_Status;

                }

                // The process name needs only three entries. Without it an empty string is passed
                // to MarkAnalysisCompletion.
                string olderProcess = "";
                if ((hintData2 != null) && (hintData2.Count() >= 3))
                    olderProcess = (string)hintData2[2];

                // During a profile run the cost results are never shown, even when execution
                // succeeded; a warning widget appears instead.
                bool isProfileRunInProgress = dataModel != null && dataModel.IsProfileRunInProgress;

                // Results need all of these: execution success, no profile run, successful cost
                // module initialisation and a COMPLETED import status. Failing any one of them
                // adds a warning widget instead.
                if (costExecutionStatus)
                {
                    
                    if (!isProfileRunInProgress && (GUIApp.GetGuiAppInstance().GetCostModuleInitialiseStatus() == CostModuleInitialiseStatus.COST_INITIALISE_SUCCESS) 
                        && cost_import_Status == DFXExecutionStatus_e.COST_EXECUTION_COMPLETED)
                        ShowCostAnalysisResults(olderProcess);
                    else
                        ViewHelper.AddCostWarningWidget(DocID, Resources.titleWarning);
                    
                }
                else
                {
                    ViewHelper.AddCostWarningWidget(DocID, Resources.titleWarning);
                }

                // Runs in every case, so cost completion always gets a chance to close the overall
                // run.
                MarkAnalysisCompletion(olderProcess);
               
            }
            else if (hint.GetHint() == HintType.INSTANCE_RECOLOR_CHANGE)
            {
                GUIApp app = GUIApp.GetGuiAppInstance();
                GuiDataModel dataModel = app.GetDataModel(DocID) as GuiDataModel;
                WidgetManager widgetMgr = app.GetWidgetManager(DocID);
                if (dataModel != null && widgetMgr != null)
                {
                    List<Rule> mainRulesCollection = dataModel.RulesCollection;
                    // Each instance is sent on its own, so N instances produce 2N widget-manager
                    // hints. For example, 3 rules with 2 instances each give 12 hints.
                    for (int rulesCount = 0; rulesCount < mainRulesCollection.Count; rulesCount++)
                    {
                        List<Instance> InstancesCollection = mainRulesCollection[rulesCount].Instances;
                        for (int instanceCount = 0; instanceCount < InstancesCollection.Count; instanceCount++)
                        {
                            // One-element lists are built for each call. The false flag
                            // accompanies the recolor hint, and 0 accompanies the selection hint.
                            List<string> listInstanceID = new List<string>();
                            List<int> listRuleID = new List<int>();
                            listInstanceID.Add(InstancesCollection[instanceCount].InstanceID);
                            listRuleID.Add(InstancesCollection[instanceCount].RuleID);
                            widgetMgr.OnUpdate(new Hint(HintType.DFX_INSTANCE_RECOLOR),
                                 new Object[] { listInstanceID, listRuleID, false });

                            // The selection-changed hint follows the recolor hint for the same
                            // instance.
                            List<Instance> listInstance = new List<Instance>();
                            listInstance.Add(InstancesCollection[instanceCount]);
                            widgetMgr.OnUpdate(new Hint(HintType.DFX_INSTANCE_SELECTION_CHANGED),
                                 new Object[] { listInstance, 0 });
                        }
                    }
                }
            }
            else if (hint.GetHint() == HintType.DFX_IMPORT_PROGRESS)
            {
                // Unlike the other branches, this one raises CanImport immediately as well as at
                // the end.
                canImport = true;
                NotifyPropertyChanged("CanImport");
                Object[] hintData2 = hintData[1] as Object[];
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                // While an import is in progress the results are not shown yet. The process string
                // is stored for IMPORT_DFMA_ANALYSIS, which shows them once the imported inputs
                // are in place.
                if (dataModel != null && dataModel.IsImportInProgress)
                {
                    if (!importHint.ContainsKey(DocID)) // Just to avoid duplicate entry in importHint 
                        importHint.Add(DocID, hintData2[0] as String);
                    else
                        importHint[DocID] = hintData2[0] as String;
                }
                else
                {
                    // Outside an import the DFX run counts as done, and the results widgets are
                    // added for the process in the object[] in hintData[1].
                    DfxAnalysisStatus = GeoCompletionStatus_e.Used;
                    if (hintData2 != null)
                    {
                        if (hintData2.Count() >= 1)
                            ShowDfmAnalysisResults(hintData2[0] as string);
                    }

                    // A profile run with a runnable cost module shows a cost warning, because cost
                    // is skipped during profile runs.
                    if (dataModel != null && dataModel.IsProfileRunInProgress && GUIApp.GetGuiAppInstance().CanCostModuleExecute())
                        ViewHelper.AddCostWarningWidget(DocID, Resources.titleWarning);

                    WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                    if (widgetMgr != null)
                    {
                        // The first instance widget is detached and re-attached: floating is set,
                        // it is removed, then docked to the main window and added back with the
                        // MarkAnalysisCompleted reason so that its position is computed for a
                        // finished analysis.
                        IEnumerable<InstanceWidget> lstInstanceWidget = widgetMgr.GetWidgets(DocID, WidgetWorkflow.DfxAnalysis).OfType<InstanceWidget>();
                        if (lstInstanceWidget.Count() > 0)
                        {
                            lstInstanceWidget.ElementAt(0).IsFloating = true;
                            RemoveWidget(lstInstanceWidget.ElementAt(0), WidgetCollectionUpdateReason.IWCUR_None);
                            lstInstanceWidget.ElementAt(0).IsFloating = false;
                            lstInstanceWidget.ElementAt(0).ParentWindow = widgetMgr.AppMainWindow;
                            AddWidget(lstInstanceWidget.ElementAt(0), WidgetCollectionUpdateReason.IWCUR_MarkAnalysisCompleted);
                        }
                    }

                    // Closes the run if cost is finished too. Otherwise the cost completion hint
                    // does it later.
                    MarkAnalysisCompletion(hintData2[0] as string);
                }
            }
            else if (hint.GetHint() == HintType.DFX_SERVER_ANALYSIS_COMPLETE)
            {
                Object[] hintData2 = hintData[1] as Object[];
                string notificationMessage = hintData2[1] as string;
                ViewHelper.RemoveProgressBarWidget(DocID, WidgetWorkflow.Default);
                ViewHelper.RemoveComponentSelectionWidget(DocID);
                ViewHelper.ExpandInputWidget<InputWidget>(DocID);
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                // Goes to tab 0 when the profile workflow is enabled and to tab 1 otherwise.
                SelectedTabIndex = dataModel.IsProfileWorkflowEnabled() ? 0 : 1;
                bCanChangeSettings = true;
                // The notification window is shown with the duration argument 5.
                ViewHelper.ShowNotificationWindow(DocID, notificationMessage, 5);

                if (dataModel != null)
                {
                    dataModel.IsFirstAnalysisRun = false;
                }
            }
            else if (hint.GetHint() == HintType.ENABLE_INPUT_WINDOW)
            {
                ViewHelper.RemoveMoldClassificationWidget(DocID);
                WidgetManager widgetMngr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                if (widgetMngr != null)
                {
                    EditMachiningSetup editMachiningSetup = widgetMngr.GetWidgets(DocID, WidgetWorkflow.Default).OfType<EditMachiningSetup>().FirstOrDefault();
                    InputAnalysisEntitySelection widgetEntSelection = widgetMngr.GetWidgets(DocID, WidgetWorkflow.Default).OfType<InputAnalysisEntitySelection>().FirstOrDefault();
                    
                    if (editMachiningSetup != null)
                        ViewHelper.ExpandInputWidget<EditMachiningSetup>(DocID);
                    else if (widgetEntSelection != null)
                        ViewHelper.ExpandInputWidget<InputAnalysisEntitySelection>(DocID);
                    else
                        ViewHelper.ExpandInputWidget<InputSelection>(DocID);
                }
            }
            else if (hint.GetHint() == HintType.ENABLE_INPUT_ANALYSIS_ENTITY_COLLAPSE_WIDGETS)
            {
                ViewHelper.RemoveMoldClassificationWidget(DocID);
                ViewHelper.RemoveMachineSetupWidget(DocID);
                ViewHelper.ExpandInputWidget<InputAnalysisEntitySelection>(DocID);
            }
            else if (hint.GetHint() == HintType.RESET_ANALYSIS_STATUS)
            {
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (dataModel != null)
                    ResetAnalysisFlags(dataModel.SelectedProcess);
            }
            else if (hint.GetHint() == HintType.DFX_CAD_NOT_SAVED)
            {
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (dataModel != null && dataModel.m_bImportedWithErrors)
                    SelectedTabIndex = IsProfileInputAvailable ? 0 : 2;
            }
            else if (hint.GetHint() == HintType.IMPORT_DFMA_ANALYSIS)
            {
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (dataModel != null && dataModel.IsImportInProgress)
                {
                    // A non-empty stored process means results arrived before the inputs, so the
                    // user is told the input data is being fetched.
                    if (importHint.ContainsKey(DocID) && !string.IsNullOrEmpty(importHint[DocID]))
                        GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.MsgGetInputData, StatusBarMessageID.Info);
                    SelectedTabIndex = 1;
                    ImportDFMAnalysis(hintData);
                    // The stored string is checked again after ImportDFMAnalysis, which may change
                    // tabs and widgets but does not touch importHint.
                    if (importHint.ContainsKey(DocID) && !string.IsNullOrEmpty(importHint[DocID]))
                    {
                        GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.MsgShowingDFXResults, StatusBarMessageID.Info);
                        DfxAnalysisStatus = GeoCompletionStatus_e.Used;
                        ShowDfmAnalysisResults(importHint[DocID]);
                        if (dataModel != null && dataModel.IsProfileRunInProgress && GUIApp.GetGuiAppInstance().CanCostModuleExecute())
                            ViewHelper.AddCostWarningWidget(DocID, Resources.titleWarning);

                        WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                        if (widgetMgr != null)
                        {
                            IEnumerable<InstanceWidget> lstInstanceWidget = widgetMgr.GetWidgets(DocID, WidgetWorkflow.DfxAnalysis).OfType<InstanceWidget>();
                            if (lstInstanceWidget.Count() > 0)
                            {
                                lstInstanceWidget.ElementAt(0).IsFloating = true;
                                RemoveWidget(lstInstanceWidget.ElementAt(0), WidgetCollectionUpdateReason.IWCUR_None);
                                lstInstanceWidget.ElementAt(0).IsFloating = false;
                                lstInstanceWidget.ElementAt(0).ParentWindow = widgetMgr.AppMainWindow;
                                AddWidget(lstInstanceWidget.ElementAt(0), WidgetCollectionUpdateReason.IWCUR_MarkAnalysisCompleted);
                            }
                        }

                        // Closes the run with the stored process, then empties the entry so a
                        // repeated hint won't show the results again.
                        MarkAnalysisCompletion(importHint[DocID]);
                        importHint[DocID] = string.Empty;
                        InputParameters inputParams = null;
                        // The InputParameters are looked up again from the object[] in hintData[1]
                        // only to refresh the widget background. Without them the background is
                        // left as it is.
                        if (hintData != null && hintData.Count() > 1)
                        {
                            object[] hintData2 = hintData[1] as object[];
                            if (hintData2 != null && hintData2.Count() > 0)
                                inputParams = hintData2[0] as InputParameters;
                        }
                        if (inputParams != null)
                            UtilityHelper.UpdateWidgetBackground(DocID, inputParams);

                    }
                }
                else
                    ImportDFMAnalysis(hintData);
            }
            else if (hint.GetHint() == HintType.DFX_RESET_RUN_STATUS)
            {
                DocumentDataManager docMgr = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                if (docMgr == null) return;
                // Moving the stage back to Loaded makes CanImport treat the document as idle
                // again.
                docMgr.CurrentWorkflowStage = WorkflowStage.Loaded;

                // Both statuses go back to NotStarted and both workflows lose their progress bars.
                CostAnalysisStatus = DfxAnalysisStatus = GeoCompletionStatus_e.NotStarted;
                ViewHelper.RemoveProgressBarWidget(DocID, WidgetWorkflow.Default);
                ViewHelper.RemoveProgressBarWidget(DocID, WidgetWorkflow.CostAnalysis);
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                
                if (dataModel != null)
                {
                    // The tab is chosen from the profile flag before that flag is cleared: 0 after
                    // a profile run, 1 otherwise.
                    SelectedTabIndex = dataModel.IsProfileRunInProgress ? 0 : 1;
                    dataModel.IsResultObtainedFrmProfileRun = dataModel.IsProfileRunInProgress = false;
                }
            }
            else if (hint.GetHint() == HintType.ENTITY_SELECTION_SELECT_ALL)
            {
                bool bClearMsgHistory = false;
                if (hintData.Count() >= 2)
                {
                    Object[] hintData2 = hintData[1] as object[];
                    if (hintData2.Count() > 0)
                        bClearMsgHistory = (bool)hintData2[0];
                }
                ClearStatusBarMessages(bClearMsgHistory);
            }
            else if (hint.GetHint() == HintType.LOG_STATUS_BAR_MESSAGE)
            {
                Object[] hintData2 = null;
                if(hintData[1] != null)
                    hintData2 = hintData[1] as object[];
                if (hintData2 != null && hintData2.Count() >= 1)
                {
                    StatusBarMessage message = hintData2[0] as StatusBarMessage;
                    if (message != null)
                    {
                        // Below the cap: the first message is always added; later ones are added
                        // only if their text differs from the last entry. The collection is
                        // rebuilt even when a repeat was skipped.
                        if (listStatusMsgs.Count < MAX_STATUS_MSG_CNT)
                        {
                            if (listStatusMsgs.Count > 0)
                            {
                                // Only consecutive repeats are dropped. The same text can appear
                                // again after a different message.
                                if (listStatusMsgs[listStatusMsgs.Count - 1].MessageText != message.MessageText)
                                {
                                    listStatusMsgs.Add(message);
                                    IsManuallyScrolled = false;
                                }
                            }
                            else
                            {
                                listStatusMsgs.Add(message);
                                IsManuallyScrolled = false;
                            }
                            // Messages with empty text are filtered out and Distinct is applied
                            // before binding. Adding any message clears IsManuallyScrolled.
                            StatusBarMessages = new ObservableCollection<StatusBarMessage>(listStatusMsgs.Where(msg => !string.IsNullOrEmpty(msg.MessageText)).Distinct());
                        }
                        else if (listStatusMsgs.Count >= MAX_STATUS_MSG_CNT)
                        {
                            
                            // At the cap: when the new text differs from the last one, the oldest
                            // entry is dropped and the new one appended. For example, 10 entries
                            // ending in "A" plus "B" still give 10 entries, now ending in "B".
                            if (listStatusMsgs.Count() > 1)
                            {
                                if (listStatusMsgs[listStatusMsgs.Count - 1].MessageText != message.MessageText)
                                {
                                    listStatusMsgs.RemoveAt(0);
                                    listStatusMsgs.Add(message);
                                    IsManuallyScrolled = false;
                                }
                                        
                                StatusBarMessages = new ObservableCollection<StatusBarMessage>(listStatusMsgs.Where(msg => !string.IsNullOrEmpty(msg.MessageText)).Distinct());
                            }
                        }
                    }
                }
            }
            else if (hint.GetHint() == HintType.DFX_UTILITY_CHANGE_TAB_INDEX)
            {
                // Status text is cleared unless a DFX run is in progress.
                if (dfxAnalysisStatus != GeoCompletionStatus_e.Running)
                {
                    ClearStatusBarMessages(false);
                }
                // Tab 5 shows one of two info messages depending on whether DFX results exist
                // (status Used) or not. No message is shown while a run is going.
                if (selectedTabIndex == 5 && dfxAnalysisStatus == GeoCompletionStatus_e.Used && dfxAnalysisStatus != GeoCompletionStatus_e.Running)
                {
                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.MsgUtitlityTabWithResult, StatusBarMessageID.Info);
                }
                if (selectedTabIndex == 5 && dfxAnalysisStatus != GeoCompletionStatus_e.Used && dfxAnalysisStatus != GeoCompletionStatus_e.Running)
                {
                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.MsgUtitlityTabWithOutResult, StatusBarMessageID.Info);
                }
                // Switching to tab 2 or 3 during a running DFX analysis passes true to
                // ClearStatusBarMessages.
                if ((selectedTabIndex == 2 || selectedTabIndex == 3) && dfxAnalysisStatus == GeoCompletionStatus_e.Running)
                {
                   ClearStatusBarMessages(true);
                }
                // The server dashboard loads on the first visit to tab 4. The progress bar is
                // shown while it loads.
                if (selectedTabIndex == 4)
                {
                    if (bIsServerDashboardLoaded == false) {
                        IsDFXServerProgressBarVisible = true;
                        IsDFXServerWidgetCollectionVisible = false;

                        GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                        // If the licence check is still running, bIsServerDashboardLoaded stays
                        // false, so a later visit to tab 4 tries again.
                        if (dataModel != null && dataModel.IsLicenseCheckInProgress == false)
                        {
                            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                            if (widgetMgr != null && widgetMgr.AppMainWindow != null)
                            {
                                // When the server is reachable, the progress message is updated
                                // and the data is requested. The GET_SERVER_ANALYSIS_DATA branch
                                // then swaps the progress bar for the widgets.
                                if (DFXServerHelper.CheckServerAvailabel(this.DocID) == true)
                                {
                                    bIsServerDashboardLoaded = true;

                                    // updating here as we show progress bar only when server is available
                                    DFXServerExecutionStatusMessage = Properties.Resources.MsgProgressBarTextServer;

                                    widgetMgr.OnUpdate(new Hint(HintType.GET_SERVER_ANALYSIS_DATA));
                                }
                                else
                                {
                                    // When the server is unreachable the dashboard is still marked
                                    // loaded, so it is not retried on later visits, and both the
                                    // progress bar and the widget list stay hidden.
                                    bIsServerDashboardLoaded = true;
                                    IsDFXServerProgressBarVisible = false;
                                    IsDFXServerWidgetCollectionVisible = false;
                                }
                            }
                        }
                    }
                }
            }
            else if (hint.GetHint() == HintType.GET_SERVER_ANALYSIS_DATA)
            {
                if (hintData != null)
                {
                    if (hintData[0] != null)
                    {
                        IsDFXServerProgressBarVisible = false;
                        IsDFXServerWidgetCollectionVisible = true;
                    }
                }
            }
            else if (hint.GetHint() == HintType.MULTITHREAD_UPDATE_COMPLETE)
            {
                ViewHelper.RemoveProgressBarWidget(DocID, WidgetWorkflow.Default);
                bCanChangeSettings = true;
                SelectedTabIndex = 1;
            }
            else if (hint.GetHint() == HintType.MMDATA_PROGRESS)
            {
                Object[] hintData2 = null;
                if (hintData[1] != null)
                    hintData2 = hintData[1] as object[];
                if (hintData2 != null && hintData2.Count() > 1)
                {
                    DFXExecutionStatusMessage = hintData2[0] as string;
                    // Convert.ToInt32 accepts boxed numbers or numeric strings. The DFX percentage
                    // setter ignores -1.
                    DFXExecutionStatusPercentage = Convert.ToInt32(hintData2[1]);
                }
            }
            else if (hint.GetHint() == HintType.COST_ANALYSIS_INIT)
            {
                Object[] hintData2 = null;
                if (hintData[1] != null)
                    hintData2 = hintData[1] as object[];
                if (hintData2 != null && hintData2.Count() >= 1)
                {
                    string progressMessage = hintData2[0] as String;
                    // Only in single-threaded mode, with DFX done and cost running, does progress
                    // switch the view to the cost tab.
                    if (!GUIApp.GetGuiAppInstance().IsMultiThreadExecutionSupported &&
                        dfxAnalysisStatus == GeoCompletionStatus_e.Used &&
                        costAnalysisStatus == GeoCompletionStatus_e.Running)
                    {
                        SelectedTabIndex = 3;
                    }
                    COSTExecutionStatusMessage = progressMessage;
                    CostExecutionStatusPercentage = Convert.ToInt32(hintData2[1]);
                }
            }
            else if (hint.GetHint() == HintType.COST_ANALYSIS_START)
            {
                COSTExecutionStatusMessage = Properties.Resources.MsgCostAnalysisInProgress;
                ShowCostPercentageTextStatus = false;
            }
            else if (hint.GetHint() == HintType.SHOW_POTENTIAL_SAVINGS)
            {
                AddPotentialSavingsWidgets();
            }
            else if (hint.GetHint() == HintType.DOCUMENT_WS_CHANGED)
            {
                canExport = canGenerateReport = false;
                Object[] hintData2 = null;
                if (hintData[1] != null)
                    hintData2 = hintData[1] as object[];
                // When the payload is missing, the stage defaults to Loaded, which changes nothing
                // beyond the export and report reset.
                WorkflowStage currWS = WorkflowStage.Loaded;
                if (hintData2 != null && hintData2.Count() >= 1)
                {
                    if (hintData2[0] != null)
                        currWS = (WorkflowStage)hintData2[0];
                }
                // InputExamined allows import and settings again. A pending profile run returns
                // the view to tab 0 and is then marked finished.
                if (currWS == WorkflowStage.InputExamined)
                {
                    canImport = true;
                    bCanChangeSettings = true;
                    GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                    if ((dataModel != null) && (dataModel.IsProfileRunInProgress))
                    {
                        SelectedTabIndex = 0;
                        dataModel.IsProfileRunInProgress = false;
                    }
                }
                // EditProcessEntity allows export only for intermediate-export processes and
                // blocks import.
                if (currWS == WorkflowStage.EditProcessEntity)
                {
                    canExport = IsIntermediateExportSupported();
                    canImport = false;
                }
                NotifyPropertyChanged("CanExport");
                NotifyPropertyChanged("CanImport");
                NotifyPropertyChanged("CanGenerateReport");
                NotifyPropertyChanged("AllowedToChangeSettings");
            }
            else if (hint.GetHint() == HintType.AUTO_IMPORT_EXECUTE)
            {
                if (hintData != null && hintData.Count() > 0 && hintData[0] != null)
                {
                    List<string> filteredFiles = hintData[0] as List<string>;
                    if (filteredFiles != null && viewModelImportExport != null)
                        viewModelImportExport.AutoImportExceution(filteredFiles);
                }
            }
            else if (hint.GetHint() == HintType.DFMA_REPORT_IN_PROGRESS && hintData.GetLength(0) >= 1)
            {
                canGenerateReport = false;
                NotifyPropertyChanged("CanGenerateReport");
            }
            else if (hint.GetHint() == HintType.DFMA_GENERATE_REPORT_COMPLETED)
            {
                canGenerateReport = true;
                NotifyPropertyChanged("CanGenerateReport");
                DocumentDataManager docDataManager = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                if (docDataManager != null)
                {
                    docDataManager.IsDfmReportGenerationInProgress = false;
                    docDataManager.IsCostReportGenerationInProgress = false;
                }
                // Resets the cursor that report generation may have left set.
                Mouse.SetCursor(null);


            }
            else if (hint.GetHint() == HintType.CREATE_REPORT_OPTIONS_WINDOW)
            {
                DocumentDataManager docDataManager = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                if (hintData != null && hintData.Count() > 0 && hintData[0] != null && docDataManager != null)
                {
                    docDataManager.IsPLMPart = viewModelImportExport.m_bIsPLMPart = (bool)hintData[0];
                    
                }
            }
            else if (hint.GetHint() == HintType.AUTO_EXPORT_REPORT)
            {
                if (hintData != null && hintData.Count() > 1 && hintData[1] != null)
                {
                    Object[] hintData_2 = hintData[1] as object[];
                    bool bIsPLMAutoExportReport = (bool)hintData_2[1];
                    if (bIsPLMAutoExportReport)
                    {
                        ImportForPLM(hintData);
                        SelectedTabIndex = 2;
                    }
                }
            }
            else if (hint.GetHint() == HintType.LICENSE_CHECK_COMPLETE)
            {
                m_bIsCostLicenseChecked = true;
                WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                // This early return also skips the trailing notifications, so import buttons
                // update only at the next hint.
                if (widgetMgr == null) return;
                Window mainWnd = widgetMgr.AppMainWindow;
                if (mainWnd != null)
                {
                    if (widgetMgr != null && mainWnd.Dispatcher != null)
                    {
                        // Dispatcher.Invoke runs the block synchronously on the main window's UI
                        // thread, because widgets and report options must be changed there.
                        mainWnd.Dispatcher.Invoke(
                                new Action(
                                    () =>
                                    {
                                        widgetMgr.OnUpdate(new Hint(HintType.REQUEST_COST_CONFIGURATION_DATA));
                                        bool canCostModuleExecute = GUIApp.GetGuiAppInstance().CanCostModuleExecute();
                                        if (viewModelReportOptions != null)
                                            viewModelReportOptions.CanCostModuleExecute = canCostModuleExecute;
                                        if (!canCostModuleExecute)
                                        {
                                            // When cost can't run, a CostWarnings widget is added
                                            // if none exists and is initialised with the module's
                                            // status.
                                            BaseWidgetControlVM costWidgetVM = null;
                                            var currCostWarningsWidget = widgetMgr.GetWidgets(DocID,WidgetWorkflow.CostAnalysis).OfType<CostWarnings>();
                                            // costWidgetVM is filled only when a new widget is
                                            // added, so an existing warning widget is not
                                            // re-initialised.
                                            if (currCostWarningsWidget == null || ((currCostWarningsWidget != null) && (currCostWarningsWidget.Count() <= 0)))
                                            {
                                                widgetMgr.AddWidget(Resources.titleWarning, WidgetWorkflow.CostAnalysis, WidgetCategory.CostWarnings, WidgetType.CostWarnings, out costWidgetVM);
                                            }
                                            CostWarningsVM currCostWarningsVM = costWidgetVM as CostWarningsVM;
                                            if (currCostWarningsVM != null) 
                                                currCostWarningsVM.InitializeCostWarning(GUIApp.GetGuiAppInstance().GetCostModuleInitialiseStatus());
                                        }
                                    }));
                    }
                }
            }
            else if (hint.GetHint() == HintType.REPORT_LICENSE_CHECK_COMPLETE)
            {
                if (hintData[0] != null)
                {
                    DFXError_e eDFXError = (DFXError_e)(int)hintData[0];
                    // No error, or only the advanced-report or 3D-PDF licence error, still opens
                    // the report window with the affected options turned off. Any other code shows
                    // a licence error message box.
                    if (eDFXError == GUI.HelperClasses.DFXError_e.DFX_NO_ERROR
                        || eDFXError == GUI.HelperClasses.DFXError_e.DFX_ADV_REPORT_LICENSE_ERROR
                        || eDFXError == GUI.HelperClasses.DFXError_e.DFM_3DPDF_REPORT_LICENSE_ERROR)
                    {
                        PopulateReportWindow(eDFXError);
                    }
                    else
                    {
                        // The message box is owned by the main window when there is one, and
                        // ownerless otherwise.
                        WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                        Window mainWnd = (widgetMgr != null) ? widgetMgr.AppMainWindow : null;
                        GUI.View.GuiMessageBox.Show(mainWnd,
                            Properties.Resources.IDS_LICENSE_UNKNOWN_ERROR,
                            Resources.MainWindowTitle, MessageBoxButton.OK);

                    }

                }
            }
            else if (hint.GetHint() == HintType.GENERATE_REPORTS)
            {
                bool isDfmReportRequired = Convert.ToBoolean(hintData[0]);
                if (dfmReportWindow != null && isDfmReportRequired)
                {
                    viewModelReportOptions.GenerateReports();
                    dfmReportWindow.DialogResult = true;
                    dfmReportWindow.Close();
                }
            }
            else if(hint.GetHint() == HintType.REENABLE_INPUT_WIDGET_ACTIONS)
            {
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (dataModel != null)
                    dataModel.IsFirstAnalysisRun = true;
            }
            else if (hint.GetHint() == HintType.MOVE_TO_ANALYSIS_TAB)
            {
                SelectedTabIndex = 2;
            }
            else if (hint.GetHint() == HintType.DELETE_PROCESS_WIDGET)
            {
               
            }
            // Every branch that does not return early ends here, so the bound controls re-read the
            // computed enable properties. Reading CanAutoImport also refreshes its tooltip.
            NotifyPropertyChanged("CanExport");
            NotifyPropertyChanged("CanGenerateReport");
            NotifyPropertyChanged("AllowedToChangeSettings");
            NotifyPropertyChanged("CanImport");
            NotifyPropertyChanged("CanAutoImport");

        }
        /// <summary>
        /// When the cost module can run and no profile run is active, cost counts as done only with
        /// status Used. In every other case, including a missing data model, cost counts as done,
        /// so a DFX-only run can close without it.
        /// </summary>
        private bool IsCostAnalysisCompleted()
        {
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (GUIApp.GetGuiAppInstance().CanCostModuleExecute() && (dataModel != null && !dataModel.IsProfileRunInProgress))
            {
                if (CostAnalysisStatus == GeoCompletionStatus_e.Used)
                    return true;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Closes a run only when DFX is Used, cost counts as complete and the stage is not already
        /// ResultObtained. Whichever of the DFX and cost completions arrives last does the cleanup;
        /// a later call finds ResultObtained and does nothing.
        /// </summary>
        void MarkAnalysisCompletion(string inputProcess)
        {
            DocumentDataManager docMgr = GUIApp.GetGuiAppInstance().GetDocument(DocID);
            // Prevents a second call from removing progress bars or moving tabs again after the
            // run has closed.
            bool analysisCompleted = (docMgr != null) && (docMgr.CurrentWorkflowStage == WorkflowStage.ResultObtained);
            if (DfxAnalysisStatus == GeoCompletionStatus_e.Used && IsCostAnalysisCompleted() && !analysisCompleted)
            {
                ViewHelper.RemoveProgressBarWidget(DocID, WidgetWorkflow.Default);
                ViewHelper.RemoveProgressBarWidget(DocID, WidgetWorkflow.CostAnalysis);
                
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                // Single-threaded runs always show tab 2. Multi-threaded runs move from tab 0 or 1
                // to 2. On any other tab the view stays put, unless an import is in progress, in
                // which case it moves to tab 1.
                if (!GUIApp.GetGuiAppInstance().IsMultiThreadExecutionSupported)
                    SelectedTabIndex = 2;
                else if(SelectedTabIndex <= 1)
                    SelectedTabIndex = 2;
                else if(dataModel.IsImportInProgress)
                    SelectedTabIndex = 1;
                GUIApp.GetGuiAppInstance().CloseModelProgressBar(DocID);
                // Setting ResultObtained here is what makes any later call to this method a no-op.
                if (docMgr != null) docMgr.CurrentWorkflowStage = WorkflowStage.ResultObtained;
                if (dataModel != null)
                {
                    dataModel.IsFirstAnalysisRun = false;
                    // The profile-run flag is moved into IsResultObtainedFrmProfileRun before
                    // being cleared, so later code can tell the results came from a profile run.
                    dataModel.IsResultObtainedFrmProfileRun = dataModel.IsProfileRunInProgress;
                    dataModel.IsProfileRunInProgress = false;
                }
                // Export, report and settings are enabled here when no potential-savings step
                // follows: the process lacks potential savings, cost can't run, or the document is
                // a drawing. Otherwise GET_WIDGET_GLOBAL_ID_POINT enables them.
                if (!(DataHelper.IsPotentialCostSavingSupportedProcess(inputProcess, DocID) && GUIApp.GetGuiAppInstance().CanCostModuleExecute())
                    || docMgr.IsDrawingFile())
                {
                    canExport = canGenerateReport = bCanChangeSettings = true;
                    NotifyPropertyChanged("CanExport");
                    NotifyPropertyChanged("CanGenerateReport");
                    NotifyPropertyChanged("AllowedToChangeSettings");
                    NotifyPropertyChanged("CanImport");
                }
            }
        }

        /// <summary>
        /// Marks the data model as importing before delegating, so ImportDFMAnalysis and the
        /// methods it calls take their import paths. Nothing happens without a data model.
        /// </summary>
        void ImportForPLM(object[] hintData)
        {
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (dataModel == null)
                return;
            dataModel.IsImportInProgress = true;
            ImportDFMAnalysis(hintData);
        }

        /// <summary>
        /// Rebuilds the input side from imported InputParameters, which come from index 0 of the
        /// object[] in hintData[1]. The steps are: process widgets, entity selection, replaying the
        /// imported inputs into each selection widget, machining setup and mold widgets, then the
        /// final enable flags and the tab.
        /// </summary>
        void ImportDFMAnalysis(object[] hintData)
        {
            InputParameters inputParams = null;
            if (hintData != null && hintData.Count() > 1)
            {
                Object[] hintData2 = hintData[1] as object[];
                if (hintData2 != null && hintData2.Count() > 0)
                    inputParams = hintData2[0] as InputParameters;
            }

            // Without imported parameters, both statuses are cleared, the model progress bar is
            // closed and the plain input widget is shown on tab 1.
            if (inputParams == null)
            {
                DfxAnalysisStatus = CostAnalysisStatus = GeoCompletionStatus_e.NotStarted;
                GUIApp.GetGuiAppInstance().CloseModelProgressBar(DocID);
                ViewHelper.ExpandInputWidget<InputWidget>(DocID);
                SelectedTabIndex = 1;
            }
            else
            {
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (dataModel != null)
                {
                    // The parameters are kept on the data model for intermediate export and
                    // import.
                    dataModel.InputParamsForIntermediateExportImport = inputParams;
                    if (inputParams.IsIntermediateExportImport)
                    {
                        // An intermediate import is treated as a profile run when the profile
                        // workflow is on, so cost checks elsewhere skip cost for it.
                        dataModel.IsProfileRunInProgress = dataModel.IsProfileWorkflowEnabled();
                        dataModel.IsResultObtainedFrmProfileRun  = false;
                    }
                    else
                    {
                        dataModel.IsProfileRunInProgress = false;
                        dataModel.IsResultObtainedFrmProfileRun = false;
                    }
                    if (inputParams != null && GUIApp.GetGuiAppInstance().IsCombinedProcessSelected(inputParams.Process, inputParams.SecondaryProcess))
                        dataModel.IsCombinedProcessRuleAvailable = true;
                }
                // The tab is remembered before moving to tab 1, so a final import can return to
                // it. Tab 0 or 1 becomes 2.
                int prevSelectedTabIndex = selectedTabIndex;
                SelectedTabIndex = 1;

                m_bIsIntermediateImport = inputParams.IsIntermediateExportImport;

                DocumentDataManager docDataManager = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                // Creates the process-specific widgets. During an import AddWidgetOnProcessType
                // returns before resetting the run flags.
                AddWidgetOnProcessType(inputParams);
                // Entity-selection widgets are added only for processes that support them, and
                // only when a document exists.
                if (inputParams != null && DataHelper.DoesProcessSupportEntitySelection(inputParams.Process, DocID) && docDataManager != null)
                {
                    AddEntitySelectionWidget(inputParams);
                    ViewHelper.ExpandInputWidget<InputSelection>(DocID);
                }

                WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                if (widgetMgr == null)
                    return;
                // The imported inputs are replayed into the first InputSelection widget. If its
                // DataContext is not an InputSelectionVM the whole method returns here, skipping
                // every later step.
                IEnumerable<InputSelection> widgetSelection = widgetMgr.GetWidgets(DocID, WidgetWorkflow.Default).OfType<InputSelection>();
                if (widgetSelection.Count() != 0)
                {
                    InputSelection widgetSel = widgetSelection.ElementAt(0);
                    if (widgetSel != null)
                    {
                        InputSelectionVM curInputSelectionVMContext = widgetSel.DataContext as InputSelectionVM;
                        if (curInputSelectionVMContext == null)
                            return;
                        curInputSelectionVMContext.ShowImportedInputs(ref inputParams);
                    }
                }

                // AddAnalysisEntitySelectionWidget adds a widget only when none exists. The
                // existing or new widget then receives the imported inputs.
                AddAnalysisEntitySelectionWidget(inputParams);
                IEnumerable<InputAnalysisEntitySelection> widgetAnalysisSelection = widgetMgr.GetWidgets(DocID, WidgetWorkflow.Default).OfType<InputAnalysisEntitySelection>();
                if (widgetAnalysisSelection.Count() != 0)
                {
                    InputAnalysisEntitySelection widgetAnalysisSel = widgetAnalysisSelection.ElementAt(0);
                    if (widgetAnalysisSel != null)
                    {
                        InputAnalysisEntitySelectionVM curInputAnalysisEntitySelectionVMContext = widgetAnalysisSel.DataContext as InputAnalysisEntitySelectionVM;
                        if (curInputAnalysisEntitySelectionVMContext == null)
                            return;
                        if (inputParams != null)
                            curInputAnalysisEntitySelectionVMContext.ShowImportedInputs(ref inputParams);
                    }
                }
                // The assembly component widget takes its parameters from hintData[0], not from
                // the object[] in hintData[1] used above.
                IEnumerable<AssemblyComponentSelection> widgetComponentAnalysisSelection = widgetMgr.GetWidgets(DocID, WidgetWorkflow.Default).OfType<AssemblyComponentSelection>();
                if (widgetComponentAnalysisSelection.Count() != 0)
                {
                    AssemblyComponentSelection widgetComponentAnalysisSel = widgetComponentAnalysisSelection.ElementAt(0);
                    if (widgetComponentAnalysisSel != null)
                    {
                        AssemblyComponentSelectionVM curInputAssemblyComponentSelectionVMContext = widgetComponentAnalysisSel.DataContext as AssemblyComponentSelectionVM;
                        if (curInputAssemblyComponentSelectionVMContext == null)
                            return;
                        // If hintData[0] is not InputParameters, lInputParams is null when it is
                        // passed by ref.
                        InputParameters lInputParams = hintData[0] as InputParameters;
                        if (curInputAssemblyComponentSelectionVMContext != null)
                            curInputAssemblyComponentSelectionVMContext.ShowImportedInputs(ref lInputParams);
                    }
                }

                // Machining setup applies only to prismatic milling or a combined process.
                if (inputParams.Process == Resources.PrismaticMill || GUIApp.GetGuiAppInstance().IsCombinedProcessSelected(inputParams.Process, inputParams.SecondaryProcess))
                {
                    // The setup widget is added and filled only when the file asked for edit setup
                    // and the display setting is on.
                    if (inputParams.IsEditMachineSetupCheck && dataModel.IsDisplayMachiningSetupOn())
                    {
                        AddEditMachiningSetupWidget();
                        widgetMgr.OnUpdate(new Hint(HintType.DFX_MACHINE_SETUP_DATA_CLASSIFY), null, true);
                    }
                    else
                    {
                        ViewHelper.RemoveMachineSetupWidget(DocID);

                        // A mismatch between the file and the current setting removes the setup
                        // widget and warns. A file with edit setup but the setting off also
                        // expands the input widget.
                        if (!dataModel.IsDisplayMachiningSetupOn() && inputParams.IsEditMachineSetupCheck)
                        {
                            ViewHelper.ExpandInputWidget<InputWidget>(DocID);
                            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.MsgImportEditSetupFileWithSettingOFF, StatusBarMessageID.Warning);
                        }
                        else if (dataModel.IsDisplayMachiningSetupOn() && !inputParams.IsEditMachineSetupCheck)
                        {
                            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.MsgImportEditSetupFileWithSettingON, StatusBarMessageID.Warning);
                        }
                    }
                }


                // Mold classification is restored only for processes that support mold editing.
                // The data is requested through DFX_CASTING_MOLD_CLASSIFY with the imported mold
                // types.
                if (inputParams.IsMoldClassificationCheck && DataHelper.DoesProcessSupportEditMold(inputParams.Process, DocID))
                {
                    ViewHelper.CollapseInputWidget<InputSelection>(DocID);
                    AddEditMoldWidget();
                    widgetMgr.OnUpdate(new Hint(HintType.DFX_CASTING_MOLD_CLASSIFY), null, true, inputParams.ThermoMoldType, inputParams.InjectionMoldType);
                }

                // A final (non-intermediate) import behaves like finished results: a default rule
                // is selected, reports and settings are enabled and the stage becomes
                // ResultImported.
                if (!inputParams.IsIntermediateExportImport)
                {
                    ShowDefaultSelectionInDfxTab();
                    canGenerateReport = true;
                    bCanChangeSettings = true;

                    DocumentDataManager documentDataMgr = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                    if(documentDataMgr != null)
                        documentDataMgr.CurrentWorkflowStage = WorkflowStage.ResultImported;
                }
                else
                {
                    // Intermediate imports can't produce reports.
                    canGenerateReport = false;
                }
                NotifyPropertyChanged("CanGenerateReport");
                // Export is on after any import, except an intermediate import that had errors.
                canExport = true;
                if (dataModel != null)
                    dataModel.IsFirstAnalysisRun = false;
                if (inputParams.IsIntermediateExportImport && dataModel != null && dataModel.m_bImportedWithErrors)
                    canExport = false;
                NotifyPropertyChanged("CanExport");
                // Only final imports leave tab 1. Intermediate imports stay on the input tab.
                if (!inputParams.IsIntermediateExportImport)
                    SelectedTabIndex = (prevSelectedTabIndex <= 1) ? 2 : prevSelectedTabIndex;

                // Posts an empty warning message to the status bar.
                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, string.Empty, StatusBarMessageID.Warning);

                // Expand Collapse Widgets on Asm comp selection for the widget already created
                ExpandCollapseWidgetsOnImport();
            }
        }

        /// <summary>
        /// Vertical position for the top input widgets: the window's bottom edge minus the status
        /// bar, the input widgets' container size and 58. Example with Top 100, Height 800, status
        /// bar 20 and container 300: 900 - 320 - 58 = 522.
        /// </summary>
        public double GetInputTopWidgetsPosition(BaseSingleThreadedProgressBar inProgressBar)
        {
            double totalInputWidgetHeight = Constants.StatusBarHeight + GetContainerSize(InputWidgetsCollection);
            double mainWindowEndPt = Top + Height;
            totalInputWidgetHeight = mainWindowEndPt - totalInputWidgetHeight - 58;
            return totalInputWidgetHeight;
        }

        /// <summary>
        /// Inserts the widget into the list for its workflow and replaces that list sorted by
        /// descending PositionIndex, which notifies the view. Null widgets and unknown workflows
        /// are ignored.
        /// </summary>
        public override void AddWidget(IWidget inWidget, WidgetCollectionUpdateReason updateReason)
        {
            if (inWidget == null)
                return;

            int posIndex = -1;

            // OrderByDescending is a stable sort, so the Insert position from
            // GetWidgetPositionIndex decides the order among widgets with equal PositionIndex. An
            // index of -1 puts the widget first.
            switch (inWidget.WidgetWorkflow)
            {
                case WidgetWorkflow.Default:
                    posIndex = GetWidgetPositionIndex(inWidget, InputWidgetsCollection, updateReason);
                    if (posIndex == -1)
                        posIndex = 0;

                    // Insert fails if GetWidgetPositionIndex returns an index beyond the list
                    // count.
                    InputWidgetsCollection.Insert(posIndex, inWidget);
                    InputWidgetsCollection = new List<IWidget>(InputWidgetsCollection.OrderByDescending(widget => widget.PositionIndex));
                    break;

                case WidgetWorkflow.DfxAnalysis:
                    posIndex = GetWidgetPositionIndex(inWidget, DfxWidgetsCollection, updateReason);
                    if (posIndex == -1)
                        posIndex = 0;

                    DfxWidgetsCollection.Insert(posIndex, inWidget);
                    DfxWidgetsCollection = new List<IWidget>(DfxWidgetsCollection.OrderByDescending(widget => widget.PositionIndex));
                    break;

                case WidgetWorkflow.CostAnalysis:
                    posIndex = GetWidgetPositionIndex(inWidget, CostWidgetsCollection, updateReason);
                    if (posIndex == -1)
                        posIndex = 0;

                    CostWidgetsCollection.Insert(posIndex, inWidget);
                    CostWidgetsCollection = new List<IWidget>(CostWidgetsCollection.OrderByDescending(widget => widget.PositionIndex));
                    break;

                case WidgetWorkflow.Profile:
                    posIndex = GetWidgetPositionIndex(inWidget, ProfileWidgetsCollection, updateReason);
                    if (posIndex == -1)
                        posIndex = 0;

                    ProfileWidgetsCollection.Insert(posIndex, inWidget);
                    ProfileWidgetsCollection = new List<IWidget>(ProfileWidgetsCollection.OrderByDescending(widget => widget.PositionIndex));
                    break;

                case WidgetWorkflow.DFMServer:
                    posIndex = GetWidgetPositionIndex(inWidget, DFXServerWidgetsCollection, updateReason);
                    if (posIndex == -1)
                        posIndex = 0;

                    DFXServerWidgetsCollection.Insert(posIndex, inWidget);
                    DFXServerWidgetsCollection = new List<IWidget>(DFXServerWidgetsCollection.OrderByDescending(widget => widget.PositionIndex));
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Builds a new list without the widget and assigns it through the property, which notifies
        /// the view. The comparison on the interface type is by reference, so every reference to
        /// that same instance is removed.
        /// </summary>
        public override void RemoveWidget(IWidget inWidget, WidgetCollectionUpdateReason updateReason)
        {
            if (inWidget == null)
                return;

            switch (inWidget.WidgetWorkflow)
            {
                case WidgetWorkflow.Default:
                    InputWidgetsCollection = new List<IWidget>(InputWidgetsCollection.Where(wid => wid != inWidget));
                    break;

                case WidgetWorkflow.DfxAnalysis:
                    DfxWidgetsCollection = new List<IWidget>(DfxWidgetsCollection.Where(wid => wid != inWidget));
                    break;

                case WidgetWorkflow.CostAnalysis:
                    CostWidgetsCollection = new List<IWidget>(CostWidgetsCollection.Where(wid => wid != inWidget));
                    break;

                case WidgetWorkflow.Profile:
                    ProfileWidgetsCollection = new List<IWidget>(ProfileWidgetsCollection.Where(wid => wid != inWidget));
                    break;

                case WidgetWorkflow.DFMServer:
                    DFXServerWidgetsCollection = new List<IWidget>(DFXServerWidgetsCollection.Where(wid => wid != inWidget));
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// The report offers cost options only for processes the cost module supports, or for
        /// assemblies. Nothing changes without a data model or a document.
        /// </summary>
        void SetCostReportOption()
        {
            DocumentDataManager docMgr = GUIApp.GetGuiAppInstance().GetDocument(DocID);
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (dataModel == null || docMgr == null)
                return;
            viewModelReportOptions.CanCostModuleExecute = DataHelper.IsCostModuleSupportedProcess(dataModel.SelectedProcess, DocID) || dataModel.SelectedProcess == global::GUI.Properties.Resources.Assembly;
        }

        /// <summary>
        /// Opens the modal report-options dialog. It posts a status message, updates the settings,
        /// sets the cost option, creates and themes the window, applies the PLM, drawing and
        /// licence flags, then shows the dialog.
        /// </summary>
        public void PopulateReportWindow(GUI.HelperClasses.DFXError_e eDFXError)
        {
            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.MsgCreatingDFMReport,
                                                            StatusBarMessageID.Info);

            // Settings are updated before the window reads saved values.
            GUIApp.GetGuiAppInstance().UpdateSettings(DocID);

            SetCostReportOption();
            // Kept in dfmReportWindow so that the GENERATE_REPORTS hint can close it.
            dfmReportWindow = new DFMReportOptionsWindow(DocID, viewModelReportOptions);
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetManager != null)
                ViewUtilities.ApplyThemeToChildWindow(dfmReportWindow, widgetManager.AppMainWindow);
            if (dfmReportWindow != null)
            {
                DocumentDataManager docMgr = GUIApp.GetGuiAppInstance().GetDocument(DocID);

                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                // Without a data model or a document the window is created but never shown.
                if (dataModel == null || docMgr == null) return;

                viewModelReportOptions.IsPLMPart = docMgr.IsPLMPart;
                // PLM report generation counts as on only for PLM parts with the PLM report flag
                // set.
                bool isPLMReportGenerationOn = (viewModelReportOptions.IsPLMPart && dataModel.GetPLMReportFlag());
                viewModelReportOptions.IsDrawingFile = docMgr.IsDrawingFile();
                viewModelReportOptions.IsPLMReportGenerationOff = !isPLMReportGenerationOn;

                if (CADTypes.CADType_AutoCAD == GUIApp.GetGuiAppInstance().CurrentCadType)
                {
                    // In D2D config file we don't have report generation, So setting true as we don't have license dependency
                    viewModelReportOptions.IsEDrawingLicenseAvailable = true;
                }
                else
                {
                    viewModelReportOptions.IsEDrawingLicenseAvailable = !(eDFXError == DFXError_e.DFX_ADV_REPORT_LICENSE_ERROR);
                }
                viewModelReportOptions.Is3DPDFLicenseAvailable = !(eDFXError == DFXError_e.DFM_3DPDF_REPORT_LICENSE_ERROR);

                // Saved values are loaded before the licence checks below, so a saved choice can't
                // re-enable an option whose licence is missing.
                dfmReportWindow.UpdateFromSavedValues();

                if (!viewModelReportOptions.IsEDrawingLicenseAvailable)
                {
                    viewModelReportOptions.IsEDrwChecked = false;
                }
                if (!viewModelReportOptions.Is3DPDFLicenseAvailable)
                {
                    viewModelReportOptions.Is3DPDFChecked = false;
                }

                // ShowDialog blocks until the window closes, either through the user or through
                // the GENERATE_REPORTS hint, which sets DialogResult.
                dfmReportWindow.ShowDialog();
            }
        }

        private void ClearStatusBarMessages(bool bClearMsgHistory = false)
        {
        }

        /// <summary>
        /// To set the workflow stage in the Document Manager
        /// </summary>
        /// <param name="inWorkflowStage">Workflow stage</param>
        private void SetDocumentWorkflowStage(WorkflowStage inWorkflowStage)
        {
            DocumentDataManager docMgr = GUIApp.GetGuiAppInstance().GetDocument(DocID);
            if (docMgr != null)
                docMgr.CurrentWorkflowStage = inWorkflowStage;
        }

        /// <summary>
        /// Marks the start of a multi-threaded run. Workflow cleanup is set incomplete, export,
        /// report and settings are turned off, the profile-result flag is cleared and the statuses
        /// are set to Running. Single-threaded mode returns at once.
        /// </summary>
        void ResetAnalysisFlags(string inputProcess)
        {
            if (!GUIApp.GetGuiAppInstance().IsMultiThreadExecutionSupported) return;
            GUIApp.GetGuiAppInstance().IsWorkflowCleanupComplete = false;
            // All three flags go off together. The notifications at the end of this method update
            // the bound buttons.
            canGenerateReport = canExport = bCanChangeSettings = false;
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (dataModel != null)
                dataModel.IsResultObtainedFrmProfileRun = false;
            SetAnalysisProgressFlags(inputProcess);
            NotifyPropertyChanged("CanExport");
            NotifyPropertyChanged("CanGenerateReport");
            NotifyPropertyChanged("AllowedToChangeSettings");
            NotifyPropertyChanged("CanImport");
        }
        /// <summary>
        /// Puts DFX into Running with the Initializing message and the default percentage. Cost is
        /// started only when the process is cost-supported or an assembly, the cost module can run,
        /// and no profile run is active.
        /// </summary>
        internal void SetAnalysisProgressFlags(string inputProcess)
        {
            DFXExecutionStatusMessage = Properties.Resources.ProgressBarMsgInitializing;
            DFXExecutionStatusPercentage = GUI.HelperClasses.GuiConstants.PORGRESS_PERCENTAGE_DEFAULT_VAL;
            DfxAnalysisStatus = GeoCompletionStatus_e.Running;
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (dataModel != null)
            {
                // For an empty process name the cost status is left untouched.
                if (!string.IsNullOrEmpty(inputProcess) &&
                    (DataHelper.IsCostModuleSupportedProcess(inputProcess, DocID) || inputProcess == Resources.Assembly)
                    && GUIApp.GetGuiAppInstance().CanCostModuleExecute() && !dataModel.IsProfileRunInProgress)
                {
                    COSTExecutionStatusMessage = Properties.Resources.ProgressBarMsgInitializing;
                    // Assigned to the field, so no cost-percentage notification is raised.
                    costExecutionStatusPercentage = GUI.HelperClasses.GuiConstants.PORGRESS_PERCENTAGE_DEFAULT_VAL;
                    CostAnalysisStatus = GeoCompletionStatus_e.Running;

                    if (!costExecutionStatusMessage.Equals(Properties.Resources.ProgressBarMsgInitializing))
                        ShowCostPercentageTextStatus = true;
                }
            }
        }

        /// <summary>
        /// Decides whether the stock input is needed. It is true in either of two cases: a
        /// prismatic-milling part on CADType_Creo with the preferred stock size rule, or a
        /// cast-stock prismatic mill whose cost can run and is not tied to a profile run.
        /// </summary>
        private bool IsStockInputWidgetRequired(InputParameters inputParams)
        {
            bool isStockWidgetRequired = false;
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (dataModel == null) return false;

            DocumentDataManager docDataMgr = GUIApp.GetGuiAppInstance().GetDocument(DocID);
            //Check if the process part has Custom Milling rule and is PTC Creo
            bool prismaticMillingSelected = (inputParams.Process == Resources.PrismaticMill ||
                                            inputParams.SecondaryProcess == Resources.PrismaticMill) &&
                                            ((dataModel.IsPreferredStockSizeRuleAvailable &&
                                             GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CADType_Creo) &&
                                             (DfmDocType_e.Part == docDataMgr.DocType));

            // Stock from cost data is offered only when neither a profile run nor profile results
            // are active.
            bool bIsProfileResultUnused = !dataModel.IsProfileRunInProgress && !dataModel.IsResultObtainedFrmProfileRun;

            // Example: primary process PrismaticMill with Cast stock, a runnable cost module, no
            // profile run and a cost-supported process gives true, whatever the CAD type.
            bool bIsBulkStockAvailable = ((inputParams.Process == Resources.PrismaticMill && inputParams.StockType == StockType.Cast) &&
                                           GUIApp.GetGuiAppInstance().CanCostModuleExecute()) &&
                                         bIsProfileResultUnused &&
                                         DataHelper.IsCostModuleSupportedProcess(inputParams.Process, DocID);

            isStockWidgetRequired = bIsBulkStockAvailable || prismaticMillingSelected;
            return isStockWidgetRequired;
        }

        /// <summary>
        /// Sets up the input stage for a chosen or imported process along one of three paths:
        /// pre-selected assembly components, entity selection, or a generic multi-threaded path.
        /// Each path resets the statuses and picks the tab.
        /// </summary>
        private void AddWidgetOnProcessType(InputParameters inputParams)
        {
            DocumentDataManager docDataManager = GUIApp.GetGuiAppInstance().GetDocument(DocID);
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            // check if entity selection is required while selecting process type

            bool isEntitySelectionRequired = DataHelper.DoesProcessSupportEntitySelection(inputParams.Process, DocID);
            GuiFramework.RefDefinitions.GeoCompletionStatus_e dfxAnlaysisStatus;
            // Pre-selected assembly analysis applies outside CADType_Creo, when not all rules are
            // manual checks and at least one component is enabled. The user then picks components
            // on tab 1 with the stage at InputExamined.
            if ((inputParams.Process == Resources.Assembly) && (inputParams.AsmAnalysisType == Resources.WINPUT_AsmAnalysisTypePreSelected) &&
                (GUIApp.GetGuiAppInstance().CurrentCadType != CADTypes.CADType_Creo) && !(dataModel.IsOnlyManualCheckRulePresentFlag) && !ViewHelper.AllAssemblyComponentsDisabled(dataModel.AssemblyCoponents))
            {
                CostAnalysisStatus = dfxAnlaysisStatus = GeoCompletionStatus_e.NotStarted;
                DfxAnalysisStatus = dfxAnlaysisStatus;

                SelectedTabIndex = 1;

                if (docDataManager != null)
                    docDataManager.CurrentWorkflowStage = WorkflowStage.InputExamined;
                if (dataModel != null)
                {
                    if(!dataModel.IsImportInProgress)
                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(docDataManager.DocID,
                                                             Properties.Resources.MsgSelectComponents, StatusBarMessageID.Info);
                }
                AddComponentSelectionWidget(inputParams);
            }
            else if (inputParams != null & isEntitySelectionRequired && GUIApp.GetGuiAppInstance().IsMultiThreadExecutionSupported)
            {
                // Entity-selection processes in multi-threaded mode wait for default entities.
                // Outside an import, a progress bar is shown on tab 1; during an import only the
                // statuses are reset.
                CostAnalysisStatus = dfxAnlaysisStatus = GeoCompletionStatus_e.NotStarted;
                DfxAnalysisStatus = dfxAnlaysisStatus;
                if (!dataModel.IsImportInProgress)
                {
                    SelectedTabIndex = 1;
                    WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                    if (widgetMgr != null)
                    {
                        widgetMgr.AddProgressBarWidget("Progress", WidgetWorkflow.Default,
                            WidgetCategory.DfxAnalysisProgressBar, WidgetType.None, Resources.MsgFetchingDefaultEntities);
                    }
                }

            }
            else if (GUIApp.GetGuiAppInstance().IsMultiThreadExecutionSupported)
            {
                // Generic multi-threaded path. Single-threaded mode without entity selection
                // changes nothing here.
                if (inputParams != null && docDataManager != null)
                {
                    // Server runs for assembly, tubing or cabling under CADType_ProEngineer only
                    // reset the statuses. DFX_ANALYSIS_COMPLETE handles them.
                    if (((inputParams.Process == Resources.Assembly) || (inputParams.Process == Resources.Tubing) || (inputParams.Process == Resources.Cabling)) && (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CADType_ProEngineer && !(dataModel.IsOnlyManualCheckRulePresentFlag)) && (inputParams.RunAnalysisType == RunAnalysisType.DFXSERVER))
                    {
                        CostAnalysisStatus = dfxAnlaysisStatus = GeoCompletionStatus_e.NotStarted;
                        DfxAnalysisStatus = dfxAnlaysisStatus;
                    }
                    else
                    {
                        // A local analysis with prismatic milling needs the input widget.
                        bool bInputWidgetMachiningFlag = (inputParams.Process == Resources.PrismaticMill && inputParams.AnalysisType == Resources.WINPUT_AnalysisTypeLocal);
                        
                        bool bStockSelectionRequired = IsStockInputWidgetRequired(inputParams);

                        // Machining-region selection needs the setup display on, rules that are
                        // not all manual checks, and a single-body part. For multibody parts the
                        // status bar explains why setup is disabled.
                        bool bMachiningRegionSelRequired = (inputParams.Process == Resources.PrismaticMill && dataModel.IsDisplayMachiningSetupOn() && !dataModel.IsOnlyManualCheckRulePresentFlag && !(docDataManager.IsMultibodyPartFile));
                        if (inputParams.Process == Resources.PrismaticMill && docDataManager.IsMultibodyPartFile)
                        {
                            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.MachiningSetupDisableMsg, StatusBarMessageID.Warning);

                        }

                        // When only manual-check rules are present, no input widget is shown at
                        // all.
                        bool bDisplayInputWidget = (bStockSelectionRequired || bInputWidgetMachiningFlag || bMachiningRegionSelRequired) && !(dataModel.IsOnlyManualCheckRulePresentFlag);

                        // With no input widget and no import in progress, the view goes straight
                        // to the results tab. Otherwise it stays on tab 1.
                        if ((GUIApp.GetGuiAppInstance().IsMultiThreadExecutionSupported && !bDisplayInputWidget && !dataModel.IsImportInProgress) )
                           SelectedTabIndex = 2;
                        else
                            SelectedTabIndex = 1;

                        // During an import, ImportDFMAnalysis restores the rest, so the run flags
                        // are not reset here.
                        if (dataModel != null && dataModel.IsImportInProgress) 
                            return;
                        // Without an input widget the run starts now. Otherwise it starts once the
                        // user confirms the inputs.
                        if (!bDisplayInputWidget)
                            ResetAnalysisFlags(inputParams.Process);
                    }
                }
            }
        }

        /// <summary>
        /// To add DFX Analysis Complete Widget
        /// </summary>
        /// <param name="SelectedProcess">To Identify Process for Workaround - overlapping widget going behind input selection widget</param>
        public void ShowDfmAnalysisResults(String Process)
        {
            // Sets the wait cursor before the widgets are added. DFMA_GENERATE_REPORT_COMPLETED is
            // one place that resets the cursor.
            Mouse.SetCursor(Cursors.Wait);
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr != null)
            {
                BaseWidgetControlVM rulesWidgetVM=null;
                rulesWidgetVM = null;
                // Adds the rules, instance and help widgets to the DFX workflow. The widget
                // manager decides how they are placed. The view models returned through out are
                // not used.
                widgetMgr.AddWidget(Resources.TitleRulesWidget, WidgetWorkflow.DfxAnalysis, WidgetCategory.Rules,
                    WidgetType.ExpandableWithImage, out rulesWidgetVM);

                rulesWidgetVM = null;
                widgetMgr.AddWidget(Resources.TitleInstanceWidget, WidgetWorkflow.DfxAnalysis, WidgetCategory.Instance,
                    WidgetType.Instances, out rulesWidgetVM);
                rulesWidgetVM = null;
                widgetMgr.AddWidget(Resources.LabelFailedInstanceDesc, WidgetWorkflow.DfxAnalysis, WidgetCategory.HelpInformation,
                    WidgetType.None, out rulesWidgetVM);
                // After the widgets exist, the default failing or selected rule is highlighted.
                ShowDefaultSelectionInDfxTab();
            }
            ProvideWorkaroundForDistortedUIIssue();
        }

        /// <summary>
        /// To add Cost Analysis Complete Widget
        /// </summary>
        /// <param name="SelectedProcess">To Identify Process for Workaround - overlapping widget going behind input selection widget</param>
        public void ShowCostAnalysisResults(string SelectedProcess)
        {
            // Each cost widget type is added only if none exists yet, so repeated completions
            // don't create duplicates.
            Mouse.SetCursor(Cursors.Wait);
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr != null)
            {
                BaseWidgetControlVM costWidgetVM = null;

                // Example: a quick indicator already present on a second call is left alone, while
                // a missing cost grid or summary is still added.
                var lstDfxWidget = widgetMgr.GetWidgets(DocID,WidgetWorkflow.CostAnalysis).OfType<TargetToEstimated>().ToList();
                if (lstDfxWidget != null && lstDfxWidget.Count() == 0)
                {
                    costWidgetVM = null;
                    widgetMgr.AddWidget(Resources.TitleQuickInd, WidgetWorkflow.CostAnalysis, WidgetCategory.TargetToEstimated,
                        WidgetType.Unique1, out costWidgetVM);
                }

                var lstCostWidget = widgetMgr.GetWidgets(DocID,WidgetWorkflow.CostAnalysis).OfType<CostWidgets>().ToList();
                if (lstCostWidget != null && lstCostWidget.Count() == 0)
                {
                    costWidgetVM = null;
                    widgetMgr.AddWidget(Resources.TitleFeatureCostGrid, WidgetWorkflow.CostAnalysis, WidgetCategory.Cost,
                        WidgetType.CostByProcess, out costWidgetVM);
                }

                var lstCostSummaryWidget = widgetMgr.GetWidgets(DocID,WidgetWorkflow.CostAnalysis).OfType<CostSummaryWidget>().ToList();
                if (lstCostSummaryWidget != null && lstCostSummaryWidget.Count() == 0)
                {
                    costWidgetVM = null;
                    widgetMgr.AddWidget(Resources.TitleCostSummary, WidgetWorkflow.CostAnalysis, WidgetCategory.HelpInformation,
                        WidgetType.None, out costWidgetVM);
                }
                ProvideWorkaroundForDistortedUIIssue();
            }
        }

        /// <summary>
        /// Selects a rule and instance for display and sends the description hints. A rule already
        /// selected wins over the first failing rule.
        /// </summary>
        private void ShowDefaultSelectionInDfxTab()
        {
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

            if (dataModel != null && widgetMgr != null)
            {
                // The first failing rule is only a default. It is replaced on the next line when a
                // rule is already selected.
                Rule defaultRuleSelection = dataModel.RulesCollection.Where(rule => rule.ExecutionStatus == DFMRuleStatus_e.DFM_RULE_STATUS_FAIL).FirstOrDefault();
                Rule selectedRule = dataModel.RulesCollection.Where(itrRule => itrRule.IsSelected == true).FirstOrDefault();
                if (selectedRule != null) defaultRuleSelection = selectedRule;

                Instance instanceToSelect = null;
                String widgetTextString = null;
                String widgetHeaderString = null;

                // The chosen rule is broadcast and marked selected, and its first instance becomes
                // the candidate instance.
                if (defaultRuleSelection != null)
                {
                    widgetMgr.OnUpdate(new Hint(HintType.DFX_RULE_SELECTION_CHANGED), defaultRuleSelection, false);
                    widgetTextString = defaultRuleSelection.FailureDescription;
                    widgetHeaderString = Resources.LabelRuleDesc;
                    defaultRuleSelection.IsSelected = true;
                    if (defaultRuleSelection.Instances != null)
                        instanceToSelect = defaultRuleSelection.Instances.FirstOrDefault();
                }

                // With an instance, the text becomes either the unanalysed message or the
                // instance's extra information. The header switches to the instance description.
                if (instanceToSelect != null)
                {
                    instanceToSelect.SetSelectionFlags();

                    if (instanceToSelect.IsUnanalyzed)
                        widgetTextString = Resources.UnanalysedInstanceDetailsMsg;
                    else
                        widgetTextString = UtilityHelper.GetInstanceAdditionalInfo(instanceToSelect);
                    widgetHeaderString = Resources.LabelFailedInstanceDesc;
                }
                // Without any rule both strings stay null and are sent that way.
                widgetMgr.OnUpdate(new Hint(HintType.UPDATE_RULE_DESC), widgetTextString, widgetHeaderString);
            }
        }

        /// <summary>
        /// Code to add the Entity Selection widget for DFX Analysis
        /// </summary>
        /// <param name="inpParam">Object holding Input Parameters information</param>
        private void AddEntitySelectionWidget(InputParameters inpParam)
        {
            // The model progress bar is closed even when entity selection turns out to be
            // disabled.
            GUIApp.GetGuiAppInstance().CloseModelProgressBar(DocID);

            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (dataModel == null)
                return;

            // Nothing is added when entity selection is disabled in the data model.
            if (dataModel.IsEntitySelectionEnabled)
            {
                WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                if (widgetMgr != null)
                {
                    ViewHelper.RemoveProgressBarWidget(DocID, WidgetWorkflow.Default);
                    // The old Default progress bar and any previous entity-selection widget are
                    // removed first, so at most one entity-selection widget exists.
                    ViewHelper.RemoveEntitySelectionWidget(DocID);

                    BaseWidgetControlVM selectionWidgetVM = null;
                    widgetMgr.AddWidget(Resources.TitleInputSelection, WidgetWorkflow.Default, WidgetCategory.InputSelection, WidgetType.EditComponentType, out selectionWidgetVM);
                    InputSelectionVM selectionVM = selectionWidgetVM as InputSelectionVM;
                    // The new widget's view model receives the parameters when it is an
                    // InputSelectionVM.
                    if (selectionVM != null) selectionVM.InputParameters = inpParam;

                    ViewHelper.CollapseInputWidget<InputWidget>(DocID);
                    SelectedTabIndex = 1;
                    // Setting workflow stage to Input Examined, which will enable the Export button
                    SetDocumentWorkflowStage(WorkflowStage.InputExamined);
                }
            }
        }

        /// <summary>
        /// Adds the analysis-entity widget only when entity selection is enabled, none exists yet,
        /// and at least one of its sections would be visible. The sections are stock, machined
        /// region, edit setup and axial misalignment.
        /// </summary>
        private void AddAnalysisEntitySelectionWidget(InputParameters inpParam)
        {
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (dataModel == null || widgetMgr == null)
                return;
            // An existing widget blocks re-adding, so imports reuse it.
            IEnumerable<InputAnalysisEntitySelection> widgetList = widgetMgr.GetWidgets(DocID, WidgetWorkflow.Default).OfType<InputAnalysisEntitySelection>();

            if (dataModel.IsEntitySelectionEnabled && !(widgetList.Count() > 0))
            {
                GUIApp.GetGuiAppInstance().CloseModelProgressBar(DocID);
                ViewHelper.RemoveProgressBarWidget(DocID, WidgetWorkflow.Default);

                // The stock section uses the same rule as IsStockInputWidgetRequired.
                bool stockSelectionVisibilityFlag = IsStockInputWidgetRequired(inpParam);

                // The machined-region section appears for local analysis.
                bool machinedRegionVisibilityFlag = (inpParam.AnalysisType == Resources.WINPUT_AnalysisTypeLocal);

                // The stock shape is shown only for cast stock with a runnable cost module outside
                // profile runs.
                bool bIsStockShapeVisible = (!dataModel.IsProfileRunInProgress && (inpParam.StockType == StockType.Cast) && GUIApp.GetGuiAppInstance().CanCostModuleExecute());

                // During an import the edit-setup section needs both the file's choice and the
                // display setting. Otherwise the setting alone decides.
                bool editMachiningSetupVisibilityFlag = dataModel.IsImportInProgress ? (inpParam.IsEditMachineSetupCheck && dataModel.IsDisplayMachiningSetupOn()) : dataModel.IsDisplayMachiningSetupOn();

                // Axial misalignment applies to prismatic milling with that rule, on CADType_Creo,
                // in an assembly document.
                bool axialMisAlignedVisibilityFlag = (inpParam.Process == Resources.PrismaticMill && dataModel.IsAxialMisAlignedRuleAvailable) && GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CADType_Creo && GUIApp.GetGuiAppInstance().GetDocument(DocID).DocType == DfmDocType_e.Assembly;
                // Example: a non-local analysis without stock or setup, outside an assembly, sets
                // every flag false, so no widget is added.
                if (stockSelectionVisibilityFlag || machinedRegionVisibilityFlag || editMachiningSetupVisibilityFlag || axialMisAlignedVisibilityFlag)
                {
                    BaseWidgetControlVM widget = null;
                    widgetMgr.AddWidget(Resources.TitleInputSelection, WidgetWorkflow.Default, WidgetCategory.InputSelection, WidgetType.InputAnalysisEntity, out widget);
                    InputAnalysisEntitySelectionVM widgetContext = widget as InputAnalysisEntitySelectionVM;
                    if (widgetContext != null)
                    {
                        widgetContext.InputParameters = inpParam;
                        widgetContext.MachinedRegionVisibility = machinedRegionVisibilityFlag;
                        widgetContext.StockSelectionVisibility = stockSelectionVisibilityFlag;
                        widgetContext.StockShapeVisibility = bIsStockShapeVisible;
                        // For axial misalignment the machined region is shown fixed to the rough
                        // cast feature, with linked-body selection.
                        if (axialMisAlignedVisibilityFlag)
                        {
                            widgetContext.MachinedRegionVisibility = axialMisAlignedVisibilityFlag;
                            widgetContext.IsMachineRegionChange = false;
                            widgetContext.LinkedbodyselectionVisibility = true;
                            widgetContext.MachineRegionTextVisibility = false;
                            widgetContext.SelectedMachineRegion = Resources.CmbBxRoughCastFeature;
                        }
                        if (inpParam.MachineRegionAnalysisEntities != null)
                        {
                            widgetContext.ListSelectedFeature = inpParam.MachineRegionAnalysisEntities;
                        }
                        widgetContext.IsEditMachineSetupChecked = inpParam.IsEditMachineSetupCheck;
                        // Combined processes with imported region entities select the faced-colour
                        // mode. The brush ends up with the last entity's colour.
                        if (GUIApp.GetGuiAppInstance().IsCombinedProcessSelected(inpParam.Process, inpParam.SecondaryProcess))
                        {
                            if (inpParam.MachineRegionAnalysisEntities != null)
                            {
                                if (inpParam.MachineRegionAnalysisEntities.Count > 0)
                                {
                                    widgetContext.SelectedMachineRegion = Resources.CmbBxFacedColor;
                                    widgetContext.ListSelectedFeature = inpParam.MachineRegionAnalysisEntities;
                                    // The loop overwrites EntFaceColor on each pass, so only the
                                    // final entity's colour remains.
                                    foreach (Entity curEnt in inpParam.MachineRegionAnalysisEntities)
                                        widgetContext.EntFaceColor = new SolidColorBrush(System.Windows.Media.Color.FromScRgb(255,
                                            curEnt.entityClr.m_R, curEnt.entityClr.m_G, curEnt.entityClr.m_B));
                                }
                            }
                        }
                    }
                    // Showing this widget moves the document to InputExamined.
                    DocumentDataManager docMgr = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                    if (docMgr != null)
                        docMgr.CurrentWorkflowStage = WorkflowStage.InputExamined;
                    // Combined processes collapse the selection widget. Other processes collapse
                    // the main input widget.
                    if (GUIApp.GetGuiAppInstance().IsCombinedProcessSelected(inpParam.Process, inpParam.SecondaryProcess))
                        ViewHelper.CollapseInputWidget<InputSelection>(DocID);
                    else
                        ViewHelper.CollapseInputWidget<InputWidget>(DocID);
                    SelectedTabIndex = 1;
                    // The setup group box follows the display setting. Outside an import, its
                    // prompt is also posted to the status bar.
                    widgetContext.IsEditMachineSetupGrpBoxVisibility = dataModel.IsDisplayMachiningSetupOn();

                    if (widgetContext.IsEditMachineSetupGrpBoxVisibility && !dataModel.IsImportInProgress)
                        GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.MsgInputAnalysisSelectionStatus, StatusBarMessageID.Info);
                }
            }
        }




        /// <summary>
        /// Adds the assembly-component widget. It requires a data model with entity selection
        /// enabled and a widget manager.
        /// </summary>
        private void AddComponentSelectionWidget(InputParameters inpParam)
        {
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (dataModel == null)
                return;

            // Closes the model progress bar and the Default progress bar, passes the parameters
            // in, collapses the input widget and shows tab 1.
            if (dataModel.IsEntitySelectionEnabled)
            {
                WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                if (widgetMgr != null)
                {
                    GUIApp.GetGuiAppInstance().CloseModelProgressBar(DocID);
                    ViewHelper.RemoveProgressBarWidget(DocID, WidgetWorkflow.Default);

                    BaseWidgetControlVM selectionWidgetVM = null;
                    widgetMgr.AddWidget(Resources.TitleComponentSelection, WidgetWorkflow.Default, WidgetCategory.InputSelection,
                        WidgetType.AssemblyComponent, out selectionWidgetVM);
                    AssemblyComponentSelectionVM componentSelectionVM = selectionWidgetVM as AssemblyComponentSelectionVM;
                    if (componentSelectionVM != null)
                    {
                        componentSelectionVM.InputParameters = inpParam;
                    }
                    ViewHelper.CollapseInputWidget<InputWidget>(DocID);
                    SelectedTabIndex = 1;
                }
            }
        }

        /// <summary>
        /// Opens mold editing. The model progress bar and the Default progress bar are closed, the
        /// stage becomes EditProcessEntity, reports and settings are blocked, and the widget's view
        /// model is kept for InitalizeMoldData.
        /// </summary>
        private void AddEditMoldWidget()
        {
            GUIApp.GetGuiAppInstance().CloseModelProgressBar(DocID);

            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr == null)
                return;

            // The progress bar is removed only when a widget manager exists, because the method
            // returns before this otherwise.
            ViewHelper.RemoveProgressBarWidget(DocID, WidgetWorkflow.Default);
            DocumentDataManager docMgr = GUIApp.GetGuiAppInstance().GetDocument(DocID);
            if (docMgr != null)
            {
                GuiDataModel dataModel1 = docMgr.GetDataModel() as GuiDataModel;
                if (dataModel1 != null)
                    docMgr.CurrentWorkflowStage = WorkflowStage.EditProcessEntity;
            }
            // Export remains possible only for intermediate-export processes.
            canGenerateReport = bCanChangeSettings = false;
            // These flag changes raise no notification here. OnUpdate's trailing notifications
            // refresh the buttons.
            canExport = IsIntermediateExportSupported();

            BaseWidgetControlVM editMoldWidgetVM = null;
            widgetMgr.AddWidget(Resources.TitleEditMoldClassification, WidgetWorkflow.Default, WidgetCategory.InputSelection, WidgetType.EditMoldClassification, out editMoldWidgetVM);
            // Holds the new widget's view model so that InitalizeMoldData can bind into it right
            // after this call.
            m_EditMoldWidgetViewModel = editMoldWidgetVM as EditMoldClassificationVM;
            SelectedTabIndex = 1;
        }

        /// <summary>
        /// Opens machining-setup editing. Stage EditMachineSetupEntity is set only outside imports,
        /// settings, report and export are all blocked, and the view model is kept for
        /// InitalizeMachineSetupData.
        /// </summary>
        private void AddEditMachiningSetupWidget()
        {
            GUIApp.GetGuiAppInstance().CloseModelProgressBar(DocID);

            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr == null)
                return;

            ViewHelper.RemoveProgressBarWidget(DocID, WidgetWorkflow.Default);
            DocumentDataManager docMgr = GUIApp.GetGuiAppInstance().GetDocument(DocID);
            if (docMgr != null)
            {
                GuiDataModel dataModel1 = docMgr.GetDataModel() as GuiDataModel;
                // During an import the workflow stage is left unchanged.
                if (dataModel1 != null && !dataModel1.IsImportInProgress)
                    docMgr.CurrentWorkflowStage = WorkflowStage.EditMachineSetupEntity;
            }
            // All three flags go off, with no notification here.
            bCanChangeSettings = canGenerateReport = canExport = false;

            BaseWidgetControlVM editMachiningWidgetVM = null;
            widgetMgr.AddWidget(Resources.TitleMachiningSetup, WidgetWorkflow.Default, WidgetCategory.InputSelection, WidgetType.EditMachiningSetup, out editMachiningWidgetVM);
            m_EditMachiningSetupViewModel = editMachiningWidgetVM as EditMachiningSetupVM;
            SelectedTabIndex = 1;
        }

        /// <summary>
        /// Replaces any mold widget with a new one bound to the classified entities and the given
        /// mold types. Both statuses go back to NotStarted first.
        /// </summary>
        private void InitalizeMoldData(List<EntitiesofMoldType> entitiesofMoldType, bool bIsDataImported, ThermoformingMoldTypes inThermoMoldType, InjectionMoldTypes inInjectionMoldType)
        {
            // Statuses reset even when no widget manager exists.
            DfxAnalysisStatus = CostAnalysisStatus = GeoCompletionStatus_e.NotStarted;
            WidgetManager widgetMngr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMngr == null)
                return;

            // Removing the old widget first keeps a single mold widget.
            ViewHelper.RemoveMoldClassificationWidget(DocID);
            EditMachiningSetup executeditMachiningSetup = widgetMngr.GetWidgets(DocID, WidgetWorkflow.Default).OfType<EditMachiningSetup>().FirstOrDefault();
            InputAnalysisEntitySelection widgetEntSelection = widgetMngr.GetWidgets(DocID, WidgetWorkflow.Default).OfType<InputAnalysisEntitySelection>().FirstOrDefault();
            // Collapses the most specific input widget present: the machining setup, then analysis
            // entity selection, then input selection.
            if (executeditMachiningSetup != null)
                ViewHelper.CollapseInputWidget<EditMachiningSetup>(DocID);
            else if(widgetEntSelection != null)
                ViewHelper.CollapseInputWidget<InputAnalysisEntitySelection>(DocID);
            else
                ViewHelper.CollapseInputWidget<InputSelection>(DocID);

            // AddEditMoldWidget updates m_EditMoldWidgetViewModel, which is then bound with the
            // mold types before the data.
            AddEditMoldWidget();

            if (m_EditMoldWidgetViewModel != null)
            {
                m_EditMoldWidgetViewModel.SelectedThermoMoldType = inThermoMoldType;
                m_EditMoldWidgetViewModel.SelectedInjectionMoldType = inInjectionMoldType;
                m_EditMoldWidgetViewModel.BindData(entitiesofMoldType, bIsDataImported);
            }
        }

        /// <summary>
        /// Replaces the machining-setup widget and binds the setups to it, after resetting both
        /// statuses.
        /// </summary>
        private void InitalizeMachineSetupData(List<MachineSetup> setupList, bool bIsDataImported)
        {
            DfxAnalysisStatus = CostAnalysisStatus = GeoCompletionStatus_e.NotStarted;
            WidgetManager widgetMngr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMngr == null)
                return;

            ViewHelper.RemoveMachineSetupWidget(DocID);

            // The analysis-entity widget is collapsed so the setup widget takes the focus.
            ViewHelper.CollapseInputWidget<InputAnalysisEntitySelection>(DocID);

            AddEditMachiningSetupWidget();

            if (m_EditMachiningSetupViewModel != null)
            {
                m_EditMachiningSetupViewModel.BindSetupData(setupList, bIsDataImported);
            }
        }

        /// <summary>
        /// True for the six casting and molding processes listed, unless the document is a PLM part
        /// with PLM import/export switched on.
        /// </summary>
        private bool IsIntermediateExportSupported()
        {
            bool ExportIntermediate = false;
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if ((dataModel != null) && dataModel.SelectedProcess != null)
            {
                // Process names are compared by exact string equality with the resource values.
                if (dataModel.SelectedProcess == Resources.DieCasting
                    || dataModel.SelectedProcess == Resources.InjectionMolding
                    || dataModel.SelectedProcess == Resources.SandCasting
                    || dataModel.SelectedProcess == Resources.Thermoforming
                    || dataModel.SelectedProcess == Resources.VacuumInfusion
                    || dataModel.SelectedProcess == Resources.Casting) ExportIntermediate = true;
            }

            GuiFramework.DocumentDataManager docDataManager = GUIApp.GetGuiAppInstance().GetDocument(DocID);
            // The PLM override wins over the process check.
            if (docDataManager != null && docDataManager.IsPLMPart && dataModel.GetPLMImportExportFlag()) ExportIntermediate = false;

            return ExportIntermediate;
        }

        /// <summary>
        /// Builds the three help entries: what's new, overview and about. The first entry's link
        /// depends on the CAD type.
        /// </summary>
        private void BindHelp()
        {
            helpItems = new List<Help>();
            Help help = new Help("../Images/dfmhelp.png", Resources.HelpTextWhatsNewLarge,
                Resources.HelpTexttWhatsNewSmall, "Creo_Parametric/Whats_New_in_This_Release/DFMPro_for_Creo_Parametric-_What_s_new_in_this__release.htm");
            // CADType_ProEngineer gets the same link as the default. Both CATIA types get their
            // own.
            if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CADType_ProEngineer)
                help = new Help("../Images/dfmhelp.png", Resources.HelpTextWhatsNewLarge,
                    Resources.HelpTexttWhatsNewSmall, "Creo_Parametric/Whats_New_in_This_Release/DFMPro_for_Creo_Parametric-_What_s_new_in_this__release.htm");
            else if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CADType_CATIAV5 || GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CADType_CATIAV6)
                help = new Help("../Images/dfmhelp.png", Resources.HelpTextWhatsNewLarge,
                   Resources.HelpTexttWhatsNewSmall, "DFX_CATIA/Whats_New_in_this_Release/DFMPro_for_DFX_Catia-_What_s_new_in_this_release_.htm");

            helpItems.Add(help);
            help = new Help("../Images/dfmhelp.png", Resources.HelpTextDFMProLarge,
                Resources.HelpTextDFMProSmall, "Common/Overview/dfmpro_help_overview.htm");
            helpItems.Add(help);
            // The about entry has no link.
            help = new Help("../Images/dfmhelp.png", Resources.HelpTextAboutDFMProLarge,
                Resources.HelpTextAboutDFMProSmall, "");
            helpItems.Add(help);
        }
        /// <summary>
        /// Adds the potential-savings widget only when none exists, then refreshes the widget
        /// backgrounds with no parameters.
        /// </summary>
        void AddPotentialSavingsWidgets()
        {
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr == null)
                return;

            var lstMoldingPneSaving = widgetMgr.GetWidgets(DocID, WidgetWorkflow.CostAnalysis).OfType<PotentialCostSaving>();
            // Guards against duplicates when SHOW_POTENTIAL_SAVINGS arrives more than once.
            if (lstMoldingPneSaving != null && lstMoldingPneSaving.Count() == 0)
            {
                BaseWidgetControlVM widget = null;
                widgetMgr.AddWidget(Resources.TitlePotentialCostSaving, WidgetWorkflow.CostAnalysis, WidgetCategory.PotentialSavings, WidgetType.PotentialSavings, out widget);
                UtilityHelper.UpdateWidgetBackground(DocID, null);
            }
        }

        /// <summary>
        /// Model changed. Both statuses are cleared and the input tab is shown.
        /// </summary>
        private void OnPartModify()
        {
            DfxAnalysisStatus = CostAnalysisStatus = GeoCompletionStatus_e.NotStarted;
            SelectedTabIndex = 1;
        }

        /// <summary>
        /// Same reset as OnPartModify, used for invalid bodies or materials.
        /// </summary>
        private void OnInvalidCadModel()
        {
            DfxAnalysisStatus = CostAnalysisStatus = GeoCompletionStatus_e.NotStarted;
            SelectedTabIndex = 1;
        }

        /// <summary>
        /// Maps a process name to its image path with a case-insensitive comparison. SheetMetal and
        /// SheetMetalForming share one image.
        /// </summary>
        private string GetProcessImage(string inProcess)
        {
            // A null process compares unequal to every name and falls through to null.
            if (string.Compare(inProcess, Resources.Assembly, true) == 0)
                return "../Images/AssemblyProcess.png";
            else if (string.Compare(inProcess, Resources.AdditiveManufacturing, true) == 0)
                return "../Images/AdditiveManufacturing.png";
            else if (string.Compare(inProcess, Resources.Casting, true) == 0)
                return "../Images/Casting.png";
            else if (string.Compare(inProcess, Resources.DieCasting, true) == 0)
                return "../Images/DieCasting.png";
            else if (string.Compare(inProcess, Resources.InjectionMolding, true) == 0)
                return "../Images/InjectionMoulding.png";
            else if (string.Compare(inProcess, Resources.InvestmentCasting, true) == 0)
                return "../Images/InvestmentCasting.png";
            else if (string.Compare(inProcess, Resources.PrismaticMill, true) == 0)
                return "../Images/Milling.png";
            else if (string.Compare(inProcess, Resources.SandCasting, true) == 0)
                return "../Images/SandCasting.png";
            else if (string.Compare(inProcess, Resources.SheetMetal, true) == 0)
                return "../Images/SheetMetal.png";
            else if (string.Compare(inProcess, Resources.Tubing, true) == 0)
                return "../Images/Tubing.png";
            else if (string.Compare(inProcess, Resources.Cabling, true) == 0)
                return "../Images/Cabling.png";
            else if (string.Compare(inProcess, Resources.Turn, true) == 0)
                return "../Images/Turning.png";
            else if (string.Compare(inProcess, Resources.Welding, true) == 0)
                return "../Images/Welding.png";
            else if (string.Compare(inProcess, Resources.Thermoforming, true) == 0)
                return "../Images/Thermoforming.png";
            else if (string.Compare(inProcess, Resources.Composite, true) == 0)
                return "../Images/Composites.png";
            else if (string.Compare(inProcess, Resources.SheetMetalForming, true) == 0)
                return "../Images/SheetMetal.png";
            else if (string.Compare(inProcess, Resources.VacuumInfusion, true) == 0)
                return "../Images/VacuumInfusion.png";
            else if (string.Compare(inProcess, Resources.Forging, true) == 0)
                return "../Images/Forging.png";
            // Unknown processes return null, so ProcessGIFSource shows no image.
            return null;
        }

        /// <summary>
        /// Maps an additive sub-process to its image with a case-insensitive comparison.
        /// </summary>
        private string GetSubProcessImage(string inSubProcess)
        {
            if (string.Compare(inSubProcess, Resources.WINPUT_Default, true) == 0)
                return "../Images/AdditiveManufacturing.png";
            else if (string.Compare(inSubProcess, Resources.WINPUT_FDMSubProcess, true) == 0)
                return "../Images/SubProcessFDM.png";
            else if (string.Compare(inSubProcess, Resources.WINPUT_SLASubProcess, true) == 0)
                return "../Images/SubProcessSLA.png";
            else if (string.Compare(inSubProcess, Resources.WINPUT_SLSSubProcess, true) == 0)
                return "../Images/SubProcessSLS.png";
            // Unknown sub-processes fall back to the generic additive image, the same as the
            // default sub-process.
            return "../Images/AdditiveManufacturing.png";
        }

        /// <summary>
        /// DFM Pro Logo changes
        /// </summary>
        private void SetDFMProLogoHeight()
        {
            // Needs the widget manager and its window. Otherwise the logo width is left unchanged.
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr != null && widgetMgr.AppMainWindow != null)
            {
                // Example: an 800-wide window gives a logo width of 400.
                DFMProLogoWidth = widgetMgr.AppMainWindow.Width / 2;
            }
        }

        /// <summary>
        /// Switches settings, reports, the dock button and the import/export button together during
        /// PLM export. Export itself is not changed.
        /// </summary>
        public void EnableDisableBtnPLMExport(bool value)
        {
            bCanChangeSettings = canGenerateReport = value;
            IsDockBtnEnabled = value;
            IsImportExportBtnEnabled = value;
            NotifyPropertyChanged("CanGenerateReport");
            NotifyPropertyChanged("AllowedToChangeSettings");
        }

        /// <summary>
        /// After an import, collapses the edit and selection widgets that are present and expands
        /// the main input widget.
        /// </summary>
        private void ExpandCollapseWidgetsOnImport()
        {
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr == null) return;
            EditMoldClassification editMoldWidget = widgetMgr.GetWidgets(DocID, WidgetWorkflow.Default).OfType<EditMoldClassification>().FirstOrDefault();
            EditMachiningSetup editMachiningSetup = widgetMgr.GetWidgets(DocID, WidgetWorkflow.Default).OfType<EditMachiningSetup>().FirstOrDefault();
            InputAnalysisEntitySelection analysisRegionWidget = widgetMgr.GetWidgets(DocID, WidgetWorkflow.Default).OfType<InputAnalysisEntitySelection>().FirstOrDefault();
            InputSelection compSelectWidget = widgetMgr.GetWidgets(DocID, WidgetWorkflow.Default).OfType<InputSelection>().FirstOrDefault();
            InputWidget inputSelectWidget = widgetMgr.GetWidgets(DocID, WidgetWorkflow.Default).OfType<InputWidget>().FirstOrDefault();

            // Collapse it only when corresponding widgets are available
            if(editMoldWidget != null) ViewHelper.CollapseInputWidget<EditMoldClassification>(DocID);
            if (editMachiningSetup != null) ViewHelper.CollapseInputWidget<EditMachiningSetup>(DocID);
            if (analysisRegionWidget != null) ViewHelper.CollapseInputWidget<InputAnalysisEntitySelection>(DocID);

            if(compSelectWidget != null) ViewHelper.CollapseInputWidget<InputSelection>(DocID);
            // The main input widget is expanded last, after the others are collapsed.
            if(inputSelectWidget != null) ViewHelper.ExpandInputWidget<InputWidget>(DocID);

        }
        
        #endregion
    }
}
