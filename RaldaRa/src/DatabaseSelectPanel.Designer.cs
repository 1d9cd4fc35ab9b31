using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace RaldaRa
{
    partial class DatabaseSelectPanel
    {
        private Bar bar3;
        private Bar bar1;
        private TextBoxItem textSearch;
        private LabelItem labelDatabase;
        private DevComponents.DotNetBar.ComboBoxItem comboDatabaseName;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        private SplitContainer splitContainer1;
        private PictureBox pictureBox1;
        private DatabaseSelectTree databaseSelectTree1;
        private HelpProvider helpProvider1;
        private DevComponents.DotNetBar.Ribbon.RibbonClientPanel ribbonClientPanel1;
        private DevComponents.DotNetBar.RibbonBar ribbonBar3;
        private DevComponents.DotNetBar.ButtonItem buttonSelect1;
        private DevComponents.DotNetBar.ButtonItem buttonSeparator1;
        private DevComponents.DotNetBar.ButtonItem buttonEdit1;
        private DevComponents.DotNetBar.ButtonItem buttonNew1;
        private DevComponents.DotNetBar.ButtonItem buttonSeparator2;
        private DevComponents.DotNetBar.ButtonItem buttonCopy1;
        private DevComponents.DotNetBar.ButtonItem buttonRename1;
        private DevComponents.DotNetBar.ButtonItem buttonDelete1;
        private DevComponents.DotNetBar.ButtonItem buttonPrint1;
        private DevComponents.DotNetBar.ButtonItem buttonViewNote1;
        private DevComponents.DotNetBar.RibbonBar ribbonBarView;
        private DevComponents.DotNetBar.CheckBoxItem checkGroupFamily1;
        private DevComponents.DotNetBar.CheckBoxItem checkGroupAlphabetic1;
        private DevComponents.DotNetBar.RibbonBar ribbonBarSource;
        private DevComponents.DotNetBar.CheckBoxItem checkDisplayDatabase1;
        private DevComponents.DotNetBar.CheckBoxItem checkDisplayLibrary1;
        private DevComponents.DotNetBar.ButtonItem buttonQuickAction;
        private DevComponents.DotNetBar.RibbonBar ribbonBarOptions;
        private DevComponents.DotNetBar.CheckBoxItem checkShowImage;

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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseSelectPanel));
            bar1 = new DevComponents.DotNetBar.Bar();
            labelDatabase = new DevComponents.DotNetBar.LabelItem();
            comboDatabaseName = new DevComponents.DotNetBar.ComboBoxItem();
            bar3 = new DevComponents.DotNetBar.Bar();
            textSearch = new DevComponents.DotNetBar.TextBoxItem();
            superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            styleManager1 = new DevComponents.DotNetBar.StyleManager(components);
            splitContainer1 = new SplitContainer();
            databaseSelectTree1 = new DatabaseSelectTree();
            helpProvider1 = new HelpProvider();
            ribbonClientPanel1 = new DevComponents.DotNetBar.Ribbon.RibbonClientPanel();
            ribbonBar3 = new DevComponents.DotNetBar.RibbonBar();
            ribbonBarOptions = new DevComponents.DotNetBar.RibbonBar();
            checkShowImage = new DevComponents.DotNetBar.CheckBoxItem();
            buttonSeparator1 = new DevComponents.DotNetBar.ButtonItem();
            buttonSeparator2 = new DevComponents.DotNetBar.ButtonItem();
            ribbonBarView = new DevComponents.DotNetBar.RibbonBar();
            checkGroupFamily1 = new DevComponents.DotNetBar.CheckBoxItem();
            checkGroupAlphabetic1 = new DevComponents.DotNetBar.CheckBoxItem();
            ribbonBarSource = new DevComponents.DotNetBar.RibbonBar();
            checkDisplayDatabase1 = new DevComponents.DotNetBar.CheckBoxItem();
            checkDisplayLibrary1 = new DevComponents.DotNetBar.CheckBoxItem();
            pictureBox1 = new PictureBox();
            buttonSelect1 = new DevComponents.DotNetBar.ButtonItem();
            buttonEdit1 = new DevComponents.DotNetBar.ButtonItem();
            buttonNew1 = new DevComponents.DotNetBar.ButtonItem();
            buttonCopy1 = new DevComponents.DotNetBar.ButtonItem();
            buttonRename1 = new DevComponents.DotNetBar.ButtonItem();
            buttonDelete1 = new DevComponents.DotNetBar.ButtonItem();
            buttonPrint1 = new DevComponents.DotNetBar.ButtonItem();
            buttonViewNote1 = new DevComponents.DotNetBar.ButtonItem();
            buttonQuickAction = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(bar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bar3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ribbonClientPanel1.SuspendLayout();
            ribbonBar3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            SuspendLayout();
            // 
            // bar1
            // 
            bar1.AntiAlias = true;
            bar1.CanMove = false;
            bar1.Dock = System.Windows.Forms.DockStyle.Top;
            bar1.Font = new System.Drawing.Font("Arial", 9F);
            bar1.IsMaximized = false;
            bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelDatabase,
            this.comboDatabaseName});
            bar1.Location = new System.Drawing.Point(0, 0);
            bar1.Name = "bar1";
            bar1.RoundCorners = false;
            bar1.Size = new System.Drawing.Size(706, 29);
            bar1.Stretch = true;
            bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            bar1.TabIndex = 2;
            bar1.TabStop = false;
            bar1.Text = "bar1";
            bar1.Visible = false;
            // 
            // labelDatabase
            // 
            this.labelDatabase.BackColor = System.Drawing.Color.Transparent;
            this.labelDatabase.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelDatabase.Name = "labelDatabase";
            this.labelDatabase.Text = "Database";
            // 
            // comboDatabaseName
            // 
            this.comboDatabaseName.ComboWidth = 150;
            this.comboDatabaseName.DropDownHeight = 106;
            this.comboDatabaseName.ItemHeight = 18;
            this.comboDatabaseName.Name = "comboDatabaseName";
            this.comboDatabaseName.Stretch = true;
            this.superTooltip1.SetSuperTooltip(this.comboDatabaseName, new DevComponents.DotNetBar.SuperTooltipInfo("", "", "Select the Brireto IPD database to use.\nDatabase combinations can be set up fro" +
    "m the Activities menu.", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.comboDatabaseName.SelectedIndexChanged += new System.EventHandler(this.comboDatabaseName_SelectedIndexChanged);
            this.comboDatabaseName.Click += new System.EventHandler(this.comboDatabaseName_Click);
            // 
            // bar3
            // 
            bar3.AntiAlias = true;
            bar3.Dock = System.Windows.Forms.DockStyle.Top;
            bar3.Font = new System.Drawing.Font("Arial", 9F);
            bar3.IsMaximized = false;
            bar3.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.textSearch});
            bar3.Location = new System.Drawing.Point(0, 109);
            bar3.Name = "bar3";
            bar3.RoundCorners = false;
            bar3.Size = new System.Drawing.Size(706, 25);
            bar3.Stretch = true;
            bar3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            bar3.TabIndex = 4;
            bar3.TabStop = false;
            bar3.Text = "bar3";
            // 
            // textSearch
            // 
            this.textSearch.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textSearch.ButtonCustom.Image")));
            this.textSearch.ButtonCustom.Text = "Search";
            this.textSearch.ButtonCustom.Visible = true;
            this.textSearch.Name = "textSearch";
            this.textSearch.Stretch = true;
            this.superTooltip1.SetSuperTooltip(this.textSearch, new DevComponents.DotNetBar.SuperTooltipInfo("", "", "Search", null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.textSearch.TextBoxWidth = 200;
            this.textSearch.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.textSearch.ButtonCustomClick += new System.EventHandler(this.textSearch_ButtonSearch);
            // 
            // superTooltip1
            // 
            this.superTooltip1.DefaultTooltipSettings = new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Office);
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.FromArgb(255, 255, 255), System.Drawing.Color.FromArgb(1, 115, 199));
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(0, 134);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(databaseSelectTree1);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(pictureBox1);
            splitContainer1.Size = new System.Drawing.Size(706, 438);
            splitContainer1.SplitterDistance = 304;
            splitContainer1.TabIndex = 5;
            // 
            // databaseSelectTree1
            // 
            databaseSelectTree1.Column1Name = null;
            databaseSelectTree1.Column2Name = null;
            databaseSelectTree1.Column3Name = null;
            databaseSelectTree1.ColumnCount = 0;
            databaseSelectTree1.DatabaseCode = 0;
            databaseSelectTree1.Dock = System.Windows.Forms.DockStyle.Fill;
            databaseSelectTree1.FeatureType = 0;
            databaseSelectTree1.GroupType = -1;
            databaseSelectTree1.Location = new System.Drawing.Point(0, 0);
            databaseSelectTree1.MethodType = 0;
            databaseSelectTree1.MultiSelect = false;
            databaseSelectTree1.MultiSelectRule = DevComponents.AdvTree.eMultiSelectRule.SameParent;
            databaseSelectTree1.Name = "databaseSelectTree1";
            databaseSelectTree1.PartType = 0;
            databaseSelectTree1.SearchText = null;
            databaseSelectTree1.SelectedItem = null;
            databaseSelectTree1.SelectedItemList = (System.Collections.Generic.List<string>)resources.GetObject("databaseSelectTree1.SelectedItemList");
            databaseSelectTree1.ShowNotSpecified = false;
            databaseSelectTree1.Size = new System.Drawing.Size(706, 304);
            databaseSelectTree1.SourceType = 0;
            databaseSelectTree1.TabIndex = 0;
            databaseSelectTree1.TableColumn1 = null;
            databaseSelectTree1.TableColumn2 = null;
            databaseSelectTree1.TableColumn3 = null;
            databaseSelectTree1.TableKey1 = null;
            databaseSelectTree1.TableKey2 = null;
            databaseSelectTree1.TableList = null;
            databaseSelectTree1.TableName = null;
            databaseSelectTree1.TableNameLibrary = null;
            databaseSelectTree1.TableValue1 = null;
            databaseSelectTree1.UserName = "";
            databaseSelectTree1.SelectionChanged += new System.EventHandler(databaseSelectTree1_SelectionChanged);
            databaseSelectTree1.DoubleClickTree += new System.EventHandler(databaseSelectTree1_DoubleClickTree);
            databaseSelectTree1.Delete += new System.EventHandler(databaseSelectTree1_Delete);
            // 
            // ribbonClientPanel1
            // 
            ribbonClientPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            ribbonClientPanel1.Controls.Add(this.ribbonBar3);
            ribbonClientPanel1.Controls.Add(this.ribbonBarView);
            ribbonClientPanel1.Controls.Add(this.ribbonBarSource);
            ribbonClientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            ribbonClientPanel1.Location = new System.Drawing.Point(0, 29);
            ribbonClientPanel1.Name = "ribbonClientPanel1";
            ribbonClientPanel1.Size = new System.Drawing.Size(706, 80);
            ribbonClientPanel1.TabIndex = 6;
            // 
            // 
            // 
            this.ribbonClientPanel1.Style.Class = "RibbonClientPanelBackground";
            this.ribbonClientPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonClientPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonClientPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBar3
            // 
            ribbonBar3.AutoOverflowEnabled = true;
            ribbonBar3.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            ribbonBar3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ribbonBar3.ContainerControlProcessDialogKey = true;
            ribbonBar3.Controls.Add(this.ribbonBarOptions);
            ribbonBar3.Dock = System.Windows.Forms.DockStyle.Fill;
            ribbonBar3.DragDropSupport = true;
            ribbonBar3.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonSelect1,
            this.buttonSeparator1,
            this.buttonEdit1,
            this.buttonNew1,
            this.buttonSeparator2,
            this.buttonCopy1,
            this.buttonRename1,
            this.buttonDelete1,
            this.buttonPrint1,
            this.buttonViewNote1,
            this.buttonQuickAction});
            ribbonBar3.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            ribbonBar3.Location = new System.Drawing.Point(0, 0);
            ribbonBar3.Name = "ribbonBar3";
            ribbonBar3.Size = new System.Drawing.Size(543, 80);
            ribbonBar3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            ribbonBar3.TabIndex = 2;
            // 
            // 
            // 
            ribbonBar3.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ribbonBar3.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBarOptions
            // 
            ribbonBarOptions.AutoOverflowEnabled = true;
            ribbonBarOptions.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            ribbonBarOptions.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ribbonBarOptions.ContainerControlProcessDialogKey = true;
            ribbonBarOptions.Dock = DockStyle.Right;
            ribbonBarOptions.DragDropSupport = true;
            ribbonBarOptions.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            checkShowImage});
            ribbonBarOptions.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            ribbonBarOptions.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            ribbonBarOptions.Location = new Point(455, 0);
            ribbonBarOptions.Name = "ribbonBarOptions";
            ribbonBarOptions.Size = new Size(88, 65);
            ribbonBarOptions.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            ribbonBarOptions.TabIndex = 0;
            // 
            // 
            // 
            ribbonBarOptions.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ribbonBarOptions.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ribbonBarOptions.TitleVisible = false;
            // 
            // checkShowImage
            // 
            checkShowImage.Name = "checkShowImage";
            checkShowImage.Text = "Show Image";
            checkShowImage.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkShowImage_CheckedChanged);
            // 
            // buttonSeparator1
            // 
            buttonSeparator1.FixedSize = new System.Drawing.Size(15, 15);
            buttonSeparator1.Name = "buttonSeparator1";
            buttonSeparator1.SubItemsExpandWidth = 14;
            // 
            // buttonSeparator2
            // 
            buttonSeparator2.FixedSize = new System.Drawing.Size(15, 15);
            buttonSeparator2.Name = "buttonSeparator2";
            buttonSeparator2.SubItemsExpandWidth = 14;
            // 
            // ribbonBarView
            // 
            ribbonBarView.AutoOverflowEnabled = true;
            ribbonBarView.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            ribbonBarView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ribbonBarView.ContainerControlProcessDialogKey = true;
            ribbonBarView.Dock = System.Windows.Forms.DockStyle.Right;
            ribbonBarView.DragDropSupport = true;
            ribbonBarView.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            ribbonBarView.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            checkGroupFamily1,
            checkGroupAlphabetic1});
            ribbonBarView.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            ribbonBarView.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            ribbonBarView.Location = new System.Drawing.Point(543, 0);
            ribbonBarView.Name = "ribbonBarView";
            ribbonBarView.Size = new System.Drawing.Size(88, 80);
            ribbonBarView.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            ribbonBarView.TabIndex = 1;
            ribbonBarView.Text = "Group by";
            // 
            // 
            // 
            ribbonBarView.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ribbonBarView.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ribbonBarView.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // checkGroupFamily1
            // 
            checkGroupFamily1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            checkGroupFamily1.Name = "checkGroupFamily1";
            checkGroupFamily1.Text = "Family";
            checkGroupFamily1.Click += new System.EventHandler(checkGroupFamily_Click);
            // 
            // checkGroupAlphabetic1
            // 
            checkGroupAlphabetic1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            checkGroupAlphabetic1.Name = "checkGroupAlphabetic1";
            checkGroupAlphabetic1.Text = "Alphabetic";
            checkGroupAlphabetic1.Click += new System.EventHandler(checkGroupAlphabetic_Click);
            // 
            // ribbonBarSource
            // 
            ribbonBarSource.AutoOverflowEnabled = true;
            ribbonBarSource.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            ribbonBarSource.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ribbonBarSource.ContainerControlProcessDialogKey = true;
            ribbonBarSource.Dock = System.Windows.Forms.DockStyle.Right;
            ribbonBarSource.DragDropSupport = true;
            ribbonBarSource.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            ribbonBarSource.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            checkDisplayDatabase1,
            checkDisplayLibrary1});
            ribbonBarSource.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            ribbonBarSource.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            ribbonBarSource.Location = new System.Drawing.Point(631, 0);
            ribbonBarSource.Name = "ribbonBarSource";
            ribbonBarSource.Size = new System.Drawing.Size(75, 80);
            ribbonBarSource.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            ribbonBarSource.TabIndex = 0;
            ribbonBarSource.Text = "Source";
            // 
            // 
            // 
            ribbonBarSource.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ribbonBarSource.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ribbonBarSource.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // checkDisplayDatabase1
            // 
            checkDisplayDatabase1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            checkDisplayDatabase1.Checked = true;
            checkDisplayDatabase1.CheckState = System.Windows.Forms.CheckState.Checked;
            checkDisplayDatabase1.Name = "checkDisplayDatabase1";
            checkDisplayDatabase1.Text = "Database";
            checkDisplayDatabase1.Click += new System.EventHandler(checkDisplayDatabase_Click);
            // 
            // checkDisplayLibrary1
            // 
            checkDisplayLibrary1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            checkDisplayLibrary1.Name = "checkDisplayLibrary1";
            checkDisplayLibrary1.Text = "Library";
            checkDisplayLibrary1.Click += new System.EventHandler(checkDisplayLibrary_Click);
            // 
            // pictureBox1
            // 
            pictureBox1.Dock = DockStyle.Fill;
            pictureBox1.Location = new System.Drawing.Point(0, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(706, 130);
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // buttonSelect1
            // 
            this.buttonSelect1.Image = global::RaldaRa.Properties.Resources.control_listview_filled_select_32;
            this.buttonSelect1.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonSelect1.Name = "buttonSelect1";
            this.buttonSelect1.SubItemsExpandWidth = 14;
            this.buttonSelect1.Text = "Select";
            this.buttonSelect1.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // buttonEdit1
            // 
            this.buttonEdit1.Image = global::RaldaRa.Properties.Resources.application_edit_filled_32;
            this.buttonEdit1.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.SubItemsExpandWidth = 14;
            this.buttonEdit1.Text = "Edit";
            this.buttonEdit1.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonNew1
            // 
            this.buttonNew1.Image = global::RaldaRa.Properties.Resources.green_cross_filled_32;
            this.buttonNew1.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonNew1.Name = "buttonNew1";
            this.buttonNew1.SubItemsExpandWidth = 14;
            this.buttonNew1.Text = "New";
            this.buttonNew1.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonCopy1
            // 
            this.buttonCopy1.Image = (global::System.Drawing.Image)resources.GetObject("buttonCopy1.Image");
            this.buttonCopy1.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonCopy1.Name = "buttonCopy1";
            this.buttonCopy1.SubItemsExpandWidth = 14;
            this.buttonCopy1.Text = "Copy";
            this.buttonCopy1.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // buttonRename1
            // 
            this.buttonRename1.Image = global::RaldaRa.Properties.Resources.rename_32;
            this.buttonRename1.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonRename1.Name = "buttonRename1";
            this.buttonRename1.SubItemsExpandWidth = 14;
            this.buttonRename1.Text = "Rename";
            this.buttonRename1.Click += new System.EventHandler(this.buttonRename_Click);
            // 
            // buttonDelete1
            // 
            this.buttonDelete1.Image = global::RaldaRa.Properties.Resources.red_cross_filled_32;
            this.buttonDelete1.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonDelete1.Name = "buttonDelete1";
            this.buttonDelete1.SubItemsExpandWidth = 14;
            this.buttonDelete1.Text = "Delete";
            this.buttonDelete1.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonPrint1
            // 
            this.buttonPrint1.Image = global::RaldaRa.Properties.Resources.printer_filled_32;
            this.buttonPrint1.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonPrint1.Name = "buttonPrint1";
            this.buttonPrint1.SubItemsExpandWidth = 14;
            this.buttonPrint1.Text = "Report";
            this.buttonPrint1.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonViewNote1
            // 
            this.buttonViewNote1.Image = global::RaldaRa.Properties.Resources.tool_note_filled_32;
            this.buttonViewNote1.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonViewNote1.Name = "buttonViewNote1";
            this.buttonViewNote1.RibbonWordWrap = false;
            this.buttonViewNote1.SubItemsExpandWidth = 14;
            this.buttonViewNote1.Text = "View Notes";
            this.buttonViewNote1.Click += new System.EventHandler(this.buttonViewNote_Click);
            // 
            // buttonQuickAction
            // 
            this.buttonQuickAction.Image = global::RaldaRa.Properties.Resources.gear_filled_32;
            this.buttonQuickAction.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonQuickAction.Name = "buttonQuickAction";
            this.buttonQuickAction.SubItemsExpandWidth = 14;
            this.buttonQuickAction.Text = "Quick Action";
            this.buttonQuickAction.Visible = false;
            // 
            // DatabaseSelectPanel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(splitContainer1);
            Controls.Add(bar3);
            Controls.Add(ribbonClientPanel1);
            Controls.Add(bar1);
            MinimumSize = new System.Drawing.Size(500, 0);
            Name = "DatabaseSelectPanel";
            Size = new System.Drawing.Size(706, 572);
            Load += new System.EventHandler(DatabaseSelectPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(bar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bar3)).EndInit();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).EndInit();
            splitContainer1.ResumeLayout(false);
            ribbonClientPanel1.ResumeLayout(false);
            ribbonBar3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
