using System;
using System.Collections.Generic;
using System.Windows;
using GuiFramework.RefDefinitions;
using System.Windows.Controls.Primitives;
using GUI.Interface;
using GUI.ViewModels;
using System.Windows.Controls;
using GuiFramework;
using System.Linq;

namespace GUI.View
{
    public partial class InstanceWidget : BaseWidgetControl
    {
        private UniformGrid instanceViewContainer = null;
        //This holds the instances view available in this view controller widget.
        private List<BaseWidgetControl> listChildViewCtrls;

        #region Constructor

        public InstanceWidget(UIntPtr docID, String strTitle, Window parentWnd, WidgetWorkflow wdWorkflow,
            WidgetCategory wdCategory, WidgetType wdType, BaseWidgetControlVM inViewModel)
            : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            //Prepare the list of child ctrl-view
            listChildViewCtrls = new List<BaseWidgetControl>() {
                CreateInstanceTreeControl(),
                CreateScatterGraphControl()
            };

            // The child views already exist here, but they only enter the grid once Loaded fires,
            // because the grid comes from the XAML loaded by this call.
            InitializeComponent();
            this.DataContext = inViewModel;

            this.Height = Constants.LargeWidgetHeight;
            // The handler removes itself, so the tree view is forced only on the first load. Later
            // Loaded events keep whichever view is current.
            this.Loaded += OnInstanceWidgetLoaded;
            viewModel.PropertyChanged += OnVMPropertyChanged;
            this.PropertyChanged += this.InstanceWidget_PropertyChanged;
        }

        /// <summary>
        /// Method to handle the property changes in widget. Update the background of the child views.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InstanceWidget_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only an exact, case-sensitive "WidgetBackground" match is handled.
            if (string.Compare(e.PropertyName, "WidgetBackground", false) == 0)
            {
                foreach (BaseWidgetControl ctrlInstanceView in listChildViewCtrls)
                {
                    // Hidden views get the colour too, so a view switched in later already
                    // matches.
                    ctrlInstanceView.WidgetBackground = this.WidgetBackground;
                }
            }
        }

        #endregion Constructor

        #region Methods Implementation

        public override double GetHeight()
        {
            return Constants.LargeWidgetHeight;
        }

        public override void AdjustWidgetSize(WidgetSizeChangeReason updateReason)
        {
            base.AdjustWidgetSize(updateReason);
            // This also caches the grid reference the check below relies on.
            GetInstanceViewCtrlContainer();
            if (instanceViewContainer != null && instanceViewContainer.Children.Count > 0)
            {
                // The grid holds at most one view, because each switch removes index 0 before
                // adding. Only the view on display is resized.
                BaseWidgetControl baseWdgCtlr = instanceViewContainer.Children[0] as BaseWidgetControl; if (baseWdgCtlr == null) return;
                baseWdgCtlr.AdjustWidgetSize(updateReason);
            }
        }

        #endregion Methods Implementation

        #region Methods Override

        protected override void NotifyParentWindowChanged(Window iParentWnd)
        {
            base.NotifyParentWindowChanged(iParentWnd);
            // Children took ParentWindow when they were created, so they must follow every later
            // change, hidden ones included.
            if (listChildViewCtrls != null) listChildViewCtrls.ForEach(itrCtrl => itrCtrl.ParentWindow = iParentWnd);
        }

        #endregion Methods Override

        #region Event Handlers

        /// <summary>
        /// Handle the property changed events from V-M pair handled by this widget control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void OnVMPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs eventArgs)
        {
            // The view is switched only from here. The button handlers just set InstanceViewType
            // on the view model.
            if (eventArgs == null || string.Compare(eventArgs.PropertyName, "InstanceViewType", false) != 0) return;
            InstancesWidgetVM vmInstanceWidget = viewModel as InstancesWidgetVM; if (vmInstanceWidget == null) return;

            // Check if any queried instance viewing option is available
            switch (vmInstanceWidget.InstanceViewType)
            {
                case WidgetType.DESKTOP_INSTANCES:
                // Both types show the same tree view.
                case WidgetType.INSTANCES:
                    {
                        // Alter reference, to the corresponding instance view
                        ShowInstancesInTreeView();
                        GUI.HelperClasses.GuiDataModel currDataModel = GUI.GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GUI.HelperClasses.GuiDataModel;
                        // No message is shown while an import runs, or when the data model is
                        // missing or of another type.
                        if (currDataModel != null && !currDataModel.IsImportInProgress)
                            GUIApp.GetGuiAppInstance().SetStatusBarMessage(this.DocID, Properties.Resources.MsgInstanceSelected, StatusBarMessageID.Info);
                    }
                    break;

                case WidgetType.DESKTOP_INSTANCES_SCATTER_GRAPH:
                    {
                        // Alter reference, to the corresponding instance view
                        ShowInstancesInScatterGraph();
                        // Unlike the tree view, this message is shown even during an import.
                        GUIApp.GetGuiAppInstance().SetStatusBarMessage(this.DocID, Properties.Resources.MsgScatterPlotLoad, StatusBarMessageID.Info);
                    }
                    break;
                default:
                    {
                        // An unsupported type is only logged, and the current view stays on
                        // screen.
                        string strWarnMsg = string.Format("'{0}' is not supported for viewing Instances", vmInstanceWidget.InstanceViewType.ToString());
                        GuiFramework.Log.WriteLog(LogCategory.ERROR, strWarnMsg);
                    }
                    break;
            }
        }

        /// <summary>
        /// Event handler for Instances Widget Load event.
        /// Instances are shown by default.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnInstanceWidgetLoaded(object sender, RoutedEventArgs e)
        {
            //Set the default behavior
            ShowInstancesInTreeView();
            this.Loaded -= OnInstanceWidgetLoaded;
        }

        /// <summary>
        /// event handler for ScatterGraph view button selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnInstanceScatterGraphViewClick(object sender, RoutedEventArgs e)
        {
            InstancesWidgetVM vmInstanceWidget = viewModel as InstancesWidgetVM;
            // If the view model is not an InstancesWidgetVM, the click does nothing.
            if (vmInstanceWidget != null)
                vmInstanceWidget.InstanceViewType = WidgetType.DESKTOP_INSTANCES_SCATTER_GRAPH;
        }

        /// <summary>
        /// event handler for tree view button selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnInstanceTreeViewClick(object sender, RoutedEventArgs e)
        {
            InstancesWidgetVM vmInstanceWidget = viewModel as InstancesWidgetVM;
            if (vmInstanceWidget != null)
                vmInstanceWidget.InstanceViewType = WidgetType.INSTANCES;
        }

        /// <summary>
        /// event handler for plain view button selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnInstancePlainViewClick(object sender, RoutedEventArgs e)
        {
            InstancesWidgetVM vmInstanceWidget = viewModel as InstancesWidgetVM;
            // This sets DESKTOP_INSTANCES, which also shows the tree view.
            if (vmInstanceWidget != null)
                vmInstanceWidget.InstanceViewType = WidgetType.DESKTOP_INSTANCES;
        }
        #endregion Event Handlers

        /// <summary>
        /// Event handler for Instances Reset Filter click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnResetInstanceFilterClick(object sender, RoutedEventArgs e)
        {
            InstancesWidgetVM vmInstanceWidget = viewModel as InstancesWidgetVM;
            if (vmInstanceWidget != null)
                vmInstanceWidget.ResetInstanceFilter();
        }

        #region Private methods for Instance View

        /// <summary>
        /// Find the required UI View Ctrl container reference, it contains the different Ctrl View,
        /// one of which (visible only, rest are collapsed) would be drawn.
        /// </summary>
        /// <returns></returns>
        private UniformGrid GetInstanceViewCtrlContainer()
        {
            // The container is the first UniformGrid FindChild returns. Until one is found, each
            // call searches again.
            if (instanceViewContainer == null)
                instanceViewContainer = (UniformGrid)GuiFramework.ViewUtilities.FindChild(this, typeof(System.Windows.Controls.Primitives.UniformGrid));
            return instanceViewContainer;
        }

        /// <summary>
        /// Method to create the scatter graph View Control
        /// </summary>
        /// <returns></returns>
        private BaseWidgetControl CreateScatterGraphControl()
        {
            // Create the scatter graph viewcontroller
            BaseWidgetControlVM vm = new InstancesScatterVM();
            // The child gets this widget's current ParentWindow. NotifyParentWindowChanged keeps
            // it updated after that.
            BaseWidgetControl ctrl = new InstancesScatter(this.DocID, this.Title, this.ParentWindow, this.WidgetWorkflow,
                this.WidgetCategory, GuiFramework.RefDefinitions.WidgetType.DESKTOP_INSTANCES_SCATTER_GRAPH, vm);

            // Add the Scatter graph viewmodel to parent's(instance widget) vm's child list.
            InstancesWidgetVM vmIReference = this.viewModel as InstancesWidgetVM;
            // The child view model is registered with the parent only when the parent's view model
            // is an InstancesWidgetVM.
            if (vmIReference != null) vmIReference.AddChildViewModel(vm);
            return ctrl;
        }

        /// <summary>
        /// Method to create the InstanceTree View Control
        /// </summary>
        /// <returns></returns>
        private BaseWidgetControl CreateInstanceTreeControl()
        {
            // Create the instance tree viewcontroller
            BaseWidgetControlVM vm = new InstancesListVM();
            BaseWidgetControl ctrl = new InstancesList(this.DocID, this.Title, this.ParentWindow, this.WidgetWorkflow,
                this.WidgetCategory, GuiFramework.RefDefinitions.WidgetType.DESKTOP_INSTANCES, vm);

            // Add the Instances viewmodel to parent's(instance widget) vm's child list.
            InstancesWidgetVM vmIReference = this.viewModel as InstancesWidgetVM;
            if (vmIReference != null) vmIReference.AddChildViewModel(vm);
            return ctrl;
        }

        /// <summary>
        /// Detach the earlier instance hold by instance view as per request
        /// </summary>
        private void DetachEarlierInstanceViewCtrl()
        {
            // One of the instance widget should be there always.
            GetInstanceViewCtrlContainer();
            // Without a container nothing is detached, and UpdateInstanceView adds nothing either.
            if (instanceViewContainer == null) return;
            if (instanceViewContainer.Children.Count > 0)
            {
                // Retrieve the reference and unload the window,
                BaseWidgetControl instanceWidget = instanceViewContainer.Children[0] as BaseWidgetControl;
                if (instanceWidget != null)
                {
                    //detach the earlier one
                    instanceWidget.IsHidden = true;
                    // Only index 0 is removed, which relies on the grid holding at most one view.
                    instanceViewContainer.Children.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Update the current Ctlr View to display the instance
        /// in the requested instance view.
        /// </summary>
        /// <param name="ctrlNewInstanceView"></param>
        private void UpdateInstanceView(BaseWidgetControl ctrlNewInstanceView)
        {
            // A null view leaves the current view in place.
            if (ctrlNewInstanceView == null) return;

            //Remove the earlier child.
            DetachEarlierInstanceViewCtrl();
            // Add the new instance view
            if (instanceViewContainer != null)
            {
                // Selecting the view already shown removes and re-adds the same control, so
                // IsHidden goes true and then false.
                instanceViewContainer.Children.Add(ctrlNewInstanceView);
                ctrlNewInstanceView.IsHidden = false;
            }
        }

        /// <summary>
        /// Show the required Instance scatterplot, notify VM to use the scatterplot as view.
        /// </summary>
        private void ShowInstancesInScatterGraph()
        {
            //Is the scatter graph ctrlr available
            BaseWidgetControl ctrlInstancesScatter = listChildViewCtrls.OfType<InstancesScatter>().FirstOrDefault();
            // The constructor creates both views, so this branch runs only if the scatter control
            // was removed from the list. It also registers a new child view model.
            if (ctrlInstancesScatter == null)
            {
                ctrlInstancesScatter = CreateScatterGraphControl();
                listChildViewCtrls.Add(ctrlInstancesScatter);
            }
            UpdateInstanceView(ctrlInstancesScatter);

            //Hint to update the scatterplot view ctrlr
            WidgetManager winWidgetManager = GUI.GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID); if (winWidgetManager == null) return;
            // The hint is sent after the scatter control is in the grid. The tree view sends no
            // hint.
            winWidgetManager.OnUpdate(new Hint(HintType.UPDATE_SCATTER_PLOT));  
        }

        /// <summary>
        /// Show the required Instance treeview
        /// </summary>
        private void ShowInstancesInTreeView()
        {
            //Is the tree view ctrlr available
            BaseWidgetControl ctrlInstancesList = listChildViewCtrls.OfType<InstancesList>().FirstOrDefault();
            if (ctrlInstancesList == null)
            {
                ctrlInstancesList = CreateInstanceTreeControl();
                listChildViewCtrls.Add(ctrlInstancesList);
            }
            UpdateInstanceView(ctrlInstancesList);
        }

        #endregion
    }
}
