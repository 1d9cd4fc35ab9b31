using System.ComponentModel;

namespace GUI.HelperClasses
{
    /// <summary>
    /// Only SUCCESS is pinned to 0. The others number 1 to 6 by position, so adding a member
    /// anywhere but the end renumbers the rest.
    /// </summary>
    public enum CostModuleInitialiseStatus
    {
        COST_INITIALISE_SUCCESS = 0,
        COST_INITIALISE_GENERIC_ERROR,
        COST_MODULE_NOT_INSTALLED,
        COST_MODULE_LICENSE_NOT_AVAILABLE, 
        COST_DB_CONNECTION_FAILED,
        COST_DB_NOT_CONFIGURED,
        COST_DB_VERSION_ERROR  // incompatible db version        
    }
    public enum DFMModuleInitialiseStatus
    {
        DFM_INITIALISE_SUCCESS = 0,
        DFM_DB_CONNECTION_FAILED = 1,
        DFM_DB_INVALID_MODULE_PATH = 2
    }

    public enum DFMRulesGroupType_e
    {
        /// <summary>
        /// Info. Rest should in sync with GroupType_e in GuiDfmEnumDef.h
        /// </summary>
        DFM_HoleRules = 0,
        DFM_MillRules = 1,
        DFM_TurnRules = 2,
        DFM_GenericRules = 3,
        /// <summary>
        /// 100 sits apart from 0 to 3, so an int from 4 to 99 cast to this type is neither a group
        /// nor Unknown.
        /// </summary>
        DFM_Unknown = 100

    }

    public enum AppDataCategory
    {
        [Description("Input")]
        DEFAULT_INPUT = 0,

        [Description("ReportOptions")]
        DEFAULT_REPORT_OPTIONS,

        [Description("GuiOptions")]
        DEFAULT_GUI_OPTIONS
    }

    /// <summary>
    /// Represents the severities of DFM Rules, with the most severe being 1.
    /// 
    /// This is an internal enum used across the codebase.
    /// </summary>
    public enum DFMRuleSeverity_e : int
    {
        /// <summary>
        /// 0 means unknown, not most severe. Sorting by ascending value puts unknown rules ahead of
        /// critical ones.
        /// </summary>
        DFM_RULE_SEVERITY_UNKNOWN = 0,
        DFM_RULE_SEVERITY_CRITICAL = 1,
        DFM_RULE_SEVERITY_HIGH = 2,
        DFM_RULE_SEVERITY_MEDIUM = 3,
        DFM_RULE_SEVERITY_LOW = 4,
        DFM_RULE_SEVERITY_VERY_LOW = 5
    }

    /// <summary>
    /// Several members share the description "Unknown", so lookups by description text cannot tell
    /// them apart. Value 14 is unused.
    /// </summary>
    public enum DFMRuleCategory_e
    {
        [Description("Unknown")]
        DFM_HOLE_RULE = 0,
        [Description("Milling")]
        DFM_MILL_RULE = 1,
        [Description("Turning")]
        DFM_TURN_RULE = 2,
        [Description("General")]
        DFM_GENERIC_RULE = 3,
        [Description("Unknown")]
        DFM_SM_HOLE_RULE = 4,
        [Description("Tolerance Rule")]
        DFM_TOLERANCE_RULE = 5,
        [Description("Unknown")]
        DFM_USER_RULE = 6,
        [Description("Sheet Metal")]
        DFM_SHEET_METAL_RULE = 7,
        [Description("Die Casting")]
        DFM_DIECAST_RULE = 8,
        [Description("Injection Molding")]
        DFM_INJ_MOLD_RULE = 9,
        [Description("Assembly")]
        DFM_ASM_RULE = 10,
        [Description("Unknown")]
        DFM_COMMON_RULE = 11,
        [Description("Casting")]
        DFM_CASTING_RULE = 12,
        [Description("Additive Manufacturing")]
        DFM_RP_RULE = 13,

        /* added new rule category for Welding */
        [Description("Welding")]
        DFM_WELDING_RULE = 15,

        [Description("Unknown")]
        DFM_MATERIAL_HANDLING_RULE = 16,

        /* added new rule category for Paint */
        [Description("Unknown")]
        DFM_PAINT_RULE = 17,
        
        [Description("Tubing")]
        DFM_TUBING_RULE = 18,

        [Description("Sand Casting")]
        DFM_SANDCAST_RULE = 19,

        [Description("Investment Casting")]
        DFM_INVESTMENTCAST_RULE = 20,

        [Description("Composite")]
        DFM_COMPOSITE_RULE = 21,
        
        [Description("Drafting")]
        DFM_DRAFTING_RULE = 22,

        [Description("Cabling")]
        DFM_CABLING_RULE = 23,

        [Description("Drilling")]
        DFM_DRILLING_RULE = 24,

        [Description("Thermoforming")]
        DFM_THERMOFORMING_RULE = 25,

        [Description("Sheet Metal Forming")]
        DFM_SMFORM_RULE = 26,

        [Description("Vacuum Infusion")]
        DFM_VACINFUSION_RULE = 27,

        [Description("Forging")]
        DFM_FORGING_RULE = 28
    }

    /// <summary>
    /// Represents possible execution results of a DFM Rule, including the functional 
    /// failure or execution error of the Rule
    /// 
    /// This is an internal enum used across the codebase.
    /// </summary>
    public enum DFMRuleStatus_e
    {
        /// <summary>
        /// Unanalysed sits at -1, below NOTRUN. From PASS = 1 the rest count upward: FAIL 2,
        /// NOT_APPLICABLE 3, EXECUTION_FAILED 4, LIC_CHECK_FAILED 5, DB_CONNECTION_FAILED 6,
        /// MATERIAL_CONFIGRATION_FAILED 7. A member inserted in between shifts every value after
        /// it.
        /// </summary>
        DFM_RULE_STATUS_UNANALYSED = -1,
        DFM_RULE_STATUS_NOTRUN = 0,       /* DFMRULE_NOTRUN */
        DFM_RULE_STATUS_PASS = 1,       /* DFMRULE_PASS */
        DFM_RULE_STATUS_FAIL,            /* Warning if DFM Recommended, else Failure */
        DFM_RULE_STATUS_NOT_APPLICABLE,    /* Check is not relevant to the "Part" being checked */
        DFM_RULE_STATUS_EXECUTION_FAILED, 	/* Rule failed to execute properly, it will be de-
                                                               activated for the rest of the application process after 1 failure*/
        DFM_RULE_STATUS_LIC_CHECK_FAILED,/* Rule failed to Check Out proper License to execute */

        DFM_RULE_STATUS_DB_CONNECTION_FAILED,/* DB Connection Failed while executing rule */

        DFM_RULE_STATUS_MATERIAL_CONFIGRATION_FAILED/* Material configuration Failed while executing rule */
    }

    /// <summary>
    /// Every value is explicit, so reordering the members keeps their numbers.
    /// </summary>
    public enum DFMRuleLifeStatus_e
    {
        /// <summary>
        ///  rule is not being added. This is default state of application.
        /// </summary>
        DFM_RULE_NOT_ADDED = 0,

        /// <summary>
        /// rule has been added.
        /// </summary>
        DFM_RULE_ADDED = 1,

        /// <summary>
        /// Inidicates that the rule has been deleted, 
        /// but can be restored from latest version control point
        /// </summary>          
        DFM_RULE_DELETED = 2,

        /// <summary>
        /// Inidicates that the rule has been modified,
        /// </summary>          
        DFM_RULE_MODIFIED  = 3,

        /// <summary>
        /// Inidicates that the rule has been moved to another rulefile, 
        /// </summary>          
        DFM_RULE_MOVED  = 4,
    }
   
}
