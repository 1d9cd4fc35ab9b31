/// File Description:
/// This file contains functions and methods for syncing the data for 
/// the device_company_policy table to the server.
using System.Collections.Generic;

namespace JalviNor
{
    /// <summary>
    /// The class FixedDataSync_CompanyPolicy has all the stuff
    /// for syncing the device_company_policy table in the database
    /// to the server.
    /// </summary>
    public class FixedDataSync_CompanyPolicy
    {
        /// <summary>
        /// Holds one row of the fixed policy table as read-only values; a RunSync pass reads each
        /// one and turns it into an INSERT or UPDATE on device_company_policy. Family plus
        /// ValueName identify a record, so the same ValueName, such as Policy03_4, can appear under
        /// several families as separate rows. SortIndex only orders rows within a family and need
        /// not be contiguous, as the gaps in the 27000 family show.
        /// </summary>
        private struct SyncCompanyPolicy
        {
            /// <summary>
            /// Initializes a new instance of the SyncCompanyPolicy structure.
            /// </summary>
            /// <param name="setFamily">The family associated to the policy record.</param>
            /// <param name="setSortIndex">The kind of policy, which is based on the sort index.</param>
            /// <param name="setValueName">The name of the policy.</param>
            /// <param name="setItemType">The type of data of the setting (number, text, etc.).</param>
            /// <param name="setSavedValue">The specific setting for the policy.</param>
            /// <param name="setNotes">Notes associated to the policy.</param>
            public SyncCompanyPolicy(string setFamily, int setSortIndex,
             string setValueName, string setItemType, string setSavedValue, string setNotes)
                : this()
            {
                // The ': this()' call above zero-initializes the struct first; older C# versions
                // require that before auto-property setters can be called in a struct constructor.
                // Every argument is stored exactly as given, with no trimming or validation.
                Family = setFamily;
                SortIndex = setSortIndex;
                ValueName = setValueName;
                ItemType = setItemType;
                SavedValue = setSavedValue;
                Notes = setNotes;
            }

            /// <summary>
            /// Gets the family associated to the policy record.
            /// </summary>
            public string Family { get; private set; }
            /// <summary>
            /// Gts the sort index for the policy family.
            /// </summary>
            public int SortIndex { get; private set; }
            /// <summary>
            /// Gets the name of the policy.
            /// </summary>
            public string ValueName { get; private set; }
            /// <summary>
            /// Gets the item type of the policy.  This will signify
            /// what type of data is in the policy record.
            /// </summary>
            public string ItemType { get; private set; }
            /// <summary>
            /// Gets the saved value, which is the numeric, character,
            /// etc. value of the policy.
            /// </summary>
            public string SavedValue { get; private set; }
            /// <summary>
            /// Gets any notes stored with the policy.
            /// </summary>
            public string Notes { get; private set; }
        };

        /// <summary>
        /// This lists all the policies that are synced.
        /// </summary>
        readonly List<SyncCompanyPolicy> policyList = new List<SyncCompanyPolicy>()
        {
            new SyncCompanyPolicy("PolicyFamily01", 1, "SubscriptionListOfKeys", "Text", string.Empty, string.Empty),
            new SyncCompanyPolicy("PolicyFamily01", 2, "LastUnlockCodeAdded", "Text", string.Empty, string.Empty),
            new SyncCompanyPolicy("PolicyFamily01", 3, "LastAttemptedDeviceSN", "Text", string.Empty, string.Empty),
            new SyncCompanyPolicy("PolicyFamily01", 4, "NumLicensesInKeys", "Text", string.Empty, string.Empty),
            new SyncCompanyPolicy("PolicyFamily01", 5, "PriorOfflineLics", "Text", string.Empty, string.Empty),
            new SyncCompanyPolicy("PolicyFamily01", 6, "PriorOfflineLicsAsText", "Text", string.Empty, string.Empty),
            new SyncCompanyPolicy("PolicyFamily01", 7, "OverFillBufferNumber", "Text", string.Empty, string.Empty),
            new SyncCompanyPolicy("PolicyFamily01", 8, "OverFillBufferAsText", "Text", string.Empty, string.Empty),
            new SyncCompanyPolicy("PolicyFamily01", 9, "NumDeviceCloudUnlockCodes", "Text", string.Empty, string.Empty),
            new SyncCompanyPolicy("PolicyFamily01", 10, "NumDeviceCloudUnlockCodesAsText", "Text", string.Empty, string.Empty),

            new SyncCompanyPolicy("PolicyFamily02", 1, "Policy02_1", "ItemType03", "SavedValue01", string.Empty),
            new SyncCompanyPolicy("PolicyFamily02", 2, "Policy02_2", "ItemType04", "SavedValue02", "Notes for Policy02_2"),
            new SyncCompanyPolicy("PolicyFamily02", 3, "Policy02_3", "ItemType05", "SavedValue03", "Notes for Policy02_3"),
            new SyncCompanyPolicy("PolicyFamily02", 4, "Policy02_4", "ItemType03", "SavedValue01", string.Empty),
            new SyncCompanyPolicy("PolicyFamily02", 5, "Policy02_5", "Numeric", "0", "Notes for Policy02_5"),
            new SyncCompanyPolicy("PolicyFamily02", 6, "Policy02_6", "Numeric", "0", string.Empty),
            new SyncCompanyPolicy("PolicyFamily02", 7, "Policy02_7", "Numeric", "1", "Notes for Policy02_7"),
            new SyncCompanyPolicy("PolicyFamily02", 8, "DuplicateDrive", "Numeric", "0", "Notes for DuplicateDrive"),
            new SyncCompanyPolicy("PolicyFamily02", 9, "Policy02_9", "Numeric", "1", "Notes for Policy02_9"),
            new SyncCompanyPolicy("PolicyFamily02", 10, "Policy02_10", "ItemType06", "0", "Notes for Policy02_10"),
            new SyncCompanyPolicy("PolicyFamily02", 11, "Policy02_11", "ItemType03", "SavedValue01", "Notes for Policy02_11"),

            new SyncCompanyPolicy("PolicyFamily03", 1, "Policy03_1", "Numeric", "0", string.Empty),
            new SyncCompanyPolicy("PolicyFamily03", 2, "Policy03_2", "ItemType03", "SavedValue04", "Notes for Policy03_2"),
            new SyncCompanyPolicy("PolicyFamily03", 3, "Policy03_3", "Text", string.Empty, string.Empty),
            new SyncCompanyPolicy("PolicyFamily03", 4, "Policy03_4", "Numeric", "1", string.Empty),
            new SyncCompanyPolicy("PolicyFamily03", 5, "Policy03_5", "Text", string.Empty, string.Empty),
            new SyncCompanyPolicy("PolicyFamily03", 6, "Policy03_6", "ItemType07", string.Empty, string.Empty),

            new SyncCompanyPolicy("PolicyFamily04", 1, "Policy04_1", "Numeric", "0", "Notes for Policy04_1"),
            new SyncCompanyPolicy("PolicyFamily04", 2, "Policy04_2", "Numeric", "0", "Notes for Policy04_2"),
            new SyncCompanyPolicy("PolicyFamily04", 3, "UpdateWorkLoadWithCycleTime", "Numeric", "0", "Notes for UpdateWorkLoadWithCycleTime"),
            new SyncCompanyPolicy("PolicyFamily04", 4, "Policy04_4", "Numeric", "0", "Notes for Policy04_4"),
            new SyncCompanyPolicy("PolicyFamily04", 5, "Policy04_5", "Numeric", "1", "Notes for Policy04_5"),
            new SyncCompanyPolicy("PolicyFamily04", 6, "Policy04_6", "Numeric", "1", "Notes for Policy04_6"),

            new SyncCompanyPolicy("PolicyFamily05", 1, "Policy05_1", "ItemType03", "SavedValue05", string.Empty),
            new SyncCompanyPolicy("PolicyFamily05", 2, "Policy05_2", "ItemType03", "SavedValue06", string.Empty),
            new SyncCompanyPolicy("PolicyFamily05", 3, "Policy05_3", "ItemType03", "SavedValue07", string.Empty),

            new SyncCompanyPolicy("PolicyFamily06", 1, "Policy06_1", "ItemType03", "0", "Notes for Policy06_1"),
            new SyncCompanyPolicy("PolicyFamily06", 2, "Policy06_2", "ItemType03", "0", "Notes for Policy06_2"),
            new SyncCompanyPolicy("PolicyFamily06", 3, "Policy06_3", "ItemType03", "0", "Notes for Policy06_3"),
            new SyncCompanyPolicy("PolicyFamily06", 4, "Policy06_4", "ItemType03", "0", "Notes for Policy06_4"),
            new SyncCompanyPolicy("PolicyFamily06", 5, "Policy06_5", "PolicyFamily06", "0", "Notes for Policy06_5"),
            new SyncCompanyPolicy("PolicyFamily06", 6, "Policy06_6", "PolicyFamily06", "0", "Notes for Policy06_6"),
            new SyncCompanyPolicy("PolicyFamily06", 7, "Policy06_7", "PolicyFamily06", "0", "Notes for Policy06_7"),
            new SyncCompanyPolicy("PolicyFamily06", 8, "Policy06_8", "PolicyFamily06", "0", "Notes for Policy06_8"),
            new SyncCompanyPolicy("PolicyFamily06", 9, "Policy06_9", "Numeric", "1", "Notes for Policy06_9"),

            new SyncCompanyPolicy("Device_Count", 1, "Policy07_1", "Numeric", "0", string.Empty),

            new SyncCompanyPolicy("27000", 11, "DisableRewriteAllPacksAndHooks", "Numeric", "0", string.Empty),
            new SyncCompanyPolicy("27000", 12, "ReportMissingFromDiscList", "Numeric", "0", string.Empty),
            new SyncCompanyPolicy("27000", 13, "WarnMissingMdlInFile", "Numeric", "0", string.Empty),
            new SyncCompanyPolicy("27000", 14, "AllowOldModel", "ItemType03", "SavedValue08", "Notes for AllowOldModel"),
            new SyncCompanyPolicy("27000", 15, "EMPIntPsw", "ItemType08", "0", "Notes for EMPIntPsw"),
            new SyncCompanyPolicy("27000", 16, "ConfirmEMPIntPswForTables", "Numeric", "1", "Notes for ConfirmEMPIntPswForTables"),
            new SyncCompanyPolicy("27000", 17, "BackupDriveOrDir", "Numeric", "0", string.Empty),
            new SyncCompanyPolicy("27000", 18, "EstMachLifeMultipliersPsw", "PolicyFamily06", "1", string.Empty),
            new SyncCompanyPolicy("27000", 19, "RevEstMachLifeMultipliersPsw", "Numeric", "1", "Notes for RevEstMachLifeMultipliersPsw"),
            new SyncCompanyPolicy("27000", 20, "RebuildMoldLifeMultipliers", "Numeric", "1", "Notes for RebuildMoldLifeMultipliers"),
            new SyncCompanyPolicy("27000", 31, "ForceUpdateForPlannedChgOvers", "Numeric", "0", string.Empty),
            new SyncCompanyPolicy("27000", 32, "ZipTablesBeforeQuit", "Numeric", "0", string.Empty),
            new SyncCompanyPolicy("27000", 33, "ZipTablesBeforeQuitDir", "Numeric", "0", string.Empty),
            new SyncCompanyPolicy("27000", 34, "MDLCatalogueBaseFilename", "Numeric", "0", string.Empty),
            new SyncCompanyPolicy("27000", 35, "HookCatalogueBaseFilename", "Numeric", "0", string.Empty),
            new SyncCompanyPolicy("27000", 36, "MakerCatalogueBaseFilename", "Numeric", "0", string.Empty),
            new SyncCompanyPolicy("27000", 37, "CatalogPrtPath", "Numeric", "0", string.Empty),
            new SyncCompanyPolicy("27000", 38, "DuplicateFolder", "Numeric", "1", string.Empty),
            new SyncCompanyPolicy("27000", 39, "RebuildSearchCatalog", "Numeric", "0", string.Empty),
            new SyncCompanyPolicy("27000", 40, "UseHeaderRowForAlternatives", "Numeric", "1", string.Empty),
            new SyncCompanyPolicy("27000", 41, "DisableChgDblClickValueEvt", "Numeric", "1", string.Empty),
            new SyncCompanyPolicy("27000", 42, "QAReportWidthZoomFraction", "Numeric", "1", "Notes for QAReportWidthZoomFraction"),
            new SyncCompanyPolicy("27000", 45, "AutoFixQAReportsAvailable", "Numeric", "1", "Notes for AutoFixQAReportsAvailable"),
            new SyncCompanyPolicy("27000", 46, "BackupPasswordProtected", "Numeric", "0", "Notes for BackupPasswordProtected"),

            new SyncCompanyPolicy("PolicyFamily09", 1, "Policy09_1", "Numeric", "0", "Notes for Policy09_1"),
            new SyncCompanyPolicy("PolicyFamily09", 2, "Policy09_2", "Numeric", "0", "Notes for Policy09_2"),

            new SyncCompanyPolicy("PolicyFamily10", 1, "Policy10_1", "Numeric", "0", string.Empty),
            new SyncCompanyPolicy("PolicyFamily10", 2, "Policy10_2", "ItemType03", "SavedValue04", "Notes for Policy03_2"),
            new SyncCompanyPolicy("PolicyFamily10", 3, "Policy10_3", "Text", string.Empty, string.Empty),
            new SyncCompanyPolicy("PolicyFamily10", 4, "Policy03_4", "Numeric", "1", string.Empty),
            new SyncCompanyPolicy("PolicyFamily10", 5, "Policy10_5", "Text", string.Empty, string.Empty),
            new SyncCompanyPolicy("PolicyFamily10", 6, "Policy10_6", "ItemType07", string.Empty, string.Empty),
            new SyncCompanyPolicy("PolicyFamily10", 7, "Policy10_7", "Numeric", "1", "Notes for Policy10_7"),

            new SyncCompanyPolicy("PolicyFamily11", 1, "Policy11_1", "Numeric", "1", "Notes for Policy11_1"),

            new SyncCompanyPolicy("PolicyFamily12", 1, "Policy12_1", "Numeric", "1", "Notes for Policy12_1"),
            new SyncCompanyPolicy("PolicyFamily12", 2, "Policy12_2", "Numeric", "1", "Notes for Policy12_2"),
            new SyncCompanyPolicy("PolicyFamily12", 3, "Policy12_3", "Numeric", "1", "Notes for Policy12_3"),
            new SyncCompanyPolicy("PolicyFamily12", 4, "Policy12_4", "Numeric", "1", "Notes for Policy12_4"),
            new SyncCompanyPolicy("PolicyFamily12", 5, "Policy12_5", "Numeric", "1", "Notes for Policy12_5"),

            new SyncCompanyPolicy("10_GoTo_EMP_Entities", 7, "Policy13_7", "ItemType09", string.Empty, string.Empty),
            new SyncCompanyPolicy("10_GoTo_EMP_Entities", 8, "Policy13_8", "Numeric", "0", string.Empty),
            new SyncCompanyPolicy("10_GoTo_EMP_Entities", 9, "Policy13_9", "Numeric", "0", string.Empty),
            new SyncCompanyPolicy("10_GoTo_EMP_Entities", 10, "Policy13_10", "ItemType03", "0", "Notes for Policy13_10"),
            new SyncCompanyPolicy("10_GoTo_EMP_Entities", 11, "Policy13_11", "ItemType03", "0", "Notes for Policy13_11"),

            new SyncCompanyPolicy("23_Work_Load_Connect", 1, "Policy14_1", "Numeric", "0", string.Empty),
            new SyncCompanyPolicy("23_Work_Load_Connect", 2, "Policy14_2", "Text", string.Empty, "Notes for Policy14_2"),
            new SyncCompanyPolicy("23_Work_Load_Connect", 3, "Policy03_4", "Numeric", "0", "Notes for Policy14_3"),
            new SyncCompanyPolicy("23_Work_Load_Connect", 4, "Policy14_4", "Text", string.Empty, "Notes for Policy14_4"),
            new SyncCompanyPolicy("23_Work_Load_Connect", 5, "Policy14_5", "ItemType07", "0", "Notes for Policy14_5"),
            new SyncCompanyPolicy("23_Work_Load_Connect", 6, "Policy14_6", "ItemType03", "SavedValue09", "Notes for Policy14_6"),

            new SyncCompanyPolicy("PolicyFamily15", 1, "Policy15_1", "Numeric", "1", "Notes for Policy15_1"),
            new SyncCompanyPolicy("PolicyFamily15", 2, "Policy15_2", "Numeric", "1", "Notes for Policy15_2"),
            new SyncCompanyPolicy("PolicyFamily15", 3, "Policy15_3", "Numeric", "1", "Notes for Policy15_3"),
            new SyncCompanyPolicy("PolicyFamily15", 4, "Policy15_4", "Numeric", "1", "Notes for Policy15_4"),
            new SyncCompanyPolicy("PolicyFamily15", 5, "Policy15_5", "Numeric", "1", "Notes for Policy15_5"),

            new SyncCompanyPolicy("PolicyFamily16", 1, "Policy16_1", "Numeric", "0", "Notes for Policy16_1"),
            new SyncCompanyPolicy("PolicyFamily16", 2, "Policy16_2", "Numeric", "0", string.Empty),
            new SyncCompanyPolicy("PolicyFamily16", 3, "Policy16_3", "Numeric", "0", "Notes for Policy16_3"),
            new SyncCompanyPolicy("PolicyFamily16", 4, "Policy16_4", "Numeric", "1", "Notes for Policy16_4"),
            new SyncCompanyPolicy("PolicyFamily16", 5, "Policy16_5", "Numeric", "1", "Notes for Policy16_5"),
            new SyncCompanyPolicy("PolicyFamily16", 6, "Policy16_6", "Numeric", "1", "Notes for Policy16_6"),

            new SyncCompanyPolicy("PolicyFamily17", 1, "ResinStatus", "ItemType03", "SavedValue10", "Notes for ResinStatus"),

            new SyncCompanyPolicy("PolicyFamily18", 1, "Policy18_1", "Numeric", "1", "Notes for Policy18_1"),

            new SyncCompanyPolicy("License_Connect", 1, "NumEmergUnlockCodes", "Text", string.Empty, "Notes for NumEmergUnlockCodes"),
            new SyncCompanyPolicy("License_Connect", 2, "Policy03_4", "Numeric", "0", "Notes for Policy19_2"),
            new SyncCompanyPolicy("License_Connect", 3, "Policy19_3", "Text", string.Empty, "Notes for Policy19_3"),
            new SyncCompanyPolicy("License_Connect", 4, "Policy19_4", "ItemType07", "0", "Notes for Policy19_4"),
            new SyncCompanyPolicy("License_Connect", 5, "Policy19_5", "ItemType03", "SavedValue09", "Notes for Policy19_5"),

            new SyncCompanyPolicy("PolicyFamily20", 1, "Policy20_1", "ItemType08", "SavedValue11", "Notes for PolicyFamily20"),
            new SyncCompanyPolicy("PolicyFamily20", 2, "Policy20_2", "ItemType08", "SavedValue04", "Notes for PolicyFamily20"),
            new SyncCompanyPolicy("PolicyFamily20", 3, "Policy20_3", "ItemType08", "SavedValue12", "Notes for PolicyFamily20"),
            new SyncCompanyPolicy("PolicyFamily20", 4, "Policy20_4", "ItemType08", "SavedValue12", "Notes for PolicyFamily20"),
        };

        /// <summary>
        /// This adds the device_company_policy records that apply to the
        /// license, or updates them if they already exist, and removes
        /// records that aren't needed anymore.
        /// </summary>
        /// <returns>Returns true to indicate success, false if there
        /// was an error which kept the process from being completed.</returns>
        public bool RunSync()
        {
            // One Table instance serves every count, delete, insert and update in this pass, all
            // aimed at the MTCompanyDevicesTable constant.
            Table myTable = new Table();

            // Only sync when the license key is valid.
            LicenseKey14 licKey_x = new LicenseKey14(string.Empty, setValidateKey: true);
            // When the key check fails, nothing is read or written.
            if (!licKey_x.IsKeyValid())
            {
                // Skipping the sync counts as success, so callers cannot tell an invalid key from
                // a completed sync by the return value alone.
                return true;
            }

            // Set by any of the three license checks in the loop below, and cleared at the end of
            // each pass so one policy's result never carries into the next.
            bool notAppliedToLicense = false;
            // The three license options are read once before the loop and stay fixed for the whole
            // pass. This one decides whether the DuplicateDrive and DuplicateFolder policies are
            // written.
            bool databasePlant = licKey_x.DatabasePlant;
            // Decides whether the 10_GoTo_EMP_Entities and 23_Work_Load_Connect families and the
            // UpdateWorkLoadWithCycleTime policy are written.
            bool fileTypePart = licKey_x.FileTypePart;
            // Decides whether the Device_Count and License_Connect families and the ResinStatus
            // policy are written.
            bool optionsWorkloadTool = licKey_x.OptionsWorkloadTool;

            // Reused for each standalone delete statement in this method. The per-policy
            // statements go into a separate variable inside the loop.
            string myString;

            // Delete device_company_policy records to be recreated so names with underscores
            // don't have underscores converted to single quote (''), since DataLink will do that.
            myString = $"delete from device_company_policy where family = 'Device_Count'";
            // These deletes run before the loop. Without them, the existence check below would
            // find the old Device_Count row and issue an UPDATE instead of recreating it.
            if (!myTable.StoreData(sl_Functions.CommonConstants.MTCompanyDevicesTable, string.Empty, myString))
            {
                // Any failed write ends the sync with false at once. Statements that already ran
                // are not undone.
                return false;
            }
            // Handled the same way as Device_Count. If this delete fails, the Device_Count rows
            // are already gone, because the previous statement has completed.
            myString = $"delete from device_company_policy where family = 'License_Connect'";
            // Because both families are cleared here, a license without the workload tool option
            // ends up with no rows for them: the loop skips them and nothing recreates them.
            if (!myTable.StoreData(sl_Functions.CommonConstants.MTCompanyDevicesTable, string.Empty, myString))
            {
                // Returning here leaves every policy in the list unsynced.
                return false;
            }

            // Policies are processed in list order, one database round trip per check and write.
            // The first failing write stops the loop, so policies after it are not touched.
            foreach (var policyOne in policyList)
            {
                // Family, item type and saved value go into the SQL text as they are, wrapped in
                // single quotes below.
                string family = policyOne.Family;
                // Written as a bare number in both the INSERT and UPDATE statements.
                int sortIndex = policyOne.SortIndex;
                // The converted name goes into the SQL without added quotes, in the match filter
                // and in both statements. The converted text therefore supplies its own
                // delimiters.
                string valueName = StringFunctions.ConvertToDoubleQuotes(policyOne.ValueName);
                // Item type is written in both branches, so a changed type in the list replaces
                // the stored one on the next sync.
                string itemType = policyOne.ItemType;
                // Saved value is only used when a row is inserted. The UPDATE branch leaves the
                // stored value alone, so a setting already in the database survives later syncs.
                string savedValue = policyOne.SavedValue;
                // Notes are converted the same way as the name and are also placed unquoted. An
                // empty note still passes through the conversion.
                string policyNotes = StringFunctions.ConvertToDoubleQuotes(policyOne.Notes);

                // Names are compared ordinal and case-insensitive. Both DuplicateDrive
                // (PolicyFamily02) and DuplicateFolder (27000) depend on the database plant
                // option.
                if ((string.Compare(valueName, "DuplicateDrive", System.StringComparison.OrdinalIgnoreCase)==0) ||
                    (string.Compare(valueName, "DuplicateFolder", System.StringComparison.OrdinalIgnoreCase) == 0))
                {
                    // Example: with databasePlant false, DuplicateDrive sets the flag and no
                    // statement is built for it. An existing DuplicateDrive row is left as it is,
                    // because this method deletes only the Device_Count, License_Connect and
                    // ScheduleCamera families.
                    if (!databasePlant)
                    {
                        // The flag is only ever set to true inside the loop, so a policy matching
                        // more than one check is still skipped exactly once.
                        notAppliedToLicense = true;
                    }
                }

                // Two checks are on the family and one is on the single ResinStatus name in
                // PolicyFamily17. All three depend on the workload tool option.
                if ((string.Compare(family, "Device_Count", System.StringComparison.OrdinalIgnoreCase) == 0) ||
                    (string.Compare(family, "License_Connect", System.StringComparison.OrdinalIgnoreCase) == 0) ||
                     (string.Compare(valueName, "ResinStatus", System.StringComparison.OrdinalIgnoreCase) == 0))
                {
                    // When the option is present, the rows of these two families deleted above are
                    // recreated by the INSERT branch, using the list's saved values.
                    if (!optionsWorkloadTool)
                    {
                        // With the option absent, the Device_Count and License_Connect rows stay
                        // deleted, while an existing ResinStatus row is kept because its family
                        // was not cleared.
                        notAppliedToLicense = true;
                    }
                }

                // Covers two whole families plus the UpdateWorkLoadWithCycleTime policy in
                // PolicyFamily04, all depending on the file type part option.
                if ((string.Compare(family, "10_GoTo_EMP_Entities", System.StringComparison.OrdinalIgnoreCase) == 0) ||
                    (string.Compare(family, "23_Work_Load_Connect", System.StringComparison.OrdinalIgnoreCase) == 0) ||
                    (string.Compare(valueName, "UpdateWorkLoadWithCycleTime", System.StringComparison.OrdinalIgnoreCase) == 0))
                {
                    // Example: with fileTypePart false, all five 10_GoTo_EMP_Entities rows and all
                    // six 23_Work_Load_Connect rows are skipped, but the rest of PolicyFamily04 is
                    // still written.
                    if (!fileTypePart)
                    {
                        // Any policy not caught by one of the three checks always applies,
                        // whatever the license options are.
                        notAppliedToLicense = true;
                    }
                }
 
                // If the policy stuff applies to the license, add the record or update, if it already exists.
                if (!notAppliedToLicense)
                {
                    // Gets either an INSERT or an UPDATE statement, never both, depending on the
                    // row count below.
                    string myOut;

                    // Family is quoted here, while valueName relies on its converted form,
                    // matching how both values are written in the statements below.
                    string match = $@"Family = '{family}' AND ValueName = {valueName}";
                    // A count of zero means insert; any other count, including more than one
                    // matching row, takes the update path, and the UPDATE then changes every
                    // matching row.
                    if (myTable.GetSqlCount(sl_Functions.CommonConstants.MTCompanyDevicesTable, match) == 0)
                    {
                        // Record isn't there yet, so add it.
                        myOut =
@"INSERT INTO device_company_policy (
Family, 
SortIndex, 
ValueName, 
ItemType, 
SavedValue, 
Notes)
VALUES (" + $"'{family}', {sortIndex}, {valueName}, '{itemType}', '{savedValue}', {policyNotes})";
                    }
                    else 
                    {
                        // Record is already there, so update it.
                        myOut =
@"UPDATE device_company_policy SET " + 
$"SortIndex = {sortIndex}, ItemType = '{itemType}', Notes = {policyNotes} " +
$"WHERE Family = '{family}' AND ValueName = {valueName}";
                    }

                    // The same StoreData call serves both statement types, so a failure in either
                    // one ends the sync.
                    if (!myTable.StoreData(sl_Functions.CommonConstants.MTCompanyDevicesTable, string.Empty, myOut))
                    {
                        // Rows written for earlier policies in this pass remain in the table after
                        // this return.
                        return false;
                    }
                }

                // Reset the flag so the next policy will be checked.
                notAppliedToLicense = false;
            }


            // Runs only after every listed policy has been written. ScheduleCamera has no entry in
            // the list, so its rows are removed and never recreated by this method.
            myString = $"delete from device_company_policy where family = 'ScheduleCamera'";
            // A failure here returns false even though all policy rows were already written.
            if (!myTable.StoreData(sl_Functions.CommonConstants.MTCompanyDevicesTable, string.Empty, myString))
            {
                // This is the last write of the pass, so at this point every insert and update has
                // already been applied.
                return false;
            }
            // Reached only when the key was valid and every delete, insert and update reported
            // success.
            return true;
        }
    }
}
