using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using GUI.HelperClasses;
using GUI.Interface;
using GUI.Properties;
using GUI.ViewModels;
using GuiFramework;
using GuiFramework.RefDefinitions;
using Drawing = System.Drawing;
using Windows = System.Windows;

namespace GUI.View
{
    /// <summary>
    /// Interaction logic for RulesList.xaml
    /// </summary>
    public partial class RulesList : BaseWidgetControl
    {
        private RuleOptionsWindow optionsWindow;
        private RegionBasedFilter RBFWindow;

        /// <summary>
        /// Loaded can fire again when the widget re-enters the visual tree; this flag makes the
        /// backend filtering and auto-capture run only on the first load.
        /// </summary>
        bool bInitializationComplete = false;

        //Parent window to compute RBF window coordinates
        private Windows.Window ParentWnd;

        public RulesList(
            UIntPtr docID,
            string strTitle,
            Windows.Window parentWnd,
            WidgetWorkflow wdWorkflow,
            WidgetCategory wdCategory,
            WidgetType wdType,
            BaseWidgetControlVM inViewModel)
            : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            this.Loaded += OnRulesListLoaded;
            InitializeComponent();
            InitializeContextMenu();
            ParentWnd = parentWnd;
            Height = Constants.LargeWidgetHeight;
        }

        private void OnRulesListLoaded(object sender, Windows.RoutedEventArgs e)
        {
            RulesListVM rulesListViewModel = viewModel as RulesListVM;
            if (!bInitializationComplete && rulesListViewModel != null)
            {
                #region Invoke backend rule filtering
                // Filtering with the view model's current group and filter is issued before the
                // auto-capture hint is sent.
                rulesListViewModel.InvokeBackendRulesFiltering(rulesListViewModel.SelectedGroup, rulesListViewModel.SelectedFilter);
                #endregion

                #region Trigger for Auto capture image

                GUIApp guiApp = GUIApp.GetGuiAppInstance();

                GuiDataModel dataModel = guiApp.GetDataModel(DocID) as GuiDataModel;
                if (dataModel != null)
                {
                    //Get WidgetManager object
                    WidgetManager widgetMgr = guiApp.GetWidgetManager(DocID);

                    //Get Auto Capture option
                    bool bAnswer = dataModel.GetAutoCaptureImage();

                    // Images are captured only when a widget manager exists and the document's
                    // auto-capture option is on.
                    if (widgetMgr != null && bAnswer)
                    {
                        guiApp.SetStatusBarMessage(DocID, Properties.Resources.MsgAutoCapturingImages, StatusBarMessageID.Info);
                        widgetMgr.OnUpdate(new Hint(HintType.HT_AUTO_CAPTURE_IMAGE));
                    }
                }
                #endregion
            }
            // Set even when the view model is not a RulesListVM, so in that case the one-time work
            // is skipped for good.
            bInitializationComplete = true;
        }

        private void InitializeContextMenu()
        {
            // One options window per widget, created here and afterwards only shown or hidden,
            // never recreated.
            optionsWindow = new RuleOptionsWindow(DocID);

            //Set Application theme to context menu
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr != null)
                ViewUtilities.ApplyThemeToChildWindow(optionsWindow, widgetMgr.AppMainWindow);

            optionsWindow.Visibility = Windows.Visibility.Hidden;
        }

        /// <summary>
        /// this function will highlight region is selected rule is for "unanalysed" nodes
        /// </summary>
        private void HighlightUnanalyzedRegion(ref Rule selectedRule)
        {
            if (selectedRule != null)
            {
                #region Show unanalysed regions in viewport
                // Only the unanalysed rule raises the hint; selecting any other rule sends nothing
                // from here.
                if (selectedRule.RuleName == Properties.Resources.RuleUnAnalysed)
                {
                    WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                    if (widgetMgr != null)
                    {
                        widgetMgr.OnUpdate(new Hint(HintType.HT_SELECTED_RULE_CHANGED));
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Update RuleName in option window
        /// ignore handling this event if user selectes an option window
        /// </summary>
        private void OnSelectedItemChanged(object sender, Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            //This event is also firing for NewValue of variantconditions grid, so arrive at generic handling inside here.
            e.Handled = true;

            RulesListVM rulesViewModel = viewModel as RulesListVM;
            //avoid selection change, during clicking on rule options item
            if (optionsWindow != null && rulesViewModel != null)
            {
                #region avoid selection change, during clicking on rule options item
                // The flag is cleared now and checked in the queued callback. Anything that sets
                // it back to true before the callback runs cancels this selection update, and the
                // callback then only clears the flag.
                rulesViewModel.IsUserSelectionApplied = false;
                Dispatcher.BeginInvoke((Action)(() =>
                {
                    if (rulesViewModel.IsUserSelectionApplied)
                    {
                        rulesViewModel.IsUserSelectionApplied = false;
                        return;
                    }
                    // The group highlight follows the selection: the old group is cleared here and
                    // a newly selected group is set again below.
                    if (e.OldValue is RulesGroup)
                    {
                        //GC-554 : Project group highlight is still shown when SetFilteredData function is lended which was previously masked to false.
                        RulesGroup selVal = e.OldValue as RulesGroup;
                        selVal.IsSelected = false;
                    }
                    Rule selectedRule = e.NewValue as Rule;
                    // When a group is selected, both the view model and the options window get a
                    // null rule.
                    rulesViewModel.SelectedRule = selectedRule;
                    optionsWindow.SelectedRule = selectedRule;
                    //Show unanalysed regions in viewport
                    if (selectedRule != null)
                        HighlightUnanalyzedRegion(ref selectedRule);
                    else
                    {
                        //Bug GC-2072: If a RulesGroup is selected(Bold just for highlight), on click the view tab the values will be reset to default.
                        RulesGroup selGroup = e.NewValue as RulesGroup;
                        if (selGroup != null) selGroup.IsSelected = true;
                    }
                }), null);
                #endregion
            }
        }

        /// <summary>
        /// Open the context menu with options
        /// This function will be called when Right MouseButtonDown Event is raised
        /// </summary>
        private void OnRuleRMBClick(object sender, Windows.Input.MouseButtonEventArgs e)
        {
            // OriginalSource is usually an element inside the item, so the tree is walked upward
            // to the owning item.
            TreeViewItem item = GetTreeViewItem(e.OriginalSource as Windows.DependencyObject);
            if (item != null)
            {
                //Mouse Right button click on TreeView Item node
                item.Focus();
                // TreeView does not select on right-click by itself. Selecting here raises
                // OnSelectedItemChanged before the menu is shown.
                item.IsSelected = true;

                if (item.DataContext is Rule)
                {
                    #region Customize context menu
                    // The options window is a separate top-level window, so the point is converted
                    // from item coordinates to screen coordinates.
                    Windows.Point p = Mouse.GetPosition(item);
                    p = item.PointToScreen(p);
                    Rule selectedRule = item.DataContext as Rule;
                    // No options are offered for unanalysed rules or for manual-check rules.
                    if (selectedRule != null && selectedRule.ExecutionStatus != DFMRuleStatus_e.DFM_RULE_STATUS_UNANALYSED
                        && selectedRule.RuleModuleName != Properties.Resources.ManualCheckRule && selectedRule.RuleModuleName != Properties.Resources.ManualCheckDraftingRule)
                        ShowRuleContextMenu(p);
                    #endregion
                }
            }
            // Handled on every right-click, including clicks that hit no item.
            e.Handled = true;
        }

        /// <summary>
        /// Get TreeViewItem from hierarchy node
        /// </summary>
        private TreeViewItem GetTreeViewItem(Windows.DependencyObject source)
        {
            // Returns null when no TreeViewItem is an ancestor, for example a click on empty tree
            // space.
            while (source != null && source as TreeViewItem == null)
                source = System.Windows.Media.VisualTreeHelper.GetParent(source);

            return source as TreeViewItem;
        }

        /// <summary>
        /// This function will show context menu
        /// </summary>
        private void ShowRuleContextMenu(Windows.Point menuLocation)
        {
            optionsWindow.Visibility = Windows.Visibility.Visible;

            //Moving optionsWindow location slightly due to mouse right click movement
            optionsWindow.Left = menuLocation.X + 15;
            // For example, a click at screen point (400, 300) puts the window's corner at (415,
            // 265).
            optionsWindow.Top = menuLocation.Y - 35;
        }

        /// <summary>
        /// Hide the context menu when focus was lost
        /// </summary>
        private void OnRuleFocusLost(object sender, Windows.RoutedEventArgs e)
        {
            e.Handled = true;

            optionsWindow.Visibility = Windows.Visibility.Hidden;
        }

        public override double GetHeight()
        {
            return Constants.LargeWidgetHeight;
        }

        private void OnMouseDownTreeViewItem(object sender, Windows.Input.MouseButtonEventArgs e)
        {
            TreeViewItem item = sender as TreeViewItem;
            // Only rule rows are selected on mouse down; group rows keep the default handling.
            if (item != null && item.DataContext is Rule)//Bug#GC-1965
            {
                RulesListVM rulesViewModel = viewModel as RulesListVM;
                if (rulesViewModel != null)
                {
                    item.IsSelected = true;
                    rulesViewModel.SelectedRule = item.DataContext as Rule;
                }
            }
        }

        /// <summary>
        /// This function will used to show the RBF panel
        /// </summary>
        private void OnRegionBasedFilterClick(object sender, Windows.RoutedEventArgs e)
        {
            System.Windows.Controls.Primitives.ToggleButton tb = sender as System.Windows.Controls.Primitives.ToggleButton;
            if (tb == null) return;
            // IsChecked is nullable; the indeterminate state does nothing.
            if (tb.IsChecked == true)
            {
                RulesListVM rulesViewModel = viewModel as RulesListVM;
                if (rulesViewModel == null) return;
                GUIApp instance = GUIApp.GetGuiAppInstance();
                GuiDataModel dataModel = instance.GetDataModel(DocID) as GuiDataModel;

                //if any rule is selected for, then store the selected rule, to get the filtered data based on selected rule
                if (rulesViewModel.SelectedRule != null)
                {
                    dataModel.UserSelectedRule = rulesViewModel.SelectedRule;
                    // Only the first selected instance is stored. With none selected,
                    // UserselectedInstance keeps whatever value it had before.
                    foreach (Instance instance1 in rulesViewModel.SelectedRule.Instances)
                    {
                        if (instance1.IsSelected)
                        {
                            dataModel.UserselectedInstance = instance1;
                            break;
                        }
                    }
                }

                rulesViewModel.IsResetEnabled = false;
                ShowRegionBasedFilterPanel();
            }
            else if (tb.IsChecked == false)
            {
                RulesListVM rulesViewModel = viewModel as RulesListVM;
                if (rulesViewModel == null) return;
                // Unchecking resets the filtered data even when no filter window was ever created.
                if (RBFWindow != null)
                    RBFWindow.Close();

                rulesViewModel.ResetGraphicalyFilteredData();
            }
        }

        /// <summary>
        /// This function will reset the filtered data and rule tree
        /// </summary>
        private void OnResetDataClick(object sender, Windows.RoutedEventArgs e)
        {
            RulesListVM rulesViewModel = viewModel as RulesListVM;
            if (rulesViewModel == null) return;
            rulesViewModel.ResetGraphicalyFilteredData();
        }

        /// <summary>
        /// This method will show the region based filter window
        /// </summary>
        private void ShowRegionBasedFilterPanel()
        {
            RulesListVM rulesViewModel = viewModel as RulesListVM;

            if (rulesViewModel == null) return;

            if (ParentWnd == null) return;

            try
            {
                //If user clciked OK button (region based filter window may or may not be opened), widgets will be updated
                if (rulesViewModel.IsOpenRBFWindow) return;

                //create the region based filter window
                RBFWindow = new RegionBasedFilter(DocID, rulesViewModel.regionBasedFilterVM);

                //Set Application theme to Region Based Filter
                WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                if (widgetMgr != null)
                    ViewUtilities.ApplyThemeToChildWindow(RBFWindow, widgetMgr.AppMainWindow);

                //set window details   
                RBFWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;

                Drawing.Rectangle rectWnd = Drawing.Rectangle.Empty;

                IntPtr handle = OwnerAppWrapper.GetOwnerWndHandle(DocID);
                IntPtr hCADMain = OwnerAppWrapper.GetCADMainWndHandle(DocID);

                Win32Utils.GetWindowRect(hCADMain, out rectWnd);

                //Readjust RBF window to accommodate for docking
                if (rectWnd.Right > 0 && rectWnd.Bottom > 0)
                {
                    // Bottom-aligns to the higher of the two bottoms. Example: parent Top 100 and
                    // Height 600 give 700; with CAD bottom 650 and filter Height 300, Top is 350.
                    if (rectWnd.Bottom < (ParentWnd.Top + ParentWnd.Height))
                        RBFWindow.Top = rectWnd.Bottom - RBFWindow.Height;
                    else
                        RBFWindow.Top = (ParentWnd.Top + ParentWnd.Height) - RBFWindow.Height;

                    // If placing the window left of the parent would cross the CAD window's left
                    // edge, it goes to the right of the parent. Example: CAD Left 0, parent Left
                    // 200, filter Width 250 gives -50, so the right side is used.
                    if (rectWnd.Left > (ParentWnd.Left - RBFWindow.Width))
                        RBFWindow.Left = (ParentWnd.Left + ParentWnd.Width);
                    else
                        RBFWindow.Left = ParentWnd.Left - RBFWindow.Width;
                }
                else //fallback
                {
                    // Without a usable CAD rectangle, the window goes left of the parent,
                    // bottom-aligned with it.
                    RBFWindow.Left = ParentWnd.Left - RBFWindow.Width;
                    RBFWindow.Top = (ParentWnd.Top + ParentWnd.Height) - RBFWindow.Height;
                }

                //IsOkClicked false, after committing region filter structure only, it becomes true
                rulesViewModel.regionBasedFilterVM.IsOkClicked = false;

                // If anything above throws, the flag stays false and the failure is only logged.
                rulesViewModel.IsOpenRBFWindow = true;
                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgRegionBasedFiletrSelect, StatusBarMessageID.Info);
                RBFWindow.Show();
            }
            catch
            {
                Log.WriteLog(LogCategory.Error, "Region based filter widget population failed");
            }
        }

        /// <summary>
        /// Set on every opening so the menu drops below the button.
        /// </summary>
        private void ContextMenu_Opened(object sender, Windows.RoutedEventArgs e)
        {
            (sender as System.Windows.Controls.ContextMenu).Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
        }
        private void ToggleButton_Click(object sender, Windows.RoutedEventArgs e)
        {
            RulesListVM rulesViewModel = viewModel as RulesListVM;
            // With the flag false, the button acts as a reset: it clears the grouping and
            // refilters with the all-rules filter under the current group. Otherwise it opens the
            // grouping menu.
            if (!rulesViewModel.IsComptCategorizedRuleTreeNew)
            {
                rulesViewModel.GroupByComponent = null;
                rulesViewModel.InvokeBackendRulesFiltering(rulesViewModel.SelectedGroup, Properties.Resources.FilterAllRules);
            }
            else
            {
                e.Handled = true;
                (sender as System.Windows.Controls.Primitives.ToggleButton).ContextMenu.IsOpen = true;
                (sender as System.Windows.Controls.Primitives.ToggleButton).ContextMenu.PlacementTarget = (sender as System.Windows.Controls.Primitives.ToggleButton);
            }
        }
        private void GroupByComponent_Click(object sender, Windows.RoutedEventArgs e)
        {
            RulesListVM rulesViewModel = viewModel as RulesListVM;
            // GroupByComponent is tri-state: null means no grouping, true means components, false
            // means label. The tooltips below follow these states.
            rulesViewModel.GroupByComponent = true;
            rulesViewModel.IsComptCategorizedRuleTreeNew = true;
            rulesViewModel.InvokeBackendRulesFiltering("Components", Properties.Resources.FilterAllRules);
            // After regrouping, the first failed rule is selected.
            rulesViewModel.SelectFirstFailedRule();

        }//Groupby component
        private void GroupByLabel_Click(object sender, Windows.RoutedEventArgs e)
        {

            RulesListVM rulesViewModel = viewModel as RulesListVM;
            rulesViewModel.GroupByComponent = false;
            rulesViewModel.IsComptCategorizedRuleTreeNew = true;
            rulesViewModel.InvokeBackendRulesFiltering("Label", Properties.Resources.FilterAllRules);
            rulesViewModel.SelectFirstFailedRule();
        } //Groupby label

        private void ToggleButton_MouseEnter(object sender, Windows.Input.MouseEventArgs e)
        {
            RulesListVM rulesViewModel = viewModel as RulesListVM;
            if (rulesViewModel.GroupByComponent == null)
                (sender as System.Windows.Controls.Primitives.ToggleButton).ToolTip = Properties.Resources.TooltipGroupByComponentsOrLabel;
            else if (rulesViewModel.GroupByComponent == true)
                (sender as System.Windows.Controls.Primitives.ToggleButton).ToolTip = Properties.Resources.TooltipResetRulesComponentFilter;
            else if (rulesViewModel.GroupByComponent == false)
                (sender as System.Windows.Controls.Primitives.ToggleButton).ToolTip = Properties.Resources.ToolTipResetLabelFilter;
        }
        private void ContextMenu_Closed(object sender, Windows.RoutedEventArgs e)
        {
            //If user closes context menu without selecting groupby items keep it default.
            RulesListVM rulesViewModel = viewModel as RulesListVM;
            // Closing the menu without a choice leaves GroupByComponent null. Clearing the flag
            // sends the next button click down the reset path.
            if (rulesViewModel.GroupByComponent == null)
                rulesViewModel.IsComptCategorizedRuleTreeNew = false;
        }
    }
}
