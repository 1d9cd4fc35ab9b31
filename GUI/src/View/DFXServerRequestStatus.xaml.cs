/*
 * Code-behind for a widget that shows server request responses in a DataGrid. The user can filter
 * the rows by a date range picked in a popup calendar, sort by any column, import rows marked
 * successful and cancel rows that are running or queued. Each handler casts the inherited
 * viewModel to DFXServerRequestStatusVM, returns early when that cast fails, and hands the real
 * work to the view model. The view model does the sorting, so this class keeps its own sort column
 * and direction and puts the header arrow back after each data update. The calendar handlers share
 * SelectedFromDate and IsCalendarDisplayModeChange so that a range start survives switches between
 * month and year views.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace GUI.View
{
    public partial class DFXServerRequestStatus : BaseWidgetControl
    {
        /// <summary>
        /// Column whose header arrow this view manages; the grid does not sort by itself, so its
        /// arrow state is rebuilt from this field and currentSortDirection.
        /// </summary>
        private DataGridColumn currentSortColumn;
        /// <summary>
        /// Direction put back on currentSortColumn by DataGrid_TargetUpdated after the bound items
        /// change.
        /// </summary>
        private ListSortDirection currentSortDirection;
        /// <summary>
        /// Last SelectedDates collection read from the calendar, by either the Apply handler or the
        /// selection-changed handler.
        /// </summary>
        private SelectedDatesCollection selectedDateRange = null;
        /// <summary>
        /// Start of the range being picked, kept so the range can be rebuilt after the calendar
        /// leaves month view and comes back.
        /// </summary>
        private DateTime SelectedFromDate;
        /// <summary>
        /// Set by CalendarDisplayModeChanged; tells CalenderSelectedDatesChanged that the next
        /// multi-date selection should stretch from SelectedFromDate rather than start a new range.
        /// </summary>
        private bool IsCalendarDisplayModeChange = false;
        /// <summary>
        /// Grid captured on its first load; OnUpdateStatusClick reads its first column, so that
        /// handler depends on OnDataGridLoaded having run first.
        /// </summary>
        private DataGrid refDataGrid;

        /// <summary>
        /// All framework arguments go to BaseWidgetControl, which holds the viewModel that every
        /// handler below casts.
        /// </summary>
        public DFXServerRequestStatus(UIntPtr docID, string strTitle, Window parentWnd, GuiFramework.RefDefinitions.WidgetWorkflow wdWorkflow, GuiFramework.RefDefinitions.WidgetCategory wdCategory, GuiFramework.RefDefinitions.WidgetType wdType, ViewModels.BaseWidgetControlVM inViewModel) :
        base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            InitializeComponent();
            // A NaN height lets WPF size the control from its content instead of a fixed value,
            // which matches GetHeight.
            this.Height = double.NaN;
        }

        /// <summary>
        /// This function returns the height of the view. This function may be called to specify the height for width control.
        /// Only one width control needs to specify the height
        /// </summary>
        /// <returns> the specified height of this view</returns>
        public override double GetHeight()
        {
            // NaN means no fixed height, so the layout measures this view from its content.
            return double.NaN;
        }

        /// <summary>
        /// On status textblock Preview mouse left button down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStatusTextBlock_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ViewModels.DFXServerRequestStatusVM viewModel = this.viewModel as ViewModels.DFXServerRequestStatusVM;
            if (viewModel == null)
                return;

            TextBlock statusTextBlock = sender as TextBlock;
            // Only a cell whose text is exactly "Successful" (case-sensitive) triggers an import;
            // clicks on other statuses do nothing.
            if (statusTextBlock.Text.Equals("Successful"))
            {          
                // The click may land on an element nested inside the cell, so the code walks up
                // from the original source to the row; the row's DataContext is the response
                // record to import.
                DataGridRow dataGridRow = GuiFramework.ViewUtilities.FindAncestor<DataGridRow>((DependencyObject)e.OriginalSource);
                if (dataGridRow != null)
                {        
                    DFXServerResponseData data = dataGridRow.DataContext as DFXServerResponseData;
                    if (data != null)
                    {
                        viewModel.import(data);                   
                    }                  
                }           
            }
        }

        /// <summary>
        /// On Update Status button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateStatusClick(object sender, RoutedEventArgs e)
        {
            ViewModels.DFXServerRequestStatusVM viewModel = this.viewModel as ViewModels.DFXServerRequestStatusVM;
            if (viewModel == null)
                return;

            // Sets the remembered sort back to the first column descending, the same default
            // OnDataGridLoaded sets, so DataGrid_TargetUpdated shows that arrow once the refreshed
            // rows arrive.
            currentSortColumn = this.refDataGrid.Columns[0];
            currentSortDirection = ListSortDirection.Descending;

            viewModel.RefreshDashBoard();
        }

        /// <summary>
        /// On Clear Search click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClearSearchClick(object sender, RoutedEventArgs e)
        {
            ViewModels.DFXServerRequestStatusVM viewModel = this.viewModel as ViewModels.DFXServerRequestStatusVM;
            if (viewModel == null)
                return;

            viewModel.ClearFilter();
        }

        /// <summary>
        /// On Apply date filter Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnApplyDateFilterClick(object sender, RoutedEventArgs e)
        {
            ViewModels.DFXServerRequestStatusVM viewModel = this.viewModel as ViewModels.DFXServerRequestStatusVM;
            if (viewModel == null)
                return;

            Button button = sender as Button;
            if (button != null)
            {
                // Relies on the XAML nesting: the button sits two StackPanels below the panel
                // whose first child is the calendar.
                StackPanel mainStackPanel = (button.Parent as StackPanel).Parent as StackPanel;
                if (mainStackPanel != null)
                {
                    Calendar calendar = mainStackPanel.Children[0] as Calendar;
                    if (calendar != null)
                    {
                        selectedDateRange = calendar.SelectedDates;
                        if (selectedDateRange != null)
                        {
                            // Compares the first and last selected dates, and an empty selection
                            // counts as 0. Picking the 3rd through the 7th gives a negative result
                            // and applies the filter; a single day compares equal to itself, gives
                            // 0 and shows the no-valid-date message.
                            int compareStartAndEndDates = selectedDateRange.Count > 0 ? DateTime.Compare(selectedDateRange[0], selectedDateRange[selectedDateRange.Count - 1]) : 0;
                            if (compareStartAndEndDates < 0)
                            {
                                GuiFramework.Log.WriteLog(GuiFramework.LogCategory.DEBUG, "Date filter initialized");
                                // The view model receives the range ends before ApplyDateFilter
                                // runs, so the filter uses the new dates.
                                viewModel.FromDate = selectedDateRange[0];
                                viewModel.ToDate = selectedDateRange[selectedDateRange.Count - 1];
                                viewModel.ApplyDateFilter();
                                GuiFramework.Log.WriteLog(GuiFramework.LogCategory.DEBUG, "Date filter applied successfully");
                            }
                            else
                            {
                                // The warning is owned by this document's main window when a
                                // widget manager exists; otherwise it is shown with no owner.
                                GuiFramework.WidgetManager mgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                                Window owningWindow = mgr != null ? mgr.AppMainWindow : null;

                                GuiMessageBox.Show(owningWindow, Properties.Resources.MsgNoValidDateSelected, Properties.Resources.MainWindowTitle,
                                MessageBoxButton.OK);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// On Reset date filter click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnResetDateFilterClick(object sender, RoutedEventArgs e)
        {
            ViewModels.DFXServerRequestStatusVM viewModel = this.viewModel as ViewModels.DFXServerRequestStatusVM;
            if (viewModel == null)
                return;
            // Log lines around the call mark where a reset starts and ends in the debug log.
            GuiFramework.Log.WriteLog(GuiFramework.LogCategory.DEBUG, "Date filter reset started");

            viewModel.ResetDateFilter();

            GuiFramework.Log.WriteLog(GuiFramework.LogCategory.DEBUG, "Date filter reset completed");
        }

        /// <summary>
        /// On Cancel date filter click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCancelDateFilterClick(object sender, RoutedEventArgs e)
        {
            ViewModels.DFXServerRequestStatusVM viewModel = this.viewModel as ViewModels.DFXServerRequestStatusVM;
            if (viewModel == null)
                return;

            // Hiding the panel through the view model closes the popup; the filter dates are left
            // as they were.
            viewModel.IsCalenderPanelVisible = false;
            GuiFramework.Log.WriteLog(GuiFramework.LogCategory.DEBUG, "Calendar is closed");
        }

        /// <summary>
        /// On Calender button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CalenderButtonClick(object sender, RoutedEventArgs e)
        {
            Button CalenderButton = sender as Button;
            if (CalenderButton != null)
            {
                ViewModels.DFXServerRequestStatusVM viewModel = this.viewModel as ViewModels.DFXServerRequestStatusVM;
                if (viewModel == null)
                    return;

                // Screen coordinates of the button's top-left corner are the anchor for the popup.
                Point locationFromScreen = CalenderButton.PointToScreen(new Point(0, 0));             

                GuiFramework.Log.WriteLog(GuiFramework.LogCategory.DEBUG, "Calendar is opened");

                // Builds an "x,y,0,0" placement string where x is the button's right edge plus the
                // horizontal offset constant and y is its bottom edge. For example, a button at
                // screen (100,50) with Width 20 and Height 24 gives x = 120 + offset and y = 74.
                viewModel.CalenderPopupPlacement = (locationFromScreen.X + CalenderButton.Width + GuiFramework.RefDefinitions.Constants.HorizontalOffset).ToString() + "," + (locationFromScreen.Y + CalenderButton.Height).ToString() + ",0,0";
                // Showing the panel opens the popup, and Popup_Opened then preselects the current
                // filter range.
                viewModel.IsCalenderPanelVisible = true;
               
            }
        }

        /// <summary>
        /// On Calender Selected dates changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CalenderSelectedDatesChanged(object sender, SelectionChangedEventArgs e)
        {
            Calendar calender = sender as Calendar;
            if (calender != null)
            {
                // Outside a view switch, every new selection is taken as the possible start of a
                // range.
                if (IsCalendarDisplayModeChange == false)
                {
                    SelectedFromDate = calender.SelectedDate.Value;
                }
                // After a display-mode switch, a multi-date selection is rebuilt from the
                // remembered start to the newly selected last date, so a range can span months
                // picked from the year view. The flag is cleared before AddRange, so the selection
                // event that AddRange raises is handled as an ordinary selection.
                if (calender.SelectedDates.Count > 1 && IsCalendarDisplayModeChange == true)
                {
                    DateTime? SelectedToDateWithTime = calender.SelectedDates[calender.SelectedDates.Count - 1];
                    IsCalendarDisplayModeChange = false;
                    calender.SelectedDates.AddRange(SelectedFromDate, SelectedToDateWithTime.Value);
                }
                else if (calender.SelectedDates.Count <= 1 && IsCalendarDisplayModeChange == true)
                {
                    // If only one date is selected after a view switch, that date becomes the new
                    // start and the flag stays set for the next pick.
                    SelectedFromDate = calender.SelectedDate.Value;
                }
                // Keeps the latest selection, the same collection the Apply handler later reads
                // from the calendar.
                selectedDateRange = calender.SelectedDates;
            }

            // The calendar keeps mouse capture after a selection; releasing it lets the next click
            // reach other controls, such as the Apply button, directly.
            Mouse.Capture(null);
        }
       
        /// <summary>
        /// On Display mode Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CalendarDisplayModeChanged(object sender, CalendarModeChangedEventArgs e)
        {
            Calendar calender = sender as Calendar;
            if (calender != null)
            {
                // When the calendar returns to month view, the remembered start date is selected
                // again to anchor the range.
                if (calender.DisplayMode == CalendarMode.Month)
                {
                    calender.SelectedDate = SelectedFromDate;
                }
              
                // Set on every mode change, including into year or decade view, so the next
                // selection is handled as a range end.
                IsCalendarDisplayModeChange = true;
            }
        }

        /// <summary>
        /// On Popup Opened
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Popup_Opened(object sender, EventArgs e)
        {
            ViewModels.DFXServerRequestStatusVM vm = this.viewModel as ViewModels.DFXServerRequestStatusVM;
            if (vm == null)
                return;

            Popup popup = sender as Popup;
            if (popup != null)
            {
                // Relies on the popup layout: a Border holding a StackPanel whose first child is
                // the calendar.
                StackPanel stackPanel = (popup.Child as Border).Child as StackPanel;
                if (stackPanel != null)
                {
                    Calendar calendar = stackPanel.Children[0] as Calendar;
                    if (calendar != null)
                    {
                        try
                        {
                            GuiFramework.Log.WriteLog(GuiFramework.LogCategory.DEBUG, "Calendar date selection started");

                            // Preselects the current filter range each time the popup opens; any
                            // exception from AddRange is caught and logged instead of escaping the
                            // Opened event.
                            calendar.SelectedDates.AddRange(vm.FromDate, vm.ToDate);

                            GuiFramework.Log.WriteLog(GuiFramework.LogCategory.DEBUG, "Calendar date selection completed");
                        }

                        catch
                        {
                            GuiFramework.Log.WriteLog(GuiFramework.LogCategory.ERROR, "Error in Calendar opening");
                        }                                
                    }
                }               
            }
        }

        /// <summary>
        /// On Datagrid Sorting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDataGridSorting(object sender, DataGridSortingEventArgs e)
        {
            // Marking the event handled stops the grid's built-in sort, so the view model's order
            // is the only one applied.
            e.Handled = true;

            string sSortColumn = string.Empty;

            ViewModels.DFXServerRequestStatusVM viewModel = this.viewModel as ViewModels.DFXServerRequestStatusVM;
            if (viewModel == null)
                return;

            sSortColumn = e.Column.SortMemberPath;
            // Any state other than Ascending (null or Descending) becomes Ascending, so the first
            // click on a column sorts ascending and later clicks toggle. For example, Descending
            // turns into Ascending, and Ascending turns into Descending.
            ListSortDirection newSortDirection = e.Column.SortDirection != ListSortDirection.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending;
            bool sortAscending = newSortDirection == ListSortDirection.Ascending;

            viewModel.Sort(sSortColumn, sortAscending);
            
            // Clears the old column's arrow before the new one is set; if the same column was
            // clicked, the next line sets it again.
            currentSortColumn.SortDirection = null;
            e.Column.SortDirection = newSortDirection;
            currentSortColumn = e.Column;
            // Saved so DataGrid_TargetUpdated can restore the arrow after the sorted data is
            // bound.
            currentSortDirection = newSortDirection;
            GuiFramework.Log.WriteLog(GuiFramework.LogCategory.DEBUG, "Column sorting ended");
        }

        /// <summary>
        /// On Datagrid loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDataGridLoaded(object sender, RoutedEventArgs e)
        {
            DataGrid dg = sender as DataGrid;
            if (dg != null)
            {
                try
                {
                    // Only the first load sets the default arrow and stores the grid; later Loaded
                    // events keep the sort column chosen earlier.
                    if (currentSortColumn == null)
                    {
                        dg.Columns[0].SortDirection = ListSortDirection.Descending;
                        this.refDataGrid = dg;
                    }

                    // Reads back the one column that shows an arrow; Single throws unless exactly
                    // one column has a direction, and that case is caught and logged.
                    currentSortColumn = (from c in dg.Columns where c.SortDirection != null select c).Single();
                    currentSortDirection = currentSortColumn.SortDirection.Value;
                }
                catch
                {
                    GuiFramework.Log.WriteLog(GuiFramework.LogCategory.ERROR, "Error in column sorting");
                }
            }
        }

        /// <summary>
        /// On Datagrid target updated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGrid_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            // A new ItemsSource can clear the column arrows, so the remembered direction is set
            // again after each binding update.
            if (currentSortColumn != null)
            {
                currentSortColumn.SortDirection = currentSortDirection;
            }
        }

        /// <summary>
        /// On Grid loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Right-clicking a running or queued status adds a Cancel Request item to that text
        /// block's context menu and opens the menu.
        /// </summary>
        private void TextBlock_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            ViewModels.DFXServerRequestStatusVM viewModel = this.viewModel as ViewModels.DFXServerRequestStatusVM;
            if (viewModel == null)
                return;

            TextBlock statusTextBlock = sender as TextBlock;
                if (statusTextBlock.Text.Equals("Running") || statusTextBlock.Text.Equals("Queued"))
                {
                    // The item is added only when the menu has none with that header, so repeated
                    // right-clicks do not create duplicates.
                    if (!(e.OriginalSource as TextBlock).ContextMenu.Items.OfType<MenuItem>().Any(m => "Cancel Request".Equals(m.Header)))
                    {
                        MenuItem cancelRequestItem = new MenuItem();
                        cancelRequestItem.Header = ("Cancel Request");
                        cancelRequestItem.Click += new RoutedEventHandler(OnCancelRequestMenuItemClick);
                        (e.OriginalSource as TextBlock).ContextMenu.Items.Add(cancelRequestItem); 
                    }
                    (e.OriginalSource as TextBlock).ContextMenu.IsOpen = true;
                    // Handling the event stops the default right-click processing, because the
                    // menu has already been opened here.
                    e.Handled = true; 
                }
        }

        /// <summary>
        /// OnCancelRequestMenuItemClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCancelRequestMenuItemClick(object sender, RoutedEventArgs e)
        {
            ViewModels.DFXServerRequestStatusVM viewModel = this.viewModel as ViewModels.DFXServerRequestStatusVM;
            if (viewModel == null)
                return;

            MenuItem menuItem = sender as MenuItem;
            if (menuItem != null)
            {
                GuiFramework.WidgetManager mgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                Window owningWindow = mgr != null ? mgr.AppMainWindow : null;

                // Asks for confirmation first; any answer other than Yes stops the cancellation.
                MessageBoxResult result = GuiMessageBox.Show(owningWindow, Properties.Resources.MsgCancelRequestConfirmation, Properties.Resources.titleWarning,
                MessageBoxButton.YesNo);

                if (result != MessageBoxResult.Yes)
                    return;
                // The menu item's TemplatedParent is expected to be a ContentPresenter whose
                // DataContext is the row's record; if either lookup fails, nothing is cancelled.
                ContentPresenter obj = menuItem.TemplatedParent as ContentPresenter;
                if (obj != null)
                {        
                    DFXServerResponseData data = obj.DataContext as DFXServerResponseData;
                    if (data != null)
                    {
                        // Both status checks lead to the same CancelRequest call; a record that
                        // matches neither check is left alone.
                        if (data.RequestStatusInfo.Equals("Running"))
                        {
                            viewModel.CancelRequest(data);
                        }
                        else if (data.RequestStatus.Equals("Queued"))
                        {
                            viewModel.CancelRequest(data);
                        }
                    }                   
                }            
            }
        }
        /// <summary>
        /// Keeps the context menu open only for running or queued statuses and closes it for all
        /// others.
        /// </summary>
        private void TextBlock_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            TextBlock statusTextBlock = sender as TextBlock;
            if (statusTextBlock != null)
            {
                if (statusTextBlock.Text.Equals("Running") || statusTextBlock.Text.Equals("Queued"))
                    statusTextBlock.ContextMenu.IsOpen = true;
                else
                    statusTextBlock.ContextMenu.IsOpen = false;
            }

            // Handled in every case, including when the sender is not a TextBlock, so the
            // framework does not open the menu by itself.
            e.Handled = true; 
        }
    }
}
