/*
 * Drives the mold classification editing widget by turning WPF mouse, keyboard, drag-and-drop and
 * menu events into calls on the EditMoldClassificationVM view model and into hints sent to the
 * document's WidgetManager, which highlights, zooms or refreshes entities. Entities are moved by
 * dragging the view model's selected entities from the tree onto a classification button.
 * OnButton_Drop stores the target type and then either transfers at once or shows group buttons,
 * so that OnGroupButtonClick can finish the move. Right-clicks on group or entity labels fill the
 * shared EntList, which the zoom menu items later send out. Graphical selection menus are rebuilt
 * on each opening, with Tag, Uid and DataContext carrying the type index, group index and group to
 * the click handlers. Most handlers return early when viewModel is not an
 * EditMoldClassificationVM, and editing actions are gated by CanStartAnalysis.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using GuiFramework;
using GuiFramework.RefDefinitions;
using GUI.Interface;
using GUI.ViewModels;
using GUI.HelperClasses;
using GUI.Properties;
using System.Xaml;
using System.Data;
using System.Windows.Automation;

namespace GUI.View
{
    public partial class EditMoldClassification : BaseWidgetControl
    {
        /// <summary>
        /// Entities picked by the most recent right-click in the tree. OnGroupRightClick and
        /// OnEntityRightClick clear and refill it, and OnGroupZoom and OnEntityZoom send it to the
        /// widget manager, so a zoom always acts on whatever the last right-click chose.
        /// </summary>
        List<Entity> EntList;
        /// <summary>
        /// Used only as a gate: ShowEntityListWindow opens the entity list window only when this is
        /// non-null.
        /// </summary>
        Window ParentWnd;
        /// <summary>
        /// Set by SelectClassificationGroup and consumed once by the next OnItemSelected call,
        /// which deselects the cached tree item and resets the flag.
        /// </summary>
        bool IsMoldTypeButtonClick = false;
        /// <summary>
        /// Cursor shown while hovering a tree item when analysis can start
        /// (OnTreeViewItemMouseEnter); it is built once per control from the packed image resource.
        /// </summary>
        private Cursor MouseHoverCursor = CustomCursorHelper.CreateCursor(new Image
               {
                   //Adding 5 to the mouse cursor size to preserve the cursor shape to avoid the stretching.
                   Width = SystemParameters.CursorWidth + 5,
                   Height = SystemParameters.CursorHeight + 5,
                   Source = new BitmapImage(new Uri("pack://application:,,,/GUI;component/Images/DFMMouseHoverIcon.png", UriKind.RelativeOrAbsolute))
               }, 5, 5);
        /// <summary>
        /// Cursor shown during a move drag from the tree (OnTreeViewGiveFeedBack); its image is
        /// enlarged by 10 rather than 5.
        /// </summary>
        private Cursor MouseDragCursor = CustomCursorHelper.CreateCursor(new Image
               {
                   Width = SystemParameters.CursorWidth + 10,
                   Height = SystemParameters.CursorHeight + 10,
                   Source = new BitmapImage(new Uri("pack://application:,,,/GUI;component/Images/DFMMouseDragIcon.png", UriKind.RelativeOrAbsolute))
               }, 5, 5);

        /// <summary>
        /// Records that the last double-click landed on an entity item, so that
        /// OnTreeViewMouseDoubleClickEvent does not also start renaming a group on the same
        /// gesture.
        /// </summary>
        public bool faceDoubleClick = false;
        /// <summary>
        /// Passes every argument to the base widget, fixes the height to the same constant
        /// GetHeight reports, and defers the debug flag and menu refresh to the Loaded event.
        /// </summary>
        public EditMoldClassification(nuint docID, string strTitle, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetCategory wdCategory, WidgetType wdType, BaseWidgetControlVM inViewModel)
            : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            InitializeComponent();

            // Set defaults before other settings
            Height = Constants.LargeWidgetHeight;
            // Created here so the right-click and zoom handlers can clear and refill it in place.
            EntList = new List<Entity>();
            ParentWnd = parentWnd;
            this.Loaded += new RoutedEventHandler(OnEditMoldWidgetLoaded);
        }

        /// <summary>
        /// Runs on Loaded. It decides from the DFX_DEBUG environment variable whether the debug
        /// highlight button shows, then asks the widget manager to refresh menus.
        /// </summary>
        private void OnEditMoldWidgetLoaded(object sender, RoutedEventArgs e)
        {
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (vm == null)
                return;

            // An unset variable gives null, which Convert.ToUInt16 turns into 0, so the button
            // stays hidden.
            string IsEnvDebugMode = Environment.GetEnvironmentVariable("DFX_DEBUG");

            vm.IsDebugButtonVisible = false;
            try
            {
                // The value is parsed as a number first: "1" or "5" give true and "0" gives false,
                // while "true" or "abc" throw FormatException and a negative value or one over
                // 65535 throws OverflowException.
                vm.IsDebugButtonVisible = Convert.ToBoolean(Convert.ToUInt16(IsEnvDebugMode));
            }

            catch (Exception)
            {
                // The early return also skips the menu refresh below, so a malformed variable
                // leaves the menus unrefreshed for this load.
                Log.WriteLog(LogCategory.Debug, "Entity Highlight: Unable to read IS_DEBUG_MODE environment variable.");
                return;
            }

            //To refresh the menu items in the Menu widget
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetManager != null)
            {
                widgetManager.OnUpdate(new Hint(HintType.HintRefreshMenus), new object[] { });
            }
        }
        /// <summary>
        /// OK, Cancel and Reset follow one pattern: hide the group-button panel and clear this
        /// document's status bar message before handing control to the view model, so no drop
        /// prompt from an unfinished drop remains.
        /// </summary>
        private void OnOKClick(object sender, RoutedEventArgs e)
        {
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (vm != null)
            {
                vm.IsGroupStackPanelVisible = false;
                GUIApp.GetGuiAppInstance().ClearStatusBarMessage(this.DocID);
                // Execute runs last, after the panel is hidden and the message cleared.
                vm.Execute();
            }
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            // Nothing changes unless the user confirms the cancel prompt.
            bool hasConfirmed = ViewHelper.GetCancelConfirmation(this.DocID, "");
            if (hasConfirmed == true)
            {
                EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
                if (vm != null)
                {
                    GUIApp.GetGuiAppInstance().ClearStatusBarMessage(this.DocID);
                    vm.IsGroupStackPanelVisible = false;
                    vm.CancelExecution();
                }
            }
        }

        /// <summary>
        /// Asks a Yes/No question owned by the main window when a widget manager exists, otherwise
        /// with a null owner. Any answer but Yes leaves the data untouched.
        /// </summary>
        private void OnResetClick(object sender, RoutedEventArgs e)
        {
            WidgetManager wdManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
            Window wdMainWindow = ((wdManager != null) ? wdManager.AppMainWindow : null);
            MessageBoxResult msgBoxRes = GuiMessageBox.Show(wdMainWindow, Properties.Resources.MsgOnEditMoldReset, Properties.Resources.TitleEditMoldResetWarningDlg, MessageBoxButton.YesNo);//GUI-4164
            if (msgBoxRes != MessageBoxResult.Yes)
            {
                return;
            }
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (vm != null)
            {
                GUIApp.GetGuiAppInstance().ClearStatusBarMessage(this.DocID);
                vm.IsGroupStackPanelVisible = false;
                vm.ResetData();
            }
        }

        /// <summary>
        /// Debug-only path: the view model loads the entities to highlight from a file, and the
        /// list window opens only when that left at least one entry in entityListVM.
        /// </summary>
        private void OnDebugHighlightTempEntitiesButtonClick(object sender, RoutedEventArgs e)
        {
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (vm != null)
            {
                vm.HighlightEntitiesFromFile();
                if (vm.entityListVM.EnitityList.Count > 0)
                    ShowEntityListWindow();
            }
        }

        /// <summary>
        /// A mold type button's TabIndex serves as its classification index, so button order must
        /// match the order of MoldClassificationDataList.
        /// </summary>
        private void OnButtonClick(object sender, RoutedEventArgs e)
        {
            Button moldTypeBtn = e.Source as Button;
            if (moldTypeBtn != null)
            {
                SelectClassificationGroup(moldTypeBtn.TabIndex);
            }
        }

        /// <summary>
        /// Switches the active classification. It drops pending move entities, redraws the buttons,
        /// sets the index and highlights that type's entities, then marks the chosen button with
        /// the highlight colour and disallows dropping onto it.
        /// </summary>
        private void SelectClassificationGroup(int inCategoryIndex)
        {
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (vm == null)
                return;

            // Read by the next OnItemSelected call, which deselects the cached item and clears
            // this flag.
            IsMoldTypeButtonClick = true;
            vm.MoveEntitiesList.Clear();
            vm.RefreshButtonListUI();
            vm.SetMoldClassificationIndex(inCategoryIndex);
            vm.HighlightAllEntitiesofClassificationType();
            // The count check only rules out indexes past the end of the list. The button itself
            // is found by matching ButtonTabIndex, and nothing is recoloured if none matches.
            if (inCategoryIndex < vm.UIContentList.Count)
            {
                UIContent btnColor = vm.UIContentList.Where(itrBtn => itrBtn.ButtonTabIndex == inCategoryIndex).FirstOrDefault();
                if (btnColor != null)
                {
                    btnColor.ButtonBackground = vm.HighlightButtonColor;
                    btnColor.IsAllowDrop = false;
                }
            }
            vm.IsGroupStackPanelVisible = false;
        }

        /// <summary>
        /// Reports the same fixed height that the constructor sets.
        /// </summary>
        public override double GetHeight()
        {
            return Constants.LargeWidgetHeight;
        }

        /// <summary>
        /// Starts a move drag only when the press lands inside a TreeViewItem, at least one entity
        /// is selected and analysis can start. The drag payload is the view model's
        /// SelectedEntitiesList itself.
        /// </summary>
        private void OnTreeView_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (vm != null)
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    TreeView treeView = sender as TreeView;
                    TreeViewItem treeViewItm = ViewUtilities.FindAncestor<TreeViewItem>((DependencyObject)e.OriginalSource);

                    if (treeView != null && treeViewItm != null)
                    {
                        if (vm.SelectedEntitiesList.Count > 0)
                        {
                            if (vm.CanStartAnalysis)
                            {
                                // The continue handler restores the arrow cursor once the button
                                // is released. DoDragDrop then blocks until the drop ends, and
                                // OnButton_Drop receives the list.
                                DragDrop.AddQueryContinueDragHandler(treeView, new QueryContinueDragEventHandler(DragContinueHandler));
                                DragDrop.DoDragDrop(treeView, vm.SelectedEntitiesList, DragDropEffects.Move);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The hover cursor is applied only when editing is allowed; OnTreeViewItemMouseLeave
        /// resets to the arrow in every case.
        /// </summary>
        private void OnTreeViewItemMouseEnter(object sender, MouseEventArgs e)
        {
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (vm == null)
                return;

            if (vm.CanStartAnalysis)
            {
                Mouse.OverrideCursor = MouseHoverCursor;
            }
        }

        private void OnTreeViewItemMouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Arrow;
        }

        // Invoked when entities dragged over tree view
        private void OnTreeViewGiveFeedBack(object sender, GiveFeedbackEventArgs e)
        {
            // Move means a drop target that accepts the data is under the pointer, so the custom
            // drag cursor replaces the default one.
            if (e.Effects == DragDropEffects.Move)
            {
                e.UseDefaultCursors = false;
                Mouse.OverrideCursor = MouseDragCursor;
            }
            else if (e.Effects == DragDropEffects.None)
            {
                // With no valid target, the override cursor is hidden, though default cursors are
                // re-enabled for the feedback.
                Mouse.OverrideCursor = Cursors.None;
                e.UseDefaultCursors = true;
            }
            // The event is marked handled in both cases, so WPF does not apply its own feedback
            // cursor on top.
            e.Handled = true;
        }

        // Called when mouse down action required on the tree view items.
        public void DragContinueHandler(object sender, QueryContinueDragEventArgs e)
        {
            // KeyStates must equal exactly LeftMouseButton to keep the drag cursor. Releasing the
            // button, or holding Ctrl or Shift as well, gives a different flag set and resets the
            // override to the arrow.
            if ((e.Action == DragAction.Continue) && (e.KeyStates != DragDropKeyStates.LeftMouseButton))
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        // Called when the element dropped inside the button.
        private void OnButton_Drop(object sender, DragEventArgs e)
        {
            // The arrow is restored first, so the drag cursor never outlives the drop, even when
            // the handler returns early.
            Mouse.OverrideCursor = Cursors.Arrow;
            Button secondaryClassifyButton = sender as Button;
            if (secondaryClassifyButton != null)
            {
                EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
                if (vm == null)
                    return;

                //To display the Popup suitable to the window Size
                Point relativePoint = secondaryClassifyButton.PointToScreen(new Point(0, 0));

                bool isAlignedWithLeftEdge = true; //For setting the Popup placement when the window is scrolled to left.

                // PopupPlacement is a comma-separated string: the left edge just right of the
                // button plus Constants.HorizontalOffset, the button's top in screen pixels, then
                // two zeros. For a button at screen (100, 200) with Width 80 and offset H, it
                // reads (180 + H),200,0,0.
                vm.PopupPlacement = (relativePoint.X + secondaryClassifyButton.Width + Constants.HorizontalOffset).ToString() + "," + relativePoint.Y.ToString() + ",0,0";
                // The maximum height is the owner window height minus how far the button sits
                // below the top of the monitor's working area, so the popup fits beneath it. A
                // height of 900, button Y of 300 and working-area top of 0 give 600.
                vm.PopupMaxHeight = OwnerAppWrapper.GetOwnerWindowHeight(this.DocID) - (relativePoint.Y - System.Windows.Forms.Screen.FromHandle(OwnerAppWrapper.GetOwnerWndHandle(this.DocID)).WorkingArea.Top);
                // The drop target's TabIndex becomes the destination type index, which
                // OnGroupButtonClick and OnGroupButtonMouseMove read later.
                vm.SelectedMoldTypeIndexForDrop = secondaryClassifyButton.TabIndex;
                vm.ChangeButtonStateToActive(vm.SelectedMoldTypeIndexForDrop);

                // A destination with several groups needs a second choice, so group buttons are
                // shown and the transfer waits for OnGroupButtonClick. With at most one group, the
                // entities go straight to group 0, unless the target is the current type.
                if (vm.MoldClassificationDataList[vm.SelectedMoldTypeIndexForDrop].MoldClassificationGroupList.Count > 1)
                {
                    vm.BindGroupButtonList(vm.SelectedMoldTypeIndexForDrop);
                    vm.IsGroupStackPanelVisible = true;
                    // The prompt stays until a group button click or OK, Cancel or Reset clears
                    // it.
                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(this.DocID, Properties.Resources.MsgEntitiesDrop, StatusBarMessageID.Info);
                }
                else if (vm.SelectedIndex != vm.SelectedMoldTypeIndexForDrop)
                {
                    vm.TransferEntities(vm.SelectedIndex, vm.SelectedMoldTypeIndexForDrop, 0);
                }

            }
        }

        /// <summary>
        /// Hides the group buttons and highlights every entity again.
        /// </summary>
        private void OnEditClassificationClick(object sender, RoutedEventArgs e)
        {
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (vm == null)
                return;
            vm.IsGroupStackPanelVisible = false;
            vm.HeighlightAllEntities();
        }

        /// <summary>
        /// Completes a drop onto a multi-group type, using the clicked button's TabIndex as the
        /// destination group index. The panel and prompt are cleared whether or not a transfer
        /// happened.
        /// </summary>
        private void OnGroupButtonClick(object sender, RoutedEventArgs e)
        {
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (vm == null)
                return;
            Button groupBtn = sender as Button;
            if (groupBtn != null)
            {
                if (vm.SelectedIndex != vm.SelectedMoldTypeIndexForDrop)
                {
                    vm.TransferEntities(vm.SelectedIndex, vm.SelectedMoldTypeIndexForDrop, groupBtn.TabIndex);
                }
                vm.IsGroupStackPanelVisible = false;
                GUIApp.GetGuiAppInstance().ClearStatusBarMessage(this.DocID);
            }
        }

        /// <summary>
        /// Previews a destination group while the pointer moves over its button, using the
        /// SelectedMoldTypeIndexForDrop set by OnButton_Drop. Both indexes must be within the
        /// ranges of their lists.
        /// </summary>
        private void OnGroupButtonMouseMove(object sender, MouseEventArgs e)
        {
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (vm == null)
                return;
            Button groupBtn = sender as Button;
            if (groupBtn != null)
            {
                int itemIndex = groupBtn.TabIndex; //Index field is utilized to store tabIndex
                List<Entity> entityList = vm.MoldClassificationDataList[vm.SelectedMoldTypeIndexForDrop].MoldClassificationGroupList[itemIndex].Entities.ToList();
                vm.HighLightGroupEntities(entityList, vm.SelectedMoldTypeIndexForDrop, vm.MoldClassificationDataList[vm.SelectedMoldTypeIndexForDrop].MoldClassificationGroupList[itemIndex].SideActionIndex, true, false);
            }
        }

        /// <summary>
        /// Leaving a group button removes every highlight, including the preview drawn on mouse
        /// move.
        /// </summary>
        private void OnGroupButtonMouseLeave(object sender, MouseEventArgs e)
        {
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (vm == null)
                return;

            WidgetManager wdManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
            if (wdManager != null)
            {
                wdManager.OnUpdate(new Hint(HintType.HintUnhighlightAll), new object[] { });
            }
        }

        /// <summary>
        /// Selecting an entity adds it to the view model's multi-selection and shows a status hint;
        /// selecting a group node highlights that group instead.
        /// </summary>
        private void OnItemSelected(object sender, RoutedEventArgs e)
        {
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (vm == null)
                return;
            TreeView treeView = sender as TreeView;

            if (treeView == null)
                return;
            //To cache the original source whose tabindex property is used in IsSelected property
            treeView.Tag = e.OriginalSource;
            // Tree items are either Entity or MoldClassificationGroup; the second cast is tried
            // only when the first fails.
            Entity selectedEntity = treeView.SelectedItem as Entity;
            MoldClassificationGroup selectedGroup = null;
            if (selectedEntity == null)
            {
                selectedGroup = treeView.SelectedItem as MoldClassificationGroup;
            }

            if (selectedEntity != null)
            {
                vm.SelectMultipleEntities(selectedEntity);
                GUIApp.GetGuiAppInstance().SetStatusBarMessage(this.DocID, Properties.Resources.MsgEntitySelected, StatusBarMessageID.Info);
            }
            else if (selectedGroup != null)
            {
                //To prevent the double Graphical selection when the parent node is selected again.
                vm.HightlightOnGroupSelection(selectedGroup);
            }

            // Any selection dismisses the group-button panel left over from an unfinished drop.
            vm.IsGroupStackPanelVisible = false;

            //Arrow path selection in TreeViewItem Mode Issue - Resolution for GUI-1514 regression issue
            //When the selection Mode is TreeViewItem the previously selected TreeViewItem is deselected whenever a new entity is selected
            if (IsMoldTypeButtonClick == true)
            {
                // The cached OriginalSource is deselected only when it is a TreeViewItem; the flag
                // is cleared either way.
                TreeViewItem tabItem = treeView.Tag as TreeViewItem;
                if (tabItem != null)
                    tabItem.IsSelected = false;
                IsMoldTypeButtonClick = false;
            }
        }

        /// <summary>
        /// Handles a right-click on a group header. It shows the context menu only when
        /// zoom-on-failed is off, then marks selected in CurrentGroupList the groups of the active
        /// type whose name equals the header text, and loads their entities into EntList for
        /// OnGroupZoom.
        /// </summary>
        private void OnGroupRightClick(object sender, MouseButtonEventArgs e)
        {
            if (sender == null)
                return;

            EditableTextBlock textBlockControl = sender as EditableTextBlock;
            if (textBlockControl == null)
                return;
            string strText = textBlockControl.Text;
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;

            if (vm == null)
                return;

            if (!vm.IsZoomOnFailedChecked())
            {
                textBlockControl.ContextMenu.Visibility = Visibility.Visible;

            }
            else
            {
                textBlockControl.ContextMenu.Visibility = Visibility.Collapsed;
            }

            // CurrentGroupList is indexed with the same i as the active type's
            // MoldClassificationGroupList, so the two lists must line up. With duplicate names,
            // each match is selected and EntList ends up holding the last match's entities,
            // because it is cleared for each match.
            for (int i = 0; i < vm.MoldClassificationDataList[vm.SelectedIndex].MoldClassificationGroupList.Count; i++)
            {
                if (strText == vm.MoldClassificationDataList[vm.SelectedIndex].MoldClassificationGroupList[i].GroupName)
                {
                    if (EntList != null)
                    {
                        EntList.Clear();
                        EntList.AddRange(vm.MoldClassificationDataList[vm.SelectedIndex].MoldClassificationGroupList[i].Entities);
                        vm.CurrentGroupList[i].IsSelected = true;
                    }
                }
                else
                {
                    vm.CurrentGroupList[i].IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Handles a right-click on an entity label. The entity ID is the text between '&lt;' and
        /// '&gt;'; every entity across CurrentGroupList is selected or deselected by that ID, and
        /// EntList is replaced by one new Entity for OnEntityZoom.
        /// </summary>
        private void OnEntityRightClick(object sender, MouseButtonEventArgs e)
        {
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (vm == null)
                return;

            if (sender == null)
                return;
            TextBlock textBlockControl = sender as TextBlock;
            if (textBlockControl == null)
                return;

            if (!vm.IsZoomOnFailedChecked())
            {
                textBlockControl.ContextMenu.Visibility = Visibility.Visible;
            }
            else
            {
                textBlockControl.ContextMenu.Visibility = Visibility.Collapsed;
            }


            string strText = textBlockControl.Text;

            // For "Face <F7>", Split yields "Face ", "F7" and an empty string, so element 1 is the
            // ID. Text without '<' or '>' yields a single element, and the method returns at the
            // empty-ID check.
            string[] entityNameString = strText.Split(new char[] { '<', '>' });
            if (entityNameString.Length == 0)
                return;
            string strID = "";
            if (entityNameString.Length > 1)
                strID = entityNameString[1];

            if (strID == "")
                return;
            // A fresh Entity is built from the ID and the full label rather than taken from the
            // group lists; the last two constructor arguments are fixed.
            Entity ent = new Entity(strID, strText, 1, false);
            for (int i = 0; i < vm.CurrentGroupList.Count; i++)
            {
                for (int j = 0; j < vm.CurrentGroupList[i].Entities.Count; j++)
                {
                    if (vm.CurrentGroupList[i].Entities[j].EntityID == ent.EntityID)
                    {
                        vm.CurrentGroupList[i].Entities[j].IsSelected = true;
                    }
                    else
                    {
                        vm.CurrentGroupList[i].Entities[j].IsSelected = false;
                    }
                }
            }
            if (EntList != null)
            {
                EntList.Clear();
                EntList.Add(ent);
            }
        }

        /// <summary>
        /// Clears view-model highlights, then sends EntList with the active type's
        /// ClassificationMoldType name and the SideActionIndex of its first group. Nothing is sent
        /// when no earlier right-click has filled EntList.
        /// </summary>
        private void OnGroupZoom(object sender, RoutedEventArgs e)
        {
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (vm == null)
                return;
            vm.ClearHighlightEntities();
            WidgetManager wdManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
            if (EntList != null && EntList.Count > 0)
            {
                if (wdManager != null)
                {
                    // Toggle highlight and zoom of a group
                    wdManager.OnUpdate(new Hint(HintType.HintHighlightEntityList), new object[] { EntList, vm.MoldClassificationDataList[vm.SelectedIndex].ClassificationMoldType.ToString(), false, vm.MoldClassificationDataList[vm.SelectedIndex].MoldClassificationGroupList[0].SideActionIndex, true });
                }
            }
        }

        /// <summary>
        /// Works like OnGroupZoom, except that the highlight is tagged with the fixed
        /// "EDITMOLDCLASSIFICATION" name. It still takes SideActionIndex from group 0 of the active
        /// type.
        /// </summary>
        private void OnEntityZoom(object sender, RoutedEventArgs e)
        {
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (vm == null)
                return;
            vm.ClearHighlightEntities();
            WidgetManager wdManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
            if (EntList != null && EntList.Count > 0)
            {
                if (wdManager != null)
                {
                    wdManager.OnUpdate(new Hint(HintType.HintHighlightEntityList), new object[] { EntList, "EDITMOLDCLASSIFICATION", false, vm.MoldClassificationDataList[vm.SelectedIndex].MoldClassificationGroupList[0].SideActionIndex, true });
                }
            }
        }

        /// <summary>
        /// Opens a modeless entity list window over the shared entityListVM, themed like the main
        /// window and centred on its owner. Any exception while building or showing the window is
        /// logged and swallowed.
        /// </summary>
        void ShowEntityListWindow()
        {
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (vm == null)
                return;
            if (ParentWnd != null)
            {
                try
                {
                    EntityList listWindow = new EntityList(this.DocID, vm.entityListVM);

                    // Set the application theme according to the main window
                    WidgetManager manager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
                    if (manager != null)
                    {
                        ViewUtilities.ApplyThemeToChildWindow(listWindow, manager.AppMainWindow);
                    }

                    listWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                    listWindow.Show();
                }
                catch
                {
                    Log.WriteLog(LogCategory.Debug, "Enity List window population failed");
                }
            }
        }
        /// <summary>
        /// Asks the widget manager to highlight every secondary pulling direction. The argument
        /// array is positional, and only the second slot carries data, with the rest null or false.
        /// </summary>
        private void OnShowAllPullDirClick(object sender, RoutedEventArgs e)
        {
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (vm == null)
                return;
            WidgetManager wdManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
            if (wdManager == null)
                return;
            wdManager.OnUpdate(new Hint(HintType.HintHighlightPullDirections), new object[] { (null), vm.SecondaryPullingDirEntityList, false, (null), (null), false });
        }

        /// <summary>
        /// Scrolls by the raw wheel delta, so one notch (delta 120) moves 120 units. The event is
        /// marked handled so the default wheel scrolling is not applied as well.
        /// </summary>
        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            ScrollViewer scrollViewer = (ScrollViewer)sender;
            scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta);
            e.Handled = true;
        }

        #region Event Handlers for Graphical Selection Context Menus

        /// <summary>
        /// Removes every highlight through the widget manager.
        /// </summary>
        private void ClearHighlightedEntities()
        {
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (vm == null)
            {
                return;
            }

            WidgetManager wdManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
            if (wdManager != null)
            {
                wdManager.OnUpdate(new Hint(HintType.HintUnhighlightAll), new object[] { });
            }
        }
        /// <summary>
        /// Rebuilds the graphical selection menu on every click so it reflects the current types
        /// and groups, and opens it only when one was built.
        /// </summary>
        private void OnGraphicalSelectionBtnClick(object sender, RoutedEventArgs e)
        {
            ImageButton graphicalSelBtn = sender as ImageButton;
            if (graphicalSelBtn != null)
            {
                graphicalSelBtn.ContextMenu = GenerateGraphicalSelectionMenu();
                if (graphicalSelBtn.ContextMenu != null)
                    graphicalSelBtn.ContextMenu.IsOpen = true;
            }
        }

        /// <summary>
        /// Handles a top-level graphical selection item, whose Tag holds the classification index.
        /// Types that already have groups return early, so only a type whose group list is empty or
        /// null starts selection at this level.
        /// </summary>
        private void OnMoldClassificationMenuClick(object sender, RoutedEventArgs e)
        {
            MenuItem moldClassfcnMenu = sender as MenuItem;
            if (moldClassfcnMenu == null)
                return;

            // Converts the boxed int that GenerateGraphicalSelectionMenu stored in Tag.
            int parentClassificationIndex = Convert.ToInt16(moldClassfcnMenu.Tag);

            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (vm == null || vm.MoldClassificationDataList == null || !(vm.MoldClassificationDataList.Count > parentClassificationIndex))
            {
                return;
            }

            MoldClassificationType clsfcnType = vm.MoldClassificationDataList[parentClassificationIndex];
            if (clsfcnType.MoldClassificationGroupList != null && clsfcnType.MoldClassificationGroupList.Count > 0)//Remaining entities are not considered for graphical selection
            {
                return;
            }

            // Existing highlights are cleared and the target index is stored before selection
            // starts, so picked entities go to this type.
            ClearHighlightedEntities();
            vm.SelectedMoldTypeIndexForDrop = parentClassificationIndex;

            // This message is replaced at once by one of the two done messages, chosen by CAD
            // type.
            GUIApp.GetGuiAppInstance().SetStatusBarMessage(this.DocID, Properties.Resources.MoldClassificationGraphicalSelection, StatusBarMessageID.Info);

            if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.SolidWorks || GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.SolidWorksHSF || GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.SolidWorks3DExperience)
                GUIApp.GetGuiAppInstance().SetStatusBarMessage(this.DocID, Properties.Resources.SWMoldClassificationGraphicalSelectionDone, StatusBarMessageID.Info);
            else
                GUIApp.GetGuiAppInstance().SetStatusBarMessage(this.DocID, Properties.Resources.MoldClassificationGraphicalSelectionDone, StatusBarMessageID.Info);

            // For the first type in this condition, only the height reduction applies. The other
            // three also open the separate OK/Cancel selection window at the main window's
            // top-left corner.
            if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.NX || GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.SolidWorks || GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.SolidWorksHSF || GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.SolidWorks3DExperience)
            {
                WidgetManager wdManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
                if (wdManager != null)
                {
                    if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.SolidWorks || GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.SolidWorksHSF || GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.SolidWorks3DExperience)
                    {
                        //Open the Dialog Box for graphical selection using WinForms application - OK and Cancel Buttons
                        GraphicalSelection graphicalSel = new GraphicalSelection(this.DocID, parentClassificationIndex, 0);
                        graphicalSel.Left = wdManager.AppMainWindow.Left;
                        graphicalSel.Top = wdManager.AppMainWindow.Top;
                        graphicalSel.Show();
                    }
                    wdManager.AppMainWindow.ReduceHeightOnGraphicalSelection();
                }
            }

            // Entities of all groups of this type are flattened into one list and passed with
            // group index 0.
            List<Entity> graphicalSelEnts = clsfcnType.MoldClassificationGroupList.SelectMany((itrGr) => itrGr.Entities).ToList();
            vm.SelectGraphicalEntity(graphicalSelEnts, parentClassificationIndex, 0);
        }

        /// <summary>
        /// Handles a child item: its DataContext is the group, its Tag the parent type index and
        /// its Uid the group index within that type, all set by GenerateGraphicalSelectionMenu.
        /// </summary>
        private void OnGrSelectGroupClick(object sender, RoutedEventArgs e)
        {
            MenuItem grSelectGroupMenu = sender as MenuItem;
            if (grSelectGroupMenu == null)
                return;

            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            MoldClassificationGroup group = grSelectGroupMenu.DataContext as MoldClassificationGroup;
            if (group == null || vm == null)
            {
                return;
            }

            int iParentClassificationIndex = Convert.ToInt16(grSelectGroupMenu.Tag);

            // The group is highlighted (when analysis can start) before the selection messages and
            // windows appear.
            HighlightGroup(group, iParentClassificationIndex);
            GUIApp.GetGuiAppInstance().SetStatusBarMessage(this.DocID, Properties.Resources.MoldClassificationGraphicalSelection, StatusBarMessageID.Info);

            if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.SolidWorks)
                GUIApp.GetGuiAppInstance().SetStatusBarMessage(this.DocID, Properties.Resources.SWMoldClassificationGraphicalSelectionDone, StatusBarMessageID.Info);
            else
                GUIApp.GetGuiAppInstance().SetStatusBarMessage(this.DocID, Properties.Resources.MoldClassificationGraphicalSelectionDone, StatusBarMessageID.Info);

            if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.NX || GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.SolidWorks || GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.SolidWorksHSF || GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.SolidWorks3DExperience)
            {
                WidgetManager wdManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
                if (wdManager != null)
                {
                    if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.SolidWorks || GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.SolidWorksHSF || GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.SolidWorks3DExperience)
                    {
                        //Open the Dialog Box for graphical selection using WinForms application - OK and Cancel Buttons
                        GraphicalSelection graphicalSel = new GraphicalSelection(this.DocID, iParentClassificationIndex, group.GroupIndex);
                        graphicalSel.Left = wdManager.AppMainWindow.Left;
                        graphicalSel.Top = wdManager.AppMainWindow.Top;
                        graphicalSel.Show();
                    }
                    wdManager.AppMainWindow.ReduceHeightOnGraphicalSelection();
                }
            }
            // Stays true until OnGrSelectOKClick or OnGrSelectCancelClick clears it.
            vm.HasGrSelectionWorkflowStarted = true;

            // Uid is parsed to the group index passed along with group.Entities, while the
            // separate window above receives group.GroupIndex.
            int iClassificationGroupIndex = Convert.ToInt16(grSelectGroupMenu.Uid);
            vm.SelectGraphicalEntity(group.Entities, iParentClassificationIndex, iClassificationGroupIndex);

            //To prevent the event propagation from parent.i.e OnGrSelectMnuItemClick() when the child menu item is clicked.
            e.Handled = true;
        }

        /// <summary>
        /// Ends the graphical selection workflow that OnGrSelectGroupClick flagged; the cancel
        /// handler below does the same.
        /// </summary>
        private void OnGrSelectOKClick(object sender, RoutedEventArgs e)
        {
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            vm.HasGrSelectionWorkflowStarted = false;
        }

        private void OnGrSelectCancelClick(object sender, RoutedEventArgs e)
        {
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            vm.HasGrSelectionWorkflowStarted = false;
        }

        /// <summary>
        /// When a child item gains focus, its group highlight is previewed without committing a
        /// selection.
        /// </summary>
        private void OnGrSelectGroupFocus(object sender, RoutedEventArgs e)
        {
            MenuItem moldGroupMenu = sender as MenuItem;
            if (moldGroupMenu == null)
                return;

            MoldClassificationGroup group = moldGroupMenu.DataContext as MoldClassificationGroup;
            if (group == null)
            {
                return;
            }

            int iParentClassificationIndex = Convert.ToInt16(moldGroupMenu.Tag);

            HighlightGroup(group, iParentClassificationIndex, true);
        }

        /// <summary>
        /// Shared by the click and focus handlers. It requires CanStartAnalysis, points the drop
        /// index at the parent type, clears the group selection and then highlights; IsPreviewGrp
        /// is true only when called from the focus handler.
        /// </summary>
        private void HighlightGroup(MoldClassificationGroup inMoldGrp, int iParentClassificationIndex, bool IsPreviewGrp = false)
        {
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (inMoldGrp != null && vm != null && vm.CanStartAnalysis)
            {
                vm.SelectedMoldTypeIndexForDrop = iParentClassificationIndex;
                vm.ClearGroupSelection();
                vm.HighLightGroupEntities(inMoldGrp.Entities, iParentClassificationIndex, inMoldGrp.SideActionIndex, false, IsPreviewGrp);
            }
        }
        #endregion

        /// <summary>
        /// Double-clicking an entity selects it and sets faceDoubleClick; double-clicking a group
        /// starts renaming only while that flag is clear. When the flag is set, the group call
        /// takes the last branch and clears it, so an entity double-click that also reaches its
        /// parent group item does not open the group for editing.
        /// </summary>
        private void OnTreeViewMouseDoubleClickEvent(object sender, MouseButtonEventArgs e)
        {
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (vm == null)
                return;
            if (vm.CanStartAnalysis)
            {
                Mouse.OverrideCursor = Cursors.Arrow;
                TreeViewItem tvi = sender as TreeViewItem;
                // tvi is the item that raised the event, and its DataContext decides which branch
                // runs.
                Entity entity = tvi.DataContext as Entity;
                MoldClassificationGroup group = tvi.DataContext as MoldClassificationGroup;
                if (entity != null)
                {
                    vm.SelectMultipleEntities(entity);
                    faceDoubleClick = true;
                }
                else if (group != null && !faceDoubleClick)
                {
                    ChangeIsEditableState(group);
                    // Marked handled so the rename double-click stops at this item.
                    e.Handled = true;
                }
                else
                    faceDoubleClick = false;
            }
        }

        /// <summary>
        /// Acts only when analysis can start. F2 starts renaming the selected group, Escape ends
        /// the group's edit, and the remaining branches decide which keys reach the tree.
        /// </summary>
        private void OnTreeViewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (vm == null)
                return;

            if (vm.CanStartAnalysis)
            {
                if (e.Key == System.Windows.Input.Key.F2)
                {
                    TreeView treeView = sender as TreeView;
                    // Under F2 or Escape, a selected entity is added to the multi-selection
                    // instead of being edited.
                    Entity selectedEntity = treeView.SelectedItem as Entity;
                    MoldClassificationGroup selectedGroup = null;
                    if (selectedEntity == null)
                    {
                        selectedGroup = treeView.SelectedItem as MoldClassificationGroup;
                    }
                    else if (selectedEntity != null)
                        vm.SelectMultipleEntities(selectedEntity);

                    if (selectedGroup != null)
                    {
                        ChangeIsEditableState(selectedGroup);
                    }
                }
                else if (e.Key == System.Windows.Input.Key.Escape)
                {
                    TreeView treeView = sender as TreeView;
                    Entity selectedEntity = treeView.SelectedItem as Entity;
                    MoldClassificationGroup selectedGroup = null;
                    if (selectedEntity == null)
                    {
                        selectedGroup = treeView.SelectedItem as MoldClassificationGroup;
                    }
                    else if (selectedEntity != null)
                        vm.SelectMultipleEntities(selectedEntity);

                    if (selectedGroup != null)
                    {
                        // Both flags are set on the group itself, ending its in-progress edit
                        // state.
                        selectedGroup.IsEscapePressed = true;
                        selectedGroup.IsTextBlockEditInProgess = false;
                    }
                }
                else if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift && (e.Key >= System.Windows.Input.Key.D0 && e.Key <= System.Windows.Input.Key.D9))
                    e.Handled = true;
                else if ((e.Key >= System.Windows.Input.Key.A && e.Key <= System.Windows.Input.Key.Z) || (e.Key >= System.Windows.Input.Key.D0 && e.Key <= System.Windows.Input.Key.D9)
                    || (e.Key >= System.Windows.Input.Key.NumPad0 && e.Key <= System.Windows.Input.Key.NumPad9) || (e.Key == System.Windows.Input.Key.Space || e.Key == System.Windows.Input.Key.Left) || e.Key == System.Windows.Input.Key.Right) // if key press is alphabet like A to Z or numbers like 0 to 0 or space
                {
                    // Letters, both digit rows, Space, Left and Right pass through to the tree.
                    // Up, Down, Home, Tab and every other key fall to the last branch and are
                    // swallowed.
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;//Disable Keyboard navigation of the treeview.
                }
            }
        }

        /// <summary>
        /// Only a group that is already selected enters in-place editing. The names of every group
        /// in CurrentGroupList, including its own, are then handed to the view model as
        /// SelectedElementList.
        /// </summary>
        public void ChangeIsEditableState(MoldClassificationGroup group)
        {
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (vm == null)
                return;
            if (group.IsSelected == true)
            {
                group.IsTextBlockEditInProgess = true; //Enable in place editing on the selected group.
                List<string> grpNamesColln = new List<string>();
                foreach (MoldClassificationGroup grp in vm.CurrentGroupList)
                {
                    grpNamesColln.Add(grp.GroupName);
                }
                vm.SelectedElementList = grpNamesColln;
            }
        }

        /// <summary>
        /// Swaps the entities of the first two classification types: TabIndex 0 swaps into 1, and
        /// any other TabIndex into 0, which matches the menu built only for buttons 0 and 1. After
        /// a message naming both types, SelectClassificationGroup re-selects the source type to
        /// refresh the buttons and highlights.
        /// </summary>
        private void OnBtnSwapClick(object sender, RoutedEventArgs e)
        {
            MenuItem swapMnuItem = sender as MenuItem;
            DocumentDataManager docManager = GUIApp.GetGuiAppInstance().GetDocument(DocID);
            WidgetManager wdManager = (docManager != null) ? docManager.GetWidgetManager() : null;
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (vm != null)
            {
                int fromClassificationIndex = swapMnuItem.TabIndex;
                int moldClassIndex = (swapMnuItem.TabIndex == 0 ? 1 : 0);
                vm.SwapEntities(fromClassificationIndex, moldClassIndex);

                String fromMoldType = vm.MoldClassificationDataList[fromClassificationIndex].ClassificationDisplayName;
                String toMoldType = vm.MoldClassificationDataList[moldClassIndex].ClassificationDisplayName;
                String sContent = string.Format(Properties.Resources.MsgMoldClassificationGrpsSwapped, fromMoldType, toMoldType);
                Window wnd = (wdManager != null) ? wdManager.AppMainWindow : null;
                GuiMessageBox.Show(wnd, sContent, Properties.Resources.MainWindowTitle, MessageBoxButton.OK);

                SelectClassificationGroup(fromClassificationIndex);
            }
        }

        /// <summary>
        /// Builds a one-item swap menu for the first two buttons when no thermoforming mold type is
        /// selected, analysis can start and either of the first two types holds a group; otherwise
        /// the button's menu is removed. With a thermoforming type selected, the button's menu is
        /// left as it is.
        /// </summary>
        private void OnClassificationBtnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            Button classificationBtn = sender as Button;
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (vm != null && classificationBtn != null && vm.SelectedThermoMoldType == ThermoformingMoldTypes.INVALID)
            {
                // Indexes 0 and 1 are read directly, so at least two classification types must
                // exist here.
                bool enableSwapOption = (vm.MoldClassificationDataList[0].MoldClassificationGroupList.Count >= 1 ||
                        vm.MoldClassificationDataList[1].MoldClassificationGroupList.Count >= 1);
                if ((classificationBtn.TabIndex <= 1 && vm.CanStartAnalysis) && enableSwapOption)
                {
                    String coreTypeDisplayName = vm.MoldClassificationDataList[0].ClassificationDisplayName;
                    String cavityTypeDisplayName = vm.MoldClassificationDataList[1].ClassificationDisplayName;
                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(this.DocID, String.Format(Properties.Resources.MsgSwapCoreCavity, coreTypeDisplayName, cavityTypeDisplayName), StatusBarMessageID.Info);
                    System.Windows.Controls.MenuItem btnContextMenuItem = new MenuItem();
                    btnContextMenuItem.SetValue(AutomationProperties.AutomationIdProperty, "AUTOID_EDITMOLD_CONTEXTMENU_SWAP");
                    btnContextMenuItem.Header = string.Format(Properties.Resources.MenuSwapContents, coreTypeDisplayName, cavityTypeDisplayName);
                    btnContextMenuItem.TabIndex = classificationBtn.TabIndex;
                    btnContextMenuItem.Click += new RoutedEventHandler(OnBtnSwapClick);
                    // A new ContextMenu is created on each opening, so items do not accumulate. It
                    // is opened in code because the event is marked handled below.
                    classificationBtn.ContextMenu = new ContextMenu();
                    classificationBtn.ContextMenu.Items.Add(btnContextMenuItem);
                    classificationBtn.ContextMenu.IsOpen = true;
                    WidgetManager wdManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                    if (wdManager != null && wdManager.AppMainWindow != null)
                    {
                        // Styles come from the main window's resources and are applied only when
                        // that window exists.
                        classificationBtn.ContextMenu.Style = (Style)wdManager.AppMainWindow.Resources["ContextMenuNoIconTemplate"];
                        btnContextMenuItem.Style = (Style)wdManager.AppMainWindow.Resources["MenuItemNoIconStyle"];
                    }
                }
                else
                    classificationBtn.ContextMenu = null;
            }
            // Handled in every case, so WPF never opens a button menu on its own; any menu is
            // shown only through IsOpen above.
            e.Handled = true;
        }

        /// <summary>
        /// Builds the same menu as OnGraphicalSelectionBtnClick, on right-click, when analysis can
        /// start and types are loaded.
        /// </summary>
        private void OnBtnGraphicalSelContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            Button grSelectionBtn = sender as Button;
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (grSelectionBtn != null && vm != null && vm.CanStartAnalysis && vm.MoldClassificationDataList != null)
            {
                grSelectionBtn.ContextMenu = GenerateGraphicalSelectionMenu();
                if (grSelectionBtn.ContextMenu != null)
                    grSelectionBtn.ContextMenu.IsOpen = true;
            }
            else
                grSelectionBtn.ContextMenu = null;
        }

        /// <summary>
        /// Returns null unless analysis can start and types are loaded. Otherwise it builds one top
        /// item per non-null type (Tag is the type index, click goes to
        /// OnMoldClassificationMenuClick), each with one child per group (DataContext is the group,
        /// Tag the type index, Uid the group index, plus click and focus handlers).
        /// </summary>
        private ContextMenu GenerateGraphicalSelectionMenu()
        {
            ContextMenu grSelectionCntxtMenu = null;
            EditMoldClassificationVM vm = viewModel as EditMoldClassificationVM;
            if (vm != null && vm.CanStartAnalysis && vm.MoldClassificationDataList != null)
            {
                Style menuItemTemplate = null;
                WidgetManager wdManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                if (wdManager != null && wdManager.AppMainWindow != null)
                    menuItemTemplate = (Style)wdManager.AppMainWindow.Resources["MenuItemNoIconStyle"];
                grSelectionCntxtMenu = new ContextMenu();
                for (int itrMoldType = 0; itrMoldType < vm.MoldClassificationDataList.Count(); itrMoldType++)
                {
                    MoldClassificationType moldType = vm.MoldClassificationDataList[itrMoldType];
                    if (moldType == null) continue;

                    MenuItem moldGrSelMenu = new MenuItem();
                    moldGrSelMenu.Icon = null;
                    // Automation IDs embed display and group names so UI automation can locate the
                    // items.
                    moldGrSelMenu.SetValue(AutomationProperties.AutomationIdProperty, string.Format("AUTOID_EDITMOLD_GRSELECT_{0}", moldType.ClassificationDisplayName));
                    moldGrSelMenu.Header = moldType.ClassificationDisplayName;
                    moldGrSelMenu.Tag = itrMoldType;
                    moldGrSelMenu.Click += new RoutedEventHandler(OnMoldClassificationMenuClick);
                    grSelectionCntxtMenu.Items.Add(moldGrSelMenu);
                    for (int itrMoldGr = 0; itrMoldGr < moldType.MoldClassificationGroupList.Count; itrMoldGr++)
                    {
                        MoldClassificationGroup moldGr = moldType.MoldClassificationGroupList[itrMoldGr];
                        MenuItem moldGrGrSelMenu = new MenuItem();
                        moldGrGrSelMenu.Icon = null;
                        moldGrGrSelMenu.DataContext = moldGr;
                        moldGrGrSelMenu.Uid = itrMoldGr.ToString();
                        moldGrGrSelMenu.SetValue(AutomationProperties.AutomationIdProperty, string.Format("AUTOID_EDITMOLD_GRSELECT_MOLDGRP_{0}", moldGr.GroupName));
                        moldGrGrSelMenu.Header = moldGr.GroupName;
                        moldGrGrSelMenu.Tag = itrMoldType;
                        moldGrGrSelMenu.Click += new RoutedEventHandler(OnGrSelectGroupClick);
                        moldGrGrSelMenu.GotFocus += new RoutedEventHandler(OnGrSelectGroupFocus);
                        moldGrSelMenu.Items.Add(moldGrGrSelMenu);
                    }
                }

                //For Thermoforming parts, the Menu list will have only Male and Female Mold Groups These Groups will be displayed reversely (Export to STEP and JT with sequence  number for Thermoforming parts are reversed)
                if ((ThermoformingMoldTypes.FEMALE_MOLD == vm.SelectedThermoMoldType) || (ThermoformingMoldTypes.MALE_MOLD == vm.SelectedThermoMoldType))
                {
                    // Moves the first item to second place, so items A, B, C become B, A, C.
                    MenuItem moldGrSelMenu = grSelectionCntxtMenu.Items[0] as MenuItem;
                    if (moldGrSelMenu != null)
                    {
                        grSelectionCntxtMenu.Items.RemoveAt(0);
                        grSelectionCntxtMenu.Items.Insert(1, moldGrSelMenu);
                    }
                }
            }
            return grSelectionCntxtMenu;
        }
    }
}
