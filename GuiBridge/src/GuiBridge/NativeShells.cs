// Native types and functions of the CAD host's analysis engine and of the C++ runtime that the
// GUI bridge (GuiConnector, Module1.GuiCalls.cs) passes around. They belong to the host and are not
// rebuilt: types are opaque shells used only through pointers, enums carry the names the bridge
// uses, and the functions that read native containers or that the connector hands the GUI's
// callbacks on to are declared as the host library's (extern): they exist only inside the CAD
// host process.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using GUI;
using GUI.ViewModels;
using GuiBridge;
using GuiFramework;
using GuiFramework.RefDefinitions;

public struct HWND__ { }
public struct HINSTANCE__ { }
public struct IDFXManager { }
public struct IDFXAddin { }
public struct CDFMResultInfo { }
public struct DFXEntity { }
/// <summary>std::vector&lt;double&gt;</summary>
public struct Block24Item29 { }
/// <summary>std::vector&lt;EntityInfo&gt;</summary>
public struct Block24Item46 { }

public struct EntityInfo
{
    public int unique_id;
}

namespace std
{
    /// <summary>std::wstring</summary>
    public struct bk { }
    /// <summary>std::vector&lt;std::wstring&gt;</summary>
    public struct bu { }
}

public enum GeoCompletionStatus_e { GEO_NOT_STARTED, GEO_IN_PROGRESS, GEO_COMPLETED }
public enum GeoProcessType_e { GEO_PROCESS_NONE }
public enum GeoEntityType_e
{
    GEO_ET_NONE, GEO_ET_GATELOC_FACE, GEO_ET_GATELOC_EDGE, GEO_ET_IM_CAVITY_EDGE, GEO_ET_IM_CAVITY_FACE, GEO_ET_IM_CORE_EDGE,
    GEO_ET_IM_CORE_FACE, GEO_ET_SHUTOFF_FACE, GEO_ET_CARTIFICAL_PARTING_LINE, GEO_ET_FEATURE
}
public enum DfmCadType_e { CADTYPE_FEATURE_PART, CADTYPE_PART_DRAWING, CADTYPE_ASSEMBLY_DRAWING, CADTYPE_CATIA_PART, CADTYPE_CATIA_PRODUCT }
public enum DFXError_e
{
    DFX_NO_ERROR, DFX_ERROR_ANALYSIS_NOT_RUNNING, DFX_ERROR_COSTING_NOT_DONE, DFX_ERROR_INJ_MLD_COOLING_NOT_DONE,
    DFX_ERROR_ELECTRODE_EXPORT_NOT_DONE, DFX_ERROR_EDRAWING_REPORT_NOT_DONE
}
public enum DFXAddinErrorCode_e
{
    DFM_ERR_WRON_IM_FACE_SELECTION, DFM_ERR_WRONG_IM_EDGE_SELECTION, DFM_ERR_WRONG_SHUTOFF_FACE_SELECTION, DFM_ERR_WRONG_PATING_EDGE_SELECTION,
    DFM_ERR_WRONG_FEATURE_SELECTION, DFM_ERR_PLM_BAD_INPUT, DFM_ERR_PLM_CONFIG_NOT_FOUND, DFM_ERR_PLM_BAD_CONFIG, DFM_ERR_PLM_CANT_ACCESS,
    DFM_ERR_PLM_OBJECT_NOT_FOUND, DFM_ERR_PLM_BAD_CONTEXT, DFM_ERR_PLM_CANT_WRITE, DFM_ERR_PLM_COMMUNICATION, DFM_ERR_PLM_PART_NOT_CHECKOUT,
    DFM_ERR_PLM_UPLOAD_NOT_SUCCESSFUL
}
public enum DFXEntityType
{
    DFX_ENTITY_TYPE_NONE, DFX_ENTITY_TYPE_GATEWAY_FACE, DFX_ENTITY_TYPE_GATEWAY_EDGE, DFX_ENTITY_TYPE_IM_CAVITY_EDGE, DFX_ENTITY_TYPE_IM_CAVITY_FACE,
    DFX_ENTITY_TYPE_IM_CORE_EDGE, DFX_ENTITY_TYPE_IM_CORE_FACE, DFX_ENTITY_TYPE_SHUTOFF_FACE, DFX_ENTITY_TYPE_CARTIFICAL_PARTING_LINE, DFX_ENTITY_TYPE_FEATURE
}
public enum DFXGraphicRuleOption_e { DFX_PERSISTENT_GRAPHIC_RULE_ON_HOVER, DFX_PERSISTENT_GRAPHIC_RULE_ON_ROW_SELECT }
public enum DFXGraphicRuleOptions { DFX_PERSISTENT_GRAPHIC_RULE_ON_HOVER, DFX_PERSISTENT_GRAPHIC_RULE_ON_ROW_SELECT }
public enum DFXColor_e
{
    DFX_COLOR_WHITE, DFX_COLOR_RED, DFX_COLOR_MAGENTA, DFX_COLOR_BLUE, DFX_COLOR_DARK_GREEN, DFX_COLOR_YELLOW, DFX_COLOR_CYAN, DFX_COLOR_BLACK
}
public enum DFXExecutionLevel_e { DFX_EXECUTION_LEVEL_NONE, DFX_EXECUTION_LEVEL_QUALITATIVE }
public enum GRAPHICS_CONTROL
{
    GRAPHICS_NORMAL, GRAPHICS_HIGHLIGHT, GRAPHICS_NORMAL_COLOR, GRAPHICS_NORMAL_TOPO_COLORED_POINT, GRAPHICS_NORMAL_TOPO_PSEUDOCOLORED_POINT
}
public enum GraphicsForFeature
{
    OCCURRENCE_GRAPHICS_ON_HOVER, OCCURRENCE_GRAPHICS_ON_SELECTED_ROW, FEATURE_INFO_GRAPHICS_ON_SELECTED_ROW, FEATURE_INFO_GRAPHICS_ON_HOVER,
    INJECTION_FEATURE_INFO_FEATURE_SELECTED, INJECTION_FEATURE_INFO_HYPERLINK_CLICKED
}
public enum MarkupColours { RED, MAGENTA, BLUE, DARK_GREEN, YELLOW, CYAN, BLACK }
public enum DFMEntitySelectionSource { }

internal partial class Module1
{
    /// <summary>The one connector of this process, created on first use.</summary>
    internal static GuiConnector GetConnectorInstance_CLR()
    {
        return GuiConnector.GetConnectorInstance();
    }

    internal static void Sleep(int milliseconds)
    {
        System.Threading.Thread.Sleep(milliseconds);
    }

    internal static string IntToString(int value)
    {
        return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    [DllImport("kernel32.dll", SetLastError = true)]
    internal static extern unsafe int FreeLibrary(HINSTANCE__* hLibModule);

    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    internal static extern unsafe HINSTANCE__* LoadLibrary(string lpLibFileName);

    // Accessors of native containers and engine results (host library).
    internal static extern unsafe void AssignString(std.bk* target, char* source);
    internal static extern unsafe char* GetStringData(std.bk* str);
    internal static extern unsafe ulong GetStringVectorSize(std.bu* vec);
    internal static extern unsafe std.bk* GetStringVectorItem(std.bu* vec, ulong index);
    internal static extern unsafe ulong GetDoubleVectorSize(Block24Item29* vec);
    internal static extern unsafe bool IsDoubleVectorEmpty(Block24Item29* vec);
    internal static extern unsafe ulong GetEntityVectorSize(Block24Item46* vec);
    internal static extern unsafe EntityInfo* GetEntityVectorItem(Block24Item46* vec, ulong index);
    internal static extern unsafe int GetResultGraphicsOption(CDFMResultInfo* resultInfo);
    internal static extern unsafe int GetDFXEntityID(DFXEntity* entity);
    internal static extern unsafe GeoEntityType_e GetDFXEntityType(DFXEntity* entity);

    // The analysis engine's side (IDFXManager, IDFXAddin, the usage tracker): the connector hands
    // the GUI's callbacks and requests on to these, and reads through them what the host holds.
    // The host library marshals the managed values to its own structures.
    internal static extern unsafe void GetSessionData(IDFXManager* manager, out int parentCadType, out bool isMultithreadedExecutionSupported,
        out string logDirectory, out List<string> versionData);
    internal static extern unsafe DfmDocType_e GetDocumentType(IDFXManager* manager, ulong docID, out DfmCadType_e cadType);
    internal static extern unsafe void GetDFMInputData(IDFXManager* manager, ulong docID, out List<string> materials, out List<string> grades,
        out List<string> ruleFiles, out List<string> processes);
    internal static extern unsafe void GetCostInputData(IDFXManager* manager, ulong docID, out List<string> plants, out List<string> materials,
        out List<string> grades, out int quantity, out int annualQuantity, out int lifeCycle, out int cavities, out double toolingCost,
        out List<string> templates, out List<string> cuttingProcesses);
    internal static extern unsafe AssemblyComponent GetAssemblyComponents(IDFXManager* manager, ulong docID);
    internal static extern unsafe string GetDocumentName(IDFXManager* manager, ulong docID);
    internal static extern unsafe bool IsPLMPart(IDFXManager* manager, ulong docID);
    internal static extern unsafe void ReadGUISettings(IDFXManager* manager, ulong docID, GUISettingValues settings);
    internal static extern unsafe IDFXAddin* GetDFXAddinInterface(HINSTANCE__* addinModule);
    internal static extern unsafe bool StartLicenseCheck(IDFXManager* manager, ulong docID, out int costModuleStatus);
    internal static extern unsafe void ReadLicenseStatus(LicenseStatusWindowVM licenseStatus);
    internal static extern unsafe List<Entity> GetDefaultSelectedEntities(IDFXManager* manager, ulong docID, InputParameters input);
    internal static extern unsafe Dictionary<string, double> GetFeaturePotentialSavings(IDFXManager* manager, ulong docID);
    internal static extern unsafe bool GenerateDfmReport(IDFXManager* manager, ulong docID);
    internal static extern unsafe int Get3DPDFReportLicenseStatus(IDFXManager* manager);
    internal static extern unsafe void BindAsmComponentsDetailIDs(IDFXManager* manager, ulong docID, GUIApp gui);
    internal static extern unsafe void BindAssemblyRollUpCost(IDFXManager* manager, ulong docID, GUIApp gui);
    internal static extern unsafe void SetCostSummaryForAssembly(IDFXManager* manager, ulong docID, GUIApp gui);
    internal static extern unsafe InputParameters ImportDFMAnlysis(IDFXManager* manager, ulong docID, string importFilePath, InputParameters input);
    internal static extern unsafe void InputOK(IDFXManager* manager, ulong docID, InputParameters input, bool profileExecutionInProgress);
    internal static extern unsafe void EntitySelectionOK(IDFXManager* manager, ulong docID, InputParameters input);
    internal static extern unsafe void MachineEntitySelectionOK(IDFXManager* manager, ulong docID, InputParameters input, int selectedMachiningType);
    internal static extern unsafe void ComponentSelectionOK(IDFXManager* manager, ulong docID, InputParameters input);
    internal static extern unsafe void MoldClassificationOK(IDFXManager* manager, ulong docID, InputParameters input, MoldGroupsChangeData moldGroups);
    internal static extern unsafe void EditMachineSetupOK(IDFXManager* manager, ulong docID, InputParameters input, List<MachineSetup> setups);
    internal static extern unsafe void CancelWorkflow(IDFXManager* manager, ulong docID, WorkflowStage stage, ulong docIDAnalysisRunning);
    internal static extern unsafe void CancelWorkflowManinThread(IDFXManager* manager, ulong docID, WorkflowStage stage);
    internal static extern unsafe void ComponentClick(IDFXManager* manager, ulong docID, List<Entity> components, bool zoomToFit);
    internal static extern unsafe List<string> MatChange(IDFXManager* manager, string material, string process);
    internal static extern unsafe List<string> ProcessChanged(IDFXManager* manager, ulong docID, string process);
    internal static extern unsafe void InstanceSelection(IDFXManager* manager, ulong docID, List<string> instanceIDs, List<int> ruleIDs, bool zoom);
    internal static extern unsafe void ZoomToFit(IDFXManager* manager, ulong docID, List<string> instanceIDs, List<int> ruleIDs, bool zoom);
    internal static extern unsafe void EntitySelection(IDFXManager* manager, ulong docID, List<Entity> entities, string selectionFrom, bool highlightAll,
        int sideActionIndex, bool zoom, bool previewEntityGroup);
    internal static extern unsafe void CompleteEntitySelection(IDFXManager* manager, ulong docID, bool cancel, ref SelectedMoldEntities selected);
    internal static extern unsafe List<EntitiesofMoldType> InitializeEditMoldClassificationData(IDFXManager* manager, ulong docID);
    internal static extern unsafe List<MachineSetup> InitializeEditMachineSetupData(IDFXManager* manager, ulong docID);
    internal static extern unsafe List<DFXServerResponseData> UpdateDFXServerDashBoardData(IDFXManager* manager, ulong docID);
    internal static extern unsafe bool CancelDFXServerRequest(IDFXManager* manager, ulong docID, string requestID);
    internal static extern unsafe string DownloadResult(IDFXManager* manager, ulong docID, string requestID);
    internal static extern unsafe void FetchEntities(IDFXManager* manager, ulong docID, string selectionFrom, bool continuous, string entityID);
    internal static extern unsafe void EntDirChanged(IDFXManager* manager, ulong docID, Entity entity);
    internal static extern unsafe void FeatureSelection(IDFXManager* manager, ulong docID, string featureName);
    internal static extern unsafe void MachineSetupSelection(IDFXManager* manager, ulong docID, MachineSetup setup);
    internal static extern unsafe void MachineFeatureSelection(IDFXManager* manager, ulong docID, Feature feature, bool zoom);
    internal static extern unsafe void ShowAllMachiningDirection(IDFXManager* manager, ulong docID, List<MachineSetup> setups);
    internal static extern unsafe List<string> QueryProcessList(IDFXManager* manager, DfmDocType_e docType);
    internal static extern unsafe void GetRuleHelp(IDFXManager* manager, ulong docID, string ruleName, string ruleCategory);
    internal static extern unsafe void GetAsmCompCheck(IDFXManager* manager, ulong docID, Entity entity, List<Entity> entities, ref bool similar);
    internal static extern unsafe string CaptureImage(IDFXManager* manager, ulong docID, string instanceID, int ruleID, string index);
    internal static extern unsafe void InstanceCaptureOkClick(IDFXManager* manager, ulong docID, List<Instance> instances, bool modified);
    internal static extern unsafe void IgnoreInstance(IDFXManager* manager, ulong docID, List<Instance> instances);
    internal static extern unsafe void IgnoreSimilarInstance(IDFXManager* manager, ulong docID, List<Instance> instances, bool ignore);
    internal static extern unsafe void PLMInstance(IDFXManager* manager, ulong docID, bool plmDataModified);
    internal static extern unsafe void PopulateCheckmateResults(IDFXManager* manager, ulong docID);
    internal static extern unsafe List<RulesGroup> FilterRules(IDFXManager* manager, ulong docID, string groupBy, string filterBy);
    internal static extern unsafe void FilterRulesGroupData(IDFXManager* manager, ulong docID, List<Rule> failedRules, List<Entity> entities, string filterType);
    internal static extern unsafe bool AddOpertaions(IDFXManager* manager, ulong docID, long operationNo, long detailNo);
    internal static extern unsafe bool RemoveOpertaions(IDFXManager* manager, ulong docID, long operationNo);
    internal static extern unsafe bool AddDetails(IDFXManager* manager, ulong docID, long operationNo);
    internal static extern unsafe bool RemoveDetail(IDFXManager* manager, ulong docID, long operationNo, long detailNo);
    internal static extern unsafe bool EditDetail(IDFXManager* manager, ulong docID, long operationNo, long detailNo);
    internal static extern unsafe bool PopulateOperationParameters(IDFXManager* manager, ulong docID, long operationNo, long detailNo);
    internal static extern unsafe void CostReport(IDFXManager* manager, ulong docID, string costReportFilePath);
    internal static extern unsafe void InitializeCostReport(IDFXManager* manager, ulong docID);
    internal static extern unsafe void InitializeDfmReport(IDFXManager* manager, ulong docID, string reportDirectory, string excelPath, string xmlPath,
        string pdfPath, string pdf3DPath, string eDrwPath, bool excel, bool xml, bool pdf, bool pdf3D, bool eDrw, string xmlChoice, string pdfChoice);
    internal static extern unsafe bool ValidateReportInput(IDFXManager* manager, ulong docID, string reportDirectory);
    internal static extern unsafe void AttachReport(IDFXManager* manager, ulong docID);
    internal static extern unsafe int GetReportLicenseStatus(IDFXManager* manager);
    internal static extern unsafe void HighlightMoldTypeEntities(IDFXManager* manager, ulong docID, EntitiesofMoldType entities);
    internal static extern unsafe void HighlightAllMoldEntities(IDFXManager* manager, ulong docID, List<EntitiesofMoldType> entities);
    internal static extern unsafe void HighLightUnanalyzedFaces(IDFXManager* manager, ulong docID);
    internal static extern unsafe void ClearHighlightEntities(IDFXManager* manager);
    internal static extern unsafe void RestoreMachineSetup(IDFXManager* manager);
    internal static extern unsafe void TrackUsageData(HINSTANCE__* usageTracker);
    internal static extern unsafe void RevulyticsSDK(HINSTANCE__* usageTracker);
    internal static extern unsafe void DeleteEntityFromSchema(IDFXManager* manager, ulong docID, Entity entity, string selectionFrom, string entityID);
    internal static extern unsafe void PreImportDFMAnalysis(IDFXManager* manager, ulong docID, string importFilePath, InputParameters input);
    internal static extern unsafe string PreImportDFMAnalysisPLM(IDFXManager* manager, ulong docID, string importFilePath, InputParameters input);
    internal static extern unsafe bool ExportDFMAnlysis(IDFXManager* manager, ulong docID, string exportFilePath);
    internal static extern unsafe bool ExportDFMAnlysisPLM(IDFXManager* manager, ulong docID);
    internal static extern unsafe void IntermediateExport(IDFXManager* manager, ulong docID, string exportPath, InputParameters input, MoldGroupsChangeData moldGroups);
    internal static extern unsafe void AutoImportResultsToPLM(IDFXManager* manager, ulong docID);
    internal static extern unsafe void SetPLMRevison(IDFXManager* manager, ulong docID);
    internal static extern unsafe List<Entity> GetPartingLineEntities(IDFXManager* manager, ulong docID, Entity referenceEntity);
    internal static extern unsafe List<string> GetAutoImportPaths(IDFXManager* manager, ulong docID);
    internal static extern unsafe void ShowSettingWindow(IDFXManager* manager, ulong docID, IntPtr guiWindow);
    internal static extern unsafe void CloseGraphicalFilter(IDFXManager* manager, ulong docID);
    internal static extern unsafe void ClosePartingLine(IDFXManager* manager, ulong docID);
    internal static extern unsafe void PartingLinesSelectionCompleted(IDFXManager* manager, ulong docID);
    internal static extern unsafe int CanPerformAnalysis(IDFXManager* manager, ulong docID);
    internal static extern unsafe string PopulateDfmRecomm(IDFXManager* manager, ulong docID, string featureName, int ruleID);
    internal static extern unsafe List<FeatureCostSavingDetails> PopulatePotentialSavings(IDFXManager* manager, ulong docID, int featureID, string featureName);
    internal static extern unsafe void GenerateDFMInputeFile(IDFXManager* manager, ulong docID, List<Entity> primaryEntities, List<Entity> secondaryEntities,
        bool createInputFile, int moldType, string nominalWallThickness, bool editMoldChecked);
    internal static extern unsafe void DockWindow(IDFXManager* manager, ulong docID, IntPtr ownerWindow, bool dock, double height, double width);
    internal static extern unsafe Dictionary<string, bool> RuleFileChanged(IDFXManager* manager, ulong docID, string ruleFile, ref bool prefStockSizeRuleSelected,
        ref bool axialMisAlignedRuleSelected);
    internal static extern unsafe List<string> RuleFilesHaveSameProcess(IDFXManager* manager, ulong docID, string process, List<string> ruleFiles);
    internal static extern unsafe CostComparison CompareCost(IDFXManager* manager, ulong docID);
    internal static extern unsafe List<string> GetRelativeComponentIds(IDFXManager* manager, ulong docID, uint detailID, double costChanged, string costType);
    internal static extern unsafe void UpdateParentAssemblyComponentCost(IDFXManager* manager, ulong docID, uint detailID, double costChanged, string costType);
    internal static extern unsafe void CommitAssemblyComponentCost(IDFXManager* manager, ulong docID);
    internal static extern unsafe void RefreshAssemblyComponentCost(IDFXManager* manager, ulong docID);
    internal static extern unsafe void SendCostDataToDatabase(IDFXManager* manager, ulong docID);
    internal static extern unsafe List<Entity> PopulateSecEntitiesForEditMold(IDFXManager* manager, ulong docID);
    internal static extern unsafe SelectedMoldEntities EditMoldClassification(IDFXManager* manager, ulong docID, List<Entity> entities, int parentClassificationIndex,
        int moldGroupIndex);
    internal static extern unsafe bool IsAutoNominalThicknessCheck(IDFXManager* manager, ulong docID);
    internal static extern unsafe bool IsEditMoldOptionChecked(IDFXManager* manager, ulong docID);
    internal static extern unsafe bool IsAnalyticsParamEmpty(IDFXManager* manager, ulong docID);
    internal static extern unsafe void FetchEntitySelectionInputValues(IDFXManager* manager, ulong docID, ref InputParameters input);
    internal static extern unsafe void UpdateParameters(IDFXManager* manager, ulong docID);
    internal static extern unsafe void UnHideAsmComp(IDFXManager* manager, ulong docID);
    internal static extern unsafe List<string> CollectSelectedComponents(IDFXManager* manager, ulong docID);
    internal static extern unsafe void SetSecondaryProcess(IDFXManager* manager, ulong docID, InputParameters input);
}
