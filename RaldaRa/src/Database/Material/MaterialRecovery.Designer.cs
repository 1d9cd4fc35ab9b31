using System;
using System.Windows.Forms;
using JalviNor.Tables;

namespace RaldaRa.Database.Material
{
    public class MaterialRecovery : Form
    {
        private bool flagSaveData;
        private string defaultPlant;
        private string currentMaterial;
        private string currentPlant;
        private double currentValue;
        private int currentUnit;
        private readonly TableMaterialScrap tableMaterialScrap = new TableMaterialScrap();
        private bool showPlantControls = true;
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.AdvTree.AdvTree advTreeMaterial;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.AdvTree.AdvTree advTreePlant;
        private DevComponents.AdvTree.Node node2;
        private DevComponents.AdvTree.NodeConnector nodeConnector2;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private DevComponents.DotNetBar.LabelX labelPlant;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.ButtonX buttonMaterialAdd;
        private DevComponents.DotNetBar.ButtonX buttonMaterialDelete;
        private DevComponents.DotNetBar.ButtonX buttonPlantAdd;
        private DevComponents.DotNetBar.ButtonX buttonPlantDelete;
        private DevComponents.DotNetBar.Controls.TextBoxX textMaterialAdd;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        private DevComponents.Editors.DoubleInput doubleValue;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private DevComponents.DotNetBar.LabelX unitValue;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboUnit;
        private DevComponents.Editors.ComboItem comboEnglish;
        private DevComponents.Editors.ComboItem comboMetric;

        public MaterialRecovery()
        {
            InitializeComponent();
        }

         private void MaterialRecovery_Load(
            object sender,
            EventArgs e)
        {
            var tablePlant = new JalviNor.TablePlant();

            showPlantControls = tablePlant.ShowPlantControls();
            if (!showPlantControls)
            {
                labelPlant.Visible = false;
                advTreePlant.Visible = false;
                buttonPlantAdd.Visible = false;
                buttonPlantDelete.Visible = false;
            }

            defaultPlant = tablePlant.GetDefaultPlant();
            comboUnit.SelectedIndex = 0;
            _ = FillMaterialList();

            flagSaveData = true;
        }

        private void SetControls()
        {
            if (string.IsNullOrEmpty(textMaterialAdd.Text))
            {
                buttonMaterialAdd.Enabled = false;
            }
            else
            {
                buttonMaterialAdd.Enabled = true;
            }

            if (advTreeMaterial.Nodes.Count == 0)
            {
                buttonMaterialDelete.Enabled = false;
                buttonPlantAdd.Enabled = false;
            }
            else
            {
                buttonMaterialDelete.Enabled = true;
                buttonPlantAdd.Enabled = true;
            }

            if (advTreePlant.Nodes.Count == 0)
            {
                buttonPlantDelete.Enabled = false;
                doubleValue.Text = string.Empty;
                doubleValue.Enabled = false;
                comboUnit.Enabled = false;
            }
            else if (advTreePlant.Nodes.Count == 1)
            {
                buttonPlantDelete.Enabled = false;
                doubleValue.Enabled = true;
                comboUnit.Enabled = true;
            }
            else
            {
                buttonPlantDelete.Enabled = true;
                doubleValue.Enabled = true;
                comboUnit.Enabled = true;
            }

            if (currentUnit == 0)
            {
                unitValue.Text = "$/lb.";
            }
            else
            {
                unitValue.Text = "$/kg.";
            }
        }

        private bool FillMaterialList()
        {
            advTreeMaterial.Nodes.Clear();
            advTreePlant.Nodes.Clear();

            _ = tableMaterialScrap.FillTree_Material(advTreeMaterial);
            if (advTreeMaterial.Nodes.Count > 0)
            {
                advTreeMaterial.SelectedNode = advTreeMaterial.Nodes[0];
            }

            SetControls();

            return true;
        }

        private bool FillPlantList()
        {
            advTreePlant.Nodes.Clear();
            _ = tableMaterialScrap.FillTree_Plant(advTreePlant, currentMaterial);
            if (advTreePlant.Nodes.Count > 0)
            {
                advTreePlant.SelectedNode = advTreePlant.Nodes[0];
            }

            SetControls();

            return true;
        }

        private void ShowRate()
        {
            tableMaterialScrap.GetData(
                currentMaterial,
                currentPlant);
            currentValue = doubleValue.Value = tableMaterialScrap.ScrapPrice;
            currentUnit = tableMaterialScrap.UnitMeasure;
            comboUnit.SelectedIndex = currentUnit;
        }

        private void advTreeMaterial_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            _ = UpdateDatabase();

            var nd = advTreeMaterial.SelectedNode;
            currentMaterial = nd != null ? nd.Text : string.Empty;
            _ = FillPlantList();
        }

        private void advTreePlant_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            var nd = advTreePlant.SelectedNode;
            currentPlant = nd != null ? nd.Text : string.Empty;
            ShowRate();
            SetControls();
        }

        private void buttonMaterialAdd_Click(
            object sender,
            EventArgs e)
        {
            _ = UpdateDatabase();

            var materialText = textMaterialAdd.Text;
            var material = JalviNor.StringFunctions.ConvertToDoubleQuotes(materialText);

            var tableMaterial = new JalviNor.Table();
            var whereMaterial = $@"Part_Number = {material}";
            if (tableMaterial.GetSqlCount(
                @"Material",
                whereMaterial) > 0)
            {
                return;
            }

            if (string.IsNullOrEmpty(defaultPlant))
            {
                currentPlant = "Default";
            }
            else
            {
                currentPlant = defaultPlant;
            }

            currentMaterial = materialText;
            currentValue = 0.0;
            _ = UpdateDatabase();

            var newNode = new DevComponents.AdvTree.Node
            {
                Name = materialText,
                Text = materialText
            };

            var index = advTreeMaterial.Nodes.Add(newNode);
            advTreeMaterial.SelectedNode = advTreeMaterial.Nodes[index];
            advTreeMaterial.Nodes.Sort();
        }

        private void textMaterialAdd_TextChanged(
            object sender,
            EventArgs e)
        {
            SetControls();
        }

        private void buttonMaterialDelete_Click(
            object sender,
            EventArgs e)
        {
            tableMaterialScrap.DeleteMaterial(currentMaterial);
            currentMaterial = string.Empty;
            advTreeMaterial.SelectedNode.Remove();
            SetControls();
        }

        private void buttonPlantAdd_Click(
            object sender,
            EventArgs e)
        {
            _ = UpdateDatabase();

            var frm = new DatabaseSelect
            {
                DatabaseCode = 49,
                FormTitle = "Select plant"
            };

            frm.InitializeControl();

            if (frm.ShowDialog() == DialogResult.OK)
            {
                var plantText = frm.SelectedItem;
                var material = JalviNor.StringFunctions.ConvertToDoubleQuotes(currentMaterial);
                var plant = JalviNor.StringFunctions.ConvertToDoubleQuotes(plantText);

                var tablePlant = new JalviNor.Table();
                var wherePlant = $@"Part_Number = {material} AND Plant ={plant}";
                if (tablePlant.GetSqlCount(
                    @"Material",
                    wherePlant) > 0)
                {
                    return;
                }

                currentPlant = plantText;
                doubleValue.Value = currentValue = 0.0;
                _ = UpdateDatabase();

                var newNode = new DevComponents.AdvTree.Node
                {
                    Name = plantText,
                    Text = plantText
                };

                var index = advTreePlant.Nodes.Add(newNode);
                advTreePlant.SelectedNode = advTreePlant.Nodes[index];
                advTreePlant.Nodes.Sort();
                SetControls();
            }
        }

        private void buttonPlantDelete_Click(
            object sender,
            EventArgs e)
        {
            _ = tableMaterialScrap.DeletePlant(
                currentMaterial,
                currentPlant);
            advTreePlant.SelectedNode.Remove();
            SetControls();
        }

        private void doubleValue_Leave(
            object sender,
            EventArgs e)
        {
            currentValue = doubleValue.Value;
            _ = UpdateDatabase();
        }

        private void comboUnit_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            if (currentUnit == comboUnit.SelectedIndex)
            {
                return;
            }

            currentUnit = comboUnit.SelectedIndex;
            SetControls();
            _ = UpdateDatabase();
        }

        private bool UpdateDatabase()
        {
            if (flagSaveData)
            {
                if (!string.IsNullOrEmpty(currentMaterial))
                {
                    if (!tableMaterialScrap.SaveData(
                        currentMaterial,
                        currentPlant,
                        currentValue,
                        currentUnit))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private void MaterialRecovery_FormClosing(
            object sender,
            FormClosingEventArgs e)
        {
            _ = UpdateDatabase();
        }

        private void MaterialRecovery_Leave(
            object sender,
            EventArgs e)
        {
            _ = UpdateDatabase();
        }

        private void doubleValue_ValueChanged(
            object sender,
            EventArgs e)
        {
            currentValue = doubleValue.Value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            labelX1 = new DevComponents.DotNetBar.LabelX();
            advTreeMaterial = new DevComponents.AdvTree.AdvTree();
            node1 = new DevComponents.AdvTree.Node();
            nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            advTreePlant = new DevComponents.AdvTree.AdvTree();
            node2 = new DevComponents.AdvTree.Node();
            nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
            elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            labelPlant = new DevComponents.DotNetBar.LabelX();
            buttonMaterialAdd = new DevComponents.DotNetBar.ButtonX();
            buttonMaterialDelete = new DevComponents.DotNetBar.ButtonX();
            buttonPlantAdd = new DevComponents.DotNetBar.ButtonX();
            buttonPlantDelete = new DevComponents.DotNetBar.ButtonX();
            textMaterialAdd = new DevComponents.DotNetBar.Controls.TextBoxX();
            styleManager1 = new DevComponents.DotNetBar.StyleManager(components);
            helpProvider1 = new System.Windows.Forms.HelpProvider();
            labelX2 = new DevComponents.DotNetBar.LabelX();
            doubleValue = new DevComponents.Editors.DoubleInput();
            unitValue = new DevComponents.DotNetBar.LabelX();
            labelX4 = new DevComponents.DotNetBar.LabelX();
            comboUnit = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            comboEnglish = new DevComponents.Editors.ComboItem();
            comboMetric = new DevComponents.Editors.ComboItem();
            ((System.ComponentModel.ISupportInitialize)advTreeMaterial).BeginInit();
            ((System.ComponentModel.ISupportInitialize)advTreePlant).BeginInit();
            ((System.ComponentModel.ISupportInitialize)doubleValue).BeginInit();
            SuspendLayout();
            // 
            // labelX1
            // 
            labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX1.Location = new System.Drawing.Point(10, 10);
            labelX1.Name = "labelX1";
            labelX1.Size = new System.Drawing.Size(75, 20);
            labelX1.TabIndex = 0;
            labelX1.Text = "Materials";
            // 
            // advTreeMaterial
            // 
            advTreeMaterial.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            advTreeMaterial.BackColor = System.Drawing.SystemColors.Window;
            advTreeMaterial.BackgroundStyle.Class = "TreeBorderKey";
            advTreeMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            advTreeMaterial.ColumnsVisible = false;
            advTreeMaterial.DragDropEnabled = false;
            advTreeMaterial.DragDropNodeCopyEnabled = false;
            advTreeMaterial.ExpandWidth = 0;
            advTreeMaterial.Indent = 0;
            advTreeMaterial.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            advTreeMaterial.Location = new System.Drawing.Point(10, 33);
            advTreeMaterial.MultiNodeDragCountVisible = false;
            advTreeMaterial.MultiNodeDragDropAllowed = false;
            advTreeMaterial.Name = "advTreeMaterial";
            advTreeMaterial.Nodes.AddRange(new DevComponents.AdvTree.Node[] { node1 });
            advTreeMaterial.NodesConnector = nodeConnector1;
            advTreeMaterial.NodeStyle = elementStyle1;
            advTreeMaterial.PathSeparator = ";";
            advTreeMaterial.SelectionFocusAware = false;
            advTreeMaterial.Size = new System.Drawing.Size(196, 150);
            advTreeMaterial.Styles.Add(elementStyle1);
            advTreeMaterial.TabIndex = 1;
            advTreeMaterial.Text = "advTree1";
            advTreeMaterial.SelectedIndexChanged += advTreeMaterial_SelectedIndexChanged;
            // 
            // node1
            // 
            node1.Expanded = true;
            node1.Name = "Node1";
            node1.Text = "Node1";
            // 
            // nodeConnector1
            // 
            nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            elementStyle1.Name = "TreeStyleEven";
            elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // advTreePlant
            // 
            advTreePlant.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            advTreePlant.BackColor = System.Drawing.SystemColors.Window;
            advTreePlant.BackgroundStyle.Class = "TreeBorderKey";
            advTreePlant.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            advTreePlant.ColumnsVisible = false;
            advTreePlant.DragDropEnabled = false;
            advTreePlant.DragDropNodeCopyEnabled = false;
            advTreePlant.ExpandWidth = 0;
            advTreePlant.Indent = 0;
            advTreePlant.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            advTreePlant.Location = new System.Drawing.Point(221, 33);
            advTreePlant.MultiNodeDragCountVisible = false;
            advTreePlant.MultiNodeDragDropAllowed = false;
            advTreePlant.Name = "advTreePlant";
            advTreePlant.Nodes.AddRange(new DevComponents.AdvTree.Node[] { node2 });
            advTreePlant.NodesConnector = nodeConnector2;
            advTreePlant.NodeStyle = elementStyle2;
            advTreePlant.PathSeparator = ";";
            advTreePlant.SelectionFocusAware = false;
            advTreePlant.Size = new System.Drawing.Size(196, 150);
            advTreePlant.Styles.Add(elementStyle2);
            advTreePlant.TabIndex = 4;
            advTreePlant.Text = "advTree2";
            advTreePlant.SelectedIndexChanged += advTreePlant_SelectedIndexChanged;
            // 
            // node2
            // 
            node2.Expanded = true;
            node2.Name = "Node1";
            node2.Text = "Node1";
            // 
            // nodeConnector2
            // 
            nodeConnector2.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle2
            // 
            elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            elementStyle2.Name = "elementStyle1";
            elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // labelPlant
            // 
            labelPlant.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelPlant.Location = new System.Drawing.Point(221, 10);
            labelPlant.Name = "labelPlant";
            labelPlant.Size = new System.Drawing.Size(75, 20);
            labelPlant.TabIndex = 3;
            labelPlant.Text = "Plants";
            // 
            // buttonMaterialAdd
            // 
            buttonMaterialAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            buttonMaterialAdd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonMaterialAdd.BackColor = System.Drawing.Color.Transparent;
            buttonMaterialAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            buttonMaterialAdd.FocusCuesEnabled = false;
            buttonMaterialAdd.Image = Properties.Resources.green_cross_filled_16;
            buttonMaterialAdd.Location = new System.Drawing.Point(10, 186);
            buttonMaterialAdd.Name = "buttonMaterialAdd";
            buttonMaterialAdd.Size = new System.Drawing.Size(20, 20);
            buttonMaterialAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            buttonMaterialAdd.TabIndex = 102;
            buttonMaterialAdd.TabStop = false;
            buttonMaterialAdd.Click += buttonMaterialAdd_Click;
            // 
            // buttonMaterialDelete
            // 
            buttonMaterialDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            buttonMaterialDelete.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonMaterialDelete.BackColor = System.Drawing.Color.Transparent;
            buttonMaterialDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            buttonMaterialDelete.FocusCuesEnabled = false;
            buttonMaterialDelete.Image = Properties.Resources.red_cross_filled_16;
            buttonMaterialDelete.Location = new System.Drawing.Point(186, 12);
            buttonMaterialDelete.Name = "buttonMaterialDelete";
            buttonMaterialDelete.Size = new System.Drawing.Size(20, 20);
            buttonMaterialDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            buttonMaterialDelete.TabIndex = 101;
            buttonMaterialDelete.TabStop = false;
            buttonMaterialDelete.Click += buttonMaterialDelete_Click;
            // 
            // buttonPlantAdd
            // 
            buttonPlantAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            buttonPlantAdd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonPlantAdd.BackColor = System.Drawing.Color.Transparent;
            buttonPlantAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            buttonPlantAdd.FocusCuesEnabled = false;
            buttonPlantAdd.Image = Properties.Resources.green_cross_filled_16;
            buttonPlantAdd.Location = new System.Drawing.Point(377, 10);
            buttonPlantAdd.Name = "buttonPlantAdd";
            buttonPlantAdd.Size = new System.Drawing.Size(20, 20);
            buttonPlantAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            buttonPlantAdd.TabIndex = 104;
            buttonPlantAdd.TabStop = false;
            buttonPlantAdd.Click += buttonPlantAdd_Click;
            // 
            // buttonPlantDelete
            // 
            buttonPlantDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            buttonPlantDelete.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonPlantDelete.BackColor = System.Drawing.Color.Transparent;
            buttonPlantDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            buttonPlantDelete.FocusCuesEnabled = false;
            buttonPlantDelete.Image = Properties.Resources.red_cross_filled_16;
            buttonPlantDelete.Location = new System.Drawing.Point(397, 10);
            buttonPlantDelete.Name = "buttonPlantDelete";
            buttonPlantDelete.Size = new System.Drawing.Size(20, 20);
            buttonPlantDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            buttonPlantDelete.TabIndex = 103;
            buttonPlantDelete.TabStop = false;
            buttonPlantDelete.Click += buttonPlantDelete_Click;
            // 
            // textMaterialAdd
            // 
            textMaterialAdd.BackColor = System.Drawing.Color.White;
            textMaterialAdd.Border.Class = "TextBoxBorder";
            textMaterialAdd.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            textMaterialAdd.DisabledBackColor = System.Drawing.Color.White;
            textMaterialAdd.ForeColor = System.Drawing.Color.Black;
            textMaterialAdd.Location = new System.Drawing.Point(36, 186);
            textMaterialAdd.Name = "textMaterialAdd";
            textMaterialAdd.PreventEnterBeep = true;
            textMaterialAdd.Size = new System.Drawing.Size(170, 20);
            textMaterialAdd.TabIndex = 105;
            textMaterialAdd.TextChanged += textMaterialAdd_TextChanged;
            // 
            // styleManager1
            // 
            styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2016;
            styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.FromArgb(255, 255, 255), System.Drawing.Color.FromArgb(1, 115, 199));
            // 
            // labelX2
            // 
            labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX2.Location = new System.Drawing.Point(433, 83);
            labelX2.Name = "labelX2";
            labelX2.Size = new System.Drawing.Size(89, 20);
            labelX2.TabIndex = 106;
            labelX2.Text = "Scrap value:";
            // 
            // doubleValue
            // 
            doubleValue.BackgroundStyle.Class = "DateTimeInputBackground";
            doubleValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            doubleValue.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            doubleValue.DisplayFormat = "$0,000.00";
            doubleValue.Increment = 1D;
            doubleValue.Location = new System.Drawing.Point(525, 83);
            doubleValue.Name = "doubleValue";
            doubleValue.Size = new System.Drawing.Size(80, 20);
            doubleValue.TabIndex = 107;
            doubleValue.ValueChanged += doubleValue_ValueChanged;
            doubleValue.Leave += doubleValue_Leave;
            // 
            // unitValue
            // 
            unitValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            unitValue.Location = new System.Drawing.Point(609, 83);
            unitValue.Name = "unitValue";
            unitValue.Size = new System.Drawing.Size(49, 20);
            unitValue.TabIndex = 108;
            unitValue.Text = "$/lb.";
            // 
            // labelX4
            // 
            labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX4.Location = new System.Drawing.Point(473, 109);
            labelX4.Name = "labelX4";
            labelX4.Size = new System.Drawing.Size(49, 20);
            labelX4.TabIndex = 109;
            labelX4.Text = "Units:";
            // 
            // comboUnit
            // 
            comboUnit.DisplayMember = "Text";
            comboUnit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            comboUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboUnit.ForeColor = System.Drawing.Color.Black;
            comboUnit.FormattingEnabled = true;
            comboUnit.ItemHeight = 15;
            comboUnit.Items.AddRange(new object[] { comboEnglish, comboMetric });
            comboUnit.Location = new System.Drawing.Point(525, 109);
            comboUnit.Name = "comboUnit";
            comboUnit.Size = new System.Drawing.Size(80, 21);
            comboUnit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            comboUnit.TabIndex = 110;
            comboUnit.SelectedIndexChanged += comboUnit_SelectedIndexChanged;
            // 
            // comboEnglish
            // 
            comboEnglish.Text = "English";
            comboEnglish.Value = "Englisho";
            // 
            // comboMetric
            // 
            comboMetric.Text = "Metric";
            comboMetric.Value = "Metrico";
            // 
            // MaterialRecovery
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(708, 212);
            Controls.Add(comboUnit);
            Controls.Add(labelX4);
            Controls.Add(unitValue);
            Controls.Add(doubleValue);
            Controls.Add(labelX2);
            Controls.Add(textMaterialAdd);
            Controls.Add(buttonPlantAdd);
            Controls.Add(buttonPlantDelete);
            Controls.Add(buttonMaterialAdd);
            Controls.Add(buttonMaterialDelete);
            Controls.Add(advTreePlant);
            Controls.Add(labelPlant);
            Controls.Add(advTreeMaterial);
            Controls.Add(labelX1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MaterialRecovery";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = " Material Recovery";
            FormClosing += MaterialRecovery_FormClosing;
            Load += MaterialRecovery_Load;
            Leave += MaterialRecovery_Leave;
            ((System.ComponentModel.ISupportInitialize)advTreeMaterial).EndInit();
            ((System.ComponentModel.ISupportInitialize)advTreePlant).EndInit();
            ((System.ComponentModel.ISupportInitialize)doubleValue).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
