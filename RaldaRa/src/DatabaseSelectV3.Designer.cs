namespace RaldaRa
{
    partial class DatabaseSelectV3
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseSelectV3));
            this.styleController1 = new DevExpress.XtraEditors.StyleController(this.components);
            this.panelRibbon = new System.Windows.Forms.Panel();
            this.buttonSearchBasic1 = new DevExpress.XtraEditors.SimpleButton();
            this.panelImportExport = new System.Windows.Forms.Panel();
            this.buttonExport1 = new DevExpress.XtraEditors.SimpleButton();
            this.buttonImport1 = new DevExpress.XtraEditors.SimpleButton();
            this.panelOptions = new System.Windows.Forms.Panel();
            this.buttonSettings = new DevExpress.XtraEditors.SimpleButton();
            this.checkQuickSelect = new System.Windows.Forms.CheckBox();
            this.panelPlant = new System.Windows.Forms.Panel();
            this.radioPlantSpecific = new System.Windows.Forms.RadioButton();
            this.radioPlantsAll = new System.Windows.Forms.RadioButton();
            this.labelPlant = new System.Windows.Forms.Label();
            this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            this.panelButtonShowPrices = new System.Windows.Forms.Panel();
            this.buttonPrices = new DevExpress.XtraEditors.SimpleButton();
            this.panelButtonEdit = new System.Windows.Forms.Panel();
            this.buttonEdit = new DevExpress.XtraEditors.SimpleButton();
            this.panelButtonNote = new System.Windows.Forms.Panel();
            this.buttonNote = new DevExpress.XtraEditors.SimpleButton();
            this.panelButtonPrint = new System.Windows.Forms.Panel();
            this.buttonPrint = new DevExpress.XtraEditors.SimpleButton();
            this.panelButtonDelete = new System.Windows.Forms.Panel();
            this.buttonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.dpiAwareImageCollection32 = new DevExpress.Utils.DPIAwareImageCollection(this.components);
            this.panelButtonRename = new System.Windows.Forms.Panel();
            this.buttonRename = new DevExpress.XtraEditors.SimpleButton();
            this.panelButtonCopy = new System.Windows.Forms.Panel();
            this.buttonCopy = new DevExpress.XtraEditors.SimpleButton();
            this.panelButtonAdd = new System.Windows.Forms.Panel();
            this.buttonAdd = new DevExpress.XtraEditors.SimpleButton();
            this.panelButtonSelect = new System.Windows.Forms.Panel();
            this.buttonSelect = new DevExpress.XtraEditors.SimpleButton();
            this.panelGroupBy = new System.Windows.Forms.Panel();
            this.radioGroupByA2Z = new System.Windows.Forms.RadioButton();
            this.radioGroupByFamily = new System.Windows.Forms.RadioButton();
            this.labelGroupBy = new System.Windows.Forms.Label();
            this.separatorControl3 = new DevExpress.XtraEditors.SeparatorControl();
            this.panelDisplayType = new System.Windows.Forms.Panel();
            this.radioDisplayLibrary = new System.Windows.Forms.RadioButton();
            this.radioDisplayDatabase = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.separatorControl2 = new DevExpress.XtraEditors.SeparatorControl();
            this.panelStockCustom = new System.Windows.Forms.Panel();
            this.radioMaterialCustom = new System.Windows.Forms.RadioButton();
            this.radioMaterialStock = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.separatorControl4 = new DevExpress.XtraEditors.SeparatorControl();
            this.accordionControlElement11 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.panelSearch = new System.Windows.Forms.Panel();
            this.textSearchBasic = new System.Windows.Forms.TextBox();
            this.treeItems = new DevExpress.XtraTreeList.TreeList();
            this.treeItemNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeItemName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.styleController1)).BeginInit();
            this.panelRibbon.SuspendLayout();
            this.panelImportExport.SuspendLayout();
            this.panelOptions.SuspendLayout();
            this.panelPlant.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
            this.panelButtonShowPrices.SuspendLayout();
            this.panelButtonEdit.SuspendLayout();
            this.panelButtonNote.SuspendLayout();
            this.panelButtonPrint.SuspendLayout();
            this.panelButtonDelete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection32)).BeginInit();
            this.panelButtonRename.SuspendLayout();
            this.panelButtonCopy.SuspendLayout();
            this.panelButtonAdd.SuspendLayout();
            this.panelButtonSelect.SuspendLayout();
            this.panelGroupBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl3)).BeginInit();
            this.panelDisplayType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl2)).BeginInit();
            this.panelStockCustom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl4)).BeginInit();
            this.panelSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeItems)).BeginInit();
            this.SuspendLayout();
            // 
            // panelRibbon
            // 
            this.panelRibbon.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panelRibbon.Controls.Add(this.panelImportExport);
            this.panelRibbon.Controls.Add(this.panelOptions);
            this.panelRibbon.Controls.Add(this.panelPlant);
            this.panelRibbon.Controls.Add(this.panelButtonShowPrices);
            this.panelRibbon.Controls.Add(this.panelButtonEdit);
            this.panelRibbon.Controls.Add(this.panelButtonNote);
            this.panelRibbon.Controls.Add(this.panelButtonPrint);
            this.panelRibbon.Controls.Add(this.panelButtonDelete);
            this.panelRibbon.Controls.Add(this.panelButtonRename);
            this.panelRibbon.Controls.Add(this.panelButtonCopy);
            this.panelRibbon.Controls.Add(this.panelButtonAdd);
            this.panelRibbon.Controls.Add(this.panelButtonSelect);
            this.panelRibbon.Controls.Add(this.panelGroupBy);
            this.panelRibbon.Controls.Add(this.panelDisplayType);
            this.panelRibbon.Controls.Add(this.panelStockCustom);
            this.panelRibbon.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRibbon.Location = new System.Drawing.Point(0, 0);
            this.panelRibbon.Name = "panelRibbon";
            this.panelRibbon.Size = new System.Drawing.Size(1196, 80);
            this.panelRibbon.TabIndex = 1;
            // 
            // buttonSearchBasic1
            // 
            this.buttonSearchBasic1.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonSearchBasic1.AppearanceHovered.Options.UseBackColor = true;
            this.buttonSearchBasic1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonSearchBasic1.ImageOptions.ImageIndex = 0;
            this.buttonSearchBasic1.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.buttonSearchBasic1.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonSearchBasic1.ImageOptions.SvgImage")));
            this.buttonSearchBasic1.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            this.buttonSearchBasic1.Location = new System.Drawing.Point(3, 1);
            this.buttonSearchBasic1.Name = "buttonSearchBasic1";
            this.buttonSearchBasic1.Size = new System.Drawing.Size(77, 23);
            this.buttonSearchBasic1.TabIndex = 43;
            this.buttonSearchBasic1.TabStop = false;
            this.buttonSearchBasic1.Text = "Search";
            this.buttonSearchBasic1.Click += new System.EventHandler(this.buttonSearchBasic_Click);
            // 
            // panelImportExport
            // 
            this.panelImportExport.Controls.Add(this.buttonExport1);
            this.panelImportExport.Controls.Add(this.buttonImport1);
            this.panelImportExport.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelImportExport.Location = new System.Drawing.Point(897, 0);
            this.panelImportExport.Name = "panelImportExport";
            this.panelImportExport.Size = new System.Drawing.Size(90, 80);
            this.panelImportExport.TabIndex = 42;
            // 
            // buttonExport1
            // 
            this.buttonExport1.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonExport1.AppearanceHovered.Options.UseBackColor = true;
            this.buttonExport1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonExport1.ImageOptions.ImageIndex = 0;
            this.buttonExport1.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.buttonExport1.ImageOptions.SvgImage = global::RaldaRa.Properties.Resources.data_export1;
            this.buttonExport1.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            this.buttonExport1.Location = new System.Drawing.Point(5, 28);
            this.buttonExport1.Name = "buttonExport1";
            this.buttonExport1.Size = new System.Drawing.Size(75, 24);
            this.buttonExport1.TabIndex = 45;
            this.buttonExport1.TabStop = false;
            this.buttonExport1.Text = "Export";
            // 
            // buttonImport1
            // 
            this.buttonImport1.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonImport1.AppearanceHovered.Options.UseBackColor = true;
            this.buttonImport1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonImport1.ImageOptions.ImageIndex = 0;
            this.buttonImport1.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.buttonImport1.ImageOptions.SvgImage = global::RaldaRa.Properties.Resources.data_import1;
            this.buttonImport1.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            this.buttonImport1.Location = new System.Drawing.Point(5, 6);
            this.buttonImport1.Name = "buttonImport1";
            this.buttonImport1.Size = new System.Drawing.Size(75, 24);
            this.buttonImport1.TabIndex = 44;
            this.buttonImport1.TabStop = false;
            this.buttonImport1.Text = "Import";
            // 
            // panelOptions
            // 
            this.panelOptions.Controls.Add(this.buttonSettings);
            this.panelOptions.Controls.Add(this.checkQuickSelect);
            this.panelOptions.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelOptions.Location = new System.Drawing.Point(987, 0);
            this.panelOptions.Name = "panelOptions";
            this.panelOptions.Size = new System.Drawing.Size(107, 80);
            this.panelOptions.TabIndex = 35;
            // 
            // buttonSettings
            // 
            this.buttonSettings.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonSettings.AppearanceHovered.Options.UseBackColor = true;
            this.buttonSettings.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonSettings.ImageOptions.ImageIndex = 0;
            this.buttonSettings.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.buttonSettings.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonSettings.ImageOptions.SvgImage")));
            this.buttonSettings.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            this.buttonSettings.Location = new System.Drawing.Point(26, 52);
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new System.Drawing.Size(75, 24);
            this.buttonSettings.TabIndex = 43;
            this.buttonSettings.TabStop = false;
            this.buttonSettings.Text = "Settings";
            // 
            // checkQuickSelect
            // 
            this.checkQuickSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkQuickSelect.AutoSize = true;
            this.checkQuickSelect.Location = new System.Drawing.Point(11, 12);
            this.checkQuickSelect.Name = "checkQuickSelect";
            this.checkQuickSelect.Size = new System.Drawing.Size(84, 17);
            this.checkQuickSelect.TabIndex = 8;
            this.checkQuickSelect.Text = "Quick Select";
            this.checkQuickSelect.UseVisualStyleBackColor = true;
            // 
            // panelPlant
            // 
            this.panelPlant.Controls.Add(this.radioPlantSpecific);
            this.panelPlant.Controls.Add(this.radioPlantsAll);
            this.panelPlant.Controls.Add(this.labelPlant);
            this.panelPlant.Controls.Add(this.separatorControl1);
            this.panelPlant.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelPlant.Location = new System.Drawing.Point(1094, 0);
            this.panelPlant.Name = "panelPlant";
            this.panelPlant.Size = new System.Drawing.Size(102, 80);
            this.panelPlant.TabIndex = 19;
            // 
            // radioPlantSpecific
            // 
            this.radioPlantSpecific.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioPlantSpecific.AutoSize = true;
            this.radioPlantSpecific.Location = new System.Drawing.Point(13, 31);
            this.radioPlantSpecific.Name = "radioPlantSpecific";
            this.radioPlantSpecific.Size = new System.Drawing.Size(71, 17);
            this.radioPlantSpecific.TabIndex = 13;
            this.radioPlantSpecific.TabStop = true;
            this.radioPlantSpecific.Text = "Specific";
            this.radioPlantSpecific.UseVisualStyleBackColor = true;
            // 
            // radioPlantsAll
            // 
            this.radioPlantsAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioPlantsAll.AutoSize = true;
            this.radioPlantsAll.Location = new System.Drawing.Point(13, 13);
            this.radioPlantsAll.Name = "radioPlantsAll";
            this.radioPlantsAll.Size = new System.Drawing.Size(68, 17);
            this.radioPlantsAll.TabIndex = 12;
            this.radioPlantsAll.TabStop = true;
            this.radioPlantsAll.Text = "All Plants";
            this.radioPlantsAll.UseVisualStyleBackColor = true;
            // 
            // labelPlant
            // 
            this.labelPlant.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPlant.Location = new System.Drawing.Point(33, 58);
            this.labelPlant.Name = "labelPlant";
            this.labelPlant.Size = new System.Drawing.Size(35, 16);
            this.labelPlant.TabIndex = 15;
            this.labelPlant.Text = "Plant";
            // 
            // separatorControl1
            // 
            this.separatorControl1.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorControl1.Location = new System.Drawing.Point(3, 6);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControl1.Size = new System.Drawing.Size(10, 70);
            this.separatorControl1.TabIndex = 11;
            // 
            // panelButtonShowPrices
            // 
            this.panelButtonShowPrices.Controls.Add(this.buttonPrices);
            this.panelButtonShowPrices.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelButtonShowPrices.Location = new System.Drawing.Point(659, 0);
            this.panelButtonShowPrices.Name = "panelButtonShowPrices";
            this.panelButtonShowPrices.Size = new System.Drawing.Size(50, 80);
            this.panelButtonShowPrices.TabIndex = 40;
            // 
            // buttonPrices
            // 
            this.buttonPrices.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonPrices.AppearanceHovered.Options.UseBackColor = true;
            this.buttonPrices.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonPrices.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            this.buttonPrices.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonPrices.ImageOptions.SvgImage")));
            this.buttonPrices.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.buttonPrices.Location = new System.Drawing.Point(0, 6);
            this.buttonPrices.Name = "buttonPrices";
            this.buttonPrices.Size = new System.Drawing.Size(50, 65);
            this.buttonPrices.TabIndex = 45;
            this.buttonPrices.Text = "Prices";
            // 
            // panelButtonEdit
            // 
            this.panelButtonEdit.Controls.Add(this.buttonEdit);
            this.panelButtonEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelButtonEdit.Location = new System.Drawing.Point(609, 0);
            this.panelButtonEdit.Name = "panelButtonEdit";
            this.panelButtonEdit.Size = new System.Drawing.Size(50, 80);
            this.panelButtonEdit.TabIndex = 39;
            // 
            // buttonEdit
            // 
            this.buttonEdit.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonEdit.AppearanceHovered.Options.UseBackColor = true;
            this.buttonEdit.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonEdit.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            this.buttonEdit.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonEdit.ImageOptions.SvgImage")));
            this.buttonEdit.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.buttonEdit.Location = new System.Drawing.Point(0, 6);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(50, 65);
            this.buttonEdit.TabIndex = 44;
            this.buttonEdit.Text = "Edit";
            // 
            // panelButtonNote
            // 
            this.panelButtonNote.Controls.Add(this.buttonNote);
            this.panelButtonNote.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelButtonNote.Location = new System.Drawing.Point(559, 0);
            this.panelButtonNote.Name = "panelButtonNote";
            this.panelButtonNote.Size = new System.Drawing.Size(50, 80);
            this.panelButtonNote.TabIndex = 34;
            // 
            // buttonNote
            // 
            this.buttonNote.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonNote.AppearanceHovered.Options.UseBackColor = true;
            this.buttonNote.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonNote.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            this.buttonNote.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonNote.ImageOptions.SvgImage")));
            this.buttonNote.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.buttonNote.Location = new System.Drawing.Point(0, 6);
            this.buttonNote.Name = "buttonNote";
            this.buttonNote.Size = new System.Drawing.Size(50, 65);
            this.buttonNote.TabIndex = 43;
            this.buttonNote.Text = "Note";
            // 
            // panelButtonPrint
            // 
            this.panelButtonPrint.Controls.Add(this.buttonPrint);
            this.panelButtonPrint.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelButtonPrint.Location = new System.Drawing.Point(509, 0);
            this.panelButtonPrint.Name = "panelButtonPrint";
            this.panelButtonPrint.Size = new System.Drawing.Size(50, 80);
            this.panelButtonPrint.TabIndex = 33;
            // 
            // buttonPrint
            // 
            this.buttonPrint.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonPrint.AppearanceHovered.Options.UseBackColor = true;
            this.buttonPrint.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonPrint.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            this.buttonPrint.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonPrint.ImageOptions.SvgImage")));
            this.buttonPrint.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.buttonPrint.Location = new System.Drawing.Point(0, 6);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(50, 65);
            this.buttonPrint.TabIndex = 44;
            this.buttonPrint.Text = "Print";
            // 
            // panelButtonDelete
            // 
            this.panelButtonDelete.Controls.Add(this.buttonDelete);
            this.panelButtonDelete.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelButtonDelete.Location = new System.Drawing.Point(459, 0);
            this.panelButtonDelete.Name = "panelButtonDelete";
            this.panelButtonDelete.Size = new System.Drawing.Size(50, 80);
            this.panelButtonDelete.TabIndex = 32;
            // 
            // buttonDelete
            // 
            this.buttonDelete.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonDelete.AppearanceHovered.Options.UseBackColor = true;
            this.buttonDelete.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonDelete.ImageOptions.ImageIndex = 0;
            this.buttonDelete.ImageOptions.ImageList = this.dpiAwareImageCollection32;
            this.buttonDelete.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            this.buttonDelete.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.buttonDelete.Location = new System.Drawing.Point(0, 6);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(50, 65);
            this.buttonDelete.TabIndex = 43;
            this.buttonDelete.Text = "Delete";
            // 
            // dpiAwareImageCollection32
            // 
            this.dpiAwareImageCollection32.Images.AddRange(new DevExpress.Utils.DefaultImage[] {
            new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("delete"), new DevExpress.Utils.DPIAwareImage[] {
                        new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("delete"), 120),
                        new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("delete"), 192),
                        new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("delete"), 144),
                        new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("delete"), 144)})});
            this.dpiAwareImageCollection32.ImageSize = new System.Drawing.Size(32, 32);
            this.dpiAwareImageCollection32.Owner = this;
            this.dpiAwareImageCollection32.Stream = ((DevExpress.Utils.DPIAwareImageCollectionStreamer)(resources.GetObject("dpiAwareImageCollection32.Stream")));
            // 
            // panelButtonRename
            // 
            this.panelButtonRename.Controls.Add(this.buttonRename);
            this.panelButtonRename.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelButtonRename.Location = new System.Drawing.Point(409, 0);
            this.panelButtonRename.Name = "panelButtonRename";
            this.panelButtonRename.Size = new System.Drawing.Size(50, 80);
            this.panelButtonRename.TabIndex = 31;
            // 
            // buttonRename
            // 
            this.buttonRename.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonRename.AppearanceHovered.Options.UseBackColor = true;
            this.buttonRename.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonRename.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            this.buttonRename.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonRename.ImageOptions.SvgImage")));
            this.buttonRename.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.buttonRename.Location = new System.Drawing.Point(0, 6);
            this.buttonRename.Name = "buttonRename";
            this.buttonRename.Size = new System.Drawing.Size(50, 65);
            this.buttonRename.TabIndex = 44;
            this.buttonRename.Text = "Rename";
            // 
            // panelButtonCopy
            // 
            this.panelButtonCopy.Controls.Add(this.buttonCopy);
            this.panelButtonCopy.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelButtonCopy.Location = new System.Drawing.Point(359, 0);
            this.panelButtonCopy.Name = "panelButtonCopy";
            this.panelButtonCopy.Size = new System.Drawing.Size(50, 80);
            this.panelButtonCopy.TabIndex = 30;
            // 
            // buttonCopy
            // 
            this.buttonCopy.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonCopy.AppearanceHovered.Options.UseBackColor = true;
            this.buttonCopy.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonCopy.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            this.buttonCopy.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonCopy.ImageOptions.SvgImage")));
            this.buttonCopy.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.buttonCopy.Location = new System.Drawing.Point(0, 6);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new System.Drawing.Size(50, 65);
            this.buttonCopy.TabIndex = 43;
            this.buttonCopy.Text = "Copy";
            // 
            // panelButtonAdd
            // 
            this.panelButtonAdd.Controls.Add(this.buttonAdd);
            this.panelButtonAdd.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelButtonAdd.Location = new System.Drawing.Point(309, 0);
            this.panelButtonAdd.Name = "panelButtonAdd";
            this.panelButtonAdd.Size = new System.Drawing.Size(50, 80);
            this.panelButtonAdd.TabIndex = 29;
            // 
            // buttonAdd
            // 
            this.buttonAdd.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonAdd.AppearanceHovered.Options.UseBackColor = true;
            this.buttonAdd.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonAdd.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            this.buttonAdd.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonAdd.ImageOptions.SvgImage")));
            this.buttonAdd.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.buttonAdd.Location = new System.Drawing.Point(0, 6);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(50, 65);
            this.buttonAdd.TabIndex = 44;
            this.buttonAdd.Text = "Add";
            // 
            // panelButtonSelect
            // 
            this.panelButtonSelect.Controls.Add(this.buttonSelect);
            this.panelButtonSelect.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelButtonSelect.Location = new System.Drawing.Point(259, 0);
            this.panelButtonSelect.Name = "panelButtonSelect";
            this.panelButtonSelect.Size = new System.Drawing.Size(50, 80);
            this.panelButtonSelect.TabIndex = 28;
            // 
            // buttonSelect
            // 
            this.buttonSelect.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.buttonSelect.AppearanceHovered.Options.UseBackColor = true;
            this.buttonSelect.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonSelect.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            this.buttonSelect.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonSelect.ImageOptions.SvgImage")));
            this.buttonSelect.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.buttonSelect.Location = new System.Drawing.Point(0, 6);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(50, 65);
            this.buttonSelect.TabIndex = 43;
            this.buttonSelect.Text = "Select";
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // panelGroupBy
            // 
            this.panelGroupBy.Controls.Add(this.radioGroupByA2Z);
            this.panelGroupBy.Controls.Add(this.radioGroupByFamily);
            this.panelGroupBy.Controls.Add(this.labelGroupBy);
            this.panelGroupBy.Controls.Add(this.separatorControl3);
            this.panelGroupBy.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelGroupBy.Location = new System.Drawing.Point(169, 0);
            this.panelGroupBy.Name = "panelGroupBy";
            this.panelGroupBy.Size = new System.Drawing.Size(90, 80);
            this.panelGroupBy.TabIndex = 38;
            // 
            // radioGroupByA2Z
            // 
            this.radioGroupByA2Z.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupByA2Z.AutoSize = true;
            this.radioGroupByA2Z.Location = new System.Drawing.Point(12, 31);
            this.radioGroupByA2Z.Name = "radioGroupByA2Z";
            this.radioGroupByA2Z.Size = new System.Drawing.Size(42, 17);
            this.radioGroupByA2Z.TabIndex = 13;
            this.radioGroupByA2Z.TabStop = true;
            this.radioGroupByA2Z.Text = "A-Z";
            this.radioGroupByA2Z.UseVisualStyleBackColor = true;
            this.radioGroupByA2Z.CheckedChanged += new System.EventHandler(this.radioGroupByA2Z_CheckedChanged);
            // 
            // radioGroupByFamily
            // 
            this.radioGroupByFamily.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupByFamily.AutoSize = true;
            this.radioGroupByFamily.Location = new System.Drawing.Point(12, 13);
            this.radioGroupByFamily.Name = "radioGroupByFamily";
            this.radioGroupByFamily.Size = new System.Drawing.Size(55, 17);
            this.radioGroupByFamily.TabIndex = 12;
            this.radioGroupByFamily.TabStop = true;
            this.radioGroupByFamily.Text = "Family";
            this.radioGroupByFamily.UseVisualStyleBackColor = true;
            this.radioGroupByFamily.CheckedChanged += new System.EventHandler(this.radioGroupByFamily_CheckedChanged);
            // 
            // labelGroupBy
            // 
            this.labelGroupBy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelGroupBy.Location = new System.Drawing.Point(13, 58);
            this.labelGroupBy.Name = "labelGroupBy";
            this.labelGroupBy.Size = new System.Drawing.Size(57, 16);
            this.labelGroupBy.TabIndex = 15;
            this.labelGroupBy.Text = "Group By";
            // 
            // separatorControl3
            // 
            this.separatorControl3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.separatorControl3.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorControl3.Location = new System.Drawing.Point(75, 6);
            this.separatorControl3.Name = "separatorControl3";
            this.separatorControl3.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControl3.Size = new System.Drawing.Size(12, 70);
            this.separatorControl3.TabIndex = 11;
            // 
            // panelDisplayType
            // 
            this.panelDisplayType.Controls.Add(this.radioDisplayLibrary);
            this.panelDisplayType.Controls.Add(this.radioDisplayDatabase);
            this.panelDisplayType.Controls.Add(this.label3);
            this.panelDisplayType.Controls.Add(this.separatorControl2);
            this.panelDisplayType.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelDisplayType.Location = new System.Drawing.Point(80, 0);
            this.panelDisplayType.Name = "panelDisplayType";
            this.panelDisplayType.Size = new System.Drawing.Size(89, 80);
            this.panelDisplayType.TabIndex = 37;
            // 
            // radioDisplayLibrary
            // 
            this.radioDisplayLibrary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioDisplayLibrary.AutoSize = true;
            this.radioDisplayLibrary.Location = new System.Drawing.Point(8, 31);
            this.radioDisplayLibrary.Name = "radioDisplayLibrary";
            this.radioDisplayLibrary.Size = new System.Drawing.Size(58, 17);
            this.radioDisplayLibrary.TabIndex = 13;
            this.radioDisplayLibrary.TabStop = true;
            this.radioDisplayLibrary.Text = "Library";
            this.radioDisplayLibrary.UseVisualStyleBackColor = true;
            this.radioDisplayLibrary.CheckedChanged += new System.EventHandler(this.radioDisplayLibrary_CheckedChanged);
            // 
            // radioDisplayDatabase
            // 
            this.radioDisplayDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioDisplayDatabase.AutoSize = true;
            this.radioDisplayDatabase.Location = new System.Drawing.Point(8, 13);
            this.radioDisplayDatabase.Name = "radioDisplayDatabase";
            this.radioDisplayDatabase.Size = new System.Drawing.Size(71, 17);
            this.radioDisplayDatabase.TabIndex = 12;
            this.radioDisplayDatabase.TabStop = true;
            this.radioDisplayDatabase.Text = "Database";
            this.radioDisplayDatabase.UseVisualStyleBackColor = true;
            this.radioDisplayDatabase.CheckedChanged += new System.EventHandler(this.radioDisplayDatabase_CheckedChanged);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Location = new System.Drawing.Point(18, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 16);
            this.label3.TabIndex = 15;
            this.label3.Text = "Display";
            // 
            // separatorControl2
            // 
            this.separatorControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.separatorControl2.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorControl2.Location = new System.Drawing.Point(76, 6);
            this.separatorControl2.Name = "separatorControl2";
            this.separatorControl2.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControl2.Size = new System.Drawing.Size(12, 70);
            this.separatorControl2.TabIndex = 11;
            // 
            // panelStockCustom
            // 
            this.panelStockCustom.Controls.Add(this.radioMaterialCustom);
            this.panelStockCustom.Controls.Add(this.radioMaterialStock);
            this.panelStockCustom.Controls.Add(this.label1);
            this.panelStockCustom.Controls.Add(this.separatorControl4);
            this.panelStockCustom.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelStockCustom.Location = new System.Drawing.Point(0, 0);
            this.panelStockCustom.Name = "panelStockCustom";
            this.panelStockCustom.Size = new System.Drawing.Size(80, 80);
            this.panelStockCustom.TabIndex = 41;
            // 
            // radioMaterialCustom
            // 
            this.radioMaterialCustom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioMaterialCustom.AutoSize = true;
            this.radioMaterialCustom.Location = new System.Drawing.Point(8, 31);
            this.radioMaterialCustom.Name = "radioMaterialCustom";
            this.radioMaterialCustom.Size = new System.Drawing.Size(61, 17);
            this.radioMaterialCustom.TabIndex = 16;
            this.radioMaterialCustom.TabStop = true;
            this.radioMaterialCustom.Text = "Custom";
            this.radioMaterialCustom.UseVisualStyleBackColor = true;
            // 
            // radioMaterialStock
            // 
            this.radioMaterialStock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioMaterialStock.AutoSize = true;
            this.radioMaterialStock.Location = new System.Drawing.Point(8, 13);
            this.radioMaterialStock.Name = "radioMaterialStock";
            this.radioMaterialStock.Size = new System.Drawing.Size(51, 17);
            this.radioMaterialStock.TabIndex = 12;
            this.radioMaterialStock.TabStop = true;
            this.radioMaterialStock.Text = "Stock";
            this.radioMaterialStock.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "[Edge_Options]";
            // 
            // separatorControl4
            // 
            this.separatorControl4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.separatorControl4.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorControl4.Location = new System.Drawing.Point(66, 6);
            this.separatorControl4.Name = "separatorControl4";
            this.separatorControl4.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControl4.Size = new System.Drawing.Size(12, 70);
            this.separatorControl4.TabIndex = 11;
            // 
            // accordionControlElement11
            // 
            this.accordionControlElement11.Name = "accordionControlElement11";
            this.accordionControlElement11.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            // 
            // panelSearch
            // 
            this.panelSearch.Controls.Add(this.buttonSearchBasic1);
            this.panelSearch.Controls.Add(this.textSearchBasic);
            this.panelSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSearch.Location = new System.Drawing.Point(0, 80);
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Size = new System.Drawing.Size(1196, 27);
            this.panelSearch.TabIndex = 7;
            // 
            // textSearchBasic
            // 
            this.textSearchBasic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textSearchBasic.Location = new System.Drawing.Point(84, 3);
            this.textSearchBasic.Name = "textSearchBasic";
            this.textSearchBasic.Size = new System.Drawing.Size(1100, 21);
            this.textSearchBasic.TabIndex = 8;
            // 
            // treeItems
            // 
            this.treeItems.Appearance.BandPanel.Options.UseTextOptions = true;
            this.treeItems.Appearance.BandPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.treeItems.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeItemNumber,
            this.treeItemName,
            this.treeDescription});
            this.treeItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeItems.Location = new System.Drawing.Point(0, 107);
            this.treeItems.Name = "treeItems";
            this.treeItems.OptionsBehavior.AutoNodeHeight = false;
            this.treeItems.OptionsBehavior.Editable = false;
            this.treeItems.OptionsBehavior.PopulateServiceColumns = true;
            this.treeItems.OptionsBehavior.ResizeNodes = false;
            this.treeItems.OptionsCustomization.AllowColumnMoving = false;
            this.treeItems.OptionsCustomization.AllowFilter = false;
            this.treeItems.OptionsNavigation.AutoFocusNewNode = true;
            this.treeItems.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeItems.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFocus;
            this.treeItems.OptionsView.ShowHorzLines = false;
            this.treeItems.OptionsView.ShowIndicator = false;
            this.treeItems.OptionsView.ShowRoot = false;
            this.treeItems.Size = new System.Drawing.Size(1196, 362);
            this.treeItems.TabIndex = 12;
            this.treeItems.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeItems_FocusedNodeChanged);
            this.treeItems.DoubleClick += new System.EventHandler(this.treeItems_DoubleClick);
            // 
            // treeItemNumber
            // 
            this.treeItemNumber.Caption = "Item Number";
            this.treeItemNumber.FieldName = "Material_Number";
            this.treeItemNumber.Name = "treeItemNumber";
            this.treeItemNumber.Visible = true;
            this.treeItemNumber.VisibleIndex = 0;
            // 
            // treeItemName
            // 
            this.treeItemName.Caption = "Item Name";
            this.treeItemName.FieldName = "Material_Name";
            this.treeItemName.Name = "treeItemName";
            this.treeItemName.Visible = true;
            this.treeItemName.VisibleIndex = 1;
            // 
            // treeDescription
            // 
            this.treeDescription.Caption = "Description";
            this.treeDescription.FieldName = "Description";
            this.treeDescription.Name = "treeDescription";
            this.treeDescription.Visible = true;
            this.treeDescription.VisibleIndex = 2;
            // 
            // DatabaseSelectV3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1196, 469);
            this.Controls.Add(this.treeItems);
            this.Controls.Add(this.panelSearch);
            this.Controls.Add(this.panelRibbon);
            this.IconOptions.ShowIcon = false;
            this.Name = "DatabaseSelectV3";
            this.Text = "Select";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DatabaseSelectV3_FormClosing);
            this.Load += new System.EventHandler(this.DatabaseSelectV3_Load);
            ((System.ComponentModel.ISupportInitialize)(this.styleController1)).EndInit();
            this.panelRibbon.ResumeLayout(false);
            this.panelImportExport.ResumeLayout(false);
            this.panelOptions.ResumeLayout(false);
            this.panelOptions.PerformLayout();
            this.panelPlant.ResumeLayout(false);
            this.panelPlant.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
            this.panelButtonShowPrices.ResumeLayout(false);
            this.panelButtonEdit.ResumeLayout(false);
            this.panelButtonNote.ResumeLayout(false);
            this.panelButtonPrint.ResumeLayout(false);
            this.panelButtonDelete.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection32)).EndInit();
            this.panelButtonRename.ResumeLayout(false);
            this.panelButtonCopy.ResumeLayout(false);
            this.panelButtonAdd.ResumeLayout(false);
            this.panelButtonSelect.ResumeLayout(false);
            this.panelGroupBy.ResumeLayout(false);
            this.panelGroupBy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl3)).EndInit();
            this.panelDisplayType.ResumeLayout(false);
            this.panelDisplayType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl2)).EndInit();
            this.panelStockCustom.ResumeLayout(false);
            this.panelStockCustom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl4)).EndInit();
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeItems)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.StyleController styleController1;
        private System.Windows.Forms.Panel panelRibbon;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement11;
        private System.Windows.Forms.Panel panelButtonNote;
        private System.Windows.Forms.Panel panelButtonPrint;
        private System.Windows.Forms.Panel panelButtonDelete;
        private System.Windows.Forms.Panel panelButtonRename;
        private System.Windows.Forms.Panel panelButtonCopy;
        private System.Windows.Forms.Panel panelButtonAdd;
        private System.Windows.Forms.Panel panelButtonSelect;
        private System.Windows.Forms.Panel panelSearch;
        private System.Windows.Forms.TextBox textSearchBasic;
        private DevExpress.XtraTreeList.TreeList treeItems;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeItemNumber;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeItemName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeDescription;
        private System.Windows.Forms.Panel panelOptions;
        private System.Windows.Forms.CheckBox checkQuickSelect;
        private System.Windows.Forms.Panel panelGroupBy;
        private System.Windows.Forms.RadioButton radioGroupByA2Z;
        private System.Windows.Forms.RadioButton radioGroupByFamily;
        private System.Windows.Forms.Label labelGroupBy;
        private DevExpress.XtraEditors.SeparatorControl separatorControl3;
        private System.Windows.Forms.Panel panelDisplayType;
        private System.Windows.Forms.RadioButton radioDisplayLibrary;
        private System.Windows.Forms.RadioButton radioDisplayDatabase;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.SeparatorControl separatorControl2;
        private System.Windows.Forms.Panel panelPlant;
        private System.Windows.Forms.RadioButton radioPlantSpecific;
        private System.Windows.Forms.RadioButton radioPlantsAll;
        private System.Windows.Forms.Label labelPlant;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        private System.Windows.Forms.Panel panelButtonShowPrices;
        private System.Windows.Forms.Panel panelButtonEdit;
        private System.Windows.Forms.Panel panelStockCustom;
        private System.Windows.Forms.RadioButton radioMaterialCustom;
        private System.Windows.Forms.RadioButton radioMaterialStock;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SeparatorControl separatorControl4;
        private System.Windows.Forms.Panel panelImportExport;
        private DevExpress.XtraEditors.SimpleButton buttonSettings;
        private DevExpress.XtraEditors.SimpleButton buttonSelect;
        private DevExpress.XtraEditors.SimpleButton buttonAdd;
        private DevExpress.XtraEditors.SimpleButton buttonRename;
        private DevExpress.XtraEditors.SimpleButton buttonCopy;
        private DevExpress.Utils.DPIAwareImageCollection dpiAwareImageCollection32;
        private DevExpress.XtraEditors.SimpleButton buttonPrint;
        private DevExpress.XtraEditors.SimpleButton buttonDelete;
        private DevExpress.XtraEditors.SimpleButton buttonNote;
        private DevExpress.XtraEditors.SimpleButton buttonPrices;
        private DevExpress.XtraEditors.SimpleButton buttonEdit;
        private DevExpress.XtraEditors.SimpleButton buttonImport1;
        private DevExpress.XtraEditors.SimpleButton buttonExport1;
        private DevExpress.XtraEditors.SimpleButton buttonSearchBasic1;
    }
}
