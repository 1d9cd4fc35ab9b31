namespace JalviNor
{
    public static class CCommon
    {
        public const string TableFixtures = "TableFixtures";
        public const string TableFixtureLibrary = "TableFixtureLibrary";
        public const string TableFixtureCopy = "TableFixtureCopy";
        public const string TableGages = "TableGages";
        public const string TableGageLibrary = "TableGageLibrary";
        public const string TableGagesCopy = "TableGagesCopy";
        public const string ItemNumber = "ItemNumber";
        public const string ItemName = "ItemName";
        public const string Description = "Description";
        public const string Family = "Family";
        public const string Cost = "Cost";
        public const string CostType = "CostType";
        public const string SetupTime = "SetupTime";
        public const string Note = "Note";
        public const string DateChanged = "DateChanged";
        public const string Error = "Error";
        public const string MaterialLibraryDatabaseError = "MaterialLibraryDatabaseError";
        public const string SaveDataError = "SaveDataError";
        public const string FixtureFamilyError = "FixtureFamilyError";
        public const string FixtureDisplayError = "FixtureDisplayError";
        public const string SQLMissingString = "SQLMissingString";
        public const string CopyDataError = "CopyDataError";
        public const string Quantity = "Quantity";
        public const string FixtureCalculateError = "FixtureCalculateError";
    }
}
