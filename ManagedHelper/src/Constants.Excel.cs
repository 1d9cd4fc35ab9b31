namespace ManagedHelper
{
    partial class Constants
    {
        /// <summary>
        /// Defined names and named styles of the report template; each name is its own value.
        /// </summary>
        public static class Excel
        {
            public const string COMMENT_MARK = "COMMENT_MARK";
            public const string COMMENT_MARK_MCR = "COMMENT_MARK_MCR";
            public const string DFMPRO_CRITICALITY = "DFMPRO_CRITICALITY";
            public const string DFMPRO_PART_IMAGE = "DFMPRO_PART_IMAGE";
            public const string HYPERLINK = "HYPERLINK";
            public const string IGNORED_MARK_MCR = "IGNORED_MARK_MCR";
            public const string IMAGE_MARK = "IMAGE_MARK";
            public const string IMAGE_MARK_MCR = "IMAGE_MARK_MCR";
            public const string MCR_SHEET_NAME = "MCR_SHEET_NAME";
            public const string MCR_SHEET_NAME2 = "MCR_SHEET_NAME2";
            public const string MSG_MARK = "MSG_MARK";
            public const string RESULTS_MARK = "RESULTS_MARK";
            public const string RESULTS_MARK_MCR = "RESULTS_MARK_MCR";
            public const string RULE_CATEGORY_COLUMN_HEADER = "RULE_CATEGORY_COLUMN_HEADER";
            public const string RULE_CATEGORY_MARK = "RULE_CATEGORY_MARK";
            public const string RULE_NAME_MARK = "RULE_NAME_MARK";
            public const string SUMMARY_TABLE_MARK = "SUMMARY_TABLE_MARK";
            public const string TC_MARK_MCR = "TC_MARK_MCR";
        }
    }
}
