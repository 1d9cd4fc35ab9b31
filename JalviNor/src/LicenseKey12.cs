/*
 * Encodes and decodes a 37-character license key in which each position carries one small number,
 * written through a 33-row substitution table whose column is picked by that position's key type
 * (1 to 4). The constructor fills the position-to-type list and takes a key from its argument or
 * from TableVersion. It then checks the key (length, check digits, date or stored copy, version,
 * or only the version when validation is off) and parses the positions into public properties.
 * IsKeyValid is true only when those checks and the parse succeed. CreateKey works the other way:
 * it turns the public properties into per-position text in myKeyArray, joins the 34 data positions
 * and inserts three weighted check digits at positions 11, 21 and 33. FillKeyArray must run before
 * any lookup, and the constructor does this first.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JalviNor.Properties;

namespace JalviNor
{
    /// <summary>
    /// New License key Algorithm, introduced in 2012
    /// </summary>
    public class LicenseKey12
    {
        #region Fields

        /// <summary>
        /// Number of character positions in a complete key, data and check digits together;
        /// Validate rejects any other length and FillKeyArray creates exactly this many list
        /// entries.
        /// </summary>
        private const int LicenseKeySize = 37;
        /// <summary>
        /// Row count of encryptionArray, so a position can carry a number from 0 to 32, namely the
        /// row index it is written as.
        /// </summary>
        private const int LicenseEncryptionTypes = 33;
        /// <summary>
        /// Key types pick which column of an EncryptionValues row (Type1 to Type4) encodes a
        /// position; any other type makes the lookups return -1, false or an empty string.
        /// </summary>
        private const int KeyType_1 = 1;
        private const int KeyType_2 = 2;
        private const int KeyType_3 = 3;
        private const int KeyType_4 = 4;

        // this array list sets the license key position for passed in token.
        private const int Key_ProductCode = 0;
        /// <summary>
        /// Each Key_ constant is a character position in the finished key, and related fields such
        /// as date parts, serial digits and license counts are spread apart. Several of these
        /// values are also used elsewhere as plain numbers: Key_LicensesView1 (16) as the 0x10 bit
        /// mask, Key_CheckBit1 (11) as a modulus and substring length, and Key_SerialNumber5 (30)
        /// as a day limit.
        /// </summary>
        private const int Key_Process1 = 1;
        private const int Key_Process2 = 2;
        private const int Key_Process3 = 3;
        private const int Key_Process4 = 4;
        private const int Key_FileTypes = 5;
        private const int Key_Options1 = 6;
        private const int Key_Options2 = 7;
        /// <summary>
        /// Day, month and the two year digits sit at 8, 14, 23 and 17; ParseLicenseDate rebuilds
        /// the year as 2000 + 10 * Year1 + Year2.
        /// </summary>
        private const int Key_LicenseDate_Day = 8;
        private const int Key_Database2 = 9;
        private const int Key_Database3 = 10;
        /// <summary>
        /// The three check positions 11, 21 and 33 are skipped when CreateKey joins the data, and
        /// AddCheckDigits fills them afterwards.
        /// </summary>
        private const int Key_CheckBit1 = 11;
        private const int Key_Database5 = 12;
        private const int Key_Reports = 13;
        private const int Key_LicenseDate_Month = 14;
        private const int Key_Database1 = 15;
        private const int Key_LicensesView1 = 16;
        private const int Key_LicenseDate_Year2 = 17;
        private const int Key_TrialDays = 18;
        private const int Key_LicenseVersion1 = 19;
        private const int Key_LicenseVersion2 = 20;
        private const int Key_CheckBit2 = 21;
        private const int Key_LicensesFull2 = 22;
        private const int Key_LicenseDate_Year1 = 23;
        private const int Key_SerialNumber3 = 24;
        /// <summary>
        /// Serial digits 1 to 6 are read in that order from positions 25, 26, 24, 28, 30 and 29,
        /// not in position order.
        /// </summary>
        private const int Key_SerialNumber1 = 25;
        private const int Key_SerialNumber2 = 26;
        private const int Key_LicensesView2 = 27;
        private const int Key_SerialNumber4 = 28;
        private const int Key_SerialNumber6 = 29;
        private const int Key_SerialNumber5 = 30;
        private const int Key_Database4 = 31;
        private const int Key_LicensesFull1 = 32;
        private const int Key_CheckBit3 = 33;
        private const int Key_Options3 = 34;
        /// <summary>
        /// The SQL Server and Windows Server codes occupy the last two positions, 35 and 36.
        /// </summary>
        private const int Key_SqlVersion = 35;
        private const int Key_WindowsServerVersion = 36;

        // Key_SqlVersion
        private const int SqlServerAny = 0;
        /// <summary>
        /// Key codes for the licensed SQL Server release, held at Key_SqlVersion;
        /// ParseSQLServerVersion maps the server's major version onto them (major 8 gives 1, 9
        /// gives 2, up to 17 giving 10) and compares.
        /// </summary>
        private const int SqlServer2000 = 1;
        private const int SqlServer2005 = 2;
        private const int SqlServer2008 = 3;
        private const int SqlServer2012 = 4;
        private const int SqlServer2014 = 5;
        private const int SqlServer2016 = 6;
        private const int SqlServer2017 = 7;
        private const int SqlServer2019 = 8;
        private const int SqlServer2022 = 9;
        private const int SqlServerNext = 10;
        /// <summary>
        /// Azure uses 21 instead of the next number in the sequence; a key holding it passes when
        /// MyRegistry reports an Azure database, and otherwise falls through to the ordinary
        /// comparison.
        /// </summary>
        private const int SqlServerAzure = 21;

        /// <summary>
        /// One KeyArray per key position. FillKeyArray adds them in position order, so
        /// myKeyArray[i].Key equals i; each entry holds the position's key type and, during
        /// CreateKey, the encoded text for that position.
        /// </summary>
        private readonly List<KeyArray> myKeyArray = new List<KeyArray>(LicenseKeySize);
        /// <summary>
        /// Substitution table: the row index is the number a position carries, and the column
        /// picked by the position's key type holds the text written for it. Type1 also serves as
        /// the plain token that CreateToken matches and TranslateToken returns, so the table maps
        /// in both directions.
        /// </summary>
        private readonly EncryptionValues[] encryptionArray = new EncryptionValues[LicenseEncryptionTypes]
        {
            new EncryptionValues("1A5K", "KA51", "AK55", "K51U" ),
            new EncryptionValues("2B6L", "LB62", "BK25", "BK25" ),
            new EncryptionValues("3C7M", "MC63", "UK15", "565K" ),
            new EncryptionValues("4D8N", "K51U", "K51U", "B89U" ),
            new EncryptionValues("5E9O", "OE55", "5E9O", "E129A" ),
            new EncryptionValues("565K", "E129A", "DK35", "11B56" ),
            new EncryptionValues("7G1Q", "11B56", "4D8N", "5E9O" ),
            new EncryptionValues("8H2R", "BK25", "SK65", "7G1Q" ),
            new EncryptionValues("9I3S", "SI79", "3C7M", "DK35" ),
            new EncryptionValues("0J4T", "TJ80", "11B56", "TJ80" ),
            new EncryptionValues("KA51", "SK65", "2B6L", "4D8N" ),
            new EncryptionValues("MC63", "IS4S", "MC63", "SI14T" ),
            new EncryptionValues("OE55", "SI14T", "1A5K", "8H2R" ),
            new EncryptionValues("11B56", "1A5K", "OE55", "A22A" ),
            new EncryptionValues("SI79", "DK35", "B89U", "MC63" ),
            new EncryptionValues("SK65", "2B6L", "KA51", "3C7M" ),
            new EncryptionValues("SI14T", "B89U", "A22A", "UK15" ),
            new EncryptionValues("DK35", "3C7M", "SI79", "9I3S" ),
            new EncryptionValues("B89U", "BL58", "IS4S", "16B46B" ),
            new EncryptionValues("BL58", "4D8N", "16B46B", "SK65" ),
            new EncryptionValues("U67A", "U67A", "SI14T", "AK55" ),
            new EncryptionValues("ND54", "5E9O", "0J4T", "2B6L" ),
            new EncryptionValues("KK45", "ND54", "LB62", "0J4T" ),
            new EncryptionValues("16B46B", "565K", "BL58", "SI79" ),
            new EncryptionValues("UK15", "KK45", "9I3S", "LB62" ),
            new EncryptionValues("A22A", "7G1Q", "KK45", "1A5K" ),
            new EncryptionValues("AK55", "16B46B", "E129A", "KA51" ),
            new EncryptionValues("LB62", "8H2R", "8H2R", "BL58" ),
            new EncryptionValues("K51U", "UK15", "U67A", "KK45" ),
            new EncryptionValues("E129A", "9I3S", "TJ80", "OE55" ),
            new EncryptionValues("BK25", "A22A", "7G1Q", "U67A" ),
            new EncryptionValues("TJ80", "0J4T", "ND54", "IS4S" ),
            new EncryptionValues("IS4S", "AK55", "565K", "ND54" )
        };
        /// <summary>
        /// Trial length in days, indexed by the number at Key_TrialDays. The key stores the index,
        /// not the day count, so the list need not be sorted: index 7 gives 30, index 13 gives 365
        /// and index 14 gives 150.
        /// </summary>
        private readonly int[] trialDaysArray = new int[20] { 0, 1, 3, 5, 7, 10, 15, 30, 45, 60, 90, 120, 180, 365, 150, 210, 240, 270, 300, 330 };
        /// <summary>
        /// Names indexed by ProductCode; ParseProductName rejects codes of 11 or more, the length
        /// of this array.
        /// </summary>
        private readonly string[] productName = new string[11]
        {
           "MTablePro",
           "MTablePro/Shop",
           "MTable/MDesign",
           "MLaserPro",
           "EquaPoint",
           "MPressworkPro",
           "MStampPro",
           "MStampEz",
           "MTurnPro",
           "MDraw",
           "MCostPro"
        };

        // true means key is valid, otherwise key needs to be validated.
        private bool hasKeyBeenChecked;
        #endregion

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the License Key Class
        /// </summary>
        /// <param name="setLicenseKey">
        /// Validates the setLicenseKey.  If setLicenseKey is null or empty, then the license key is passed 
        /// and validated from Registry.
        /// </param>
        /// <param name="setValidateKey">Validate the license key</param>
        public LicenseKey12(string setLicenseKey, bool setValidateKey = true)
        {
            // Starts as not validated, with LicenseDate defaulting to today, so any early return
            // below leaves IsKeyValid false.
            hasKeyBeenChecked = false;
            LicenseDate = DateTime.Today;

            // Must run before Validate or any parse, because GetKeyType and SetKeyType search the
            // list it fills.
            FillKeyArray();

            ValidateKey = setValidateKey;

            if (ValidateKey)
            {
                // A key passed in counts as new: Validate then checks its embedded date instead of
                // comparing it with the copy stored through TableVersion.
                bool isNewKey = !string.IsNullOrEmpty(setLicenseKey);

                TableVersion tableVersion = new TableVersion();

                // With no argument the key comes from tableVersion.GetLicenseKey() and is checked
                // as an existing key.
                if (string.IsNullOrEmpty(setLicenseKey))
                {
                    // obtain key from registry and validate it
                    LicenseKey = tableVersion.GetLicenseKey();
                    // No stored key: return with hasKeyBeenChecked false and no properties parsed.
                    if (string.IsNullOrEmpty(LicenseKey))
                    {
                        return;
                    }
                }
                else
                {
                    // validate passed in key
                    LicenseKey = setLicenseKey;
                }

                // Validate reports its own failures by message box; here a failure only leaves the
                // flag false, which also skips parsing below.
                if (Validate(isNewKey))
                {
                    hasKeyBeenChecked = true;
                }
            }
            else
            {
                // set the license Key to the passed in setting.
                LicenseKey = setLicenseKey;

                // Without validation an empty key is left unparsed and reported as invalid.
                if (string.IsNullOrEmpty(LicenseKey))
                {
                    return;
                }

                // Only the two version positions are decoded on this path, and the result is
                // discarded; the comparison below decides. No length, check-digit, date or
                // stored-copy test is made.
                bool _ = ParseLicenseVersion();
                if (string.CompareOrdinal(LicenseVersion, Resources.sVersion) != 0)
                {
                    return;
                }

                // Matching version is the only condition for this path before parsing.
                hasKeyBeenChecked = true;
            }

            // parse key, so Boolean can be filled in.
            if (hasKeyBeenChecked)
            {
                // Parsing can still fail, for example on a product code with no name, a reserved
                // bit or an untranslatable character, and then clears the flag. A SQL Server
                // mismatch inside ParseKey also clears it, without stopping the parse.
                if (!ParseKey())
                {
                    hasKeyBeenChecked = false;
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Decoded fields filled by ParseKey, and also the inputs that CreateKey encodes when
        /// building a key.
        /// </summary>
        public int ProductCode { get; set; }
        public string ProductName { get; set; }
        public string SerialNumber { get; set; }
        public string LicenseVersion { get; set; }
        public DateTime LicenseDate { get; set; }
        /// <summary>
        /// TrialDaysKey is the stored index into trialDaysArray; TrialDaysValue is the day count
        /// that index selects.
        /// </summary>
        public int TrialDaysKey { get; set; }
        public int TrialDaysValue { get; set; }
        /// <summary>
        /// License counts decoded from two hex characters each, so 0 to 255; for example tokens 1
        /// and A give 26.
        /// </summary>
        public int LicenseFull { get; set; }
        public int LicenseView { get; set; }

        #region File Type

        /// <summary>
        /// Flags unpacked from bits 0x01 to 0x08 of the Key_FileTypes number; CreateKey_FileTypes
        /// packs them back the same way.
        /// </summary>
        public bool FileTypePart { get; set; }
        public bool FileTypeQuote { get; set; }
        public bool FileTypeFeature { get; set; }
        public bool SolidModelSupport { get; set; }

        #endregion

        #region Database

        /// <summary>
        /// Five flags per database position: bits 0x01, 0x02, 0x04, 0x08 and 0x10 of Key_Database1
        /// to Key_Database5, in the order the properties are listed.
        /// </summary>
        public bool DatabaseCostModelerBasic { get; set; }
        public bool DatabaseCurrency { get; set; }
        public bool DatabaseCustomer { get; set; }
        public bool DatabaseEngineering { get; set; }
        public bool DatabaseEstimator { get; set; }

        public bool DatabaseFeature { get; set; }
        public bool DatabaseFixture { get; set; }
        public bool DatabaseGage { get; set; }
        public bool DatabaseGageFrequency { get; set; }
        public bool DatabaseIQBuilder { get; set; }

        public bool DatabaseMaterial { get; set; }
        public bool DatabaseMaterialHandling { get; set; }
        public bool DatabaseNotes { get; set; }
        public bool DatabasePlant { get; set; }
        public bool DatabasePurchasedItem { get; set; }

        public bool DatabaseSalesperson { get; set; }
        public bool DatabaseSecurity { get; set; }
        public bool DatabaseSpeedFeed { get; set; }
        public bool DatabaseStandard { get; set; }
        public bool DatabaseTerms { get; set; }

        public bool DatabaseVendor { get; set; }
        public bool DatabaseWorkCenter { get; set; }
        public bool DatabaseService { get; set; }
        public bool DatabaseMassUpdate { get; set; }
        public bool DatabaseCostModelerAdvanced { get; set; }

        #endregion

        #region Process

        /// <summary>
        /// Process flags, five per position across Key_Process1 to Key_Process4, using the same
        /// five bits as the database groups.
        /// </summary>
        public bool ProcessAssembly { get; set; }
        public bool ProcessBroach { get; set; }
        public bool ProcessBurr { get; set; }
        public bool ProcessCamcut { get; set; }
        public bool ProcessCutoff { get; set; }

        public bool ProcessDrill { get; set; }
        public bool ProcessFlamecut { get; set; }
        public bool ProcessForm { get; set; }
        public bool ProcessGearcut { get; set; }
        public bool ProcessGrind { get; set; }

        public bool ProcessHoneLap { get; set; }
        public bool ProcessInspection { get; set; }
        public bool ProcessMill { get; set; }
        public bool ProcessMiscellaneous { get; set; }
        public bool ProcessNonTraditional { get; set; }

        public bool ProcessPresswork { get; set; }
        public bool ProcessStamp { get; set; }
        public bool ProcessTurn { get; set; }
        public bool ProcessTurretPunchPress { get; set; }
        public bool ProcessWeld { get; set; }

        #endregion

        #region Options

        /// <summary>
        /// Option flags: five each in Key_Options1 and Key_Options2 and four in Key_Options3, whose
        /// 0x10 bit must stay clear for the parse to succeed.
        /// </summary>
        public bool OptionsEnableLibrary { get; set; }
        public bool OptionsEnableProject { get; set; }
        public bool OptionsExport { get; set; }
        public bool OptionsImport { get; set; }
        public bool OptionsDongle { get; set; }

        public bool OptionsWorkloadTool { get; set; }
        public bool OptionsUnlimitedLicenses { get; set; }
        public bool OptionsTrialLicense { get; set; }
        public bool OptionsEnableShopRateCalc { get; set; }
        public bool OptionsAllowDigitizer { get; set; }

        public bool OptionsServerLicense { get; set; }
        public bool OptionsClientLicense { get; set; }
        public bool OptionsAttachments { get; set; }
        public bool OptionsCustomFields { get; set; }

        #endregion

        #region Reports

        /// <summary>
        /// Report flags from the five bits of the single Key_Reports position.
        /// </summary>
        public bool ReportProcessPlan { get; set; }
        public bool ReportRouting { get; set; }
        public bool ReportEstimateCost { get; set; }
        public bool ReportEstimateCostOperation { get; set; }
        public bool ReportMultiLevelBillMaterial { get; set; }

        #endregion

        /// <summary>
        /// Key codes: SqlServerVersion uses the SqlServer constants above and is compared with the
        /// running server; WindowsServerVersion is decoded and encoded but not compared with
        /// anything.
        /// </summary>
        public int SqlServerVersion { get; set; }
        public int WindowsServerVersion { get; set; }

        /// <summary>
        /// Translated text of the three check positions; ParseCheckBits only requires that each one
        /// translates to something non-empty.
        /// </summary>
        public string CheckBit1 { get; set; }
        public string CheckBit2 { get; set; }
        public string CheckBit3 { get; set; }

        /// <summary>
        /// The raw key text that is validated and parsed; only the constructor sets it.
        /// </summary>
        private string LicenseKey { get; set; }
        /// <summary>
        /// Selects the full Validate path or the version-only path in the constructor, and whether
        /// ParseSQLServerVersion queries the real server or trusts the key.
        /// </summary>
        private bool ValidateKey { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Return true if key is valid; otherwise, false
        /// </summary>
        /// <returns>A bool</returns>
        public bool IsKeyValid()
        {
            // Reflects the state reached at the end of construction; later calls, including
            // CreateKey, do not change it.
            return hasKeyBeenChecked;
        }

        #endregion

        #region Private Key Methods

        /// <summary>
        /// Linear search of myKeyArray for the position. It returns -1 when the position is absent,
        /// and the lookups treat that as an unknown type; after FillKeyArray every position 0 to 36
        /// is present.
        /// </summary>
        private int GetKeyType(int setKeyIndex)
        {
            foreach (var keyArray in myKeyArray)
            {
                if (keyArray.Key == setKeyIndex)
                {
                    return keyArray.KeyType;
                }
            }

            return -1;
        }

        /// <summary>
        /// Stores the encoded text for a position in its myKeyArray slot; CreateKey later joins
        /// these slots into the key.
        /// </summary>
        private bool SetKeyType(int setKeyIndex, string setValue)
        {
            for (int i = 0; i < LicenseKeySize; ++i)
            {
                // KeyArray is a struct, so the list indexer returns a copy. The copy must be
                // changed and written back, or the new Value would be lost.
                KeyArray keyArray = myKeyArray[i];
                if (keyArray.Key == setKeyIndex)
                {
                    keyArray.Value = setValue;
                    myKeyArray[i] = keyArray;
                }
            }

            // Returns true even when no slot has the requested position, so callers never see
            // false from here.
            return true;
        }

        /// <summary>
        /// Checks if key is valid license key
        /// </summary>
        /// <param name="isNewKey">
        /// False means that license key is validated.
        /// True means that license key is new and validated. Trial licenses do not store the
        /// Database Name, so isNewKey will bypass key validation when the trial license is verified.
        /// </param>
        /// <returns>True means license key is valid; otherwise, false</returns>
        private bool Validate(bool isNewKey)
        {
            TableVersion tableVersion = new TableVersion();

            // check License key length
            if (LicenseKeySize != LicenseKey.Length)
            {
                ErrorCatch.ShowMessageBox(Resources.StrInvalidLicenseKey, Resources.StrErrorLicenseKey, MessageBoxIcon.Asterisk);
                return false;
            }

            // valid check bit calculation License Key
            if (!LicenseKeyValidate.ValidateCheckDigits(LicenseKey))
            {
                ErrorCatch.ShowMessageBox(Resources.StrInvalidDigitsLicenseKey, Resources.StrErrorLicenseKey, MessageBoxIcon.Asterisk);
                return false;
            }

            // a new key is being created, so no need to check against the table stored license
            if (isNewKey)
            {
                // A new key has no stored copy to compare with, so its embedded date is checked
                // against today instead.
                if (!CheckDate())
                {
                    return false;
                }
            }

            // if key came from the registry, double check it against what is stored in tblVersion table.
            if (!isNewKey)
            {
                // A key read back through TableVersion must equal, ordinally and case-sensitively,
                // the copy decrypted from GetKey4 with Resources.sKey6.
                string setEncryptedField = Encryption.Decrypt(tableVersion.GetKey4(), Resources.sKey6);
                if (string.CompareOrdinal(LicenseKey, setEncryptedField) != 0)
                {
                    ErrorCatch.ShowMessageBox(Resources.StrMisMatchLicenseKey, Resources.StrErrorLicenseKey, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            // validate the connection string
            if (!isNewKey)
            {
                // The SQL Server name reported by TableVersion must match, ignoring case, the name
                // decrypted from GetKey2, which ties a stored key to one database server.
                string tableSQLName = tableVersion.GetSQLServerName();
                string encryptedSQLName = Encryption.Decrypt(tableVersion.GetKey2(), Resources.sKey6);
                if (string.Compare(tableSQLName, encryptedSQLName, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    ErrorCatch.ShowMessageBox(Resources.StrInvalidDatabase, Resources.StrErrorLicenseKey, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            // get the License Version
            // Current Version will always match key version
            int version1 = GetKeyInteger(LicenseKey, Key_LicenseVersion1);
            // If either position fails to decode, Validate returns false without a message box,
            // unlike the other checks.
            int version2 = GetKeyInteger(LicenseKey, Key_LicenseVersion2);
            if (version1 < 0 || version2 < 0)
            {
                return false;
            }

            // get license version
            if (string.CompareOrdinal(string.Format("{0}{1}", version1, version2), Resources.sVersion) != 0)
            {
                // The two numbers are joined without padding or separator, so 12 and 3 give 123,
                // and the result must equal Resources.sVersion exactly.
                ErrorCatch.ShowMessageBox(Resources.StrMisMatchVersion, Resources.StrErrorLicenseKey, MessageBoxIcon.Asterisk);
                return false;
            }

            return true;
        }

        // CHeck to see if the calculated license date is greater or equal to the number
        // of days based on the license key selection.  Send a MessageBox message if number
        // of days has been exceeded.
        private bool CheckDate()
        {
            // ParseLicenseDate has no path that returns false; invalid date parts raise an
            // exception from the DateTime constructor instead of reaching this message.
            if (!ParseLicenseDate())
            {
                ErrorCatch.ShowMessageBox(Resources.StrMisMatchDate, Resources.StrErrorLicenseKey, MessageBoxIcon.Asterisk);
                return false;
            }

            // check licensedate
            if (Convert.ToInt16((DateTime.Today - LicenseDate).TotalDays) > Key_SerialNumber5)
            {
                // The limit is the value of Key_SerialNumber5, 30 days: a key dated 31 days before
                // today is rejected and one dated 30 days before still passes. A LicenseDate after
                // today gives a negative difference and passes.
                ErrorCatch.ShowMessageBox(Resources.StrLicenseDateExpired,Resources.StrErrorLicenseKey, MessageBoxIcon.Asterisk);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Decodes one position to its plain token: it takes the single character there and passes
        /// it through TranslateToken with the position's key type. An empty result means no table
        /// entry matched.
        /// </summary>
        private string GetKeyString(string setLicenseKey, int setKeyIndex)
        {
            string buffer = Convert.ToString(Convert.ToChar(setLicenseKey[setKeyIndex]));
            int keyType = GetKeyType(setKeyIndex);
            return TranslateToken(buffer, keyType);
        }

        /// <summary>
        /// Decodes one position to its number. It compares the character, ignoring case, with each
        /// row's entry in the key-type column and returns the first matching row index, 0 to 32, or
        /// -1 for an unknown type or no match. ParseProductCode, ParseLicenseVersion and
        /// ParseTrialDays treat -1 as failure.
        /// </summary>
        private int GetKeyInteger(string setLicenseKey, int setKeyIndex)
        {
            char buffer = Convert.ToChar(setLicenseKey[setKeyIndex]);
            string line = $"{buffer}";

            int keyType = GetKeyType(setKeyIndex);
            for (int i = 0; i < LicenseEncryptionTypes; ++i)
            {
                string compareString;
                if (keyType == KeyType_1)
                {
                    compareString = encryptionArray[i].Type1;
                }
                else if (keyType == KeyType_2)
                {
                    compareString = encryptionArray[i].Type2;
                }
                else if (keyType == KeyType_3)
                {
                    compareString = encryptionArray[i].Type3;
                }
                else if (keyType == KeyType_4)
                {
                    compareString = encryptionArray[i].Type4;
                }
                else
                {
                    // An unknown key type ends the search at once instead of scanning every row.
                    return -1;
                }

                if (string.Compare(line, compareString, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // The first match wins, so if two rows shared an entry in this column the
                    // lower index would be returned.
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Encoding counterpart of GetKeyInteger: it writes the entry from row keyOptions, in the
        /// column for the position's key type, into that position's slot. keyOptions must be 0 to
        /// 32 or the array index throws; for example a day of 15 writes row 15's entry.
        /// </summary>
        private bool Convert_KeyOptions(int setKeyIndex, int keyOptions)
        {
            int keyType = GetKeyType(setKeyIndex);
            // An unknown key type matches no case and leaves value empty, so the slot is
            // overwritten with an empty string.
            string value = string.Empty;
            switch (keyType)
            {
                case KeyType_1:
                    value = encryptionArray[keyOptions].Type1;
                    break;
                case KeyType_2:
                    value = encryptionArray[keyOptions].Type2;
                    break;
                case KeyType_3:
                    value = encryptionArray[keyOptions].Type3;
                    break;
                case KeyType_4:
                    value = encryptionArray[keyOptions].Type4;
                    break;
            }

            // SetKeyType always returns true, so this method returns true whenever it does not
            // throw.
            if (!SetKeyType(setKeyIndex, value))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Encoding counterpart of TranslateToken. It finds rows whose Type1 equals keyOptions
        /// exactly (ordinal and case-sensitive) and stores that row's entry for the position's key
        /// type. It is used for single hex or serial characters, and when no row matches, the slot
        /// keeps its previous text.
        /// </summary>
        private bool CreateToken(int setKeyIndex, string keyOptions)
        {
            // get the encryption type
            int keyType = GetKeyType(setKeyIndex);

            // The loop does not stop at a match, so if several rows matched, the last one would be
            // stored.
            for (int i = 0; i < LicenseEncryptionTypes; ++i)
            {
                string type;

                if (keyType == KeyType_1)
                {
                    type = encryptionArray[i].Type1;
                }
                else if (keyType == KeyType_2)
                {
                    type = encryptionArray[i].Type2;
                }
                else if (keyType == KeyType_3)
                {
                    type = encryptionArray[i].Type3;
                }
                else if (keyType == KeyType_4)
                {
                    type = encryptionArray[i].Type4;
                }
                else
                {
                    // An unknown key type stores nothing and reports false.
                    return false;
                }

                if (string.CompareOrdinal(keyOptions, encryptionArray[i].Type1) == 0)
                {
                    if (!SetKeyType(setKeyIndex, type))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Return a single character.
        /// NOTE:  DO NOT CREATE A CHARACTER that can match as substring key.
        ///        Example:   5K   and   K5   will result in a substring error.
        /// </summary>
        /// <param name="token">Is used to decrypt credentials</param>
        /// <param name="type">Set Encryption Type</param>
        /// <returns>Credentials based on key Types</returns>
        private string TranslateToken(string token, int type)
        {
            // Reverse of CreateToken: it finds the first row whose entry in the key-type column
            // equals token, ignoring case, and returns that row's Type1. An unknown type or no
            // match gives an empty string, which the callers treat as failure.
            for (int i = 0; i < LicenseEncryptionTypes; ++i)
            {
                string compareString;
                switch (type)
                {
                    case KeyType_1:
                        compareString = encryptionArray[i].Type1;
                        break;
                    case KeyType_2:
                        compareString = encryptionArray[i].Type2;
                        break;
                    case KeyType_3:
                        compareString = encryptionArray[i].Type3;
                        break;
                    case KeyType_4:
                        compareString = encryptionArray[i].Type4;
                        break;
                    default:
                        return string.Empty;
                }

                if (string.Compare(token, compareString, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return encryptionArray[i].Type1;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Decodes the fields in a fixed order and stops at the first failure. ParseProductCode
        /// must come before ParseProductName, which indexes the name table with ProductCode. The
        /// SQL Server step is the only one that does not stop the sequence: its failure clears
        /// hasKeyBeenChecked but the remaining fields are still filled.
        /// </summary>
        private bool ParseKey()
        {
            if (!ParseProductCode())
            {
                // Properties set by earlier steps keep their values when a later step fails.
                return false;
            }

            if (!ParseProductName())
            {
                return false;
            }

            if (!ParseSerialNumber())
            {
                return false;
            }

            if (!ParseLicenseVersion())
            {
                return false;
            }

            if (!ParseLicenseDate())
            {
                return false;
            }

            if (!ParseTrialDays())
            {
                return false;
            }

            if (!ParseLicenseFull())
            {
                return false;
            }

            if (!ParseLicenseView())
            {
                return false;
            }

            if (!ParseFileType())
            {
                return false;
            }

            if (!ParseDatabase())
            {
                return false;
            }

            if (!ParseProcess())
            {
                return false;
            }

            if (!ParseOptions())
            {
                return false;
            }

            if (!ParseReports())
            {
                return false;
            }

            // If MsSQL Database Server Version does not match, then issue warning and set hasKeyBeenChecked = false, but keep parsing.
            if (!ParseSQLServerVersion())
            {
                hasKeyBeenChecked = false;
            }

            // This step only records the decoded code and always succeeds.
            if (!ParseWindowsServerVersion(true))
            {
                return false;
            }

            // Check positions are parsed last, after every data position.
            if (!ParseCheckBits())
            {
                return false;
            }

            return true;
        }

        private bool ParseProductCode()
        {
            // Any row index from 0 to 32 is accepted here; ParseProductName checks the range
            // against the name table.
            int code = GetKeyInteger(LicenseKey, Key_ProductCode);
            if (code < 0)
            {
                return false;
            }

            ProductCode = code;
            return true;
        }

        private bool ParseProductName()
        {
            // Codes 11 to 32 decode successfully but have no name, so the parse fails here.
            if (ProductCode >= productName.Length)
            {
                return false;
            }

            ProductName = productName[ProductCode];
            return true;
        }

        /// <summary>
        /// Serial characters are read from their scattered positions and joined in serial order,
        /// and each must translate or the parse fails. For example tokens 0, 0, 0, 1, 2 and 3 give
        /// 000123, which matches the left padding applied by CreateKey_SerialNumber.
        /// </summary>
        private bool ParseSerialNumber()
        {
            string s1 = GetKeyString(LicenseKey, Key_SerialNumber1);
            string s2 = GetKeyString(LicenseKey, Key_SerialNumber2);
            string s3 = GetKeyString(LicenseKey, Key_SerialNumber3);
            string s4 = GetKeyString(LicenseKey, Key_SerialNumber4);
            string s5 = GetKeyString(LicenseKey, Key_SerialNumber5);
            string s6 = GetKeyString(LicenseKey, Key_SerialNumber6);

            if (string.IsNullOrEmpty(s1) || string.IsNullOrEmpty(s2) || string.IsNullOrEmpty(s3) || string.IsNullOrEmpty(s4) || string.IsNullOrEmpty(s5) || string.IsNullOrEmpty(s6))
            {
                return false;
            }

            SerialNumber = $"{s1}{s2}{s3}{s4}{s5}{s6}";
            return true;
        }

        /// <summary>
        /// Builds LicenseVersion by joining the two numbers without separator or padding, the same
        /// form Validate compares; 12 and 3 give 123.
        /// </summary>
        private bool ParseLicenseVersion()
        {
            int version1 = GetKeyInteger(LicenseKey, Key_LicenseVersion1);
            int version2 = GetKeyInteger(LicenseKey, Key_LicenseVersion2);

            if (version1 < 0 || version2 < 0)
            {
                return false;
            }

            LicenseVersion = $"{version1}{version2}";
            return true;
        }

        private bool ParseTrialDays()
        {
            // Stores both the index and the day count it selects; index 5 gives 10 days. An index
            // of 20 to 32 decodes but lies past the end of trialDaysArray, so the lookup throws
            // IndexOutOfRangeException.
            int days = GetKeyInteger(LicenseKey, Key_TrialDays);

            if (days < 0)
            {
                return false;
            }

            TrialDaysKey = days;
            TrialDaysValue = trialDaysArray[days];
            return true;
        }

        private bool ParseLicenseDate()
        {
            // Rebuilds LicenseDate from four positions: year digits 1 and 5 give 2000 + 10 + 5 =
            // 2015, and month and day are used as decoded.
            int month = GetKeyInteger(LicenseKey, Key_LicenseDate_Month);
            int day = GetKeyInteger(LicenseKey, Key_LicenseDate_Day);
            int d1 = GetKeyInteger(LicenseKey, Key_LicenseDate_Year1);
            int d2 = GetKeyInteger(LicenseKey, Key_LicenseDate_Year2);

            int year = 2000 + 10 * d1 + d2;

            // Out-of-range parts, including -1 from a failed lookup, make this constructor throw
            // ArgumentOutOfRangeException; otherwise the method always returns true.
            LicenseDate = new DateTime(year, month, day);
            return true;
        }

        private bool ParseLicenseFull()
        {
            // Joins the two translated tokens and reads them as hexadecimal: tokens 1 and A give
            // 0x1A, which is 26. A token that is not a hex digit makes Convert.ToInt16 throw
            // FormatException.
            string k1 = GetKeyString(LicenseKey, Key_LicensesFull1);
            string k2 = GetKeyString(LicenseKey, Key_LicensesFull2);

            if (string.IsNullOrEmpty(k1) || string.IsNullOrEmpty(k2))
            {
                return false;
            }

            string value = $"{k1}{k2}";
            LicenseFull = Convert.ToInt16(value, 16);
            return true;
        }

        private bool ParseLicenseView()
        {
            // Same decoding as ParseLicenseFull, applied to the view-license positions.
            string k1 = GetKeyString(LicenseKey, Key_LicensesView1);
            string k2 = GetKeyString(LicenseKey, Key_LicensesView2);

            if (string.IsNullOrEmpty(k1) || string.IsNullOrEmpty(k2))
            {
                return false;
            }

            string value = $"{k1}{k2}";
            LicenseView = Convert.ToInt16(value, 16);
            return true;
        }

        private bool ParseFileType()
        {
            // The four flags are cleared first, so a parse never keeps bits from earlier values.
            // Then each bit sets one flag: a value of 11 (0x0B) sets FileTypePart, FileTypeQuote
            // and SolidModelSupport.
            FileTypePart = false;
            FileTypeQuote = false;
            FileTypeFeature = false;
            SolidModelSupport = false;

            int buffer = GetKeyInteger(LicenseKey, Key_FileTypes);
            if ((buffer & 0x01) > 0) FileTypePart = true;
            if ((buffer & 0x02) > 0) FileTypeQuote = true;
            if ((buffer & 0x04) > 0) FileTypeFeature = true;
            if ((buffer & 0x08) > 0) SolidModelSupport = true;

            // Version 2012 reserved spot for adding more file types.
            if ((buffer & Key_LicensesView1) > 0) return false;

            // Reaching here means bit 0x10, the value of Key_LicensesView1, was clear; with that
            // bit set the parse fails, so the bit stays reserved.
            return true;
        }

        private bool ParseDatabase()
        {
            // Five positions, five flags each, with bit 0x10 written as Key_LicensesView1 (16).
            // Each group is cleared before it is read, and this method has no failure path.
            DatabaseCostModelerBasic = false;
            DatabaseCurrency = false;
            DatabaseCustomer = false;
            DatabaseEngineering = false;
            DatabaseEstimator = false;

            // For example a Key_Database1 value of 20 (0x14) sets DatabaseCustomer and
            // DatabaseEstimator.
            int buffer = GetKeyInteger(LicenseKey, Key_Database1);
            if ((buffer & 0x01) > 0) DatabaseCostModelerBasic = true;
            if ((buffer & 0x02) > 0) DatabaseCurrency = true;
            if ((buffer & 0x04) > 0) DatabaseCustomer = true;
            if ((buffer & 0x08) > 0) DatabaseEngineering = true;
            if ((buffer & Key_LicensesView1) > 0) DatabaseEstimator = true;

            DatabaseFeature = false;
            DatabaseFixture = false;
            DatabaseGage = false;
            DatabaseGageFrequency = false;
            DatabaseIQBuilder = false;

            int value1 = GetKeyInteger(LicenseKey, Key_Database2);
            if ((value1 & 0x01) > 0) DatabaseFeature = true;
            if ((value1 & 0x02) > 0) DatabaseFixture = true;
            if ((value1 & 0x04) > 0) DatabaseGage = true;
            if ((value1 & 0x08) > 0) DatabaseGageFrequency = true;
            if ((value1 & Key_LicensesView1) > 0) DatabaseIQBuilder = true;

            DatabaseMaterial = false;
            DatabaseMaterialHandling = false;
            DatabaseNotes = false;
            DatabasePlant = false;
            DatabasePurchasedItem = false;

            int value2 = GetKeyInteger(LicenseKey, Key_Database3);
            if ((value2 & 0x01) > 0) DatabaseMaterial = true;
            if ((value2 & 0x02) > 0) DatabaseMaterialHandling = true;
            if ((value2 & 0x04) > 0) DatabaseNotes = true;
            if ((value2 & 0x08) > 0) DatabasePlant = true;
            if ((value2 & Key_LicensesView1) > 0) DatabasePurchasedItem = true;

            DatabaseSalesperson = false;
            DatabaseSecurity = false;
            DatabaseSpeedFeed = false;
            DatabaseStandard = false;
            DatabaseTerms = false;

            int value3 = GetKeyInteger(LicenseKey, Key_Database4);
            if ((value3 & 0x01) > 0) DatabaseSalesperson = true;
            if ((value3 & 0x02) > 0) DatabaseSecurity = true;
            if ((value3 & 0x04) > 0) DatabaseSpeedFeed = true;
            if ((value3 & 0x08) > 0) DatabaseStandard = true;
            if ((value3 & Key_LicensesView1) > 0) DatabaseTerms = true;

            DatabaseVendor = false;
            DatabaseWorkCenter = false;
            DatabaseService = false;
            DatabaseMassUpdate = false;
            DatabaseCostModelerAdvanced = false;

            int value4 = GetKeyInteger(LicenseKey, Key_Database5);
            if ((value4 & 0x01) > 0) DatabaseVendor = true;
            if ((value4 & 0x02) > 0) DatabaseWorkCenter = true;
            if ((value4 & 0x04) > 0) DatabaseService = true;
            if ((value4 & 0x08) > 0) DatabaseMassUpdate = true;
            if ((value4 & Key_LicensesView1) > 0) DatabaseCostModelerAdvanced = true;

            return true;
        }

        private bool ParseProcess()
        {
            // Same five-bit scheme as ParseDatabase over Key_Process1 to Key_Process4, with no
            // failure path.
            ProcessAssembly = false;
            ProcessBroach = false;
            ProcessBurr = false;
            ProcessCamcut = false;
            ProcessCutoff = false;

            int buffer = GetKeyInteger(LicenseKey, Key_Process1);
            if ((buffer & 0x01) > 0) ProcessAssembly = true;
            if ((buffer & 0x02) > 0) ProcessBroach = true;
            if ((buffer & 0x04) > 0) ProcessBurr = true;
            if ((buffer & 0x08) > 0) ProcessCamcut = true;
            if ((buffer & Key_LicensesView1) > 0) ProcessCutoff = true;

            ProcessDrill = false;
            ProcessFlamecut = false;
            ProcessForm = false;
            ProcessGearcut = false;
            ProcessGrind = false;

            // For example a value of 31 sets all five flags in this group, and 0 clears them all.
            int value1 = GetKeyInteger(LicenseKey, Key_Process2);
            if ((value1 & 0x01) > 0) ProcessDrill = true;
            if ((value1 & 0x02) > 0) ProcessFlamecut = true;
            if ((value1 & 0x04) > 0) ProcessForm = true;
            if ((value1 & 0x08) > 0) ProcessGearcut = true;
            if ((value1 & Key_LicensesView1) > 0) ProcessGrind = true;

            ProcessHoneLap = false;
            ProcessInspection = false;
            ProcessMill = false;
            ProcessMiscellaneous = false;
            ProcessNonTraditional = false;

            int value2 = GetKeyInteger(LicenseKey, Key_Process3);
            if ((value2 & 0x01) > 0) ProcessHoneLap = true;
            if ((value2 & 0x02) > 0) ProcessInspection = true;
            if ((value2 & 0x04) > 0) ProcessMill = true;
            if ((value2 & 0x08) > 0) ProcessMiscellaneous = true;
            if ((value2 & Key_LicensesView1) > 0) ProcessNonTraditional = true;

            ProcessPresswork = false;
            ProcessStamp = false;
            ProcessTurn = false;
            ProcessTurretPunchPress = false;
            ProcessWeld = false;

            int value3 = GetKeyInteger(LicenseKey, Key_Process4);
            if ((value3 & 0x01) > 0) ProcessPresswork = true;
            if ((value3 & 0x02) > 0) ProcessStamp = true;
            if ((value3 & 0x04) > 0) ProcessTurn = true;
            if ((value3 & 0x08) > 0) ProcessTurretPunchPress = true;
            if ((value3 & Key_LicensesView1) > 0) ProcessWeld = true;

            return true;
        }

        private bool ParseOptions()
        {
            // The first two option positions use the five-bit scheme; the third has only four
            // flags, and its 0x10 bit fails the whole parse.
            OptionsEnableLibrary = false;
            OptionsEnableProject = false;
            OptionsExport = false;
            OptionsImport = false;
            OptionsDongle = false;

            int buffer = GetKeyInteger(LicenseKey, Key_Options1);
            if ((buffer & 0x01) > 0) OptionsEnableLibrary = true;
            if ((buffer & 0x02) > 0) OptionsEnableProject = true;
            if ((buffer & 0x04) > 0) OptionsExport = true;
            if ((buffer & 0x08) > 0) OptionsImport = true;
            if ((buffer & Key_LicensesView1) > 0) OptionsDongle = true;

            OptionsWorkloadTool = false;
            OptionsUnlimitedLicenses = false;
            OptionsTrialLicense = false;
            OptionsEnableShopRateCalc = false;
            OptionsAllowDigitizer = false;

            int value1 = GetKeyInteger(LicenseKey, Key_Options2);
            if ((value1 & 0x01) > 0) OptionsWorkloadTool = true;
            if ((value1 & 0x02) > 0) OptionsUnlimitedLicenses = true;
            if ((value1 & 0x04) > 0) OptionsTrialLicense = true;
            if ((value1 & 0x08) > 0) OptionsEnableShopRateCalc = true;
            if ((value1 & Key_LicensesView1) > 0) OptionsAllowDigitizer = true;

            OptionsServerLicense = false;
            OptionsClientLicense = false;
            OptionsAttachments = false;
            OptionsCustomFields = false;

            // Only bits 0x01 to 0x08 carry options here; a value of 16 or more means the reserved
            // bit is set.
            int value2 = GetKeyInteger(LicenseKey, Key_Options3);
            if ((value2 & 0x01) > 0) OptionsServerLicense = true;
            if ((value2 & 0x02) > 0) OptionsClientLicense = true;
            if ((value2 & 0x04) > 0) OptionsAttachments = true;
            if ((value2 & 0x08) > 0) OptionsCustomFields = true;
            if ((value2 & Key_LicensesView1) > 0) return false;
            return true;
        }

        private bool ParseCheckBits()
        {
            // Translates the three check positions and only tests that each one is in the table;
            // the arithmetic check belongs to LicenseKeyValidate, which Validate calls.
            CheckBit1 = GetKeyString(LicenseKey, Key_CheckBit1);
            CheckBit2 = GetKeyString(LicenseKey, Key_CheckBit2);
            CheckBit3 = GetKeyString(LicenseKey, Key_CheckBit3);

            if (string.IsNullOrEmpty(CheckBit1) || string.IsNullOrEmpty(CheckBit2) || string.IsNullOrEmpty(CheckBit3))
            {
                return false;
            }

            return true;
        }

        private bool ParseReports()
        {
            ReportProcessPlan = false;
            ReportRouting = false;
            ReportEstimateCost = false;
            ReportEstimateCostOperation = false;
            ReportMultiLevelBillMaterial = false;

            // Single position with the same five-bit scheme; a value of 5 (0x05) enables
            // ReportProcessPlan and ReportEstimateCost.
            int buffer = GetKeyInteger(LicenseKey, Key_Reports);
            if ((buffer & 0x01) > 0) ReportProcessPlan = true;
            if ((buffer & 0x02) > 0) ReportRouting = true;
            if ((buffer & 0x04) > 0) ReportEstimateCost = true;
            if ((buffer & 0x08) > 0) ReportEstimateCostOperation = true;
            if ((buffer & Key_LicensesView1) > 0) ReportMultiLevelBillMaterial = true;

            return true;
        }

        private bool ParseSQLServerVersion()
        {
            // Compares the key's SqlServerVersion code with the server in use. Code 0 accepts any
            // server. Code 21 passes when MyRegistry reports Azure; otherwise it is compared like
            // any other code and cannot match the local codes 0 to 10. A -1 from a failed decode
            // also ends in a mismatch.
            SqlServerVersion = GetKeyInteger(LicenseKey, Key_SqlVersion);

            // Database Server Version is Any
            if (SqlServerVersion == SqlServerAny)
            {
                return true;
            }

            if (SqlServerVersion == SqlServerAzure)
            {
                bool returnValue = MyRegistry.GetDatabaseIsSqlAzure(false, Resources.sKey1);
                if (returnValue)
                {
                    return true;
                }
            }

            int localServerVersion = 0;
            // Only the validating path asks the server; otherwise the key's own value is copied,
            // so the comparison below succeeds.
            if (ValidateKey)
            {
                MyOperatingSystem myOperatingSystem = new MyOperatingSystem();
                // Takes the major part of the version string: 15.0.2000.5 gives 15, which the
                // switch maps to SqlServer2019 (8). A non-numeric major part makes Convert.ToInt16
                // throw.
                int temp = Convert.ToInt16(myOperatingSystem.GetSqlServerVersion(string.Empty).Split('.')[0]);

                // SqlServer2000 = 1;
                // SqlServer2005 = 2;
                // SqlServer2008 = 3;
                // SqlServer2012 = 4;
                // SqlServer2014 = 5;
                // SqlServer2016 = 6;
                // SqlServer2017 = 7;
                // SqlServer2019 = 8;
                // SqlServer2022 = 9;

                switch (temp)
                {
                    // Majors outside 8 to 17 match no case and leave localServerVersion at 0. Code
                    // 0 already returned above, so the check then fails.
                    case 8: //SQL SERVER2000 = 1
                        localServerVersion = SqlServer2000;
                        break;
                    case 9: //SQL SERVER2005 = 2
                        localServerVersion = SqlServer2005;
                        break;
                    case 10://SQL SERVER2008 = 3
                        localServerVersion = SqlServer2008;
                        break;
                    case 11://SQL SERVER2012 = 4
                        localServerVersion = SqlServer2012;
                        break;
                    case 12://SQL SERVER2014 = 5
                        localServerVersion = SqlServer2014;
                        break;
                    case 13://SQL SERVER2016 = 6
                        localServerVersion = SqlServer2016;
                        break;
                    case 14://SQL SERVER2017 = 7
                        localServerVersion = SqlServer2017;
                        break;
                    case 15://SQL SERVER2019 = 8
                        localServerVersion = SqlServer2019;
                        break;
                    case 16://SQL SERVER2022 = 9
                        localServerVersion = SqlServer2022;
                        break;
                    case 17://SQL SERVER = 10
                        localServerVersion = SqlServerNext;
                        break;
                }
            }
            else
            {
                localServerVersion = SqlServerVersion;
            }

            if (localServerVersion != SqlServerVersion)
            {
                // Returning false makes ParseKey clear hasKeyBeenChecked, but the remaining fields
                // are still parsed.
                ErrorCatch.ShowMessageBox(Resources.StrMisMatchSQLServer, string.Empty, MessageBoxIcon.Asterisk);
                return false;
            }

            return true;
        }

        //Parse Windows Server Version

        private bool ParseWindowsServerVersion(bool skipTest)
        {
            // Records the decoded code, -1 when no row matched; nothing is compared with the
            // running system.
            WindowsServerVersion = GetKeyInteger(LicenseKey, Key_WindowsServerVersion);
            return true;

        }

        /// <summary>
        /// Builds myKeyArray from position and key-type pairs listed in position order 0 to 36, so
        /// myKeyArray[i] describes position i; CreateKey relies on that when it joins slots by
        /// index. Each slot starts with empty text.
        /// </summary>
        private void FillKeyArray()
        {
            // Index, Key_Type
            int[,] array = new int[LicenseKeySize, 2]
            {
                { Key_ProductCode,4 },
                { Key_Process1,1 },
                { Key_Process2,2 },
                { Key_Process3,3 },
                { Key_Process4,4 },
                { Key_FileTypes,1 },
                { Key_Options1,3 },
                { Key_Options2,4 },
                { Key_LicenseDate_Day,2 },
                { Key_Database2,2 },
                { Key_Database3,3 },

                { Key_CheckBit1,1 },
                
                { Key_Database5,1 },
                { Key_Reports,2 },
                { Key_LicenseDate_Month,1 },
                { Key_Database1,1 },
                { Key_LicensesView1,3 },
                { Key_LicenseDate_Year2,4 },
                { Key_TrialDays,2 },
                { Key_LicenseVersion1,3 },
                { Key_LicenseVersion2,4 },
                { Key_CheckBit2,1 },
                { Key_LicensesFull2,2 },
                { Key_LicenseDate_Year1,3 },
                { Key_SerialNumber3,3 },
                { Key_SerialNumber1,1 },
                { Key_SerialNumber2,2 },
                { Key_LicensesView2,4 },
                { Key_SerialNumber4,4 },
                { Key_SerialNumber6,2 },
                { Key_SerialNumber5,1 },
                
                { Key_Database4,4 },
                
                { Key_LicensesFull1,1 },
                { Key_CheckBit3,1 },
                { Key_Options3,2 },
                { Key_SqlVersion,4 },
                { Key_WindowsServerVersion,3 }
            };

            // GetLength(0) is 37, the row count declared through LicenseKeySize.
            for (int index = 0; index < array.GetLength(0); ++index)
            {
                int key = array[index, 0];
                int type = array[index, 1];
                myKeyArray.Add(new KeyArray(key, type, string.Empty));
            }
        }

        #endregion

        /// <summary>
        /// Per-position record: Key is the position, KeyType the table column (1 to 4) and Value
        /// the encoded text built by CreateKey. As a value type it is copied on every read from the
        /// list, which is why SetKeyType writes it back.
        /// </summary>
        internal struct KeyArray
        {
            public KeyArray(int setKey, int setKeyType, string setValue) : this()
            {
                Key = setKey;
                KeyType = setKeyType;
                Value = setValue;
            }

            public int Key { get; set; }
            public int KeyType { get; set; }
            public string Value { get; set; }
        }

        /// <summary>
        /// One row of encryptionArray, holding the four texts a row index can be written as, one
        /// for each key type.
        /// </summary>
        internal struct EncryptionValues
        {
            public EncryptionValues(string setType1, string setType2, string setType3, string setType4) : this()
            {
                Type1 = setType1;
                Type2 = setType2;
                Type3 = setType3;
                Type4 = setType4;
            }

            public string Type1 { get; set; }
            public string Type2 { get; set; }
            public string Type3 { get; set; }
            public string Type4 { get; set; }
        }

        /// <summary>
        /// Create a license key.
        /// <returns>License Key</returns>
        /// </summary>
        public string CreateKey()
        {
            // Encodes the current properties into a new key. Each CreateKey_ step and
            // Convert_KeyOptions call fills distinct positions, and together they write all 34
            // data positions, so their order among themselves does not change the result. Slot
            // values stay on the instance, so a second call writes over the first.
            string Key = string.Empty;

            // ProductCode, TrialDaysKey and the two server codes are stored directly as row
            // indexes, so each must be 0 to 32.
            bool _ = Convert_KeyOptions(Key_ProductCode, ProductCode);
            bool b = Convert_KeyOptions(Key_TrialDays, TrialDaysKey);
            bool b1 = Convert_KeyOptions(Key_SqlVersion, SqlServerVersion);
            bool b2 = Convert_KeyOptions(Key_WindowsServerVersion, WindowsServerVersion);

            CreateKey_Process();
            CreateKey_FileTypes();
            CreateKey_Options();
            CreateKey_Database();
            CreateKey_Reports();
            CreateKey_LicenseDate();
            CreateKey_LicenseVersion();
            CreateKey_Licenses();
            CreateKey_SerialNumber();

            // Joins slots by list index, which matches position because of FillKeyArray's order,
            // and leaves out the three check positions.
            for (int i = 0; i < LicenseKeySize; ++i)
            {
                if (i == Key_CheckBit1 || i == Key_CheckBit2 || i == Key_CheckBit3)
                {
                    continue;
                }
                Key += myKeyArray[i].Value;
            }

            // AddCheckDigits inserts the three digits into the gaps left by the loop above.
            return AddCheckDigits(Key);
        }

        private void CreateKey_Process()
        {
            // Packs five flags per position into bits 0x01 to 0x10 and writes each sum as a row
            // index, mirroring ParseProcess. The largest sum, 31, is within the 33 rows;
            // ProcessAssembly with ProcessCutoff gives 17.
            int value = 0;

            if (ProcessAssembly) value |= 0x01;
            if (ProcessBroach) value |= 0x02;
            if (ProcessBurr) value |= 0x04;
            if (ProcessCamcut) value |= 0x08;
            if (ProcessCutoff) value |= Key_LicensesView1;
            bool _ = Convert_KeyOptions(Key_Process1, value);

            value = 0;
            if (ProcessDrill) value |= 0x01;
            if (ProcessFlamecut) value |= 0x02;
            if (ProcessForm) value |= 0x04;
            if (ProcessGearcut) value |= 0x08;
            if (ProcessGrind) value |= Key_LicensesView1;
            bool b = Convert_KeyOptions(Key_Process2, value);

            value = 0;
            if (ProcessHoneLap) value |= 0x01;
            if (ProcessInspection) value |= 0x02;
            if (ProcessMill) value |= 0x04;
            if (ProcessMiscellaneous) value |= 0x08;
            if (ProcessNonTraditional) value |= Key_LicensesView1;
            bool b1 = Convert_KeyOptions(Key_Process3, value);

            value = 0;
            if (ProcessPresswork) value |= 0x01;
            if (ProcessStamp) value |= 0x02;
            if (ProcessTurn) value |= 0x04;
            if (ProcessTurretPunchPress) value |= 0x08;
            if (ProcessWeld) value |= Key_LicensesView1;
            bool b2 = Convert_KeyOptions(Key_Process4, value);
        }

        private void CreateKey_FileTypes()
        {
            // Mirror of ParseFileType using only four bits, so keys built here never set the 0x10
            // bit that ParseFileType rejects.
            int value = 0;
            if (FileTypePart) value |= 0x01;
            if (FileTypeQuote) value |= 0x02;
            if (FileTypeFeature) value |= 0x04;
            if (SolidModelSupport) value |= 0x08;
            bool _ = Convert_KeyOptions(Key_FileTypes, value);
        }

        private void CreateKey_Options()
        {
            // Mirror of ParseOptions; the third position writes only four bits, which keeps the
            // 0x10 bit that ParseOptions rejects clear.
            int value = 0;
            if (OptionsEnableLibrary) value |= 0x01;
            if (OptionsEnableProject) value |= 0x02;
            if (OptionsExport) value |= 0x04;
            if (OptionsImport) value |= 0x08;
            if (OptionsDongle) value |= Key_LicensesView1;
            // The result is not needed, because Convert_KeyOptions only reports what SetKeyType
            // returns, and that is always true.
            Convert_KeyOptions(Key_Options1, value);

            value = 0;
            if (OptionsWorkloadTool) value |= 0x01;
            if (OptionsUnlimitedLicenses) value |= 0x02;
            if (OptionsTrialLicense) value |= 0x04;
            if (OptionsEnableShopRateCalc) value |= 0x08;
            if (OptionsAllowDigitizer) value |= Key_LicensesView1;
            bool _ = Convert_KeyOptions(Key_Options2, value);

            value = 0;
            if (OptionsServerLicense) value |= 0x01;
            if (OptionsClientLicense) value |= 0x02;
            if (OptionsAttachments) value |= 0x04;
            if (OptionsCustomFields) value |= 0x08;
            bool b = Convert_KeyOptions(Key_Options3, value);
        }

        private void CreateKey_Database()
        {
            // Mirror of ParseDatabase: five positions, five bits each, 0x10 written as
            // Key_LicensesView1.
            int value = 0;
            if (DatabaseCostModelerBasic) value |= 0x01;
            if (DatabaseCurrency) value |= 0x02;
            if (DatabaseCustomer) value |= 0x04;
            if (DatabaseEngineering) value |= 0x08;
            if (DatabaseEstimator) value |= Key_LicensesView1;
            bool _ = Convert_KeyOptions(Key_Database1, value);

            value = 0;
            if (DatabaseFeature) value |= 0x01;
            if (DatabaseFixture) value |= 0x02;
            if (DatabaseGage) value |= 0x04;
            if (DatabaseGageFrequency) value |= 0x08;
            if (DatabaseIQBuilder) value |= Key_LicensesView1;
            bool b = Convert_KeyOptions(Key_Database2, value);

            value = 0;
            if (DatabaseMaterial) value |= 0x01;
            if (DatabaseMaterialHandling) value |= 0x02;
            if (DatabaseNotes) value |= 0x04;
            if (DatabasePlant) value |= 0x08;
            if (DatabasePurchasedItem) value |= Key_LicensesView1;
            bool b1 = Convert_KeyOptions(Key_Database3, value);

            value = 0;
            if (DatabaseSalesperson) value |= 0x01;
            if (DatabaseSecurity) value |= 0x02;
            if (DatabaseSpeedFeed) value |= 0x04;
            if (DatabaseStandard) value |= 0x08;
            if (DatabaseTerms) value |= Key_LicensesView1;
            bool b2 = Convert_KeyOptions(Key_Database4, value);

            value = 0;
            if (DatabaseVendor) value |= 0x01;
            if (DatabaseWorkCenter) value |= 0x02;
            if (DatabaseService) value |= 0x04;
            if (DatabaseMassUpdate) value |= 0x08;
            if (DatabaseCostModelerAdvanced) value |= Key_LicensesView1;
            bool b3 = Convert_KeyOptions(Key_Database5, value);
        }

        private void CreateKey_Reports()
        {
            // Mirror of ParseReports for the single reports position.
            int value = 0;
            if (ReportProcessPlan) value |= 0x01;
            if (ReportRouting) value |= 0x02;
            if (ReportEstimateCost) value |= 0x04;
            if (ReportEstimateCostOperation) value |= 0x08;
            if (ReportMultiLevelBillMaterial) value |= Key_LicensesView1;
            bool _ = Convert_KeyOptions(Key_Reports, value);
        }

        private void CreateKey_LicenseDate()
        {
            // Writes month and day as row indexes (1 to 12 and 1 to 31) and splits the year's last
            // two digits: 2015 gives 1 and 5, which ParseLicenseDate turns back into 2015. Only
            // those two digits are stored, and the year must print with four digits for the
            // Substring calls.
            var todaysDate = LicenseDate;
            string year = $"{todaysDate.Year}";

            string buffer1 = year.Substring(2, 1);
            string buffer2 = year.Substring(3, 1);

            int num1 = Convert.ToInt16(buffer1);
            int num2 = Convert.ToInt16(buffer2);

            bool _ = Convert_KeyOptions(Key_LicenseDate_Month, todaysDate.Month);
            bool b = Convert_KeyOptions(Key_LicenseDate_Day, todaysDate.Day);
            bool b1 = Convert_KeyOptions(Key_LicenseDate_Year1, num1);
            bool b2 = Convert_KeyOptions(Key_LicenseDate_Year2, num2);
        }

        private void CreateKey_LicenseVersion()
        {
            // Reads two-character numbers from Resources.sVersion at offsets 0 and 3, so that
            // string needs at least five characters with digits in those places. Each number
            // becomes a row index and must be 0 to 32.
            int temp1 = Convert.ToInt16(Resources.sVersion.Substring(0, 2));
            int temp2 = Convert.ToInt16(Resources.sVersion.Substring(3, 2));
            bool _ = Convert_KeyOptions(Key_LicenseVersion1, temp1);
            bool _1 = Convert_KeyOptions(Key_LicenseVersion2, temp2);
        }

        private void CreateKey_Licenses()
        {
            // BitConverter.GetBytes gives four bytes, lowest first on little-endian platforms, and
            // ToString writes them as hex pairs joined by dashes. The first two characters are
            // therefore the low byte: LicenseFull 26 gives 1A-00-00-00 and tokens 1 and A. Higher
            // bytes are dropped, so only 0 to 255 survive a round trip.
            byte[] licenseBuffer = BitConverter.GetBytes(LicenseFull);
            byte[] viewBuffer = BitConverter.GetBytes(LicenseView);

            string license = BitConverter.ToString(licenseBuffer);
            string view = BitConverter.ToString(viewBuffer);

            string licenses1 = Convert.ToString(license[0]);
            string licenses2 = Convert.ToString(license[1]);
            string views1 = Convert.ToString(view[0]);
            string views2 = Convert.ToString(view[1]);

            if (license.Length == 1)
            {
                licenses2 = licenses1;
                licenses1 = "0";
            }

            if (view.Length == 1)
            {
                views2 = views1;
                views1 = "0";
            }

            // CreateToken matches these hex characters against Type1 exactly, in the upper case
            // that BitConverter.ToString produces.
            bool _ = CreateToken(Key_LicensesFull1, licenses1);
            bool _1 = CreateToken(Key_LicensesFull2, licenses2);
            bool _2 = CreateToken(Key_LicensesView1, views1);
            bool _3 = CreateToken(Key_LicensesView2, views2);
        }

        private void CreateKey_SerialNumber()
        {
            // Left-pads SerialNumber to six characters, so 123 becomes 000123, then encodes each
            // character at its own position; characters after the sixth are ignored, and a null
            // SerialNumber throws.
            string buffer = SerialNumber.PadLeft(6, '0');
            string number1 = Convert.ToString(buffer[0]);
            string number2 = Convert.ToString(buffer[1]);
            string number3 = Convert.ToString(buffer[2]);
            string number4 = Convert.ToString(buffer[3]);
            string number5 = Convert.ToString(buffer[4]);
            string number6 = Convert.ToString(buffer[5]);

            bool _ = CreateToken(Key_SerialNumber1, number1);
            bool _1 = CreateToken(Key_SerialNumber2, number2);
            bool _2 = CreateToken(Key_SerialNumber3, number3);
            bool _3 = CreateToken(Key_SerialNumber4, number4);
            bool _4 = CreateToken(Key_SerialNumber5, number5);
            bool _5 = CreateToken(Key_SerialNumber6, number6);
        }

        // Digits Before adding check digits:
        // 12-Aa1-5BjN8D486s743a  C7M303S312 1A5K282J294A24642733C2211ZC604K282L2952913H2
        // 0        1        2        3        4      1        2        3        4      1
        // 0123456789012345678901234567890123456789012345678901234567890123456789012345678

        // Digits after inserted check digits:
        // 502W-12-Aa17-5BQj4N871D841Y86s743p7a4  b30143S313S3132 17A25K289282J52431294J181AD1324733v4C2141211Z3Q321C6004K281282L210254672954533G10H221
        // 0        1        2        3        4        5        6        7        8        9        10        1        2        3        4        5        6        7
        // 0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678
        private string AddCheckDigits(string stringIn)
        {
            // Splits the 34-character data string so that the digits land at Key_CheckBit1,
            // Key_CheckBit2 and Key_CheckBit3. d0 is characters 0 to 10, d1 is 11 to 19, d2 is 20
            // to 30 and d3 is the remaining three. Reassembled, that gives 11 + 1 + 9 + 1 + 11 + 1
            // + 3 = 37 characters with digits at 11, 21 and 33; the constants serve here only as
            // offsets and lengths.
            string d0 = stringIn.Substring(0, Key_CheckBit1);
            string d1 = stringIn.Substring(Key_CheckBit1, 9);
            string d2 = stringIn.Substring(Key_LicenseVersion2, Key_CheckBit1);
            string d3 = stringIn.Substring(Key_Database4);

            // Each digit covers only its own segment, and d3 feeds no digit.
            string digit1 = FindDigit(d0);
            string digit2 = FindDigit(d1);
            string digit3 = FindDigit(d2);

            string keyOut = $"{d0}{digit1}{d1}{digit2}{d2}{digit3}{d3}";
            return keyOut;
        }

        /// <summary>
        /// Sums each character's CodeToInt value times the LoopToWeight of its index, then reduces
        /// the total modulo Key_CheckBit1 (11). Remainders 1 to 9 become that digit, and 0 and 10
        /// both become 0. For example AB gives 1 * 5 + 2 * 10 = 25, and 25 mod 11 = 3, so the digit
        /// is 3.
        /// </summary>
        private string FindDigit(string stringIn)
        {
            string output;
            int length = stringIn.Length;
            int total = 0;

            for (int index = 0; index < length; ++index)
            {
                char buffer = stringIn[index];
                int digit = CodeToInt(buffer);
                int weight = LoopToWeight(index);
                int sum = digit * weight;
                total += sum;
            }

            // The remainder ranges from 0 to 10, and the check below folds 10 into 0 so the result
            // is always one character.
            int result = total % Key_CheckBit1;
            if (result > 0 && result <= 9)
            {
                output = $"{result}";
            }
            else
            {
                output = "0";
            }

            return output;
        }

        /// <summary>
        /// Maps a character to a value from 1 to 10. Digits 1 to 9 map to themselves and 0 maps to
        /// 10, while letters count A = 1 through J = 10 and then repeat from K and from U in either
        /// case, so Z gives 6. Any other character, such as a dash, counts as 10.
        /// </summary>
        private int CodeToInt(char buffer)
        {
            int digit;
            switch (buffer)
            {
                case '1':
                case 'A':
                case 'K':
                case 'U':
                case 'a':
                case 'k':
                case 'u':
                    digit = 1;
                    break;
                case '2':
                case 'B':
                case 'L':
                case 'V':
                case 'b':
                case 'l':
                case 'v':
                    digit = 2;
                    break;
                case '3':
                case 'C':
                case 'M':
                case 'W':
                case 'c':
                case 'm':
                case 'w':
                    digit = 3;
                    break;
                case '4':
                case 'D':
                case 'N':
                case 'X':
                case 'd':
                case 'n':
                case 'x':
                    digit = 4;
                    break;
                case '5':
                case 'E':
                case 'O':
                case 'Y':
                case 'e':
                case 'o':
                case 'y':
                    digit = 5;
                    break;
                case '6':
                case 'F':
                case 'P':
                case 'Z':
                case 'f':
                case 'p':
                case 'z':
                    digit = 6;
                    break;
                case '7':
                case 'G':
                case 'Q':
                case 'g':
                case 'q':
                    digit = 7;
                    break;
                case '8':
                case 'H':
                case 'R':
                case 'h':
                case 'r':
                    digit = 8;
                    break;
                case '9':
                case 'I':
                case 'S':
                case 'i':
                case 's':
                    digit = 9;
                    break;
                case '0':
                case 'J':
                case 'T':
                case 'j':
                case 't':
                    digit = 10;
                    break;
                default:
                    digit = 10;
                    break;
            }
            return digit;
        }

        /// <summary>
        /// Weight by index within a segment: index 0 gets 5, then indexes 1 to 10 count down from
        /// 10 to 1, and the pattern repeats every ten, so 11 gets 10 and 20 gets 1. Indexes above
        /// 50 get 10; the segments AddCheckDigits passes use at most indexes 0 to 10.
        /// </summary>
        private int LoopToWeight(int loop)
        {
            int weight;
            switch (loop)
            {
                case 1:
                case 11:
                case 21:
                case 31:
                case 41:
                    weight = 10;
                    break;
                case 2:
                case 12:
                case 22:
                case 32:
                case 42:
                    weight = 9;
                    break;
                case 3:
                case 13:
                case 23:
                case 33:
                case 43:
                    weight = 8;
                    break;
                case 4:
                case 14:
                case 24:
                case 34:
                case 44:
                    weight = 7;
                    break;
                case 5:
                case 15:
                case 25:
                case 35:
                case 45:
                    weight = 6;
                    break;
                case 0:
                case 6:
                case 16:
                case 26:
                case 36:
                case 46:
                    weight = 5;
                    break;
                case 7:
                case 17:
                case 27:
                case 37:
                case 47:
                    weight = 4;
                    break;
                case 8:
                case 18:
                case 28:
                case 38:
                case 48:
                    weight = 3;
                    break;
                case 9:
                case 19:
                case 29:
                case 39:
                case 49:
                    weight = 2;
                    break;
                case 10:
                case 20:
                case 30:
                case 40:
                case 50:
                    weight = 1;
                    break;
                default:
                    weight = 10;
                    break;
            }
            return weight;
        }
    }
}
