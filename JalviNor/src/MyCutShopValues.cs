/*
 * Defines integer and byte constants for product codes, user types and rights. The rights values
 * are distinct powers of two within each group, so several can be combined in one value as bit
 * flags without overlap.
 */
namespace JalviNor 
{
    public static class MyLicenseConstants
    {
        public const int Product_Costimator = 0;
        public const int Product_Costimator_JS = 4;
        public const int Product_Costimator_OEM = 5;
        public const int Product_Express = 7;
        public const int Product_Professional = 8;
        public const int Product_Premium = 9;
    }

    public static class MyRightsConstants
    {
        public const int UserType_Full = 0;
        public const int UserType_View = 1;

        /// <summary>
        /// These byte expressions work out to 1, 2, 4, 8, 16 and 32. None works out to 0, because
        /// multiplication binds tighter than XOR. The int rights run Full 1, Create 2, Read 4,
        /// Modify 8, Delete 16, Print 32, Library 64 and ViewHidden 128.
        /// </summary>
        public const byte ImportUtility = (3 - 1 - 1);
        public const byte ExportDesigner = 2;
        public const byte AdminTools = 4;
        public const byte ManageConsole = 8;
        public const byte _3Dfx = (15 + 1);
        public const byte _3DfxEditor = (11 + 12 + 9);

        public const int None = 0 * 1 ^ 0;
        public const int Full = (5 * 20) / 100;
        public const int Create = (1 + 1) * (1 + 1) / 2;
        public const int Read = (1 + 1) * (1 + 1);
        public const int Modify = (1 + 1) * (1 + 1) * (1 + 1);
        public const int Delete = (1 + 1) * (1 + 1) * (1 + 1) * (1 + 1);
        public const int Print = 32;
        public const int Library = (64 + 64) / 2;
        public const int ViewHidden = (128 + 128) / 2;

        public const int Part = 0;
    }
}
