namespace JalviNor
{
    public static class DatabaseColumn
    {
        public const string CustomListDataType = "CustomListDataType";
        public const string CustomListFieldName = "CustomListFieldName";
        public const string CustomListItemName = "CustomListItemName";
        public const string PolicyColumnList = "PolicyColumnList";
        public const string PolicyColumnFamily = "PolicyColumnFamily";
        public const string PolicyColumnValueName = "PolicyColumnValueName";
        public const string PolicyColumnItemType = "PolicyColumnItemType";
        public const string PolicyColumnSavedValue = "PolicyColumnSavedValue";
        public const string PolicyColumnSortIndex = "PolicyColumnSortIndex";
        public const string PolicyColumnNotes = "PolicyColumnNotes";
        public const string CustomFieldFieldName = "CustomFieldFieldName";
        public const string CustomFieldSortIndex = "CustomFieldSortIndex";
        public const string CustomFieldIsRequired = "CustomFieldIsRequired";
        public const string CustomFieldFieldLength = "CustomFieldFieldLength";
        public const string CustomFieldFieldType = "CustomFieldFieldType";
        public const string CustomFieldDataType = "CustomFieldDataType";
        public const string ToolListItemNumber = "ToolListItemNumber";
        public const string ToolListItemName = "ToolListItemName";
        public const string ToolListIsActive = "ToolListIsActive";
        public const string ToolListParametersId = "ToolListParametersId";
    }
}
