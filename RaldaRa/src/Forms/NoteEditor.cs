using System;
using System.Windows.Forms;

namespace RaldaRa
{
    /// <summary>
    /// Shows a note for reading or editing. Note holds the text in and out; OK refuses an empty
    /// note unless AllowNull is set.
    /// </summary>
    public class NoteEditor : Form
    {
        private readonly Label labelDescription = new Label();
        private readonly TextBox textNote = new TextBox();
        private readonly Button buttonOK = new Button();
        private readonly Button buttonCancel = new Button();

        public NoteEditor()
        {
            AllowNull = true;
            Text = "Note";
            ClientSize = new System.Drawing.Size(460, 300);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            labelDescription.Dock = DockStyle.Top;
            labelDescription.Height = 24;
            textNote.Multiline = true;
            textNote.ScrollBars = ScrollBars.Vertical;
            textNote.Dock = DockStyle.Fill;
            Panel panelButtons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            buttonOK.Text = "OK";
            buttonOK.Location = new System.Drawing.Point(290, 6);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = "Cancel";
            buttonCancel.Location = new System.Drawing.Point(375, 6);
            buttonCancel.DialogResult = DialogResult.Cancel;
            panelButtons.Controls.Add(buttonOK);
            panelButtons.Controls.Add(buttonCancel);
            Controls.Add(textNote);
            Controls.Add(labelDescription);
            Controls.Add(panelButtons);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        public string Note
        {
            get { return textNote.Text; }
            set { textNote.Text = value ?? string.Empty; }
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public string Description
        {
            get { return labelDescription.Text; }
            set { labelDescription.Text = value; }
        }

        public bool AllowNull { get; set; }

        public bool ReadOnly
        {
            get { return textNote.ReadOnly; }
            set
            {
                textNote.ReadOnly = value;
                buttonOK.Visible = !value;
                buttonCancel.Text = value ? "Close" : "Cancel";
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (!AllowNull && string.IsNullOrWhiteSpace(textNote.Text))
            {
                MessageBox.Show(this, "A note is required.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
