/*
 * Backs the feature-cost list widget: it shows the document's features sorted by a chosen property
 * and drives the related widgets when the user picks one. Features is rebuilt from the
 * GuiDataModel for DocID on each read. Sort changes and data hints therefore only raise a Features
 * change and let the binding pull fresh data. Selecting a feature passes it to the widget manager.
 * Then, depending on whether its potential saving is positive, the code either announces savings
 * info or removes the potential-saving and recommendation widgets. Column widths track the width
 * of the hosting expander.
 */
using GUI.Interface;
using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using GUI.HelperClasses;
using System.ComponentModel;
using GuiFramework;
using GUI.View;
using GuiFramework.RefDefinitions;

namespace GUI.ViewModels
{
    class FeatureCostVM : BaseWidgetControlVM
    {
        /// <summary>
        /// Setting either sort field through its property raises Features, so the bound list is
        /// re-read in the new order.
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
                NotifyPropertyChanged("Features");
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
                NotifyPropertyChanged("Features");
            }
        }
        /// <summary>
        /// Rebuilt on every get from FeaturesCollection, and an empty list is returned when no data
        /// model exists for DocID. A non-empty sortBy names a Feature property that is read by
        /// reflection for each item and compared with AlphanumComparatorFast.
        /// </summary>
        private List<Feature> featureList;
        public List<Feature> Features
        {
            get
            {
                featureList = new List<Feature>();
                GuiDataModel GuiDataModelObj = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

                if (GuiDataModelObj != null)
                {
                    if (sortBy == "")
                        featureList = new List<Feature>(GuiDataModelObj.FeaturesCollection);
                    else
                    {
                        if (sortDirection == ListSortDirection.Ascending)
                            featureList = new List<Feature>(GuiDataModelObj.FeaturesCollection
                                                             .OrderBy(r => r.GetType().GetProperty(sortBy).GetValue(r, null), new AlphanumComparatorFast())
                                                             .ToList());
                        else if (sortDirection == ListSortDirection.Descending)
                            featureList = new List<Feature>(GuiDataModelObj.FeaturesCollection
                                                             .OrderByDescending(r => r.GetType().GetProperty(sortBy).GetValue(r, null), new AlphanumComparatorFast())
                                                             .ToList());
                    }
                }
                return featureList;
            }
        }

        private double dFeatureColumnWidth = 200;
        public double FeatureColumnWidth
        {
            get
            {
                return dFeatureColumnWidth;
            }
            set
            {
                dFeatureColumnWidth = value;
                NotifyPropertyChanged("FeatureColumnWidth");
            }
        }
        private double dCostColumnWidth = 120;
        public double CostColumnWidth
        {
            get
            {
                return dCostColumnWidth;
            }
            set
            {
                dCostColumnWidth = value;
                NotifyPropertyChanged("CostColumnWidth");
            }
        }

        private double dCostSavingColumnWidth = 120;
        public double CostSavingColumnWidth
        {
            get
            {
                return dCostSavingColumnWidth;
            }
            set
            {
                dCostSavingColumnWidth = value;
                NotifyPropertyChanged("CostSavingColumnWidth");
            }
        }

        private Feature selFeature;

        /// <summary>
        /// Null is ignored. After storing the feature and raising SelectedFeature, the setter sends
        /// FileDataLoaded with the feature name through the widget manager. A saving of 12.5 then
        /// sends PotencialSavingsInfoLoaded with the feature, while a saving of 0 removes the
        /// savings widgets instead. Without a widget manager only the property change is raised.
        /// </summary>
        public Feature SelectedFeature
        {
            get
            {
                return selFeature;
            }
            set
            {
                if (value != null)
                {
                    selFeature = value;
                    NotifyPropertyChanged("SelectedFeature");

                    WidgetManager mgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                    if (mgr != null)
                    {
                        mgr.OnUpdate(new Hint(HintType.FileDataLoaded), selFeature.FeatureName);

                        if (SelectedFeature != null)
                        {
                            if (Convert.ToDouble(SelectedFeature.PotentialCostSaving) > 0)
                            {
                                mgr.OnUpdate(new Hint(HintType.PotencialSavingsInfoLoaded), selFeature);
                            }
                            else
                            {
                                ClearPotentialSavingsWidgets();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The list starts with the largest FeatureCost first.
        /// </summary>
        public FeatureCostVM()
        {
            sortBy = "FeatureCost";
            sortDirection = ListSortDirection.Descending;
        }
        public override void Cleanup()
        {
        }

        /// <summary>
        /// Null hints and hint types not listed below are ignored.
        /// </summary>
        public override void OnUpdate(IHint hint, params object[] hintData)
        {
            if (hint == null)
                return;

            if (hint.GetHint() == HintType.FillDataModel || hint.GetHint() == HintType.LanguageUpdated
                || hint.GetHint() == HintType.RefreshValues || hint.GetHint() == HintType.EditCompleted
                || hint.GetHint() == HintType.EditCancelled)
            {
                // For these five hints, a leading bool argument of false suppresses the refresh;
                // no argument, true, or a first argument that is not a bool lets the refresh
                // through.
                if (hintData != null && hintData.Length > 0 && hintData[0] is bool)
                {
                    if (!(bool)hintData[0])
                        return;
                }

                NotifyPropertyChanged("Features");
            }
            else if (hint.GetHint() == HintType.ChangeCostParamsValues)
            {
                // A change to cost parameter values always refreshes the list, whatever the hint
                // data.
                NotifyPropertyChanged("Features");
            }


        }

        /// <summary>
        /// Reacts only to an ExpanderControl whose parent is exactly a FeatureCost view, once the
        /// control is loaded and only when its width changed.
        /// </summary>
        public override void OnWidgetSizeChanged(object sender, SizeChangedEventArgs sizeArgs)
        {
            ExpanderControl ctrl = sender as ExpanderControl;
            if (ctrl == null || typeof(FeatureCost) != ctrl.Parent.GetType())
                return;

            if (sizeArgs == null || !ctrl.IsLoaded)
                return;

            if (sizeArgs.WidthChanged)
                CalculateListBoxColumnsWidth(sizeArgs.NewSize.Width);
        }

        /// <summary>
        /// Uses the same 44/23/33 percent split of the width left after the offset; a remainder of
        /// 800 gives 352, 184 and 264. Zero or negative widths leave the columns unchanged.
        /// </summary>
        public void CalculateListBoxColumnsWidth(double parentCtrlWidth)
        {
            if (parentCtrlWidth <= 0) return;

            double totalColumnWidth = parentCtrlWidth - Constants.ListCtrlColCalculationOffset;
            FeatureColumnWidth = (44 * totalColumnWidth) / 100;
            CostColumnWidth = (23 * totalColumnWidth) / 100;
            CostSavingColumnWidth = (33 * totalColumnWidth) / 100;
        }

        /// <summary>
        /// Removes at most one PotentialCostSaving widget and one CostRecommendationDetails widget
        /// from this document's FeatureCostView widgets, each handled on its own, so either, both
        /// or neither may be present. Called when the selected feature has no positive saving.
        /// </summary>
        private void ClearPotentialSavingsWidgets()
        {
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr == null)
                return;

            IEnumerable<PotentialCostSaving> collPotentialSavingWidget = widgetMgr.GetWidgets(DocID,
                                           WidgetWorkflow.FeatureCostView).OfType<PotentialCostSaving>();

            // Delete potential saving widgets, if they are existing
            if (collPotentialSavingWidget != null && collPotentialSavingWidget.Count() > 0)
                widgetMgr.RemoveWidget(collPotentialSavingWidget.ElementAt(0));

            IEnumerable<CostRecommendationDetails> collCostRecommendWidget = widgetMgr.GetWidgets(DocID,
                                          WidgetWorkflow.FeatureCostView).OfType<CostRecommendationDetails>();
            if (collCostRecommendWidget != null && collCostRecommendWidget.Count() > 0)
                widgetMgr.RemoveWidget(collCostRecommendWidget.ElementAt(0));
        }
    }
}
