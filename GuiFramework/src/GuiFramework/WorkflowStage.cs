namespace GuiFramework
{
    /// <summary>
    /// Stage of the analysis workflow of a document (DocumentDataManager.CurrentWorkflowStage);
    /// the host sends it as an int in hint data.
    /// </summary>
    public enum WorkflowStage
    {
        ANALYSYS,
        CHECKCLASSIFICATION_COMPLETE,
        EXECUTE_INTERMEDIATE_WORKFLOW,
        EditMachineSetupEntity,
        EditProcessEntity,
        InputExamined,
        Loaded,
        MACHINING_SETUP_COMPLETE,
        MOLD_CLASSIFICATION_ACTIVE,
        POSTANALYSIS_CONSOLIDATION,
        ResultImported,
        ResultObtained,
        SELECT_ENTITIES_ANALYSIS,
        STAGE_ANALYSIS,
        STAGE_ANALYSIS_DONE,
        STAGE_DATA_SAVED,
        STAGE_DISPLAY_AVAILABLE,
        STAGE_RESULT_DATA_AVAILABLE,
        STRUCTURE_RECOG_ACTIVE,
        WFS_INIT,
        WFS_Input,
        WFS_NONE,
        WF_0_INIT,
        WF_2_INPUT_READY,
        WF_3_COMPLETE,
        WF_7_CHANGE_DATA_MODEL_COMPLETE,
        WF_8_INPUT_SELECTION_COMPLETE,

        // Names under which the GUI sets and checks one stage: a document that is idle, has
        // its results, has imported results, or runs its analysis.
        Analysis = ANALYSYS,
        COMPLETED = ResultObtained,
        DEFAULT = Loaded,
        Idle = Loaded,
        NONE = Loaded,
        PERFORMING_ANALYSIS = ANALYSYS,
        READY = Loaded,
        RESULT = ResultObtained,
        UNKNOWN = ResultImported,
    }
}
