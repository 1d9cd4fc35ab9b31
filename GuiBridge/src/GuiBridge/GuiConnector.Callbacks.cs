using System;
using System.Collections.Generic;
using System.IO;
using GUI;
using GUI.HelperClasses;
using GuiFramework;
using GuiFramework.RefDefinitions;
using GUI.Interface;

namespace GuiBridge
{
    /// <summary>
    /// The other half of the connector: its single instance, the host's entry points of Module1.GuiCalls.cs,
    /// the GUI's callbacks and the helpers the first half calls. What the native analysis engine
    /// (IDFXManager, IDFXAddin, the usage tracker) does or holds is reached through Module1's
    /// externs of the host library (NativeShells.cs); this half hands the host's calls on to the
    /// GUI, the GUI's requests on to the host, and keeps the workflow state.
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
        /// for every request it hands on to the host: the connector answers from what the host
        /// handed in, or hands the request on to the analysis engine behind m_pDfxManager.
        /// </summary>
        private unsafe void RegisterGuiCallbacks()
        {
            GUIApp gui = m_pIGUIApp;
            gui.SetInputOKDelegate(OnInputOK);
            gui.SetEntitySelectionOKDelegate(OnEntitySelectionOK);
            gui.SetMachineEntitySelectionOKDelegate(OnMachineEntitySelectionOK);
            gui.SetComponentSelectionOKDelegate(OnComponentSelectionOK);
            gui.SetMoldClassificationOKDelegate(OnMoldClassificationOK);
            gui.SetEditMachineSetupOkDelegate(OnEditMachineSetupOK);
            gui.SetCancelWorkflowDelegate(OnCancelWorkflow);
            gui.SetImportDFMAnalysisDelegate(ImportDFMAnlysis);
            gui.SetImportDFMAnlysisPLMDelegat(ImportDFMAnlysisForPLM);
            gui.SetOnTabChangedDelegate(OnTabChanged);
            gui.SetDfmReportDelegate(OnDfmReport);
            gui.SetDeleteImageDelegate(OnDeleteImage);
            gui.SetDeleteInstanceCommentsDelegate(OnDeleteComments);
            gui.SetInstanceCaptureCancelClickDelgeate(OnInastanceCaptureCancel);
            gui.SetViewCommentsDelgeate(OnViewComments);
            gui.SetEditMoldDataChangeDelegate(OnEditMoldDataChange);
            gui.SetAssemblyExecutionPathDelegate(GetAssemblyPath);
            gui.SetLoadUsageTrackerDelegate(LoadUsageTrackerDll);
            gui.SetStartLicenseCheckDelegate(StartLicenseCheck);
            gui.SetProcessStatusQueryDelegate(process => (int)(process == GuiConstants.CostProcess ? m_CostAnalysisStatus : m_DfxAnalysisStatus));
            gui.SetIsPartAnalysedDelegate(d => m_mapDocIDVsAnalysisDoneFlag.TryGetValue(d, out bool analysed) && analysed);
            gui.SetUpdateSettingDeleget(d => Module1.ReadGUISettings(m_pDfxManager, d, gui.GetSettingValues(d)));
            // A null backup handler means no backup is taken before an analysis (EventManager, InputOKClick).
            gui.SetModelBackUpDelegate(null);

            gui.SetComponentClickDelegate((d, components, zoom) => Module1.ComponentClick(m_pDfxManager, d, components, zoom));
            gui.SetMatChangeDelegate((material, process) => Module1.MatChange(m_pDfxManager, material, process));
            gui.SetProcessChangeDelegate((d, process) => Module1.ProcessChanged(m_pDfxManager, d, process));
            gui.SetInstanceSelectionDelegate((d, ids, rules, zoom) => Module1.InstanceSelection(m_pDfxManager, d, ids, rules, zoom));
            gui.SetZoomToFitDelegate((d, ids, rules, zoom) => Module1.ZoomToFit(m_pDfxManager, d, ids, rules, zoom));
            gui.SetEntitySelectionDelegate((d, entities, from, all, side, zoom, preview) => Module1.EntitySelection(m_pDfxManager, d, entities, from, all, side, zoom, preview));
            gui.SetCompleteEntitySelectionDelegate((nuint d, bool cancel, ref SelectedMoldEntities selected) => Module1.CompleteEntitySelection(m_pDfxManager, d, cancel, ref selected));
            gui.SetEditMoldClassificationData(d => Module1.InitializeEditMoldClassificationData(m_pDfxManager, d));
            gui.SetEditMachineSetupData(d => Module1.InitializeEditMachineSetupData(m_pDfxManager, d));
            gui.SetDFXServerStatusData(d => Module1.UpdateDFXServerDashBoardData(m_pDfxManager, d));
            gui.SetDFXServerRequestCancel((d, request) => Module1.CancelDFXServerRequest(m_pDfxManager, d, request));
            gui.SetFetchEntitiesDelegate((d, from, continuous, id) => Module1.FetchEntities(m_pDfxManager, d, from, continuous, id));
            gui.SetEntDirChangeDelegate((d, entity) => Module1.EntDirChanged(m_pDfxManager, d, entity));
            gui.SetFeatureSelectionDelegate((d, feature) => Module1.FeatureSelection(m_pDfxManager, d, feature));
            gui.SetSetupSelectionDelegate((d, setup) => Module1.MachineSetupSelection(m_pDfxManager, d, setup));
            gui.SetMachineFeatureSelectionDelegate((d, feature, zoom) => Module1.MachineFeatureSelection(m_pDfxManager, d, feature, zoom));
            gui.SetShowAllMachiningDirectionDelegate((d, setups) => Module1.ShowAllMachiningDirection(m_pDfxManager, d, setups));
            gui.SetQueryProcessListDelegate(docType => Module1.QueryProcessList(m_pDfxManager, docType));
            gui.SetRuleHelpDelegate((d, rule, category) => Module1.GetRuleHelp(m_pDfxManager, d, rule, category));
            gui.SetAsmCompCheckDelegate((nuint d, Entity entity, List<Entity> entities, ref bool similar) => Module1.GetAsmCompCheck(m_pDfxManager, d, entity, entities, ref similar));
            gui.SetCaptureImageDelegate((d, instance, rule, index) => Module1.CaptureImage(m_pDfxManager, d, instance, rule, index));
            gui.SetInstanceCaptureOkClickDelgeate((d, instances, modified) => Module1.InstanceCaptureOkClick(m_pDfxManager, d, instances, modified));
            gui.SetIgnoreInstanceDelgeate((d, instances) => Module1.IgnoreInstance(m_pDfxManager, d, instances));
            gui.SetPLMPopupMessage((d, modified) => Module1.PLMInstance(m_pDfxManager, d, modified));
            gui.SetIgnoreSimilarInstanceDelgeate((d, instances, ignore) => Module1.IgnoreSimilarInstance(m_pDfxManager, d, instances, ignore));
            gui.SetPopulateCheckmateResultsDelegate(d => Module1.PopulateCheckmateResults(m_pDfxManager, d));
            gui.SetFilterRulesDelgeate((d, groupBy, filterBy) => Module1.FilterRules(m_pDfxManager, d, groupBy, filterBy));
            gui.SetAddOpertaionDelegate((d, operation, detail) => Module1.AddOpertaions(m_pDfxManager, d, operation, detail));
            gui.SetRemoveOpertaionDelegate((d, operation) => Module1.RemoveOpertaions(m_pDfxManager, d, operation));
            gui.SetRemoveDetailDelegate((d, operation, detail) => Module1.RemoveDetail(m_pDfxManager, d, operation, detail));
            gui.SetEditDetailDelegate((d, operation, detail) => Module1.EditDetail(m_pDfxManager, d, operation, detail));
            gui.SetPopulateOpParamDelegate((d, operation, detail) => Module1.PopulateOperationParameters(m_pDfxManager, d, operation, detail));
            gui.SetCostReportDelegate((d, path) => Module1.CostReport(m_pDfxManager, d, path));
            gui.SetAddDetailsDelegate((d, operation) => Module1.AddDetails(m_pDfxManager, d, operation));
            gui.SetHighlightMoldTypeEntities((d, entities) => Module1.HighlightMoldTypeEntities(m_pDfxManager, d, entities));
            gui.SetHighlightAllMoldEntities((d, entities) => Module1.HighlightAllMoldEntities(m_pDfxManager, d, entities));
            gui.SetHighLightUnanalyzedFacesDelegate(d => Module1.HighLightUnanalyzedFaces(m_pDfxManager, d));
            gui.SetClearHighlightEntitiesDelegate(() => Module1.ClearHighlightEntities(m_pDfxManager));
            gui.SetTrackUsageDataDelegate(() => Module1.TrackUsageData(m_DFXUsgaeTrackerModule));
            gui.SetRestoreMachineSetupDelegate(() => Module1.RestoreMachineSetup(m_pDfxManager));
            gui.SetDeleteEntityFromSchemaDelegate((d, entity, from, id) => Module1.DeleteEntityFromSchema(m_pDfxManager, d, entity, from, id));
            gui.SetPreImportDFMAnalysisDelegate((d, path, input) => Module1.PreImportDFMAnalysis(m_pDfxManager, d, path, input));
            gui.SetExportDFMAnalysisDelegate((d, path) => Module1.ExportDFMAnlysis(m_pDfxManager, d, path));
            gui.SetGetPartingLineEntities((d, reference) => Module1.GetPartingLineEntities(m_pDfxManager, d, reference));
            gui.SetGetAutoImportPaths(d => Module1.GetAutoImportPaths(m_pDfxManager, d));
            gui.SetShowSettingWindowDelegate((d, owner) => Module1.ShowSettingWindow(m_pDfxManager, d, owner));
            gui.SetInitializeDfmReportDelegate((d, dir, excel, xml, pdf, pdf3D, eDrw, isExcel, isXml, isPdf, is3DPdf, isEDrw, xmlChoice, pdfChoice) =>
                Module1.InitializeDfmReport(m_pDfxManager, d, dir, excel, xml, pdf, pdf3D, eDrw, isExcel, isXml, isPdf, is3DPdf, isEDrw, xmlChoice, pdfChoice));
            gui.SetInitializeCostReportDelegate(d => Module1.InitializeCostReport(m_pDfxManager, d));
            gui.SetFilterRulesGroupDataDelegate((d, rules, entities, filterType) => Module1.FilterRulesGroupData(m_pDfxManager, d, rules, entities, filterType));
            gui.SetCloseGraphicalFilterDelegate(d => Module1.CloseGraphicalFilter(m_pDfxManager, d));
            gui.SetClosePartingLineDelegate(d => Module1.ClosePartingLine(m_pDfxManager, d));
            gui.SetCanPerformAnalysisDelegate(d => Module1.CanPerformAnalysis(m_pDfxManager, d));
            gui.SetPopulateDfmRecommDelegate((d, feature, rule) => Module1.PopulateDfmRecomm(m_pDfxManager, d, feature, rule));
            gui.SetPopulatePotentialSavingsDelegate((d, feature, name) => Module1.PopulatePotentialSavings(m_pDfxManager, d, feature, name));
            gui.SetGenerateDFMInputeFileDelegate((d, primary, secondary, create, moldType, thickness, editMold) =>
                Module1.GenerateDFMInputeFile(m_pDfxManager, d, primary, secondary, create, moldType, thickness, editMold));
            gui.SetDockWindowDelegate((d, owner, dock, height, width) => Module1.DockWindow(m_pDfxManager, d, owner, dock, height, width));
            gui.SetRuleFileChangeDelegate((nuint d, string ruleFile, ref bool stockSize, ref bool axialMisAligned) =>
                Module1.RuleFileChanged(m_pDfxManager, d, ruleFile, ref stockSize, ref axialMisAligned));
            gui.SetCompareCostDelegate(d => Module1.CompareCost(m_pDfxManager, d));
            gui.SetGetRelativeComponentIdsDelegate((d, detail, cost, costType) => Module1.GetRelativeComponentIds(m_pDfxManager, d, detail, cost, costType));
            gui.SetUpdateParentAssemblyComponentCostDelegate((d, detail, cost, costType) => Module1.UpdateParentAssemblyComponentCost(m_pDfxManager, d, detail, cost, costType));
            gui.SetCommitAssemblyComponentCostDelegate(d => Module1.CommitAssemblyComponentCost(m_pDfxManager, d));
            gui.SetRefreshAssemblyComponentCostDelegate(d => Module1.RefreshAssemblyComponentCost(m_pDfxManager, d));
            gui.SetAttachReportDelegate(d => Module1.AttachReport(m_pDfxManager, d));
            gui.SetIsPLMPartDelegate(d => Module1.IsPLMPart(m_pDfxManager, d));
            gui.SetGetReportLicenseStatusDelegate(() => Module1.GetReportLicenseStatus(m_pDfxManager));
            gui.SetValidateReportInputDelegate((d, dir) => Module1.ValidateReportInput(m_pDfxManager, d, dir));
            gui.SetPreImportDFMAnalysisPLMDelegat((d, path, input) => Module1.PreImportDFMAnalysisPLM(m_pDfxManager, d, path, input));
            gui.SetExportDFMAnlysisPLMDelegat(d => Module1.ExportDFMAnlysisPLM(m_pDfxManager, d));
            gui.SetSendCostDataToDatabase(d => Module1.SendCostDataToDatabase(m_pDfxManager, d));
            gui.SetSecEntitiesForEditMold(d => Module1.PopulateSecEntitiesForEditMold(m_pDfxManager, d));
            gui.SetIsAutoNominalThicknessCheck(d => Module1.IsAutoNominalThicknessCheck(m_pDfxManager, d));
            gui.SetIsEditMoldOptionCheckedDelegate(d => Module1.IsEditMoldOptionChecked(m_pDfxManager, d));
            gui.SetFetchEntitySelectionInputValuesDelegate((nuint d, ref InputParameters input) => Module1.FetchEntitySelectionInputValues(m_pDfxManager, d, ref input));
            gui.SetUpdateParametersDelegate(d => Module1.UpdateParameters(m_pDfxManager, d));
            gui.SetPLMRevisonDelegat(d => Module1.SetPLMRevison(m_pDfxManager, d));
            gui.SetAutoImportPLMDelegat(d => Module1.AutoImportResultsToPLM(m_pDfxManager, d));
            gui.SetUnHideAsmComp(d => Module1.UnHideAsmComp(m_pDfxManager, d));
            gui.SetCancleOnMainThread((d, stage) => Module1.CancelWorkflowManinThread(m_pDfxManager, d, stage));
            gui.SetFaceSelForEditMoldClassification((d, entities, classification, group) => Module1.EditMoldClassification(m_pDfxManager, d, entities, classification, group));
            gui.SetPartingLinesSelectionCompletedDelegate(d => Module1.PartingLinesSelectionCompleted(m_pDfxManager, d));
            gui.SetCollectSelectedComponentsDelegate(d => Module1.CollectSelectedComponents(m_pDfxManager, d));
            gui.SetIntermediateExportDelegate((d, path, input, moldGroups) => Module1.IntermediateExport(m_pDfxManager, d, path, input, moldGroups));
            gui.SetDownloadResultDelegate((d, request) => Module1.DownloadResult(m_pDfxManager, d, request));
            gui.SetRevulyticsSDKDelegate(() => Module1.RevulyticsSDK(m_DFXUsgaeTrackerModule));
            gui.SetIsAnalyticsParamEmptyDelegate(d => Module1.IsAnalyticsParamEmpty(m_pDfxManager, d));
            gui.SetSetSecondaryProcessDelegate((d, input) => Module1.SetSecondaryProcess(m_pDfxManager, d, input));
            gui.SetRuleFilesHaveSameProcessDelegate((d, process, ruleFiles) => Module1.RuleFilesHaveSameProcess(m_pDfxManager, d, process, ruleFiles));
        }

        /// <summary>
        /// The host checks the licences of the document; its cost module status then sets the
        /// GUI's cost controls, which also ends the wait of a closing window for this check. The
        /// host's DFM and cost input lists then fill the input widget.
        /// </summary>
        private unsafe bool StartLicenseCheck(nuint inDocID)
        {
            bool available = Module1.StartLicenseCheck(m_pDfxManager, inDocID, out int costModuleStatus);
            m_pIGUIApp.ConfigureCostControls(inDocID, costModuleStatus);
            Module1.GetDFMInputData(m_pDfxManager, inDocID, out List<string> materials, out List<string> grades, out List<string> ruleFiles, out List<string> processes);
            m_pIGUIApp.PopulateDFMInput(materials, grades, ruleFiles, processes);
            Module1.GetCostInputData(m_pDfxManager, inDocID, out List<string> plants, out List<string> costMaterials, out List<string> costGrades, out int quantity,
                out int annualQuantity, out int lifeCycle, out int cavities, out double toolingCost, out List<string> templates, out List<string> cuttingProcesses);
            m_pIGUIApp.PopulateCostInput(plants, costMaterials, costGrades, quantity, annualQuantity, lifeCycle, cavities, toolingCost, templates, cuttingProcesses);
            return available;
        }

        #region Workflow callbacks from the GUI
        // Each confirmation keeps the user's input, hands it on to the host and, where a Populate*
        // call of the host waits for it, sets that call's flag.
        private unsafe void OnInputOK(nuint inDocID, InputParameters inputParams, bool iProfileExecutionInProgress)
        {
            m_inputParams = inputParams ?? m_inputParams;
            m_bProfileExecutionInProgress = iProfileExecutionInProgress;
            m_CancelWorkFlowFlag = false;
            ClearProcessProgressFlags();
            m_SetComponentSelectionFlag = m_SetMoldClassificationFlag = m_SetEditMachiningSetupFlag = false;
            Module1.InputOK(m_pDfxManager, inDocID, m_inputParams, iProfileExecutionInProgress);
        }

        private unsafe void OnEntitySelectionOK(nuint inDocID, InputParameters inputParams)
        {
            m_inputParams = inputParams ?? m_inputParams;
            Module1.EntitySelectionOK(m_pDfxManager, inDocID, m_inputParams);
            m_SetDefaultEntitiesFlag = true;
        }

        private unsafe void OnMachineEntitySelectionOK(nuint inDocID, InputParameters inputParams, int selectedMachiningType)
        {
            m_inputParams = inputParams ?? m_inputParams;
            Module1.MachineEntitySelectionOK(m_pDfxManager, inDocID, m_inputParams, selectedMachiningType);
            m_SetMachineEntitiesFlag = true;
        }

        private unsafe void OnComponentSelectionOK(nuint inDocID, InputParameters inputParams)
        {
            m_inputParams = inputParams ?? m_inputParams;
            Module1.ComponentSelectionOK(m_pDfxManager, inDocID, m_inputParams);
            m_SetComponentSelectionFlag = true;
        }

        private unsafe void OnMoldClassificationOK(nuint inDocID, InputParameters inputParams, MoldGroupsChangeData moldGroupsChangeData)
        {
            m_inputParams = inputParams ?? m_inputParams;
            Module1.MoldClassificationOK(m_pDfxManager, inDocID, m_inputParams, moldGroupsChangeData);
            m_SetMoldClassificationFlag = true;
        }

        private unsafe void OnEditMachineSetupOK(nuint inDocID, InputParameters inputParams, List<MachineSetup> setupChangeData)
        {
            m_inputParams = inputParams ?? m_inputParams;
            Module1.EditMachineSetupOK(m_pDfxManager, inDocID, m_inputParams, setupChangeData);
            m_SetEditMachiningSetupFlag = true;
        }

        /// <summary>
        /// A cancel ends every wait for user input, so the host's Populate* calls return with the
        /// cancel state.
        /// </summary>
        private unsafe void OnCancelWorkflow(nuint inDocID, WorkflowStage stageForCancellation, nuint inDocIDAnalysisRunning)
        {
            m_CancelWorkFlowFlag = true;
            m_SetDefaultEntitiesFlag = m_SetMachineEntitiesFlag = m_SetComponentSelectionFlag = true;
            m_SetMoldClassificationFlag = m_SetEditMachiningSetupFlag = true;
            Module1.CancelWorkflow(m_pDfxManager, inDocID, stageForCancellation, inDocIDAnalysisRunning);
        }
        #endregion

        #region Entry points of Module1.GuiCalls.cs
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
        /// Makes the document the active one in the GUI (created on its first call) with the
        /// host's file name, document and CAD type, PLM state and settings. A document set while
        /// none is open also reads the host's threading, log folder and version data and
        /// initializes the GUI with them.
        /// </summary>
        public unsafe void SetDocument(ulong docID)
        {
            if (m_mapDocIDTempFolder.Count == 0)
            {
                Module1.GetSessionData(m_pDfxManager, out int parentCadType, out m_bIsMultithreadedExecutionSupported,
                    out string logDirectory, out List<string> versionData);
                m_pIGUIApp.Initialize(versionData, parentCadType, logDirectory, m_bIsMultithreadedExecutionSupported);
            }
            m_mapDocIDTempFolder[docID] = Path.GetTempPath();
            m_pIGUIApp.SetDocument((nuint)docID, Module1.GetDocumentName(m_pDfxManager, docID), (int)Module1.GetDocumentType(m_pDfxManager, docID, out m_eCadType),
                Module1.IsPLMPart(m_pDfxManager, docID), m_IsMultiBodyPart);
            Module1.ReadGUISettings(m_pDfxManager, docID, m_pIGUIApp.GetSettingValues((nuint)docID));
            GC.KeepAlive(this);
        }

        public void CloseDocument(ulong docID)
        {
            nuint inDocID = (nuint)docID;
            m_pIGUIApp.CleanupDocument(inDocID);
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

        /// <summary>
        /// Hands the host's component tree to the GUI, opens the component selection widget for the
        /// input of the run (on the main window's thread, through the main window's widgets by
        /// process type) and waits for the user's choice, like PopulateDefaultEntity.
        /// </summary>
        public unsafe bool PopulateComponentSelection(ulong docID)
        {
            if (!m_CancelWorkFlowFlag && !m_SetComponentSelectionFlag)
            {
                m_pIGUIApp.SetAssemblyComponents((nuint)docID, Module1.GetAssemblyComponents(m_pDfxManager, docID));
                WidgetManager widgetMgr = m_pIGUIApp.GetWidgetManager((nuint)docID);
                if (widgetMgr != null && widgetMgr.AppMainWindow != null)
                    widgetMgr.AppMainWindow.Dispatcher.Invoke(() => widgetMgr.OnUpdate(new Hint(HintType.DFX_FILE_IMPORT), m_inputParams));
                WaitForUser(() => m_SetComponentSelectionFlag);
            }
            GC.KeepAlive(this);
            return m_CancelWorkFlowFlag;
        }

        /// <summary>Shows the engine's mold-face classification for editing and waits for the user.</summary>
        public unsafe bool PopulateMoldFaceClassificationResult(ulong docID)
        {
            if (!m_CancelWorkFlowFlag && !m_SetMoldClassificationFlag)
            {
                m_pIGUIApp.InitializeMoldEntities((nuint)docID, Module1.InitializeEditMoldClassificationData(m_pDfxManager, docID),
                    m_bLastRememberedMoldDataPopulated, m_inputParams.ThermoMoldType, m_inputParams.InjectionMoldType);
                WaitForUser(() => m_SetMoldClassificationFlag);
            }
            GC.KeepAlive(this);
            return m_CancelWorkFlowFlag;
        }

        public unsafe bool PopulateEditMachiningSetupData(ulong docID)
        {
            if (!m_CancelWorkFlowFlag && !m_SetEditMachiningSetupFlag)
            {
                m_pIGUIApp.InitializeSetupData((nuint)docID, Module1.InitializeEditMachineSetupData(m_pDfxManager, docID), false);
                WaitForUser(() => m_SetEditMachiningSetupFlag);
            }
            GC.KeepAlive(this);
            return m_CancelWorkFlowFlag;
        }

        /// <summary>
        /// The run ended: when all its execution completed the GUI shows the completion, otherwise
        /// (error or user) it leaves its running state.
        /// </summary>
        public void ResetWorkflowExecution(ulong docID, DFXExecutionStatus_e errorCode)
        {
            if (errorCode == DFXExecutionStatus_e.ALL_EXECUTION_COMPLETED)
            {
                OnAllExecutionCompleted(docID);
                return;
            }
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

        /// <summary>Hands the engine's savings per feature to the GUI; true when there were any.</summary>
        private unsafe bool SetFeaturePotentialSavingsResults(ulong inDocID)
        {
            Dictionary<string, double> savings = Module1.GetFeaturePotentialSavings(m_pDfxManager, inDocID);
            foreach (KeyValuePair<string, double> feature in savings)
                m_pIGUIApp.SetFeaturePotentialSavings((nuint)inDocID, feature.Key, feature.Value);
            return savings.Count > 0;
        }

        /// <summary>The engine's default entities for the process of the run.</summary>
        private unsafe List<Entity> InitializeDefaultSelectedEntities(nuint docID)
        {
            return Module1.GetDefaultSelectedEntities(m_pDfxManager, docID, m_inputParams);
        }

        /// <summary>The add-in interface of the DFX add-in module, loaded on first use.</summary>
        private unsafe IDFXAddin* GetDFXAddin()
        {
            if (m_hDFXAddinModule == null)
                m_hDFXAddinModule = Module1.LoadLibrary(Path.Combine(GetModuleFolder(), DFXAddinModuleName));
            return Module1.GetDFXAddinInterface(m_hDFXAddinModule);
        }

        /// <summary>Starts the database tool found in the given folder.</summary>
        private void LaunchDatabaseExe(string iPath)
        {
            string exePath = Directory.Exists(iPath) ? Path.Combine(iPath, DatabaseExeName) : iPath;
            if (File.Exists(exePath))
                System.Diagnostics.Process.Start(exePath);
        }

        /// <summary>
        /// Import of an analysis file: the engine reads it and hands back the imported inputs, which
        /// the GUI then shows.
        /// </summary>
        private unsafe void ImportDFMAnlysis(nuint inDocID, string iImportFilePath, InputParameters iInput)
        {
            SetImportProgressBarStatus((ulong)inDocID, 0);
            m_inputParams = Module1.ImportDFMAnlysis(m_pDfxManager, inDocID, iImportFilePath, iInput ?? m_inputParams);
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

        /// <summary>The engine writes the DFM report; true when it was written.</summary>
        private unsafe bool GenerateDfmReport(nuint inDocID)
        {
            return Module1.GenerateDfmReport(m_pDfxManager, inDocID);
        }

        /// <summary>The licence's execution level for the 3D PDF report (DFXExecutionLevel_e).</summary>
        private unsafe int Get3DPDFReportLicenseStatus()
        {
            return Module1.Get3DPDFReportLicenseStatus(m_pDfxManager);
        }

        // The engine binds the assembly's component detail IDs, rolled-up costs and cost summary
        // into the GUI (GUIApp.SetAsmComponentDetailID, AddComponent, SetTotalCost ...).
        private unsafe void BindAsmComponentsDetailIDs(ulong inDocID) { Module1.BindAsmComponentsDetailIDs(m_pDfxManager, inDocID, m_pIGUIApp); }
        private unsafe void BindAssemblyRollUpCost(ulong inDocID) { Module1.BindAssemblyRollUpCost(m_pDfxManager, inDocID, m_pIGUIApp); }
        private unsafe void SetCostSummaryForAssembly(ulong inDocID) { Module1.SetCostSummaryForAssembly(m_pDfxManager, inDocID, m_pIGUIApp); }
        #endregion

        private unsafe Entity ToEntity(DFXEntity* iDFXEnt)
        {
            int nativeID = Module1.GetDFXEntityID(iDFXEnt);
            GeoEntityType_e entityType = Module1.GetDFXEntityType(iDFXEnt);
            return new Entity(Module1.IntToString(nativeID), ConstructEntityDisplayName(nativeID, entityType), (int)entityType, false);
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
