using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

//Added references
using GUI.HelperClasses;
using GUI.ViewModels;
using GuiFramework;
using GuiFramework.RefDefinitions;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using GUI.Properties;

namespace GUI.View
{
    /// <summary>
    /// This class controls the UI of Potential cost savings widget
    /// </summary>
    public partial class PotentialCostSaving : BaseWidgetControl
    {
        #region Class Variable
        /// <summary>
        /// Loaded can fire more than once, so this flag keeps the resize handler from being
        /// attached twice.
        /// </summary>
        private bool bIsControlLoaded = false;
        GridViewColumnHeader _lastHeaderClicked = null;
        ListSortDirection _lastDirection = ListSortDirection.Ascending;
        #endregion

        #region Constructor
        public PotentialCostSaving(UIntPtr docID, string strTitle, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetCategory wdCategory, WidgetType wdType, BaseWidgetControlVM inViewModel)
            : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            InitializeComponent();          
            this.DataContext = inViewModel;
            this.Loaded += new RoutedEventHandler(PotentialCostSaving_Loaded);
            this.Title = Properties.Resources.TitlePotentialCostSaving;
            this.Height = Constants.SmallWidgetHeight;
            // In some cases the widget control is loaded only once (when CAD starts),event we direct change workflow or CAD application, call the PotentialCostSaving_Loaded method.
            bIsControlLoaded = false;
        }
        #endregion

        #region Event Handler
        private void PotentialCostSaving_Loaded(object sender, RoutedEventArgs e)
        {
            ListView lstCostSaving = (ListView)ViewUtilities.FindChild(this, typeof(ListView));
            if (!bIsControlLoaded && lstCostSaving != null)
            {
                // Passing true means the handler still runs after the column header has already
                // handled DragDelta.
                lstCostSaving.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(this.OnColResizeThumbDragDelta), true);
                bIsControlLoaded = true;
            }

            // Column widths are recalculated on every load from the current width, unlike the
            // one-time handler above.
            var viewModel = this.DataContext as PotentialCostSavingVM;
            if (viewModel != null)
                viewModel.CalculateListBoxColumnsWidth(this.ActualWidth);
        }

        /// <summary>
        /// Adjusts the column size while the dragging of column resize thumb is in DragDelta event
        /// </summary>
        /// <param name="sender"></param> Reference of the sender
        /// <param name="e"></param> Event parameters
        private void OnColResizeThumbDragDelta(object sender, DragDeltaEventArgs e)
        {
            // Get the Thumb
            Thumb colResizeThumb = e.OriginalSource as Thumb;
            if (colResizeThumb == null) return;

            GridViewColumnHeader header = colResizeThumb.TemplatedParent as GridViewColumnHeader;
            if (header != null)
            {
                // Clamps a column being dragged narrower than ListCtrlMinColumnWidth back to that
                // minimum.
                if (header.Column.ActualWidth < Constants.ListCtrlMinColumnWidth)
                {
                    header.Column.Width = Constants.ListCtrlMinColumnWidth;
                }
            }
        }

        /// <summary>
        /// Click event Handler
        /// </summary>
        /// <param name="sender"></param> sender object
        /// <param name="e"></param> Event parameter
        private void ColumnHeader_Click(object sender, RoutedEventArgs e)
        {

            GridViewColumnHeader column = sender as GridViewColumnHeader; 
            if(column == null) return;

            // The header Tag must name a public property of the list items. A null Tag throws
            // here.
            string sortBy = column.Tag.ToString();
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;

            if (headerClicked != null)
            {
                // The padding header past the last column is not a sort target.
                if (headerClicked.Role != GridViewColumnHeaderRole.Padding)
                {
                    ListSortDirection direction;
                    // A new header always starts ascending; clicking the same header again flips
                    // the direction.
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

                    Sort(sortBy, direction);
                    _lastHeaderClicked = headerClicked;
                    _lastDirection = direction;
                }
            }
        }

        /// <summary>
        /// For sorting the list view
        /// </summary>
        /// <param name="sortBy"></param> Sort by string
        /// <param name="direction"></param> Sort direction
        private void Sort(string sortBy, ListSortDirection direction)
        {
            var viewModel = this.DataContext as PotentialCostSavingVM;
            if (viewModel == null) return;
            if (direction == ListSortDirection.Ascending)
            {
                // Reflection looks up the property by name, so a misspelt Tag throws. The values
                // must be comparable. A new list is assigned rather than reordering the old one.
                viewModel.FeatureCostSavingDetailsList = viewModel.FeatureCostSavingDetailsList.OrderBy(r => r.GetType().GetProperty(sortBy).GetValue(r, null)).ToList();
            }
            else
            {
                viewModel.FeatureCostSavingDetailsList = viewModel.FeatureCostSavingDetailsList.OrderByDescending(r => r.GetType().GetProperty(sortBy).GetValue(r, null)).ToList();
            }
        }

        #endregion

        #region Internal Method
        /// <summary>
        /// To get the widget height
        /// </summary>
        /// <returns></returns>Height of the widget control
        public override double GetHeight()
        {
            return Constants.SmallWidgetHeight;
        }
        #endregion
    }
}
