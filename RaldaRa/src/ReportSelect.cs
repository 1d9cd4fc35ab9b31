/*
 * Presents a dialog listing the fixed reports available for one database code and lets the user
 * run one with a chosen output mode. The constructor fills the tree list once. It drops historical
 * reports unless company policy allows them, and single-item reports when no item was passed in.
 * Clicking OK or double-clicking a row runs the first selected report. For types 2 and 3 the
 * dialog closes with OK, and the caller acts on ReportName, ReportType and ExportScriptName; other
 * types are shown directly and the dialog stays open. The output mode is read from and written
 * back to the registry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Columns;
using JalviNor;
using JalviNor.Tables;
using SynoVel;

namespace RaldaRa
    {
    public class ReportSelect : DevExpress.XtraEditors.XtraForm
        {
        private readonly int databaseCode;
        /// <summary>
        /// A null or empty selectedItem1 means no single item is selected, which hides reports that
        /// need one.
        /// </summary>
        private readonly string selectedItem1;
        private readonly string selectedItem2;

        private IContainer components;
        private DevExpress.XtraEditors.SimpleButton buttonOK;
        private DevExpress.XtraEditors.StyleController styleController1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.RadioGroup radioExport;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private DevExpress.Data.UnboundSource unboundSource1;

        readonly TableFixedReports tableFixedReports = new();

        public ReportSelect(int setDatabaseCode, string setSelectedItem1, string setSelectedItem2)
            {
            databaseCode = setDatabaseCode;
            selectedItem1 = setSelectedItem1;
            selectedItem2 = setSelectedItem2;
            ReportName = "";
            // InitializeComponent must run before FillGrid, because FillGrid uses treeList1 and
            // buttonOK, which are created there.
            InitializeComponent();
            FillGrid();
            }

        private void ReportSelect_Load(object sender, EventArgs e)
            {
            // Restores the last output mode, defaulting to index 0 (Preview) when nothing is
            // stored.
            ExportType = MyRegistry.GetRegistryNumber(MyGlobal.ApplicationName, "ReportExportType", 0, false);
            }

        public string ReportName
            {
            get;
            set;
            }
        
        public int ReportType
            {
            get;
            set;
            }

        public string ExportScriptName
            {
            get;
            set;
            }
        
        /// <summary>
        /// Maps to the radio group index: 0 is Preview, 1 Print and 2 Export, in the order the
        /// items are added in InitializeComponent.
        /// </summary>
        public int ExportType
            {
            get => (radioExport.SelectedIndex);
            set => radioExport.SelectedIndex = value;
            }

        public void FillGrid()
            {
            bool useHistoricalReports = new TableCompanyPolicy().GetValueYesNo(MyGlobal.SystemPolicy, MyGlobal.CompanyPolicyHistoricalDataFlag);
            bool singleItemSelected = !string.IsNullOrEmpty(selectedItem1);
            // The array is built from the database code and the selection state; if it comes back
            // empty the OK button is disabled and the list stays blank.
            tableFixedReports.FillArray(databaseCode, singleItemSelected);
            if (tableFixedReports.MyReportArray.Count == 0)
                {
                buttonOK.Enabled = false;
                return;
                }

            treeList1.BeginUnboundLoad();
            foreach (TableFixedReports.ReportArray recordIn in tableFixedReports.MyReportArray)
                {
                // For example, with the historical-data policy off a report flagged History is
                // skipped, and with no selected item a report flagged SingleItemSelected is
                // skipped.
                if ((!useHistoricalReports && recordIn.History) || (!singleItemSelected && recordIn.SingleItemSelected))
                    {
                    continue;
                    }

                // The first value, the report name, lands in column 0, which RunSelectedReport
                // reads back to identify the report.
                treeList1.AppendNode(new object[] { recordIn.Name, recordIn.Description, recordIn.Type }, null);
                }
            treeList1.EndUnboundLoad();
            }

        private void buttonOK_Click(object sender, EventArgs e)
            {
            RunSelectedReport();
            }

        private void RunSelectedReport()
            {
            // The output mode is saved before the selection check, so it persists even when no row
            // is selected.
            MyRegistry.WriteRegistryInteger(MyGlobal.ApplicationName, "ReportExportType", ExportType, false);

            DevExpress.XtraTreeList.TreeListMultiSelection selectedRows = treeList1.Selection;
            if (selectedRows.Count == 0)
                {
                return;
                }
            
            ReportName = selectedRows[0].GetValue(treeList1.Columns[0]).ToString();
            ReportType = tableFixedReports.FindType(databaseCode, ReportName);
            ExportScriptName = tableFixedReports.FindExportScriptName(databaseCode, ReportName);

            // Types 2 and 3 are not run here; setting DialogResult closes a modal dialog and
            // leaves the caller to use the properties set above.
            if (ReportType == 2 || ReportType == 3)
                {
                DialogResult = DialogResult.OK;
                return;
                }
            
            DatabaseReport databaseReport = new();
            // On failure the report's own error text is shown and the dialog stays open for
            // another choice.
            if (!databaseReport.ShowReport(databaseCode, ReportName, ExportType, selectedItem1, selectedItem2))
                {
                ErrorCatch.ShowMessageBox(databaseReport.ErrorMessage, "", MessageBoxIcon.Information);
                }
            }

        private void ReportSelect_FormClosing(object sender, FormClosingEventArgs e)
            {
            // Saves the output mode again on close, which covers closes that never ran a report.
            MyRegistry.WriteRegistryInteger(MyGlobal.ApplicationName, "ReportExportType", ExportType, false);
            }

        private void treeList1_DoubleClick(object sender, EventArgs e)
            {
            // The wait cursor is shown while the report runs and is reset afterwards.
            Cursor.Current = Cursors.WaitCursor;
            RunSelectedReport();
            Cursor.Current = Cursors.Default;
            }

        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        private void InitializeComponent()
            {
            components = new Container();
            buttonOK = new DevExpress.XtraEditors.SimpleButton();
            styleController1 = new DevExpress.XtraEditors.StyleController(components);
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            radioExport = new DevExpress.XtraEditors.RadioGroup();
            behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(components);
            treeList1 = new DevExpress.XtraTreeList.TreeList();
            treeListColumn1 = new TreeListColumn();
            treeListColumn2 = new TreeListColumn();
            unboundSource1 = new DevExpress.Data.UnboundSource(components);
            ((ISupportInitialize)styleController1).BeginInit();
            ((ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((ISupportInitialize)radioExport.Properties).BeginInit();
            ((ISupportInitialize)behaviorManager1).BeginInit();
            ((ISupportInitialize)treeList1).BeginInit();
            ((ISupportInitialize)unboundSource1).BeginInit();
            SuspendLayout();
            //
            // buttonOK
            //
            buttonOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonOK.Location = new Point(421, 10);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 23);
            buttonOK.StyleController = styleController1;
            buttonOK.TabIndex = 2;
            buttonOK.Text = "OK";
            buttonOK.Click += new EventHandler(buttonOK_Click);
            //
            // groupControl1
            //
            groupControl1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            groupControl1.Controls.Add(radioExport);
            groupControl1.Location = new Point(403, 101);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new Size(93, 109);
            groupControl1.TabIndex = 3;
            groupControl1.Text = "Output";
            //
            // radioExport
            //
            radioExport.Dock = DockStyle.Fill;
            radioExport.Location = new Point(2, 23);
            radioExport.Name = "radioExport";
            radioExport.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            radioExport.Properties.Columns = 1;
            radioExport.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            radioExport.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[]
                {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Preview"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Print"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Export")
                });
            radioExport.Size = new Size(89, 84);
            radioExport.StyleController = styleController1;
            radioExport.TabIndex = 0;
            //
            // treeList1
            //
            treeList1.ActiveFilterEnabled = false;
            treeList1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            treeList1.Columns.AddRange(new TreeListColumn[] { treeListColumn1, treeListColumn2 });
            treeList1.Cursor = Cursors.Default;
            treeList1.CustomizationFormBounds = new Rectangle(764, 152, 260, 232);
            treeList1.Location = new Point(10, 10);
            treeList1.Name = "treeList1";
            treeList1.OptionsMenu.ShowAutoFilterRowItem = false;
            treeList1.OptionsScrollAnnotations.ShowFocusedRow = DevExpress.Utils.DefaultBoolean.True;
            treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
            treeList1.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFullFocus;
            treeList1.OptionsView.ShowIndicator = false;
            treeList1.OptionsView.ShowRoot = false;
            treeList1.Size = new Size(382, 200);
            treeList1.TabIndex = 4;
            treeList1.ViewStyle = DevExpress.XtraTreeList.TreeListViewStyle.TreeView;
            treeList1.DoubleClick += new EventHandler(treeList1_DoubleClick);
            //
            // treeListColumn1
            //
            treeListColumn1.Caption = "Report";
            treeListColumn1.FieldName = "treeListColumn1";
            treeListColumn1.Name = "treeListColumn1";
            treeListColumn1.OptionsColumn.AllowEdit = false;
            treeListColumn1.OptionsColumn.AllowMove = false;
            treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            treeListColumn1.OptionsColumn.AllowSort = false;
            treeListColumn1.OptionsFilter.AllowAutoFilter = false;
            treeListColumn1.OptionsFilter.AllowFilter = false;
            treeListColumn1.Visible = true;
            treeListColumn1.VisibleIndex = 0;
            //
            // treeListColumn2
            //
            treeListColumn2.Caption = "Description";
            treeListColumn2.FieldName = "Description";
            treeListColumn2.Name = "treeListColumn2";
            treeListColumn2.OptionsColumn.AllowEdit = false;
            treeListColumn2.OptionsColumn.AllowMove = false;
            treeListColumn2.OptionsColumn.AllowMoveToCustomizationForm = false;
            treeListColumn2.OptionsColumn.AllowSort = false;
            treeListColumn2.OptionsColumn.ReadOnly = true;
            treeListColumn2.OptionsFilter.AllowFilter = false;
            treeListColumn2.Visible = true;
            treeListColumn2.VisibleIndex = 1;
            //
            // ReportSelect
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(506, 219);
            Controls.Add(treeList1);
            Controls.Add(groupControl1);
            Controls.Add(buttonOK);
            IconOptions.ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ReportSelect";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select Report";
            FormClosing += new FormClosingEventHandler(ReportSelect_FormClosing);
            Load += new EventHandler(ReportSelect_Load);
            ((ISupportInitialize)styleController1).EndInit();
            ((ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            ((ISupportInitialize)radioExport.Properties).EndInit();
            ((ISupportInitialize)behaviorManager1).EndInit();
            ((ISupportInitialize)treeList1).EndInit();
            ((ISupportInitialize)unboundSource1).EndInit();
            ResumeLayout(false);
            }
        }
    }
