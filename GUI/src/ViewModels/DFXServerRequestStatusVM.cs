/*
 * Backs a paged, sortable grid of server request-status records with a date-range filter and a
 * free-text search. Records come in through OnUpdate or BindStatusData and are stored in
 * AllDataList. GetDataFromDateRange narrows them to DateFilteredDataList, and a non-empty search
 * narrows that list further into SearchFilterDataList. RefreshPagingData feeds the grid:
 * GetPagingData uses the search list when search text is set and the date list otherwise, sorts it
 * by sortColumn and direction, and cuts one page of PagingConstant rows starting at startIndex
 * into RequestStatusInfoList. Import, refresh and cancel actions are sent as hints through the
 * widget manager, and a cancel-complete hint handled in OnUpdate marks the row that CancelRequest
 * remembered.
 */
namespace GUI.ViewModels
{
    #region Directives
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using GUI.HelperClasses;
    using GUI.View;
    using GUI.Interface;
    using GuiFramework;
    using GuiFramework.RefDefinitions;
    #endregion

    /// <summary>
    /// DFX Server Request Status View Model
    /// </summary>
    internal class DFXServerRequestStatusVM : BaseWidgetControlVM
    {
        #region Internal Variables
        /// <summary>
        /// Every record from the last bind, and the source for all date filtering; BindStatusData
        /// replaces this collection rather than changing it.
        /// </summary>
        private ObservableCollection<DFXServerResponseData> AllDataList;

        /// <summary>
        /// Records of AllDataList whose RequestedDate lies inside fromDate..toDate, both ends
        /// inclusive; the grid shows these when the search text is empty, and the grid rows are
        /// these same objects.
        /// </summary>
        private ObservableCollection<DFXServerResponseData> DateFilteredDataList;

        /// <summary>
        /// Copies, made through the copy constructor, of the DateFilteredDataList items that match
        /// the search text; this list is emptied whenever the search text is cleared.
        /// </summary>
        private List<DFXServerResponseData> SearchFilterDataList;
        #endregion

        #region Private Variables

        /// <summary>
        /// Zero-based index of the first row on the current page; StartIndex shows it one-based.
        /// </summary>
        private int startIndex = 0;

        /// <summary>
        /// DefaultToDate and DefaultFromDate hold the range that ResetDateFilter restores;
        /// BindStatusData overwrites them with the newest and oldest RequestedDate in the data.
        /// </summary>
        private DateTime DefaultToDate;

        private DateTime DefaultFromDate;

        /// <summary>
        /// Rows per page; paging, both commands and EndIndex all use this value.
        /// </summary>
        private int PagingConstant = 15;

        private ICommand previousCommand;

        private ICommand nextCommand;

        private ObservableCollection<DFXServerResponseData> requestStatusInfoList;

        /// <summary>
        /// Column key for the switch in GetPagingData; it must match one of the case labels there.
        /// </summary>
        private string sortColumn = "RequestIDNumber";

        /// <summary>
        /// False means descending: GetPagingData reverses the ascending order.
        /// </summary>
        private bool IsAscendingFlag = false;

        private System.Windows.Visibility msgTextblockVisibility;

        private System.Windows.Visibility dashboardVisibility;

        /// <summary>
        /// Row count of the active list, written by RefreshPagingData through the out parameter of
        /// GetPagingData; the commands and EndIndex read it, so it stays 0 until the first refresh.
        /// </summary>
        private int totalItems = 0;

        private string pagingText = string.Empty;

        private string selectedDateRangeText = string.Empty;

        private System.Windows.Visibility clearButtonVisibility;

        private string searchTextBoxText = string.Empty;

        private DateTime fromDate;

        private DateTime toDate;

        /// <summary>
        /// startDate and endDate hold the span of the loaded data after a bind, oldest to newest
        /// RequestedDate; fromDate and toDate hold the chosen filter.
        /// </summary>
        private DateTime startDate;

        private DateTime endDate;
        private string calenderPopupPlacement;
        private bool isCalenderPanelVisible;
        /// <summary>
        /// Index of the row a cancel was requested for, in whichever list was active at that
        /// moment; it is read back when the cancel-complete hint arrives.
        /// </summary>
        private int SelectedRowIndex = 0;
        #endregion

        public DFXServerRequestStatusVM()
        {
            requestStatusInfoList = new ObservableCollection<DFXServerResponseData>();
            AllDataList = new ObservableCollection<DFXServerResponseData>();
            DateFilteredDataList = new ObservableCollection<DFXServerResponseData>();
            SearchFilterDataList = new List<DFXServerResponseData>();
            dashboardVisibility = Visibility.Visible;
            msgTextblockVisibility = Visibility.Collapsed;
            // Hiding Clear button in DFX Server Dashboard UI
            clearButtonVisibility = Visibility.Collapsed;
            // Before any data is bound, the defaults and the Start/End span cover the last seven
            // days up to now; fromDate and toDate keep DateTime's default value until
            // BindStatusData sets them.
            DefaultToDate = endDate = DateTime.Now;
            DefaultFromDate = DefaultToDate.AddDays(-7);
            startDate = DefaultFromDate = DefaultToDate.AddDays(-7);
            isCalenderPanelVisible = false;
        }

        #region Public Properties
        public ObservableCollection<DFXServerResponseData> RequestStatusInfoList
        {
            get
            {
                return requestStatusInfoList;
            }
            set
            {
                requestStatusInfoList = value;
                NotifyPropertyChanged("RequestStatusInfoList");
            }
        }

        public Visibility MsgTextBlockVisibility
        {
            get
            {
                return msgTextblockVisibility;
            }
            set
            {
                msgTextblockVisibility = value;
                NotifyPropertyChanged("MsgTextBlockVisibility");
            }
        }

        public Visibility DashboardVisibility
        {
            get
            {
                return dashboardVisibility;
            }
            set
            {
                dashboardVisibility = value;
                NotifyPropertyChanged("DashboardVisibility");
            }
        }

        public Visibility ClearButtonVisibility
        {
            get
            {
                return clearButtonVisibility;
            }
            set
            {
                clearButtonVisibility = value;
                NotifyPropertyChanged("ClearButtonVisibility");
            }
        }

        public DateTime FromDate
        {
            get
            {
                return fromDate;
            }

            set
            {
                fromDate = value;
                NotifyPropertyChanged("FromDate");
            }
        }

        public DateTime ToDate
        {
            get
            {
                return toDate;
            }

            set
            {
                toDate = value;
                NotifyPropertyChanged("ToDate");
            }
        }

        public DateTime StartDate
        {
            get
            {
                return startDate;
            }

            set
            {
                startDate = value;
                NotifyPropertyChanged("StartDate");
            }
        }

        public DateTime EndDate
        {
            get
            {
                return endDate;
            }

            set
            {
                endDate = value;
                NotifyPropertyChanged("EndDate");
            }
        }

        /// <summary>
        /// One-based for display: a startIndex of 30 shows as 31.
        /// </summary>
        public int StartIndex
        {
            get
            {
                return startIndex+1;
            }
        }

        public int EndIndex
        {
            get
            {
                // Last row number on the page, capped by totalItems. With startIndex 30, page size
                // 15 and 40 items, 45 is not below 40, so the result is 40. With no items this
                // gives 0 while StartIndex gives 1.
                return startIndex + PagingConstant < totalItems ? startIndex + PagingConstant : totalItems;
            }
        }


        public ICommand PreviousCommand
        {
            get
            {
                if (this.previousCommand == null)
                {
                    // Created once on first access; the can-execute check keeps startIndex from
                    // going below zero, so moving from 15 to 0 is allowed but moving back from 0
                    // is not.
                    this.previousCommand = new RelayCommand(
                        param =>
                        {
                            startIndex -= PagingConstant;
                            RefreshPagingData();
                        },
                        param => startIndex - PagingConstant >= 0 ? true : false
                        );
                }

                return this.previousCommand;
            }
        }

        public ICommand NextCommand
        {
            get
            {
                if (this.nextCommand == null)
                {
                    // Enabled only while the next page would start inside the list: at startIndex
                    // 30 with 40 items, 45 < 40 fails, so Next is disabled on the last page.
                    this.nextCommand = new RelayCommand(
                        param =>
                        {
                            startIndex += PagingConstant;
                            RefreshPagingData();

                        },
                        param => startIndex + PagingConstant < totalItems ? true : false);
                }

                return this.nextCommand;
            }
        }

        public string PagingText
        {
            get
            {
                return pagingText;
            }

            set
            {
                pagingText = value;
                NotifyPropertyChanged("PagingText");
            }
        }
        public string CalenderPopupPlacement
        {
            get
            {
                return calenderPopupPlacement;
            }
            set
            {
                calenderPopupPlacement = value;
                NotifyPropertyChanged("CalenderPopupPlacement");
            }
        }
        public bool IsCalenderPanelVisible
        {
            get
            {
                return isCalenderPanelVisible;
            }
            set
            {
                isCalenderPanelVisible = value;
                NotifyPropertyChanged("IsCalenderPanelVisible");
            }
        }
        public string SelectedDateRangeText
        {
            get
            {
                return selectedDateRangeText;
            }

            set
            {
                selectedDateRangeText = value;
                NotifyPropertyChanged("SelectedDateRangeText");
            }
        }

        public string SearchTextBoxText
        {
            get
            {
                return searchTextBoxText;
            }

            set
            {
                searchTextBoxText = value;
                NotifyPropertyChanged("SearchTextBoxText");
                // Any value other than the empty string, including null, takes the filtering
                // branch; ClearFilter sets "" to reach the else branch.
                if (value != "")
                {
                    string searchText = searchTextBoxText != null ? searchTextBoxText.ToLower() : searchTextBoxText;
                    // Case-insensitive substring match over seven text fields of the date-filtered
                    // rows only, so a search never reaches records outside the current date range.
                    var filteredList = DateFilteredDataList.Where(x => x.RequestID.ToLower().Contains(searchText) ||
                        x.ModelName.ToLower().Contains(searchText) ||
                         x.RuleConfigFilePath.ToLower().Contains(searchText) ||
                         x.RequestStatus.ToLower().Contains(searchText) ||
                         x.RequestedDate.ToLower().Contains(searchText) ||
                         x.RequestedTime.ToLower().Contains(searchText) ||
                         x.ModelPLMRevision.ToLower().Contains(searchText)).ToList();
                    // The matches are copied, so rows shown during a search are not the objects
                    // held in DateFilteredDataList; for this reason CancelRequest finds them by
                    // RequestID.
                    SearchFilterDataList = filteredList.Select(x => new DFXServerResponseData(x)).ToList();
                    // A new search returns to the first page, while clearing the search below
                    // keeps the current startIndex.
                    startIndex = 0;
                    RefreshPagingData();
                    // The backing field is set without a notification; the single
                    // NotifyPropertyChanged after the branch covers both cases.
                    clearButtonVisibility = Visibility.Visible;
                }
                else
                {
                    SearchFilterDataList = new List<DFXServerResponseData>();
                    RefreshPagingData();
                    clearButtonVisibility = Visibility.Collapsed;
                }
                NotifyPropertyChanged("ClearButtonVisibility");
            }
        }
        #endregion

        #region Public Methods
        public void BindStatusData(List<DFXServerResponseData> responseList, bool isImported)
        {
            // Null or empty input only switches the view to the message and leaves the previous
            // data and filters in place.
            if (responseList != null && responseList.Count > 0)
            {
                AllDataList = new ObservableCollection<DFXServerResponseData>(responseList);
                ObservableCollection<DFXServerResponseData> observableCollection = new ObservableCollection<DFXServerResponseData>();
                // Sorting the "yyyy-MM-dd" strings orders them by date, so after the reverse,
                // element 0 holds the newest RequestedDate, which becomes toDate; GetFromDate
                // takes the oldest.
                observableCollection = new ObservableCollection<DFXServerResponseData>(AllDataList.OrderBy(p => p.RequestedDate));
                observableCollection = new ObservableCollection<DFXServerResponseData>(observableCollection.Reverse());
                toDate = DateTime.ParseExact(observableCollection[0].RequestedDate, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                fromDate = GetFromDate();
                // The full data span becomes both the reset default and the Start/End span, so the
                // first view after a bind shows every record.
                this.DefaultFromDate = startDate = this.fromDate;
                this.DefaultToDate = endDate = this.toDate;

                // Resets to the first page, sorted by RequestIDNumber in descending order, before
                // the first refresh.
                startIndex = 0;
                sortColumn = "RequestIDNumber";
                IsAscendingFlag = false;
                DateFilteredDataList = new ObservableCollection<DFXServerResponseData>(GetDataFromDateRange());
                RefreshPagingData();
                MsgTextBlockVisibility = Visibility.Collapsed;
                DashboardVisibility = Visibility.Visible;
                // The field is written directly and notified at the end of the method. ClearFilter
                // then empties the search text, and its setter refreshes the page again against
                // the date list.
                selectedDateRangeText = DateFilterText();
                ClearFilter();
            }
            else
            {
                MsgTextBlockVisibility = Visibility.Visible;
                DashboardVisibility = Visibility.Collapsed;
            }
            // These notifications are sent in both branches, so bound views re-read the dates and
            // texts even when the no-data message is shown.
            NotifyPropertyChanged("FromDate");
            NotifyPropertyChanged("ToDate");
            NotifyPropertyChanged("PagingText");
            NotifyPropertyChanged("SelectedDateRangeText");
            NotifyPropertyChanged("StartDate");
            NotifyPropertyChanged("EndDate");
        }

        /// <summary>
        /// Needs a non-empty AllDataList, because it indexes element 0. It returns the oldest date,
        /// found by the string order of the yyyy-MM-dd values.
        /// </summary>
        public DateTime GetFromDate()
        {
            ObservableCollection<DFXServerResponseData> observableCollection = new ObservableCollection<DFXServerResponseData>();
            observableCollection = new ObservableCollection<DFXServerResponseData>(AllDataList.OrderBy(p => p.RequestedDate));

            // return first ele for fromdate
            return DateTime.ParseExact(observableCollection[0].RequestedDate, "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        public List<DFXServerResponseData> GetDataFromDateRange()
        {
            // Each RequestedDate is parsed as midnight and compared with fromDate and toDate as
            // full DateTime values. A fromDate carrying a time after midnight therefore leaves out
            // that day's records, and a string in another format throws FormatException.
            var filteredList = AllDataList.Where(x => DateTime.ParseExact(x.RequestedDate, "yyyy-MM-dd", CultureInfo.InvariantCulture) >= fromDate
                                    && DateTime.ParseExact(x.RequestedDate, "yyyy-MM-dd", CultureInfo.InvariantCulture) <= toDate);
            return new List<DFXServerResponseData>(filteredList);
        }
                

        /// <summary>
        /// Applies whatever FromDate and ToDate the view has set: it closes the calendar, rebuilds
        /// the date list, returns to page one and clears the search, whose setter refreshes the
        /// page again.
        /// </summary>
        public void ApplyDateFilter()
        {
            IsCalenderPanelVisible = false;
            DateFilteredDataList = new ObservableCollection<DFXServerResponseData>(GetDataFromDateRange());
            startIndex = 0;
            RefreshPagingData();
            SelectedDateRangeText = DateFilterText();
            ClearFilter();
        }

        /// <summary>
        /// Restores the range from the last bind, or the seven-day range set at construction if
        /// nothing was bound, through the notifying setters, then rebuilds the view the same way
        /// ApplyDateFilter does.
        /// </summary>
        public void ResetDateFilter()
        {
            IsCalenderPanelVisible = false;
            ToDate = DefaultToDate;
            FromDate = DefaultFromDate;
            startIndex = 0;
            DateFilteredDataList = new ObservableCollection<DFXServerResponseData>(GetDataFromDateRange());
            RefreshPagingData();
            SelectedDateRangeText = DateFilterText();
            ClearFilter();
        }

        public void ClearFilter()
        {
            SearchTextBoxText = "";
        }
                
        /// <summary>
        /// The display format is day-month-year, unlike the stored yyyy-MM-dd strings.
        /// </summary>
        public string DateFilterText()
        {
            return fromDate.ToString("dd-MM-yyyy") + " - " + toDate.ToString("dd-MM-yyyy");
        }

        /// <summary>
        /// The page position is kept, so after a sort the same row numbers are shown from the newly
        /// ordered list.
        /// </summary>
        public void Sort(string sortColumn, bool ascending)
        {
            this.sortColumn = sortColumn;
            IsAscendingFlag = ascending;
            RefreshPagingData();
        }

        /// <summary>
        /// For example "31 - 40 / 40"; with an empty list it reads "1 - 0 / 0".
        /// </summary>
        public string GetPagingText()
        {
            return StartIndex.ToString() + " - " + EndIndex.ToString() + " / " + totalItems.ToString();
        }

        public void RefreshPagingData()
        {
            // GetPagingData writes totalItems before GetPagingText reads it, so this order must
            // stay.
            RequestStatusInfoList = GetPagingData(startIndex, PagingConstant, sortColumn, IsAscendingFlag, out totalItems);

            PagingText = GetPagingText();
        }

        /// <summary>
        /// Paging and sorting come from the parameters, but the choice of list comes from
        /// searchTextBoxText and the filtered lists on the instance.
        /// </summary>
        public ObservableCollection<DFXServerResponseData> GetPagingData(int start, int itemCount, string sortColumn, bool ascending, out int totalItems)
        {
            ObservableCollection<DFXServerResponseData> orderedList = new ObservableCollection<DFXServerResponseData>();
            ObservableCollection<DFXServerResponseData> dataList = new ObservableCollection<DFXServerResponseData>();
            if (!string.IsNullOrEmpty(searchTextBoxText))
            {
                dataList = new ObservableCollection<DFXServerResponseData>(SearchFilterDataList);
            }
            else
            {
                dataList = DateFilteredDataList;
            }

            // Counted from the active list before sorting.
            totalItems = dataList.Count;

            switch (sortColumn)
            {
                case "RequestIDNumber":
                    orderedList = new ObservableCollection<DFXServerResponseData>(dataList.OrderBy(p => p.RequestIDNumber));
                    break;
                case "ModelName":
                    orderedList = new ObservableCollection<DFXServerResponseData>(dataList.OrderBy(p => p.ModelName));
                    break;
                case "RuleConfigFilePath":
                    orderedList = new ObservableCollection<DFXServerResponseData>(dataList.OrderBy(p => p.RuleConfigFilePath));
                    break;
                case "RequestStatus":
                    orderedList = new ObservableCollection<DFXServerResponseData>(dataList.OrderBy(p => p.RequestStatus));
                    break;
                case "RequestedDate":
                    orderedList = new ObservableCollection<DFXServerResponseData>(dataList.OrderBy(p => p.RequestedDate));
                    break;
                case "RequestedTime":
                    orderedList = new ObservableCollection<DFXServerResponseData>(dataList.OrderBy(p => p.RequestedTime));
                    break;
                case "ModelPLMRevision":
                    orderedList = new ObservableCollection<DFXServerResponseData>(dataList.OrderBy(p => p.ModelPLMRevision));
                    break;

                default:
                    break;
            }

            // Descending order is the ascending result reversed, so rows with equal keys also
            // appear in reversed order.
            orderedList = ascending == true ? orderedList : new ObservableCollection<DFXServerResponseData>(orderedList.Reverse());

            ObservableCollection<DFXServerResponseData> pagingData = new ObservableCollection<DFXServerResponseData>();

            // Copies rows from start up to start+itemCount-1 while below totalItems: start 30,
            // count 15 and 40 items give rows 30 to 39, ten rows.
            for (int i = start; i < start + itemCount && i < totalItems; i++)
            {
                pagingData.Add(orderedList[i]);
            }

            return pagingData;
        }
                        
        /// <summary>
        /// Imports the request data and opens in Import UI
        /// </summary>
        /// <param name="iServerResponseData"></param>
        public void import(DFXServerResponseData iServerResponseData)
        {
            GuiFramework.WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            DocumentDataManager docmentManager = GUIApp.GetGuiAppInstance().GetDocument(DocID);

            // Runs only when no import is in progress and a widget manager exists for this
            // document.
            if (dataModel.IsImportInProgress == false)
            {
                if (widgetManager != null)
                {
                    System.Windows.Input.Mouse.SetCursor(System.Windows.Input.Cursors.Wait);
                    MainWindowVM mainWindowVM = widgetManager.AppMainWindow.ViewModel as MainWindowVM;
                    // When CanImport is false, a message box is shown instead of importing.
                    bool proceedWithImport = mainWindowVM.CanImport;
                    if (proceedWithImport == true)
                    {
                        // The import hint carries the RequestID and returns a folder name; a null
                        // or empty result ends the import at this point.
                        string folderName = widgetManager.OnUpdate(new Hint(HintType.DFX_IMPORT_FROM_SERVER), DocID,iServerResponseData.RequestID) as string;
                        if (folderName != null && folderName != "")
                        {
                            // Switches to tab index 2, then passes the folder and the record to
                            // the import view model.
                            mainWindowVM.SelectedTabIndex = 2;
                            mainWindowVM.viewModelImportExport.ImportData(folderName,iServerResponseData);
                            System.Windows.Input.Mouse.SetCursor(null);
                        }
                    }
                    else
                    {
                        Window window = widgetManager != null ? widgetManager.AppMainWindow : null;
                        GuiMessageBox.Show(window, Properties.Resources.MsgOnImportFromServer, Properties.Resources.MainWindowTitle, System.Windows.MessageBoxButton.OK);
                    }
                }
            }
        }

        /// <summary>
        /// Calls the DFX server refresh api and invoke status widget update to refresh UI
        /// </summary>
        public void RefreshDashBoard()
        {
            GuiFramework.WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetManager != null)
            {
                // When the server check fails, nothing changes.
                if (DFXServerHelper.CheckServerAvailabel(DocID) == true)
                {
                    MainWindowVM mainWindowVM = widgetManager.AppMainWindow.ViewModel as MainWindowVM;
                    // Shows the progress bar and hides the widget collection before sending the
                    // refresh hint; OnUpdate handles the same hint type when it carries a response
                    // list and rebinds.
                    mainWindowVM.IsDFXServerProgressBarVisible = true;
                    mainWindowVM.IsDFXServerWidgetCollectionVisible = false;
                    mainWindowVM.DFXServerExecutionStatusMessage = Properties.Resources.MsgProgressBarTextServer;
                    IsCalenderPanelVisible = false;
                    widgetManager.OnUpdate(new Hint(HintType.DFX_REFRESH_STATUS_WIDGET));
                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgOnDFXDashboardRefresh, StatusBarMessageID.Info);
                }
                else
                    return;
            }
        }

        /// <summary>
        /// Cancels the request and invokes the UI update after getting the server API response
        /// </summary>
        /// <param name="iRequestData"></param>
        public void CancelRequest(DFXServerResponseData iRequestData)
        {
            GuiFramework.WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetManager != null)
            {
                if (DFXServerHelper.CheckServerAvailabel(DocID) == true)
                {
                    IsCalenderPanelVisible = false;
                    // Search rows are copies, so their index is found by RequestID; date-list rows
                    // are the same objects the grid holds, so IndexOf finds them directly.
                    if (!string.IsNullOrEmpty(searchTextBoxText))
                    {
                        SelectedRowIndex = SearchFilterDataList.FindIndex(x => x.RequestID.Equals(iRequestData.RequestID));
                    }
                    else
                        SelectedRowIndex = DateFilteredDataList.IndexOf(iRequestData);
                    // SelectedRowIndex stays meaningful only while the active list is unchanged
                    // until the cancel-complete hint arrives.
                    widgetManager.OnUpdate(new Hint(HintType.DFX_REQUEST_CANCEL), iRequestData.RequestID);
                }
                else
                    return;
            }
        }

        public override void Cleanup()
        {
        }

        public override void ShowHelp()
        {
            // Both paths open help topic "1061"; only the way it is opened depends on the CAD
            // type.
            if (CADTypes.NxPlugin == GUIApp.GetGuiAppInstance().CurrentCadType)
            {
                ViewUtilities.OpenChmWithTopic("1061");
            }
            else
            {
                ViewUtilities.ShowHelp("1061");
            }
        }


        #endregion

        #region Token: Override
        public override void OnUpdate(IHint hint, params object[] hintData)
        {
            // Compares the hint with the HintType values as integers.
            if ((int)hint.GetHint() == (int)HintType.DFX_REFRESH_STATUS_WIDGET)
            {
                // Expects the response list at hintData[0]; an object that is not such a list
                // becomes null, and BindStatusData then shows the no-data message.
                if (hintData[0] != null)
                {
                    List<DFXServerResponseData> responseList = hintData[0] as List<DFXServerResponseData>;
                    this.BindStatusData(responseList, false);

                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgOnDFXTabStatusWidget, StatusBarMessageID.Info);
                }
            }
            else if ((int)hint.GetHint() == (int)HintType.DFX_REQUEST_CANCEL_COMPLETE)
            {
                // The result sits at hintData[1], an object array whose first element is a
                // nullable bool; any value other than true counts as a failure.
                if (hintData[1] != null)
                {
                    object[] response = hintData[1] as object[];
                    if (response != null)
                    {
                        bool? isCanceled = response[0] as bool?;
                        if (isCanceled.HasValue && isCanceled.Value)
                        {
                            // Marks the row remembered by CancelRequest in whichever list is
                            // active now, then redraws the page so the new status shows.
                            if (!string.IsNullOrEmpty(searchTextBoxText))
                            {
                                SearchFilterDataList[SelectedRowIndex].RequestStatus = Properties.Resources.MsgCancelledUser;
                                SearchFilterDataList[SelectedRowIndex].RequestStatusInfo = Properties.Resources.MsgCancelledUser;
                            }
                            else
                            {
                                DateFilteredDataList[SelectedRowIndex].RequestStatus = Properties.Resources.MsgCancelledUser;
                                DateFilteredDataList[SelectedRowIndex].RequestStatusInfo = Properties.Resources.MsgCancelledUser;
                            }
                            RefreshPagingData();

                            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgRequestCancelSuccess, StatusBarMessageID.Info);
                        }
                        else
                        {
                            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgRequestCancelFailed, StatusBarMessageID.Info);
                            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgRequestCancelNotAllowed, StatusBarMessageID.Info);
                        }
                    }
                    
                }

            }

        }
        #endregion
    }
}
