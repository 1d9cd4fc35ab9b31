namespace RaldaRa
{
    partial class PartMaterialStockControl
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
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.textMaterialNumber = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.comboShape = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelMinimumLeftoverUnit = new DevComponents.DotNetBar.LabelX();
            this.labelMinimumLeftover = new DevComponents.DotNetBar.LabelX();
            this.doubleInput1 = new DevComponents.Editors.DoubleInput();
            this.checkBoxX1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelWeightPerUnit = new DevComponents.DotNetBar.LabelX();
            this.labelLengthUnit = new DevComponents.DotNetBar.LabelX();
            this.labelSDim3Unit = new DevComponents.DotNetBar.LabelX();
            this.labelSDim2Unit = new DevComponents.DotNetBar.LabelX();
            this.labelWeightUnit = new DevComponents.DotNetBar.LabelX();
            this.labelSurfaceAreaUnit = new DevComponents.DotNetBar.LabelX();
            this.labelDensityUnit = new DevComponents.DotNetBar.LabelX();
            this.labelSDim1Unit = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelStockWeight = new DevComponents.DotNetBar.LabelX();
            this.labelCrossArea = new DevComponents.DotNetBar.LabelX();
            this.labelDensity = new DevComponents.DotNetBar.LabelX();
            this.labelSWeightPer = new DevComponents.DotNetBar.LabelX();
            this.labelSLength = new DevComponents.DotNetBar.LabelX();
            this.labelSDim3 = new DevComponents.DotNetBar.LabelX();
            this.labelSDim2 = new DevComponents.DotNetBar.LabelX();
            this.labelSDim1 = new DevComponents.DotNetBar.LabelX();
            this.doubleStockWeight = new DevComponents.Editors.DoubleInput();
            this.comboStockUnit = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.combEnglish = new DevComponents.Editors.ComboItem();
            this.combMetric = new DevComponents.Editors.ComboItem();
            this.doubleStockWeightPer = new DevComponents.Editors.DoubleInput();
            this.doubleCrossArea = new DevComponents.Editors.DoubleInput();
            this.doubleDensity = new DevComponents.Editors.DoubleInput();
            this.doubleStockLength = new DevComponents.Editors.DoubleInput();
            this.doubleSDim3 = new DevComponents.Editors.DoubleInput();
            this.doubleSDim2 = new DevComponents.Editors.DoubleInput();
            this.doubleSDim1 = new DevComponents.Editors.DoubleInput();
            this.labelCrossAreaUnit = new System.Windows.Forms.Label();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.comboPartUnit = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.buttonResetValues = new DevComponents.DotNetBar.ButtonX();
            this.textGrainDirection = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelGrainDirection = new DevComponents.DotNetBar.LabelX();
            this.comboGrainDirection = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboNotSpecified = new DevComponents.Editors.ComboItem();
            this.comboLength = new DevComponents.Editors.ComboItem();
            this.comboWidth = new DevComponents.Editors.ComboItem();
            this.labelBlankWeightUnit = new System.Windows.Forms.Label();
            this.doubleBlankWeight = new DevComponents.Editors.DoubleInput();
            this.labelBlankWeight = new System.Windows.Forms.Label();
            this.doubleBlankParts = new DevComponents.Editors.DoubleInput();
            this.labelPartsPerBlank = new System.Windows.Forms.Label();
            this.labelPartProcess = new DevComponents.DotNetBar.LabelX();
            this.doublePartSurfaceArea = new DevComponents.Editors.DoubleInput();
            this.comboPartProcess = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboColdChamber = new DevComponents.Editors.ComboItem();
            this.comboHotChamber = new DevComponents.Editors.ComboItem();
            this.doublePartVolume = new DevComponents.Editors.DoubleInput();
            this.label6 = new System.Windows.Forms.Label();
            this.labelPartSurfaceArea = new System.Windows.Forms.Label();
            this.labelPartSurfaceAreaUnit = new System.Windows.Forms.Label();
            this.labelPartVolume = new System.Windows.Forms.Label();
            this.labelPartVolumeUnit = new System.Windows.Forms.Label();
            this.doublePartCrossSectionArea = new DevComponents.Editors.DoubleInput();
            this.doublePartCoverage = new DevComponents.Editors.DoubleInput();
            this.labelPartCrossSectionArea = new System.Windows.Forms.Label();
            this.labelPartCrossSectionAreaUnit = new System.Windows.Forms.Label();
            this.labelPartCoverage = new System.Windows.Forms.Label();
            this.labelPartCoverageUnit = new System.Windows.Forms.Label();
            this.doublePartUtilization = new DevComponents.Editors.DoubleInput();
            this.labelPartUtilization = new System.Windows.Forms.Label();
            this.labelPartUtilizationUnit = new System.Windows.Forms.Label();
            this.doublePartStockRemaining = new DevComponents.Editors.DoubleInput();
            this.doublePartFromStock = new DevComponents.Editors.DoubleInput();
            this.labelPartStockRemaining = new System.Windows.Forms.Label();
            this.labelPartStockRemainingUnit = new System.Windows.Forms.Label();
            this.labelPartFromStock = new System.Windows.Forms.Label();
            this.doublePartNetWeight = new DevComponents.Editors.DoubleInput();
            this.doublePartGrossWeight = new DevComponents.Editors.DoubleInput();
            this.doublePartDim8 = new DevComponents.Editors.DoubleInput();
            this.doublePartDim7 = new DevComponents.Editors.DoubleInput();
            this.doublePartDim4 = new DevComponents.Editors.DoubleInput();
            this.doublePartDim3 = new DevComponents.Editors.DoubleInput();
            this.doublePartDim6 = new DevComponents.Editors.DoubleInput();
            this.doublePartDim5 = new DevComponents.Editors.DoubleInput();
            this.doublePartDim2 = new DevComponents.Editors.DoubleInput();
            this.doublePartDim1 = new DevComponents.Editors.DoubleInput();
            this.labelPartDim8 = new System.Windows.Forms.Label();
            this.labelPartDim8Unit = new System.Windows.Forms.Label();
            this.labelPartDim6 = new System.Windows.Forms.Label();
            this.labelPartDim6Unit = new System.Windows.Forms.Label();
            this.labelPartDim7 = new System.Windows.Forms.Label();
            this.labelPartDim7Unit = new System.Windows.Forms.Label();
            this.labelPartDim5 = new System.Windows.Forms.Label();
            this.labelPartDim5Unit = new System.Windows.Forms.Label();
            this.labelPartDim4 = new System.Windows.Forms.Label();
            this.labelPartDim4Unit = new System.Windows.Forms.Label();
            this.labelPartDim2 = new System.Windows.Forms.Label();
            this.labelPartDim2Unit = new System.Windows.Forms.Label();
            this.labelPartNetWeight = new System.Windows.Forms.Label();
            this.labelPartNetWeightUnit = new System.Windows.Forms.Label();
            this.labelPartGrossWeight = new System.Windows.Forms.Label();
            this.labelPartGrossWeightUnit = new System.Windows.Forms.Label();
            this.labelPartDim3 = new System.Windows.Forms.Label();
            this.labelPartDim3Unit = new System.Windows.Forms.Label();
            this.labelPartDim1 = new System.Windows.Forms.Label();
            this.labelPartDim1Unit = new System.Windows.Forms.Label();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.textShape = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelMaterialName = new DevComponents.DotNetBar.LabelX();
            this.groupBlank = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleStockWeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleStockWeightPer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleCrossArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleDensity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleStockLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleSDim3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleSDim2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleSDim1)).BeginInit();
            this.groupPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleBlankWeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleBlankParts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartSurfaceArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartCrossSectionArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartCoverage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartUtilization)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartStockRemaining)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartFromStock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartNetWeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartGrossWeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartDim8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartDim7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartDim4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartDim3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartDim6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartDim5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartDim2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartDim1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(3, 3);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(103, 20);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Material Number";
            // 
            // textMaterialNumber
            // 
            this.textMaterialNumber.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.textMaterialNumber.Border.Class = "TextBoxBorder";
            this.textMaterialNumber.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textMaterialNumber.DisabledBackColor = System.Drawing.Color.White;
            this.textMaterialNumber.ForeColor = System.Drawing.Color.Black;
            this.textMaterialNumber.Location = new System.Drawing.Point(112, 3);
            this.textMaterialNumber.Name = "textMaterialNumber";
            this.textMaterialNumber.PreventEnterBeep = true;
            this.textMaterialNumber.Size = new System.Drawing.Size(216, 20);
            this.textMaterialNumber.TabIndex = 1;
            // 
            // comboShape
            // 
            this.comboShape.DisplayMember = "Text";
            this.comboShape.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboShape.ForeColor = System.Drawing.Color.Black;
            this.comboShape.FormattingEnabled = true;
            this.comboShape.ItemHeight = 14;
            this.comboShape.Location = new System.Drawing.Point(112, 26);
            this.comboShape.Name = "comboShape";
            this.comboShape.Size = new System.Drawing.Size(143, 20);
            this.comboShape.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboShape.TabIndex = 4;
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(3, 26);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(103, 20);
            this.labelX3.TabIndex = 5;
            this.labelX3.Text = "Shape / Description";
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.labelMinimumLeftoverUnit);
            this.groupPanel1.Controls.Add(this.labelMinimumLeftover);
            this.groupPanel1.Controls.Add(this.doubleInput1);
            this.groupPanel1.Controls.Add(this.checkBoxX1);
            this.groupPanel1.Controls.Add(this.labelWeightPerUnit);
            this.groupPanel1.Controls.Add(this.labelLengthUnit);
            this.groupPanel1.Controls.Add(this.labelSDim3Unit);
            this.groupPanel1.Controls.Add(this.labelSDim2Unit);
            this.groupPanel1.Controls.Add(this.labelWeightUnit);
            this.groupPanel1.Controls.Add(this.labelSurfaceAreaUnit);
            this.groupPanel1.Controls.Add(this.labelDensityUnit);
            this.groupPanel1.Controls.Add(this.labelSDim1Unit);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.labelStockWeight);
            this.groupPanel1.Controls.Add(this.labelCrossArea);
            this.groupPanel1.Controls.Add(this.labelDensity);
            this.groupPanel1.Controls.Add(this.labelSWeightPer);
            this.groupPanel1.Controls.Add(this.labelSLength);
            this.groupPanel1.Controls.Add(this.labelSDim3);
            this.groupPanel1.Controls.Add(this.labelSDim2);
            this.groupPanel1.Controls.Add(this.labelSDim1);
            this.groupPanel1.Controls.Add(this.doubleStockWeight);
            this.groupPanel1.Controls.Add(this.comboStockUnit);
            this.groupPanel1.Controls.Add(this.doubleStockWeightPer);
            this.groupPanel1.Controls.Add(this.doubleCrossArea);
            this.groupPanel1.Controls.Add(this.doubleDensity);
            this.groupPanel1.Controls.Add(this.doubleStockLength);
            this.groupPanel1.Controls.Add(this.doubleSDim3);
            this.groupPanel1.Controls.Add(this.doubleSDim2);
            this.groupPanel1.Controls.Add(this.doubleSDim1);
            this.groupPanel1.Controls.Add(this.labelCrossAreaUnit);
            // 
            // 
            // 
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Location = new System.Drawing.Point(3, 53);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(557, 153);
            // 
            // 
            // 
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 6;
            this.groupPanel1.Text = "Material Properties";
            // 
            // labelMinimumLeftoverUnit
            // 
            this.labelMinimumLeftoverUnit.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelMinimumLeftoverUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelMinimumLeftoverUnit.Location = new System.Drawing.Point(210, 108);
            this.labelMinimumLeftoverUnit.Name = "labelMinimumLeftoverUnit";
            this.labelMinimumLeftoverUnit.Size = new System.Drawing.Size(56, 20);
            this.labelMinimumLeftoverUnit.TabIndex = 130;
            this.labelMinimumLeftoverUnit.Text = "Dec Places";
            // 
            // labelMinimumLeftover
            // 
            this.labelMinimumLeftover.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelMinimumLeftover.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelMinimumLeftover.Location = new System.Drawing.Point(5, 108);
            this.labelMinimumLeftover.Name = "labelMinimumLeftover";
            this.labelMinimumLeftover.Size = new System.Drawing.Size(98, 20);
            this.labelMinimumLeftover.TabIndex = 129;
            this.labelMinimumLeftover.Text = "Minimum Leftover:";
            // 
            // doubleInput1
            // 
            // 
            // 
            // 
            this.doubleInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput1.DisplayFormat = "0.0000";
            this.doubleInput1.Increment = 1D;
            this.doubleInput1.Location = new System.Drawing.Point(130, 108);
            this.doubleInput1.Name = "doubleInput1";
            this.doubleInput1.Size = new System.Drawing.Size(75, 20);
            this.doubleInput1.TabIndex = 128;
            // 
            // checkBoxX1
            // 
            this.checkBoxX1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX1.Location = new System.Drawing.Point(281, 108);
            this.checkBoxX1.Name = "checkBoxX1";
            this.checkBoxX1.Size = new System.Drawing.Size(55, 20);
            this.checkBoxX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX1.TabIndex = 7;
            this.checkBoxX1.Text = "Blank";
            // 
            // labelWeightPerUnit
            // 
            this.labelWeightPerUnit.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelWeightPerUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelWeightPerUnit.Location = new System.Drawing.Point(210, 87);
            this.labelWeightPerUnit.Name = "labelWeightPerUnit";
            this.labelWeightPerUnit.Size = new System.Drawing.Size(56, 20);
            this.labelWeightPerUnit.TabIndex = 127;
            this.labelWeightPerUnit.Text = "Dec Places";
            // 
            // labelLengthUnit
            // 
            this.labelLengthUnit.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelLengthUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelLengthUnit.Location = new System.Drawing.Point(210, 66);
            this.labelLengthUnit.Name = "labelLengthUnit";
            this.labelLengthUnit.Size = new System.Drawing.Size(56, 20);
            this.labelLengthUnit.TabIndex = 127;
            this.labelLengthUnit.Text = "Dec Places";
            // 
            // labelSDim3Unit
            // 
            this.labelSDim3Unit.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelSDim3Unit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSDim3Unit.Location = new System.Drawing.Point(210, 45);
            this.labelSDim3Unit.Name = "labelSDim3Unit";
            this.labelSDim3Unit.Size = new System.Drawing.Size(56, 20);
            this.labelSDim3Unit.TabIndex = 127;
            this.labelSDim3Unit.Text = "Dec Places";
            // 
            // labelSDim2Unit
            // 
            this.labelSDim2Unit.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelSDim2Unit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSDim2Unit.Location = new System.Drawing.Point(210, 24);
            this.labelSDim2Unit.Name = "labelSDim2Unit";
            this.labelSDim2Unit.Size = new System.Drawing.Size(56, 20);
            this.labelSDim2Unit.TabIndex = 127;
            this.labelSDim2Unit.Text = "Dec Places";
            // 
            // labelWeightUnit
            // 
            this.labelWeightUnit.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelWeightUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelWeightUnit.Location = new System.Drawing.Point(483, 45);
            this.labelWeightUnit.Name = "labelWeightUnit";
            this.labelWeightUnit.Size = new System.Drawing.Size(56, 20);
            this.labelWeightUnit.TabIndex = 127;
            this.labelWeightUnit.Text = "Dec Places";
            // 
            // labelSurfaceAreaUnit
            // 
            this.labelSurfaceAreaUnit.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelSurfaceAreaUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSurfaceAreaUnit.Location = new System.Drawing.Point(483, 25);
            this.labelSurfaceAreaUnit.Name = "labelSurfaceAreaUnit";
            this.labelSurfaceAreaUnit.Size = new System.Drawing.Size(56, 20);
            this.labelSurfaceAreaUnit.TabIndex = 127;
            this.labelSurfaceAreaUnit.Text = "Dec Places";
            // 
            // labelDensityUnit
            // 
            this.labelDensityUnit.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelDensityUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelDensityUnit.Location = new System.Drawing.Point(483, 3);
            this.labelDensityUnit.Name = "labelDensityUnit";
            this.labelDensityUnit.Size = new System.Drawing.Size(56, 20);
            this.labelDensityUnit.TabIndex = 127;
            this.labelDensityUnit.Text = "Dec Places";
            // 
            // labelSDim1Unit
            // 
            this.labelSDim1Unit.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelSDim1Unit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSDim1Unit.Location = new System.Drawing.Point(210, 3);
            this.labelSDim1Unit.Name = "labelSDim1Unit";
            this.labelSDim1Unit.Size = new System.Drawing.Size(56, 20);
            this.labelSDim1Unit.TabIndex = 127;
            this.labelSDim1Unit.Text = "Dec Places";
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(421, 108);
            this.labelX2.Name = "labelX2";
            this.labelX2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelX2.Size = new System.Drawing.Size(33, 20);
            this.labelX2.TabIndex = 126;
            this.labelX2.Text = "Units:";
            // 
            // labelStockWeight
            // 
            this.labelStockWeight.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelStockWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelStockWeight.Location = new System.Drawing.Point(281, 45);
            this.labelStockWeight.Name = "labelStockWeight";
            this.labelStockWeight.Size = new System.Drawing.Size(98, 20);
            this.labelStockWeight.TabIndex = 125;
            this.labelStockWeight.Text = "Stock Weight/Pc:";
            // 
            // labelCrossArea
            // 
            this.labelCrossArea.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelCrossArea.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelCrossArea.Location = new System.Drawing.Point(281, 24);
            this.labelCrossArea.Name = "labelCrossArea";
            this.labelCrossArea.Size = new System.Drawing.Size(116, 20);
            this.labelCrossArea.TabIndex = 124;
            this.labelCrossArea.Text = "Cross Sectional Area:";
            // 
            // labelDensity
            // 
            this.labelDensity.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelDensity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelDensity.Location = new System.Drawing.Point(281, 3);
            this.labelDensity.Name = "labelDensity";
            this.labelDensity.Size = new System.Drawing.Size(116, 20);
            this.labelDensity.TabIndex = 123;
            this.labelDensity.Text = "Density:";
            // 
            // labelSWeightPer
            // 
            this.labelSWeightPer.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelSWeightPer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSWeightPer.Location = new System.Drawing.Point(5, 87);
            this.labelSWeightPer.Name = "labelSWeightPer";
            this.labelSWeightPer.Size = new System.Drawing.Size(98, 20);
            this.labelSWeightPer.TabIndex = 122;
            this.labelSWeightPer.Text = "Scrap Weight/Pc:";
            // 
            // labelSLength
            // 
            this.labelSLength.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelSLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSLength.Location = new System.Drawing.Point(5, 66);
            this.labelSLength.Name = "labelSLength";
            this.labelSLength.Size = new System.Drawing.Size(98, 20);
            this.labelSLength.TabIndex = 121;
            this.labelSLength.Text = "Length";
            // 
            // labelSDim3
            // 
            this.labelSDim3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelSDim3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSDim3.Location = new System.Drawing.Point(5, 45);
            this.labelSDim3.Name = "labelSDim3";
            this.labelSDim3.Size = new System.Drawing.Size(98, 20);
            this.labelSDim3.TabIndex = 120;
            this.labelSDim3.Text = "S3 / Thickness:";
            // 
            // labelSDim2
            // 
            this.labelSDim2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelSDim2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSDim2.Location = new System.Drawing.Point(5, 24);
            this.labelSDim2.Name = "labelSDim2";
            this.labelSDim2.Size = new System.Drawing.Size(98, 20);
            this.labelSDim2.TabIndex = 119;
            this.labelSDim2.Text = "S2 / Width:";
            // 
            // labelSDim1
            // 
            this.labelSDim1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelSDim1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelSDim1.Location = new System.Drawing.Point(5, 3);
            this.labelSDim1.Name = "labelSDim1";
            this.labelSDim1.Size = new System.Drawing.Size(98, 20);
            this.labelSDim1.TabIndex = 118;
            this.labelSDim1.Text = "S1 / Diameter:";
            // 
            // doubleStockWeight
            // 
            // 
            // 
            // 
            this.doubleStockWeight.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleStockWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleStockWeight.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleStockWeight.DisplayFormat = "0.0000";
            this.doubleStockWeight.Increment = 1D;
            this.doubleStockWeight.Location = new System.Drawing.Point(403, 45);
            this.doubleStockWeight.Name = "doubleStockWeight";
            this.doubleStockWeight.Size = new System.Drawing.Size(75, 20);
            this.doubleStockWeight.TabIndex = 76;
            // 
            // comboStockUnit
            // 
            this.comboStockUnit.DisplayMember = "Text";
            this.comboStockUnit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboStockUnit.ForeColor = System.Drawing.Color.Black;
            this.comboStockUnit.FormattingEnabled = true;
            this.comboStockUnit.ItemHeight = 14;
            this.comboStockUnit.Items.AddRange(new object[] {
            this.combEnglish,
            this.combMetric});
            this.comboStockUnit.Location = new System.Drawing.Point(458, 108);
            this.comboStockUnit.Name = "comboStockUnit";
            this.comboStockUnit.Size = new System.Drawing.Size(85, 20);
            this.comboStockUnit.Sorted = true;
            this.comboStockUnit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboStockUnit.TabIndex = 77;
            // 
            // combEnglish
            // 
            this.combEnglish.Text = "English";
            this.combEnglish.Value = "0";
            // 
            // combMetric
            // 
            this.combMetric.Text = "Metric";
            this.combMetric.Value = "1";
            // 
            // doubleStockWeightPer
            // 
            // 
            // 
            // 
            this.doubleStockWeightPer.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleStockWeightPer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleStockWeightPer.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleStockWeightPer.DisplayFormat = "0.0000";
            this.doubleStockWeightPer.Increment = 1D;
            this.doubleStockWeightPer.Location = new System.Drawing.Point(130, 87);
            this.doubleStockWeightPer.Name = "doubleStockWeightPer";
            this.doubleStockWeightPer.Size = new System.Drawing.Size(75, 20);
            this.doubleStockWeightPer.TabIndex = 75;
            // 
            // doubleCrossArea
            // 
            // 
            // 
            // 
            this.doubleCrossArea.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleCrossArea.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleCrossArea.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleCrossArea.DisplayFormat = "0.0000";
            this.doubleCrossArea.Increment = 1D;
            this.doubleCrossArea.Location = new System.Drawing.Point(403, 24);
            this.doubleCrossArea.Name = "doubleCrossArea";
            this.doubleCrossArea.Size = new System.Drawing.Size(75, 20);
            this.doubleCrossArea.TabIndex = 73;
            // 
            // doubleDensity
            // 
            // 
            // 
            // 
            this.doubleDensity.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleDensity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleDensity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleDensity.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.doubleDensity.DisabledForeColor = System.Drawing.Color.Black;
            this.doubleDensity.DisplayFormat = "0.0000";
            this.doubleDensity.Enabled = false;
            this.doubleDensity.Increment = 1D;
            this.doubleDensity.Location = new System.Drawing.Point(403, 3);
            this.doubleDensity.Name = "doubleDensity";
            this.doubleDensity.Size = new System.Drawing.Size(75, 20);
            this.doubleDensity.TabIndex = 72;
            // 
            // doubleStockLength
            // 
            // 
            // 
            // 
            this.doubleStockLength.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleStockLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleStockLength.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleStockLength.DisplayFormat = "0.0000";
            this.doubleStockLength.Increment = 1D;
            this.doubleStockLength.Location = new System.Drawing.Point(130, 66);
            this.doubleStockLength.Name = "doubleStockLength";
            this.doubleStockLength.Size = new System.Drawing.Size(75, 20);
            this.doubleStockLength.TabIndex = 71;
            // 
            // doubleSDim3
            // 
            // 
            // 
            // 
            this.doubleSDim3.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleSDim3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleSDim3.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleSDim3.DisplayFormat = "0.0000";
            this.doubleSDim3.Increment = 1D;
            this.doubleSDim3.Location = new System.Drawing.Point(130, 45);
            this.doubleSDim3.Name = "doubleSDim3";
            this.doubleSDim3.Size = new System.Drawing.Size(75, 20);
            this.doubleSDim3.TabIndex = 70;
            // 
            // doubleSDim2
            // 
            // 
            // 
            // 
            this.doubleSDim2.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleSDim2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleSDim2.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleSDim2.DisplayFormat = "0.0000";
            this.doubleSDim2.Increment = 1D;
            this.doubleSDim2.Location = new System.Drawing.Point(130, 24);
            this.doubleSDim2.Name = "doubleSDim2";
            this.doubleSDim2.Size = new System.Drawing.Size(75, 20);
            this.doubleSDim2.TabIndex = 69;
            // 
            // doubleSDim1
            // 
            // 
            // 
            // 
            this.doubleSDim1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleSDim1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleSDim1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleSDim1.DisplayFormat = "0.0000";
            this.doubleSDim1.Increment = 1D;
            this.doubleSDim1.Location = new System.Drawing.Point(130, 3);
            this.doubleSDim1.Name = "doubleSDim1";
            this.doubleSDim1.Size = new System.Drawing.Size(75, 20);
            this.doubleSDim1.TabIndex = 68;
            // 
            // labelCrossAreaUnit
            // 
            this.labelCrossAreaUnit.BackColor = System.Drawing.Color.Transparent;
            this.labelCrossAreaUnit.Location = new System.Drawing.Point(483, 30);
            this.labelCrossAreaUnit.Name = "labelCrossAreaUnit";
            this.labelCrossAreaUnit.Size = new System.Drawing.Size(56, 13);
            this.labelCrossAreaUnit.TabIndex = 63;
            // 
            // groupPanel2
            // 
            this.groupPanel2.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.comboPartUnit);
            this.groupPanel2.Controls.Add(this.buttonResetValues);
            this.groupPanel2.Controls.Add(this.textGrainDirection);
            this.groupPanel2.Controls.Add(this.labelGrainDirection);
            this.groupPanel2.Controls.Add(this.comboGrainDirection);
            this.groupPanel2.Controls.Add(this.labelBlankWeightUnit);
            this.groupPanel2.Controls.Add(this.doubleBlankWeight);
            this.groupPanel2.Controls.Add(this.labelBlankWeight);
            this.groupPanel2.Controls.Add(this.doubleBlankParts);
            this.groupPanel2.Controls.Add(this.labelPartsPerBlank);
            this.groupPanel2.Controls.Add(this.labelPartProcess);
            this.groupPanel2.Controls.Add(this.doublePartSurfaceArea);
            this.groupPanel2.Controls.Add(this.comboPartProcess);
            this.groupPanel2.Controls.Add(this.doublePartVolume);
            this.groupPanel2.Controls.Add(this.label6);
            this.groupPanel2.Controls.Add(this.labelPartSurfaceArea);
            this.groupPanel2.Controls.Add(this.labelPartSurfaceAreaUnit);
            this.groupPanel2.Controls.Add(this.labelPartVolume);
            this.groupPanel2.Controls.Add(this.labelPartVolumeUnit);
            this.groupPanel2.Controls.Add(this.doublePartCrossSectionArea);
            this.groupPanel2.Controls.Add(this.doublePartCoverage);
            this.groupPanel2.Controls.Add(this.labelPartCrossSectionArea);
            this.groupPanel2.Controls.Add(this.labelPartCrossSectionAreaUnit);
            this.groupPanel2.Controls.Add(this.labelPartCoverage);
            this.groupPanel2.Controls.Add(this.labelPartCoverageUnit);
            this.groupPanel2.Controls.Add(this.doublePartUtilization);
            this.groupPanel2.Controls.Add(this.labelPartUtilization);
            this.groupPanel2.Controls.Add(this.labelPartUtilizationUnit);
            this.groupPanel2.Controls.Add(this.doublePartStockRemaining);
            this.groupPanel2.Controls.Add(this.doublePartFromStock);
            this.groupPanel2.Controls.Add(this.labelPartStockRemaining);
            this.groupPanel2.Controls.Add(this.labelPartStockRemainingUnit);
            this.groupPanel2.Controls.Add(this.labelPartFromStock);
            this.groupPanel2.Controls.Add(this.doublePartNetWeight);
            this.groupPanel2.Controls.Add(this.doublePartGrossWeight);
            this.groupPanel2.Controls.Add(this.doublePartDim8);
            this.groupPanel2.Controls.Add(this.doublePartDim7);
            this.groupPanel2.Controls.Add(this.doublePartDim4);
            this.groupPanel2.Controls.Add(this.doublePartDim3);
            this.groupPanel2.Controls.Add(this.doublePartDim6);
            this.groupPanel2.Controls.Add(this.doublePartDim5);
            this.groupPanel2.Controls.Add(this.doublePartDim2);
            this.groupPanel2.Controls.Add(this.doublePartDim1);
            this.groupPanel2.Controls.Add(this.labelPartDim8);
            this.groupPanel2.Controls.Add(this.labelPartDim8Unit);
            this.groupPanel2.Controls.Add(this.labelPartDim6);
            this.groupPanel2.Controls.Add(this.labelPartDim6Unit);
            this.groupPanel2.Controls.Add(this.labelPartDim7);
            this.groupPanel2.Controls.Add(this.labelPartDim7Unit);
            this.groupPanel2.Controls.Add(this.labelPartDim5);
            this.groupPanel2.Controls.Add(this.labelPartDim5Unit);
            this.groupPanel2.Controls.Add(this.labelPartDim4);
            this.groupPanel2.Controls.Add(this.labelPartDim4Unit);
            this.groupPanel2.Controls.Add(this.labelPartDim2);
            this.groupPanel2.Controls.Add(this.labelPartDim2Unit);
            this.groupPanel2.Controls.Add(this.labelPartNetWeight);
            this.groupPanel2.Controls.Add(this.labelPartNetWeightUnit);
            this.groupPanel2.Controls.Add(this.labelPartGrossWeight);
            this.groupPanel2.Controls.Add(this.labelPartGrossWeightUnit);
            this.groupPanel2.Controls.Add(this.labelPartDim3);
            this.groupPanel2.Controls.Add(this.labelPartDim3Unit);
            this.groupPanel2.Controls.Add(this.labelPartDim1);
            this.groupPanel2.Controls.Add(this.labelPartDim1Unit);
            // 
            // 
            // 
            this.groupPanel2.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel2.Location = new System.Drawing.Point(11, 313);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(557, 345);
            // 
            // 
            // 
            this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.TabIndex = 8;
            this.groupPanel2.Text = "Material Data";
            // 
            // comboPartUnit
            // 
            this.comboPartUnit.DisplayMember = "Text";
            this.comboPartUnit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboPartUnit.ForeColor = System.Drawing.Color.Black;
            this.comboPartUnit.FormattingEnabled = true;
            this.comboPartUnit.ItemHeight = 14;
            this.comboPartUnit.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem4});
            this.comboPartUnit.Location = new System.Drawing.Point(115, 274);
            this.comboPartUnit.Name = "comboPartUnit";
            this.comboPartUnit.Size = new System.Drawing.Size(85, 20);
            this.comboPartUnit.Sorted = true;
            this.comboPartUnit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboPartUnit.TabIndex = 114;
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "English";
            this.comboItem1.Value = "0";
            // 
            // comboItem4
            // 
            this.comboItem4.Text = "Metric";
            this.comboItem4.Value = "1";
            // 
            // buttonResetValues
            // 
            this.buttonResetValues.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonResetValues.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonResetValues.Location = new System.Drawing.Point(450, 118);
            this.buttonResetValues.Name = "buttonResetValues";
            this.buttonResetValues.Size = new System.Drawing.Size(75, 20);
            this.buttonResetValues.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonResetValues.TabIndex = 154;
            this.buttonResetValues.Text = "Fill Form";
            // 
            // textGrainDirection
            // 
            this.textGrainDirection.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.textGrainDirection.Border.Class = "TextBoxBorder";
            this.textGrainDirection.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textGrainDirection.DisabledBackColor = System.Drawing.Color.White;
            this.textGrainDirection.ForeColor = System.Drawing.Color.Black;
            this.textGrainDirection.Location = new System.Drawing.Point(213, 148);
            this.textGrainDirection.Name = "textGrainDirection";
            this.textGrainDirection.Size = new System.Drawing.Size(249, 20);
            this.textGrainDirection.TabIndex = 153;
            // 
            // labelGrainDirection
            // 
            this.labelGrainDirection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelGrainDirection.Location = new System.Drawing.Point(13, 148);
            this.labelGrainDirection.Name = "labelGrainDirection";
            this.labelGrainDirection.Size = new System.Drawing.Size(98, 20);
            this.labelGrainDirection.TabIndex = 152;
            this.labelGrainDirection.Text = "Grain Direction:";
            // 
            // comboGrainDirection
            // 
            this.comboGrainDirection.DisplayMember = "Text";
            this.comboGrainDirection.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboGrainDirection.ForeColor = System.Drawing.Color.Black;
            this.comboGrainDirection.FormattingEnabled = true;
            this.comboGrainDirection.ItemHeight = 14;
            this.comboGrainDirection.Items.AddRange(new object[] {
            this.comboNotSpecified,
            this.comboLength,
            this.comboWidth});
            this.comboGrainDirection.Location = new System.Drawing.Point(115, 148);
            this.comboGrainDirection.Name = "comboGrainDirection";
            this.comboGrainDirection.Size = new System.Drawing.Size(87, 20);
            this.comboGrainDirection.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboGrainDirection.TabIndex = 151;
            // 
            // comboNotSpecified
            // 
            this.comboNotSpecified.Text = "Not Specified";
            this.comboNotSpecified.Value = "0";
            // 
            // comboLength
            // 
            this.comboLength.Text = "Length";
            this.comboLength.Value = "1";
            // 
            // comboWidth
            // 
            this.comboWidth.Text = "Width";
            this.comboWidth.Value = "2";
            // 
            // labelBlankWeightUnit
            // 
            this.labelBlankWeightUnit.Location = new System.Drawing.Point(459, 122);
            this.labelBlankWeightUnit.Name = "labelBlankWeightUnit";
            this.labelBlankWeightUnit.Size = new System.Drawing.Size(56, 13);
            this.labelBlankWeightUnit.TabIndex = 150;
            // 
            // doubleBlankWeight
            // 
            // 
            // 
            // 
            this.doubleBlankWeight.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleBlankWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleBlankWeight.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleBlankWeight.DisplayFormat = "0.0000";
            this.doubleBlankWeight.Increment = 1D;
            this.doubleBlankWeight.Location = new System.Drawing.Point(393, 119);
            this.doubleBlankWeight.Name = "doubleBlankWeight";
            this.doubleBlankWeight.Size = new System.Drawing.Size(60, 20);
            this.doubleBlankWeight.TabIndex = 149;
            // 
            // labelBlankWeight
            // 
            this.labelBlankWeight.AutoSize = true;
            this.labelBlankWeight.Location = new System.Drawing.Point(319, 122);
            this.labelBlankWeight.Name = "labelBlankWeight";
            this.labelBlankWeight.Size = new System.Drawing.Size(71, 13);
            this.labelBlankWeight.TabIndex = 148;
            this.labelBlankWeight.Text = "Blank Weight:";
            // 
            // doubleBlankParts
            // 
            // 
            // 
            // 
            this.doubleBlankParts.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleBlankParts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleBlankParts.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleBlankParts.DisplayFormat = "0.0000";
            this.doubleBlankParts.Increment = 1D;
            this.doubleBlankParts.Location = new System.Drawing.Point(206, 119);
            this.doubleBlankParts.Name = "doubleBlankParts";
            this.doubleBlankParts.Size = new System.Drawing.Size(60, 20);
            this.doubleBlankParts.TabIndex = 147;
            // 
            // labelPartsPerBlank
            // 
            this.labelPartsPerBlank.AutoSize = true;
            this.labelPartsPerBlank.Location = new System.Drawing.Point(123, 122);
            this.labelPartsPerBlank.Name = "labelPartsPerBlank";
            this.labelPartsPerBlank.Size = new System.Drawing.Size(79, 13);
            this.labelPartsPerBlank.TabIndex = 146;
            this.labelPartsPerBlank.Text = "Parts Per Blank:";
            // 
            // labelPartProcess
            // 
            this.labelPartProcess.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelPartProcess.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelPartProcess.Location = new System.Drawing.Point(13, 2);
            this.labelPartProcess.Name = "labelPartProcess";
            this.labelPartProcess.Size = new System.Drawing.Size(98, 20);
            this.labelPartProcess.TabIndex = 117;
            this.labelPartProcess.Text = "Process:";
            // 
            // doublePartSurfaceArea
            // 
            // 
            // 
            // 
            this.doublePartSurfaceArea.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doublePartSurfaceArea.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doublePartSurfaceArea.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doublePartSurfaceArea.DisplayFormat = "0.0000";
            this.doublePartSurfaceArea.Increment = 1D;
            this.doublePartSurfaceArea.Location = new System.Drawing.Point(115, 252);
            this.doublePartSurfaceArea.Name = "doublePartSurfaceArea";
            this.doublePartSurfaceArea.Size = new System.Drawing.Size(85, 20);
            this.doublePartSurfaceArea.TabIndex = 144;
            // 
            // comboPartProcess
            // 
            this.comboPartProcess.DisplayMember = "Text";
            this.comboPartProcess.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboPartProcess.ForeColor = System.Drawing.Color.Black;
            this.comboPartProcess.FormattingEnabled = true;
            this.comboPartProcess.ItemHeight = 14;
            this.comboPartProcess.Items.AddRange(new object[] {
            this.comboColdChamber,
            this.comboHotChamber});
            this.comboPartProcess.Location = new System.Drawing.Point(135, 2);
            this.comboPartProcess.Name = "comboPartProcess";
            this.comboPartProcess.Size = new System.Drawing.Size(121, 20);
            this.comboPartProcess.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboPartProcess.TabIndex = 115;
            // 
            // comboColdChamber
            // 
            this.comboColdChamber.Text = "Cold Chamber";
            this.comboColdChamber.Value = "0";
            // 
            // comboHotChamber
            // 
            this.comboHotChamber.Text = "Hot Chamber";
            this.comboHotChamber.Value = "1";
            // 
            // doublePartVolume
            // 
            // 
            // 
            // 
            this.doublePartVolume.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doublePartVolume.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doublePartVolume.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doublePartVolume.DisplayFormat = "0.0000";
            this.doublePartVolume.Increment = 1D;
            this.doublePartVolume.Location = new System.Drawing.Point(115, 231);
            this.doublePartVolume.Name = "doublePartVolume";
            this.doublePartVolume.Size = new System.Drawing.Size(85, 20);
            this.doublePartVolume.TabIndex = 143;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 279);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 13);
            this.label6.TabIndex = 99;
            this.label6.Text = "Part Unit:";
            // 
            // labelPartSurfaceArea
            // 
            this.labelPartSurfaceArea.AutoSize = true;
            this.labelPartSurfaceArea.Location = new System.Drawing.Point(10, 255);
            this.labelPartSurfaceArea.Name = "labelPartSurfaceArea";
            this.labelPartSurfaceArea.Size = new System.Drawing.Size(69, 13);
            this.labelPartSurfaceArea.TabIndex = 141;
            this.labelPartSurfaceArea.Text = "Surface Area:";
            // 
            // labelPartSurfaceAreaUnit
            // 
            this.labelPartSurfaceAreaUnit.Location = new System.Drawing.Point(205, 255);
            this.labelPartSurfaceAreaUnit.Name = "labelPartSurfaceAreaUnit";
            this.labelPartSurfaceAreaUnit.Size = new System.Drawing.Size(56, 13);
            this.labelPartSurfaceAreaUnit.TabIndex = 142;
            // 
            // labelPartVolume
            // 
            this.labelPartVolume.AutoSize = true;
            this.labelPartVolume.Location = new System.Drawing.Point(10, 234);
            this.labelPartVolume.Name = "labelPartVolume";
            this.labelPartVolume.Size = new System.Drawing.Size(42, 13);
            this.labelPartVolume.TabIndex = 139;
            this.labelPartVolume.Text = "Volume:";
            // 
            // labelPartVolumeUnit
            // 
            this.labelPartVolumeUnit.Location = new System.Drawing.Point(205, 234);
            this.labelPartVolumeUnit.Name = "labelPartVolumeUnit";
            this.labelPartVolumeUnit.Size = new System.Drawing.Size(56, 13);
            this.labelPartVolumeUnit.TabIndex = 140;
            // 
            // doublePartCrossSectionArea
            // 
            // 
            // 
            // 
            this.doublePartCrossSectionArea.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doublePartCrossSectionArea.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doublePartCrossSectionArea.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doublePartCrossSectionArea.DisplayFormat = "0.0000";
            this.doublePartCrossSectionArea.Increment = 1D;
            this.doublePartCrossSectionArea.Location = new System.Drawing.Point(115, 210);
            this.doublePartCrossSectionArea.Name = "doublePartCrossSectionArea";
            this.doublePartCrossSectionArea.Size = new System.Drawing.Size(85, 20);
            this.doublePartCrossSectionArea.TabIndex = 138;
            // 
            // doublePartCoverage
            // 
            // 
            // 
            // 
            this.doublePartCoverage.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doublePartCoverage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doublePartCoverage.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doublePartCoverage.DisplayFormat = "0.0000";
            this.doublePartCoverage.Increment = 1D;
            this.doublePartCoverage.Location = new System.Drawing.Point(115, 189);
            this.doublePartCoverage.Name = "doublePartCoverage";
            this.doublePartCoverage.Size = new System.Drawing.Size(85, 20);
            this.doublePartCoverage.TabIndex = 137;
            // 
            // labelPartCrossSectionArea
            // 
            this.labelPartCrossSectionArea.AutoSize = true;
            this.labelPartCrossSectionArea.Location = new System.Drawing.Point(10, 213);
            this.labelPartCrossSectionArea.Name = "labelPartCrossSectionArea";
            this.labelPartCrossSectionArea.Size = new System.Drawing.Size(105, 13);
            this.labelPartCrossSectionArea.TabIndex = 135;
            this.labelPartCrossSectionArea.Text = "Cross Sectional Area:";
            // 
            // labelPartCrossSectionAreaUnit
            // 
            this.labelPartCrossSectionAreaUnit.Location = new System.Drawing.Point(205, 213);
            this.labelPartCrossSectionAreaUnit.Name = "labelPartCrossSectionAreaUnit";
            this.labelPartCrossSectionAreaUnit.Size = new System.Drawing.Size(56, 13);
            this.labelPartCrossSectionAreaUnit.TabIndex = 136;
            // 
            // labelPartCoverage
            // 
            this.labelPartCoverage.AutoSize = true;
            this.labelPartCoverage.Location = new System.Drawing.Point(10, 192);
            this.labelPartCoverage.Name = "labelPartCoverage";
            this.labelPartCoverage.Size = new System.Drawing.Size(53, 13);
            this.labelPartCoverage.TabIndex = 133;
            this.labelPartCoverage.Text = "Coverage:";
            // 
            // labelPartCoverageUnit
            // 
            this.labelPartCoverageUnit.Location = new System.Drawing.Point(205, 192);
            this.labelPartCoverageUnit.Name = "labelPartCoverageUnit";
            this.labelPartCoverageUnit.Size = new System.Drawing.Size(56, 13);
            this.labelPartCoverageUnit.TabIndex = 134;
            // 
            // doublePartUtilization
            // 
            // 
            // 
            // 
            this.doublePartUtilization.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doublePartUtilization.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doublePartUtilization.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doublePartUtilization.DisplayFormat = "0.0000";
            this.doublePartUtilization.Increment = 1D;
            this.doublePartUtilization.Location = new System.Drawing.Point(377, 272);
            this.doublePartUtilization.Name = "doublePartUtilization";
            this.doublePartUtilization.Size = new System.Drawing.Size(85, 20);
            this.doublePartUtilization.TabIndex = 132;
            // 
            // labelPartUtilization
            // 
            this.labelPartUtilization.AutoSize = true;
            this.labelPartUtilization.Location = new System.Drawing.Point(279, 275);
            this.labelPartUtilization.Name = "labelPartUtilization";
            this.labelPartUtilization.Size = new System.Drawing.Size(52, 13);
            this.labelPartUtilization.TabIndex = 130;
            this.labelPartUtilization.Text = "Utilization:";
            // 
            // labelPartUtilizationUnit
            // 
            this.labelPartUtilizationUnit.Location = new System.Drawing.Point(467, 275);
            this.labelPartUtilizationUnit.Name = "labelPartUtilizationUnit";
            this.labelPartUtilizationUnit.Size = new System.Drawing.Size(56, 13);
            this.labelPartUtilizationUnit.TabIndex = 131;
            this.labelPartUtilizationUnit.Text = "Percent";
            // 
            // doublePartStockRemaining
            // 
            // 
            // 
            // 
            this.doublePartStockRemaining.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doublePartStockRemaining.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doublePartStockRemaining.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doublePartStockRemaining.DisplayFormat = "0.0000";
            this.doublePartStockRemaining.Increment = 1D;
            this.doublePartStockRemaining.Location = new System.Drawing.Point(377, 251);
            this.doublePartStockRemaining.Name = "doublePartStockRemaining";
            this.doublePartStockRemaining.Size = new System.Drawing.Size(85, 20);
            this.doublePartStockRemaining.TabIndex = 129;
            // 
            // doublePartFromStock
            // 
            // 
            // 
            // 
            this.doublePartFromStock.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doublePartFromStock.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doublePartFromStock.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doublePartFromStock.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.doublePartFromStock.DisabledForeColor = System.Drawing.Color.Black;
            this.doublePartFromStock.DisplayFormat = "0";
            this.doublePartFromStock.Enabled = false;
            this.doublePartFromStock.Increment = 1D;
            this.doublePartFromStock.Location = new System.Drawing.Point(377, 230);
            this.doublePartFromStock.Name = "doublePartFromStock";
            this.doublePartFromStock.Size = new System.Drawing.Size(85, 20);
            this.doublePartFromStock.TabIndex = 128;
            // 
            // labelPartStockRemaining
            // 
            this.labelPartStockRemaining.AutoSize = true;
            this.labelPartStockRemaining.Location = new System.Drawing.Point(279, 254);
            this.labelPartStockRemaining.Name = "labelPartStockRemaining";
            this.labelPartStockRemaining.Size = new System.Drawing.Size(88, 13);
            this.labelPartStockRemaining.TabIndex = 126;
            this.labelPartStockRemaining.Text = "Stock Remaining:";
            // 
            // labelPartStockRemainingUnit
            // 
            this.labelPartStockRemainingUnit.Location = new System.Drawing.Point(467, 254);
            this.labelPartStockRemainingUnit.Name = "labelPartStockRemainingUnit";
            this.labelPartStockRemainingUnit.Size = new System.Drawing.Size(56, 13);
            this.labelPartStockRemainingUnit.TabIndex = 127;
            // 
            // labelPartFromStock
            // 
            this.labelPartFromStock.AutoSize = true;
            this.labelPartFromStock.Location = new System.Drawing.Point(279, 233);
            this.labelPartFromStock.Name = "labelPartFromStock";
            this.labelPartFromStock.Size = new System.Drawing.Size(85, 13);
            this.labelPartFromStock.TabIndex = 125;
            this.labelPartFromStock.Text = "(Parts/Blank):";
            // 
            // doublePartNetWeight
            // 
            // 
            // 
            // 
            this.doublePartNetWeight.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doublePartNetWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doublePartNetWeight.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doublePartNetWeight.DisplayFormat = "0.0000";
            this.doublePartNetWeight.Increment = 1D;
            this.doublePartNetWeight.Location = new System.Drawing.Point(377, 209);
            this.doublePartNetWeight.Name = "doublePartNetWeight";
            this.doublePartNetWeight.Size = new System.Drawing.Size(85, 20);
            this.doublePartNetWeight.TabIndex = 124;
            // 
            // doublePartGrossWeight
            // 
            // 
            // 
            // 
            this.doublePartGrossWeight.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doublePartGrossWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doublePartGrossWeight.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doublePartGrossWeight.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.doublePartGrossWeight.DisabledForeColor = System.Drawing.Color.Black;
            this.doublePartGrossWeight.DisplayFormat = "0.0000";
            this.doublePartGrossWeight.Enabled = false;
            this.doublePartGrossWeight.Increment = 1D;
            this.doublePartGrossWeight.Location = new System.Drawing.Point(377, 188);
            this.doublePartGrossWeight.Name = "doublePartGrossWeight";
            this.doublePartGrossWeight.Size = new System.Drawing.Size(85, 20);
            this.doublePartGrossWeight.TabIndex = 123;
            // 
            // doublePartDim8
            // 
            // 
            // 
            // 
            this.doublePartDim8.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doublePartDim8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doublePartDim8.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doublePartDim8.DisplayFormat = "0.0000";
            this.doublePartDim8.Increment = 1D;
            this.doublePartDim8.Location = new System.Drawing.Point(405, 87);
            this.doublePartDim8.Name = "doublePartDim8";
            this.doublePartDim8.Size = new System.Drawing.Size(75, 20);
            this.doublePartDim8.TabIndex = 122;
            // 
            // doublePartDim7
            // 
            // 
            // 
            // 
            this.doublePartDim7.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doublePartDim7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doublePartDim7.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doublePartDim7.DisplayFormat = "0.0000";
            this.doublePartDim7.Increment = 1D;
            this.doublePartDim7.Location = new System.Drawing.Point(405, 66);
            this.doublePartDim7.Name = "doublePartDim7";
            this.doublePartDim7.Size = new System.Drawing.Size(75, 20);
            this.doublePartDim7.TabIndex = 121;
            // 
            // doublePartDim4
            // 
            // 
            // 
            // 
            this.doublePartDim4.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doublePartDim4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doublePartDim4.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doublePartDim4.DisplayFormat = "0.0000";
            this.doublePartDim4.Increment = 1D;
            this.doublePartDim4.Location = new System.Drawing.Point(405, 45);
            this.doublePartDim4.Name = "doublePartDim4";
            this.doublePartDim4.Size = new System.Drawing.Size(75, 20);
            this.doublePartDim4.TabIndex = 120;
            // 
            // doublePartDim3
            // 
            // 
            // 
            // 
            this.doublePartDim3.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doublePartDim3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doublePartDim3.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doublePartDim3.DisplayFormat = "0.0000";
            this.doublePartDim3.Increment = 1D;
            this.doublePartDim3.Location = new System.Drawing.Point(405, 24);
            this.doublePartDim3.Name = "doublePartDim3";
            this.doublePartDim3.Size = new System.Drawing.Size(75, 20);
            this.doublePartDim3.TabIndex = 119;
            // 
            // doublePartDim6
            // 
            // 
            // 
            // 
            this.doublePartDim6.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doublePartDim6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doublePartDim6.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doublePartDim6.DisplayFormat = "0.0000";
            this.doublePartDim6.Increment = 1D;
            this.doublePartDim6.Location = new System.Drawing.Point(135, 87);
            this.doublePartDim6.Name = "doublePartDim6";
            this.doublePartDim6.Size = new System.Drawing.Size(75, 20);
            this.doublePartDim6.TabIndex = 118;
            // 
            // doublePartDim5
            // 
            // 
            // 
            // 
            this.doublePartDim5.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doublePartDim5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doublePartDim5.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doublePartDim5.DisplayFormat = "0.0000";
            this.doublePartDim5.Increment = 1D;
            this.doublePartDim5.Location = new System.Drawing.Point(135, 66);
            this.doublePartDim5.Name = "doublePartDim5";
            this.doublePartDim5.Size = new System.Drawing.Size(75, 20);
            this.doublePartDim5.TabIndex = 116;
            // 
            // doublePartDim2
            // 
            // 
            // 
            // 
            this.doublePartDim2.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doublePartDim2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doublePartDim2.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doublePartDim2.DisplayFormat = "0.0000";
            this.doublePartDim2.Increment = 1D;
            this.doublePartDim2.Location = new System.Drawing.Point(135, 45);
            this.doublePartDim2.Name = "doublePartDim2";
            this.doublePartDim2.Size = new System.Drawing.Size(75, 20);
            this.doublePartDim2.TabIndex = 113;
            // 
            // doublePartDim1
            // 
            // 
            // 
            // 
            this.doublePartDim1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doublePartDim1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doublePartDim1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doublePartDim1.DisplayFormat = "0.0000";
            this.doublePartDim1.Increment = 1D;
            this.doublePartDim1.Location = new System.Drawing.Point(135, 24);
            this.doublePartDim1.Name = "doublePartDim1";
            this.doublePartDim1.Size = new System.Drawing.Size(75, 20);
            this.doublePartDim1.TabIndex = 112;
            // 
            // labelPartDim8
            // 
            this.labelPartDim8.AutoSize = true;
            this.labelPartDim8.Location = new System.Drawing.Point(280, 90);
            this.labelPartDim8.Name = "labelPartDim8";
            this.labelPartDim8.Size = new System.Drawing.Size(34, 13);
            this.labelPartDim8.TabIndex = 110;
            this.labelPartDim8.Text = "Mass:";
            // 
            // labelPartDim8Unit
            // 
            this.labelPartDim8Unit.Location = new System.Drawing.Point(485, 90);
            this.labelPartDim8Unit.Name = "labelPartDim8Unit";
            this.labelPartDim8Unit.Size = new System.Drawing.Size(56, 13);
            this.labelPartDim8Unit.TabIndex = 111;
            // 
            // labelPartDim6
            // 
            this.labelPartDim6.AutoSize = true;
            this.labelPartDim6.BackColor = System.Drawing.Color.Transparent;
            this.labelPartDim6.Location = new System.Drawing.Point(10, 90);
            this.labelPartDim6.Name = "labelPartDim6";
            this.labelPartDim6.Size = new System.Drawing.Size(34, 13);
            this.labelPartDim6.TabIndex = 108;
            this.labelPartDim6.Text = "Mass:";
            // 
            // labelPartDim6Unit
            // 
            this.labelPartDim6Unit.Location = new System.Drawing.Point(215, 90);
            this.labelPartDim6Unit.Name = "labelPartDim6Unit";
            this.labelPartDim6Unit.Size = new System.Drawing.Size(56, 13);
            this.labelPartDim6Unit.TabIndex = 109;
            // 
            // labelPartDim7
            // 
            this.labelPartDim7.AutoSize = true;
            this.labelPartDim7.Location = new System.Drawing.Point(280, 69);
            this.labelPartDim7.Name = "labelPartDim7";
            this.labelPartDim7.Size = new System.Drawing.Size(34, 13);
            this.labelPartDim7.TabIndex = 106;
            this.labelPartDim7.Text = "Mass:";
            // 
            // labelPartDim7Unit
            // 
            this.labelPartDim7Unit.Location = new System.Drawing.Point(485, 69);
            this.labelPartDim7Unit.Name = "labelPartDim7Unit";
            this.labelPartDim7Unit.Size = new System.Drawing.Size(56, 13);
            this.labelPartDim7Unit.TabIndex = 107;
            // 
            // labelPartDim5
            // 
            this.labelPartDim5.AutoSize = true;
            this.labelPartDim5.BackColor = System.Drawing.Color.Transparent;
            this.labelPartDim5.Location = new System.Drawing.Point(10, 69);
            this.labelPartDim5.Name = "labelPartDim5";
            this.labelPartDim5.Size = new System.Drawing.Size(34, 13);
            this.labelPartDim5.TabIndex = 104;
            this.labelPartDim5.Text = "Mass:";
            // 
            // labelPartDim5Unit
            // 
            this.labelPartDim5Unit.Location = new System.Drawing.Point(215, 69);
            this.labelPartDim5Unit.Name = "labelPartDim5Unit";
            this.labelPartDim5Unit.Size = new System.Drawing.Size(56, 13);
            this.labelPartDim5Unit.TabIndex = 105;
            // 
            // labelPartDim4
            // 
            this.labelPartDim4.AutoSize = true;
            this.labelPartDim4.Location = new System.Drawing.Point(280, 48);
            this.labelPartDim4.Name = "labelPartDim4";
            this.labelPartDim4.Size = new System.Drawing.Size(34, 13);
            this.labelPartDim4.TabIndex = 102;
            this.labelPartDim4.Text = "Mass:";
            // 
            // labelPartDim4Unit
            // 
            this.labelPartDim4Unit.Location = new System.Drawing.Point(485, 48);
            this.labelPartDim4Unit.Name = "labelPartDim4Unit";
            this.labelPartDim4Unit.Size = new System.Drawing.Size(56, 13);
            this.labelPartDim4Unit.TabIndex = 103;
            // 
            // labelPartDim2
            // 
            this.labelPartDim2.AutoSize = true;
            this.labelPartDim2.BackColor = System.Drawing.Color.Transparent;
            this.labelPartDim2.Location = new System.Drawing.Point(10, 48);
            this.labelPartDim2.Name = "labelPartDim2";
            this.labelPartDim2.Size = new System.Drawing.Size(34, 13);
            this.labelPartDim2.TabIndex = 100;
            this.labelPartDim2.Text = "S2 / Width:";
            // 
            // labelPartDim2Unit
            // 
            this.labelPartDim2Unit.Location = new System.Drawing.Point(215, 48);
            this.labelPartDim2Unit.Name = "labelPartDim2Unit";
            this.labelPartDim2Unit.Size = new System.Drawing.Size(56, 13);
            this.labelPartDim2Unit.TabIndex = 101;
            // 
            // labelPartNetWeight
            // 
            this.labelPartNetWeight.AutoSize = true;
            this.labelPartNetWeight.Location = new System.Drawing.Point(279, 212);
            this.labelPartNetWeight.Name = "labelPartNetWeight";
            this.labelPartNetWeight.Size = new System.Drawing.Size(83, 13);
            this.labelPartNetWeight.TabIndex = 97;
            this.labelPartNetWeight.Text = "Part Net Weight:";
            // 
            // labelPartNetWeightUnit
            // 
            this.labelPartNetWeightUnit.Location = new System.Drawing.Point(467, 212);
            this.labelPartNetWeightUnit.Name = "labelPartNetWeightUnit";
            this.labelPartNetWeightUnit.Size = new System.Drawing.Size(56, 13);
            this.labelPartNetWeightUnit.TabIndex = 98;
            // 
            // labelPartGrossWeight
            // 
            this.labelPartGrossWeight.AutoSize = true;
            this.labelPartGrossWeight.Location = new System.Drawing.Point(279, 191);
            this.labelPartGrossWeight.Name = "labelPartGrossWeight";
            this.labelPartGrossWeight.Size = new System.Drawing.Size(93, 13);
            this.labelPartGrossWeight.TabIndex = 95;
            this.labelPartGrossWeight.Text = "Part Gross Weight:";
            // 
            // labelPartGrossWeightUnit
            // 
            this.labelPartGrossWeightUnit.Location = new System.Drawing.Point(467, 191);
            this.labelPartGrossWeightUnit.Name = "labelPartGrossWeightUnit";
            this.labelPartGrossWeightUnit.Size = new System.Drawing.Size(56, 13);
            this.labelPartGrossWeightUnit.TabIndex = 96;
            // 
            // labelPartDim3
            // 
            this.labelPartDim3.AutoSize = true;
            this.labelPartDim3.Location = new System.Drawing.Point(280, 27);
            this.labelPartDim3.Name = "labelPartDim3";
            this.labelPartDim3.Size = new System.Drawing.Size(34, 13);
            this.labelPartDim3.TabIndex = 93;
            this.labelPartDim3.Text = "S3 / Thickness:";
            // 
            // labelPartDim3Unit
            // 
            this.labelPartDim3Unit.Location = new System.Drawing.Point(485, 27);
            this.labelPartDim3Unit.Name = "labelPartDim3Unit";
            this.labelPartDim3Unit.Size = new System.Drawing.Size(56, 13);
            this.labelPartDim3Unit.TabIndex = 94;
            // 
            // labelPartDim1
            // 
            this.labelPartDim1.AutoSize = true;
            this.labelPartDim1.BackColor = System.Drawing.Color.Transparent;
            this.labelPartDim1.Location = new System.Drawing.Point(10, 27);
            this.labelPartDim1.Name = "labelPartDim1";
            this.labelPartDim1.Size = new System.Drawing.Size(34, 13);
            this.labelPartDim1.TabIndex = 91;
            this.labelPartDim1.Text = "S1 / Diameter:";
            // 
            // labelPartDim1Unit
            // 
            this.labelPartDim1Unit.Location = new System.Drawing.Point(215, 27);
            this.labelPartDim1Unit.Name = "labelPartDim1Unit";
            this.labelPartDim1Unit.Size = new System.Drawing.Size(56, 13);
            this.labelPartDim1Unit.TabIndex = 92;
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2016;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(115)))), ((int)(((byte)(199))))));
            // 
            // textShape
            // 
            this.textShape.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.textShape.Border.Class = "TextBoxBorder";
            this.textShape.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textShape.DisabledBackColor = System.Drawing.Color.White;
            this.textShape.ForeColor = System.Drawing.Color.Black;
            this.textShape.Location = new System.Drawing.Point(134, 26);
            this.textShape.Name = "textShape";
            this.textShape.PreventEnterBeep = true;
            this.textShape.Size = new System.Drawing.Size(143, 20);
            this.textShape.TabIndex = 78;
            // 
            // labelMaterialName
            // 
            this.labelMaterialName.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelMaterialName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelMaterialName.Location = new System.Drawing.Point(334, 3);
            this.labelMaterialName.Name = "labelMaterialName";
            this.labelMaterialName.Size = new System.Drawing.Size(250, 20);
            this.labelMaterialName.TabIndex = 121;
            // 
            // groupBlank
            // 
            this.groupBlank.BackColor = System.Drawing.Color.Transparent;
            this.groupBlank.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBlank.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // 
            // 
            this.groupBlank.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupBlank.Location = new System.Drawing.Point(3, 212);
            this.groupBlank.Name = "groupBlank";
            this.groupBlank.Size = new System.Drawing.Size(557, 100);
            // 
            // 
            // 
            this.groupBlank.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.groupBlank.Style.BackColorGradientAngle = 90;
            this.groupBlank.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.groupBlank.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBlank.Style.BorderBottomWidth = 1;
            this.groupBlank.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.groupBlank.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBlank.Style.BorderLeftWidth = 1;
            this.groupBlank.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBlank.Style.BorderRightWidth = 1;
            this.groupBlank.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBlank.Style.BorderTopWidth = 1;
            this.groupBlank.Style.CornerDiameter = 4;
            this.groupBlank.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBlank.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupBlank.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.groupBlank.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBlank.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBlank.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBlank.TabIndex = 122;
            this.groupBlank.Text = "Blank";
            // 
            // PartMaterialStockControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBlank);
            this.Controls.Add(this.labelMaterialName);
            this.Controls.Add(this.textShape);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.comboShape);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.textMaterialNumber);
            this.Controls.Add(this.labelX1);
            this.Name = "PartMaterialStockControl";
            this.Size = new System.Drawing.Size(593, 670);
            this.Load += new System.EventHandler(this.PartMaterialStockControl_Load);
            this.groupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleStockWeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleStockWeightPer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleCrossArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleDensity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleStockLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleSDim3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleSDim2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleSDim1)).EndInit();
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleBlankWeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleBlankParts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartSurfaceArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartCrossSectionArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartCoverage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartUtilization)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartStockRemaining)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartFromStock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartNetWeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartGrossWeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartDim8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartDim7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartDim4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartDim3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartDim6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartDim5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartDim2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doublePartDim1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX textMaterialNumber;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboShape;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboStockUnit;
        private DevComponents.Editors.ComboItem combEnglish;
        private DevComponents.Editors.ComboItem combMetric;
        private DevComponents.Editors.DoubleInput doubleStockWeight;
        private DevComponents.Editors.DoubleInput doubleStockWeightPer;
        private DevComponents.Editors.DoubleInput doubleCrossArea;
        private DevComponents.Editors.DoubleInput doubleDensity;
        private DevComponents.Editors.DoubleInput doubleStockLength;
        private DevComponents.Editors.DoubleInput doubleSDim3;
        private DevComponents.Editors.DoubleInput doubleSDim2;
        private DevComponents.Editors.DoubleInput doubleSDim1;
        private System.Windows.Forms.Label labelCrossAreaUnit;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboPartUnit;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.DotNetBar.ButtonX buttonResetValues;
        private DevComponents.DotNetBar.Controls.TextBoxX textGrainDirection;
        private DevComponents.DotNetBar.LabelX labelGrainDirection;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboGrainDirection;
        private DevComponents.Editors.ComboItem comboNotSpecified;
        private DevComponents.Editors.ComboItem comboLength;
        private DevComponents.Editors.ComboItem comboWidth;
        private System.Windows.Forms.Label labelBlankWeightUnit;
        private DevComponents.Editors.DoubleInput doubleBlankWeight;
        private System.Windows.Forms.Label labelBlankWeight;
        private DevComponents.Editors.DoubleInput doubleBlankParts;
        private System.Windows.Forms.Label labelPartsPerBlank;
        private DevComponents.DotNetBar.LabelX labelPartProcess;
        private DevComponents.Editors.DoubleInput doublePartSurfaceArea;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboPartProcess;
        private DevComponents.Editors.ComboItem comboColdChamber;
        private DevComponents.Editors.ComboItem comboHotChamber;
        private DevComponents.Editors.DoubleInput doublePartVolume;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label labelPartSurfaceArea;
        private System.Windows.Forms.Label labelPartSurfaceAreaUnit;
        private System.Windows.Forms.Label labelPartVolume;
        private System.Windows.Forms.Label labelPartVolumeUnit;
        private DevComponents.Editors.DoubleInput doublePartCrossSectionArea;
        private DevComponents.Editors.DoubleInput doublePartCoverage;
        private System.Windows.Forms.Label labelPartCrossSectionArea;
        private System.Windows.Forms.Label labelPartCrossSectionAreaUnit;
        private System.Windows.Forms.Label labelPartCoverage;
        private System.Windows.Forms.Label labelPartCoverageUnit;
        private DevComponents.Editors.DoubleInput doublePartUtilization;
        private System.Windows.Forms.Label labelPartUtilization;
        private System.Windows.Forms.Label labelPartUtilizationUnit;
        private DevComponents.Editors.DoubleInput doublePartStockRemaining;
        private DevComponents.Editors.DoubleInput doublePartFromStock;
        private System.Windows.Forms.Label labelPartStockRemaining;
        private System.Windows.Forms.Label labelPartStockRemainingUnit;
        private System.Windows.Forms.Label labelPartFromStock;
        private DevComponents.Editors.DoubleInput doublePartNetWeight;
        private DevComponents.Editors.DoubleInput doublePartGrossWeight;
        private DevComponents.Editors.DoubleInput doublePartDim8;
        private DevComponents.Editors.DoubleInput doublePartDim7;
        private DevComponents.Editors.DoubleInput doublePartDim4;
        private DevComponents.Editors.DoubleInput doublePartDim3;
        private DevComponents.Editors.DoubleInput doublePartDim6;
        private DevComponents.Editors.DoubleInput doublePartDim5;
        private DevComponents.Editors.DoubleInput doublePartDim2;
        private DevComponents.Editors.DoubleInput doublePartDim1;
        private System.Windows.Forms.Label labelPartDim8;
        private System.Windows.Forms.Label labelPartDim8Unit;
        private System.Windows.Forms.Label labelPartDim6;
        private System.Windows.Forms.Label labelPartDim6Unit;
        private System.Windows.Forms.Label labelPartDim7;
        private System.Windows.Forms.Label labelPartDim7Unit;
        private System.Windows.Forms.Label labelPartDim5;
        private System.Windows.Forms.Label labelPartDim5Unit;
        private System.Windows.Forms.Label labelPartDim4;
        private System.Windows.Forms.Label labelPartDim4Unit;
        private System.Windows.Forms.Label labelPartDim2;
        private System.Windows.Forms.Label labelPartDim2Unit;
        private System.Windows.Forms.Label labelPartNetWeight;
        private System.Windows.Forms.Label labelPartNetWeightUnit;
        private System.Windows.Forms.Label labelPartGrossWeight;
        private System.Windows.Forms.Label labelPartGrossWeightUnit;
        private System.Windows.Forms.Label labelPartDim3;
        private System.Windows.Forms.Label labelPartDim3Unit;
        private System.Windows.Forms.Label labelPartDim1;
        private System.Windows.Forms.Label labelPartDim1Unit;
        private DevComponents.DotNetBar.Controls.TextBoxX textShape;
        private DevComponents.DotNetBar.LabelX labelSDim3;
        private DevComponents.DotNetBar.LabelX labelSDim2;
        private DevComponents.DotNetBar.LabelX labelSDim1;
        private DevComponents.DotNetBar.LabelX labelSDim1Unit;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelStockWeight;
        private DevComponents.DotNetBar.LabelX labelCrossArea;
        private DevComponents.DotNetBar.LabelX labelDensity;
        private DevComponents.DotNetBar.LabelX labelSWeightPer;
        private DevComponents.DotNetBar.LabelX labelSLength;
        private DevComponents.DotNetBar.LabelX labelMaterialName;
        private DevComponents.DotNetBar.LabelX labelMinimumLeftoverUnit;
        private DevComponents.DotNetBar.LabelX labelMinimumLeftover;
        private DevComponents.Editors.DoubleInput doubleInput1;
        private DevComponents.DotNetBar.LabelX labelWeightPerUnit;
        private DevComponents.DotNetBar.LabelX labelLengthUnit;
        private DevComponents.DotNetBar.LabelX labelSDim3Unit;
        private DevComponents.DotNetBar.LabelX labelSDim2Unit;
        private DevComponents.DotNetBar.LabelX labelWeightUnit;
        private DevComponents.DotNetBar.LabelX labelSurfaceAreaUnit;
        private DevComponents.DotNetBar.LabelX labelDensityUnit;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBlank;
        private System.Windows.Forms.HelpProvider helpProvider1;
    }
}
