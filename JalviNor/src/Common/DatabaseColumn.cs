namespace JalviNor
{
    public static class DatabaseColumn
    {
        public const string CustomListDataType = "DataType";
        public const string CustomListFieldName = "FieldName";
        public const string CustomListItemName = "ItemName";
        public const string PolicyColumnList = "Family, SortIndex, ValueName, ItemType, SavedValue, Notes FROM ";
        public const string PolicyColumnFamily = "Family";
        public const string PolicyColumnValueName = "ValueName";
        public const string PolicyColumnItemType = "ItemType";
        public const string PolicyColumnSavedValue = "SavedValue";
        public const string PolicyColumnSortIndex = "SortIndex";
        public const string PolicyColumnNotes = "Notes";
        public const string CustomFieldFieldName = "FieldName";
        public const string CustomFieldSortIndex = "SortIndex";
        public const string CustomFieldIsRequired = "IsRequired";
        public const string CustomFieldFieldLength = "FieldLength";
        public const string CustomFieldFieldType = "FieldType";
        public const string CustomFieldDataType = "DataType";
        public const string ToolListItemNumber = "ItemNumber";
        public const string ToolListItemName = "ItemName";
        public const string ToolListIsActive = "IsActive";
        public const string ToolListParametersId = "ParametersId";
    }
}
