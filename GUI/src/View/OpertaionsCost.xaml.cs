/*
 * Code-behind for a widget that shows operation costs in a tree list and turns user actions on
 * that tree into hints for the document's widget manager. The tree control is captured when it
 * initializes, and its model is swapped whenever the view model raises its chart-update event.
 * Each time a context menu opens on a tree row, the menu is rebuilt from scratch for that row's
 * data type: an operation, a detail group or a single detail. Which items appear depends on the
 * selected manufacturing process. Whether they are enabled depends on the view model's
 * CanCostSchemaModify. Clicks resolve an operation number and, for details, a detail number, then
 * send a hint carrying those numbers to the widget manager for this DocID.
 */
using GuiFramework;
using GuiFramework.RefDefinitions;
using GUI.Interface;
using GUI.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using GUI.HelperClasses;
using GUI.Properties;
using TreeListView.CTRL.Tree;

namespace GUI.View
{
    /// <summary>
    /// Interaction logic for OpertaionsCost.xaml
    /// </summary>
    public partial class OpertaionsCost : BaseWidgetControl
    {
        /// <summary>
        /// Guards against adding the column-resize handler more than once. Loaded can fire again
        /// each time the control re-enters the visual tree.
        /// </summary>
        private bool bIsControlLoaded;
        /// <summary>
        /// Set only by OnTreeLoaded. Until then it is null, and chart updates and selection
        /// handling have no tree to work on.
        /// </summary>
        TreeListView.CTRL.Tree.TreeList treeList;
        #region constructor
        /// <summary>
        /// Loaded is hooked before InitializeComponent so the load handler is in place before any
        /// XAML-driven events. The chart-update subscription is made only when the supplied view
        /// model really is an OpertaionsCostVM; otherwise the tree model is never refreshed from
        /// it.
        /// </summary>
        public OpertaionsCost(nuint docID, string strTitle, System.Windows.Window parentWnd, WidgetWorkflow wdWorkflow, WidgetCategory wdCategory, WidgetType wdType, BaseWidgetControlVM inViewModel) : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            Loaded += OpertaionsCost_Loaded;
            InitializeComponent();
            this.Title = GUI.Properties.Resources.TitleCostOperations;
            OpertaionsCostVM viewmodel = inViewModel as OpertaionsCostVM;
            if (viewmodel != null) viewmodel.UpdateOpertaionChartEvent += OnUpdateOpertaionChartHandler;
            bIsControlLoaded = false;
        }
        /// <summary>
        /// The resize handler is attached only on the first load that finds a TreeList. Column
        /// widths are recalculated on every load from the control's current ActualWidth.
        /// </summary>
        private void OpertaionsCost_Loaded(object sender, RoutedEventArgs e)
        {
            TreeListView.CTRL.Tree.TreeList nameColumnTree = (TreeListView.CTRL.Tree.TreeList)ViewUtilities.FindChild(this, typeof(TreeListView.CTRL.Tree.TreeList));
            if (!bIsControlLoaded && nameColumnTree != null)
            {
                // Passing true for handledEventsToo lets this handler see DragDelta events even
                // after the column header's own thumb logic has marked them handled.
                nameColumnTree.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(this.OnColResizeThumbDragDelta), true);
                bIsControlLoaded = true;
            }
            OpertaionsCostVM ctrlViewModel = DataContext as OpertaionsCostVM;
            if (ctrlViewModel != null)
                ctrlViewModel.CalculateColumnsWidth(this.ActualWidth);
        }
        /// <summary>
        /// Enforces a minimum column width while the user drags a header gripper. If a drag takes a
        /// column's ActualWidth below Constants.ListCtrlMinColumnWidth, the Width is set back to
        /// that minimum. The column therefore stops shrinking at the minimum instead of following
        /// the mouse.
        /// </summary>
        private void OnColResizeThumbDragDelta(object sender, DragDeltaEventArgs e)
        {
            Thumb draggedThumb = e.OriginalSource as Thumb;

            if (draggedThumb == null)
                return;

            // Only thumbs whose templated parent is a GridViewColumnHeader are column grippers;
            // other thumbs inside the tree are ignored.
            GridViewColumnHeader draggedHeader = draggedThumb.TemplatedParent as GridViewColumnHeader;
            if (draggedHeader != null)
            {
                if (draggedHeader.Column.ActualWidth < Constants.ListCtrlMinColumnWidth)
                {
                    draggedHeader.Column.Width = Constants.ListCtrlMinColumnWidth;
                }
            }
        }
        /// <summary>
        /// Raised by the view model when the operation data changes. It re-points the tree at the
        /// view model's current TreeViewModel so the rows are rebuilt.
        /// </summary>
        private void OnUpdateOpertaionChartHandler(object sender, EventArgs e)
        {
            OpertaionsCostVM ctrlViewModel = viewModel as OpertaionsCostVM;
            if (ctrlViewModel == null)
                return;
            if (treeList != null)
                treeList.Model = ctrlViewModel.TreeViewModel;
        }
        /// <summary>
        /// Reads the operation number from the clicked menu item through the view model. It stops
        /// when that lookup returns the -1 sentinel, and otherwise sends
        /// NOTIFY_ADD_DETAILS_TO_OPERATION with that number as the only argument.
        /// </summary>
        private void OnAddDetailsEventHandler(Object Sender, RoutedEventArgs e)
        {
            long operationid = -1;
            OpertaionsCostVM ctrlViewModel = viewModel as OpertaionsCostVM;
            if (ctrlViewModel == null)
                return;
            operationid = ctrlViewModel.GetOperationNumber(Sender as MenuItem);
            if (operationid == -1)
                return;
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr != null)
                widgetMgr.OnUpdate(new Hint(HintType.NOTIFY_ADD_DETAILS_TO_OPERATION), new object[] { operationid });

        }
        /// <summary>
        /// Handles the add-operation menu item in two ways. For injection molding, die casting and
        /// sand casting, the view model removes the edit-operation widget and then adds the
        /// cost-operation widget. For other processes, NOTIFY_ADD_OPERATION_BEHIND is sent with the
        /// clicked operation number and a detail id of -1. Nothing happens when the document has no
        /// GuiDataModel.
        /// </summary>
        private void OnAddoperationEventHandler(Object Sender, RoutedEventArgs e)
        {
            long operationid = -1;
            OpertaionsCostVM ctrlViewModel = viewModel as OpertaionsCostVM;
            if (ctrlViewModel == null)
                return;
            operationid = ctrlViewModel.GetOperationNumber(Sender as MenuItem);
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            GuiDataModel modelData = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            
            if (modelData != null)
            {
                if(modelData.SelectedProcess == GUI.Properties.Resources.InjectionMolding || modelData.SelectedProcess == GUI.Properties.Resources.DieCasting || modelData.SelectedProcess == GUI.Properties.Resources.SandCasting)
                {
                    if (ctrlViewModel != null)
                    {
                        ctrlViewModel.RemoveEditOperationWidget();
                        ctrlViewModel.AddPCostOperationWidget();
                    }
                }
                else
                {
                    if (widgetMgr != null)
                    {
                        // -1 is the same sentinel the other handlers use for an absent id; here it
                        // means the new operation is not tied to a detail.
                        long detailId = -1;
                        widgetMgr.OnUpdate(new Hint(HintType.NOTIFY_ADD_OPERATION_BEHIND), new object[] { operationid, detailId });
                    }
                }
                
            }



        }

        /// <summary>
        /// Sends NOTIFY_REMOVE_SELECTED_OPERATION with the operation number the view model resolves
        /// from the clicked menu item.
        /// </summary>
        private void OnRemoveOperationHandler(Object sender, RoutedEventArgs e)
        {
            long operationid = -1;
            OpertaionsCostVM ctrlViewModel = viewModel as OpertaionsCostVM;
            if (ctrlViewModel == null)
                return;
            operationid = ctrlViewModel.GetOperationNumber(sender as MenuItem);
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr != null)
                widgetMgr.OnUpdate(new Hint(HintType.NOTIFY_REMOVE_SELECTED_OPERATION), new object[] { operationid });
        }

        /// <summary>
        /// Called before the menu items are cleared so the discarded items stop holding references
        /// to this control's operation handlers. Removing a delegate that was never attached to an
        /// item is a no-op.
        /// </summary>
        private void CleanupEvents(System.Windows.Controls.ContextMenu contextmenu)
        {
            foreach (System.Windows.Controls.MenuItem menitem in contextmenu.Items)
            {
                menitem.Click -= OnAddoperationEventHandler;
                menitem.Click -= OnAddDetailsEventHandler;
                menitem.Click -= OnRemoveOperationHandler;
            }

        }
        /// <summary>
        /// The menu factory methods below each build a fresh item with a localized header, one
        /// click handler and a pack-URI icon from the GUI assembly. A new item is made each time
        /// the menu is rebuilt.
        /// </summary>
        private MenuItem CreateAddDetailMenu()
        {
            MenuItem addDetailMenuItem = new MenuItem();
            addDetailMenuItem.Header = GUI.Properties.Resources.MenuAddDetails;
            addDetailMenuItem.Click += OnAddDetailsEventHandler;
            addDetailMenuItem.Icon = new System.Windows.Controls.Image { Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/GUI;component/Images/add-operations.png", UriKind.RelativeOrAbsolute)) };
            return addDetailMenuItem;
        }
        private MenuItem CreateAddOperationMenu()
        {
            MenuItem addOperationMenuItem = new MenuItem();
            addOperationMenuItem.Header = GUI.Properties.Resources.MenuAddOperation;
            addOperationMenuItem.Click += OnAddoperationEventHandler;
            addOperationMenuItem.Icon = new System.Windows.Controls.Image { Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/GUI;component/Images/add-operations.png", UriKind.RelativeOrAbsolute)) };
            return addOperationMenuItem;
        }
        private MenuItem CreateRemoveOperationMenu()
        {
            MenuItem deleteOperationMenuItem = new MenuItem();
            deleteOperationMenuItem.Header = GUI.Properties.Resources.MenuDelete;
            deleteOperationMenuItem.Click += OnRemoveOperationHandler;
            deleteOperationMenuItem.Icon = new System.Windows.Controls.Image { Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/GUI;component/Images/remove-operations.png", UriKind.RelativeOrAbsolute)) };
            return deleteOperationMenuItem;
        }

        private MenuItem CreateEditDetailMenu()
        {
            MenuItem editDetailMenuItem = new MenuItem();
            editDetailMenuItem.Header = GUI.Properties.Resources.MenuEditDetail;
            editDetailMenuItem.Click += OnMenuEditDetail;
            editDetailMenuItem.Icon = new System.Windows.Controls.Image { Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/GUI;component/Images/add-operations.png", UriKind.RelativeOrAbsolute)) };
            return editDetailMenuItem;
        }

        private MenuItem CreateDeleteDetailMenu()
        {
            MenuItem deleteDetailMenuItem = new MenuItem();
            deleteDetailMenuItem.Header = GUI.Properties.Resources.MenuDelete;
            deleteDetailMenuItem.Click += OnMenuDeleteDetail;
            deleteDetailMenuItem.Icon = new System.Windows.Controls.Image { Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/GUI;component/Images/remove-operations.png", UriKind.RelativeOrAbsolute)) };
            return deleteDetailMenuItem;
        }

        /// <summary>
        /// Resolves the detail row under the context menu, then asks the view model for its
        /// operation and detail numbers. Both must differ from -1 before
        /// REMOVE_DETAIL_FROM_OPERATION is sent with the pair (operation, detail).
        /// </summary>
        private void OnMenuDeleteDetail(object sender, RoutedEventArgs e)
        {
            long opID = -1;
            long detID = -1;
            OpertaionsCostVM ctrlViewModel = viewModel as OpertaionsCostVM;
            if (ctrlViewModel == null || sender == null)
                return;
            DetailchildParent selectedNode=GetSelectedTreeNode(sender);
            ctrlViewModel.GetOperationAndDetailNumber(selectedNode, ref opID, ref detID);
            if (opID == -1 || detID == -1)
                return;
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr != null)
                widgetMgr.OnUpdate(new Hint(HintType.REMOVE_DETAIL_FROM_OPERATION), new object[] { opID, detID });
        }

        /// <summary>
        /// Resolves the operation and detail numbers of the row under the menu. It then sends one
        /// of two edit hints, chosen by process: NOTIFY_PRIMARY_SEQ_EDIT_SELECTED_DETAILS for
        /// injection molding, die casting and sand casting, and NOTIFY_EDIT_SELECTED_DETAILS
        /// otherwise. Both hints need the data model and the widget manager to be present.
        /// </summary>
        private void OnMenuEditDetail(object sender, RoutedEventArgs e)
        {
            DetailchildParent selectedNode = GetSelectedTreeNode(sender);
            long opID = -1;
            long detID = -1;
            OpertaionsCostVM ctrlViewModel = viewModel as OpertaionsCostVM;
            if (ctrlViewModel == null || sender == null)
                return;
            // With no selected node the ids stay at -1, so the check below returns before any hint
            // is sent.
            if (selectedNode != null)
                ctrlViewModel.GetOperationAndDetailNumber(selectedNode, ref opID, ref detID);
            if (opID == -1 || detID == -1)
                return;
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            GuiDataModel modelData = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (modelData != null && widgetMgr != null)
            {
                if(modelData.SelectedProcess== GUI.Properties.Resources.InjectionMolding || modelData.SelectedProcess == GUI.Properties.Resources.DieCasting || modelData.SelectedProcess == GUI.Properties.Resources.SandCasting)
                {
                    widgetMgr.OnUpdate(new Hint(HintType.NOTIFY_PRIMARY_SEQ_EDIT_SELECTED_DETAILS), new object[] { opID, detID });
                }
                else
                {
                    widgetMgr.OnUpdate(new Hint(HintType.NOTIFY_EDIT_SELECTED_DETAILS), new object[] { opID, detID });
                }
            }
        }

        /// <summary>
        /// Finds the row a context-menu item belongs to by walking from the item to its owning
        /// ContextMenu and then to the StackPanel it was opened on. The row's DataContext is
        /// returned as a DetailchildParent, or null when the target is not a StackPanel, has no
        /// data or holds another type.
        /// </summary>
        private DetailchildParent GetSelectedTreeNode(Object sender)
        {
            DetailchildParent selecteddetailsParent = null;
            MenuItem menuitem = sender as MenuItem;
            if (menuitem == null)
                return null;
            StackPanel stackpan = null;
            stackpan = ((System.Windows.Controls.ContextMenu)menuitem.Parent).PlacementTarget as StackPanel;
            if (stackpan != null)
            {
                object selecteditem = stackpan.DataContext;
                if (selecteditem == null)
                    return null;
                selecteddetailsParent = selecteditem as DetailchildParent;
            }
            return selecteddetailsParent;
        }
        /// <summary>
        /// Rebuilds the context menu on every opening so its items match the row it was opened on.
        /// The row's type picks the set. An OperationData row gets add-operation and, when allowed,
        /// delete-operation. A Detailandparent row gets add-detail. A DetailchildParent row gets
        /// edit-detail and delete-detail, each only when allowed. Every added item is enabled only
        /// when the view model reports CanCostSchemaModify.
        /// </summary>
        private void OnContextMenuOpened(object sender, RoutedEventArgs e)
        {
            object selecteditem = null;
            StackPanel stackwin = null;
            ContextMenu contmenu = sender as ContextMenu;
            // Marking the event handled keeps it from reaching context-menu handlers further up
            // the tree.
            e.Handled = true; ;
            if (contmenu == null)
                return;
            stackwin = contmenu.PlacementTarget as StackPanel;
            if (stackwin == null)
                return;
            selecteditem = stackwin.DataContext;
            if (selecteditem == null)
                return;
            // Handlers are detached first, and only then is the item list cleared, because after
            // Clear the old items can no longer be reached.
            CleanupEvents(contmenu);
            contmenu.Items.Clear();
            OpertaionsCostVM ctrlViewModel = viewModel as OpertaionsCostVM;
            if (selecteditem is OperationData)
            {
                MenuItem addOperationMenuItem;
                addOperationMenuItem = CreateAddOperationMenu();
                addOperationMenuItem.IsEnabled = ctrlViewModel.CanCostSchemaModify;
                contmenu.Items.Add(addOperationMenuItem);
                if (IsDeleteOperationMenuVisible(selecteditem as OperationData))
                {
                    MenuItem deleteOperationMenuItem;
                    deleteOperationMenuItem = CreateRemoveOperationMenu();
                    deleteOperationMenuItem.IsEnabled = ctrlViewModel.CanCostSchemaModify;
                    contmenu.Items.Add(deleteOperationMenuItem);
                }
            }
            else if (selecteditem is Detailandparent)
            {
                if (IsAddDetailMenuVisible())
                {
                    MenuItem addDetailMenuItem;
                    addDetailMenuItem = CreateAddDetailMenu();
                    addDetailMenuItem.IsEnabled = ctrlViewModel.CanCostSchemaModify;
                    contmenu.Items.Add(addDetailMenuItem);
                }
            }
            else if (selecteditem is DetailchildParent)
            {
                if (IsEditDetailMenuVisible(selecteditem as DetailchildParent))
                {
                    MenuItem editDetailMenuItem;
                    editDetailMenuItem = CreateEditDetailMenu();
                    editDetailMenuItem.IsEnabled = ctrlViewModel.CanCostSchemaModify;
                    contmenu.Items.Add(editDetailMenuItem);
                }
                if (IsDeleteDetailMenuVisible())
                {
                    MenuItem deleteDetailMenuItem;
                    deleteDetailMenuItem = CreateDeleteDetailMenu();
                    deleteDetailMenuItem.IsEnabled = ctrlViewModel.CanCostSchemaModify;
                    contmenu.Items.Add(deleteDetailMenuItem);
                }
            }
            // When no item qualifies (for example, a detail group under sand casting), the menu is
            // hidden instead of showing as an empty box.
            if (contmenu.Items.Count == 0)
                contmenu.Visibility = Visibility.Hidden;
            else
                contmenu.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Delete-operation is offered in every case except one: for injection molding, die casting
        /// and sand casting, the operation whose ID is 0 cannot be deleted. With no data model the
        /// item stays visible.
        /// </summary>
        private bool IsDeleteOperationMenuVisible(OperationData iOperationData)
        {
            bool isVisible = true;
            GuiDataModel modelData = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (modelData != null)
            {
                if(modelData.SelectedProcess == GUI.Properties.Resources.InjectionMolding || modelData.SelectedProcess == GUI.Properties.Resources.DieCasting || modelData.SelectedProcess == GUI.Properties.Resources.SandCasting)
                {
                    if (iOperationData.ID == 0)
                        isVisible = false;
                }
            }
            return isVisible;
        }

        /// <summary>
        /// Edit-detail is shown only when the DFX_DEBUG environment variable contains the character
        /// "1"; for instance, a value of "1" or "10" turns it on. Even then it is hidden for
        /// details whose cost operation has id 0 under injection molding, die casting or sand
        /// casting.
        /// </summary>
        private bool IsEditDetailMenuVisible(DetailchildParent iDetailChildParentNode)
        {
            bool isVisible = false;
            string tSEnvironvariable = Environment.GetEnvironmentVariable("DFX_DEBUG");
            if (tSEnvironvariable != null && tSEnvironvariable.Contains("1"))
            {
                isVisible = true;
            }
            GuiDataModel modelData = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (modelData != null)
            {
                if(modelData.SelectedProcess == GUI.Properties.Resources.InjectionMolding || modelData.SelectedProcess == GUI.Properties.Resources.DieCasting || modelData.SelectedProcess == GUI.Properties.Resources.SandCasting)
                {
                    // The process check reads the detail's cost operation directly, so this path
                    // depends on costoperation being set on the node.
                    ICostOperation tempcostoperation = iDetailChildParentNode.costoperation;
                    if (tempcostoperation.GetOperationId() == 0)
                    {
                        isVisible = false;
                    }
                }
            }
            return isVisible;
        }
        /// <summary>
        /// Delete-detail is hidden for injection molding, die casting and sand casting and shown
        /// for every other process. It is also shown when the document has no GuiDataModel.
        /// </summary>
        private bool IsDeleteDetailMenuVisible()
        {
            bool isVisible = true;
            GuiDataModel modelData = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (modelData != null)
            {
                if(modelData.SelectedProcess == GUI.Properties.Resources.InjectionMolding || modelData.SelectedProcess == GUI.Properties.Resources.DieCasting || modelData.SelectedProcess == GUI.Properties.Resources.SandCasting)
                {
                    isVisible = false;
                }
            }
            return isVisible;
        }

        /// <summary>
        /// Add-detail follows the same process rule as delete-detail. A detail group under
        /// injection molding, die casting or sand casting therefore gets an empty menu, which the
        /// opener then hides.
        /// </summary>
        private bool IsAddDetailMenuVisible()
        {
            bool isVisible = true;
            GuiDataModel modelData = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (modelData != null)
            {
                if(modelData.SelectedProcess == GUI.Properties.Resources.InjectionMolding || modelData.SelectedProcess == GUI.Properties.Resources.DieCasting || modelData.SelectedProcess == GUI.Properties.Resources.SandCasting)
                {
                    isVisible = false;
                }
            }
            return isVisible;
        }
        /// <summary>
        /// Captures the TreeList when it initializes, which the later chart updates and selection
        /// handling depend on. It then subscribes to selection changes and detaches itself from
        /// Initialized so this setup runs once. It does nothing when the view model is not an
        /// OpertaionsCostVM.
        /// </summary>
        private void OnTreeLoaded(object sender, EventArgs e)
        {
            OpertaionsCostVM ctrlViewModel = viewModel as OpertaionsCostVM;
            if (ctrlViewModel == null)
                return;

            treeList = sender as TreeListView.CTRL.Tree.TreeList;
            if (treeList != null)
            {
                treeList.Model = ctrlViewModel.TreeViewModel;
                // The tree is left showing an AddOperationModel built for this document. The view
                // model's TreeViewModel is put back when the chart-update event fires.
                treeList.Model = new AddOperationModel(DocID);
                treeList.SelectionChanged += OnSelectionChangedHandler;
                treeList.Initialized -= OnTreeLoaded;

            }
        }
        /// <summary>
        /// Sends one STATUS_BAR_INFORMATION_UPDATE hint, carrying the detail's name, for each
        /// selected node whose Tag is a DetailchildParent. Nodes of any other kind are skipped.
        /// </summary>
        private void OnSelectionChangedHandler(object sender, SelectionChangedEventArgs e)
        {
            if (treeList.SelectedNodes == null)
                return;
            foreach (TreeNode node in this.treeList.SelectedNodes)
            {
                DetailchildParent tempDetNode = node.Tag as DetailchildParent;
                if (tempDetNode != null)
                {
                    WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(base.DocID);
                    if (widgetMgr != null)
                        widgetMgr.OnUpdate(new Hint(HintType.STATUS_BAR_INFORMATION_UPDATE), new object[] { tempDetNode.Name });
                }
            }
        }
        #endregion
    }
}
