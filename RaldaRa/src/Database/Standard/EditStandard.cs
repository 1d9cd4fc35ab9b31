/*
 * Shows a fixed-size dialog for adding or editing one standard record, with all input done by the
 * EditStandardControl that fills it. The caller sets ItemName and DatabaseType before showing it.
 * On load the form applies the saved visual style, passes ItemName to the control and sets the
 * title. When the control raises ButtonOK, the form copies the control's four values into its own
 * properties and returns DialogResult.OK, so the caller reads the results after the dialog closes.
 */
using DevComponents.DotNetBar;

namespace RaldaRa.Database.Standard
{
    /// <summary>
    /// This form is used to add/edit a specific standard record
    /// </summary>
    public class EditStandard : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private EditStandardControl editStandardControl1;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private StyleManager styleManager1;

        /// <summary>
        /// Constructor.
        /// </summary>
        public EditStandard()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Stores nothing of its own: it reads and writes the control's value. PaintForm switches
        /// on it, so it must be set before the form loads.
        /// </summary>
        public int DatabaseType
        {
            get { return editStandardControl1.DatabaseType; }
            set { editStandardControl1.DatabaseType = value; }
        }

        /// <summary>
        /// The item number.
        /// </summary>
        public string ItemNumber { get; set; }

        /// <summary>
        /// The item name.
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// The description.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// The family name.
        /// </summary>
        public string Family { get; private set; }


        public bool IsWorkCenterStandard { get; set; }


        private void EditStandard_Load(object sender, System.EventArgs e)
        {
            // Casts the stored integer to eStyle, which replaces the Metro style set in
            // InitializeComponent.
            styleManager1.ManagerStyle = (eStyle)JalviNor.MyRegistry.SystemStyle;

            // Passes ItemName, so the caller must set it before showing the form.
            bool disable = editStandardControl1.Initialize(ItemName);

            PaintForm();
        }

        private void PaintForm()
        {
            // Only types 6, 15, 16, 17 and 18 change the title. Any other value keeps "Edit
            // Standard". For example, type 15 with a null ItemName gives "Add New Standard", and
            // with "Bolt" it gives "Edit Standard 'Bolt'".
            switch (DatabaseType)
            {
                case 6:
                    if (string.IsNullOrEmpty(ItemName))
                        Text = "Add New Standard";
                    else
                        Text = $"Edit Standard '{ItemName}'";
                    break;
                case 15:
                    if (string.IsNullOrEmpty(ItemName))
                        Text = "Add New Standard";
                    else
                        Text = $"Edit Standard '{ItemName}'";
                    break;
                case 16:
                    if (string.IsNullOrEmpty(ItemName))
                        Text = "Add New Standard";
                    else
                        Text = $"Edit Standard '{ItemName}'";
                    break;
                case 17:
                    if (string.IsNullOrEmpty(ItemName))
                        Text = "Add New Standard";
                    else
                        Text = $"Edit Standard '{ItemName}'";
                    break;
                case 18:
                    if (string.IsNullOrEmpty(ItemName))
                        Text = "Add New Standard";
                    else
                        Text = $"Edit Standard '{ItemName}'";
                    break;
            }
        }

        /// <summary>
        /// Description and Family have private setters and are assigned only here, so they stay
        /// null unless OK is pressed.
        /// </summary>
        private void editStandardControl1_ButtonOK(object sender, System.EventArgs e)
        {
            // get the output variables
            ItemNumber = editStandardControl1.ItemNumber;
            ItemName = editStandardControl1.ItemName;
            Description = editStandardControl1.Description;
            Family = editStandardControl1.Family;

            // Setting DialogResult on a modal form closes it and returns OK to the caller.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, only the base cleanup runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Besides layout, this wires the control's ButtonOK and the form's Load handlers, so both
        /// depend on this method running in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            editStandardControl1 = new EditStandardControl();
            helpProvider1 = new System.Windows.Forms.HelpProvider();
            styleManager1 = new StyleManager(components);
            SuspendLayout();
            // 
            // editStandardControl1
            // 
            editStandardControl1.DatabaseType = 0;
            editStandardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            editStandardControl1.Location = new System.Drawing.Point(0, 0);
            editStandardControl1.Name = "editStandardControl1";
            editStandardControl1.Size = new System.Drawing.Size(592, 197);
            editStandardControl1.TabIndex = 0;
            editStandardControl1.ButtonOK += editStandardControl1_ButtonOK;
            // 
            // styleManager1
            // 
            styleManager1.ManagerStyle = eStyle.Metro;
            styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.FromArgb(255, 255, 255), System.Drawing.Color.FromArgb(1, 115, 199));
            // 
            // EditStandard
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(592, 197);
            Controls.Add(editStandardControl1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            helpProvider1.SetHelpKeyword(this, "edit_standard_form.htm");
            helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EditStandard";
            helpProvider1.SetShowHelp(this, true);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Edit Standard";
            Load += EditStandard_Load;
            ResumeLayout(false);
        }

        #endregion
    }
}
