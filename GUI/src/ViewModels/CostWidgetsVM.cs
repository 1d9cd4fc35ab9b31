/*
 * View model for a cost panel that reacts to analysis hints and forwards each hint to its child
 * view models. It switches between the pie chart and assembly tree views, shows or hides the
 * pareto chart and the cost-saving widgets, and refreshes tooltips that depend on the last
 * analyzed process. When component costs change, it walks up the assembly tree from each changed
 * component and adds the change to every ancestor's part or process cost. The assembly tree is
 * read fresh from the document's GuiDataModel on each lookup; the only state kept here is the
 * child list, the current view type and the chart flags.
 */
using GuiFramework;
using System;
using GuiFramework.RefDefinitions;
using System.Collections.Generic;
using GUI.Interface;
using System.Linq;
using GUI.HelperClasses;
using GUI.View;
using GUI.Properties;
using System.Windows;
using System.ComponentModel;

namespace GUI.ViewModels
{
    class CostWidgetsVM : BaseWidgetControlVM
    {
        /// <summary>
        /// Children registered through AddChildViewModel; each one receives every hint after this
        /// class handles it, and is cleaned up with it.
        /// </summary>
        private List<BaseWidgetControlVM> listChildViewModels;
        private List<Instance> listInstances;
        public AssemblyTreeViewVM assemblyTreeViewVM;
        private WidgetType eCurrentWidgetType;
        private bool isParetoChartVisible;
        private bool isOperationChartEnabled;

        /// <summary>
        /// Setting a new value also shows or hides the cost-saving and recommendation widgets.
        /// Setting the current value again returns early, so visibility is not recomputed.
        /// </summary>
        public WidgetType CostViewType
        {
            get { return eCurrentWidgetType; }
            set
            {
                if (eCurrentWidgetType == value)
                    return;

                eCurrentWidgetType = value;
                this.NotifyPropertyChanged("CostViewType");
                ManageVisibilityPotentialCostSavingWidgets();
            }
        }

        public bool IsParetoChartVisible
        {
            get { return isParetoChartVisible; }
            set
            {
                isParetoChartVisible = value;
                this.NotifyPropertyChanged("IsParetoChartVisible");
            }
        }

        public bool IsOperationChartEnabled
        {
            get { return isOperationChartEnabled; }
            set
            {
                isOperationChartEnabled = value;
                this.NotifyPropertyChanged("IsContributionChartEnabled");
            }
        }

        /// <summary>
        /// Computed on each read from the document's last analyzed input, so OnUpdate raises change
        /// notification for it after each completed analysis.
        /// </summary>
        public string TooltipFeatureChart
        {
            get
            {
                var dataModel = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;
                if (dataModel != null && dataModel.LastAnalyzedInputParams != null
                    && dataModel.LastAnalyzedInputParams.Process == Resources.Assembly)
                {
                    return Resources.TitleComponentCost;
                }

                return Resources.TitleCostFeature;
            }
        }

        public string TooltipOperationChart
        {
            get
            {
                var dataModel = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;
                if (dataModel != null && dataModel.LastAnalyzedInputParams != null
                    && dataModel.LastAnalyzedInputParams.Process == Resources.Assembly)
                {
                    return Resources.TooltipAssemblyTreeView;
                }

                return Resources.TitleCostOperations;
            }
        }

        /// <summary>
        /// Defaults: pie chart view with the pareto and operation charts enabled. The tree view
        /// model is created once and lives as long as this object.
        /// </summary>
        public CostWidgetsVM()
        {
            listChildViewModels = new List<BaseWidgetControlVM>();
            listInstances = new List<Instance>();
            eCurrentWidgetType = WidgetType.PieChartDetails;
            isParetoChartVisible = true;
            assemblyTreeViewVM = new AssemblyTreeViewVM();
            assemblyTreeViewVM.PropertyChanged += assemblyTreeViewVM_PropertyChanged;
            isOperationChartEnabled = true;
        }

        void assemblyTreeViewVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Only the child view models are cleaned up; this class holds no resources of its own.
        /// </summary>
        public override void Cleanup()
        {
            listChildViewModels.ForEach(childViewModel => childViewModel.Cleanup());
        }

        /// <summary>
        /// A null hint is ignored and is not passed to the children. Every other hint, handled here
        /// or not, reaches the children after the branches below run.
        /// </summary>
        public override void OnUpdate(IHint hint, params object[] hintData)
        {
            if (hint == null)
                return;

            if (hint.GetHint() == HintType.ProcessCompleted)
            {
                var dataModel = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;
                if (dataModel != null && dataModel.LastAnalyzedInputParams != null)
                {
                    // Processes that support tooling cost hide the pareto chart. The assembly
                    // check below runs after this one and overrides it, so an assembly always ends
                    // with the chart hidden and the tree view selected.
                    if (IsCastingProcess())
                    {
                        IsParetoChartVisible = false;
                    }
                    else
                    {
                        IsParetoChartVisible = true;
                    }

                    if (dataModel.LastAnalyzedInputParams.Process == Resources.Assembly)
                    {
                        CostViewType = WidgetType.TreeViewDetails;
                        IsParetoChartVisible = false;
                    }
                }

                this.NotifyPropertyChanged("TooltipFeatureChart");
                this.NotifyPropertyChanged("TooltipOperationChart");
            }
            else if (hint.GetHint() == HintType.CloseTolingCostWindowCommand)
            {
                IsOperationChartEnabled = true;
                // Casting -1 stores a value that is not PieChartDetails, so the setter collapses
                // the cost-saving widgets whenever the previous view was different.
                CostViewType = (WidgetType)(-1);
            }
            else if (hint.GetHint() == HintType.UpdateComponentChanges)
            {
                if (hintData != null && hintData[0] != null)
                {
                    object[] price = null;
                    if (hintData[0] == null)
                        return;

                    // Expected payload: hintData[0] is a List<string> of component ids, and
                    // hintData[1] is an object[] holding the cost change as a boxed double at
                    // index 1 and the cost type string at index 2. A change of exactly zero does
                    // no work.
                    price = hintData[1] as object[];
                    if (price != null)
                    {
                        if (price.Count() >= 3)
                        {
                            var changedComponents = hintData[0] as List<string>;
                            var costChanged = (double)price[1];
                            var costType = (string)price[2];
                            if (!costChanged.Equals(0d)) UpdateComponetCosts(changedComponents, costChanged, costType);
                        }
                    }
                }
            }
            else if (hint.GetHint() == HintType.StartAnalyzeCommand)
            {
                IsOperationChartEnabled = true;
                CostViewType = (WidgetType)(-1);
            }


            listChildViewModels.ForEach(childViewModel => childViewModel.OnUpdate(hint, hintData));
        }

        /// <summary>
        /// Counts the entries in lstParents equal to parentId. Example: parents {2, 2, 3} with
        /// parentId 2 gives 2. A null list gives 1, so the change is applied once.
        /// </summary>
        private int GetChildInstancesCountUnderSameParent(List<ulong> lstParents, ulong parentId)
        {
            var count = 1;

            if (lstParents == null)
                return count;

            count = lstParents.Where(c => c == parentId).ToList().Count();

            return count;
        }

        /// <summary>
        /// Returns one parent id per counted component, with duplicates kept, so the caller can
        /// tell how many changed instances share each parent. Components that are not found, or
        /// whose cost is not to be considered, add nothing. Convert.ToUInt32 throws on ids that are
        /// not numeric.
        /// </summary>
        private List<ulong> GetParentsOfComponents(List<string> componentIds)
        {
            var lstParents = new List<ulong>();

            if (componentIds == null)
                return lstParents;

            for (int i = 0; i < componentIds.Count; i++)
            {
                var componentId = Convert.ToUInt32(componentIds[i]);
                var dataModel = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;

                if (dataModel != null && dataModel.AssemblyCoponents != null)
                {
                    var component = GetAssemblyComponent(dataModel.AssemblyCoponents, componentId);
                    if (component != null && component.IsCostToBeConsidered())
                        lstParents.Add(component.ParentId);
                }
            }
            return lstParents;
        }

        public override void ShowHelp()
        {
            // Both branches open the same help topic; only the mechanism differs for the NX CAD
            // type.
            if (CADTypes.NX == GUIApp.GetGuiAppInstance().CurrentCadType)
            {
                GuiFramework.ViewUtilities.OpenChmWithTopic("1060");
            }

            else

            {
                GuiFramework.ViewUtilities.ShowHelp("1060");
            }
        }

        public void AddChildViewModel(BaseWidgetControlVM inpChildVM)
        {
            if (inpChildVM != null)
                listChildViewModels.Add(inpChildVM);
        }

        /// <summary>
        /// Only the first widget of each type is changed. Both are expanded and visible in the pie
        /// chart view and collapsed in every other view.
        /// </summary>
        private void ManageVisibilityPotentialCostSavingWidgets()
        {
            var widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
            if (widgetManager == null)
                return;

            var CostSavingWidgets = widgetManager.GetWidgets(this.DocID, WidgetWorkflow.AdviseDFMA).OfType<PotentialCostSaving>();
            var CostRecommendationWidgets =
                widgetManager.GetWidgets(this.DocID, WidgetWorkflow.AdviseDFMA).OfType<CostRecommendationDetails>();

            if (CostSavingWidgets != null && CostSavingWidgets.Count() > 0)
            {
                if (eCurrentWidgetType != WidgetType.PieChartDetails)
                {
                    CostSavingWidgets.ElementAt(0).IsExpanded = false;
                    CostSavingWidgets.ElementAt(0).Visibility = Visibility.Collapsed;
                }
                else
                {
                    CostSavingWidgets.ElementAt(0).IsExpanded = true;
                    CostSavingWidgets.ElementAt(0).Visibility = Visibility.Visible;
                }
            }

            if (CostRecommendationWidgets != null && CostRecommendationWidgets.Count()>0)
            {
                if (eCurrentWidgetType != WidgetType.PieChartDetails)
                {
                    CostRecommendationWidgets.ElementAt(0).IsExpanded = false;

                    CostRecommendationWidgets.ElementAt(0).Visibility = Visibility.Collapsed;
                }
                else
                {
                    CostRecommendationWidgets.ElementAt(0).IsExpanded = true;
                    CostRecommendationWidgets.ElementAt(0).Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Despite its name, this returns whether the last analyzed process supports tooling cost.
        /// It is false when there is no data model or no analyzed input.
        /// </summary>
        private bool IsCastingProcess()
        {
            var dataModel = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;
            if (dataModel != null && dataModel.LastAnalyzedInputParams != null)
            {
                return DataHelper.IsToolingCostSupportedProcess(dataModel.LastAnalyzedInputParams.Process);
            }

            return false;
        }

        /// <summary>
        /// Each changed component is told to refresh. Its parent then receives the per-instance
        /// change multiplied by the number of changed instances under that parent, and only once
        /// per parent. Example: ids "5" and "6" under parent 2 and "7" under parent 3, with a
        /// change of 10: parent 2 gets 20 and parent 3 gets 10. Each amount then rises through
        /// every ancestor. The tree view is refreshed once, after all components are done.
        /// </summary>
        private void UpdateComponetCosts(List<string> componentIds, double costChanged, string CostType)
        {
            if (componentIds != null && componentIds.Count > 0)
            {
                var lstParents = GetParentsOfComponents(componentIds);
                var lstUpdatedParents = new List<UInt64>();
                for (int i = componentIds.Count - 1; i >= 0; i--)
                {
                    var componentId = Convert.ToUInt32(componentIds[i]);
                    var dataModel = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;

                    if (dataModel != null && dataModel.AssemblyCoponents != null)
                    {
                        var component = GetAssemblyComponent(dataModel.AssemblyCoponents, componentId);
                        if (component != null)
                        {
                            component.NotifyCostChanges();
                            //Need to update the parents cost as well
                            if (!lstUpdatedParents.Contains(component.ParentId) && component.IsCostToBeConsidered())
                            {
                                // lstUpdatedParents ensures the multiplied amount is not applied
                                // again when a later sibling under the same parent is reached.
                                var newCost = costChanged * GetChildInstancesCountUnderSameParent(lstParents, component.ParentId);
                                lstUpdatedParents.Add(component.ParentId);
                                UpdateParent(component.ParentId, newCost, newCost, CostType);
                            }
                        }
                    }
                }

                if (assemblyTreeViewVM != null) assemblyTreeViewVM.UpdateAllCostViews();
            }
        }

        /// <summary>
        /// Applies the change to the ComponentsCollection entry whose Id matches this node's
        /// DetailId, then recurses toward the root with the same amount until a node whose ParentId
        /// is 0. The recursion continues even when this level's update is skipped, so higher
        /// ancestors still receive the change.
        /// </summary>
        private void UpdateParent(ulong parentId, double UpdatedChangeInCost, double OldChangeInCost, string CostType)
        {
            var dataModel = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;
            if (dataModel != null)
            {
                var parent = GetAssemblyComponent(dataModel.AssemblyCoponents, parentId);

                if (parent != null)
                {
                    var componentList = dataModel.ComponentsCollection.Where(c => c.Id == parent.DetailId);
                    if (componentList != null && componentList.Count() > 0 && componentList.FirstOrDefault() != null)
                    {
                        //Update only when parent cost is not set explicitly by user(IsValueUpdated is used for this check) or parent is single instance(Qty = 1) 
                        if (!componentList.FirstOrDefault().IsValueUpdated || componentList.FirstOrDefault().Quantity == 1)
                        {
                            // Saved so that, whatever the cost updates and the hint below do to
                            // the flag, it ends with the value it had before. A user-set cost
                            // therefore stays marked as user-set.
                            var wasValueUpdated = componentList.FirstOrDefault().IsValueUpdated;
                            // Only these two exact strings change a cost. Any other CostType
                            // changes no cost.
                            if (CostType == "PARTCOST")
                                componentList.FirstOrDefault().UpdatePartCost(UpdatedChangeInCost);

                            if (CostType == "PROCESSCOST")
                                componentList.FirstOrDefault().UpdateProcessCost(UpdatedChangeInCost);

                            var widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
                            if (widgetManager != null)
                            {
                                // The features-cost hint is sent for part cost changes at any
                                // level. For process cost changes it is sent only when the parent
                                // is not the root id 0.
                                if (CostType == "PARTCOST" || parentId != 0)
                                    widgetManager.OnUpdate(new Hint(HintType.UpdateFeaturesCost),
                                                       componentList.FirstOrDefault().Id, UpdatedChangeInCost, CostType);
                            }
                            componentList.FirstOrDefault().IsValueUpdated = wasValueUpdated;
                        }
                        // The tree node is notified whenever a matching collection entry exists,
                        // even if the cost update above was skipped.
                        parent.NotifyCostChanges();
                    }

                    if (parent.ParentId != 0)
                        UpdateParent(parent.ParentId, OldChangeInCost, OldChangeInCost, CostType);
                }
            }
        }

        /// <summary>
        /// Depth-first search from cmponent for the node whose AssembyComponentId equals id. An id
        /// of 0 returns the starting node itself, which callers treat as the top-level parent. It
        /// returns null when no node matches.
        /// </summary>
        private AssemblyComponent GetAssemblyComponent(AssemblyComponent cmponent, UInt64 id)
        {
            if (cmponent != null && cmponent.AssembyComponentId == id)
                return cmponent;

            if (id == 0) // condition to check master parent
            {
                return cmponent;
            }

            if (cmponent != null && cmponent.ChildComponents != null && cmponent.ChildComponents.Count > 0)
            {
                for (int i = 0; i < cmponent.ChildComponents.Count; i++)
                {
                    if (cmponent.ChildComponents[i].AssembyComponentId == id)
                    {
                        return cmponent.ChildComponents[i];
                    }
                    // Recurses only into children that have children of their own. Leaf children
                    // are matched by the direct id check above.
                    if (cmponent.ChildComponents[i] != null && cmponent.ChildComponents[i].ChildComponents.Count > 0)
                    {
                        var comp = GetAssemblyComponent(cmponent.ChildComponents[i], id);
                        if (comp != null)
                            return comp;
                    }
                }
                return null;
            }
            return null;
        }
    }
}
