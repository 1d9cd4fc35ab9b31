namespace RaldaRa.Database.CostModeler {
  partial class DatabaseModelTable {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && this.components != null) {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.buttonColumnRename = new DevComponents.DotNetBar.ButtonX();
      this.buttonDeleteColumn = new DevComponents.DotNetBar.ButtonX();
      this.buttonAddColumn = new DevComponents.DotNetBar.ButtonX();
      this.textColumnRename = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.textNewColumn = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.buttonAddRow = new DevComponents.DotNetBar.ButtonX();
      this.buttonDeleteRow = new DevComponents.DotNetBar.ButtonX();
      this.buttonOK = new DevComponents.DotNetBar.ButtonX();
      this.textTableName = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.labelX1 = new DevComponents.DotNetBar.LabelX();
      this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
      this.helpProvider1 = new System.Windows.Forms.HelpProvider();
      this.superGridControl1 = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
      this.buttonNote = new DevComponents.DotNetBar.ButtonX();
      this.comboColumnLabel = new DevComponents.DotNetBar.Controls.ComboBoxEx();
      this.comboCost = new DevComponents.Editors.ComboItem();
      this.comboHours = new DevComponents.Editors.ComboItem();
      this.comboMinutes = new DevComponents.Editors.ComboItem();
      this.comboSeconds = new DevComponents.Editors.ComboItem();
      this.labelX4 = new DevComponents.DotNetBar.LabelX();
      this.comboRowLabel = new DevComponents.DotNetBar.Controls.ComboBoxEx();
      this.labelX3 = new DevComponents.DotNetBar.LabelX();
      this.checkLockValues = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkRegression = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.groupPanel2.SuspendLayout();
      this.groupPanel1.SuspendLayout();
      this.SuspendLayout();
      //
      // groupPanel2
      //
      this.groupPanel2.BackColor = System.Drawing.Color.Transparent;
      this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
      this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.groupPanel2.Controls.Add(this.buttonColumnRename);
      this.groupPanel2.Controls.Add(this.buttonDeleteColumn);
      this.groupPanel2.Controls.Add(this.buttonAddColumn);
      this.groupPanel2.Controls.Add(this.textColumnRename);
      this.groupPanel2.Controls.Add(this.textNewColumn);
      this.groupPanel2.DisabledBackColor = System.Drawing.Color.Empty;
      this.groupPanel2.Location = new System.Drawing.Point(5, 91);
      this.groupPanel2.Name = "groupPanel2";
      this.groupPanel2.Size = new System.Drawing.Size(241, 100);
      this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.groupPanel2.Style.BackColorGradientAngle = 90;
      this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel2.Style.BorderBottomWidth = 1;
      this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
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
      this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.groupPanel2.TabIndex = 29;
      this.groupPanel2.Text = "Columns";
      //
      // buttonColumnRename
      //
      this.buttonColumnRename.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.buttonColumnRename.BackColor = System.Drawing.Color.FromArgb(77, 184, 228);
      this.buttonColumnRename.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
      this.buttonColumnRename.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonColumnRename.Location = new System.Drawing.Point(5, 50);
      this.buttonColumnRename.Name = "buttonColumnRename";
      this.buttonColumnRename.Size = new System.Drawing.Size(75, 20);
      this.buttonColumnRename.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.buttonColumnRename.TabIndex = 56;
      this.buttonColumnRename.TabStop = false;
      this.buttonColumnRename.Text = "Rename";
      this.buttonColumnRename.TextColor = System.Drawing.Color.White;
      this.buttonColumnRename.Click += new System.EventHandler(this.buttonColumnRename_Click);
      //
      // buttonDeleteColumn
      //
      this.buttonDeleteColumn.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.buttonDeleteColumn.BackColor = System.Drawing.Color.IndianRed;
      this.buttonDeleteColumn.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
      this.buttonDeleteColumn.Location = new System.Drawing.Point(5, 28);
      this.buttonDeleteColumn.Name = "buttonDeleteColumn";
      this.buttonDeleteColumn.Size = new System.Drawing.Size(75, 20);
      this.buttonDeleteColumn.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.buttonDeleteColumn.Symbol = "\uf068";
      this.buttonDeleteColumn.SymbolSize = 12F;
      this.buttonDeleteColumn.TabIndex = 56;
      this.buttonDeleteColumn.TabStop = false;
      this.buttonDeleteColumn.Text = "Delete";
      this.buttonDeleteColumn.TextColor = System.Drawing.Color.White;
      this.buttonDeleteColumn.Click += new System.EventHandler(this.buttonDeleteColumn_Click);
      //
      // buttonAddColumn
      //
      this.buttonAddColumn.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.buttonAddColumn.BackColor = System.Drawing.Color.FromArgb(22, 184, 114);
      this.buttonAddColumn.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
      this.buttonAddColumn.Location = new System.Drawing.Point(5, 5);
      this.buttonAddColumn.Name = "buttonAddColumn";
      this.buttonAddColumn.Size = new System.Drawing.Size(75, 20);
      this.buttonAddColumn.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.buttonAddColumn.Symbol = "\uf067";
      this.buttonAddColumn.SymbolSize = 12F;
      this.buttonAddColumn.TabIndex = 56;
      this.buttonAddColumn.TabStop = false;
      this.buttonAddColumn.Text = "Add";
      this.buttonAddColumn.TextColor = System.Drawing.Color.White;
      this.buttonAddColumn.Click += new System.EventHandler(this.buttonAddColumn_Click);
      //
      // textColumnRename
      //
      this.textColumnRename.BackColor = System.Drawing.Color.White;
      this.textColumnRename.Border.Class = "TextBoxBorder";
      this.textColumnRename.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.textColumnRename.DisabledBackColor = System.Drawing.Color.White;
      this.textColumnRename.ForeColor = System.Drawing.Color.Black;
      this.textColumnRename.Location = new System.Drawing.Point(83, 50);
      this.textColumnRename.MaxLength = 30;
      this.textColumnRename.Name = "textColumnRename";
      this.textColumnRename.Size = new System.Drawing.Size(148, 20);
      this.textColumnRename.TabIndex = 4;
      this.textColumnRename.TabStop = false;
      //
      // textNewColumn
      //
      this.textNewColumn.BackColor = System.Drawing.Color.White;
      this.textNewColumn.Border.Class = "TextBoxBorder";
      this.textNewColumn.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.textNewColumn.DisabledBackColor = System.Drawing.Color.White;
      this.textNewColumn.ForeColor = System.Drawing.Color.Black;
      this.textNewColumn.Location = new System.Drawing.Point(83, 5);
      this.textNewColumn.MaxLength = 30;
      this.textNewColumn.Name = "textNewColumn";
      this.textNewColumn.Size = new System.Drawing.Size(148, 20);
      this.textNewColumn.TabIndex = 1;
      this.textNewColumn.TabStop = false;
      this.textNewColumn.WatermarkText = "New column title";
      this.textNewColumn.TextChanged += new System.EventHandler(this.textNewColumn_TextChanged);
      //
      // groupPanel1
      //
      this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
      this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
      this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.groupPanel1.Controls.Add(this.buttonAddRow);
      this.groupPanel1.Controls.Add(this.buttonDeleteRow);
      this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
      this.groupPanel1.Location = new System.Drawing.Point(252, 91);
      this.groupPanel1.Name = "groupPanel1";
      this.groupPanel1.Size = new System.Drawing.Size(79, 100);
      this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.groupPanel1.Style.BackColorGradientAngle = 90;
      this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel1.Style.BorderBottomWidth = 1;
      this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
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
      this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.groupPanel1.TabIndex = 28;
      this.groupPanel1.Text = "Rows";
      //
      // buttonAddRow
      //
      this.buttonAddRow.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.buttonAddRow.BackColor = System.Drawing.Color.FromArgb(22, 184, 114);
      this.buttonAddRow.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
      this.buttonAddRow.Location = new System.Drawing.Point(5, 15);
      this.buttonAddRow.Name = "buttonAddRow";
      this.buttonAddRow.Size = new System.Drawing.Size(65, 20);
      this.buttonAddRow.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.buttonAddRow.Symbol = "\uf067";
      this.buttonAddRow.SymbolSize = 12F;
      this.buttonAddRow.TabIndex = 57;
      this.buttonAddRow.TabStop = false;
      this.buttonAddRow.Text = "Add";
      this.buttonAddRow.TextColor = System.Drawing.Color.White;
      this.buttonAddRow.Click += new System.EventHandler(this.buttonAddRow_Click);
      //
      // buttonDeleteRow
      //
      this.buttonDeleteRow.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.buttonDeleteRow.BackColor = System.Drawing.Color.IndianRed;
      this.buttonDeleteRow.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
      this.buttonDeleteRow.Location = new System.Drawing.Point(5, 38);
      this.buttonDeleteRow.Name = "buttonDeleteRow";
      this.buttonDeleteRow.Size = new System.Drawing.Size(65, 20);
      this.buttonDeleteRow.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.buttonDeleteRow.Symbol = "\uf068";
      this.buttonDeleteRow.SymbolSize = 12F;
      this.buttonDeleteRow.TabIndex = 56;
      this.buttonDeleteRow.TabStop = false;
      this.buttonDeleteRow.Text = "Delete";
      this.buttonDeleteRow.TextColor = System.Drawing.Color.White;
      this.buttonDeleteRow.Click += new System.EventHandler(this.buttonDeleteRow_Click);
      //
      // buttonOK
      //
      this.buttonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
      this.buttonOK.Location = new System.Drawing.Point(468, 5);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(75, 23);
      this.buttonOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.buttonOK.TabIndex = 4;
      this.buttonOK.Text = "OK";
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      //
      // textTableName
      //
      this.textTableName.BackColor = System.Drawing.Color.White;
      this.textTableName.Border.Class = "TextBoxBorder";
      this.textTableName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.textTableName.DisabledBackColor = System.Drawing.Color.White;
      this.textTableName.ForeColor = System.Drawing.Color.Black;
      this.textTableName.Location = new System.Drawing.Point(86, 5);
      this.textTableName.MaxLength = 50;
      this.textTableName.Name = "textTableName";
      this.textTableName.Size = new System.Drawing.Size(228, 20);
      this.textTableName.TabIndex = 0;
      this.textTableName.TextChanged += new System.EventHandler(this.textTableName_TextChanged);
      //
      // labelX1
      //
      this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.labelX1.Location = new System.Drawing.Point(5, 5);
      this.labelX1.Name = "labelX1";
      this.labelX1.Size = new System.Drawing.Size(75, 20);
      this.labelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.labelX1.TabIndex = 24;
      this.labelX1.Text = "Table name:";
      //
      // styleManager1
      //
      this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
      this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.FromArgb(255, 255, 255), System.Drawing.Color.FromArgb(1, 115, 199));
      //
      // superGridControl1
      //
      this.superGridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.superGridControl1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
      this.superGridControl1.DefaultVisualStyles.GridPanelStyle.HorizontalLineColor = System.Drawing.Color.Silver;
      this.superGridControl1.DefaultVisualStyles.GridPanelStyle.VerticalLineColor = System.Drawing.Color.Silver;
      this.superGridControl1.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
      this.superGridControl1.ForeColor = System.Drawing.Color.Black;
      this.superGridControl1.LicenseKey = "YOUR-SUPERGRID-LICENSE-KEY";
      this.superGridControl1.Location = new System.Drawing.Point(5, 197);
      this.superGridControl1.Name = "superGridControl1";
      this.superGridControl1.PrimaryGrid.AllowEmptyCellSelection = true;
      this.superGridControl1.PrimaryGrid.AllowNullCellMerge = false;
      this.superGridControl1.PrimaryGrid.AutoGenerateColumns = false;
      this.superGridControl1.PrimaryGrid.AutoHideDeletedRows = false;
      this.superGridControl1.PrimaryGrid.AutoSelectDeleteBoundRows = false;
      this.superGridControl1.PrimaryGrid.AutoSelectNewBoundRows = false;
      this.superGridControl1.PrimaryGrid.CellDragBehavior = DevComponents.DotNetBar.SuperGrid.CellDragBehavior.None;
      this.superGridControl1.PrimaryGrid.CellMergeMode = DevComponents.DotNetBar.SuperGrid.CellMergeMode.Horizontal;
      this.superGridControl1.PrimaryGrid.EnsureVisibleAfterSort = true;
      this.superGridControl1.PrimaryGrid.FrozenColumnCount = 1;
      this.superGridControl1.PrimaryGrid.ShowRowHeaders = false;
      this.superGridControl1.PrimaryGrid.SortCycle = DevComponents.DotNetBar.SuperGrid.SortCycle.AscDesc;
      this.superGridControl1.Size = new System.Drawing.Size(538, 245);
      this.superGridControl1.TabIndex = 3;
      this.superGridControl1.Text = "superGridControl1";
      this.superGridControl1.CellActivated += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellActivatedEventArgs>(this.superGridControl1_CellActivated);
      this.superGridControl1.CellActivating += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellActivatingEventArgs>(this.superGridControl1_CellActivating);
      this.superGridControl1.CellValueChanged += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellValueChangedEventArgs>(this.superGridControl1_CellValueChanged);
      this.superGridControl1.Leave += new System.EventHandler(this.superGridControl1_Leave);
      //
      // buttonNote
      //
      this.buttonNote.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.buttonNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonNote.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
      this.buttonNote.Location = new System.Drawing.Point(468, 62);
      this.buttonNote.Name = "buttonNote";
      this.buttonNote.Size = new System.Drawing.Size(75, 23);
      this.buttonNote.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.buttonNote.TabIndex = 5;
      this.buttonNote.Text = "Note";
      this.buttonNote.Click += new System.EventHandler(this.buttonNote_Click);
      //
      // comboColumnLabel
      //
      this.comboColumnLabel.DisplayMember = "Text";
      this.comboColumnLabel.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.comboColumnLabel.ForeColor = System.Drawing.Color.Black;
      this.comboColumnLabel.FormattingEnabled = true;
      this.comboColumnLabel.ItemHeight = 14;
      this.comboColumnLabel.Items.AddRange(new object[] {
            this.comboCost,
            this.comboHours,
            this.comboMinutes,
            this.comboSeconds});
      this.comboColumnLabel.Location = new System.Drawing.Point(86, 53);
      this.comboColumnLabel.MaxLength = 10;
      this.comboColumnLabel.Name = "comboColumnLabel";
      this.comboColumnLabel.Size = new System.Drawing.Size(130, 20);
      this.comboColumnLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.comboColumnLabel.TabIndex = 2;
      this.comboColumnLabel.Leave += new System.EventHandler(this.comboColumnLabel_Leave);
      //
      // comboCost
      //
      this.comboCost.Text = "Cost";
      //
      // comboHours
      //
      this.comboHours.Text = "Hours";
      //
      // comboMinutes
      //
      this.comboMinutes.Text = "Minutes";
      //
      // comboSeconds
      //
      this.comboSeconds.Text = "Seconds";
      //
      // labelX4
      //
      this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.labelX4.Location = new System.Drawing.Point(5, 53);
      this.labelX4.Name = "labelX4";
      this.labelX4.Size = new System.Drawing.Size(75, 20);
      this.labelX4.TabIndex = 53;
      this.labelX4.Text = "Column label:";
      //
      // comboRowLabel
      //
      this.comboRowLabel.DisplayMember = "Text";
      this.comboRowLabel.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.comboRowLabel.ForeColor = System.Drawing.Color.Black;
      this.comboRowLabel.FormattingEnabled = true;
      this.comboRowLabel.ItemHeight = 14;
      this.comboRowLabel.Location = new System.Drawing.Point(86, 31);
      this.comboRowLabel.MaxLength = 10;
      this.comboRowLabel.Name = "comboRowLabel";
      this.comboRowLabel.Size = new System.Drawing.Size(130, 20);
      this.comboRowLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.comboRowLabel.TabIndex = 1;
      this.comboRowLabel.Leave += new System.EventHandler(this.comboRowLabel_Leave);
      //
      // labelX3
      //
      this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.labelX3.Location = new System.Drawing.Point(5, 31);
      this.labelX3.Name = "labelX3";
      this.labelX3.Size = new System.Drawing.Size(75, 20);
      this.labelX3.TabIndex = 51;
      this.labelX3.Text = "Row label:";
      //
      // checkLockValues
      //
      this.checkLockValues.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.checkLockValues.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.checkLockValues.Location = new System.Drawing.Point(463, 168);
      this.checkLockValues.Name = "checkLockValues";
      this.checkLockValues.Size = new System.Drawing.Size(80, 20);
      this.checkLockValues.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.checkLockValues.TabIndex = 54;
      this.checkLockValues.Text = "Lock Values";
      //
      // checkRegression
      //
      this.checkRegression.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.checkRegression.Location = new System.Drawing.Point(320, 5);
      this.checkRegression.Name = "checkRegression";
      this.checkRegression.Size = new System.Drawing.Size(114, 20);
      this.checkRegression.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.checkRegression.TabIndex = 55;
      this.checkRegression.Text = "Regression table";
      this.checkRegression.CheckedChanged += new System.EventHandler(this.checkRegression_CheckedChanged);
      //
      // DatabaseModelTable
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(549, 450);
      this.Controls.Add(this.checkRegression);
      this.Controls.Add(this.checkLockValues);
      this.Controls.Add(this.comboColumnLabel);
      this.Controls.Add(this.labelX4);
      this.Controls.Add(this.comboRowLabel);
      this.Controls.Add(this.labelX3);
      this.Controls.Add(this.buttonNote);
      this.Controls.Add(this.superGridControl1);
      this.Controls.Add(this.groupPanel2);
      this.Controls.Add(this.groupPanel1);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.textTableName);
      this.Controls.Add(this.labelX1);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(565, 400);
      this.Name = "DatabaseModelTable";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Cost Model Table";
      this.Load += new System.EventHandler(this.DatabaseModelTable_Load);
      this.groupPanel2.ResumeLayout(false);
      this.groupPanel1.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
    private DevComponents.DotNetBar.Controls.TextBoxX textNewColumn;
    private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
    private DevComponents.DotNetBar.ButtonX buttonOK;
    private DevComponents.DotNetBar.Controls.TextBoxX textTableName;
    private DevComponents.DotNetBar.LabelX labelX1;
    private DevComponents.DotNetBar.StyleManager styleManager1;
    private System.Windows.Forms.HelpProvider helpProvider1;
    private DevComponents.DotNetBar.SuperGrid.SuperGridControl superGridControl1;
    private DevComponents.DotNetBar.ButtonX buttonNote;
    private DevComponents.DotNetBar.Controls.TextBoxX textColumnRename;
    private DevComponents.DotNetBar.Controls.ComboBoxEx comboColumnLabel;
    private DevComponents.Editors.ComboItem comboCost;
    private DevComponents.Editors.ComboItem comboHours;
    private DevComponents.Editors.ComboItem comboMinutes;
    private DevComponents.Editors.ComboItem comboSeconds;
    private DevComponents.DotNetBar.LabelX labelX4;
    private DevComponents.DotNetBar.Controls.ComboBoxEx comboRowLabel;
    private DevComponents.DotNetBar.LabelX labelX3;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkLockValues;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkRegression;
    private DevComponents.DotNetBar.ButtonX buttonAddColumn;
    private DevComponents.DotNetBar.ButtonX buttonDeleteColumn;
    private DevComponents.DotNetBar.ButtonX buttonAddRow;
    private DevComponents.DotNetBar.ButtonX buttonDeleteRow;
    private DevComponents.DotNetBar.ButtonX buttonColumnRename;
  }
}
