/*
 * A Windows Forms login dialog that checks a username and password against a user table and
 * succeeds only if the user holds the rights for the tool the caller named through the Login
 * flags. The caller sets those flags, and optionally UserName and UserPassword, before showing the
 * form. On Load the form counts users and reads local data, and it may set DialogResult itself
 * before it ever becomes visible, because it starts fully transparent. When input is needed, Load
 * makes the form opaque, and the OK button runs the same credential and rights checks through
 * VerifyLogin. Results come back through DialogResult and the IsValidLogin and IsValidPassword
 * flags, which are set true only on a success path.
 */
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace RaldaRa
{
    public class SecurityLogin : Form
    {
        private IContainer components;
        private HelpProvider helpProvider1;
        private StyleManager styleManager1;
        private ButtonX buttonOK;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.TextBoxX textUserName;
        private DevComponents.DotNetBar.Controls.TextBoxX textPassword;
        private ButtonX buttonUsers;
        private ButtonX buttonChangePassword;
        /// <summary>
        /// One user-table instance is shared by VerifyLogin and Load; its rights flags and UserName
        /// are read only after VerifyCredentials has run on this same instance.
        /// </summary>
        private readonly JalviNor.Tables.User.TableUser tableUser =
            new JalviNor.Tables.User.TableUser();

        /// <summary>
        /// Opacity is zeroed before the controls are built so the dialog stays invisible while Load
        /// decides whether it can finish without user input.
        /// </summary>
        public SecurityLogin()
        {
            this.Opacity = 0;
            this.IsValidLogin = false;
            this.IsValidPassword = false;
            this.InitializeComponent();
        }

        /// <summary>
        /// Supplied by the caller for the silent check in Load, overwritten from the text box on
        /// OK, and replaced by the table's stored name after a silent success.
        /// </summary>
        public string UserName { get; set; }

        public string UserPassword { get; set; }

        /// <summary>
        /// Load tests the three Login flags in the order Admin, Import, Export and acts only on the
        /// first one set; VerifyLogin instead requires every set flag to pass.
        /// </summary>
        public bool LoginAdminWorkbench { get; set; }

        public bool LoginExportDesigner { get; set; }

        public bool LoginImportUtility { get; set; }

        /// <summary>
        /// Both validity flags start false in the constructor and are set true together on each
        /// success path.
        /// </summary>
        public bool IsValidLogin { get; set; }

        public bool IsValidPassword { get; set; }

        /// <summary>
        /// On failure DialogResult is left unset, so the dialog stays open and the user can try
        /// again.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.UserName = this.textUserName.Text;
            this.UserPassword = this.textPassword.Text;

            if (this.VerifyLogin())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Opens the password-change dialog modally; it does not alter this form's login state.
        /// </summary>
        private void buttonChangePassword_Click(object sender, EventArgs e)
        {
            using (var changePassword = new SecurityChangePassword())
            {
                changePassword.ShowDialog();
            }
        }

        /// <summary>
        /// The active-users dialog is shown modally and its result is not used.
        /// </summary>
        private void buttonUsers_Click(object sender, EventArgs e)
        {
            using (var activeUsers = new SecurityActiveUsers())
            {
                var dialogResult = activeUsers.ShowDialog();
            }
        }

        private bool VerifyLogin()
        {
            // Reads the text box directly rather than the UserName property, although
            // buttonOK_Click has just copied the same value.
            string userName = this.textUserName.Text;

            // When the table reports a public user, the typed name is ignored and only the
            // password is checked against the fixed account name.
            if (this.tableUser.UsePublicUser)
            {
                userName = "PublicUser";
            }

            if (!this.tableUser.VerifyCredentials(userName,
                this.textPassword.Text, true))
            {
                var dialogResult = MessageBoxEx.Show(this,
                    "Invalid username or password",
                    "Login Failed", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                return false;
            }

            // Each requested tool whose right is missing shows a message and returns false,
            // leaving both validity flags as they were.
            if (this.LoginAdminWorkbench)
            {
                if (!this.tableUser.RightsAdminTools)
                {
                    JalviNor.ErrorCatch.ShowMessageBox(
                        "User does not have rights to the Admin Tools",
                        "", MessageBoxIcon.Information);
                    return false;
                }
            }

            if (this.LoginExportDesigner)
            {
                if (!this.tableUser.RightsExportDesigner)
                {
                    JalviNor.ErrorCatch.ShowMessageBox(
                        "User does not have rights to the Export Designer",
                        "", MessageBoxIcon.Information);
                    return false;
                }
            }

            if (this.LoginImportUtility)
            {
                if (!this.tableUser.RightsImportUtility)
                {
                    JalviNor.ErrorCatch.ShowMessageBox(
                        "User does not have rights to the Import Utility",
                        "", MessageBoxIcon.Information);
                    return false;
                }
            }

            this.IsValidLogin = true;
            this.IsValidPassword = true;

            return true;
        }

        private void SecurityLogin_Load(object sender, EventArgs e)
        {
            // Replaces the Metro style set in InitializeComponent with the style number stored in
            // the registry, cast to eStyle.
            this.styleManager1.ManagerStyle =
                (eStyle)JalviNor.MyRegistry.SystemStyle;

            long count = this.tableUser.UserCount("");

            // With no users counted, the Admin Workbench caller gets Cancel without a message;
            // other callers see instructions and the form closes. Neither branch returns, so the
            // local-data checks below still run.
            if (count <= 0)
            {
                if (this.LoginAdminWorkbench)
                {
                    this.DialogResult = DialogResult.Cancel;
                }
                else
                {
                    JalviNor.ErrorCatch.ShowMessageBox(this,
                        "This is the first time the program is being run or a upgrade has occurred." +
                        "The login screen will now close. Please run Workbench Editor to create the first user",
                        "Login Failed", MessageBoxIcon.Information);

                    this.IsValidLogin = false;
                    this.IsValidPassword = false;
                    this.Close();
                }
            }

            // A true result means stored local data was loaded into tableUser, and the
            // ExpressLogin, Password and UserName values read next come from it.
            if (this.tableUser.GetLocalData(""))
            {
                if (this.tableUser.ExpressLogin)
                {
                    // With a stored password, the form is shown with the username filled in and
                    // locked, so the user only types the password.
                    if (!string.IsNullOrEmpty(this.tableUser.Password))
                    {
                        this.textUserName.Text = this.tableUser.UserName;
                        this.textUserName.Enabled = false;

                        this.Opacity = 100.00f;
                    }
                    else
                    {
                        // Without a stored password, a silent check is tried with the UserName and
                        // UserPassword the caller set before showing the form.
                        if (this.tableUser.VerifyCredentials(this.UserName,
                            this.UserPassword, true))
                        {
                            // For the first requested tool, holding the right closes with OK and
                            // the stored name; lacking it shows a message and closes with Cancel.
                            // The return stops the later tool flags from being examined.
                            if (this.LoginAdminWorkbench)
                            {
                                if (this.tableUser.RightsAdminTools)
                                {
                                    this.UserName = this.tableUser.UserName;
                                    this.IsValidLogin = true;
                                    this.IsValidPassword = true;
                                    this.DialogResult = DialogResult.OK;
                                }
                                else
                                {
                                    var dialogResult2 = MessageBoxEx.Show(
                                        this,
                                        "User does not have rights to Admin Workbench." +
                                        "The login screen will now close.",
                                        "User Rights", MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);

                                    this.DialogResult =
                                        DialogResult.Cancel;
                                }

                                return;
                            }

                            if (this.LoginImportUtility)
                            {
                                if (this.tableUser.RightsImportUtility)
                                {
                                    this.UserName = this.tableUser.UserName;
                                    this.IsValidLogin = true;
                                    this.IsValidPassword = true;
                                    this.DialogResult = DialogResult.OK;
                                }
                                else
                                {
                                    var dialogResult3 = MessageBoxEx.Show(
                                        this,
                                        "User does not have rights to Import Utility" +
                                        "The login screen will now close.",
                                        "User Rights", MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                                    this.DialogResult =
                                        DialogResult.Cancel;
                                }

                                return;
                            }

                            if (this.LoginExportDesigner)
                            {
                                if (this.tableUser.RightsExportDesigner)
                                {
                                    this.UserName = this.tableUser.UserName;
                                    this.IsValidLogin = true;
                                    this.IsValidPassword = true;
                                    this.DialogResult = DialogResult.OK;
                                }
                                else
                                {
                                    var dialogResult4 = MessageBoxEx.Show(
                                        this,
                                        "User does not have rights Export Designer." +
                                        "The login screen will now close.",
                                        "User Rights", MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                                    this.DialogResult =
                                        DialogResult.Cancel;
                                }

                                return;
                            }
                        }
                        else
                        {
                            // Silent check failed: the form is shown with the stored username
                            // locked, so the user must enter a password.
                            this.textUserName.Text =
                                this.tableUser.UserName;
                            this.textUserName.Enabled = false;

                            this.Opacity = 100.00f;
                        }
                    }
                }
                else
                {
                    // Local data without express login always shows the form for normal input.
                    this.Opacity = 100.00f;
                }
            }
            else if (!string.IsNullOrEmpty(this.UserName))
            {
                if (this.tableUser.VerifyCredentials(this.UserName,
                    this.UserPassword, true))
                {
                    // Same Admin, Import, Export order and outcomes as the express branch: OK with
                    // rights, message and Cancel without, then return.
                    if (this.LoginAdminWorkbench)
                    {
                        if (this.tableUser.RightsAdminTools)
                        {
                            this.UserName = this.tableUser.UserName;
                            this.IsValidLogin = true;
                            this.IsValidPassword = true;
                            this.DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            var dialogResult5 = MessageBoxEx.Show(this,
                                "User does not have rights to Admin Workbench." +
                                "The login screen will now close.",
                                "User Rights", MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                            this.DialogResult = DialogResult.Cancel;
                        }

                        return;
                    }

                    if (this.LoginImportUtility)
                    {
                        if (this.tableUser.RightsImportUtility)
                        {
                            this.UserName = this.tableUser.UserName;
                            this.IsValidLogin = true;
                            this.IsValidPassword = true;
                            this.DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            var dialogResult6 = MessageBoxEx.Show(this,
                                "User does not have rights to Import Utility" +
                                "The login screen will now close.",
                                "User Rights", MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                            this.DialogResult = DialogResult.Cancel;
                        }

                        return;
                    }

                    if (this.LoginExportDesigner)
                    {
                        if (this.tableUser.RightsExportDesigner)
                        {
                            this.UserName = this.tableUser.UserName;
                            this.IsValidLogin = true;
                            this.IsValidPassword = true;
                            this.DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            var dialogResult7 = MessageBoxEx.Show(this,
                                "User does not have rights Export Designer." +
                                "The login screen will now close.",
                                "User Rights", MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                            this.DialogResult = DialogResult.Cancel;
                        }

                        return;
                    }
                }
                else
                {
                    // Rejected caller credentials fall back to showing the empty form; the
                    // supplied name is not copied into the text box here.
                    this.Opacity = 100.00f;
                }
            }
            else
            {
                // Nothing to try silently, so the form is simply shown.
                this.Opacity = 100.00f;
            }
        }

        /// <summary>
        /// Disposes the designer component container, if any, before the base form cleans up its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls; AcceptButton makes Enter fire buttonOK_Click, the
        /// password box masks its text, and the help provider opens a fixed topic from the help
        /// file when F1 is pressed.
        /// </summary>
        private void InitializeComponent()
        {
            this.helpProvider1 = new HelpProvider();
            this.styleManager1 = new StyleManager();
            this.buttonOK = new ButtonX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.textUserName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonUsers = new ButtonX();
            this.buttonChangePassword = new ButtonX();

            this.SuspendLayout();

            //
            // helpProvider1
            //
            this.helpProvider1.HelpNamespace = "mtdatahandler.chm";

            //
            // styleManager1
            //
            this.styleManager1.ManagerStyle =
                DevComponents.DotNetBar.eStyle.Metro;
            this.styleManager1.MetroColorParameters =
                new DevComponents.DotNetBar.Metro.ColorTables
                .MetroColorGeneratorParameters(
                    System.Drawing.Color.FromArgb(255, 255, 255),
                    System.Drawing.Color.FromArgb(1, 115, 199));

            //
            // buttonOK
            //
            this.buttonOK.AccessibleRole = 
                System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonOK.Location = new System.Drawing.Point(184, 97);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "&OK";
            this.buttonOK.Click += 
                new System.EventHandler(this.buttonOK_Click);
            //
            // labelX2
            //
            this.labelX2.BackgroundStyle.CornerType =
                DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.ForeColor = 
                System.Drawing.SystemColors.ControlText;
            this.labelX2.Location = new System.Drawing.Point(13, 11);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(75, 20);
            this.labelX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelX2.TabIndex = 12;
            this.labelX2.Text = "Username:";
            //
            // labelX3
            //
            this.labelX3.BackgroundStyle.CornerType =
                DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(13, 38);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(75, 20);
            this.labelX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelX3.TabIndex = 13;
            this.labelX3.Text = "Password:";

            //
            // textUserName
            //
            this.textUserName.BackColor = 
                System.Drawing.Color.White;
            this.textUserName.Border.Class = "TextBoxBorder";
            this.textUserName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textUserName.DisabledBackColor = System.Drawing.Color.White;
            this.textUserName.ForeColor = System.Drawing.Color.Black;
            this.textUserName.Location = new System.Drawing.Point(107, 12);
            this.textUserName.Name = "textUserName";
            this.textUserName.Size = new System.Drawing.Size(174, 20);
            this.textUserName.TabIndex = 0;

            //
            // textPassword
            //
            this.textPassword.BackColor =
                System.Drawing.Color.White;
            this.textPassword.Border.Class = "TextBoxBorder";
            this.textPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textPassword.DisabledBackColor = System.Drawing.Color.White;
            this.textPassword.ForeColor = System.Drawing.Color.Black;
            this.textPassword.Location = new System.Drawing.Point(107, 39);
            this.textPassword.Name = "textPassword";
            this.textPassword.UseSystemPasswordChar = true;
            this.textPassword.Size = new System.Drawing.Size(174, 20);
            this.textPassword.TabIndex = 1;

            //
            // buttonUsers
            //
            this.buttonUsers.AccessibleRole = 
                System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonUsers.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonUsers.Location = new System.Drawing.Point(357, 56);
            this.buttonUsers.Name = "buttonUsers";
            this.buttonUsers.Size = new System.Drawing.Size(75, 23);
            this.buttonUsers.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonUsers.TabIndex = 3;
            this.buttonUsers.TabStop = false;
            this.buttonUsers.Text = "A&ctive Users";
            this.buttonUsers.Click += 
                new System.EventHandler(this.buttonUsers_Click);

            //
            // buttonChangePassword
            //
            this.buttonChangePassword.AccessibleRole = 
                System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonChangePassword.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonChangePassword.Location = new System.Drawing.Point(357, 11);
            this.buttonChangePassword.Name = "buttonChangePassword";
            this.buttonChangePassword.Size = new System.Drawing.Size(75, 39);
            this.buttonChangePassword.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonChangePassword.TabIndex = 2;
            this.buttonChangePassword.TabStop = false;
            this.buttonChangePassword.Text = "C&hange\r\nPassword";
            this.buttonChangePassword.Click += 
                new System.EventHandler(
                    this.buttonChangePassword_Click);

            //
            // SecurityLogin
            //
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(443, 133);
            this.Controls.Add(this.buttonChangePassword);
            this.Controls.Add(this.buttonUsers);
            this.Controls.Add(this.textPassword);
            this.Controls.Add(this.textUserName);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle =
                System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProvider1.SetHelpKeyword(this, "admintools.htm");
            this.helpProvider1.SetHelpNavigator(
                this, System.Windows.Forms.HelpNavigator.Topic);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SecurityLogin";
            this.helpProvider1.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition =
                System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Login";

            this.Load += 
                new System.EventHandler(this.SecurityLogin_Load);
            this.ResumeLayout(false);
        }
    }
}
