/*
 * Exposes part-costing operations to COM clients as one object that forwards most calls to a
 * single FeatureApi instance held for the object's lifetime. A few methods instead open dialogs or
 * use table classes and MyRegistry directly. Most methods turn an exception into a false, zero,
 * empty or null result and store its message in errorMessage, which the caller reads afterwards
 * through GetErrorMessage. That error state is shared across calls and reflects only the latest
 * method that wrote it. Some methods let exceptions propagate or record the message and rethrow,
 * so the COM caller sees a failed call there. Lists coming back from FeatureApi and helper classes
 * are copied into arrays before being returned.
 */
using StreamCodec;
using JalviNor;
using JalviNor.Tables.Part;
using JalviNor.Windows;
using RaldaRa;
using RaldaRa.Database.CostModeler;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace EldaFen.Interop
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM clients reach these
    /// members only through ICostimator under the fixed Guid and ProgId.
    /// </summary>
    [ProgId("EldaFen.Interop.Costimator.23.0.550")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("AA7E0189-3DE4-41CE-B163-F43BD1F86012")]
    public class Costimator : ICostimator
    {
        /// <summary>
        /// Every forwarding method uses this same instance, so one Costimator object always talks
        /// to one FeatureApi.
        /// </summary>
        private readonly FeatureApi myFeatureApi;
        /// <summary>
        /// Holds the text of the most recent caught exception or form error. Many methods reset it
        /// to empty on entry, but some do not, so a message can outlive a later successful call.
        /// </summary>
        private string errorMessage;

        /// <summary>
        /// Each Costimator creates its own FeatureApi when the COM client instantiates it.
        /// </summary>
        public Costimator() => myFeatureApi = new FeatureApi();

        /// <summary>
        /// Success here means only that FeatureApi.PartNew did not throw. Any exception becomes
        /// false, with its message kept for GetErrorMessage. Most void-style wrappers below follow
        /// this same clear, try, catch pattern.
        /// </summary>
        public bool PartNew(string xmlFileImport)
        {
            errorMessage = string.Empty;
            try
            {
                myFeatureApi.PartNew(xmlFileImport);
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }

            return true;
        }

        public bool PartOpen(string setPartNumber, string setAlternateKey, int setVersion)
        {
            errorMessage = string.Empty;
            try
            {
                myFeatureApi.PartOpen(setPartNumber, setAlternateKey, setVersion);
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }

            return true;
        }

        public bool PartOpenDialog()
        {
            errorMessage = string.Empty;
            try
            {
                myFeatureApi.PartOpenDialog();
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }

            return true;
        }

        public bool PartSave()
        {
            errorMessage = string.Empty;
            try
            {
                myFeatureApi.PartSave();
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// The caller cannot choose the argument: false is always passed to FeatureApi.PartClose.
        /// </summary>
        public bool PartClose()
        {
            errorMessage = string.Empty;
            try
            {
                myFeatureApi.PartClose(false);
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns FeatureApi's own bool, so false can come back with an empty errorMessage when no
        /// exception occurred. Callers should not treat an empty message as proof of success.
        /// </summary>
        public bool PartDelete(string setPartNumber, string setAlternateKey)
        {
            errorMessage = string.Empty;
            try
            {
                return myFeatureApi.PartDelete(setPartNumber, setAlternateKey);
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }
        }

        public bool PartPrint()
        {
            errorMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// Only plant and quantity come from the caller. The remaining arguments are fixed at 0.0,
        /// 1, 0.0, 0.0 and true on every call.
        /// </summary>
        public bool PartQuantityChange(string setPlant, double setQuantity)
        {
            errorMessage = string.Empty;
            try
            {
                if (myFeatureApi.PartQuantityChange(setPlant, setQuantity, 0.0, 1, 0.0, 0.0, true))
                    return true;

                return false;
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }
        }

        public bool PartWorkCenterChange(int setOperationNumber)
        {
            errorMessage = string.Empty;
            try
            {
                if (myFeatureApi.PartWorkCenterChange(setOperationNumber))
                    return true;

                return false;
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Returns FeatureApi's integer result, or 0 when an exception is caught. A 0 together with
        /// a non-empty GetErrorMessage therefore marks a failure.
        /// </summary>
        public int PartOperationAdd(int setOperationNumber)
        {
            errorMessage = string.Empty;
            try
            {
                return myFeatureApi.PartOperationAdd(setOperationNumber);
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return 0;
            }
        }

        public bool PartOperationDelete(int setOperationNumber)
        {
            errorMessage = string.Empty;
            try
            {
                return myFeatureApi.PartOperationDelete(setOperationNumber);
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Forwards to PartOperationDetailAdd. As with PartOperationAdd, 0 is the value returned
        /// after a caught exception.
        /// </summary>
        public int PartDetailAdd(int setOperationNumber, int setDetailNumber)
        {
            errorMessage = string.Empty;
            try
            {
                return myFeatureApi.PartOperationDetailAdd(setOperationNumber, setDetailNumber);
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return 0;
            }
        }

        public bool PartDetailDelete(int setOperationNumber, int setDetailNumber)
        {
            errorMessage = string.Empty;
            try
            {
                return myFeatureApi.PartOperationDetailDelete(setOperationNumber, setDetailNumber);
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }
        }

        public bool PartDetailEdit(int setOperationNumber, int setDetailNumber)
        {
            errorMessage = string.Empty;
            try
            {
                return myFeatureApi.PartOperationDetailEdit(setOperationNumber, setDetailNumber);
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Unlike the template and material lists below, this records the message and then rethrows
        /// with throw;, so the original stack trace is kept and the COM caller receives an error
        /// rather than an empty array.
        /// </summary>
        public string[] GetPlantList()
        {
            errorMessage = string.Empty;
            try
            {
                return myFeatureApi.GetPlantList();
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                throw;
            }
        }

        public string[] GetPartTypeList()
        {
            errorMessage = string.Empty;
            try
            {
                return myFeatureApi.GetPartTypeList();
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                throw;
            }
        }

        /// <summary>
        /// A caught exception yields an empty array, so an empty result is ambiguous. Only a
        /// non-empty GetErrorMessage tells failure apart from a part type with no templates.
        /// </summary>
        public string[] GetTemplateList(string setPartType)
        {
            errorMessage = string.Empty;
            try
            {
                return myFeatureApi.GetTemplateList(setPartType);
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
            }

            return Array.Empty<string>();
        }

        public string[] GetMaterialFamilyList()
        {
            errorMessage = string.Empty;
            try
            {
                return myFeatureApi.GetMaterialFamilyList();
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
            }

            return Array.Empty<string>();
        }

        public string[] GetMaterialNumberList(string setFamily)
        {
            errorMessage = string.Empty;
            try
            {
                return myFeatureApi.GetMaterialNumberList(setFamily);
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
            }

            return Array.Empty<string>();
        }

        public string[] GetMaterialShapes()
        {
            errorMessage = string.Empty;
            try
            {
                return myFeatureApi.GetMaterialShapes();
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
            }

            return Array.Empty<string>();
        }

        /// <summary>
        /// No try block: anything the property getter throws reaches the COM caller directly, and
        /// errorMessage is left untouched.
        /// </summary>
        public string GetXmlResponseFile() => myFeatureApi.XmlResponseFile;

        /// <summary>
        /// Null, empty or whitespace-only input throws instead of returning false, with the message
        /// text read from EncodedStrings at offset 1. Otherwise the value is stored and true is
        /// returned, so this method never returns false.
        /// </summary>
        public bool SetXmlResponseFile(string setXmlResponseFile)
        {
            if (string.IsNullOrWhiteSpace(setXmlResponseFile))
                throw new ArgumentNullException(setXmlResponseFile, EncodedStrings.GetString(1));

            myFeatureApi.XmlResponseFile = setXmlResponseFile;
            return true;
        }

        public string GetPartNumber() => myFeatureApi.PartNumber;

        public string GetErrorMessage() => errorMessage;

        /// <summary>
        /// errorMessage is cleared, but there is no catch, so exceptions from the editor propagate
        /// to the caller.
        /// </summary>
        public bool TemplateEditor()
        {
            errorMessage = string.Empty;
            return myFeatureApi.TemplateEditor();
        }

        /// <summary>
        /// Null or empty input is ignored silently, while whitespace-only text is stored because
        /// IsNullOrEmpty does not reject it. The same rule applies to SetCompanyName and
        /// SetDatabaseName.
        /// </summary>
        public void SetProductName(string setProductName)
        {
            if (!string.IsNullOrEmpty(setProductName))
                MyRegistry.ProductName = setProductName;
        }

        public void SetCompanyName(string setCompanyName)
        {
            if (!string.IsNullOrEmpty(setCompanyName))
                MyRegistry.CompanyName = setCompanyName;
        }

        public void ExportXml(bool setCalculatePart) => myFeatureApi.ExportXml(setCalculatePart);

        public void SetDatabaseName(string setDatabaseName)
        {
            if (!string.IsNullOrEmpty(setDatabaseName))
                MyRegistry.DatabaseName = setDatabaseName;
        }


        /// <summary>
        /// errorMessage is not cleared on entry here or in the three copy and move methods that
        /// follow. After a successful call, GetErrorMessage may still return text from an earlier
        /// failure.
        /// </summary>
        public bool PartOperationMove(int setOperationFrom, int setOperationTo)
        {
            try
            {
                return myFeatureApi.PartOperationMove(setOperationFrom, setOperationTo);
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }
        }

        public bool PartOperationCopy(int setOperationFrom, int setOperationTo)
        {
            try
            {
                return myFeatureApi.PartOperationCopy(setOperationFrom, setOperationTo);
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Parameters arrive as both operations and then both details, but FeatureApi takes them as
        /// source pair then target pair. For example, (10, 20, 1, 2) is forwarded as (10, 1, 20,
        /// 2).
        /// </summary>
        public bool PartDetailMove(int setOperationFrom, int setOperationTo, int setDetailFrom, int setDetailTo)
        {
            try
            {
                return myFeatureApi.PartDetailMove(setOperationFrom, setDetailFrom, setOperationTo, setDetailTo);
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }
        }

        public bool PartDetailCopy(int setOperationFrom, int setDetailFrom, int setOperationTo, int setDetailTo)
        {
            try
            {
                return myFeatureApi.PartDetailCopy(setOperationFrom, setDetailFrom, setOperationTo, setDetailTo);
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }
        }


        /// <summary>
        /// Unlike PartNew, this does not reset errorMessage before the call.
        /// </summary>
        public bool CreatePart(string setXmlFileImport)
        {
            try
            {
                myFeatureApi.CreatePart(setXmlFileImport);
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Success depends only on whether the call throws. True is returned whatever bool
        /// FeatureApi.CreatePart3Dfx reports, and the same holds for Create3DfxAssembly.
        /// </summary>
        public bool CreatePart3Dfx(string setXmlFileImport, string setUserName, string setPartNumber,
            string setAlternateKey)
        {
            try
            {
                bool models = myFeatureApi.CreatePart3Dfx(setXmlFileImport, setUserName, setPartNumber, setAlternateKey);
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }

            return true;
        }

        public bool FeatureExtraction(string setXmlFileImport, string setUserName, string setPartNumber,
            string setAlternateKey, int setOperationNumber)
        {
            try
            {
                myFeatureApi.FeatureExtraction(setXmlFileImport, setUserName, setPartNumber, setAlternateKey,
                    setOperationNumber);
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }

            return true;
        }

        public bool Create3DfxAssembly(string setXmlFileImport, string setUserName, string setPartNumber,
            string setAlternateKey)
        {
            try
            {
                bool models = myFeatureApi.Create3DfxAssembly(setXmlFileImport, setUserName, setPartNumber,
                    setAlternateKey);
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// On an exception the caller gets 0.0 and the message is recorded. Because errorMessage is
        /// not cleared first, a 0.0 price that FeatureApi itself returned cannot be told apart by
        /// checking the message alone.
        /// </summary>
        public double GetMaterialPricePerLb(string setItemNumber, string setVendorNumber, string setPlantName,
            double setStockWeight)
        {
            double materialPricePerLb = 0.0;

            try
            {
                materialPricePerLb = myFeatureApi.GetMaterialPricePerLb(setItemNumber, setVendorNumber, setPlantName,
                    setStockWeight);
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
            }

            return materialPricePerLb;
        }

        public double GetMaterialDensity(string setItemNumber)
        {
            double materialDensity = 0.0;

            try
            {
                materialDensity = myFeatureApi.GetMaterialDensity(setItemNumber);
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
            }

            return materialDensity;
        }

        /// <summary>
        /// Returns an empty string when FeatureApi throws. GetVersionDatabase and GetVersionLibrary
        /// behave the same way.
        /// </summary>
        public string GetVersion()
        {
            string version = string.Empty;
            try
            {
                version = myFeatureApi.GetVersion();
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
            }

            return version;
        }

        public string GetVersionDatabase()
        {
            string version = string.Empty;
            try
            {
                version = myFeatureApi.GetVersionDatabase();
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
            }

            return version;
        }

        public string GetVersionLibrary()
        {
            string version = string.Empty;

            try
            {
                version = myFeatureApi.GetVersionLibrary();
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
            }

            return version;
        }

        /// <summary>
        /// The FeatureApi overload reports part numbers and alternate keys as List&lt;string&gt;.
        /// Generic lists cannot cross the COM boundary, so they are copied into string arrays
        /// below.
        /// </summary>
        public bool PartOpenForm(string userName, string title, short setDataType, bool setShowDataType,
            bool showQuickSelect, bool multiSelect, bool showPrivateParts, bool showSearchType, bool hideTreeCustomer,
            bool showButtonAdd, bool showButtonCopy, bool showButtonRename, bool showButtonDelete, bool showButtonPrint,
            bool showDatabasePurchased, string hidePartNumber, string hideAltKey, out short outDataType,
            out bool outQuickSelectState, out short outClickedButton, out string[] outPartNumber,
            out string[] outAlternateKey)
        {
            outDataType = setDataType;

            try
            {
                if (!myFeatureApi.PartOpenForm(userName, title, setDataType, setShowDataType, showQuickSelect,
                    multiSelect, showPrivateParts, showSearchType, hideTreeCustomer, showButtonAdd, showButtonCopy,
                    showButtonRename, showButtonDelete, showButtonPrint, showDatabasePurchased, hidePartNumber,
                    hideAltKey, out outDataType, out outQuickSelectState, out outClickedButton, out List<string> partNos,
                    out List<string> altKeys))
                {
                    // When FeatureApi returns false, every out value is overwritten with 0, false
                    // or null, so the COM caller never sees partial results from the form.
                    outDataType = 0;
                    outQuickSelectState = false;
                    outClickedButton = 0;
                    outPartNumber = null;
                    outAlternateKey = null;
                    return false;
                }

                outPartNumber = partNos.ToArray();
                outAlternateKey = altKeys.ToArray();
            }
            catch (Exception e)
            {
                // The same reset as the false path. Out parameters must be definitely assigned
                // before returning, and the caller gets null arrays instead of empty ones.
                outDataType = 0;
                outClickedButton = 0;
                outPartNumber = null;
                outAlternateKey = null;
                outQuickSelectState = false;
                errorMessage = e.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens the cost-model dialog modally, with State fixed at 1 and Route at "Main". Only
        /// DialogResult.OK returns true; any other close copies the form's ErrorMessage, which may
        /// be empty, and returns false.
        /// </summary>
        public bool PartDetailCostModel(bool setIsNew, string setPartNumber, string setAlternateKey,
            int setOperationNumber, int setDetailNumber, string setItemName)
        {
            try
            {
                var form = new PartDetailModel
                {
                    IsNew = setIsNew,
                    PartNumber = setPartNumber,
                    AlternateKey = setAlternateKey,
                    State = 1,
                    Route = "Main",
                    Operation = setOperationNumber,
                    DetailNumber = setDetailNumber,
                    ItemName = setItemName
                };

                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    return true;

                errorMessage = form.ErrorMessage;
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }

            return false;
        }

        /// <summary>
        /// No try block: exceptions propagate, errorMessage is not touched, and setValue holds
        /// whatever FeatureApi wrote.
        /// </summary>
        public bool PartDetailCostModelCalculate(string setPartNumber, string setAlternateKey, int setVersion,
            int setState, string setRoute, int setOperationNumber, int setDetailNumber, string setItemName,
            out double setValue)
        {
            if (!myFeatureApi.PartDetailCostModelCalculate(setPartNumber, setAlternateKey, setVersion, setState,
                setRoute, setOperationNumber, setDetailNumber, setItemName, out setValue))
                return false;

            return true;
        }

        /// <summary>
        /// The designer may change the item name. On OK the possibly edited name is returned; on
        /// any other result the out value is an empty string and the method returns false.
        /// </summary>
        public bool DatabaseCostModel(string setItemName, out string setNewItemName)
        {
            var form = new ModelDesigner
            {
                ItemName = setItemName
            };

            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                setNewItemName = form.ItemName;
                return true;
            }

            setNewItemName = string.Empty;
            return false;
        }

        public double QuickCalculate(string setFormula) => myFeatureApi.QuickCalculate(setFormula);

        public bool Database2File(int setTableCode, string setItemName, int setState)
        {
            // Always writes to a fixed output.png in the user's local app data folder, so each
            // export overwrites the previous one.
            string filePath = Path.Combine(MyRegistry.GetPathLocalUserAppData(), "output.png");

            // The image path is not returned, so the caller must know the fixed location to use
            // the file.
            DataImage dataImage = new DataImage();
            if (!dataImage.Database2File(setTableCode, setItemName, setState, filePath))
                return false;

            return true;
        }

        public bool IsMaterialPresent(string setItemNumber) => myFeatureApi.IsMaterialPresent(setItemNumber);

        /// <summary>
        /// The out arrays are preset to empty so a false result still hands back empty arrays. This
        /// differs from PartOpenForm, which returns null arrays on failure.
        /// </summary>
        public bool GetMaterialData(out string[] setTokens, out string[] setValues)
        {
            setTokens = Array.Empty<string>();
            setValues = Array.Empty<string>();

            if (!myFeatureApi.GetMaterialData_Xml(out var tokens, out var values))
                return false;

            setTokens = tokens.ToArray();
            setValues = values.ToArray();
            return true;
        }

        public bool SelectReport(int setDatabaseCode, string setSelectedItem1, string setSelectedItem2,
            out string outReportName, out int outReportType, out int outExportType, out string outExportScriptName)
        {
            if (!myFeatureApi.SelectReport(setDatabaseCode, setSelectedItem1, setSelectedItem2, out outReportName,
                out outReportType, out outExportType, out outExportScriptName))
                return false;

            return true;
        }

        /// <summary>
        /// Writes connection settings through MyRegistry under a section name read from
        /// EncodedStrings at offset 80. SetDatabaseSkipRegistry is called before the setters, and
        /// each setter is passed false. The timeout value goes to SetDatabaseQueryTimeout, which
        /// takes no section name. No connection is attempted here and true is always returned;
        /// connecting is the separate DatabaseConnect call.
        /// </summary>
        public bool SetDatabaseConnection(string setServerName, string setDatabaseName, string setUserName,
            string setUserPassword, int setAuthenticationMode, int setConnectTimeout)
        {
            string sectionName = EncodedStrings.GetString(80);

            MyRegistry.SetDatabaseSkipRegistry();
            MyRegistry.SetDatabaseServerName(setServerName, false, sectionName);
            MyRegistry.SetDatabaseCurrentDatabaseName(setDatabaseName, false, sectionName);
            MyRegistry.SetDatabaseUserName(setUserName, false, sectionName);
            MyRegistry.SetDatabaseUserPassword(setUserPassword, false, sectionName);
            MyRegistry.SetDatabaseAuthenticationMode(setAuthenticationMode, false, sectionName);
            MyRegistry.SetDatabaseQueryTimeout(setConnectTimeout, false);

            return true;
        }

        /// <summary>
        /// errorMessage is cleared, but failures surface only as FeatureApi's bool or as an
        /// exception that propagates, never as a stored message.
        /// </summary>
        public bool DatabaseConnect()
        {
            errorMessage = string.Empty;
            return myFeatureApi.DatabaseConnect();
        }

        public bool DatabaseUpdate(bool setIsSilent = false)
        {
            errorMessage = string.Empty;
            return myFeatureApi.DatabaseUpdate(setIsSilent);
        }

        /// <summary>
        /// Shows a selection list of the part's materials and returns the chosen row's index and
        /// speed/feed. Cancelling leaves the outputs at 0 and an empty string.
        /// </summary>
        public void GetMaterialIndex(string setPartNumber, string setAlternateKey, int setVersion, int setState,
            int setOperationNumber, out int outMaterialIndex, out string outSpeedFeed)
        {
            outMaterialIndex = 0;
            outSpeedFeed = "";

            var partMaterial = new TablePartMaterial();
            bool nop = partMaterial.FillPartMaterialArray(setPartNumber, setAlternateKey, setVersion, setState);

            var form = new SelectList_Form();

            form.NumberColumns = 3;
            form.AddColumn("");
            form.AddColumn("Material Number");
            form.AddColumn("Material Speed/Feed");
            form.HideColumn(2);
            // For example, an operation number of 3 produces the title "Material Usage Selection
            // for Operation 3", while 0 or a negative number gives the plain title.
            if (setOperationNumber > 0)
                form.SetTitle($"Material Usage Selection for Operation {setOperationNumber}");
            else
                form.SetTitle("Material Usage Selection");

            foreach (var data in partMaterial.MyPartMaterialArray)
            {
                form.ColumnData_1 = data.Number;
                form.ColumnData_2 = data.SpeedFeed;
                // The index travels through the hidden third column as text and is read back
                // below.
                form.ColumnData_3 = Convert.ToString(data.Index);
                form.AddRow();
            }

            bool rc = form.SetListType(1);
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Convert.ToInt16 throws FormatException for non-numeric text and
                // OverflowException above 32767, and neither is caught here.
                outMaterialIndex = Convert.ToInt16(form.ColumnValue_3);
                outSpeedFeed = form.ColumnValue_2;
            }
        }

        /// <summary>
        /// Copies two parallel lists into arrays sized by the process ID count. The model file name
        /// list must be at least as long, or indexing it throws ArgumentOutOfRangeException.
        /// </summary>
        public void GetProcessId(string setProcessName, out int[] outProcessIdList, out string[] outModelFileNameList)
        {
            var windowsProcess = new WindowsProcess();
            windowsProcess.GetProcessId(setProcessName, out List<int> processIdList, out List<string> modelFileNameList);

            int counter = processIdList.Count;

            outProcessIdList = new int[counter];
            outModelFileNameList = new string[counter];

            for (int index = 0; index < processIdList.Count; index++)
            {
                outProcessIdList[index] = processIdList[index];
                outModelFileNameList[index] = modelFileNameList[index];
            }
        }

        /// <summary>
        /// No error capture: exceptions from TablePart propagate and errorMessage is unchanged.
        /// </summary>
        public void AssemblyDelete(string setPartNumber, string setAlternateKey, int setVersion, int setState)
        {
            var part = new TablePart();
            part.AssemblyDelete(setPartNumber, setAlternateKey, setVersion, setState);
        }

        /// <summary>
        /// Builds the assembly through TablePart and returns only each component's ItemNumber, in
        /// list order. An assembly with no parts yields an empty array.
        /// </summary>
        public string[] GetAssemblyList(string setPartNumber, string setAlternateKey, int setVersion, int setState)
        {
            var part = new TablePart();
            part.Assembly_BuildArray(setPartNumber, setAlternateKey, setVersion, setState);

            string[] partNumberList = new string[part.myAssemblyParts.Count];

            for (int index = 0; index < part.myAssemblyParts.Count; index++)
                partNumberList[index] = part.myAssemblyParts[index].ItemNumber;

            return partNumberList;
        }

        /// <summary>
        /// Each step writes a debug log line, so the log shows how far the call got. On an
        /// exception the message is recorded and the exception is rethrown to the caller.
        /// </summary>
        public void GetAssemblyComponents(string xmlResponseFile, out string[] setComponents)
        {
            LogFile.WriteDebug("GetAssemblyComponents entry");
            var xmlAssembly = new XmlImportAssembly
            {
                XmlFileImport = xmlResponseFile
            };

            LogFile.WriteDebug("Create myAssembly");
            try
            {
                LogFile.WriteDebug("Call GetComponentList");
                setComponents = xmlAssembly.GetComponentsList();
                LogFile.WriteDebug("GetComponentList complete");
            }
            catch (Exception e)
            {
                LogFile.WriteDebug("GetAssemblyComponents exception");
                errorMessage = e.Message;
                throw;
            }
        }

        /// <summary>
        /// outClickedButton is preset to 1. Neither the false branch nor the catch resets it, so it
        /// keeps 1 or whatever FeatureApi had already written. The other out values are reset as in
        /// PartOpenForm.
        /// </summary>
        public bool RecentFileList(string setUserName, string setTitle, short setDataType, bool setShowDataType,
            bool setMultiSelect, bool setHideTreeCustomer, bool setShowButtonAdd, out short outDataType,
            out short outClickedButton, out string[] outPartNumber, out string[] outAlternateKey)
        {
            outDataType = setDataType;
            outClickedButton = 1;

            try
            {
                if (!myFeatureApi.RecentFileList(setUserName, setTitle, setDataType, setShowDataType, setMultiSelect,
                    setHideTreeCustomer, setShowButtonAdd, out outDataType, out outClickedButton,
                    out List<string> partNos, out List<string> altKeys))
                {
                    outDataType = 0;
                    outPartNumber = null;
                    outAlternateKey = null;
                    return false;
                }

                outPartNumber = partNos.ToArray();
                outAlternateKey = altKeys.ToArray();
            }
            catch (Exception e)
            {
                outDataType = 0;
                outPartNumber = null;
                outAlternateKey = null;
                errorMessage = e.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shows the statistics box modally and ignores its result. The using block disposes the
        /// form once the dialog closes, and AboutBoxSystemInfo does the same.
        /// </summary>
        public void AboutBoxStatistics()
        {
            using (var form = new AboutBox_Statistics())
            {
                // ReSharper disable once UnusedVariable
                var result = form.ShowDialog();
            }
        }

        public void AboutBoxSystemInfo()
        {
            using (var form = new AboutBox_SystemInfo())
            {
                var result = form.ShowDialog();
            }
        }
    }
}
