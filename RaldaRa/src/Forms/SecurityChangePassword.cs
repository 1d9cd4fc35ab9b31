using System;
using System.Windows.Forms;
using JalviNor.Tables.User;

namespace RaldaRa
{
    /// <summary>
    /// Changes a user's password after checking the old one.
    /// </summary>
    public class SecurityChangePassword : Form
    {
        private readonly TextBox textUserName = new TextBox();
        private readonly TextBox textOldPassword = new TextBox { UseSystemPasswordChar = true };
        private readonly TextBox textNewPassword = new TextBox { UseSystemPasswordChar = true };
        private readonly TextBox textConfirmPassword = new TextBox { UseSystemPasswordChar = true };
        private readonly Button buttonOK = new Button { Text = "OK" };
        private readonly Button buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public SecurityChangePassword()
        {
            Text = "Change Password";
            ClientSize = new System.Drawing.Size(330, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            string[] labels = { "User Name", "Old Password", "New Password", "Confirm" };
            TextBox[] boxes = { textUserName, textOldPassword, textNewPassword, textConfirmPassword };
            for (int i = 0; i < boxes.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new System.Drawing.Point(10, 12 + 30 * i), Width = 100 });
                boxes[i].SetBounds(115, 10 + 30 * i, 200, 20);
                Controls.Add(boxes[i]);
            }
            buttonOK.Location = new System.Drawing.Point(155, 135);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Location = new System.Drawing.Point(240, 135);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            TableUser tableUser = new TableUser();
            if (!tableUser.VerifyCredentials(textUserName.Text, textOldPassword.Text, false))
            {
                MessageBox.Show(this, "Invalid username or password", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (textNewPassword.Text != textConfirmPassword.Text)
            {
                MessageBox.Show(this, "The new passwords do not match.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (tableUser.UpdatePassword(textUserName.Text, textNewPassword.Text))
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
