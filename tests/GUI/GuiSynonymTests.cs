using GuiFramework;
using GuiFramework.RefDefinitions;
using Xunit;

namespace Tests.GUI
{
    /// <summary>
    /// The GUI's hints, widget workflows and workflow stages go by several names: the raiser, the
    /// event manager's case, the view model's handler and the host callback each name one value.
    /// (The event manager and the views need WPF, which Mono lacks; the enums load.)
    /// </summary>
    public class GuiSynonymTests
    {
        [Fact]
        public void TheMachiningRegionCheckAndOkReachTheirHandlers()
        {
            // The check before the OK is answered by the host's CanPerformAnalysis; the OK, which
            // carries the input, starts the machining-region analysis.
            Assert.Equal(HintType.DfmCheckPossible, HintType.StartStopComputation);
            Assert.Equal(HintType.MachiningSetupOkClick, HintType.POST_COMPUTATION);
            Assert.Equal(HintType.MachiningSetupOkClick, HintType.MachineEntitySelectionOK);
            Assert.Equal(HintType.DfmCheckPossible, HintType.VALIDATE_USER_GROUPS);
            Assert.Equal(HintType.DfmCheckPossible, HintType.NOTIFY_PARTCLASS_CHANGE);
            Assert.Equal(HintType.DfmCheckPossible, HintType.CanPerformAnalysis);
        }

        [Fact]
        public void MainWindowRequestsMeetTheCallbacksAndHandlersThatAnswerThem()
        {
            // Report button: licence status from the host, then the report window.
            Assert.Equal(HintType.FeatureLicenseCheck, HintType.EVENT_INFORM_REPORT);
            Assert.Equal(HintType.FeatureLicenseCheck, HintType.REPORT_LICENSE_CHECK_COMPLETE);
            Assert.Equal(HintType.FeatureLicenseCheck, HintType.GetReportLicenseStatus);
            Assert.Equal(HintType.GenerateDfmReport, HintType.ReportDfm);
            Assert.Equal(HintType.GenerateCostReport, HintType.ReportCost);
            // Auto import: the host's files, then their import.
            Assert.Equal(HintType.DataFiles, HintType.EVENT_PROCESS_AUTO_EXTRACT_FACE);
            Assert.Equal(HintType.DataFiles, HintType.AUTO_IMPORT_EXECUTE);
            Assert.Equal(HintType.DataFiles, HintType.GetAutoImportPath);
            // Cost licence checked; closing a running workflow cancels it.
            Assert.Equal(HintType.LICENSE_CHECK_COMPLETE, HintType.ConfigureCostControls);
            Assert.Equal(HintType.CancelWorkflow, HintType.EVENT_CLOSE_APP);
            // Host's entity and component selections and extracted features reach the selection widgets.
            Assert.Equal(HintType.MultipleEntitySelectionFeedback, HintType.UpdateInputWdgtOnAutoSelection);
            Assert.Equal(HintType.UPDATE_PL_ENTITIES, HintType.UpdateInputWdgtOnAutoSelection);
            Assert.Equal(HintType.DATAMODEL_IMPORTING_COMPLETED, HintType.EntitySelectionComplete);
            Assert.Equal(HintType.SELECTION_ENTITIES_ADDED, HintType.SelectedComponents);
            // Profile run: the profile's input, its active rules and the part's processes.
            Assert.Equal(HintType.HINT_PERFORM_PROFILE_RUN, HintType.ExecuteProfile);
            Assert.Equal(HintType.CheckRuleFilesHaveSameProcess, HintType.HINT_GET_ACTIVE_RULES_FOR_PROFILE_RUN);
            Assert.Equal(HintType.QueryProcessList, HintType.GetSupportedProcessesList);
            // Input widget: rule file, process and material requests reach the host's answers;
            // the default entities reach the selection widget.
            Assert.Equal(HintType.RuleFileChanged, HintType.HINT_CLEAR_VIEW_ON_RULE_CHANGED);
            Assert.Equal(HintType.ProcessChanged, HintType.HINT_UPDATE_MATERIAL_COLLECTION);
            Assert.Equal(HintType.MatChange, HintType.HINT_UPDATE_MATERIAL_GRADE);
            Assert.Equal(HintType.InitializeDefaultEntities, HintType.HINT_GET_INPUT_PARAMETERS);
            // Results: rule reload, rule selection and its description; cost results, comparison
            // and import; potential savings and their recommendation.
            Assert.Equal(HintType.FilterRules, HintType.HINTTYPE_DB_LOAD_DONE);
            Assert.Equal(HintType.HINT_POPULATE_ASSEMBLY_INSTANCES, HintType.HINTTYPE_FILTERBY_GROUPBY_CHANGE);
            Assert.Equal(HintType.HINT_POPULATE_ASSEMBLY_INSTANCES, HintType.DFX_RULE_SELECTION_CHANGED);
            Assert.Equal(HintType.HINT_POPULATE_ASSEMBLY_INSTANCES, HintType.NOTE_DOCKABLE_WINDOW_STATUS_UPDATE);
            Assert.Equal(HintType.DISPLAY_ZONE_TOOLTIP, HintType.UPDATE_RULE_DESC);
            Assert.Equal(HintType.DISPLAY_ZONE_TOOLTIP, HintType.HINTTYPE_INSTANCE_DESC_UPDATE);
            foreach (HintType cost in new[] { HintType.HINT_RESULTS_AVAILABLE, HintType.ProcessCompleted, HintType.ModelLoaded, HintType.INSTANCE_COST_ANALYSIS })
                Assert.Equal(HintType.CostAnalysisComplete, cost);
            Assert.Equal(HintType.CompareCost, HintType.CostComparison);
            Assert.Equal(HintType.ImportCompleted, HintType.ImportComplete);
            Assert.Equal(HintType.PopulatePotentialSavings, HintType.PotencialSavingsInfoLoaded);
            Assert.Equal(HintType.PopulatePotentialSavings, HintType.eHintFeatureCostSavingsDetails);
            Assert.Equal(HintType.PopulateDFMReccoAndTips, HintType.eHintPotentialCostSaving);
            Assert.Equal(HintType.PopulateDFMReccoAndTips, HintType.HINT_RECOMMENDATION_UPDATED);
            // A failed run resets the input widget and the document; a completed one re-enables
            // Analyze. The reset's status is no workflow stage.
            Assert.Equal(HintType.UpdateCADClosedStatus, HintType.HINT_ANALYSIS_FAILED);
            Assert.Equal(HintType.UpdateCADClosedStatus, HintType.DFX_RESET_RUN_STATUS);
            Assert.NotEqual(HintType.UpdateCADClosedStatus, HintType.DOCUMENT_WS_CHANGED);
            Assert.Equal(HintType.AnalysisCompleted, HintType.HINT_ANALYSIS_COMPLETED);
            // The host's CAD type passes every check 013 makes under one CAD's spellings.
            foreach (CADTypes nx in new[] { CADTypes.UG, CADTypes.UNIGRAPHICS, CADTypes.CADTYPES_NX, CADTypes.CADTYPE_NX, CADTypes.DFM_CADTYPE_NX, CADTypes.NX_CAD })
                Assert.Equal(CADTypes.NX, nx);
            foreach (CADTypes sw in new[] { CADTypes.SW, CADTypes.SolidWorks, CADTypes.CADTYPES_SOLIDWORKS, CADTypes.CAD_SW })
                Assert.Equal(CADTypes.SOLIDWORKS, sw);
            Assert.NotEqual(CADTypes.NX, CADTypes.SOLIDWORKS);
        }

        [Fact]
        public void WidgetLookupsUseTheWorkflowTheirWidgetsAreAddedUnder()
        {
            // Selection and input widgets are added under Default (= Input), results under
            // DfxAnalysis and CostAnalysis, the server dashboard under DFMServer.
            foreach (WidgetWorkflow input in new[] { WidgetWorkflow.WidgetWorkflowType_Input, WidgetWorkflow.STANDARD, WidgetWorkflow.WIDGETS_MODEL,
                WidgetWorkflow.WFS_Input, WidgetWorkflow.WorkflowInput, WidgetWorkflow.MAIN, WidgetWorkflow.Env, WidgetWorkflow.Input })
                Assert.Equal(WidgetWorkflow.Default, input);
            foreach (WidgetWorkflow dfm in new[] { WidgetWorkflow.ANALYSIS, WidgetWorkflow.ANLS_SELECTION, WidgetWorkflow.WIDGETS_INPUT_AND_POST_ANALYSIS, WidgetWorkflow.WFS_Process })
                Assert.Equal(WidgetWorkflow.DfxAnalysis, dfm);
            foreach (WidgetWorkflow cost in new[] { WidgetWorkflow.MACHINING_COST_ANALYSIS, WidgetWorkflow.MANUFACTURING_COST, WidgetWorkflow.COST_MODULE,
                WidgetWorkflow.WFS_Output, WidgetWorkflow.MainView, WidgetWorkflow.FeatureCostView, WidgetWorkflow.AdviseDFMA, WidgetWorkflow.FbsOperations })
                Assert.Equal(WidgetWorkflow.CostAnalysis, cost);
            Assert.Equal(WidgetWorkflow.DFMServer, WidgetWorkflow.WidgetWorkflowType_Setting);
            Assert.NotEqual(WidgetWorkflow.Default, WidgetWorkflow.DfxAnalysis);
            Assert.NotEqual(WidgetWorkflow.DfxAnalysis, WidgetWorkflow.CostAnalysis);
        }

        [Fact]
        public void ClosingWaitsOnlyWhileTheDocumentRunsAWorkflow()
        {
            // MainWindow's close treats DEFAULT, COMPLETED and UNKNOWN as idle; the stages the
            // documents are set to when nothing runs must be among them, the running ones not.
            bool Idle(WorkflowStage stage) => stage == WorkflowStage.DEFAULT || stage == WorkflowStage.COMPLETED || stage == WorkflowStage.UNKNOWN;
            foreach (WorkflowStage idle in new[] { WorkflowStage.Loaded, WorkflowStage.READY, WorkflowStage.NONE, WorkflowStage.Idle,
                WorkflowStage.ResultObtained, WorkflowStage.RESULT, WorkflowStage.ResultImported })
                Assert.True(Idle(idle), idle.ToString());
            foreach (WorkflowStage running in new[] { WorkflowStage.ANALYSYS, WorkflowStage.SELECT_ENTITIES_ANALYSIS, WorkflowStage.InputExamined,
                WorkflowStage.EditProcessEntity, WorkflowStage.PERFORMING_ANALYSIS })
                Assert.False(Idle(running), running.ToString());
            // A document that is idle before its first run waits only for the licence check.
            Assert.Equal(WorkflowStage.DEFAULT, WorkflowStage.Loaded);
            // An import marks its completion only while its stage is not yet ResultObtained.
            Assert.NotEqual(WorkflowStage.ResultObtained, WorkflowStage.ResultImported);
        }
    }
}
