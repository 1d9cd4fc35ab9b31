using DevComponents.AdvTree;
using DevComponents.DotNetBar;

namespace RaldaRa
{
    partial class SelectListControl2
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.buttonSelect = new DevComponents.DotNetBar.ButtonItem();
            this.buttonDataSource = new DevComponents.DotNetBar.ButtonItem();
            this.checkDataSourceDatabase = new DevComponents.DotNetBar.CheckBoxItem();
            this.checkDataSourceLibrary = new DevComponents.DotNetBar.CheckBoxItem();
            this.advTree1 = new DevComponents.AdvTree.AdvTree();
            this.tableHeader1 = new DevComponents.AdvTree.ColumnHeader();
            this.tableHeader2 = new DevComponents.AdvTree.ColumnHeader();
            this.tableHeader3 = new DevComponents.AdvTree.ColumnHeader();
            this.node1 = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).BeginInit();
            this.SuspendLayout();

            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.bar1.IsMaximized = false;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonSelect,
            this.buttonDataSource});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(311, 25);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 0;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // buttonSelect
            // 
            this.buttonSelect.Image = global::RaldaRa.Properties.Resources.control_listview_filled_select_16;
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Text = "Select";
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // buttonDataSource
            // 
            this.buttonDataSource.Image = global::RaldaRa.Properties.Resources.control_tree_filled_16;
            this.buttonDataSource.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.buttonDataSource.Name = "buttonDataSource";
            this.buttonDataSource.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.checkDataSourceDatabase,
            this.checkDataSourceLibrary});
            this.buttonDataSource.Text = "Data Source";
            // 
            // checkDataSourceDatabase
            // 
            this.checkDataSourceDatabase.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkDataSourceDatabase.Checked = true;
            this.checkDataSourceDatabase.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkDataSourceDatabase.Name = "checkDataSourceDatabase";
            this.checkDataSourceDatabase.Text = "Database";
            this.checkDataSourceDatabase.Click += new System.EventHandler(this.checkDataSourceDatabase_Click);
            // 
            // checkDataSourceLibrary
            // 
            this.checkDataSourceLibrary.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkDataSourceLibrary.Name = "checkDataSourceLibrary";
            this.checkDataSourceLibrary.Text = "Library";
            this.checkDataSourceLibrary.Click += new System.EventHandler(this.checkDataSourceLibrary_Click);
            // 
            // advTree1
            // 
            this.advTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree1.BackColor = System.Drawing.SystemColors.Window;
            this.advTree1.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTree1.Columns.Add(this.tableHeader1);
            this.advTree1.Columns.Add(this.tableHeader2);
            this.advTree1.Columns.Add(this.tableHeader3);
            this.advTree1.ColumnsVisible = false;
            this.advTree1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTree1.DragDropEnabled = false;
            this.advTree1.LicenseKey = "YOUR-LICENSE-KEY";
            this.advTree1.Location = new System.Drawing.Point(0, 25);
            this.advTree1.Name = "advTree1";
            this.advTree1.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1});
            this.advTree1.NodesConnector = this.nodeConnector1;
            this.advTree1.NodeStyle = this.elementStyle1;
            this.advTree1.PathSeparator = ";";
            this.advTree1.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.FullRowSelect;
            this.advTree1.SelectionFocusAware = false;
            this.advTree1.Size = new System.Drawing.Size(311, 296);
            this.advTree1.Styles.Add(this.elementStyle1);
            this.advTree1.TabIndex = 1;
            this.advTree1.Text = "advTree1";
            this.advTree1.DoubleClick += new System.EventHandler(this.advTree1_DoubleClick);
            // 
            // tableHeader1
            // 
            this.tableHeader1.Name = "tableHeader1";
            this.tableHeader1.SortingEnabled = false;
            this.tableHeader1.Visible = false;
            this.tableHeader1.Width.Absolute = 150;
            // 
            // tableHeader2
            // 
            this.tableHeader2.Name = "tableHeader2";
            this.tableHeader2.SortingEnabled = false;
            this.tableHeader2.Visible = false;
            this.tableHeader2.Width.Absolute = 150;
            // 
            // tableHeader3
            // 
            this.tableHeader3.Name = "tableHeader3";
            this.tableHeader3.SortingEnabled = false;
            this.tableHeader3.Visible = false;
            this.tableHeader3.Width.Absolute = 150;
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            this.node1.Text = "node1";
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(1, 115, 199));
            // 
            // SelectListControl2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.advTree1);
            this.Controls.Add(this.bar1);
            this.Name = "SelectListControl2";
            this.Size = new System.Drawing.Size(311, 321);
            this.Load += new System.EventHandler(this.SelectListControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.AdvTree.AdvTree advTree1;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.ButtonItem buttonSelect;
        private DevComponents.DotNetBar.ButtonItem buttonDataSource;
        private DevComponents.DotNetBar.CheckBoxItem checkDataSourceDatabase;
        private DevComponents.DotNetBar.CheckBoxItem checkDataSourceLibrary;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        private DevComponents.AdvTree.ColumnHeader tableHeader1;
        private DevComponents.AdvTree.ColumnHeader tableHeader2;
        private ColumnHeader tableHeader3;
    }
}
