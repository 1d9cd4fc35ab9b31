namespace JalviNor
{
    public static class TableProgramConstants
    {
        public const string SqlPlantFillSingle = "SqlPlantFillSingle";
        public const string SqlPlantFillAlternate = "SqlPlantFillAlternate";
        public const string FilterPlantSingle = "FilterPlantSingle";
        public const string StoreDataPlant = "StoreDataPlant";
        public const string FilterPlantSingle1 = "FilterPlantSingle1";
        public const string FilterPlantSearch = "FilterPlantSearch";
        public const string SqlPlantFillTreeSingle = "SqlPlantFillTreeSingle";
        public const string SqlPlantFillSingle1 = "SqlPlantFillSingle1";
    }
}
