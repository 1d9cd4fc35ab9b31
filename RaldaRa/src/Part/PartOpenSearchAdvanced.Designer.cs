namespace RaldaRa.Part
{
	partial class PartOpenSearchAdvanced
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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PartOpenSearchAdvanced));
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.treeSavedSearch = new DevExpress.XtraTreeList.TreeList();
			this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.comboVariable1 = new System.Windows.Forms.ComboBox();
			this.comboVariable2 = new System.Windows.Forms.ComboBox();
			this.comboVariable3 = new System.Windows.Forms.ComboBox();
			this.comboVariable4 = new System.Windows.Forms.ComboBox();
			this.comboVariable5 = new System.Windows.Forms.ComboBox();
			this.dateVariable1From = new DevExpress.XtraEditors.DateEdit();
			this.dateVariable1To = new DevExpress.XtraEditors.DateEdit();
			this.labelVariable1 = new System.Windows.Forms.Label();
			this.tokenVariable1 = new DevExpress.XtraEditors.TokenEdit();
			this.tokenVariable2 = new DevExpress.XtraEditors.TokenEdit();
			this.labelVariable2 = new System.Windows.Forms.Label();
			this.dateVariable2To = new DevExpress.XtraEditors.DateEdit();
			this.dateVariable2From = new DevExpress.XtraEditors.DateEdit();
			this.textVariable2 = new System.Windows.Forms.TextBox();
			this.tokenVariable3 = new DevExpress.XtraEditors.TokenEdit();
			this.labelVariable3 = new System.Windows.Forms.Label();
			this.dateVariable3To = new DevExpress.XtraEditors.DateEdit();
			this.dateVariable3From = new DevExpress.XtraEditors.DateEdit();
			this.textVariable3 = new System.Windows.Forms.TextBox();
			this.tokenVariable4 = new DevExpress.XtraEditors.TokenEdit();
			this.labelVariable4 = new System.Windows.Forms.Label();
			this.dateVariable4To = new DevExpress.XtraEditors.DateEdit();
			this.dateVariable4From = new DevExpress.XtraEditors.DateEdit();
			this.textVariable4 = new System.Windows.Forms.TextBox();
			this.tokenVariable5 = new DevExpress.XtraEditors.TokenEdit();
			this.labelVariable5 = new System.Windows.Forms.Label();
			this.dateVariable5To = new DevExpress.XtraEditors.DateEdit();
			this.dateVariable5From = new DevExpress.XtraEditors.DateEdit();
			this.textVariable5 = new System.Windows.Forms.TextBox();
			this.checkVariable1 = new System.Windows.Forms.CheckBox();
			this.checkVariable2 = new System.Windows.Forms.CheckBox();
			this.checkVariable3 = new System.Windows.Forms.CheckBox();
			this.checkVariable4 = new System.Windows.Forms.CheckBox();
			this.checkVariable5 = new System.Windows.Forms.CheckBox();
			this.buttonSearchAdd = new DevExpress.XtraEditors.SimpleButton();
			this.buttonSearchDelete = new DevExpress.XtraEditors.SimpleButton();
			this.textSearchName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.buttonReset = new DevExpress.XtraEditors.SimpleButton();
			this.textVariable1 = new DevExpress.XtraEditors.TextEdit();
			((System.ComponentModel.ISupportInitialize)(this.treeSavedSearch)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable1From.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable1From.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable1To.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable1To.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tokenVariable1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tokenVariable2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable2To.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable2To.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable2From.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable2From.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tokenVariable3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable3To.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable3To.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable3From.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable3From.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tokenVariable4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable4To.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable4To.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable4From.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable4From.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tokenVariable5.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable5To.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable5To.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable5From.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable5From.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textVariable1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 34);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(86, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(171, 34);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(45, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "";
			// 
			// treeSavedSearch
			// 
			this.treeSavedSearch.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
			this.treeListColumn1});
			this.treeSavedSearch.Location = new System.Drawing.Point(9, 50);
			this.treeSavedSearch.Name = "treeSavedSearch";
			this.treeSavedSearch.BeginUnboundLoad();
			this.treeSavedSearch.AppendNode(new object[] {
			""}, -1);
			this.treeSavedSearch.EndUnboundLoad();
			this.treeSavedSearch.OptionsBehavior.Editable = false;
			this.treeSavedSearch.OptionsCustomization.AllowFilter = false;
			this.treeSavedSearch.OptionsMenu.ShowAddNodeItems = DevExpress.Utils.DefaultBoolean.False;
			this.treeSavedSearch.OptionsNavigation.AutoFocusNewNode = true;
			this.treeSavedSearch.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeSavedSearch.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFocus;
			this.treeSavedSearch.OptionsView.ShowColumns = false;
			this.treeSavedSearch.OptionsView.ShowIndicator = false;
			this.treeSavedSearch.OptionsView.ShowRoot = false;
			this.treeSavedSearch.Size = new System.Drawing.Size(158, 112);
			this.treeSavedSearch.TabIndex = 3;
			this.treeSavedSearch.SelectionChanged += new System.EventHandler(this.treeSavedSearch_SelectionChanged);
			this.treeSavedSearch.Click += new System.EventHandler(this.treeSavedSearch_Click);
			// 
			// treeListColumn1
			// 
			this.treeListColumn1.Caption = "treeListColumn1";
			this.treeListColumn1.FieldName = "treeListColumn1";
			this.treeListColumn1.Name = "treeListColumn1";
			this.treeListColumn1.Visible = true;
			this.treeListColumn1.VisibleIndex = 0;
			// 
			// comboVariable1
			// 
			this.comboVariable1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboVariable1.FormattingEnabled = true;
			this.comboVariable1.Location = new System.Drawing.Point(174, 49);
			this.comboVariable1.Name = "comboVariable1";
			this.comboVariable1.Size = new System.Drawing.Size(133, 21);
			this.comboVariable1.TabIndex = 10;
			this.comboVariable1.SelectedIndexChanged += new System.EventHandler(this.comboVariable1_SelectedIndexChanged);
			// 
			// comboVariable2
			// 
			this.comboVariable2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboVariable2.FormattingEnabled = true;
			this.comboVariable2.Location = new System.Drawing.Point(174, 72);
			this.comboVariable2.Name = "comboVariable2";
			this.comboVariable2.Size = new System.Drawing.Size(133, 21);
			this.comboVariable2.TabIndex = 20;
			this.comboVariable2.Visible = false;
			this.comboVariable2.SelectedIndexChanged += new System.EventHandler(this.comboVariable2_SelectedIndexChanged);
			// 
			// comboVariable3
			// 
			this.comboVariable3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboVariable3.FormattingEnabled = true;
			this.comboVariable3.Location = new System.Drawing.Point(174, 95);
			this.comboVariable3.Name = "comboVariable3";
			this.comboVariable3.Size = new System.Drawing.Size(133, 21);
			this.comboVariable3.TabIndex = 30;
			this.comboVariable3.Visible = false;
			this.comboVariable3.SelectedIndexChanged += new System.EventHandler(this.comboVariable3_SelectedIndexChanged);
			// 
			// comboVariable4
			// 
			this.comboVariable4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboVariable4.FormattingEnabled = true;
			this.comboVariable4.Location = new System.Drawing.Point(174, 118);
			this.comboVariable4.Name = "comboVariable4";
			this.comboVariable4.Size = new System.Drawing.Size(133, 21);
			this.comboVariable4.TabIndex = 40;
			this.comboVariable4.Visible = false;
			this.comboVariable4.SelectedIndexChanged += new System.EventHandler(this.comboVariable4_SelectedIndexChanged);
			// 
			// comboVariable5
			// 
			this.comboVariable5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboVariable5.FormattingEnabled = true;
			this.comboVariable5.Location = new System.Drawing.Point(174, 141);
			this.comboVariable5.Name = "comboVariable5";
			this.comboVariable5.Size = new System.Drawing.Size(133, 21);
			this.comboVariable5.TabIndex = 50;
			this.comboVariable5.Visible = false;
			this.comboVariable5.SelectedIndexChanged += new System.EventHandler(this.comboVariable5_SelectedIndexChanged);
			// 
			// dateVariable1From
			// 
			this.dateVariable1From.EditValue = null;
			this.dateVariable1From.Location = new System.Drawing.Point(316, 49);
			this.dateVariable1From.Name = "dateVariable1From";
			this.dateVariable1From.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateVariable1From.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateVariable1From.Size = new System.Drawing.Size(133, 20);
			this.dateVariable1From.TabIndex = 14;
			// 
			// dateVariable1To
			// 
			this.dateVariable1To.EditValue = null;
			this.dateVariable1To.Location = new System.Drawing.Point(475, 49);
			this.dateVariable1To.Name = "dateVariable1To";
			this.dateVariable1To.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateVariable1To.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateVariable1To.Size = new System.Drawing.Size(133, 20);
			this.dateVariable1To.TabIndex = 16;
			// 
			// labelVariable1
			// 
			this.labelVariable1.AutoSize = true;
			this.labelVariable1.Location = new System.Drawing.Point(455, 53);
			this.labelVariable1.Name = "labelVariable1";
			this.labelVariable1.Size = new System.Drawing.Size(16, 13);
			this.labelVariable1.TabIndex = 15;
			this.labelVariable1.Text = "";
			this.labelVariable1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tokenVariable1
			// 
			this.tokenVariable1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tokenVariable1.Location = new System.Drawing.Point(317, 49);
			this.tokenVariable1.Name = "tokenVariable1";
			this.tokenVariable1.Properties.EditMode = DevExpress.XtraEditors.TokenEditMode.Manual;
			this.tokenVariable1.Properties.Separators.AddRange(new string[] {
			""});
			this.tokenVariable1.Properties.Tokens.Add(new DevExpress.XtraEditors.TokenEditToken("", ""));
			this.tokenVariable1.Properties.Tokens.Add(new DevExpress.XtraEditors.TokenEditToken("", ""));
			this.tokenVariable1.Properties.Tokens.Add(new DevExpress.XtraEditors.TokenEditToken("", ""));
			this.tokenVariable1.Size = new System.Drawing.Size(368, 20);
			this.tokenVariable1.TabIndex = 12;
			// 
			// tokenVariable2
			// 
			this.tokenVariable2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tokenVariable2.Location = new System.Drawing.Point(317, 72);
			this.tokenVariable2.Name = "tokenVariable2";
			this.tokenVariable2.Properties.Separators.AddRange(new string[] {
			""});
			this.tokenVariable2.Size = new System.Drawing.Size(368, 20);
			this.tokenVariable2.TabIndex = 22;
			// 
			// labelVariable2
			// 
			this.labelVariable2.AutoSize = true;
			this.labelVariable2.Location = new System.Drawing.Point(455, 76);
			this.labelVariable2.Name = "labelVariable2";
			this.labelVariable2.Size = new System.Drawing.Size(16, 13);
			this.labelVariable2.TabIndex = 25;
			this.labelVariable2.Text = "";
			// 
			// dateVariable2To
			// 
			this.dateVariable2To.EditValue = null;
			this.dateVariable2To.Location = new System.Drawing.Point(475, 72);
			this.dateVariable2To.Name = "dateVariable2To";
			this.dateVariable2To.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateVariable2To.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateVariable2To.Size = new System.Drawing.Size(133, 20);
			this.dateVariable2To.TabIndex = 26;
			// 
			// dateVariable2From
			// 
			this.dateVariable2From.EditValue = null;
			this.dateVariable2From.Location = new System.Drawing.Point(316, 72);
			this.dateVariable2From.Name = "dateVariable2From";
			this.dateVariable2From.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateVariable2From.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateVariable2From.Size = new System.Drawing.Size(133, 20);
			this.dateVariable2From.TabIndex = 24;
			// 
			// textVariable2
			// 
			this.textVariable2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textVariable2.Location = new System.Drawing.Point(317, 71);
			this.textVariable2.Name = "textVariable2";
			this.textVariable2.Size = new System.Drawing.Size(368, 20);
			this.textVariable2.TabIndex = 21;
			// 
			// tokenVariable3
			// 
			this.tokenVariable3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tokenVariable3.Location = new System.Drawing.Point(317, 95);
			this.tokenVariable3.Name = "tokenVariable3";
			this.tokenVariable3.Properties.Separators.AddRange(new string[] {
			""});
			this.tokenVariable3.Size = new System.Drawing.Size(368, 20);
			this.tokenVariable3.TabIndex = 32;
			// 
			// labelVariable3
			// 
			this.labelVariable3.AutoSize = true;
			this.labelVariable3.Location = new System.Drawing.Point(455, 99);
			this.labelVariable3.Name = "labelVariable3";
			this.labelVariable3.Size = new System.Drawing.Size(16, 13);
			this.labelVariable3.TabIndex = 35;
			this.labelVariable3.Text = "";
			// 
			// dateVariable3To
			// 
			this.dateVariable3To.EditValue = null;
			this.dateVariable3To.Location = new System.Drawing.Point(475, 95);
			this.dateVariable3To.Name = "dateVariable3To";
			this.dateVariable3To.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateVariable3To.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateVariable3To.Size = new System.Drawing.Size(133, 20);
			this.dateVariable3To.TabIndex = 36;
			// 
			// dateVariable3From
			// 
			this.dateVariable3From.EditValue = null;
			this.dateVariable3From.Location = new System.Drawing.Point(316, 95);
			this.dateVariable3From.Name = "dateVariable3From";
			this.dateVariable3From.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateVariable3From.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateVariable3From.Properties.MaskSettings.Set("mask", "");
			this.dateVariable3From.Size = new System.Drawing.Size(133, 20);
			this.dateVariable3From.TabIndex = 34;
			// 
			// textVariable3
			// 
			this.textVariable3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textVariable3.Location = new System.Drawing.Point(317, 95);
			this.textVariable3.Name = "textVariable3";
			this.textVariable3.Size = new System.Drawing.Size(368, 20);
			this.textVariable3.TabIndex = 31;
			// 
			// tokenVariable4
			// 
			this.tokenVariable4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tokenVariable4.Location = new System.Drawing.Point(317, 118);
			this.tokenVariable4.Name = "tokenVariable4";
			this.tokenVariable4.Properties.Separators.AddRange(new string[] {
			""});
			this.tokenVariable4.Size = new System.Drawing.Size(368, 20);
			this.tokenVariable4.TabIndex = 42;
			// 
			// labelVariable4
			// 
			this.labelVariable4.AutoSize = true;
			this.labelVariable4.Location = new System.Drawing.Point(455, 122);
			this.labelVariable4.Name = "labelVariable4";
			this.labelVariable4.Size = new System.Drawing.Size(16, 13);
			this.labelVariable4.TabIndex = 45;
			this.labelVariable4.Text = "";
			// 
			// dateVariable4To
			// 
			this.dateVariable4To.EditValue = null;
			this.dateVariable4To.Location = new System.Drawing.Point(475, 118);
			this.dateVariable4To.Name = "dateVariable4To";
			this.dateVariable4To.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateVariable4To.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateVariable4To.Size = new System.Drawing.Size(133, 20);
			this.dateVariable4To.TabIndex = 46;
			// 
			// dateVariable4From
			// 
			this.dateVariable4From.EditValue = null;
			this.dateVariable4From.Location = new System.Drawing.Point(316, 118);
			this.dateVariable4From.Name = "dateVariable4From";
			this.dateVariable4From.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateVariable4From.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateVariable4From.Properties.MaskSettings.Set("mask", "");
			this.dateVariable4From.Size = new System.Drawing.Size(133, 20);
			this.dateVariable4From.TabIndex = 44;
			// 
			// textVariable4
			// 
			this.textVariable4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textVariable4.Location = new System.Drawing.Point(317, 118);
			this.textVariable4.Name = "textVariable4";
			this.textVariable4.Size = new System.Drawing.Size(368, 20);
			this.textVariable4.TabIndex = 41;
			// 
			// tokenVariable5
			// 
			this.tokenVariable5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tokenVariable5.Location = new System.Drawing.Point(317, 141);
			this.tokenVariable5.Name = "tokenVariable5";
			this.tokenVariable5.Properties.Separators.AddRange(new string[] {
			""});
			this.tokenVariable5.Size = new System.Drawing.Size(368, 20);
			this.tokenVariable5.TabIndex = 52;
			// 
			// labelVariable5
			// 
			this.labelVariable5.AutoSize = true;
			this.labelVariable5.Location = new System.Drawing.Point(455, 145);
			this.labelVariable5.Name = "labelVariable5";
			this.labelVariable5.Size = new System.Drawing.Size(16, 13);
			this.labelVariable5.TabIndex = 55;
			this.labelVariable5.Text = "";
			// 
			// dateVariable5To
			// 
			this.dateVariable5To.EditValue = null;
			this.dateVariable5To.Location = new System.Drawing.Point(475, 141);
			this.dateVariable5To.Name = "dateVariable5To";
			this.dateVariable5To.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateVariable5To.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateVariable5To.Size = new System.Drawing.Size(133, 20);
			this.dateVariable5To.TabIndex = 56;
			// 
			// dateVariable5From
			// 
			this.dateVariable5From.EditValue = null;
			this.dateVariable5From.Location = new System.Drawing.Point(316, 141);
			this.dateVariable5From.Name = "dateVariable5From";
			this.dateVariable5From.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateVariable5From.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateVariable5From.Size = new System.Drawing.Size(133, 20);
			this.dateVariable5From.TabIndex = 54;
			// 
			// textVariable5
			// 
			this.textVariable5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textVariable5.Location = new System.Drawing.Point(317, 141);
			this.textVariable5.Name = "textVariable5";
			this.textVariable5.Size = new System.Drawing.Size(368, 20);
			this.textVariable5.TabIndex = 51;
			// 
			// checkVariable1
			// 
			this.checkVariable1.AutoSize = true;
			this.checkVariable1.Location = new System.Drawing.Point(318, 53);
			this.checkVariable1.Name = "checkVariable1";
			this.checkVariable1.Size = new System.Drawing.Size(15, 14);
			this.checkVariable1.TabIndex = 13;
			this.checkVariable1.UseVisualStyleBackColor = true;
			// 
			// checkVariable2
			// 
			this.checkVariable2.AutoSize = true;
			this.checkVariable2.Location = new System.Drawing.Point(318, 76);
			this.checkVariable2.Name = "checkVariable2";
			this.checkVariable2.Size = new System.Drawing.Size(15, 14);
			this.checkVariable2.TabIndex = 23;
			this.checkVariable2.UseVisualStyleBackColor = true;
			// 
			// checkVariable3
			// 
			this.checkVariable3.AutoSize = true;
			this.checkVariable3.Location = new System.Drawing.Point(318, 99);
			this.checkVariable3.Name = "checkVariable3";
			this.checkVariable3.Size = new System.Drawing.Size(15, 14);
			this.checkVariable3.TabIndex = 33;
			this.checkVariable3.UseVisualStyleBackColor = true;
			// 
			// checkVariable4
			// 
			this.checkVariable4.AutoSize = true;
			this.checkVariable4.Location = new System.Drawing.Point(318, 122);
			this.checkVariable4.Name = "checkVariable4";
			this.checkVariable4.Size = new System.Drawing.Size(15, 14);
			this.checkVariable4.TabIndex = 43;
			this.checkVariable4.UseVisualStyleBackColor = true;
			// 
			// checkVariable5
			// 
			this.checkVariable5.AutoSize = true;
			this.checkVariable5.Location = new System.Drawing.Point(318, 144);
			this.checkVariable5.Name = "checkVariable5";
			this.checkVariable5.Size = new System.Drawing.Size(15, 14);
			this.checkVariable5.TabIndex = 53;
			this.checkVariable5.UseVisualStyleBackColor = true;
			// 
			// buttonSearchAdd
			// 
			this.buttonSearchAdd.AllowFocus = false;
			this.buttonSearchAdd.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(184)))), ((int)(((byte)(114)))));
			this.buttonSearchAdd.Appearance.Font = new System.Drawing.Font("", 9F);
			this.buttonSearchAdd.Appearance.ForeColor = System.Drawing.Color.White;
			this.buttonSearchAdd.Appearance.Options.UseBackColor = true;
			this.buttonSearchAdd.Appearance.Options.UseFont = true;
			this.buttonSearchAdd.Appearance.Options.UseForeColor = true;
			this.buttonSearchAdd.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.buttonSearchAdd.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonSearchAdd.ImageOptions.SvgImage")));
			this.buttonSearchAdd.ImageOptions.SvgImageSize = new System.Drawing.Size(18, 18);
			this.buttonSearchAdd.Location = new System.Drawing.Point(174, 3);
			this.buttonSearchAdd.LookAndFeel.UseDefaultLookAndFeel = false;
			this.buttonSearchAdd.Name = "buttonSearchAdd";
			this.buttonSearchAdd.Size = new System.Drawing.Size(65, 20);
			toolTipItem1.Text = "";
			superToolTip1.Items.Add(toolTipItem1);
			this.buttonSearchAdd.SuperTip = superToolTip1;
			this.buttonSearchAdd.TabIndex = 55;
			this.buttonSearchAdd.Text = "";
			this.buttonSearchAdd.Click += new System.EventHandler(this.buttonSearchSave_Click);
			// 
			// buttonSearchDelete
			// 
			this.buttonSearchDelete.AllowFocus = false;
			this.buttonSearchDelete.Appearance.BackColor = System.Drawing.Color.IndianRed;
			this.buttonSearchDelete.Appearance.Font = new System.Drawing.Font("", 9F);
			this.buttonSearchDelete.Appearance.ForeColor = System.Drawing.Color.White;
			this.buttonSearchDelete.Appearance.Options.UseBackColor = true;
			this.buttonSearchDelete.Appearance.Options.UseFont = true;
			this.buttonSearchDelete.Appearance.Options.UseForeColor = true;
			this.buttonSearchDelete.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.buttonSearchDelete.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("buttonSearchDelete.ImageOptions.Image")));
			this.buttonSearchDelete.ImageOptions.SvgImageSize = new System.Drawing.Size(10, 10);
			this.buttonSearchDelete.Location = new System.Drawing.Point(505, 3);
			this.buttonSearchDelete.LookAndFeel.UseDefaultLookAndFeel = false;
			this.buttonSearchDelete.Name = "buttonSearchDelete";
			this.buttonSearchDelete.Size = new System.Drawing.Size(65, 20);
			toolTipItem2.Text = "";
			superToolTip2.Items.Add(toolTipItem2);
			this.buttonSearchDelete.SuperTip = superToolTip2;
			this.buttonSearchDelete.TabIndex = 57;
			this.buttonSearchDelete.Text = "";
			this.buttonSearchDelete.Click += new System.EventHandler(this.buttonSearchDelete_Click);
			// 
			// textSearchName
			// 
			this.textSearchName.Location = new System.Drawing.Point(245, 3);
			this.textSearchName.Name = "textSearchName";
			this.textSearchName.Size = new System.Drawing.Size(254, 20);
			this.textSearchName.TabIndex = 58;
			this.textSearchName.TextChanged += new System.EventHandler(this.textSearchName_TextChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(315, 34);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(39, 13);
			this.label3.TabIndex = 59;
			this.label3.Text = "";
			// 
			// buttonReset
			// 
			this.buttonReset.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.buttonReset.Appearance.Font = new System.Drawing.Font("", 9F);
			this.buttonReset.Appearance.ForeColor = System.Drawing.Color.White;
			this.buttonReset.Appearance.Options.UseBackColor = true;
			this.buttonReset.Appearance.Options.UseFont = true;
			this.buttonReset.Appearance.Options.UseForeColor = true;
			this.buttonReset.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.buttonReset.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonReset.ImageOptions.SvgImage")));
			this.buttonReset.ImageOptions.SvgImageSize = new System.Drawing.Size(18, 18);
			this.buttonReset.Location = new System.Drawing.Point(575, 3);
			this.buttonReset.LookAndFeel.UseDefaultLookAndFeel = false;
			this.buttonReset.Name = "buttonReset";
			this.buttonReset.Size = new System.Drawing.Size(65, 20);
			this.buttonReset.TabIndex = 60;
			this.buttonReset.Text = "";
			this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
			// 
			// textVariable1
			// 
			this.textVariable1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textVariable1.Location = new System.Drawing.Point(317, 49);
			this.textVariable1.Name = "textVariable1";
			this.textVariable1.Size = new System.Drawing.Size(368, 20);
			this.textVariable1.TabIndex = 11;
			// 
			// PartOpenSearchAdvanced
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.textVariable1);
			this.Controls.Add(this.buttonReset);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textSearchName);
			this.Controls.Add(this.buttonSearchDelete);
			this.Controls.Add(this.buttonSearchAdd);
			this.Controls.Add(this.checkVariable5);
			this.Controls.Add(this.checkVariable4);
			this.Controls.Add(this.checkVariable3);
			this.Controls.Add(this.checkVariable2);
			this.Controls.Add(this.checkVariable1);
			this.Controls.Add(this.tokenVariable5);
			this.Controls.Add(this.labelVariable5);
			this.Controls.Add(this.dateVariable5To);
			this.Controls.Add(this.dateVariable5From);
			this.Controls.Add(this.textVariable5);
			this.Controls.Add(this.tokenVariable4);
			this.Controls.Add(this.labelVariable4);
			this.Controls.Add(this.dateVariable4To);
			this.Controls.Add(this.dateVariable4From);
			this.Controls.Add(this.textVariable4);
			this.Controls.Add(this.tokenVariable3);
			this.Controls.Add(this.labelVariable3);
			this.Controls.Add(this.dateVariable3To);
			this.Controls.Add(this.dateVariable3From);
			this.Controls.Add(this.textVariable3);
			this.Controls.Add(this.tokenVariable2);
			this.Controls.Add(this.labelVariable2);
			this.Controls.Add(this.dateVariable2To);
			this.Controls.Add(this.dateVariable2From);
			this.Controls.Add(this.textVariable2);
			this.Controls.Add(this.tokenVariable1);
			this.Controls.Add(this.labelVariable1);
			this.Controls.Add(this.dateVariable1To);
			this.Controls.Add(this.dateVariable1From);
			this.Controls.Add(this.comboVariable5);
			this.Controls.Add(this.comboVariable4);
			this.Controls.Add(this.comboVariable3);
			this.Controls.Add(this.comboVariable2);
			this.Controls.Add(this.comboVariable1);
			this.Controls.Add(this.treeSavedSearch);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "PartOpenSearchAdvanced";
			this.Size = new System.Drawing.Size(698, 170);
			this.Load += new System.EventHandler(this.PartOpenSearchAdvanced_Load);
			((System.ComponentModel.ISupportInitialize)(this.treeSavedSearch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable1From.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable1From.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable1To.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable1To.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tokenVariable1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tokenVariable2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable2To.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable2To.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable2From.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable2From.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tokenVariable3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable3To.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable3To.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable3From.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable3From.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tokenVariable4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable4To.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable4To.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable4From.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable4From.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tokenVariable5.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable5To.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable5To.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable5From.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateVariable5From.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textVariable1.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraTreeList.TreeList treeSavedSearch;
		private System.Windows.Forms.ComboBox comboVariable1;
		private System.Windows.Forms.ComboBox comboVariable2;
		private System.Windows.Forms.ComboBox comboVariable3;
		private System.Windows.Forms.ComboBox comboVariable4;
		private System.Windows.Forms.ComboBox comboVariable5;
		private DevExpress.XtraEditors.DateEdit dateVariable1From;
		private DevExpress.XtraEditors.DateEdit dateVariable1To;
		private System.Windows.Forms.Label labelVariable1;
		private DevExpress.XtraEditors.TokenEdit tokenVariable1;
		private DevExpress.XtraEditors.TokenEdit tokenVariable2;
		private System.Windows.Forms.Label labelVariable2;
		private DevExpress.XtraEditors.DateEdit dateVariable2To;
		private DevExpress.XtraEditors.DateEdit dateVariable2From;
		private System.Windows.Forms.TextBox textVariable2;
		private DevExpress.XtraEditors.TokenEdit tokenVariable3;
		private System.Windows.Forms.Label labelVariable3;
		private DevExpress.XtraEditors.DateEdit dateVariable3To;
		private DevExpress.XtraEditors.DateEdit dateVariable3From;
		private System.Windows.Forms.TextBox textVariable3;
		private DevExpress.XtraEditors.TokenEdit tokenVariable4;
		private System.Windows.Forms.Label labelVariable4;
		private DevExpress.XtraEditors.DateEdit dateVariable4To;
		private DevExpress.XtraEditors.DateEdit dateVariable4From;
		private System.Windows.Forms.TextBox textVariable4;
		private DevExpress.XtraEditors.TokenEdit tokenVariable5;
		private System.Windows.Forms.Label labelVariable5;
		private DevExpress.XtraEditors.DateEdit dateVariable5To;
		private DevExpress.XtraEditors.DateEdit dateVariable5From;
		private System.Windows.Forms.TextBox textVariable5;
		private System.Windows.Forms.CheckBox checkVariable1;
		private System.Windows.Forms.CheckBox checkVariable2;
		private System.Windows.Forms.CheckBox checkVariable3;
		private System.Windows.Forms.CheckBox checkVariable4;
		private System.Windows.Forms.CheckBox checkVariable5;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
		private DevExpress.XtraEditors.SimpleButton buttonSearchAdd;
		private DevExpress.XtraEditors.SimpleButton buttonSearchDelete;
		private System.Windows.Forms.TextBox textSearchName;
		private System.Windows.Forms.Label label3;
		private DevExpress.XtraEditors.SimpleButton buttonReset;
		private DevExpress.XtraEditors.TextEdit textVariable1;
	}
}
