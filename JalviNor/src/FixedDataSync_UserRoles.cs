/*
 * Seeds five fixed user roles into the Rbs_UserRole table when the count check on that table
 * returns zero or less. The constructor fills an in-memory list of role records. Each record holds
 * a role name, a user type, a hide-parts flag, twenty-one security values, a program-access value
 * and a note. RunSync walks that list in order and sends one combined insert-and-update statement
 * per role through a single Table instance. It stops at the first statement that reports failure.
 * The nested struct carries one row's values and is set only through its constructor.
 */
using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using System.Windows.Forms;

namespace JalviNor
{
   internal class FixedDataSync_UserRoles
   {
      /// <summary>
      /// Filled only by the constructor and read only by RunSync; readonly keeps the reference
      /// fixed, not the list's contents.
      /// </summary>
      readonly List<SyncUserRoles> rolesList;

      public FixedDataSync_UserRoles()
      {
         rolesList = new List<SyncUserRoles>();
         // Arguments follow the struct constructor's order: role, user type, hide flag, then the
         // twenty-one security values from SecurityPart through SecurityFeatureEstimate, then
         // ProgramAccess and the note. In every row SecurityFeature and SecurityFeatureEstimate
         // are 0, and ProgramAccess differs per row, 55 here.
         rolesList.Add(new SyncUserRoles("SUPERUSER", 0, false, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 55, "Super User - Administration"));
         // Differs from SUPERUSER only in SecurityPart and SecurityQuote, which are 0 instead of
         // 1, and in ProgramAccess, which is 33 instead of 55.
         rolesList.Add(new SyncUserRoles("ADMINISTRATOR", 0, false, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 33, "Administrator - Administration"));
         // Traced: SecurityPart and SecurityQuote are 1, the next seventeen security values are
         // 36, the two feature values are 0, and ProgramAccess is 18.
         rolesList.Add(new SyncUserRoles("PRICELIST", 0, false, 1, 1, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 0, 0, 18, "Pricelist - Administration"));
         rolesList.Add(new SyncUserRoles("VENDOR UPDATE", 0, false, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 19, "Vendor Upload - Administration"));
         // The only row with UserType 1 and the only one with ProgramAccess 0; all nineteen
         // leading security values are 36.
         rolesList.Add(new SyncUserRoles("REVIEWER", 1, false, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 36, 0, 0, 0, "Zero Access, Reports only"));
      }

      /// <summary>
      /// Returns true when the table count is already positive or when every role's StoreData call
      /// returns true. Returns false at the first call that returns false; later roles are then not
      /// attempted, and calls already made for earlier roles are not undone here.
      /// </summary>
      public bool RunSync()
      {
         // One Table instance serves both the count check and every role's statement.
         Table myData = new Table();

         // Any positive count skips all seeding, so a table holding even one row of any role gets
         // none of these defaults; the check runs once, not per role.
         if (myData.GetSqlCount("Rbs_UserRole", "") > 0) return true;

         // Roles are written in list order, SUPERUSER first and REVIEWER last.
         foreach (SyncUserRoles iRow in rolesList)
         {
            string setRole = iRow.Role;
            short setUserType = iRow.UserType;
            bool setHidePartsFlag = iRow.HidePartsFlag;

            short setSecurityPart = iRow.SecurityPart;
            short setSecurityQuote = iRow.SecurityQuote;
            short setSecurityWorkCenter = iRow.SecurityWorkCenter;
            short setSecurityIQBuilder = iRow.SecurityIQBuilder;
            short setSecurityStandard = iRow.SecurityStandard;
            short setSecurityCustomer = iRow.SecurityCustomer;
            short setSecurityVendor = iRow.SecurityVendor;
            short setSecurityFixture = iRow.SecurityFixture;
            short setSecurityGage = iRow.SecurityGage;
            short setSecurityGageFrequency = iRow.SecurityGageFrequency;
            short setSecurityMaterialHandling = iRow.SecurityMaterialHandling;
            short setSecurityMaterialStock = iRow.SecurityMaterialStock;
            short setSecurityMaterialSpeedFeed = iRow.SecurityMaterialSpeedFeed;
            short setSecurityPurchased = iRow.SecurityPurchased;
            short setSecurityService = iRow.SecurityService;
            short setSecurityNotes = iRow.SecurityNotes;
            short setSecurityEngineering = iRow.SecurityEngineering;
            short setSecurityUtility = iRow.SecurityUtility;
            short setSecurityCostModeler = iRow.SecurityCostModeler;
            short setSecurityFeature = iRow.SecurityFeature;
            short setSecurityFeatureEstimate = iRow.SecurityFeatureEstimate;
            short setProgramAccess = iRow.ProgramAccess;
            string setNote = iRow.Note;
            int setHideParts = 0;
            // The flag is sent as 1 or 0, since interpolating the bool directly would write True
            // or False into the SQL.
            if (setHidePartsFlag) setHideParts = 1;

            // Text values are wrapped in single quotes with each embedded quote doubled and null
            // turned into empty text, so a role A'B becomes 'A''B'. The numeric values are shorts
            // and are written as plain digits with no quoting.
            string SQL = $"Role = '{(setRole ?? string.Empty).Replace("'", "''")}',"
               + $"UserType = {setUserType},"
               + $"HidePartsFlag = {setHideParts},"

               + $"SecurityPart = {setSecurityPart},"
               + $"SecurityQuote = {setSecurityQuote},"
               + $"SecurityWorkCenter = {setSecurityWorkCenter},"
               + $"SecurityIQBuilder = {setSecurityIQBuilder},"
               + $"SecurityStandard = {setSecurityStandard},"
               + $"SecurityCustomer = {setSecurityCustomer},"
               + $"SecurityVendor = {setSecurityVendor},"
               + $"SecurityFixture = {setSecurityFixture},"
               + $"SecurityGage = {setSecurityGage},"
               + $"SecurityGageFrequency = {setSecurityGageFrequency},"
               + $"SecurityMaterialHandling = {setSecurityMaterialHandling},"
               + $"SecurityMaterialStock = {setSecurityMaterialStock},"
               + $"SecurityMaterialSpeedFeed = {setSecurityMaterialSpeedFeed},"
               + $"SecurityPurchased = {setSecurityPurchased},"
               + $"SecurityService = {setSecurityService},"
               + $"SecurityNotes = {setSecurityNotes},"
               + $"SecurityEngineering = {setSecurityEngineering},"
               + $"SecurityUtility = {setSecurityUtility},"
               + $"SecurityCostModeler = {setSecurityCostModeler},"
               + $"SecurityFeature = {setSecurityFeature},"
               + $"SecurityFeatureEstimate = {setSecurityFeatureEstimate},"
               + $"ProgramAccess = {setProgramAccess},"
               + $"Note = '{(setNote ?? string.Empty).Replace("'", "''")}'";

            // The same escaped literal is used as the inserted value and in the WHERE clause, so
            // the UPDATE matches the row the INSERT just created; for ADMINISTRATOR both read
            // 'ADMINISTRATOR'.
            string role = $"'{(setRole ?? string.Empty).Replace("'", "''")}'";
            // One string carries two statements: the INSERT creates a row with only Role set, then
            // the UPDATE fills every other column, and rewrites Role with the same value, on rows
            // whose Role matches. Because the match is by name, every row with that role receives
            // the values, so role names in the list must stay distinct.
            if (!myData.StoreData("Rbs_UserRole", string.Empty, $"INSERT INTO Rbs_UserRole (Role) VALUES ({role}); UPDATE Rbs_UserRole SET {SQL} WHERE Role = {role}"))
               return false;
         }

         // Reached only after every role's StoreData call returned true.
         return true;
      }

      /// <summary>
      /// A value type with private setters, so a row cannot be changed after construction;
      /// iterating the list yields copies.
      /// </summary>
      struct SyncUserRoles
      {
         /// <summary>
         /// The this() call zero-initializes every field first, so all backing fields are
         /// definitely assigned before the property setters run. Parameters map one to one onto the
         /// properties in the same order.
         /// </summary>
         public SyncUserRoles(string setRole, short setUserType, bool setHidePartsFlag, 
            short setSecurityPart, short setSecurityQuote, short setSecurityWorkCenter, 
            short setSecurityIQBuilder, short setSecurityStandard, short setSecurityCustomer, 
            short setSecurityVendor, short setSecurityFixture, short setSecurityGage, 
            short setSecurityGageFrequency, short setSecurityMaterialHandling, 
            short setSecurityMaterialStock, short setSecurityMaterialSpeedFeed, 
            short setSecurityPurchased, short setSecurityService, short setSecurityNotes, 
            short setSecurityEngineering, short setSecurityUtility, short setSecurityCostModeler, 
            short setSecurityFeature, short setSecurityFeatureEstimate, short setProgramAccess, 
            string setNote) : this()
         {
            // A null role is allowed here; RunSync writes it as empty text.
            Role = setRole;
            UserType = setUserType;
            HidePartsFlag = setHidePartsFlag;
            // The twenty-one security values from here through SecurityFeatureEstimate keep the
            // constructor's argument order, which the list rows depend on positionally.
            SecurityPart = setSecurityPart;
            SecurityQuote = setSecurityQuote;
            SecurityWorkCenter = setSecurityWorkCenter;
            SecurityIQBuilder = setSecurityIQBuilder;
            SecurityStandard = setSecurityStandard;
            SecurityCustomer = setSecurityCustomer;
            SecurityVendor = setSecurityVendor;
            SecurityFixture = setSecurityFixture;
            SecurityGage = setSecurityGage;
            SecurityGageFrequency = setSecurityGageFrequency;
            SecurityMaterialHandling = setSecurityMaterialHandling;
            SecurityMaterialStock = setSecurityMaterialStock;
            SecurityMaterialSpeedFeed = setSecurityMaterialSpeedFeed;
            SecurityPurchased = setSecurityPurchased;
            SecurityService = setSecurityService;
            SecurityNotes = setSecurityNotes;
            SecurityEngineering = setSecurityEngineering;
            SecurityUtility = setSecurityUtility;
            SecurityCostModeler = setSecurityCostModeler;
            SecurityFeature = setSecurityFeature;
            SecurityFeatureEstimate = setSecurityFeatureEstimate;
            // ProgramAccess is the last short and the only number that differs in every row.
            ProgramAccess = setProgramAccess;
            // A null note is allowed here; RunSync writes it as empty text.
            Note = setNote;
         }
         /// <summary>
         /// Text Field
         /// </summary>
         public string Role { get; private set; }
         /// <summary>
         /// Short Field
         /// </summary>
         public short UserType { get; private set; }
         /// <summary>
         /// True/False Field
         /// </summary>
         public bool HidePartsFlag { get; private set; }

         /// <summary>
         /// Short Field
         /// </summary>
         public short SecurityPart { get; private set; }

         /// <summary>
         /// Short Field
         /// </summary>
         public short SecurityQuote { get; private set; }

         /// <summary>
         /// Short Field
         /// </summary>
         public short SecurityWorkCenter { get; private set; }

         /// <summary>
         /// Short Field
         /// </summary>
         public short SecurityIQBuilder { get; private set; }

         /// <summary>
         /// Short Field
         /// </summary>
         public short SecurityStandard { get; private set; }

         /// <summary>
         /// Short Field
         /// </summary>
         public short SecurityCustomer { get; private set; }

         /// <summary>
         /// Short Field
         /// </summary>
         public short SecurityVendor { get; private set; }

         /// <summary>
         /// Short Field
         /// </summary>
         public short SecurityFixture { get; private set; }

         /// <summary>
         /// Short Field
         /// </summary>
         public short SecurityGage { get; private set; }

         /// <summary>
         /// Short Field
         /// </summary>
         public short SecurityGageFrequency { get; private set; }

         /// <summary>
         /// Short Field
         /// </summary>
         public short SecurityMaterialHandling { get; private set; }

         /// <summary>
         /// Short Field
         /// </summary>
         public short SecurityMaterialStock { get; private set; }

         /// <summary>
         /// Short Field
         /// </summary>
         public short SecurityMaterialSpeedFeed { get; private set; }

         /// <summary>
         /// Short Field
         /// </summary>
         public short SecurityPurchased { get; private set; }

         /// <summary>
         /// Short Field
         /// </summary>
         public short SecurityService { get; private set; }

         /// <summary>
         /// Short Field
         /// </summary>
         public short SecurityNotes { get; private set; }

         /// <summary>
         /// Short Field
         /// </summary>
         public short SecurityEngineering { get; private set; }

         /// <summary>
         /// Short Field
         /// </summary>
         public short SecurityUtility { get; private set; }

         /// <summary>
         /// Short Field
         /// </summary>
         public short SecurityCostModeler { get; private set; }

         /// <summary>
         /// Short Field
         /// </summary>
         public short SecurityFeature { get; private set; }

         /// <summary>
         /// Short Field
         /// </summary>
         public short SecurityFeatureEstimate { get; private set; }

         /// <summary>
         /// Short Field
         /// </summary>
         public short ProgramAccess { get; private set; }

         /// <summary>
         /// Long Text Field
         /// </summary>
         public string Note { get; private set; }
      }
   }
}
