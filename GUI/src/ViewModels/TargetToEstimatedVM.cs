/*
 * Backs a widget that shows how far a model's target cost deviates, plus a cost-comparison badge,
 * keyed to the document in DocID. OnUpdate reacts to hints: the listed model or cost hints pull
 * the target cost from the GuiDataModel and push it through the TargetCost setter, which sets the
 * colour, tooltip and percentage text. UpdateIndicatorDetails then refreshes the currency symbol
 * and sends a CostComparison hint through the document's WidgetManager. A CostComparison hint that
 * carries a CostComparison object sets the comparison state, and CostCompareColor and
 * IsCostComparisonVisible are worked out from that state.
 */
#region USING STATEMENTS
using System;

using GUI.Interface;
using GUI.HelperClasses;
using GuiFramework;
using GUI.Properties;
#endregion

namespace GUI.ViewModels
{
    class TargetToEstimatedVM : BaseWidgetControlVM
    {
        #region INTERFACE MEMBERS
        private string indicatorcolor;
        public string IndicatorColor
        {
            get { return indicatorcolor; }
            set
            {
                indicatorcolor = value;
                NotifyPropertyChanged("IndicatorColor");
            }
        }

        /// <summary>
        /// The comparison state that CostCompareColor and IsCostComparisonVisible are computed
        /// from; it starts as Zero, which hides the badge.
        /// </summary>
        private RefDefinitions.CostComparison_e costComaprer;
        public RefDefinitions.CostComparison_e CostComaprer
        {
            get { return costComaprer; }
            set
            {
                costComaprer = value;
                NotifyPropertyChanged("CostComaprer");
                // CostCompareColor has no backing field, so the binding only learns of a new
                // colour through this extra notification.
                NotifyPropertyChanged("CostCompareColor");
            }
        }

        public string CostCompareColor
        {
            get
            {
                if (CostComaprer == RefDefinitions.CostComparison_e.Plus)
                    return "OrangeRed";
                else if (CostComaprer == RefDefinitions.CostComparison_e.Minus)
                    return "LightGreen";
                else
                    return "Gray";
            }
        }

        private string costComaprisonPercentage;
        public string CostComaprisonPercentage
        {
            get { return costComaprisonPercentage; }
            set
            {
                costComaprisonPercentage = value;
                NotifyPropertyChanged("CostComaprisonPercentage");
            }
        }

        /// <summary>
        /// After a set, this holds the tooltip resource text, not the number, so the TargetCost
        /// getter returns that tooltip.
        /// </summary>
        private string targetCost = "";
        public string TargetCost
        {
            get { return targetCost; }
            set
            {
                //it can be null or empty in which case set it to zero string
                targetCost = string.IsNullOrEmpty(value) ? "0.0" : value;
                decimal target = decimal.Parse(targetCost);
                // Example: "-12.5" rounds away from zero to -13, giving "-13%" in LightGreen;
                // "7.5" gives "+8%" in OrangeRed.
                if (target < 0)
                {
                    IndicatorColor = "LightGreen";
                    targetCost = GUI.Properties.Resources.TooltipTargetCostDeviation.ToString();
                    TargetCostText = decimal.Round(target, 0, MidpointRounding.AwayFromZero).ToString() + "%";
                }
                else if (target > 0)
                {
                    targetCost = GUI.Properties.Resources.TooltipTargetCostDeviation.ToString();
                    TargetCostText = "+" + decimal.Round(target, 0, MidpointRounding.AwayFromZero).ToString() + "%";
                    IndicatorColor = "OrangeRed";
                }
                else
                {
                    // A zero or missing target counts as not assigned: gray colour, the
                    // not-assigned tooltip and no percentage text.
                    IndicatorColor = "Gray";
                    targetCost = GUI.Properties.Resources.TooltipTextCostNotAssigned.ToString();
                    TargetCostText = "";
                }                
                NotifyPropertyChanged("TargetCost");
                NotifyPropertyChanged("TargetCostText");
            }
        }

        private string targetCostText = "";
        public string TargetCostText
        {
            get { return targetCostText; }
            set
            {
                targetCostText = value;
                NotifyPropertyChanged("TargetCostText");
            }
        }

        private string selectedCurrency = "";
        public string SelectedCurrency
        {
            get { return selectedCurrency; }
            set
            {
                selectedCurrency = value;
                NotifyPropertyChanged("SelectedCurrency");
            }
        }

        /// <summary>
        /// The badge is hidden when the state is Zero or an import is running; a missing data model
        /// counts as no import.
        /// </summary>
        public bool IsCostComparisonVisible
        {
            get
            {
                var helper = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                bool isImportInProgress = helper == null ? false : helper.IsImportInProgress;
                if (CostComaprer == RefDefinitions.CostComparison_e.Zero || isImportInProgress)
                    return false;
                else
                    return true;
            }
        }
        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Fields are set directly so no change notifications fire; "$" is shown until
        /// UpdateIndicatorDetails reads the document's currency.
        /// </summary>
        public TargetToEstimatedVM()
        {
            selectedCurrency = "$";
            costComaprer = RefDefinitions.CostComparison_e.Zero;
            costComaprisonPercentage = "0.0%";
            targetCostText = "";
        }
        #endregion

        #region INTERFACE METHODS

        /// <summary>
        /// Shows the help
        /// </summary>
        public override void ShowHelp()
        {
            // Both branches use the same topic; the QDMv2 CAD type opens it from the compiled help
            // file, other types use the general help call.
            if (RefDefinitions.CADTypes.QDMv2 == GUIApp.GetGuiAppInstance().CurrentCadType)
            {
                ViewUtilities.OpenChmWithTopic("1060");
            }
            else
            {
                ViewUtilities.ShowHelp("1060");
            }
        }

        /// <summary>
        /// Cleans this window
        /// </summary> 
        public override void Cleanup()
        {
        }

        /// <summary>
        /// Respond to hints
        /// </summary> 
        public override void OnUpdate(IHint hint, params object[] hintData)
        {
            if (hint == null)
                return;
            if (RefDefinitions.HintType.TargetCostSet == hint.GetHint() || RefDefinitions.HintType.NewModelCreated == hint.GetHint() || RefDefinitions.HintType.ModelLoaded == hint.GetHint()
                || RefDefinitions.HintType.CostingSheetUpdate == hint.GetHint() || RefDefinitions.HintType.RefreshAll == hint.GetHint() || RefDefinitions.HintType.ImportComplete == hint.GetHint())
            {
                // A leading bool of false cancels the refresh; missing data or a non-bool first
                // item still refreshes.
                if (hintData != null && hintData.Length > 0 && hintData[0] is bool)
                {
                    if (!(bool)hintData[0]) //if false don't refresh
                        return;
                }
                GuiDataModel gm = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (gm == null)
                    return;
                // The value goes through the TargetCost setter, so colour, tooltip and text are
                // updated before the comparison is requested.
                TargetCost = gm.TargetCost;
                UpdateIndicatorDetails();
            }
            // This is a separate if, so it is tested even after the first block has run;
            // CurrencyChanged only refreshes currency and comparison.
            if (RefDefinitions.HintType.CurrencyChanged == hint.GetHint())
            {
                UpdateIndicatorDetails();
            }
            //if cost comparison has to be refreshed
            else if (RefDefinitions.HintType.CostComparison == hint.GetHint())
            {
                if (hintData != null && hintData.Length > 0)
                {
                    CostComparison ci = (CostComparison)hintData[0];
                    // Only statuses 0 to 3 are cast to CostComparison_e; any other status leaves
                    // the current comparison unchanged.
                    if (ci.Status >= 0 && ci.Status <= 3)
                    {
                        CostComaprer = (RefDefinitions.CostComparison_e)ci.Status;
                        CostComaprisonPercentage = ci.Value + "%";
                        // The visibility getter has no setter to raise this, so it is notified
                        // here after the state changes.
                        NotifyPropertyChanged("IsCostComparisonVisible");
                        NotifyPropertyChanged("CostCompareTextAlignment");
                    }
                }

            }
        }

        #endregion

        #region PRIVATE METHODS
        /// <summary>
        /// Reads the currency text for DocID, then asks the document's widgets to refresh their
        /// cost comparison; it does nothing more if there is no widget manager.
        /// </summary>
        private void UpdateIndicatorDetails()
        {
            SelectedCurrency = DataHelper.GetCurrencyText(DocID);            
            //Update Cost Comparison 
            WidgetManager wm = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (wm == null)
                return;
            wm.OnUpdate(new Hint(RefDefinitions.HintType.CostComparison));
        }
        #endregion
    }
}
