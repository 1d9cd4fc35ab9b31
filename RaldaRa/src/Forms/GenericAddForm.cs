using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RaldaRa
{
    /// <summary>
    /// Asks for one new name (FieldName). OK refuses an empty name or one already in StringList.
    /// </summary>
    public class GenericAddForm : Form
    {
        private readonly Label labelField = new Label();
        private readonly TextBox textField = new TextBox();
        private readonly Button buttonOK = new Button();
        private readonly Button buttonCancel = new Button();

        public GenericAddForm()
        {
            ClientSize = new System.Drawing.Size(360, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            labelField.SetBounds(10, 12, 80, 20);
            textField.SetBounds(95, 10, 250, 20);
            buttonOK.Text = "OK";
            buttonOK.Location = new System.Drawing.Point(185, 45);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = "Cancel";
            buttonCancel.Location = new System.Drawing.Point(270, 45);
            buttonCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { labelField, textField, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            StringList = new List<string>();
        }

        public string FormTitle
        {
            get { return Text; }
            set { Text = value; }
        }

        public string FieldTitle
        {
            get { return labelField.Text; }
            set { labelField.Text = value; }
        }

        public List<string> StringList { get; set; }

        public string FieldName
        {
            get { return textField.Text.Trim(); }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(FieldName) || StringList.Exists(s => string.Compare(s, FieldName, StringComparison.OrdinalIgnoreCase) == 0))
            {
                MessageBox.Show(this, "Enter a new " + FieldTitle + ".", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
