using System;
using System.Collections.Generic;
using System.IO;
using GUI;
using GUI.HelperClasses;
using GuiFramework;
using GuiFramework.RefDefinitions;

namespace GuiBridge
{
    /// <summary>
    /// The other half of the connector: its single instance, the host's entry points of Module1.3
    /// and the helpers the first half calls. Where a step needs the native analysis engine
    /// (IDFXManager, IDFXAddin, result structures) it is the host's: this half hands on to the GUI
    /// what the calls carry and keeps the workflow state.
    /// </summary>
    public partial class GuiConnector
    {
        private static GuiConnector s_connectorInstance;
        private const string DFXAddinModuleName = "DFXAddin.dll";
        private const string DFXUsageTrackerModuleName = "DFXUsageTracker.dll";
        private const string DatabaseExeName = "DFMDatabase.exe";

        /// <summary>The one connector of the process; Module1.GetConnectorInstance_CLR hands it out.</summary>
        public static GuiConnector GetConnectorInstance()
        {
            if (s_connectorInstance == null)
                s_connectorInstance = new GuiConnector();
            return s_connectorInstance;
        }

        private GuiConnector()
        {
            m_pIGUIApp = GUIApp.GetGuiAppInstance();
            m_mapDocIDTempFolder = new Dictionary<ulong, string>();
            m_mapPartPredictedProcesses = new Dictionary<ulong, string>();
            m_ProcessedDocForAnalyticsList = new List<ulong>();
            m_mapDocIDVsAnalysisDoneFlag = new Dictionary<ulong, bool>();
            m_mapDocIDVsAnalyticsImportFlag = new Dictionary<ulong, bool>();
            m_inputParams = new InputParameters();
            m_DfxAnalysisStatus = GeoCompletionStatus_e.GEO_NOT_STARTED;
            m_CostAnalysisStatus = GeoCompletionStatus_e.GEO_NOT_STARTED;
            m_ProcessType = GeoProcessType_e.GEO_PROCESS_NONE;
            m_LicenseError = DFXError_e.DFX_NO_ERROR;
            RegisterGuiCallbacks();
        }

        /// <summary>
        /// The GUI calls back through these when the user confirms or cancels a workflow step, and
        /// for the handlers of the first half.
        /// </summary>
        private void RegisterGuiCallbacks()
        {
            m_pIGUIApp.SetInputOKDelegate(OnInputOK);
            m_pIGUIApp.SetEntitySelectionOKDelegate(OnEntitySelectionOK);
            m_pIGUIApp.SetMachineEntitySelectionOKDelegate(OnMachineEntitySelectionOK);
            m_pIGUIApp.SetComponentSelectionOKDelegate(OnComponentSelectionOK);
            m_pIGUIApp.SetMoldClassificationOKDelegate(OnMoldClassificationOK);
            m_pIGUIApp.SetEditMachineSetupOkDelegate(OnEditMachineSetupOK);
            m_pIGUIApp.SetCancelWorkflowDelegate(OnCancelWorkflow);
            m_pIGUIApp.SetImportDFMAnalysisDelegate(ImportDFMAnlysis);
            m_pIGUIApp.SetImportDFMAnlysisPLMDelegat(ImportDFMAnlysisForPLM);
            m_pIGUIApp.SetOnTabChangedDelegate(OnTabChanged);
            m_pIGUIApp.SetDfmReportDelegate(OnDfmReport);
            m_pIGUIApp.SetDeleteImageDelegate(OnDeleteImage);
            m_pIGUIApp.SetDeleteInstanceCommentsDelegate(OnDeleteComments);
            m_pIGUIApp.SetInstanceCaptureCancelClickDelgeate(OnInastanceCaptureCancel);
            m_pIGUIApp.SetViewCommentsDelgeate(OnViewComments);
            m_pIGUIApp.SetEditMoldDataChangeDelegate(OnEditMoldDataChange);
            m_pIGUIApp.SetAssemblyExecutionPathDelegate(GetAssemblyPath);
            m_pIGUIApp.SetLoadUsageTrackerDelegate(LoadUsageTrackerDll);
        }

        #region Workflow callbacks from the GUI
        private void OnInputOK(nuint inDocID, InputParameters inputParams, bool iProfileExecutionInProgress)
        {
            m_inputParams = inputParams ?? m_inputParams;
            m_bProfileExecutionInProgress = iProfileExecutionInProgress;
            m_CancelWorkFlowFlag = false;
            ClearProcessProgressFlags();
        }

        private void OnEntitySelectionOK(nuint inDocID, InputParameters inputParams)
        {
            m_inputParams = inputParams ?? m_inputParams;
            m_SetDefaultEntitiesFlag = true;
        }

        private void OnMachineEntitySelectionOK(nuint inDocID, InputParameters inputParams, int selectedMachiningType)
        {
            m_inputParams = inputParams ?? m_inputParams;
            m_SetMachineEntitiesFlag = true;
        }

        private void OnComponentSelectionOK(nuint inDocID, InputParameters inputParams)
        {
            m_inputParams = inputParams ?? m_inputParams;
            m_SetComponentSelectionFlag = true;
        }

        private void OnMoldClassificationOK(nuint inDocID, InputParameters inputParams, MoldGroupsChangeData moldGroupsChangeData)
        {
            m_inputParams = inputParams ?? m_inputParams;
            m_SetMoldClassificationFlag = true;
        }

        private void OnEditMachineSetupOK(nuint inDocID, InputParameters inputParams, List<MachineSetup> setupChangeData)
        {
            m_inputParams = inputParams ?? m_inputParams;
            m_SetEditMachiningSetupFlag = true;
        }

        /// <summary>
        /// A cancel ends every wait for user input, so the host's Populate* calls return with the
        /// cancel state.
        /// </summary>
        private void OnCancelWorkflow(nuint inDocID, WorkflowStage stageForCancellation, nuint inDocIDAnalysisRunning)
        {
            m_CancelWorkFlowFlag = true;
            m_SetDefaultEntitiesFlag = m_SetMachineEntitiesFlag = m_SetComponentSelectionFlag = true;
            m_SetMoldClassificationFlag = m_SetEditMachiningSetupFlag = true;
        }
        #endregion

        #region Entry points of Module1.3
        public bool ShowInputWindow(IntPtr hOwner, IntPtr hCADMainWindow, ulong docID, CostModuleInitialiseStatus iStatus,
            DFMModuleInitialiseStatus iDfmStatus, int iIsMultibodyPartFile)
        {
            nuint inDocID = (nuint)docID;
            m_IsMultiBodyPart = iIsMultibodyPartFile != 0;
            SetDocument(docID);
            LoadUsageTrackerDll();

            bool shown = m_pIGUIApp.ShowInputWindow(inDocID, hOwner, hCADMainWindow, (int)iStatus, (int)iDfmStatus, (int)m_pIGUIApp.CurrentCadType);
            if (shown)
            {
                SetVisibilityOfEDrawingReport(docID);
                SetVisibilityOf3DPDFReport(docID);
                if (m_IsMultiBodyPart)
                    m_pIGUIApp.SetStatusBarMessage(inDocID, GetMultibodyWarningString(), StatusBarMessageID.Warning);
            }
            GC.KeepAlive(this);
            return shown;
        }

        /// <summary>
        /// Makes the document the active one in the GUI (created on its first call, with a temp
        /// folder of its own). Its CAD file name is the engine's; the GUI names it by its ID.
        /// </summary>
        public void SetDocument(ulong docID)
        {
            if (!m_mapDocIDTempFolder.ContainsKey(docID))
            {
                string tempFolder = Path.Combine(Path.GetTempPath(), "DFMPro", docID.ToString());
                Directory.CreateDirectory(tempFolder);
                m_mapDocIDTempFolder[docID] = tempFolder;
            }
            m_pIGUIApp.SetDocument((nuint)docID, docID.ToString(), (int)GetDocumentType(), false, m_IsMultiBodyPart);
            GC.KeepAlive(this);
        }

        public void CloseDocument(ulong docID)
        {
            nuint inDocID = (nuint)docID;
            m_pIGUIApp.CleanupDocument(inDocID);

            string tempFolder;
            if (m_mapDocIDTempFolder.TryGetValue(docID, out tempFolder) && Directory.Exists(tempFolder))
                Directory.Delete(tempFolder, true);
            m_mapDocIDTempFolder.Remove(docID);
            m_mapPartPredictedProcesses.Remove(docID);
            m_mapDocIDVsAnalysisDoneFlag.Remove(docID);
            m_mapDocIDVsAnalyticsImportFlag.Remove(docID);
            m_ProcessedDocForAnalyticsList.Remove(docID);
            GC.KeepAlive(this);
        }

        public void PopulateDfxResults(ulong docID)
        {
            m_DfxAnalysisStatus = GeoCompletionStatus_e.GEO_COMPLETED;
            m_mapDocIDVsAnalysisDoneFlag[docID] = true;
            m_pIGUIApp.ShowDfxAnalysisResults((nuint)docID, m_inputParams.Process);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The cost results of an assembly are bound component by component before the cost views
        /// are shown.
        /// </summary>
        public void PopulateCostResults(ulong docID, DFXExecutionStatus_e errorCode)
        {
            nuint inDocID = (nuint)docID;
            m_CostAnalysisStatus = GeoCompletionStatus_e.GEO_COMPLETED;
            DocumentDataManager document = m_pIGUIApp.GetDocument(inDocID);
            if (document != null && document.DocType == DfmDocType_e.DFMDOC_ASSEMBLY)
                PopulateAssemblyCostData(docID);
            m_pIGUIApp.ShowCostAnalysisResults(inDocID, true, m_pIGUIApp.CanCostModuleExecute(), m_inputParams.Process, (int)errorCode);
            GC.KeepAlive(this);
        }

        public unsafe void PopulateSelectedEntity(ulong docID, DFXEntity* iDFXEnt)
        {
            if (iDFXEnt == null)
                return;
            m_pIGUIApp.ShowSelectedEntity((nuint)docID, ToEntity(iDFXEnt));
            GC.KeepAlive(this);
        }

        /// <summary>The entity's direction arrow changed: the input widgets show it again.</summary>
        public unsafe void UpdateArrowData(ulong docID, DFXEntity* iDFXEnt)
        {
            if (iDFXEnt == null)
                return;
            m_pIGUIApp.ShowSelectedEntities((nuint)docID, new List<Entity> { ToEntity(iDFXEnt) });
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Opens the machining-region input and, with multithreaded execution, waits for the user
        /// to confirm or cancel. Returns the cancel state, like PopulateDefaultEntity.
        /// </summary>
        public bool PopulateMachiningRegion(ulong docID)
        {
            if (!m_CancelWorkFlowFlag && !m_SetMachineEntitiesFlag)
            {
                m_pIGUIApp.InvokeMachineRegionInputWidget((nuint)docID, m_inputParams);
                WaitForUser(() => m_SetMachineEntitiesFlag);
            }
            GC.KeepAlive(this);
            return m_CancelWorkFlowFlag;
        }

        /// <summary>The GUI's component selection widget is open; waits for the user's choice.</summary>
        public bool PopulateComponentSelection(ulong docID)
        {
            if (!m_CancelWorkFlowFlag && !m_SetComponentSelectionFlag)
                WaitForUser(() => m_SetComponentSelectionFlag);
            GC.KeepAlive(this);
            return m_CancelWorkFlowFlag;
        }

        /// <summary>
        /// Shows the mold-face classification for editing; the classified faces are the engine's,
        /// so the list handed on is the one the GUI already holds (empty on a first run).
        /// </summary>
        public bool PopulateMoldFaceClassificationResult(ulong docID)
        {
            if (!m_CancelWorkFlowFlag && !m_SetMoldClassificationFlag)
            {
                m_pIGUIApp.InitializeMoldEntities((nuint)docID, new List<EntitiesofMoldType>(), m_bLastRememberedMoldDataPopulated,
                    m_inputParams.ThermoMoldType, m_inputParams.InjectionMoldType);
                WaitForUser(() => m_SetMoldClassificationFlag);
            }
            GC.KeepAlive(this);
            return m_CancelWorkFlowFlag;
        }

        public bool PopulateEditMachiningSetupData(ulong docID)
        {
            if (!m_CancelWorkFlowFlag && !m_SetEditMachiningSetupFlag)
            {
                m_pIGUIApp.InitializeSetupData((nuint)docID, new List<MachineSetup>(), false);
                WaitForUser(() => m_SetEditMachiningSetupFlag);
            }
            GC.KeepAlive(this);
            return m_CancelWorkFlowFlag;
        }

        /// <summary>The run stopped (error or user): the GUI leaves its running state.</summary>
        public void ResetWorkflowExecution(ulong docID, DFXExecutionStatus_e errorCode)
        {
            ClearProcessProgressFlags();
            m_CancelWorkFlowFlag = false;
            m_pIGUIApp.ResetWorkflowExecution((nuint)docID, (int)errorCode, m_inputParams);
            GC.KeepAlive(this);
        }
        #endregion

        #region Helpers of the first half
        /// <summary>Errors that need the user's attention open a message box; the others go to the status bar.</summary>
        private void ShowMessage(ulong inDocID, int errorCode, bool showMessageBox)
        {
            if (showMessageBox)
                m_pIGUIApp.ShowMessageBox((nuint)inDocID, errorCode);
            else
                ErrorHandler.ShowStatusBarMessage((nuint)inDocID, errorCode, StatusBarMessageID.Error);
        }

        /// <summary>
        /// Hands the engine's savings per feature to the GUI (SetFeaturePotentialSavings); true when
        /// there were any. The engine's results are the host's: none here.
        /// </summary>
        private bool SetFeaturePotentialSavingsResults(ulong inDocID)
        {
            return false;
        }

        /// <summary>The engine's default entities for the process; none are known without the engine.</summary>
        private List<Entity> InitializeDefaultSelectedEntities(nuint docID)
        {
            return new List<Entity>();
        }

        private unsafe IDFXAddin* GetDFXAddin()
        {
            if (m_hDFXAddinModule == null)
                m_hDFXAddinModule = Module1.LoadLibrary(Path.Combine(GetModuleFolder(), DFXAddinModuleName));
            return (IDFXAddin*)m_hDFXAddinModule;
        }

        /// <summary>Starts the database tool found in the given folder.</summary>
        private void LaunchDatabaseExe(string iPath)
        {
            string exePath = Directory.Exists(iPath) ? Path.Combine(iPath, DatabaseExeName) : iPath;
            if (File.Exists(exePath))
                System.Diagnostics.Process.Start(exePath);
        }

        /// <summary>
        /// Import of an analysis file: the GUI shows the import progress and the imported inputs;
        /// reading the file's results is the engine's.
        /// </summary>
        private void ImportDFMAnlysis(nuint inDocID, string iImportFilePath, InputParameters iInput)
        {
            if (string.IsNullOrEmpty(iImportFilePath) || !File.Exists(iImportFilePath))
                return;
            if (iInput != null)
                m_inputParams = iInput;
            SetImportProgressBarStatus((ulong)inDocID, 0);
            m_pIGUIApp.PopulateInputWidgetsWithImportData(inDocID, m_inputParams);
            m_mapDocIDVsAnalyticsImportFlag[(ulong)inDocID] = true;
            m_pIGUIApp.MarkImportCompletion(inDocID);
        }

        private unsafe void LoadDFXUsageTrackerDll()
        {
            if (m_DFXUsgaeTrackerModule == null)
                m_DFXUsgaeTrackerModule = Module1.LoadLibrary(Path.Combine(GetModuleFolder(), DFXUsageTrackerModuleName));
        }

        private unsafe void UnLoadDFXUsageTrackerDll()
        {
            if (m_DFXUsgaeTrackerModule != null)
                Module1.FreeLibrary(m_DFXUsgaeTrackerModule);
            m_DFXUsgaeTrackerModule = null;
        }

        private string GetEntityTypeString(GeoEntityType_e inEntType)
        {
            switch (inEntType)
            {
                case GeoEntityType_e.GEO_ET_GATELOC_FACE:
                case GeoEntityType_e.GEO_ET_IM_CAVITY_FACE:
                case GeoEntityType_e.GEO_ET_IM_CORE_FACE:
                case GeoEntityType_e.GEO_ET_SHUTOFF_FACE:
                    return "Face";
                case GeoEntityType_e.GEO_ET_GATELOC_EDGE:
                case GeoEntityType_e.GEO_ET_IM_CAVITY_EDGE:
                case GeoEntityType_e.GEO_ET_IM_CORE_EDGE:
                case GeoEntityType_e.GEO_ET_CARTIFICAL_PARTING_LINE:
                    return "Edge";
                case GeoEntityType_e.GEO_ET_FEATURE:
                    return "Feature";
                default:
                    return "Entity";
            }
        }

        /// <summary>The engine writes the DFM report (the host's): none here.</summary>
        private bool GenerateDfmReport(nuint inDocID)
        {
            return false;
        }

        /// <summary>The licence's execution level for the 3D PDF report: the host's licence check; none here.</summary>
        private int Get3DPDFReportLicenseStatus()
        {
            return (int)DFXExecutionLevel_e.DFX_EXECUTION_LEVEL_NONE;
        }

        // The assembly's component detail IDs, rolled-up costs and cost summary are the engine's
        // results (GUIApp.SetAsmComponentDetailID, AddComponent, SetTotalCost ...): none here.
        private void BindAsmComponentsDetailIDs(ulong inDocID) { }
        private void BindAssemblyRollUpCost(ulong inDocID) { }
        private void SetCostSummaryForAssembly(ulong inDocID) { }
        #endregion

        private unsafe Entity ToEntity(DFXEntity* iDFXEnt)
        {
            int nativeID = Module1.GetDFXEntityID(iDFXEnt);
            GeoEntityType_e entityType = Module1.GetDFXEntityType(iDFXEnt);
            return new Entity(Module1.IntToString(nativeID), ConstructEntityDisplayName(nativeID, entityType), (int)entityType, false);
        }

        private DfmDocType_e GetDocumentType()
        {
            if (m_eCadType == DfmCadType_e.CADTYPE_PART_DRAWING || m_eCadType == DfmCadType_e.CADTYPE_ASSEMBLY_DRAWING)
                return DfmDocType_e.DRW;
            if (m_eCadType == DfmCadType_e.CADTYPE_CATIA_PRODUCT)
                return DfmDocType_e.DFMDOC_ASSEMBLY;
            return DfmDocType_e.DFMDOC_PART;
        }

        /// <summary>With multithreaded execution the host's thread waits here until the user answers.</summary>
        private void WaitForUser(Func<bool> isAnswered)
        {
            if (!m_bIsMultithreadedExecutionSupported)
                return;
            while (!isAnswered())
                Module1.Sleep(500);
        }

        private static string GetModuleFolder()
        {
            return Path.GetDirectoryName(typeof(GuiConnector).Assembly.Location);
        }
    }
}
