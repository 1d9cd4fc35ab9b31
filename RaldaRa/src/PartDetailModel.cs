/*
 * Dialog that hosts a PartDetailModelControl and passes the key values it is given on to that
 * control. When the form loads it applies a skin and runs the control. If the run fails, the form
 * keeps the control's error message and disposes itself. Otherwise it titles itself with the item
 * name and restores the window placement saved in application settings. The control's OK button
 * closes the dialog with OK, and closing the form saves the placement again.
 */
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaRa
{
    public partial class PartDetailModel : XtraForm
    {
        /// <summary>
        /// The defaults must come after InitializeComponent, because every setter writes to
        /// partDetailModelControl1, which does not exist before it; they also replace the nulls and
        /// zeros the designer assigned.
        /// </summary>
        public PartDetailModel ()
        {
            InitializeComponent();
            AlternateKey = "First";
            State = 1;
            Route = "Last";
        }

        /// <summary>
        /// The key properties are write-only, and nothing is stored on the form itself, so they
        /// must be set before ShowDialog for the control's Run to see them.
        /// </summary>
        public string PartNumber
        {
            set { partDetailModelControl1.PartNumber = value; }
        }

        public string AlternateKey
        {
            set { partDetailModelControl1.AlternateKey = value; }
        }

        public int Version
        {
            set { partDetailModelControl1.Version = value; }
        }

        public int State
        {
            set { partDetailModelControl1.State = value; }
        }

        public string Route
        {
            set { partDetailModelControl1.Route = value; }
        }

        public int Operation
        {
            set { partDetailModelControl1.Operation = value; }
        }

        public int DetailNumber
        {
            set { partDetailModelControl1.DetailNumber = value; }
        }

        public string ItemName
        {
            set { partDetailModelControl1.ItemName = value; }
        }

        public bool IsNew
        {
            set { partDetailModelControl1.IsNew = value; }
        }

        public string Plant
        {
            set { partDetailModelControl1.Plant = value; }
        }

        /// <summary>
        /// Filled only when the control's Run fails during Load, so a caller can read the reason
        /// after ShowDialog returns.
        /// </summary>
        public string ErrorMessage { get; set; }

        private void partDetailModelControl1_ButtonOK (object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, and PartDetail counts this OK as a
            // change.
            DialogResult = DialogResult.OK;
        }

        private void PartDetailModel_Load (object sender, EventArgs e)
        {
            UserLookAndFeel.Default.SetSkinStyle(DevExpress.LookAndFeel.SkinStyle.WXICompact);

            // On failure the form is disposed at once, and the title and saved placement below are
            // never applied.
            if (!partDetailModelControl1.Run())
            {
                ErrorMessage = partDetailModelControl1.ErrorMessage;
                Dispose();
                return;
            }

            // Runs only when Run succeeded, so the form is still usable here.
            Text = "Model for " + partDetailModelControl1.ItemName + "";
            WindowsStateLoad();
        }

        private void PartDetailModel_FormClosing (object sender, FormClosingEventArgs e)
        {
            WindowsStateSave();
        }

        private void partDetailModelControl1_Load (object sender, EventArgs e)
        {
            UserLookAndFeel.Default.SetSkinStyle(DevExpress.LookAndFeel.SkinStyle.WXICompact);
        }

        #region Form State

        /// <summary>
        /// A zero width or height in the saved size means no placement has been stored, so the
        /// designer's size and position stay and only Upgrade is called on the settings.
        /// </summary>
        private void WindowsStateLoad ()
        {
            // in case user wants to set first default or not
            if (Properties.Settings.Default.PartDetailModel_Size.Width == 0 ||
                Properties.Settings.Default.PartDetailModel_Size.Height == 0)
            {
                Properties.Settings.Default.Upgrade();
            }
            else
            {
                this.WindowState = Properties.Settings.Default.PartDetailModel_State;
                // A saved minimized state is opened as Normal.
                if (this.WindowState == FormWindowState.Minimized)
                    this.WindowState = FormWindowState.Normal;
                this.Location = Properties.Settings.Default.PartDetailModel_Location;
                this.Size = Properties.Settings.Default.PartDetailModel_Size;
            }

            // The check runs on both paths, so bad stored coordinates are also corrected.
            WindowsStateIsOnScreen();
        }

        // check if we are off screen, if so, restore to default
        public void WindowsStateIsOnScreen ()
        {
            foreach (Screen screen in Screen.AllScreens)
            {
                Rectangle formRectangle = new Rectangle(Left, Top, Width, Height);

                if (screen.WorkingArea.Contains(formRectangle))
                    return;
            }

            this.Location = new Point(0, 0);
            this.Size = Properties.Settings.Default.PartDetailModel_Size;
        }

        private void WindowsStateSave ()
        {
            Properties.Settings.Default.PartDetailModel_State = WindowState;
            // When the window is maximized or minimized, RestoreBounds is saved, so the next load
            // gets normal-window bounds and not the maximized ones.
            if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.PartDetailModel_Location = Location;
                Properties.Settings.Default.PartDetailModel_Size = Size;
            }
            else
            {
                Properties.Settings.Default.PartDetailModel_Location = RestoreBounds.Location;
                Properties.Settings.Default.PartDetailModel_Size = RestoreBounds.Size;
            }

            Properties.Settings.Default.Save();
        }

        #endregion Form State
    }
}
