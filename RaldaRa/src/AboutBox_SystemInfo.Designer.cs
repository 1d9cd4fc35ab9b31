namespace RaldaRa
{
	public partial class AboutBox_SystemInfo
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private DevExpress.XtraEditors.SimpleButton buttonCopyClipboard;
		private DevExpress.XtraTreeList.TreeList treeList1;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
		private DevExpress.XtraEditors.StyleController styleController1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.buttonCopyClipboard = new DevExpress.XtraEditors.SimpleButton();
			this.treeList1 = new DevExpress.XtraTreeList.TreeList();
			this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.styleController1 = new DevExpress.XtraEditors.StyleController(this.components);
			((System.ComponentModel.ISupportInitialize)this.treeList1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.styleController1).BeginInit();
			this.SuspendLayout();
			this.buttonCopyClipboard.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonCopyClipboard.Appearance.Options.UseTextOptions = true;
			this.buttonCopyClipboard.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.buttonCopyClipboard.Location = new System.Drawing.Point(443, 421);
			this.buttonCopyClipboard.Name = ProtectedStrings.Get(2922);
			this.buttonCopyClipboard.Size = new System.Drawing.Size(75, 31);
			this.buttonCopyClipboard.TabIndex = 22;
			this.buttonCopyClipboard.Text = ProtectedStrings.Get(2961);
			this.buttonCopyClipboard.Click += new System.EventHandler(this.buttonCopyClipboard_Click);
			this.treeList1.ActiveFilterEnabled = false;
			this.treeList1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[]
			{
				this.treeListColumn1,
				this.treeListColumn2
			});
			this.treeList1.Location = new System.Drawing.Point(12, 12);
			this.treeList1.Name = ProtectedStrings.Get(2996);
			this.treeList1.OptionsBehavior.AutoNodeHeight = false;
			this.treeList1.OptionsBehavior.Editable = false;
			this.treeList1.OptionsBehavior.EditingMode = DevExpress.XtraTreeList.TreeListEditingMode.Inplace;
			this.treeList1.OptionsBehavior.ResizeNodes = false;
			this.treeList1.OptionsCustomization.AllowColumnMoving = false;
			this.treeList1.OptionsCustomization.AllowFilter = false;
			this.treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeList1.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFocus;
			this.treeList1.OptionsView.ShowColumns = false;
			this.treeList1.OptionsView.ShowHorzLines = false;
			this.treeList1.OptionsView.ShowIndicator = false;
			this.treeList1.OptionsView.ShowRoot = false;
			this.treeList1.Padding = new System.Windows.Forms.Padding(1);
			this.treeList1.RowHeight = 15;
			this.treeList1.Size = new System.Drawing.Size(506, 403);
			this.treeList1.TabIndex = 23;
			this.treeListColumn1.Caption = ProtectedStrings.Get(3015);
			this.treeListColumn1.FieldName = ProtectedStrings.Get(3015);
			this.treeListColumn1.Name = ProtectedStrings.Get(3015);
			this.treeListColumn1.Visible = true;
			this.treeListColumn1.VisibleIndex = 0;
			this.treeListColumn1.Width = 150;
			this.treeListColumn2.Caption = ProtectedStrings.Get(3046);
			this.treeListColumn2.FieldName = ProtectedStrings.Get(3046);
			this.treeListColumn2.Name = ProtectedStrings.Get(3046);
			this.treeListColumn2.Visible = true;
			this.treeListColumn2.VisibleIndex = 1;
			this.treeListColumn2.Width = 354;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(530, 460);
			this.Controls.Add(this.treeList1);
			this.Controls.Add(this.buttonCopyClipboard);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.IconOptions.ShowIcon = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = ProtectedStrings.Get(3077);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = ProtectedStrings.Get(1444);
			this.Load += new System.EventHandler(this.AboutBox_SystemInfo_Load);
			((System.ComponentModel.ISupportInitialize)this.treeList1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.styleController1).EndInit();
			this.ResumeLayout(false);
		}
	}
}
