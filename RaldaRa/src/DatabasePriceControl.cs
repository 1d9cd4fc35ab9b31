/*
 * A Windows Forms user control that edits quantity price breaks in a three-column grid of minimum,
 * hidden maximum and price, kept sorted by minimum. Callers queue breaks with AddPriceBreak and
 * then call ShowGrid, which copies them into rows, or adds one row starting at the minimum order
 * quantity when none were queued. The first row's minimum is locked to the minimum order quantity,
 * and SetMinimumOrderQuantity removes later rows at or below it. ValidateData, also run when focus
 * leaves the grid, rejects blank or duplicated entries, derives each maximum from the next row's
 * minimum and rebuilds the list from the grid. GridChanged is only ever set to true in this class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using JalviNor;
using RaldaRa.Properties;
using GridPanel = DevComponents.DotNetBar.SuperGrid.GridPanel;

namespace RaldaRa
{
    public class DatabasePriceControl : UserControl
    {
        /// <summary>
        /// One break: the quantity range from PriceBreakMin to PriceBreakMax and the unit price for
        /// that range.
        /// </summary>
        public class PriceBreakArray
        {
            public double PriceBreakMin { get; set; }
            public double PriceBreakMax { get; set; }
            public double PricePer { get; set; }
        }
        private readonly List<PriceBreakArray> myPriceBreakArray = new List<PriceBreakArray>();
        /// <summary>
        /// Maximum given to the last break, which has no following row to bound its range.
        /// </summary>
        private readonly long priceBreak9s = 999999999;

        private readonly GridPanel gridPanel;

        private IContainer components;
        private SuperGridControl superGridControl1;
        private ButtonX buttonDelete;
        private SuperTooltip superTooltip1;
        private StyleManager styleManager1;
        private HelpProvider helpProvider1;
        private GridColumn gridMinimum;
        private GridColumn gridPrice;
        private GridColumn gridMaximum;

        public List<PriceBreakArray> MyPriceBreakArray { get { return myPriceBreakArray; } }
        public bool GridChanged { get; set; }

        /// <summary>
        /// Starts at 1 in the constructor; SetMinimumOrderQuantity replaces zero or negative values
        /// with 1.
        /// </summary>
        private double MinimumOrderQuantity { get; set; }

        public DatabasePriceControl()
        {
            InitializeComponent();
            gridPanel = superGridControl1.PrimaryGrid;
            // Keeping rows sorted ascending on the minimum column lets FixPriceBreakMax read each
            // break's upper bound from the row after it.
            gridPanel.SetSort(gridPanel.Columns[0], SortDirection.Ascending);
            gridPanel.KeepRowsSorted = true;
            SetupEditControl();
            MinimumOrderQuantity = 1;
        }

        public void ShowGrid()
        {
            // An empty list yields a single break starting at the minimum order quantity, with
            // zero maximum and zero price.
            if (myPriceBreakArray.Count == 0)
            {
                var newRow = new GridRow(new object[] { MinimumOrderQuantity, 0d, 0d });
                gridPanel.Rows.Add(newRow);
            }
            else
            {
                foreach (var pb in myPriceBreakArray)
                {
                    var setMin = pb.PriceBreakMin; var setMax = pb.PriceBreakMax; var price = pb.PricePer;
                    var newRow = new GridRow(new object[] { setMin, setMax, price });
                    gridPanel.Rows.Add(newRow);
                }
            }
            // Either branch leaves at least one row, so row 0 exists; its minimum is locked so the
            // first break stays at the minimum order quantity, and the price cell gets focus.
            var firstRow = (GridRow)gridPanel.Rows[0];
            firstRow.Cells[0].ReadOnly = true;
            var firstQC = (firstRow.Cells[2]).SetActive(true);
        }

        public void SetPricePer(string setPricePer)
        {
            gridPanel.Columns[2].HeaderText = setPricePer;
        }

        public void SetMinimumOrderQuantity(double value)
        {
            MinimumOrderQuantity = value;
            if (value <= 0) { MinimumOrderQuantity = 1; }
            if (gridPanel.Rows.Count > 0)
            {
                ((GridRow)gridPanel.Rows[0])[0].Value = MinimumOrderQuantity;
            }
            // Skips the locked first row and the last row. Example: with quantity 100 and rows 1,
            // 100, 250, the row at 100 hands a positive price to row 0 and is deleted, and 250
            // stays. Rows are only marked here, so indices stay stable until the purge.
            for (var i = 1; i < gridPanel.Rows.Count - 1; i++)
            {
                var row = (GridRow)gridPanel.Rows[i];
                if (row != null)
                {
                    var minimum = (double)row.Cells[0].Value;
                    if (minimum.Equals(MinimumOrderQuantity))
                    {
                        var price = (double)row.Cells[2].Value;
                        if (price > 0)
                        {
                            ((GridRow)gridPanel.Rows[0]).Cells[2].Value = price;
                        }
                    }
                    // A break at or below the minimum order quantity would overlap the first row's
                    // range.
                    if (minimum <= MinimumOrderQuantity)
                    {
                        row.IsDeleted = true;
                    }
                }
            }
            gridPanel.PurgeDeletedRows();
            var firstRow = (GridRow)gridPanel.Rows[0];
            firstRow.Cells[0].ReadOnly = true;
            var firstQC = (firstRow.Cells[2]).SetActive(true);
        }

        /// <summary>
        /// Only queues the break; the grid shows it after the next ShowGrid.
        /// </summary>
        public void AddPriceBreak(double setMinimum, double setMaximum, double setPricePer)
        {
            var priceBreak = new PriceBreakArray {PriceBreakMin = setMinimum, PriceBreakMax = setMaximum, PricePer = setPricePer};
            myPriceBreakArray.Add(priceBreak);
        }

        /// <summary>
        /// Clears both the list and the rows, so ShowGrid can rebuild from scratch.
        /// </summary>
        public void ResetGrid()
        {
            myPriceBreakArray.Clear();
            gridPanel.Rows.Clear();
        }

        public bool ValidateData()
        {
            // First pass: a null minimum or price counts as 0, and a zero in either field fails.
            // The last row is left out here and in every later loop.
            for (var j = 0; j < (gridPanel.Rows.Count - 1); j++)
            {
                var row = gridPanel.Rows[j] as GridRow;
                if (row != null)
                {
                    var min = row.GetCell(0).Value == null ? 0.00 : (double)row.GetCell(0).Value;
                    var price = 0.00;
                    if (row.GetCell(2).Value != null)
                    {
                        price = (double)row.GetCell(2).Value;
                    }

                    if (min.Equals(0.00) || price.Equals(0.00))
                    {
                        DialogResult rc = MessageBox.Show("One (or both) of minimum or price fields is blank");
                        return false;
                    }
                }
            }
            // Second pass compares every pair of rows; the first pass already failed any row with
            // a null minimum, so these casts see values.
            for (int i = 0; i < (gridPanel.Rows.Count - 1); i++)
            {
                var row = gridPanel.Rows[i] as GridRow;
                if (row != null)
                {
                    var min = (double)row.GetCell(0).Value;
                    for (int j = 0; j < (gridPanel.Rows.Count - 1); j++)
                    {
                        var row2 = gridPanel.Rows[j] as GridRow;
                        if (row2 != null)
                        {
                            // Skipping i == j avoids matching a row with itself; the first
                            // duplicate pair found ends the check.
                            if (i != j)
                            {
                                var min2 = (double)row2.GetCell(0).Value;
                                if (min.Equals(min2))
                                {
                                    DialogResult rc = MessageBox.Show("A price break value is duplicated");
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            // Maxima are filled in before the list is rebuilt, so the list carries the derived
            // ranges.
            FixPriceBreakMax();
            UpdateArray();
            return true;
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            var row = (GridRow)gridPanel.ActiveRow;
            // The first and last rows are never deleted, matching the rule that enables the
            // button.
            if ((row.Index == 0) || (row.Index == gridPanel.Rows.Count - 1))
            {
                return;
            }
            row.IsDeleted = true;
            gridPanel.PurgeDeletedRows();
        }

        /// <summary>
        /// Minimums display as whole numbers and prices to four decimals with thousands separators;
        /// both editors hide spin buttons and start at 0.
        /// </summary>
        private void SetupEditControl()
        {
            var col = gridPanel.Columns[0];
            col.EditorType = typeof(GridDoubleInputEditControl);
            col.RenderType = typeof(GridDoubleInputEditControl);
            var ec = col.EditControl as GridDoubleInputEditControl;
            if (ec != null)
            {
                ec.ShowUpDown = false;
                ec.DisplayFormat = "N0";
                ec.MinValue = 0.0;
                ec.Increment = 0.0;
            }
            var rc = col.RenderControl as GridDoubleInputEditControl;
            if (rc != null)
            {
                rc.DisplayFormat = "N0";
            }
            var col2 = gridPanel.Columns[2];
            col2.EditorType = typeof(GridDoubleInputEditControl);
            col2.RenderType = typeof(GridDoubleInputEditControl);
            var ec2 = col2.EditControl as GridDoubleInputEditControl;
            if (ec2 != null)
            {
                ec2.ShowUpDown = false;
                ec2.DisplayFormat = "#,##0.0000";
                ec2.MinValue = 0.0;
                ec2.Increment = 0.0;
            }
            var rc2 = col2.RenderControl as GridDoubleInputEditControl;
            if (rc2 != null)
            {
                rc2.DisplayFormat = "#,##0.0000";
            }
        }

        private void superGridControl1_SelectionChanged(object sender, GridEventArgs e)
        {
            var row = (GridRow)gridPanel.ActiveRow;
            // The button is enabled only for rows strictly between the first and the last.
            if ((row == null) || (row.Index == 0) || (row.Index == gridPanel.Rows.Count - 1))
            {
                buttonDelete.Enabled = false;
                return;
            }
            buttonDelete.Enabled = true;
        }

        private void superGridControl1_CellValidating(object sender, GridCellValidatingEventArgs e)
        {
            // e.Value is the entered value whatever the column; only the minimum column is checked
            // below.
            if (e.Value == null) return;
            var price = (double)e.Value;
            var row = e.GridCell.RowIndex;
            if (e.GridCell.ColumnIndex == 0)
            {
                // Row 0 is exempt because its minimum is the minimum order quantity itself.
                if (row > 0)
                {
                    if (price <= MinimumOrderQuantity)
                    {
                        MessageBox.Show("Price break minimum must be greater than minimum order quantity.");
                        // Cancelling keeps the cell in edit mode until a larger minimum is
                        // entered.
                        e.Cancel = true;
                    }
                }
            }
        }

        private void DatabasePriceControl_Load(object sender, EventArgs e)
        {
            // The style is read from the registry when the control loads and replaces the Metro
            // style set in InitializeComponent.
            styleManager1.ManagerStyle = (eStyle)MyRegistry.SystemStyle;
        }

        private void FixPriceBreakMax()
        {
            // Each row's maximum is the next row's minimum minus 1. Example: rows 1, 100, 250
            // followed by a row with no minimum give 99, 249 and 999999999.
            for (var i = 0; i < (gridPanel.Rows.Count - 1); i++)
            {
                var row = gridPanel.Rows[i] as GridRow;
                if (row != null)
                {
                    if (row.GetCell(0).Value != null)
                    {
                        double maximum = priceBreak9s;
                        // Always true inside this loop, so the next row is read for every row,
                        // including the last row the loop reaches.
                        if (i < (gridPanel.Rows.Count - 1))
                        {
                            var rowNext = gridPanel.Rows[i + 1] as GridRow;
                            if (rowNext != null)
                            {
                                if (rowNext.GetCell(0).Value != null)
                                {
                                    maximum = (double)rowNext.GetCell(0).Value - 1;
                                }
                            }
                        }
                        row.GetCell(1).Value = maximum;
                    }
                }
            }
        }

        private void superGridControl1_Leave(object sender, EventArgs e)
        {
            // The validation result is not used, so the list is rebuilt from the grid even after a
            // rejected check.
            ValidateData();
            UpdateArray();
        }

        private void UpdateArray()
        {
            // The list is replaced entirely, so earlier AddPriceBreak calls are discarded.
            myPriceBreakArray.Clear();
            for (var i = 0; i < (gridPanel.Rows.Count - 1); i++)
            {
                var row = gridPanel.Rows[i] as GridRow;
                if (row != null)
                {
                    var min = 0.00;
                    var max = 0.00;
                    var price = 0.00;
                    if (row.GetCell(0).Value != null)
                    {
                        min = Convert.ToDouble(row.GetCell(0).Value);
                    }
                    if (row.GetCell(1).Value != null)
                    {
                        max = Convert.ToDouble(row.GetCell(1).Value);
                    }
                    if (row.GetCell(2).Value != null)
                    {
                        price = Convert.ToDouble(row.GetCell(2).Value);
                    }
                    // Rows with an empty or zero minimum are left out of the list.
                    if (min > 0.0)
                    {
                        AddPriceBreak(min, max, price);
                    }
                }
            }
        }

        private void superGridControl1_CellValueChanged(object sender, GridCellValueChangedEventArgs e)
        {
            // Any changed cell value marks the grid as changed.
            GridChanged = true;
        }

        private void superGridControl1_RowAdded(object sender, GridRowAddedEventArgs e)
        {
            // An added row also marks the grid as changed.
            GridChanged = true;
        }

        private void superGridControl1_BeginEdit(object sender, GridEditEventArgs e)
        {
            // Merely starting an edit marks the grid as changed, even if no value ends up
            // different.
            GridChanged = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container created in InitializeComponent, which holds the
            // style manager.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Columns are added in the order minimum, maximum, price, which fixes the indices 0, 1 and
        /// 2 used everywhere else; the maximum column is hidden and read-only because
        /// FixPriceBreakMax fills it.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var background1 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            var background2 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            gridMinimum = new GridColumn();
            gridPrice = new GridColumn();
            superGridControl1 = new SuperGridControl();
            gridMaximum = new GridColumn();
            styleManager1 = new StyleManager(components);
            superTooltip1 = new SuperTooltip();
            helpProvider1 = new HelpProvider();
            buttonDelete = new ButtonX();
            SuspendLayout();
            // 
            // gridMinimum
            // 
            gridMinimum.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
            background1.Color1 = Color.LightGray;
            gridMinimum.CellStyles.Default.Background = background1;
            background2.Color1 = Color.Gray;
            gridMinimum.CellStyles.Selected.Background = background2;
            gridMinimum.ColumnSortMode = ColumnSortMode.None;
            gridMinimum.EditorType = typeof(GridDoubleInputEditControl);
            gridMinimum.HeaderText = "Minimum";
            gridMinimum.Name = "";
            gridMinimum.SortIndicator = SortIndicator.None;
            // 
            // gridPrice
            // 
            gridPrice.AutoSizeMode = ColumnAutoSizeMode.AllCells;
            gridPrice.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
            gridPrice.ColumnSortMode = ColumnSortMode.None;
            gridPrice.EditorType = typeof(GridDoubleInputEditControl);
            gridPrice.HeaderText = "Price";
            gridPrice.Name = "";
            gridPrice.SortIndicator = SortIndicator.None;
            // 
            // superGridControl1
            // 
            superGridControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            superGridControl1.BackColor = Color.FromArgb(255, 255, 255);
            superGridControl1.FilterExprColors.SysFunction = Color.DarkRed;
            superGridControl1.ForeColor = Color.Black;
            superGridControl1.LicenseKey = "YOUR-LICENSE-KEY";
            superGridControl1.Location = new Point(0, 0);
            superGridControl1.Name = "superGridControl1";
            superGridControl1.PrimaryGrid.AllowRowInsert = true;
            superGridControl1.PrimaryGrid.Columns.Add(gridMinimum);
            superGridControl1.PrimaryGrid.Columns.Add(gridMaximum);
            superGridControl1.PrimaryGrid.Columns.Add(gridPrice);
            superGridControl1.PrimaryGrid.MultiSelect = false;
            superGridControl1.PrimaryGrid.ShowInsertRow = true;
            superGridControl1.PrimaryGrid.ShowRowHeaders = false;
            superGridControl1.Size = new Size(199, 124);
            superGridControl1.TabIndex = 0;
            superGridControl1.Text = "superGridControl1";
            superGridControl1.CellValidating += superGridControl1_CellValidating;
            superGridControl1.CellValueChanged += superGridControl1_CellValueChanged;
            superGridControl1.BeginEdit += superGridControl1_BeginEdit;
            superGridControl1.RowAdded += superGridControl1_RowAdded;
            superGridControl1.SelectionChanged += superGridControl1_SelectionChanged;
            superGridControl1.Leave += superGridControl1_Leave;
            // 
            // gridMaximum
            // 
            gridMaximum.AllowEdit = false;
            gridMaximum.Name = "gridMaximum";
            gridMaximum.Visible = false;
            // 
            // styleManager1
            // 
            styleManager1.ManagerStyle = eStyle.Metro;
            styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(Color.FromArgb(255, 255, 255), Color.FromArgb(1, 115, 199));
            // 
            // superTooltip1
            // 
            superTooltip1.DefaultTooltipSettings = new SuperTooltipInfo("", "", "", null, null, eTooltipColor.Gray);
            superTooltip1.LicenseKey = "YOUR-LICENSE-KEY";
            // 
            // buttonDelete
            // 
            buttonDelete.AccessibleRole = AccessibleRole.PushButton;
            buttonDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonDelete.BackColor = Color.Transparent;
            buttonDelete.ColorTable = eButtonColor.BlueWithBackground;
            buttonDelete.Image = Resources.red_cross_filled_16;
            buttonDelete.Location = new Point(202, 0);
            buttonDelete.Name = "buttonDelete";
            buttonDelete.Size = new Size(20, 20);
            buttonDelete.Style = eDotNetBarStyle.StyleManagerControlled;
            superTooltip1.SetSuperTooltip(buttonDelete, new SuperTooltipInfo("Delete row", "", "", null, null, eTooltipColor.Yellow));
            buttonDelete.TabIndex = 43;
            buttonDelete.Click += buttonDelete_Click;
            // 
            // DatabasePriceControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(buttonDelete);
            Controls.Add(superGridControl1);
            helpProvider1.SetHelpKeyword(this, "DatabasePriceControl.htm");
            helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            Name = "DatabasePriceControl";
            helpProvider1.SetShowHelp(this, true);
            Size = new Size(225, 125);
            Load += DatabasePriceControl_Load;
            ResumeLayout(false);
        }
    }
}
