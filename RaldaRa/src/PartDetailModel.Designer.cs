namespace RaldaRa
{
    partial class PartDetailModel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private PartDetailModelControl partDetailModelControl1;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private DevExpress.XtraEditors.StyleController styleController1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent ()
        {
            this.components = new System.ComponentModel.Container();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.partDetailModelControl1 = new RaldaRa.PartDetailModelControl();
            this.styleController1 = new DevExpress.XtraEditors.StyleController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.styleController1)).BeginInit();
            this.SuspendLayout();
            // 
            // partDetailModelControl1
            // 
            this.partDetailModelControl1.AlternateKey = null;
            this.partDetailModelControl1.DetailNumber = 0;
            this.partDetailModelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.partDetailModelControl1.ErrorMessage = null;
            this.helpProvider1.SetHelpKeyword(this.partDetailModelControl1, "MTForms.htm#Part/Detail/Model.htm");
            this.helpProvider1.SetHelpNavigator(this.partDetailModelControl1, System.Windows.Forms.HelpNavigator.Topic);
            this.partDetailModelControl1.IsNew = false;
            this.partDetailModelControl1.ItemName = null;
            this.partDetailModelControl1.Location = new System.Drawing.Point(0, 0);
            this.partDetailModelControl1.MinimumSize = new System.Drawing.Size(530, 380);
            this.partDetailModelControl1.Name = "partDetailModelControl1";
            this.partDetailModelControl1.Operation = 0;
            this.partDetailModelControl1.PartNumber = null;
            this.partDetailModelControl1.Plant = null;
            this.partDetailModelControl1.Route = null;
            this.helpProvider1.SetShowHelp(this.partDetailModelControl1, true);
            this.partDetailModelControl1.Size = new System.Drawing.Size(598, 413);
            this.partDetailModelControl1.State = 0;
            this.partDetailModelControl1.TabIndex = 0;
            this.partDetailModelControl1.Version = 0;
            this.partDetailModelControl1.ButtonOK += new System.EventHandler(this.partDetailModelControl1_ButtonOK);
            this.partDetailModelControl1.Load += new System.EventHandler(this.partDetailModelControl1_Load);
            // 
            // PartDetailModel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(598, 413);
            this.Controls.Add(this.partDetailModelControl1);
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 441);
            this.Name = "PartDetailModel";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Details Model";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PartDetailModel_FormClosing);
            this.Load += new System.EventHandler(this.PartDetailModel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.styleController1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
