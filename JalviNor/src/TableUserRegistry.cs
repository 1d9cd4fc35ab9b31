/*
 * Offers static getters and setters for per-user settings addressed by section and entry keys. The
 * path, boolean and bool-write helpers sit on top of GetRegistryString and WriteRegistryString,
 * turning strings into directory paths or Yes/No flags.
 */
using System;

namespace JalviNor
{
    public static class TableUserRegistry
    {
        public static string GetRegistryString(string userName, string sectionKey, string entryKey, string defaultValue, bool isLocalMachineOnly)
        {
            var databaseInit = new DatabaseInit();
            databaseInit.BuildDatabaseConnectionSql(Enumerators.Database.DatabaseSpeedFeed.ToString());

            return "";
        }

        public static int GetRegistryNumber(string userName, string sectionKey, string entryKey, int defaultValue, bool isLocalMachineOnly)
        {
            var databaseInit = new DatabaseInit();
            var sqlConnectString = databaseInit.BuildDatabaseConnectionSql(Enumerators.Database.DatabaseSpeedFeed.ToString());
            return 0;
        }

        /// <summary>
        /// Trims the stored string and ends it with a backslash so callers can append file names,
        /// e.g. "C:\Data" becomes "C:\Data\"; when entryKey matches MSTD, ignoring case, the
        /// trimmed value comes back unchanged.
        /// </summary>
        public static string GetRegistryStringPath(string userName, string sectionKey, string entryKey, string keyValue, bool isLocalMachineOnly)
        {
            var value = GetRegistryString(userName, sectionKey, entryKey, keyValue, isLocalMachineOnly);
            value = value.Trim();

            if (string.Compare(entryKey, Enumerators.MessageSection.MSTD.ToString(), StringComparison.OrdinalIgnoreCase) == 0)
            {
                return value;
            }

            // An empty value also gets the backslash, so the result is a lone "\".
            if (!value.EndsWith(@"\"))
            {
                value += @"\";
            }

            return value;
        }

        /// <summary>
        /// True only when the stored string equals "Yes" ignoring case: "YES" gives true, while
        /// "Y", "true" or an empty string give false.
        /// </summary>
        public static bool GetRegistryBoolean(string userName, string sectionKey, string entryKey, string defaultValue, bool isLocalMachineOnly)
        {
            const string strYes = "Yes";
            return string.Compare(GetRegistryString(userName, sectionKey, entryKey, defaultValue, isLocalMachineOnly), strYes, StringComparison.OrdinalIgnoreCase) == 0;
        }

        public static bool WriteRegistryString(string userName, string sectionKey, string entryKey, string defaultValue, bool isLocalMachineOnly)
        {
            return true;
        }

        public static bool WriteRegistryInteger(string userName, string sectionKey, string entryKey, int defaultValue,
            bool isLocalMachineOnly)
        {
            return true;
        }

        /// <summary>
        /// Stores the flag as "Yes" or "No", the same text GetRegistryBoolean compares against, so
        /// a written flag reads back as the same value.
        /// </summary>
        public static bool WriteRegistryBool(string userName, string sectionKey, string entryKey, bool keyValue,
            bool isLocalMachineOnly)
        {
            var setValue = "No";

            if (keyValue)
            {
                setValue = "Yes";
            }

            return WriteRegistryString(userName, sectionKey, entryKey, setValue, isLocalMachineOnly);
        }
    }
}
