/*
 * Modal dialog that shows where the license statistics file goes and runs the statistics export
 * when Generate is clicked. The file name is built from the license serial number and placed under
 * the local user application-data folder.
 */
using System;
using MTGlobals;

namespace RaldaRa
{
    public class AboutBox_Statistics : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton buttonGenerate1;
        private System.Windows.Forms.TextBox textFilePath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;

        public AboutBox_Statistics()
        {
            InitializeComponent();
        }
        private void AboutBox_Statistics_Load(object sender, System.EventArgs e)
        {
            JalviNor.LicenseKey14 iKey = new JalviNor.LicenseKey14("", true);

            // With serial ABC, the name becomes "Costimator Statistics License-ABC.dat".
            String sName = string.Format("Costimator Statistics License-{0}.dat", iKey.SerialNumber);

            textFilePath.Text = System.IO.Path.Combine(JalviNor.MyRegistry.GetPathLocalUserAppData(), sName);
        }

        private void buttonGenerate_Click(object sender, EventArgs e)
        {
            MTImportExportNet.CostimatorStatistics iStatistics = new MTImportExportNet.CostimatorStatistics();
            bool bResult = iStatistics.Run();

            // Setting DialogResult on a modal form closes it, and OK is returned whatever Run
            // reported.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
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
        /// Designer layout; textFilePath starts empty and is filled in Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonGenerate1 = new DevExpress.XtraEditors.SimpleButton();
            this.textFilePath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonGenerate1
            // 
            this.buttonGenerate1.Location = new System.Drawing.Point(237, 147);
            this.buttonGenerate1.Name = "buttonGenerate1";
            this.buttonGenerate1.Size = new System.Drawing.Size(75, 23);
            this.buttonGenerate1.TabIndex = 5;
            this.buttonGenerate1.Text = "Generate";
            this.buttonGenerate1.Click += new System.EventHandler(this.buttonGenerate_Click);
            // 
            // textFilePath
            // 
            this.textFilePath.Location = new System.Drawing.Point(10, 83);
            this.textFilePath.Name = "textFilePath";
            this.textFilePath.Size = new System.Drawing.Size(530, 21);
            this.textFilePath.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(530, 20);
            this.label1.TabIndex = 9;
            this.label1.Text = "The statistics file will be written to:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(530, 34);
            this.label2.TabIndex = 10;
            this.label2.Text = "Generate a file with license usage statistics.";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AboutBox_Statistics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(548, 177);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textFilePath);
            this.Controls.Add(this.buttonGenerate1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox_Statistics";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Statistics";
            this.Load += new System.EventHandler(this.AboutBox_Statistics_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
