namespace RaldaRa.Database.TemplateEditor {
    partial class TemplateEditorMap {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.superGridControl1 = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.gridColumn1 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.Column2 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.Column3 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.comboPartType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.buttonRuleEdit = new DevComponents.DotNetBar.ButtonX();
            this.treeRules = new DevComponents.AdvTree.AdvTree();
            this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader2 = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeader3 = new DevComponents.AdvTree.ColumnHeader();
            this.nodeConnector3 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle6 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle7 = new DevComponents.DotNetBar.ElementStyle();
            this.buttonRuleAdd = new DevComponents.DotNetBar.ButtonX();
            this.buttonRuleDelete = new DevComponents.DotNetBar.ButtonX();
            this.treeModels = new DevComponents.AdvTree.AdvTree();
            this.columnModelName = new DevComponents.AdvTree.ColumnHeader();
            this.columnProcessCode = new DevComponents.AdvTree.ColumnHeader();
            this.columnDetailCode = new DevComponents.AdvTree.ColumnHeader();
            this.columnFromLibrary = new DevComponents.AdvTree.ColumnHeader();
            this.nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle3 = new DevComponents.DotNetBar.ElementStyle();
            this.buttonDelete = new DevComponents.DotNetBar.ButtonX();
            this.buttonAdd = new DevComponents.DotNetBar.ButtonX();
            this.treeFeatures = new DevComponents.AdvTree.AdvTree();
            this.columnFeatureName = new DevComponents.AdvTree.ColumnHeader();
            this.columnFeatureType = new DevComponents.AdvTree.ColumnHeader();
            this.columnMethodPartCreate = new DevComponents.AdvTree.ColumnHeader();
            this.columnMethodFeatureExtraction = new DevComponents.AdvTree.ColumnHeader();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle4 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle5 = new DevComponents.DotNetBar.ElementStyle();
            this.groupPanel2.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeRules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeModels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeFeatures)).BeginInit();
            this.SuspendLayout();
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(12, 10);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(75, 20);
            this.labelX2.TabIndex = 9;
            this.labelX2.Text = "Feature Type";
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(7, 7);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(53, 20);
            this.labelX1.TabIndex = 11;
            this.labelX1.Text = "Cost Model";
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255))))), System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(115)))), ((int)(((byte)(199))))));
            // 
            // superGridControl1
            // 
            this.superGridControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            this.superGridControl1.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.superGridControl1.ForeColor = System.Drawing.Color.Black;
            this.superGridControl1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAE3574A5F22";
            this.superGridControl1.Location = new System.Drawing.Point(4, 9);
            this.superGridControl1.Name = "superGridControl1";
            // 
            // 
            // 
            this.superGridControl1.PrimaryGrid.CellDragBehavior = DevComponents.DotNetBar.SuperGrid.CellDragBehavior.None;
            this.superGridControl1.PrimaryGrid.CellMergeMode = DevComponents.DotNetBar.SuperGrid.CellMergeMode.None;
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridColumn1);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.Column2);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.Column3);
            this.superGridControl1.PrimaryGrid.FrozenColumnCount = 1;
            this.superGridControl1.PrimaryGrid.ShowRowHeaders = false;
            this.superGridControl1.Size = new System.Drawing.Size(332, 176);
            this.superGridControl1.TabIndex = 1;
            this.superGridControl1.Text = "superGridControl1";
            // 
            // gridColumn1
            // 
            this.gridColumn1.AllowEdit = false;
            this.gridColumn1.HeaderText = "Feature Attribute";
            this.gridColumn1.Name = "Column1";
            this.gridColumn1.Width = 200;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.Column2.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridComboBoxExEditControl);
            this.Column2.HeaderText = "Variable in Model";
            this.Column2.Name = "ModelVariable";
            // 
            // Column3
            // 
            this.Column3.Name = "ModelVariableOriginal";
            this.Column3.Visible = false;
            // 
            // comboPartType
            // 
            this.comboPartType.DisplayMember = "Text";
            this.comboPartType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboPartType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPartType.ForeColor = System.Drawing.Color.Black;
            this.comboPartType.FormattingEnabled = true;
            this.comboPartType.ItemHeight = 14;
            this.comboPartType.Location = new System.Drawing.Point(12, 36);
            this.comboPartType.Name = "comboPartType";
            this.comboPartType.Size = new System.Drawing.Size(140, 20);
            this.comboPartType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboPartType.TabIndex = 2;
            this.comboPartType.SelectedIndexChanged += new System.EventHandler(this.comboPartType_SelectedIndexChanged);
            // 
            // groupPanel2
            // 
            // 
            // 
            // 
            this.groupPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel2.Controls.Add(this.groupPanel3);
            this.groupPanel2.Controls.Add(this.groupPanel1);
            this.groupPanel2.Controls.Add(this.treeModels);
            this.groupPanel2.Controls.Add(this.buttonDelete);
            this.groupPanel2.Controls.Add(this.buttonAdd);
            this.groupPanel2.Controls.Add(this.labelX1);
            this.groupPanel2.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel2.Location = new System.Drawing.Point(203, 12);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(623, 396);
            // 
            // 
            // 
            this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.TabIndex = 1;
            // 
            // groupPanel3
            // 
            this.groupPanel3.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel3.Controls.Add(this.superGridControl1);
            this.groupPanel3.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel3.Location = new System.Drawing.Point(260, 178);
            this.groupPanel3.Name = "groupPanel3";
            this.groupPanel3.Size = new System.Drawing.Size(348, 209);
            // 
            // 
            // 
            this.groupPanel3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.groupPanel3.Style.BackColorGradientAngle = 90;
            this.groupPanel3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.groupPanel3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderBottomWidth = 1;
            this.groupPanel3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.groupPanel3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderLeftWidth = 1;
            this.groupPanel3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderRightWidth = 1;
            this.groupPanel3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3.Style.BorderTopWidth = 1;
            this.groupPanel3.Style.CornerDiameter = 4;
            this.groupPanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel3.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel3.TabIndex = 32;
            this.groupPanel3.Text = "Display Name";
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.buttonRuleEdit);
            this.groupPanel1.Controls.Add(this.treeRules);
            this.groupPanel1.Controls.Add(this.buttonRuleAdd);
            this.groupPanel1.Controls.Add(this.buttonRuleDelete);
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Location = new System.Drawing.Point(259, 7);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(349, 152);
            // 
            // 
            // 
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 31;
            this.groupPanel1.Text = "Processing Template Rule";
            // 
            // buttonRuleEdit
            // 
            this.buttonRuleEdit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonRuleEdit.BackColor = System.Drawing.Color.Transparent;
            this.buttonRuleEdit.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonRuleEdit.FocusCuesEnabled = false;
            this.buttonRuleEdit.Image = global::RaldaRa.Properties.Resources.application_edit_filled_16;
            this.buttonRuleEdit.Location = new System.Drawing.Point(5, 0);
            this.buttonRuleEdit.Name = "buttonRuleEdit";
            this.buttonRuleEdit.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.buttonRuleEdit.Size = new System.Drawing.Size(24, 20);
            this.buttonRuleEdit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonRuleEdit.TabIndex = 41;
            this.buttonRuleEdit.TabStop = false;
            this.buttonRuleEdit.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonRuleEdit.Click += new System.EventHandler(this.buttonRuleEdit_Click);
            // 
            // treeRules
            // 
            this.treeRules.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.treeRules.AllowExternalDrop = false;
            this.treeRules.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.treeRules.BackgroundStyle.Class = "TreeBorderKey";
            this.treeRules.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.treeRules.Columns.Add(this.columnHeader1);
            this.treeRules.Columns.Add(this.columnHeader2);
            this.treeRules.Columns.Add(this.columnHeader3);
            this.treeRules.ColumnsVisible = false;
            this.treeRules.DragDropNodeCopyEnabled = false;
            this.treeRules.DropAsChildOffset = 1000;
            this.treeRules.ExpandWidth = 0;
            this.treeRules.Indent = 0;
            this.treeRules.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAE3574A5F22";
            this.treeRules.Location = new System.Drawing.Point(3, 24);
            this.treeRules.Name = "treeRules";
            this.treeRules.NodesConnector = this.nodeConnector3;
            this.treeRules.NodeStyle = this.elementStyle6;
            this.treeRules.PathSeparator = ";";
            this.treeRules.SelectionFocusAware = false;
            this.treeRules.Size = new System.Drawing.Size(337, 104);
            this.treeRules.Styles.Add(this.elementStyle6);
            this.treeRules.Styles.Add(this.elementStyle7);
            this.treeRules.TabIndex = 34;
            this.treeRules.Text = "advTree1";
            this.treeRules.SelectionChanged += new System.EventHandler(this.treeRules_SelectionChanged);
            this.treeRules.BeforeNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.treeRules_BeforeNodeDrop);
            this.treeRules.AfterNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.treeRules_AfterNodeDrop);
            this.treeRules.NodeDoubleClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.treeRules_NodeDoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Name = "columnRule";
            this.columnHeader1.StretchToFill = true;
            this.columnHeader1.Text = "";
            this.columnHeader1.Width.Absolute = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Name = "columnRuleIndex";
            this.columnHeader2.Text = "";
            this.columnHeader2.Visible = false;
            this.columnHeader2.Width.Absolute = 150;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Name = "columnHeaderRuleOriginal";
            this.columnHeader3.Text = "";
            this.columnHeader3.Visible = false;
            this.columnHeader3.Width.Absolute = 150;
            // 
            // nodeConnector3
            // 
            this.nodeConnector3.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle6
            // 
            this.elementStyle6.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle6.Name = "elementStyle4";
            this.elementStyle6.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle7
            // 
            this.elementStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(244)))), ((int)(((byte)(213)))));
            this.elementStyle7.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(105)))));
            this.elementStyle7.BackColorGradientAngle = 90;
            this.elementStyle7.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle7.BorderBottomWidth = 1;
            this.elementStyle7.BorderColor = System.Drawing.Color.DarkGray;
            this.elementStyle7.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle7.BorderLeftWidth = 1;
            this.elementStyle7.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle7.BorderRightWidth = 1;
            this.elementStyle7.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle7.BorderTopWidth = 1;
            this.elementStyle7.CornerDiameter = 4;
            this.elementStyle7.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle7.Description = "Background-Flowing";
            this.elementStyle7.Name = "nodeLoadString";
            this.elementStyle7.PaddingBottom = 1;
            this.elementStyle7.PaddingLeft = 1;
            this.elementStyle7.PaddingRight = 1;
            this.elementStyle7.PaddingTop = 1;
            this.elementStyle7.TextColor = System.Drawing.Color.Black;
            // 
            // buttonRuleAdd
            // 
            this.buttonRuleAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonRuleAdd.BackColor = System.Drawing.Color.Transparent;
            this.buttonRuleAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonRuleAdd.FocusCuesEnabled = false;
            this.buttonRuleAdd.Image = global::RaldaRa.Properties.Resources.green_cross_filled_16;
            this.buttonRuleAdd.Location = new System.Drawing.Point(32, 0);
            this.buttonRuleAdd.Name = "buttonRuleAdd";
            this.buttonRuleAdd.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.buttonRuleAdd.Size = new System.Drawing.Size(24, 20);
            this.buttonRuleAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonRuleAdd.TabIndex = 32;
            this.buttonRuleAdd.TabStop = false;
            this.buttonRuleAdd.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonRuleAdd.Click += new System.EventHandler(this.buttonRuleAdd_Click);
            // 
            // buttonRuleDelete
            // 
            this.buttonRuleDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonRuleDelete.BackColor = System.Drawing.Color.Transparent;
            this.buttonRuleDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonRuleDelete.FocusCuesEnabled = false;
            this.buttonRuleDelete.Image = global::RaldaRa.Properties.Resources.red_cross_filled_16;
            this.buttonRuleDelete.Location = new System.Drawing.Point(54, 0);
            this.buttonRuleDelete.Name = "buttonRuleDelete";
            this.buttonRuleDelete.Size = new System.Drawing.Size(24, 20);
            this.buttonRuleDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonRuleDelete.TabIndex = 33;
            this.buttonRuleDelete.TabStop = false;
            this.buttonRuleDelete.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonRuleDelete.Click += new System.EventHandler(this.buttonRuleDelete_Click);
            // 
            // treeModels
            // 
            this.treeModels.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.treeModels.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.treeModels.BackgroundStyle.Class = "TreeBorderKey";
            this.treeModels.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.treeModels.Columns.Add(this.columnModelName);
            this.treeModels.Columns.Add(this.columnProcessCode);
            this.treeModels.Columns.Add(this.columnDetailCode);
            this.treeModels.Columns.Add(this.columnFromLibrary);
            this.treeModels.ColumnsVisible = false;
            this.treeModels.DragDropEnabled = false;
            this.treeModels.DragDropNodeCopyEnabled = false;
            this.treeModels.ExpandWidth = 0;
            this.treeModels.Indent = 0;
            this.treeModels.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAE3574A5F22";
            this.treeModels.Location = new System.Drawing.Point(7, 31);
            this.treeModels.Name = "treeModels";
            this.treeModels.NodesConnector = this.nodeConnector2;
            this.treeModels.NodeStyle = this.elementStyle2;
            this.treeModels.PathSeparator = ";";
            this.treeModels.SelectionFocusAware = false;
            this.treeModels.Size = new System.Drawing.Size(246, 356);
            this.treeModels.Styles.Add(this.elementStyle2);
            this.treeModels.Styles.Add(this.elementStyle3);
            this.treeModels.TabIndex = 30;
            this.treeModels.Text = "advTree1";
            this.treeModels.SelectionChanged += new System.EventHandler(this.treeModels_SelectionChanged);
            // 
            // columnModelName
            // 
            this.columnModelName.Name = "columnModelName";
            this.columnModelName.StretchToFill = true;
            this.columnModelName.Text = "";
            this.columnModelName.Width.Absolute = 150;
            // 
            // columnProcessCode
            // 
            this.columnProcessCode.Name = "columnProcessCode";
            this.columnProcessCode.Text = "";
            this.columnProcessCode.Visible = false;
            this.columnProcessCode.Width.Absolute = 150;
            // 
            // columnDetailCode
            // 
            this.columnDetailCode.Name = "columnDetailCode";
            this.columnDetailCode.Text = "";
            this.columnDetailCode.Visible = false;
            this.columnDetailCode.Width.Absolute = 150;
            // 
            // columnFromLibrary
            // 
            this.columnFromLibrary.Name = "columnFromLibrary";
            this.columnFromLibrary.Text = "";
            this.columnFromLibrary.Visible = false;
            this.columnFromLibrary.Width.Absolute = 150;
            // 
            // nodeConnector2
            // 
            this.nodeConnector2.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle2
            // 
            this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle2.Name = "elementStyle1";
            this.elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle3
            // 
            this.elementStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(244)))), ((int)(((byte)(213)))));
            this.elementStyle3.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(105)))));
            this.elementStyle3.BackColorGradientAngle = 90;
            this.elementStyle3.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderBottomWidth = 1;
            this.elementStyle3.BorderColor = System.Drawing.Color.DarkGray;
            this.elementStyle3.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderLeftWidth = 1;
            this.elementStyle3.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderRightWidth = 1;
            this.elementStyle3.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderTopWidth = 1;
            this.elementStyle3.CornerDiameter = 4;
            this.elementStyle3.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle3.Description = "Background-Flowing";
            this.elementStyle3.Name = "Model3";
            this.elementStyle3.PaddingBottom = 1;
            this.elementStyle3.PaddingLeft = 1;
            this.elementStyle3.PaddingRight = 1;
            this.elementStyle3.PaddingTop = 1;
            this.elementStyle3.TextColor = System.Drawing.Color.Black;
            // 
            // buttonDelete
            // 
            this.buttonDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonDelete.BackColor = System.Drawing.Color.Transparent;
            this.buttonDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonDelete.FocusCuesEnabled = false;
            this.buttonDelete.Image = global::RaldaRa.Properties.Resources.red_cross_filled_16;
            this.buttonDelete.Location = new System.Drawing.Point(80, 7);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(24, 20);
            this.buttonDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonDelete.TabIndex = 29;
            this.buttonDelete.TabStop = false;
            this.buttonDelete.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonAdd.BackColor = System.Drawing.Color.Transparent;
            this.buttonAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonAdd.FocusCuesEnabled = false;
            this.buttonAdd.Image = global::RaldaRa.Properties.Resources.green_cross_filled_16;
            this.buttonAdd.Location = new System.Drawing.Point(58, 7);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
            this.buttonAdd.Size = new System.Drawing.Size(24, 20);
            this.buttonAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonAdd.TabIndex = 28;
            this.buttonAdd.TabStop = false;
            this.buttonAdd.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // treeFeatures
            // 
            this.treeFeatures.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.treeFeatures.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.treeFeatures.BackgroundStyle.Class = "TreeBorderKey";
            this.treeFeatures.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.treeFeatures.Columns.Add(this.columnFeatureName);
            this.treeFeatures.Columns.Add(this.columnFeatureType);
            this.treeFeatures.Columns.Add(this.columnMethodPartCreate);
            this.treeFeatures.Columns.Add(this.columnMethodFeatureExtraction);
            this.treeFeatures.ColumnsVisible = false;
            this.treeFeatures.DragDropEnabled = false;
            this.treeFeatures.DragDropNodeCopyEnabled = false;
            this.treeFeatures.ExpandWidth = 0;
            this.treeFeatures.Indent = 0;
            this.treeFeatures.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAE3574A5F22";
            this.treeFeatures.Location = new System.Drawing.Point(13, 69);
            this.treeFeatures.MultiNodeDragCountVisible = false;
            this.treeFeatures.MultiNodeDragDropAllowed = false;
            this.treeFeatures.Name = "treeFeatures";
            this.treeFeatures.NodesConnector = this.nodeConnector1;
            this.treeFeatures.NodeStyle = this.elementStyle1;
            this.treeFeatures.PathSeparator = ";";
            this.treeFeatures.SelectionFocusAware = false;
            this.treeFeatures.Size = new System.Drawing.Size(184, 336);
            this.treeFeatures.Styles.Add(this.elementStyle1);
            this.treeFeatures.Styles.Add(this.elementStyle4);
            this.treeFeatures.Styles.Add(this.elementStyle5);
            this.treeFeatures.TabIndex = 0;
            this.treeFeatures.Text = "advTree1";
            this.treeFeatures.SelectionChanged += new System.EventHandler(this.treeFeatures_SelectionChanged);
            // 
            // columnFeatureName
            // 
            this.columnFeatureName.DoubleClickAutoSize = false;
            this.columnFeatureName.Editable = false;
            this.columnFeatureName.Name = "columnFeatureName";
            this.columnFeatureName.ShowToolTips = false;
            this.columnFeatureName.SortingEnabled = false;
            this.columnFeatureName.StretchToFill = true;
            this.columnFeatureName.Text = "";
            this.columnFeatureName.Width.Absolute = 200;
            this.columnFeatureName.Width.AutoSize = true;
            // 
            // columnFeatureType
            // 
            this.columnFeatureType.Name = "columnFeatureType";
            this.columnFeatureType.Visible = false;
            // 
            // columnMethodPartCreate
            // 
            this.columnMethodPartCreate.Name = "columnMethodPartCreate";
            this.columnMethodPartCreate.Visible = false;
            this.columnMethodPartCreate.Width.Absolute = 150;
            // 
            // columnMethodFeatureExtraction
            // 
            this.columnMethodFeatureExtraction.Name = "columnMethodFeatureExtraction";
            this.columnMethodFeatureExtraction.Visible = false;
            this.columnMethodFeatureExtraction.Width.Absolute = 150;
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
            // elementStyle4
            // 
            this.elementStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(244)))), ((int)(((byte)(213)))));
            this.elementStyle4.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(105)))));
            this.elementStyle4.BackColorGradientAngle = 90;
            this.elementStyle4.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle4.BorderBottomWidth = 1;
            this.elementStyle4.BorderColor = System.Drawing.Color.DarkGray;
            this.elementStyle4.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle4.BorderLeftWidth = 1;
            this.elementStyle4.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle4.BorderRightWidth = 1;
            this.elementStyle4.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle4.BorderTopWidth = 1;
            this.elementStyle4.CornerDiameter = 4;
            this.elementStyle4.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle4.Description = "Background-Flowing";
            this.elementStyle4.Name = "Variable";
            this.elementStyle4.PaddingBottom = 1;
            this.elementStyle4.PaddingLeft = 1;
            this.elementStyle4.PaddingRight = 1;
            this.elementStyle4.PaddingTop = 1;
            this.elementStyle4.TextColor = System.Drawing.Color.Black;
            // 
            // elementStyle5
            // 
            this.elementStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(233)))), ((int)(((byte)(217)))));
            this.elementStyle5.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(176)))), ((int)(((byte)(120)))));
            this.elementStyle5.BackColorGradientAngle = 90;
            this.elementStyle5.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle5.BorderBottomWidth = 1;
            this.elementStyle5.BorderColor = System.Drawing.Color.DarkGray;
            this.elementStyle5.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle5.BorderLeftWidth = 1;
            this.elementStyle5.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle5.BorderRightWidth = 1;
            this.elementStyle5.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle5.BorderTopWidth = 1;
            this.elementStyle5.CornerDiameter = 4;
            this.elementStyle5.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle5.Description = "Background-Flowing";
            this.elementStyle5.Name = "Cost";
            this.elementStyle5.PaddingBottom = 1;
            this.elementStyle5.PaddingLeft = 1;
            this.elementStyle5.PaddingRight = 1;
            this.elementStyle5.PaddingTop = 1;
            this.elementStyle5.TextColor = System.Drawing.Color.Black;
            // 
            // TemplateEditorMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(837, 417);
            this.Controls.Add(this.treeFeatures);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.comboPartType);
            this.Controls.Add(this.labelX2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TemplateEditorMap";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Processing Template Map";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TemplateEditorMap_FormClosing);
            this.Load += new System.EventHandler(this.TemplateEditorMap_Load);
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel3.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeRules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeModels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeFeatures)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl superGridControl1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboPartType;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.ButtonX buttonDelete;
        private DevComponents.DotNetBar.ButtonX buttonAdd;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn1;
        private DevComponents.DotNetBar.SuperGrid.GridColumn Column2;
        private DevComponents.DotNetBar.SuperGrid.GridColumn Column3;
        private DevComponents.AdvTree.AdvTree treeFeatures;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.AdvTree.ColumnHeader columnFeatureName;
        private DevComponents.AdvTree.ColumnHeader columnFeatureType;
        private DevComponents.AdvTree.AdvTree treeModels;
        private DevComponents.AdvTree.NodeConnector nodeConnector2;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private DevComponents.AdvTree.ColumnHeader columnModelName;
        private DevComponents.AdvTree.ColumnHeader columnProcessCode;
        private DevComponents.AdvTree.ColumnHeader columnDetailCode;
        private DevComponents.DotNetBar.ElementStyle elementStyle3;
        private DevComponents.DotNetBar.ElementStyle elementStyle4;
        private DevComponents.DotNetBar.ElementStyle elementStyle5;
        private DevComponents.AdvTree.AdvTree treeRules;
        private DevComponents.AdvTree.ColumnHeader columnHeader1;
        private DevComponents.AdvTree.ColumnHeader columnHeader2;
        private DevComponents.AdvTree.ColumnHeader columnHeader3;
        private DevComponents.AdvTree.NodeConnector nodeConnector3;
        private DevComponents.DotNetBar.ElementStyle elementStyle6;
        private DevComponents.DotNetBar.ElementStyle elementStyle7;
        private DevComponents.DotNetBar.ButtonX buttonRuleDelete;
        private DevComponents.DotNetBar.ButtonX buttonRuleAdd;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.ButtonX buttonRuleEdit;
        private DevComponents.AdvTree.ColumnHeader columnMethodPartCreate;
        private DevComponents.AdvTree.ColumnHeader columnMethodFeatureExtraction;
        private DevComponents.AdvTree.ColumnHeader columnFromLibrary;
    }
}
