/*
 * Drives the potential-cost-saving widget. An eHintFeatureCostSavingsDetails hint brings a feature
 * and its list of cost-saving rule details, which are copied and the first entry selected. Each
 * selection makes sure a cost recommendation description widget is open, then broadcasts
 * eHintPotentialCostSaving with the feature name and rule ID through the widget manager. The
 * rule-name and saving columns split the expander width evenly when it changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using GUI.Interface;
using GUI.View;
using GuiFramework;
using GuiFramework.RefDefinitions;

namespace GUI.ViewModels
{
    class PotentialCostSavingVM : BaseWidgetControlVM
    {
        //Member variables

        private List<FeatureCostSavingDetails> featureCostSavingDetailsList;
        private FeatureCostSavingDetails selectedFeaturePotentialCost;
        /// <summary>
        /// Set from each details hint and read only to supply the feature name in the selection
        /// broadcast.
        /// </summary>
        private Feature selectedFeature = null;
        private double dRuleNameColumnWidth = 200;
        private double dCostSavingColumnWidth = 120;

        // Constructor

        public PotentialCostSavingVM()
            : base()
        {
            // Starts non-null so OnUpdate can clear it before any list has arrived.
            featureCostSavingDetailsList = new List<FeatureCostSavingDetails>();
        }


        // Properties
        public List<FeatureCostSavingDetails> FeatureCostSavingDetailsList
        {
            get
            {
                return featureCostSavingDetailsList;
            }
            set
            {
                featureCostSavingDetailsList = value;
                NotifyPropertyChanged("FeatureCostSavingDetailsList");
            }
        }

        public FeatureCostSavingDetails SelectedFeaturePotentialCost
        {
            get
            {
                return selectedFeaturePotentialCost;
            }
            set
            {
                // Order: notify the binding, ensure the description widget exists, then send the
                // hint. A null feature sends a null name and a null selection sends rule ID -1.
                selectedFeaturePotentialCost = value;
                NotifyPropertyChanged("SelectedFeaturePotentialCost");
                PopulatePotentialCostDescriptionData();
                WidgetManager wdgMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                String strFname = selectedFeature != null ? selectedFeature.FeatureName : null;
                int iRuleID = SelectedFeaturePotentialCost != null ? SelectedFeaturePotentialCost.RuleId : -1;
                if (wdgMgr != null)
                    wdgMgr.OnUpdate(new Hint(HintType.eHintPotentialCostSaving), strFname, iRuleID);
            }
        }

        public double RuleNameColumnWidth
        {
            get
            {
                return dRuleNameColumnWidth;
            }
            set
            {
                dRuleNameColumnWidth = value;
                NotifyPropertyChanged("RuleNameColumnWidth");
            }
        }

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


        public override void ShowHelp()
        {
            // SolidWorks opens the compiled help file at the topic; other CAD hosts use the
            // general help viewer with the same topic.
            if ((CADTypes.SolidWorks) == GUIApp.GetGuiAppInstance().CurrentCadType)
            {
                ViewUtilities.OpenChmWithTopic("1060");
            }
            else
            {
                ViewUtilities.ShowHelp("1060");
            }
        }

        // Methods
        public override void Cleanup()
        {
        }


        public override void OnUpdate(IHint hint, params object[] hintData)
        {
            if (hint == null)
                return;

            if (hint.GetHint() == HintType.eHintFeatureCostSavingsDetails)
            {
                // Cleared up front, so a hint with fewer than two data items still empties the
                // list, though no change notification is raised in that case.
                featureCostSavingDetailsList.Clear();
                // Needs a details list first and an object array whose first element is the
                // Feature second.
                if (hintData != null && !(hintData.Count() < 2))
                {
                    List<FeatureCostSavingDetails> fTechDetails = hintData[0] as List<FeatureCostSavingDetails>;
                    object[] data = hintData[1] as object[];
                    selectedFeature = data[0] as Feature;
                    if (fTechDetails != null)
                        featureCostSavingDetailsList = new List<FeatureCostSavingDetails>(fTechDetails);
                    NotifyPropertyChanged("FeatureCostSavingDetailsList");
                    // Selecting the first entry, or null when the list is empty, runs the setter's
                    // widget and broadcast side effects.
                    SelectedFeaturePotentialCost = featureCostSavingDetailsList.FirstOrDefault();
                }
            }
        }


        public override void OnWidgetSizeChanged(object sender, SizeChangedEventArgs sizeArgs)
        {
            ExpanderControl expander = sender as ExpanderControl;
            // Only an expander whose parent is the FeatureCost view resizes these columns.
            if (expander == null || typeof(View.FeatureCost) != (expander.Parent).GetType())
                return;

            if (sizeArgs == null || !expander.IsLoaded)
                return;

            if (sizeArgs.WidthChanged)
                CalculateListBoxColumnsWidth(sizeArgs.NewSize.Width);
        }

	
        public void CalculateListBoxColumnsWidth(double parentCtrlWidth)
        {
            if (parentCtrlWidth <= 0)
                return;

            // An even split of the width minus the offset; e.g. a remainder of 300 gives 150 to
            // each column.
            double iActualParentWidth = parentCtrlWidth - Constants.ListCtrlColCalculationOffset;

            RuleNameColumnWidth = 50 * iActualParentWidth / 100;
            CostSavingColumnWidth = 50 * iActualParentWidth / 100;
        }

        /// <summary>
        /// Adds the description widget only when none is open for the document, so repeated
        /// selections reuse it.
        /// </summary>
        private void PopulatePotentialCostDescriptionData()
        {
            WidgetManager wdgMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (wdgMgr == null)
                return;
            IEnumerable<View.CostRecommendationDetails> widgetList = wdgMgr.GetWidgets(DocID, WidgetWorkflow.MainView).OfType<View.CostRecommendationDetails>();

            if (widgetList != null && widgetList.Count() == 0)
            {
                BaseWidgetControlVM tempVM = null;
                wdgMgr.AddWidget(Properties.Resources.TitlePotentialCostSaving,WidgetWorkflow.MainView, WidgetCategory.PotentialCostSaving, WidgetType.CostRecommendationDescription, out tempVM);
            }
        }


    }
}
