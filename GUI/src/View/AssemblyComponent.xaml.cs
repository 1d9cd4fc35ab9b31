/*
 * A WPF widget that shows the document's assembly components in a tree list and turns tree
 * selections, checkbox toggles and button clicks into calls on its AssemblyComponentSelectionVM
 * and into hints sent to the document's WidgetManager. OnTreeLoaded captures the tree, binds it to
 * the view model's tree model and listens for property changes on the data model's
 * AssemblyCoponents; most later handlers work through the stored treeList field. Selected
 * components become Entity objects, keyed by UniqueID for FBS or BDF CAD types and by CadId
 * otherwise, and are passed on in a highlight hint. Checkbox handlers apply one check state to
 * every selected tree node.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Collections.Generic;

using GUI;
using GUI.View;
using GUI.Interface;
using GUI.ViewModels;

using GUI.HelperClasses;

using GuiFramework;
using GuiFramework.RefDefinitions;

using TreeListView.CTRL.Tree;
using System.ComponentModel;

namespace GUI.View
{
    /// <summary>
    /// Interaction logic for AssemblyComponentWidget.xaml
    /// </summary>
    public partial class AssemblyComponentSelection : BaseWidgetControl
    {
        /// <summary>
        /// Fixed width of the selection column; OnWidgetSizeChanged gives the component column
        /// whatever remains of the usable width.
        /// </summary>
        private const double SELECT_COLUMN_WIDTH = 60.0;
        /// <summary>
        /// Stays null until the tree raises its Initialized event or a selection change, and is
        /// reassigned from the sender on each selection change.
        /// </summary>
        private TreeList treeList;
        /// <summary>
        /// Copied into the view model's VarEntitySelectionFrom before graphical selection starts,
        /// so the view model knows the pick came from this widget.
        /// </summary>
        private EntitySelectionFrom selectedEntityForm = EntitySelectionFrom.COMPONENT_SELECTION;

        public AssemblyComponentSelection(UIntPtr docID, string strTitle, Window parentWnd,
                                          GuiFramework.RefDefinitions.WidgetWorkflow wdWorkflow,
                                          GuiFramework.RefDefinitions.WidgetCategory wdCategory,
                                          GuiFramework.RefDefinitions.WidgetType wdType,
                                          BaseWidgetControlVM inViewModel)
            : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            Height = GuiFramework.RefDefinitions.Constants.LargeWidgetHeight;
            // The column widths are recomputed on every resize of the widget.
            this.SizeChanged += new SizeChangedEventHandler(OnWidgetSizeChanged);

            // On the first analysis run the header "all components selected" flag is reset to
            // false. DataContext is read here, before InitializeComponent has run.
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(base.DocID) as GuiDataModel;
            if (dataModel != null)
            {
                if (dataModel.IsFirstAnalysisRun)
                {
                    AssemblyComponentSelectionVM assemblyVM = this.DataContext as AssemblyComponentSelectionVM;
                    assemblyVM.AreAllComponentsSelected = false;
                }
            }

            InitializeComponent();
        }

        /// <summary>
        /// Event handler on widget size changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnWidgetSizeChanged(Object sender, SizeChangedEventArgs e)
        {
            AssemblyComponentSelectionVM viewModel = this.viewModel as AssemblyComponentSelectionVM;
            if (viewModel == null)
                return;
            AssemblyComponentSelection widget = sender as AssemblyComponentSelection;

            if (viewModel != null && widget != null)
            {
                // Usable width is the tree's width less 10, or 90% of the widget when the tree is
                // not yet captured. For example, a 400 tree gives 390 and a component column of
                // 330; with no tree, a 500 widget gives 450 and a component column of 390.
                double actualWidgetWidth = this.treeList != null ? (this.treeList.ActualWidth - 10) : (widget.ActualWidth - (0.1 * widget.ActualWidth));
                viewModel.ComponentColumnWidth = actualWidgetWidth - SELECT_COLUMN_WIDTH;
                viewModel.SelectionColumnWidth = SELECT_COLUMN_WIDTH;

            }
        }

        /// <summary>
        /// Function for OK button event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOkClickEventHandler(Object sender, RoutedEventArgs e)
        {
            AssemblyComponentSelectionVM viewModel = this.viewModel as AssemblyComponentSelectionVM;
            if (viewModel == null)
                return;

            // OK hands all processing of the current selection to the view model.
            viewModel.ProcessInput();
        }

        /// <summary>
        /// Function for Cancel button event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCancelClickEventHandler(Object sender, RoutedEventArgs e)
        {
            AssemblyComponentSelectionVM viewModel = this.viewModel as AssemblyComponentSelectionVM;
            if (viewModel == null)
                return;

            // ProcessCancel runs only if the user confirms; otherwise the widget stays as it is.
            bool isOkToCancelWidget = ViewHelper.GetCancelConfirmation(base.DocID, "");
            if (isOkToCancelWidget)
            {
                viewModel.ProcessCancel();
            }
        }

        /// <summary>
        /// Function for Select button event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPointerClickEventHandler(Object sender, RoutedEventArgs e)
        {
            AssemblyComponentSelectionVM viewModel = this.viewModel as AssemblyComponentSelectionVM;
            if (viewModel == null)
                return;
            // The view model is told where the selection comes from before AddEntity starts the
            // pick.
            viewModel.VarEntitySelectionFrom = this.selectedEntityForm;

            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(base.DocID);
            if (widgetManager != null)
            {
                // Bookmarks are disabled while a graphical selection is in progress; for ANSA the
                // main window is also made shorter, presumably to leave room for picking in the
                // CAD view.
                widgetManager.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.DISABLE_WIDGET_BOOKMARK), new object[] { });
                if (CADTypes.ANSA_CAD == GUIApp.GetGuiAppInstance().CurrentCadType)
                    widgetManager.AppMainWindow.ReduceHeightOnGraphicalSelection();
            }
            string message = Properties.Resources.MsgStatusSelectComponentPointer;
            // NX shows only the pointer message; every other CAD type gets the tip for ending the
            // selection appended after a space.
            if (!(CADTypes.NX_CAD == GUIApp.GetGuiAppInstance().CurrentCadType))
                message = string.Format("{0} {1}", Properties.Resources.MsgStatusSelectComponentPointer,
                                                   Properties.Resources.MsgTipForSelectionProcessEnd);
            // The status bar is set to IN_SELECTION_MODE before AddEntity begins the selection.
            GUIApp.GetGuiAppInstance().SetStatusBarMessage(base.DocID, message, (int)GeneralStatus.IN_SELECTION_MODE);
            viewModel.AddEntity();
        }

        /// <summary>
        /// Event handler for tree initialized event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTreeLoaded(object sender, EventArgs e)
        {
            // Unlike the other handlers, this reads the view model from DataContext rather than
            // the viewModel field.
            AssemblyComponentSelectionVM viewModel = this.DataContext as AssemblyComponentSelectionVM;
            if (viewModel == null)
                return;
            this.treeList = sender as TreeList;
            if (this.treeList != null)
            {
                this.treeList.Model = viewModel.TreeViewModel;
                // The handler removes itself from the tree's Initialized event, so the model
                // binding and root subscription are not repeated through that event.
                this.treeList.Initialized -= new EventHandler(OnTreeLoaded);

                // Only the first top-level node is expanded, so its direct children show on load.
                TreeNode firstNode = this.treeList.Nodes.FirstOrDefault<TreeNode>();
                if (firstNode != null)
                    firstNode.IsExpanded = true;

                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(base.DocID) as GuiDataModel;

                // Subscribing to the data model's AssemblyCoponents keeps the header checkbox in
                // step with its IsComponentSelected value, through OnRootComponentPropertyChanged.
                AssemblyComponent selectedCmpnent = dataModel != null ? dataModel.AssemblyCoponents : null;
                if (selectedCmpnent != null)
                    selectedCmpnent.PropertyChanged += new PropertyChangedEventHandler(OnRootComponentPropertyChanged);
            }
        }

        /// <summary>
        /// Any property change on the data model's AssemblyCoponents re-reads its
        /// IsComponentSelected and pushes it to the header checkbox; the property name in e is not
        /// checked.
        /// </summary>
        private void OnRootComponentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            AssemblyComponentSelectionVM viewModel = this.DataContext as AssemblyComponentSelectionVM;
            if (viewModel == null)
                return;

            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(base.DocID) as GuiDataModel;
            AssemblyComponent selectedCmpnent = dataModel != null ? dataModel.AssemblyCoponents : null;
            if (selectedCmpnent != null)
                viewModel.UpdateComponentSelectionHeaderCheckbox(selectedCmpnent.IsComponentSelected, false);
        }

        /// <summary>
        /// Function for tree component selection changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Builds one Entity for each selected node whose Tag is an AssemblyComponent; other
            // nodes are skipped, and an empty list is still sent when none qualify.
            List<Entity> selectedComponents = new List<Entity>();
            this.treeList = sender as TreeList;
            if (this.treeList != null)
            {
                foreach (TreeNode node in treeList.SelectedItems)
                {
                    if (node.Tag is AssemblyComponent)
                    {
                        AssemblyComponent selectedComponent = node.Tag as AssemblyComponent;
                        Entity entity = null;
                        // FBS and BDF identify components by UniqueID, other CAD types by CadId;
                        // both are turned into strings for the Entity key.
                        if (CADTypes.FBS_CAD == GUIApp.GetGuiAppInstance().CurrentCadType ||
                            CADTypes.BDF_CAD == GUIApp.GetGuiAppInstance().CurrentCadType)
                        {
                            entity = new Entity(Convert.ToString(selectedComponent.UniqueID), selectedComponent.Name, (int)ElementTypes.Lbeam, false);
                        }
                        else
                        {
                            entity = new Entity(Convert.ToString(selectedComponent.CadId), selectedComponent.Name, (int)ElementTypes.Lbeam, false);
                        }
                        // The assembly path travels with the entity, so the receiver can tell
                        // apart components that share a name.
                        entity.AsmCompPathStr = selectedComponent.Path;
                        selectedComponents.Add(entity);
                    }
                }
                AssemblyComponentSelectionVM viewModel = this.viewModel as AssemblyComponentSelectionVM;
                if (viewModel != null)
                    viewModel.ClearContinuousComponentSelection();
                WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(base.DocID);
                if (widgetManager != null)
                {
                    widgetManager.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.HIGHLIGHT_ENTITY_COMPONENT_IN_CAD_AND_UI), new object[] { selectedComponents, false });
                }
            }

        }

        /// <summary>
        /// Event handler for tree node mouse double click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-clicking toggles the expansion of the currently selected node, so an expanded
            // node collapses and a collapsed one expands.
            if (this.treeList != null && this.treeList.SelectedNode != null)
                this.treeList.SelectedNode.IsExpanded = !this.treeList.SelectedNode.IsExpanded;
        }


        /// <summary>
        /// Event handler on component checkbox selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // The check state is spread to every selected node only when the clicked checkbox
            // belongs to one of them. Its Tag is matched against each selected component's Path.
            // For example, with nodes A and B selected, checking A's box also checks B; checking
            // the box of an unselected node C changes nothing here.
            CheckBox checkBoxButton = sender as CheckBox;
            if (checkBoxButton != null)
            {
                // Bookmarks are disabled whenever a checkbox is checked, even when no selected
                // node matches.
                WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(base.DocID);
                if (widgetManager != null)
                {
                    widgetManager.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.DISABLE_WIDGET_BOOKMARK), new object[] { });
                }

                foreach (TreeNode node in treeList.SelectedItems)
                {
                    if (node.Tag is AssemblyComponent)
                    {
                        AssemblyComponent checkedComponent = node.Tag as AssemblyComponent;
                        if (checkBoxButton.Tag.ToString() == checkedComponent.Path)
                        {
                            CheckUncheckComponent(true);
                            // One match is enough, because CheckUncheckComponent updates all
                            // selected nodes at once.
                            break; //Break out of the loop as we found the checked component.
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Event handler on component checkbox unselection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            
            // Mirrors CheckBox_Checked: an unchecked box that belongs to one of the selected nodes
            // clears the check state of all selected nodes.
            CheckBox checkBoxButton = sender as CheckBox;
            if (checkBoxButton != null)
            {
                WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(base.DocID);
                if (widgetManager != null)
                {
                    widgetManager.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.DISABLE_WIDGET_BOOKMARK), new object[] { });
                }

                foreach (TreeNode node in treeList.SelectedItems)
                {
                    if (node.Tag is AssemblyComponent)
                    {
                        AssemblyComponent unCheckedComponent = node.Tag as AssemblyComponent;
                        // The match is again made by comparing the checkbox Tag text with the
                        // component Path.
                        if (checkBoxButton.Tag.ToString() == unCheckedComponent.Path)
                        {
                            CheckUncheckComponent(false);
                            break; //Break out of the loop as we found the unchecked component.
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Function to update the Checkbox state for all the selected components.
        /// </summary>
        /// <param name="bIsChecked"></param>
        private void CheckUncheckComponent(bool bIsChecked)
        {
            // Writes the same IsComponentSelected value to every selected node that holds an
            // AssemblyComponent; other selected nodes are left untouched.
            if (this.treeList != null)
            {
                foreach (TreeNode node in treeList.SelectedItems)
                {
                    if (node.Tag is AssemblyComponent)
                    {
                        AssemblyComponent checkedComponent = node.Tag as AssemblyComponent;
                        checkedComponent.IsComponentSelected = bIsChecked;
                    }
                }
            }
        }

        /// <summary>
        /// For one top-level node, adds an Entity for its component if that component is checked,
        /// and marks the node selected in the tree. It then adds entities for the checked
        /// components among those returned by GetChildren; those children are not marked selected
        /// in the tree. Entities are appended to the caller's list.
        /// </summary>
        private void CollectSelectedComponents(TreeNode node, ref List<Entity> components)
        {
            if (node.Tag is AssemblyComponent)
            {
                AssemblyComponent assemblyCmp = node.Tag as AssemblyComponent;
                if (assemblyCmp.IsComponentSelected == true)
                {
                    node.IsSelected = true;
                    Entity entity = null;
                    if (CADTypes.FBS_CAD == GUIApp.GetGuiAppInstance().CurrentCadType ||
                         CADTypes.BDF_CAD == GUIApp.GetGuiAppInstance().CurrentCadType)
                        entity = new Entity(Convert.ToString(assemblyCmp.UniqueID), assemblyCmp.Name, (int)ElementTypes.Lbeam, false);
                    else
                        entity = new Entity(Convert.ToString(assemblyCmp.CadId), assemblyCmp.Name, (int)ElementTypes.Lbeam, false);
                    entity.AsmCompPathStr = assemblyCmp.Path;
                    components.Add(entity);
                }

                // Children are gathered whether the parent is checked or not, so checked children
                // are still collected under an unchecked parent.
                List<AssemblyComponent> children = new List<AssemblyComponent>();
                assemblyCmp.GetChildren(ref children);
                foreach (AssemblyComponent cmp in children)
                {
                    // Each checked child gets the same ID rule as its parent: UniqueID for FBS or
                    // BDF, CadId otherwise.
                    if (cmp.IsComponentSelected == true)
                    {
                        Entity entity = null;
                        if (CADTypes.FBS_CAD == GUIApp.GetGuiAppInstance().CurrentCadType ||
                             CADTypes.BDF_CAD == GUIApp.GetGuiAppInstance().CurrentCadType)
                            entity = new Entity(Convert.ToString(cmp.UniqueID), cmp.Name, (int)ElementTypes.Lbeam, false);
                        else
                            entity = new Entity(Convert.ToString(cmp.CadId), cmp.Name, (int)ElementTypes.Lbeam, false);
                        entity.AsmCompPathStr = cmp.Path;
                        components.Add(entity);
                    }
                }
            }
        }

        /// <summary>
        /// Function for Show All button event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnShowAllClickEventHandler(object sender, RoutedEventArgs e)
        {
            // Nothing happens until the tree has been captured.
            if (this.treeList != null)
            {
                List<Entity> selectedComponents = new List<Entity>();

                // Only top-level nodes are walked here; deeper components are reached through
                // GetChildren inside CollectSelectedComponents.
                foreach (TreeNode node in this.treeList.Nodes)
                {
                    CollectSelectedComponents(node, ref selectedComponents);
                }

                AssemblyComponentSelectionVM viewModel = this.viewModel as AssemblyComponentSelectionVM;
                if (viewModel != null)
                    viewModel.ClearContinuousComponentSelection();
                WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(base.DocID);
                if (widgetManager != null)
                {
                    widgetManager.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.DISABLE_WIDGET_BOOKMARK), new object[] { });
                    // Bookmarks are disabled first, then the checked components are highlighted
                    // with the flag set to true; tree selection and checkbox changes send no such
                    // true flag.
                    widgetManager.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.HIGHLIGHT_ENTITY_COMPONENT_IN_CAD_AND_UI), new object[] { selectedComponents, true });
                }
            }
        }
    }
}
