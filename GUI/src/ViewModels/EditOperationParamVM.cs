/*
 * Backs the edit-operation-parameters widget. It shows the document's cost parameters as a sorted
 * list, checks each value the user types, and uses those results to enable or block the OK action
 * and pick its tooltip. Every read of OperationParameters rebuilds the list from the GuiDataModel
 * found by DocID. So changing SortBy or SortDirection, or calling UpdateWidgetContent, only raises
 * a change notification and lets the binding pull the new contents. ValidateParameterValue stores
 * HasValidValue on a parameter and then prompts a re-read of CanStartAnalysis, which scans the
 * rebuilt list. Column widths follow the hosting expander's width through OnWidgetSizeChanged.
 */
using GUI.HelperClasses;
using GUI.Interface;
using GUI.View;
using GuiFramework;
using GuiFramework.RefDefinitions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace GUI.ViewModels
{
    class EditOperationParamVM : BaseWidgetControlVM
    {
        public String OperationName { get; set; }
        public Int64 DetailID { get; set; }
        public Int64 OperationID { get; set; }

        /// <summary>
        /// Setting either sort field through its property raises OperationParameters rather than
        /// its own name, so the bound list is re-read and re-sorted; the constructor writes the
        /// fields directly and raises nothing.
        /// </summary>
        private ListSortDirection sortDirection;
        public ListSortDirection SortDirection
        {
            get
            {
                return sortDirection;
            }
            set
            {
                sortDirection = value;
                NotifyPropertyChanged("OperationParameters");
            }
        }
        private string sortBy;
        public string SortBy
        {
            get
            {
                return sortBy;
            }
            set
            {
                sortBy = value;
                NotifyPropertyChanged("OperationParameters");
            }
        }
        /// <summary>
        /// Rebuilt on every get from the data model's CostParameters, and an empty list is returned
        /// when no GuiDataModel is registered for DocID. With a non-empty sortBy, each item's
        /// property of that name is read by reflection and ordered with AlphanumComparatorFast; an
        /// empty sortBy keeps the model's own order.
        /// </summary>
        private List<CostOperationParameter> listCostParam;
        public List<CostOperationParameter> OperationParameters
        {
            get
            {
                listCostParam = new List<CostOperationParameter>();

                GuiDataModel GuiDataModelObj = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

                if (GuiDataModelObj != null)
                {
                    if (sortBy == "")
                        listCostParam = new List<CostOperationParameter>(GuiDataModelObj.CostParameters);
                    else
                    {
                        if (sortDirection == ListSortDirection.Ascending)
                            listCostParam = new List<CostOperationParameter>(GuiDataModelObj.CostParameters
                                                                              .OrderBy(r => r.GetType().GetProperty(sortBy).GetValue(r, null), new AlphanumComparatorFast())
                                                                              .ToList());
                        else if (sortDirection == ListSortDirection.Descending)
                            listCostParam = new List<CostOperationParameter>(GuiDataModelObj.CostParameters
                                                                              .OrderByDescending(r => r.GetType().GetProperty(sortBy).GetValue(r, null), new AlphanumComparatorFast())
                                                                              .ToList());
                    }
                }
                return listCostParam;
            }
        }
        private double dNameColumnWidth = 200;
        public double NameColumnWidth
        {
            get
            {
                return dNameColumnWidth;
            }
            set
            {
                dNameColumnWidth = value;
                NotifyPropertyChanged("NameColumnWidth");
            }
        }
        private double dValueColumnWidth = 120;
        public double ValueColumnWidth
        {
            get
            {
                return dValueColumnWidth;
            }
            set
            {
                dValueColumnWidth = value;
                NotifyPropertyChanged("ValueColumnWidth");
            }
        }
        private double dNotesColumnWidth = 120;
        public double NotesColumnWidth
        {
            get
            {
                return dNotesColumnWidth;
            }
            set
            {
                dNotesColumnWidth = value;
                NotifyPropertyChanged("NotesColumnWidth");
            }
        }

        private CostOperationParameter selParameter;

        /// <summary>
        /// Null assignments are ignored, so a binding that clears the selection leaves the previous
        /// parameter selected and raises no change.
        /// </summary>
        public CostOperationParameter SelectedParameter
        {
            get
            {
                return selParameter;
            }
            set
            {
                if (value != null)
                {
                    selParameter = value;
                    NotifyPropertyChanged("SelectedParameter");
                }
            }
        }

        public Int64 AddOrEdit { get; set; }

        /// <summary>
        /// Inclusive upper bound used by ValidateParameterValue.
        /// </summary>
        private const double maxAllowedParamValue = 999999999;

        public EditOperationParamVM()
        {
            sortBy = "ParameterName";
            sortDirection = ListSortDirection.Descending;

        }

        /// <summary>
        /// Method to validate the values entered by the user for each of the cost parameters. 
        /// The given value is an valid input if:
        /// 1. It is a double value
        /// 2. It does not exceed a maximum limimt of 999999999
        /// 3. It cannot be negative
        /// </summary>
        /// <param name="inStrInput"></param>
        /// <returns></returns>
        public bool ValidateParameterValue(string inStrInput, CostOperationParameter inOpParam)
        {
            double dInVal = 0;
            bool bCheck = false;

            // Empty or whitespace-only input leaves bCheck false, so blank values count as
            // invalid.
            if (!string.IsNullOrEmpty(inStrInput) && !string.IsNullOrWhiteSpace(inStrInput))
            {
                bCheck = Double.TryParse(inStrInput, out dInVal);
                if (bCheck)
                {
                    // Both bounds are inclusive: "0" and "999999999" pass, "-0.5" fails, and "1e9"
                    // parses to 1000000000 and fails.
                    bCheck = (dInVal <= maxAllowedParamValue) && (dInVal >= 0);
                }
            }

            // The result is stored on the parameter so that CanStartAnalysis can judge the whole
            // list later without parsing the text again.
            if(inOpParam != null)
                inOpParam.HasValidValue = bCheck;

            // Raised even when inOpParam is null, so the OK state is re-evaluated after every
            // validation.
            NotifyPropertyChanged("CanStartAnalysis");

            return bCheck;
        }

        private string strToolTipOkBtn;

        /// <summary>
        /// True when no parameter has HasValidValue false, which includes an empty list. Reading it
        /// also sets ToolTipOkBtn, so the tooltip only changes when the binding re-reads this
        /// property.
        /// </summary>
        public bool CanStartAnalysis
        {
            get
            {
                bool bCheck = true;
                
                bCheck = !OperationParameters.Any(
                            itrParam => (!itrParam.HasValidValue));
                if(bCheck)
                {
                    ToolTipOkBtn = GUI.Properties.Resources.MenuAddOperation;
                }
                else
                {
                    ToolTipOkBtn = GUI.Properties.Resources.MsgInvalidInput;
                }
                return bCheck;
            }
            
        }

        public string ToolTipOkBtn
        {
            get
            {
                return strToolTipOkBtn;
            }
            set
            {
                strToolTipOkBtn = value;
                NotifyPropertyChanged("ToolTipOkBtn");
            }
        }

        public override void Cleanup()
        {
        }

        public override void OnUpdate(IHint hint, params object[] hintData)
        {
        }


        /// <summary>
        /// Recomputes columns only when the sender is an ExpanderControl whose parent is exactly an
        /// EditOperationParameters view, the control is loaded and the width changed; height-only
        /// changes are ignored.
        /// </summary>
        public override void OnWidgetSizeChanged(object sender, SizeChangedEventArgs sizeArgs)
        {
            ExpanderControl ctrl = sender as ExpanderControl;
            if (ctrl == null || typeof(EditOperationParameters) != ctrl.Parent.GetType())
                return;

            if (sizeArgs == null || !ctrl.IsLoaded)
                return;

            if (sizeArgs.WidthChanged) CalculateListBoxColumnsWidth(sizeArgs.NewSize.Width);
        }

        /// <summary>
        /// Subtracts Constants.ListCtrlColCalculationOffset and splits the rest 44, 23 and 33
        /// percent, which together make the whole; a remainder of 500 gives 220, 115 and 165. Zero
        /// or negative input keeps the previous widths.
        /// </summary>
        public void CalculateListBoxColumnsWidth(double parentCtrlWidth)
        {
            if (parentCtrlWidth <= 0) return;

            double totalColumnWidth = parentCtrlWidth - Constants.ListCtrlColCalculationOffset;
            NameColumnWidth = (44 * totalColumnWidth / 100);
            ValueColumnWidth = (23 * totalColumnWidth / 100);
            NotesColumnWidth = (33 * totalColumnWidth / 100);
        }

        /// <summary>
        /// Finds EditOperationParameters widgets among this document's FeatureCostView widgets and
        /// removes only the first one. Nothing happens when there is no widget manager or no such
        /// widget.
        /// </summary>
        public void RemoveEditOperationWidget()
        {
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);

            if (widgetMgr != null)
            {
                IEnumerable<EditOperationParameters> collEditParamWidget = widgetMgr.GetWidgets(DocID, WidgetWorkflow.FeatureCostView).OfType<EditOperationParameters>();

                if (collEditParamWidget.Count() > 0)
                {
                    widgetMgr.RemoveWidget(collEditParamWidget.ElementAt(0));
                }
            }
        }

        /// <summary>
        /// Makes the binding re-read OperationParameters, which rebuilds the list from the current
        /// data model.
        /// </summary>
        public void UpdateWidgetContent()
        {
            NotifyPropertyChanged("OperationParameters");
        }
    }
}
