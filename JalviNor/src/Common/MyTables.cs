namespace JalviNor
{
    // The tables of the database browser's kinds (DatabaseSelectSetup). Where the kind's table class
    // names its table, the browser names the same one; the others keep the browser's own table.
    public static class MyTables
    {
        public const string Part = "Part";
        public const string CostModel = "CostModel";
        public const string CostModelTable = "CostModelTable";
        public const string ExportScript = "ExportScript";
        public const string Standard = "FEStandard";
        public const string Fixture = CCommon.TableFixtures;
        public const string Gage = CCommon.TableGages;
        public const string GageFrequency = FenriRa.TableName.TableGageFrequency;
        public const string Material = "Material_Library";
        public const string MaterialHandling = Constants.MainSchema;
        public const string Plant = TableNameConstants.TableNamePlant;
        public const string Purchased = "Purchased";
        public const string Service = "Service";
        public const string SpeedFeed = myConstants.DATABASE_TABLE_CUTTERS;
        public const string WorkCenter = "[hsmWorks - Work Center]";
        public const string WorkCenterProcess = "WorkCenterProcess";
        public const string WorkCenterStandard = "WorkCenterStandard";
    }
}
