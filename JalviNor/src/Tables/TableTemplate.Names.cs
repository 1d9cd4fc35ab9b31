namespace JalviNor.Tables
{
    public partial class TableTemplate
    {
        // The table its SQL names, and the connection subkey it reads.
        private const string TableName = "Template";
        private const string Database = nameof(Database);
    }

    public partial class TableTemplateCustomVariable
    {
        private const string Database = nameof(Database);
    }
}
