/*
 * Feeds a Pareto cost chart with the features that make up the first 80 percent of total feature
 * cost, capped at 10 bars. Reading Features fetches the model's feature list and recomputes
 * maxIndex. Reading YVals reads Features and then refills both the Y and X lists with the first
 * maxIndex costs and names, so YVals must be read before XVals. OnUpdate raises
 * UpdateParetoChartEvent for the cost hints it handles.
 */
using System;
using System.Windows;
using System.Collections.Generic;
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
    class CostParetoChartVM : BaseWidgetControlVM
    {
        #region Events

        public event EventHandler UpdateParetoChartEvent;

        #endregion Events

        #region Properties

        public List<Feature> Features
        {
            get
            {
                List<Feature> features = new List<Feature>();
                GuiDataModel tGuiModel = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;
                // The model's own list is returned, not a copy; without a data model an empty list
                // is returned and maxIndex becomes 0.
                if (tGuiModel != null)
                    features = tGuiModel.FeaturesCollection;
                // Called for its effect on maxIndex; the count it returns is discarded.
                GetTopContributingFeatures(features);
                return features;
            }
        }

        public List<string> XVals
        {
            get
            {
                return this.XValList;
            }
            set
            {
                this.XValList = value;
            }
        }
        public List<double> YVals
        {
            get
            {

                int index = 0;
                // Both lists are cleared and refilled together, so each cost stays paired with its
                // feature name at the same index.
                YValList.Clear();
                XValList.Clear();
                foreach (var v in Features)
                {
                    if (index++ < maxIndex)
                    {
                        YValList.Add(Convert.ToDouble(v.FeatureCost));
                        XValList.Add(v.FeatureName);
                    }
                    else
                        break;
                }
                return this.YValList;
            }

            set
            {
                this.YValList = value;
            }
        }

        private List<string> XValList;
        private List<double> YValList;

        #endregion

        #region Intial values for Top Contributing features

        private int maxIndex; // max number of features to show

        private int maxBarsToShow; // max number of bars to show

        private double CotPercentToShow; // Cost percent to show

        #endregion

        public int MaxIndex
        {
            get
            {
                return this.maxIndex;
            }
        }

        #region Constructor & Destructor

        public CostParetoChartVM()
        {
            XValList = new List<string>();
            YValList = new List<double>();
            maxIndex = 0;
            CotPercentToShow = 80;
            maxBarsToShow = 10;
        }

        #endregion Constructor & destructor

        #region Public Overridden functions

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
            if (hint == null)
                return;
            if ((HintType.HINT_RESULTS_AVAILABLE == (HintType)hint.GetHint() ||
                HintType.HINT_MINIMUM_REQD_VALUE_FILLED == (HintType)hint.GetHint() ||
                HintType.HINT_COST_BREAKUP == (HintType)hint.GetHint()||
                HintType.HINT_NEW_ADDIN_DOCUMENT_CREATION == (HintType)hint.GetHint())||
                HintType.HINT_COST_RELOAD_WIDGET_DATA == (HintType)hint.GetHint())
            {
                // A bool false as the first data item skips the redraw.
                if (hintData != null && hintData.Length > 0 && hintData[0] is bool)
                {
                    if ((bool)hintData[0] == false)
                        return;
                }
                if (UpdateParetoChartEvent != null)
                    UpdateParetoChartEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Get the maximum index to show to the user based on the parameters initialized
        /// Order the list before counting the maximum bars to show
        /// </summary>
        /// <returns></returns>
        private int GetTopContributingFeatures(List<Feature> featureList)
        {
            // Reset first so that a null list leaves maxIndex at 0.
            maxIndex = 0;

            if (featureList == null)
                return 0; // no features found for the current Ipart

            double totalCost = 0;
            foreach (var f in featureList)
                totalCost += Convert.ToDouble(f.FeatureCost);

            // Reduces the total to CotPercentToShow percent of itself; with 80, a total of 100
            // becomes 80.
            totalCost = totalCost - (totalCost * ((100 - CotPercentToShow) / 100));

            double cumCost = 0;
            // Counts features in the list's existing order until the running cost reaches the
            // target. For costs 50, 30, 10, 10 the target is 80 and the count stops at 2. An empty
            // list gives 0, and a list whose costs are all zero gives 1, because 0 reaches a
            // target of 0.
            foreach (var f in featureList)
            {
                maxIndex++;
                cumCost += Convert.ToDouble(f.FeatureCost);
                if (cumCost >= totalCost)
                    break;
            }

            // Caps the bar count at maxBarsToShow, which is 10.
            if (maxIndex > maxBarsToShow)
                maxIndex = maxBarsToShow;
            return maxIndex;
        }

        #endregion
    }
}
