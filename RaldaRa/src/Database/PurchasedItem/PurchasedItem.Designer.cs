namespace RaldaRa.Database.PurchasedItem
{
	partial class PurchasedItem
	{
		private System.ComponentModel.IContainer components = null;

		
       

		//==========================================================
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);

		}
		//===========================================================


		#region Windows Form Designer generated code

	
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.textSource = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.labelX11 = new DevComponents.DotNetBar.LabelX();
			this.labelX7 = new DevComponents.DotNetBar.LabelX();
			this.labelX6 = new DevComponents.DotNetBar.LabelX();
			this.doubleMarkup = new DevComponents.Editors.DoubleInput();
			this.labelX3 = new DevComponents.DotNetBar.LabelX();
			this.comboFamily = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.textDescription = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.labelX2 = new DevComponents.DotNetBar.LabelX();
			this.textName = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.labelX4 = new DevComponents.DotNetBar.LabelX();
			this.textNumber = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.labelSellUnit = new DevComponents.DotNetBar.LabelX();
			this.comboSellUnit = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.labelItemWeight = new DevComponents.DotNetBar.LabelX();
			this.doubleItemWeight = new DevComponents.Editors.DoubleInput();
			this.comboItemWeight = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.doubleUnitConversion = new DevComponents.Editors.DoubleInput();
			this.doubleSurcharge = new DevComponents.Editors.DoubleInput();
			this.labelUnitConversion = new DevComponents.DotNetBar.LabelX();
			this.labelX8 = new DevComponents.DotNetBar.LabelX();
			this.comboPriceUnit = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.unitUnitConversion = new DevComponents.DotNetBar.LabelX();
			this.integerDeliveryDays = new DevComponents.Editors.IntegerInput();
			this.labelX10 = new DevComponents.DotNetBar.LabelX();
			this.groupPanel4 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.databasePriceControl1 = new DatabasePriceControl();
			this.comboPlant = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.labelX15 = new DevComponents.DotNetBar.LabelX();
			this.buttonPlantAdd = new DevComponents.DotNetBar.ButtonX();
			this.buttonPlantDelete = new DevComponents.DotNetBar.ButtonX();
			this.labelX14 = new DevComponents.DotNetBar.LabelX();
			this.doubleMinimumCharge = new DevComponents.Editors.DoubleInput();
			this.labelBuyUnit = new DevComponents.DotNetBar.LabelX();
			this.labelShippingCharge = new DevComponents.DotNetBar.LabelX();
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
			this.buttonNote = new DevComponents.DotNetBar.ButtonX();
			this.buttonOK = new DevComponents.DotNetBar.ButtonX();
			this.imageModel = new System.Windows.Forms.PictureBox();
			this.buttonImage = new DevComponents.DotNetBar.ButtonX();
			this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.priceControl1 = new DatabasePriceControl();
			((System.ComponentModel.ISupportInitialize)(this.doubleMarkup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.doubleItemWeight)).BeginInit();
			this.groupPanel2.SuspendLayout();
			this.groupPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.doubleUnitConversion)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.doubleSurcharge)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.integerDeliveryDays)).BeginInit();
			this.groupPanel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.doubleMinimumCharge)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.doubleShipCharge)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.doubleMinimumOrder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.datePriceValid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageModel)).BeginInit();
			this.SuspendLayout();
			// 
			// textSource
			// 
			this.textSource.BackColor = System.Drawing.Color.White;
			this.textSource.Border.Class = "TextBoxBorder";
			this.textSource.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textSource.DisabledBackColor = System.Drawing.Color.White;
			this.textSource.ForeColor = System.Drawing.Color.Black;
			this.textSource.Location = new System.Drawing.Point(133, 115);
			this.textSource.Name = "textSource";
			this.textSource.Size = new System.Drawing.Size(216, 20);
			this.textSource.TabIndex = 92;
			// 
			// labelX11
			// 
			// 
			// 
			// 
			this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX11.Location = new System.Drawing.Point(5, 115);
			this.labelX11.Name = "labelX11";
			this.labelX11.Size = new System.Drawing.Size(124, 20);
			this.labelX11.TabIndex = 101;
			this.labelX11.Text = "Source Link";
			// 
			// labelX7
			// 
			// 
			// 
			// 
			this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX7.Location = new System.Drawing.Point(230, 93);
			this.labelX7.Name = "labelX7";
			this.labelX7.Size = new System.Drawing.Size(17, 20);
			this.labelX7.TabIndex = 99;
			this.labelX7.Text = "%";
			// 
			// labelX6
			// 
			// 
			// 
			// 
			this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX6.Location = new System.Drawing.Point(5, 93);
			this.labelX6.Name = "labelX6";
			this.labelX6.Size = new System.Drawing.Size(124, 20);
			this.labelX6.TabIndex = 98;
			this.labelX6.Text = "Markup";
			// 
			// doubleMarkup
			// 
			// 
			// 
			// 
			this.doubleMarkup.BackgroundStyle.Class = "DateTimeInputBackground";
			this.doubleMarkup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.doubleMarkup.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.doubleMarkup.ForeColor = System.Drawing.Color.Black;
			this.doubleMarkup.Increment = 1;
			this.doubleMarkup.Location = new System.Drawing.Point(133, 93);
			this.doubleMarkup.MaxValue = 100;
			this.doubleMarkup.MinValue = -100;
			this.doubleMarkup.Name = "doubleMarkup";
			this.doubleMarkup.Size = new System.Drawing.Size(94, 20);
			this.doubleMarkup.TabIndex = 89;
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
			this.labelX3.TabIndex = 96;
			this.labelX3.Text = "Family";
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
			this.comboFamily.TabIndex = 87;
			// 
			// textDescription
			// 
			this.textDescription.BackColor = System.Drawing.Color.White;
			this.textDescription.Border.Class = "TextBoxBorder";
			this.textDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textDescription.DisabledBackColor = System.Drawing.Color.White;
			this.textDescription.ForeColor = System.Drawing.Color.Black;
			this.textDescription.Location = new System.Drawing.Point(133, 49);
			this.textDescription.Name = "textDescription";
			this.textDescription.Size = new System.Drawing.Size(216, 20);
			this.textDescription.TabIndex = 86;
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
			this.labelX2.TabIndex = 95;
			this.labelX2.Text = "Description";
			// 
			// textName
			// 
			this.textName.BackColor = System.Drawing.Color.White;
			this.textName.Border.Class = "TextBoxBorder";
			this.textName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textName.DisabledBackColor = System.Drawing.Color.White;
			this.textName.ForeColor = System.Drawing.Color.Black;
			this.textName.Location = new System.Drawing.Point(133, 27);
			this.textName.Name = "textName";
			this.textName.Size = new System.Drawing.Size(216, 20);
			this.textName.TabIndex = 85;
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
			this.labelX4.TabIndex = 94;
			this.labelX4.Text = "Name";
			// 
			// textNumber
			// 
			this.textNumber.BackColor = System.Drawing.Color.White;
			this.textNumber.Border.Class = "TextBoxBorder";
			this.textNumber.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textNumber.DisabledBackColor = System.Drawing.Color.White;
			this.textNumber.ForeColor = System.Drawing.Color.Black;
			this.textNumber.Location = new System.Drawing.Point(133, 5);
			this.textNumber.Name = "textNumber";
			this.textNumber.Size = new System.Drawing.Size(216, 20);
			this.textNumber.TabIndex = 84;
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
			this.labelX1.TabIndex = 93;
			this.labelX1.Text = "Number";
			// 
			// labelSellUnit
			// 
			// 
			// 
			// 
			this.labelSellUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelSellUnit.Location = new System.Drawing.Point(11, 3);
			this.labelSellUnit.Name = "labelSellUnit";
			this.labelSellUnit.Size = new System.Drawing.Size(124, 20);
			this.labelSellUnit.TabIndex = 103;
			this.labelSellUnit.Text = "Unit of sale";
			// 
			// comboSellUnit
			// 
			this.comboSellUnit.DisplayMember = "Text";
			this.comboSellUnit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboSellUnit.ForeColor = System.Drawing.Color.Black;
			this.comboSellUnit.FormattingEnabled = true;
			this.comboSellUnit.ItemHeight = 14;
			this.comboSellUnit.Location = new System.Drawing.Point(154, 3);
			this.comboSellUnit.Name = "comboSellUnit";
			this.comboSellUnit.Size = new System.Drawing.Size(164, 20);
			this.comboSellUnit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.comboSellUnit.TabIndex = 102;
			// 
			// labelItemWeight
			// 
			// 
			// 
			// 
			this.labelItemWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelItemWeight.Location = new System.Drawing.Point(5, 138);
			this.labelItemWeight.Name = "labelItemWeight";
			this.labelItemWeight.Size = new System.Drawing.Size(124, 20);
			this.labelItemWeight.TabIndex = 105;
			this.labelItemWeight.Text = "Weight on invoice";
			// 
			// doubleItemWeight
			// 
			// 
			// 
			// 
			this.doubleItemWeight.BackgroundStyle.Class = "DateTimeInputBackground";
			this.doubleItemWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.doubleItemWeight.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.doubleItemWeight.ForeColor = System.Drawing.Color.Black;
			this.doubleItemWeight.Increment = 1;
			this.doubleItemWeight.Location = new System.Drawing.Point(133, 138);
			this.doubleItemWeight.MaxValue = 100;
			this.doubleItemWeight.MinValue = -100;
			this.doubleItemWeight.Name = "doubleItemWeight";
			this.doubleItemWeight.Size = new System.Drawing.Size(114, 20);
			this.doubleItemWeight.TabIndex = 104;
			// 
			// comboItemWeight
			// 
			this.comboItemWeight.DisplayMember = "Text";
			this.comboItemWeight.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboItemWeight.ForeColor = System.Drawing.Color.Black;
			this.comboItemWeight.FormattingEnabled = true;
			this.comboItemWeight.ItemHeight = 14;
			this.comboItemWeight.Location = new System.Drawing.Point(250, 138);
			this.comboItemWeight.Name = "comboItemWeight";
			this.comboItemWeight.Size = new System.Drawing.Size(99, 20);
			this.comboItemWeight.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.comboItemWeight.TabIndex = 107;
			// 
			// groupPanel2
			// 
			this.groupPanel2.BackColor = System.Drawing.Color.Transparent;
			this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPanel2.Controls.Add(this.groupPanel3);
			this.groupPanel2.Controls.Add(this.comboSellUnit);
			this.groupPanel2.Controls.Add(this.labelSellUnit);
			this.groupPanel2.DisabledBackColor = System.Drawing.Color.Empty;
			this.groupPanel2.Location = new System.Drawing.Point(5, 164);
			this.groupPanel2.Name = "groupPanel2";
			this.groupPanel2.Size = new System.Drawing.Size(688, 316);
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
			// 
			// 
			// 
			this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel2.TabIndex = 108;
			this.groupPanel2.Text = "Properties";
			// 
			// groupPanel3
			// 
			this.groupPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPanel3.Controls.Add(this.doubleUnitConversion);
			this.groupPanel3.Controls.Add(this.doubleSurcharge);
			this.groupPanel3.Controls.Add(this.labelUnitConversion);
			this.groupPanel3.Controls.Add(this.labelX8);
			this.groupPanel3.Controls.Add(this.comboPriceUnit);
			this.groupPanel3.Controls.Add(this.unitUnitConversion);
			this.groupPanel3.Controls.Add(this.integerDeliveryDays);
			this.groupPanel3.Controls.Add(this.labelX10);
			this.groupPanel3.Controls.Add(this.groupPanel4);
			this.groupPanel3.Controls.Add(this.labelX14);
			this.groupPanel3.Controls.Add(this.doubleMinimumCharge);
			this.groupPanel3.Controls.Add(this.labelBuyUnit);
			this.groupPanel3.Controls.Add(this.labelShippingCharge);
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
			this.groupPanel3.Size = new System.Drawing.Size(674, 261);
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
			// 
			// 
			// 
			this.groupPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.groupPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel3.TabIndex = 99;
			// 
			// doubleUnitConversion
			// 
			// 
			// 
			// 
			this.doubleUnitConversion.BackgroundStyle.Class = "DateTimeInputBackground";
			this.doubleUnitConversion.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.doubleUnitConversion.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.doubleUnitConversion.Increment = 1;
			this.doubleUnitConversion.Location = new System.Drawing.Point(146, 226);
			this.doubleUnitConversion.Name = "doubleUnitConversion";
			this.doubleUnitConversion.Size = new System.Drawing.Size(94, 20);
			this.doubleUnitConversion.TabIndex = 107;
			// 
			// doubleSurcharge
			// 
			// 
			// 
			// 
			this.doubleSurcharge.BackgroundStyle.Class = "DateTimeInputBackground";
			this.doubleSurcharge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.doubleSurcharge.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.doubleSurcharge.Increment = 1;
			this.doubleSurcharge.Location = new System.Drawing.Point(146, 114);
			this.doubleSurcharge.MaxValue = 100;
			this.doubleSurcharge.MinValue = -100;
			this.doubleSurcharge.Name = "doubleSurcharge";
			this.doubleSurcharge.Size = new System.Drawing.Size(94, 20);
			this.doubleSurcharge.TabIndex = 1;
			// 
			// labelUnitConversion
			// 
			this.labelUnitConversion.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelUnitConversion.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelUnitConversion.Location = new System.Drawing.Point(3, 226);
			this.labelUnitConversion.Name = "labelUnitConversion";
			this.labelUnitConversion.Size = new System.Drawing.Size(139, 20);
			this.labelUnitConversion.TabIndex = 108;
			this.labelUnitConversion.Text = "1 purchase unit is how many sale units?";
			// 
			// labelX8
			// 
			this.labelX8.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX8.Location = new System.Drawing.Point(3, 114);
			this.labelX8.Name = "labelX8";
			this.labelX8.Size = new System.Drawing.Size(61, 20);
			this.labelX8.TabIndex = 71;
			this.labelX8.Text = "Surcharge %";
			// 
			// comboPriceUnit
			// 
			this.comboPriceUnit.DisplayMember = "Text";
			this.comboPriceUnit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboPriceUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboPriceUnit.ForeColor = System.Drawing.Color.Black;
			this.comboPriceUnit.FormattingEnabled = true;
			this.comboPriceUnit.ItemHeight = 15;
			this.comboPriceUnit.Location = new System.Drawing.Point(146, 157);
			this.comboPriceUnit.Name = "comboPriceUnit";
			this.comboPriceUnit.Size = new System.Drawing.Size(164, 21);
			this.comboPriceUnit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.comboPriceUnit.TabIndex = 0;
			// 
			// unitUnitConversion
			// 
			this.unitUnitConversion.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.unitUnitConversion.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.unitUnitConversion.Location = new System.Drawing.Point(243, 227);
			this.unitUnitConversion.Name = "unitUnitConversion";
			this.unitUnitConversion.Size = new System.Drawing.Size(67, 20);
			this.unitUnitConversion.TabIndex = 109;
			this.unitUnitConversion.Text = "units";
			// 
			// integerDeliveryDays
			// 
			// 
			// 
			// 
			this.integerDeliveryDays.BackgroundStyle.Class = "DateTimeInputBackground";
			this.integerDeliveryDays.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.integerDeliveryDays.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.integerDeliveryDays.Location = new System.Drawing.Point(146, 69);
			this.integerDeliveryDays.MaxValue = 365;
			this.integerDeliveryDays.MinValue = 0;
			this.integerDeliveryDays.Name = "integerDeliveryDays";
			this.integerDeliveryDays.Size = new System.Drawing.Size(94, 20);
			this.integerDeliveryDays.TabIndex = 3;
			// 
			// labelX10
			// 
			this.labelX10.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX10.Location = new System.Drawing.Point(243, 114);
			this.labelX10.Name = "labelX10";
			this.labelX10.Size = new System.Drawing.Size(14, 20);
			this.labelX10.TabIndex = 72;
			this.labelX10.Text = "%";
			// 
			// groupPanel4
			// 
			this.groupPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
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
			// 
			// 
			// 
			this.groupPanel4.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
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
			this.labelX15.Text = "Facility";
			// 
			// buttonPlantAdd
			// 
			this.buttonPlantAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonPlantAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonPlantAdd.BackColor = System.Drawing.Color.Transparent;
			this.buttonPlantAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
			this.buttonPlantAdd.FocusCuesEnabled = false;
			this.buttonPlantAdd.Image = global::RaldaRa.Properties.Resources.green_cross_filled_16;
			this.buttonPlantAdd.Location = new System.Drawing.Point(208, 3);
			this.buttonPlantAdd.Name = "buttonPlantAdd";
			this.buttonPlantAdd.Size = new System.Drawing.Size(20, 20);
			this.buttonPlantAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonPlantAdd.TabIndex = 109;
			// 
			// buttonPlantDelete
			// 
			this.buttonPlantDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonPlantDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonPlantDelete.BackColor = System.Drawing.Color.Transparent;
			this.buttonPlantDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
			this.buttonPlantDelete.FocusCuesEnabled = false;
			this.buttonPlantDelete.Image = global::RaldaRa.Properties.Resources.red_cross_filled_16;
			this.buttonPlantDelete.Location = new System.Drawing.Point(225, 3);
			this.buttonPlantDelete.Name = "buttonPlantDelete";
			this.buttonPlantDelete.Size = new System.Drawing.Size(20, 20);
			this.buttonPlantDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonPlantDelete.TabIndex = 108;
			// 
			// labelX14
			// 
			this.labelX14.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX14.Location = new System.Drawing.Point(3, 203);
			this.labelX14.Name = "labelX14";
			this.labelX14.Size = new System.Drawing.Size(124, 20);
			this.labelX14.TabIndex = 104;
			this.labelX14.Text = "Min. Charge";
			// 
			// doubleMinimumCharge
			// 
			// 
			// 
			// 
			this.doubleMinimumCharge.BackgroundStyle.Class = "DateTimeInputBackground";
			this.doubleMinimumCharge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.doubleMinimumCharge.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.doubleMinimumCharge.DisplayFormat = "C";
			this.doubleMinimumCharge.Increment = 1;
			this.doubleMinimumCharge.Location = new System.Drawing.Point(146, 203);
			this.doubleMinimumCharge.Name = "doubleMinimumCharge";
			this.doubleMinimumCharge.Size = new System.Drawing.Size(94, 20);
			this.doubleMinimumCharge.TabIndex = 6;
			// 
			// labelBuyUnit
			// 
			this.labelBuyUnit.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelBuyUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelBuyUnit.Location = new System.Drawing.Point(3, 157);
			this.labelBuyUnit.Name = "labelBuyUnit";
			this.labelBuyUnit.Size = new System.Drawing.Size(130, 20);
			this.labelBuyUnit.TabIndex = 83;
			this.labelBuyUnit.Text = "Unit of purchase";
			// 
			// labelShippingCharge
			// 
			this.labelShippingCharge.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelShippingCharge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelShippingCharge.Location = new System.Drawing.Point(3, 92);
			this.labelShippingCharge.Name = "labelShippingCharge";
			this.labelShippingCharge.Size = new System.Drawing.Size(137, 20);
			this.labelShippingCharge.TabIndex = 99;
			this.labelShippingCharge.Text = "Shipping Charge";
			// 
			// checkPreferredVendor
			// 
			this.checkPreferredVendor.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.checkPreferredVendor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.checkPreferredVendor.Location = new System.Drawing.Point(486, 231);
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
			this.doubleShipCharge.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.doubleShipCharge.DisplayFormat = "C";
			this.doubleShipCharge.Increment = 1;
			this.doubleShipCharge.Location = new System.Drawing.Point(146, 92);
			this.doubleShipCharge.Name = "doubleShipCharge";
			this.doubleShipCharge.Size = new System.Drawing.Size(94, 20);
			this.doubleShipCharge.TabIndex = 4;
			// 
			// textVendorName
			// 
			this.textVendorName.BackColor = System.Drawing.Color.White;
			this.textVendorName.Border.Class = "TextBoxBorder";
			this.textVendorName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textVendorName.DisabledBackColor = System.Drawing.Color.White;
			this.textVendorName.ForeColor = System.Drawing.Color.Black;
			this.textVendorName.Location = new System.Drawing.Point(146, 25);
			this.textVendorName.Name = "textVendorName";
			this.textVendorName.Size = new System.Drawing.Size(164, 20);
			this.textVendorName.TabIndex = 1;
			// 
			// comboVendorNumber
			// 
			this.comboVendorNumber.DisplayMember = "Text";
			this.comboVendorNumber.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboVendorNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboVendorNumber.ForeColor = System.Drawing.Color.Black;
			this.comboVendorNumber.FormattingEnabled = true;
			this.comboVendorNumber.ItemHeight = 15;
			this.comboVendorNumber.Location = new System.Drawing.Point(146, 3);
			this.comboVendorNumber.Name = "comboVendorNumber";
			this.comboVendorNumber.Size = new System.Drawing.Size(164, 21);
			this.comboVendorNumber.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.comboVendorNumber.TabIndex = 0;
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
			this.labelX32.Text = "Part Number";
			// 
			// buttonVendorAdd
			// 
			this.buttonVendorAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonVendorAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonVendorAdd.BackColor = System.Drawing.Color.Transparent;
			this.buttonVendorAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
			this.buttonVendorAdd.FocusCuesEnabled = false;
			this.buttonVendorAdd.Image = global::RaldaRa.Properties.Resources.green_cross_filled_16;
			this.buttonVendorAdd.Location = new System.Drawing.Point(307, 3);
			this.buttonVendorAdd.Name = "buttonVendorAdd";
			this.buttonVendorAdd.Size = new System.Drawing.Size(20, 20);
			this.buttonVendorAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonVendorAdd.TabIndex = 100;
			// 
			// textVendorPartNumber
			// 
			this.textVendorPartNumber.BackColor = System.Drawing.Color.White;
			this.textVendorPartNumber.Border.Class = "TextBoxBorder";
			this.textVendorPartNumber.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textVendorPartNumber.DisabledBackColor = System.Drawing.Color.White;
			this.textVendorPartNumber.ForeColor = System.Drawing.Color.Black;
			this.textVendorPartNumber.Location = new System.Drawing.Point(146, 47);
			this.textVendorPartNumber.Name = "textVendorPartNumber";
			this.textVendorPartNumber.Size = new System.Drawing.Size(164, 20);
			this.textVendorPartNumber.TabIndex = 2;
			// 
			// buttonVendorDelete
			// 
			this.buttonVendorDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonVendorDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonVendorDelete.BackColor = System.Drawing.Color.Transparent;
			this.buttonVendorDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
			this.buttonVendorDelete.FocusCuesEnabled = false;
			this.buttonVendorDelete.Image = global::RaldaRa.Properties.Resources.red_cross_filled_16;
			this.buttonVendorDelete.Location = new System.Drawing.Point(327, 3);
			this.buttonVendorDelete.Name = "buttonVendorDelete";
			this.buttonVendorDelete.Size = new System.Drawing.Size(20, 20);
			this.buttonVendorDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonVendorDelete.TabIndex = 99;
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
			this.labelX34.Text = "Days Lead Time";
			// 
			// labelX33
			// 
			this.labelX33.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX33.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX33.Location = new System.Drawing.Point(243, 70);
			this.labelX33.Name = "labelX33";
			this.labelX33.Size = new System.Drawing.Size(67, 20);
			this.labelX33.TabIndex = 90;
			this.labelX33.Text = "days";
			// 
			// doubleMinimumOrder
			// 
			// 
			// 
			// 
			this.doubleMinimumOrder.BackgroundStyle.Class = "DateTimeInputBackground";
			this.doubleMinimumOrder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.doubleMinimumOrder.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.doubleMinimumOrder.Increment = 1;
			this.doubleMinimumOrder.Location = new System.Drawing.Point(146, 181);
			this.doubleMinimumOrder.Name = "doubleMinimumOrder";
			this.doubleMinimumOrder.Size = new System.Drawing.Size(94, 20);
			this.doubleMinimumOrder.TabIndex = 5;
			// 
			// labelX36
			// 
			this.labelX36.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX36.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX36.Location = new System.Drawing.Point(3, 181);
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
			// 
			// 
			// 
			this.datePriceValid.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
			this.datePriceValid.ButtonDropDown.Visible = true;
			this.datePriceValid.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.DateVisible;
			this.datePriceValid.IsPopupCalendarOpen = false;
			this.datePriceValid.Location = new System.Drawing.Point(486, 208);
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
			this.unitMinimumOrder.Location = new System.Drawing.Point(243, 182);
			this.unitMinimumOrder.Name = "unitMinimumOrder";
			this.unitMinimumOrder.Size = new System.Drawing.Size(67, 20);
			this.unitMinimumOrder.TabIndex = 93;
			this.unitMinimumOrder.Text = "sale units";
			// 
			// labelX38
			// 
			this.labelX38.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX38.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX38.Location = new System.Drawing.Point(390, 208);
			this.labelX38.Name = "labelX38";
			this.labelX38.Size = new System.Drawing.Size(85, 20);
			this.labelX38.TabIndex = 95;
			this.labelX38.Text = "Valid Until";
			// 
			// buttonNote
			// 
			this.buttonNote.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNote.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonNote.Location = new System.Drawing.Point(627, 46);
			this.buttonNote.Name = "buttonNote";
			this.buttonNote.Size = new System.Drawing.Size(75, 23);
			this.buttonNote.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonNote.TabIndex = 110;
			this.buttonNote.TabStop = false;
			this.buttonNote.Text = "Note...";
			// 
			// buttonOK
			// 
			this.buttonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonOK.Location = new System.Drawing.Point(627, 5);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonOK.TabIndex = 109;
			this.buttonOK.Text = "OK";
			// 
			// imageModel
			// 
			this.imageModel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.imageModel.Location = new System.Drawing.Point(418, 5);
			this.imageModel.Name = "imageModel";
			this.imageModel.Size = new System.Drawing.Size(150, 150);
			this.imageModel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.imageModel.TabIndex = 112;
			this.imageModel.TabStop = false;
			// 
			// buttonImage
			// 
			this.buttonImage.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonImage.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonImage.Location = new System.Drawing.Point(627, 71);
			this.buttonImage.Name = "buttonImage";
			this.buttonImage.Size = new System.Drawing.Size(75, 23);
			this.buttonImage.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonImage.TabIndex = 111;
			this.buttonImage.Text = "Image...";
			// 
			// styleManager1
			// 
			this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
			this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255))))), System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(115)))), ((int)(((byte)(199))))));
			// 
			// priceControl1
			// 
			this.priceControl1.Location = new System.Drawing.Point(373, 12);
			this.priceControl1.Name = "priceControl1";
			this.priceControl1.Size = new System.Drawing.Size(238, 148);
			this.priceControl1.TabIndex = 113;
			// 
			// databasePriceControl1
			// 
			this.databasePriceControl1.BackColor = System.Drawing.Color.Transparent;
			this.databasePriceControl1.GridChanged = false;
			this.databasePriceControl1.Location = new System.Drawing.Point(6, 32);
			this.databasePriceControl1.Name = "databasePriceControl1";
			this.databasePriceControl1.Size = new System.Drawing.Size(260, 134);
			this.databasePriceControl1.TabIndex = 110;
			// 
			// PurchasedItem
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(708, 487);
			this.Controls.Add(this.priceControl1);
			this.Controls.Add(this.imageModel);
			this.Controls.Add(this.buttonImage);
			this.Controls.Add(this.buttonNote);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupPanel2);
			this.Controls.Add(this.comboItemWeight);
			this.Controls.Add(this.labelItemWeight);
			this.Controls.Add(this.doubleItemWeight);
			this.Controls.Add(this.textSource);
			this.Controls.Add(this.labelX11);
			this.Controls.Add(this.labelX7);
			this.Controls.Add(this.labelX6);
			this.Controls.Add(this.doubleMarkup);
			this.Controls.Add(this.labelX3);
			this.Controls.Add(this.comboFamily);
			this.Controls.Add(this.textDescription);
			this.Controls.Add(this.labelX2);
			this.Controls.Add(this.textName);
			this.Controls.Add(this.labelX4);
			this.Controls.Add(this.textNumber);
			this.Controls.Add(this.labelX1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PurchasedItem";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add Raw Material";
			this.Load += new System.EventHandler(this.PurchasedItem_Load);
			((System.ComponentModel.ISupportInitialize)(this.doubleMarkup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.doubleItemWeight)).EndInit();
			this.groupPanel2.ResumeLayout(false);
			this.groupPanel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.doubleUnitConversion)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.doubleSurcharge)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.integerDeliveryDays)).EndInit();
			this.groupPanel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.doubleMinimumCharge)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.doubleShipCharge)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.doubleMinimumOrder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.datePriceValid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageModel)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevComponents.DotNetBar.Controls.TextBoxX textSource;
		private DevComponents.DotNetBar.LabelX labelX11;
		private DevComponents.DotNetBar.LabelX labelX7;
		private DevComponents.DotNetBar.LabelX labelX6;
		private DevComponents.Editors.DoubleInput doubleMarkup;
		private DevComponents.DotNetBar.LabelX labelX3;
		private DevComponents.DotNetBar.Controls.ComboBoxEx comboFamily;
		private DevComponents.DotNetBar.Controls.TextBoxX textDescription;
		private DevComponents.DotNetBar.LabelX labelX2;
		private DevComponents.DotNetBar.Controls.TextBoxX textName;
		private DevComponents.DotNetBar.LabelX labelX4;
		private DevComponents.DotNetBar.Controls.TextBoxX textNumber;
		private DevComponents.DotNetBar.LabelX labelX1;
		private DevComponents.DotNetBar.LabelX labelSellUnit;
		private DevComponents.DotNetBar.Controls.ComboBoxEx comboSellUnit;
		private DevComponents.DotNetBar.LabelX labelItemWeight;
		private DevComponents.Editors.DoubleInput doubleItemWeight;
		private DevComponents.DotNetBar.Controls.ComboBoxEx comboItemWeight;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
		private DevComponents.DotNetBar.Controls.ComboBoxEx comboPriceUnit;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
		private DevComponents.Editors.IntegerInput integerDeliveryDays;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel4;
		private DatabasePriceControl databasePriceControl1;
		private DevComponents.DotNetBar.Controls.ComboBoxEx comboPlant;
		private DevComponents.DotNetBar.LabelX labelX15;
		private DevComponents.DotNetBar.ButtonX buttonPlantAdd;
		private DevComponents.DotNetBar.ButtonX buttonPlantDelete;
		private DevComponents.DotNetBar.LabelX labelX14;
		private DevComponents.Editors.DoubleInput doubleMinimumCharge;
		private DevComponents.DotNetBar.LabelX labelShippingCharge;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkPreferredVendor;
		private DevComponents.Editors.DoubleInput doubleShipCharge;
		private DevComponents.DotNetBar.Controls.TextBoxX textVendorName;
		private DevComponents.DotNetBar.Controls.ComboBoxEx comboVendorNumber;
		private DevComponents.DotNetBar.LabelX labelX37;
		private DevComponents.DotNetBar.LabelX labelX31;
		private DevComponents.DotNetBar.LabelX labelX32;
		private DevComponents.DotNetBar.ButtonX buttonVendorAdd;
		private DevComponents.DotNetBar.Controls.TextBoxX textVendorPartNumber;
		private DevComponents.DotNetBar.ButtonX buttonVendorDelete;
		private DevComponents.DotNetBar.LabelX labelX34;
		private DevComponents.DotNetBar.LabelX labelX33;
		private DevComponents.Editors.DoubleInput doubleMinimumOrder;
		private DevComponents.DotNetBar.LabelX labelX36;
		private DevComponents.Editors.DateTimeAdv.DateTimeInput datePriceValid;
		private DevComponents.DotNetBar.LabelX unitMinimumOrder;
		private DevComponents.DotNetBar.LabelX labelX38;
		private DevComponents.DotNetBar.LabelX labelBuyUnit;
		private DevComponents.Editors.DoubleInput doubleSurcharge;
		private DevComponents.DotNetBar.LabelX labelX8;
		private DevComponents.DotNetBar.LabelX labelX10;
		private DevComponents.DotNetBar.ButtonX buttonNote;
		private DevComponents.DotNetBar.ButtonX buttonOK;
		private DevComponents.Editors.DoubleInput doubleUnitConversion;
		private DevComponents.DotNetBar.LabelX labelUnitConversion;
		private DevComponents.DotNetBar.LabelX unitUnitConversion;
		private System.Windows.Forms.PictureBox imageModel;
		private DevComponents.DotNetBar.ButtonX buttonImage;
		private DevComponents.DotNetBar.StyleManager styleManager1;
        private DatabasePriceControl priceControl1;
        private System.Windows.Forms.HelpProvider helpProvider1;
    }
}
