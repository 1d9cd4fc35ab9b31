/*
 * Stores and reads the program's user and machine settings in the Windows registry, all below one
 * shared subkey under SOFTWARE. Each setting is a static property or a Get/Set pair that names a
 * section subkey and an entry. Most getters go through GetRegistryString or GetRegistryNumber.
 * These read the 64-bit HKEY_LOCAL_MACHINE view and then HKEY_CURRENT_USER, and the current-user
 * value wins unless the caller asks for the machine value only. Setters go through
 * WriteRegistryString or WriteRegistryInteger, which write to exactly one of the two hives.
 * Booleans are stored as the strings YES and NO, unit choices as B or M, and counts, precisions
 * and option codes as integers. Connection settings can be moved from the registry into static
 * fields with SetDatabaseSkipRegistry, and the shared subkey can be replaced with
 * SetRegistrySubKey.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;

namespace JalviNor
{
    /// <summary>
    /// Class     : MyRegistry<br/>
    /// Tipe      :<br/>
    /// Versi     : 230101<br/>
    /// Deskripsi : Kelas yang berisi fungsi dan variabel terkait registry system.
    /// </summary>
    public static class MyRegistry
    {
        //default value nilai presisi angka desimal
        private const int defaultPrecisionDetailTime = 3;
        /// <summary>
        /// These precision defaults are numbers of decimal places. The Precision properties further
        /// down pass literal defaults with the same numbers, so changing a constant here does not
        /// change what a getter returns.
        /// </summary>
        private const int defaultPrecisionDetailCost = 3;
        private const int defaultPrecisionDimension = 3;
        private const int defaultPrecisionFeedMinute = 3;
        private const int defaultPrecisionFeedRev = 5;
        private const int defaultPrecisionFeedTooth = 3;
        private const int defaultPrecisionRevMinute = 0;
        private const int defaultPrecisionSpeed = 0;
        private const int defaultPrecisionMultiples = 3;
        private const int defaultPrecisionPercent = 2;

        //default value nilai report process plan
        //general information

        //part report
        private const string defaultPartReportProcessPlanPartRemark = "yes";

        //operation summary
        private const string defaultPartReportProcessPlanOperationRemark = "yes";
        /// <summary>
        /// The yes and no defaults below go straight to GetRegistryBoolean, which compares against
        /// YES ignoring case, so a lower-case yes still reads as true when no entry is stored.
        /// </summary>
        private const string defaultPartReportProcessPlanOperationSetupTime = "yes";
        private const string defaultPartReportProcessPlanOperationSummaryTime = "yes";
        private const string defaultPartReportProcessPlanOperationTotalTime = "yes";

        //operation detail
        private const string defaultPartReportProcessPlanDetailRemark = "yes";
        private const string defaultPartReportProcessPlanMaterialDetail = "yes";
        /// <summary>
        /// The unit and precision defaults for the process-plan report are plain integers passed to
        /// GetRegistryNumber. The unit numbers are option codes whose meaning is not defined in
        /// this class.
        /// </summary>
        private const int defaultPartReportProcessPlanSetupUnit = 1;
        private const int defaultPartReportProcessPlanSetupPrecision = 3;
        private const int defaultPartReportProcessPlanRunUnit = 2;
        private const int defaultPartReportProcessPlanRunPiecesPer = 0;
        private const int defaultPartReportProcessPlanRunPrecision = 3;

        //operation total
        private const string defaultPartReportProcessPlanTotalSetupTime = "yes";
        /// <summary>
        /// Defaults for the totals block of the process-plan report. Each is the string passed as
        /// defaultValue when REPORT_PROCESSPLAN has no entry of that name.
        /// </summary>
        private const string defaultPartReportProcessPlanTotalSummaryTime = "yes";
        private const string defaultPartReportProcessPlanTotalTime = "yes";
        private const string defaultPartReportProcessPlanWorkCenterDescription = "yes";
        

        //default value nilai estimation cost
        private const int defaultPartReportEstimateCostPrecision = 3;
        /// <summary>
        /// Default for the PerPiece flag of the estimate-cost report; like the other yes strings it
        /// is matched case-insensitively against YES.
        /// </summary>
        private const string defaultPartReportEstimateCostPerPiece = "yes";

        //default value nilai report route
        //general information

        //operation summary
        private const string defaultPartReportRouteRemarkPart = "yes";
        /// <summary>
        /// Route-report defaults are used by the REPORT_ROUTE properties. The section name keeps
        /// them apart from the process-plan values, even where the entry names match.
        /// </summary>
        private const string defaultPartReportRouteRemarkOperation = "yes";
        private const string defaultPartReportRouteWorkCenterDesc = "yes";
        /// <summary>
        /// Returned by PartReportRouteSpacing when neither hive holds a Spacing entry under
        /// REPORT_ROUTE.
        /// </summary>
        private const int defaultPartReportRouteSpacing = 1;

        //operation time
        private const int defaultPartReportRouteSetupUnit = 1;
        /// <summary>
        /// Setup and run unit codes for the route report use the same numbers as the process-plan
        /// defaults, 1 for setup and 2 for run, but are stored separately.
        /// </summary>
        private const string defaultPartReportRouteSetupTotal = "yes";
        private const int defaultPartReportRouteSetupPrecision = 3;
        private const int defaultPartReportRouteRunUnit = 2;
        private const int defaultPartReportRouteRunPiecesPer = 0;
        private const string defaultPartReportRouteRunTotal = "yes";
        private const int defaultPartReportRouteRunPrecision = 3;
        
        
        //default value nilai cost breakdown
        //general information

        //break down cost
        
        private const string defaultPartReportMLBomPrintShort = "no";
        /// <summary>
        /// PrintShort above is the only cost-breakdown print flag that defaults to no. Every flag
        /// from here to PrintCostTotal defaults to yes, so a fresh profile reads all of them as
        /// true except PrintShort.
        /// </summary>
        private const string defaultPartReportMLBomPrintUnit = "yes";
        private const string defaultPartReportMLBomPrintExtended = "yes";
        private const string defaultPartReportMLBomPrintTime = "yes";
        private const string defaultPartReportMLBomPrintTimeSetup = "yes";
        private const string defaultPartReportMLBomPrintTimeLabor = "yes";
        private const string defaultPartReportMLBomPrintCost = "yes";
        private const string defaultPartReportMLBomPrintCostSetup = "yes";
        private const string defaultPartReportMLBomPrintCostLabor = "yes";
        private const string defaultPartReportMLBomPrintCostBurden = "yes";
        private const string defaultPartReportMLBomPrintCostMaterial = "yes";
        private const string defaultPartReportMLBomPrintCostPurchased = "yes";
        private const string defaultPartReportMLBomPrintCostOther = "yes";
        private const string defaultPartReportMLBomPrintCostTotal = "yes";

        /// <summary>
        /// Integer defaults for the cost-breakdown report: the setup and labor unit codes and three
        /// precisions. Cost precision defaults to 2 places, while the two time precisions default
        /// to 3.
        /// </summary>
        private const int defaultPartReportMLBomSetupUnit = 1;
        private const int defaultPartReportMLBomSetupPrecision = 3;
        private const int defaultPartReportMLBomLaborUnit = 0;
        private const int defaultPartReportMLBomLaborPrecision = 3;
        private const int defaultPartReportMLBomCostPrecision = 2;

        /// <summary>
        /// Path below the hive root, in the form SOFTWARE\name. Each Get and Write helper appends a
        /// backslash and the section name to it, so replacing it moves every setting to a new
        /// location at once.
        /// </summary>
        private static string registrySubKey;
        /// <summary>
        /// Runs once before any member of the class is first used, so registrySubKey holds the
        /// default path before the first property is read.
        /// </summary>
        static MyRegistry()
        {
            MakeRegistrySubkey();
        }
        /// <summary>
        /// Replaces the shared subkey for all later reads and writes, and a null or empty value
        /// restores the default. Values already stored under the old path are neither copied nor
        /// removed.
        /// </summary>
        public static void SetRegistrySubKey(string value)
        {
            MakeRegistrySubkey(value);
        }
        /// <summary>
        /// Builds registrySubKey by prefixing SOFTWARE and a backslash. For example, an argument of
        /// Tools yields SOFTWARE\Tools, while null or empty falls back to the fixed default name
        /// below.
        /// </summary>
        private static void MakeRegistrySubkey(string subKey = "")
        {
            if (string.IsNullOrEmpty(subKey))
            {
                subKey = "Creo_Programs";
            }
            registrySubKey = "SOFTWARE\\" + subKey;
        }
        //============================================================
        //registry system
        //============================================================
        public static int SystemDefaultUnitMeasure
        {
            // Only the first character of the stored string matters. Any value starting with B or
            // b gives 0 and anything else gives 1, so a stored Metric reads as 1. With no entry,
            // the default B gives 0.
            get
            {
                if (string.Compare(GetRegistryString("SYSTEM", "UnitMeasure", "B", false).Substring(0, 1), "B", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return 0;
                }
                return 1;
            }

            // Only 1 is written as M. Any other number, such as 0 or 2, is written as B and reads
            // back as 0.
            set
            {
                string saveValue = "B";
                if (value == 1) //1 = metrik, else inches
                {
                    saveValue = "M";
                }
                bool T = WriteRegistryString("SYSTEM", "UnitMeasure", saveValue, false);
            }
        }
        public static int SystemRecentParts
        {
            get
            {
                // Defaults to 4 when neither hive has the entry. The value must be stored as a
                // DWORD, as WriteRegistryInteger stores it, for the cast in GetRegistryNumber to
                // succeed.
                return GetRegistryNumber("SYSTEM", "RecentParts", 4, false);
            }

            set
            {
                bool T = WriteRegistryInteger("SYSTEM", "RecentParts", value, false);
            }
        }
        public static int SystemRecentQuotes
        {
            get
            {
                // Same DWORD round trip and the same default of 4 as SystemRecentParts, in its own
                // RecentQuotes entry.
                return GetRegistryNumber("SYSTEM", "RecentQuotes", 4, false);
            }

            set
            {
                bool T = WriteRegistryInteger("SYSTEM", "RecentQuotes", value, false);
            }
        }
        public static bool SystemLogFile
        {
            get
            {
                // Off unless YES is stored; the setter writes YES or NO through WriteRegistryBool.
                return GetRegistryBoolean("SYSTEM", "LogFile", "NO", false);
            }

            set
            {
                WriteRegistryBool("SYSTEM", "LogFile", value, false);
            }
        }
        public static bool SystemShowStartupOptions
        {
            get
            {
                // Defaults to on, so the entry only changes the result once NO has been written.
                return GetRegistryBoolean("SYSTEM", "ShowStartupOptions", "YES", false);
            }

            set
            {
                bool T = WriteRegistryBool("SYSTEM", "ShowStartupOptions", value, false);
            }
        }

        public static bool FileOpenRememberSearch
        {
            get
            {
                // File-open dialog settings live in the FILE_OPEN section. A current-user value
                // wins, and a machine value is used only when the user has none.
                return GetRegistryBoolean("FILE_OPEN", "RememberSearch", "NO", false);
            }

            set
            {
                bool T = WriteRegistryBool("FILE_OPEN", "RememberSearch", value, false);
            }
        }

        public static bool FileOpenShowAdvSearch
        {
            get
            {
                // Defaults to off, so the advanced search stays hidden until YES is stored for the
                // user or the machine.
                return GetRegistryBoolean("FILE_OPEN", "ShowAdvSearch", "NO", false);
            }

            set
            {
                bool T = WriteRegistryBool("FILE_OPEN", "ShowAdvSearch", value, false);
            }
        }

        public static string FileOpenPartSearchText
        {
            get
            {
                // Defaults to empty text. GetRegistryString treats an empty stored string as
                // unread, so saving an empty search text still lets a non-empty machine value show
                // through on the next read.
                return GetRegistryString("FILE_OPEN", "PartSearchText", "", false);
            }

            set
            {
                bool T = WriteRegistryString("FILE_OPEN", "PartSearchText", value, false);
            }
        }

        public static bool FileOpenPartSearchExact
        {
            get
            {
                // Any stored text other than YES, in any case, reads as false.
                return GetRegistryBoolean("FILE_OPEN", "PartSearchExact", "NO", false);
            }

            set
            {
                bool T = WriteRegistryBool("FILE_OPEN", "PartSearchExact", value, false);
            }
        }

        public static string FileOpenPartSearchAdvItem
        {
            get
            {
                // The advanced search item is kept as free text, and an empty entry counts as not
                // set.
                return GetRegistryString("FILE_OPEN", "PartSearchAdvItem", "", false);
            }

            set
            {
                bool T = WriteRegistryString("FILE_OPEN", "PartSearchAdvItem", value, false);
            }
        }

        public static string FileOpenQuoteSearchText
        {
            get
            {
                // Quote search text behaves like the part search text: an empty user value lets a
                // non-empty machine value through.
                return GetRegistryString("FILE_OPEN", "QuoteSearchText", "", false);
            }

            set
            {
                bool T = WriteRegistryString("FILE_OPEN", "QuoteSearchText", value, false);
            }
        }

        public static string FileOpenQuoteSearchAdvItem
        {
            get
            {
                // Stored as plain text with an empty default, separate from the part advanced
                // search entry.
                return GetRegistryString("FILE_OPEN", "QuoteSearchAdvItem", "", false);
            }

            set
            {
                bool T = WriteRegistryString("FILE_OPEN", "QuoteSearchAdvItem", value, false);
            }
        }
        /// <summary>
        /// Codes stored in FILE_OPEN DataType and COST_ANALISIS ModelType. FileOpenDataType
        /// defaults to DataType_Part, and CostModelType defaults to DataType_All.
        /// </summary>
        public const int DataType_All = 0;
        public const int DataType_Part = 1;        
        public const int DataType_Quote = 2;
        public const int DataType_Purchased = 3;
        public static bool FileOpenQuickSelectState
        {
            get
            {
                // Defaults to off; the setter stores YES or NO in FILE_OPEN QuickSelectState.
                return GetRegistryBoolean("FILE_OPEN", "QuickSelectState", "NO", false);
            }

            set
            {
                bool T = WriteRegistryBool("FILE_OPEN", "QuickSelectState", value, false);
            }
        }
        public static int FileOpenDataType
        {
            get
            {
                // Returns DataType_Part, which is 1, when no DataType entry exists in either hive.
                return GetRegistryNumber("FILE_OPEN", "DataType", DataType_Part, false);
            }

            set
            {
                bool T = WriteRegistryInteger("FILE_OPEN", "DataType", value, false);
            }
        }
        /// <summary>
        /// These short constants widen to int when passed to GetRegistryNumber. FileOpenViewType
        /// defaults to ViewType_All.
        /// </summary>
        public const short ViewType_All = 0;
        public const short ViewType_Public = 1;
        public const short ViewType_PrivateFriend = 2;
        public static int FileOpenViewType
        {
            get
            {
                // The default ViewType_All (0) is also what comes back when the stored value
                // cannot be cast and both reads fail.
                return GetRegistryNumber("FILE_OPEN", "ViewType", MyRegistry.ViewType_All, false);
            }

            set
            {
                bool T = WriteRegistryInteger("FILE_OPEN", "ViewType", value, false);
            }
        }
        public static int SystemStyle
        {
            get
            {
                // The default depends on the Windows version: 13 normally, or 9 when
                // MyOperatingSystem reports Windows 8 or later. A stored Style entry overrides
                // either value.
                int defaultValue = 13;
                // A new MyOperatingSystem is created on every read of the property, even when a
                // stored value makes the version check irrelevant.
                MyOperatingSystem operatingSystem = new MyOperatingSystem();
                if (operatingSystem.IsWindows8OrHigher())
                {
                    defaultValue = 9;
                }
                return GetRegistryNumber("SYSTEM", "Style", defaultValue, false);
            }

            set
            {
                bool T = WriteRegistryInteger("SYSTEM", "Style", value, false);
            }
        }
        public static string SystemBackupPath
        {
            get
            {
                // Returned exactly as stored, without the trailing backslash that
                // GetRegistryStringPath adds to the Paths entries.
                return GetRegistryString("SYSTEM", "BackupPath", string.Empty, false);
            }

            set
            {
                bool T = WriteRegistryString("SYSTEM", "BackupPath", value, false);
            }
        }
        public static bool SystemHideAboutButton
        {
            get
            {
                // Defaults to NO, so the about button stays visible unless YES is stored.
                return GetRegistryBoolean("SYSTEM", "HideAboutButton", "NO", false);
            }

            set
            {
                WriteRegistryBool("SYSTEM", "HideAboutButton", value, false);
            }
        }
        //============================================================
        //registry system
        //============================================================

        //============================================================
        //umum
        //============================================================
        public static string GetRegistryString(string sectionKey, string entryKey, string defaultValue, bool isLocalMachineOnly)
        {
            // Reads a string in three stages: the 64-bit HKEY_LOCAL_MACHINE view, then
            // HKEY_CURRENT_USER, then defaultValue. The current-user value is returned first
            // whenever it was read, and an empty stored string counts as unread in either hive.
            // For example, if HKLM holds C:\A and HKCU holds C:\B, the result is C:\B. With
            // isLocalMachineOnly set, the result is C:\A and HKCU is not opened.
            string result = defaultValue;

            // Kept separate so that the checks at the end can tell which hive supplied a value.
            string resultLocal = string.Empty;
            string resultNonLocal = string.Empty;

            bool readLocal = false;
            bool readNonLocal = false;            

            // Rebuilds the default subkey if registrySubKey is empty, so the key path below never
            // starts with a bare backslash.
            if (string.IsNullOrEmpty(registrySubKey))
            {
                MakeRegistrySubkey();
            }

            string registryKeyTest = registrySubKey + "\\" + sectionKey;

            // An empty section or entry name returns an empty string, not defaultValue, so a
            // caller's non-empty default is replaced by empty text.
            if (string.IsNullOrEmpty(sectionKey) || string.IsNullOrEmpty(entryKey))
            {
                return string.Empty;
            }

            try
            {
                // RegistryView.Registry64 reads the 64-bit view of HKEY_LOCAL_MACHINE even when
                // the process runs as 32-bit on 64-bit Windows, so machine settings are not
                // redirected to the WOW6432Node branch.
                using (RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                {
                    // OpenSubKey opens the key read-only and returns null when the section does
                    // not exist, which leaves readNonLocal false.
                    using (RegistryKey registryKey = hklm.OpenSubKey(registryKeyTest))
                    {
                        if (registryKey != null)
                        {
                            // Because defaultValue is passed to GetValue, a missing entry under an
                            // existing section yields defaultValue itself. When that default is
                            // non-empty, the flag below is set as if the entry were stored.
                            object value = registryKey.GetValue(entryKey, defaultValue);
                            if (value != null)
                            {
                                if (!string.IsNullOrEmpty(value.ToString()))
                                {
                                    // GetValue runs a second time here to get the string. A
                                    // REG_DWORD or other type is turned into text by ToString, so
                                    // a number stored as 5 comes back as "5".
                                    resultNonLocal = registryKey.GetValue(entryKey, defaultValue).ToString();
                                    readNonLocal = true;
                                }
                            }
                        }
                    }
                }

                //jika local machine only, tidak perlu baca dari current user
                if (isLocalMachineOnly)
                {
                    // With isLocalMachineOnly set, the current-user hive is skipped after a
                    // successful machine read, so a user-level value cannot override machine-only
                    // settings such as the LocalAccess path flags.
                    if (readNonLocal)
                    {
                        return resultNonLocal;
                    }
                    else
                    {
                        return defaultValue;
                    }
                }
            }
            catch (System.Threading.ThreadAbortException thex)
            {
                // A thread abort is logged, not shown, and returns an empty string instead of
                // defaultValue, without trying the current-user hive.
                LogFile.Write("Failed to open registry key. " + thex.Message, "");
                return "";
            }
            catch (System.Exception exp)
            {
                // Other failures show a message box and fall through to the current-user read, so
                // one unreadable hive does not stop the other. This holds even when
                // isLocalMachineOnly was requested.
                ErrorCatch.ShowErrorMessage("Error while open registry", "Registry.OpenSubKey", exp.Message);
            }

            if (Registry.CurrentUser != null)
            {
                try
                {
                    // The same read pattern for HKEY_CURRENT_USER. It is reached when
                    // isLocalMachineOnly is false, or when the machine read threw.
                    using (RegistryKey registryKeyCurrentUser = Registry.CurrentUser.OpenSubKey(registryKeyTest))
                    {
                        if (registryKeyCurrentUser != null)
                        {
                            // The same defaultValue rule applies here. An existing user section
                            // that lacks this entry still sets readLocal when defaultValue is
                            // non-empty, and that result then takes precedence over any machine
                            // value.
                            object value = registryKeyCurrentUser.GetValue(entryKey, defaultValue);
                            if (value != null)
                            {
                                if (!string.IsNullOrEmpty(value.ToString()))
                                {
                                    resultLocal = registryKeyCurrentUser.GetValue(entryKey, defaultValue).ToString();
                                    readLocal = true;
                                }
                            }
                        }
                    }
                }
                catch (System.Threading.ThreadAbortException thex)
                {
                    LogFile.Write("Failed to open registry key. " + thex.Message, "");
                    // Returns an empty string even if the machine read had already produced a
                    // value.
                    return "";
                }
                catch (System.Exception exp)
                {
                    // After the error is shown, the method continues to the checks below and can
                    // still return the machine value.
                    ErrorCatch.ShowErrorMessage("Error while open registry", "Registry.OpenSubKey", exp.Message);
                }
            }

            // The current user wins over the machine. defaultValue is returned only when neither
            // hive produced non-empty text.
            if (readLocal)
            {
                return resultLocal;
            }

            if (readNonLocal)
            {
                return resultNonLocal;
            }

            return result;
        }
        public static int GetRegistryNumber(string sectionKey, string entryKey, int defaultValue, bool isLocalMachineOnly)
        {
            // Works like GetRegistryString but for integers: the 64-bit machine view first, then
            // the current user, with the current-user value winning unless isLocalMachineOnly is
            // set. Here any opened section counts as read, because GetValue falls back to
            // defaultValue for a missing entry and an integer has no empty case.
            int result = defaultValue;
            int resultLocal = 0;
            int resultNonLocal = 0;

            bool readLocal = false;
            bool readNonLocal = false; 

            // Rebuilds the default subkey if it is empty, as the string reader does.
            if (string.IsNullOrEmpty(registrySubKey))
            {
                MakeRegistrySubkey();
            }

            string registryKeyTest = registrySubKey + "\\" + sectionKey;

            // Empty section or entry names return 0, not defaultValue. For a caller whose default
            // is -1 or 4, this gives a different answer than a missing entry would.
            if (string.IsNullOrEmpty(sectionKey) || string.IsNullOrEmpty(entryKey))
            {
                return 0;
            }

            try
            {
                // Opens the 64-bit machine view, the same hive and view that WriteRegistryInteger
                // uses when isLocalMachineOnly is true.
                using (RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                {
                    using (RegistryKey registryKey = hklm.OpenSubKey(registryKeyTest))
                    {
                        if (registryKey != null)
                        {
                            // The cast expects a boxed int, which is what WriteRegistryInteger
                            // stores as a DWORD. A value stored as a string makes the cast throw;
                            // the catch below then shows an error and readNonLocal stays false.
                            resultNonLocal = (int)registryKey.GetValue(entryKey, defaultValue);
                            readNonLocal = true;
                        }
                    }
                }

                //jika local machine only, tidak perlu baca dari current user
                if (isLocalMachineOnly)
                {
                    // A machine-only caller gets either the machine value or its own default, and
                    // the current-user hive is not consulted.
                    if (readNonLocal)
                    {
                        return resultNonLocal;
                    }
                    else
                    {
                        return defaultValue;
                    }
                }
            }
            catch (System.Threading.ThreadAbortException thex)
            {
                LogFile.Write("Failed to open registry key. " + thex.Message, "");
                // A thread abort returns 0, whatever defaultValue was passed.
                return 0;
            }
            catch (System.Exception exp)
            {
                // Any other failure, including a failed cast above, is shown, and the method moves
                // on to the current-user hive.
                ErrorCatch.ShowErrorMessage("Error while open registry", "Registry.OpenSubKey", exp.Message);
            }

            try
            {
                // Also runs when isLocalMachineOnly was set but the machine read threw, so in that
                // case a current-user value can still be returned.
                using (RegistryKey registryKeyCurrentUser = Registry.CurrentUser.OpenSubKey(registryKeyTest))
                {
                    if (registryKeyCurrentUser != null)
                    {
                        // A REG_SZ value here throws the same way, so a setting written with
                        // WriteRegistryString cannot be read back through this method.
                        resultLocal = (int)registryKeyCurrentUser.GetValue(entryKey, defaultValue);
                        readLocal = true;
                    }
                }
            }
            catch (System.Threading.ThreadAbortException thex)
            {
                LogFile.Write("Failed to open registry key. " + thex.Message, "");
                // A thread abort here also returns 0, discarding any machine value already read.
                return 0;
            }
            catch (System.Exception exp)
            {
                ErrorCatch.ShowErrorMessage("Error while open registry", "Registry.OpenSubKey", exp.Message);
            }

            // The current user wins over the machine, and defaultValue is used only when neither
            // section could be opened.
            if (readLocal)
            {
                return resultLocal;
            }

            if (readNonLocal)
            {
                return resultNonLocal;
            }

            return result;
        }
        public static string GetRegistryStringPath(string sectionKey, string entryKey, string keyValue, bool isLocalMachineOnly)
        {
            // Trims the value and adds a trailing backslash when one is missing. C:\Data followed
            // by a space becomes C:\Data\, and C:\Data\ stays unchanged. An empty result becomes a
            // lone backslash.
            string result = GetRegistryString(sectionKey, entryKey, keyValue, isLocalMachineOnly);
            result = result.Trim();
            if (!result.EndsWith("\\"))
            {
                result += "\\";
            }
            return result;
        }
        /// <summary>
        /// Writes one string value to one hive: HKEY_CURRENT_USER when isLocalMachineOnly is false,
        /// or the 64-bit HKEY_LOCAL_MACHINE view when it is true. The parameter named defaultValue
        /// is the value that gets stored. Reads without isLocalMachineOnly prefer the current user,
        /// so a value written here with false hides any machine value of the same entry for that
        /// user.
        /// </summary>
        public static bool WriteRegistryString(string sectionKey, string entryKey, string defaultValue, bool isLocalMachineOnly)
        {
            if (string.IsNullOrEmpty(registrySubKey))
            {
                MakeRegistrySubkey();
            }

            // Same path format as the readers, so a value written here is found by a read with the
            // same section and entry.
            string registryKey = registrySubKey + "\\" + sectionKey;

            try
            {
                // Empty names return false before any key is created.
                if (string.IsNullOrEmpty(sectionKey) || string.IsNullOrEmpty(entryKey))
                {
                    return false;
                }

                RegistryKey rkey;
                if (!isLocalMachineOnly)
                {
                    // CreateSubKey opens the section for writing, creating it and any missing
                    // parent keys first.
                    rkey = Registry.CurrentUser.CreateSubKey(registryKey);
                }
                else
                {
                    // Writing under HKEY_LOCAL_MACHINE can be refused for an account without write
                    // rights there. The exception goes to the catch below, which shows it and
                    // returns false.
                    rkey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).CreateSubKey(registryKey);
                }

                if (rkey != null)
                {
                    // SetValue with a string stores a REG_SZ value, which GetRegistryString reads
                    // back but GetRegistryNumber cannot cast.
                    rkey.SetValue(entryKey, defaultValue);
                }
            }
            catch (System.Threading.ThreadAbortException thex)
            {
                // A thread abort is logged to the log file instead of being shown.
                LogFile.Write("Failed to open registry key. " + thex.Message, "");
                return false;
            }
            catch (System.Exception exp)
            {
                // Other failures are shown through ErrorCatch with the CreateSubKey label, and
                // false is returned.
                ErrorCatch.ShowErrorMessage("Error while open registry", "Registry.CreateSubKey", exp.Message);
                return false;
            }
            return false;
        }
        /// <summary>
        /// Chooses the hive the same way as WriteRegistryString, but SetValue receives an int and
        /// stores a REG_DWORD, the type GetRegistryNumber casts back to int.
        /// </summary>
        public static bool WriteRegistryInteger(string sectionKey, string entryKey, int defaultValue, bool isLocalMachineOnly)
        {
            if (string.IsNullOrEmpty(registrySubKey))
            {
                MakeRegistrySubkey();
            }

            string registryKey = registrySubKey + "\\" + sectionKey;
            try
            {
                // Empty section or entry names return false before any key is opened or created.
                if (string.IsNullOrEmpty(sectionKey) || string.IsNullOrEmpty(entryKey))
                {
                    return false;
                }

                RegistryKey rkey;
                if (!isLocalMachineOnly)
                {
                    rkey = Registry.CurrentUser.CreateSubKey(registryKey);
                }
                else
                {
                    rkey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).CreateSubKey(registryKey);
                }

                if (rkey != null)
                {
                    // A negative number or any other int is stored without a range check, so
                    // readers get back exactly what was written.
                    rkey.SetValue(entryKey, defaultValue);
                }
            }
            catch (System.Threading.ThreadAbortException thex)
            {
                LogFile.Write("Failed to open registry key. " + thex.Message, "");
                return false;
            }
            catch (System.Exception exp)
            {
                ErrorCatch.ShowErrorMessage("Error while open registry", "Registry.CreateSubKey", exp.Message);
                return false;
            }
            return false;
        }
        /// <summary>
        /// Encodes true as YES and false as NO in upper case, the form GetRegistryBoolean tests
        /// for, and passes it to WriteRegistryString with the same hive choice.
        /// </summary>
        public static bool WriteRegistryBool(string sectionKey, string entryKey, bool keyValue, bool isLocalMachineOnly)
        {
            string key = "NO";
            if (keyValue)
            {
                key = "YES";
            }
            return WriteRegistryString(sectionKey, entryKey, key, isLocalMachineOnly);
        }
        /// <summary>
        /// True only when the resolved string equals YES ignoring case, so yes, Yes and YES read as
        /// true, while NO, 1, TRUE, empty or any other text reads as false. defaultValue is a
        /// string so it goes through the same hive lookup before the comparison.
        /// </summary>
        public static bool GetRegistryBoolean(string sectionKey, string entryKey, string defaultValue, bool isLocalMachineOnly)
        {
            if (string.Compare(GetRegistryString(sectionKey, entryKey, defaultValue, isLocalMachineOnly), "YES", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        //============================================================
        //umum
        //============================================================



        //============================================================
        //database
        //============================================================
        //untuk terminal server registry spesial, agar registry tidak diambil dari registry client, 
        //jika diinstall di aplikasi broker dan ingin menggunakan registry terminal server database
        public static int GetDatabaseQueryTimeout(bool isLocalMachineOnly)
        {
            // In registry mode the timeout defaults to 30 when unset. After
            // SetDatabaseSkipRegistry, the in-memory DatabaseQueryTimeout is returned instead; it
            // starts at 0 until SetDatabaseQueryTimeout stores a value.
            if (!DatabaseSkipRegistry)
            {
                return GetRegistryNumber("DATABASE", "QueryTimeout", 30, isLocalMachineOnly);
            }
            else
            {
                return DatabaseQueryTimeout;
            }
        }
        public static void SetDatabaseQueryTimeout(int value, bool isLocalMachineOnly)
        {
            // The setter follows the same switch, so in skip mode a new timeout never reaches the
            // registry.
            if (!DatabaseSkipRegistry)
            {
                bool result = WriteRegistryInteger("DATABASE", "QueryTimeout", value, isLocalMachineOnly);
            }
            else
            {
                DatabaseQueryTimeout = value;
            }
        }
        //============================================================

        public static bool GetDatabaseSearchDescription(bool isLocalMachineOnly)
        {
            // Defaults to YES. Unlike the connection settings, this flag always uses the registry,
            // even after SetDatabaseSkipRegistry.
            bool result = GetRegistryBoolean("DATABASE", "SearchDescription", "YES", isLocalMachineOnly);

            return result;
        }
        public static void SetDatabaseSearchDescription(bool value, bool isLocalMachineOnly)
        {
            bool result = WriteRegistryBool("DATABASE", "SearchDescription", value, isLocalMachineOnly);
        }

        public static bool GetDatabaseSearchFirst(bool isLocalMachineOnly)
        {
            // Defaults to NO and is always read from the registry, whatever DatabaseSkipRegistry
            // says.
            bool result = GetRegistryBoolean("DATABASE", "SearchFirst", "NO", isLocalMachineOnly);

            return result;
        }
        public static void SetDatabaseSearchFirst(bool value, bool isLocalMachineOnly )
        {
            // Writes YES or NO to the hive chosen by isLocalMachineOnly.
            bool result = WriteRegistryBool("DATABASE", "SearchFirst", value, isLocalMachineOnly);
        }

        //============================================================
             
        public static int DatabaseSFDefaultUnit
        {
            get
            {
                // Defaults to 2 when no DefaultSFUnits entry exists. The property and entry names
                // differ, so keep the entry string when renaming.
                return GetRegistryNumber("DATABASE", "DefaultSFUnits", 2, false);
            }
            set
            {
                bool T = WriteRegistryInteger("DATABASE", "DefaultSFUnits", value, false);
            }
        }
        public static bool DatabaseTerminalServer
        {
            get
            {
                // Read with isLocalMachineOnly true, so only the machine hive decides and a
                // current-user entry with the same name is ignored.
                return GetRegistryBoolean("DATABASE", "TerminalServer", "NO", true);
            }
            set
            {
                //selalu write ke local, registry untuk terminal server database harus di local, karena
                //aplikasi reset data desimal di registry local, dan nilai ini akan di-overide oleh registry server
                WriteRegistryBool("DATABASE", "TerminalServer", value, true);
            }
        }

        /// <summary>
        /// Switches the connection getters and setters below from the registry to the static fields
        /// that follow. In this class it only ever changes from false to true, through
        /// SetDatabaseSkipRegistry.
        /// </summary>
        private static bool DatabaseSkipRegistry = false;
        /// <summary>
        /// In-memory copies used only in skip mode. The strings start as null, so a getter called
        /// before its setter returns null rather than an empty string.
        /// </summary>
        private static string DatabaseServerName;
        private static string CurrentDatabaseName;
        private static int DatabaseAuthenticationMode = MyRegistry.AuthenticationMode_None;
        private static string DatabaseUserName;
        private static string DatabaseUserPassword;
        /// <summary>
        /// Holds the authentication mode in skip mode: SetDatabaseAuthenticationMode writes it and
        /// GetDatabaseAuthenticationMode returns it.
        /// </summary>
        private static int DatabaseIsTrustedCertificate = 0;
        /// <summary>
        /// Holds the query timeout in skip mode, read by GetDatabaseQueryTimeout.
        /// </summary>
        private static int DatabaseQueryTimeout = 0;
        public static bool GetDatabaseSkipRegistry()
        {
            return DatabaseSkipRegistry;
        }
        /// <summary>
        /// Takes no argument, and nothing in this class turns the flag off again. After the call,
        /// every method that checks the flag works on memory only, and values already in the
        /// registry are no longer seen by those methods.
        /// </summary>
        public static void SetDatabaseSkipRegistry()
        {
            DatabaseSkipRegistry = true;
        }

        
        /// <summary>
        /// subkeyValue selects the section, Database by default, so different section names keep
        /// separate server, database, user and password values under the same subkey.
        /// </summary>
        public static string GetDatabaseServerName(bool isLocalMachineOnly, string subkeyValue = "Database")
        {
            //DatabaseSkipRegistry berfungsi digunakan file SmartSQLHelper
            //jika didalam aplikasi bukanlah spesial untuk membuka data database derector
            if (!DatabaseSkipRegistry)
            {
                return GetRegistryString(subkeyValue, "Server", string.Empty, isLocalMachineOnly);
            }
            else
            {
                return DatabaseServerName;
            }
        }
        public static void SetDatabaseServerName(string value, bool isLocalMachineOnly, string subkeyValue = "Database")
        {
            if (!DatabaseSkipRegistry)
            {
                // In registry mode a null or empty name is ignored and the stored server is kept,
                // while skip mode stores it as given.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                // Every backslash is removed before saving, so HOST\INSTANCE is stored as
                // HOSTINSTANCE.
                value = value.Replace("\\", "");
                bool save = WriteRegistryString(subkeyValue, "Server", value, isLocalMachineOnly);
            }
            else
            {
                DatabaseServerName = value;
            }
        }


        public static string GetDatabaseCurrentDatabaseName(bool isLocalMachineOnly, string subkeyValue = "Database")
        {
            if (!DatabaseSkipRegistry)
            {
                // Reads the DatabaseName entry of the chosen section, with an empty default. A
                // missing entry returns an empty string, not null.
                return GetRegistryString(subkeyValue, "DatabaseName", string.Empty, isLocalMachineOnly);
            }
            else
            {
                return CurrentDatabaseName;
            }
        }
        public static void SetDatabaseCurrentDatabaseName(string value, bool isLocalMachineOnly, string subkeyValue = "Database")
        {
            if (!DatabaseSkipRegistry)
            {
                // Unlike the server name, an empty name is written. On the next read it counts as
                // unset, so a machine value or the empty default is returned instead.
                bool save = WriteRegistryString(subkeyValue, "DatabaseName", value, isLocalMachineOnly);
            }
            else
            {
                CurrentDatabaseName = value;
            }
        }


        public static string GetDatabaseUserName(bool isLocalMachineOnly, string subkeyValue = "Database")
        {
            if (!DatabaseSkipRegistry)
            {                
                // Registry mode reads UserName from the chosen section as plain text with an empty
                // default.
                return GetRegistryString(subkeyValue, "UserName", string.Empty, isLocalMachineOnly);
            }
            else
            {
                return DatabaseUserName;
            }
        }
        public static void SetDatabaseUserName(string value, bool isLocalMachineOnly, string subkeyValue = "Database")
        {
            if (!DatabaseSkipRegistry)
            {
                // Stored as given, with no empty check or encoding.
                bool save = WriteRegistryString(subkeyValue, "UserName", value, isLocalMachineOnly);
            }
            else
            {
                DatabaseUserName = value;
            }
        }     
        
        
        public static string GetDatabaseUserPassword(bool isLocalMachineOnly, string subkeyValue = "Database")
        {
            if (!DatabaseSkipRegistry)
            {
                // The stored text goes through Encryption.Decrypt only when it is non-empty, so an
                // empty entry returns an empty string without a decrypt call.
                string result = GetRegistryString(subkeyValue, "UserPassword", string.Empty, isLocalMachineOnly);
                if (!string.IsNullOrEmpty(result))
                {
                    // Uses the same key string as SetDatabaseUserPassword, so a value written
                    // there can be decrypted here.
                    result = Encryption.Decrypt(result, "ENCRYPTION_KEY_PLACEHOLDER");
                }
                return result;
            }
            else
            {
                return DatabaseUserPassword;
            }
        }
        public static void SetDatabaseUserPassword(string value, bool isLocalMachineOnly, string subkeyValue = "Database")
        {
            if (!DatabaseSkipRegistry)
            {
                // Empty passwords are written as empty text, which matches the getter's skipping
                // of Decrypt for empty entries.
                if (!string.IsNullOrEmpty(value))
                {
                    value = Encryption.Encrypt(value, "ENCRYPTION_KEY_PLACEHOLDER");
                }
                bool save = WriteRegistryString(subkeyValue, "UserPassword", value, isLocalMachineOnly);
            }
            else
            {
                // In skip mode the password is kept exactly as given, without the Encrypt step.
                DatabaseUserPassword = value;
            }
        }               

        //kompatibilitas versi 001
        //sekarang menjadi "AuthenticationMode"
        public const short AuthenticationMode_None = 0;
        public const short AuthenticationMode_Windows = 1;
        public const short AuthenticationMode_SqlServer = 2;
        /// <summary>
        /// In registry mode a stored non-zero AuthenticationMode is returned as is. A 0 or a
        /// missing entry falls back to the older IntegratedSecurity string: empty or YES gives
        /// Windows (1), and any other text, such as NO, gives SqlServer (2). The registry branch
        /// therefore never returns AuthenticationMode_None.
        /// </summary>
        public static int GetDatabaseAuthenticationMode(bool isLocalMachineOnly, string subkeyValue = "Database")
        {
            if (!DatabaseSkipRegistry)
            {
                int result = GetRegistryNumber(subkeyValue, "AuthenticationMode", MyRegistry.AuthenticationMode_None, isLocalMachineOnly);
                if (result == MyRegistry.AuthenticationMode_None)
                {
                    string integratedSecurity = GetRegistryString(subkeyValue, "IntegratedSecurity", "", isLocalMachineOnly);
                    if ((string.IsNullOrEmpty(integratedSecurity)) || (string.Compare(integratedSecurity, "YES", StringComparison.OrdinalIgnoreCase) == 0))
                    {
                        result = AuthenticationMode_Windows;
                    }
                    else
                    {
                        result = AuthenticationMode_SqlServer;
                    }
                }
                return result;
            }
            else
            {
                // Skip mode returns DatabaseIsTrustedCertificate, the field that
                // SetDatabaseAuthenticationMode fills.
                return DatabaseIsTrustedCertificate;
            }
        }
        public static void SetDatabaseAuthenticationMode(int value, bool isLocalMachineOnly, string subkeyValue = "Database" )
        {
            if (!DatabaseSkipRegistry)
            {                
                // Writes only the AuthenticationMode entry. The older IntegratedSecurity entry is
                // left untouched and is consulted again only if 0 is written here.
                bool save = WriteRegistryInteger(subkeyValue, "AuthenticationMode", value, isLocalMachineOnly);
            }
            else
            {
                DatabaseIsTrustedCertificate = value;
            }
        }

        public static bool GetDatabaseIsSqlAzure(bool isLocalMachineOnly, string subkeyValue = "Database")
        {
            
            // Always read from the registry, whatever DatabaseSkipRegistry says, and it defaults
            // to NO.
            bool result = GetRegistryBoolean(subkeyValue, "IsSqlAzure", "NO", isLocalMachineOnly);
            return result;
        }
        public static void SetDatabaseIsSqlAzure(bool value, bool isLocalMachineOnly, string subkeyValue = "Database")
        {
            bool result = WriteRegistryBool(subkeyValue, "IsSqlAzure", value, isLocalMachineOnly);
        }

        public static bool GetDatabaseTrustServerCertificate(bool isLocalMachineOnly, string subkeyValue = "Database")
        {
            // Stored as YES or NO. GetDatabaseEncrypt also reads this entry as a fallback when no
            // Encrypt number exists.
            bool result = GetRegistryBoolean(subkeyValue, "TrustServerCertificate", "NO", isLocalMachineOnly);            
            return result;
        }
        public static void SetDatabaseTrustServerCertificate(bool value, bool isLocalMachineOnly, string subkeyValue = "Database")
        {
            bool result = WriteRegistryBool(subkeyValue, "TrustServerCertificate", value, isLocalMachineOnly);
        }

        /// <summary>
        /// Codes stored as an integer in the Encrypt entry of the chosen section.
        /// </summary>
        public const short Encrypt_Optional = 0;
        public const short Encrypt_Mandatory = 1;
        public const short Encrypt_Strict = 2;
        public static int GetDatabaseEncrypt(bool isLocalMachineOnly, string subkeyValue = "Database")
        {
            // -1 marks a missing Encrypt entry, since valid codes start at 0. Only then is the
            // TrustServerCertificate string consulted.
            int result = GetRegistryNumber(subkeyValue, "Encrypt", -1, isLocalMachineOnly);
            if (result == -1)
            {
                string isTrue = GetRegistryString(subkeyValue, "TrustServerCertificate", "", isLocalMachineOnly);
                // Lower-cased so that YES, Yes and yes map to 1 and NO or No map to 0. Any other
                // text, including an empty entry, leaves -1, and the caller receives -1.
                isTrue = isTrue.ToLower();
                if (isTrue == "yes")
                {
                    result = 1;
                }
                else if (isTrue == "no")
                {
                    result = 0;
                }
            }
            return result;
        }
        public static void SetDatabaseEncrypt(int value, bool isLocalMachineOnly, string subkeyValue = "Database")
        {
            // Once written, this numeric code takes priority over the TrustServerCertificate
            // fallback in GetDatabaseEncrypt.
            bool result = WriteRegistryInteger(subkeyValue, "Encrypt", value, isLocalMachineOnly);
        }
        //============================================================
        //database
        //============================================================




        //============================================================
        //tab-part
        //============================================================
        public static string PartCurrentAlternateKey
        {
            get
            {
                // Part-tab settings use the TAB_PART section. A current-user value wins, and a
                // machine value is used only when the user has none.
                return GetRegistryString("TAB_PART", "CurrentAlternateKey", "", false);
            }

            set
            {
                bool T = WriteRegistryString("TAB_PART", "CurrentAlternateKey", value, false);
            }
        }

        public static bool PartConfirmClose
        {
            get
            {
                // Defaults to YES, so closing asks for confirmation until NO is stored.
                return GetRegistryBoolean("TAB_PART", "ConfirmClose", "YES", false);
            }
            set
            {
                bool T = WriteRegistryBool("TAB_PART", "ConfirmClose", value, false);
            }
        }
        
        public static int PartDetailListMethod
        {
            get
            {
                // Defaults to method 0 when no DetailListMethod entry exists.
                return GetRegistryNumber("TAB_PART", "DetailListMethod", 0, false);
            }

            set
            {
                bool T = WriteRegistryInteger("TAB_PART", "DetailListMethod", value, false);
            }
        }        

        public static int PartDimensionUnit
        {
            get
            {
                // Same B/M encoding as SystemDefaultUnitMeasure but stored in TAB_PART, so the
                // part tab keeps a unit separate from the system-wide one.
                if (string.Compare(GetRegistryString("TAB_PART", "DimensionUnit", "B", false).Substring(0, 1), "B", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return 0;
                }
                return 1;
            }

            set
            {
                // Only 1 maps to M; other numbers are saved as B and read back as 0.
                string saveValue = "B";
                if (value == 1) //1 = metrik, else inches
                {
                    saveValue = "M";
                }
                bool T = WriteRegistryString("TAB_PART", "DimensionUnit", saveValue, false);
            }
        }
        public static int PartOperationFirst
        {
            get
            {
                // Defaults to 10 when no OperationFirst entry exists.
                return GetRegistryNumber("TAB_PART", "OperationFirst", 10, false);
            }

            set
            {
                bool T = WriteRegistryInteger("TAB_PART", "OperationFirst", value, false);
            }
        }
        public static int PartOperationIncrement
        {
            get
            {
                // Defaults to 10, stored separately from OperationFirst in the same section.
                return GetRegistryNumber("TAB_PART", "OperationIncrement", 10, false);
            }

            set
            {
                bool T = WriteRegistryInteger("TAB_PART", "OperationIncrement", value, false);
            }
        }
        public static int PartTimePieceUnit
        {
            get
            {
                // Defaults to unit code 0.
                return GetRegistryNumber("TAB_PART", "TimePieceUnit", 0, false);
            }
            set
            {
                bool T = WriteRegistryInteger("TAB_PART", "TimePieceUnit", value, false);
            }
        }
        
        public static bool PartSearchFirst
        {
            get
            {
                // Defaults to NO, and is stored in TAB_PART apart from the DATABASE SearchFirst
                // flag.
                return GetRegistryBoolean("TAB_PART", "SearchFirst", "NO", false);
            }

            set
            {
                bool T = WriteRegistryBool("TAB_PART", "SearchFirst", value, false);
            }
        }
        /// <summary>The route a new part operation starts on (020 PartOperation).</summary>
        public static string DefaultRouteName
        {
            get
            {
                // Read-only here. With no DefaultRoute entry it falls back to
                // StringFunctions.FirstRoute.
                return GetRegistryString("TAB_PART", "DefaultRoute", StringFunctions.FirstRoute, false);
            }
        }

        public static string PartDefaultPlant
        {
            get
            {
                // The default is display text rather than empty, so callers receive that text when
                // no plant is stored. Writing an empty string also brings it back, because empty
                // counts as unset.
                return GetRegistryString("TAB_PART", "DefaultPlant", "No Default Plant", false);
            }

            set
            {
                bool T = WriteRegistryString("TAB_PART", "DefaultPlant", value, false);
            }
        }

        public static bool PartExpandDetailTree
        {
            get
            {
                // Defaults to NO, so the detail tree starts collapsed unless YES is stored.
                return GetRegistryBoolean("TAB_PART", "ExpandDetailTree", "NO", false);
            }

            set
            {
                bool T = WriteRegistryBool("TAB_PART", "ExpandDetailTree", value, false);
            }
        }

        public static bool PartDoNotCalculate
        {
            get
            {
                // Defaults to NO; only a stored YES in any case turns it on.
                return GetRegistryBoolean("TAB_PART", "DoNotCalculate", "NO", false);
            }

            set
            {
                bool T = WriteRegistryBool("TAB_PART", "DoNotCalculate", value, false);
            }
        }
        public static int PartCostColumnType
        {
            get
            {
                // Entry names match the property names here. Cost columns default to type 1 and
                // time columns to type 2.
                return GetRegistryNumber("TAB_PART", "PartCostColumnType", 1, false);
            }

            set
            {
                bool T = WriteRegistryInteger("TAB_PART", "PartCostColumnType", value, false);
            }
        }
        public static int PartTimeColumnType
        {
            get
            {
                return GetRegistryNumber("TAB_PART", "PartTimeColumnType", 2, false);
            }
            set
            {
                WriteRegistryInteger("TAB_PART", "PartTimeColumnType", value, false);
            }
        }
        public static bool PartShowPlantColumn
        {
            get
            {
                // The Show and Include flags in this part of TAB_PART all default to YES except
                // ShowToolTips, which defaults to NO.
                return GetRegistryBoolean("TAB_PART", "ShowPlantColumn", "YES", false);
            }
            set
            {
                bool T = WriteRegistryBool("TAB_PART", "ShowPlantColumn", value, false);
            }
        }
        public static bool PartShowMaterialPrice
        {
            get
            {
                return GetRegistryBoolean("TAB_PART", "ShowMaterialPrice", "YES", false);
            }

            set
            {
                bool T = WriteRegistryBool("TAB_PART", "ShowMaterialPrice", value, false);
            }
        }
        public static bool PartShowPurchasedPrice
        {
            get
            {
                return GetRegistryBoolean("TAB_PART", "ShowPurchasedPrice", "YES", false);
            }

            set
            {
                bool T = WriteRegistryBool("TAB_PART", "ShowPurchasedPrice", value, false);
            }
        }
        public static bool PartShowAssemblyPrice
        {
            get
            {
                return GetRegistryBoolean("TAB_PART", "ShowAssemblyPrice", "YES", false);
            }

            set
            {
                bool T = WriteRegistryBool("TAB_PART", "ShowAssemblyPrice", value, false);
            }
        }       
        public static bool PartShowEngineeringCost
        {
            get
            {
                return GetRegistryBoolean("TAB_PART", "ShowEngineeringCost", "YES", false);
            }

            set
            {
                bool T = WriteRegistryBool("TAB_PART", "ShowEngineeringCost", value, false);
            }
        }
        public static bool PartShowNotes
        {
            get
            {
                return GetRegistryBoolean("TAB_PART", "ShowNotes", "YES", false);
            }

            set
            {
                bool T = WriteRegistryBool("TAB_PART", "ShowNotes", value, false);
            }
        }
        public static bool PartShowDescription
        {
            get
            {
                return GetRegistryBoolean("TAB_PART", "ShowDescription", "YES", false);
            }

            set
            {
                bool T = WriteRegistryBool("TAB_PART", "ShowDescription", value, false);
            }
        }
        public static bool PartShowToolTips
        {
            get
            {
                // The one flag in this group that defaults to NO.
                return GetRegistryBoolean("TAB_PART", "ShowToolTips", "NO", false);
            }

            set
            {
                bool T = WriteRegistryBool("TAB_PART", "ShowToolTips", value, false);
            }
        }
        public static bool PartIncludePurchasedPrice
        {
            get
            {
                // Defaults to YES, like IncludeAssemblyPrice below.
                return GetRegistryBoolean("TAB_PART", "IncludePurchasedPrice", "YES", false);
            }

            set
            {
                bool T = WriteRegistryBool("TAB_PART", "IncludePurchasedPrice", value, false);
            }
        }
        public static bool PartIncludeAssemblyPrice
        {
            get
            {
                return GetRegistryBoolean("TAB_PART", "IncludeAssemblyPrice", "YES", false);
            }

            set
            {
                WriteRegistryBool("TAB_PART", "IncludeAssemblyPrice", value, false);
            }
        }
        //============================================================
        //tab-part
        //============================================================



        //============================================================
        //folders
        //============================================================

        public static string GetPathLocalUserAppData()
        {
            // Builds a fixed folder name under the per-user local application data folder and
            // creates the folder when it is missing. If creation fails, a message box names the
            // folder, but the path is still returned, so callers can receive a folder that does
            // not exist.
            string result = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GalveNor");
            if (System.IO.Directory.Exists(result))
            {
                return result;
            }
            if (!CreateDirectory(result, true))
            {
                string Msg = "Directory " + result + " doesn't exist.";
                ErrorCatch.ShowErrorMessage("Error while open registry", "Applications Folder", Msg);
            }
            return result;
        }
        public static string GetPathProgram(bool isLocalMachineOnly)
        {
            // Falls back to the folder of the running executable, Application.StartupPath, and
            // always returns with a trailing backslash through GetRegistryStringPath.
            return GetRegistryStringPath("Paths", "Program", Application.StartupPath, isLocalMachineOnly);
        }
        public static void SetPathProgram(string value, bool isLocalMachineOnly)
        {
            // Stores the text as given; the trailing backslash is added only on read.
            WriteRegistryString("Paths", "Program", value, isLocalMachineOnly);
        }

        public static void SetPathExport(string value, bool isLocalMachineOnly)
        {
            bool save = WriteRegistryString("Paths", "Export", value, isLocalMachineOnly);
        }
        public static string GetPathExport(bool isLocalMachineOnly = false)
        {
            // Defaults to an Export folder under the program path. Path.Combine accepts
            // GetPathProgram's trailing backslash, so C:\App\ becomes C:\App\Export.
            string defValue = System.IO.Path.Combine(GetPathProgram(isLocalMachineOnly), "Export");
            // This first read resolves the stored value. It is then passed as the default to a
            // second lookup of the same entry, which trims it and adds the trailing backslash.
            string value = GetRegistryString("Paths", "Export", defValue, isLocalMachineOnly);

            return GetRegistryStringPath("Paths", "Export", value, isLocalMachineOnly);
        }

        public static string GetPathExportTemplate(bool isLocalMachineOnly = false)
        {
            string defValue = System.IO.Path.Combine(GetPathProgram(isLocalMachineOnly), "Export");
            // Same default as GetPathExport, resolved and normalised in a single lookup.
            return GetRegistryStringPath("Paths", "Export", defValue, isLocalMachineOnly);
        }
        public static void SetPathExportTemplate(string value, bool isLocalMachineOnly)
        {
            WriteRegistryString("Paths", "Export", value, isLocalMachineOnly);
        }

        public static string GetPathExportTarget(bool isLocalMachineOnly = false)
        {
            // The default is computed before the registry is consulted, so calling this getter can
            // create the per-user app data folder even when an ExportTarget entry exists.
            string defValue = GetPathLocalUserAppData();
            string value = GetRegistryString("Paths", "ExportTarget", defValue, isLocalMachineOnly);

            return GetRegistryStringPath("Paths", "ExportTarget", value, isLocalMachineOnly);
        }
        public static void SetPathExportTarget(string value, bool isLocalMachineOnly)
        {
            // Stores the text as given; GetPathExportTarget adds the trailing backslash on read.
            WriteRegistryString("Paths", "ExportTarget", value, isLocalMachineOnly);
        }

        public static string GetPathReport(bool isLocalMachineOnly)
        {
            // Defaults to a report folder under the program path, returned with a trailing
            // backslash.
            string defValue = System.IO.Path.Combine(GetPathProgram(isLocalMachineOnly), "report");
            return GetRegistryStringPath("Paths", "REPORT", defValue, isLocalMachineOnly);
        }

        public static void SetPathReport(string value, bool isLocalMachineOnly)
        {
            bool save = WriteRegistryString("Paths", "REPORT", value, isLocalMachineOnly);
        }

        public static string GetPathLog(bool isLocalMachineOnly)
        {
            // As with ExportTarget, computing the default can create the per-user app data folder
            // on each call.
            string defValue = GetPathLocalUserAppData();
            string value = GetRegistryString("Paths", "Log", defValue, isLocalMachineOnly);

            return GetRegistryStringPath("Paths", "Log", value, isLocalMachineOnly);
        }
        public static void SetPathLog(string value, bool isLocalMachineOnly)
        {
            bool save = WriteRegistryString("Paths", "Log", value, isLocalMachineOnly);
        }

        //local access/LocalMachineOnly
        public static bool PathExportScriptLocalAccess
        {
            // These flags are read and written only in the machine hive. Setting them can fail for
            // an account without write rights there, and a per-user copy is consulted only if the
            // machine read throws.
            get
            {
                return GetRegistryBoolean("Paths", "ExportScriptLocalAccess", "NO", true);
            }
            set
            {
                bool save = WriteRegistryBool("Paths", "ExportScriptLocalAccess", value, true);
            }
        }
        public static bool PathExportTargetLocalAccess
        {
            get
            {
                // Defaults to NO when the machine hive has no ExportTargetLocalAccess entry.
                return GetRegistryBoolean("Paths", "ExportTargetLocalAccess", "NO", true);
            }
            set
            {
                WriteRegistryBool("Paths", "ExportTargetLocalAccess", value, true);
            }
        }        
        public static bool PathImageLocalAccess
        {
            get
            {
                // Machine-hive only, defaulting to NO.
                return GetRegistryBoolean("Paths", "ImageLocalAccess", "NO", true);
            }
            set
            {
                bool save = WriteRegistryBool("Paths", "ImageLocalAccess", value, true);
            }
        }
        public static bool PathLibraryLocalAccess
        {
            get
            {
                // Machine-hive only, defaulting to NO.
                return GetRegistryBoolean("Paths", "LibraryLocalAccess", "NO", true);
            }
            set
            {
                bool save = WriteRegistryBool("Paths", "LibraryLocalAccess", value, true);
            }
        }
        public static bool PathLogLocalAccess
        {
            get
            {
                // Machine-hive only, defaulting to NO.
                return GetRegistryBoolean("Paths", "LogLocalAccess", "NO", true);
            }
            set
            {
                bool save = WriteRegistryBool("Paths", "LogLocalAccess", value, true);
            }
        }

        public static bool PathProgramLocalAccess
        {
            get
            {
                // Machine-hive only, defaulting to NO. The setter writes with isLocalMachineOnly
                // true as well.
                return GetRegistryBoolean("Paths", "ProgramLocalAccess", "NO", true);
            }

            set
            {
                bool T = WriteRegistryBool("Paths", "ProgramLocalAccess", value, true);
            }
        }
        public static bool PathReportLocalAccess
        {
            get
            {
                // Machine-hive only, defaulting to NO.
                return GetRegistryBoolean("Paths", "ReportLocalAccess", "NO", true);
            }

            set
            {
                bool T = WriteRegistryBool("Paths", "ReportLocalAccess", value, true);
            }
        }
        //============================================================
        //folders
        //============================================================


        //============================================================
        //tentang presisi angka desimal
        //============================================================
        //minute yang diberikan operator
        public static int PrecisionDetailTime
        {
            get
            {
                // Stored as a DWORD in the PRECISION section with a default of 3 places. The
                // setter does no range check, so a negative or very large number is stored
                // unchanged.
                return GetRegistryNumber("PRECISION", "DetailTime", 3, false);
            }

            set
            {
                bool T = WriteRegistryInteger("PRECISION", "DetailTime", value, false);
            }
        }
        //cost yang diberikan operator
        public static int PrecisionDetailCost
        {
            get
            {
                // Defaults to 3 places, matching defaultPrecisionDetailCost.
                return GetRegistryNumber("PRECISION", "DetailCost", 3, false);
            }

            set
            {
                bool T = WriteRegistryInteger("PRECISION", "DetailCost", value, false);
            }
        }
        //ukuran dimensi (panjang, lebar, diamter, thickness, spacing yang diberikan operator
        public static int PrecisionDimension
        {
            get
            {
                // Defaults to 3 places, matching defaultPrecisionDimension.
                return GetRegistryNumber("PRECISION", "Dimension", 3, false);
            }

            set
            {
                bool T = WriteRegistryInteger("PRECISION", "Dimension", value, false);
            }
        }
        //machining per minute
        public static int PrecisionFeedMinute
        {
            get
            {
                // Defaults to 3 places, matching defaultPrecisionFeedMinute.
                return GetRegistryNumber("PRECISION", "FeedMinute", 3, false);
            }

            set
            {
                bool T = WriteRegistryInteger("PRECISION", "FeedMinute", value, false);
            }
        }
        //machining per revolution
        public static int PrecisionFeedRev
        {
            get
            {
                // The entry is named FeedRevolution, not FeedRev. Its default of 5 places is the
                // highest among these precisions.
                return GetRegistryNumber("PRECISION", "FeedRevolution", 5, false);
            }

            set
            {
                bool T = WriteRegistryInteger("PRECISION", "FeedRevolution", value, false);
            }
        }
        public static int PrecisionFeedTooth
        {
            get
            {
                // Defaults to 3 places, matching defaultPrecisionFeedTooth.
                return GetRegistryNumber("PRECISION", "FeedTooth", 3, false);
            }

            set
            {
                WriteRegistryInteger("PRECISION", "FeedTooth", value, false);
            }
        }
        public static int PrecisionRevMinute
        {
            get
            {
                // The entry is named RevolutionMinute, and it defaults to 0 places.
                return GetRegistryNumber("PRECISION", "RevolutionMinute", 0, false);
            }

            set
            {
                WriteRegistryInteger("PRECISION", "RevolutionMinute", value, false);
            }
        }
        public static int PrecisionSpeed
        {
            get
            {
                // Defaults to 0 places, matching defaultPrecisionSpeed.
                return GetRegistryNumber("PRECISION", "Speed", 0, false);
            }

            set
            {
                bool T = WriteRegistryInteger("PRECISION", "Speed", value, false);
            }
        }
        public static int PrecisionMultiples
        {
            get
            {
                // Defaults to 3 places, matching defaultPrecisionMultiples.
                return GetRegistryNumber("PRECISION", "Multiples", 3, false);
            }

            set
            {
                WriteRegistryInteger("PRECISION", "Multiples", value, false);
            }
        }
        //presisi angka desimal percent
        public static int PrecisionPercent
        {
            get
            {
                // Defaults to 2 places, matching defaultPrecisionPercent.
                return GetRegistryNumber("PRECISION", "Percent", 2, false);
            }

            set
            {
                bool aaa = WriteRegistryInteger("PRECISION", "Percent", value, false);
            }
        }
        //============================================================
        //tentang presisi angka desimal
        //============================================================



        //============================================================
        //report
        //============================================================        
        //report title
        public static string PartReportTitle
        {
            get
            {
                // Defaults to empty text; an empty stored title counts as unset, so a machine
                // title can show through.
                return GetRegistryString("REPORT", "Title", string.Empty, false);
            }

            set
            {
                bool T = WriteRegistryString("REPORT", "Title", value, false);
            }
        }

        //report general information        
        public static bool PartReportProcessPlan
        {
            get
            {
                // Defaults to YES in the REPORT section.
                return GetRegistryBoolean("REPORT", "ProcessPlan", "YES", false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT", "ProcessPlan", value, false);
            }
        }
        public static bool PartReportRoute
        {
            get
            {
                return GetRegistryBoolean("REPORT", "ProcessPlan", "YES", false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT", "ProcessPlan", value, false);
            }
        }
        public static bool PartReportEstimateCost
        {
            get
            {
                // The entry name EstimaColstiCost is matched exactly as written. Renaming it here
                // would make reads miss any value stored under this name.
                return GetRegistryBoolean("REPORT", "EstimaColstiCost", "YES", false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT", "EstimaColstiCost", value, false);
            }
        }
        public static bool PartReportEstimateCostOperation
        {
            get
            {
                // The entry name EstimaColstiCostOperationColumn is matched exactly as written; it
                // defaults to YES.
                return GetRegistryBoolean("REPORT", "EstimaColstiCostOperationColumn", "YES", false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT", "EstimaColstiCostOperationColumn", value, false);
            }
        }
        public static bool PartReportMultiLevelBOM
        {
            get
            {
                // Defaults to YES in the REPORT section.
                return GetRegistryBoolean("REPORT", "MultiLevelBOM", "YES", false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT", "MultiLevelBOM", value, false);
            }
        }
        
        //report process plan
        //part
        public static bool PartReportProcessPlanPartRemark
        {
            get
            {
                // Process-plan report flags live in REPORT_PROCESSPLAN and take their defaults
                // from the constants at the top of the class.
                return GetRegistryBoolean("REPORT_PROCESSPLAN", "PartRemark", defaultPartReportProcessPlanPartRemark, false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT_PROCESSPLAN", "PartRemark", value, false);
            }
        }

        //operation summary
        public static bool PartReportProcessPlanOperationRemark
        {
            get
            {
                // The entry name OperationRemark matches the property name minus its prefix; it
                // defaults to yes.
                return GetRegistryBoolean("REPORT_PROCESSPLAN", "OperationRemark", defaultPartReportProcessPlanOperationRemark, false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT_PROCESSPLAN", "OperationRemark", value, false);
            }
        }
        public static bool PartReportProcessPlanOperationSetupTime
        {
            get
            {
                return GetRegistryBoolean("REPORT_PROCESSPLAN", "OperationSetupTime", defaultPartReportProcessPlanOperationSetupTime, false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT_PROCESSPLAN", "OperationSetupTime", value, false);
            }
        }
        public static bool PartReportProcessPlanOperationTotalSummaryTime
        {
            get
            {
                // The entry OperationTotalSummaryTime takes its default from
                // defaultPartReportProcessPlanOperationSummaryTime, whose name differs slightly
                // from the property's.
                return GetRegistryBoolean("REPORT_PROCESSPLAN", "OperationTotalSummaryTime", defaultPartReportProcessPlanOperationSummaryTime, false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT_PROCESSPLAN", "OperationTotalSummaryTime", value, false);
            }
        }
        public static bool PartReportProcessPlanOperationTotalTime
        {
            get
            {
                // Defaults to yes through defaultPartReportProcessPlanOperationTotalTime.
                return GetRegistryBoolean("REPORT_PROCESSPLAN", "OperationTotalTime", defaultPartReportProcessPlanOperationTotalTime, false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT_PROCESSPLAN", "OperationTotalTime", value, false);
            }
        }

        //operation
        public static bool PartReportProcessPlanDetailRemark
        {
            get
            {
                // Stored under OperationDetailRemark, not under the property's shorter name.
                return GetRegistryBoolean("REPORT_PROCESSPLAN", "OperationDetailRemark", defaultPartReportProcessPlanDetailRemark, false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT_PROCESSPLAN", "OperationDetailRemark", value, false);
            }
        }
        public static bool PartReportProcessPlanMaterialDetail
        {
            get
            {
                // Stored under OperationMaterialDetail and defaults to yes.
                return GetRegistryBoolean("REPORT_PROCESSPLAN", "OperationMaterialDetail", defaultPartReportProcessPlanMaterialDetail, false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT_PROCESSPLAN", "OperationMaterialDetail", value, false);
            }
        }
        public static int PartReportProcessPlanSetupUnit
        {
            get
            {
                // Defaults to unit code 1. The route report keeps its own SetupUnit entry in
                // REPORT_ROUTE.
                return GetRegistryNumber("REPORT_PROCESSPLAN", "SetupUnit", defaultPartReportProcessPlanSetupUnit, false);
            }

            set
            {
                bool T = WriteRegistryInteger("REPORT_PROCESSPLAN", "SetupUnit", value, false);
            }
        }
        public static int PartReportProcessPlanSetupPrecision
        {
            get
            {
                // Defaults to 3 places.
                return GetRegistryNumber("REPORT_PROCESSPLAN", "SetupPrecision", defaultPartReportProcessPlanSetupPrecision, false);
            }

            set
            {
                bool T = WriteRegistryInteger("REPORT_PROCESSPLAN", "SetupPrecision", value, false);
            }
        }
        public static int PartReportProcessPlanRunUnit
        {
            get
            {
                // Defaults to unit code 2.
                return GetRegistryNumber("REPORT_PROCESSPLAN", "RunUnit", defaultPartReportProcessPlanRunUnit, false);
            }

            set
            {
                bool T = WriteRegistryInteger("REPORT_PROCESSPLAN", "RunUnit", value, false);
            }
        }
        public static int PartReportProcessPlanRunPiecesPer
        {
            get
            {
                // The entry name RunUnitPiecePer differs from the property name, and it defaults
                // to 0. The route report uses the same entry name in REPORT_ROUTE, so the two
                // values stay independent.
                return GetRegistryNumber("REPORT_PROCESSPLAN", "RunUnitPiecePer", defaultPartReportProcessPlanRunPiecesPer, false);
            }

            set
            {
                bool T = WriteRegistryInteger("REPORT_PROCESSPLAN", "RunUnitPiecePer", value, false);
            }
        }
        public static int PartReportProcessPlanRunPrecision
        {
            get
            {
                // Defaults to 3 places.
                return GetRegistryNumber("REPORT_PROCESSPLAN", "RunPrecision", defaultPartReportProcessPlanRunPrecision, false);
            }

            set
            {
                bool T = WriteRegistryInteger("REPORT_PROCESSPLAN", "RunPrecision", value, false);
            }
        }

        //operation total
        public static bool PartReportProcessPlanTotalSetupTime
        {
            get
            {
                // The totals flags default to yes and are stored in REPORT_PROCESSPLAN.
                return GetRegistryBoolean("REPORT_PROCESSPLAN", "TotalSetupTime", defaultPartReportProcessPlanTotalSetupTime, false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT_PROCESSPLAN", "TotalSetupTime", value, false);
            }
        }
        public static bool PartReportProcessPlanTotalSummaryTime
        {
            get
            {
                return GetRegistryBoolean("REPORT_PROCESSPLAN", "TotalSummaryTime", defaultPartReportProcessPlanTotalSummaryTime, false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT_PROCESSPLAN", "TotalSummaryTime", value, false);
            }
        }
        public static bool PartReportProcessPlanTotalTime
        {
            get
            {
                // Stored under TotalTime, separate from the OperationTotalTime entry above.
                return GetRegistryBoolean("REPORT_PROCESSPLAN", "TotalTime", defaultPartReportProcessPlanTotalTime, false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT_PROCESSPLAN", "TotalTime", value, false);
            }
        }
        public static bool PartReportProcessPlanWorkCenterDescription
        {
            get
            {
                // Stored under WorkCenterDescription in REPORT_PROCESSPLAN; the route report has
                // an entry with the same name in its own section.
                return GetRegistryBoolean("REPORT_PROCESSPLAN", "WorkCenterDescription", defaultPartReportProcessPlanWorkCenterDescription, false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT_PROCESSPLAN", "WorkCenterDescription", value, false);
            }
        }

        //report estimate cost
        public static int PartReportEstimateCostPrecision
        {
            get
            {
                // The entry is named PRECISION, in section REPORT_ESTIMATE_COST, with a default of
                // 3 places.
                return GetRegistryNumber("REPORT_ESTIMATE_COST", "PRECISION", defaultPartReportEstimateCostPrecision, false);
            }
            set
            {
                bool T = WriteRegistryInteger("REPORT_ESTIMATE_COST", "PRECISION", value, false);
            }
        }
        public static bool PartReportEstimateCostPerPiece
        {
            get
            {
                // Defaults to yes through defaultPartReportEstimateCostPerPiece.
                return GetRegistryBoolean("REPORT_ESTIMATE_COST", "PerPiece", defaultPartReportEstimateCostPerPiece, false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT_ESTIMATE_COST", "PerPiece", value, false);
            }
        }

        //report route
        //operation summary
        public static bool PartReportRouteRemarkPart
        {
            get
            {
                // Route-report flags live in REPORT_ROUTE and take their defaults from the route
                // constants.
                return GetRegistryBoolean("REPORT_ROUTE", "RemarkPart", defaultPartReportRouteRemarkPart, false);
            }

            set
            {
                WriteRegistryBool("REPORT_ROUTE", "RemarkPart", value, false);
            }
        }
        public static bool PartReportRouteRemarkOperation
        {
            get
            {
                return GetRegistryBoolean("REPORT_ROUTE", "RemarkOperation", defaultPartReportRouteRemarkOperation, false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT_ROUTE", "RemarkOperation", value, false);
            }
        }
        public static bool PartReportRouteWorkCenterDesc
        {
            get
            {
                // The entry name WorkCenterDescription is shared with the process-plan report, but
                // the section keeps the values apart.
                return GetRegistryBoolean("REPORT_ROUTE", "WorkCenterDescription", defaultPartReportRouteWorkCenterDesc, false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT_ROUTE", "WorkCenterDescription", value, false);
            }
        }
        public static int PartReportRouteSpacing
        {
            get
            {
                // Defaults to 1 when no Spacing entry exists.
                return GetRegistryNumber("REPORT_ROUTE", "Spacing", defaultPartReportRouteSpacing, false);
            }

            set
            {
                WriteRegistryInteger("REPORT_ROUTE", "Spacing", value, false);
            }
        }

        //operation time
        public static int PartReportRouteSetupUnit
        {
            get
            {
                // Same entry name as the process-plan SetupUnit but in REPORT_ROUTE, so the two
                // reports keep separate values.
                return GetRegistryNumber("REPORT_ROUTE", "SetupUnit", defaultPartReportRouteSetupUnit, false);
            }

            set
            {
                WriteRegistryInteger("REPORT_ROUTE", "SetupUnit", value, false);
            }
        }
        public static bool PartReportRouteSetupTotal
        {
            get
            {
                // Defaults to yes.
                return GetRegistryBoolean("REPORT_ROUTE", "SetupTotal", defaultPartReportRouteSetupTotal, false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT_ROUTE", "SetupTotal", value, false);
            }
        }
        public static int PartReportRouteSetupPrecision
        {
            get
            {
                // Defaults to 3 places.
                return GetRegistryNumber("REPORT_ROUTE", "SetupPrecision", defaultPartReportRouteSetupPrecision, false);
            }

            set
            {
                bool T = WriteRegistryInteger("REPORT_ROUTE", "SetupPrecision", value, false);
            }
        }
        public static int PartReportRouteRunUnit
        {
            get
            {
                // Defaults to unit code 2, the same as the process-plan run unit.
                return GetRegistryNumber("REPORT_ROUTE", "RunUnit", defaultPartReportRouteRunUnit, false);
            }

            set
            {
                bool T = WriteRegistryInteger("REPORT_ROUTE", "RunUnit", value, false);
            }
        }
        public static int PartReportRouteRunPiecesPer
        {
            get
            {
                // Stored under RunUnitPiecePer and defaults to 0.
                return GetRegistryNumber("REPORT_ROUTE", "RunUnitPiecePer", defaultPartReportRouteRunPiecesPer, false);
            }

            set
            {
                WriteRegistryInteger("REPORT_ROUTE", "RunUnitPiecePer", value, false);
            }
        }
        public static bool PartReportRouteRunTotal
        {
            get
            {
                // Defaults to yes.
                return GetRegistryBoolean("REPORT_ROUTE", "RunTotal", defaultPartReportRouteRunTotal, false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT_ROUTE", "RunTotal", value, false);
            }
        }
        public static int PartReportRouteRunPrecision
        {
            get
            {
                // Defaults to 3 places.
                return GetRegistryNumber("REPORT_ROUTE", "RunPrecision", defaultPartReportRouteRunPrecision, false);
            }

            set
            {
                WriteRegistryInteger("REPORT_ROUTE", "RunPrecision", value, false);
            }
        }        
        
        //report cost break down
        public static bool PartReportMLBomPrintShort
        {
            get
            {
                // Cost-breakdown flags live in REPORT_MLBOM. PrintShort is the one that defaults
                // to no.
                return GetRegistryBoolean("REPORT_MLBOM", "PrintShort", defaultPartReportMLBomPrintShort, false);
            }

            set
            {
                WriteRegistryBool("REPORT_MLBOM", "PrintShort", value, false);
            }
        }
        public static bool PartReportMLBomPrintUnit
        {
            get
            {
                // Defaults to yes, like the remaining print flags in this section.
                return GetRegistryBoolean("REPORT_MLBOM", "PrintUnit", defaultPartReportMLBomPrintUnit, false);
            }

            set
            {
                WriteRegistryBool("REPORT_MLBOM", "PrintUnit", value, false);
            }
        }
        public static bool PartReportMLBomPrintExtended
        {
            get
            {
                return GetRegistryBoolean("REPORT_MLBOM", "PrintExtended", defaultPartReportMLBomPrintExtended, false);
            }

            set
            {
                WriteRegistryBool("REPORT_MLBOM", "PrintExtended", value, false);
            }
        }
        public static bool PartReportMLBomPrintTime
        {
            get
            {
                return GetRegistryBoolean("REPORT_MLBOM", "PrintTime", defaultPartReportMLBomPrintTime, false);
            }

            set
            {
                WriteRegistryBool("REPORT_MLBOM", "PrintTime", value, false);
            }
        }
        public static bool PartReportMLBomPrintTimeSetup
        {
            get
            {
                return GetRegistryBoolean("REPORT_MLBOM", "PrintTimeSetup", defaultPartReportMLBomPrintTimeSetup, false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT_MLBOM", "PrintTimeSetup", value, false);
            }
        }
        public static bool PartReportMLBomPrintTimeLabor
        {
            get
            {
                return GetRegistryBoolean("REPORT_MLBOM", "PrintTimeLabor", defaultPartReportMLBomPrintTimeLabor, false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT_MLBOM", "PrintTimeLabor", value, false);
            }
        }
        public static bool PartReportMLBomPrintCost
        {
            get
            {
                return GetRegistryBoolean("REPORT_MLBOM", "PrintCost", defaultPartReportMLBomPrintCost, false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT_MLBOM", "PrintCost", value, false);
            }
        }
        public static bool PartReportMLBomPrintCostSetup
        {
            get
            {
                return GetRegistryBoolean("REPORT_MLBOM", "PrintCostSetup", defaultPartReportMLBomPrintCostSetup, false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT_MLBOM", "PrintCostSetup", value, false);
            }
        }
        public static bool PartReportMLBomPrintCostLabor
        {
            get
            {
                return GetRegistryBoolean("REPORT_MLBOM", "PrintCostLabor", defaultPartReportMLBomPrintCostLabor, false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT_MLBOM", "PrintCostLabor", value, false);
            }
        }
        public static bool PartReportMLBomPrintCostBurden
        {
            get
            {
                return GetRegistryBoolean("REPORT_MLBOM", "PrintCostBurden", defaultPartReportMLBomPrintCostBurden, false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT_MLBOM", "PrintCostBurden", value, false);
            }
        }        
        public static bool PartReportMLBomPrintCostMaterial
        {
            get
            {
                return GetRegistryBoolean("REPORT_MLBOM", "PrintCostMaterial", defaultPartReportMLBomPrintCostMaterial, false);
            }

            set
            {
                WriteRegistryBool("REPORT_MLBOM", "PrintCostMaterial", value, false);
            }
        }
        public static bool PartReportMLBomPrintCostPurchased
        {
            get
            {
                return GetRegistryBoolean("REPORT_MLBOM", "PrintCostPurchased", defaultPartReportMLBomPrintCostPurchased, false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT_MLBOM", "PrintCostPurchased", value, false);
            }
        }
        public static bool PartReportMLBomPrintCostOther
        {
            get
            {
                return GetRegistryBoolean("REPORT_MLBOM", "PrintCostOther", defaultPartReportMLBomPrintCostOther, false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT_MLBOM", "PrintCostOther", value, false);
            }
        }
        public static bool PartReportMLBomPrintCostTotal
        {
            get
            {
                return GetRegistryBoolean("REPORT_MLBOM", "PrintCostTotal", defaultPartReportMLBomPrintCostTotal, false);
            }

            set
            {
                bool T = WriteRegistryBool("REPORT_MLBOM", "PrintCostTotal", value, false);
            }
        }
        public static int PartReportMLBomSetupUnit
        {
            get
            {
                // Defaults to unit code 1.
                return GetRegistryNumber("REPORT_MLBOM", "SetupUnit", defaultPartReportMLBomSetupUnit, false);
            }

            set
            {
                bool T = WriteRegistryInteger("REPORT_MLBOM", "SetupUnit", value, false);
            }
        }
        public static int PartReportMLBomSetupPrecision
        {
            get
            {
                // Defaults to 3 places.
                return GetRegistryNumber("REPORT_MLBOM", "SetupPrecision", defaultPartReportMLBomSetupPrecision, false);
            }

            set
            {
                bool T = WriteRegistryInteger("REPORT_MLBOM", "SetupPrecision", value, false);
            }
        }
        public static int PartReportMLBomLaborUnit
        {
            get
            {
                // Defaults to unit code 0, unlike the setup unit's 1.
                return GetRegistryNumber("REPORT_MLBOM", "LaborUnit", defaultPartReportMLBomLaborUnit, false);
            }

            set
            {
                bool T = WriteRegistryInteger("REPORT_MLBOM", "LaborUnit", value, false);
            }
        }
        public static int PartReportMLBomLaborPrecision
        {
            get
            {
                // Defaults to 3 places.
                return GetRegistryNumber("REPORT_MLBOM", "LaborPrecision", defaultPartReportMLBomLaborPrecision, false);
            }

            set
            {
                bool T = WriteRegistryInteger("REPORT_MLBOM", "LaborPrecision", value, false);
            }
        }
        public static int PartReportMLBomCostPrecision
        {
            get
            {
                // Defaults to 2 places, the only cost-breakdown precision below 3.
                return GetRegistryNumber("REPORT_MLBOM", "CostPrecision", defaultPartReportMLBomCostPrecision, false);
            }

            set
            {
                bool T = WriteRegistryInteger("REPORT_MLBOM", "CostPrecision", value, false);
            }
        }
        
        public static string ReportFileName
        {
            get
            {
                // The entry is PartReportFileName in REPORT; the property name drops the Part
                // prefix.
                return GetRegistryString("REPORT", "PartReportFileName", string.Empty, false);
            }

            set
            {
                WriteRegistryString("REPORT", "PartReportFileName", value, false);
            }
        }
        public static string ReportQuery
        {
            get
            {
                // Stored as PartReportQuery in REPORT with an empty default.
                return GetRegistryString("REPORT", "PartReportQuery", string.Empty, false);
            }

            set
            {
                bool T = WriteRegistryString("REPORT", "PartReportQuery", value, false);
            }
        }
        //============================================================
        //report
        //============================================================



        
        //============================================================
        //cost analisis
        //============================================================

        //model name
        public static string CostModelName
        {
            get
            {
                // Cost-analysis settings live in the section spelled COST_ANALISIS, which must be
                // matched exactly.
                return GetRegistryString("COST_ANALISIS", "ModelName", string.Empty, false);
            }

            set
            {
                bool T = WriteRegistryString("COST_ANALISIS", "ModelName", value, false);
            }
        }
        public static int CostModelType
        {
            get
            {
                // Defaults to DataType_All (0).
                return GetRegistryNumber("COST_ANALISIS", "ModelType", DataType_All, false);
            }

            set
            {
                bool T = WriteRegistryInteger("COST_ANALISIS", "ModelType", value, false);
            }
        }

        //database listview
        public static string DatabaseSelect_ActiveItemColumn1
        {
            get
            {
                // DATABASE_SELECT entries are plain strings with an empty default; an empty stored
                // value counts as unset.
                return GetRegistryString("DATABASE_SELECT", "ActiveItemColumn1", string.Empty, false);
            }

            set
            {
                bool T = WriteRegistryString("DATABASE_SELECT", "ActiveItemColumn1", value, false);
            }
        }

        
        public static string DatabaseSelect_ActiveItemColumn2
        {
            get
            {
                // Same pattern for the second column.
                return GetRegistryString("DATABASE_SELECT", "ActiveItemColumn2", string.Empty, false);
            }

            set
            {
                bool T = WriteRegistryString("DATABASE_SELECT", "ActiveItemColumn2", value, false);
            }
        }

        
        public static string DatabaseSelect_ActiveItemColumn3
        {
            get
            {
                // Same pattern for the third column.
                return GetRegistryString("DATABASE_SELECT", "ActiveItemColumn3", string.Empty, false);
            }

            set
            {
                WriteRegistryString("DATABASE_SELECT", "ActiveItemColumn3", value, false);
            }
        }
        public static string DatabaseSelect_ActiveItemFamily
        {
            get
            {
                // Stored as ActiveItemFamily with an empty default.
                return GetRegistryString("DATABASE_SELECT", "ActiveItemFamily", string.Empty, false);
            }

            set
            {
                bool T = WriteRegistryString("DATABASE_SELECT", "ActiveItemFamily", value, false);
            }
        }

        //============================================================
        //cost anlisis
        //============================================================



        //============================================================
        //columns table
        //============================================================
        public static int GetViewFamily(string sectionKey, string entryKey, int setGroupBy = -1)
        {
            // Builds the entry name by appending -GroupBy, so entryKey Parts reads Parts-GroupBy.
            // The default -1 comes back when no such entry exists, but an empty sectionKey gives 0
            // from GetRegistryNumber.
            string key = entryKey + "-GroupBy";
            return GetRegistryNumber(sectionKey, key, setGroupBy, false);
        }
        public static void SetViewFamily(string sectionKey, string entryKey, int value)
        {
            // Uses the same suffix as GetViewFamily, so a value written here is read back there.
            string key = entryKey + "-GroupBy";

            WriteRegistryInteger(sectionKey, key, value, false);
        }
        //============================================================
        //columns table
        //============================================================



        //============================================================
        //Image
        //============================================================
        public static bool GetShowImage(string sectionKey, string entryKey)
        {
            // Appends -ShowImage to the entry name and defaults to NO, so images stay hidden until
            // YES is stored.
            string key = entryKey + "-ShowImage";
            return GetRegistryBoolean(sectionKey, key, "NO", false);
        }
        public static void SetShowImage(string sectionKey, string entryKey, bool value)
        {
            // Uses the same suffix as GetShowImage and stores YES or NO.
            string key = entryKey + "-ShowImage";
            bool T = WriteRegistryBool(sectionKey, key, value, false);
        }
        //============================================================
        //Image
        //============================================================



        //============================================================
        //formlocation
        //============================================================
        public static void SetFormLocation(string sectionKey, string formName, int formWidth, int formHeight, int formLocationX, int formLocationY, string formState)
        {
            // Writes five entries named after the form, with the suffixes -Width, -Height,
            // -LocationX, -LocationY and -State; for a form named Main, the width goes to
            // Main-Width. Each write handles its own errors, so a failure part-way leaves earlier
            // entries saved.
            string key = formName + "-Width";
            bool set = WriteRegistryInteger(sectionKey, key, formWidth, false);
            key = formName + "-Height";
            set = WriteRegistryInteger(sectionKey, key, formHeight, false);
            key = formName + "-LocationX";
            set = WriteRegistryInteger(sectionKey, key, formLocationX, false);
            key = formName + "-LocationY";
            set = WriteRegistryInteger(sectionKey, key, formLocationY, false);
            key = formName + "-State";
            // The state is stored as text, so GetFormState returns it unparsed.
            set = WriteRegistryString(sectionKey, key, formState, false);
        }
        public static int GetFormHeight(string sectionKey, string formName)
        {
            string key = formName + "-Height";
            // Returns 0 when nothing was saved, the same default as the other three numeric form
            // getters.
            return GetRegistryNumber(sectionKey, key, 0, false);
        }
        public static int GetFormWidth(string sectionKey, string formName)
        {
            string key = formName + "-Width";
            return GetRegistryNumber(sectionKey, key, 0, false);
        }
        public static int GetFormLocationX(string sectionKey, string formName)
        {
            string key = formName + "-LocationX";
            // A saved position of 0 cannot be told apart from an unsaved one, because both return
            // 0.
            return GetRegistryNumber(sectionKey, key, 0, false);
        }
        public static int GetFormLocationY(string sectionKey, string formName)
        {
            string key = formName + "-LocationY";
            return GetRegistryNumber(sectionKey, key, 0, false);
        }
        public static string GetFormState(string sectionKey, string formName)
        {
            string key = formName + "-State";
            // Returns empty text when no state was saved.
            return GetRegistryString(sectionKey, key, string.Empty, false);
        }
        //============================================================
        //formlocation
        //============================================================



        //============================================================
        //columns width
        //============================================================
        public static void SetColumnWidth(string sectionKey, string columnName, int columnWidth)
        {
            // Puts the prefix Width- before the column name, unlike the suffix form used by the
            // form and view entries, so a column named Qty is stored as Width-Qty.
            string key = "Width-" + columnName;
            bool T = WriteRegistryInteger(sectionKey, key, columnWidth, false);
        }
        public static int GetColumnWidth(string sectionKey, string columnName, int defaultSize)
        {
            string key = "Width-" + columnName;
            // The caller's defaultSize is returned when the entry is missing; an empty sectionKey
            // returns 0 instead.
            return GetRegistryNumber(sectionKey, key, defaultSize, false);
        }
        //============================================================
        //columns width
        //============================================================



        //============================================================
        //JbImport
        //============================================================
        public static bool JBImportStoreLogin
        {
            get
            {
                // Defaults to NO in the JbImport section.
                return GetRegistryBoolean("JbImport", "StoreLogin", "NO", false);
            }

            set
            {
                // Builds the YES or NO string itself instead of calling WriteRegistryBool, with
                // the same stored result.
                string key = "NO";
                if (value)
                {
                    key = "YES";
                }
                bool T = WriteRegistryString("JbImport", "StoreLogin", key, false);
            }
        }
        public static string JBImportUserName
        {
            get
            {
                // Decrypt runs only for non-empty text, so an unset entry returns an empty string.
                string aa = GetRegistryString("JbImport", "UserName", string.Empty, false);
                if (aa.Length > 0)
                {
                    aa = Encryption.Decrypt(aa, "ENCRYPTION_KEY_PLACEHOLDER");
                }
                return aa;
            }
            set
            {
                // Every value, including an empty one, is encrypted before writing, unlike the
                // database password setter, which writes empty text as is.
                string aa = Encryption.Encrypt(value, "ENCRYPTION_KEY_PLACEHOLDER");
                bool T = WriteRegistryString("JbImport", "UserName", aa, false);
            }
        }
        public static string JBImportPassword
        {
            get
            {
                // Same decrypt-when-non-empty rule as the user name.
                string aa = GetRegistryString("JbImport", "Password", string.Empty, false);
                if (aa.Length > 0)
                {
                    aa = Encryption.Decrypt(aa, "ENCRYPTION_KEY_PLACEHOLDER");
                }
                return aa;
            }
            set
            {
                // Encrypts with the same key string the getter uses, so the stored value can be
                // read back.
                string aa = Encryption.Encrypt(value, "ENCRYPTION_KEY_PLACEHOLDER");
                bool T = WriteRegistryString("JbImport", "Password", aa, false);
            }
        }        
        public static bool JBImportDeleteFiles
        {
            get
            {
                // Defaults to NO; the setter builds YES or NO itself.
                return GetRegistryBoolean("JbImport", "DeleteFiles", "NO", false);
            }

            set
            {
                string key = "NO";
                if (value)
                {
                    key = "YES";
                }
                bool T = WriteRegistryString("JbImport", "DeleteFiles", key, false);
            }
        }
        //============================================================
        //JbImport
        //============================================================



        //============================================================
        //Import Tool
        //============================================================
        public static int ImportToolDatabase
        {
            get
            {
                // Import-tool settings live in the ImportTool section. The database choice
                // defaults to 0.
                return GetRegistryNumber("ImportTool", "DATABASE", 0, false);
            }

            set
            {
                bool T = WriteRegistryInteger("ImportTool", "DATABASE", value, false);
            }
        }
        public static int ImportToolOpenFilter
        {
            get
            {
                // Defaults to filter 1.
                return GetRegistryNumber("ImportTool", "OpenFilter", 1, false);
            }

            set
            {
                WriteRegistryInteger("ImportTool", "OpenFilter", value, false);
            }
        }

        public static bool ImportToolCustomerLog
        {
            get
            {
                // Defaults to NO; the setter writes YES or NO as a string.
                return GetRegistryBoolean("ImportTool", "CustomerLog", "NO", false);
            }

            set
            {
                string key = "NO";
                if (value)
                {
                    key = "YES";
                }
                WriteRegistryString("ImportTool", "CustomerLog", key, false);
            }
        }

        public static bool ImportToolVendorLog
        {
            get
            {
                // Same YES or NO handling, stored as VendorLog.
                return GetRegistryBoolean("ImportTool", "VendorLog", "NO", false);
            }

            set
            {
                string key = "NO";
                if (value)
                {
                    key = "YES";
                }
                bool T = WriteRegistryString("ImportTool", "VendorLog", key, false);
            }
        }
        public static bool ImportToolWorkCenterRatesLog
        {
            get
            {
                // The entry name WorkCenterRates has no Log suffix, unlike the property name.
                return GetRegistryBoolean("ImportTool", "WorkCenterRates", "NO", false);
            }

            set
            {
                string key = "NO";
                if (value)
                {
                    key = "YES";
                }
                bool T = WriteRegistryString("ImportTool", "WorkCenterRates", key, false);
            }
        }
        public static bool ImportToolMaterialLog
        {
            get
            {
                // Stored as MaterialLog, defaulting to NO.
                return GetRegistryBoolean("ImportTool", "MaterialLog", "NO", false);
            }

            set
            {
                string key = "NO";
                if (value)
                {
                    key = "YES";
                }
                bool aaa = WriteRegistryString("ImportTool", "MaterialLog", key, false);
            }
        }
        public static bool ImportToolPurchasedLog
        {
            get
            {
                // Stored as PurchasedLog, defaulting to NO.
                return GetRegistryBoolean("ImportTool", "PurchasedLog", "NO", false);
            }

            set
            {
                string key = "NO";
                if (value)
                {
                    key = "YES";
                }
                WriteRegistryString("ImportTool", "PurchasedLog", key, false);
            }
        }
        public static int ImportToolPurchasedImportOption
        {
            get
            {
                // The entry name is PurchasedImport, and the option code defaults to 0.
                return GetRegistryNumber("ImportTool", "PurchasedImport", 0, false);
            }

            set
            {
                bool aaa = WriteRegistryInteger("ImportTool", "PurchasedImport", value, false);
            }
        }

        public static bool ImportToolPartLog
        {
            get
            {
                // Stored as PartLog, defaulting to NO.
                return GetRegistryBoolean("ImportTool", "PartLog", "NO", false);
            }

            set
            {
                string key = "NO";
                if (value)
                {
                    key = "YES";
                }
                bool aaa = WriteRegistryString("ImportTool", "PartLog", key, false);
            }
        }

        public static bool ImportToolPartPlant
        {
            get
            {
                // Stored as PartPlant, defaulting to NO.
                return GetRegistryBoolean("ImportTool", "PartPlant", "NO", false);
            }

            set
            {
                string key = "NO";
                if (value)
                {
                    key = "YES";
                }
                WriteRegistryString("ImportTool", "PartPlant", key, false);
            }
        }
        //============================================================
        //Import Tool
        //============================================================



        //============================================================
        //Migrate form update
        //============================================================
        public static bool MigrateRegUpdate8to11
        {
            get
            {
                // Stored as MigrationRegistry in SYSTEM, not in the MIGRATE section used by the
                // later migration flags.
                return GetRegistryBoolean("SYSTEM", "MigrationRegistry", "NO", false);
            }

            set
            {
                string key = "NO";
                if (value)
                {
                    key = "YES";
                }
                bool key2 = WriteRegistryString("SYSTEM", "MigrationRegistry", key, false);
            }
        }
        //migrate for update 11 to 12        
        public static bool MigrateRegUpdate11to12
        {
            get
            {
                // The entry name UpdaTeFROM_11-TO-12, with its mixed case and hyphens, is used as
                // written; it defaults to NO.
                return GetRegistryBoolean("MIGRATE", "UpdaTeFROM_11-TO-12", "NO", false);
            }

            set
            {
                string key = "NO";
                if (value)
                {
                    key = "YES";
                }
                bool key2 = WriteRegistryString("MIGRATE", "UpdaTeFROM_11-TO-12", key, false);
            }
        }

        //migrate for update 12 to 14        
        public static bool MigrateRegUpdate12to14
        {
            get
            {
                // Same pattern with the entry UpdaTeFROM_12-TO-14 in MIGRATE.
                return GetRegistryBoolean("MIGRATE", "UpdaTeFROM_12-TO-14", "NO", false);
            }

            set
            {
                string key = "NO";
                if (value)
                {
                    key = "YES";
                }
                bool key2 = WriteRegistryString("MIGRATE", "UpdaTeFROM_12-TO-14", key, false);
            }
        }
        //============================================================
        //Migrate form update
        //============================================================



        //============================================================
        //exported geometry designer
        //============================================================
        public static int ExportDesignerOutputType
        {
            get
            {
                // Geometry export settings live in the GEOMETRY section, and the numeric options
                // default to 0.
                return GetRegistryNumber("GEOMETRY", "Type", 0, false);
            }

            set
            {
                bool T = WriteRegistryInteger("GEOMETRY", "Type", value, false);
            }
        }
        public static int ExportDesignerDataType
        {
            get
            {
                // Defaults to data type code 0.
                return GetRegistryNumber("GEOMETRY", "DataType", 0, false);
            }

            set
            {
                bool T = WriteRegistryInteger("GEOMETRY", "DataType", value, false);
            }
        }
        public static int ExportDesignerDelimiter
        {
            get
            {
                // The delimiter is stored as a numeric code, defaulting to 0.
                return GetRegistryNumber("GEOMETRY", "Delimiter", 0, false);
            }

            set
            {
                WriteRegistryInteger("GEOMETRY", "Delimiter", value, false);
            }
        }
        public static bool ExportDesignerUseExcel
        {
            get
            {
                // Defaults to NO; the setter writes YES or NO as a string.
                return GetRegistryBoolean("GEOMETRY", "UseExcel", "NO", false);
            }

            set
            {
                string key = "NO";
                if (value)
                {
                    key = "YES";
                }
                bool aaa = WriteRegistryString("GEOMETRY", "UseExcel", key, false);
            }
        }
        //============================================================
        //exported geometry designer
        //============================================================



        //============================================================
        //others
        //============================================================        
        private static bool CreateDirectory(string setPath, bool setCreateFolder = false)
        {
            // Returns true when the folder already exists or has just been created. Any exception
            // while creating returns false without a message, which leaves GetPathLocalUserAppData
            // to report it.
            try
            {
                if (System.IO.Directory.Exists(setPath))
                {
                    return true;
                }
                if (setCreateFolder)
                {
                    System.IO.DirectoryInfo directoryInfo = System.IO.Directory.CreateDirectory(setPath);
                }
            }
            catch (System.Threading.ThreadAbortException thex)
            {
                // A thread abort is logged and reported as failure.
                LogFile.Write("Failed to open registry key. " + thex.Message, "");
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public static string ProductName
        {
            get
            {
                // Null or empty stored text falls back to Application.ProductName, the product
                // name of the running program's assembly.
                string value = GetRegistryString("SYSTEM", "ProductName", string.Empty, false);
                if (string.IsNullOrEmpty(value))
                {
                    value = Application.ProductName;
                }
                return value;
            }

            set
            {
                bool T = WriteRegistryString("SYSTEM", "ProductName", value, false);
            }
        }
        public static string CompanyName
        {
            get
            {
                // Falls back to a fixed name when nothing is stored, so the result is never empty.
                string value = GetRegistryString("SYSTEM", "CompanyName", string.Empty, false);
                if (string.IsNullOrEmpty(value))
                {
                    value = "GalveNor";
                }
                return value;
            }

            set
            {
                bool T = WriteRegistryString("SYSTEM", "CompanyName", value, false);
            }
        }        
        public static string DatabaseName
        {
            get
            {
                // Reads SYSTEM DatabaseName, a different entry from the DatabaseName that
                // GetDatabaseCurrentDatabaseName reads under the Database section. It falls back
                // to Application.ProductName.
                string value = GetRegistryString("SYSTEM", "DatabaseName", string.Empty, false);
                if (string.IsNullOrEmpty(value))
                {
                    value = Application.ProductName;
                }
                return value;
            }

            set
            {
                WriteRegistryString("SYSTEM", "DatabaseName", value, false);
            }
        }        

        public static bool SystemTest
        {
            get
            {
                // Uses the _X_ section, which TestRead and TestWrite also address directly in the
                // current-user hive.
                return GetRegistryBoolean("_X_", "_X_", "NO", false);
            }
            set
            {
                string key = "NO";
                if (value)
                {
                    key = "YES";
                }
                WriteRegistryString("_X_", "_X_", key, false);
            }
        }
        public static bool SystemTest2
        {
            get
            {
                // Same section as SystemTest, with its own _X_test entry.
                return GetRegistryBoolean("_X_", "_X_test", "NO", false);
            }
            set
            {
                string key = "NO";
                if (value)
                {
                    key = "YES";
                }
                WriteRegistryString("_X_", "_X_test", key, false);
            }
        }
        public static bool CombineFeatures
        {
            get
            {
                // Defaults to NO in the SYSTEM section.
                return GetRegistryBoolean("SYSTEM", "CombineFeatures", "NO", false);
            }

            set
            {
                bool T = WriteRegistryBool("SYSTEM", "CombineFeatures", value, false);
            }
        }

        public static string TestRead(string keyName)
        {
            // Calling MakeRegistrySubkey with no argument resets the shared registrySubKey to the
            // default name. This replaces anything set through SetRegistrySubKey for every later
            // read and write, not only this one.
            MakeRegistrySubkey();
            string registryKey = registrySubKey + "\\_X_";
            // Opens only HKEY_CURRENT_USER, skipping the machine lookup and precedence of
            // GetRegistryString. It returns null when the _X_ section is missing and an empty
            // string when the value is missing.
            RegistryKey rkey = Registry.CurrentUser.OpenSubKey(registryKey);
            if (rkey == null)
            {
                return null;
            }
            // Upper-cases the name before the lookup. Registry value names are case-insensitive,
            // so this finds a value written by TestWrite under the same name in any case.
            object key = rkey.GetValue(keyName.ToUpper());
            string value = string.Empty;
            if (key != null)
            {
                value = key.ToString();
            }
            return value;
        }
        public static void TestWrite(string keyName, string value)
        {
            // Resets registrySubKey to the default in the same way as TestRead, affecting every
            // later call.
            MakeRegistrySubkey();
            string registryKey = registrySubKey + "\\_X_";
            RegistryKey rkey = Registry.CurrentUser.CreateSubKey(registryKey);
            if (rkey != null)
            {
                // Stores a REG_SZ value under the upper-cased name in the current-user _X_
                // section.
                rkey.SetValue(keyName.ToUpper(), value);
            }
        }        
        //============================================================
        //others
        //============================================================
    }
}
