namespace RaldaRa
{
    partial class DatabaseSelectTree
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.advTree1 = new DevComponents.AdvTree.AdvTree();
            this.tableHeader1 = new DevComponents.AdvTree.ColumnHeader();
            this.tableHeader2 = new DevComponents.AdvTree.ColumnHeader();
            this.tableHeader3 = new DevComponents.AdvTree.ColumnHeader();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).BeginInit();
            this.SuspendLayout();
            // 
            // advTree1
            // 
            this.advTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree1.AllowExternalDrop = false;
            this.advTree1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.advTree1.BackColor = System.Drawing.SystemColors.Window;
            this.advTree1.BackgroundStyle.Class = "";
            this.advTree1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTree1.Columns.Add(this.tableHeader1);
            this.advTree1.Columns.Add(this.tableHeader2);
            this.advTree1.Columns.Add(this.tableHeader3);
            this.advTree1.DragDropNodeCopyEnabled = false;
            this.advTree1.DropAsChildOffset = 3;
            this.advTree1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTree1.Location = new System.Drawing.Point(0, 0);
            this.advTree1.MultiNodeDragCountVisible = false;
            this.advTree1.MultiNodeDragDropAllowed = false;
            this.advTree1.Name = "advTree1";
            this.advTree1.NodesConnector = this.nodeConnector1;
            this.advTree1.NodeStyle = this.elementStyle1;
            this.advTree1.PathSeparator = ";";
            this.advTree1.SelectionFocusAware = false;
            this.advTree1.Size = new System.Drawing.Size(465, 345);
            this.advTree1.Styles.Add(this.elementStyle1);
            this.advTree1.TabIndex = 0;
            this.advTree1.Text = "advTree1";
            this.advTree1.BeforeExpand += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(this.advTree1_BeforeExpand);
            this.advTree1.SelectionChanged += new System.EventHandler(this.advTree1_SelectionChanged);
            this.advTree1.DoubleClick += new System.EventHandler(this.advTree1_DoubleClick);
            this.advTree1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.advTree1_KeyUp);
            // 
            // tableHeader1
            // 
            this.tableHeader1.Name = "tableHeader1";
            this.tableHeader1.Width.Absolute = 150;
            this.tableHeader1.Width.AutoSize = true;
            this.tableHeader1.Width.AutoSizeMinHeader = true;
            // 
            // tableHeader2
            // 
            this.tableHeader2.Name = "tableHeader2";
            this.tableHeader2.SortingEnabled = false;
            this.tableHeader2.Width.Absolute = 150;
            this.tableHeader2.Width.AutoSize = true;
            this.tableHeader2.Width.AutoSizeMinHeader = true;
            // 
            // tableHeader3
            // 
            this.tableHeader3.Name = "tableHeader3";
            this.tableHeader3.SortingEnabled = false;
            this.tableHeader3.Width.Absolute = 150;
            this.tableHeader3.Width.AutoSize = true;
            this.tableHeader3.Width.AutoSizeMinHeader = true;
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
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.FromArgb(255, 255, 255), System.Drawing.Color.FromArgb(1, 115, 199));
            // 
            // DatabaseSelectTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.advTree1);
            this.Name = "DatabaseSelectTree";
            this.Size = new System.Drawing.Size(465, 345);
            this.Load += new System.EventHandler(this.DatabasSelectTree_Load);
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.AdvTree.AdvTree advTree1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private DevComponents.AdvTree.ColumnHeader tableHeader1;
        private DevComponents.AdvTree.ColumnHeader tableHeader2;
        private DevComponents.AdvTree.ColumnHeader tableHeader3;
    }
}
