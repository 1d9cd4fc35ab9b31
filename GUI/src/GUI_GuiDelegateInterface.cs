/*
 * Declares the shared vocabulary between the GUI and the code bound to its delegates: enums and
 * small structs passed both ways, cost interfaces the GUI reads and fills, and delegate types
 * through which the GUI calls out for analysis, selection, highlighting, import, export, report
 * and cost work. Most delegates take a nuint document id as their first argument, so each call
 * names the document it concerns. The cost interfaces form a tree: an operation list holds
 * operations, and each operation holds a detail list and points to a setup object and a detail
 * object that point back to it. Nothing here runs on its own; all behaviour lives in the
 * implementers and the bound methods.
 */
using System;
using System.Collections.Generic;
using GuiFramework;
using System.ComponentModel;

namespace GUI
{
    public enum RuleFilters
    {
        /// <summary>
        /// Each member is a distinct bit (1 and 2), so a filter can hold both at once as
        /// Recommended | Alert (3) and be tested with &amp;.
        /// </summary>
        Recommended = 0x1,
        Alert = 0x2
    }

    public enum MoldClassification_e
    {
        /// <summary>
        /// Members take implicit values in declaration order, Core 0, Cavity 1, Side_Action 2,
        /// Others 3, so anything that stores or passes these as integers depends on this order
        /// staying fixed.
        /// </summary>
        Core,
        Cavity,
        Side_Action,      
        Others        
    }

    /// <summary>
    /// Extends INotifyPropertyChanged, so implementers are expected to raise PropertyChanged when a
    /// setter changes a value, letting bound views refresh.
    /// </summary>
    public interface ICostFeature : INotifyPropertyChanged
    {
        void SetName(string name);
        string GetName();
        void SetCost(double cost);
        /// <summary>
        /// SetCost takes a double but this getter returns a string, so callers get back text rather
        /// than the number they stored.
        /// </summary>
        string GetCost();
        /// <summary>
        /// Has no matching getter here, so the savings value can only be written through this
        /// interface.
        /// </summary>
        void SetPotentialSavingsValue(double dSavingsVal);
        void SetSuggestion(string suggestion);
        string GetSuggestion();
        int GetFeatureId();

    }

    /// <summary>
    /// Exposes only setters: a caller pushes part, process and savings totals into the implementer
    /// and cannot read them back through this interface.
    /// </summary>
    public interface IComponent
    {
        void SetPartCost(double partCost);
        void SetProcessCost(double processCost);
        void SetPotentialCostSavings(double potentialCostSavings);
    }

    public interface ICostOperation
    {
        void SetOperationName(string name);
        string GetOperationName();
        void SetoperationCost(double cost);
        double GetoperationCost();
        void SetOpertaionTime(double time);
        double GetopertaionTime();
        /// <summary>
        /// detailID defaults to -1, so a call that omits it passes -1 rather than a real id.
        /// </summary>
        void SetOperationdetails(string name, double cost, double time, int detailID = -1);
        IDetailCostlist GetOperationdetails();
        /// <summary>
        /// The setup and detail objects hold their own SetCostOperation link back to the operation,
        /// so both directions must be set for navigation to work either way.
        /// </summary>
        void SetSetup(ISetupandparent obj);

        ISetupandparent GetSetup();
        void SetDetail(IDetailandparent obj);
        IDetailandparent GetDetail();
        int GetOperationId();
        void SetOperationId(int id);
    }

    public interface ICostOperationList
    {
        void Add(ICostOperation iOperation);
        /// <summary>
        /// Removes by operation name rather than by reference or id.
        /// </summary>
        void Delete(string iOperationName);
        List<ICostOperation> GetOperationlist();
        int GetOperaionId();
        void Clear();
    }

    public interface ISetupandparent
    {
        double GetSetupCost();
        void SetSetupCost(double name);
        string GetSetupName();
        void SetSetupName(string name);
        void SetSetupTime(double time);
        double GetSetupTime();
        /// <summary>
        /// Back-reference to the owning operation, the counterpart of ICostOperation.SetSetup.
        /// </summary>
        void SetCostOperation(ICostOperation op);
        ICostOperation GetCostOperation();
    }

    public interface IDetailandparent
    {
        double GetDetailCost();
        void SetDetailCost(double name);
        string GetDetailName();
        void SetDetailName(string name);
        double GetDetailTime();
        void SetDetailTime(double time);
        /// <summary>
        /// Back-reference to the owning operation, the counterpart of ICostOperation.SetDetail.
        /// </summary>
        void SetCostOperation(ICostOperation op);
        ICostOperation GetCostOperation();
    }

    public interface IDetail
    {
        double GetDetailChildCost();
        void SetDetailChildCost(double name);
        string GetDetailChildName();
        void SetDetailChildName(string name);
        void SetDetailChildTime(double time);
        double GetDetailChildTime();
        /// <summary>
        /// The id is a long here, while GetRelativeComponentIdsDelegate and
        /// UpdateParentAssemblyComponentCostDelegate take a uint detailId, so values must fit the
        /// uint range to pass between them.
        /// </summary>
        void SetDetailID(long id);
        long GetDetailID();
        /// <summary>
        /// Exists beside GetDetailChildName and SetDetailChildName; implementers decide whether the
        /// two refer to the same value.
        /// </summary>
        string Name { get; set; }
    }

    public interface IDetailCostlist
    {
        void Add(IDetail iDetail);
        List<IDetail> GetDetailCostlist();
    }

    /// <summary>
    /// Delegate types from here on are the GUI's outbound calls; each is bound to a handler
    /// elsewhere and invoked with the id of the document the GUI is showing.
    /// </summary>
    public delegate bool CancelDFXServerRequestDelegate(nuint inDocID, string iRequestID);
    public delegate string DownloadResultDelegate(nuint inDocID, string iRequestId);    
    /// <summary>
    /// Returns an int rather than a bool, so the handler can report more than a yes or no answer.
    /// </summary>
    public delegate int CanPerformAnalysisDelegate(nuint inDocID);
    public delegate bool IsAnalyticsParamEmptyDelegate(nuint inDocID);
    public delegate bool StartLicenseCheckDelegate(nuint inDocID);
    public delegate bool IsPLMPartDelegate(nuint inDocID);
    public delegate bool IsPartAnalysedDelegate(nuint inDocID);
    public delegate bool IsEditMoldOptionCheckedDelegate(nuint inDocID);
    public delegate void SetPLMRevisonDelegate(nuint inDocId);
    public delegate List<string> MatChangeDelegate(string mat, string currentProcess);
    /// <summary>
    /// The PLM variant below returns a string while this one returns nothing, so only the PLM path
    /// hands a result back to the GUI.
    /// </summary>
    public delegate void PreImportDFMAnalysisDelegate(nuint inDocID, string importFilePath, GUI.InputParameters inputParams);
    public delegate string PreImportDFMAnalysisPLMDelegate(nuint inDocID, string importFilePath, GUI.InputParameters inputParams);
    public delegate void TakeModelBackUpDelegate(nuint inDocID, bool ibModelSaved, bool ibIsServerAnalysis, GUI.InputParameters inputParams);
    /// <summary>
    /// Carries two document ids: the one whose stage is cancelled and the one on which an analysis
    /// is running, which may differ.
    /// </summary>
    public delegate void CancelWorkflowDelegate(nuint inDocID, GuiFramework.WorkflowStage inWfStageForCancellation, nuint inDocIDAnalysisRunning);
    /// <summary>
    /// ownerWndHandle is a native window handle passed as IntPtr, together with the requested
    /// height and width for docking.
    /// </summary>
    public delegate void DockWindowDelegate(nuint inDocID, IntPtr ownerWndHandle, bool IsDock, double Height, double Width);

    public delegate void AssemblyExecutionPathDelegate(nuint inDocID, string path, string callbackFrom);
    public delegate List<string> ProcessChangedDelegate(nuint inDocID, string inpProcess);
    public delegate void SetSecondaryProcessDelegate(nuint inDocID, GUI.InputParameters inputParams);
    public delegate void InputOKDelegate(nuint inDocID, GUI.InputParameters inputParams,bool iProfileExecutionInProgress);
    /// <summary>
    /// Besides the returned map of names to flags, the handler writes two more results back through
    /// the ref bools, so callers must pass initialised variables and read them after the call.
    /// </summary>
    public delegate Dictionary<string, bool> RuleFileChangedDelegate(nuint inDocID, string ruleFile, ref bool prefStockSizeRuleSelected, ref bool axialMisAlignedRuleSelected);
    public delegate int ProcessStatusQueryDelegate(string processName);
    public delegate void ComponentClickDelegate(nuint inDocID, List<Entity> components, bool bZoomToFit);
    public delegate void FetchEntitiesDelegate(nuint inDocID, string selectionFrom, bool continuousEntitySelection,string EntId);
    /// <summary>
    /// Passed by ref so the handler can fill in the caller's InputParameters, or replace it
    /// outright, before returning.
    /// </summary>
    public delegate void FetchEntitySelectionInputValuesDelegate(nuint inDocId, ref GUI.InputParameters inputParameters);
    public delegate void ComponentSelectionOKDelegate(nuint inDocID, GUI.InputParameters inputParams);
    public delegate void EntitySelectionDelegate(nuint inDocID, List<Entity> entID, string SelectionFrom, bool IsHighlightAll, int SideActionIndex, bool b_ToZoom, bool IsPreviewEntityGroup);
    /// <summary>
    /// IsCancel tells the handler whether selection is being completed or abandoned; the ref
    /// argument lets it update the caller's SelectedMoldEntities.
    /// </summary>
    public delegate void CompleteEntitySelectionDelegate(nuint inDocID, bool IsCancel, ref SelectedMoldEntities inSelectedMoldEntities);
    public delegate void ClosePartingLineDelegate(nuint inDocID);
    public delegate void InstanceSelectionDelegate(nuint inDocID, List<string> instanceID, List<int> ruleIds, bool b_ToZoom);
    public delegate void ZoomToFitDelegate(nuint inDocID, List<string> instanceID, List<int> ruleIds, bool b_ToZoom);
    public delegate void MachineSetupSelectionDelegate(nuint inDocID, MachineSetup setupData);
    public delegate void MachineEntitySelectionOKDelegate(nuint inDocID, GUI.InputParameters inputParams, int SelectedMachiningType);
    public delegate void MachineFeatureSelectionDelegate(nuint inDocID, Feature feature, bool isZoom);
    public delegate void EntitySelectionOKDelegate(nuint inDocID, GUI.InputParameters inputParams);
    public delegate void GenerateDFMInputeFileDelegate(nuint inDocID, List<Entity> PrimaryEntities, List<Entity> SecEntities, bool createIpFile, int moldType, string nominalWT, bool isEditMoldChecked);
    public delegate void InitializeCostReportDelegate(nuint inDocID);
    public delegate int GetReportLicenseStatusDelegate();
    /// <summary>
    /// The five path strings pair with the five bool flags in the same order (Excel, XML, PDF, 3D
    /// PDF, eDrawings), and each flag says whether that report is wanted.
    /// </summary>
    public delegate void InitializeDfmReportDelegate(nuint inDocID, string istrReportDirectory, string istrExcelReportPath, string istrXMLReportPath, string istrPDFReportPath, string istr3DPDFReportPath, string istrEDrwReportPath, bool ibIsExelSelected, bool ibIsXMLSelected, bool ibIsPDFSelected, bool ibIs3DPDFSelected, bool ibIsEDrwSelected, string istrXMLReportUserChoice, string istrPDFReportUserChoice);
    public delegate string PredictMfgProcessDelegate(nuint inDocID);
    public delegate bool ValidateReportInputDelegate(nuint inDocID, string inReportDir);
    public delegate void CloseGraphicalFilterDelegate(nuint inDocID);
    public delegate void GetRuleHelpDelegate(nuint inDocID, string ruleName, string ruleCategory);
    public delegate void FeatureSelectionDelegate(nuint inDocID, string featureName);
    public delegate System.Collections.Generic.List<RulesGroup> FilterRulesDelegate(nuint inDocID, string strGroupBy, string strFilterBy);
    public delegate void DfmReportDelegate(nuint inDocID);
    public delegate System.Collections.Generic.List<string> GetAutoImportPaths(nuint inDocID);
    public delegate void AttachReportDelegate(nuint inDocID);
    public delegate bool IsAutoNominalThicknessCheckDelegate(nuint inDocID);
    public delegate void AutoImportResultsToPLMDelegate(nuint inDocId);
    public delegate System.Collections.Generic.List<DFXServerResponseData> UpdateDFXServerDashBoardData(nuint inDocID);
    /// <summary>
    /// Takes no document id, unlike most delegates here, so the call is not tied to any open
    /// document.
    /// </summary>
    public delegate void RevulyticsSDKDelegate();
    public delegate void LoadUsageTrackerDelegate();
    public delegate void TrackUsageData();
    public delegate System.Collections.Generic.List<FeatureCostSavingDetails> PopulatePotentialSavingsDelegate(nuint inDocID, int inFeatureID, string inFeatureName);
    public delegate string PopulateDfmRecommDelegate(nuint inDocID, string inFeatureName, int inRuleID);
    public delegate void CommitAssemblyComponentCostDelegate(nuint inDocID);
    public delegate void RefreshAssemblyComponentCostDelegate(nuint inDocID);
    public delegate System.Collections.Generic.List<string> GetRelativeComponentIdsDelegate(nuint inDocID, uint detailId, double CostChanged, string CostType);
    public delegate void UpdateParentAssemblyComponentCostDelegate(nuint inDocID, uint detailId, double CostChanged, string CostType);
    public delegate void UnHideAsmCompDelegate(nuint inDocId);
    /// <summary>
    /// The answer comes back through the ref bool bIsSimilar rather than a return value.
    /// </summary>
    public delegate void GetAsmCompCheckDelegate(nuint inDocID, Entity iEntity, System.Collections.Generic.List<Entity> listEntity, ref bool bIsSimilar);
    public delegate void SendCostDataToDatabaseDelegate(nuint inDocID);
    /// <summary>
    /// These edit callbacks return bool, giving the caller a success or failure answer for each
    /// add, edit or remove.
    /// </summary>
    public delegate bool AddDetailsDelegate(nuint inDocID, long operationNo);
    public delegate bool AddOpertaionsDelegate(nuint inDocID, long operationNo, long detailNo);
    public delegate bool EditDetailDelegate(nuint inDocID, long operationNo, long detailNo);
    public delegate bool RemoveDetailDelegate(nuint inDocID, long operationNo, long detailNo);
    public delegate bool RemoveOpertaionsDelegate(nuint inDocID, long operationNo);
    public delegate void ShowSettingWindowDelegate(nuint inDocID, IntPtr iGuiWindoHandler);
    public delegate void UpdateSettingsDelegate(nuint inDocID);
    /// <summary>
    /// Keyed by document type rather than document id, so the result depends only on the type.
    /// </summary>
    public delegate System.Collections.Generic.List<string> QueryProcessListDelegate(RefDefinitions.DfmDocType_e inDocType);
    public delegate void IntermediateExportDelegate(nuint inDocID, string exportPath, GUI.InputParameters inputParams, MoldGroupsChangeData inMoldGroupsChangeData);
    public delegate bool ExportDFMAnlysisDelegate(nuint inDocID, string importFilePath);
    public delegate bool ExportDFMAnlysisPLMDelegate(nuint inDocID);
    public delegate void ImportDFMAnlysisDelegate(nuint inDocID, string importFilePath, GUI.InputParameters inputParams);
    public delegate void ImportDFMAnlysisPLMDelegate(nuint inDocID, string importFilePath, InputParameters inputParams);
    public delegate void EntDirChangedDelegate(nuint inDocID, Entity inEntity);
    public delegate void UpdateParametersDelegate(nuint inDocId);
    public delegate void FilterRulesGroupDataDelegate(nuint inDocID, System.Collections.Generic.List<Rule> listFailedRules, System.Collections.Generic.List<Entity> Entities, string inFilteType);
    public delegate void ClearHighlightEntities();
    public delegate void OnTabChangedDelegate(nuint inDocID);
    public delegate void IgnoreInstanceDelgeate(nuint inDocID, System.Collections.Generic.List<GUI.Instance> listInstances);
    public delegate void IgnoreSimilarInstanceDelgeate(nuint inDocID, System.Collections.Generic.List<GUI.Instance> listInstances, bool ignore);
    public delegate void InstanceCaptureCancelClickDelgeate(nuint inDocID, Instance instance);
    public delegate void InstanceCaptureOkClickDelgeate(nuint inDocID, System.Collections.Generic.List<GUI.Instance> instances, bool bIsDataModified);
    public delegate void PLMInstanceDelgeate(nuint inDocID, bool bIsPLMDataModified);
    public delegate void PartingLinesSelectionCompletedDelegate(nuint inDocID);
    public delegate void PopulateCheckmateResultsDelegate(nuint inDocID);
    public delegate List<Entity> PopulateSecEntitiesForEditMoldDelegate(nuint inDocId);
    public delegate void EditMoldClassificationDataChanged(nuint inDocID);
    public delegate void MoldClasssificationOkDelegate(nuint inDocID, GUI.InputParameters inputParams,MoldGroupsChangeData inMoldGroupsChangeData);
    public delegate List<string> CollectSelectedComponentsDelegate(nuint inDocID);
    /// <summary>
    /// Returns the updated SelectedMoldEntities built from the given entities and the two indices,
    /// which pick the parent classification and the mold group.
    /// </summary>
    public delegate SelectedMoldEntities EditMoldClassificationDelegate(nuint inDocId, System.Collections.Generic.List<Entity> Entities, int inParentClassificationIndex,int inMoldGroupIndex);
    public delegate List<Entity> GetPartingLineEntities(nuint inDocID,GUI.Entity RefEntity);
    public delegate void HighLightUnanalyzedFacesDelegate(nuint inDocID);
    public delegate void HighlightAllMoldEntities(nuint inDocID, List<EntitiesofMoldType> MoldEntities);
    public delegate void HighlightMoldTypeEntities(nuint inDocID, EntitiesofMoldType MoldEntities);
    public delegate List<EntitiesofMoldType> InitializeEditMoldClassificationData(nuint inDocID);
    public delegate void EditMachineSetupOKDelegate(nuint inDocID, GUI.InputParameters inputParams, List<MachineSetup> inSetupChangeData);
    public delegate List<MachineSetup> InitializeEditMachineSetupData(nuint inDocID);
    public delegate List<string> RuleFilesHaveSameProcessDelegate(nuint inDocID, string iProcess, List<string> iRuleFiles);
    public delegate CostComparison CompareCostDelegate(nuint inDocID);
    /// <summary>
    /// Returned by value from CompareCostDelegate; a default instance has Status 0 and Value null.
    /// </summary>
    public struct CostComparison
    {
        public int Status;
        public string Value;
    }

    /// <summary>
    /// Struct of server import state; a default instance has every bool false and every string
    /// null.
    /// </summary>
    public struct DFXServerData
    {
        public bool IsResultsImportedFromServer;
        public string ServerRuleFileName;
        public string ProcessName;
        public bool IsValidImport;
        public string ImportedPartName;
        public string RequestID;
        public string ModelPLMRevision;
    }
    public delegate void DeleteEntityFromSchema(nuint inDocID, Entity et, string selectionFrom, string EntId);
    public delegate void ViewCommentsDelegate(nuint inDocID, string InstanceId, string comments);
    public delegate void CostReportDelegate(nuint inDocID, string costReportFilePath);
    public delegate void ShowAllMachiningDirectionDelegate(nuint inDocID, List<GUI.MachineSetup> setupList);
    public delegate void RestoreMachineSetup();
    /// <summary>
    /// Same cancel request as CancelWorkflowDelegate but without the second document id for a
    /// running analysis.
    /// </summary>
    public delegate void CancelWorkflowManinThreadDelegate(nuint inDocID, GuiFramework.WorkflowStage inWfStageForCancellation);
    /// <summary>
    /// Returns a string built by the handler from the instance, rule id and index given.
    /// </summary>
    public delegate string CaptureImageDelegate(nuint inDocID, string instanceID, int RuleId, string index);
    public delegate bool DeleteImageDelegate(nuint inDocID, string instanceID);
    /// <summary>
    /// Like DeleteImageDelegate, returns bool so the caller learns whether the removal succeeded.
    /// </summary>
    public delegate bool DeleteInstanceCommentsDelegate(nuint inDocID, string instanceID);
}
