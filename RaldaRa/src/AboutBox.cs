/*
 * Modal About dialog that fills its labels at load time from several sources: properties set by
 * the caller, a license key read through LicenseKey14, the registry product name and the company
 * policy table. Callers set AssemblyTitle, AssemblyCopyright, AssemblyTrademark, DialogBitmap and
 * the two Show flags after construction and before showing the form, because the Load handler
 * reads them only then. The System Info and Statistics buttons each open another modal dialog,
 * which is disposed as soon as it closes.
 */
using System;
using MTGlobals;

namespace RaldaRa
{
    public class AboutBox : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Owns styleController1 and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private DevExpress.XtraEditors.LabelControl labelRights;
        private DevExpress.XtraEditors.LabelControl labelAssemblyProduct;
        private DevExpress.XtraEditors.LabelControl labelAssemblyTitle;
        private DevExpress.XtraEditors.LabelControl labelAssemblyVersion;
        private DevExpress.XtraEditors.LabelControl labelLicensee;
        private DevExpress.XtraEditors.LabelControl labelSerialNumber;
        private DevExpress.XtraEditors.LabelControl labelAssemblyCopyright;
        private DevExpress.XtraEditors.LabelControl labelAssemblyTrademark;
        private DevExpress.XtraEditors.StyleController styleController1;
        private DevExpress.XtraEditors.SimpleButton buttonStatistics;
        private DevExpress.XtraEditors.SimpleButton buttonViewLicense;
        private DevExpress.XtraEditors.SimpleButton buttonSystemInfo;

        /// <summary>
        /// Both optional buttons start hidden; a caller opts in by setting ShowViewLicenseButton or
        /// ShowStatisticsButton to true before the form loads, since Load hides any button whose
        /// flag is still false.
        /// </summary>
        public AboutBox()
        {
            InitializeComponent();
            ShowViewLicenseButton = false;
            ShowStatisticsButton = false;
        }
        /// <summary>
        /// Sealed pass-through to the base property, so the Text assignments made in
        /// InitializeComponent and Load always reach the base implementation.
        /// </summary>
        public sealed override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }
        public string AssemblyTitle { get; set; }
        public string AssemblyProduct { get; set; }
        public string AssemblyCopyright { get; set; }
        public string AssemblyTrademark { get; set; }
        public System.Drawing.Bitmap DialogBitmap { get; set; }
        public bool ShowViewLicenseButton { get; set; }
        public bool ShowStatisticsButton { get; set; }

        private void AboutBox_Load(object sender, EventArgs e)
        {
            // Sets the application-wide default skin, so every DevExpress form using the default
            // look and feel changes, not just this dialog.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(DevExpress.LookAndFeel.SkinStyle.WXICompact);

            JalviNor.LicenseKey14 iKey = new JalviNor.LicenseKey14(string.Empty, true);

            string sProductName = JalviNor.MyRegistry.ProductName;
            // The ordinal comparison is case-sensitive: a registry value of exactly "NONE" or an
            // empty value falls back to the key's product name, but "none" is shown as it is.
            if(string.IsNullOrEmpty(sProductName) ||string.CompareOrdinal(sProductName, "NONE")==0)
            {
                sProductName = iKey.ProductName;
            }

            // Under this option the serial, licensee and trademark rows are hidden; their text is
            // still assigned below but never shown.
            if (iKey.Option_OemALDADEX)
            {
                labelSerialNumber.Visible = false;
                labelLicensee.Visible = false;
                labelAssemblyTrademark.Visible = false;
            }

            JalviNor.TableCompanyPolicy iPolicy = new JalviNor.TableCompanyPolicy();

            this.Text = "License Manager - " + AssemblyTitle;
            labelAssemblyProduct.Text = sProductName;
            labelAssemblyTitle.Text = AssemblyTitle;
            labelAssemblyVersion.Text = " v" + this.ProductVersion;
            labelSerialNumber.Text = "License key: " + iKey.SerialNumber;
            labelLicensee.Text = "Licensed to: " + iPolicy.GetValueText(Tag_Policy.Name, Tag_SharedPolicy.PolicyPackageName);
            labelAssemblyCopyright.Text = this.AssemblyCopyright;
            labelAssemblyTrademark.Text = this.AssemblyTrademark;
            labelRights.Text = "This software is protected by U.S. and international copyright laws as set forth in the Cost Option License Summary.";
            // A null DialogBitmap leaves the picture box empty.
            pictureBox2.Image = DialogBitmap;

            if (!this.ShowViewLicenseButton)
            {
                buttonViewLicense.Visible = false;
            }

            if (!ShowStatisticsButton)
            {
                buttonStatistics.Visible = false;
            }
        }

        private void buttonSystemInfo_Click(object sender, EventArgs e)
        {
            // The using block disposes the child form once ShowDialog returns.
            using (AboutBox_SystemInfo f = new AboutBox_SystemInfo())
            {
                System.Windows.Forms.DialogResult eResult = f.ShowDialog();
            }
        }
        private void buttonViewLicense_Click(object sender, EventArgs e)
        {

        }
        private void buttonStatistics_Click(object sender, EventArgs e)
        {
            using (AboutBox_Statistics f = new AboutBox_Statistics())
            {
                System.Windows.Forms.DialogResult eResult = f.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the label texts set here are placeholders that Load overwrites, and
        /// pressing F1 on the form opens the About.htm topic of Help.chm.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.labelRights = new DevExpress.XtraEditors.LabelControl();
            this.labelAssemblyProduct = new DevExpress.XtraEditors.LabelControl();
            this.labelAssemblyTitle = new DevExpress.XtraEditors.LabelControl();
            this.labelAssemblyVersion = new DevExpress.XtraEditors.LabelControl();
            this.labelLicensee = new DevExpress.XtraEditors.LabelControl();
            this.labelSerialNumber = new DevExpress.XtraEditors.LabelControl();
            this.labelAssemblyCopyright = new DevExpress.XtraEditors.LabelControl();
            this.labelAssemblyTrademark = new DevExpress.XtraEditors.LabelControl();
            this.styleController1 = new DevExpress.XtraEditors.StyleController(this.components);
            this.buttonStatistics = new DevExpress.XtraEditors.SimpleButton();
            this.buttonViewLicense = new DevExpress.XtraEditors.SimpleButton();
            this.buttonSystemInfo = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleController1)).BeginInit();
            this.SuspendLayout();
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "Help.chm";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(10, 10);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(50, 50);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 36;
            this.pictureBox2.TabStop = false;
            // 
            // labelRights
            // 
            this.labelRights.Appearance.Options.UseTextOptions = true;
            this.labelRights.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelRights.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelRights.Location = new System.Drawing.Point(80, 195);
            this.labelRights.Name = "labelRights";
            this.labelRights.Size = new System.Drawing.Size(407, 60);
            this.labelRights.TabIndex = 44;
            this.labelRights.Text = "Rights";
            // 
            // labelAssemblyProduct
            // 
            this.labelAssemblyProduct.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAssemblyProduct.Appearance.Options.UseFont = true;
            this.labelAssemblyProduct.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelAssemblyProduct.Location = new System.Drawing.Point(80, 8);
            this.labelAssemblyProduct.Name = "labelAssemblyProduct";
            this.labelAssemblyProduct.Size = new System.Drawing.Size(407, 20);
            this.labelAssemblyProduct.TabIndex = 45;
            this.labelAssemblyProduct.Text = "Product Name";
            // 
            // labelAssemblyTitle
            // 
            this.labelAssemblyTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAssemblyTitle.Appearance.Options.UseFont = true;
            this.labelAssemblyTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelAssemblyTitle.Location = new System.Drawing.Point(80, 32);
            this.labelAssemblyTitle.Name = "labelAssemblyTitle";
            this.labelAssemblyTitle.Size = new System.Drawing.Size(407, 24);
            this.labelAssemblyTitle.TabIndex = 46;
            this.labelAssemblyTitle.Text = "Title";
            // 
            // labelAssemblyVersion
            // 
            this.labelAssemblyVersion.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelAssemblyVersion.Location = new System.Drawing.Point(80, 60);
            this.labelAssemblyVersion.Name = "labelAssemblyVersion";
            this.labelAssemblyVersion.Size = new System.Drawing.Size(407, 13);
            this.labelAssemblyVersion.TabIndex = 47;
            this.labelAssemblyVersion.Text = "Version";
            // 
            // labelLicensee
            // 
            this.labelLicensee.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelLicensee.Location = new System.Drawing.Point(80, 104);
            this.labelLicensee.Name = "labelLicensee";
            this.labelLicensee.Size = new System.Drawing.Size(407, 13);
            this.labelLicensee.TabIndex = 48;
            this.labelLicensee.Text = "Licensee";
            // 
            // labelSerialNumber
            // 
            this.labelSerialNumber.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelSerialNumber.Location = new System.Drawing.Point(80, 89);
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.Size = new System.Drawing.Size(407, 13);
            this.labelSerialNumber.TabIndex = 49;
            this.labelSerialNumber.Text = "Serial Number";
            // 
            // labelAssemblyCopyright
            // 
            this.labelAssemblyCopyright.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelAssemblyCopyright.Location = new System.Drawing.Point(80, 138);
            this.labelAssemblyCopyright.Name = "labelAssemblyCopyright";
            this.labelAssemblyCopyright.Size = new System.Drawing.Size(407, 20);
            this.labelAssemblyCopyright.TabIndex = 50;
            this.labelAssemblyCopyright.Text = "Copyright";
            // 
            // labelAssemblyTrademark
            // 
            this.labelAssemblyTrademark.Appearance.Options.UseTextOptions = true;
            this.labelAssemblyTrademark.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelAssemblyTrademark.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelAssemblyTrademark.Location = new System.Drawing.Point(80, 158);
            this.labelAssemblyTrademark.Name = "labelAssemblyTrademark";
            this.labelAssemblyTrademark.Size = new System.Drawing.Size(407, 28);
            this.labelAssemblyTrademark.TabIndex = 51;
            this.labelAssemblyTrademark.Text = "Trademark";
            // 
            // buttonStatistics
            // 
            this.buttonStatistics.Location = new System.Drawing.Point(10, 261);
            this.buttonStatistics.Name = "buttonStatistics";
            this.buttonStatistics.Size = new System.Drawing.Size(75, 33);
            this.buttonStatistics.TabIndex = 1;
            this.buttonStatistics.Text = "Statistics";
            this.buttonStatistics.Click += new System.EventHandler(this.buttonStatistics_Click);
            // 
            // buttonViewLicense
            // 
            this.buttonViewLicense.Location = new System.Drawing.Point(331, 271);
            this.buttonViewLicense.Name = "buttonViewLicense";
            this.buttonViewLicense.Size = new System.Drawing.Size(75, 23);
            this.buttonViewLicense.TabIndex = 2;
            this.buttonViewLicense.Text = "View License";
            this.buttonViewLicense.Click += new System.EventHandler(this.buttonViewLicense_Click);
            // 
            // buttonSystemInfo
            // 
            this.buttonSystemInfo.Location = new System.Drawing.Point(412, 271);
            this.buttonSystemInfo.Name = "buttonSystemInfo";
            this.buttonSystemInfo.Size = new System.Drawing.Size(75, 23);
            this.buttonSystemInfo.TabIndex = 0;
            this.buttonSystemInfo.Text = "System Info";
            this.buttonSystemInfo.Click += new System.EventHandler(this.buttonSystemInfo_Click);
            // 
            // AboutBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(495, 301);
            this.Controls.Add(this.buttonSystemInfo);
            this.Controls.Add(this.buttonViewLicense);
            this.Controls.Add(this.buttonStatistics);
            this.Controls.Add(this.labelAssemblyTrademark);
            this.Controls.Add(this.labelAssemblyCopyright);
            this.Controls.Add(this.labelSerialNumber);
            this.Controls.Add(this.labelLicensee);
            this.Controls.Add(this.labelAssemblyVersion);
            this.Controls.Add(this.labelAssemblyTitle);
            this.Controls.Add(this.labelAssemblyProduct);
            this.Controls.Add(this.labelRights);
            this.Controls.Add(this.pictureBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProvider1.SetHelpKeyword(this, "About.htm");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.helpProvider1.SetShowHelp(this, true);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.Load += new System.EventHandler(this.AboutBox_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleController1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
