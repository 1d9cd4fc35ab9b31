namespace RaldaRa
{
	partial class PartDetailStandardControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.buttonOK = new DevComponents.DotNetBar.ButtonX();
			this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.doubleTimeValue = new DevComponents.Editors.DoubleInput();
			this.labelX2 = new DevComponents.DotNetBar.LabelX();
			this.doubleUses = new DevComponents.Editors.DoubleInput();
			this.labelUsesUnit = new DevComponents.DotNetBar.LabelX();
			this.labelTimePerUnit = new DevComponents.DotNetBar.LabelX();
			this.labelTimePieceUnit = new DevComponents.DotNetBar.LabelX();
			this.labelTimePiece = new DevComponents.DotNetBar.LabelX();
			this.labelCostPiece = new DevComponents.DotNetBar.LabelX();
			this.buttonNote = new DevComponents.DotNetBar.ButtonX();
			this.textTimePiece = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.textCostPiece = new DevComponents.DotNetBar.Controls.TextBoxX();
			((System.ComponentModel.ISupportInitialize)(this.doubleTimeValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.doubleUses)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonOK.Location = new System.Drawing.Point(370, 4);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// styleManager1
			// 
			this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2016;
			this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255))))), System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(115)))), ((int)(((byte)(199))))));
			// 
			// labelX1
			// 
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX1.Location = new System.Drawing.Point(10, 10);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new System.Drawing.Size(95, 20);
			this.labelX1.TabIndex = 7;
			this.labelX1.Text = "Uses:";
			// 
			// doubleTimeValue
			// 
			this.doubleTimeValue.BackgroundStyle.Class = "DateTimeInputBackground";
			this.doubleTimeValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.doubleTimeValue.ButtonFreeText.Checked = true;
			this.doubleTimeValue.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.doubleTimeValue.DisplayFormat = "0.00";
			this.doubleTimeValue.Increment = 1D;
			this.doubleTimeValue.Location = new System.Drawing.Point(111, 36);
			this.doubleTimeValue.LockUpdateChecked = false;
			this.doubleTimeValue.Name = "doubleTimeValue";
			this.doubleTimeValue.ShowCheckBox = true;
			this.doubleTimeValue.Size = new System.Drawing.Size(116, 20);
			this.doubleTimeValue.TabIndex = 8;
			// 
			// labelX2
			// 
			this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX2.Location = new System.Drawing.Point(10, 36);
			this.labelX2.Name = "labelX2";
			this.labelX2.Size = new System.Drawing.Size(95, 20);
			this.labelX2.TabIndex = 9;
			this.labelX2.Text = "Time Value:";
			// 
			// doubleUses
			// 
			this.doubleUses.BackgroundStyle.Class = "DateTimeInputBackground";
			this.doubleUses.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.doubleUses.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.doubleUses.DisplayFormat = "0.00";
			this.doubleUses.Increment = 1D;
			this.doubleUses.Location = new System.Drawing.Point(111, 10);
			this.doubleUses.Name = "doubleUses";
			this.doubleUses.Size = new System.Drawing.Size(116, 20);
			this.doubleUses.TabIndex = 10;
			this.doubleUses.ValueChanged += new System.EventHandler(this.doubleUses_ValueChanged);
			this.doubleUses.Leave += new System.EventHandler(this.doubleUses_Leave);
			// 
			// labelUsesUnit
			// 
			this.labelUsesUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelUsesUnit.Location = new System.Drawing.Point(233, 10);
			this.labelUsesUnit.Name = "labelUsesUnit";
			this.labelUsesUnit.Size = new System.Drawing.Size(85, 20);
			this.labelUsesUnit.TabIndex = 11;
			this.labelUsesUnit.Text = "Unit";
			// 
			// labelTimePerUnit
			// 
			this.labelTimePerUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelTimePerUnit.Location = new System.Drawing.Point(233, 36);
			this.labelTimePerUnit.Name = "labelTimePerUnit";
			this.labelTimePerUnit.Size = new System.Drawing.Size(85, 20);
			this.labelTimePerUnit.TabIndex = 12;
			this.labelTimePerUnit.Text = "Unit";
			// 
			// labelTimePieceUnit
			// 
			this.labelTimePieceUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelTimePieceUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelTimePieceUnit.Location = new System.Drawing.Point(233, 110);
			this.labelTimePieceUnit.Name = "labelTimePieceUnit";
			this.labelTimePieceUnit.Size = new System.Drawing.Size(85, 20);
			this.labelTimePieceUnit.TabIndex = 15;
			this.labelTimePieceUnit.Text = "Unit";
			// 
			// labelTimePiece
			// 
			this.labelTimePiece.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelTimePiece.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelTimePiece.Location = new System.Drawing.Point(10, 110);
			this.labelTimePiece.Name = "labelTimePiece";
			this.labelTimePiece.Size = new System.Drawing.Size(95, 20);
			this.labelTimePiece.TabIndex = 14;
			this.labelTimePiece.Text = "Time/Piece:";
			// 
			// labelCostPiece
			// 
			this.labelCostPiece.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelCostPiece.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelCostPiece.Location = new System.Drawing.Point(10, 136);
			this.labelCostPiece.Name = "labelCostPiece";
			this.labelCostPiece.Size = new System.Drawing.Size(95, 20);
			this.labelCostPiece.TabIndex = 17;
			this.labelCostPiece.Text = "Cost/Piece:";
			// 
			// buttonNote
			// 
			this.buttonNote.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNote.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonNote.Location = new System.Drawing.Point(370, 88);
			this.buttonNote.Name = "buttonNote";
			this.buttonNote.Size = new System.Drawing.Size(75, 23);
			this.buttonNote.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonNote.TabIndex = 18;
			this.buttonNote.Text = "Note";
			this.buttonNote.Click += new System.EventHandler(this.buttonNote_Click);
			// 
			// textTimePiece
			// 
			this.textTimePiece.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.textTimePiece.Border.Class = "TextBoxBorder";
			this.textTimePiece.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textTimePiece.Location = new System.Drawing.Point(111, 110);
			this.textTimePiece.Name = "textTimePiece";
			this.textTimePiece.PreventEnterBeep = true;
			this.textTimePiece.ReadOnly = true;
			this.textTimePiece.Size = new System.Drawing.Size(116, 20);
			this.textTimePiece.TabIndex = 22;
			this.textTimePiece.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// textCostPiece
			// 
			this.textCostPiece.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.textCostPiece.Border.Class = "TextBoxBorder";
			this.textCostPiece.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.textCostPiece.Location = new System.Drawing.Point(111, 136);
			this.textCostPiece.Name = "textCostPiece";
			this.textCostPiece.PreventEnterBeep = true;
			this.textCostPiece.ReadOnly = true;
			this.textCostPiece.Size = new System.Drawing.Size(116, 20);
			this.textCostPiece.TabIndex = 23;
			this.textCostPiece.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// PartDetailStandardControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.textCostPiece);
			this.Controls.Add(this.textTimePiece);
			this.Controls.Add(this.buttonNote);
			this.Controls.Add(this.labelCostPiece);
			this.Controls.Add(this.labelTimePieceUnit);
			this.Controls.Add(this.labelTimePiece);
			this.Controls.Add(this.labelTimePerUnit);
			this.Controls.Add(this.labelUsesUnit);
			this.Controls.Add(this.doubleUses);
			this.Controls.Add(this.labelX2);
			this.Controls.Add(this.doubleTimeValue);
			this.Controls.Add(this.labelX1);
			this.Controls.Add(this.buttonOK);
			this.helpProvider1.SetHelpKeyword(this, "PartDetailStandardControl.htm");
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.MinimumSize = new System.Drawing.Size(450, 165);
			this.Name = "PartDetailStandardControl";
			this.helpProvider1.SetShowHelp(this, true);
			this.Size = new System.Drawing.Size(450, 165);
			this.Load += new System.EventHandler(this.PartDetailStandardControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.doubleTimeValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.doubleUses)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private DevComponents.DotNetBar.ButtonX buttonOK;
		private DevComponents.DotNetBar.StyleManager styleManager1;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private DevComponents.DotNetBar.LabelX labelX1;
		private DevComponents.Editors.DoubleInput doubleTimeValue;
		private DevComponents.DotNetBar.LabelX labelX2;
		private DevComponents.Editors.DoubleInput doubleUses;
		private DevComponents.DotNetBar.LabelX labelUsesUnit;
		private DevComponents.DotNetBar.LabelX labelTimePerUnit;
		private DevComponents.DotNetBar.LabelX labelTimePieceUnit;
		private DevComponents.DotNetBar.LabelX labelTimePiece;
		private DevComponents.DotNetBar.LabelX labelCostPiece;
		private DevComponents.DotNetBar.ButtonX buttonNote;
		private DevComponents.DotNetBar.Controls.TextBoxX textTimePiece;
		private DevComponents.DotNetBar.Controls.TextBoxX textCostPiece;
	}
}
