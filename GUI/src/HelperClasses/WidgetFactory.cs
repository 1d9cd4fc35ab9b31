/*
 * Builds the main window and the widget objects for a document by dispatching on widget category,
 * then on widget type and sometimes on workflow. CreateWidget is the entry point: it sends each
 * category to one private helper. Where a helper handles a type, it creates a view model first,
 * passes it to the matching widget constructor, and returns the widget together with that same
 * view model through the out parameter. Any path that matches no handled combination returns null
 * and leaves the out view model null, so callers must check for null. The factory keeps no state
 * between calls.
 */
using System;
using GUI.View;
using System.Windows;
using GUI.Interface;
using GUI.ViewModels;
using GuiFramework.RefDefinitions;

namespace GUI.HelperClasses
{
    /// <summary>
    /// The two public methods are the only entry points; every other method in this class is
    /// private.
    /// </summary>
    public class WidgetFactory : IWidgetFactory
    {
        /// <summary>
        /// Passes the owner window handle, the CAD main window handle and the document ID straight
        /// to a new MainWindow, and returns it as BaseMainWindow so callers do not depend on the
        /// concrete window class.
        /// </summary>
        public BaseMainWindow CreateMainWindow(IntPtr ownerWndHandle, IntPtr cadMainWindowHandle, UIntPtr docID)
        {
            return new MainWindow(ownerWndHandle, cadMainWindowHandle, docID);
        }

        /// <summary>
        /// Picks the helper from wdCategory alone, then passes wdType and wdWorkflow on so the
        /// helper can choose the concrete widget. For example, category COST_ANALYSIS with type
        /// LaborCost reaches CreateCostAnalysisWidget and yields a CostParetoChart paired with a
        /// CostParetoChartVM.
        /// </summary>
        public IWidget CreateWidget(UIntPtr docID, string title, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetCategory wdCategory, WidgetType wdType, out BaseWidgetControlVM widgetViewModel)
        {
            IWidget wd = null;
            // An out parameter must be assigned on every path, and this assignment also guarantees
            // a null view model when the category falls to the default case.
            widgetViewModel = null;

            // Each case calls exactly one helper, which overwrites both wd and widgetViewModel, so
            // these initial nulls survive only when no case matches.
            switch (wdCategory)
            {
                case WidgetCategory.INPUT:
                    {
                        wd = CreateInputWidget(docID, title, parentWnd, wdWorkflow, wdType, out widgetViewModel);
                    }
                    break;

                case WidgetCategory.RULES:
                    {
                        wd = CreateRulesWidget(docID, title, parentWnd, wdWorkflow, wdType, out widgetViewModel);
                    }
                    break;

                case WidgetCategory.INSTANCES:
                    {
                        wd = CreateInstanceWidget(docID, title, parentWnd, wdWorkflow, wdType, out widgetViewModel);
                    }
                    break;

                case WidgetCategory.INDICATOR:
                    {
                        wd = CreateIndicatorWidget(docID,title, parentWnd, wdWorkflow, wdType, out widgetViewModel);
                    }
                    break;

                case WidgetCategory.COST_CHART:
                    {
                        wd = CreateCostChartWidget(docID, title, parentWnd, wdWorkflow, wdType, out widgetViewModel);
                    }
                    break;

                case WidgetCategory.COST_ANALYSIS:
                    {
                        wd = CreateCostAnalysisWidget(docID, title, parentWnd, wdWorkflow, wdType, out widgetViewModel);
                    }
                    break;
                case WidgetCategory.FEATURE_DETAILS:
                    {
                        wd = CreateFeatureDetailsWidget(docID, title, parentWnd, wdWorkflow, wdType, out widgetViewModel);
                    }
                    break;
                case WidgetCategory.COST_WARNING:
                    {
                        wd = CreateCostWarningWidget(docID, title, parentWnd, wdWorkflow, wdType, out widgetViewModel);
                    }
                    break;

                case WidgetCategory.INFORMATION:
                    {
                        // Unlike the other branches, this one also forwards wdCategory, because
                        // the information helper passes the caller's category into the widget
                        // constructor instead of a fixed constant.
                        wd = CreatInformationWidget(docID, title, parentWnd, wdWorkflow, wdCategory, wdType, out widgetViewModel);
                    }
                    break;

                case WidgetCategory.GENERAL_WIDGET:
                    {
                        wd = CreateGeneralWidget(docID, title, parentWnd, wdWorkflow, wdType, out widgetViewModel);
                    }
                    break;

                case WidgetCategory.DASHBOARD:
                    {
                        wd = CreateDFXServerDashBoardWidget(docID, title, parentWnd, wdWorkflow, wdType, out widgetViewModel);
                    }
                    break;
                
                // A category with no branch returns a null widget and a null view model.
                default:
                    break;
            }

            // Whatever the chosen helper produced is returned; the widget and the out view model
            // are either both set or both null, because every helper assigns them together.
            return wd;
        }

        /// <summary>
        /// Maps input-category types to widget and view-model pairs. Only EDFeatures also depends
        /// on the workflow, and any type not listed returns null for both outputs.
        /// </summary>
        private IWidget CreateInputWidget(UIntPtr docID, string title, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetType wdType, out BaseWidgetControlVM widgetViewModel)
        {
            IWidget wd = null;
            widgetViewModel = null;

            switch (wdType)
            {
                case WidgetType.EDFeatures:
                    {
                        // For EDFeatures, CREATE_EDIT gives an InputWidget and MFG_ADV_SETTINGS
                        // gives a ProfilesList; any other workflow matches neither branch, so both
                        // outputs stay null.
                        if (wdWorkflow == WidgetWorkflow.CREATE_EDIT)
                        {
                            // The view model is created before the widget because it is a
                            // constructor argument, and this same instance is what the caller
                            // receives through the out parameter.
                            widgetViewModel = new InputWidgetVM();
                            wd = new InputWidget(docID, title, parentWnd, wdWorkflow, WidgetCategory.INPUT, wdType, widgetViewModel);
                        }
                        else if (WidgetWorkflow.MFG_ADV_SETTINGS == wdWorkflow)
                        {
                            widgetViewModel = new ProfilesListVM();
                            wd = new ProfilesList(docID, title, parentWnd, wdWorkflow, WidgetCategory.INPUT, wdType, widgetViewModel);
                        }
                    }
                    break;
                // Each of the remaining input types maps to one fixed widget and view-model pair,
                // whatever the workflow.
                case WidgetType.EditComponentType:
                    {
                        widgetViewModel = new InputSelectionVM();
                        wd = new InputSelection(docID, title, parentWnd, wdWorkflow, WidgetCategory.INPUT, wdType, widgetViewModel);
                    }
                    break;
                case WidgetType.EditMoldType:
                    {
                        widgetViewModel = new EditMoldClassificationVM();
                        wd = new EditMoldClassification(docID, title, parentWnd, wdWorkflow, WidgetCategory.INPUT, wdType, widgetViewModel);
                    }
                    break;
                case WidgetType.AnalysisEntitySelection:
                    {
                        widgetViewModel = new InputAnalysisEntitySelectionVM();
                        wd = new InputAnalysisEntitySelection(docID, title, parentWnd, wdWorkflow, WidgetCategory.INPUT, wdType, widgetViewModel);
                    }
                    break;
                case WidgetType.EditMachiningSetup:
                    {
                        widgetViewModel = new EditMachiningSetupVM();
                        wd = new EditMachiningSetup(docID, title, parentWnd, wdWorkflow, WidgetCategory.INPUT, wdType, widgetViewModel);
                    }
                    break;
                case WidgetType.AssemblyComponentSelection:
                    {
                        widgetViewModel = new AssemblyComponentSelectionVM();
                        wd = new AssemblyComponentSelection(docID, title, parentWnd, wdWorkflow, WidgetCategory.INPUT, wdType, widgetViewModel);
                    }
                    break;
                default:
                    break;
            }

            return wd;
        }

        /// <summary>
        /// Only SvrfRulesList produces a widget here, a RulesList with a RulesListVM; every other
        /// type returns null for both outputs.
        /// </summary>
        private IWidget CreateRulesWidget(UIntPtr docID, string title, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetType wdType, out BaseWidgetControlVM widgetViewModel)
        {
            IWidget wd = null;
            widgetViewModel = null;

            switch (wdType)
            {
                case WidgetType.SvrfRulesList:
                    {
                        widgetViewModel = new RulesListVM();
                        wd = new RulesList(docID, title, parentWnd, wdWorkflow, WidgetCategory.RULES, wdType, widgetViewModel);
                    }
                    break;

                case WidgetType.Instances:
                    break;

                case WidgetType.EDFeatures:
                    break;

                case WidgetType.SVRF:
                    break;

                case WidgetType.InstancesTable:
                    break;

                case WidgetType.EditComponentType:
                    break;

                case WidgetType.EditMoldType:
                    break;

                case WidgetType.EditMachiningSetup:
                    break;

                case WidgetType.AnalysisEntitySelection:
                    break;

                case WidgetType.AnalysisEntitySelectionContents:
                    break;

                default:
                    break;
            }

            return wd;
        }

        /// <summary>
        /// Instances maps to InstanceWidget with InstancesWidgetVM, and InstancesTable maps to
        /// InstancesScatter with InstancesScatterVM; any other type returns null for both outputs.
        /// </summary>
        private IWidget CreateInstanceWidget(UIntPtr docID, string title, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetType wdType, out BaseWidgetControlVM widgetViewModel)
        {
            IWidget wd = null;
            widgetViewModel = null;

            switch (wdType)
            {
                case WidgetType.Instances:
                    {
                        widgetViewModel = new InstancesWidgetVM();
                        wd = new InstanceWidget(docID, title, parentWnd, wdWorkflow, WidgetCategory.INSTANCES, wdType, widgetViewModel);
                    }
                    break;
                case WidgetType.InstancesTable:
                    {
                        widgetViewModel = new InstancesScatterVM();
                        wd = new InstancesScatter(docID, title, parentWnd, wdWorkflow, WidgetCategory.INSTANCES, wdType, widgetViewModel);
                    }
                    break;
                case WidgetType.EDFeatures:
                    break;

                case WidgetType.SVRF:
                    break;

                case WidgetType.SvrfRulesList:
                    break;

                case WidgetType.EditComponentType:
                    break;

                case WidgetType.EditMoldType:
                    break;

                case WidgetType.EditMachiningSetup:
                    break;

                case WidgetType.AnalysisEntitySelection:
                    break;

                case WidgetType.AnalysisEntitySelectionContents:
                    break;

                default:
                    break;
            }

            return wd;
        }

        /// <summary>
        /// Only BuyToFly is handled here, and the workflow decides which of two indicator widgets
        /// is built for it.
        /// </summary>
        private IWidget CreateIndicatorWidget(UIntPtr docID, string title, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetType wdType, out BaseWidgetControlVM widgetViewModel)
        {
            IWidget wd = null;
            widgetViewModel = null;

            switch (wdType)
            {
                case WidgetType.BuyToFly:
                    {
                        // GFEADV_PREVIEW builds a BuyToFly widget; every other workflow builds a
                        // TargetToEstimated widget for the same BuyToFly type, so this case never
                        // yields null.
                        if (wdWorkflow == WidgetWorkflow.GFEADV_PREVIEW)
                        {
                            widgetViewModel = new BuyToFlyVM();
                            wd = new BuyToFly(docID, title, parentWnd, wdWorkflow, WidgetCategory.INDICATOR, wdType, widgetViewModel);
                        }
                        else
                        {
                            widgetViewModel = new TargetToEstimatedVM();
                            wd = new TargetToEstimated(docID, title, parentWnd, wdWorkflow, WidgetCategory.INDICATOR, wdType, widgetViewModel);
                        }
                    }
                    break;

                case WidgetType.SVRF:
                    break;

                case WidgetType.SvrfRulesList:
                    break;

                case WidgetType.Instances:
                    break;

                case WidgetType.InstancesTable:
                    break;

                case WidgetType.EditComponentType:
                    break;

                case WidgetType.EditMoldType:
                    break;

                case WidgetType.EditMachiningSetup:
                    break;

                case WidgetType.AnalysisEntitySelection:
                    break;

                case WidgetType.AnalysisEntitySelectionContents:
                    break;

                default:
                    break;
            }

            return wd;
        }

        private IWidget CreateCostChartWidget(UIntPtr docID, string title, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetType wdType, out BaseWidgetControlVM widgetViewModel)
        {
            IWidget wd = null;
            widgetViewModel = null;

            switch (wdType)
            {
                case WidgetType.SvrfRulesList:
                    break;
                case WidgetType.InstancesTable:
                    break;
                case WidgetType.AnalysisEntitySelectionContents:
                    break;
                case WidgetType.SVRF:
                    break;
                case WidgetType.EDFeatures:
                    break;

                default:
                    break;
            }

            return wd;
        }

        /// <summary>
        /// Only EditOverheadCostRates is handled, building EditOperationParameters with an
        /// EditOperationParamVM. The switch has no default, so any other type skips it and returns
        /// null for both outputs.
        /// </summary>
        private IWidget CreateGeneralWidget (UIntPtr docID, string title, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetType wdType, out BaseWidgetControlVM widgetViewModel)
        {
            IWidget wd = null;
            widgetViewModel = null;

            switch (wdType)
            {
                case WidgetType.EditOverheadCostRates:
                {
                    widgetViewModel = new EditOperationParamVM();
                    wd = new EditOperationParameters(docID, title, parentWnd, wdWorkflow, WidgetCategory.GENERAL_WIDGET, wdType, widgetViewModel);   
                }
                    break;
            }

            return wd;
        }


        /// <summary>
        /// Each handled cost-analysis type gets its own widget class, except the four cost types
        /// grouped below, which share one chart class.
        /// </summary>
        private IWidget CreateCostAnalysisWidget(UIntPtr docID, string title, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetType wdType, out BaseWidgetControlVM widgetViewModel)
        {
            IWidget wd = null;
            widgetViewModel = null;

            switch (wdType)
            {
                case WidgetType.CostByProcess:
                    {
                        widgetViewModel = new CostWidgetsVM();
                        wd = new CostWidgets(docID, title, parentWnd, wdWorkflow, WidgetCategory.COST_ANALYSIS, wdType, widgetViewModel);
                    }
                    break;
                case WidgetType.ProcessAnalysis:
                    {
                        widgetViewModel = new OpertaionsCostVM();
                        wd = new OpertaionsCost(docID, title, parentWnd, wdWorkflow, WidgetCategory.COST_ANALYSIS, wdType, widgetViewModel);
                    }
                    break;
                case WidgetType.FeatureCost:
                    {
                        widgetViewModel = new FeatureCostVM();
                        wd = new FeatureCost(docID, title, parentWnd, wdWorkflow, WidgetCategory.COST_ANALYSIS, wdType, widgetViewModel);
                    }
                    break;
                case WidgetType.Contribution:
                    {
                        widgetViewModel = new CostContributionChartVM();
                        wd = new CostContributionChart(docID, title, parentWnd, wdWorkflow, WidgetCategory.COST_ANALYSIS, wdType, widgetViewModel);
                    }
                    break;
                case WidgetType.ComponentWiseCost:
                    {
                        widgetViewModel = new ComponentCostVM();
                        wd = new ComponentCost(docID, title, parentWnd, wdWorkflow, WidgetCategory.COST_ANALYSIS, wdType, widgetViewModel);
                    }
                    break;
                // These four labels share one CostParetoChart and CostParetoChartVM pair. wdType
                // is still passed through, so the chart learns which of MaterialCost, LaborCost,
                // MoldCost_Reusable or EquipmentCost it was built for.
                case WidgetType.MaterialCost:
                case WidgetType.LaborCost:
                case WidgetType.MoldCost_Reusable:
                case WidgetType.EquipmentCost:
                    {
                        widgetViewModel = new CostParetoChartVM();
                        wd = new CostParetoChart(docID, title, parentWnd, wdWorkflow, WidgetCategory.COST_ANALYSIS, wdType, widgetViewModel);
                    }
                    break;
                case WidgetType.CostOperationWidget:
                    {
                        widgetViewModel = new CostOperationVM();
                        wd = new CostOperationWidget(docID, title, parentWnd, wdWorkflow, WidgetCategory.COST_ANALYSIS, wdType, widgetViewModel);
                    }
                    break;
                default:
                    break;
            }

            return wd;
        }

        /// <summary>
        /// Handles only CostWarnings, building a CostWarnings widget with a CostWarningsVM; any
        /// other type returns null for both outputs.
        /// </summary>
        private IWidget CreateCostWarningWidget(UIntPtr docID, string title, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetType wdType, out BaseWidgetControlVM widgetViewModel)
        {
            IWidget wd = null;
            widgetViewModel = null;

            switch (wdType)
            {
                case WidgetType.CostWarnings:
                    {
                        widgetViewModel = new CostWarningsVM();
                        wd = new CostWarnings(docID, title, parentWnd, wdWorkflow, WidgetCategory.COST_WARNING, wdType, widgetViewModel);
                    }
                    break;
                default:
                    break;
            }

            return wd;
        }

        /// <summary>
        /// ToolingModification maps to CostRecommendationDetails and PotentialSavings maps to
        /// PotentialCostSaving, each with its own view model; any other type returns null for both
        /// outputs.
        /// </summary>
        private IWidget CreateFeatureDetailsWidget(UIntPtr docID, string title, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetType wdType, out BaseWidgetControlVM widgetViewModel)
        {
            IWidget wd = null;
            widgetViewModel = null;

            switch (wdType)
            {
                case WidgetType.ToolingModification:
                    {
                        widgetViewModel = new CostRecommendationDetailsVM();
                        wd = new CostRecommendationDetails(docID, title, parentWnd, wdWorkflow, WidgetCategory.FEATURE_DETAILS, wdType, widgetViewModel);
                    }
                    break;
                case WidgetType.PotentialSavings:
                    {
                        widgetViewModel = new PotentialCostSavingVM();
                        wd = new PotentialCostSaving(docID, title, parentWnd, wdWorkflow, WidgetCategory.FEATURE_DETAILS, wdType, widgetViewModel);
                    }
                    break;
                default:
                    break;
            }

            return wd;
        }

        /// <summary>
        /// Only RequestStatus is handled, building a DFXServerRequestStatus widget with a
        /// DFXServerRequestStatusVM; any other type returns null for both outputs.
        /// </summary>
        private IWidget CreateDFXServerDashBoardWidget(UIntPtr docID, string title, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetType wdType, out BaseWidgetControlVM widgetViewModel)
        {
            IWidget wd = null;
            widgetViewModel = null;

            switch (wdType)
            {
                case WidgetType.RequestStatus:
                    {
                        widgetViewModel = new DFXServerRequestStatusVM();
                        wd = new DFXServerRequestStatus(docID, title, parentWnd, wdWorkflow, WidgetCategory.FEATURE_DETAILS, wdType, widgetViewModel);
                    }
                    break;
                default:
                    break;
            }

            return wd;
        }

        /// <summary>
        /// Maps Contribution to a CostParetoChart with a CostParetoChartVM under the COST_ANALYSIS
        /// category; any other type returns null for both outputs.
        /// </summary>
        private IWidget CreateMaterialCostWidget(UIntPtr docID, string title, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetType wdType, out BaseWidgetControlVM widgetViewModel)
        {
            IWidget wd = null;
            widgetViewModel = null;

            switch (wdType)
            {
                case WidgetType.Contribution:
                    {
                        widgetViewModel = new CostParetoChartVM();
                        wd = new CostParetoChart(docID, title, parentWnd, wdWorkflow, WidgetCategory.COST_ANALYSIS, wdType, widgetViewModel);
                    }
                    break;
                
                default:
                    break;
            }

            return wd;
        }

        /// <summary>
        /// Takes the category as a parameter and forwards it unchanged to whichever widget it
        /// builds, rather than fixing it as the other helpers do.
        /// </summary>
        IWidget CreatInformationWidget(UIntPtr docID, string title, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetCategory wdCategory, WidgetType wdType, out BaseWidgetControlVM widgetViewModel)
        {
            IWidget wd = null;
            widgetViewModel = null;

            switch (wdType)
            {
                case WidgetType.TooltipViewer:
                    {
                        // For TooltipViewer, GFEADV_PREVIEW builds an InformationWidget with a
                        // ToolTipViewerVM, and every other workflow builds a CostSummaryWidget
                        // with a CostSummaryWidgetVM, so this type always returns a widget.
                        if (wdWorkflow == WidgetWorkflow.GFEADV_PREVIEW)
                        {
                            widgetViewModel = new ToolTipViewerVM();
                            wd = new InformationWidget(docID, title, parentWnd, wdWorkflow, wdCategory, wdType, widgetViewModel);
                        }
                        else
                        {
                            widgetViewModel = new CostSummaryWidgetVM();
                            wd = new CostSummaryWidget(docID, title, parentWnd, wdWorkflow, wdCategory, wdType, widgetViewModel);
                        }
                    }
                    break;
                    
                default:
                    break;
            }

            return wd;
        }
    }
}
