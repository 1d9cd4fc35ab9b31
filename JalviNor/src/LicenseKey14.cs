using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace JalviNor
{
  public class LicenseKey14
  {
    //
    // 44 keys with 4 different key types
    //
    internal struct KeyArray
    {
      public KeyArray(int setKey, int setKeyType, string setValue)
      {
        Key = setKey;
        KeyType = setKeyType;
        Value = setValue;
      }

      public int Key { get; set; }
      public int KeyType { get; set; }
      public string Value { get; set; }
    };

    internal struct EncryptionValues
    {
      public EncryptionValues(string setType1, string setType2, string setType3,
                              string setType4)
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
    };

    //
    // The license key has 44 characters. Each char corresponds to 
    // one of the following index.  Each index has a key type which is a
    // number between 1 and 4.  The key type is on the right side.
    //
    //  0  - 4   Product Code
    //  1  - 1   Options 4
    //  2  - 2
    //  3  - 3   Support End Date = YY/MM/DD in 6 bytes
    //  4  - 4
    //  5  - 1   Options 5
    //  6  - 3   Options 1    
    //  7  - 4   Options 2
    //  8  - 2   License Created Date = YY/MM/DD in 6 bytes
    //  9  - 2   Databases 2
    // 10  - 3   Databases 3
    // 11  - 1   Check Bit 
    // 12  - 1   Databases 5
    // 13  - 2   License Type (Floating license or single user license
    // 14  - 1 
    // 15  - 1   Databases 1
    // 16  - 3   License 2
    // 17  - 4
    // 18  - 2   Dongle Type
    // 19  - 3   License Version - the version of the licensing code (Current 14)
    // 20  - 4
    // 21  - 1   Check Bit 
    // 22  - 2   Licensed Full
    // 23  - 3   License Created Date = YY/MM/DD in 6 bytes
    // 24  - 3   Serial Number
    // 25  - 1   Serial Number
    // 26  - 2   Serial Number
    // 27  - 4   License View     
    // 28  - 4   Serial Number
    // 29  - 2   Serial Number
    // 30  - 1   Serial Number
    // 31  - 4   Databases 4
    // 32  - 1   Licensed Full
    // 33  - 1   Check Bit
    // 34  - 2   Options 3 
    // 35  - 4   SQL Version Requirement
    // 36  - 3   Windows Server Version Requirement
    // 37  - 4   3Dfx License Expire Day
    // 38  - 1   3Dfx License Expire Month
    // 39  - 2   3Dfx License Expire Year1
    // 40  - 3   3Dfx License Expire Year2
    // 41  - 4   3Dfx License Type
    // 42  - 2   3Dfx License 
    // 43  - 3   3Dfx License 

    public LicenseKey14(string setLicenseKey, bool setValidateKey = true)
    {
      hasKeyBeenChecked = false;
      LicenseCreatedDate = DateTime.Today;
      FillKeyArray();

      ValidateKey = setValidateKey;
      if (ValidateKey)
      {
        bool isNewKey = !string.IsNullOrEmpty(setLicenseKey);
        var table = new TableVersion();
        // Read the key from the database if none was passed in
        if (string.IsNullOrEmpty(setLicenseKey))
        {
          LicenseKey = table.GetLicenseKey();
          if (string.IsNullOrEmpty(LicenseKey))
            return;
        }
        else
          LicenseKey = setLicenseKey;

        if (Validate(isNewKey))
          hasKeyBeenChecked = true;
      }
      else
      {
        // Updates so we don't check for expired date
        LicenseKey = setLicenseKey;
        if (string.IsNullOrEmpty(LicenseKey))
          return;

        var ret = ParseLicenseVersion();
        if (LicenseVersion != 14)
          return;
        hasKeyBeenChecked = true;
      }

      if (hasKeyBeenChecked)
      {
        if (!ParseKey())
          hasKeyBeenChecked = false;
      }
    }

    public int ProductCode { get; set; }
    public string ProductName { get; set; }
    public string ProductNameShort { get; set; }

    public string SerialNumber { get; set; }
    public int LicenseVersion { get; set; }
    public DateTime LicenseCreatedDate { get; set; }
    public DateTime SupportEndDate { get; set; }
    public int LicenseFull { get; set; }
    public int LicenseView { get; set; }

    public bool FileTypePart { get; set; }
    public bool FileTypeQuote { get; set; }

    public bool DatabaseCustomer { get; set; }
    public bool DatabaseEngineering { get; set; }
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
    public bool DatabaseSpeedFeed { get; set; }
    public bool DatabaseStandard { get; set; }
    public bool DatabaseTerms { get; set; }
    public bool DatabaseVendor { get; set; }
    public bool DatabaseWorkCenter { get; set; }
    public bool DatabaseService { get; set; }
    public bool DatabaseCostModeler { get; set; }

    public bool ProcessAssembly { get; set; }

    public bool OptionsEnableLibrary { get; set; }
    public bool OptionsEnableProject { get; set; }
    public bool Option_EnableExport { get; set; }
    public bool Option_EnableImport { get; set; }
    public bool OptionsWorkloadTool { get; set; }
    public bool Option_LicenseUnlimited { get; set; }
    public bool Option_LicenseEnterprise { get; set; }
    public bool OptionsEnableShopRateCalc { get; set; }
    public bool OptionsServerLicense { get; set; }
    public bool OptionsClientLicense { get; set; }

    public int LicenseType { get; set; }
    public int DongleType { get; set; }

    public bool Option_3Dfx_PartCreate { get; set; }
    public bool Option_3Dfx_FeatureExtraction { get; set; }
    public bool Option_3Dfx_Assembly { get; set; }

    public bool Option_DisableAttachments { get; set; }
    public bool Option_DisableCustomFields { get; set; }
    public bool Option_DisableServerNameCheck { get; set; }
    public bool Option_DisablePrint { get; set; }

    public bool Option_DisableExpirationNotices { get; set; }
    public bool Option_DisableMainUsage { get; set; }

    public bool Option_EnableExportDesigner { get; set; }

    public bool Option_OemALDADEX { get; set; }
    public bool Option_OemHCL { get; set; }

    public int License3Dfx { get; set; }
    public int LicenseType_3Dfx { get; set; }
    public DateTime TrialEndDate_3Dfx { get; set; }

    public int SqlServerVersion { get; set; }

    public int WindowsServerVersion { get; set; }

    // These make it difficult to reverse engineer the keys if someone hacks 
    // in and changes some of the key bits, the check digits won't match.
    public string CheckBit1 { get; set; }
    public string CheckBit2 { get; set; }
    public string CheckBit3 { get; set; }

    public string LicenseKey { get; private set; }

    private bool ValidateKey { get; set; }

    public bool IsKeyValid()
    {
      return hasKeyBeenChecked;
    }

    public string CreateKey()
    {
      string tempKey = string.Empty;

      bool isTrue = Convert_KeyOptions(0, ProductCode);
      isTrue = Convert_KeyOptions(Key_SqlVersion, SqlServerVersion);
      isTrue = Convert_KeyOptions(Key_WindowsServerVersion, WindowsServerVersion);
      isTrue = Convert_KeyOptions(Key_DongleType, DongleType);
      isTrue = Convert_KeyOptions(Key_LicenseType, LicenseType);
      CreateKey_Options();
      CreateKey_Database();
      CreateKey_LicenseCreatedDate();
      CreateKey_SupportEndDate();
      CreateKey_LicenseVersion();
      CreateKey_Licenses();
      CreateKey_SerialNumber();
      CreateKey_License_3Dfx();

      for (int looper = 0; looper < 44; looper++)
      {
        // Skip out the check bits
        switch (looper)
        {
          case 11:
          case 21:
          case 33:
            continue;
        }
        tempKey += myKeyArray[looper].Value;
      }

      return AddCheckDigits(tempKey);
  }

    private int GetKeyType(int setKeyIndex)
    {
      foreach (KeyArray arr in myKeyArray)
      {
        if (arr.Key == setKeyIndex)
          return arr.KeyType;
      }
      return -1;
    }

    private bool SetKeyType(int setKeyIndex, string setValue)
    {
      for (int looper = 0; looper < 44; looper++)
      {
        KeyArray arr = myKeyArray[looper];
        if (arr.Key == setKeyIndex)
        {
          arr.Value = setValue;
          myKeyArray[looper] = arr;
        }
      }
      return true;
    }

    private bool Validate(bool isNewKey)
    {
      var table = new TableVersion();
      if (string.IsNullOrEmpty(LicenseKey))
      {
        ErrorCatch.ShowMessageBox(MTGlobals.NO_LICENSE_KEY, "", 
                                   MessageBoxIcon.Asterisk);
        return false;
      }

      if (37 == LicenseKey.Length)
      {
        ErrorCatch.ShowMessageBox("The license key is not valid for this version.", "",
                                  MessageBoxIcon.Asterisk);
        return false;
      }

      // LicenseKey must be size 44 and must have the check digit bits correct
      if (44 != LicenseKey.Length)
      {
        ErrorCatch.ShowMessageBox("The license should be 44 characters but this is " +
                                  LicenseKey.Length + " characters.", "", MessageBoxIcon.Asterisk);
        return false;
      }

      if (!LicenseKeyValidate.ValidateCheckDigits(LicenseKey))
      {
        ErrorCatch.ShowMessageBox(MTGlobals.CHECK_DIGITS_WRONG, "",
                                  MessageBoxIcon.Asterisk);
        return false;
      }

      if (isNewKey)
      {
        if (!CheckDate())
          return false;
      }

      if (!isNewKey)
      {
        // Now we will cross check against the key in the database licensekey table
        string checkKey = Encryption.Decrypt(table.GetKey4(), MTGlobals.CONSTANT_KEY);
        if (string.CompareOrdinal(LicenseKey, checkKey) != 0)
        {
          ErrorCatch.ShowMessageBox(MTGlobals.LICENSEKEY_CHECK_ERROR, "",
                                    MessageBoxIcon.Asterisk);
          return false;
        }
      }

      // Finally we will make sure the license version is right
      int version = GetKeyInteger(LicenseKey, Key_LicenseVersion);
      if (version < 0)
        return false;

      if (version != 14)
      {
        ErrorCatch.ShowMessageBox(MTGlobals.LICENSE_CODE_OUTOFDATE, "",
                                  MessageBoxIcon.Asterisk);
        return false;
      }

      return true;
    }

    bool CheckDate()
    {
      if (!ParseLicenseCreatedDate())
      {
        ErrorCatch.ShowMessageBox(MTGlobals.LICENSE_CHECK_ERROR, "",
                                  MessageBoxIcon.Asterisk);
        return false;
      }

      if (Convert.ToInt16((DateTime.Today - LicenseCreatedDate).TotalDays) > 30)
      {
        ErrorCatch.ShowMessageBox(MTGlobals.LICENSE_NOT_APPLICABLE, "", 
                                   MessageBoxIcon.Asterisk);
        return false;
      }

      return true;
    }

    // Go through our key looking for character at index that applies to type for that index
    // and then we can translate back into the common token (Type1)
    string GetKeyString(string setLicenseKey, int setKeyIndex)
    {
      // Get the character in the license key token at setKeyIndex - this should always be a char that exists in our encryptionArray
      string token = Convert.ToString(Convert.ToChar(setLicenseKey[setKeyIndex]));
      // Get the key type for setKeyIndex
      int type = GetKeyType(setKeyIndex);
      return TranslateToken(token, type);
    }

    // Now with the token and type, go through the encryptionArray for each 
    // encryptionArray[0].Type1
    // encryptionArray[0].Type2
    // encryptionArray[0].Type3
    // encryptionArray[0].Type4
    // to locate the index in encryption array that the token (from the license key itself) represents
    int GetKeyInteger(string setLicenseKey, int setKeyIndex)
    {
      char buffer = Convert.ToChar(setLicenseKey[setKeyIndex]);
      string tempLic = string.Format("{0}", buffer);

      int keyType = GetKeyType(setKeyIndex);
      for (int looper = 0; looper < LicenseEncryptionTypes; looper++)
      {
        string type;
        if (keyType == 1)
          type = encryptionArray[looper].Type1;
        else if (keyType == 2)
          type = encryptionArray[looper].Type2;
        else if (keyType == 3)
          type = encryptionArray[looper].Type3;
        else if (keyType == 4)
          type = encryptionArray[looper].Type4;
        else
          return -1;

        if (string.Compare(tempLic, type,
                           StringComparison.OrdinalIgnoreCase) == 0)
        {
          return looper;
        }
      }
      return -1;
    }

    // The value is an index into the encryptionArray, and the token
    // for the key type of setKeyIndex is written to the license key
    bool Convert_KeyOptions(int setKeyIndex, int keyOptions)
    {
      int currentType = GetKeyType(setKeyIndex);
      string newKeyOption = string.Empty;
      switch (currentType)
      {
        case 1: newKeyOption = encryptionArray[keyOptions].Type1; break;
        case 2: newKeyOption = encryptionArray[keyOptions].Type2; break;
        case 3: newKeyOption = encryptionArray[keyOptions].Type3; break;
        case 4: newKeyOption = encryptionArray[keyOptions].Type4; break;
      }
      if (!SetKeyType(setKeyIndex, newKeyOption))
        return false;

      return true;
    }

    // Same as convert key options, but starts from the common token (Type1)
    // and writes the token for the key type of setKeyIndex
    bool CreateToken(int setKeyIndex, string keyOptions)
    {
      int keyType = GetKeyType(setKeyIndex);
      for (int looper = 0; looper < LicenseEncryptionTypes; looper++)
      {
        string correctType;
        if (keyType == 1)
          correctType = encryptionArray[looper].Type1;
        else if (keyType == 2)
          correctType = encryptionArray[looper].Type2;
        else if (keyType == 3)
          correctType = encryptionArray[looper].Type3;
        else if (keyType == 4)
          correctType = encryptionArray[looper].Type4;
        else
          return false;

        if (string.CompareOrdinal(keyOptions, encryptionArray[looper].Type1) == 0)
        {
          if (!SetKeyType(setKeyIndex, correctType))
            return false;
        }
      }
      return true;
    }

    private string TranslateToken(string token, int type)
    {
      for (int looper = 0; looper < encryptionArray.Length; looper++)
      {
        string data;
        switch (type)
        {
          case 1: data = encryptionArray[looper].Type1; break;
          case 2: data = encryptionArray[looper].Type2; break;
          case 3: data = encryptionArray[looper].Type3; break;
          case 4: data = encryptionArray[looper].Type4; break;
          default: return string.Empty;
        }

        if (string.Compare(token, data,
                           StringComparison.OrdinalIgnoreCase) == 0)
          return encryptionArray[looper].Type1;
      }
      return string.Empty;
    }

    // This is called if the key has the correct check digits and not expired
    bool ParseKey()
    {
      //
      // 1. Get the product code
      //

      if (!ParseProductCode())
        return false;

      //
      // 2. Get the product name
      //
      if (!ParseProductName())
        return false;

      //
      // 3. Get the Serial Number
      //
      if (!ParseSerialNumber())
        return false;

      //
      // 4. Get the license version- this is the encryption license version so previous and updated dlls know exactly how to read the key
      //
      if (!ParseLicenseVersion())
        return false;

      //
      // 5. Get the end user license type - Single User Version or a floating license
      //
      if (!ParseLicenseType())
        return false;

      //
      // 6. Get the dongle type
      //
      if (!ParseDongleType())
        return false;

      //
      // 7. Get the date that this key was created, which may be different than when the end user unlocks it
      //    This is important because unlocked keys are only good for 30 days
      //
      if (!ParseLicenseCreatedDate())
        return false;

      //
      // 8. Get the support end date for this key - this is the date that their support and warranty expires
      //
      if (!ParseSupportEndDate())
        return false;

      //
      // 9. Get the number of licenses in the key
      //
      if (!ParseLicenseFull())
        return false;

      //
      // 10. Get the number of licenses that will actually be used
      //
      if (!ParseLicenseView())
        return false;

      if (!ParseDatabase())
        return false;

      //
      // 11. Get the option string which is how we disable or enable features
      //
      if (!ParseOptions())
        return false;

      //
      //
      // 13. Get the SQL Server version requirement - if specified
      //
      if (!ParseSQLServerVersion())
        hasKeyBeenChecked = false;

      //
      // 14. Get the Windows Server version requirement - if specified
      //
      if (!ParseWindowsServerVersion(true))
        return false;

      //
      // Get the check bits - these have been assigned but should never be needed once
      // we validate the key
      //
      if (!ParseCheckBits())
        return false;

      // 3Dfx options for file types
      if (!Parse_3Dfx())
        return false;

      return true;
    }

    //
    // The product code
    //
    bool ParseProductCode()
    {
      int buffer = GetKeyInteger(LicenseKey, 0);
      if (buffer < 0)
        return false;
      ProductCode = buffer;
      return true;
    }

    //
    // Each product code number has an actual product name associated with it
    //
    bool ParseProductName()
    {
      if (ProductCode >= productName.Length)
      {
        return false;
      }
      ProductName = productName[ProductCode];
      ProductNameShort = productNameShort[ProductCode];
      return true;
    }

    //
    // The Serial Number is read from six key positions
    //
    bool ParseSerialNumber()
    {
      string serialBuffer1 = GetKeyString(LicenseKey, 25);
      string serialBuffer2 = GetKeyString(LicenseKey, 26);
      string serialBuffer3 = GetKeyString(LicenseKey, 24);
      string serialBuffer4 = GetKeyString(LicenseKey, 28);
      string serialBuffer5 = GetKeyString(LicenseKey, 30);
      string serialBuffer6 = GetKeyString(LicenseKey, 29);

      if (string.IsNullOrEmpty(serialBuffer1) || string.IsNullOrEmpty(serialBuffer2) ||
          string.IsNullOrEmpty(serialBuffer3) ||
          string.IsNullOrEmpty(serialBuffer4) || string.IsNullOrEmpty(serialBuffer5) ||
          string.IsNullOrEmpty(serialBuffer6))
        return false;

      SerialNumber = serialBuffer1 + serialBuffer2 + serialBuffer3 + serialBuffer4 +
                     serialBuffer5 + serialBuffer6;
      return true;
    }

    //
    // The license version is always the current version in this source and not
    // configurable.  The idea is we can add new tokens that do new things and
    // be backwards compatible with all the previous dll types
    //
    bool ParseLicenseVersion()
    {
      // Security version required for checking and reading key
      int version = GetKeyInteger(LicenseKey, Key_LicenseVersion);
      if (version < 0)
        return false;
      LicenseVersion = version;
      return true;
    }

    //
    // Single/Enterprise
    //
    bool ParseLicenseType()
    {
      // Do they have license floating license or single user license
      int licenseType = GetKeyInteger(LicenseKey, Key_LicenseType);
      if (licenseType < 0)
        return false;
      LicenseType = licenseType;
      return true;
    }

    //
    // Dongle type
    //
    bool ParseDongleType()
    {
      int dongleType = GetKeyInteger(LicenseKey, Key_DongleType);
      if (dongleType < 0)
        return false;
      DongleType = dongleType;
      return true;
    }

    //
    // The created date of the key is read and stored for later use.  The users have
    // to unlock the software right away or by some period of time, so if restored with
    // an updated date will be longer to unlock.
    //
    bool ParseLicenseCreatedDate()
    {
      // Formatted with MMDDYY
      int month = GetKeyInteger(LicenseKey, Key_LicenseCreatedDate_Month);
      int day = GetKeyInteger(LicenseKey, Key_LicenseCreatedDate_Day);
      int year1 = GetKeyInteger(LicenseKey, Key_LicenseCreatedDate_Year1);
      int year2 = GetKeyInteger(LicenseKey, Key_LicenseCreatedDate_Year2);
      int year = 2000 + year1 * 10 + year2;
      LicenseCreatedDate = new DateTime(year, month, day);
      return true;
    }

    //
    // The support end date is read and stored for cross checking against program values
    //
    bool ParseSupportEndDate()
    {
      // Formatted with MMDDYY
      int month = GetKeyInteger(LicenseKey, Key_SupportEndDate_Month);
      int day = GetKeyInteger(LicenseKey, Key_SupportEndDate_Day);
      int year1 = GetKeyInteger(LicenseKey, Key_SupportEndDate_Year1);
      int year2 = GetKeyInteger(LicenseKey, Key_SupportEndDate_Year2);
      int year = 2000 + year1 * 10 + year2;
      SupportEndDate = new DateTime(year, month, day);
      return true;
    }

    //
    // The number of full licenses, stored as two hex tokens
    //
    bool ParseLicenseFull()
    {
      // Licenses that user can buy
      string licenseNumberOne = GetKeyString(LicenseKey, 32);
      string licenseNumberTwo = GetKeyString(LicenseKey, 22);
      if (string.IsNullOrEmpty(licenseNumberOne) || string.IsNullOrEmpty(licenseNumberTwo))
        return false;

      string fullBuffer = string.Empty;
      fullBuffer = licenseNumberOne + licenseNumberTwo;
      LicenseFull = Convert.ToInt16(fullBuffer, 16);
      return true;
    }

    //
    // This is the number of licenses the key unlocked
    // 
    bool ParseLicenseView()
    {
      string viewBuffer1 = GetKeyString(LicenseKey, 16);
      string viewBuffer2 = GetKeyString(LicenseKey, 27);

      if (string.IsNullOrEmpty(viewBuffer1) || string.IsNullOrEmpty(viewBuffer2))
        return false;

      string buffer = string.Empty;
      buffer = viewBuffer1 + viewBuffer2;

      LicenseView = Convert.ToInt16(buffer, 16);
      return true;
    }

    private bool Parse_3Dfx()
    {
      //
      // Get the 3Dfx license type
      //
      if (!Parse_3Dfx_LicenseType())
        return false;

      //
      // # 3Dfx licenses unlocked
      //
      if (!Parse_3Dfx_License())
        return false;

      //
      // 3Dfx trial end date
      //
      if (!Parse_3Dfx_TrialEndDate())
        return false;

      return true;
    }

    private bool Parse_3Dfx_LicenseType()
    {
      int licenseType = GetKeyInteger(LicenseKey, Key_LicenseType_3Dfx);
      if (licenseType < 0)
        return false;
      LicenseType_3Dfx = licenseType;
      return true;
    }

    private bool Parse_3Dfx_License()
    {
      string licenseNumberOne = GetKeyString(LicenseKey, Key_Licenses3Dfx1);
      string licenseNumberTwo = GetKeyString(LicenseKey, Key_Licenses3Dfx2);
      if (string.IsNullOrEmpty(licenseNumberOne) || string.IsNullOrEmpty(licenseNumberTwo))
        return false;

      var fullBuffer = licenseNumberOne + licenseNumberTwo;
      License3Dfx = Convert.ToInt16(fullBuffer, 16);
      return true;
    }

    private bool Parse_3Dfx_TrialEndDate()
    {
      int month = GetKeyInteger(LicenseKey, Key_3DfxTrialEndDate_Month);
      int day = GetKeyInteger(LicenseKey, Key_3DfxTrialEndDate_Day);
      int year1 = GetKeyInteger(LicenseKey, Key_3DfxTrialEndDate_Year1);
      int year2 = GetKeyInteger(LicenseKey, Key_3DfxTrialEndDate_Year2);
      int year = 2000 + year1 * 10 + year2;
      TrialEndDate_3Dfx = new DateTime(year, month, day);
      return true;
    }

    //
    // Each bit in the int value read from the key is looped through to try and
    // locate the token for the set value, which will always be between 0 and 31,
    // which means bits 1, 2, 4, 8 and 16
    //
    bool ParseDatabase()
    {
      // Customer
      DatabaseCustomer = false;
      DatabaseEngineering = false;
      int database = GetKeyInteger(LicenseKey, 15);
      if ((database & 1) > 0)
      {
        return false;
      }
      if ((database & 2) > 0)
      {
        return false;
      }
      if ((database & 4) > 0)
      {
        DatabaseCustomer = true;
      }
      if ((database & 8) > 0)
      {
        DatabaseEngineering = true;
      }
      if ((database & 16) > 0)
      {
        return false;
      }

      // Part
      // Always a Part table
      // Fixture
      DatabaseFixture = false;
      DatabaseGage = false;
      DatabaseGageFrequency = false;
      DatabaseIQBuilder = false;
      database = GetKeyInteger(LicenseKey, 9);
      if ((database & 1) > 0)
      {
        return false;
      }
      if ((database & 2) > 0)
      {
        DatabaseFixture = true;
      }
      if ((database & 4) > 0)
      {
        DatabaseGage = true;
      }
      if ((database & 8) > 0)
      {
        DatabaseGageFrequency = true;
      }
      if ((database & 16) > 0)
      {
        DatabaseIQBuilder = true;
      }

      // PurchaseItem
      DatabaseMaterial = false;
      DatabaseMaterialHandling = false;
      DatabaseNotes = false;
      DatabasePlant = false;
      DatabasePurchasedItem = false;
      database = GetKeyInteger(LicenseKey, 10);
      if ((database & 1) > 0)
      {
        DatabaseMaterial = true;
      }
      if ((database & 2) > 0)
      {
        DatabaseMaterialHandling = true;
      }
      if ((database & 4) > 0)
      {
        DatabaseNotes = true;
      }
      if ((database & 8) > 0)
      {
        DatabasePlant = true;
      }
      if ((database & 16) > 0)
      {
        DatabasePurchasedItem = true;
      }

      // SalesPerson
      DatabaseSalesperson = false;
      DatabaseSpeedFeed = false;
      DatabaseStandard = false;
      DatabaseTerms = false;
      database = GetKeyInteger(LicenseKey, 31);
      if ((database & 1) > 0)
      {
        DatabaseSalesperson = true;
      }
      if ((database & 2) > 0)
      {
        return false;
      }
      if ((database & 4) > 0)
      {
        DatabaseSpeedFeed = true;
      }
      if ((database & 8) > 0)
      {
        DatabaseStandard = true;
      }
      if ((database & 16) > 0)
      {
        DatabaseTerms = true;
      }

      // Vendor
      DatabaseVendor = false;
      DatabaseWorkCenter = false;
      DatabaseService = false;
      DatabaseCostModeler = false;
      database = GetKeyInteger(LicenseKey, 12);
      if ((database & 1) > 0)
      {
        DatabaseVendor = true;
      }
      if ((database & 2) > 0)
      {
        DatabaseWorkCenter = true;
      }
      if ((database & 4) > 0)
      {
        DatabaseService = true;
      }
      if ((database & 8) > 0)
      {
        return false;
      }
      if ((database & 16) > 0)
      {
        DatabaseCostModeler = true;
      }

      return true;
    }

    bool ParseOptions()
    {
      OptionsEnableLibrary = false;
      OptionsEnableProject = false;
      Option_EnableExport = false;
      Option_EnableImport = false;
      Option_LicenseEnterprise = false;
      int options1 = GetKeyInteger(LicenseKey, 6);
      OptionsEnableLibrary = true;
      if ((options1 & 2) > 0)
      {
        OptionsEnableProject = true;
      }
      if ((options1 & 4) > 0)
      {
        Option_EnableExport = true;
      }
      if ((options1 & 8) > 0)
      {
        Option_EnableImport = true;
      }
      if ((options1 & 16) > 0)
      {
        Option_LicenseEnterprise = true;
      }

      OptionsWorkloadTool = false;
      Option_LicenseUnlimited = false;
      OptionsEnableShopRateCalc = false;
      Option_DisableServerNameCheck = false;
      int options2 = GetKeyInteger(LicenseKey, 7);
      if ((options2 & 1) > 0)
      {
        OptionsWorkloadTool = true;
      }
      if ((options2 & 2) > 0)
      {
        Option_LicenseUnlimited = true;
      }
      if ((options2 & 8) > 0)
      {
        OptionsEnableShopRateCalc = true;
      }
      if ((options2 & 16) > 0)
      {
        Option_DisableServerNameCheck = true;
      }

      OptionsServerLicense = false;
      OptionsClientLicense = false;
      Option_DisableExpirationNotices = false;
      Option_DisableAttachments = false;
      Option_DisableCustomFields = false;
      int options3 = GetKeyInteger(LicenseKey, 34);
      if ((options3 & 1) > 0)
      {
        OptionsServerLicense = true;
      }
      if ((options3 & 2) > 0)
      {
        OptionsClientLicense = true;
      }
      if ((options3 & 4) > 0)
      {
        Option_DisableExpirationNotices = true;
      }
      if ((options3 & 8) > 0)
      {
        Option_DisableAttachments = true;
      }
      if ((options3 & 16) > 0)
      {
        Option_DisableCustomFields = true;
      }

      ProcessAssembly = false;
      Option_DisablePrint = false;
      Option_DisableMainUsage = false;
      Option_EnableExportDesigner = false;
      Option_OemALDADEX = false;
      int options4 = GetKeyInteger(LicenseKey, 1);
      if ((options4 & 1) > 0)
      {
        ProcessAssembly = true;
      }
      if ((options4 & 2) > 0)
      {
        Option_DisablePrint = true;
      }
      if ((options4 & 4) > 0)
      {
        Option_DisableMainUsage = true;
      }
      if ((options4 & 8) > 0)
      {
        Option_EnableExportDesigner = true;
      }
      if ((options4 & 16) > 0)
      {
        Option_OemALDADEX = true;
      }

      FileTypePart = false;
      FileTypeQuote = false;
      Option_3Dfx_PartCreate = false;
      Option_3Dfx_FeatureExtraction = false;
      Option_3Dfx_Assembly = false;
      int options5 = GetKeyInteger(LicenseKey, 5);
      if ((options5 & 1) > 0)
      {
        FileTypePart = true;
      }
      if ((options5 & 2) > 0)
      {
        FileTypeQuote = true;
      }
      if ((options5 & 4) > 0)
      {
        Option_3Dfx_PartCreate = true;
      }
      if ((options5 & 8) > 0)
      {
        Option_3Dfx_FeatureExtraction = true;
      }
      if ((options5 & 16) > 0)
      {
        Option_3Dfx_Assembly = true;
      }

      return true;
    }

    bool ParseCheckBits()
    {
      // These check bits make it more difficult to create a pirate
      // key generator to produce keys with the security bits that are valid
      CheckBit1 = GetKeyString(LicenseKey, Key_CheckBit1);
      CheckBit2 = GetKeyString(LicenseKey, 21);
      CheckBit3 = GetKeyString(LicenseKey, 33);
      if (string.IsNullOrEmpty(CheckBit1) || string.IsNullOrEmpty(CheckBit2) ||
          string.IsNullOrEmpty(CheckBit3))
      {
        return false;
      }
      return true;
    }

    //
    // If the key has a version delineation, then a check
    // is performed to read the SQL Server and compare against the key version
    //
    bool ParseSQLServerVersion()
    {
      // DB version/Windows Server required for checking and reading key
      SqlServerVersion = GetKeyInteger(LicenseKey, Key_SqlVersion);
      if (SqlServerVersion == SqlServerAny)
        return true;

      if (SqlServerVersion == SqlServerAzure)
      {
        var isAzure = MyRegistry.GetDatabaseIsSqlAzure(false, "LicenseKey14");
        if (isAzure)
          return true;
      }

      var serverVersion = SqlServerAny;
      var sqlVersion = "";
      if (ValidateKey)
      {
        // check SQL server version, from 8 to 17
        var op = new MyOperatingSystem();
        sqlVersion = op.GetSqlServerVersion("");
        var baseVersion = Convert.ToInt16(sqlVersion.Split('.')[0]);
        switch (baseVersion)
        {
          case 8:
            serverVersion = SqlServer2000;
            break;
          case 9:
            serverVersion = SqlServer2005;
            break;
          case 10:
            serverVersion = SqlServer2008;
            break;
          case 11:
            serverVersion = SqlServer2012;
            break;
          case 12:
            serverVersion = SqlServer2014;
            break;
          case 13:
            serverVersion = SqlServer2016;
            break;
          case 14:
            serverVersion = SqlServer2017;
            break;
          case 15:
            serverVersion = SqlServer2019;
            break;
          case 16:
            serverVersion = SqlServer2022;
            break;
          case 17:
            serverVersion = SqlServerNext;
            break;
        }
      }
      else
        serverVersion = SqlServerVersion;

      // Must match the required version
      if (serverVersion != SqlServerVersion)
      {
        ErrorCatch.ShowMessageBox(MTGlobals.SQL_REQUIRED_VERSION + sqlVersion + MTGlobals.SQL_MAY_NEED_CHANGE, "",
                                  MessageBoxIcon.Asterisk);
        return false;
      }

      return true;
    }

    //
    // The Windows Server version is only read, not checked
    //
    bool ParseWindowsServerVersion(bool skipTest)
    {
      WindowsServerVersion = GetKeyInteger(LicenseKey, Key_WindowsServerVersion);
      return true;
    }

    private void FillKeyArray()
    {
      // Fill this key array
      for (int looper = 0; looper < 44; looper++)
      {
        int index = looper;
        myKeyArray.Add(new KeyArray(index, 0, string.Empty));
      }

      // Set to the correct key type
      int[,] putKey = new int[,] {
                                  {0, 4 },  //  0  - 4   Product Code
                                  {1,1},    //  1  - 1   Options 4
		                              {2,2},    //  2  - 2   Support End Date = YY/MM/DD in 6 bytes
		                              {3,3},    //  3  - 3
		                              {4,4},    //  4  - 4
		                              {5,1},    //  5  - 1   Options 5
		                              {6,3},    //  6  - 3   Options 1    
		                              {7,4},    //  7  - 4   Options 2
		                              {8,2},    //  8  - 2   License Created Date = YY/MM/DD in 6 bytes
		                              {9,2},    //  9  - 2   Databases 2
		                              {10,3},   // 10  - 3   Databases 3
		                              {Key_CheckBit1,1},    // 11  - 1   Check Bit 
		                              {12,1},   // 12  - 1   Databases 5
		                              {13,2},   // 13  - 2   License Type (Floating license or single user license
		                              {14,1},   // 14  - 1   
		                              {15,1},   // 15  - 1   Databases 1
		                              {16,3},   // 16  - 3   License 2
		                              {17,4},   // 17  - 4   
		                              {18,2},   // 18  - 2   Dongle Type
		                              {19,3},   // 19  - 3   License Version
		                              {20,4},   // 20  - 4   
		                              {21,1},   // 21  - 1   Check Bit 
                                  {22,2},   // 22  - 2   Licensed Full
		                              {23,3},   // 23  - 3   License Created Date = YY/MM/DD in 6 bytes
		                              {24,3},   // 24  - 3   Serial Number
		                              {25,1},   // 25  - 1   Serial Number
		                              {26,2},   // 26  - 2   Serial Number
		                              {27,4},   // 27  - 4   License View     
                              		{28,4},   // 28  - 4   Serial Number
		                              {29,2},   // 29  - 2   Serial Number
		                              {30,1},   // 30  - 1   Serial Number
		                              {31,4},   // 31  - 4   Databases 4
                              		{32,1},   // 32  - 1   Licensed Full
		                              {33,1},   // 33  - 1   Check Bit
		                              {34,2},   // 34  - 2   Options 3 
                              		{35,4},   // 35  - 4   Sql Version required
                              		{36,3},   // 36  - 3   Windows Server Version required
                              		{37,4},   // 37  - 4   3Dfx License - Trial Expire Day
                              		{38,1},   // 38  - 1   3Dfx License - Trial Expire Month
                              		{39,2},   // 39  - 2   3Dfx License - Trial Expire Year1
                              		{40,3},   // 40  - 3   3Dfx License - Trial Expire Year2
		                              {41,4},   // 41  - 4   3Dfx License Type
		                              {42,2},   // 42  - 2   3Dfx License 
		                              {43,3},   // 43  - 3   3Dfx License 
    };

      for (int looper = 0; looper < 44; looper++)
      {
        int index = putKey[looper, 0];
        KeyArray arr = myKeyArray[index];
        arr.KeyType = putKey[looper, 1];
        myKeyArray[index] = arr;
      }
    }

    private void CreateKey_Options()
    {
      // bits from 1 to 16
      int optionsSpace = 0;
      if (OptionsEnableLibrary)
        optionsSpace |= 0x01;
      if (OptionsEnableProject)
        optionsSpace |= 0x02;
      if (Option_EnableExport)
        optionsSpace |= 0x04;
      if (Option_EnableImport)
        optionsSpace |= 0x08;
      if (Option_LicenseEnterprise)
        optionsSpace |= 0x10;

      bool isTrue = Convert_KeyOptions(6, optionsSpace);

      optionsSpace = 0;
      if (OptionsWorkloadTool)
        optionsSpace |= 0x01;
      if (Option_LicenseUnlimited)
        optionsSpace |= 0x02;
      if (OptionsEnableShopRateCalc)
        optionsSpace |= 0x08;
      if (Option_DisableServerNameCheck)
        optionsSpace |= 0x10;

      isTrue = Convert_KeyOptions(7, optionsSpace);

      optionsSpace = 0;
      if (OptionsServerLicense)
        optionsSpace |= 0x01;
      if (OptionsClientLicense)
        optionsSpace |= 0x02;
      if (Option_DisableExpirationNotices)
        optionsSpace |= 0x04;
      if (Option_DisableAttachments)
        optionsSpace |= 0x08;
      if (Option_DisableCustomFields)
        optionsSpace |= 0x10;

      isTrue = Convert_KeyOptions(34, optionsSpace);

      optionsSpace = 0;
      if (ProcessAssembly)
        optionsSpace |= 0x01;
      if (Option_DisablePrint)
        optionsSpace |= 0x02;
      if (Option_DisableMainUsage)
        optionsSpace |= 0x04;
      if (Option_EnableExportDesigner)
        optionsSpace |= 0x08;
      if (Option_OemALDADEX)
        optionsSpace |= 0x10;

      isTrue = Convert_KeyOptions(1, optionsSpace);

      optionsSpace = 0;
      if (FileTypePart)
        optionsSpace |= 0x01;
      if (FileTypeQuote)
        optionsSpace |= 0x02;
      if (Option_3Dfx_PartCreate)
        optionsSpace |= 0x04;
      if (Option_3Dfx_FeatureExtraction)
        optionsSpace |= 0x08;
      if (Option_3Dfx_Assembly)
        optionsSpace |= 0x10;

      isTrue = Convert_KeyOptions(5, optionsSpace);
    }

    //
    // Databases
    //
    private void CreateKey_Database()
    {
      // bits from 1 to 16
      int databaseOptions = 0;
      // Customer
      if (DatabaseCustomer)
        databaseOptions |= 4;
      if (DatabaseEngineering)
        databaseOptions |= 8;

      Convert_KeyOptions(15, databaseOptions);

      // Fixture
      databaseOptions = 0;
      // Part is always in
      if (DatabaseFixture)
        databaseOptions |= 2;
      if (DatabaseGage)
        databaseOptions |= 4;
      if (DatabaseGageFrequency)
        databaseOptions |= 8;
      if (DatabaseIQBuilder)
        databaseOptions |= 16;

      Convert_KeyOptions(9, databaseOptions);

      // PurchasedItem
      databaseOptions = 0;
      if (DatabaseMaterial)
        databaseOptions |= 1;
      if (DatabaseMaterialHandling)
        databaseOptions |= 2;
      if (DatabaseNotes)
        databaseOptions |= 4;
      if (DatabasePlant)
        databaseOptions |= 8;
      if (DatabasePurchasedItem)
        databaseOptions |= 16;

      bool isTrue = Convert_KeyOptions(10, databaseOptions);

      // Salesperson
      databaseOptions = 0;
      if (DatabaseSalesperson)
        databaseOptions |= 1;
      if (DatabaseSpeedFeed)
        databaseOptions |= 4;
      if (DatabaseStandard)
        databaseOptions |= 8;
      if (DatabaseTerms)
        databaseOptions |= 16;

      Convert_KeyOptions(31, databaseOptions);

      // Vendor
      databaseOptions = 0;
      if (DatabaseVendor)
        databaseOptions |= 1;
      if (DatabaseWorkCenter)
        databaseOptions |= 2;
      if (DatabaseService)
        databaseOptions |= 4;
      if (DatabaseCostModeler)
        databaseOptions |= 16;

      isTrue = Convert_KeyOptions(12, databaseOptions);
    }

    //
    // Setting various types of key options
    //
    private void CreateKey_LicenseCreatedDate()
    {
      // This function is a little tricky, first we need to
      // move the year into a substring buffer.
      DateTime date = LicenseCreatedDate;
      string yearString = string.Format("{0}", date.Year);

      // The third and fourth digit of the year
      string tempYear = yearString.Substring(2, 1);
      string tempYear2 = yearString.Substring(3, 1);

      // Now that we have the year, stored in two different integer
      // strings (from the parsing of the YYYY of the date.Year)
      // convert to integers and put into YY of MMDDYY
      int year1 = Convert.ToInt16(tempYear);
      int year2 = Convert.ToInt16(tempYear2);

      bool isTrue = Convert_KeyOptions(14, date.Month);
      isTrue = Convert_KeyOptions(8, date.Day);
      isTrue = Convert_KeyOptions(23, year1);
      isTrue = Convert_KeyOptions(17, year2);
    }

    private void CreateKey_SupportEndDate()
    {
      DateTime date = SupportEndDate;
      string yearString = string.Format("{0}", date.Year);

      string temp = yearString.Substring(2, 1);
      string temp2 = yearString.Substring(3, 1);

      int year1 = Convert.ToInt16(temp);
      int year2 = Convert.ToInt16(temp2);

      bool isTrue = Convert_KeyOptions(Key_SupportEndDate_Month, date.Month);
      isTrue = Convert_KeyOptions(2, date.Day);
      isTrue = Convert_KeyOptions(3, year1);
      isTrue = Convert_KeyOptions(4, year2);
    }

    private void CreateKey_LicenseVersion()
    {
      bool isTrue = Convert_KeyOptions(19, 14);
    }

    private void CreateKey_Licenses()
    {
      // The license counts are written as two hex token segments each
      Byte[] tempLic = BitConverter.GetBytes(LicenseFull);
      Byte[] tempView = BitConverter.GetBytes(LicenseView);

      string licenseFull = BitConverter.ToString(tempLic);
      string licenseView = BitConverter.ToString(tempView);

      // License 1
      string tempString1 = Convert.ToString(licenseFull[0]);
      string tempString2 = Convert.ToString(licenseFull[1]);
      string viewString1 = Convert.ToString(licenseView[0]);
      string viewString2 = Convert.ToString(licenseView[1]);

      // Pad a single character with a leading 0
      if (licenseFull.Length == 1)
      {
        tempString2 = tempString1;
        tempString1 = "0";
      }

      if (licenseView.Length == 1)
      {
        viewString2 = viewString1;
        viewString1 = "0";
      }

      bool isTrue = CreateToken(32, tempString1);
      isTrue = CreateToken(22, tempString2);
      isTrue = CreateToken(16, viewString1);
      isTrue = CreateToken(27, viewString2);
    }

    private void CreateKey_SerialNumber()
    {
      // Needs to be 6 digits, any left pad is with 0
      string serial = SerialNumber.PadLeft(6, '0');
      string serialBuffer1 = Convert.ToString(serial[0]);
      string serialBuffer2 = Convert.ToString(serial[1]);
      string serialBuffer3 = Convert.ToString(serial[2]);
      string serialBuffer4 = Convert.ToString(serial[3]);
      string serialBuffer5 = Convert.ToString(serial[4]);
      string serialBuffer6 = Convert.ToString(serial[5]);

      bool isTrue = CreateToken(25, serialBuffer1);
      isTrue = CreateToken(26, serialBuffer2);
      isTrue = CreateToken(24, serialBuffer3);
      isTrue = CreateToken(28, serialBuffer4);
      isTrue = CreateToken(30, serialBuffer5);
      isTrue = CreateToken(29, serialBuffer6);
    }

    private void CreateKey_License_3Dfx()
    {
      bool isTrue = Convert_KeyOptions(Key_LicenseType_3Dfx,
                                       LicenseType_3Dfx);

      // Encryption transformation
      Byte[] temp3Dfx = BitConverter.GetBytes(License3Dfx);
      string license3Dfx = BitConverter.ToString(temp3Dfx);

      // License 3Dfx
      string temp3DfxString1 = Convert.ToString(license3Dfx[0]);
      string temp3DfxString2 = Convert.ToString(license3Dfx[1]);

      // Pad a single character with a leading 0
      if (license3Dfx.Length == 1)
      {
        temp3DfxString2 = temp3DfxString1;
        temp3DfxString1 = "0";
      }

      isTrue = CreateToken(Key_Licenses3Dfx1, temp3DfxString1);
      isTrue = CreateToken(Key_Licenses3Dfx2, temp3DfxString2);

      //
      // 3Dfx_TrialEndDate
      //
      DateTime date_3Dfx = TrialEndDate_3Dfx;
      string yearString_3Dfx = string.Format("{0}", date_3Dfx.Year);

      string temp3DfxString1_3Dfx = yearString_3Dfx.Substring(2, 1);
      string temp3DfxString2_3Dfx = yearString_3Dfx.Substring(3, 1);

      // Now that we have the year, stored in two different integer
      // strings (from the parsing of the YYYY of the date.Year)
      // convert to integers and put into YY of MMDDYY
      int year1_3Dfx = Convert.ToInt16(temp3DfxString1_3Dfx);
      int year2_3Dfx = Convert.ToInt16(temp3DfxString2_3Dfx);

      isTrue = Convert_KeyOptions(Key_3DfxTrialEndDate_Month,
                                  date_3Dfx.Month);
      isTrue = Convert_KeyOptions(Key_3DfxTrialEndDate_Day,
                                  date_3Dfx.Day);
      isTrue = Convert_KeyOptions(Key_3DfxTrialEndDate_Year1,
                                  year1_3Dfx);
      Convert_KeyOptions(Key_3DfxTrialEndDate_Year2,
                         year2_3Dfx);
    }

    //
    // This function takes the 41 character key without the check digits
    // and inserts a check digit after each of the first three sections
    //
    string AddCheckDigits(string stringIn)
    {
      string string1 = stringIn.Substring(0, 11);
      string string2 = stringIn.Substring(11, 9);
      string string3 = stringIn.Substring(20, 11);
      string string4 = stringIn.Substring(31);

      string answer = FindDigit(string1);
      string answer2 = FindDigit(string2);
      string answer3 = FindDigit(string3);

      return string1 + answer + string2 + answer2 + string3 +
             answer3 + string4;
    }

    string FindDigit(string stringIn)
    {
      string returnString;
      int length = stringIn.Length;
      int addChars = 0;

      for (int looper = 0; looper < length; looper++)
      {
        char buffer = stringIn[looper];
        int intValue = CodeToInt(buffer);
        int weight = LoopToWeight(looper);
        int finalValue = intValue * weight;
        addChars += finalValue;
      }

      int value = addChars % 11;
      if ((value > 0) && (value <= 9))
        returnString = string.Format("{0}", value);
      else
        returnString = MTGlobals.LICENSE_OPT_1A;

      return returnString;
    }

    int CodeToInt(char buffer)
    {
      // Find the conversion of characters to weight numbers
      int weightNumber = 0;
      switch (buffer)
      {
        case '1':
        case 'A':
        case 'K':
        case 'U':
        case 'a':
        case 'k':
        case 'u':
          weightNumber = 1;
          break;
        case '2':
        case 'B':
        case 'L':
        case 'V':
        case 'b':
        case 'l':
        case 'v':
          weightNumber = 2;
          break;
        case '3':
        case 'C':
        case 'M':
        case 'W':
        case 'c':
        case 'm':
        case 'w':
          weightNumber = 3;
          break;
        case '4':
        case 'D':
        case 'N':
        case 'X':
        case 'd':
        case 'n':
        case 'x':
          weightNumber = 4;
          break;
        case '5':
        case 'E':
        case 'O':
        case 'Y':
        case 'e':
        case 'o':
        case 'y':
          weightNumber = 5;
          break;
        case '6':
        case 'F':
        case 'P':
        case 'Z':
        case 'f':
        case 'p':
        case 'z':
          weightNumber = 6;
          break;
        case '7':
        case 'G':
        case 'Q':
        case 'g':
        case 'q':
          weightNumber = 7;
          break;
        case '8':
        case 'H':
        case 'R':
        case 'h':
        case 'r':
          weightNumber = 8;
          break;
        case '9':
        case 'I':
        case 'S':
        case 'i':
        case 's':
          weightNumber = 9;
          break;
        case '0':
        case 'J':
        case 'T':
        case 'j':
        case 't':
          weightNumber = 10;
          break;
        default:
          weightNumber = 10;
          break;
      }
      return weightNumber;
    }

    int LoopToWeight(int loop)
    {
      // These are the multiplying digits, weight digits, to
      // multiply at each step of the message string
      int multiplier = 0;
      switch (loop)
      {
        case 1:
        case 11:
        case 21:
        case 31:
        case 41:
          multiplier = 10;
          break;
        case 2:
        case 12:
        case 22:
        case 32:
        case 42:
          multiplier = 9;
          break;
        case 3:
        case 13:
        case 23:
        case 33:
        case 43:
          multiplier = 8;
          break;
        case 4:
        case 14:
        case 24:
        case 34:
        case 44:
          multiplier = 7;
          break;
        case 5:
        case 15:
        case 25:
        case 35:
        case 45:
          multiplier = 6;
          break;
        case 0:
        case 6:
        case 16:
        case 26:
        case 36:
        case 46:
          multiplier = 5;
          break;
        case 7:
        case 17:
        case 27:
        case 37:
        case 47:
          multiplier = 4;
          break;
        case 8:
        case 18:
        case 28:
        case 38:
        case 48:
          multiplier = 3;
          break;
        case 9:
        case 19:
        case 29:
        case 39:
        case 49:
          multiplier = 2;
          break;
        case 10:
        case 20:
        case 30:
        case 40:
        case 50:
          multiplier = 1;
          break;
        default:
          multiplier = 10;
          break;
      }

      return multiplier;
    }

    Boolean hasKeyBeenChecked;
    readonly List<KeyArray> myKeyArray = new List<KeyArray>();

    private const int LicenseEncryptionTypes = 33;
    //
    // Key type 1.  Default key type and also called Integer in source arrays,
    // lookups, and search algorithms.
    //
    private const int KeyType_1 = 1;
    private const int KeyType_2 = 2;
    private const int KeyType_3 = 3;
    private const int KeyType_4 = 4;

    // The license key array that holds the bits for comparison
    // and tabulation, decryption, encryption, and conversion

    private const int Key_ProductCode = 0;
    private const int Key_Options4 = 1;
    private const int Key_SupportEndDate_Day = 2;
    private const int Key_SupportEndDate_Year1 = 3;
    private const int Key_SupportEndDate_Year2 = 4;

    private const int Key_Options5 = 5;
    private const int Key_Options1 = 6;
    private const int Key_Options2 = 7;

    private const int Key_LicenseCreatedDate_Day = 8;

    private const int Key_Database2 = 9;
    private const int Key_Database3 = 10;

    private const int Key_CheckBit1 = 11;

    private const int Key_Database5 = 12;

    private const int Key_LicenseType = 13;
    private const int Key_LicenseCreatedDate_Month = 14;
    private const int Key_Database1 = 15;
    private const int Key_LicensesView1 = 16;
    private const int Key_LicenseCreatedDate_Year2 = 17;
    private const int Key_DongleType = 18;
    private const int Key_LicenseVersion = 19;
    private const int Key_SupportEndDate_Month = 20;

    private const int Key_CheckBit2 = 21;

    private const int Key_LicensesFull2 = 22;

    private const int Key_LicenseCreatedDate_Year1 = 23;

    private const int Key_SerialNumber3 = 24;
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

    private const int Key_SqlVersion = 35;

    private const int Key_WindowsServerVersion = 36;

    private const int Key_3DfxTrialEndDate_Day = 37;
    private const int Key_3DfxTrialEndDate_Month = 38;
    private const int Key_3DfxTrialEndDate_Year1 = 39;
    private const int Key_3DfxTrialEndDate_Year2 = 40;

    private const int Key_LicenseType_3Dfx = 41;
    private const int Key_Licenses3Dfx1 = 42;
    private const int Key_Licenses3Dfx2 = 43;

    private const int SqlServerAny = 0;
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
    private const int SqlServerAzure = 21;

    // Token table: Type1 is the common token, Type2 to Type4 are the
    // tokens written to the license key for each key type
    private readonly EncryptionValues[] encryptionArray = {
                					new EncryptionValues("D", "4", "7", "1"), 	// 0 D
	                				new EncryptionValues("Y", "5", "8", "7"), 	// 1 Y
	                				new EncryptionValues("N", "6", "9", "6"), 	// 2 N
	                				new EncryptionValues("A", "7", "1", "3"), 	// 3 A
	                				new EncryptionValues("M", "8", "2", "9"), 	// 4 M
             					  new EncryptionValues("O", "9", "3", "8"), 	// 5 O
						            new EncryptionValues("V", "A", "4", "4"), 	// 6 V
						            new EncryptionValues("M", "B", "5", "2"), 	// 7 M 
						            new EncryptionValues("R", "C", "6", "7"), 	// 8 R
				                new EncryptionValues("B", "D", "7", "5"), 	// 9 B
				                new EncryptionValues("L", "E", "8", "6"), 	//10 L 
				                new EncryptionValues("X", "F", "9", "6"), 	//11 X
				                new EncryptionValues("S", "G", "A", "8"), 	//12 S
				                new EncryptionValues("G", "H", "B", "7"), 	//13 G
                				new EncryptionValues("F", "I", "C", "2"), 	//14 F
				                new EncryptionValues("U", "J", "D", "3"), 	//15 U
				                new EncryptionValues("Z", "K", "E", "4"), 	//16 Z
				                new EncryptionValues("C", "L", "F", "5"), 	//17 C
				                new EncryptionValues("P", "M", "G", "7"), 	//18 P
				                new EncryptionValues("W", "N", "H", "5"), 	//19 W
				                new EncryptionValues("T", "O", "I", "6"), 	//20 T
       						      new EncryptionValues("E", "P", "J", "7"), 	//21 E
				                new EncryptionValues("Q", "Q", "K", "9"), 	//22 Q
           						  new EncryptionValues("O", "R", "L", "4"), 	//23 O
				                new EncryptionValues("J", "S", "M", "5"), 	//24 J 
				                new EncryptionValues("H", "T", "N", "3"), 	//25 H 
				                new EncryptionValues("N", "U", "O", "5"), 	//26 N 
				                new EncryptionValues("A", "V", "P", "1"), 	//27 A
				                new EncryptionValues("K", "W", "Q", "2"), 	//28 K
    						    new EncryptionValues("I", "X", "R", "2"), 	//29 I
				                new EncryptionValues("4", "3", "S", "8"), 	//30 4
				                new EncryptionValues("1", "Q", "T", "9"), 	//31 1
                				new EncryptionValues("7", "2", "U", "7") 	//32 7
    							  };

    readonly string[] productName =
    {
      MTGlobals.CONFIGURATION_NAME,
      MTGlobals.VACMANAGER_NAME,
      MTGlobals.TIMEFINANCIALSCONTROLPAYROLL_NAME,
      MTGlobals.FOLDERSEPARATED_NAME,
      MTGlobals.CONFIGURATION_NAME,
      MTGlobals.CONFIGURATION_NAME,
      MTGlobals.BLTCSASSEMBLY_NAME,
      MTGlobals.CONFIGURATION_NAME,
      MTGlobals.CONFIGURATION_NAME,
      MTGlobals.CONFIGURATION_NAME,
      MTGlobals.SQLDEFAULT_NAME,
    };

    readonly string[] productNameShort =
    {
      MTGlobals.CONFIGURATION_SHORTNAME,
      MTGlobals.VACMANAGER_NAME,
      MTGlobals.TIMEFINANCIALSCONTROLPAYROLL_NAME,
      MTGlobals.FOLDERSEPARATED_NAME,
      MTGlobals.CONFIGURATION_SHORTNAME,
      MTGlobals.CONFIGURATION_SHORTNAME,
      MTGlobals.BLTCSASSEMBLY_NAME,
      MTGlobals.CONFIGURATION_SHORTNAME,
      MTGlobals.CONFIGURATION_SHORTNAME,
      MTGlobals.CONFIGURATION_SHORTNAME,
      MTGlobals.SQLDEFAULT_NAME,
    };
  }
}
