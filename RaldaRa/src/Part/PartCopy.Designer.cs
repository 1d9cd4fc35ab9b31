namespace RaldaRa.Part {
	partial class PartCopy {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.styleController1 = new DevExpress.XtraEditors.StyleController(this.components);
			this.groupFrom = new DevExpress.XtraEditors.GroupControl();
			this.labelFormAlternateKey = new System.Windows.Forms.Label();
			this.textFromAlternateKey = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textFromPartNumber = new System.Windows.Forms.TextBox();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.labelToAlternateKey = new System.Windows.Forms.Label();
			this.textToAlternateKey = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textToPartNumber = new System.Windows.Forms.TextBox();
			this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
			this.checkUpdateDate = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.styleController1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupFrom)).BeginInit();
			this.groupFrom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupFrom
			// 
			this.groupFrom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupFrom.Controls.Add(this.labelFormAlternateKey);
			this.groupFrom.Controls.Add(this.textFromAlternateKey);
			this.groupFrom.Controls.Add(this.label1);
			this.groupFrom.Controls.Add(this.textFromPartNumber);
			this.groupFrom.Location = new System.Drawing.Point(12, 12);
			this.groupFrom.Name = "groupFrom";
			this.groupFrom.Size = new System.Drawing.Size(434, 85);
			this.groupFrom.TabIndex = 0;
			this.groupFrom.Text = "From";
			// 
			// labelFormAlternateKey
			// 
			this.labelFormAlternateKey.AutoSize = true;
			this.labelFormAlternateKey.Location = new System.Drawing.Point(5, 56);
			this.labelFormAlternateKey.Name = "labelFormAlternateKey";
			this.labelFormAlternateKey.Size = new System.Drawing.Size(116, 13);
			this.labelFormAlternateKey.TabIndex = 3;
			this.labelFormAlternateKey.Text = "Alternate Key:";
			// 
			// textFromAlternateKey
			// 
			this.textFromAlternateKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textFromAlternateKey.Enabled = false;
			this.textFromAlternateKey.Location = new System.Drawing.Point(127, 53);
			this.textFromAlternateKey.MaxLength = 50;
			this.textFromAlternateKey.Name = "textFromAlternateKey";
			this.textFromAlternateKey.Size = new System.Drawing.Size(302, 21);
			this.textFromAlternateKey.TabIndex = 4;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(5, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(67, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Name:";
			// 
			// textFromPartNumber
			// 
			this.textFromPartNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textFromPartNumber.Enabled = false;
			this.textFromPartNumber.Location = new System.Drawing.Point(127, 29);
			this.textFromPartNumber.MaxLength = 50;
			this.textFromPartNumber.Name = "textFromPartNumber";
			this.textFromPartNumber.Size = new System.Drawing.Size(302, 21);
			this.textFromPartNumber.TabIndex = 2;
			// 
			// groupControl1
			// 
			this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupControl1.Controls.Add(this.labelToAlternateKey);
			this.groupControl1.Controls.Add(this.textToAlternateKey);
			this.groupControl1.Controls.Add(this.label4);
			this.groupControl1.Controls.Add(this.textToPartNumber);
			this.groupControl1.Location = new System.Drawing.Point(12, 111);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(434, 85);
			this.groupControl1.TabIndex = 1;
			this.groupControl1.Text = "To";
			// 
			// labelToAlternateKey
			// 
			this.labelToAlternateKey.AutoSize = true;
			this.labelToAlternateKey.Location = new System.Drawing.Point(5, 56);
			this.labelToAlternateKey.Name = "labelToAlternateKey";
			this.labelToAlternateKey.Size = new System.Drawing.Size(116, 13);
			this.labelToAlternateKey.TabIndex = 3;
			this.labelToAlternateKey.Text = "Alternate Key:";
			// 
			// textToAlternateKey
			// 
			this.textToAlternateKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textToAlternateKey.Location = new System.Drawing.Point(127, 53);
			this.textToAlternateKey.MaxLength = 50;
			this.textToAlternateKey.Name = "textToAlternateKey";
			this.textToAlternateKey.Size = new System.Drawing.Size(302, 21);
			this.textToAlternateKey.TabIndex = 4;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(5, 32);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(67, 13);
			this.label4.TabIndex = 1;
			this.label4.Text = "Name:";
			// 
			// textToPartNumber
			// 
			this.textToPartNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textToPartNumber.Location = new System.Drawing.Point(127, 29);
			this.textToPartNumber.MaxLength = 50;
			this.textToPartNumber.Name = "textToPartNumber";
			this.textToPartNumber.Size = new System.Drawing.Size(302, 21);
			this.textToPartNumber.TabIndex = 2;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(192, 232);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// checkUpdateDate
			// 
			this.checkUpdateDate.AutoSize = true;
			this.checkUpdateDate.Location = new System.Drawing.Point(298, 202);
			this.checkUpdateDate.Name = "checkUpdateDate";
			this.checkUpdateDate.Size = new System.Drawing.Size(148, 17);
			this.checkUpdateDate.TabIndex = 3;
			this.checkUpdateDate.Text = "Update Change Date";
			this.checkUpdateDate.UseVisualStyleBackColor = true;
			// 
			// PartCopy
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(458, 261);
			this.Controls.Add(this.checkUpdateDate);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupControl1);
			this.Controls.Add(this.groupFrom);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.IconOptions.ShowIcon = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PartCopy";
			this.ShowInTaskbar = false;
			this.Text = "Copy";
			this.Load += new System.EventHandler(this.PartCopy_Load);
			((System.ComponentModel.ISupportInitialize)(this.styleController1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupFrom)).EndInit();
			this.groupFrom.ResumeLayout(false);
			this.groupFrom.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			this.groupControl1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private DevExpress.XtraEditors.StyleController styleController1;
		private DevExpress.XtraEditors.GroupControl groupFrom;
		private System.Windows.Forms.Label labelFormAlternateKey;
		private System.Windows.Forms.TextBox textFromAlternateKey;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textFromPartNumber;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private System.Windows.Forms.Label labelToAlternateKey;
		private System.Windows.Forms.TextBox textToAlternateKey;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textToPartNumber;
		private DevExpress.XtraEditors.SimpleButton buttonOK;
		private System.Windows.Forms.CheckBox checkUpdateDate;
	}
}
