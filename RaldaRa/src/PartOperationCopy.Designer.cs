namespace RaldaRa
{
	partial class PartOperationCopy
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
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
		private void InitializeComponent()
		{
            this.labelCopy = new DevComponents.DotNetBar.LabelX();
            this.checkAutoRenumber = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.integerOperation = new DevComponents.Editors.IntegerInput();
            this.buttonOK = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.integerOperation)).BeginInit();
            this.SuspendLayout();
            // labelCopy
            this.labelCopy.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelCopy.Location = new System.Drawing.Point(10, 10);
            this.labelCopy.Name = "labelCopy";
            this.labelCopy.Size = new System.Drawing.Size(186, 20);
            this.labelCopy.TabIndex = 0;
            this.labelCopy.Text = "Copy Operation costs from operation";
            // checkAutoRenumber
            this.checkAutoRenumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkAutoRenumber.Location = new System.Drawing.Point(70, 45);
            this.checkAutoRenumber.Name = "checkAutoRenumber";
            this.checkAutoRenumber.Size = new System.Drawing.Size(147, 23);
            this.checkAutoRenumber.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.checkAutoRenumber.TabIndex = 2;
            this.checkAutoRenumber.Text = "Automatically Renumber";
            // integerOperation
            this.integerOperation.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerOperation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerOperation.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerOperation.Location = new System.Drawing.Point(198, 10);
            this.integerOperation.MinValue = 0;
            this.integerOperation.MouseWheelValueChangeEnabled = false;
            this.integerOperation.Name = "integerOperation";
            this.integerOperation.Size = new System.Drawing.Size(80, 20);
            this.integerOperation.TabIndex = 3;
            this.integerOperation.Value = 1;
            // buttonOK
            this.buttonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonOK.Location = new System.Drawing.Point(106, 105);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // PartOperationCopy
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(287, 140);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.integerOperation);
            this.Controls.Add(this.checkAutoRenumber);
            this.Controls.Add(this.labelCopy);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PartOperationCopy";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MTME";
            this.Load += new System.EventHandler(this.PartOperationCopy_Load);
            ((System.ComponentModel.ISupportInitialize)(this.integerOperation)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

        private DevComponents.DotNetBar.LabelX labelCopy;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkAutoRenumber;
        private DevComponents.Editors.IntegerInput integerOperation;
        private DevComponents.DotNetBar.ButtonX buttonOK;
    }
}
