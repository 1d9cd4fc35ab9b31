/*
 * Presents a cost summary for the document's last analysis as label and value rows. Each cost and
 * label property reads the data model afresh and formats values to three decimals.
 * BindCostDataList assembles them into CostDataList, adding the shape and tooling rows only for
 * matching processes. OnUpdate refreshes the values and rebuilds the rows when cost or component
 * hints arrive. SendCostDataToDatabase disables its button while broadcasting a send-to-database
 * hint, and the results-related hints enable it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GuiFramework;
using GUI.HelperClasses;
using GUI.Interface;
using GuiFramework.RefDefinitions;

namespace GUI.ViewModels
{
    /// <summary>
    /// One row of the summary table: a label and its already formatted value.
    /// </summary>
    public class CostData
    {
        public string CostItemText { get; set; }
        public string CostItemValue { get; set; }

        public CostData(string costItemText, string costItemValue)
        {
            CostItemText = costItemText;
            CostItemValue = costItemValue;
        }
    }

    public class CostSummaryWidgetVM : BaseWidgetControlVM
    {
        #region Private Variables
        List<CostData> costDataList;
        /// <summary>
        /// Controls whether sending is offered; cleared on send and set again by the
        /// results-related hints in OnUpdate.
        /// </summary>
        bool isSendToDatabaseEnabled;
        #endregion Private Variables

        #region Properties
        public string MaterialCostText
        {
            get
            {
                string tCostText = Properties.Resources.LabelMaterialCost;
                GuiDataModel tGuiModel = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;
                if (tGuiModel != null && tGuiModel.LastAnalyzedInputParams != null)
                {
                    // When the last analysis used the Assembly process, the material row shows the
                    // part-cost label instead.
                    if (tGuiModel.LastAnalyzedInputParams.Process == Properties.Resources.Assembly)
                        tCostText = Properties.Resources.LabelPartCost;
                }

                return tCostText;
            }
        }

        public string RawMaterialCost
        {
            get
            {
                double dCost = 0;

                GuiDataModel tGuiModel = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;
                if (tGuiModel != null && tGuiModel.LastAnalyzedInputParams != null)
                {
                    // Assembly analyses report the model's PartCost and other processes its
                    // MaterialCost; with no model or no analysis parameters the value stays 0 and
                    // prints as "0.000".
                    if (tGuiModel.LastAnalyzedInputParams.Process == Properties.Resources.Assembly)
                        dCost = Math.Round(tGuiModel.PartCost, 3);
                    else
                        dCost = Math.Round(tGuiModel.MaterialCost, 3);
                }

                // Formats with exactly three decimals; for example, 12.34567 rounds to 12.346 and
                // prints "12.346".
                return string.Format("{0:0.000}", Math.Round(dCost, 3));
            }
        }

        public string MaterialShapeText
        {
            get
            {
                string tCostText = Properties.Resources.LabelMaterialShape;
                GuiDataModel tGuiModel = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;
                if (tGuiModel != null && tGuiModel.LastAnalyzedInputParams != null)
                {
                    // The Assembly branch assigns the same label, so this property always returns
                    // the material-shape label.
                    if (tGuiModel.LastAnalyzedInputParams.Process == Properties.Resources.Assembly)
                        tCostText = Properties.Resources.LabelMaterialShape;
                }

                return tCostText;
            }
        }

        public string RawMaterialShape
        {
            get
            {
                string materialShape = string.Empty;

                GuiDataModel tGuiModel = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;
                if (tGuiModel != null && tGuiModel.LastAnalyzedInputParams != null)
                {
                    // Standard stock shows the model's material shape and any other stock type
                    // shows "-"; without a model or analysis parameters the value is an empty
                    // string.
                    if (tGuiModel.LastAnalyzedInputParams.StockType == StockType.STANDARD)
                        materialShape = tGuiModel.MaterialShape;
                    else
                        materialShape = "-";
                }

                return materialShape;
            }
        }

        public string ProcessCostText
        {
            get
            {
                string tCostText = Properties.Resources.LabelProcessCost;
                GuiDataModel tGuiModel = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;
                if (tGuiModel != null && tGuiModel.LastAnalyzedInputParams != null)
                {
                    // Under Assembly the process row is labelled as assembly cost.
                    if (tGuiModel.LastAnalyzedInputParams.Process == Properties.Resources.Assembly)
                        tCostText = Properties.Resources.LabelAssemblyCost;
                }

                return tCostText;
            }
        }

        public string ProcessCost
        {
            get
            {
                double dCost = 0;

                GuiDataModel tGuiModel = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;
                // Unlike the material cost, the process, total and tooling costs need only a data
                // model, not analysis parameters.
                if (tGuiModel != null)
                    dCost = Math.Round(tGuiModel.ProcessCost, 3);

                return string.Format("{0:0.000}", Math.Round(dCost, 3));
            }
        }

        public string TotalCost
        {
            get
            {
                double dCost = 0;

                GuiDataModel tGuiModel = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;
                if (tGuiModel != null)
                    dCost = Math.Round(tGuiModel.TotalCost, 3);

                return string.Format("{0:0.000}", Math.Round(dCost, 3));
            }
        }

        public string ToolingCost
        {
            get
            {
                double dCost = 0;
                GuiDataModel tGuiModel = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;
                if (tGuiModel != null)
                    dCost = Math.Round(tGuiModel.ToolingCost, 3);

                return string.Format("{0:0.000}", Math.Round(dCost, 3));
            }
        }

        /// <summary>
        /// Tooling cost is shown only for processes that DataHelper reports as supporting tooling
        /// cost.
        /// </summary>
        public bool IsToolingCostVisible
        {
            get
            {
                return IsCastingProcess();
            }
        }

        /// <summary>
        /// True only for the prismatic milling process, the same test that adds the material-shape
        /// row.
        /// </summary>
        public bool IsRawMaterialShapeStatus
        {
            get
            {
                return IsMillingProcess();
            }
        }

        /// <summary>
        /// Starting width of the label column, replaced once CalculateListBoxColumnsWidth runs.
        /// </summary>
        private double dCostTextColumnWidth = 120;
        /// <summary>
        /// This property holds the Width of the CostText column
        /// </summary>
        public double CostTextColumnWidth
        {
            get
            {
                return dCostTextColumnWidth;
            }
            set
            {
                dCostTextColumnWidth = value;
                NotifyPropertyChanged("CostTextColumnWidth");
            }
        }

        private double dCostValueColumnWidth = 120;
        /// <summary>
        /// This property holds the Width of the CostValue column
        /// </summary>
        public double CostValueColumnWidth
        {
            get
            {
                return dCostValueColumnWidth;
            }
            set
            {
                dCostValueColumnWidth = value;
                NotifyPropertyChanged("CostValueColumnWidth");
            }
        }

        public List<CostData> CostDataList
        {
            get
            {
                return costDataList;
            }

            set
            {
                costDataList = value;
                NotifyPropertyChanged("CostDataList");
            }
        }

        public bool IsSendToDatabaseEnabled
        {
            get
            {
                return isSendToDatabaseEnabled;
            }

            set
            {
                isSendToDatabaseEnabled = value;
                NotifyPropertyChanged("IsSendToDatabaseEnabled");
            }
        }
        #endregion Properties

        #region Constructor & Destructor

        public CostSummaryWidgetVM()
        {
            // Rows are built from whatever model exists for DocID at construction time, and
            // sending starts enabled.
            BindCostDataList();
            isSendToDatabaseEnabled = true;
        }

        private void BindCostDataList()
        {
            // A new list is created each time, so a bound view gets a new reference; this method
            // sets the field directly, and callers raise the CostDataList notice. Rows run in this
            // order: material shape for milling only, material or part cost, process or assembly
            // cost, tooling cost for tooling-supported processes only, and total cost, giving
            // three to five rows.
            costDataList = new List<CostData>();
            if (IsMillingProcess())
            {
                CostData materialShapeCostData = new CostData(this.MaterialShapeText, this.RawMaterialShape);
                costDataList.Add(materialShapeCostData);
            }

            // Each CostData stores the strings as they read now, so model changes reach the table
            // only when BindCostDataList runs again.
            CostData partCostData = new CostData(this.MaterialCostText, this.RawMaterialCost);
            costDataList.Add(partCostData);

            CostData assemblyCostData = new CostData(this.ProcessCostText, this.ProcessCost);
            costDataList.Add(assemblyCostData);

            if (IsCastingProcess())
            {
                CostData toolingCostData = new CostData(Properties.Resources.LabelToolingCost, this.ToolingCost);
                costDataList.Add(toolingCostData);
            }

            CostData totalCostData = new CostData(Properties.Resources.LabelTotalCost, this.TotalCost);
            costDataList.Add(totalCostData);
        }

        #endregion Constructor & destructor

        #region Public Overridden functions

        /// <summary>
        /// Help
        /// </summary>
        public override void ShowHelp()
        {
            if (CADTypes.eInventor == GUIApp.GetGuiAppInstance().CurrentCadType)
                ViewUtilities.OpenChmWithTopic("1060");
            else
                ViewUtilities.ShowHelp("1060");
        }

        /// <summary>
        /// Cleanup function, releases objects held and handles deregistering 
        /// from events
        /// </summary>
        public override void Cleanup()
        {
        }

        /// <summary>
        /// view update event raised for action on the viewport
        /// </summary>
        /// <param name="hint">hint information</param>
        /// <param name="hintData">hint data</param>
        public override void OnUpdate(IHint hint, params object[] hintData)
        {
            if (null == hint)
                return;

            // The listed hints refresh every cost value, rebuild the rows and enable sending
            // again.
            switch ((HintType)hint.GetHint())
            {
                case HintType.HINT_CAID_COMPONENT_CHANGE:
                case HintType.HINT_RESULTS_AVAILABLE:
                case HintType.HINT_COST_BREAKUP:
                case HintType.HINT_NEW_ADDIN_DOCUMENT_CREATION:
                case HintType.HINT_COST_RELOAD_WIDGET_DATA:
                case HintType.HINT_MINIMUM_REQD_VALUE_FILLED:
                    // These notices cover the standalone cost properties; the rebuilt rows need
                    // the separate CostDataList notice, because the rows hold copied strings.
                    NotifyPropertyChanged("RawMaterialCost");
                    NotifyPropertyChanged("ProcessCost");
                    NotifyPropertyChanged("ToolingCost");
                    NotifyPropertyChanged("TotalCost");
                    BindCostDataList();
                    NotifyPropertyChanged("CostDataList");
                    this.IsSendToDatabaseEnabled = true;
                    break;
                // A bill-of-materials change refreshes values and rows the same way but leaves the
                // send state as it was, so sending stays disabled after a send.
                case HintType.HINT_BOM_CHANGE:
                    NotifyPropertyChanged("RawMaterialCost");
                    NotifyPropertyChanged("ProcessCost");
                    NotifyPropertyChanged("ToolingCost");
                    NotifyPropertyChanged("TotalCost");
                    BindCostDataList();
                    NotifyPropertyChanged("CostDataList");
                    break;
            }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// CalculateListBoxColumnsWidth
        /// </summary>
        /// <param name="parentCtrlWidth">parentCtrlWidth</param>
        public void CalculateListBoxColumnsWidth(double parentCtrlWidth)
        {
            // Non-positive widths are ignored and the current widths are kept.
            if (parentCtrlWidth <= 0)
                return;

            // The width left after the offset is split evenly; 300 left gives 150 for each column.
            double dTempControlWidth = parentCtrlWidth - Constants.ListCtrlColCalculationOffset;
            CostTextColumnWidth = 50 * dTempControlWidth / 100;
            CostValueColumnWidth = 50 * dTempControlWidth / 100;
        }

        #endregion Public Functions

        #region Private Functions

        /// <summary>
        /// Is casting process is selected
        /// </summary>
        /// <returns>bool value</returns>
        private bool IsCastingProcess()
        {
            GuiDataModel tGuiModel = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;
            if (tGuiModel != null && tGuiModel.LastAnalyzedInputParams != null)
            {
                // Decides from SelectedProcess, while the guard only requires that analysis
                // parameters exist.
                return DataHelper.IsToolingCostSupportedProcess(tGuiModel.SelectedProcess);
            }

            return false;
        }

        private bool IsMillingProcess()
        {
            GuiDataModel tGuiModel = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;
            // Compares the last analyzed process name with the PrismaticMill resource string.
            if (tGuiModel != null && tGuiModel.LastAnalyzedInputParams != null)
                return tGuiModel.LastAnalyzedInputParams.Process == Properties.Resources.PrismaticMill;
            return false;
        }

        #endregion Private Functions

        public void SendCostDataToDatabase()
        {
            WidgetManager objWidgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
            if (objWidgetManager == null)
                return;
            // Sending is disabled before the hint goes out; with no widget manager the method
            // returns first and the button stays enabled.
            this.IsSendToDatabaseEnabled = false;
            objWidgetManager.OnUpdate(new Hint(HintType.HINT_SENDTODATABASE));
        }
    }
}
