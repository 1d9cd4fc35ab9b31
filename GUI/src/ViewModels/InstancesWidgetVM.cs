namespace GUI.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using GUI.HelperClasses;
    using GUI.Interface;
    using GUI.Properties;
    using GuiFramework;
    using GuiFramework.RefDefinitions;

    /// <summary>
    /// This view model is the abstract representation of instance view and all its visual elements derived from it.
    /// This a generic view model, responsible for providing/extracting data to/from view model.
    /// Business logic is all takes place in the respective child view models.
    /// </summary>
    public class InstancesWidgetVM : BaseWidgetControlVM
    {
        /// <summary>
        /// Collection holding all the child view models, each responsible for driving/controlling the hosted controls functioning.
        /// </summary>
        private List<BaseWidgetControlVM> listChildViewModels;

        /// <summary>
        /// Contains all the instances, belonging to the current rule pointed/selected.
        /// </summary>
        private List<Instance> listInstances;

        /// <summary>
        /// Filter or Group by list. All instances are Grouped by parameter.
        /// </summary>
        private List<string> parameters;    
    
        /// <summary>
        /// True when at least one instance is hidden through ShowInstance. It is always false in
        /// the scatter plot view, and it is raised again whenever the view type changes.
        /// </summary>
        public bool AreInstancesFiltered
        {
            get
            {
                bool resultFlag = false;

                if ((this.listInstances != null) &&
                    (this.eCurrentWidgetType != WidgetType.INST_SCATTER_PLOT))
                {
                    resultFlag = this.listInstances.Any(itrInst => itrInst.ShowInstance == false);
                }
                return resultFlag;
            }
        }

        #region Recommended Instances Toggle Button

        /// <summary>
        /// recommended instance button checked / unchecked
        /// </summary>
        private Boolean bShowRecommendedInstances;
        public Boolean ShowRecommendedInstances
        {
            get
            {
                return bShowRecommendedInstances;
            }
            set
            {
                // Each set flips the child view models' flags rather than assigning them. Child
                // and parent flags all start true, so they stay in step only while every
                // assignment here actually changes the value.
                this.bShowRecommendedInstances = value;
                ViewHelper.HideRecommendationInstances = value;
                RecommVisibilityInInstanceView();

                if (bShowRecommendedInstances == true)
                    recommendedToggleTooltip = Resources.TooltipInstanceRecommendedToggleBtnChecked;
                else
                    recommendedToggleTooltip = Resources.TooltipInstanceRecommendedToggleBtnUnChecked;
                NotifyPropertyChanged("RecommendedToggleTooltip");
                this.NotifyPropertyChanged("ShowRecommendedInstances");
            }
        }
        private String recommendedToggleTooltip;
        public String RecommendedToggleTooltip
        {
            get { return recommendedToggleTooltip; }
        }

        #endregion

        #region Alert Toggle Button

        /// <summary>
        /// Alert instance button checked / unchecked
        /// </summary>
        private Boolean bShowAlertInstances;
        public Boolean ShowAlertInstances
        {
            get
            {
                return bShowAlertInstances;
            }
            set
            {
                // Same flip rule as the recommended toggle: the children are negated, not
                // assigned.
                this.bShowAlertInstances = value;
                ViewHelper.HideAlertInstances = value;
                AlertsVisibility();

                if (bShowAlertInstances == true)
                    alertToggleTooltip = Resources.TooltipInstanceAlertToggleBtnChecked;
                else
                    alertToggleTooltip = Resources.TooltipInstanceAlertToggleBtnUnChecked;
                NotifyPropertyChanged("AlertToggleTooltip");
                this.NotifyPropertyChanged("ShowAlertInstances");
            }
        }
        private String alertToggleTooltip;
        public String AlertToggleTooltip
        {
            get { return alertToggleTooltip; }
        }

        #endregion

        #region Ignored Toggle Button

        /// <summary>
        /// Ignored instance button checked / unchecked
        /// </summary>
        private Boolean bShowIgnoredInstances;
        public Boolean ShowIgnoredInstances
        {
            get
            {
                return bShowIgnoredInstances;
            }
            set
            {
                // Same flip rule as the recommended toggle: the children are negated, not
                // assigned.
                this.bShowIgnoredInstances = value;
                ViewHelper.HideIgnoreInstance = value;
                IgnoreVisibility();

                if (bShowIgnoredInstances == true)
                    ignoredToggleTooltip = Resources.TooltipInstanceIgnoredToggleBtnChecked;
                else
                    ignoredToggleTooltip = Resources.TooltipInstanceIgnoredToggleBtnUnChecked;
                // The notified name must match the property name IgnoredoggleTooltip as spelled;
                // renaming one means renaming both, or the tooltip binding stops updating.
                NotifyPropertyChanged("IgnoredoggleTooltip");
                this.NotifyPropertyChanged("ShowIgnoredInstances");
            }
        }
        private String ignoredToggleTooltip;
        public String IgnoredoggleTooltip
        {
            get { return ignoredToggleTooltip; }
        }

        #endregion
        
        /// <summary>
        /// Represents the current instance view widget type.
        /// </summary>
        private WidgetType eCurrentWidgetType;
        public WidgetType InstanceViewType
        {
            get
            {
                return this.eCurrentWidgetType;
            }
            set
            {
                // no change is needed if the widget type is not changed.
                if (this.eCurrentWidgetType == value) 
                    return;

                this.eCurrentWidgetType = value;
                NotifyPropertyChanged("InstanceViewType");

                // ShowTreeView is true only for the tree view type. Its setter pushes the mode to
                // the list view model.
                this.ShowTreeView = (this.eCurrentWidgetType == WidgetType.INSTANCE_TREE_VIEW);
                this.NotifyPropertyChanged("AreInstancesFiltered");
            }
        }

        /// <summary>
        /// Indicates whether the instances are shown as a tree.
        /// </summary>
        private bool bShowTreeView = false;
        public bool ShowTreeView
        {
            get
            {
                return bShowTreeView;
            }

            private set
            {
                bShowTreeView = value;
                ShowInstanceTreeView(bShowTreeView);
                this.NotifyPropertyChanged("ShowTreeView");
            }
        }

        private bool bIsScatterGraphApplicable = false;
        public bool IsScatterGraphApplicable
        {
            get
            {
                return bIsScatterGraphApplicable;
            }
            // When the scatter graph does not apply, the tree view option is forced selected.
            // InstanceViewType itself is switched by OnUpdate after the collection is refreshed.
            set
            {
                this.bIsScatterGraphApplicable = value; 
                this.NotifyPropertyChanged("IsScatterGraphApplicable");
                if (false == this.bIsScatterGraphApplicable)
                    this.IsTreeViewSelected = true;
            }
        }

        private bool isTreeViewSelected = true;
        public bool IsTreeViewSelected
        {
            get
            { return this.isTreeViewSelected; }
            set
            { this.isTreeViewSelected = value; this.NotifyPropertyChanged("IsTreeViewSelected"); }
        }

        /// <summary>
        /// An empty list counts as all unanalyzed, because All is true on an empty sequence, so the
        /// filter is disabled. A null list leaves the filter enabled.
        /// </summary>
        public bool IsFilterEnabled
        {
            get
            {
                if (this.listInstances != null &&
                    this.listInstances.All(i => i.IsUnanalyzed) == true)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// The first entry is always the "all" option from the resources, followed by the distinct,
        /// non-empty failure parameters in first-seen order.
        /// </summary>
        public List<string> FailParamList
        {
            get { return parameters; }
            private set
            {
                parameters = value;
                this.NotifyPropertyChanged("FailParamList");
                this.NotifyPropertyChanged("AreMultipleFailParamsAvailable"); 
            }
        }

        public bool AreMultipleFailParamsAvailable
        {
            // The "all" entry counts toward the total, so this needs at least two real parameters.
            // Example: ["All", "p1"] gives false, and ["All", "p1", "p2"] gives true.
            get { return parameters.Count > 2; }
        }

        private string selectedparameter = string.Empty;
        public string SelectedParameter
        {
            get { return selectedparameter; }
            // The scatter view model always receives the value, but it replots only for a
            // non-empty value. The list view model is updated only for a non-empty value.
            set
            {
                selectedparameter = value;
                InstancesScatterVM viewModel = GetScatterPlotVM();

                if (viewModel != null)
                {
                    viewModel.SelectedParameter = value;
                    if (!string.IsNullOrEmpty(value))
                    {
                        viewModel.RaiseUpdateChartEvent();
                    }
                }


                InstancesListVM listViewModel = GetInstanceVM();
                if (listViewModel != null && !string.IsNullOrEmpty(value))
                {
                    listViewModel.UpdateSelectedParameter(value);
                }


                this.NotifyPropertyChanged("SelectedParameter");
            }
        }

        /// <summary>
        /// Default constructor, where in all the variables are initialized.
        /// </summary>
        public InstancesWidgetVM()
        {
            parameters = new List<string>();
            this.listChildViewModels = new List<BaseWidgetControlVM>();            
            this.listInstances = new List<Instance>();
            // The field is set directly, so the ShowTreeView side effects do not run; no child
            // view models exist yet anyway.
            this.eCurrentWidgetType = WidgetType.INSTANCE_TREE_VIEW;
            this.isTreeViewSelected = true;

            //Alerts Instance Toggle button
            this.bShowAlertInstances = true;

            //Ignored Instance Toggle button
            this.bShowIgnoredInstances = true;

            //Recommended Instance Toggle Button
            this.bShowRecommendedInstances = true;

            //Tooltips
            this.recommendedToggleTooltip = Resources.TooltipInstanceRecommendedToggleBtnChecked;
            this.alertToggleTooltip = Resources.TooltipInstanceAlertToggleBtnChecked;
            this.ignoredToggleTooltip = Resources.TooltipInstanceIgnoredToggleBtnChecked;
        }

        /// <summary>
        /// (Override) Actual clean up method to be implemented by every view model, probably they can iterate through each active
        /// child view model and do a clean up.
        /// </summary>
        public override void Cleanup()
        {
            this.listChildViewModels.ForEach(childViewModel => childViewModel.Cleanup());
        }

        /// <summary>
        /// Receives CADEX notifications and update view model collections.
        /// </summary>
        /// <param name="hint">Hint Object to identify the notification message.</param>
        /// <param name="hintData">Relevant Data, which is passed by the emitter.</param>
        public override void OnUpdate(IHint hint, params object[] hintData)
        {
            if (hint == null)
                return;

            switch (hint.GetHint())
            {
                // hintData[1] is expected to hold an array whose first element is the selected
                // rule. With one or fewer entries nothing is updated. A missing or empty array
                // passes null on, which leaves only the "all" option. A null rule passes an empty
                // list.
                case HintType.NOTE_DOCKABLE_WINDOW_STATUS_UPDATE:
                    List<Instance> inst = null;

                    // Variable to hold the instances required.
                    if (hintData.Count() > 1)
                    {
                        // hintdata[1] contains HashMap having key as widget type & value as widget instnace 
                        object[] objHashData = hintData[1] as object[];

                        if (objHashData != null && objHashData.Count() >= 1)
                        {
                            Rule objRule = objHashData[0] as Rule;

                            if (objRule == null)
                            {
                                inst = new List<Instance>();
                            }
                            else
                            {
                                // note: For a newly created rule, where in execution started but not yet run, we'll have no scatter plot
                                bool IsExecutionStarted = !ViewHelper.IsRuleFailedToExecute(objRule.ExecutionStatus);
                                // this condition should be in sync with Translator.cs file update translation method for correct display of scatterplot
                                IsScatterGraphApplicable = objRule.IsRuleParametric && IsExecutionStarted;
                                inst = objRule.Instances;
                            }
                        }
                        UpdateInstanceCollection(inst);

                        // if scatter graph is not applicable and view is showing scatter graph, then switch the view to treeview
                        if (!this.bIsScatterGraphApplicable && this.eCurrentWidgetType == WidgetType.INST_SCATTER_PLOT)
                            this.InstanceViewType = WidgetType.INSTANCE_TREE_VIEW;
                    }
                    break;

                // Here the first element of the array in hintData[1] is the instance list itself.
                // Anything that is not a List<Instance> arrives as null.
                case HintType.MSG_FILTER_BY_AC:
                    if (hintData.Count() >= 2)
                    {
                        // hintdata[1] contains HashMap having key as widget type & value as widget instnace 
                        object[] objHashData = hintData[1] as object[];

                        if (objHashData != null && objHashData.Count() >= 1)
                        {
                                UpdateInstanceCollection(objHashData[0] as List<Instance>);
                        }
                    }
                    break;
            }

            // notify the CADEX notifications to the child view models.
            this.listChildViewModels.ForEach(childViewModel => childViewModel.OnUpdate(hint, hintData));
        }

        /// <summary>
        /// To display instance view help in Help Browser.
        /// </summary>
        public override void ShowHelp()
        {
            // Both help paths open the same topic id. Only the CV CAD type uses the CHM viewer.
            if (CADTypes.CV == GUIApp.GetGuiAppInstance().CurrentCadType)
            {
                ViewUtilities.OpenChmWithTopic("8050");
            }
            else
            {
                ViewUtilities.ShowHelp("8050");
            }
        }

        /// <summary>
        /// Each time the instances are updated during the run start, run finish, rule selection or rule renamed events.
        /// When this method is invoked, it will internally invoke the OnUpdate method of subscribed view models.
        /// </summary>
        /// <param name="inpChildVM">Child view model to be added.</param>
        public void AddChildViewModel(BaseWidgetControlVM inpChildVM)
        {
            // Null children are ignored, so Cleanup and the OnUpdate forwarding never see a null
            // entry.
            if (inpChildVM != null)
                this.listChildViewModels.Add(inpChildVM);
        }

        /// <summary>
        /// Resets the visibility status of all instances.
        /// </summary>
        public void ResetInstanceFilter()
        {
            // Reset the show instance flag for all instances in the collection
            if (this.listInstances != null)
                this.listInstances.ForEach(itrInst => itrInst.ShowInstance = true);

            // obtain a pointer to the instance list view model
            InstancesListVM viewModel = this.GetInstanceVM();
            if (viewModel != null)
            {
                if (viewModel.InstanceListRootNode != null && viewModel.InstanceListRootNode.Count > 0)
                {
                    for (int i = 0; i < viewModel.InstanceListRootNode.Count; i++)
                    {
                        if (viewModel.InstanceListRootNode[i] != null)
                        {
                            viewModel.InstanceListRootNode[i].InstanceList.ForEach(itrInst => itrInst.IsSelected = false);
                        }
                    }
                }

                if (viewModel.Instances != null && viewModel.Instances.Count > 0)
                {
                    viewModel.Instances.ForEach(itrInst => itrInst.IsSelected = false);
                }
                

            }

            // Resetting the selection in scatter chart and instance view widgets to handle multi document scenario
            WidgetManager objManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
           
            if (objManager != null)
            {
                objManager.OnUpdate(new GUI.Interface.Hint(HintType.HINT_CLEAR_INSTANCE_SELECTION)); 
            }
        }

        /// <summary>
        /// Update instance collection.
        /// </summary>
        /// <param name="instList">List of Instances.</param>
        private void UpdateInstanceCollection(List<Instance> instList)
        {
            // Becomes false as soon as any instance has a null or empty failure parameter list.
            // This blocks automatic selection of a single parameter.
            bool status = true;
            this.listInstances = instList;

            this.NotifyPropertyChanged("AreInstancesFiltered");
            this.NotifyPropertyChanged("IsFilterEnabled");

            List<string> instanceFilterList = new List<string>();
            instanceFilterList.Add(Resources.InstanceFilterAllOption);

            if (instList == null)
            {
                FailParamList = new List<string>(instanceFilterList);

            }
            else
            {
                foreach (Instance instance in instList)
                {
                    if (instance.FailureParameterList != null && instance.FailureParameterList.Count > 0)
                    {
                        foreach (string parameter in instance.FailureParameterList)
                        {
                            // Empty parameter names are skipped. An instance whose list holds only
                            // empty names still counts as having parameters.
                            if (!instanceFilterList.Contains(parameter) && parameter.Length != 0)
                            {
                                instanceFilterList.Add(parameter);
                            }
                        }
                    }
                    else
                        status = false;
                }
            }

            FailParamList = new List<string>(instanceFilterList);
            // One real parameter is chosen automatically only when every instance has failure
            // parameters. Example: instances with ["p"] and ["p"] give ["All", "p"] and select
            // "p". If another instance has no parameters, "All" is selected. An empty list also
            // selects "All".
            if ((instanceFilterList.Count == 2) && (status == true))
                this.SelectedParameter = instanceFilterList[1];
            else
                this.SelectedParameter = instanceFilterList[0];


        }
        
        /// <summary>
        /// Notifies the both the scatter and list view for recommended instance
        /// visibilty toggling
        /// </summary>
        private void RecommVisibilityInInstanceView()
        {
            InstancesListVM viewModel = this.GetInstanceVM();

            if (viewModel != null)
                viewModel.RecommendationVisibility = !viewModel.RecommendationVisibility;

            InstancesScatterVM scatterViewModel = this.GetScatterPlotVM();
            if (scatterViewModel != null)
                scatterViewModel.RecommendationVisibility = !scatterViewModel.RecommendationVisibility;

        }

        /// <summary>
        /// Notifies the both the scatter and list view for alert
        /// instance visibilty toggling
        /// </summary>
        private void AlertsVisibility()
        {
            InstancesListVM viewModel = this.GetInstanceVM();

            if (viewModel != null)
                viewModel.AlertVisibility = !viewModel.AlertVisibility;

            InstancesScatterVM scatterViewModel = this.GetScatterPlotVM();
            if (scatterViewModel != null)
                scatterViewModel.AlertVisibility = !scatterViewModel.AlertVisibility;
        }

        /// <summary>
        /// Notifies the both the scatter and list view for ignored instance
        /// visibilty toggling
        /// </summary>
        private void IgnoreVisibility()
        {
            InstancesListVM viewModel = this.GetInstanceVM();

            if (viewModel != null)
                viewModel.IgnoreVisibility = !viewModel.IgnoreVisibility;

            InstancesScatterVM scatterViewModel = this.GetScatterPlotVM();
            if (scatterViewModel != null)
                scatterViewModel.IgnoreVisibility = !scatterViewModel.IgnoreVisibility;
        }

        /// <summary>
        /// This method sets the instance view mode as List view or Tree view based on the bShowTreeView boolean variable. 
        /// </summary>
        private void ShowInstanceTreeView(bool bIshowTreeView)
        {
            InstancesListVM viewModel = GetInstanceVM();
            if (viewModel != null)
                viewModel.IsTreeView = bIshowTreeView;
        }

        /// <summary>
        /// Return the child view model which is responsible for hosting the list/tree view
        /// </summary>
        /// <returns></returns>
        private InstancesListVM GetInstanceVM()
        {
            // Returns null if no list view model was added. If several were added, the last one
            // wins.
            InstancesListVM listViewModel = null;

            foreach (BaseWidgetControlVM childViewModel in this.listChildViewModels)
            {
                if (childViewModel is InstancesListVM)
                {
                    listViewModel = childViewModel as InstancesListVM;
                }
            }

            return listViewModel;
        }

        /// <summary>
        /// Return the child view model which is responsible for hosting the scatter view
        /// </summary>
        /// <returns></returns>
        private InstancesScatterVM GetScatterPlotVM()
        {
            // Returns null if no scatter view model was added. If several were added, the last one
            // wins.
            InstancesScatterVM viewModel = null;
            foreach (BaseWidgetControlVM mbr in this.listChildViewModels)
            {
                if (mbr is InstancesScatterVM)
                {
                    viewModel = mbr as InstancesScatterVM;
                }
            }

            return viewModel;
        }
}

}
