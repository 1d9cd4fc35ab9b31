using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using GUI;
using GUI.ViewModels;
using GuiFramework;
using GuiFramework.RefDefinitions;

namespace GUI.View
{
    /// <summary>
    /// Interaction logic for ComponentCost.xaml
    /// </summary>
    public partial class ComponentCost : BaseWidgetControl
    {
        /// <summary>
        /// Guards the one-time attach of the drag handler, because Loaded can fire again when the
        /// widget is re-added to the visual tree.
        /// </summary>
        private bool bIsControlLoaded = false;
        public ComponentCost(nuint docID, string strTitle, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetCategory wdCategory, WidgetType wdType, BaseWidgetControlVM inViewModel)
            : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            // Subscribed before InitializeComponent so the handler is in place before the control
            // can load.
            this.Loaded += new RoutedEventHandler(ComponentCost_Loaded);          
     
            InitializeComponent();
            
        }

        void ComponentCost_Loaded(object sender, RoutedEventArgs e)
        {
            // Find the ListView object
            ListView lvComponentCost = (ListView)ViewUtilities.FindChild(this, typeof(ListView));

            // Find the view model object
            ComponentCostVM vm = this.DataContext as ComponentCostVM;

            if (!bIsControlLoaded && lvComponentCost != null)
            {
                // Attach to the drag handler for the thumbs on the column headers so we can enforce minimum sizes
                // when the user is dragging the column size
                lvComponentCost.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(OnColResizeThumbDragDelta), true);
                bIsControlLoaded = true;
            }

            if (vm != null)
            {
                // Unlike the handler attach, the column widths are recalculated on every Loaded,
                // because the widget width can differ between loads.
                vm.CalculateListBoxColumnsWidth(ActualWidth);                
            }
        }

        // <summary> Enforce minimum column sizes </summary>
        private void OnColResizeThumbDragDelta(object sender, DragDeltaEventArgs e)
        {            
            Thumb thumb = e.OriginalSource as Thumb;

            if (thumb == null)
                return;

            GridViewColumnHeader header = thumb.TemplatedParent as GridViewColumnHeader;

            // MinWidth has been setup in the column header column, but this doesn't seem to 
            // kick in when we're trying to drag the size of the column.  This handler enforces the
            // specifed min width of the object while ensuring the listView Header still matches the 
            // column width during drag/resize            
            if (header != null && header.Column.ActualWidth < Constants.ListCtrlMinColumnWidth)
            {
                header.Column.Width = Constants.ListCtrlMinColumnWidth;
            }
        }

        GridViewColumnHeader _lastHeaderClicked = null;
        ListSortDirection _lastDirection = ListSortDirection.Ascending;

        private void ColumnHeader_Click(object sender, RoutedEventArgs e)
        {            
            var header = sender as GridViewColumnHeader;            
            if (header == null)
                return;

            // Every sortable header needs a Tag, and its string is the key handed to the view
            // model. A header with no Tag throws here.
            string sortBy = header.Tag.ToString();

            // Do not sort when the column is a Padding Header
            if (e.OriginalSource is GridViewColumnHeader && (((GridViewColumnHeader)e.OriginalSource).Role != GridViewColumnHeaderRole.Padding))
            {
                ListSortDirection direction;
                GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;

                // Clicking a new column always starts ascending. Clicking the same column again
                // flips the direction.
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

                // The header and direction are remembered only after a sort has been applied, so
                // clicks on the padding header leave the toggle state untouched.
                _lastHeaderClicked = headerClicked;
                _lastDirection = direction;
            }
        }

        private void Sort(string sortBy, ListSortDirection direction)
        {
            // With any other DataContext the click is ignored. Sorting itself is done by the view
            // model when these properties change.
            ComponentCostVM vm = this.DataContext as ComponentCostVM;
            if (vm == null)
                return;

            vm.SortBy = sortBy;
            vm.SortDirection = direction;
        }

    }
}
