namespace GUI.View
{
    using GUI.ViewModels;
    using GUI.HelperClasses;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.ComponentModel;
    using System.Windows.Media;
    using System.Collections.Generic;
    using GuiFramework;
    using GuiFramework.RefDefinitions;


    ///<summary>
    ///  Interaction logic for EditOperationParameters.xaml
    ///</summary>
    public partial class EditOperationParameters : BaseWidgetControl
    {
        #region Private Members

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

        #endregion

        #region Constructor..

        public EditOperationParameters(nuint docID, string strTitle, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetCategory wdCategory, WidgetType wdType, BaseWidgetControlVM inViewModel)
            : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            // The resize handler is attached on Loaded rather than here because the ListView is
            // found by searching the loaded visual tree.
            Loaded += this.OnLoadOperationParam;
            InitializeComponent();
            bIsControlLoaded = false;
        }

        /// <summary>
        /// Fixed at the medium widget height whatever the number of rows.
        /// </summary>
        public override double GetHeight()
        {
            return Constants.MediumWidgetHeight;
        }

        #endregion
        /// <summary>
        /// used to resize colums of listview
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void OnLoadOperationParam(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the control re-enters a visual tree, so the flag attaches
            // the DragDelta handler only once, while column widths are recomputed on every load.
            ListView listView = (ListView)ViewUtilities.FindChild(this, typeof(ListView));
            EditOperationParamVM operationViewModel = this.DataContext as EditOperationParamVM;

            if (!bIsControlLoaded && listView != null)
            {
                // handledEventsToo is true because the column header gripper marks DragDelta
                // handled before it bubbles here; without it the minimum width would not be
                // enforced.
                listView.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(OnColResizeThumbDragDelta), true);

                this.bIsControlLoaded = true;
            }
            if (operationViewModel != null)
            {
                // Uses the width the control has at each load, so the columns follow the size it
                // is shown at.
                operationViewModel.CalculateListBoxColumnsWidth(this.ActualWidth);
            }
        }

        /// <summary>
        /// Change min width of listview column
        /// </summary>
        private void OnColResizeThumbDragDelta(object sender, DragDeltaEventArgs e)
        {
            // Only a thumb templated inside a column header is a resize gripper; other thumbs drop
            // out at the cast below.
            Thumb thumb = e.OriginalSource as Thumb;
            if (thumb == null)
            {
                return;
            }
            GridViewColumnHeader colHeader = thumb.TemplatedParent as GridViewColumnHeader;
            // Clamps after the drag has moved the width: if the minimum were 20, a column dragged
            // to 5 would snap back to 20 and keep a fixed Width.
            if (colHeader != null && colHeader.Column.ActualWidth < Constants.ListCtrlMinColumnWidth)
            {
                colHeader.Column.Width = Constants.ListCtrlMinColumnWidth;
            }
        }

        private void ColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader column = sender as GridViewColumnHeader;

            if(column == null)
            {
                return;
            }

            // Tag holds the sort key given to the view model, not the header text.
            string strSortByName = column.Tag.ToString();
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;

            if (headerClicked == null)
            {
                return;
            }

            // The padding header fills the space past the last column and is not a sortable
            // column.
            if (headerClicked.Role != GridViewColumnHeaderRole.Padding)
            {
                ListSortDirection direction;
                // A different header always starts ascending, and the same header again flips the
                // direction: clicks on A, A, B give ascending, descending, ascending.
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

                // Stored even when Sort found no view model, so the next click still toggles.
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
            EditOperationParamVM operationViewModel = this.DataContext as EditOperationParamVM;

            if (operationViewModel == null)
            {
                return;
            }
            // Sorting is left to the view model through these two properties; this method only
            // hands them over.
            operationViewModel.SortBy = sortBy;
            operationViewModel.SortDirection = direction;
        }

       /// <summary>
        //Called while ok button click
       /// </summary>
       /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void OnOkClickEventHandler(object sender, RoutedEventArgs e)
        {
             WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
             EditOperationParamVM operationView = this.DataContext as EditOperationParamVM;

             Int64 entityId = operationView.OperationID;
             Int64 detailID = operationView.DetailID;

             if(widgetManager != null)
             {
                 //update the global cost parameters
                 GuiDataModel guiDataModel = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;
                 // A new list is built so later changes to the view model's collection do not
                 // alter the saved one; the items are shared, not copied. It is set before any
                 // hint is sent, so anything reading CostParameters while handling the hint sees
                 // the edits.
                 guiDataModel.CostParameters = new List<CostOperationParameter>(operationView.OperationParameters);

                 // Update Operating Parameter
                 if (operationView.AddOrEdit == 2)
                 {
                     // AddOrEdit 2 sends the update hint and 1 sends the new-operation hint; any
                     // other value still replaces the data model list but sends neither.
                     widgetManager.OnUpdate(new GUI.Interface.Hint(HintType.HINT_MAIN_CONTROLLER_NOTIFY_OPERATION_COST_UPDATE), new Object[] { entityId, detailID });
                 }
                 else if (operationView.AddOrEdit == 1)
                 {
                     widgetManager.OnUpdate(new GUI.Interface.Hint(HintType.HINT_MAIN_CONTROLLER_NOTIFY_NEW_OPERATION_COST), new Object[] { entityId, detailID });
                 }
             }


            //remove the operation widget 
            if (operationView != null)
                operationView.RemoveEditOperationWidget();
        }

        /// <summary>
        //Called while cancel button click
        /// <summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void OnCancelClickEventHandler(object sender, RoutedEventArgs e)
        {

            // Cancel leaves the data model untouched and sends no hint; only the widget is
            // removed.
            EditOperationParamVM operationView = this.DataContext as EditOperationParamVM;
            if (operationView != null)
                operationView.RemoveEditOperationWidget();

        }

        /// <summary>
        /// Gets the selected tree node.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <returns>returns the selected detailchildParent.</returns>
        private DetailchildParent GetSelectedTreeNode(object sender)
        {
            // Returns null when the sender is not a MenuItem, its menu was not opened on a
            // StackPanel, or that panel's DataContext is not a DetailchildParent.
            DetailchildParent TreeNode = null;
            MenuItem item = sender as MenuItem;
            if (item == null)
                return null;
            StackPanel DomainNode = null;

            DomainNode = ((ContextMenu)(item).Parent).PlacementTarget as StackPanel;

            if (DomainNode != null)
            {
                Object obj = (DomainNode as StackPanel).DataContext;
                if (obj == null)
                    return null;
                TreeNode = obj as DetailchildParent;
            }

            return TreeNode;
        }

        /// <summary>
        //This function will be called for textbox key events
        /// Selected text can be deleted using delete key
        ///If Entire text is selected all key events are allowed
        ///If deleting last character then setting the text to 0 if leading zero is not there for double value(auto inseriting value 0 while deleting)
        ///Otherwise space and delete key events are notallowed
        /// <param name="sender">object</param>
        /// <param name="e">KeyEventArgs</param>
        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Space and Delete are always swallowed; the Back branches below are checked whatever
            // the key.
            if ((e.Key == System.Windows.Input.Key.Space || e.Key == System.Windows.Input.Key.Delete))
            {
                e.Handled = true;
            }
            // Back over a full selection is blocked so the field cannot be emptied in one
            // keystroke.
            if (e.Key == System.Windows.Input.Key.Back && (sender as TextBox).SelectionLength == (sender as TextBox).Text.Length)
            {
                e.Handled = true;
            }
            else if (e.Key == System.Windows.Input.Key.Back && (sender as TextBox).Text.Length == 1 && (sender as TextBox).CaretIndex == 1)
            {
                // Back on the only character with the caret after it: "7" becomes "0" instead of
                // empty.
                e.Handled = true;
                (sender as TextBox).Text = "0";

            }
            else if (e.Key == System.Windows.Input.Key.Back && (sender as TextBox).Text.Length == 2 && (!((sender as TextBox).CaretIndex != 2 || (sender as TextBox).Text.IndexOf(".")!=0) || ((sender as TextBox).CaretIndex == 1 && (sender as TextBox).Text.IndexOf(".")==1)))
            {
                // Two-character cases: ".5" with the caret at 2 or "5." with the caret at 1 would
                // leave only ".", so the text becomes "0"; "12" is left to normal editing.
                e.Handled = true;
                (sender as TextBox).Text = "0";
            }
            base.OnPreviewKeyDown(e);
        }

        private void OnParameterValueChanged(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;
            EditOperationParamVM viewModel = this.DataContext as EditOperationParamVM;
            // parameter is null when the row's DataContext is not a CostOperationParameter, and is
            // still passed to the validator.
            CostOperationParameter parameter = textBox?.DataContext  as CostOperationParameter;

            if (textBox != null && viewModel != null)
            {
                // Only the colour changes; the text itself is left as typed.
                textBox.Foreground = viewModel.ValidateParameterValue(textBox.Text, parameter) ? Brushes.Black : Brushes.Red;
            }
        }
    }
}
