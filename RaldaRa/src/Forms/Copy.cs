using System;
using System.Windows.Forms;

namespace RaldaRa
{
    /// <summary>
    /// Asks for the new name of a database item to copy or rename. The caller does the copy or
    /// rename with To; OK refuses an empty name and, unless AllowSameName, the old name.
    /// </summary>
    public class Copy : Form
    {
        private readonly TextBox textFrom = new TextBox();
        private readonly TextBox textTo = new TextBox();
        private readonly Button buttonOK = new Button();
        private readonly Button buttonCancel = new Button();

        public Copy()
        {
            ClientSize = new System.Drawing.Size(380, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            Controls.Add(new Label { Text = "From", Location = new System.Drawing.Point(10, 12), Width = 60 });
            Controls.Add(new Label { Text = "To", Location = new System.Drawing.Point(10, 42), Width = 60 });
            textFrom.SetBounds(75, 10, 290, 20);
            textFrom.ReadOnly = true;
            textTo.SetBounds(75, 40, 290, 20);
            buttonOK.Text = "OK";
            buttonOK.Location = new System.Drawing.Point(205, 75);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = "Cancel";
            buttonCancel.Location = new System.Drawing.Point(290, 75);
            buttonCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { textFrom, textTo, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            Load += (sender, e) => Text = IsRename ? "Rename" : "Copy";
        }

        public bool IsRename { get; set; }
        public bool AllowSameName { get; set; }
        public string TableName { get; set; }
        public string TableKey1 { get; set; }

        public string From
        {
            get { return textFrom.Text; }
            set { textFrom.Text = value; textTo.Text = value; }
        }

        public string To
        {
            get { return textTo.Text.Trim(); }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(To) || (!AllowSameName && string.Compare(To, From, StringComparison.OrdinalIgnoreCase) == 0))
            {
                MessageBox.Show(this, "Enter a new name.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
