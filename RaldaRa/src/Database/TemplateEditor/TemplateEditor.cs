/*
 * A DevExpress form whose client area is filled by a docked TemplateEditorControl. On load it
 * applies a compact skin and a style read from MyRegistry, then closes itself if the database
 * setup check fails. Separate helpers save and restore the window's state, location and size
 * through the PartDetailModel_* application settings, and pull the window back onto a screen when
 * it falls outside every working area.
 */
using DevExpress.LookAndFeel;
using JalviNor;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaRa.Database.TemplateEditor
{
    public class TemplateEditor : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private RaldaRa.Database.TemplateEditor.TemplateEditorControl templateEditorControl1;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private DevExpress.XtraEditors.StyleController styleController1;

        #region Constructor / Destructor Methods ******

        public TemplateEditor()
        {
            InitializeComponent();
        }

        #endregion

        #region Form Event Methods ******

        private void TemplateEditor_Load(object sender, EventArgs e)
        {
            UserLookAndFeel.Default.SetSkinStyle(DevExpress.LookAndFeel.SkinStyle.WXICompact);
            styleManager1.ManagerStyle = (DevComponents.DotNetBar.eStyle)MyRegistry.SystemStyle;
            // Close does not leave this handler, so the license option check below still runs
            // after a failed setup check.
            if (!this.CheckLicenseKey())
            {
                this.Close();
            }
            // When Option_OemHCL is set, the designer title "Template Editor " loses its trailing
            // space.
            if (new LicenseKey14(String.Empty, true).Option_OemHCL)
            {
                this.Text = "Template Editor";
            }
        }

        private void TemplateEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            
        }

        private bool CheckLicenseKey()
        {
            if (!new DatabaseInit().ValidateDatabaseSetup("Data Configuration"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A zero width or height means no size was saved yet; Upgrade then brings values over from
        /// the previous settings version, and this call keeps the designer bounds.
        /// </summary>
        private void WindowsStateLoad()
        {
            if (Properties.Settings.Default.PartDetailModel_Size.Width == 0 || Properties.Settings.Default.PartDetailModel_Size.Height == 0)
            {
                Properties.Settings.Default.Upgrade();
            }
            else
            {
                this.WindowState = Properties.Settings.Default.PartDetailModel_State;
                // A window saved while minimized reopens as Normal so it stays visible.
                if (this.WindowState == FormWindowState.Minimized)
                {
                    this.WindowState = FormWindowState.Normal;
                }
                this.Location = Properties.Settings.Default.PartDetailModel_Location;
                this.Size = Properties.Settings.Default.PartDetailModel_Size;
            }
            this.WindowsStateIsOnScreen();
        }

        public void WindowsStateIsOnScreen()
        {
            // The whole form must fit inside one screen's working area; a window straddling two
            // monitors fails every check and is moved to (0,0) with the saved size.
            foreach (Screen allScreen in Screen.AllScreens)
            {
                Rectangle rectangle = new Rectangle(this.Left, this.Top, this.Width, this.Height);
                if (allScreen.WorkingArea.Contains(rectangle))
                {
                    return;
                }
            }

            this.Location = new Point(0, 0);
            this.Size = Properties.Settings.Default.PartDetailModel_Size;
            return;
        }

        private void WindowsStateSave()
        {
            Properties.Settings.Default.PartDetailModel_State = this.WindowState;
            if (this.WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.PartDetailModel_Location = this.Location;
                Properties.Settings.Default.PartDetailModel_Size = this.Size;
            }
            else
            {
                // RestoreBounds keeps the normal bounds of a maximized or minimized window, so a
                // later restore gets the un-maximized size.
                Properties.Settings.Default.PartDetailModel_Location = this.RestoreBounds.Location;
                Properties.Settings.Default.PartDetailModel_Size = this.RestoreBounds.Size;
            }
            Properties.Settings.Default.Save();
        }

        #endregion

        /// <summary>
        /// Only styleManager1 and styleController1 belong to components; the hosted control is
        /// disposed by the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.templateEditorControl1 = new RaldaRa.Database.TemplateEditor.TemplateEditorControl();
            this.styleController1 = new DevExpress.XtraEditors.StyleController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.styleController1)).BeginInit();
            this.SuspendLayout();
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255))))), System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(115)))), ((int)(((byte)(199))))));
            // 
            // templateEditorControl1
            // 
            this.templateEditorControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.templateEditorControl1.FeatureType = Common.FeatureType.None;
            this.templateEditorControl1.Location = new System.Drawing.Point(0, 0);
            this.templateEditorControl1.Name = "templateEditorControl1";
            this.templateEditorControl1.PartType = Common.PartType.Part_Num;
            this.templateEditorControl1.RuleIndex = 0;
            this.templateEditorControl1.Size = new System.Drawing.Size(763, 570);
            this.templateEditorControl1.TabIndex = 0;
            this.templateEditorControl1.TemplateName = "";
            this.templateEditorControl1.WorkCenterNumber = "";
            // 
            // TemplateEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(763, 570);
            this.Controls.Add(this.templateEditorControl1);
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TemplateEditor";
            this.ShowInTaskbar = false;
            this.Text = "Template Editor ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TemplateEditor_FormClosing);
            this.Load += new System.EventHandler(this.TemplateEditor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.styleController1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
