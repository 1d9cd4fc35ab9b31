namespace JalviNor
{
    // Defaults of the part total rows.
    public static class PartTotal
    {
        public const string DefaultAlternateKey = "Default";
    }

    public static class PartOperationTotalArray
    {
        // The operation number under which the whole part's totals are kept in the operation array.
        public const int ClearOperationStep = 0;
    }

    public static class TableOperation
    {
        public static class Operation
        {
            public const int Assembly = MyConstants.ProcessCode_Assembly;
        }
    }

    public static class CustomFieldClass
    {
        // Custom field types, in the numbering of the part search's field types.
        public enum FieldType { Text, Numeric, Date, Checkbox, ComboString, ComboNumber }
    }
}
