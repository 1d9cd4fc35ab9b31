using System;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaRa.Database.CostModeler
{
    /// <summary>
    /// Edits a cost model's properties. The caller sets them, shows the dialog and reads them back
    /// after OK; the name can only be changed for a new model and must not be empty.
    /// </summary>
    public class DatabaseModelProperties : Form
    {
        private readonly TextBox textItemName = new TextBox();
        private readonly TextBox textDescription = new TextBox();
        private readonly TextBox textFamily = new TextBox();
        private readonly TextBox textProcess = new TextBox();
        private readonly NumericUpDown numericUnit = new NumericUpDown();
        private readonly NumericUpDown numericLaborType = new NumericUpDown();
        private readonly NumericUpDown numericLaborTimeType = new NumericUpDown();
        private readonly CheckBox checkShowAsTool = new CheckBox { Text = "Show as Tool" };
        private readonly CheckBox checkSetupType = new CheckBox { Text = "Setup" };
        private readonly Label labelDateChanged = new Label();
        private readonly PictureBox pictureImage = new PictureBox { SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };
        private readonly Button buttonNote = new Button { Text = "Note..." };
        private readonly Button buttonOK = new Button { Text = "OK" };
        private readonly Button buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public DatabaseModelProperties()
        {
            Text = "Model Properties";
            ClientSize = new Size(470, 300);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            string[] labels = { "Name", "Description", "Family", "Process", "Unit", "Labor Type", "Labor Time Type" };
            Control[] boxes = { textItemName, textDescription, textFamily, textProcess, numericUnit, numericLaborType, numericLaborTimeType };
            for (int i = 0; i < boxes.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new Point(10, 12 + 28 * i), Width = 100 });
                boxes[i].SetBounds(115, 10 + 28 * i, 200, 20);
                Controls.Add(boxes[i]);
            }
            checkShowAsTool.SetBounds(115, 206, 120, 20);
            checkSetupType.SetBounds(240, 206, 100, 20);
            labelDateChanged.SetBounds(10, 236, 300, 20);
            pictureImage.SetBounds(330, 10, 128, 128);
            buttonNote.Location = new Point(10, 265);
            buttonNote.Click += (sender, e) =>
            {
                using (NoteEditor noteEditor = new NoteEditor { Note = Note })
                {
                    if (noteEditor.ShowDialog(this) == DialogResult.OK)
                        Note = noteEditor.Note;
                }
            };
            buttonOK.Location = new Point(300, 265);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Location = new Point(385, 265);
            Controls.AddRange(new Control[] { checkShowAsTool, checkSetupType, labelDateChanged, pictureImage, buttonNote, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            Load += (sender, e) =>
            {
                textItemName.ReadOnly = !IsNewModel;
                labelDateChanged.Text = IsNewModel ? string.Empty : "Date Changed: " + DateChanged;
            };
        }

        public bool IsNewModel { get; set; }
        public string ItemName { get { return textItemName.Text.Trim(); } set { textItemName.Text = value; } }
        public string Description { get { return textDescription.Text; } set { textDescription.Text = value; } }
        public string Family { get { return textFamily.Text; } set { textFamily.Text = value; } }
        public string Process { get { return textProcess.Text; } set { textProcess.Text = value; } }
        public int Unit { get { return (int)numericUnit.Value; } set { numericUnit.Value = value; } }
        public int LaborType { get { return (int)numericLaborType.Value; } set { numericLaborType.Value = value; } }
        public int LaborTimeType { get { return (int)numericLaborTimeType.Value; } set { numericLaborTimeType.Value = value; } }
        public bool ShowAsTool { get { return checkShowAsTool.Checked; } set { checkShowAsTool.Checked = value; } }
        public bool SetupType { get { return checkSetupType.Checked; } set { checkSetupType.Checked = value; } }
        public string Note { get; set; }
        public DateTime DateChanged { get; set; }
        public Image ImageData { get { return pictureImage.Image; } set { pictureImage.Image = value; } }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ItemName))
            {
                MessageBox.Show(this, "Enter a model name.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DateChanged = DateTime.Now;
            DialogResult = DialogResult.OK;
        }
    }
}
