using System.Drawing;
using System.Windows.Forms;

namespace RaldaRa;

partial class ModelControl
{
    private System.ComponentModel.IContainer components;
    private SplitContainer splitContainer1;
    private DevComponents.DotNetBar.Controls.TextBoxX textLaborCost;
    private Label labelLaborCost;
    private Label labelLaborTimeUnit;
    private DevComponents.DotNetBar.Controls.TextBoxX textLaborTime;
    private Label labelLaborTime;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkCountTool;
    private HelpProvider helpProvider1;
    private Label labelLaborCostUnit;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkNumberTools;
    private DevComponents.DotNetBar.Controls.TextBoxX textNumberTools;
    private Label labelNumberTools;
    private Label labelSetupTimeUnit;
    private DevComponents.DotNetBar.Controls.TextBoxX textSetupTime;
    private Label labelSetupTime;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkSetupTime;
    private DevExpress.XtraEditors.StyleController styleController1;
    private TextBox numberSample;
    private Label unitSample;
    private TextBox textSample;
    private Label labelSample;
    private ComboBox comboBoxSampleMS;
    private DoubleInputControl doubleSample;
    private DevExpress.Utils.ToolTipController toolTipController1;
    private GroupBox groupSample;
    private Label groupLabel;
    private Label groupUnit;
    private TextBox groupText;
    private TextBox textSampleTop;
    private ComboBox groupCombo;
    private Label label1;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        checkNumberTools = new DevComponents.DotNetBar.Controls.CheckBoxX();
        splitContainer1 = new SplitContainer();
        textSampleTop = new TextBox();
        groupSample = new GroupBox();
        label1 = new Label();
        groupCombo = new ComboBox();
        groupLabel = new Label();
        groupUnit = new Label();
        groupText = new TextBox();
        comboBoxSampleMS = new ComboBox();
        labelSample = new Label();
        unitSample = new Label();
        textSample = new TextBox();
        numberSample = new TextBox();
        checkSetupTime = new DevComponents.DotNetBar.Controls.CheckBoxX();
        textNumberTools = new DevComponents.DotNetBar.Controls.TextBoxX();
        labelNumberTools = new Label();
        labelSetupTimeUnit = new Label();
        textSetupTime = new DevComponents.DotNetBar.Controls.TextBoxX();
        labelSetupTime = new Label();
        labelLaborCostUnit = new Label();
        checkCountTool = new DevComponents.DotNetBar.Controls.CheckBoxX();
        textLaborCost = new DevComponents.DotNetBar.Controls.TextBoxX();
        labelLaborCost = new Label();
        labelLaborTimeUnit = new Label();
        textLaborTime = new DevComponents.DotNetBar.Controls.TextBoxX();
        labelLaborTime = new Label();
        helpProvider1 = new HelpProvider();
        styleController1 = new DevExpress.XtraEditors.StyleController(components);
        toolTipController1 = new DevExpress.Utils.ToolTipController(components);
        doubleSample = new DoubleInputControl();
        ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
        splitContainer1.Panel1.SuspendLayout();
        splitContainer1.Panel2.SuspendLayout();
        splitContainer1.SuspendLayout();
        groupSample.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)styleController1).BeginInit();
        SuspendLayout();
        // 
        // checkNumberTools
        // 
        checkNumberTools.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        checkNumberTools.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        checkNumberTools.Location = new Point(112, 7);
        checkNumberTools.Name = "";
        checkNumberTools.Size = new Size(13, 20);
        checkNumberTools.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
        checkNumberTools.TabIndex = 29;
        checkNumberTools.TabStop = false;
        checkNumberTools.TextVisible = false;
        checkNumberTools.Visible = false;
        checkNumberTools.CheckedChanged += checkNumberTools_CheckedChanged;
        // 
        // splitContainer1
        // 
        splitContainer1.BackColor = Color.Transparent;
        splitContainer1.Dock = DockStyle.Fill;
        splitContainer1.FixedPanel = FixedPanel.Panel2;
        splitContainer1.Location = new Point(0, 0);
        splitContainer1.Name = "";
        splitContainer1.Orientation = Orientation.Horizontal;
        splitContainer1.Panel1.BackColor = SystemColors.Control;
        splitContainer1.Panel1.Controls.Add(textSampleTop);
        splitContainer1.Panel1.Controls.Add(groupSample);
        splitContainer1.Panel1.Controls.Add(doubleSample);
        splitContainer1.Panel1.Controls.Add(comboBoxSampleMS);
        splitContainer1.Panel1.Controls.Add(labelSample);
        splitContainer1.Panel1.Controls.Add(unitSample);
        splitContainer1.Panel1.Controls.Add(textSample);
        splitContainer1.Panel1.Controls.Add(numberSample);
        splitContainer1.Panel2.BackColor = SystemColors.Control;
        splitContainer1.Panel2.Controls.Add(checkSetupTime);
        splitContainer1.Panel2.Controls.Add(checkNumberTools);
        splitContainer1.Panel2.Controls.Add(textNumberTools);
        splitContainer1.Panel2.Controls.Add(labelNumberTools);
        splitContainer1.Panel2.Controls.Add(labelSetupTimeUnit);
        splitContainer1.Panel2.Controls.Add(textSetupTime);
        splitContainer1.Panel2.Controls.Add(labelSetupTime);
        splitContainer1.Panel2.Controls.Add(labelLaborCostUnit);
        splitContainer1.Panel2.Controls.Add(checkCountTool);
        splitContainer1.Panel2.Controls.Add(textLaborCost);
        splitContainer1.Panel2.Controls.Add(labelLaborCost);
        splitContainer1.Panel2.Controls.Add(labelLaborTimeUnit);
        splitContainer1.Panel2.Controls.Add(textLaborTime);
        splitContainer1.Panel2.Controls.Add(labelLaborTime);
        splitContainer1.Size = new Size(480, 406);
        splitContainer1.SplitterDistance = 290;
        splitContainer1.TabIndex = 1;
        splitContainer1.TabStop = false;
        // 
        // textSampleTop
        // 
        textSampleTop.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        textSampleTop.Location = new Point(195, 5);
        textSampleTop.Name = "";
        textSampleTop.Size = new Size(200, 21);
        textSampleTop.TabIndex = 8;
        // 
        // groupSample
        // 
        groupSample.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        groupSample.BackColor = SystemColors.Control;
        groupSample.Controls.Add(label1);
        groupSample.Controls.Add(groupCombo);
        groupSample.Controls.Add(groupLabel);
        groupSample.Controls.Add(groupUnit);
        groupSample.Controls.Add(groupText);
        groupSample.Font = new Font("", 8.25f);
        groupSample.ForeColor = Color.FromArgb(36, 36, 36);
        groupSample.Location = new Point(7, 37);
        groupSample.Name = "";
        groupSample.Size = new Size(465, 80);
        groupSample.TabIndex = 7;
        groupSample.TabStop = false;
        groupSample.Text = "";
        // 
        // label1
        // 
        label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label1.AutoSize = true;
        label1.Location = new Point(394, 49);
        label1.Name = "";
        label1.Size = new Size(61, 13);
        label1.TabIndex = 9;
        label1.Text = "";
        // 
        // groupCombo
        // 
        groupCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        groupCombo.FormattingEnabled = true;
        groupCombo.Location = new Point(190, 45);
        groupCombo.Name = "";
        groupCombo.Size = new Size(200, 21);
        groupCombo.TabIndex = 8;
        // 
        // groupLabel
        // 
        groupLabel.AutoSize = true;
        groupLabel.Location = new Point(10, 24);
        groupLabel.Name = "";
        groupLabel.Size = new Size(35, 13);
        groupLabel.TabIndex = 7;
        groupLabel.Text = "";
        // 
        // groupUnit
        // 
        groupUnit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        groupUnit.AutoSize = true;
        groupUnit.Location = new Point(294, 24);
        groupUnit.Name = "";
        groupUnit.Size = new Size(26, 13);
        groupUnit.TabIndex = 6;
        groupUnit.Text = "";
        // 
        // groupText
        // 
        groupText.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        groupText.Location = new Point(190, 21);
        groupText.Name = "";
        groupText.Size = new Size(100, 21);
        groupText.TabIndex = 5;
        // 
        // comboBoxSampleMS
        // 
        comboBoxSampleMS.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        comboBoxSampleMS.FormattingEnabled = true;
        comboBoxSampleMS.Location = new Point(195, 178);
        comboBoxSampleMS.Name = "";
        comboBoxSampleMS.Size = new Size(200, 21);
        comboBoxSampleMS.TabIndex = 5;
        // 
        // labelSample
        // 
        labelSample.AutoSize = true;
        labelSample.Location = new Point(5, 157);
        labelSample.Name = "";
        labelSample.Size = new Size(35, 13);
        labelSample.TabIndex = 4;
        labelSample.Text = "";
        // 
        // unitSample
        // 
        unitSample.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        unitSample.AutoSize = true;
        unitSample.Location = new Point(298, 157);
        unitSample.Name = "";
        unitSample.Size = new Size(26, 13);
        unitSample.TabIndex = 2;
        unitSample.Text = "";
        // 
        // textSample
        // 
        textSample.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        textSample.Location = new Point(195, 130);
        textSample.Name = "";
        textSample.Size = new Size(200, 21);
        textSample.TabIndex = 1;
        // 
        // numberSample
        // 
        numberSample.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        numberSample.Location = new Point(195, 154);
        numberSample.Name = "";
        numberSample.Size = new Size(100, 21);
        numberSample.TabIndex = 0;
        // 
        // checkSetupTime
        // 
        checkSetupTime.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        checkSetupTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        checkSetupTime.Location = new Point(112, 37);
        checkSetupTime.Name = "";
        checkSetupTime.Size = new Size(13, 20);
        checkSetupTime.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
        checkSetupTime.TabIndex = 101;
        checkSetupTime.TabStop = false;
        checkSetupTime.TextVisible = false;
        checkSetupTime.Visible = false;
        checkSetupTime.CheckedChanged += checkSetupTime_CheckedChanged;
        // 
        // textNumberTools
        // 
        textNumberTools.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        textNumberTools.BackColor = Color.White;
        textNumberTools.Border.Class = "";
        textNumberTools.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        textNumberTools.DisabledBackColor = Color.White;
        textNumberTools.ForeColor = Color.Black;
        textNumberTools.Location = new Point(126, 7);
        textNumberTools.Name = "";
        textNumberTools.ReadOnly = true;
        textNumberTools.Size = new Size(100, 21);
        textNumberTools.TabIndex = 100;
        textNumberTools.TabStop = false;
        textNumberTools.TextAlign = HorizontalAlignment.Right;
        textNumberTools.Visible = false;
        textNumberTools.Leave += textNumberTools_Leave;
        // 
        // labelNumberTools
        // 
        labelNumberTools.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        labelNumberTools.AutoSize = true;
        labelNumberTools.Location = new Point(5, 11);
        labelNumberTools.Name = "";
        labelNumberTools.Size = new Size(85, 13);
        labelNumberTools.TabIndex = 27;
        labelNumberTools.Text = "";
        labelNumberTools.TextAlign = ContentAlignment.MiddleLeft;
        labelNumberTools.Visible = false;
        // 
        // labelSetupTimeUnit
        // 
        labelSetupTimeUnit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        labelSetupTimeUnit.AutoSize = true;
        labelSetupTimeUnit.Location = new Point(230, 41);
        labelSetupTimeUnit.Name = "";
        labelSetupTimeUnit.Size = new Size(34, 13);
        labelSetupTimeUnit.TabIndex = 26;
        labelSetupTimeUnit.Text = "";
        labelSetupTimeUnit.TextAlign = ContentAlignment.MiddleLeft;
        labelSetupTimeUnit.Visible = false;
        // 
        // textSetupTime
        // 
        textSetupTime.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        textSetupTime.BackColor = Color.White;
        textSetupTime.Border.Class = "";
        textSetupTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        textSetupTime.DisabledBackColor = Color.White;
        textSetupTime.ForeColor = Color.Black;
        textSetupTime.Location = new Point(126, 37);
        textSetupTime.Name = "";
        textSetupTime.ReadOnly = true;
        textSetupTime.Size = new Size(100, 21);
        textSetupTime.TabIndex = 25;
        textSetupTime.TabStop = false;
        textSetupTime.TextAlign = HorizontalAlignment.Right;
        textSetupTime.Visible = false;
        textSetupTime.Leave += textSetupTime_Leave;
        // 
        // labelSetupTime
        // 
        labelSetupTime.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        labelSetupTime.AutoSize = true;
        labelSetupTime.Location = new Point(5, 41);
        labelSetupTime.Name = "";
        labelSetupTime.Size = new Size(60, 13);
        labelSetupTime.TabIndex = 24;
        labelSetupTime.Text = "";
        labelSetupTime.TextAlign = ContentAlignment.MiddleLeft;
        labelSetupTime.Visible = false;
        // 
        // labelLaborCostUnit
        // 
        labelLaborCostUnit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        labelLaborCostUnit.AutoSize = true;
        labelLaborCostUnit.Location = new Point(230, 84);
        labelLaborCostUnit.Name = "";
        labelLaborCostUnit.Size = new Size(51, 13);
        labelLaborCostUnit.TabIndex = 23;
        labelLaborCostUnit.Text = "";
        labelLaborCostUnit.TextAlign = ContentAlignment.MiddleLeft;
        labelLaborCostUnit.Visible = false;
        // 
        // checkCountTool
        // 
        checkCountTool.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        checkCountTool.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        checkCountTool.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Right;
        checkCountTool.Location = new Point(363, 80);
        checkCountTool.Margin = new Padding(3, 13, 3, 3);
        checkCountTool.Name = "";
        checkCountTool.Size = new Size(73, 20);
        checkCountTool.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
        checkCountTool.TabIndex = 22;
        checkCountTool.TabStop = false;
        checkCountTool.Text = "";
        checkCountTool.Visible = false;
        // 
        // textLaborCost
        // 
        textLaborCost.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        textLaborCost.BackColor = Color.White;
        textLaborCost.Border.Class = "";
        textLaborCost.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        textLaborCost.DisabledBackColor = Color.White;
        textLaborCost.ForeColor = Color.Black;
        textLaborCost.Location = new Point(126, 81);
        textLaborCost.Name = "";
        textLaborCost.ReadOnly = true;
        textLaborCost.Size = new Size(100, 21);
        textLaborCost.TabIndex = 21;
        textLaborCost.TabStop = false;
        textLaborCost.TextAlign = HorizontalAlignment.Right;
        textLaborCost.Visible = false;
        // 
        // labelLaborCost
        // 
        labelLaborCost.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        labelLaborCost.AutoSize = true;
        labelLaborCost.Location = new Point(5, 85);
        labelLaborCost.Name = "";
        labelLaborCost.Size = new Size(59, 13);
        labelLaborCost.TabIndex = 20;
        labelLaborCost.Text = "";
        labelLaborCost.TextAlign = ContentAlignment.MiddleLeft;
        labelLaborCost.Visible = false;
        // 
        // labelLaborTimeUnit
        // 
        labelLaborTimeUnit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        labelLaborTimeUnit.AutoSize = true;
        labelLaborTimeUnit.Location = new Point(230, 63);
        labelLaborTimeUnit.Name = "";
        labelLaborTimeUnit.Size = new Size(41, 13);
        labelLaborTimeUnit.TabIndex = 19;
        labelLaborTimeUnit.Text = "";
        labelLaborTimeUnit.TextAlign = ContentAlignment.MiddleLeft;
        labelLaborTimeUnit.Visible = false;
        // 
        // textLaborTime
        // 
        textLaborTime.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        textLaborTime.BackColor = Color.White;
        textLaborTime.Border.Class = "";
        textLaborTime.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        textLaborTime.DisabledBackColor = Color.White;
        textLaborTime.ForeColor = Color.Black;
        textLaborTime.Location = new Point(126, 59);
        textLaborTime.Name = "";
        textLaborTime.ReadOnly = true;
        textLaborTime.Size = new Size(100, 21);
        textLaborTime.TabIndex = 18;
        textLaborTime.TabStop = false;
        textLaborTime.TextAlign = HorizontalAlignment.Right;
        textLaborTime.Visible = false;
        // 
        // labelLaborTime
        // 
        labelLaborTime.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        labelLaborTime.AutoSize = true;
        labelLaborTime.Location = new Point(5, 63);
        labelLaborTime.Name = "";
        labelLaborTime.Size = new Size(59, 13);
        labelLaborTime.TabIndex = 17;
        labelLaborTime.Text = "";
        labelLaborTime.TextAlign = ContentAlignment.MiddleLeft;
        labelLaborTime.Visible = false;
        // 
        // doubleSample
        // 
        doubleSample.AllowNegative = false;
        doubleSample.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        doubleSample.DisplayFormat = "";
        doubleSample.EnableFormula = false;
        doubleSample.Font = new Font("", 8.25f);
        doubleSample.IsInputReadOnly = false;
        doubleSample.Location = new Point(195, 202);
        doubleSample.MaxValue = 999999999999999.0;
        doubleSample.MinValue = 0.0;
        doubleSample.Name = "";
        doubleSample.ShowCheckBox = false;
        doubleSample.ShowZero = true;
        doubleSample.Size = new Size(100, 21);
        doubleSample.TabIndex = 6;
        doubleSample.Value = 0.0;
        // 
        // ModelControl
        // 
        AutoScaleDimensions = new SizeF(96f, 96f);
        AutoScaleMode = AutoScaleMode.Dpi;
        Controls.Add(splitContainer1);
        helpProvider1.SetHelpKeyword(this, "");
        helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
        Name = "";
        helpProvider1.SetShowHelp(this, true);
        Size = new Size(480, 406);
        Load += ModelControl_Load;
        Paint += ModelControl_Paint;
        splitContainer1.Panel1.ResumeLayout(false);
        splitContainer1.Panel1.PerformLayout();
        splitContainer1.Panel2.ResumeLayout(false);
        splitContainer1.Panel2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
        splitContainer1.ResumeLayout(false);
        groupSample.ResumeLayout(false);
        groupSample.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)styleController1).EndInit();
        ResumeLayout(false);
    }
}
