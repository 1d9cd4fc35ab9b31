namespace JalviNor
{
    public static class Enumerators
    {
        public enum Database { DatabaseSpeedFeed }
        public enum ErrorEnvironment { DatabaseError }
        public enum MessageSection { MSTD }
        public static class Unit
        {
            public const string English = "English";
            public const string Metric = "Metric";
        }
        public static class UnitType
        {
            public const string Ipr = "Ipr";
            public const string Sfm = "Sfm";
        }
        public enum FolderName { Tables }
        public enum Tables { SPEED_FEED }
    }
}
