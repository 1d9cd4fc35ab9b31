using System.Windows.Forms;
namespace RaldaRa.Database
{
    public class PlantControl : UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        private HelpProvider helpProvider1;
        private DevComponents.Editors.DoubleInput doubleInput6;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.Editors.DoubleInput doubleInput5;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.Editors.DoubleInput doubleInput4;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.Editors.DoubleInput doubleInput3;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.Editors.DoubleInput doubleInput2;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.Editors.DoubleInput doubleInput1;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.Controls.TextBoxX textDateChanged;
        private DevComponents.DotNetBar.ButtonX buttonNote;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboFamily;
        private DevComponents.DotNetBar.LabelX labelDateChanged;
        private DevComponents.DotNetBar.ButtonX buttonOK;
        private DevComponents.Editors.DoubleInput doubleTimeValue;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.TextBoxX textDescription;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.TextBoxX textName;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX19;
        private DevComponents.Editors.DoubleInput doubleInput10;
        private DevComponents.DotNetBar.LabelX labelX18;
        private DevComponents.Editors.DoubleInput doubleInput9;
        private DevComponents.DotNetBar.LabelX labelX17;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx1;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.Editors.DoubleInput doubleInput7;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.Editors.DoubleInput doubleInput8;
        private DevComponents.DotNetBar.LabelX labelX14;
        private DevComponents.DotNetBar.LabelX labelX15;
        private DevComponents.DotNetBar.LabelX labelX16;
        private DevComponents.DotNetBar.LabelX labelX20;
        private DevComponents.Editors.DoubleInput doubleInput18;
        private DevComponents.DotNetBar.LabelX labelX35;
        private DevComponents.DotNetBar.Controls.SwitchButton checkIncludeFringe;
        private DevComponents.Editors.DoubleInput doubleInput11;
        private DevComponents.DotNetBar.LabelX labelX39;
        private DevComponents.DotNetBar.LabelX labelX45;
        private DevComponents.DotNetBar.SuperTabControl superTabControl1;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        private DevComponents.DotNetBar.SuperTabItem superTabItem1;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        private DevComponents.DotNetBar.SuperTabItem tabRates;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx2;
        private DevComponents.DotNetBar.LabelX labelX40;
        private DevComponents.DotNetBar.ButtonX buttonX3;
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl superGridControl1;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn1;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn2;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel3;
        private DevComponents.DotNetBar.LabelX labelX50;
        private DevComponents.DotNetBar.LabelX labelX51;
        private DevComponents.DotNetBar.LabelX labelX52;
        private DevComponents.DotNetBar.LabelX labelX67;
        private DevComponents.Editors.DoubleInput doubleInput12;
        private DevComponents.DotNetBar.LabelX labelX66;
        private DevComponents.DotNetBar.LabelX labelX53;
        private DevComponents.DotNetBar.LabelX labelX65;
        private DevComponents.Editors.DoubleInput doubleInput13;
        private DevComponents.Editors.DoubleInput doubleInput28;
        private DevComponents.DotNetBar.LabelX labelX54;
        private DevComponents.DotNetBar.LabelX labelX64;
        private DevComponents.Editors.DoubleInput doubleInput14;
        private DevComponents.DotNetBar.LabelX labelX63;
        private DevComponents.Editors.DoubleInput doubleInput15;
        private System.Windows.Forms.Label label2;
        private DevComponents.DotNetBar.LabelX labelX55;
        private DevComponents.DotNetBar.LabelX labelX62;
        private DevComponents.Editors.DoubleInput doubleInput16;
        private DevComponents.DotNetBar.LabelX labelX61;
        private DevComponents.Editors.DoubleInput doubleInput17;
        private DevComponents.Editors.DoubleInput doubleInput27;
        private DevComponents.DotNetBar.LabelX labelX56;
        private DevComponents.DotNetBar.LabelX labelX60;
        private DevComponents.Editors.DoubleInput doubleInput19;
        private DevComponents.DotNetBar.LabelX labelX59;
        private DevComponents.Editors.DoubleInput doubleInput20;
        private DevComponents.Editors.DoubleInput doubleInput26;
        private DevComponents.DotNetBar.LabelX labelX57;
        private DevComponents.Editors.DoubleInput doubleInput25;
        private DevComponents.Editors.DoubleInput doubleInput21;
        private DevComponents.Editors.DoubleInput doubleInput24;
        private DevComponents.Editors.DoubleInput doubleInput22;
        private DevComponents.Editors.DoubleInput doubleInput23;
        private DevComponents.DotNetBar.LabelX labelX58;
        private DevComponents.DotNetBar.SuperTabItem superTabItem2;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx3;
        private DevComponents.DotNetBar.LabelX labelX5;

        public PlantControl()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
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
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.doubleInput6 = new DevComponents.Editors.DoubleInput();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.doubleInput5 = new DevComponents.Editors.DoubleInput();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.doubleInput4 = new DevComponents.Editors.DoubleInput();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.doubleInput3 = new DevComponents.Editors.DoubleInput();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.doubleInput2 = new DevComponents.Editors.DoubleInput();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.doubleInput1 = new DevComponents.Editors.DoubleInput();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.textDateChanged = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonNote = new DevComponents.DotNetBar.ButtonX();
            this.comboFamily = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelDateChanged = new DevComponents.DotNetBar.LabelX();
            this.buttonOK = new DevComponents.DotNetBar.ButtonX();
            this.doubleTimeValue = new DevComponents.Editors.DoubleInput();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.textDescription = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.textName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX45 = new DevComponents.DotNetBar.LabelX();
            this.doubleInput11 = new DevComponents.Editors.DoubleInput();
            this.labelX39 = new DevComponents.DotNetBar.LabelX();
            this.checkIncludeFringe = new DevComponents.DotNetBar.Controls.SwitchButton();
            this.doubleInput18 = new DevComponents.Editors.DoubleInput();
            this.labelX20 = new DevComponents.DotNetBar.LabelX();
            this.labelX35 = new DevComponents.DotNetBar.LabelX();
            this.labelX15 = new DevComponents.DotNetBar.LabelX();
            this.doubleInput7 = new DevComponents.Editors.DoubleInput();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.labelX19 = new DevComponents.DotNetBar.LabelX();
            this.doubleInput10 = new DevComponents.Editors.DoubleInput();
            this.labelX18 = new DevComponents.DotNetBar.LabelX();
            this.doubleInput9 = new DevComponents.Editors.DoubleInput();
            this.labelX17 = new DevComponents.DotNetBar.LabelX();
            this.checkBoxX1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.comboBoxEx1 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.doubleInput8 = new DevComponents.Editors.DoubleInput();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.labelX16 = new DevComponents.DotNetBar.LabelX();
            this.superTabControl1 = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.comboBoxEx2 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX40 = new DevComponents.DotNetBar.LabelX();
            this.buttonX3 = new DevComponents.DotNetBar.ButtonX();
            this.superGridControl1 = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.gridColumn1 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn2 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.tabRates = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.superTabItem1 = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabItem2 = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel3 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.labelX50 = new DevComponents.DotNetBar.LabelX();
            this.labelX51 = new DevComponents.DotNetBar.LabelX();
            this.labelX52 = new DevComponents.DotNetBar.LabelX();
            this.doubleInput12 = new DevComponents.Editors.DoubleInput();
            this.labelX53 = new DevComponents.DotNetBar.LabelX();
            this.doubleInput13 = new DevComponents.Editors.DoubleInput();
            this.labelX54 = new DevComponents.DotNetBar.LabelX();
            this.doubleInput14 = new DevComponents.Editors.DoubleInput();
            this.doubleInput15 = new DevComponents.Editors.DoubleInput();
            this.labelX55 = new DevComponents.DotNetBar.LabelX();
            this.doubleInput16 = new DevComponents.Editors.DoubleInput();
            this.doubleInput17 = new DevComponents.Editors.DoubleInput();
            this.labelX56 = new DevComponents.DotNetBar.LabelX();
            this.doubleInput19 = new DevComponents.Editors.DoubleInput();
            this.doubleInput20 = new DevComponents.Editors.DoubleInput();
            this.labelX57 = new DevComponents.DotNetBar.LabelX();
            this.doubleInput21 = new DevComponents.Editors.DoubleInput();
            this.doubleInput22 = new DevComponents.Editors.DoubleInput();
            this.labelX58 = new DevComponents.DotNetBar.LabelX();
            this.doubleInput23 = new DevComponents.Editors.DoubleInput();
            this.doubleInput24 = new DevComponents.Editors.DoubleInput();
            this.doubleInput25 = new DevComponents.Editors.DoubleInput();
            this.doubleInput26 = new DevComponents.Editors.DoubleInput();
            this.labelX59 = new DevComponents.DotNetBar.LabelX();
            this.labelX60 = new DevComponents.DotNetBar.LabelX();
            this.doubleInput27 = new DevComponents.Editors.DoubleInput();
            this.labelX61 = new DevComponents.DotNetBar.LabelX();
            this.labelX62 = new DevComponents.DotNetBar.LabelX();
            this.label2 = new System.Windows.Forms.Label();
            this.labelX63 = new DevComponents.DotNetBar.LabelX();
            this.labelX64 = new DevComponents.DotNetBar.LabelX();
            this.doubleInput28 = new DevComponents.Editors.DoubleInput();
            this.labelX65 = new DevComponents.DotNetBar.LabelX();
            this.labelX66 = new DevComponents.DotNetBar.LabelX();
            this.labelX67 = new DevComponents.DotNetBar.LabelX();
            this.comboBoxEx3 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleTimeValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).BeginInit();
            this.superTabControl1.SuspendLayout();
            this.superTabControlPanel2.SuspendLayout();
            this.superTabControlPanel1.SuspendLayout();
            this.superTabControlPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput28)).BeginInit();
            this.SuspendLayout();
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(115)))), ((int)(((byte)(199))))));
            // 
            // doubleInput6
            // 
            // 
            // 
            // 
            this.doubleInput6.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput6.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput6.Increment = 1D;
            this.doubleInput6.Location = new System.Drawing.Point(202, 76);
            this.doubleInput6.MinValue = 0D;
            this.doubleInput6.Name = "doubleInput6";
            this.doubleInput6.Size = new System.Drawing.Size(70, 20);
            this.doubleInput6.TabIndex = 187;
            // 
            // labelX11
            // 
            this.labelX11.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.Location = new System.Drawing.Point(40, 76);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(139, 20);
            this.labelX11.TabIndex = 188;
            this.labelX11.Text = "Potencial de Colheita (t/ha.ano):";
            // 
            // doubleInput5
            // 
            // 
            // 
            // 
            this.doubleInput5.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput5.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput5.Increment = 1D;
            this.doubleInput5.Location = new System.Drawing.Point(202, 54);
            this.doubleInput5.MinValue = 0D;
            this.doubleInput5.Name = "doubleInput5";
            this.doubleInput5.Size = new System.Drawing.Size(70, 20);
            this.doubleInput5.TabIndex = 185;
            // 
            // labelX10
            // 
            this.labelX10.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(40, 54);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(139, 20);
            this.labelX10.TabIndex = 186;
            this.labelX10.Text = "Fração da Idade ao Qual Aplica;";
            // 
            // doubleInput4
            // 
            // 
            // 
            // 
            this.doubleInput4.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput4.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput4.Increment = 1D;
            this.doubleInput4.Location = new System.Drawing.Point(483, 76);
            this.doubleInput4.MinValue = 0D;
            this.doubleInput4.Name = "doubleInput4";
            this.doubleInput4.Size = new System.Drawing.Size(100, 20);
            this.doubleInput4.TabIndex = 183;
            // 
            // labelX9
            // 
            // 
            // 
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Location = new System.Drawing.Point(338, 76);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(139, 20);
            this.labelX9.TabIndex = 184;
            this.labelX9.Text = "Taxa Estabelecimentos (1/ano):";
            // 
            // doubleInput3
            // 
            // 
            // 
            // 
            this.doubleInput3.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput3.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput3.Increment = 1D;
            this.doubleInput3.Location = new System.Drawing.Point(483, 54);
            this.doubleInput3.MinValue = 0D;
            this.doubleInput3.Name = "doubleInput3";
            this.doubleInput3.Size = new System.Drawing.Size(100, 20);
            this.doubleInput3.TabIndex = 181;
            // 
            // labelX8
            // 
            // 
            // 
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(338, 54);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(139, 20);
            this.labelX8.TabIndex = 182;
            this.labelX8.Text = "Taxa Desenv. Estabelecimento (1/ano):";
            // 
            // doubleInput2
            // 
            // 
            // 
            // 
            this.doubleInput2.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput2.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput2.Increment = 1D;
            this.doubleInput2.Location = new System.Drawing.Point(202, 32);
            this.doubleInput2.MinValue = 0D;
            this.doubleInput2.Name = "doubleInput2";
            this.doubleInput2.Size = new System.Drawing.Size(70, 20);
            this.doubleInput2.TabIndex = 179;
            // 
            // labelX6
            // 
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(40, 32);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(139, 20);
            this.labelX6.TabIndex = 180;
            this.labelX6.Text = "Famílias Ligadas;";
            // 
            // doubleInput1
            // 
            // 
            // 
            // 
            this.doubleInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput1.Increment = 1D;
            this.doubleInput1.Location = new System.Drawing.Point(483, 98);
            this.doubleInput1.MinValue = 0D;
            this.doubleInput1.Name = "doubleInput1";
            this.doubleInput1.Size = new System.Drawing.Size(100, 20);
            this.doubleInput1.TabIndex = 177;
            // 
            // labelX4
            // 
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(338, 98);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(139, 20);
            this.labelX4.TabIndex = 178;
            this.labelX4.Text = "Gestão de Insecticidas (.. - ..):";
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
            this.textDateChanged.Location = new System.Drawing.Point(577, 443);
            this.textDateChanged.Name = "textDateChanged";
            this.textDateChanged.PreventEnterBeep = true;
            this.textDateChanged.Size = new System.Drawing.Size(104, 20);
            this.textDateChanged.TabIndex = 176;
            this.textDateChanged.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // buttonNote
            // 
            this.buttonNote.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNote.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonNote.Location = new System.Drawing.Point(606, 44);
            this.buttonNote.Name = "buttonNote";
            this.buttonNote.Size = new System.Drawing.Size(75, 23);
            this.buttonNote.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonNote.TabIndex = 169;
            this.buttonNote.Text = "&Nota";
            // 
            // comboFamily
            // 
            this.comboFamily.DisplayMember = "Text";
            this.comboFamily.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboFamily.ForeColor = System.Drawing.Color.Black;
            this.comboFamily.FormattingEnabled = true;
            this.comboFamily.ItemHeight = 14;
            this.comboFamily.Location = new System.Drawing.Point(78, 54);
            this.comboFamily.Name = "comboFamily";
            this.comboFamily.Size = new System.Drawing.Size(200, 20);
            this.comboFamily.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboFamily.TabIndex = 165;
            // 
            // labelDateChanged
            // 
            this.labelDateChanged.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDateChanged.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelDateChanged.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelDateChanged.Location = new System.Drawing.Point(577, 421);
            this.labelDateChanged.Name = "labelDateChanged";
            this.labelDateChanged.Size = new System.Drawing.Size(104, 20);
            this.labelDateChanged.TabIndex = 175;
            this.labelDateChanged.Text = "Última Actualização:";
            this.labelDateChanged.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // buttonOK
            // 
            this.buttonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonOK.Location = new System.Drawing.Point(606, 13);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonOK.TabIndex = 168;
            this.buttonOK.Text = "&Gravar";
            // 
            // doubleTimeValue
            // 
            // 
            // 
            // 
            this.doubleTimeValue.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleTimeValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleTimeValue.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleTimeValue.Increment = 1D;
            this.doubleTimeValue.Location = new System.Drawing.Point(483, 32);
            this.doubleTimeValue.MinValue = 0D;
            this.doubleTimeValue.Name = "doubleTimeValue";
            this.doubleTimeValue.Size = new System.Drawing.Size(100, 20);
            this.doubleTimeValue.TabIndex = 166;
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(338, 32);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(139, 20);
            this.labelX2.TabIndex = 173;
            this.labelX2.Text = "Sem Influência Para Cultura Desde:";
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
            this.textDescription.Location = new System.Drawing.Point(78, 32);
            this.textDescription.Name = "textDescription";
            this.textDescription.Size = new System.Drawing.Size(200, 20);
            this.textDescription.TabIndex = 164;
            // 
            // labelX3
            // 
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(10, 32);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(62, 20);
            this.labelX3.TabIndex = 171;
            this.labelX3.Text = "Descrição:";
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
            this.textName.Location = new System.Drawing.Point(78, 10);
            this.textName.Name = "textName";
            this.textName.Size = new System.Drawing.Size(200, 20);
            this.textName.TabIndex = 163;
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(10, 10);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(62, 20);
            this.labelX1.TabIndex = 170;
            this.labelX1.Text = "Nome:";
            // 
            // labelX7
            // 
            // 
            // 
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(10, 54);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(62, 20);
            this.labelX7.TabIndex = 172;
            this.labelX7.Text = "Família:";
            // 
            // labelX45
            // 
            this.labelX45.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX45.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX45.Location = new System.Drawing.Point(276, 214);
            this.labelX45.Name = "labelX45";
            this.labelX45.Size = new System.Drawing.Size(34, 20);
            this.labelX45.TabIndex = 254;
            this.labelX45.Text = "(°C)";
            // 
            // doubleInput11
            // 
            this.doubleInput11.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput11.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput11.Increment = 1D;
            this.doubleInput11.Location = new System.Drawing.Point(202, 214);
            this.doubleInput11.MinValue = 0D;
            this.doubleInput11.Name = "doubleInput11";
            this.doubleInput11.Size = new System.Drawing.Size(70, 20);
            this.doubleInput11.TabIndex = 252;
            // 
            // labelX39
            // 
            this.labelX39.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX39.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX39.Location = new System.Drawing.Point(40, 214);
            this.labelX39.Name = "labelX39";
            this.labelX39.Size = new System.Drawing.Size(139, 20);
            this.labelX39.TabIndex = 253;
            this.labelX39.Text = "Temperatura base:";
            // 
            // checkIncludeFringe
            // 
            // 
            // 
            // 
            this.checkIncludeFringe.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.checkIncludeFringe.Location = new System.Drawing.Point(202, 176);
            this.checkIncludeFringe.Name = "checkIncludeFringe";
            this.checkIncludeFringe.OffBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.checkIncludeFringe.OffText = "Não";
            this.checkIncludeFringe.OnText = "Sim";
            this.checkIncludeFringe.Size = new System.Drawing.Size(66, 20);
            this.checkIncludeFringe.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkIncludeFringe.TabIndex = 223;
            // 
            // doubleInput18
            // 
            this.doubleInput18.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput18.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput18.Increment = 1D;
            this.doubleInput18.Location = new System.Drawing.Point(202, 10);
            this.doubleInput18.MinValue = 0D;
            this.doubleInput18.Name = "doubleInput18";
            this.doubleInput18.Size = new System.Drawing.Size(70, 20);
            this.doubleInput18.TabIndex = 221;
            // 
            // labelX20
            // 
            this.labelX20.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX20.Location = new System.Drawing.Point(40, 176);
            this.labelX20.Name = "labelX20";
            this.labelX20.Size = new System.Drawing.Size(160, 20);
            this.labelX20.TabIndex = 199;
            this.labelX20.Text = "Incluir fimbria de produção:";
            // 
            // labelX35
            // 
            this.labelX35.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX35.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX35.Location = new System.Drawing.Point(40, 10);
            this.labelX35.Name = "labelX35";
            this.labelX35.Size = new System.Drawing.Size(139, 20);
            this.labelX35.TabIndex = 222;
            this.labelX35.Text = "Idade:";
            // 
            // labelX15
            // 
            this.labelX15.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX15.Location = new System.Drawing.Point(277, 128);
            this.labelX15.Name = "labelX15";
            this.labelX15.Size = new System.Drawing.Size(16, 20);
            this.labelX15.TabIndex = 197;
            this.labelX15.Text = "(%)";
            // 
            // doubleInput7
            // 
            this.doubleInput7.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput7.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput7.Increment = 1D;
            this.doubleInput7.Location = new System.Drawing.Point(202, 128);
            this.doubleInput7.MinValue = 0D;
            this.doubleInput7.Name = "doubleInput7";
            this.doubleInput7.Size = new System.Drawing.Size(70, 20);
            this.doubleInput7.TabIndex = 193;
            // 
            // labelX13
            // 
            this.labelX13.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.Location = new System.Drawing.Point(40, 128);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(160, 20);
            this.labelX13.TabIndex = 194;
            this.labelX13.Text = "Fração do stock inicial:";
            // 
            // labelX19
            // 
            this.labelX19.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX19.Location = new System.Drawing.Point(276, 154);
            this.labelX19.Name = "labelX19";
            this.labelX19.Size = new System.Drawing.Size(16, 20);
            this.labelX19.TabIndex = 199;
            this.labelX19.Text = "(%)";
            // 
            // doubleInput10
            // 
            // 
            // 
            // 
            this.doubleInput10.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput10.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput10.Increment = 1D;
            this.doubleInput10.Location = new System.Drawing.Point(202, 154);
            this.doubleInput10.MinValue = 0D;
            this.doubleInput10.Name = "doubleInput10";
            this.doubleInput10.Size = new System.Drawing.Size(70, 20);
            this.doubleInput10.TabIndex = 191;
            // 
            // labelX18
            // 
            this.labelX18.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX18.Location = new System.Drawing.Point(40, 154);
            this.labelX18.Name = "labelX18";
            this.labelX18.Size = new System.Drawing.Size(139, 20);
            this.labelX18.TabIndex = 192;
            this.labelX18.Text = "Eficiência de Recolha:";
            // 
            // doubleInput9
            // 
            this.doubleInput9.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput9.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput9.Increment = 1D;
            this.doubleInput9.Location = new System.Drawing.Point(202, 102);
            this.doubleInput9.MinValue = 0D;
            this.doubleInput9.Name = "doubleInput9";
            this.doubleInput9.Size = new System.Drawing.Size(70, 20);
            this.doubleInput9.TabIndex = 189;
            // 
            // labelX17
            // 
            this.labelX17.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX17.Location = new System.Drawing.Point(40, 102);
            this.labelX17.Name = "labelX17";
            this.labelX17.Size = new System.Drawing.Size(139, 20);
            this.labelX17.TabIndex = 190;
            this.labelX17.Text = "Desconto média Pesos:";
            // 
            // checkBoxX1
            // 
            this.checkBoxX1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // 
            // 
            this.checkBoxX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX1.Location = new System.Drawing.Point(284, 156);
            this.checkBoxX1.Name = "checkBoxX1";
            this.checkBoxX1.Size = new System.Drawing.Size(68, 23);
            this.checkBoxX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX1.TabIndex = 190;
            this.checkBoxX1.Text = "->";
            // 
            // comboBoxEx1
            // 
            this.comboBoxEx1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboBoxEx1.DisplayMember = "Text";
            this.comboBoxEx1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx1.ForeColor = System.Drawing.Color.Black;
            this.comboBoxEx1.FormattingEnabled = true;
            this.comboBoxEx1.ItemHeight = 14;
            this.comboBoxEx1.Location = new System.Drawing.Point(78, 156);
            this.comboBoxEx1.Name = "comboBoxEx1";
            this.comboBoxEx1.Size = new System.Drawing.Size(200, 20);
            this.comboBoxEx1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx1.TabIndex = 191;
            // 
            // labelX12
            // 
            this.labelX12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // 
            // 
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.Location = new System.Drawing.Point(10, 156);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(62, 20);
            this.labelX12.TabIndex = 192;
            this.labelX12.Text = "Local:";
            // 
            // doubleInput8
            // 
            this.doubleInput8.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput8.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput8.Increment = 1D;
            this.doubleInput8.Location = new System.Drawing.Point(483, 120);
            this.doubleInput8.MinValue = 0D;
            this.doubleInput8.Name = "doubleInput8";
            this.doubleInput8.Size = new System.Drawing.Size(100, 20);
            this.doubleInput8.TabIndex = 195;
            // 
            // labelX14
            // 
            // 
            // 
            // 
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX14.Location = new System.Drawing.Point(338, 120);
            this.labelX14.Name = "labelX14";
            this.labelX14.Size = new System.Drawing.Size(139, 20);
            this.labelX14.TabIndex = 196;
            this.labelX14.Text = "Despesa de Caminhada:";
            // 
            // labelX16
            // 
            // 
            // 
            // 
            this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX16.Location = new System.Drawing.Point(587, 120);
            this.labelX16.Name = "labelX16";
            this.labelX16.Size = new System.Drawing.Size(16, 20);
            this.labelX16.TabIndex = 198;
            this.labelX16.Text = "(%)";
            // 
            // superTabControl1
            // 
            this.superTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.superTabControl1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            // 
            // 
            // 
            this.superTabControl1.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.superTabControl1.ControlBox.MenuBox.Name = "";
            this.superTabControl1.ControlBox.Name = "";
            this.superTabControl1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabControl1.ControlBox.MenuBox,
            this.superTabControl1.ControlBox.CloseBox});
            this.superTabControl1.ControlBox.Visible = false;
            this.superTabControl1.Controls.Add(this.superTabControlPanel2);
            this.superTabControl1.Controls.Add(this.superTabControlPanel3);
            this.superTabControl1.Controls.Add(this.superTabControlPanel1);
            this.superTabControl1.ForeColor = System.Drawing.Color.Black;
            this.superTabControl1.Location = new System.Drawing.Point(10, 182);
            this.superTabControl1.Name = "superTabControl1";
            this.superTabControl1.ReorderTabsEnabled = false;
            this.superTabControl1.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.superTabControl1.SelectedTabIndex = 1;
            this.superTabControl1.Size = new System.Drawing.Size(446, 281);
            this.superTabControl1.TabFont = new System.Drawing.Font("Segoe UI", 8.25F);
            this.superTabControl1.TabIndex = 199;
            this.superTabControl1.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabItem1,
            this.superTabItem2,
            this.tabRates});
            this.superTabControl1.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.OneNote2007;
            this.superTabControl1.Text = "superTabControl1";
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.Controls.Add(this.comboBoxEx2);
            this.superTabControlPanel2.Controls.Add(this.labelX40);
            this.superTabControlPanel2.Controls.Add(this.buttonX3);
            this.superTabControlPanel2.Controls.Add(this.superGridControl1);
            this.superTabControlPanel2.Controls.Add(this.buttonX1);
            this.superTabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel2.Location = new System.Drawing.Point(0, 33);
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.Size = new System.Drawing.Size(446, 248);
            this.superTabControlPanel2.TabIndex = 0;
            this.superTabControlPanel2.TabItem = this.tabRates;
            // 
            // comboBoxEx2
            // 
            this.comboBoxEx2.DisplayMember = "Text";
            this.comboBoxEx2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx2.ForeColor = System.Drawing.Color.Black;
            this.comboBoxEx2.FormattingEnabled = true;
            this.comboBoxEx2.ItemHeight = 14;
            this.comboBoxEx2.Location = new System.Drawing.Point(108, 10);
            this.comboBoxEx2.Name = "comboBoxEx2";
            this.comboBoxEx2.Size = new System.Drawing.Size(152, 20);
            this.comboBoxEx2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx2.TabIndex = 308;
            // 
            // labelX40
            // 
            this.labelX40.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX40.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX40.Location = new System.Drawing.Point(40, 10);
            this.labelX40.Name = "labelX40";
            this.labelX40.Size = new System.Drawing.Size(62, 20);
            this.labelX40.TabIndex = 309;
            this.labelX40.Text = "Unidade:";
            // 
            // buttonX3
            // 
            this.buttonX3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX3.BackColor = System.Drawing.Color.Transparent;
            this.buttonX3.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.buttonX3.Image = global::RaldaRa.Properties.Resources.application_edit_filled_16;
            this.buttonX3.Location = new System.Drawing.Point(266, 10);
            this.buttonX3.Name = "buttonX3";
            this.buttonX3.Size = new System.Drawing.Size(20, 20);
            this.buttonX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX3.TabIndex = 310;
            this.buttonX3.TabStop = false;
            this.buttonX3.Tooltip = "Gerir unidades de quantidade";
            // 
            // superGridControl1
            // 
            this.superGridControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.superGridControl1.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.superGridControl1.ForeColor = System.Drawing.Color.Black;
            this.superGridControl1.LicenseKey = "YOUR-LICENSE-KEY";
            this.superGridControl1.Location = new System.Drawing.Point(40, 36);
            this.superGridControl1.Name = "superGridControl1";
            // 
            // 
            // 
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridColumn1);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridColumn2);
            this.superGridControl1.PrimaryGrid.MultiSelect = false;
            this.superGridControl1.PrimaryGrid.RowHeaderWidth = 0;
            this.superGridControl1.Size = new System.Drawing.Size(266, 172);
            this.superGridControl1.TabIndex = 307;
            this.superGridControl1.Text = "superGridControl1";
            // 
            // gridColumn1
            // 
            this.gridColumn1.AllowEdit = false;
            this.gridColumn1.AllowSelection = false;
            this.gridColumn1.HeaderText = "Cultura";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Width = 150;
            // 
            // gridColumn2
            // 
            this.gridColumn2.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.gridColumn2.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridDoubleInputEditControl);
            this.gridColumn2.HeaderText = "Stock Inicial";
            this.gridColumn2.Name = "gridColumn2";
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonX1.Location = new System.Drawing.Point(40, 214);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(75, 23);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.TabIndex = 311;
            this.buttonX1.Text = "Inicializar";
            // 
            // tabRates
            // 
            this.tabRates.AttachedControl = this.superTabControlPanel2;
            this.tabRates.GlobalItem = false;
            this.tabRates.Name = "tabRates";
            this.tabRates.Text = "Taxas";
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.Controls.Add(this.labelX45);
            this.superTabControlPanel1.Controls.Add(this.labelX35);
            this.superTabControlPanel1.Controls.Add(this.doubleInput11);
            this.superTabControlPanel1.Controls.Add(this.doubleInput5);
            this.superTabControlPanel1.Controls.Add(this.labelX39);
            this.superTabControlPanel1.Controls.Add(this.labelX10);
            this.superTabControlPanel1.Controls.Add(this.labelX11);
            this.superTabControlPanel1.Controls.Add(this.labelX6);
            this.superTabControlPanel1.Controls.Add(this.doubleInput6);
            this.superTabControlPanel1.Controls.Add(this.doubleInput2);
            this.superTabControlPanel1.Controls.Add(this.labelX17);
            this.superTabControlPanel1.Controls.Add(this.doubleInput9);
            this.superTabControlPanel1.Controls.Add(this.labelX18);
            this.superTabControlPanel1.Controls.Add(this.doubleInput10);
            this.superTabControlPanel1.Controls.Add(this.labelX19);
            this.superTabControlPanel1.Controls.Add(this.labelX13);
            this.superTabControlPanel1.Controls.Add(this.doubleInput7);
            this.superTabControlPanel1.Controls.Add(this.labelX15);
            this.superTabControlPanel1.Controls.Add(this.labelX20);
            this.superTabControlPanel1.Controls.Add(this.doubleInput18);
            this.superTabControlPanel1.Controls.Add(this.checkIncludeFringe);
            this.superTabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel1.Location = new System.Drawing.Point(0, 33);
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.Size = new System.Drawing.Size(446, 248);
            this.superTabControlPanel1.TabIndex = 1;
            this.superTabControlPanel1.TabItem = this.superTabItem1;
            // 
            // superTabItem1
            // 
            this.superTabItem1.AttachedControl = this.superTabControlPanel1;
            this.superTabItem1.GlobalItem = false;
            this.superTabItem1.Name = "superTabItem1";
            this.superTabItem1.Text = "Gerais";
            // 
            // superTabItem2
            // 
            this.superTabItem2.AttachedControl = this.superTabControlPanel3;
            this.superTabItem2.GlobalItem = false;
            this.superTabItem2.Name = "superTabItem2";
            this.superTabItem2.Text = "Efeitos";
            // 
            // superTabControlPanel3
            // 
            this.superTabControlPanel3.Controls.Add(this.labelX50);
            this.superTabControlPanel3.Controls.Add(this.labelX51);
            this.superTabControlPanel3.Controls.Add(this.labelX52);
            this.superTabControlPanel3.Controls.Add(this.labelX67);
            this.superTabControlPanel3.Controls.Add(this.doubleInput12);
            this.superTabControlPanel3.Controls.Add(this.labelX66);
            this.superTabControlPanel3.Controls.Add(this.labelX53);
            this.superTabControlPanel3.Controls.Add(this.labelX65);
            this.superTabControlPanel3.Controls.Add(this.doubleInput13);
            this.superTabControlPanel3.Controls.Add(this.doubleInput28);
            this.superTabControlPanel3.Controls.Add(this.labelX54);
            this.superTabControlPanel3.Controls.Add(this.labelX64);
            this.superTabControlPanel3.Controls.Add(this.doubleInput14);
            this.superTabControlPanel3.Controls.Add(this.labelX63);
            this.superTabControlPanel3.Controls.Add(this.doubleInput15);
            this.superTabControlPanel3.Controls.Add(this.label2);
            this.superTabControlPanel3.Controls.Add(this.labelX55);
            this.superTabControlPanel3.Controls.Add(this.labelX62);
            this.superTabControlPanel3.Controls.Add(this.doubleInput16);
            this.superTabControlPanel3.Controls.Add(this.labelX61);
            this.superTabControlPanel3.Controls.Add(this.doubleInput17);
            this.superTabControlPanel3.Controls.Add(this.doubleInput27);
            this.superTabControlPanel3.Controls.Add(this.labelX56);
            this.superTabControlPanel3.Controls.Add(this.labelX60);
            this.superTabControlPanel3.Controls.Add(this.doubleInput19);
            this.superTabControlPanel3.Controls.Add(this.labelX59);
            this.superTabControlPanel3.Controls.Add(this.doubleInput20);
            this.superTabControlPanel3.Controls.Add(this.doubleInput26);
            this.superTabControlPanel3.Controls.Add(this.labelX57);
            this.superTabControlPanel3.Controls.Add(this.doubleInput25);
            this.superTabControlPanel3.Controls.Add(this.doubleInput21);
            this.superTabControlPanel3.Controls.Add(this.doubleInput24);
            this.superTabControlPanel3.Controls.Add(this.doubleInput22);
            this.superTabControlPanel3.Controls.Add(this.doubleInput23);
            this.superTabControlPanel3.Controls.Add(this.labelX58);
            this.superTabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel3.Location = new System.Drawing.Point(0, 33);
            this.superTabControlPanel3.Name = "superTabControlPanel3";
            this.superTabControlPanel3.Size = new System.Drawing.Size(446, 248);
            this.superTabControlPanel3.TabIndex = 0;
            this.superTabControlPanel3.TabItem = this.superTabItem2;
            // 
            // labelX50
            // 
            this.labelX50.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX50.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX50.Location = new System.Drawing.Point(66, 212);
            this.labelX50.Name = "labelX50";
            this.labelX50.Size = new System.Drawing.Size(84, 20);
            this.labelX50.TabIndex = 251;
            this.labelX50.Text = "(Gerado)";
            this.labelX50.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelX51
            // 
            this.labelX51.BackColor = System.Drawing.Color.Gainsboro;
            // 
            // 
            // 
            this.labelX51.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX51.Location = new System.Drawing.Point(265, 10);
            this.labelX51.Name = "labelX51";
            this.labelX51.Size = new System.Drawing.Size(115, 15);
            this.labelX51.TabIndex = 250;
            this.labelX51.Text = "Ocultar";
            this.labelX51.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // labelX52
            // 
            this.labelX52.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX52.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX52.Location = new System.Drawing.Point(40, 164);
            this.labelX52.Name = "labelX52";
            this.labelX52.Size = new System.Drawing.Size(110, 20);
            this.labelX52.TabIndex = 219;
            this.labelX52.Text = "Efeito no Crescimento:";
            // 
            // doubleInput12
            // 
            this.doubleInput12.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput12.ButtonFreeText.Checked = true;
            this.doubleInput12.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput12.DisplayFormat = "B";
            this.doubleInput12.FreeTextEntryMode = true;
            this.doubleInput12.Increment = 1D;
            this.doubleInput12.Location = new System.Drawing.Point(265, 30);
            this.doubleInput12.LockUpdateChecked = false;
            this.doubleInput12.Name = "doubleInput12";
            this.doubleInput12.ShowCheckBox = true;
            this.doubleInput12.Size = new System.Drawing.Size(115, 20);
            this.doubleInput12.TabIndex = 240;
            // 
            // labelX53
            // 
            this.labelX53.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX53.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX53.Location = new System.Drawing.Point(40, 186);
            this.labelX53.Name = "labelX53";
            this.labelX53.Size = new System.Drawing.Size(110, 20);
            this.labelX53.TabIndex = 216;
            this.labelX53.Text = "Efeito na Pesos Totais:";
            // 
            // doubleInput13
            // 
            this.doubleInput13.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput13.ButtonFreeText.Checked = true;
            this.doubleInput13.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput13.DisplayFormat = "B";
            this.doubleInput13.FreeTextEntryMode = true;
            this.doubleInput13.Increment = 1D;
            this.doubleInput13.Location = new System.Drawing.Point(153, 54);
            this.doubleInput13.LockUpdateChecked = false;
            this.doubleInput13.Name = "doubleInput13";
            this.doubleInput13.ShowCheckBox = true;
            this.doubleInput13.Size = new System.Drawing.Size(72, 20);
            this.doubleInput13.TabIndex = 224;
            // 
            // labelX54
            // 
            this.labelX54.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX54.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX54.Location = new System.Drawing.Point(40, 142);
            this.labelX54.Name = "labelX54";
            this.labelX54.Size = new System.Drawing.Size(110, 20);
            this.labelX54.TabIndex = 213;
            this.labelX54.Text = "Efeito em ID a Inspecção:";
            // 
            // doubleInput14
            // 
            this.doubleInput14.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput14.ButtonFreeText.Checked = true;
            this.doubleInput14.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput14.DisplayFormat = "B";
            this.doubleInput14.FreeTextEntryMode = true;
            this.doubleInput14.Increment = 1D;
            this.doubleInput14.Location = new System.Drawing.Point(265, 184);
            this.doubleInput14.LockUpdateChecked = false;
            this.doubleInput14.Name = "doubleInput14";
            this.doubleInput14.ShowCheckBox = true;
            this.doubleInput14.Size = new System.Drawing.Size(115, 20);
            this.doubleInput14.TabIndex = 247;
            // 
            // doubleInput15
            // 
            this.doubleInput15.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput15.ButtonFreeText.Checked = true;
            this.doubleInput15.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput15.DisplayFormat = "B";
            this.doubleInput15.FreeTextEntryMode = true;
            this.doubleInput15.Increment = 1D;
            this.doubleInput15.Location = new System.Drawing.Point(153, 76);
            this.doubleInput15.LockUpdateChecked = false;
            this.doubleInput15.Name = "doubleInput15";
            this.doubleInput15.ShowCheckBox = true;
            this.doubleInput15.Size = new System.Drawing.Size(72, 20);
            this.doubleInput15.TabIndex = 225;
            // 
            // labelX55
            // 
            this.labelX55.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX55.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX55.Location = new System.Drawing.Point(40, 120);
            this.labelX55.Name = "labelX55";
            this.labelX55.Size = new System.Drawing.Size(110, 20);
            this.labelX55.TabIndex = 210;
            this.labelX55.Text = "Efeito em ID Fisiológica:";
            // 
            // doubleInput16
            // 
            this.doubleInput16.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput16.ButtonFreeText.Checked = true;
            this.doubleInput16.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput16.DisplayFormat = "B";
            this.doubleInput16.FreeTextEntryMode = true;
            this.doubleInput16.Increment = 1D;
            this.doubleInput16.Location = new System.Drawing.Point(265, 162);
            this.doubleInput16.LockUpdateChecked = false;
            this.doubleInput16.Name = "doubleInput16";
            this.doubleInput16.ShowCheckBox = true;
            this.doubleInput16.Size = new System.Drawing.Size(115, 20);
            this.doubleInput16.TabIndex = 246;
            // 
            // doubleInput17
            // 
            this.doubleInput17.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput17.ButtonFreeText.Checked = true;
            this.doubleInput17.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput17.DisplayFormat = "B";
            this.doubleInput17.FreeTextEntryMode = true;
            this.doubleInput17.Increment = 1D;
            this.doubleInput17.Location = new System.Drawing.Point(153, 98);
            this.doubleInput17.LockUpdateChecked = false;
            this.doubleInput17.Name = "doubleInput17";
            this.doubleInput17.ShowCheckBox = true;
            this.doubleInput17.Size = new System.Drawing.Size(72, 20);
            this.doubleInput17.TabIndex = 226;
            // 
            // labelX56
            // 
            this.labelX56.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX56.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX56.Location = new System.Drawing.Point(40, 98);
            this.labelX56.Name = "labelX56";
            this.labelX56.Size = new System.Drawing.Size(110, 20);
            this.labelX56.TabIndex = 207;
            this.labelX56.Text = "Efeito em ID Entrada:";
            // 
            // doubleInput19
            // 
            this.doubleInput19.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput19.ButtonFreeText.Checked = true;
            this.doubleInput19.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput19.DisplayFormat = "B";
            this.doubleInput19.FreeTextEntryMode = true;
            this.doubleInput19.Increment = 1D;
            this.doubleInput19.Location = new System.Drawing.Point(265, 140);
            this.doubleInput19.LockUpdateChecked = false;
            this.doubleInput19.Name = "doubleInput19";
            this.doubleInput19.ShowCheckBox = true;
            this.doubleInput19.Size = new System.Drawing.Size(115, 20);
            this.doubleInput19.TabIndex = 245;
            // 
            // doubleInput20
            // 
            this.doubleInput20.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput20.ButtonFreeText.Checked = true;
            this.doubleInput20.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput20.DisplayFormat = "B";
            this.doubleInput20.FreeTextEntryMode = true;
            this.doubleInput20.Increment = 1D;
            this.doubleInput20.Location = new System.Drawing.Point(153, 120);
            this.doubleInput20.LockUpdateChecked = false;
            this.doubleInput20.Name = "doubleInput20";
            this.doubleInput20.ShowCheckBox = true;
            this.doubleInput20.Size = new System.Drawing.Size(72, 20);
            this.doubleInput20.TabIndex = 227;
            // 
            // labelX57
            // 
            this.labelX57.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX57.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX57.Location = new System.Drawing.Point(40, 76);
            this.labelX57.Name = "labelX57";
            this.labelX57.Size = new System.Drawing.Size(110, 20);
            this.labelX57.TabIndex = 204;
            this.labelX57.Text = "Efeito em ID Aquecimento:";
            // 
            // doubleInput21
            // 
            this.doubleInput21.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput21.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput21.ButtonFreeText.Checked = true;
            this.doubleInput21.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput21.DisplayFormat = "B";
            this.doubleInput21.FreeTextEntryMode = true;
            this.doubleInput21.Increment = 1D;
            this.doubleInput21.Location = new System.Drawing.Point(265, 118);
            this.doubleInput21.LockUpdateChecked = false;
            this.doubleInput21.Name = "doubleInput21";
            this.doubleInput21.ShowCheckBox = true;
            this.doubleInput21.Size = new System.Drawing.Size(115, 20);
            this.doubleInput21.TabIndex = 244;
            // 
            // doubleInput22
            // 
            this.doubleInput22.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput22.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput22.ButtonFreeText.Checked = true;
            this.doubleInput22.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput22.DisplayFormat = "B";
            this.doubleInput22.FreeTextEntryMode = true;
            this.doubleInput22.Increment = 1D;
            this.doubleInput22.Location = new System.Drawing.Point(153, 142);
            this.doubleInput22.LockUpdateChecked = false;
            this.doubleInput22.Name = "doubleInput22";
            this.doubleInput22.ShowCheckBox = true;
            this.doubleInput22.Size = new System.Drawing.Size(72, 20);
            this.doubleInput22.TabIndex = 228;
            // 
            // labelX58
            // 
            this.labelX58.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX58.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX58.Location = new System.Drawing.Point(40, 54);
            this.labelX58.Name = "labelX58";
            this.labelX58.Size = new System.Drawing.Size(110, 20);
            this.labelX58.TabIndex = 201;
            this.labelX58.Text = "Efeito em ID final:";
            // 
            // doubleInput23
            // 
            this.doubleInput23.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput23.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput23.ButtonFreeText.Checked = true;
            this.doubleInput23.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput23.DisplayFormat = "B";
            this.doubleInput23.FreeTextEntryMode = true;
            this.doubleInput23.Increment = 1D;
            this.doubleInput23.Location = new System.Drawing.Point(265, 96);
            this.doubleInput23.LockUpdateChecked = false;
            this.doubleInput23.Name = "doubleInput23";
            this.doubleInput23.ShowCheckBox = true;
            this.doubleInput23.Size = new System.Drawing.Size(115, 20);
            this.doubleInput23.TabIndex = 243;
            // 
            // doubleInput24
            // 
            this.doubleInput24.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput24.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput24.ButtonFreeText.Checked = true;
            this.doubleInput24.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput24.DisplayFormat = "B";
            this.doubleInput24.FreeTextEntryMode = true;
            this.doubleInput24.Increment = 1D;
            this.doubleInput24.Location = new System.Drawing.Point(153, 164);
            this.doubleInput24.LockUpdateChecked = false;
            this.doubleInput24.Name = "doubleInput24";
            this.doubleInput24.ShowCheckBox = true;
            this.doubleInput24.Size = new System.Drawing.Size(72, 20);
            this.doubleInput24.TabIndex = 229;
            // 
            // doubleInput25
            // 
            this.doubleInput25.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput25.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput25.ButtonFreeText.Checked = true;
            this.doubleInput25.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput25.DisplayFormat = "B";
            this.doubleInput25.FreeTextEntryMode = true;
            this.doubleInput25.Increment = 1D;
            this.doubleInput25.Location = new System.Drawing.Point(153, 186);
            this.doubleInput25.LockUpdateChecked = false;
            this.doubleInput25.Name = "doubleInput25";
            this.doubleInput25.ShowCheckBox = true;
            this.doubleInput25.Size = new System.Drawing.Size(72, 20);
            this.doubleInput25.TabIndex = 230;
            // 
            // doubleInput26
            // 
            this.doubleInput26.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput26.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput26.ButtonFreeText.Checked = true;
            this.doubleInput26.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput26.DisplayFormat = "B";
            this.doubleInput26.FreeTextEntryMode = true;
            this.doubleInput26.Increment = 1D;
            this.doubleInput26.Location = new System.Drawing.Point(265, 74);
            this.doubleInput26.LockUpdateChecked = false;
            this.doubleInput26.Name = "doubleInput26";
            this.doubleInput26.ShowCheckBox = true;
            this.doubleInput26.Size = new System.Drawing.Size(115, 20);
            this.doubleInput26.TabIndex = 242;
            // 
            // labelX59
            // 
            this.labelX59.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX59.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX59.Location = new System.Drawing.Point(229, 54);
            this.labelX59.Name = "labelX59";
            this.labelX59.Size = new System.Drawing.Size(17, 20);
            this.labelX59.TabIndex = 231;
            this.labelX59.Text = "(%)";
            // 
            // labelX60
            // 
            this.labelX60.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX60.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX60.Location = new System.Drawing.Point(229, 76);
            this.labelX60.Name = "labelX60";
            this.labelX60.Size = new System.Drawing.Size(17, 20);
            this.labelX60.TabIndex = 232;
            this.labelX60.Text = "(%)";
            // 
            // doubleInput27
            // 
            this.doubleInput27.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput27.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput27.ButtonFreeText.Checked = true;
            this.doubleInput27.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput27.DisplayFormat = "B";
            this.doubleInput27.FreeTextEntryMode = true;
            this.doubleInput27.Increment = 1D;
            this.doubleInput27.Location = new System.Drawing.Point(265, 52);
            this.doubleInput27.LockUpdateChecked = false;
            this.doubleInput27.Name = "doubleInput27";
            this.doubleInput27.ShowCheckBox = true;
            this.doubleInput27.Size = new System.Drawing.Size(115, 20);
            this.doubleInput27.TabIndex = 241;
            // 
            // labelX61
            // 
            this.labelX61.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX61.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX61.Location = new System.Drawing.Point(229, 120);
            this.labelX61.Name = "labelX61";
            this.labelX61.Size = new System.Drawing.Size(17, 20);
            this.labelX61.TabIndex = 233;
            this.labelX61.Text = "(%)";
            // 
            // labelX62
            // 
            this.labelX62.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX62.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX62.Location = new System.Drawing.Point(229, 98);
            this.labelX62.Name = "labelX62";
            this.labelX62.Size = new System.Drawing.Size(17, 20);
            this.labelX62.TabIndex = 234;
            this.labelX62.Text = "(%)";
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Location = new System.Drawing.Point(265, 207);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(100, 0, 0, 0);
            this.label2.Size = new System.Drawing.Size(115, 2);
            this.label2.TabIndex = 249;
            // 
            // labelX63
            // 
            this.labelX63.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX63.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX63.Location = new System.Drawing.Point(229, 142);
            this.labelX63.Name = "labelX63";
            this.labelX63.Size = new System.Drawing.Size(17, 20);
            this.labelX63.TabIndex = 235;
            this.labelX63.Text = "(%)";
            // 
            // labelX64
            // 
            this.labelX64.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX64.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX64.Location = new System.Drawing.Point(229, 164);
            this.labelX64.Name = "labelX64";
            this.labelX64.Size = new System.Drawing.Size(17, 20);
            this.labelX64.TabIndex = 236;
            this.labelX64.Text = "(%)";
            // 
            // doubleInput28
            // 
            this.doubleInput28.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput28.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput28.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput28.DisplayFormat = "B";
            this.doubleInput28.Increment = 1D;
            this.doubleInput28.IsInputReadOnly = true;
            this.doubleInput28.Location = new System.Drawing.Point(265, 214);
            this.doubleInput28.Name = "doubleInput28";
            this.doubleInput28.Size = new System.Drawing.Size(115, 20);
            this.doubleInput28.TabIndex = 248;
            this.doubleInput28.TabStop = false;
            // 
            // labelX65
            // 
            this.labelX65.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX65.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX65.Location = new System.Drawing.Point(229, 186);
            this.labelX65.Name = "labelX65";
            this.labelX65.Size = new System.Drawing.Size(17, 20);
            this.labelX65.TabIndex = 237;
            this.labelX65.Text = "(%)";
            // 
            // labelX66
            // 
            this.labelX66.BackColor = System.Drawing.Color.Gainsboro;
            // 
            // 
            // 
            this.labelX66.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX66.Location = new System.Drawing.Point(153, 10);
            this.labelX66.Name = "labelX66";
            this.labelX66.Size = new System.Drawing.Size(72, 15);
            this.labelX66.TabIndex = 238;
            this.labelX66.Text = "Activar";
            this.labelX66.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // labelX67
            // 
            this.labelX67.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX67.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX67.Location = new System.Drawing.Point(40, 32);
            this.labelX67.Name = "labelX67";
            this.labelX67.Size = new System.Drawing.Size(110, 20);
            this.labelX67.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelX67.TabIndex = 239;
            this.labelX67.Text = "Efeito em % da Pesos Real:";
            // 
            // comboBoxEx3
            // 
            this.comboBoxEx3.DisplayMember = "Text";
            this.comboBoxEx3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx3.ForeColor = System.Drawing.Color.Black;
            this.comboBoxEx3.FormattingEnabled = true;
            this.comboBoxEx3.ItemHeight = 14;
            this.comboBoxEx3.Location = new System.Drawing.Point(78, 76);
            this.comboBoxEx3.Name = "comboBoxEx3";
            this.comboBoxEx3.Size = new System.Drawing.Size(200, 20);
            this.comboBoxEx3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx3.TabIndex = 200;
            // 
            // labelX5
            // 
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(10, 76);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(62, 20);
            this.labelX5.TabIndex = 201;
            this.labelX5.Text = "Formato:";
            // 
            // PlantControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBoxEx3);
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.superTabControl1);
            this.Controls.Add(this.labelX16);
            this.Controls.Add(this.doubleInput8);
            this.Controls.Add(this.labelX14);
            this.Controls.Add(this.comboBoxEx1);
            this.Controls.Add(this.labelX12);
            this.Controls.Add(this.checkBoxX1);
            this.Controls.Add(this.doubleInput4);
            this.Controls.Add(this.labelX9);
            this.Controls.Add(this.doubleInput3);
            this.Controls.Add(this.labelX8);
            this.Controls.Add(this.doubleInput1);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.textDateChanged);
            this.Controls.Add(this.buttonNote);
            this.Controls.Add(this.comboFamily);
            this.Controls.Add(this.labelDateChanged);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.doubleTimeValue);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.textDescription);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.textName);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.labelX7);
            this.Name = "PlantControl";
            this.Size = new System.Drawing.Size(691, 469);
            this.Load += new System.EventHandler(this.PlantControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleTimeValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).EndInit();
            this.superTabControl1.ResumeLayout(false);
            this.superTabControlPanel2.ResumeLayout(false);
            this.superTabControlPanel1.ResumeLayout(false);
            this.superTabControlPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput28)).EndInit();
            this.ResumeLayout(false);

        }
        void PlantControl_Load(object sender, System.EventArgs e) {
            styleManager1.ManagerStyle =
                (DevComponents.DotNetBar.eStyle)JalviNor.MyRegistry.SystemStyle;
        }
        #endregion
    }
}
