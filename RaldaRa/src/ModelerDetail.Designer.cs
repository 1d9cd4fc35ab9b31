using System.Drawing;
using System.Windows.Forms;

namespace RaldaRa
{
    public partial class ModelerDetail : UserControl
    {
        bool showSpeedFeed;
        bool showHorsepower;
        bool showCuttingTool;
        bool showCountAsTool;

        private System.ComponentModel.IContainer components = null;

        #region Control Destructor

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            styleManager1 = new DevComponents.DotNetBar.StyleManager();
            helpProvider1 = new HelpProvider();
            buttonOK = new DevComponents.DotNetBar.ButtonX();
            buttonCancel = new DevComponents.DotNetBar.ButtonX();
            buttonNote = new DevComponents.DotNetBar.ButtonX();
            buttonShowData = new DevComponents.DotNetBar.ButtonX();
            buttonDataNote = new DevComponents.DotNetBar.ButtonX();
            groupSpeedFeed = new DevComponents.DotNetBar.Controls.GroupPanel();
            labelX7 = new DevComponents.DotNetBar.LabelX();
            labelX9 = new DevComponents.DotNetBar.LabelX();
            labelX10 = new DevComponents.DotNetBar.LabelX();
            textBoxX7 = new DevComponents.DotNetBar.Controls.TextBoxX();
            labelX11 = new DevComponents.DotNetBar.LabelX();
            textBoxX8 = new DevComponents.DotNetBar.Controls.TextBoxX();
            unitIPM = new DevComponents.DotNetBar.LabelX();
            labelX6 = new DevComponents.DotNetBar.LabelX();
            labelIPM = new DevComponents.DotNetBar.LabelX();
            textBoxX5 = new DevComponents.DotNetBar.Controls.TextBoxX();
            labelX8 = new DevComponents.DotNetBar.LabelX();
            textBoxX6 = new DevComponents.DotNetBar.Controls.TextBoxX();
            groupHorsepower = new DevComponents.DotNetBar.Controls.GroupPanel();
            labelX4 = new DevComponents.DotNetBar.LabelX();
            textBoxX3 = new DevComponents.DotNetBar.Controls.TextBoxX();
            labelX5 = new DevComponents.DotNetBar.LabelX();
            textBoxX4 = new DevComponents.DotNetBar.Controls.TextBoxX();
            labelTimePer = new DevComponents.DotNetBar.LabelX();
            textTimePer = new DevComponents.DotNetBar.Controls.TextBoxX();
            labelTimePerUnit = new DevComponents.DotNetBar.LabelX();
            textCostPer = new DevComponents.DotNetBar.Controls.TextBoxX();
            labelCostPer = new DevComponents.DotNetBar.LabelX();
            checkCountTool = new DevComponents.DotNetBar.Controls.CheckBoxX();
            groupCuttingTool = new DevComponents.DotNetBar.Controls.GroupPanel();
            labelX3 = new DevComponents.DotNetBar.LabelX();
            labelX2 = new DevComponents.DotNetBar.LabelX();
            textBoxX2 = new DevComponents.DotNetBar.Controls.TextBoxX();
            labelX1 = new DevComponents.DotNetBar.LabelX();
            textBoxX1 = new DevComponents.DotNetBar.Controls.TextBoxX();
            groupSpeedFeed.SuspendLayout();
            groupHorsepower.SuspendLayout();
            groupCuttingTool.SuspendLayout();
            SuspendLayout();
            // 
            // styleManager1
            // 
            styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.OfficeMobile2014;
            styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(Color.White, Color.FromArgb(1, 115, 199));
            // 
            // buttonOK
            // 
            this.buttonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonOK.Location = new System.Drawing.Point(633, 5);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonCancel.Location = new System.Drawing.Point(633, 34);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            
            // 
            // buttonNote
            // 
            this.buttonNote.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonNote.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonNote.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonNote.Location = new System.Drawing.Point(633, 81);
            this.buttonNote.Name = "buttonNote";
            this.buttonNote.Size = new System.Drawing.Size(75, 23);
            this.buttonNote.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonNote.TabIndex = 2;
            this.buttonNote.Text = "Add Note ...";
            
            // 
            // buttonShowData
            // 
            this.buttonShowData.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonShowData.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonShowData.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonShowData.Location = new System.Drawing.Point(633, 110);
            this.buttonShowData.Name = "buttonShowData";
            this.buttonShowData.Size = new System.Drawing.Size(75, 23);
            this.buttonShowData.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonShowData.TabIndex = 3;
            this.buttonShowData.Text = "Show Data";
            
            // 
            // buttonDataNote
            // 
            this.buttonDataNote.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonDataNote.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonDataNote.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonDataNote.Location = new System.Drawing.Point(633, 139);
            this.buttonDataNote.Name = "buttonDataNote";
            this.buttonDataNote.Size = new System.Drawing.Size(75, 23);
            this.buttonDataNote.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonDataNote.TabIndex = 4;
            this.buttonDataNote.Text = "Data Note...";
            
            // 
            // groupSpeedFeed
            // 
            this.groupSpeedFeed.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.groupSpeedFeed.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupSpeedFeed.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupSpeedFeed.Controls.Add(this.labelX7);
            this.groupSpeedFeed.Controls.Add(this.labelX9);
            this.groupSpeedFeed.Controls.Add(this.labelX10);
            this.groupSpeedFeed.Controls.Add(this.textBoxX7);
            this.groupSpeedFeed.Controls.Add(this.labelX11);
            this.groupSpeedFeed.Controls.Add(this.textBoxX8);
            this.groupSpeedFeed.Controls.Add(this.unitIPM);
            this.groupSpeedFeed.Controls.Add(this.labelX6);
            this.groupSpeedFeed.Controls.Add(this.labelIPM);
            this.groupSpeedFeed.Controls.Add(this.textBoxX5);
            this.groupSpeedFeed.Controls.Add(this.labelX8);
            this.groupSpeedFeed.Controls.Add(this.textBoxX6);
            this.groupSpeedFeed.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupSpeedFeed.Location = new System.Drawing.Point(431, 5);
            this.groupSpeedFeed.Name = "groupSpeedFeed";
            this.groupSpeedFeed.Size = new System.Drawing.Size(195, 114);
            this.groupSpeedFeed.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupSpeedFeed.Style.BackColorGradientAngle = 90;
            this.groupSpeedFeed.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupSpeedFeed.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupSpeedFeed.Style.BorderBottomWidth = 1;
            this.groupSpeedFeed.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupSpeedFeed.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupSpeedFeed.Style.BorderLeftWidth = 1;
            this.groupSpeedFeed.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupSpeedFeed.Style.BorderRightWidth = 1;
            this.groupSpeedFeed.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupSpeedFeed.Style.BorderTopWidth = 1;
            this.groupSpeedFeed.Style.CornerDiameter = 4;
            this.groupSpeedFeed.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupSpeedFeed.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupSpeedFeed.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupSpeedFeed.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupSpeedFeed.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupSpeedFeed.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupSpeedFeed.TabIndex = 5;
            this.groupSpeedFeed.Text = "Speed && Feed";
            // 
            // labelX7
            // 
            this.labelX7.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelX7.BackColor = Color.Transparent;
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Font = new System.Drawing.Font("Segoe UI", 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelX7.Location = new System.Drawing.Point(128, 69);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(60, 20);
            this.labelX7.TabIndex = 25;
            this.labelX7.Text = "IPM";
            // 
            // labelX9
            // 
            this.labelX9.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelX9.BackColor = Color.Transparent;
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Font = new System.Drawing.Font("Segoe UI", 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelX9.Location = new System.Drawing.Point(128, 47);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(60, 20);
            this.labelX9.TabIndex = 24;
            this.labelX9.Text = "IPM";
            // 
            // labelX10
            // 
            this.labelX10.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelX10.BackColor = Color.Transparent;
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Font = new System.Drawing.Font("Segoe UI", 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelX10.Location = new System.Drawing.Point(1, 69);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(64, 20);
            this.labelX10.TabIndex = 23;
            this.labelX10.Text = "Ramp Feed";
            // 
            // textBoxX7
            // 
            this.textBoxX7.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.textBoxX7.Border.Class = "TextBoxBorder";
            this.textBoxX7.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX7.Location = new System.Drawing.Point(66, 69);
            this.textBoxX7.Name = "textBoxX7";
            this.textBoxX7.Size = new System.Drawing.Size(58, 20);
            this.textBoxX7.TabIndex = 22;
            
            // 
            // labelX11
            // 
            this.labelX11.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelX11.BackColor = Color.Transparent;
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.Font = new System.Drawing.Font("Segoe UI", 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelX11.Location = new System.Drawing.Point(1, 47);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(60, 20);
            this.labelX11.TabIndex = 21;
            this.labelX11.Text = "Plunge";
            // 
            // textBoxX8
            // 
            this.textBoxX8.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.textBoxX8.Border.Class = "TextBoxBorder";
            this.textBoxX8.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX8.Location = new System.Drawing.Point(66, 47);
            this.textBoxX8.Name = "textBoxX8";
            this.textBoxX8.Size = new System.Drawing.Size(58, 20);
            this.textBoxX8.TabIndex = 20;
            
            // 
            // unitIPM
            // 
            this.unitIPM.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.unitIPM.BackColor = Color.Transparent;
            this.unitIPM.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.unitIPM.Font = new System.Drawing.Font("Segoe UI", 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.unitIPM.Location = new System.Drawing.Point(128, 25);
            this.unitIPM.Name = "unitIPM";
            this.unitIPM.Size = new System.Drawing.Size(60, 20);
            this.unitIPM.TabIndex = 19;
            this.unitIPM.Text = "IPM";
            // 
            // labelX6
            // 
            this.labelX6.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelX6.BackColor = Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Font = new System.Drawing.Font("Segoe UI", 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelX6.Location = new System.Drawing.Point(128, 3);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(60, 20);
            this.labelX6.TabIndex = 18;
            this.labelX6.Text = "IPM";
            // 
            // labelIPM
            // 
            this.labelIPM.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelIPM.BackColor = Color.Transparent;
            this.labelIPM.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelIPM.Font = new System.Drawing.Font("Segoe UI", 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelIPM.Location = new System.Drawing.Point(1, 25);
            this.labelIPM.Name = "labelIPM";
            this.labelIPM.Size = new System.Drawing.Size(64, 20);
            this.labelIPM.TabIndex = 17;
            this.labelIPM.Text = "Square";
            // 
            // textBoxX5
            // 
            this.textBoxX5.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.textBoxX5.Border.Class = "TextBoxBorder";
            this.textBoxX5.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX5.Location = new System.Drawing.Point(66, 25);
            this.textBoxX5.Name = "textBoxX5";
            this.textBoxX5.Size = new System.Drawing.Size(58, 20);
            this.textBoxX5.TabIndex = 16;
            
            // 
            // labelX8
            // 
            this.labelX8.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelX8.BackColor = Color.Transparent;
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Font = new System.Drawing.Font("Segoe UI", 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelX8.Location = new System.Drawing.Point(1, 3);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(60, 20);
            this.labelX8.TabIndex = 15;
            this.labelX8.Text = "Speed";
            // 
            // textBoxX6
            // 
            this.textBoxX6.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.textBoxX6.Border.Class = "TextBoxBorder";
            this.textBoxX6.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX6.Location = new System.Drawing.Point(66, 3);
            this.textBoxX6.Name = "textBoxX6";
            this.textBoxX6.Size = new System.Drawing.Size(58, 20);
            this.textBoxX6.TabIndex = 14;
            
            // 
            // groupHorsepower
            // 
            this.groupHorsepower.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.groupHorsepower.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupHorsepower.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupHorsepower.Controls.Add(this.labelX4);
            this.groupHorsepower.Controls.Add(this.textBoxX3);
            this.groupHorsepower.Controls.Add(this.labelX5);
            this.groupHorsepower.Controls.Add(this.textBoxX4);
            this.groupHorsepower.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupHorsepower.Location = new System.Drawing.Point(431, 124);
            this.groupHorsepower.Name = "groupHorsepower";
            this.groupHorsepower.Size = new System.Drawing.Size(195, 70);
            this.groupHorsepower.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupHorsepower.Style.BackColorGradientAngle = 90;
            this.groupHorsepower.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupHorsepower.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupHorsepower.Style.BorderBottomWidth = 1;
            this.groupHorsepower.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupHorsepower.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupHorsepower.Style.BorderLeftWidth = 1;
            this.groupHorsepower.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupHorsepower.Style.BorderRightWidth = 1;
            this.groupHorsepower.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupHorsepower.Style.BorderTopWidth = 1;
            this.groupHorsepower.Style.CornerDiameter = 4;
            this.groupHorsepower.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupHorsepower.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupHorsepower.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupHorsepower.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupHorsepower.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupHorsepower.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupHorsepower.TabIndex = 6;
            this.groupHorsepower.Text = "Horsepower";
            // 
            // labelX4
            // 
            this.labelX4.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelX4.BackColor = Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Font = new System.Drawing.Font("Segoe UI", 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelX4.Location = new System.Drawing.Point(1, 25);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(64, 20);
            this.labelX4.TabIndex = 16;
            this.labelX4.Text = "Torque";
            // 
            // textBoxX3
            // 
            this.textBoxX3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.textBoxX3.Border.Class = "TextBoxBorder";
            this.textBoxX3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX3.Location = new System.Drawing.Point(66, 25);
            this.textBoxX3.Name = "textBoxX3";
            this.textBoxX3.Size = new System.Drawing.Size(58, 20);
            this.textBoxX3.TabIndex = 15;
            
            // 
            // labelX5
            // 
            this.labelX5.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelX5.BackColor = Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Font = new System.Drawing.Font("Segoe UI", 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelX5.Location = new System.Drawing.Point(1, 3);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(54, 20);
            this.labelX5.TabIndex = 14;
            this.labelX5.Text = "Power";
            // 
            // textBoxX4
            // 
            this.textBoxX4.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.textBoxX4.Border.Class = "TextBoxBorder";
            this.textBoxX4.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX4.Location = new System.Drawing.Point(66, 3);
            this.textBoxX4.Name = "textBoxX4";
            this.textBoxX4.Size = new System.Drawing.Size(58, 20);
            this.textBoxX4.TabIndex = 13;
            
            // 
            // labelTimePer
            // 
            this.labelTimePer.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelTimePer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelTimePer.Location = new System.Drawing.Point(5, 279);
            this.labelTimePer.Name = "labelTimePer";
            this.labelTimePer.Size = new System.Drawing.Size(85, 20);
            this.labelTimePer.TabIndex = 7;
            this.labelTimePer.Text = "Time / 1000 parts:";
            // 
            // textTimePer
            // 
            this.textTimePer.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.textTimePer.Border.Class = "TextBoxBorder";
            this.textTimePer.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textTimePer.Location = new System.Drawing.Point(96, 279);
            this.textTimePer.Name = "textTimePer";
            this.textTimePer.Size = new System.Drawing.Size(100, 20);
            this.textTimePer.TabIndex = 8;
            
            // 
            // labelTimePerUnit
            // 
            this.labelTimePerUnit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelTimePerUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelTimePerUnit.Location = new System.Drawing.Point(200, 279);
            this.labelTimePerUnit.Name = "labelTimePerUnit";
            this.labelTimePerUnit.Size = new System.Drawing.Size(85, 20);
            this.labelTimePerUnit.TabIndex = 9;
            this.labelTimePerUnit.Text = "Unit Minutes";
            // 
            // textCostPer
            // 
            this.textCostPer.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.textCostPer.Border.Class = "TextBoxBorder";
            this.textCostPer.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textCostPer.Location = new System.Drawing.Point(96, 305);
            this.textCostPer.Name = "textCostPer";
            this.textCostPer.Size = new System.Drawing.Size(100, 20);
            this.textCostPer.TabIndex = 11;
            
            // 
            // labelCostPer
            // 
            this.labelCostPer.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelCostPer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelCostPer.Location = new System.Drawing.Point(5, 305);
            this.labelCostPer.Name = "labelCostPer";
            this.labelCostPer.Size = new System.Drawing.Size(85, 20);
            this.labelCostPer.TabIndex = 10;
            this.labelCostPer.Text = "Cost / 1000 parts:";
            // 
            // checkCountTool
            // 
            this.checkCountTool.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.checkCountTool.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkCountTool.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Right;
            this.checkCountTool.Location = new System.Drawing.Point(608, 319);
            this.checkCountTool.Margin = new Padding(3, 13, 3, 3);
            this.checkCountTool.Name = "checkCountTool";
            this.checkCountTool.Size = new System.Drawing.Size(100, 23);
            this.checkCountTool.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkCountTool.TabIndex = 12;
            this.checkCountTool.Text = "Count as tool";
            // 
            // groupCuttingTool
            // 
            this.groupCuttingTool.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.groupCuttingTool.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupCuttingTool.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupCuttingTool.Controls.Add(this.labelX3);
            this.groupCuttingTool.Controls.Add(this.labelX2);
            this.groupCuttingTool.Controls.Add(this.textBoxX2);
            this.groupCuttingTool.Controls.Add(this.labelX1);
            this.groupCuttingTool.Controls.Add(this.textBoxX1);
            this.groupCuttingTool.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupCuttingTool.Location = new System.Drawing.Point(431, 200);
            this.groupCuttingTool.Name = "groupCuttingTool";
            this.groupCuttingTool.Size = new System.Drawing.Size(195, 70);
            this.groupCuttingTool.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupCuttingTool.Style.BackColorGradientAngle = 90;
            this.groupCuttingTool.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupCuttingTool.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCuttingTool.Style.BorderBottomWidth = 1;
            this.groupCuttingTool.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupCuttingTool.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCuttingTool.Style.BorderLeftWidth = 1;
            this.groupCuttingTool.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCuttingTool.Style.BorderRightWidth = 1;
            this.groupCuttingTool.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupCuttingTool.Style.BorderTopWidth = 1;
            this.groupCuttingTool.Style.CornerDiameter = 4;
            this.groupCuttingTool.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupCuttingTool.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupCuttingTool.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupCuttingTool.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupCuttingTool.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupCuttingTool.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupCuttingTool.TabIndex = 14;
            this.groupCuttingTool.Text = "Cutting Time";
            // 
            // labelX3
            // 
            this.labelX3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelX3.BackColor = Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Font = new System.Drawing.Font("Segoe UI", 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelX3.Location = new System.Drawing.Point(128, 3);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(60, 20);
            this.labelX3.TabIndex = 13;
            this.labelX3.Text = "Minutes";
            // 
            // labelX2
            // 
            this.labelX2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelX2.BackColor = Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Font = new System.Drawing.Font("Segoe UI", 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelX2.Location = new System.Drawing.Point(1, 25);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(64, 20);
            this.labelX2.TabIndex = 12;
            this.labelX2.Text = "Seconds per part";
            // 
            // textBoxX2
            // 
            this.textBoxX2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.textBoxX2.Border.Class = "TextBoxBorder";
            this.textBoxX2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX2.Location = new System.Drawing.Point(66, 25);
            this.textBoxX2.Name = "textBoxX2";
            this.textBoxX2.Size = new System.Drawing.Size(58, 20);
            this.textBoxX2.TabIndex = 11;
            
            // 
            // labelX1
            // 
            this.labelX1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelX1.BackColor = Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Font = new System.Drawing.Font("Segoe UI", 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelX1.Location = new System.Drawing.Point(1, 3);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(54, 20);
            this.labelX1.TabIndex = 10;
            this.labelX1.Text = "Time";
            // 
            // textBoxX1
            // 
            this.textBoxX1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.textBoxX1.Border.Class = "TextBoxBorder";
            this.textBoxX1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX1.Location = new System.Drawing.Point(66, 3);
            this.textBoxX1.Name = "textBoxX1";
            this.textBoxX1.Size = new System.Drawing.Size(58, 20);
            this.textBoxX1.TabIndex = 9;
            
            // 
            // ModelerDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupCuttingTool);
            this.Controls.Add(this.checkCountTool);
            this.Controls.Add(this.textCostPer);
            this.Controls.Add(this.labelCostPer);
            this.Controls.Add(this.labelTimePerUnit);
            this.Controls.Add(this.textTimePer);
            this.Controls.Add(this.labelTimePer);
            this.Controls.Add(this.groupHorsepower);
            this.Controls.Add(this.groupSpeedFeed);
            this.Controls.Add(this.buttonDataNote);
            this.Controls.Add(this.buttonShowData);
            this.Controls.Add(this.buttonNote);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Name = "ModelerDetail";
            this.Size = new System.Drawing.Size(714, 345);
            this.Load += new System.EventHandler(this.ModelerDetail_Load);
            groupSpeedFeed.ResumeLayout(false);
            groupHorsepower.ResumeLayout(false);
            groupCuttingTool.ResumeLayout(false);
            ResumeLayout(false);
        }


        private DevComponents.DotNetBar.StyleManager styleManager1;
        private HelpProvider helpProvider1;
        private DevComponents.DotNetBar.ButtonX buttonOK;
        private DevComponents.DotNetBar.ButtonX buttonCancel;
        private DevComponents.DotNetBar.ButtonX buttonNote;
        private DevComponents.DotNetBar.ButtonX buttonShowData;
        private DevComponents.DotNetBar.ButtonX buttonDataNote;
        private DevComponents.DotNetBar.Controls.GroupPanel groupSpeedFeed;
        private DevComponents.DotNetBar.Controls.GroupPanel groupHorsepower;
        private DevComponents.DotNetBar.LabelX labelTimePer;
        private DevComponents.DotNetBar.Controls.TextBoxX textTimePer;
        private DevComponents.DotNetBar.LabelX labelTimePerUnit;
        private DevComponents.DotNetBar.Controls.TextBoxX textCostPer;
        private DevComponents.DotNetBar.LabelX labelCostPer;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkCountTool;
        private DevComponents.DotNetBar.Controls.GroupPanel groupCuttingTool;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX7;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX8;
        private DevComponents.DotNetBar.LabelX unitIPM;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelIPM;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX5;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX6;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX3;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX4;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX1;
    }
}
