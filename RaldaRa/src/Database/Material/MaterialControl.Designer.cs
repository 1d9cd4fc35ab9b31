using DevComponents.DotNetBar;
using System;
using System.Windows.Forms;

namespace RaldaRa.Database.Material
{
	partial class MaterialControl : UserControl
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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.textDescription = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.labelX2 = new DevComponents.DotNetBar.LabelX();
			this.textName = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.labelX4 = new DevComponents.DotNetBar.LabelX();
			this.textNumber = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.comboFamily = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.labelX3 = new DevComponents.DotNetBar.LabelX();
			this.textSpeedFeed = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.labelX5 = new DevComponents.DotNetBar.LabelX();
			this.doubleMarkup = new DevComponents.Editors.DoubleInput();
			this.labelX6 = new DevComponents.DotNetBar.LabelX();
			this.labelX7 = new DevComponents.DotNetBar.LabelX();
			this.labelX8 = new DevComponents.DotNetBar.LabelX();
			this.labelX9 = new DevComponents.DotNetBar.LabelX();
			this.doubleSurcharge = new DevComponents.Editors.DoubleInput();
			this.labelX10 = new DevComponents.DotNetBar.LabelX();
			this.comboRecovery = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.textSource = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.labelX11 = new DevComponents.DotNetBar.LabelX();
			this.buttonRecovery = new DevComponents.DotNetBar.ButtonX();
			this.buttonOK = new DevComponents.DotNetBar.ButtonX();
			this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.unitStockWeight = new DevComponents.DotNetBar.LabelX();
			this.labelStockWeight = new DevComponents.DotNetBar.LabelX();
			this.doubleStockWeight = new DevComponents.Editors.DoubleInput();
			this.unitArea = new DevComponents.DotNetBar.LabelX();
			this.labelX29 = new DevComponents.DotNetBar.LabelX();
			this.labelArea = new DevComponents.DotNetBar.LabelX();
			this.comboUnit = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.comboEnglish = new DevComponents.Editors.ComboItem();
			this.comboMetric = new DevComponents.Editors.ComboItem();
			this.doubleArea = new DevComponents.Editors.DoubleInput();
			this.unitDensity = new DevComponents.DotNetBar.LabelX();
			this.labelDensity = new DevComponents.DotNetBar.LabelX();
			this.doubleDensity = new DevComponents.Editors.DoubleInput();
			this.unitWeight = new DevComponents.DotNetBar.LabelX();
			this.labelWeight = new DevComponents.DotNetBar.LabelX();
			this.doubleWeight = new DevComponents.Editors.DoubleInput();
			this.unitLength = new DevComponents.DotNetBar.LabelX();
			this.labelLength = new DevComponents.DotNetBar.LabelX();
			this.doubleLength = new DevComponents.Editors.DoubleInput();
			this.unitStock3 = new DevComponents.DotNetBar.LabelX();
			this.labelStock3 = new DevComponents.DotNetBar.LabelX();
			this.doubleStock3 = new DevComponents.Editors.DoubleInput();
			this.unitStock2 = new DevComponents.DotNetBar.LabelX();
			this.labelStock2 = new DevComponents.DotNetBar.LabelX();
			this.doubleStock2 = new DevComponents.Editors.DoubleInput();
			this.unitStock1 = new DevComponents.DotNetBar.LabelX();
			this.labelStock1 = new DevComponents.DotNetBar.LabelX();
			this.doubleStock1 = new DevComponents.Editors.DoubleInput();
			this.labelX12 = new DevComponents.DotNetBar.LabelX();
			this.comboShape = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.checkEntireStock = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.comboPriceUnit = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.groupPanel4 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.comboPlant = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.labelX15 = new DevComponents.DotNetBar.LabelX();
			this.buttonPlantAdd = new DevComponents.DotNetBar.ButtonX();
			this.buttonPlantDelete = new DevComponents.DotNetBar.ButtonX();
			this.labelX14 = new DevComponents.DotNetBar.LabelX();
			this.doubleMinimumCharge = new DevComponents.Editors.DoubleInput();
			this.labelX13 = new DevComponents.DotNetBar.LabelX();
			this.checkPreferredVendor = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.doubleShipCharge = new DevComponents.Editors.DoubleInput();
			this.textVendorName = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.comboVendorNumber = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.labelX37 = new DevComponents.DotNetBar.LabelX();
			this.labelX31 = new DevComponents.DotNetBar.LabelX();
			this.labelX32 = new DevComponents.DotNetBar.LabelX();
			this.buttonVendorAdd = new DevComponents.DotNetBar.ButtonX();
			this.textVendorPartNumber = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.buttonVendorDelete = new DevComponents.DotNetBar.ButtonX();
			this.labelX34 = new DevComponents.DotNetBar.LabelX();
			this.labelX33 = new DevComponents.DotNetBar.LabelX();
			this.doubleMinimumOrder = new DevComponents.Editors.DoubleInput();
			this.labelX36 = new DevComponents.DotNetBar.LabelX();
			this.datePriceValid = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
			this.unitMinimumOrder = new DevComponents.DotNetBar.LabelX();
			this.labelX38 = new DevComponents.DotNetBar.LabelX();
			this.labelX30 = new DevComponents.DotNetBar.LabelX();
			this.buttonSpeedFeed = new DevComponents.DotNetBar.ButtonX();
			this.buttonNote = new DevComponents.DotNetBar.ButtonX();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
			this.textDateChanged = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.labelDateChanged = new DevComponents.DotNetBar.LabelX();
			this.integerDeliveryDays = new DevComponents.Editors.IntegerInput();
			this.databasePriceControl1 = new DatabasePriceControl();
			((System.ComponentModel.ISupportInitialize)(this.doubleMarkup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.doubleSurcharge)).BeginInit();
			this.groupPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.doubleStockWeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.doubleArea)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.doubleDensity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.doubleWeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.doubleLength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.doubleStock3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.doubleStock2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.doubleStock1)).BeginInit();
			this.groupPanel2.SuspendLayout();
			this.groupPanel3.SuspendLayout();
			this.groupPanel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.doubleMinimumCharge)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.doubleShipCharge)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.doubleMinimumOrder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.datePriceValid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.integerDeliveryDays)).BeginInit();
			this.SuspendLayout();
			// 
			// textDescription
			// 
			this.textDescription.BackColor = System.Drawing.Color.White;
			// 
			// 
			// 
			this.textDescription.Border.Class = "TextBoxBorder";
			this.textDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textDescription.DisabledBackColor = System.Drawing.Color.White;
			this.textDescription.ForeColor = System.Drawing.Color.Black;
			this.textDescription.Location = new System.Drawing.Point(133, 49);
			this.textDescription.Name = "textDescription";
			this.textDescription.Size = new System.Drawing.Size(216, 20);
			this.textDescription.TabIndex = 2;
			// 
			// labelX2
			// 
			// 
			// 
			// 
			this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX2.Location = new System.Drawing.Point(5, 49);
			this.labelX2.Name = "labelX2";
			this.labelX2.Size = new System.Drawing.Size(124, 20);
			this.labelX2.TabIndex = 61;
			this.labelX2.Text = "Description";
			// 
			// textName
			// 
			this.textName.BackColor = System.Drawing.Color.White;
			// 
			// 
			// 
			this.textName.Border.Class = "TextBoxBorder";
			this.textName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textName.DisabledBackColor = System.Drawing.Color.White;
			this.textName.ForeColor = System.Drawing.Color.Black;
			this.textName.Location = new System.Drawing.Point(133, 27);
			this.textName.Name = "textName";
			this.textName.Size = new System.Drawing.Size(216, 20);
			this.textName.TabIndex = 1;
			// 
			// labelX4
			// 
			// 
			// 
			// 
			this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX4.Location = new System.Drawing.Point(5, 27);
			this.labelX4.Name = "labelX4";
			this.labelX4.Size = new System.Drawing.Size(124, 20);
			this.labelX4.TabIndex = 59;
			this.labelX4.Text = "Name";
			// 
			// textNumber
			// 
			this.textNumber.BackColor = System.Drawing.Color.White;
			// 
			// 
			// 
			this.textNumber.Border.Class = "TextBoxBorder";
			this.textNumber.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textNumber.DisabledBackColor = System.Drawing.Color.White;
			this.textNumber.ForeColor = System.Drawing.Color.Black;
			this.textNumber.Location = new System.Drawing.Point(133, 5);
			this.textNumber.Name = "textNumber";
			this.textNumber.Size = new System.Drawing.Size(216, 20);
			this.textNumber.TabIndex = 0;
			this.textNumber.TextChanged += new System.EventHandler(this.textNumber_TextChanged);
			// 
			// labelX1
			// 
			// 
			// 
			// 
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX1.Location = new System.Drawing.Point(5, 5);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new System.Drawing.Size(124, 20);
			this.labelX1.TabIndex = 57;
			this.labelX1.Text = "Item Number";
			// 
			// comboFamily
			// 
			this.comboFamily.DisplayMember = "Text";
			this.comboFamily.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboFamily.ForeColor = System.Drawing.Color.Black;
			this.comboFamily.FormattingEnabled = true;
			this.comboFamily.ItemHeight = 14;
			this.comboFamily.Location = new System.Drawing.Point(133, 71);
			this.comboFamily.Name = "comboFamily";
			this.comboFamily.Size = new System.Drawing.Size(216, 20);
			this.comboFamily.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.comboFamily.TabIndex = 3;
			this.comboFamily.DropDown += new System.EventHandler(this.comboFamily_DropDown);
			// 
			// labelX3
			// 
			// 
			// 
			// 
			this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX3.Location = new System.Drawing.Point(5, 71);
			this.labelX3.Name = "labelX3";
			this.labelX3.Size = new System.Drawing.Size(124, 20);
			this.labelX3.TabIndex = 64;
			this.labelX3.Text = "Family";
			// 
			// textSpeedFeed
			// 
			this.textSpeedFeed.BackColor = System.Drawing.Color.White;
			// 
			// 
			// 
			this.textSpeedFeed.Border.Class = "TextBoxBorder";
			this.textSpeedFeed.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textSpeedFeed.DisabledBackColor = System.Drawing.Color.White;
			this.textSpeedFeed.ForeColor = System.Drawing.Color.Black;
			this.textSpeedFeed.Location = new System.Drawing.Point(133, 93);
			this.textSpeedFeed.Name = "textSpeedFeed";
			this.textSpeedFeed.ReadOnly = true;
			this.textSpeedFeed.Size = new System.Drawing.Size(195, 20);
			this.textSpeedFeed.TabIndex = 4;
			// 
			// labelX5
			// 
			// 
			// 
			// 
			this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX5.Location = new System.Drawing.Point(5, 93);
			this.labelX5.Name = "labelX5";
			this.labelX5.Size = new System.Drawing.Size(124, 20);
			this.labelX5.TabIndex = 65;
			this.labelX5.Text = "Speed / Feed";
			// 
			// doubleMarkup
			// 
			// 
			// 
			// 
			this.doubleMarkup.BackgroundStyle.Class = "DateTimeInputBackground";
			this.doubleMarkup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.doubleMarkup.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.doubleMarkup.ForeColor = System.Drawing.Color.Black;
			this.doubleMarkup.Increment = 1D;
			this.doubleMarkup.Location = new System.Drawing.Point(506, 27);
			this.doubleMarkup.MaxValue = 100D;
			this.doubleMarkup.MinValue = -100D;
			this.doubleMarkup.Name = "doubleMarkup";
			this.doubleMarkup.Size = new System.Drawing.Size(94, 20);
			this.doubleMarkup.TabIndex = 5;
			// 
			// labelX6
			// 
			// 
			// 
			// 
			this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX6.Location = new System.Drawing.Point(378, 27);
			this.labelX6.Name = "labelX6";
			this.labelX6.Size = new System.Drawing.Size(124, 20);
			this.labelX6.TabIndex = 68;
			this.labelX6.Text = "Markup";
			// 
			// labelX7
			// 
			// 
			// 
			// 
			this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX7.Location = new System.Drawing.Point(603, 27);
			this.labelX7.Name = "labelX7";
			this.labelX7.Size = new System.Drawing.Size(17, 20);
			this.labelX7.TabIndex = 69;
			this.labelX7.Text = "%";
			// 
			// labelX8
			// 
			// 
			// 
			// 
			this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX8.Location = new System.Drawing.Point(669, 3);
			this.labelX8.Name = "labelX8";
			this.labelX8.Size = new System.Drawing.Size(14, 20);
			this.labelX8.TabIndex = 72;
			this.labelX8.Text = "%";
			// 
			// labelX9
			// 
			// 
			// 
			// 
			this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX9.Location = new System.Drawing.Point(508, 3);
			this.labelX9.Name = "labelX9";
			this.labelX9.Size = new System.Drawing.Size(61, 20);
			this.labelX9.TabIndex = 71;
			this.labelX9.Text = "Surcharge";
			// 
			// doubleSurcharge
			// 
			// 
			// 
			// 
			this.doubleSurcharge.BackgroundStyle.Class = "DateTimeInputBackground";
			this.doubleSurcharge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.doubleSurcharge.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.doubleSurcharge.Increment = 1D;
			this.doubleSurcharge.Location = new System.Drawing.Point(572, 3);
			this.doubleSurcharge.MaxValue = 100D;
			this.doubleSurcharge.MinValue = -100D;
			this.doubleSurcharge.Name = "doubleSurcharge";
			this.doubleSurcharge.Size = new System.Drawing.Size(94, 20);
			this.doubleSurcharge.TabIndex = 1;
			// 
			// labelX10
			// 
			// 
			// 
			// 
			this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX10.Location = new System.Drawing.Point(378, 49);
			this.labelX10.Name = "labelX10";
			this.labelX10.Size = new System.Drawing.Size(124, 20);
			this.labelX10.TabIndex = 74;
			this.labelX10.Text = "Recovery";
			// 
			// comboRecovery
			// 
			this.comboRecovery.DisplayMember = "Text";
			this.comboRecovery.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboRecovery.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboRecovery.ForeColor = System.Drawing.Color.Black;
			this.comboRecovery.FormattingEnabled = true;
			this.comboRecovery.ItemHeight = 15;
			this.comboRecovery.Location = new System.Drawing.Point(506, 49);
			this.comboRecovery.Name = "comboRecovery";
			this.comboRecovery.Size = new System.Drawing.Size(164, 21);
			this.comboRecovery.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.comboRecovery.TabIndex = 6;
			this.comboRecovery.DropDown += new System.EventHandler(this.comboRecovery_DropDown);
			// 
			// textSource
			// 
			this.textSource.BackColor = System.Drawing.Color.White;
			// 
			// 
			// 
			this.textSource.Border.Class = "TextBoxBorder";
			this.textSource.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textSource.DisabledBackColor = System.Drawing.Color.White;
			this.textSource.ForeColor = System.Drawing.Color.Black;
			this.textSource.Location = new System.Drawing.Point(506, 71);
			this.textSource.Name = "textSource";
			this.textSource.Size = new System.Drawing.Size(164, 20);
			this.textSource.TabIndex = 8;
			// 
			// labelX11
			// 
			// 
			// 
			// 
			this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX11.Location = new System.Drawing.Point(378, 71);
			this.labelX11.Name = "labelX11";
			this.labelX11.Size = new System.Drawing.Size(124, 20);
			this.labelX11.TabIndex = 75;
			this.labelX11.Text = "Source";
			// 
			// buttonRecovery
			// 
			this.buttonRecovery.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonRecovery.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.buttonRecovery.FocusCuesEnabled = false;
			this.buttonRecovery.Location = new System.Drawing.Point(671, 49);
			this.buttonRecovery.Name = "buttonRecovery";
			this.buttonRecovery.Size = new System.Drawing.Size(20, 20);
			this.buttonRecovery.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonRecovery.TabIndex = 7;
			this.buttonRecovery.Text = "...";
			this.buttonRecovery.Click += new System.EventHandler(this.buttonRecovery_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.buttonOK.Location = new System.Drawing.Point(712, 5);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonOK.TabIndex = 78;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// groupPanel1
			// 
			this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPanel1.Controls.Add(this.pictureBox1);
			this.groupPanel1.Controls.Add(this.unitStockWeight);
			this.groupPanel1.Controls.Add(this.labelStockWeight);
			this.groupPanel1.Controls.Add(this.doubleStockWeight);
			this.groupPanel1.Controls.Add(this.unitArea);
			this.groupPanel1.Controls.Add(this.labelX29);
			this.groupPanel1.Controls.Add(this.labelArea);
			this.groupPanel1.Controls.Add(this.comboUnit);
			this.groupPanel1.Controls.Add(this.doubleArea);
			this.groupPanel1.Controls.Add(this.unitDensity);
			this.groupPanel1.Controls.Add(this.labelDensity);
			this.groupPanel1.Controls.Add(this.doubleDensity);
			this.groupPanel1.Controls.Add(this.unitWeight);
			this.groupPanel1.Controls.Add(this.labelWeight);
			this.groupPanel1.Controls.Add(this.doubleWeight);
			this.groupPanel1.Controls.Add(this.unitLength);
			this.groupPanel1.Controls.Add(this.labelLength);
			this.groupPanel1.Controls.Add(this.doubleLength);
			this.groupPanel1.Controls.Add(this.unitStock3);
			this.groupPanel1.Controls.Add(this.labelStock3);
			this.groupPanel1.Controls.Add(this.doubleStock3);
			this.groupPanel1.Controls.Add(this.unitStock2);
			this.groupPanel1.Controls.Add(this.labelStock2);
			this.groupPanel1.Controls.Add(this.doubleStock2);
			this.groupPanel1.Controls.Add(this.unitStock1);
			this.groupPanel1.Controls.Add(this.labelStock1);
			this.groupPanel1.Controls.Add(this.doubleStock1);
			this.groupPanel1.Controls.Add(this.labelX12);
			this.groupPanel1.Controls.Add(this.comboShape);
			this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
			this.groupPanel1.Location = new System.Drawing.Point(5, 119);
			this.groupPanel1.Name = "groupPanel1";
			this.groupPanel1.Size = new System.Drawing.Size(775, 165);
			// 
			// 
			// 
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
			this.groupPanel1.TabIndex = 79;
			this.groupPanel1.Text = "Stock Measure";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(625, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(140, 140);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 97;
			this.pictureBox1.TabStop = false;
			// 
			// unitStockWeight
			// 
			// 
			// 
			// 
			this.unitStockWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.unitStockWeight.Location = new System.Drawing.Point(548, 113);
			this.unitStockWeight.Name = "unitStockWeight";
			this.unitStockWeight.Size = new System.Drawing.Size(67, 20);
			this.unitStockWeight.TabIndex = 96;
			this.unitStockWeight.Text = "[Unit]";
			// 
			// labelStockWeight
			// 
			// 
			// 
			// 
			this.labelStockWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelStockWeight.Location = new System.Drawing.Point(323, 113);
			this.labelStockWeight.Name = "labelStockWeight";
			this.labelStockWeight.Size = new System.Drawing.Size(124, 20);
			this.labelStockWeight.TabIndex = 95;
			this.labelStockWeight.Text = "Stock Weight";
			// 
			// doubleStockWeight
			// 
			// 
			// 
			// 
			this.doubleStockWeight.BackgroundStyle.Class = "DateTimeInputBackground";
			this.doubleStockWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.doubleStockWeight.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.doubleStockWeight.DisplayFormat = "0.#####";
			this.doubleStockWeight.Increment = 1D;
			this.doubleStockWeight.Location = new System.Drawing.Point(451, 113);
			this.doubleStockWeight.Name = "doubleStockWeight";
			this.doubleStockWeight.Size = new System.Drawing.Size(94, 20);
			this.doubleStockWeight.TabIndex = 8;
			// 
			// unitArea
			// 
			// 
			// 
			// 
			this.unitArea.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.unitArea.Location = new System.Drawing.Point(548, 91);
			this.unitArea.Name = "unitArea";
			this.unitArea.Size = new System.Drawing.Size(67, 20);
			this.unitArea.TabIndex = 93;
			this.unitArea.Text = "[Unit]";
			// 
			// labelX29
			// 
			// 
			// 
			// 
			this.labelX29.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX29.Location = new System.Drawing.Point(492, 3);
			this.labelX29.Name = "labelX29";
			this.labelX29.Size = new System.Drawing.Size(27, 20);
			this.labelX29.TabIndex = 81;
			this.labelX29.Text = "Unit";
			// 
			// labelArea
			// 
			// 
			// 
			// 
			this.labelArea.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelArea.Location = new System.Drawing.Point(323, 91);
			this.labelArea.Name = "labelArea";
			this.labelArea.Size = new System.Drawing.Size(124, 20);
			this.labelArea.TabIndex = 92;
			this.labelArea.Text = "Area";
			// 
			// comboUnit
			// 
			this.comboUnit.DisplayMember = "Text";
			this.comboUnit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboUnit.ForeColor = System.Drawing.Color.Black;
			this.comboUnit.FormattingEnabled = true;
			this.comboUnit.ItemHeight = 15;
			this.comboUnit.Items.AddRange(new object[] {
            this.comboEnglish,
            this.comboMetric});
			this.comboUnit.Location = new System.Drawing.Point(521, 3);
			this.comboUnit.Name = "comboUnit";
			this.comboUnit.Size = new System.Drawing.Size(94, 21);
			this.comboUnit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.comboUnit.TabIndex = 9;
			this.comboUnit.TabStop = false;
			this.comboUnit.SelectedIndexChanged += new System.EventHandler(this.comboUnit_SelectedIndexChanged);
			// 
			// comboEnglish
			// 
			this.comboEnglish.Text = "English";
			this.comboEnglish.Value = "0";
			// 
			// comboMetric
			// 
			this.comboMetric.Text = "Metric";
			this.comboMetric.Value = "1";
			// 
			// doubleArea
			// 
			// 
			// 
			// 
			this.doubleArea.BackgroundStyle.Class = "DateTimeInputBackground";
			this.doubleArea.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.doubleArea.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.doubleArea.DisplayFormat = "0.#####";
			this.doubleArea.Increment = 1D;
			this.doubleArea.Location = new System.Drawing.Point(451, 91);
			this.doubleArea.Name = "doubleArea";
			this.doubleArea.Size = new System.Drawing.Size(94, 20);
			this.doubleArea.TabIndex = 7;
			// 
			// unitDensity
			// 
			// 
			// 
			// 
			this.unitDensity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.unitDensity.Location = new System.Drawing.Point(548, 69);
			this.unitDensity.Name = "unitDensity";
			this.unitDensity.Size = new System.Drawing.Size(67, 20);
			this.unitDensity.TabIndex = 90;
			this.unitDensity.Text = "[Unit]";
			// 
			// labelDensity
			// 
			// 
			// 
			// 
			this.labelDensity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelDensity.Location = new System.Drawing.Point(323, 69);
			this.labelDensity.Name = "labelDensity";
			this.labelDensity.Size = new System.Drawing.Size(124, 20);
			this.labelDensity.TabIndex = 89;
			this.labelDensity.Text = "Speed / Feed Density";
			// 
			// doubleDensity
			// 
			// 
			// 
			// 
			this.doubleDensity.BackgroundStyle.Class = "DateTimeInputBackground";
			this.doubleDensity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.doubleDensity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.doubleDensity.DisplayFormat = "0.#####";
			this.doubleDensity.Increment = 1D;
			this.doubleDensity.Location = new System.Drawing.Point(451, 69);
			this.doubleDensity.Name = "doubleDensity";
			this.doubleDensity.Size = new System.Drawing.Size(94, 20);
			this.doubleDensity.TabIndex = 6;
			// 
			// unitWeight
			// 
			// 
			// 
			// 
			this.unitWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.unitWeight.Location = new System.Drawing.Point(230, 113);
			this.unitWeight.Name = "unitWeight";
			this.unitWeight.Size = new System.Drawing.Size(67, 20);
			this.unitWeight.TabIndex = 87;
			this.unitWeight.Text = "[Unit]";
			// 
			// labelWeight
			// 
			// 
			// 
			// 
			this.labelWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelWeight.Location = new System.Drawing.Point(5, 113);
			this.labelWeight.Name = "labelWeight";
			this.labelWeight.Size = new System.Drawing.Size(124, 20);
			this.labelWeight.TabIndex = 86;
			this.labelWeight.Text = "Stock Weight Per Length";
			// 
			// doubleWeight
			// 
			// 
			// 
			// 
			this.doubleWeight.BackgroundStyle.Class = "DateTimeInputBackground";
			this.doubleWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.doubleWeight.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.doubleWeight.DisplayFormat = "0.#####";
			this.doubleWeight.Increment = 1D;
			this.doubleWeight.Location = new System.Drawing.Point(133, 113);
			this.doubleWeight.Name = "doubleWeight";
			this.doubleWeight.Size = new System.Drawing.Size(94, 20);
			this.doubleWeight.TabIndex = 5;
			this.doubleWeight.Leave += new System.EventHandler(this.doubleInput_Leave);
			// 
			// unitLength
			// 
			// 
			// 
			// 
			this.unitLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.unitLength.Location = new System.Drawing.Point(230, 91);
			this.unitLength.Name = "unitLength";
			this.unitLength.Size = new System.Drawing.Size(67, 20);
			this.unitLength.TabIndex = 84;
			this.unitLength.Text = "[Unit]";
			// 
			// labelLength
			// 
			// 
			// 
			// 
			this.labelLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelLength.Location = new System.Drawing.Point(5, 91);
			this.labelLength.Name = "labelLength";
			this.labelLength.Size = new System.Drawing.Size(124, 20);
			this.labelLength.TabIndex = 83;
			this.labelLength.Text = "Stock Length";
			// 
			// doubleLength
			// 
			// 
			// 
			// 
			this.doubleLength.BackgroundStyle.Class = "DateTimeInputBackground";
			this.doubleLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.doubleLength.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.doubleLength.DisplayFormat = "0.#####";
			this.doubleLength.Increment = 1D;
			this.doubleLength.Location = new System.Drawing.Point(133, 91);
			this.doubleLength.Name = "doubleLength";
			this.doubleLength.Size = new System.Drawing.Size(94, 20);
			this.doubleLength.TabIndex = 4;
			this.doubleLength.Leave += new System.EventHandler(this.doubleInput_Leave);
			// 
			// unitStock3
			// 
			// 
			// 
			// 
			this.unitStock3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.unitStock3.Location = new System.Drawing.Point(230, 69);
			this.unitStock3.Name = "unitStock3";
			this.unitStock3.Size = new System.Drawing.Size(67, 20);
			this.unitStock3.TabIndex = 78;
			this.unitStock3.Text = "[Unit]";
			// 
			// labelStock3
			// 
			// 
			// 
			// 
			this.labelStock3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelStock3.Location = new System.Drawing.Point(5, 69);
			this.labelStock3.Name = "labelStock3";
			this.labelStock3.Size = new System.Drawing.Size(124, 20);
			this.labelStock3.TabIndex = 77;
			this.labelStock3.Text = "[Label]";
			// 
			// doubleStock3
			// 
			// 
			// 
			// 
			this.doubleStock3.BackgroundStyle.Class = "DateTimeInputBackground";
			this.doubleStock3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.doubleStock3.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.doubleStock3.DisplayFormat = "0.#####";
			this.doubleStock3.Increment = 1D;
			this.doubleStock3.Location = new System.Drawing.Point(133, 69);
			this.doubleStock3.Name = "doubleStock3";
			this.doubleStock3.Size = new System.Drawing.Size(94, 20);
			this.doubleStock3.TabIndex = 3;
			this.doubleStock3.Leave += new System.EventHandler(this.doubleInput_Leave);
			// 
			// unitStock2
			// 
			// 
			// 
			// 
			this.unitStock2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.unitStock2.Location = new System.Drawing.Point(230, 47);
			this.unitStock2.Name = "unitStock2";
			this.unitStock2.Size = new System.Drawing.Size(67, 20);
			this.unitStock2.TabIndex = 75;
			this.unitStock2.Text = "[Unit]";
			// 
			// labelStock2
			// 
			// 
			// 
			// 
			this.labelStock2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelStock2.Location = new System.Drawing.Point(5, 47);
			this.labelStock2.Name = "labelStock2";
			this.labelStock2.Size = new System.Drawing.Size(124, 20);
			this.labelStock2.TabIndex = 74;
			this.labelStock2.Text = "[Label]";
			// 
			// doubleStock2
			// 
			// 
			// 
			// 
			this.doubleStock2.BackgroundStyle.Class = "DateTimeInputBackground";
			this.doubleStock2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.doubleStock2.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.doubleStock2.DisplayFormat = "0.#####";
			this.doubleStock2.Increment = 1D;
			this.doubleStock2.Location = new System.Drawing.Point(133, 47);
			this.doubleStock2.Name = "doubleStock2";
			this.doubleStock2.Size = new System.Drawing.Size(94, 20);
			this.doubleStock2.TabIndex = 2;
			this.doubleStock2.Leave += new System.EventHandler(this.doubleInput_Leave);
			// 
			// unitStock1
			// 
			// 
			// 
			// 
			this.unitStock1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.unitStock1.Location = new System.Drawing.Point(230, 25);
			this.unitStock1.Name = "unitStock1";
			this.unitStock1.Size = new System.Drawing.Size(67, 20);
			this.unitStock1.TabIndex = 72;
			this.unitStock1.Text = "[Unit]";
			// 
			// labelStock1
			// 
			// 
			// 
			// 
			this.labelStock1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelStock1.Location = new System.Drawing.Point(5, 25);
			this.labelStock1.Name = "labelStock1";
			this.labelStock1.Size = new System.Drawing.Size(124, 20);
			this.labelStock1.TabIndex = 71;
			this.labelStock1.Text = "[Label]";
			// 
			// doubleStock1
			// 
			// 
			// 
			// 
			this.doubleStock1.BackgroundStyle.Class = "DateTimeInputBackground";
			this.doubleStock1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.doubleStock1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.doubleStock1.DisplayFormat = "0.#####";
			this.doubleStock1.Increment = 1D;
			this.doubleStock1.Location = new System.Drawing.Point(133, 25);
			this.doubleStock1.Name = "doubleStock1";
			this.doubleStock1.Size = new System.Drawing.Size(94, 20);
			this.doubleStock1.TabIndex = 1;
			this.doubleStock1.Leave += new System.EventHandler(this.doubleInput_Leave);
			// 
			// labelX12
			// 
			// 
			// 
			// 
			this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX12.Location = new System.Drawing.Point(5, 3);
			this.labelX12.Name = "labelX12";
			this.labelX12.Size = new System.Drawing.Size(124, 20);
			this.labelX12.TabIndex = 66;
			this.labelX12.Text = "Shape";
			// 
			// comboShape
			// 
			this.comboShape.DisplayMember = "Text";
			this.comboShape.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboShape.ForeColor = System.Drawing.Color.Black;
			this.comboShape.FormattingEnabled = true;
			this.comboShape.ItemHeight = 15;
			this.comboShape.Location = new System.Drawing.Point(133, 3);
			this.comboShape.Name = "comboShape";
			this.comboShape.Size = new System.Drawing.Size(164, 21);
			this.comboShape.Sorted = true;
			this.comboShape.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.comboShape.TabIndex = 0;
			this.comboShape.SelectedIndexChanged += new System.EventHandler(this.comboShape_SelectedIndexChanged);
			// 
			// groupPanel2
			// 
			this.groupPanel2.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPanel2.Controls.Add(this.checkEntireStock);
			this.groupPanel2.Controls.Add(this.comboPriceUnit);
			this.groupPanel2.Controls.Add(this.groupPanel3);
			this.groupPanel2.Controls.Add(this.labelX30);
			this.groupPanel2.Controls.Add(this.doubleSurcharge);
			this.groupPanel2.Controls.Add(this.labelX9);
			this.groupPanel2.Controls.Add(this.labelX8);
			this.groupPanel2.DisabledBackColor = System.Drawing.Color.Empty;
			this.groupPanel2.Location = new System.Drawing.Point(5, 288);
			this.groupPanel2.Name = "groupPanel2";
			this.groupPanel2.Size = new System.Drawing.Size(688, 263);
			// 
			// 
			// 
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
			this.groupPanel2.TabIndex = 82;
			this.groupPanel2.Text = "Database Vendor";
			// 
			// checkEntireStock
			// 
			this.checkEntireStock.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.checkEntireStock.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.checkEntireStock.Location = new System.Drawing.Point(329, 3);
			this.checkEntireStock.Name = "checkEntireStock";
			this.checkEntireStock.Size = new System.Drawing.Size(109, 23);
			this.checkEntireStock.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.checkEntireStock.TabIndex = 103;
			this.checkEntireStock.TabStop = false;
			this.checkEntireStock.Text = "Use Entire Stock";
			// 
			// comboPriceUnit
			// 
			this.comboPriceUnit.DisplayMember = "Text";
			this.comboPriceUnit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboPriceUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboPriceUnit.ForeColor = System.Drawing.Color.Black;
			this.comboPriceUnit.FormattingEnabled = true;
			this.comboPriceUnit.ItemHeight = 15;
			this.comboPriceUnit.Location = new System.Drawing.Point(139, 3);
			this.comboPriceUnit.Name = "comboPriceUnit";
			this.comboPriceUnit.Size = new System.Drawing.Size(164, 21);
			this.comboPriceUnit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.comboPriceUnit.TabIndex = 0;
			this.comboPriceUnit.DropDown += new System.EventHandler(this.comboPriceUnit_DropDown);
			this.comboPriceUnit.SelectedIndexChanged += new System.EventHandler(this.comboPriceUnit_SelectedIndexChanged);
			// 
			// groupPanel3
			// 
			this.groupPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			// 
			// 
			// 
			this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPanel3.Controls.Add(this.integerDeliveryDays);
			this.groupPanel3.Controls.Add(this.groupPanel4);
			this.groupPanel3.Controls.Add(this.labelX14);
			this.groupPanel3.Controls.Add(this.doubleMinimumCharge);
			this.groupPanel3.Controls.Add(this.labelX13);
			this.groupPanel3.Controls.Add(this.checkPreferredVendor);
			this.groupPanel3.Controls.Add(this.doubleShipCharge);
			this.groupPanel3.Controls.Add(this.textVendorName);
			this.groupPanel3.Controls.Add(this.comboVendorNumber);
			this.groupPanel3.Controls.Add(this.labelX37);
			this.groupPanel3.Controls.Add(this.labelX31);
			this.groupPanel3.Controls.Add(this.labelX32);
			this.groupPanel3.Controls.Add(this.buttonVendorAdd);
			this.groupPanel3.Controls.Add(this.textVendorPartNumber);
			this.groupPanel3.Controls.Add(this.buttonVendorDelete);
			this.groupPanel3.Controls.Add(this.labelX34);
			this.groupPanel3.Controls.Add(this.labelX33);
			this.groupPanel3.Controls.Add(this.doubleMinimumOrder);
			this.groupPanel3.Controls.Add(this.labelX36);
			this.groupPanel3.Controls.Add(this.datePriceValid);
			this.groupPanel3.Controls.Add(this.unitMinimumOrder);
			this.groupPanel3.Controls.Add(this.labelX38);
			this.groupPanel3.DisabledBackColor = System.Drawing.Color.Empty;
			this.groupPanel3.Location = new System.Drawing.Point(5, 29);
			this.groupPanel3.Name = "groupPanel3";
			this.groupPanel3.Size = new System.Drawing.Size(674, 210);
			// 
			// 
			// 
			this.groupPanel3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupPanel3.Style.BackColorGradientAngle = 90;
			this.groupPanel3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupPanel3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel3.Style.BorderBottomWidth = 1;
			this.groupPanel3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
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
			this.groupPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel3.TabIndex = 99;
			// 
			// groupPanel4
			// 
			this.groupPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			// 
			// 
			// 
			this.groupPanel4.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPanel4.Controls.Add(this.databasePriceControl1);
			this.groupPanel4.Controls.Add(this.comboPlant);
			this.groupPanel4.Controls.Add(this.labelX15);
			this.groupPanel4.Controls.Add(this.buttonPlantAdd);
			this.groupPanel4.Controls.Add(this.buttonPlantDelete);
			this.groupPanel4.DisabledBackColor = System.Drawing.Color.Empty;
			this.groupPanel4.Location = new System.Drawing.Point(390, 26);
			this.groupPanel4.Name = "groupPanel4";
			this.groupPanel4.Size = new System.Drawing.Size(275, 176);
			// 
			// 
			// 
			this.groupPanel4.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupPanel4.Style.BackColorGradientAngle = 90;
			this.groupPanel4.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupPanel4.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel4.Style.BorderBottomWidth = 1;
			this.groupPanel4.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanel4.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel4.Style.BorderLeftWidth = 1;
			this.groupPanel4.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel4.Style.BorderRightWidth = 1;
			this.groupPanel4.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel4.Style.BorderTopWidth = 1;
			this.groupPanel4.Style.CornerDiameter = 4;
			this.groupPanel4.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanel4.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupPanel4.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupPanel4.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupPanel4.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel4.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel4.TabIndex = 106;
			// 
			// comboPlant
			// 
			this.comboPlant.DisplayMember = "Text";
			this.comboPlant.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboPlant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboPlant.ForeColor = System.Drawing.Color.Black;
			this.comboPlant.FormattingEnabled = true;
			this.comboPlant.ItemHeight = 15;
			this.comboPlant.Location = new System.Drawing.Point(44, 3);
			this.comboPlant.Name = "comboPlant";
			this.comboPlant.Size = new System.Drawing.Size(164, 21);
			this.comboPlant.Sorted = true;
			this.comboPlant.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.comboPlant.TabIndex = 106;
			this.comboPlant.SelectedIndexChanged += new System.EventHandler(this.comboPlant_SelectedIndexChanged);
			// 
			// labelX15
			// 
			this.labelX15.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX15.Location = new System.Drawing.Point(3, 3);
			this.labelX15.Name = "labelX15";
			this.labelX15.Size = new System.Drawing.Size(54, 20);
			this.labelX15.TabIndex = 107;
			this.labelX15.Text = "Plant";
			// 
			// buttonPlantAdd
			// 
			this.buttonPlantAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonPlantAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonPlantAdd.BackColor = System.Drawing.Color.Transparent;
			this.buttonPlantAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonPlantAdd.FocusCuesEnabled = false;
			this.buttonPlantAdd.Image = global::RaldaRa.Properties.Resources.green_cross_filled_16;
			this.buttonPlantAdd.Location = new System.Drawing.Point(214, 3);
			this.buttonPlantAdd.Name = "buttonPlantAdd";
			this.buttonPlantAdd.Size = new System.Drawing.Size(20, 20);
			this.buttonPlantAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonPlantAdd.TabIndex = 109;
			this.buttonPlantAdd.Click += new System.EventHandler(this.buttonPlantAdd_Click);
			// 
			// buttonPlantDelete
			// 
			this.buttonPlantDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonPlantDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonPlantDelete.BackColor = System.Drawing.Color.Transparent;
			this.buttonPlantDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonPlantDelete.FocusCuesEnabled = false;
			this.buttonPlantDelete.Image = global::RaldaRa.Properties.Resources.red_cross_filled_16;
			this.buttonPlantDelete.Location = new System.Drawing.Point(231, 3);
			this.buttonPlantDelete.Name = "buttonPlantDelete";
			this.buttonPlantDelete.Size = new System.Drawing.Size(20, 20);
			this.buttonPlantDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonPlantDelete.TabIndex = 108;
			this.buttonPlantDelete.Click += new System.EventHandler(this.buttonPlantDelete_Click);
			// 
			// labelX14
			// 
			this.labelX14.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX14.Location = new System.Drawing.Point(3, 135);
			this.labelX14.Name = "labelX14";
			this.labelX14.Size = new System.Drawing.Size(124, 20);
			this.labelX14.TabIndex = 104;
			this.labelX14.Text = "Minimum Charge";
			this.labelX14.Visible = false;
			// 
			// doubleMinimumCharge
			// 
			// 
			// 
			// 
			this.doubleMinimumCharge.BackgroundStyle.Class = "DateTimeInputBackground";
			this.doubleMinimumCharge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.doubleMinimumCharge.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.doubleMinimumCharge.DisplayFormat = "0.#####";
			this.doubleMinimumCharge.Increment = 1D;
			this.doubleMinimumCharge.Location = new System.Drawing.Point(131, 135);
			this.doubleMinimumCharge.Name = "doubleMinimumCharge";
			this.doubleMinimumCharge.Size = new System.Drawing.Size(94, 20);
			this.doubleMinimumCharge.TabIndex = 6;
			this.doubleMinimumCharge.Visible = false;
			// 
			// labelX13
			// 
			this.labelX13.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX13.Location = new System.Drawing.Point(3, 91);
			this.labelX13.Name = "labelX13";
			this.labelX13.Size = new System.Drawing.Size(124, 20);
			this.labelX13.TabIndex = 99;
			this.labelX13.Text = "Shipping Charge";
			this.labelX13.Visible = false;
			// 
			// checkPreferredVendor
			// 
			this.checkPreferredVendor.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.checkPreferredVendor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.checkPreferredVendor.Location = new System.Drawing.Point(131, 179);
			this.checkPreferredVendor.Name = "checkPreferredVendor";
			this.checkPreferredVendor.Size = new System.Drawing.Size(109, 23);
			this.checkPreferredVendor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.checkPreferredVendor.TabIndex = 8;
			this.checkPreferredVendor.TabStop = false;
			this.checkPreferredVendor.Text = "Preferred Vendor";
			// 
			// doubleShipCharge
			// 
			// 
			// 
			// 
			this.doubleShipCharge.BackgroundStyle.Class = "DateTimeInputBackground";
			this.doubleShipCharge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.doubleShipCharge.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.doubleShipCharge.DisplayFormat = "0.#####";
			this.doubleShipCharge.Increment = 1D;
			this.doubleShipCharge.Location = new System.Drawing.Point(131, 91);
			this.doubleShipCharge.Name = "doubleShipCharge";
			this.doubleShipCharge.Size = new System.Drawing.Size(94, 20);
			this.doubleShipCharge.TabIndex = 4;
			this.doubleShipCharge.Visible = false;
			// 
			// textVendorName
			// 
			this.textVendorName.BackColor = System.Drawing.Color.White;
			// 
			// 
			// 
			this.textVendorName.Border.Class = "TextBoxBorder";
			this.textVendorName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textVendorName.DisabledBackColor = System.Drawing.Color.White;
			this.textVendorName.ForeColor = System.Drawing.Color.Black;
			this.textVendorName.Location = new System.Drawing.Point(131, 25);
			this.textVendorName.Name = "textVendorName";
			this.textVendorName.Size = new System.Drawing.Size(164, 20);
			this.textVendorName.TabIndex = 1;
			this.textVendorName.Visible = false;
			// 
			// comboVendorNumber
			// 
			this.comboVendorNumber.DisplayMember = "Text";
			this.comboVendorNumber.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboVendorNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboVendorNumber.ForeColor = System.Drawing.Color.Black;
			this.comboVendorNumber.FormattingEnabled = true;
			this.comboVendorNumber.ItemHeight = 15;
			this.comboVendorNumber.Location = new System.Drawing.Point(131, 3);
			this.comboVendorNumber.Name = "comboVendorNumber";
			this.comboVendorNumber.Size = new System.Drawing.Size(164, 21);
			this.comboVendorNumber.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.comboVendorNumber.TabIndex = 0;
			this.comboVendorNumber.SelectedIndexChanged += new System.EventHandler(this.comboVendorNumber_SelectedIndexChanged);
			// 
			// labelX37
			// 
			this.labelX37.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX37.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX37.Location = new System.Drawing.Point(3, 25);
			this.labelX37.Name = "labelX37";
			this.labelX37.Size = new System.Drawing.Size(124, 20);
			this.labelX37.TabIndex = 101;
			this.labelX37.Text = "Vendor Name";
			this.labelX37.Visible = false;
			// 
			// labelX31
			// 
			this.labelX31.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX31.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX31.Location = new System.Drawing.Point(3, 3);
			this.labelX31.Name = "labelX31";
			this.labelX31.Size = new System.Drawing.Size(124, 20);
			this.labelX31.TabIndex = 84;
			this.labelX31.Text = "Vendor Number";
			// 
			// labelX32
			// 
			this.labelX32.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX32.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX32.Location = new System.Drawing.Point(3, 47);
			this.labelX32.Name = "labelX32";
			this.labelX32.Size = new System.Drawing.Size(124, 20);
			this.labelX32.TabIndex = 86;
			this.labelX32.Text = "Vendor Part Number";
			// 
			// buttonVendorAdd
			// 
			this.buttonVendorAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonVendorAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonVendorAdd.BackColor = System.Drawing.Color.Transparent;
			this.buttonVendorAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonVendorAdd.FocusCuesEnabled = false;
			this.buttonVendorAdd.Image = global::RaldaRa.Properties.Resources.green_cross_filled_16;
			this.buttonVendorAdd.Location = new System.Drawing.Point(298, 3);
			this.buttonVendorAdd.Name = "buttonVendorAdd";
			this.buttonVendorAdd.Size = new System.Drawing.Size(20, 20);
			this.buttonVendorAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonVendorAdd.TabIndex = 100;
			this.buttonVendorAdd.Click += new System.EventHandler(this.buttonVendorAdd_Click);
			// 
			// textVendorPartNumber
			// 
			this.textVendorPartNumber.BackColor = System.Drawing.Color.White;
			// 
			// 
			// 
			this.textVendorPartNumber.Border.Class = "TextBoxBorder";
			this.textVendorPartNumber.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textVendorPartNumber.DisabledBackColor = System.Drawing.Color.White;
			this.textVendorPartNumber.ForeColor = System.Drawing.Color.Black;
			this.textVendorPartNumber.Location = new System.Drawing.Point(131, 47);
			this.textVendorPartNumber.Name = "textVendorPartNumber";
			this.textVendorPartNumber.Size = new System.Drawing.Size(164, 20);
			this.textVendorPartNumber.TabIndex = 2;
			// 
			// buttonVendorDelete
			// 
			this.buttonVendorDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonVendorDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonVendorDelete.BackColor = System.Drawing.Color.Transparent;
			this.buttonVendorDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonVendorDelete.FocusCuesEnabled = false;
			this.buttonVendorDelete.Image = global::RaldaRa.Properties.Resources.red_cross_filled_16;
			this.buttonVendorDelete.Location = new System.Drawing.Point(318, 3);
			this.buttonVendorDelete.Name = "buttonVendorDelete";
			this.buttonVendorDelete.Size = new System.Drawing.Size(20, 20);
			this.buttonVendorDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonVendorDelete.TabIndex = 99;
			this.buttonVendorDelete.Click += new System.EventHandler(this.buttonVendorDelete_Click);
			// 
			// labelX34
			// 
			this.labelX34.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX34.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX34.Location = new System.Drawing.Point(3, 69);
			this.labelX34.Name = "labelX34";
			this.labelX34.Size = new System.Drawing.Size(124, 20);
			this.labelX34.TabIndex = 89;
			this.labelX34.Text = "Delivery Days";
			// 
			// labelX33
			// 
			this.labelX33.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX33.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX33.Location = new System.Drawing.Point(228, 70);
			this.labelX33.Name = "labelX33";
			this.labelX33.Size = new System.Drawing.Size(67, 20);
			this.labelX33.TabIndex = 90;
			this.labelX33.Text = "[Unit]";
			// 
			// doubleMinimumOrder
			// 
			// 
			// 
			// 
			this.doubleMinimumOrder.BackgroundStyle.Class = "DateTimeInputBackground";
			this.doubleMinimumOrder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.doubleMinimumOrder.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.doubleMinimumOrder.Increment = 1D;
			this.doubleMinimumOrder.Location = new System.Drawing.Point(131, 113);
			this.doubleMinimumOrder.Name = "doubleMinimumOrder";
			this.doubleMinimumOrder.Size = new System.Drawing.Size(94, 20);
			this.doubleMinimumOrder.TabIndex = 5;
			this.doubleMinimumOrder.Leave += new System.EventHandler(this.doubleMinimumOrder_Leave);
			// 
			// labelX36
			// 
			this.labelX36.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX36.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX36.Location = new System.Drawing.Point(3, 113);
			this.labelX36.Name = "labelX36";
			this.labelX36.Size = new System.Drawing.Size(124, 20);
			this.labelX36.TabIndex = 92;
			this.labelX36.Text = "Minimum Order";
			// 
			// datePriceValid
			// 
			// 
			// 
			// 
			this.datePriceValid.BackgroundStyle.Class = "DateTimeInputBackground";
			this.datePriceValid.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.datePriceValid.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
			this.datePriceValid.ButtonDropDown.Visible = true;
			this.datePriceValid.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.DateSelector;
			this.datePriceValid.IsPopupCalendarOpen = false;
			this.datePriceValid.Location = new System.Drawing.Point(131, 157);
			// 
			// 
			// 
			// 
			// 
			// 
			this.datePriceValid.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.datePriceValid.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
			this.datePriceValid.MonthCalendar.ClearButtonVisible = true;
			// 
			// 
			// 
			this.datePriceValid.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
			this.datePriceValid.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
			this.datePriceValid.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.datePriceValid.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.datePriceValid.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
			this.datePriceValid.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
			this.datePriceValid.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.datePriceValid.MonthCalendar.DisplayMonth = new System.DateTime(2016, 5, 1, 0, 0, 0, 0);
			// 
			// 
			// 
			this.datePriceValid.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.datePriceValid.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
			this.datePriceValid.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.datePriceValid.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.datePriceValid.MonthCalendar.TodayButtonVisible = true;
			this.datePriceValid.Name = "datePriceValid";
			this.datePriceValid.Size = new System.Drawing.Size(164, 20);
			this.datePriceValid.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.datePriceValid.TabIndex = 7;
			// 
			// unitMinimumOrder
			// 
			this.unitMinimumOrder.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.unitMinimumOrder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.unitMinimumOrder.Location = new System.Drawing.Point(228, 114);
			this.unitMinimumOrder.Name = "unitMinimumOrder";
			this.unitMinimumOrder.Size = new System.Drawing.Size(67, 20);
			this.unitMinimumOrder.TabIndex = 93;
			this.unitMinimumOrder.Text = "[Unit]";
			// 
			// labelX38
			// 
			this.labelX38.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX38.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX38.Location = new System.Drawing.Point(3, 157);
			this.labelX38.Name = "labelX38";
			this.labelX38.Size = new System.Drawing.Size(124, 20);
			this.labelX38.TabIndex = 95;
			this.labelX38.Text = "Price Valid Until";
			// 
			// labelX30
			// 
			// 
			// 
			// 
			this.labelX30.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX30.Location = new System.Drawing.Point(11, 3);
			this.labelX30.Name = "labelX30";
			this.labelX30.Size = new System.Drawing.Size(124, 20);
			this.labelX30.TabIndex = 83;
			this.labelX30.Text = "Unit";
			// 
			// buttonSpeedFeed
			// 
			this.buttonSpeedFeed.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonSpeedFeed.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.buttonSpeedFeed.FocusCuesEnabled = false;
			this.buttonSpeedFeed.Location = new System.Drawing.Point(329, 93);
			this.buttonSpeedFeed.Name = "buttonSpeedFeed";
			this.buttonSpeedFeed.Size = new System.Drawing.Size(20, 20);
			this.buttonSpeedFeed.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonSpeedFeed.TabIndex = 83;
			this.buttonSpeedFeed.Text = "...";
			this.buttonSpeedFeed.Click += new System.EventHandler(this.buttonSpeedFeed_Click);
			// 
			// buttonNote
			// 
			this.buttonNote.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNote.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.buttonNote.Location = new System.Drawing.Point(712, 34);
			this.buttonNote.Name = "buttonNote";
			this.buttonNote.Size = new System.Drawing.Size(75, 23);
			this.buttonNote.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonNote.TabIndex = 84;
			this.buttonNote.TabStop = false;
			this.buttonNote.Text = "Notes...";
			this.buttonNote.Click += new System.EventHandler(this.buttonNote_Click);
			// 
			// styleManager1
			// 
			this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
			this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255))))), System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(115)))), ((int)(((byte)(199))))));
			// 
			// textDateChanged
			// 
			this.textDateChanged.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.textDateChanged.BackColor = System.Drawing.Color.White;
			// 
			// 
			// 
			this.textDateChanged.Border.Class = "TextBoxBorder";
			this.textDateChanged.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textDateChanged.DisabledBackColor = System.Drawing.Color.White;
			this.textDateChanged.Enabled = false;
			this.textDateChanged.ForeColor = System.Drawing.Color.Black;
			this.textDateChanged.Location = new System.Drawing.Point(700, 532);
			this.textDateChanged.Name = "textDateChanged";
			this.textDateChanged.PreventEnterBeep = true;
			this.textDateChanged.Size = new System.Drawing.Size(88, 20);
			this.textDateChanged.TabIndex = 116;
			this.textDateChanged.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// labelDateChanged
			// 
			this.labelDateChanged.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.labelDateChanged.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelDateChanged.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelDateChanged.Location = new System.Drawing.Point(699, 510);
			this.labelDateChanged.Name = "labelDateChanged";
			this.labelDateChanged.Size = new System.Drawing.Size(88, 20);
			this.labelDateChanged.TabIndex = 115;
			this.labelDateChanged.Text = "Date Changed";
			this.labelDateChanged.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// integerDeliveryDays
			// 
			// 
			// 
			// 
			this.integerDeliveryDays.BackgroundStyle.Class = "DateTimeInputBackground";
			this.integerDeliveryDays.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.integerDeliveryDays.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.integerDeliveryDays.Location = new System.Drawing.Point(131, 69);
			this.integerDeliveryDays.MaxValue = 365;
			this.integerDeliveryDays.MinValue = 0;
			this.integerDeliveryDays.Name = "integerDeliveryDays";
			this.integerDeliveryDays.Size = new System.Drawing.Size(94, 20);
			this.integerDeliveryDays.TabIndex = 3;
			// 
			// databasePriceControl1
			// 
			this.databasePriceControl1.BackColor = System.Drawing.Color.Transparent;
			this.databasePriceControl1.GridChanged = false;
			this.databasePriceControl1.Location = new System.Drawing.Point(6, 32);
			this.databasePriceControl1.Name = "databasePriceControl1";
			this.databasePriceControl1.Size = new System.Drawing.Size(260, 134);
			this.databasePriceControl1.TabIndex = 110;
			this.databasePriceControl1.Leave += new System.EventHandler(this.databasePriceControl1_Leave);
			// 
			// MaterialControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.textDateChanged);
			this.Controls.Add(this.buttonNote);
			this.Controls.Add(this.labelDateChanged);
			this.Controls.Add(this.buttonSpeedFeed);
			this.Controls.Add(this.groupPanel2);
			this.Controls.Add(this.groupPanel1);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonRecovery);
			this.Controls.Add(this.textSource);
			this.Controls.Add(this.labelX11);
			this.Controls.Add(this.labelX10);
			this.Controls.Add(this.comboRecovery);
			this.Controls.Add(this.labelX7);
			this.Controls.Add(this.labelX6);
			this.Controls.Add(this.doubleMarkup);
			this.Controls.Add(this.textSpeedFeed);
			this.Controls.Add(this.labelX5);
			this.Controls.Add(this.labelX3);
			this.Controls.Add(this.comboFamily);
            this.Controls.Add(this.textDescription);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.textName);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.textNumber);
            this.Controls.Add(this.labelX1);
            this.Name = "XXXTextBoxXXX";
            this.Size = new System.Drawing.Size(793, 559);
            this.Load += new System.EventHandler(this.MaterialControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.doubleMarkup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleSurcharge)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleStockWeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleDensity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleWeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleStock3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleStock2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleStock1)).EndInit();
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel3.ResumeLayout(false);
            this.groupPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.doubleMinimumCharge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleShipCharge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleMinimumOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datePriceValid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerDeliveryDays)).EndInit();
            this.ResumeLayout(false);

		}

        #endregion

        private DevComponents.DotNetBar.Controls.TextBoxX textDescription;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.TextBoxX textName;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.Controls.TextBoxX textNumber;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboFamily;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.TextBoxX textSpeedFeed;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.Editors.DoubleInput doubleMarkup;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.Editors.DoubleInput doubleSurcharge;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboRecovery;
        private DevComponents.DotNetBar.Controls.TextBoxX textSource;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.ButtonX buttonRecovery;
        private DevComponents.DotNetBar.ButtonX buttonOK;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.LabelX unitArea;
        private DevComponents.DotNetBar.LabelX labelArea;
        private DevComponents.Editors.DoubleInput doubleArea;
        private DevComponents.DotNetBar.LabelX unitDensity;
        private DevComponents.DotNetBar.LabelX labelDensity;
        private DevComponents.Editors.DoubleInput doubleDensity;
        private DevComponents.DotNetBar.LabelX unitWeight;
        private DevComponents.DotNetBar.LabelX labelWeight;
        private DevComponents.Editors.DoubleInput doubleWeight;
        private DevComponents.DotNetBar.LabelX unitLength;
        private DevComponents.DotNetBar.LabelX labelLength;
        private DevComponents.Editors.DoubleInput doubleLength;
        private DevComponents.DotNetBar.LabelX unitStock3;
        private DevComponents.DotNetBar.LabelX labelStock3;
        private DevComponents.Editors.DoubleInput doubleStock3;
        private DevComponents.DotNetBar.LabelX unitStock2;
        private DevComponents.DotNetBar.LabelX labelStock2;
        private DevComponents.Editors.DoubleInput doubleStock2;
        private DevComponents.DotNetBar.LabelX unitStock1;
        private DevComponents.DotNetBar.LabelX labelStock1;
        private DevComponents.Editors.DoubleInput doubleStock1;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboShape;
        private DevComponents.DotNetBar.LabelX labelX29;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.LabelX labelX30;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboVendorNumber;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput datePriceValid;
        private DevComponents.DotNetBar.LabelX labelX38;
        private DevComponents.DotNetBar.LabelX unitMinimumOrder;
        private DevComponents.DotNetBar.LabelX labelX36;
        private DevComponents.Editors.DoubleInput doubleMinimumOrder;
        private DevComponents.DotNetBar.LabelX labelX33;
        private DevComponents.DotNetBar.LabelX labelX34;
        private DevComponents.DotNetBar.Controls.TextBoxX textVendorPartNumber;
        private DevComponents.DotNetBar.LabelX labelX32;
        private DevComponents.DotNetBar.LabelX labelX31;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        private DevComponents.DotNetBar.Controls.TextBoxX textVendorName;
        private DevComponents.DotNetBar.LabelX labelX37;
        private DevComponents.DotNetBar.ButtonX buttonVendorAdd;
        private DevComponents.DotNetBar.ButtonX buttonVendorDelete;
        private DevComponents.DotNetBar.ButtonX buttonSpeedFeed;
        private DevComponents.DotNetBar.ButtonX buttonNote;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevComponents.DotNetBar.LabelX unitStockWeight;
        private DevComponents.DotNetBar.LabelX labelStockWeight;
        private DevComponents.Editors.DoubleInput doubleStockWeight;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        private DevComponents.DotNetBar.Controls.TextBoxX textDateChanged;
        private DevComponents.DotNetBar.LabelX labelDateChanged;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboUnit;
        private DevComponents.Editors.ComboItem comboEnglish;
        private DevComponents.Editors.ComboItem comboMetric;
        private DevComponents.Editors.DoubleInput doubleShipCharge;
        private DevComponents.Editors.DoubleInput doubleMinimumCharge;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.DotNetBar.LabelX labelX14;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkPreferredVendor;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboPriceUnit;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel4;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboPlant;
        private DevComponents.DotNetBar.LabelX labelX15;
        private DevComponents.DotNetBar.ButtonX buttonPlantAdd;
        private DevComponents.DotNetBar.ButtonX buttonPlantDelete;
        private DatabasePriceControl databasePriceControl1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkEntireStock;
        private DevComponents.Editors.IntegerInput integerDeliveryDays;

    }
}
