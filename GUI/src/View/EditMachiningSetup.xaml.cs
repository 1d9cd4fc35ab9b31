/*
 * Code-behind for a WPF widget that edits machining setups. It passes OK, cancel, reset and
 * setup-button clicks to an EditMachiningSetupVM. It turns tree clicks into highlight and
 * info-message updates, and it sends highlight hints to the widget manager for this document.
 * Right-clicking a feature tree item records it in SelectedTreeItem and SelectedFeatureNode. The
 * edit-setup menu item then builds a submenu from that feature's other interpretations, offering
 * either a move into an existing setup with the same direction or the creation of a new setup.
 * Hovering a submenu entry previews that interpretation, and clicking it reads the setup number
 * back out of the entry's header text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Documents;
using GUI.Interface;
using GuiFramework;
using GuiFramework.RefDefinitions;
using GUI.ViewModels;
using System.Linq;
using GUI.HelperClasses;

namespace GUI.View
{
    /// <summary>
    /// Interaction logic for EditMachiningSetup.xaml
    /// </summary>
    public partial class EditMachiningSetup : BaseWidgetControl
    {
        #region Private Variables
        /// <summary>
        /// Starts as an empty Feature, not null, so the null checks in the zoom, lost-focus and
        /// hover handlers pass even before any right-click. It is replaced only when a right-click
        /// lands on a Feature item.
        /// </summary>
        private Feature SelectedFeatureNode = new Feature();
        private List<Feature> EntList;
        private Window ParentWnd;
        /// <summary>
        /// Reset to null on every right-click and set again only when the clicked item's
        /// DataContext is a Feature. GenerateEditSetupMenu and OnEditSetupButton_Click read it.
        /// </summary>
        private TreeViewItem SelectedTreeItem;
        #endregion

        #region Constructors
        /// <summary>
        /// The height is fixed to LargeWidgetHeight, the same value GetHeight reports. Splitter
        /// limits are computed in the Loaded handler because the tree's ActualHeight is only known
        /// after layout.
        /// </summary>
        public EditMachiningSetup(System.UIntPtr docID, string strTitle, 
                                        Window parentWnd, WidgetWorkflow wdWorkflow, 
                                        WidgetCategory wdCategory, WidgetType wdType, 
                                        BaseWidgetControlVM inViewModel)
            : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            InitializeComponent();
            this.Height = Constants.LargeWidgetHeight;
            EntList = new List<Feature>();
            ParentWnd = parentWnd;
            this.Loaded += OnEditSetupWidgetLoaded;
        }

        private void OnEditSetupWidgetLoaded(object sender, RoutedEventArgs e)
        {
            CalculateGridSplitterMinMaxHeights();
        }

        /// <summary>
        /// Finds the first TreeView below this widget and passes its rendered height to the view
        /// model. It does nothing if the view model has another type or no tree is found.
        /// </summary>
        private void CalculateGridSplitterMinMaxHeights()
        {
            EditMachiningSetupVM vm = viewModel as EditMachiningSetupVM;
            if (vm == null) return;

            TreeView treeView = (TreeView)ViewUtilities.FindChild(this, typeof(TreeView));
            if (treeView != null)
            {
                double treeViewHeight = treeView.ActualHeight;
                vm.UpdateWidgetHeights(treeViewHeight);
            }
        }

        /// <summary>
        /// Only a header resize recomputes the splitter limits. The other listed reasons get
        /// nothing beyond the base adjustment.
        /// </summary>
        public override void AdjustWidgetSize(WidgetSizeChangeReason updateReason)
        {
            base.AdjustWidgetSize(updateReason);
            switch (updateReason)
            {
                case WidgetSizeChangeReason.ResizeHeader:
                    {
                        CalculateGridSplitterMinMaxHeights();
                    }
                    break;
                case WidgetSizeChangeReason.ResizeBody:
                    {
                    }
                    break;
                case WidgetSizeChangeReason.ResizeFooter:
                    {
                    }
                    break;
                case WidgetSizeChangeReason.OpenPartAttributePosition:
                    {
                    }
                    break;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// The status bar is cleared before Execute runs, so any message Execute sets afterwards
        /// stays visible.
        /// </summary>
        private void OnOKClick(object sender, RoutedEventArgs e)
        {
            EditMachiningSetupVM vm = viewModel as EditMachiningSetupVM;
            if (vm == null) return;
            GUIApp.GetGuiAppInstance().ClearStatusBarMessage(this.DocID);
            vm.Execute();
        }
        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            // Nothing changes, not even the status bar, unless the user confirms the cancellation.
            bool cancellationConfirmed = HelperClasses.ViewHelper.GetCancelConfirmation(this.DocID, string.Empty);
            if (cancellationConfirmed)
            {
                EditMachiningSetupVM vm = viewModel as EditMachiningSetupVM;
                if (vm == null) return;
                GUIApp.GetGuiAppInstance().ClearStatusBarMessage(this.DocID);
                vm.CancelExecution();
            }
        }
        private void OnResetButtonClick(object sender, RoutedEventArgs e)
        {
            var widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
            var window = widgetManager != null ? widgetManager.AppMainWindow : null;
            // The main window becomes the owner of the message box when a widget manager exists;
            // otherwise null is passed. Only a Yes answer goes on to the reset.
            var result = GuiMessageBox.Show(window, Properties.Resources.MsgOnEditSetupReset, Properties.Resources.TitleEditMoldResetWarningDlg, MessageBoxButton.YesNo);

            if (result != MessageBoxResult.Yes) return;
            EditMachiningSetupVM vm = viewModel as EditMachiningSetupVM;
            if (vm == null) return;
            GUIApp.GetGuiAppInstance().ClearStatusBarMessage(this.DocID);
            vm.ResetData();
        }
       
        private void OnSetupButtonClick(object sender, RoutedEventArgs e)
        {
            // The clicked button's TabIndex serves as the setup index that SelectedSetup works
            // with.
            Button setupBtn = e.Source as Button;
            if (setupBtn != null)
            {
                SelectedSetup(setupBtn.TabIndex);
            }
        }
        /// <summary>
        /// Selects a setup by index. If the index is below the number of setup buttons, it becomes
        /// SelectedSetupIndex and the button with that ButtonTabIndex is highlighted. Otherwise the
        /// setup already selected is shown again. For example, with three buttons, index 2 selects
        /// the third setup and index 3 re-shows the previous selection. The index is checked
        /// against SetupButtonList but used in SetupCollectionDataList, so the collection must hold
        /// at least as many setups as there are buttons.
        /// </summary>
        private void SelectedSetup(int inSetupIndex)
        {
            EditMachiningSetupVM vm = viewModel as EditMachiningSetupVM;
            if (vm == null) return;
            vm.RefreshSetupButtonUI();

            if (inSetupIndex < vm.SetupButtonList.Count)
            {
                vm.SelectedSetupIndex = inSetupIndex;
                var selectedBtnContent = vm.SetupButtonList.Where(itrBtn => itrBtn.ButtonTabIndex == inSetupIndex)
                                                           .FirstOrDefault();
                if (selectedBtnContent != null)
                {
                    selectedBtnContent.ButtonBackground = vm.HighlightButtonColor;
                    // The highlighted button's text must match the setup name at the same index.
                    // Only then is SetupList narrowed to setups with that name and the setup
                    // highlighted and described.
                    if (selectedBtnContent.TextBlockText.Equals(vm.SetupCollectionDataList[inSetupIndex].SetupName))
                    {
                        vm.SetupList = vm.SetupCollectionDataList.Where(itr => itr.SetupName == selectedBtnContent.TextBlockText)
                                                                      .ToList();
                        vm.HighLightSetup(vm.SetupCollectionDataList[inSetupIndex]);
                        vm.UpdateFeatureInfoMessage(vm.SetupCollectionDataList[inSetupIndex]);
                    }
                }
            }
            else
            {
                // Fallback path: rebuilds the list and highlight from the current
                // SelectedSetupIndex.
                vm.SetupList = vm.SetupCollectionDataList.Where(x => x.SetupName == vm.SetupCollectionDataList[vm.SelectedSetupIndex].SetupName).ToList();
                vm.HighLightSetup(vm.SetupCollectionDataList[vm.SelectedSetupIndex]);
                vm.UpdateFeatureInfoMessage(vm.SetupCollectionDataList[vm.SelectedSetupIndex]);
            }
            // Raises a change notification so anything bound to SelectedSetupName refreshes after
            // the index changes.
            vm.NotifyPropertyChanged("SelectedSetupName");
        }

        public override double GetHeight()
        {
            return Constants.LargeWidgetHeight;
        }

        /// <summary>
        /// Handles the preview (tunneling) event, so selection and highlighting happen before the
        /// tree's own mouse handling. The original click target is kept in the tree's Tag.
        /// </summary>
        private void OnTreePreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            EditMachiningSetupVM vm = viewModel as EditMachiningSetupVM;
            if (vm == null) return;
            TreeView treeView = sender as TreeView;
            if (treeView == null) return;
            treeView.Tag = e.OriginalSource;

            TreeViewItem item = ViewUtilities.FindAncestor<TreeViewItem>(e.OriginalSource as DependencyObject);

            if (item != null)
            {
                item.IsSelected = true;
                item.Focus();
                // The previous node highlight is cleared first. The item's DataContext type then
                // decides whether a whole setup, one feature or one feature group is highlighted.
                vm.ClearTreeNodeSelection();
                if (item.DataContext is MachineSetup)
                {
                    vm.HighLightSetup(item.DataContext as MachineSetup);
                    vm.UpdateFeatureInfoMessage(item.DataContext as MachineSetup);
                }
                else if (item.DataContext is Feature)
                {
                    vm.HeighlightSelectedFeature(item.DataContext as Feature);
                    vm.UpdateFeatureInfoMessage(item.DataContext as Feature);
                }
                else if (item.DataContext is FeatureGroup)
                {
                    // A single group is shown by wrapping it in a temporary MachineSetup that
                    // carries the arrow points of the currently selected setup. HighLightSetup
                    // then draws only that group, with the setup's direction.
                    MachineSetup selectedSetup = new MachineSetup();
                    selectedSetup.ArrowStartPoint = vm.SetupCollectionDataList[vm.SelectedSetupIndex].ArrowStartPoint;
                    selectedSetup.ArrowEndPoint = vm.SetupCollectionDataList[vm.SelectedSetupIndex].ArrowEndPoint;
                    selectedSetup.FeatureGroupCollection.Add(item.DataContext as FeatureGroup);
                    vm.HighLightSetup(selectedSetup);
                    vm.UpdateFeatureInfoMessage(item.DataContext as FeatureGroup);
                }
            }
        }
        /// <summary>
        /// Sends the recorded feature for highlighting together with the inverted zoom-on-failed
        /// flag. The lost-focus and hover handlers pass the flag as it is.
        /// </summary>
        private void OnFeatureZoomClick(object sender, RoutedEventArgs e)
        {
            EditMachiningSetupVM vm = viewModel as EditMachiningSetupVM;
            if (vm == null) return;
            ClearHighlightedEntities();
            var widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
            if (widgetManager != null )
            {
                if (SelectedFeatureNode!=null)
                {
                    ClearHighlightedEntities();
                    widgetManager.OnUpdate(new Hint(HintType.HINT_GUI_HIGHLIGHT_SELECTED_EDITSETUP_FEATURE),
                                       new object[] { SelectedFeatureNode, !vm.IsZoomOnFailedChecked() });
                }
            }
        }
        /// <summary>
        /// Passes the whole setup collection in one hint so every machining direction is shown,
        /// then puts the matching info text in the status bar.
        /// </summary>
        private void OnShowAllMachDirClick(object sender, RoutedEventArgs e)
        {
            EditMachiningSetupVM vm = viewModel as EditMachiningSetupVM;
            if (vm == null) return;
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
            if (widgetManager == null) return;
            ClearHighlightedEntities();
            //pass on Machining Directions as entity list
            widgetManager.OnUpdate(new Hint(HintType.HINT_GUI_ADD_EDITSETUP_MACH_DIRECTIONS),
                                   new object[] { vm.SetupCollectionDataList });

            GUIApp.GetGuiAppInstance().SetStatusBarMessage(this.DocID, Properties.Resources.ToolTipShowAllMachiningDir, StatusBarMessageID.Info);
        }

        /// <summary>
        /// Sends the clear-highlight hint with an empty argument array. It has no effect when the
        /// view model has another type or no widget manager exists.
        /// </summary>
        private void ClearHighlightedEntities()
        {
            EditMachiningSetupVM vm = viewModel as EditMachiningSetupVM;
            if (vm == null) return;
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
            if (widgetManager != null)
            {
                widgetManager.OnUpdate(new Hint(HintType.HINT_GUI_CLEAR_HIGHLIGHT_SELECTED_EDITSETUP_FEATURE), new object[] { });
            }
        }

        /// <summary>
        /// Builds the move and create entries for the right-clicked feature. The list stays empty
        /// unless analysis can start, setups exist and the feature has more than one
        /// interpretation. IList keeps the original interpretation indexes in step with
        /// listInterpretation. For example, interpretations "0,0,1", "1,0,0" and "0,0,-1" with
        /// current direction (0,0,1) give IList [1,2].
        /// </summary>
        private List<MenuItem> GenerateEditSetupMenu()
        {
            List<MenuItem> MenuItemList = new List<MenuItem>();
            EditMachiningSetupVM vm = viewModel as EditMachiningSetupVM;
            if (vm != null && vm.CanStartAnalysis && vm.SetupCollectionDataList != null)
            {
               WidgetManager widgetManager= GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
               Style MenuItemStyle=null;
               if (widgetManager != null && widgetManager.AppMainWindow!=null)
               {
                   MenuItemStyle = (Style)widgetManager.AppMainWindow.Resources["MenuItemNoIconStyle"];
               }
                if (SelectedTreeItem!=null)
                {
                    List<int> IList = new List<int>();
                    // SelectedTreeItem is only ever set for Feature items, so this cast yields a
                    // Feature.
                    Feature selectedFeature = SelectedTreeItem.DataContext as Feature;
                    if (selectedFeature.FeatureInterpretation.Count > 1)
                    {
                        double temp = 0;
                        List<FeatureDirection> listInterpretation=new List<FeatureDirection>();
                        for (int j = 0; j < selectedFeature.FeatureInterpretation.Count; j++)
                        {
                            // Where and Select run one element at a time, so each Select reads the
                            // temp value that TryParse just wrote for that same part. Parts that
                            // do not parse are dropped, and at least three numeric parts are
                            // needed for the direction.
                            double[] x_value = selectedFeature.FeatureInterpretation[j].Split(',').Where(itr => double.TryParse(itr, out temp)).Select(itrValue => temp).ToArray();
                            FeatureDirection featInterpretation = new FeatureDirection(x_value[0], x_value[1], x_value[2]);
                            // An interpretation equal to the feature's current direction is left
                            // out, because the feature already sits there.
                            if (featInterpretation.Equals(selectedFeature.FeatDirection))
                                continue;
                            else
                            {
                                 IList.Add(j);
                                 listInterpretation.Add(featInterpretation);
                            }
                        }

                        int nextInterpretationIndex = 0;
                        // An unassigned setup is not counted when numbering new setups. With four
                        // setups including the unassigned one, the base is 3 and the first create
                        // entry is labelled 4.
                        if (vm.SetupButtonList.Any(x=>x.TextBlockText.Contains(Properties.Resources.LabelSetupUnassigned)))
                            nextInterpretationIndex = vm.SetupCollectionDataList.Count - 1;
                        else
                            nextInterpretationIndex = vm.SetupCollectionDataList.Count;

                      for (int i=0; i < listInterpretation.Count; i++)
                        {
                        // For each remaining direction, every existing setup with that direction
                        // gets its own move entry. If no setup has that direction, one create
                        // entry is added. The entry's Tag holds the interpretation index used by
                        // the hover preview and by creation.
                        if (vm.SetupCollectionDataList.Any(itr => itr.SetupDirection.Equals(listInterpretation[i])))
                        {
                            List<MachineSetup> setupList = vm.SetupCollectionDataList.Where(itr => itr.SetupDirection.Equals(listInterpretation[i])).ToList();
                            for (int j = 0; j < setupList.Count; j++)
                            {
                                MenuItem contextMenuItem = new MenuItem();
                                contextMenuItem.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "AUTOID_EDIT_SETUP_MOVE");
                                contextMenuItem.Header = string.Format(Properties.Resources.LabelMoveToSetupMenu, setupList[j].SetupName);
                                contextMenuItem.Tag = IList[i];
                                contextMenuItem.Click += new RoutedEventHandler(OnMoveMenuClick);
                                contextMenuItem.MouseEnter +=new MouseEventHandler(OnMenuItemMouseEnter);
                                contextMenuItem.Style = MenuItemStyle;
                                MenuItemList.Add(contextMenuItem);
                            }
                        }
                        else
                        {
                            // Incremented before formatting, so each create entry in one menu gets
                            // the next distinct number.
                            nextInterpretationIndex++;

                            MenuItem contextMenuItem = new MenuItem();
                            contextMenuItem.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "AUTOID_EDIT_SETUP_CREATE");
                            contextMenuItem.Header = string.Format(Properties.Resources.LabelCreateSetupMenu, 
                                                                            Properties.Resources.LABELSetups,nextInterpretationIndex);
                            contextMenuItem.Tag = IList[i];
                            contextMenuItem.Click += new RoutedEventHandler(OnCreateMenuClick);
                            contextMenuItem.MouseEnter +=new MouseEventHandler(OnMenuItemMouseEnter);
                            contextMenuItem.Style = MenuItemStyle;
                            MenuItemList.Add(contextMenuItem);
                         }
                        }
                    }
                }
            }
            return MenuItemList;
        }

        /// <summary>
        /// Appends the generated entries to the clicked menu item's children and opens its submenu.
        /// Marking the event handled stops the click from being routed further. It relies on a
        /// previous right-click having set SelectedTreeItem.
        /// </summary>
        private void OnEditSetupButton_Click(object sender, RoutedEventArgs e)
        {
            Feature SelItem = SelectedTreeItem.DataContext as Feature;
            if (SelItem != null)
            {
                MenuItem treeContextMenuItem = sender as MenuItem;
                WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
                List<MenuItem> MenuItemList = new List<MenuItem>();
                MenuItemList = GenerateEditSetupMenu();
                for (int i = 0; i < MenuItemList.Count; i++)
                {
                    treeContextMenuItem.Items.Add(MenuItemList[i]);
                }
                treeContextMenuItem.IsSubmenuOpen = true;
                e.Handled = true;
            }
        }
        /// <summary>
        /// When the context menu loses focus, the real selected feature is highlighted again in
        /// place of any hover preview.
        /// </summary>
        private void OnContextMenuLostFocus(object sender, RoutedEventArgs e)
        {
            EditMachiningSetupVM vm = viewModel as EditMachiningSetupVM;
            if (vm == null) return;
            ContextMenu treeContextMenuItem = sender as ContextMenu;
            if (treeContextMenuItem != null)
            {
                WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
                if (widgetManager != null)
                {
                    if (SelectedFeatureNode!=null)
                    {
                        ClearHighlightedEntities();
                        widgetManager.OnUpdate(new Hint(HintType.HINT_GUI_HIGHLIGHT_SELECTED_EDITSETUP_FEATURE),
                                           new object[] { SelectedFeatureNode, vm.IsZoomOnFailedChecked() });
                    }
                }
            }
        }
        private void OnCreateMenuClick(object sender, RoutedEventArgs e)
        {
            int parseInt = 0;
            MenuItem treeContextMenuItem = sender as MenuItem;
            EditMachiningSetupVM vm = viewModel as EditMachiningSetupVM;
            if (vm == null) return;
            // The setup number is rebuilt by joining every digit in the header. This assumes the
            // create label text adds no digits of its own. For example, a header ending in 4 gives
            // 4, and setup index 3 is passed to CreateNewSetup.
            string strMenuItem = treeContextMenuItem.Header.ToString();
            string digits = string.Join("", strMenuItem.ToCharArray().Where(char.IsDigit));
            parseInt = Int32.Parse(digits);
            int interpretationIndex = (int)treeContextMenuItem.Tag;
            vm.CreateNewSetup(parseInt-1, SelectedFeatureNode, interpretationIndex);
            // After creation, the setup before SelectedSetupIndex is selected, except when the
            // index is 0.
            if (vm.SelectedSetupIndex == 0)
                SelectedSetup(vm.SelectedSetupIndex);
            else
                SelectedSetup(vm.SelectedSetupIndex - 1);
        }
        private void OnMoveMenuClick(object sender, RoutedEventArgs e)
        {
            int parseInt = 0;
            MenuItem treeContextMenuItem = sender as MenuItem;
            EditMachiningSetupVM vm = viewModel as EditMachiningSetupVM;
            if (vm == null) return;
            string strMenuItem = treeContextMenuItem.Header.ToString();
            string digits = string.Join("", strMenuItem.ToCharArray().Where(char.IsDigit));
            // Same digit extraction, this time from the target setup's name. It assumes those
            // digits give the setup's 1-based position.
            parseInt = Int32.Parse(digits);
            vm.MoveFeatureToSetup(parseInt-1,SelectedFeatureNode, 0, false);
            // Clamps to the setup count before selecting. For example, parsing 5 with four setups
            // selects index 3.
            if (!(parseInt < vm.SetupCollectionDataList.Count))
                parseInt = vm.SetupCollectionDataList.Count;
            SelectedSetup(parseInt - 1);
        }
        /// <summary>
        /// Previews an interpretation on hover. A temporary feature copies the selected feature's
        /// entity list and takes the start and end points of the interpretation stored in the
        /// entry's Tag, so the real feature is left unchanged.
        /// </summary>
        private void OnMenuItemMouseEnter(object sender,MouseEventArgs e)
        {
            EditMachiningSetupVM vm = viewModel as EditMachiningSetupVM;
            if (vm == null) return;
            MenuItem contextMenuItem = sender as MenuItem;
            if (contextMenuItem != null)
            {
                int interpretationIndex = (int)contextMenuItem.Tag;
                Feature tempFeature = new Feature();
                tempFeature.SetName("Preview Feature");
                tempFeature.ListFeatureEntity = new List<FeatureEntity>(SelectedFeatureNode.ListFeatureEntity);
                tempFeature.m_EntStartPoint = SelectedFeatureNode.ListOfInterpretationData[interpretationIndex].m_EntStartPoint;
                tempFeature.m_EntEndPoint = SelectedFeatureNode.ListOfInterpretationData[interpretationIndex].m_EntEndPoint;

                WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
                if (widgetManager != null)
                {
                    if (SelectedFeatureNode != null)
                    {
                        ClearHighlightedEntities();
                        widgetManager.OnUpdate(new Hint(HintType.HINT_GUI_HIGHLIGHT_SELECTED_EDITSETUP_FEATURE),
                                           new object[] { tempFeature, vm.IsZoomOnFailedChecked() });
                    }
                }
            }
        }

        /// <summary>
        /// Records the feature under the cursor for the context menu. The item is focused and
        /// selected first. IsZoomOnFeature is set to the opposite of the zoom-on-failed option.
        /// CanEditSetup is true only when analysis can start and the feature has more than one
        /// interpretation, the same condition GenerateEditSetupMenu checks before building entries.
        /// </summary>
        private void OnTreeItemMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            EditMachiningSetupVM vm = viewModel as EditMachiningSetupVM;
            if (vm == null) return;
            SelectedTreeItem = null;

            //varify target is a child of TreeViewItem (required to get item being traversed)
            TreeViewItem treeViewItem = GetTreeViewItem(e.OriginalSource as DependencyObject);
            if (treeViewItem != null)
            {
                treeViewItem.Focus();
                treeViewItem.IsSelected = true;

                if (treeViewItem.DataContext is Feature)
                {
                    SelectedTreeItem = treeViewItem;
                    SelectedFeatureNode = treeViewItem.DataContext as Feature;
                    SelectedFeatureNode.IsSelected = true;

                    if (treeViewItem != null && SelectedFeatureNode != null)
                    {
                        if (vm.IsZoomOnFailedChecked())
                            SelectedFeatureNode.IsZoomOnFeature = false;
                        else
                            SelectedFeatureNode.IsZoomOnFeature = true;

                        if (vm.CanStartAnalysis && SelectedFeatureNode.InterpretationCount > 1)
                            SelectedFeatureNode.CanEditSetup = true;
                        else
                            SelectedFeatureNode.CanEditSetup = false;
                    }
                }
            }
        }

        /// <summary>
        /// Walks up the visual parents from the click target until it reaches a TreeViewItem. It
        /// returns null when the root is reached without finding one.
        /// </summary>
        private TreeViewItem GetTreeViewItem(DependencyObject source)
        {
            while (source != null && !(source is TreeViewItem))
                source = VisualTreeHelper.GetParent(source);

            return source as TreeViewItem;
        }
        #endregion
    }
}
