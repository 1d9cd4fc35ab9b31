/*
 * Hosts one cost chart at a time inside a widget and switches among feature, operation,
 * contribution, Pareto and component cost charts. The click handlers only set CostViewType on the
 * CostWidgetsVM. The view model's PropertyChanged for that name reaches OnVMPropertyChanged, which
 * calls a Show method and then sets the title. Each Show method reuses a chart from
 * listChildViewCtrls, or creates it once and registers its view model as a child of the widget's
 * view model. UpdateCostView then swaps that chart into the first UniformGrid found under this
 * control. For Assembly and Welding processes, the feature and operation buttons lead to component
 * cost views instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using GuiFramework;
using GUI.ViewModels;
using GUI.HelperClasses;

namespace GUI.View
{
    /// <summary>
    /// Interaction logic for CostWidgets.xaml
    /// </summary>
    public partial class CostWidgets : BaseWidgetControl
    {
        /// <summary>
        /// Cached grid that holds the visible chart. GetCostViewCtrlContainer fills it on first use
        /// and it stays null while no UniformGrid is found.
        /// </summary>
        private UniformGrid CostViewContainer = null;
        /// <summary>
        /// Every chart control created so far, at most one per chart class. Switching back to a
        /// chart reuses the same control and view model instead of building new ones.
        /// </summary>
        List<BaseWidgetControl> listChildViewCtrls;

        public CostWidgets(nuint docID, string strTitle, Window parentWnd,
            RefDefinitions.WidgetWorkflow wdWorkflow, RefDefinitions.WidgetCategory wdCategory,
            RefDefinitions.WidgetType wdType, BaseWidgetControlVM inViewModel)
            : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            listChildViewCtrls = new List<BaseWidgetControl>();

            InitializeComponent();

            this.DataContext = inViewModel;
            this.Height = RefDefinitions.Constants.LargeWidgetHeight;
            Title = Properties.Resources.TitleCostCharts;
            // The first chart is chosen on Loaded, when the last analysis in the data model can be
            // read.
            Loaded += OnCostWidgetLoaded;

            // Chart switches arrive only through this subscription; the click handlers just change
            // the view model.
            viewModel.PropertyChanged += OnVMPropertyChanged;
        }

        public override double GetHeight()
        {
            return RefDefinitions.Constants.LargeWidgetHeight;
        }

        protected override void NotifyParentWindowChanged(Window iParentWnd)
        {
            base.NotifyParentWindowChanged(iParentWnd);

            // The list is null for any call made before the constructor body assigns it, such as
            // one from the base constructor, which runs first. Hidden cached charts also get the
            // new window, so they have the right parent when shown again.
            if(listChildViewCtrls!=null)
                listChildViewCtrls.ForEach(itrCtrl => itrCtrl.ParentWindow = iParentWnd);
        }

        public override void AdjustWidgetSize(RefDefinitions.WidgetSizeChangeReason updateReason)
        {
            base.AdjustWidgetSize(updateReason);

            // Fills the cached container if it is still null. Only the chart at index 0, the one
            // being shown, is resized.
            GetCostViewCtrlContainer();

            if (CostViewContainer != null && CostViewContainer.Children.Count > 0)
            {
                BaseWidgetControl childViewCtrl = CostViewContainer.Children[0] as BaseWidgetControl;
                if (childViewCtrl == null) return;
                childViewCtrl.AdjustWidgetSize(updateReason);
            }
        }

        private void OnVMPropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Only the case-sensitive property name "CostViewType" triggers a switch; null
            // arguments and every other property are ignored.
            if (eventArgs == null || string.Compare(eventArgs.PropertyName, "CostViewType", false) !=0) return;
            CostWidgetsVM curVM = viewModel as CostWidgetsVM;
            if (curVM == null) return;

            switch (curVM.CostViewType)
            {
                case RefDefinitions.WidgetType.FeatureCost:
                    // This title is replaced by GetWidgetTitle after the switch, which sets the
                    // final title for every case.
                    Title = Properties.Resources.TitleCostCharts + Properties.Resources.TitleCostOperations;
                    ShowFeatureCost();
                    break;
                case RefDefinitions.WidgetType.OperationCost:
                    ShowOperationCost();
                    break;
                case RefDefinitions.WidgetType.ContributionChart:
                    ShowContributionCost();
                    break;
                case RefDefinitions.WidgetType.ParetoChart:
                    ShowParetoCost();
                    break;
                case RefDefinitions.WidgetType.ComponentCost:
                    ShowComponentCost();
                    break;
                // The details view shows the same component chart and also opens the assembly tree
                // window, which turns the operation chart flag off.
                case RefDefinitions.WidgetType.ComponentCostDetails:
                    ShowComponentCost();
                    ShowAssemblyTreeView();
                    break;
                default:
                    // Other widget types leave the current chart in place and are only logged;
                    // GetWidgetTitle then falls back to the plain cost title.
                    string message = String.Format("'{0}' is not supported for viewing Instances", curVM.CostViewType.ToString());
                    Log.WriteLog(LogCategory.Info, message);
                    break;
            }

            GetWidgetTitle(curVM.CostViewType);
        }

        /// <summary>
        /// Builds the title as the cost chart title plus the view name in parentheses.
        /// ComponentCost and ComponentCostDetails share one suffix, and any other type gets no
        /// suffix.
        /// </summary>
        private void GetWidgetTitle(RefDefinitions.WidgetType wdgetType)
        {
            switch(wdgetType)
            {
                case RefDefinitions.WidgetType.FeatureCost:
                    Title = Properties.Resources.TitleCostCharts + " ("+ Properties.Resources.TitleCostFeature +")";
                    break;
                case RefDefinitions.WidgetType.OperationCost:
                    Title = Properties.Resources.TitleCostCharts + " (" + Properties.Resources.TitleCostOperations + ")";
                    break;
                case RefDefinitions.WidgetType.ContributionChart:
                    Title = Properties.Resources.TitleCostCharts + " (" + Properties.Resources.TitleCostContribution + ")";
                    break;
                case RefDefinitions.WidgetType.ParetoChart:
                    Title = Properties.Resources.TitleCostCharts + " (" + Properties.Resources.TitleCostPareto + ")";
                    break;
                case RefDefinitions.WidgetType.ComponentCost:
                    Title = Properties.Resources.TitleCostCharts + " (" + Properties.Resources.TitleComponentCost + ")";
                    break;
                case RefDefinitions.WidgetType.ComponentCostDetails:
                    Title = Properties.Resources.TitleCostCharts + " (" + Properties.Resources.TitleComponentCost + ")";
                    break;
                default:
                    Title = Properties.Resources.TitleCostCharts;
                    break;
            }
        }

        /// <summary>
        /// Chooses the first chart from the last analysed process: Assembly and Welding show
        /// component cost, anything else shows feature cost.
        /// </summary>
        private void OnCostWidgetLoaded(object sender, RoutedEventArgs e)
        {
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            // With no data model or no analysis, nothing is shown and the handler stays attached,
            // so it runs again on the next Loaded event.
            if (dataModel == null || dataModel.LastAnalyzedInputParams == null) return;

            if (dataModel.LastAnalyzedInputParams.Process == GUI.Properties.Resources.Assembly || dataModel.LastAnalyzedInputParams.Process == GUI.Properties.Resources.Welding)
            {
                Title = Properties.Resources.TitleCostCharts+" (" + Properties.Resources.TitleComponentCost + ")";
                ShowComponentCost();
            }
            else
            {
                Title = Properties.Resources.TitleCostCharts + " (" + Properties.Resources.TitleCostFeature + ")";
                ShowFeatureCost();
            }

            // Detached only after a chart has been shown. WPF can raise Loaded again when the
            // control re-enters the tree, and this keeps such events from resetting the chosen
            // chart.
            Loaded -= OnCostWidgetLoaded;
        }

        /// <summary>
        /// Maps the feature button to the chart that fits the last analysed process: Assembly and
        /// Welding give ComponentCost, anything else gives FeatureCost. Nothing changes without a
        /// data model, an analysis or a process name.
        /// </summary>
        public void OnFeatureCostViewClick(object sender, RoutedEventArgs e)
        {
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (dataModel == null || dataModel.LastAnalyzedInputParams == null) return;
            CostWidgetsVM curVM = viewModel as CostWidgetsVM;
            if (curVM == null) return;
            if (dataModel.LastAnalyzedInputParams.Process == null) return;

            var inputParams = dataModel.LastAnalyzedInputParams;
            if (inputParams.Process == GUI.Properties.Resources.Assembly || inputParams.Process == GUI.Properties.Resources.Welding)
            {
                curVM.CostViewType = RefDefinitions.WidgetType.ComponentCost;
            }
            else
            {
                curVM.CostViewType = RefDefinitions.WidgetType.FeatureCost;
            }
        }

        /// <summary>
        /// Maps the operation button to ComponentCostDetails for Assembly and Welding and to
        /// OperationCost for any other process.
        /// </summary>
        public void OnOperationCostViewClick(object sender, RoutedEventArgs e)
        {
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (dataModel == null) return;
            CostWidgetsVM curVM = viewModel as CostWidgetsVM;
            if (curVM == null) return;
            // ShowAssemblyTreeView sets this flag to false. After the details view has opened,
            // further clicks stop here for as long as the flag stays false.
            if (curVM.IsOperationChartEnabled != true) return;

            if (dataModel.LastAnalyzedInputParams == null) return;

            var inputParams = dataModel.LastAnalyzedInputParams;
            if (inputParams.Process == GUI.Properties.Resources.Assembly || inputParams.Process == GUI.Properties.Resources.Welding)
            {
                curVM.CostViewType = RefDefinitions.WidgetType.ComponentCostDetails;
            }
            else
            {
                curVM.CostViewType = RefDefinitions.WidgetType.OperationCost;
            }
        }

        /// <summary>
        /// Contribution and Pareto charts do not depend on the process, so no data model check is
        /// made.
        /// </summary>
        public void OnContributionChartViewClick(object sender, RoutedEventArgs e)
        {
            CostWidgetsVM curVM = viewModel as CostWidgetsVM;
            if (curVM != null) curVM.CostViewType = RefDefinitions.WidgetType.ContributionChart;
        }

        public void OnParetoChartViewClick(object sender, RoutedEventArgs e)
        {
            CostWidgetsVM curVM = viewModel as CostWidgetsVM;
            if (curVM != null) curVM.CostViewType = RefDefinitions.WidgetType.ParetoChart;
        }

        private UniformGrid GetCostViewCtrlContainer()
        {
            // Searches only while the cache is null; once a grid is found, the same instance is
            // returned for the life of the widget.
            if(CostViewContainer==null)
                CostViewContainer = ViewUtilities.FindChild(this, typeof(UniformGrid)) as UniformGrid;
            return CostViewContainer;
        }

        private BaseWidgetControl CreateFeatureChartControl()
        {
            // Each Create method builds a chart with this widget's document, title, parent window,
            // workflow and category plus its own fixed widget type. It registers the new child
            // view model with the CostWidgetsVM. The Show methods call these only when no chart of
            // that class is cached.
            BaseWidgetControlVM childViewModel = new FeatureCostVM();
            BaseWidgetControl newChartControl = new FeatureCost(DocID, Title, ParentWindow, WidgetWorkflow, WidgetCategory, RefDefinitions.WidgetType.FeatureCost, childViewModel);

            // add child vm
            CostWidgetsVM proxyChartVM = viewModel as CostWidgetsVM;
            if (proxyChartVM != null) proxyChartVM.AddChildViewModel(childViewModel);

            return newChartControl;
        }

        private BaseWidgetControl CreateOperationChartControl()
        {
            BaseWidgetControlVM childViewModel = new OpertaionsCostVM();
            BaseWidgetControl newChartControl = new OpertaionsCost(DocID, Title, ParentWindow, WidgetWorkflow, WidgetCategory, RefDefinitions.WidgetType.OperationCost, childViewModel);

            // add child vm
            CostWidgetsVM proxyChartVM = viewModel as CostWidgetsVM;
            if (proxyChartVM != null) proxyChartVM.AddChildViewModel(childViewModel);

            return newChartControl;
        }

        private BaseWidgetControl CreateContributionChartControl()
        {
            BaseWidgetControlVM childViewModel = new CostContributionChartVM();
            BaseWidgetControl newChartControl = new CostContributionChart(DocID, Title, ParentWindow, WidgetWorkflow, WidgetCategory, RefDefinitions.WidgetType.ContributionChart, childViewModel);

            // add child vm
            CostWidgetsVM proxyChartVM = viewModel as CostWidgetsVM;
            if (proxyChartVM != null) proxyChartVM.AddChildViewModel(childViewModel);

            return newChartControl;
        }

        private BaseWidgetControl CreateParetoChartControl()
        {
            BaseWidgetControlVM childViewModel = new CostParetoChartVM();
            BaseWidgetControl newChartControl = new CostParetoChart(DocID, Title, ParentWindow, WidgetWorkflow, WidgetCategory, RefDefinitions.WidgetType.ParetoChart, childViewModel);

            // add child vm
            CostWidgetsVM proxyChartVM = viewModel as CostWidgetsVM;
            if (proxyChartVM != null) proxyChartVM.AddChildViewModel(childViewModel);

            return newChartControl;
        }
        private BaseWidgetControl CreateComponentCostControl()
        {
            BaseWidgetControlVM childViewModel = new ComponentCostVM();
            BaseWidgetControl newChartControl = new ComponentCost(DocID, Title, ParentWindow, WidgetWorkflow, WidgetCategory, RefDefinitions.WidgetType.ComponentCost, childViewModel);

            // add child vm
            CostWidgetsVM proxyChartVM = viewModel as CostWidgetsVM;
            if (proxyChartVM != null) proxyChartVM.AddChildViewModel(childViewModel);

            return newChartControl;
        }

        private void DetachEarlierCostViewCtrl()
        {
            // The grid holds one chart at a time at index 0.
            GetCostViewCtrlContainer();
            if (CostViewContainer == null) return;

            if(CostViewContainer.Children.Count >0)
            {
                // The removed chart is marked hidden and stays in listChildViewCtrls for reuse. A
                // first child that is not a BaseWidgetControl is left in place.
                BaseWidgetControl earlierCostViewCtrl = CostViewContainer.Children[0] as BaseWidgetControl;
                if (earlierCostViewCtrl != null)
                {
                    earlierCostViewCtrl.IsHidden = true;
                    CostViewContainer.Children.RemoveAt(0);
                }
            }
        }

        private void UpdateCostView(BaseWidgetControl ctrlNewCostView)
        {
            // A null control is ignored. If the new chart is already the one shown, it is removed
            // and added back, and it ends up visible either way.
            if (ctrlNewCostView == null) return;

            DetachEarlierCostViewCtrl();
            // If no grid was found, the new chart is not added anywhere.
            if (CostViewContainer != null)
            {
                CostViewContainer.Children.Add(ctrlNewCostView);
                ctrlNewCostView.IsHidden = false;
                // The chart takes this widget's background so both match.
                ctrlNewCostView.WidgetBackground = WidgetBackground;
            }
        }

        private void ShowFeatureCost()
        {
            // Search for a cost view already on the widget
            BaseWidgetControl costView = listChildViewCtrls.OfType<FeatureCost>().FirstOrDefault();

            if (costView == null)
            {
                costView = CreateFeatureChartControl();
                listChildViewCtrls.Add(costView);
            }

            UpdateCostView(costView);
            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgShowing + Properties.Resources.TitleCostFeature, StatusBarMessageID.Info);

        }

        private void ShowOperationCost()
        {
            // Search for a cost view already on the widget
            BaseWidgetControl costView = listChildViewCtrls.OfType<OpertaionsCost>().FirstOrDefault();

            if (costView == null)
            {
                costView = CreateOperationChartControl();
                listChildViewCtrls.Add(costView);
            }

            UpdateCostView(costView);
            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgShowing + Properties.Resources.TitleCostOperations, StatusBarMessageID.Info);

        }

        private void ShowContributionCost()
        {
            // Search for a cost view already on the widget
            BaseWidgetControl costView = listChildViewCtrls.OfType<CostContributionChart>().FirstOrDefault();

            if (costView == null)
            {
                costView = CreateContributionChartControl();
                listChildViewCtrls.Add(costView);
            }

            UpdateCostView(costView);
            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgShowing + Properties.Resources.TitleCostContribution, StatusBarMessageID.Info);

        }

        private void ShowParetoCost()
        {
            // Search for a cost view already on the widget
            BaseWidgetControl costView = listChildViewCtrls.OfType<CostParetoChart>().FirstOrDefault();

            if (costView == null)
            {
                costView = CreateParetoChartControl();
                listChildViewCtrls.Add(costView);
            }

            UpdateCostView(costView);
            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgShowing + Properties.Resources.TitleCostPareto, StatusBarMessageID.Info);

        }

        private void ShowComponentCost()
        {
            // Search for a cost view already on the widget
            BaseWidgetControl costView = listChildViewCtrls.OfType<ComponentCost>().FirstOrDefault();

            if (costView == null)
            {
                costView = CreateComponentCostControl();
                listChildViewCtrls.Add(costView);
            }

            UpdateCostView(costView);
            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgShowing + Properties.Resources.TitleComponentCost, StatusBarMessageID.Info);

        }

        private void ShowAssemblyTreeView()
        {
            CostWidgetsVM curVM = viewModel as CostWidgetsVM;
            if (curVM != null)
            {
                // A new AssemblyTreeView is created on every call, bound to the view model's
                // shared assemblyTreeViewVM.
                AssemblyTreeView _assemblyTreeView = new AssemblyTreeView(DocID, curVM.assemblyTreeViewVM);
                _assemblyTreeView.Background = WidgetBackground;
                _assemblyTreeView.Show();
                curVM.IsOperationChartEnabled = false;
                // Raises a change for "Component" so bindings to that property in the tree view
                // model refresh.
                curVM.assemblyTreeViewVM.OnPropertyChanged("Component");
            }
        }

      
    }
}
