using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using GuiFramework;
using GUI.Interface;
using GUI;
using GUI.HelperClasses;
using GUI.ViewModels;

namespace GUI.View
{
    public partial class InstancesList : BaseWidgetControl
    {
        /// <summary>
        /// Set when a root is selected. Mouse-up uses it to run the Ctrl+root highlight exactly
        /// once and then resets it.
        /// </summary>
        private bool rootSelected = false;

        /// <summary>
        /// used in updating selection on the window layout change / resizing.
        /// </summary>
        private bool ClearedPrevSel = true;
        private InstanceOptions optionsWindow;
        /// <summary>
        /// Stays null until the first SelectedItemChanged, because it is only assigned from that
        /// handler's sender. Code that needs it does nothing before then.
        /// </summary>
        private TreeView tree = null;
        /// <summary>
        /// The anchor of the last Ctrl or Shift click. A plain mouse-down takes the single-select
        /// path only while it is null.
        /// </summary>
        private Instance LastSelectedInstance = null;
        private ViewModels.InstancesListVM instanceVM;
        private const int optionWndLeftPosOffset = 115;

        public InstancesList(UIntPtr docID, string strTitle, Window parentWnd, GuiFramework.RefDefinitions.WidgetWorkflow wdWorkflow, GuiFramework.RefDefinitions.WidgetCategory wdCategory,
                GuiFramework.RefDefinitions.WidgetType wdType, ViewModels.BaseWidgetControlVM inViewModel)
            : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            InitializeComponent();
            // One options window per widget, shared with the view model. It is themed to the main
            // window and then only shown or hidden, never recreated.
            optionsWindow = new InstanceOptions(docID);
            var widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetManager != null)
            {
                ViewUtilities.ApplyThemeToChildWindow(optionsWindow, widgetManager.AppMainWindow);
            }
            optionsWindow.Visibility = Visibility.Hidden;
            // Keep a reference to the view model
            instanceVM = inViewModel as ViewModels.InstancesListVM;
            // connect to loading event to know when qall the databinding is available.
            this.Loaded += new RoutedEventHandler(OnInstaceListWidgetLoaded);
            this.Unloaded += new RoutedEventHandler(OnInstaceListWidgetUnLoaded);
            // Watches for replacement of the root collection so the stale TreeView selection can
            // be cleared.
            viewModel.PropertyChanged += new PropertyChangedEventHandler(OnVMPropertyChanged);
            if (instanceVM != null)
                instanceVM.optionsWindow = optionsWindow;
        }

        private void OnInstaceListWidgetUnLoaded(object sender, RoutedEventArgs e)
        {
            // The panel is a separate window and would otherwise stay on screen after this widget
            // unloads.
            optionsWindow.Visibility = Visibility.Hidden;
        }

        private void OnVMPropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Only InstanceListRoot matters. The name is compared case-sensitively.
            if (eventArgs == null || string.Compare(eventArgs.PropertyName, "InstanceListRootNode", false) != 0)
                return;
            
            try
            {
                if (tree == null)
                    return;

                // We reset the TreeView SelectedItem property, so the visual can be updated.
                TreeViewItem itemToDeselect = tree.ItemContainerGenerator.ContainerFromIndex(tree.Items.CurrentPosition) as TreeViewItem;
                if (itemToDeselect != null)
                {
                    itemToDeselect.IsSelected = false;
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged. The new root collection is still shown.
                Log.WriteLog(ex, "Unable to deselect first treeview item.");
            }
        }

        private void OnItemSelected(object sender, RoutedEventArgs e)
        {
            // Remembers the last selected container for mouse-enter and maximize. It is stored
            // even while the widget is hidden or not loaded.
            if (tree != null)
                tree.Tag = e.OriginalSource;

            if (IsHidden || !IsLoaded)
                return;

            TreeViewItem selTreeItem = e.OriginalSource as TreeViewItem;
            if (selTreeItem != null)
            {
                // adding code to handle the scrolling of the trreeview
                // - if the object is out of view, to be in focus, as well as in the view.
                selTreeItem.BringIntoView();
                selTreeItem.Focus();

                InstanceListRoot dName = selTreeItem.DataContext as InstanceListRoot;
                if (dName == null)
                {
                    // Queued so the panel is placed after this selection event has finished.
                    Dispatcher.BeginInvoke(new System.Action(() =>
                    {
                        ShowInstanceOptionsPanel(selTreeItem);
                    }));
                }
                else
                {
                    if (optionsWindow == null)
                        return;

                    optionsWindow.Visibility = Visibility.Hidden;

                    // Despite the name, this is also true for Shift. Either modifier leaves the
                    // assembly components as they are.
                    bool IsCtrlKeyDown = (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl) || Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)) ? true : false;

                    if (!IsCtrlKeyDown)
                    {
                        instanceVM.UnHideAssemblyComp();
                    }
                }
            }
        }

        private void OnSelctionChangeEventHandler(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Marked handled so the selection change does not bubble to parent elements.
            e.Handled = true;

            if (sender is TreeView)
                tree = sender as TreeView;

            if (instanceVM == null)
                return;

            // Selection changes are ignored while the widget is hidden or not yet loaded.
            if (!ClearedPrevSel || !IsLoaded || IsHidden)
                return;

            // The view model raises this flag for an ignore operation. It swallows exactly one
            // selection change and then clears itself.
            if (instanceVM.IsIgnoreInstanceInProgress)
            {
                instanceVM.IsIgnoreInstanceInProgress = false;
                return;
            }

            Instance clickedInstance = null;
            InstanceListRoot clickedRoot = null;

            if (e.NewValue != null)
            {
                clickedInstance = e.NewValue as Instance;
                clickedRoot = e.NewValue as InstanceListRoot;
                // Selections of any other item type are ignored.
                if (clickedInstance == null && clickedRoot == null)
                    return;

                #region Ctrl key is down
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    if (clickedInstance != null)
                    {
                        // Ctrl-click toggles the clicked instance. A selected one is dropped and
                        // the panel is hidden. An unselected one is added and becomes
                        // selectedInstance. This is queued until the current event handling is
                        // done.
                        Dispatcher.BeginInvoke(new System.Action(() =>
                        {
                            // 0141423, if any root node selected, the selection should be cleared.
                            instanceVM.ClearInstanceRootSelection();

                            // 0141423, remove selection and highlight on multiple select - clicked from selected.
                            if (clickedInstance.IsSelected)
                            {
                                clickedInstance.IsSelected = false;
                                clickedInstance.ClearSelection(true);
                                instanceVM.selectedInstance = null;
                                LastSelectedInstance = null;
                                optionsWindow.Visibility = Visibility.Hidden;
                            }
                            else // while ctrl key is down and the newly clicked instance is Not selected.
                            {
                                clickedInstance.IsSelected = true;
                                clickedInstance.SetSelectionFlags();

                                instanceVM.selectedInstance = clickedInstance;

                                if (!instanceVM.IsExecutionError)
                                    optionsWindow.Visibility = Visibility.Visible;

                                instanceVM.FillHighLightList(e.NewValue as InstanceListRoot);
                            }
                        }));
                        // Cleared at once, before the queued toggle runs, so the following
                        // mouse-up does not take the root path.
                        rootSelected = false;
                    }
                    // Ctrl-click on a root replaces every selection with that root. The highlight
                    // request for its instances is sent on mouse-up.
                    if (clickedRoot != null)
                    {
                        instanceVM.ClearInstanceRootSelection();

                        instanceVM.ClearInstanceSelection();

                        // show an indication that the instance root is selected.
                        clickedRoot.IsSelected = true;
                        rootSelected = true;

                        WidgetManager wdgManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                        if (wdgManager != null)
                        {
                            wdgManager.OnUpdate(new GUI.Interface.Hint(RefDefinitions.HintType.SET_STATUibarErrorIcon), null, GUI.Properties.Resources.LabelFailedInstanceDesc);
                        }

                        instanceVM.FillHighLightList(e.NewValue as InstanceListRoot);

                    }
                }
                #endregion
                #region Shift Key is down
                else if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                {
                    // clickedInstance is null here when a root was Shift-clicked and is passed on
                    // as it is.
                    instanceVM.SelectInstancesOnShiftKey(clickedInstance);

                    // 0141423 
                    instanceVM.FillHighLightList(e.NewValue as InstanceListRoot);
                }
                #endregion
                #region Neither Ctrl key nor Shift key is down
                else
                {
                    if (clickedInstance != null)
                    {
                        Dispatcher.BeginInvoke(new System.Action(() =>
                        {
                            // IsSelected is set only after both clears, so the clicked instance
                            // ends up as the only selected one.
                            clickedInstance.SetSelectionFlags();

                            instanceVM.ClearInstanceSelection();

                            // 0141423, if any root node selected, the selection should be cleared.
                            instanceVM.ClearInstanceRootSelection();

                            clickedInstance.IsSelected = true;

                            instanceVM.selectedInstance = clickedInstance;

                            if (!instanceVM.IsExecutionError)
                                optionsWindow.Visibility = Visibility.Visible;
                                instanceVM.FillHighLightList(e.NewValue as InstanceListRoot);
                        }));

                        rootSelected = false;
                    }
                    else if (clickedRoot != null)
                    {
                        // A plain click on a root only removes highlighting. Its instances are
                        // highlighted only on the Ctrl path.
                        instanceVM.ClearInstanceHighlight();

                        instanceVM.ClearInstanceRootSelection();

                        // show an indication that the instance root is selected.
                        clickedRoot.IsSelected = true;
                        rootSelected = true;
                    }
                }
                #endregion
            }
        }


        public void OnMouseEnterTreeViewItem(object sender, System.Windows.Input.MouseEventArgs e)
        {
            e.Handled = true;

            if (sender is TreeViewItem)
            {
                TreeViewItem instVertex = sender as TreeViewItem;
                if (instVertex.DataContext is Instance)
                {
                    Instance instance = instVertex.DataContext as Instance;
                    // Hovering over the selected instance shows the panel beside it again. Other
                    // instances do nothing.
                    if (instance != null && instance.IsSelected)
                        ShowInstanceOptionsPanel(instVertex);
                }
            }
        }

        /// <summary>
        /// Preview tunnelling runs before the TreeViewItem selects itself, so this handler always
        /// runs before the selection-changed handler for the same click.
        /// </summary>
        private void OnMouseDownTreeViewItem(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Without any modifier key like Ctrl or Shift do not allow multiple selection.
            if (!(Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl) || Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)))
            {
                TreeViewItem clickedItem = sender as TreeViewItem;
                if (clickedItem == null)
                    return;

                // 0141423, instance can be root or an instance.
                if (clickedItem.DataContext is InstanceListRoot)
                {
                    InstanceListRoot instList = clickedItem.DataContext as InstanceListRoot;
                    if (instanceVM == null || instList == null)
                        return;

                    // Clicking the root that is already selected does not change the TreeView
                    // selection, so no selection-changed event follows and the reset has to happen
                    // here.
                    if (instList.IsSelected)
                    {
                        instanceVM.ClearInstanceRootSelection();

                        instanceVM.ClearInstanceSelection();

                        if (optionsWindow != null)
                            optionsWindow.Visibility = Visibility.Hidden;

                        // if the instance list root is selected ensure it's not removed(toggled).
                        // and all the instance from the instance lists are removed from the selection.
                        instList.IsSelected = true;
                        // The root stays selected while all of its instances are deselected.
                        instList.InstanceList.ForEach(inst => inst.IsSelected = false);

                    }
                }
                else if (clickedItem.DataContext is Instance)
                {
                    Instance clickedInstance = clickedItem.DataContext as Instance;
                    if (instanceVM == null || clickedInstance == null)
                        return;

                    // Only when no Ctrl/Shift anchor is recorded. Otherwise the selection-changed
                    // handler decides.
                    if (clickedInstance != null && LastSelectedInstance == null)
                    {
                        instanceVM.ClearInstanceSelection();
                        clickedInstance.IsSelected = true;
                        clickedInstance.SetSelectionFlags();

                        instanceVM.selectedInstance = clickedInstance;

                        if (!instanceVM.IsExecutionError)
                            optionsWindow.Visibility = Visibility.Visible;
                    }
                }
            }

            else if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                TreeViewItem clickedItem = sender as TreeViewItem;
                if (clickedItem.DataContext is Instance)
                {
                    if (clickedItem == null)
                        return;

                    Instance dc = clickedItem.DataContext as Instance;
                    if (instanceVM == null || dc == null)
                        return;

                    // A Ctrl-click on the last anchored instance while it is selected clears its
                    // selection, the view model's selected instance and the anchor.
                    if (dc == LastSelectedInstance)
                    {
                        if (dc.IsSelected)
                        {
                            if (optionsWindow != null)
                                optionsWindow.Visibility = Visibility.Hidden;

                            // ClearSelection first marks the item removed, so the setter does
                            // not refuse the deselect while Left Ctrl is held.
                            dc.ClearSelection(true);
                            dc.IsSelected = false;

                            dc.ClearSelection(true);
                            instanceVM.selectedInstance = null;
                            LastSelectedInstance = null;
                        }
                    }
                    else if (dc != null && instanceVM.selectedInstance == null)
                    {
                        dc.IsSelected = true;
                        dc.SetSelectionFlags();

                        instanceVM.selectedInstance = dc;
                        LastSelectedInstance = dc;

                        if (!instanceVM.IsExecutionError)
                            optionsWindow.Visibility = Visibility.Visible;
                    }
                    else
                        LastSelectedInstance = dc;
                }
            }

            else if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
            {
                TreeViewItem clickedItem = sender as TreeViewItem;
                if (clickedItem.DataContext is Instance)
                {
                    if (clickedItem == null)
                        return;

                    // Shift-click only records the anchor. The range itself is selected by
                    // SelectInstancesOnShiftKey in the selection-changed handler.
                    LastSelectedInstance = clickedItem.DataContext as Instance;
                }
            }
        }

        private void OnMouseUpTreeViewItem(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Perform tasks only if an instance root is clicked.
            if (rootSelected)
            {
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    // necessary to be reset, so that the task is complete only once.
                    rootSelected = false;

                    TreeViewItem clickedItem = sender as TreeViewItem;
                    if (clickedItem == null)
                        return;

                    InstanceListRoot clickedRoot = clickedItem.DataContext as InstanceListRoot;
                    if (instanceVM == null || clickedRoot == null)
                        return;

                    // 0141423 if any root node selected, the selection should be cleared.
                    instanceVM.ClearInstanceRootSelection();

                    // clear all the instance based selections and related visibilities.
                    instanceVM.Instances.ForEach(n => n.ClearSelection(true));

                    if (optionsWindow != null)
                        optionsWindow.Visibility = Visibility.Hidden;

                    // on any node being clicked - it should get a selection, 
                    // but only once.
                    clickedRoot.IsSelected = true;

                    // 0141423 - after change of the instance root,
                    // set the selections of interest and visibility of selections.
                    Dispatcher.BeginInvoke(new System.Action(() =>
                    {
                        // Queued so the flags are set after the ClearSelection calls above have
                        // been processed.
                        clickedRoot.InstanceList.ForEach(inst => inst.SetSelectionFlags());
                    }));

                    // Re-set the highlighting source on root changes
                    List<Instance> highlightVertices = null;

                    highlightVertices = clickedRoot.InstanceList;

                    if (highlightVertices == null)
                        return;

                    // The two lists are parallel: entry i of each belongs to the same instance. A
                    // root with no instances sends two empty lists.
                    List<string> highlightIDs = new List<string>();
                    List<int> highlightRuleIDs = new List<int>();
                    foreach (Instance inst in highlightVertices)
                    {
                        highlightIDs.Add(inst.InstanceID);
                        highlightRuleIDs.Add(inst.RuleID);
                    }

                    WidgetManager wdgMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                    if (wdgMgr != null)
                        wdgMgr.OnUpdate(new GUI.Interface.Hint(RefDefinitions.HintType.HIGHLIGHT_InstancesAndOwnerAssemblies),
                        highlightIDs, highlightRuleIDs, false);
                }
            }
        }

        /// <summary>
        /// Preventing the double clicking on the instance.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Marked handled in the preview phase so a double-click goes no further to the item.
            e.Handled = true;
        }

        /// <summary>
        /// When performing multiple right clicks, to move to a particular instance,
        /// an issue seen is that the right click menu opens up, before it is compared
        /// with the current/selected instance, and results in exectin.
        /// Fix : for right clicking, 
        /// 1. select the tree view item
        /// 2. show the instance option panel.
        /// </summary>
        private void OnTreeItemMouseRightButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            TreeViewItem item = sender as TreeViewItem;
            // Only items whose header is an Instance with a non-empty display name qualify. Roots
            // give an empty name and are ignored.
            string treeItemName = GetInstanceName(item);
            if (item == null || string.IsNullOrEmpty(treeItemName))
                return;

            // we need to bring focus on the tree view item/node, which was not
            // done initially. because of this, when multiple right clicks are 
            // performed with loss of selection,
            // all the right click options are for the instance tree view node, on which
            // the selection is present.
            item.Focus();
            // Selecting here raises the selection-changed handler before the panel is shown.
            item.IsSelected = true;

            ShowInstanceOptionsPanel(item);
            e.Handled = true;
        }

        /// <summary>
        /// Fixing the window overlap issue
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMouseLeaveEventHandler(object sender, System.Windows.Input.MouseEventArgs e)
        {
            e.Handled = true;
            // When the mouse moves from the tree onto the panel itself, the panel stays visible so
            // it can be used.
            if (optionsWindow.IsMouseOver)
                return;

            optionsWindow.Visibility = Visibility.Hidden;
        }

        private void OnTreeViewMouseEnterEventHandler(object sender, System.Windows.Input.MouseEventArgs e)
        {
            e.Handled = true;

            TreeView view = sender as TreeView;
            if (view == null)
                return;

            Instance dc = view.SelectedItem as Instance;
            if (dc == null)
                return;

            // Tag holds the container stored by OnItemSelected.
            if (dc != null && dc.IsSelected && view.Tag != null)
                ShowInstanceOptionsPanel(view.Tag as TreeViewItem);
        }

        private void OnToolTipOpened(object sender, RoutedEventArgs e)
        {
            if (sender is ToolTip)
            {
                ToolTip tip = sender as ToolTip;
                // Int32.MaxValue keeps the tooltip open for as long as the mouse stays on its
                // target.
                ToolTipService.SetShowDuration(tip.PlacementTarget, Int32.MaxValue);
            }
        }

        private void OnInstaceListWidgetLoaded(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            if (tree != null)
            {
                tree.SelectedItemChanged -= new RoutedPropertyChangedEventHandler<object>(OnSelctionChangeEventHandler);
                tree.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(OnSelctionChangeEventHandler);
            }

            this.Focus();
        }

        public override double GetHeight()
        {
            return GuiFramework.RefDefinitions.Constants.MediumWidgetHeight;
        }

        #region Size change handlers

        public override void AdjustWidgetSize(RefDefinitions.WidgetSizeChangeReason updateReason)
        {
            switch (updateReason)
            {
                // Maximizing scrolls the remembered selected item back into view. Restoring hides
                // the panel because its position was computed for the old layout.
                case RefDefinitions.WidgetSizeChangeReason.WSC_MAXIMIZE:

                    // On window resizing, selected instance needs to be highlighted.
                    if (tree != null && tree.Tag != null)
                    {
                        // adding code to handle the scrolling of the trreeview
                        // - if the object is out of view, to be in focus, as well as in the view.
                        TreeViewItem tvItem = tree.Tag as TreeViewItem;
                        if (tvItem != null)
                        {
                            tvItem.BringIntoView();
                            tvItem.Focus();
                        }

                    }
                    break;

                case RefDefinitions.WidgetSizeChangeReason.WSC_RESTORE:
                    optionsWindow.Visibility = Visibility.Hidden;
                    break;

                case RefDefinitions.WidgetSizeChangeReason.WSC_MOVE:
                    break;

                case RefDefinitions.WidgetSizeChangeReason.WSC_SIZE:
                default:
                    break;
            }
        }

        #endregion

        #region Additional methods

        private void ShowInstanceOptionsPanel(TreeViewItem instanceItem)
        {
            if (optionsWindow == null)
                return;

            // Hidden first, so every early return below leaves the panel hidden.
            optionsWindow.Visibility = Visibility.Hidden;

            // No options panel is shown while the view model reports an execution error.
            if (instanceVM != null && instanceVM.IsExecutionError)
                return;

            string instanceName = GetInstanceName(instanceItem);

            if (instanceItem == null || instanceVM == null)
            {
                optionsWindow.Visibility = Visibility.Hidden;
                return;
            }

            Log.WriteLog(LogCategory.DEBUG, "Showing instance options panel for: " + instanceName);

            // Fix for Bug: 0062966 : Calling show widget event between assembly explorer and class diagram. 
            // regarding the Instance Window coming up on other assembly windows. opening
            // this widget when the other widgets are opened.
            // ************ BEGIN OF FIX ************
            try
            {
                // The screen origin expressed in item coordinates is the item's screen position
                // negated. An item at screen (300, 200) gives (-300, -200).
                Point ptOriginPoint = instanceItem.PointFromScreen(new Point(0, 0));
                double optionLeft = ViewUtilities.IsPointWithinScreenBounds(DocID, ptOriginPoint) ? ptOriginPoint.Y : (0 - ptOriginPoint.Y);
                double optionTop = ViewUtilities.IsPointWithinScreenBounds(DocID, ptOriginPoint) ? ptOriginPoint.X : (0 - ptOriginPoint.X);

                //Optimizing the option window horizontal position.
                optionsWindow.Left = optionTop + optionWndLeftPosOffset;
                // Set its height depending on the item visible position in the window
                //552908 - Display problem of options dialog (Need to display at the center of selected item along y-axis)
                optionsWindow.Top = optionLeft - (optionsWindow.ActualHeight / 2);
                optionsWindow.Visibility = Visibility.Visible;

                GuiDataModel gdm = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (gdm != null && gdm.IsImportInProgress == false && gdm.m_bImportedWithErrors == false)
                {
                    // The status message appears only when no import is running and the last
                    // import had no errors.
                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, GUI.Properties.Resources.MsgInstanceSelected, StatusBarMessageID.Info);
                }
            }
            catch
            {
                // PointFromScreen throws when the item is not connected to a presentation source.
                // In that case the panel stays hidden.
                Log.WriteLog(LogCategory.ERROR, "Querying PointToScreen typically throws exception, if this widget is not active");
                optionsWindow.Visibility = Visibility.Hidden;
            }
            // ************ END OF FIX ************
        }

        private string GetInstanceName(TreeViewItem instanceItem)
        {
            // An empty string is returned for a null item or a header that is not an Instance,
            // such as a root.
            string instanceName = String.Empty;

            if (instanceItem != null)
            {
                Instance inst = instanceItem.Header as Instance;
                if (inst != null)
                    instanceName = inst.InstanceDisplayName;
            }

            return instanceName;
        }

        #endregion
    }
}
