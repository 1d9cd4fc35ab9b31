using JalviNor;
using JalviNor.Tables;
using JalviNor.Tables.Part;
using JalviNor.Tables.User;
using RaldaRa;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

// The version that Costimator's COM ProgId carries; GetVersion reports it.
[assembly: AssemblyVersion("23.0.550")]

namespace EldaFen.Interop
{
    /// <summary>
    /// The engine behind Costimator: it keeps the current part (the last one imported or opened,
    /// version 0, working state 1) and does each call through the engine's tables, the XML import
    /// and export, and the dialogs. A failure that the engine reports as false is thrown as an
    /// ApplicationException where the caller only sees success or failure.
    /// </summary>
    public class FeatureApi
    {
        private const int WorkingState = MyConstants.StateWorking;
        private XmlData lastXmlData;

        public string XmlResponseFile { get; set; }

        public string PartNumber { get; private set; }

        private string AlternateKey { get; set; }

        private int Version { get; set; }

        #region Import and export

        public void PartNew(string setXmlFileImport)
        {
            XmlData xmlData = Import(setXmlFileImport, MyFeatureConstant.XmlImportType_CreatePart, null, null, null, 0);
            var partCalculate = new JalviNor.PartCalculate.PartCalculate();
            if (!partCalculate.Calculate(xmlData.PartNumber, xmlData.AlternateKey, 0, WorkingState, xmlData.Plant, xmlData.Quantity))
                throw new ApplicationException("Calculation failed for part " + xmlData.PartNumber + ".");
            if (!new ExportXML().Export(xmlData.PartNumber, xmlData.AlternateKey, XmlResponseFile))
                throw new ApplicationException("Cannot write the response file " + XmlResponseFile + ".");
        }

        public void CreatePart(string setXmlFileImport) => Import(setXmlFileImport, MyFeatureConstant.XmlImportType_CreatePart, null, null, null, 0);

        public bool CreatePart3Dfx(string setXmlFileImport, string setUserName, string setPartNumber, string setAlternateKey)
        {
            Import(setXmlFileImport, MyFeatureConstant.XmlImportType_CreateRouting, setUserName, setPartNumber, setAlternateKey, 0);
            return true;
        }

        public void FeatureExtraction(string setXmlFileImport, string setUserName, string setPartNumber, string setAlternateKey,
            int setOperationNumber)
        {
            Import(setXmlFileImport, MyFeatureConstant.XmlImportType_FeatureExtract, setUserName, setPartNumber, setAlternateKey, setOperationNumber);
        }

        /// <summary>
        /// Type 1 creates a new part from the request; types 2 and 3 add to the given existing part.
        /// </summary>
        private XmlData Import(string setXmlFileImport, int setImportType, string setUserName, string setPartNumber,
            string setAlternateKey, int setOperationNumber)
        {
            var xmlData = new XmlData();
            if (setImportType != MyFeatureConstant.XmlImportType_CreatePart)
            {
                xmlData.UserName = setUserName;
                xmlData.PartNumber = setPartNumber;
                xmlData.AlternateKey = setAlternateKey;
            }

            var xmlImportPart = new XmlImportPart(ref xmlData)
            {
                XmlFileImport = setXmlFileImport,
                XmlFileExport = XmlResponseFile,
                XmlImportType = setImportType,
                OperationNumber = setOperationNumber
            };
            xmlImportPart.RunImport();

            lastXmlData = xmlData;
            SetCurrentPart(xmlData.PartNumber, xmlData.AlternateKey, 0);
            return xmlData;
        }

        public bool Create3DfxAssembly(string setXmlFileImport, string setUserName, string setPartNumber, string setAlternateKey)
        {
            var xmlImportAssembly = new XmlImportAssembly
            {
                XmlFileImport = setXmlFileImport,
                UserName = setUserName,
                PartNumber = setPartNumber,
                AlternateKey = setAlternateKey
            };
            xmlImportAssembly.RunImport();
            return true;
        }

        public void ExportXml(bool setCalculatePart)
        {
            RequirePart();
            if (setCalculatePart)
            {
                var tablePart = GetPart();
                if (!new JalviNor.PartCalculate.PartCalculate().Calculate(PartNumber, AlternateKey, Version, WorkingState,
                        tablePart.View_Plant, tablePart.View_Quantity))
                    throw new ApplicationException("Calculation failed for part " + PartNumber + ".");
            }

            if (!new ExportXML().Export(PartNumber, AlternateKey, XmlResponseFile))
                throw new ApplicationException("Cannot write the response file " + XmlResponseFile + ".");
        }

        /// <summary>
        /// The stock data (name and value pairs) of the last imported request.
        /// </summary>
        public bool GetMaterialData_Xml(out List<string> outTokens, out List<string> outValues)
        {
            outTokens = new List<string>();
            outValues = new List<string>();
            if (lastXmlData == null)
                return false;

            foreach (var global in lastXmlData.GetMyUserPartGlobalList())
            {
                outTokens.Add(global.VariableName);
                outValues.Add(global.Value);
            }

            return true;
        }

        #endregion

        #region Part

        public void PartOpen(string setPartNumber, string setAlternateKey, int setVersion)
        {
            setAlternateKey ??= DefaultValues.DefaultAlternateKey;
            var tablePart = new TablePart();
            if (!tablePart.OpenPart(setPartNumber, setAlternateKey, setVersion))
                throw new ApplicationException("Cannot open part " + setPartNumber + ". " + tablePart.ErrorMessage);
            SetCurrentPart(setPartNumber, setAlternateKey, setVersion);
        }

        public void PartOpenDialog()
        {
            using (var form = new RaldaRa.Part.PartOpen { UserName = GlobalVariables.GetUserName(), DataType = RaldaRa.Part.PartOpen.DataType_Part })
            {
                if (form.ShowDialog() != DialogResult.OK || form.MySelectedItems.Count == 0)
                    return;
                PartOpen(form.MySelectedItems[0].PartNumber, form.MySelectedItems[0].AlternateKey, 0);
            }
        }

        public void PartSave()
        {
            RequirePart();
            if (!new TablePart().SavePart(PartNumber, AlternateKey, Version))
                throw new ApplicationException("Cannot save part " + PartNumber + ".");
        }

        public void PartClose(bool setSavePartCheck)
        {
            RequirePart();
            if (!new TablePart().ClosePart(PartNumber, AlternateKey, Version, setSavePartCheck))
                throw new ApplicationException("Cannot close part " + PartNumber + ".");
            PartNumber = null;
        }

        /// <summary>
        /// Deletes the saved part record; the engine refuses an open or locked part.
        /// </summary>
        public bool PartDelete(string setPartNumber, string setAlternateKey)
        {
            var tablePart = new TablePart();
            if (tablePart.Delete(setPartNumber, setAlternateKey, 0, MyConstants.StateNormal))
                return true;
            if (!string.IsNullOrEmpty(tablePart.ErrorMessage))
                throw new ApplicationException(tablePart.ErrorMessage);
            return false;
        }

        public bool PartQuantityChange(string setPlant, double setQuantity, double setScrapRate, int setSetups,
            double setPartMarkup, double setSalesCommission, bool setIncludeOneTimeCosts)
        {
            RequirePart();
            var tablePart = GetPart();
            string route = GetRoute();
            var tablePartQuantity = new TablePartQuantity { PartNumber = PartNumber, AlternateKey = AlternateKey, Version = Version, State = WorkingState };
            if (!tablePartQuantity.FillQuantityArray(PartNumber, AlternateKey, Version, WorkingState))
                return false;
            var existing = tablePartQuantity.MyQuantityArray.Find(q => q.Quantity == setQuantity && string.Equals(q.Plant, setPlant, StringComparison.OrdinalIgnoreCase));
            tablePartQuantity.MyQuantityArray.Remove(existing);
            tablePartQuantity.AddQuantityArray(setQuantity, setPlant, setQuantity, route, setScrapRate, setSetups,
                setPartMarkup, setSalesCommission, setIncludeOneTimeCosts, existing?.LearningCurve ?? 100.0,
                existing?.SGA ?? 0, existing?.Profit ?? 0, existing?.TargetPrice ?? 0, true);
            if (!tablePartQuantity.StoreArray())
                return false;

            tablePart.View_Plant = setPlant;
            tablePart.View_Quantity = setQuantity;
            if (!tablePart.StoreData())
                return false;

            return new JalviNor.PartCalculate.PartCalculate().Calculate(PartNumber, AlternateKey, Version, WorkingState, setPlant, setQuantity);
        }

        public bool PartWorkCenterChange(int setOperationNumber)
        {
            RequirePart();
            var databaseSelect = new DatabaseSelect
            {
                IsPartOperation = true,
                DatabaseCode = MyDatabaseConstants.DatabaseCode_WorkCenter,
                FormTitle = $"Operation {setOperationNumber} Work Center"
            };
            databaseSelect.InitializeControl();
            databaseSelect.ShowDialog();
            if (string.IsNullOrEmpty(databaseSelect.SelectedItem))
                return false;

            return GetOperationTable().ChangeWorkCenter(setOperationNumber, databaseSelect.SelectedItem);
        }

        #endregion

        #region Operations and details

        public int PartOperationAdd(int setOperationNumber)
        {
            RequirePart();
            return new RaldaRa.Part.PartOperation
            {
                PartNumber = PartNumber,
                AlternateKey = AlternateKey,
                Version = Version,
                State = WorkingState,
                Route = GetRoute()
            }.Add(setOperationNumber);
        }

        public bool PartOperationDelete(int setOperationNumber)
        {
            RequirePart();
            new RaldaRa.Part.PartOperation
            {
                PartNumber = PartNumber,
                AlternateKey = AlternateKey,
                Version = Version,
                State = WorkingState,
                Route = GetRoute()
            }.Delete(setOperationNumber);
            return true;
        }

        public bool PartOperationMove(int setOperationFrom, int setOperationTo) =>
            RequirePart() && GetOperationTable().Move(PartNumber, AlternateKey, Version, WorkingState, GetRoute(), setOperationFrom, setOperationTo);

        public bool PartOperationCopy(int setOperationFrom, int setOperationTo) =>
            RequirePart() && GetOperationTable().Copy(PartNumber, AlternateKey, Version, WorkingState, GetRoute(), setOperationFrom, setOperationTo);

        /// <summary>
        /// Returns the number of details added through the detail dialog; 0 when none was.
        /// </summary>
        public int PartOperationDetailAdd(int setOperationNumber, int setDetailNumber)
        {
            RequirePart();
            int added = GetPartDetail(setOperationNumber, setDetailNumber).AddNewDetail();
            if (added == 0 && !string.IsNullOrEmpty(ErrorCatch.Message))
                throw new ApplicationException(ErrorCatch.Message);
            return added;
        }

        public bool PartOperationDetailDelete(int setOperationNumber, int setDetailNumber) =>
            RequirePart() && new TablePartDetail().Delete(PartNumber, AlternateKey, Version, WorkingState, GetRoute(), setOperationNumber, setDetailNumber);

        public bool PartOperationDetailEdit(int setOperationNumber, int setDetailNumber) =>
            RequirePart() && GetPartDetail(setOperationNumber, setDetailNumber).LaunchPartDetailEditor(false);

        public bool PartDetailMove(int setOperationFrom, int setDetailFrom, int setOperationTo, int setDetailTo) =>
            RequirePart() && new TablePartDetail().Move(PartNumber, AlternateKey, Version, WorkingState, GetRoute(),
                setOperationFrom, setDetailFrom, setOperationTo, setDetailTo);

        public bool PartDetailCopy(int setOperationFrom, int setDetailFrom, int setOperationTo, int setDetailTo) =>
            RequirePart() && new TablePartDetail().Copy(PartNumber, AlternateKey, Version, WorkingState, GetRoute(),
                setOperationFrom, setDetailFrom, setOperationTo, setDetailTo);

        public bool PartDetailCostModelCalculate(string setPartNumber, string setAlternateKey, int setVersion, int setState,
            string setRoute, int setOperationNumber, int setDetailNumber, string setItemName, out double outValue)
        {
            outValue = 0.0;
            var modelCalculate = new ModelCalculate();
            if (!modelCalculate.LoadModel_PartNew(setPartNumber, setAlternateKey, setVersion, setState, setRoute,
                    setOperationNumber, setDetailNumber, setItemName, false))
                return false;
            if (!modelCalculate.Calculate())
                return false;

            outValue = modelCalculate.GetCostPiece();
            return true;
        }

        #endregion

        #region Lists and look-ups

        public string[] GetPlantList() => new TablePlant().FillList().ToArray();

        public string[] GetPartTypeList() => new TableFixedFeaturePartType().FillPartTypeList().ToArray();

        public string[] GetTemplateList(string setPartType) =>
            new TableTemplate().FillTemplateList(new TableFixedFeaturePartType().GetPartType(setPartType)).ToArray();

        public string[] GetMaterialFamilyList() => new TableMaterial().GetFamilyArray().ToArray();

        public string[] GetMaterialNumberList(string setFamily) => new TableMaterial().GetItemNumberArray(setFamily).ToArray();

        public string[] GetMaterialShapes() => new MaterialShape().GetShapeNames().ToArray();

        public double GetMaterialPricePerLb(string setItemNumber, string setVendorNumber, string setPlantName, double setStockWeight)
        {
            var tableMaterialVendorPrice = new TableMaterialVendorPrice();
            tableMaterialVendorPrice.GetPriceBreak(setItemNumber, setVendorNumber, setPlantName, 0, setStockWeight);
            return tableMaterialVendorPrice.Price;
        }

        public double GetMaterialDensity(string setItemNumber)
        {
            var tableMaterial = new TableMaterial();
            if (!tableMaterial.GetData(setItemNumber))
                throw new ApplicationException("Material " + setItemNumber + " not found.");
            return tableMaterial.Density;
        }

        public bool IsMaterialPresent(string setItemNumber) => new TableMaterial().GetData(setItemNumber);

        public double QuickCalculate(string setFormula) => new MathParser_Quick().QuickCalculate(setFormula);

        public string GetVersion() => typeof(FeatureApi).Assembly.GetName().Version.ToString();

        public string GetVersionDatabase() => new TableVersion().GetVersionDatabase();

        public string GetVersionLibrary() => new TableVersion().GetVersionLibrary();

        #endregion

        #region Dialogs

        public bool TemplateEditor()
        {
            using (var form = new RaldaRa.Database.TemplateEditor.TemplateEditor())
                return form.ShowDialog() == DialogResult.OK;
        }

        public bool PartOpenForm(string setUserName, string setTitle, short setDataType, bool setShowDataType,
            bool setShowQuickSelect, bool setMultiSelect, bool setShowViewType, bool setShowSearchType, bool setHideTreeCustomer,
            bool setShowButtonAdd, bool setShowButtonCopy, bool setShowButtonRename, bool setShowButtonDelete,
            bool setShowButtonPrint, bool setShowDatabasePurchased, string setHidePartNumber, string setHideAltKey,
            out short outDataType, out bool outQuickSelectState, out short outClickedButton, out List<string> outPartNumber,
            out List<string> outAlternateKey)
        {
            using (var form = new RaldaRa.Part.PartOpen
            {
                UserName = setUserName,
                Title = setTitle,
                DataType = setDataType,
                ShowDataType = setShowDataType,
                ShowQuickSelect = setShowQuickSelect,
                MultiSelect = setMultiSelect,
                ShowViewType = setShowViewType,
                ShowSearchType = setShowSearchType,
                HideTreeCustomer = setHideTreeCustomer,
                ShowButtonAdd = setShowButtonAdd,
                ShowButtonCopy = setShowButtonCopy,
                ShowButtonRename = setShowButtonRename,
                ShowButtonDelete = setShowButtonDelete,
                ShowButtonPrint = setShowButtonPrint,
                ShowDatabasePurchased = setShowDatabasePurchased
            })
            {
                if (!string.IsNullOrEmpty(setHidePartNumber))
                    form.HideTreePart(setHidePartNumber, setHideAltKey);

                DialogResult result = form.ShowDialog();
                outDataType = form.DataType;
                outQuickSelectState = form.QuickSelectState;
                outClickedButton = form.ClickedButton;
                outPartNumber = form.MySelectedItems.ConvertAll(x => x.PartNumber);
                outAlternateKey = form.MySelectedItems.ConvertAll(x => x.AlternateKey);
                return result == DialogResult.OK;
            }
        }

        /// <summary>
        /// Lists the user's recent files of the data type and returns the one picked.
        /// </summary>
        public bool RecentFileList(string setUserName, string setTitle, short setDataType, bool setShowDataType,
            bool setMultiSelect, bool setHideTreeCustomer, bool setShowButtonAdd, out short outDataType,
            out short outClickedButton, out List<string> outPartNumber, out List<string> outAlternateKey)
        {
            outDataType = setDataType;
            outClickedButton = RaldaRa.Part.PartOpen.ButtonClicked_Close;
            outPartNumber = new List<string>();
            outAlternateKey = new List<string>();

            var tableUserRecentFileList = new TableUserRecentFileList();
            tableUserRecentFileList.FillRecentFileList(setUserName, setDataType);

            using (var form = new SelectList_Form { NumberColumns = 2 })
            {
                form.SetTitle(setTitle);
                form.AddColumn("Part Number");
                form.AddColumn("Alternate Key");
                foreach (var item in tableUserRecentFileList.GetRecentFileList())
                {
                    form.ColumnData_1 = item.Key;
                    form.ColumnData_2 = item.Value;
                    form.AddRow();
                }

                if (form.ShowDialog() != DialogResult.OK)
                    return false;

                outClickedButton = RaldaRa.Part.PartOpen.ButtonClicked_Select;
                outPartNumber.Add(form.ColumnValue_1);
                outAlternateKey.Add(form.ColumnValue_2);
                return true;
            }
        }

        public bool SelectReport(int setDatabaseCode, string setSelectedItem1, string setSelectedItem2, out string outReportName,
            out int outReportType, out int outExportType, out string outExportScriptName)
        {
            using (var form = new ReportSelect(setDatabaseCode, setSelectedItem1, setSelectedItem2))
            {
                DialogResult result = form.ShowDialog();
                outReportName = form.ReportName;
                outReportType = form.ReportType;
                outExportType = form.ExportType;
                outExportScriptName = form.ExportScriptName;
                return result != DialogResult.Cancel;
            }
        }

        #endregion

        #region Database

        public bool DatabaseConnect() => new DatabaseInit().ValidateDatabaseSetup();

        public bool DatabaseUpdate(bool setIsSilent) => new FixedDataSync().Initialize(!setIsSilent);

        #endregion

        #region Current part

        private void SetCurrentPart(string setPartNumber, string setAlternateKey, int setVersion)
        {
            PartNumber = setPartNumber;
            AlternateKey = setAlternateKey;
            Version = setVersion;
        }

        private bool RequirePart()
        {
            if (string.IsNullOrEmpty(PartNumber))
                throw new ApplicationException("No part is open.");
            return true;
        }

        private TablePart GetPart()
        {
            var tablePart = new TablePart();
            if (!tablePart.GetData(PartNumber, AlternateKey, Version, WorkingState))
                throw new ApplicationException("Cannot read part " + PartNumber + ".");
            return tablePart;
        }

        /// <summary>
        /// The route of the part's current plant and quantity.
        /// </summary>
        private string GetRoute()
        {
            var tablePart = GetPart();
            var tablePartQuantity = new TablePartQuantity();
            if (!tablePartQuantity.GetData(PartNumber, AlternateKey, Version, WorkingState, tablePart.View_Plant, tablePart.View_Quantity))
                throw new ApplicationException("Part " + PartNumber + " has no quantity for plant " + tablePart.View_Plant + ".");
            return tablePartQuantity.Route;
        }

        private TablePartOperation GetOperationTable() => new TablePartOperation
        {
            PartNumber = PartNumber,
            AlternateKey = AlternateKey,
            Version = Version,
            State = WorkingState,
            Route = GetRoute()
        };

        private RaldaRa.PartDetail GetPartDetail(int setOperationNumber, int setDetailNumber) => new RaldaRa.PartDetail
        {
            PartNumber = PartNumber,
            AlternateKey = AlternateKey,
            Version = Version,
            State = WorkingState,
            Route = GetRoute(),
            Operation = setOperationNumber,
            DetailNumber = setDetailNumber
        };

        #endregion
    }
}
