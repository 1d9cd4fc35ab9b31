namespace RaldaRa;

partial	class	PartDetailStandard
{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private DevComponents.DotNetBar.StyleManager styleManager1;
		private PartDetailStandardControl partDetailStandardControl1;

		protected override void Dispose(bool disposing)
		{
				if (disposing && (components != null))
				{
						components.Dispose();
				}
				base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
				this.components = new System.ComponentModel.Container();
				this.helpProvider1 = new System.Windows.Forms.HelpProvider();
				this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
				this.partDetailStandardControl1 = new PartDetailStandardControl();
				this.SuspendLayout();
				// 
				// styleManager1
				// 
				this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2016;
				this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.FromArgb(255, 255, 255), System.Drawing.Color.FromArgb(1, 115, 199));
				// 
				// partDetailStandardControl1
				// 
				this.partDetailStandardControl1.AlternateKey = null;
				this.partDetailStandardControl1.DetailNumber = 0;
				this.partDetailStandardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
				this.partDetailStandardControl1.IsNew = false;
				this.partDetailStandardControl1.ItemName = null;
				this.partDetailStandardControl1.Location = new System.Drawing.Point(0, 0);
				this.partDetailStandardControl1.MinimumSize = new System.Drawing.Size(450, 165);
				this.partDetailStandardControl1.Name = "partDetailStandardControl1";
				this.partDetailStandardControl1.Operation = 0;
				this.partDetailStandardControl1.PartNumber = null;
				this.partDetailStandardControl1.Plant = null;
				this.partDetailStandardControl1.Route = null;
				this.partDetailStandardControl1.Size = new System.Drawing.Size(517, 199);
				this.partDetailStandardControl1.State = 0;
				this.partDetailStandardControl1.TabIndex = 0;
				this.partDetailStandardControl1.Version = 0;
				this.partDetailStandardControl1.WorkCenterNumber = null;
				this.partDetailStandardControl1.ButtonOK += new System.EventHandler(this.partDetailStandardControl1_ButtonOK);
				// 
				// PartDetailStandard
				// 
				this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.ClientSize = new System.Drawing.Size(517, 199);
				this.Controls.Add(this.partDetailStandardControl1);
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
				this.helpProvider1.SetHelpKeyword(this, "PartDetailStandard");
				this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.Name = "PartDetailStandard";
				this.helpProvider1.SetShowHelp(this, true);
				this.ShowIcon = false;
				this.ShowInTaskbar = false;
				this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
				this.Text = "Part Detail Standard";
				this.Load += new System.EventHandler(this.PartDetailStandard_Load);
				this.ResumeLayout(false);
		}

		#endregion
}
