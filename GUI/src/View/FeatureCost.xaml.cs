/*
 * A list widget that passes column-header clicks to its FeatureCostVM as SortBy and SortDirection
 * and stops columns from being dragged narrower than a minimum. On every Loaded it asks the view
 * model to compute column widths from the control's ActualWidth. The resize handler is attached
 * only once, guarded by bIsControlLoaded, because Loaded can fire again when the control re-enters
 * the visual tree. The sort state is the last clicked header and its direction: a new header
 * starts ascending and a repeated click toggles.
 */
namespace GUI.View
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.ComponentModel;
    using GUI.ViewModels;
    using GuiFramework;
    using GuiFramework.RefDefinitions;

    public partial class FeatureCost : BaseWidgetControl
    {
        /// <summary>
        /// used to track if control is loaded
        /// </summary>
        private bool bIsControlLoaded;

        /// <summary>
        /// Gets or sets "_lastHeaderClicked" which holds last clicked column header for sorting
        /// </summary>
        /// <value>The _last header clicked.</value>
        private GridViewColumnHeader _lastHeaderClicked = null;

        /// <summary>
        /// Gets or sets "m_LastDirection" which holds sort direction for sorting
        /// </summary>
        /// <value>The _last direction.</value>
        private ListSortDirection _lastDirection = ListSortDirection.Ascending;

        public FeatureCost(nuint docID, string strTitle, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetCategory wdCategory, WidgetType wdType, BaseWidgetControlVM inViewModel)
            : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            this.Loaded += this.FeatureCost_Loaded;
            InitializeComponent();
            bIsControlLoaded = false;
        }

        /// <summary>
        /// used to resize colums of listview
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void FeatureCost_Loaded(object sender, RoutedEventArgs e)
        {
            ListView listView = (ListView)ViewUtilities.FindChild(this, typeof(ListView));
            FeatureCostVM costViewModel = this.DataContext as FeatureCostVM;
            if (!bIsControlLoaded && listView != null)
            {
                // Passing true makes the handler run even for drag events the header thumb has
                // already marked as handled.
                listView.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(OnColResizeThumbDragDelta), true);
                this.bIsControlLoaded = true;
            }
            if (costViewModel != null)
            {
                // Widths are recomputed on every load, so a control reloaded at a new size gets
                // new column widths.
                costViewModel.CalculateListBoxColumnsWidth(this.ActualWidth);
            }
        }

        /// <summary>
        /// Change min width of listview column
        /// </summary>
        private void OnColResizeThumbDragDelta(object sender, DragDeltaEventArgs e)
        {
            Thumb thumb = e.OriginalSource as Thumb;
            if (thumb == null)
            {
                return;
            }
            GridViewColumnHeader colHeader = thumb.TemplatedParent as GridViewColumnHeader;
            // Width is reset only once the drag has gone below the minimum; for example, with a
            // minimum of 40, a drag to 32 snaps the column back to 40.
            if (colHeader != null && colHeader.Column.ActualWidth < Constants.ListCtrlMinColumnWidth)
            {
                colHeader.Column.Width = Constants.ListCtrlMinColumnWidth;
            }
        }

        private void ColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader column = sender as GridViewColumnHeader;

            if (column == null)
            {
                return;
            }
            // The header's Tag holds the key the view model sorts by.
            string strSortByName = column.Tag.ToString();
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            if (headerClicked == null)
            {
                return;
            }
            // The Padding header is the filler to the right of the last column, and clicking it
            // does not sort.
            if (headerClicked.Role != GridViewColumnHeaderRole.Padding)
            {
                ListSortDirection direction;
                // The direction is chosen by comparing headers: clicking Cost gives ascending,
                // Cost again gives descending, a third time ascending, and then clicking another
                // header restarts at ascending.
                if (headerClicked != _lastHeaderClicked)
                {
                    direction = ListSortDirection.Ascending;
                }
                else
                {
                    if (_lastDirection == ListSortDirection.Ascending)
                    {
                        direction = ListSortDirection.Descending;
                    }
                    else
                    {
                        direction = ListSortDirection.Ascending;
                    }
                }

                Sort(strSortByName, direction);

                // The state is saved after sorting, so the next click compares against this header
                // and direction.
                _lastHeaderClicked = headerClicked;
                _lastDirection = direction;
            }
        }

        /// <summary>
        /// Sorts the specified column name.
        /// </summary>
        /// <param name="sortBy">The column name.</param>
        /// <param name="direction">The sort order.</param>
        private void Sort(string sortBy, ListSortDirection direction)
        {
            // If DataContext is not a FeatureCostVM nothing is sorted, yet the caller still
            // records the header and direction.
            FeatureCostVM costViewModel = this.DataContext as FeatureCostVM;
            if (costViewModel == null)
            {
                return;
            }
            costViewModel.SortBy = sortBy;
            costViewModel.SortDirection = direction;
        }

        /// <summary>
        /// On view model seclted entity list  - PreviewMouseDown event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">object</param>
        private void ListView_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
           FeatureCostVM costViewModel = this.DataContext as FeatureCostVM;
           costViewModel.SelectedFeature = costViewModel.SelectedFeature;
        }
    }
}
