/*
 * Static entry point that keeps three dialog windows and three host callbacks in static fields.
 * Host code must first create a window with an owner handle and later launch it; launching before
 * creating does nothing. Launching the material process mapper first copies grade collections from
 * the supplied cost material list into each material's cost family, then initialises the dialog
 * and shows it modally. Database updates, deletes and help requests are forwarded to delegates the
 * host registers, and each returns false until its delegate is set. Connection tests and registry
 * writes go through the mapper window, so they also return false before it exists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Linq;
using System.Data.SqlClient;
using Microsoft.Win32;

namespace DFMMaterialProcessMapperGUI
{
    /// <summary>
    /// Main class that combines all functions
    /// </summary>
    public static class GUIApp
    {
        /// <summary>
        /// Set through SetDataCommitDelegate and stays null until then.
        /// </summary>
        static InsertDataToDataBaseDelegate updateDataToDatabaseDelegate = null;
        /// <summary>
        /// Set through DeleteDataDelegate.
        /// </summary>
        static DeleteDataToDataBaseDelegate deleteDataToDatabaseDelegate = null;
        static OpenHelpDelegate openHelpDelegate = null;
        /// <summary>
        /// Created by CreateMaterialProcessMapperWindow; each further call replaces the instance
        /// held here.
        /// </summary>
        static DFMMaterialProcessMapperWindow mainWindow = null;
        static DFMMaterialPropertyWindow materialPropertyWindow = null;
        static DFMThreadDataWindow threadDataWindow = null;

        public static void CreateMaterialProcessMapperWindow(IntPtr iOwner)
        {
            mainWindow = new DFMMaterialProcessMapperWindow(iOwner);
        }

        public static void LaunchMaterialProcessMapperWindow(List<string> inListSupportedProcesses, ObservableCollection<MaterialInfo> inMaterialInfo, List<MaterialFamily> inListCostMaterials, List<string> dbProcessList, bool iCostLicenseStatus)
        {
            if (mainWindow != null)
            {
                // Grades are synchronised before initialisation so the window receives the updated
                // families.
                UpdateMaterialInfoWithCostMatGrades(inMaterialInfo, inListCostMaterials);
                mainWindow.IntialiseMaterialProcessMapperWindow(inListSupportedProcesses, inMaterialInfo, inListCostMaterials, dbProcessList, iCostLicenseStatus);
                mainWindow.ShowDialog();
            }
        }

        /// <summary>
        /// For each material with a cost family, looks up a family of the same name in the cost
        /// list and assigns its grade collection. For example, a material whose family is named
        /// "Alloy" takes the MatGradeCollection of the first "Alloy" entry. Null entries, materials
        /// without a family and names with no match are left unchanged, and a null argument returns
        /// at once.
        /// </summary>
        static void UpdateMaterialInfoWithCostMatGrades(ObservableCollection<MaterialInfo> inMaterialInfo, List<MaterialFamily> inListCostMaterials)
        {

            if (inMaterialInfo == null || inListCostMaterials == null)
                return;

            foreach (var itrMatInfo in inMaterialInfo)
            {
                if (itrMatInfo == null || itrMatInfo.CostMaterialFamily == null)
                    continue;

                // With duplicate family names the first match wins; no match gives null.
                var MaterialFamilyOb = inListCostMaterials.Where(itr => itr.MaterialFamilyName == itrMatInfo.CostMaterialFamily.MaterialFamilyName).FirstOrDefault();

                if (MaterialFamilyOb != null)
                   itrMatInfo.CostMaterialFamily.MatGradeCollection = MaterialFamilyOb.MatGradeCollection;

            }
        }

        public static void CreateMaterialPropertyWindow(IntPtr iOwner)
        {
            materialPropertyWindow = new DFMMaterialPropertyWindow(iOwner);
        }

        public static void LaunchMaterialPropertyWindow()
        {
            if (materialPropertyWindow != null)
            {
               materialPropertyWindow.ShowDialog();
            }
        }

        public static void CreateThreadDataWindow(IntPtr iOwner)
        {
            threadDataWindow = new DFMThreadDataWindow(iOwner);
        }

        public static void LaunchThreadDataWindow()
        {
            if (threadDataWindow != null)
            {
                threadDataWindow.ShowDialog();
            }
        }

        public static bool IsCostDBCOnnected(string iServerName, string iDBName)
        {
            if (mainWindow != null)
            {
                // The server and database are passed to the window before the test runs, whatever
                // its result.
                mainWindow.SetCostConnectionServerDB(iServerName, iDBName);
                return mainWindow.TestDbConnection(iServerName, iDBName);
            }
            return false;
        }

        public static bool WriteServerNameAndDBNameToRegistry(string iServerName, string iDBName)
        {
            if (mainWindow != null)
            {
                return mainWindow.WriteServerNameAndDBNameToRegistry(iServerName, iDBName);
            }
            return false;
        }

        public static bool UpdateDataToDatabase(ObservableCollection<MaterialInfo> inMaterialInfo)
        {
            if (updateDataToDatabaseDelegate != null)
                return updateDataToDatabaseDelegate(inMaterialInfo);
            return false;
        }

        /// <summary>
        /// A null argument is ignored, so a registered delegate cannot be cleared this way.
        /// </summary>
        public static void SetDataCommitDelegate(InsertDataToDataBaseDelegate inDelegate)
        {
            if (inDelegate != null)
                updateDataToDatabaseDelegate = inDelegate;
        }

        public static bool OpenHelp(int iHelpID)
        {
            if (openHelpDelegate != null)
                return openHelpDelegate(iHelpID);
            return false;
        }

        public static void SetHelpDelegate(OpenHelpDelegate inDelegate)
        {
            if (inDelegate != null)
                openHelpDelegate = inDelegate;
        }

        /// <summary>
        /// Registers the callback used by DeleteDataToDatabase; a null argument leaves any earlier
        /// one in place.
        /// </summary>
        public static void DeleteDataDelegate(DeleteDataToDataBaseDelegate inDelegate)
        {
            if (inDelegate != null)
                deleteDataToDatabaseDelegate = inDelegate;
        }


        /// <summary>
        /// The nested lists are handed to the delegate as they are, and its result is returned.
        /// </summary>
        public static bool DeleteDataToDatabase(List<List<string>> selecteditemfromlist)
        {
            if (deleteDataToDatabaseDelegate != null)
                return deleteDataToDatabaseDelegate(selecteditemfromlist);
            return false;
        }
    }
}
