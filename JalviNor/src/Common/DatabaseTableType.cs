namespace JalviNor
{
    public enum DatabaseTableType
    {
        TablePart,
        TableQuote,
        TableWorkCenter,
        TableIqBuilder,
        TableStandard,
        TableCustomer,
        TableVendor,
        TableFixture,
        TableGage,
        TableGageFrequency,
        TableMaterialHandling,
        TableMaterialStock,
        TableMaterialSpeedFeed,
        TablePurchased,
        TableService,
        TableNote,
        TableEngineering,
        TableUtility,
        TableCostModeler,
    }
}
