namespace JalviNor
{
    public static class Enumerators
    {
        public enum Database { DatabaseSpeedFeed }
        public enum ErrorEnvironment { DatabaseError }
        public enum MessageSection { MSTD }
        public static class Unit
        {
            public const int English = 0;
            public const int Metric = 1;
        }
        public static class UnitType
        {
            public const int Ipr = UnitConversion.Measure_in_mm;
            public const int Sfm = UnitConversion.Measure_ft_m;
        }
        public enum FolderName { Tables }
        public enum Tables { SPEED_FEED }
    }
}
