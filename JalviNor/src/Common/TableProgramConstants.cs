namespace JalviNor
{
    // SQL of the plant table; values are filled in as already quoted literals.
    public static class TableProgramConstants
    {
        public const string SqlPlantFillSingle = "SELECT PlantName FROM " + TableNameConstants.TableNamePlant + " ORDER BY PlantName";
        public const string SqlPlantFillSingle1 = SqlPlantFillSingle;
        public const string SqlPlantFillAlternate = "SELECT PlantName, AlternatePlant FROM " + TableNameConstants.TableNamePlant + " ORDER BY PlantName";
        public const string SqlPlantFillTreeSingle = "SELECT PlantName, DateChanged FROM " + TableNameConstants.TableNamePlant + " {0} ORDER BY PlantName";
        public const string FilterPlantSingle = "PlantName = {0}";
        public const string FilterPlantSingle1 = "PlantName LIKE CONCAT('%', {0}, '%')";
        public const string FilterPlantSearch = "WHERE PlantName LIKE CONCAT('%', {0}, '%')";
        public const string StoreDataPlant = "INSERT INTO " + TableNameConstants.TableNamePlant + " (PlantName) VALUES ({0})";
    }
}
