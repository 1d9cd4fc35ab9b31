namespace JalviNor
{
    public static class TableNameConstants
    {
        public const string TableNamePlant = "PlantTable";
    }
}
