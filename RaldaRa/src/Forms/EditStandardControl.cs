using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using JalviNor;

namespace RaldaRa.Database.Standard
{
    /// <summary>
    /// Edits one standard-type record: a standard (DatabaseType 6), fixture (15), gage (16), gage
    /// frequency (17) or material handling entry (18), through that table's class. OK saves it and raises
    /// ButtonOK; ItemNumber, ItemName, Description and Family then hold the saved values.
    /// </summary>
    public class EditStandardControl : UserControl
    {
        private readonly TextBox textItemNumber = new TextBox();
        private readonly TextBox textItemName = new TextBox();
        private readonly TextBox textDescription = new TextBox();
        private readonly ComboBoxEx comboFamily = new ComboBoxEx();
        private readonly NumericUpDown numericTimeValue = new NumericUpDown { DecimalPlaces = 3, Maximum = 1000000 };
        private readonly Button buttonNote = new Button { Text = "Note..." };
        private readonly Button buttonOK = new Button { Text = "OK" };
        private dynamic tableRecord;
        private string note;

        public EditStandardControl()
        {
            string[] labels = { "Item Number", "Name", "Description", "Family", "Time" };
            Control[] boxes = { textItemNumber, textItemName, textDescription, comboFamily, numericTimeValue };
            for (int i = 0; i < boxes.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new System.Drawing.Point(10, 12 + 28 * i), Width = 100 });
                boxes[i].SetBounds(115, 10 + 28 * i, 300, 20);
                Controls.Add(boxes[i]);
            }
            buttonNote.Location = new System.Drawing.Point(430, 10);
            buttonNote.Click += buttonNote_Click;
            buttonOK.Location = new System.Drawing.Point(430, 150);
            buttonOK.Click += buttonOK_Click;
            Controls.Add(buttonNote);
            Controls.Add(buttonOK);
        }

        public event EventHandler ButtonOK;

        public int DatabaseType { get; set; }
        public string ItemNumber { get; private set; }
        public string ItemName { get; private set; }
        public string Description { get; private set; }
        public string Family { get; private set; }

        /// <summary>
        /// Loads setItemName (empty = new record). Returns false when the type has no table or the
        /// record cannot be read.
        /// </summary>
        public bool Initialize(string setItemName)
        {
            switch (DatabaseType)
            {
                case 15: tableRecord = new TableFixture(); break;
                case 16: tableRecord = new TableFixture(); tableRecord.SetIsGage(true); break;
                case 17: tableRecord = new TableGageFrequency(); break;
                case 18: tableRecord = new TableMaterialHandling(); break;
                case 0:
                case 6: tableRecord = new TableStandard(); break;
                default: buttonOK.Enabled = false; return false;
            }
            bool isFixture = DatabaseType == 15 || DatabaseType == 16;
            textItemNumber.Enabled = isFixture;
            tableRecord.FillFamilyCombo(comboFamily);
            tableRecord.IsNew = string.IsNullOrEmpty(setItemName);
            if (tableRecord.IsNew)
                return true;
            if (!tableRecord.GetData(setItemName))
                return false;
            textItemNumber.Text = isFixture ? tableRecord.ItemNumber : string.Empty;
            textItemName.Text = tableRecord.ItemName;
            textItemName.Enabled = isFixture;
            textDescription.Text = tableRecord.Description;
            comboFamily.Text = tableRecord.Family;
            if (!isFixture)
                numericTimeValue.Value = (decimal)tableRecord.TimeValue;
            else
                numericTimeValue.Value = (decimal)tableRecord.SetupTime;
            note = tableRecord.Note;
            return true;
        }

        private void buttonNote_Click(object sender, EventArgs e)
        {
            using (NoteEditor noteEditor = new NoteEditor { Note = note })
            {
                if (noteEditor.ShowDialog(this) == DialogResult.OK)
                    note = noteEditor.Note;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            bool isFixture = DatabaseType == 15 || DatabaseType == 16;
            string key = isFixture ? textItemNumber.Text.Trim() : textItemName.Text.Trim();
            if (string.IsNullOrEmpty(key))
            {
                MessageBox.Show(this, "Enter a name.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (tableRecord.IsNew && !tableRecord.CheckIsNew(key))
            {
                MessageBox.Show(this, $"'{key}' already exists.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (isFixture)
            {
                tableRecord.ItemNumber = key;
                tableRecord.SetupTime = (double)numericTimeValue.Value;
            }
            else
            {
                tableRecord.TimeValue = (double)numericTimeValue.Value;
            }
            tableRecord.ItemName = textItemName.Text.Trim();
            tableRecord.Description = textDescription.Text;
            tableRecord.Family = comboFamily.Text;
            tableRecord.Note = note ?? string.Empty;
            tableRecord.DateChanged = DateTime.Now;
            if (!tableRecord.SaveData())
                return;
            ItemNumber = isFixture ? key : tableRecord.ItemName;
            ItemName = tableRecord.ItemName;
            Description = tableRecord.Description;
            Family = tableRecord.Family;
            ButtonOK?.Invoke(this, EventArgs.Empty);
        }
    }
}
