/*
 * Code-behind for a dialog where the user picks a region-based filter type, collects entities by
 * graphical selection and filters instances through a RegionBasedFilterVM held as DataContext.
 * Handlers read the view model from DataContext, drive it, and send Hint messages through the
 * WidgetManager, which is looked up by DocID on each call. A radio-button click starts a selection
 * by disabling controls and setting status-bar prompts. List selection highlights entities, and OK
 * runs the filter. Cancel or closing resets state, clears highlighting and ends selection mode.
 * The current CAD type adds steps: topmost placement and main-window height changes for SW11, and
 * stopping entity selection for CatiaV5 and SW2014.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GUI.ViewModels;
using GuiFramework;
using GUI.HelperClasses;
using GUI.Interface;
using System.Windows.Interop;
using System.ComponentModel;

namespace GUI.View
{
    /// <summary>
    /// Region Based Filter.
    /// </summary>
    public partial class RegionBasedFilter : Window
    {
        /// <summary>
        /// Document identifier used to look up the WidgetManager and the document manager from the
        /// GUIApp instance; set only in the constructor.
        /// </summary>
        public nuint DocID { get; private set; }

        /// <summary>
        /// Region Based Filter parameterized constructor.
        /// </summary>
        /// <param name="docID">Document ID.</param>
        /// <param name="viewmodel">Region Based Filter View model</param>
        public RegionBasedFilter(nuint docID, RegionBasedFilterVM viewmodel)
        {
            DocID = docID;

            // A null view model leaves DataContext unset, so every handler that reads it as
            // RegionBasedFilterVM returns without doing anything.
            if (viewmodel != null)
            {
                // The view model receives the document ID and becomes DataContext before
                // InitializeComponent, so XAML bindings resolve against it from the start.
                viewmodel.DocID = docID;
                this.DataContext = viewmodel;

                GuiFramework.DocumentDataManager docMgr = GUIApp.GetGuiAppInstance().GetDocument(docID);
                // The part filter option is made visible only for assembly documents; for other
                // document types, or when no document is found, PartFilterVisibilty keeps the
                // value the view model already holds.
                if (docMgr != null && (docMgr.DocType == RefDefinitions.DfmDocType_e.DOC_TYPE_ASMBLY))
                {
                    viewmodel.PartFilterVisibilty = Visibility.Visible;
                }
            }

            InitializeComponent();
            this.Loaded += new RoutedEventHandler(OnRegionBasedFilterLoaded);
        }

        /// <summary>
        /// To handle the event raised on when the RegionbasedFilter window has loaded.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event Argumnet.</param>
        private void OnRegionBasedFilterLoaded(object sender, RoutedEventArgs e)
        {
            // Makes the CAD application's main window the owner once the window has loaded; when
            // no WidgetManager is found, the window stays unowned.
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if(widgetMgr != null)
                ViewUtilities.SetCadAppAsOwner(this, widgetMgr.AppMainWindow);

            // SW11 workflow handling.
            if (RefDefinitions.CADTypes.CAD_SW11 == GUIApp.GetGuiAppInstance().CurrentCadType)
            {
                // Only under SW11 is the dialog kept above other windows.
                this.Topmost = true;
            }
        }

        /// <summary>
        /// To handle the event raised on closing the Region based filter window.
        /// </summary>
        /// <param name="e">Event argument.</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Removes this window and its native handle from the main window's child-tracking
            // collections before the base class raises the Closing event; this step is skipped
            // when the WidgetManager or its main window is missing.
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);

            if (widgetMgr != null && widgetMgr.AppMainWindow != null)
            {
                widgetMgr.AppMainWindow.ChildWindowsCollection.Remove(this);
                // ChildWindowHandles holds native handles, so the HWND is obtained through
                // WindowInteropHelper to remove the matching entry.
                WindowInteropHelper windowInterop = new WindowInteropHelper(this);
                widgetMgr.AppMainWindow.ChildWindowHandles.Remove(windowInterop.Handle);
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// To handle Filter OK Button .
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void OnOKClick(object sender, RoutedEventArgs e)
        {
            // OK does not close the dialog. It flags the view model, restores the SW11 main-window
            // height that Filter_Click reduced, and only then runs FilterInstances.
            RegionBasedFilterVM viewModel = this.DataContext as RegionBasedFilterVM;
            if (viewModel == null)
            {
                return;
            }
            viewModel.IsOkClicked = true;

            // SW11 workflow handling.
            if (RefDefinitions.CADTypes.CAD_SW11 == GUIApp.GetGuiAppInstance().CurrentCadType)
            {
                WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                if (widgetMgr != null)
                    widgetMgr.AppMainWindow.IncreaseHeightOnGraphicalSelectionComplete();
            }

            viewModel.FilterInstances();
        }

        /// <summary>
        /// To handle the Filter Cancel Button .
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            // Cancel resets IsOkClicked and re-enables the radio buttons, OK and Cancel that
            // Filter_Click disabled, so the view model is back in its idle state.
            RegionBasedFilterVM viewModel = this.DataContext as RegionBasedFilterVM;
            if (viewModel == null)
            {
                return;
            }

            viewModel.IsOkClicked = false;
            viewModel.RButtonsEnabled = true;
            viewModel.IsCancelEnable = true;
            viewModel.IsOkEnable = true;

            // Close runs first, so the closing handlers and child-window cleanup run before
            // highlights are cleared; the view model stays reachable through the local variable
            // afterwards.
            this.Close();
            viewModel.ClearHighlightedData();

            // SW11 workflow handling.
            if (RefDefinitions.CADTypes.CAD_SW11 == GUIApp.GetGuiAppInstance().CurrentCadType)
            {
                // Restores the SW11 main-window height, as OK does.
                WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                if (widgetMgr != null)
                    widgetMgr.AppMainWindow.IncreaseHeightOnGraphicalSelectionComplete();
            }
        }

        /// <summary>
        /// To handle Region Based Filter Delete Button.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void OnDeleteClick(object sender, RoutedEventArgs e)
        {
            RegionBasedFilterVM viewModel = this.DataContext as RegionBasedFilterVM;
            if (viewModel == null)
            {
                return;
            }
            // Removes the entities chosen in the list, passing REGION_BASED_FILTER as the origin
            // of the request.
            viewModel.RemoveEntities(EntitySelectionFrom.REGION_BASED_FILTER);
        }


        /// <summary>
        /// To handle Region Based Filter Delete All button.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void OnDeleteAllClick(object sender, RoutedEventArgs e)
        {
            RegionBasedFilterVM viewModel = this.DataContext as RegionBasedFilterVM;
            if (viewModel == null)
            {
                return;
            }
            // Replaces the filtered list with a new empty list rather than emptying the existing
            // one. It then removes highlights and sets this document's status-bar text to an empty
            // string.
            viewModel.FilteredEntities = new List<Entity>();
            viewModel.ClearHighlightedData();

            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, string.Empty, (int)GuiBtnOperation_e.EXTERNAL_COMMAND);
        }

        /// <summary>
        /// To handle the entity selection changed in list object.
        /// </summary>
        /// <param name="sender">event sender.</param>
        /// <param name="e">Event argument.</param>
        private void OnSelctionChangeEventHandler(object sender, SelectionChangedEventArgs e)
        {
            RegionBasedFilterVM viewModel = this.DataContext as RegionBasedFilterVM;
            if (viewModel == null)
            {
                return;
            }
            // Marking the event handled stops SelectionChanged from bubbling up to parent
            // elements.
            e.Handled = true;
            ListBox listBox = sender as ListBox;
            // When nothing is selected, only Selectedentity is cleared; IsDeleteEnabled and the
            // previous selecedEntities list are left unchanged.
            if (listBox != null && listBox.SelectedItems.Count <= 0)
            {
                viewModel.Selectedentity = null;
            }
            else
            {
                // The first selected item becomes the current entity used by zoom, while every
                // selected item is copied into a fresh list. For example, selecting three rows
                // highlights all three but zooms to the first.
                viewModel.Selectedentity = listBox.SelectedItems[0] as Entity;
                viewModel.IsDeleteEnabled = true;
                viewModel.selecedEntities = new List<Entity>();
                if (viewModel.selecedEntities == null)
                {
                    return;
                }
                for (int index = 0; index < listBox.SelectedItems.Count; index++)
                    viewModel.selecedEntities.Add(listBox.SelectedItems[index] as Entity);

                // The highlight hint carries the selection list and the source tag
                // REGION_BASED_FILTER.
                WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                if (widgetManager != null)
                    widgetManager.OnUpdate(new Hint(RefDefinitions.HintType.HT_HIGHLIGHT_ENTITY), new object[] { viewModel.selecedEntities, "REGION_BASED_FILTER" });
            }
        }

        /// <summary>
        /// To handle the zoom click event on the entity.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void OnEntityZoom(object sender, RoutedEventArgs e)
        {
            RegionBasedFilterVM viewModel = this.DataContext as RegionBasedFilterVM;
            if (viewModel == null)
            {
                return;
            }            
            // Wraps the single current entity in a list because the highlight hint takes a list.
            // The trailing true, 0, true arguments set this request apart from the plain highlight
            // sent on selection change.
            List<Entity> selectedBodyList = new List<Entity>();

            if (selectedBodyList == null)
            {
                return;
            }
            selectedBodyList.Add(viewModel.Selectedentity);

            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetManager != null)
                widgetManager.OnUpdate(new Hint(RefDefinitions.HintType.HT_HIGHLIGHT_ENTITY), new object[] { selectedBodyList, "REGION_BASED_FILTER", true, 0, true });

            return;
        }

        /// <summary>
        /// To handle Event raised on window Closing.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void OnWindowClosing(object sender, CancelEventArgs e)
        {
            // Closing restores the main-window height under SW11, clears graphical selection mode
            // with an empty argument array and clears the document's status bar. All three steps
            // need a WidgetManager to be found.
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetManager != null)
            {
                if (RefDefinitions.CADTypes.CAD_SW11 == GUIApp.GetGuiAppInstance().CurrentCadType)
                {
                    widgetManager.AppMainWindow.IncreaseHeightOnGraphicalSelectionComplete();
                }
                widgetManager.OnUpdate(new Hint(RefDefinitions.HintType.HT_CLEAR_GRAPHICALSELECTION_MODE), new object[0]);
                GUIApp.GetGuiAppInstance().ClearStatusBarMessage(DocID);
            }

            // Catia V5 and SW2014 workflow.
            if (RefDefinitions.CADTypes.CAD_CatiaV5 == GUIApp.GetGuiAppInstance().CurrentCadType ||
                RefDefinitions.CADTypes.CAD_SW2014 == GUIApp.GetGuiAppInstance().CurrentCadType)
            {
                // For CatiaV5 and SW2014, entity selection is also stopped through the view model;
                // this does not depend on the WidgetManager lookup.
                RegionBasedFilterVM viewModel = this.DataContext as RegionBasedFilterVM;
                if (viewModel != null)
                    viewModel.StopEntitySelectionInCatia();
            }
        }

        /// <summary>
        /// Handles a filter radio button. Its TabIndex is cast to RegionBasedFilter_e, so each
        /// button's TabIndex must equal the enum value of the filter it stands for.
        /// </summary>
        private void Filter_Click(object sender, RoutedEventArgs e)
        {
            RegionBasedFilterVM viewModel = this.DataContext as RegionBasedFilterVM;
            RadioButton rdBtn = sender as RadioButton;
            if (rdBtn == null)
                return;
            if (viewModel != null)
            {
                // Disables the radio buttons, OK and Cancel while a selection is in progress.
                // Cancel and Window_Loaded re-enable them.
                viewModel.RButtonsEnabled = false;
                viewModel.IsCancelEnable = false;
                viewModel.IsOkEnable = false;
                RegionBasedFilter_e rbFltrType = (RegionBasedFilter_e)rdBtn.TabIndex;

                // Status-bar messages are set in order: a general prompt for non-SW11 types, then
                // a prompt for the chosen filter, with SW variants for FILTER1 to FILTER3. Under
                // SW11, a completion message is set last for those three filters.
                if (RefDefinitions.CADTypes.CAD_SW11 != GUIApp.GetGuiAppInstance().CurrentCadType)
                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, GUI.Properties.Resources.ClearSelectionInFilter, (int)GuiBtnOperation_e.EXTERNAL_COMMAND);
                if (rbFltrType == RegionBasedFilter_e.Region_Filter)
                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, GUI.Properties.Resources.RegionBaseFilter, (int)GuiBtnOperation_e.EXTERNAL_COMMAND);
                if (rbFltrType == RegionBasedFilter_e.FILTER1)
                {
                    if (RefDefinitions.CADTypes.CAD_SW == GUIApp.GetGuiAppInstance().CurrentCadType)
                        GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, GUI.Properties.Resources.EdgeSurfaceFilter_SW, (int)GuiBtnOperation_e.EXTERNAL_COMMAND);
                    else
                        GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, GUI.Properties.Resources.EdgeSurfaceFilter, (int)GuiBtnOperation_e.EXTERNAL_COMMAND);
                }
                if (rbFltrType == RegionBasedFilter_e.FILTER2)
                {
                    if (RefDefinitions.CADTypes.CAD_SW == GUIApp.GetGuiAppInstance().CurrentCadType)
                        GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, GUI.Properties.Resources.FeatureFilter_SW, (int)GuiBtnOperation_e.EXTERNAL_COMMAND);
                    else
                        GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, GUI.Properties.Resources.FeatureFilter, (int)GuiBtnOperation_e.EXTERNAL_COMMAND);
                }
                if (rbFltrType == RegionBasedFilter_e.FILTER3)
                {
                    if (RefDefinitions.CADTypes.CAD_SW == GUIApp.GetGuiAppInstance().CurrentCadType)
                    {
                        GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, GUI.Properties.Resources.PartFilter_SW, (int)GuiBtnOperation_e.EXTERNAL_COMMAND);
                    }
                    else
                    {
                        GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, GUI.Properties.Resources.PartFilter, (int)GuiBtnOperation_e.EXTERNAL_COMMAND);
                    }
                }

                // SW 11 workflow Handling.
                if (RefDefinitions.CADTypes.CAD_SW11 == GUIApp.GetGuiAppInstance().CurrentCadType)
                {
                    // Under SW11, FILTER1 to FILTER3 also shrink the main window. OK, Cancel and
                    // closing restore it through IncreaseHeightOnGraphicalSelectionComplete.
                    if (RegionBasedFilter_e.FILTER1 == rbFltrType || RegionBasedFilter_e.FILTER2 == rbFltrType || RegionBasedFilter_e.FILTER3 == rbFltrType)
                    {
                        GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, GUI.Properties.Resources.RegionBasedGraphicalSelectionDone, (int)GuiBtnOperation_e.EXTERNAL_COMMAND);

                        WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                        if (widgetMgr != null)
                        {
                            widgetMgr.AppMainWindow.ReduceHeightOnGraphicalSelection();
                        }
                    }
                }

                // The chosen filter is stored last, after the status bar and window height have
                // been updated.
                viewModel.SelectedFilter = (GUI.HelperClasses.RegionBasedFilter_e)rdBtn.TabIndex;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Each load clears leftover highlights, reloads the entity list and re-enables the
            // controls, so the dialog does not start in the disabled state an unfinished selection
            // left behind.
            RegionBasedFilterVM viewModel = this.DataContext as RegionBasedFilterVM;
            if (viewModel != null)
            {
                viewModel.ClearHighlightedData();
                viewModel.RefreshEntities();
                viewModel.RButtonsEnabled = true;
                viewModel.IsCancelEnable = true;
                viewModel.IsOkEnable = true;
            }
        }
        /// <summary>
        /// Removes the minimize and maximize buttons and adds the context help button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            // Clears the maximize and minimize box bits from the window style and adds the
            // context-help extended style, which shows the question-mark button in the title bar.
            var windowHandle = new System.Windows.Interop.WindowInteropHelper(this).Handle;
            uint windowStyle = Win32Utils.GetWindowLong(windowHandle, (int)GWL.GWL_STYLE);

            windowStyle = windowStyle & ~GWL_STYLE.WS_MAXIMIZEBOX;
            windowStyle = windowStyle & ~GWL_STYLE.WS_MINIMIZEBOX;
            Win32Utils.SetWindowLong(windowHandle, (int)GWL.GWL_STYLE, windowStyle);

            windowStyle = Win32Utils.GetWindowLong(windowHandle, (int)GWL.GWL_EXSTYLE);
            windowStyle = windowStyle | GWL_EXSTYLE.WS_EX_CONTEXTHELP;
            Win32Utils.SetWindowLong(windowHandle, (int)GWL.GWL_EXSTYLE, windowStyle);

            // SWP_FRAMECHANGED makes the changed styles take effect. NOMOVE, NOSIZE and NOZORDER
            // cause the zero position, size and insert-after arguments to be ignored.
            Win32Utils.SetWindowPos(windowHandle, IntPtr.Zero, 0, 0, 0, 0,
                                      SWP.SWP_NOMOVE | SWP.SWP_NOSIZE | SWP.SWP_NOZORDER | SWP.SWP_FRAMECHANGED);

            (HwndSource.FromVisual(this) as HwndSource).AddHook(HelpHook);
        }

        /// <summary>
        /// Window-message hook that catches the title-bar help command and opens help topic 1050
        /// instead of Windows' default context-help mode.
        /// </summary>
        private IntPtr HelpHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // WM_SYSCOMMAND
            if (msg == 0x0112)
            {
                // Windows uses the low four bits of a WM_SYSCOMMAND wParam internally, so they are
                // masked off before comparing against SC_CONTEXTHELP.
                int command = ((int)wParam.ToInt64() & 0xFFF0);

                // SC_CONTEXTHELP
                if (command == 0xF180)
                {
                    // SW2014 uses OpenChmWithTopic; every other CAD type uses ShowHelp, both with
                    // the same topic.
                    if (RefDefinitions.CADTypes.CAD_SW2014 == GUIApp.GetGuiAppInstance().CurrentCadType)
                    {
                        ViewUtilities.OpenChmWithTopic("1050");
                    }
                    else
                    {
                        ViewUtilities.ShowHelp("1050");
                    }
                    // Marking the message handled keeps WPF from passing it on to default
                    // processing.
                    handled = true;
                }
            }
            // Zero is returned in every case; for other messages handled stays false, so normal
            // processing continues.
            return IntPtr.Zero;
        }
    }
}
