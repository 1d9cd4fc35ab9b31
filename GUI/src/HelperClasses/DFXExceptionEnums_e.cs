using System.Windows;

namespace GUI.HelperClasses
{
    /// <summary>
    /// Enumeration to define the values of DFX execution exstatus 
    /// </summary>
    public enum DFXExecutionStatus_e
    {
        /// CAD model created.
        CAD_MODEL_CREATED=0,
        /// Pre thread creation.
        PRE_THREAD_CREATION=1,
        /// Pre DFM engine loading.
        DFM_PRE_ENGINE_LOADING=2,
        /// Post DFM engine loading.
        DFM_POST_ENGINE_LOADING=3,
        /// DFM engine created.
        DFM_ENGINE_CREATED=4,
        /// DFM engine initialized.
        DFM_ENGINE_INITIALIZED=5,
        /// Pre entity selection.
        DFM_PRE_ENTITY_SELECTION=6,
        /// Default entity selected.
        DEFAULT_ENTITY_SELECTED=7,
        /// mold classification completed
        MOLD_CLASSIFICATION_COMPLETED = 8,
        /// mold classification updated
        MOLD_CLASSIFICATION_UPDATED = 9,
        /// DFM module engine processing started.
        DFM_MODULE_ENGINE_PROCESSING_STARTED = 10,
        /// DFM module engine processing.
        DFM_MODULE_ENGINE_PROCESSING = 11,
        /// DFM module engine processing completed.
        DFM_MODULE_ENGINE_PROCESSING_COMPLETED=12,
        /// DFM rule execution started.
        DFM_RULE_EXECUTION_STARTED=13,
        /// DFM rule execution completed.
        DFM_RULE_EXECUTION_COMPLETED=14,
        /// DFM execution completed.
        DFM_EXECUTION_COMPLETED=15,
        /// Cost execution started.
        COST_EXECUTION_STARTED=16,
        /// Cost parameter Extraction.
        COST_PARAMETER_EXTRACTION=17,
        /// Cost execution completed.
        COST_EXECUTION_COMPLETED=18,
        /// Execution terminated.
        EXECUTION_TERMINATED=19,
        /// Feature Extraction Completed
        FEATURE_EXTRACTION_COMPLETED=20,
        /// License Check Failed
        LICENSE_CHECK_FAILED=21,
        /// Execution Suspended
        EXECUTION_SUSPENDED = 22,
        ///Execution Resumed
        EXECUTION_RESUMED = 23,
        /// Execution status unknown
        EXE_STATUS_UNKNOWN = 24,
        //COST REDUCTION
        POTENTIAL_SAVINGS_STARTED = 25,
        /// <summary>
        /// From here to 63, every value is written out except the two at 46 and 47. Moving lines
        /// changes no number, but a new member must not reuse a number that is already taken.
        /// </summary>
        POTENTIAL_SAVINGS_COMPLETED = 26,
        DFM_PART_MODIFIED=27,
        COST_REQUESTFILE_NOT_EXIST = 28,
        COST_RESPONSEFILE_NOT_EXIST = 29,
        COST_MTI_COSTEXTRACTION_FAILED = 30,
        COST_FILENAME_LIMIT_EXCEEDED=31,
        COST_IMPORT_FAILED=32,
        DFM_NO_SOLID_BODY_PART = 33,
        DFM_NO_SOLID_BODY_ASSEMBLY = 34,
        ALL_EXECUTION_STARTED=35,
        ALL_EXECUTION_COMPLETED = 36,
        AQUIRING_DFMPRO_LICENSE=37,
        FETCHING_COST_INPUTS=38,
        LICENSE_CHECK_COMPLETED=39,
        //For Online Mode,DFMR found with different PartID
        PLM_AUTOIMPORT_DFMR_NOTPRESENT=40,
        //Default Entity Selection Failed
        DEFAULT_ENTITY_SELECTION_FAILED=41,
        START_CHECKMATE_RESULTS_POPULATION = 42,
        DFM_PRE_MACHINING_REGION = 43,
        DISPLAY_MACHINING_SETUP_PRESENT = 44,
        DFM_MACHINING_SETUP_DATA_PRESENT = 45,
        /// <summary>
        /// No value is written here, so this member takes 46 and the next takes 47, each one more
        /// than the member before. The explicit 48 below depends on that count. A member added
        /// between DFM_MACHINING_SETUP_DATA_PRESENT and COMPONENT_LOADING_ERROR_EXIST would push
        /// DFM_STOCK_DIR_INPUT_REQUIRED to 48, and two names would share a value, which C# accepts
        /// without warning.
        /// </summary>
        COST_STOCKTYPE_INPUT_REQUIRED,
        DFM_STOCK_DIR_INPUT_REQUIRED,
        COMPONENT_LOADING_ERROR_EXIST=48,
        DFM_POPULATE_COMPONENT_SELECTION=49,
        PRE_MODEL_COPY_STATE=50,
        MODEL_RULE_FILE_COPY_COMPLETED=51,
        DFX_SERVER_REQUREST_SENT=52,
        DFX_SERVER_CONNECTION_FAILED = 53,
        DFX_SERVER_COPY_FAILED = 54,
        DFX_SERVER_COPY_ABORTED = 55,
        DFX_NO_SERVER_DIR_FOUND_CB=56,
        DFX_NO_WRITE_PERMISSION_TO_SERVER_DIR_CB=57,
        DFX_DIR_CREATION_FAILED_CB = 58,
        DFX_NO_SERVER_IP_FOUND_CB=59,
        COST_DATABASE_CONNECTION=60,
        DFX_AUTO_IGNORE_PRED_FAILED=61,
        DFX_AUTO_IGNORE_SERVER_CONFIG_FAILED=62,
        /// <summary>
        /// The highest value is 63. A status appended after it should take 64 or more, written out
        /// like the others.
        /// </summary>
        DFX_MODEL_IN_TRANSIENT_STATE = 63,
        NONE = 64,
        DFX_COST_EXECUTION_NONE = 65,
        DFX_COST_EXECUTION_ONGOING = 66
    };

    /// <summary>
    /// Enumeration to define the values of feature type
    /// </summary>
    public enum DFXFeatureType_e
    {
        /// Unknown feature.
        DFM_MFG_UNKNOWN_FEAT=0,
        /// Hole feature.
        DFM_MFG_HOLE_FEAT=1,
        /// Element hole feature.
        DFM_MFG_ELEM_HOLE_FEAT=2,
        /// Simple hole feature.
        DFM_MFG_SIMPLE_HOLE_FEAT=3,
        /// Compound hole feature.
        DFM_MFG_COMPOUND_HOLE_FEAT=4,
        /// Counter bore hole feature.
        DFM_MFG_COUNTERBORE_HOLE_FEAT=5,
        /// Counter sunk hole feature.
        DFM_MFG_COUNTERSUNK_HOLE_FEAT=6,
        /// Counter drill hole feature.
        DFM_MFG_COUNTERDRILL_HOLE_FEAT=7,
        /// Hole chain feature.
        DFM_MFG_HOLE_CHAIN_FEAT=8,
        /// Mill feature.
        DFM_MFG_MILL_FEAT=9,
        /// Pocket feature.
        DFM_MFG_POCKET_FEAT=10,
        /// Slot feature.
        DFM_MFG_SLOT_FEAT=11,
        /// Island feature.
        DFM_MFG_ISLAND_FEAT=12,
        /// Cfl chain feature.
        DFM_MFG_CFL_CHAIN_FEAT=13,
        /// Cfl feature.
        DFM_MFG_CFL_FEAT=14,
        /// Fillet feature.
        DFM_MFG_FILLET_FEAT=15,
        /// Chamfer feature.
        DFM_MFG_CHAMFER_FEAT=16,
        /// Multi axis feature.
        DFM_MFG_MULTI_AXIS_FEAT=17,
        /// 3 axis feature.
        DFM_MFG_3AXIS_FEAT=18,    
    };

    /// This enum represents an error code for the different exceptions.
    public enum DFXError_e
    {  
        /// error code for no error.
        DFX_NO_ERROR = 0,
        DFX_SUCCESS = DFX_NO_ERROR,
        /// insufficient argumnets error.
        INSUFFICIENT_ARGUMENTS = 1,
        /// error for DFX settings file does not exist.
        DFX_SETTINGS_FILE_DOES_NOT_EXIST = 2,
        /// error for DFX settings path not set.
        DFX_SETTINGS_PATH_NOT_SET = 3,


        /// error for missing part file.
        PARTFILE_IS_MISSING = 4,
        /// error for missing part type.
        PARTTYPE_IS_MISSING = 5,
        /// error for missing rule file.
        RULEFILE_IS_MISSING = 6,
        /// error for a non exixting DFM rule file.
        DFM_RULE_FILE_DOES_NOT_EXIST=7,
        /// error for a readable access error to rule file.
        READ_ACCESS_ERR_RULE_FILE = 8,
        /// error for a invalid part file type.
        INVALID_PART_TYPE = 9,
        /// error for no part found in the given input path
        NO_PART_FOUND_UNDER_GIVEN_FOLDER_PATH=10,

        /// error for non existing output folder.
        OUTPUT_FOLDER_DOES_NOT_EXIST = 11,
        /// error for a write access error to the output directory.
        WRITE_ACCESS_ERROR_OUTPUT_DIR = 12,
        /// error for missing output location.
        OUTPUT_LOCATION_MISSING = 13,


        /// error for a missing log value.
        LOG_VALUE_IS_MISSING = 14,  
        /// error for a non existing log file path.
        LOG_FOLDER_PATH_DOES_NOT_EXIST = 15,
        /// error for a invalid log file format.
        INVALID_LOG_FILE_FORMAT = 16,
        /// error for a log file open error.
        LOG_FILE_OPEN = 17,
        /// error for a write access error to the log file path.
        WRITE_ACCESS_ERROR_LOG_FILE_PATH = 18,

        /// error for a missing kill time value.
        KILLTIME_VALUE_IS_MISSING = 19,
        /// error for a missing report type.
        REPORT_TYPE_IS_MISSING = 20,
        /// error for a missing export type.
        EXPORT_TYPE_IS_MISSING = 21,  

        /// error for CAD init failed.
        CAD_INIT_FAILED = 22,
        /// error for CAD open document failed.
        CAD_OPEN_DOC_FAILED = 23,
        /// error for non existing CAD file .
        CAD_FILE_NOT_EXIST = 24,
        /// error for a non readable CAD file .
        CAD_FILE_NOT_READABLE = 25,
        /// error for CAD close failed.
        CAD_CLOSE_FAILED =26,
        /// error for CAD path environment variable not set
        CAD_PATH_ENV_NOT_SET = 27,
        /// error for a CAD license not available error.
        CAD_LIC_NOT_AVAILABLE = 28,
        /// error for a CAD not unlocked  error.
        CAD_NOT_UNLOCKED = 29,
        /// error for a  CAD path does not exist.
        CAD_PATH_DOES_NOT_EXIST = 30,
        /// error for a  CAD path entered is not valid.
        INVALID_CAD_PATH = 31,
        /// error for a  CAD input entered is not valid
        INVALID_CAD_INPUT = 32,
        PRO_COMM_EXE_PATH_NOT_SET = 33,
        
        /// error for part not a sheet metal part.
        NOT_SHEETMETAL_PART=34,
        /// error for a readable access error to the input part path.
        READ_ACCESS_ERROR_INPUT_PART_PATH=35,

        /// error for successful batch report execution of all part files under given folder
        BATCH_REPORT_ARG_NO_ERROR=36,
        /// error for no option for batch report execution argument
        BATCH_REPORT_ARG_NO_OPTION=37,
        /// error for incorrect option was given for batch report execution argument
        BATCH_REPORT_ARG_INCORRECT_OPTION=38,
        /// error for no path given for batch report execution argument
        BATCH_REPORT_ARG_NO_PATH=39,
        /// error for path does not exist for batch report execution argument
        BATCH_REPORT_ARG_PATH_DOES_NOT_EXIST=40,
        /// error for path inaccessible for batch report execution argument
        BATCH_REPORT_ARG_PATH_INACCESSIBLE=41,

        MULTIPLE_ERROR_CODES_IN_PARTLIST =42,
        WRITE_ACCESS_ERROR_LOG_FILE_DIRECTORY =43,
        PARTLIST_DOES_NOT_EXIST=44,
        FILE_DOES_NOT_EXIST=45,
        /// <summary>
        /// From here to DFX_REPRESENTATION_NOT_FOUND the values are implicit and count up from 45.
        /// This member is 46, the next is 47, and the run ends at 142. Inserting or removing a line
        /// in this run changes the number of every member after it, so a new code belongs at the
        /// end.
        /// </summary>
        INVALID_EXPORT_ARGUMENT,
        INVALID_REPORT_ARGUMENT,
		KT_VALUE_CANNOT_BE_NEGATIVE,
		MISSING_COMMAND_VALUE,
		DFM_EXECUTION_FAILED,
        DEFAULT_PULLING_DIRECTION_COULD_NOT_COMPUTED,
        ANOTHER_COMMAND_ACTIVE,
        DFX_ANALYSIS_USER_ABORTED,
        DFM_RESULT_COULD_NOT_EXPORTED,
        DFM_RESULT_COULD_NOT_IMPORTED,
        DFM_EXCEL_REPORT_COULD_NOT_GENERATED,
        DFM_XML_REPORT_COULD_NOT_GENERATED,
        DFM_EXCEL_REPORT_TEMPLATE_NOT_FOUND,
        DFM_XML_REPORT_TEMPLATE_NOT_FOUND,
        DFM_PDF_REPORT_COULD_NOT_GENERATED,
        DFM_EDRAWING_REPORT_COULD_NOT_GENERATED,
        COST_LIGHT_REPORT_COULD_NOT_GENERATED,
        REPORT_FOLDER_DOES_NOT_EXIST,
        REPORT_FOLDER_NO_WRITE_PERMISSION,
        IMPORT_PART_FILE_MODIFIED,
        IMPORT_RULE_FILE_MODIFIED,
        IMPORT_RULE_AND_PART_FILE_MODIFIED,
        IMPORT_MATERIAL_MISMATCH,
        IMPORT_PART_FILE_MODIFIED_AND_MATERIAL_MISMATCH,
        IMPORT_RULE_FILE_MODIFIED_AND_MATERIAL_MISMATCH,
        IMPORT_RULE_AND_PART_FILE_MODIFIED_AND_MATERIAL_MISMATCH,
        DFX_LICENSING_ERROR,
        ANALYTICS_LIC_NOT_AVAILABLE,
        ANALYTICS_MODULE_NOT_LOADED,
        DFX_NODE_LICENSE_FOUND,
        DFX_FLOATING_LICENSE_FOUND,
        DFX_LICENSE_UNKNOWN_ERROR,
        DFX_LICENSE_EXPIRED,
        DFX_FLOATING_SERVER_DOWN,
        DFX_FLOATING_MAX_USER_REACHED,
		DFX_LICENSE_NOT_CONFIGURED,
        DFX_LICENSE_OLDER_VERSION,
        BATCH_LICENSE_NOT_FOUND,
		NO_SOLID_GEOMETRY_ERROR,
        ZERO_BODY_COUNT_ERROR,
        DFX_MODEL_MODIFIED,
        DFX_SETTING_PATH_NOT_SET,
        DFX_SETTING_FILE_DOES_NOT_EXIST,
        DFX_UNKNOWN_ERROR,
        IMPORT_FAILED_FOR_OLD_FORMAT,
        IMPORT_FAILED_OTHER_CAD,
        CAD_DATA_POPULATION_FAILED,
        PROCESS_NOT_SUPPORTED,
        FEATURE_EXTRACTION_FAILED,
        SKIPPED_ANALYSIS_OF_PART,
        FAILED_TO_ANALYSE_THIS_PART,
        DFX_INITIALIZATION_FAILED,
        INVALID_RULE_FILE,
		DFX_FLOATING_VENDOR_DOWN,
        DFX_ADV_REPORT_LICENSE_ERROR,
        DFM_DB_CONNECTION_FAILED,
        DFM_EDRAWING_REPORT_NOT_SUPPORTED,
        CHECKMATE_LICENSING_ERROR,
        COMPONENTS_NOT_LOADED_FULLY,
        DFX_NO_SOLID_BODY_FOR_PART,
        DFX_NO_SOLID_BODY_FOR_ASM,
        DFX_WARN_PART_MULTIBODY_MODEL,
        DFX_WARN_PART_MULTIBODY_MODEL_SW,
        DFX_WARN_ASSEMBLY_CANNOT_RUN_ON_PART,
        DFX_WARN_ASSEMBLY_MULTIBODY_MODEL,
        DFX_SAME_BODY_FACE,
        DFX_FACE_OF_VENDOR_COMPONENT,        
        DFM_3DPDF_REPORT_COULD_NOT_GENERATED,
        DFM_3DPDF_REPORT_LICENSE_ERROR,
        DFM_3DPDF_REPORT_COULD_NOT_OPEN,
		DFM_MAX_NUMBER_OF_MODEL,
        DFM_MULTI_PROCESS_EXECUTION_FAILED,
        DFX_MULTI_SOLID_BODY_FOR_PART,
        DFX_MULTI_SOLID_BODY_FOR_ASSY,
        DFX_NO_SM_BODY_FOR_PART,
        DFX_NO_IM_BODY_FOR_IM_PART,
        ANALYSIS_CANNOT_BE_CONTINUED,
        INVALID_DFX_RUNTIME_INPUT_FILE,
        DFX_NO_VALID_IM_BODY_MATERIAL,
        DFX_NO_MATERIAL_MAPPED_FOR_PROCESS,
        NO_TARGET_BODY_ERROR,
        DFX_NO_PLANAR_FACE_PART,
        DFX_NO_SERVER_DIR_FOUND,
        DFX_NO_SERVER_IP_FOUND,
        DFX_NO_WRITE_PERMISSION_ON_SERVER,
        DFX_COPY_DATA_TOSERVER_FAILED,
        DFX_FAILED_TO_CONNECT_TO_SERVER,
        DFX_COPY_ABORTED,
        DFX_DIR_CREATION_FAILED,
        DFX_SERVER_DLL_LOADING_FAILED,
        DFX_ZIPPING_INPUT_FAILED,
        DFX_FAILED_TO_DOWNLOAD_FILE,
        DFX_REQUEST_CANCEL_ERROR,
        IMPORT_PART_FILE_MODIFICATION_NOT_DETERMINED,
        IMPORT_OLD_FORMAT_DFMR_PART_FILE_MODIFICATION_NOT_DETERMINED,
        DFX_DB_MODULE_DLL_NOT_FOUND,
        /// <summary>
        /// As the last implicit member this is 142, which leaves 143 to 499 unused before the
        /// explicit 500 below.
        /// </summary>
        DFX_REPRESENTATION_NOT_FOUND,

        /// <summary>
        /// This explicit start sets the codes from 500 on apart from those above. The trailing
        /// number comments on the next members record their implicit values. They stop at 510 while
        /// the count goes on.
        /// </summary>
        INVALID_COST_ARGUMENT = 500,
        COST_VALUE_IS_MISSING,//501
        MATERIAL_IS_MISSING,//502
        GRADE_IS_MISSING,//503
        PLANT_IS_MISSING,//504
        QUANTITY_IS_MISSING,//505

        COST_EXTRACTION_FAILED,//506
        COST_RESULT_COULD_NOT_EXPORTED,//507
        COST_RESULT_COULD_NOT_IMPORTED,//508

        COST_EXCEL_REPORT_COULD_NOT_GENERATED,//509
        COST_EXCEL_REPORT_TEMPLATE_NOT_FOUND,//510
        /// <summary>
        /// Counting continues without trailing number comments. This member is 511, and
        /// DFM_IMPORT_SUCCESS_COST_IMPORT_DATA_NOT_AVAILABLE is 518.
        /// </summary>
        TARGET_COST_CSV_FILE_NOT_PRESENT,
        ESTIMATED_COST_CSV_FILE_NOT_PRESENT,
        ESTIMATED_COST_CSV_FILE_NO_WRITE_PERMISSION,
        COST_LICENSE_NOT_FOUND,
        COST_MATERIAL_NOT_FOUND,
        DFM_IMPORT_SUCCESS,
        DFM_COST_IMPORT_SUCCESS,
        DFM_IMPORT_SUCCESS_COST_IMPORT_DATA_NOT_AVAILABLE,

        /// <summary>
        /// The explicit 519 equals what the count would give anyway. A member added anywhere
        /// between INVALID_COST_ARGUMENT and this line would make the member just before it 519 as
        /// well, so two names would share a value.
        /// </summary>
        STOCKTYPE_TYPE_IS_MISSING=519, 
        RAWMATERIALCOST_TYPE_IS_MISSING,
        STOCKSHAPE_TYPE_IS_MISSING,
        DFX_WRONG_FRAMEWORK_DLL_LOADED,
        CUTTINGPROCESS_TYPE_IS_MISSING,
        NOOFCAVITIES_TYPE_IS_MISSING,
        LIFECYCLE_TYPE_IS_MISSING,
        CURRENCY_TYPE_IS_MISSING,
        TOOLINGCOST_TYPE_IS_MISSING,
        RUNNERTYPE_TYPE_IS_MISSING,
        ANNUALQUANTITY_IS_MISSING,
        DFX_XML_REPORT_NO_ERROR,
        DFX_PRO_ANALYSIS_REPORT_GENERATION_FAILED,
        DFX_PRO_MACHINING_SETUP_REPORT_GENERATION_FAILED,
        DFX_XML_REPORT_GENERATION_ERROR,
        DFX_AUTO_IGNORE_PREDICTION_SERVER_ERROR,
        /// <summary>
        /// Counting from 519, this last member is 535.
        /// </summary>
        DFX_CAD_MODEL_MODIFIED_RERUN_REQD
    };

    /// <summary>
    /// Enumeration for feature selection
    /// </summary>
    public enum EntitySelectionFrom
    {
        /// Selection based on pull direction
        PULL_DIRECTION=0,
        /// Selection based on secondary pull direction
        SECONDARY_PULL_DIRECTION,
        /// Selection based on Sheet Metal selection
        SHEET_METAL,
        /// Selection based on Turn
        TURN,
        /// Selection based on parting line
        PARTING_LINE,
        /// Selection based on Region Based Filter
        REGION_BASED_FILTER,
        /// Selection based on selecting Feature
        FEATURE_SELECTION,
        /// Selection based on selecting Face
        FACE_SELECTION,
        /// Selection based on selecting Feature Group
        FEATURE_GROUP_SELECTION,
        /// Selection of bodies
        COMPONENT_SELECTION,
        /// Selection of body of a part that is linked to a body in Assembly
        LINKED_BODY,
        /// Selection for custom gate
        GATE_AREA,
        /// <summary>
        /// NONE sits last and takes the next free value, 12 here. A selection kind added above it
        /// shifts NONE to 13.
        /// </summary>
        NONE
    };

    /// <summary>
    /// Used to represent the Ignore Messages Options
    /// </summary>
    public enum IgnoreOptions
    {
        /// <summary>
        /// IGNORE_NONE is 0, so it is the default value of an unassigned IgnoreOptions field.
        /// </summary>
        IGNORE_NONE,
        IGNORE_CURRENT,
        IGNORE_SIMILAR
    };

    /// <summary>
    /// Used to represent the Injection Mold type User Selected
    /// </summary>
    public enum InjectionMoldTypes
    {
        /// <summary>
        /// INVALID is 0 and so the default of an unassigned field of this type; a mold type that
        /// was never set reads as INVALID. The Description text is the display name. Renaming a
        /// member leaves that text unchanged, and changing the text leaves the member name
        /// unchanged.
        /// </summary>
        [System.ComponentModel.Description("Invalid")]
        INVALID,
        [System.ComponentModel.Description("Core and Cavity")]
        CORE_AND_CAVITY,
        [System.ComponentModel.Description("Cavity and Cavity")]
        CAVITY_AND_CAVITY
    };

    /// <summary>
    /// Used to Region Based Filter
    /// </summary>
    public enum RegionBasedFilter_e
    {
        /// <summary>
        /// Region_Filter is 0, FILTER1 to FILTER4 are 1 to 4, and NONE is 5. This NONE and the one
        /// in EntitySelectionFrom are different members with different values (5 and 12), and only
        /// the type name tells them apart.
        /// </summary>
        Region_Filter = 0,
        FILTER1,
        FILTER2,
        FILTER3,
        FILTER4,	
        NONE
        
    };

    /// <summary>
    /// Defines the ways to perform the analysis
    /// </summary>
    public enum RunAnalysisType 
    {
       /// <summary>
       /// DFXSERVER is listed first, so it is 0 and the default value, not LOCAL.
       /// </summary>
       DFXSERVER,
       LOCAL,
       IMPORT
    };

    /// <summary>
    /// Severity of the localized description which gives tells how critically 
    /// it hampers the mold/die design.
    /// </summary>
    public enum Severity
    {
	    /// <summary>
	    /// Values run from UNKNOWN at 0 through CRITICAL at 1 down to VERY_LOW at 5, so apart from
	    /// UNKNOWN a lower number is more critical. ALL is 6 and is a filter choice rather than a
	    /// level. In a numeric comparison it sorts after VERY_LOW.
	    /// </summary>
	    [System.ComponentModel.Description("Unknown")]
	    UNKNOWN,
	    [System.ComponentModel.Description("Critical")]
	    CRITICAL,
	    [System.ComponentModel.Description("High")]
	    HIGH,
	    [System.ComponentModel.Description("Medium")]
	    MEDIUM,
	    [System.ComponentModel.Description("Low")]
	    LOW,
	    [System.ComponentModel.Description("Very Low")]
	    VERY_LOW,
	    /// <summary>
	    /// Show all messages - meaning no eleminations on severity basis 
	    /// </summary>
	    [System.ComponentModel.Description("All")]
	    ALL,
    }
    /// <summary>
    /// The shape of the stock material.
    /// </summary>
    public enum StockShape
    {
	    /// <summary>
	    /// AUTOMATIC is 0, so an unset stock shape reads as automatic rather than as a fixed shape.
	    /// </summary>
	    [System.ComponentModel.Description("Automatic")]
	    AUTOMATIC,
	    [System.ComponentModel.Description("Rectangle")]
	    RECTANGLE,
	    [System.ComponentModel.Description("Round")]
	    ROUND,
    }

    /// <summary>
    /// The kind of stock material.<br></br>
    /// This is used to find the raw material cost, such as forged steel, die-cast steel, sand cast steel, 
    /// standard, custom etc.
    /// </summary>
    public enum StockType
    {
	    /// <summary>
	    /// Stock of standard material to be used is given as input by the user.
	    /// </summary>
	    [System.ComponentModel.Description("Standard")]
	    STANDARD,
	    /// <summary>
	    /// Stock of cast forged material to be used is given as input by the user.
	    /// </summary>
	    [System.ComponentModel.Description("Forging")]
	    FORGING,
	    /// <summary>
	    /// Stock of Die Casting type to be used is given as input by the user.
	    /// </summary>
	    [System.ComponentModel.Description("Die Casting")]
	    DIE_CASTING,
	    /// <summary>
	    /// Stock of sand cast steel material to be used is given as input by the user.
	    /// </summary>
	    [System.ComponentModel.Description("Sand Casting")]
	    SAND_CASTING,
	    /// <summary>
	    /// Stock of any custom material to be used is given as input by the user.
	    /// </summary>
	    [System.ComponentModel.Description("Custom")]
	    CUSTOM,
	    [System.ComponentModel.Description("Cast")]
	    Cast,
    }
    /// <summary>
    /// Used to represent the Thermoforming Mold type User Selected
    /// </summary>
    public enum ThermoformingMoldTypes
    {
        /// <summary>
        /// As in InjectionMoldTypes, INVALID is 0 and the default, so an unset thermoforming mold
        /// type reads as INVALID.
        /// </summary>
        [System.ComponentModel.Description("Invalid")]
        INVALID,
        [System.ComponentModel.Description("Female Mold")]
        FEMALE_MOLD,
        [System.ComponentModel.Description("Male Mold")]
        MALE_MOLD
    };
}
