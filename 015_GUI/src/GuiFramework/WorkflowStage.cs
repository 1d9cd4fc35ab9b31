namespace GuiFramework
{
    /// <summary>
    /// Stage of the analysis workflow of a document (DocumentDataManager.CurrentWorkflowStage);
    /// the host sends it as an int in hint data.
    /// </summary>
    public enum WorkflowStage
    {
        ANALYSYS,
        Analysis,
        CHECKCLASSIFICATION_COMPLETE,
        COMPLETED,
        DEFAULT,
        EXECUTE_INTERMEDIATE_WORKFLOW,
        EditMachineSetupEntity,
        EditProcessEntity,
        Idle,
        InputExamined,
        Loaded,
        MACHINING_SETUP_COMPLETE,
        MOLD_CLASSIFICATION_ACTIVE,
        NONE,
        PERFORMING_ANALYSIS,
        POSTANALYSIS_CONSOLIDATION,
        READY,
        RESULT,
        ResultImported,
        ResultObtained,
        SELECT_ENTITIES_ANALYSIS,
        STAGE_ANALYSIS,
        STAGE_ANALYSIS_DONE,
        STAGE_DATA_SAVED,
        STAGE_DISPLAY_AVAILABLE,
        STAGE_RESULT_DATA_AVAILABLE,
        STRUCTURE_RECOG_ACTIVE,
        UNKNOWN,
        WFS_INIT,
        WFS_Input,
        WFS_NONE,
        WF_0_INIT,
        WF_2_INPUT_READY,
        WF_3_COMPLETE,
        WF_7_CHANGE_DATA_MODEL_COMPLETE,
        WF_8_INPUT_SELECTION_COMPLETE,
    }
}
