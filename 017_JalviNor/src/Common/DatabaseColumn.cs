namespace JalviNor
{
    public static class DatabaseColumn
    {
        public const string CustomListDataType = "CustomListDataType";
        public const string CustomListFieldName = "CustomListFieldName";
        public const string CustomListItemName = "CustomListItemName";
        public const string PolicyColumnList = "Family, SortIndex, ValueName, ItemType, SavedValue, Notes FROM ";
        public const string PolicyColumnFamily = "Family";
        public const string PolicyColumnValueName = "ValueName";
        public const string PolicyColumnItemType = "ItemType";
        public const string PolicyColumnSavedValue = "SavedValue";
        public const string PolicyColumnSortIndex = "SortIndex";
        public const string PolicyColumnNotes = "Notes";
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
