/*
 * Relays cost hints to a contribution chart by raising UpdateContributionChartEvent. On
 * bill-of-materials changes it first recomputes the model's part and process cost totals, then
 * asks the chart to redraw.
 */
using System;
using System.Windows;
using System.Linq;
using GUI.HelperClasses;
using GUI.Interface;
using GuiFramework.RefDefinitions;
using GuiFramework;
using System.Windows.Interop;
using GUI.View;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Forms.DataVisualization.Charting;

namespace GUI.ViewModels
{
    class CostContributionChartVM : BaseWidgetControlVM
    {
        #region Events

        /// <summary>
        /// Raised without a null check, so the view must subscribe before any matching hint
        /// arrives.
        /// </summary>
        public event EventHandler UpdateContributionChartEvent;

        #endregion Events

        #region Constructor & Destructor

        public CostContributionChartVM()
        {

        }

        #endregion Constructor & destructor

        #region Public Overridden functions

        /// <summary>
        /// view update event raised for action on the viewport
        /// </summary>
        /// <param name="hint">hint information</param>
        /// <param name="hintData">hint data</param>
        public override void OnUpdate(IHint hint, params object[] hintData)
        {
            if (hint == null)
                return;

            if ((HintType.HINT_RESULTS_AVAILABLE == (HintType)hint.GetHint() || 
                HintType.HINT_MINIMUM_REQD_VALUE_FILLED == (HintType)hint.GetHint() ||
                HintType.HINT_COST_BREAKUP == (HintType)hint.GetHint()||
                HintType.HINT_NEW_ADDIN_DOCUMENT_CREATION == (HintType)hint.GetHint()) ||
                HintType.HINT_COST_RELOAD_WIDGET_DATA == (HintType)hint.GetHint())
            {
                // A bool false as the first hint data item suppresses the redraw; any other first
                // item, or no data, lets it go ahead.
                if (hintData != null && hintData.Length > 0 && hintData[0] is bool)
                {
                    if ((bool)hintData[0] == false)
                        return;
                }
                UpdateContributionChartEvent(this, new EventArgs());
            }

            if (HintType.HINT_BOM_CHANGE == (HintType)hint.GetHint())
            {
                GuiDataModel tGuiModel = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;
                if (tGuiModel != null)
                {
                    if (tGuiModel.ComponentsCollection != null)
                    {
                        // Part cost sums PartCost times Quantity over components of type ePART
                        // only; two parts at 2.5 with quantity 4 and 1.0 with quantity 2 give 12.
                        // Process cost sums ProcessCost over every component, assemblies included.
                        tGuiModel.PartCost = tGuiModel.ComponentsCollection.Where(c => c.ComponentType == DfmDocType_e.ePART).Sum(c => Convert.ToDouble(c.PartCost) * c.Quantity);
                        tGuiModel.ProcessCost = tGuiModel.ComponentsCollection.Sum(c => c.ProcessCost);
                    }
                }
                // The chart is refreshed even when no data model or component collection was
                // found.
                UpdateContributionChartEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Cleanup function, releases objects held and handles deregistering 
        /// from events
        /// </summary>
        public override void Cleanup()
        {
        }
        #endregion
    }
}
