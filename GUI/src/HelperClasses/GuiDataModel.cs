using System;
using System.Windows;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Linq;
using GuiFramework;
using GuiFramework.RefDefinitions;
using GUI.Interface;
using GUI.Properties;

namespace GUI.HelperClasses
{
    /// <summary>
    /// Per-document state for one CAD document: the last analysis results, cost figures, run flags
    /// and the GUI settings. Most members are public fields, so any caller can change them without
    /// going through a method.
    /// </summary>
    public class GuiDataModel : IGuiDataModel
    {
        /// <summary>
        /// Used to look the document back up in GUIApp; IsDisplayMachiningSetupOn depends on it to
        /// tell drawings and assemblies apart.
        /// </summary>
        nuint DocID;

        public List<Rule> RulesCollection;
        public List<Feature> FeaturesCollection;
        public List<Component> ComponentsCollection;
        public AssemblyComponent AssemblyCoponents;
        public List<MachineSetup> LastRunSetupData { get; set; }
        public ICostOperationList OperationList;

        public string TargetCost;
        public string MaterialShape;
        public double MaterialCost;
        public double ProcessCost;
        public double ToolingCost;
        public double TotalCost;
        public double PartCost;
        public double BuyToFlyRecomndValue;
        public double BuyToFlyActualValue;
        public bool UnanalyzedFacesAvailable;
        public string PartMaterial;
        public string UnitLblName;
        public bool IsImportInProgress;

        public bool m_bImportedWithErrors;
        public DFXExecutionStatus_e m_eCostImportStatus;

        public bool m_bIsPartModified;

        /// <summary>
        /// Store the rule configuration containing the selected rules.
        /// This is required to identify any rule configuration changes between two consequetive runs.
        /// </summary>
        public string SelectedRuleConfig;

        /// <summary>
        /// Store the selected rule configuration rule file last modified time stamp.
        /// This is required to identify if any rule configuration rule file has been modified between two consequetive runs.
        /// </summary>
        public DateTime SelectedRuleConfigTimestamp;

        /// <summary>
        /// Object of stored GUI setting values.
        /// </summary>
        GUISettingValues m_guiSettingVals = null;

        /// <summary>
        /// Store the process selected.
        /// </summary>
        public string SelectedProcess;

        /// <summary>
        /// Store the sub process selected.
        /// </summary>
        public string SelectedSubProcess;

        /// <summary>
        /// Store preference to enable eDrawings report
        /// Set to FALSE by default
        /// </summary>
        public bool EnableEDrawingReportOption;

        /// <summary>
        /// Store preference to enable 3DPDF report
        /// Set to FALSE by default
        /// </summary>
        public bool Enable3DPDFReportOption;

        /// <summary>
        /// Store the input parameters used for the last analysis run.
        /// </summary>
        public InputParameters LastAnalyzedInputParams;

        /// <summary>
        /// Intermediate file import export - to store last selected input parameters to be written 
        /// to intermediate file
        /// </summary>
        public InputParameters InputParamsForIntermediateExportImport;

        /// <summary>
        /// Intermediate file import export - to store mold wall faces data to be 
        /// written to intermediate file
        /// </summary>
        public MoldGroupsChangeData MoldWallFacesDataForIntermediateExportImport;

        /// <summary>
        /// Is Entity Selection is Enabled
        /// </summary>
        public bool IsEntitySelectionEnabled;

        /// <summary>
        /// Flag to track the first analysis run
        /// </summary>
        public bool IsFirstAnalysisRun;

        /// <summary>
        /// Flag for If Last Analysis Run has to be Ignored for Select Similar Instances
        /// </summary>
        public bool IsSimilarComponentPath = false;

        /// <summary>
        /// Get the current process and sub process selected by the user.
        /// </summary>
        public List<CostOperationParameter> CostParameters;

        /// <summary>
        /// Stores if a profile process ran
        /// </summary>
        public bool IsProfileRunInProgress;

        /// <summary>
        /// Stores Whether the results is obtained thro rPcL Profile analysis
        /// </summary>
        public bool IsResultObtainedFrmProfileRun = false;

        /// <summary>
        /// Stores Whether Preferred Stock Size Rule is Available or not
        /// </summary>
        public bool IsPreferredStockSizeRuleAvailable = false;

        /// <summary>
        /// Stores Whether Axial Mis-Aligned Rule is Available or not
        /// </summary>
        public bool IsAxialMisAlignedRuleAvailable = false;

        /// <summary>
        /// Stores Whether Only Manual Checks Rule is Present or not
        /// </summary>
        public bool IsOnlyManualCheckRulePresentFlag = false;

        /// <summary>
        /// Stores Whether License Checkout is Processing
        /// </summary>
        public bool IsLicenseCheckInProgress = false;

        /// <summary>
        /// Stores Whether Server is Selected for analysis or not
        /// </summary>
        public bool IsServerSelected = false;

        /// <summary>
        /// Stores Whether Server needs to be selected or not
        /// </summary>
        public bool IfServerSelectionIsRequired = false;

        /// <summary>
        /// Flag to check if Mold Wall Face Classification is checked
        /// </summary>
        public bool IsMoldWallClassificationChecked = false;

        /// <summary>
        /// Flag to check if combined process rule is availble in the result or not
        /// </summary>
        public bool IsCombinedProcessRuleAvailable = false;

        /// <summary>
        /// Is Inseparable Assembly identified
        /// </summary>
        public bool IsInseparableAsmIdentified = true;

        #region Machining Report Functions

        /// <summary>
        /// Number of components available on the currently analyzed assembly
        /// </summary>
        public int NumComponents;

        /// <summary>
        /// Number of applicable rules available after the analysis
        /// </summary>
        public int NumApplicableRules;

        /// <summary>
        /// Number of CPU's(cores) on system
        /// </summary>
        public int NumCPU;

        /// <summary>
        /// System RAM size in GB
        /// </summary>
        public int NRAM;

        /// <summary>
        /// Stores the User selected rule
        /// </summary>
        public Rule UserSelectedRule;

        /// <summary>
        /// Stores the User selected Instance
        /// </summary>
        public Instance UserselectedInstance;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="GuiDataModel"/> class.
        /// </summary>
        /// <param name="docID">docuement ID</param>
        public GuiDataModel(nuint docID)
        {
            DocID = docID;
            RulesCollection = new List<Rule>();
            FeaturesCollection = new List<Feature>();
            LastRunSetupData = new List<MachineSetup>();
            CostParameters = new List<CostOperationParameter>();
            ProcessCost = MaterialCost = PartCost = BuyToFlyActualValue = BuyToFlyRecomndValue = 0.0;
            // MaterialShape starts empty, but TargetCost, PartMaterial, UnitLblName,
            // SelectedProcess and SelectedSubProcess stay null until assigned.
            MaterialShape = string.Empty;
            UnanalyzedFacesAvailable = IsImportInProgress = IsResultObtainedFrmProfileRun = IsProfileRunInProgress = false;
            EnableEDrawingReportOption = Enable3DPDFReportOption = false;

            // Every settings accessor below reads this object directly. It is created here and
            // never reassigned in this class, so those accessors can rely on it being non-null.
            m_guiSettingVals = new GUISettingValues();

            // These start true. Cleanup resets neither, so a cleaned model keeps whatever value
            // they were last set to.
            IsEntitySelectionEnabled = true;
            IsFirstAnalysisRun = true;
            IsOnlyManualCheckRulePresentFlag = false;

            IsMoldWallClassificationChecked = false;
            IsCombinedProcessRuleAvailable = false;
            IsInseparableAsmIdentified = true;

            //Initialize cost import status to COST_EXECUTION_COMPLETED
            m_eCostImportStatus = DFXExecutionStatus_e.COST_EXECUTION_COMPLETED;
        }

        /// <summary>
        /// Method to cleanup the data saved in the data model
        /// </summary>
        public void Cleanup()
        {
            // Resets only per-run state: import flags, rules, features, cost parameters, the
            // selected process and the last inputs. Cost figures, ComponentsCollection,
            // LastRunSetupData, the first-run flag and the settings object are kept, so callers
            // that need those cleared must do it themselves.
            IsImportInProgress = false;
            m_bImportedWithErrors = false;
            m_bIsPartModified = false;

            RulesCollection.Clear();
            FeaturesCollection.Clear();
            CostParameters.Clear();
            // After Cleanup these are empty strings, while a new model leaves them null, so checks
            // on them should handle both.
            SelectedProcess = SelectedSubProcess = string.Empty;

            // Null here means no analysis has been recorded since the last cleanup; readers must
            // check before use.
            LastAnalyzedInputParams = null;

            //Reset the flag on cleanup status to COST_EXECUTION_COMPLETED
            m_eCostImportStatus = DFXExecutionStatus_e.COST_EXECUTION_COMPLETED;
        }

        /// <summary>
        /// Add Rule to the Rules Collection from data model
        /// </summary>
        /// <param name="inpRule">Input Rule</param>
        public void AddRule(Rule inpRule)
        {
            // Null rules are dropped, so AddRule never puts null in the list. GetSelectedRule
            // reads IsSelected on every element, so direct additions to the public list must also
            // avoid null.
            if (inpRule != null)
                RulesCollection.Add(inpRule);
        }

        /// <summary>
        /// Add features to the features collection from data model
        /// </summary>
        /// <param name="featureName">Input Feature Name</param>
        /// <param name="featureCost">Input Feature Cost</param>
        public void AddFeature(string featureName, double featureCost)
        {
            // No check on the name, and duplicate names are kept as separate entries.
            FeaturesCollection.Add(new Feature(featureName, featureCost));
        }

        /// <summary>
        /// Add component to the components collection from data model
        /// </summary>
        public void AddComponent(UInt64 id, string name, int quantity, double potentialCostSave,
                double partCost, double processCost, double rolledUpProcessCost,
                int componentCategory, int ComponentType, int compState, bool isCompSelected)
        {
            Component inpComponent = new Component(id, name, quantity, potentialCostSave,
                partCost, processCost, rolledUpProcessCost, componentCategory, ComponentType,
                compState, isCompSelected);

            ComponentsCollection.Add(inpComponent);
        }

        /// <summary>
        /// Method to Set the Operation List
        /// </summary>
        /// <returns></returns>
        public void SetOperationList(ICostOperationList costOperationList)
        {
            OperationList = costOperationList;
        }

        /// <summary>
        /// Method to Get the selected rule
        /// </summary>
        /// <returns></returns>
        public Rule GetSelectedRule()
        {
            // Returns the first rule flagged IsSelected, in list order, and ignores any later
            // ones. Returns null when none is flagged or the list is empty.
            return (from rule in RulesCollection where rule.IsSelected == true select rule).FirstOrDefault();
        }

        #region GUI Settings Methods

        /// <summary>
        /// Method to Get the GUI Setting values
        /// </summary>
        /// <returns></returns>
        public GUISettingValues GetGuiSettingValues()
        {
            return m_guiSettingVals;
        }

        /// <summary>
        /// Method to Get the show out of instance GUI setting values
        /// </summary>
        /// <returns></returns>
        public bool GetDisplayOutOfInstanceValue()
        {
            return m_guiSettingVals.m_bShowOutOfInstanceCount;
        }

        /// <summary>
        /// Method to Get the import export directory path
        /// </summary>
        /// <returns></returns>
        public string GetImportExportDirectoryPath()
        {
            return m_guiSettingVals.m_stImportExportPath;
        }

        /// <summary>
        /// Method to Get the report directory path
        /// </summary>
        /// <returns></returns>
        public string GetReportDirectoryPath()
        {
            return m_guiSettingVals.m_stReportPath;
        }

        /// <summary>
        /// Method to Get the zoom on failed instance value
        /// </summary>
        /// <returns></returns>
        public bool GetZoomOnFailedInstanceVal()
        {
            return m_guiSettingVals.m_bZoomOnFailedInstance;
        }

        /// <summary>
        /// Method to Get the rule directory path
        /// </summary>
        /// <returns></returns>
        public string GetRuleDirectoryPath()
        {
            return m_guiSettingVals.m_strRuleDirPath;
        }

        /// <summary>
        /// Method to Get the manul tooling cost calculation status
        /// </summary>
        /// <returns></returns>
        public bool IsManualToolingCostCalculations()
        {
            return m_guiSettingVals.m_bIsManulToolingCostCalculations;
        }

        /// <summary>
        /// Method to get the selected item as currency
        /// </summary>
        /// <returns></returns>
        public string GetSelectedCurrency()
        {
            return m_guiSettingVals.m_strSelectedCurrency;
        }

        /// <summary>
        /// Function to get the option, if capture on ignore instance is set to true
        /// </summary>
        /// <returns></returns>
        public bool GetCaptureOnIgnoreInstance()
        {
            return m_guiSettingVals.m_bCaptureOnIgnoreInstance;
        }

        /// <summary>
        /// Function to get the option, if capture image is set to true
        /// </summary>
        /// <returns></returns>
        public bool GetAutoCaptureImage()
        {
            return m_guiSettingVals.m_bAutoCaptureImage;
        }

        /// <summary>
        /// Method to get the selected runner type
        /// </summary>
        /// <returns></returns>
        public string GetRunnerType()
        {
            return m_guiSettingVals.m_RunnerType;
        }

        /// <summary>
        /// Method to get the runner weight percentage
        /// </summary>
        /// <returns></returns>
        public double GetRunnerWeightPercentage()
        {
            return m_guiSettingVals.m_RunnerWeightPercentage;
        }

        /// <summary>
        /// Method to get the stauts of PLM Report Generation
        /// </summary>
        /// <returns></returns>
        public bool GetPLMReportFlag()
        {
            return m_guiSettingVals.m_bIsPLMReportGen;
        }
        /// <summary>
        /// Method to get the PLM import export flags
        /// </summary>
        /// <returns></returns>
        public bool GetPLMImportExportFlag()
        {
            return m_guiSettingVals.m_bIsPLMImportExport;
        }

        /// <summary>
        /// Method to get the status of PLM auto import export
        /// </summary>
        /// <returns></returns>
        public bool GetPLMAutoImportExportFlag()
        {
            return m_guiSettingVals.m_bAutoIsPLMImportExport;
        }
        /// <summary>
        /// Method to get the list of auto import paths defined in gui settings
        /// </summary>
        /// <returns></returns>
        public List<string> GetAutoImportDirectoryPaths()
        {
            // This returns the settings' own list, not a copy, so a caller that changes it changes
            // the stored settings.
            return m_guiSettingVals.m_stAutoImportPaths;
        }

        /// <summary>
        /// Method to get the assembly preselection status
        /// </summary>
        /// <returns></returns>
        public bool IsAssemblyPreSelectionOn()
        {
            return m_guiSettingVals.m_bIsAssemblyPreselectionOn;
        }

        /// <summary>
        /// Method to get the status of Popup Manual Check Selection Window flag
        /// </summary>
        /// <returns></returns>
        public bool GetIfPopupManualCheckSelectionWindow()
        {
            return m_guiSettingVals.m_bPopupManualCheckSelectionWindow;
        }

        /// <summary>
        /// Method to get flag to check if profile workflow is enabled
        /// </summary>
        /// <returns></returns>
        public bool IsProfileWorkflowEnabled()
        {
            //Check if workflow is enabled
            return m_guiSettingVals.m_bIsProfileWorkflowEnabled;
        }
        /// <summary>
        /// Method to get flag to check if profile and inout workflow can be executed
        /// </summary>
        /// <returns></returns>
        public bool CanExecuteProfilesAndInputWorkflows()
        {
            //Check if workflow is enabled
            return m_guiSettingVals.m_bIsProfileWorkflowEnabled && m_guiSettingVals.m_bCanExecuteProfilesAndInputWorkflows;
        }

        /// <summary>
        /// Method to get profile definition file path
        /// </summary>
        /// <returns></returns>
        public string GetProfileDefinitionFilePath()
        {
            // Returns empty when the setting is blank or only whitespace. A value containing '%'
            // is passed to UtilityHelper to resolve environment variables; any other value is
            // returned trimmed and otherwise unchanged. The path is not checked for existence
            // here.
            string strProfileFileLocation = string.Empty;
            //Get file location
            string strProfileFileLocationTemp = m_guiSettingVals.m_strProfileDefinitionFilePath.Trim();

            if (!String.IsNullOrEmpty(strProfileFileLocationTemp))
            {
                //Check if string has any environment variables in it
                if (strProfileFileLocationTemp.Contains("%"))
                {
                    strProfileFileLocation = UtilityHelper.ResolveEnvVarInPathDefinition(strProfileFileLocationTemp, strProfileFileLocation);
                }
                else
                    strProfileFileLocation = strProfileFileLocationTemp;
            }
            return strProfileFileLocation;
        }

        /// <summary>
        /// Method to get flag to validate as given by setting the value in settings XML
        /// </summary>
        /// <returns></returns>
        public bool IsDisplayMachiningSetupOn()
        {
            // Drawing and assembly documents always get false, whatever the setting says. If no
            // document is found for DocID, the stored setting is returned.
            GuiFramework.DocumentDataManager doc = GUIApp.GetGuiAppInstance().GetDocument(DocID);
            if (doc != null)
            {
                // Disable the value of display machining setup checkbox option as false, when the opening document is a drawing file.
                // This is required to prevent execution of the machining setup diplay operation, when the user analyzes a drawing file.
                if (doc.IsDrawingFile() || doc.DocType == DfmDocType_e.DFM_ASM_DOCUMENT)
                {
                    return false;
                }
            }

            return m_guiSettingVals.m_bDisplayMachiningSetup;
        }

        /// <summary>
        /// Method to get number of decimal digit to round 
        /// </summary>
        /// <returns></returns>
        public int GetDecimalDigitForRounding()
        {
            return m_guiSettingVals.m_intDecimalDigitForRounding;
        }

        /// <summary>
        /// Method to get the DFX Workflow setting to decide 
        /// if the current execution should happen through the DFX Server Workflow
        /// </summary>
        /// <returns></returns>
        public bool IsDFXServerWorkFlowEnabled()
        {
            //Check if workflow is enabled
            return m_guiSettingVals.m_bIsDFXSeverWorkFlowEnable;
        }
        /// <summary>
        /// Method to get the DFX Server host name and port
        /// </summary>
        /// <returns></returns>
        public string GetDFXServerAddress()
        {
            // Trimmed so that stray spaces in the settings value don't end up in the host-and-port
            // string.
            return m_guiSettingVals.m_strDFXServerHostNameAndPort.Trim();
        }

        /// <summary>
        /// Method to get the status of Show unanalyzed region setting on GUI Settings Generation
        /// </summary>
        /// <returns></returns>
        public bool IsShowUnanalyzedRegionSettingOn()
        {
            return m_guiSettingVals.m_bShowUnanalyzedRegionSetting;
        }

        #endregion

    }

    #region GUI Read Resource
    /// <summary>
    /// Class to Read Resource file
    /// </summary>
    public static class GuiReadResource
    {
        /// <summary>
        /// Resource data
        /// </summary>
        private static Dictionary<string, string> ResourceData;

        /// <summary>
        /// Function to Read Resource data
        /// </summary>
        /// <param name="DocID">Document ID</param>
        private static void ReadResource(nuint DocID)
        {
            // The table is static and shared by all documents. DocID only chooses which document's
            // status bar shows a failure.
            if (ResourceData != null)
                return;

            // Get the data path (common application folder)
            string strDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            // The path is fixed under the machine-wide common application data folder, not under
            // the user's profile.
            string strSynchResourceFilePath = strDataPath + @"\PririMex\DFMPro\wildfire\Settings\Lang\Common\DFMResourceData.xls";

            // Assigned before any check. A missing file, a failed start or an exception further
            // down therefore still leaves a non-null dictionary, possibly empty or partly filled,
            // and later calls never re-read it.
            ResourceData = new Dictionary<string, string>();

            // Return resource Failed if the file does not exist
            if (!File.Exists(strSynchResourceFilePath))
            {
                //Set Status Bar Message as 'Reading hte Resource File Failed'
                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.ReadResourceFailed, StatusBarMessageID.Info);
                return;
            }

            //Define Excel Objects
            Microsoft.Office.Interop.Excel.Workbook excelworkBook = null;
            Microsoft.Office.Interop.Excel.Application excelApplication = null;
            Microsoft.Office.Interop.Excel.Worksheet excelsheet = null;
            Microsoft.Office.Interop.Excel.Range excelCellrange;
            string stAppName;

            System.Data.DataTable settings = new System.Data.DataTable();

            try
            {
                // Created late-bound from its CLSID and cast to the interop Application interface.
                // If creation fails, the error is logged and the dictionary stays empty.
                excelApplication = (Microsoft.Office.Interop.Excel.Application)System.Activator.CreateInstance(
                System.Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
            }
            catch (Exception ex)
            {
                //Dispaly error in log file and return
                GuiFramework.Log.WriteLog(LogCategory.SUBSYSTEM_CRITICAL_ERROR, ex.ToString());
                return;
            }

            // Keeps the spreadsheet application hidden while the file is read.
            excelApplication.Visible = false;
            //Open the synch resource file specified

            excelworkBook = excelApplication.Workbooks.Open(strSynchResourceFilePath, Type.Missing, Type.Missing,
                                       Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                       Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                       Type.Missing, Type.Missing);
            // The sheet must be named DFMLangRes. The indices below are 1-based and cover only the
            // sheet's UsedRange.
            excelsheet = (Microsoft.Office.Interop.Excel.Worksheet)excelworkBook.Sheets["DFMLangRes"];
            excelCellrange = excelsheet.UsedRange;

            int rowCount;
            stAppName = string.Empty;
            int colCount = 0;

            //Read the first line & populate column structure
            colCount = 1;
            while (colCount <= excelCellrange.Columns.Count)
            {
                // Row 1 holds the headers. A repeated header gets ", <column number>" appended, so
                // two "English" headers in columns 3 and 5 become "English" and "English, 5".
                // Lookups by name below only find the first one.
                string strColName = Convert.ToString((excelCellrange.Cells[1, colCount] as Microsoft.Office.Interop.Excel.Range).Value2);
                System.Data.DataColumn dataColumn = settings.Columns.Add();
                // Every column is typed as string, so numeric cells are stored as their text.
                dataColumn.DataType = System.Type.GetType("System.String");

                if (settings.Columns.Contains(strColName))
                    dataColumn.ColumnName = strColName + ", " + colCount.ToString();
                else
                    dataColumn.ColumnName = strColName;

                colCount++;
            }

            settings.AcceptChanges();

            //Read the rows and populate records
            rowCount = 2;
            // Data starts at row 2, directly below the header row.
            while (rowCount <= excelCellrange.Rows.Count)
            {
                string strDataInRecord = string.Empty;
                colCount = 1;
                while (colCount <= excelCellrange.Columns.Count)
                {
                    try
                    {
                        stAppName = Convert.ToString((excelCellrange.Cells[rowCount, colCount] as Microsoft.Office.Interop.Excel.Range).Value2);
                        // Cells are joined with '|' and split again below. A cell containing '|'
                        // therefore yields more values than there are columns, and Rows.Add fails.
                        strDataInRecord += stAppName + "|";
                    }
                    catch (System.OperationCanceledException)
                    {
                        double dblData = (double)(excelCellrange.Cells[rowCount, colCount] as Microsoft.Office.Interop.Excel.Range).Value2;
                        strDataInRecord += dblData.ToString() + "|";
                    }

                    colCount++;
                }

                // Drops the trailing separator. For example, cells "ID1" and "Hello" build
                // "ID1|Hello|", which becomes "ID1|Hello" and splits into one value per column.
                strDataInRecord = strDataInRecord.Remove(strDataInRecord.Length - 1, 1);
                settings.Rows.Add(strDataInRecord.Split('|'));
                rowCount++;
            }

            foreach (System.Data.DataRow dr in settings.Rows)
            {
                // Requires columns named exactly "String ID" and "English", and only the English
                // text is kept. Rows with an empty ID or empty text are skipped, and a repeated ID
                // makes Dictionary.Add throw.
                string stIndex = dr["String ID"].ToString();
                string stAppString = dr["English"].ToString();
                if (!string.IsNullOrEmpty(stIndex) && !string.IsNullOrEmpty(stAppString))
                    ResourceData.Add(stIndex, stAppString);
            }

            // Ends the spreadsheet application started above and releases the COM reference to it.
            excelApplication.Quit();
            System.Runtime.InteropServices.Marshal.ReleaseComObject(excelApplication);
        }

        /// <summary>
        /// Accesor function for the Resource Data
        /// </summary>
        /// <param name="DocID"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetResourceData(nuint DocID)
        {
            // If resource data has not been read so far, then start reading it
            if (ResourceData == null)
                ReadResource(DocID);
            // After the first call this may be empty or only partly filled if loading failed.
            return ResourceData;
        }
    }
    #endregion
}
