using System.ComponentModel;

namespace GuiFramework.RefDefinitions
{
    /// <summary>
    /// Widget types. 
    /// </summary>
    public enum WidgetType
    {
        /// <summary>
        /// -1 keeps "no type" outside the 0-based run, so default(WidgetType), which is 0, means
        /// GENERAL rather than Undefined.
        /// </summary>
        WidgetType_Undefined = -1,
        WidgetType_GENERAL = 0,
        /// <summary>
        /// Members after GENERAL take implicit values counting up by one, so inserting or
        /// reordering shifts every later value; add new kinds at the end if values are stored or
        /// compared as numbers.
        /// </summary>
        WidgetType_LISTVIEW,
        WidgetType_PIECHART,
        WidgetType_INDICATOR,
        WidgetType_GRIDVIEW,
        WidgetType_TREEVIEW,
        WidgetType_SCATTER_PLOT,
        WidgetType_PARETO_CHART,
        WidgetType_BTN_STACK,
        WidgetType_ENTITY_SELECTOR,
        WidgetType_EDITMOLD_CLASSIFICATION,
        WidgetType_COMPONENTVIEW,
        WidgetType_ASSEMBLY_COMPONENTVIEW,
        WidgetType_ANALYSIS_ENTITY_SELECTOR,
        WidgetType_ADD_OPERATION,
        WidgetType_COMPONENTSELECTION,
        WidgetType_EDIT_MACHINE_SETUP
    }

    /// <summary>
    /// Dfm workflow widgets. 
    /// These are the various sections in the data views.
    /// </summary>
    public enum WidgetWorkflow
    {
        /// <summary>
        /// The Description text is what the UI can read through System.ComponentModel for a section
        /// label; renaming a member leaves the label unchanged, and editing the label leaves the
        /// member unchanged.
        /// </summary>
        [Description("Input")]
        WidgetWorkflow_INPUT = 0,
        [Description("DFM Results")]
        WidgetWorkflow_DFMResult,
        [Description("Cost Results")]
        WidgetWorkflow_CostResult,
        [Description("DFX Help")]
        WidgetWorkflow_DFXHelp,
        [Description("Help Summary")]
        WidgetWorkflow_DFXHelpSummary,
        [Description("DFX Help Found")]
        WidgetWorkflow_DFXHelpFound,
        [Description("Utilities")]
        WidgetWorkflow_Utilities,
        [Description("Profiles")]
        WidgetWorkflow_Profiles,
        /// <summary>
        /// The trailing comma is legal in C# and lets the next section be added on one line.
        /// </summary>
        [Description("DFX Server")]
        WidgetWorkflow_DFXServer,
    }

    /// <summary>
    /// The types of hints that can be fired on the EventAggregator to notify he 
    /// views and other guis about specific actions
    /// </summary>

    public enum HintType
    {
        /// <summary>
        /// Values are implicit and sequential from 0, so a hint's number depends on its position;
        /// append new hints at the end instead of inserting, or any stored or numerically compared
        /// hint changes meaning.
        /// </summary>
        ACTIVE_DOCUMENT_CHANGED = 0,
        POPULATE_DFM_INPUT_FIELDS,
        POPULATE_COST_INPUT_FIELDS,
        POPULATE_DEFAULT_ENTITIES,
        INPUT_OK,
        SELECTION_INPUT_OK,
        MACHINE_FEATURE_INPUT_OK,
        COMPONENT_SELECTION_INPUT_OK,
        MOLD_CLASSIFICATION_INPUT_OK, 
        EDIT_MACHINE_SETUP_INPUT_OK,
        RESTORE_MACHINE_SETUP,
        COMPLETE_SELECTION,
        HIGHLIGHT_INSTANCE,
        HIGHLIGHT_ENTITY,
        HIGHLIGHT_FEATURE,
        HIGHLIGHT_SETUP,
        HIGHLIGHT_ALL_MACHINING_DIRECTION,
        HIGHLIGHT_MACHINE_FEATURE,
        HIGHLIGHT_COMPONENT,
        FEATURES_EXTRACTED,
        POPULATE_DFX_RESULTS,
        POPULATE_COST_RESULTS,
        POPULATE_CHECKMATE_RESULTS,
        POTENTIAL_SAVINGS_CALC_PROGRESS,
        POPULATE_POTENTIAL_SAVINGS_DATA,
        POPULATE_FEATURE_RULE_SAVINGS,
        POPULATE_DFM_RECOMMENDATION,
        POPULATE_INSTANCES,
        GET_HELP_TEXT,
        GET_INSTANCE_HELP,
        POPULATE_MATERIAL_GRADES,
        DFXSearch_INPUT_OK,
        QUERY_DFX_ANALYSIS_PROGRESS,
        ZOOM_TO_FIT,
        CAPTURE_IMAGE,
        DELETE_IMAGE,
        ADD_COMMENTS,
        DELETE_COMMENTS,
        VIEW_COMMENTS,
        /// <summary>
        /// Misspelled names such as INSTNACE and RESTORE_INSTNANCE are the actual identifiers that
        /// publishers and subscribers must use; renaming one means renaming every reference.
        /// </summary>
        INSTNACE_CAPTURE_OK,
        INSTNACE_CAPTURE_CANCEL,
        IGNORE_INSTANCE,
        RESTORE_INSTNANCE,
        ENTITY_SELECTION,
        PARTING_LINES_SELECTED,
        ENTITY_DIR_FLIPPED,
        FILTER_RULES,
        RULE_SELECTED,
        IGNORE_SIMILAR_INSTANCES,
        RESTORE_SIMILAR_INSTANCES,
        SHOW_HIDE_INSTANCE,
        ADD_OPERATION,
        EDIT_DETAIL,
        POPULATE_OP_PARAMETERS,
        REMOVE_OPERATION,
        REMOVE_DETAIL,
        PROCESS_CHANGED,
        SUBPROCESS_CHANGED,
        BOMSTOCK_CALCULATE,
        COST_REPORT,
        DFM_REPORT,
        REPORT_GENERATION_COMPLETED,
        VALIDATE_REPORT_INPUT,
        CANCEL_WORKFLOW,
        CLOSE_WINDOW,
        WORKFLOW_STAGE_CANCELLED,
        SHOW_TOOLTIP,
        ADD_DETAIL,
        HIGHLIGHT_UNANALYZED_FACES,
        FETCH_MACHINE_RGN_STOCK_DIR_INPUT,
        FETCH_EDIT_MOLD_DATA,
        FETCH_EDIT_SETUP_DATA,
        FEATURE_NOT_FOUND,
        REMOVE_MACHINE_SETUP_WIDGET,
        CLEAR_HIGHLIGHT_ENTITIES,
        DELETE_ENTITY,
        REMOVE_MOLD_CLASSIFICATION_WIDGET,
        POPULATE_IMPORTED_INPUTS,
        IMPORT_DFM_ANALYSIS,
        EXPORT_DFM_ANALYSIS,
        STATUSBAR_MESSAGE,
        CLEAR_STATUSBAR_MESSAGE,
        HIGHLIGHT_MOLD_ENTITIES,
        HIGHLIGHT_ALL_MOLD_ENTITIES,
        PARTING_LINE_CLOSE,
        GET_PARTING_LINE_ENTITIES,
        AUTOIMPORT_ITEM_SELECTED,
        COST_REPORT_CLICKED,
        DFM_REPORT_CLICKED,
        COST_REPORT_OPTIONS_SELECTED,
        DFM_REPORT_OPTIONS_SELECTED,
        SHOW_SETTING_WINDOW,
        GET_AUTOINPORT_PATHS,
        APPLY_SETTING,
        TAB_INDEX_CHANGED,
        INITIALIZE_DFM_REPORT,
        INITIALIZE_COST_REPORT,
        GRAPHICAL_FILTER_CLOSE,
        RULEGROUP_GRAPHICALFILTER,
        UPDATE_SETTINGS,
        CAN_PERFORM_ANALYSIS,
        GENERATE_DFMINPUT_FILE,
        ADJUST_WINDOW_HEIGHT,
        DOCK_WINDOW,  
        GET_EXECUTION_PATH,
        PART_CHANGED,
        PART_CHANGED_SW_NX,
        PART_CHANGED_CATIA_RERUN_REQD,
        PART_SAVE,
        SHOW_DFX_EXECUTION_STATUS,
        SHOW_COST_EXECUTION_STATUS,
        RULE_FILE_CHANGE,
        GET_PROCESS_LIST,
        COMPARE_COST,
        UPDATE_TARGETCOST_INIDICAR,
        BIND_COMPONENT_COST,
        ASSEMBLY_WINDOW_CLOSING,
        GET_RELATED_COMPONENT_IDS,
        AUTO_CAPTURE_INSTANCE,
        UPDATE_ASSEMBLY_COMPONTNT_VIEWS,
        UPDATE_PARENTASSEMBLY_COST,
        COMMIT_ASSEMBLY_COST,
        REFRESH_ASSEMBLY_COST,
        DATA_FOR_MOLD_CASSIFICATION_EDITED,
        UPDATE_SECPULLDIR_FOR_EDITMOLD,
        SEND_COST_DATA_TO_DATABASE,
        ATTACH_REPORT,
        IMPORT_DFM_ANALYSIS_FOR_PLM,
        EXPORT_DFM_ANALYSIS_FOR_PLM,
        IS_PLM_PART,
        IS_EXPORT_PLMSETTING_ON,
        SHOW_ABOUT_WINDOW,
        FILL_INPUT_PARAMETER,
        START_LICENSE_CHECK_DELEGATE,
        PREDICT_MFG_PROCESS,
        BOX_FILTER_SELECTION,
        UPDATE_COST_CONTROLS,
        GET_REPORT_LICENSE_STATUS,
        IS_PART_ANALYSED,
        AUTO_NOMINAL_THICKNESS_CHECKED,
        IS_EDITMOLD_OPTION_ENABLED,
        FETCH_ENTITY_SELECTION_VALUES,
        INPUTS_MODIFIED,
        ALL_EXECUTION_COMPLETED,
        AUTO_IMPORT_RESULTS_TO_PLM,
        LOAD_USAGE_TRACKER,
        UNHIDE_ASM_COMP,
        CANCEL_WORKFLOW_ONMAINTHREAD,
        POPULATE_PROCESSES,
        POPULATE_SUBTYPE,
        COMPONENT_LOADING_ERROR,
        SELECT_MOLDCLASSIFICATION_FACE,
        TAKE_MODEL_BACKUP,
        SELECT_COMPONENTS,
        COLLECT_COMPONENTS,
        GET_3DPDFREPORT_LICENSE_STATUS,
        CHECK_ASM_COMP_PATH,
        START_ANALYSIS,
        UPDATE_MODEL_PARAMETERS,
        PROFILE_SELECTED,
        UPDATE_PROFILE_BTNS,
        INTERMEDIATE_EXPORT,
        INTERMEDIATE_IMPORT,
        PROCESS_DATA_FOR_EXPORT,
        DFX_SERVER_REQUEST_STATUS,
        DFX_SERVER_DASHBORAD_STATUS,
        DFX_SERVER_DOWNLOAD_RESULT,
        DFX_SERVER_REQUEST_CANCEL,
        DFX_SERVER_REQUEST_CANCEL_STATUS,

        /// <summary>
        /// The blank line above does not break numbering; this member still follows
        /// DFX_SERVER_REQUEST_CANCEL_STATUS by one.
        /// </summary>
        PRE_IMPORT_DFM_ANALYSIS,
        PRE_IMPORT_DFM_ANALYSIS_FOR_PLM,
        PLM_POPUP,
        INITIALIZE_IMPORT_DFM_ANALYSIS,
        IMPORT_COMPLETED,
        SET_PLM_REVISION,
        ACTIVATE_RESULT_TAB, 
        TRACK_USAGE,
        SET_REVULYTICS_SDK_STATE,
        IS_ANALYTICS_PARAM_EMPTY,
        SET_SECONDARY_PROCESS,
        SET_MOLD_CLASSIFICATION_TYPE,
        MULTI_RULE_FILES_PROCESS_CHECK,
        PROFILE_BUTTONS_DISABLED
    }

    /// <summary>
    /// Handlers receive the sender and a WidgetCollectionModifiedEventArgs describing the change to
    /// a widget collection.
    /// </summary>
    public delegate void ModifiedWidgetsCollectionHandler(object sender, WidgetCollectionModifiedEventArgs args);

    /// <summary>
    /// Statusbar Message Types
    /// </summary>
    public enum StatusBarMessageType
    {
        /// <summary>
        /// NONE is 0 and therefore the default value, so an unset message type means no level
        /// rather than WARNING.
        /// </summary>
        NONE = 0,
        WARNING,
        ERROR,
        INFO,
        LOG
    }

    /// <summary>
    /// Collection Updation Reasons
    /// </summary>
    public enum WidgetCollectionUpdateReason
    {
        /// <summary>
        /// The default value 0 is NEW_WIDGET_ADDED, so an args object whose reason was never set
        /// reads as an addition.
        /// </summary>
        NEW_WIDGET_ADDED = 0,
        WIDGET_REMOVED,
        WIDGET_DOCKED,
        WIDGET_UNDOCKED,
        WIDGET_HIDDEN,
        /// <summary>
        /// HIDDEN and VISIBLE are distinct from REMOVED and ADDED, which lets a handler tell a
        /// widget that is still in the collection but not shown from one that has left it.
        /// </summary>
        WIDGET_VISIBLE
    }


    /// <summary>
    /// Widget Size Change Reasons
    /// </summary>
    public enum WidgetSizeChangeReason
    {
        /// <summary>
        /// Unlike the collection reasons, 0 here is NONE, so an unset size change reason carries no
        /// meaning; the explicit values 1 to 3 fix each reason's number regardless of order.
        /// </summary>
        NONE = 0,
        WIDGET_EXPANDED = 1,
        WIDGET_COLLAPSED = 2,
        WIDGET_RESIZED = 3
    }


    /// <summary>
    /// Widget Category
    /// </summary>
    public enum WidgetCategory
    {
        /// <summary>
        /// Mixed casing is part of the identifiers; the WIDGETCATEGORY_ members are written
        /// differently from the WidgetCategory_ ones, and references must match exactly.
        /// </summary>
        WidgetCategory_GENERAL = 0,
        WidgetCategory_INPUT,
        WidgetCategory_RULES,
        WidgetCategory_INSTANCES,
        WidgetCategory_INDICATOR,
        WidgetCategory_COST_CHART,
        WidgetCategory_COST_ANALYSIS ,
        WidgetCategory_COST_MATERIAL,
        WIDGETCATEGORY_IMPORT_EXPORT,
        WIDGETCATEGORY_SETTINGS,
        WIDGETCATEGORY_DB_UTILITIES,
        WIDGETCATEGORY_REPORTS,
        WIDGETCATEGORY_INFORMATION,
        WIDGETCATEGORY_FEATURE_DETAILS,
        WIDGETCATEGORY_WARNING,
        WIDGETCATEGORY_DFXServer
    }


}
