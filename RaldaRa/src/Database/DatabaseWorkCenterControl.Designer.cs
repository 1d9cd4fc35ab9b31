namespace RaldaRa.Database
{
    partial class DatabaseWorkCenterControl
    {
        #region Component Designer generated code

        /// <summary>
        /// The work center header fields, the unit choice, the note button and the standards tree.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            styleManager1 = new DevComponents.DotNetBar.StyleManager(components);
            labelX1 = new DevComponents.DotNetBar.LabelX();
            labelX2 = new DevComponents.DotNetBar.LabelX();
            labelX3 = new DevComponents.DotNetBar.LabelX();
            labelX4 = new DevComponents.DotNetBar.LabelX();
            labelX5 = new DevComponents.DotNetBar.LabelX();
            labelUnit = new DevComponents.DotNetBar.LabelX();
            labelX10 = new DevComponents.DotNetBar.LabelX();
            textItemNumber = new DevComponents.DotNetBar.Controls.TextBoxX();
            textItemName = new DevComponents.DotNetBar.Controls.TextBoxX();
            textDescription = new DevComponents.DotNetBar.Controls.TextBoxX();
            comboFamily = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            comboDepartmentCode = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            comboBoxEx2 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            comboUnit_English = new DevComponents.Editors.ComboItem();
            comboUnit_Metric = new DevComponents.Editors.ComboItem();
            textDateChanged = new DevComponents.DotNetBar.Controls.TextBoxX();
            buttonNote = new DevComponents.DotNetBar.ButtonX();
            databaseSelectTree1 = new DatabaseSelectTree();
            helpProvider1 = new System.Windows.Forms.HelpProvider();
            SuspendLayout();
            DevComponents.DotNetBar.LabelX[] labels = { labelX1, labelX2, labelX3, labelX4, labelX5, labelUnit, labelX10 };
            string[] texts = { "Number", "Name", "Description", "Family", "Department", "Unit", "Date Changed" };
            System.Windows.Forms.Control[] boxes = { textItemNumber, textItemName, textDescription, comboFamily, comboDepartmentCode, comboBoxEx2, textDateChanged };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].Text = texts[i];
                labels[i].SetBounds(8, 10 + 26 * i, 100, 20);
                boxes[i].SetBounds(112, 8 + 26 * i, 260, 20);
                Controls.Add(labels[i]);
                Controls.Add(boxes[i]);
            }
            comboUnit_English.Text = "English";
            comboUnit_English.Value = 0;
            comboUnit_Metric.Text = "Metric";
            comboUnit_Metric.Value = 1;
            comboBoxEx2.Items.AddRange(new object[] { comboUnit_English, comboUnit_Metric });
            textDateChanged.ReadOnly = true;
            buttonNote.Text = "Note";
            buttonNote.SetBounds(384, 8, 75, 23);
            databaseSelectTree1.SetBounds(8, 196, 686, 243);
            databaseSelectTree1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            Controls.Add(buttonNote);
            Controls.Add(databaseSelectTree1);
            Name = "DatabaseWorkCenterControl";
            Size = new System.Drawing.Size(702, 447);
            ResumeLayout(false);
        }

        #endregion
    }
}
