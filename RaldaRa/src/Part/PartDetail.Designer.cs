using DevExpress.Utils.Svg;
using System.Windows.Forms;
using System.Drawing;
namespace RaldaRa.Part
{
    partial class PartDetail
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PartDetail));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelButtonEdit = new System.Windows.Forms.Panel();
            this.panelOptions = new System.Windows.Forms.Panel();
            this.buttonSettings1 = new DevExpress.XtraEditors.SimpleButton();
            this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            this.checkQuickSelect = new System.Windows.Forms.CheckBox();
            this.panelGroupBy = new System.Windows.Forms.Panel();
            this.radioGroupByAlpha = new System.Windows.Forms.RadioButton();
            this.radioGroupByProcess = new System.Windows.Forms.RadioButton();
            this.labelGroupBy = new System.Windows.Forms.Label();
            this.separatorControl3 = new DevExpress.XtraEditors.SeparatorControl();
            this.panelButtonSelect = new System.Windows.Forms.Panel();
            this.buttonSelect = new DevExpress.XtraEditors.SimpleButton();
            this.treeDetail = new DevExpress.XtraTreeList.TreeList();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureDetail = new System.Windows.Forms.PictureBox();
            this.buttonEdit = new DevExpress.XtraEditors.SimpleButton();
            this.panel1.SuspendLayout();
            this.panelButtonEdit.SuspendLayout();
            this.panelOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
            this.panelGroupBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl3)).BeginInit();
            this.panelButtonSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeDetail)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.Controls.Add(this.panelButtonEdit);
            this.panel1.Controls.Add(this.panelOptions);
            this.panel1.Controls.Add(this.panelGroupBy);
            this.panel1.Controls.Add(this.panelButtonSelect);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(617, 80);
            this.panel1.TabIndex = 1;
            // 
            // panelButtonEdit
            // 
            this.panelButtonEdit.Controls.Add(this.buttonEdit);
            this.panelButtonEdit.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonEdit.Location = new System.Drawing.Point(376, 0);
            this.panelButtonEdit.Name = "panelButtonEdit";
            this.panelButtonEdit.Size = new System.Drawing.Size(50, 80);
            this.panelButtonEdit.TabIndex = 22;
            // 
            // panelOptions
            // 
            this.panelOptions.Controls.Add(this.buttonSettings1);
            this.panelOptions.Controls.Add(this.separatorControl1);
            this.panelOptions.Controls.Add(this.checkQuickSelect);
            this.panelOptions.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelOptions.Location = new System.Drawing.Point(426, 0);
            this.panelOptions.Name = "panelOptions";
            this.panelOptions.Size = new System.Drawing.Size(101, 80);
            this.panelOptions.TabIndex = 24;
            // 
            // buttonSettings1
            // 
            this.buttonSettings1.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.buttonSettings1.AppearanceHovered.Options.UseBackColor = true;
            this.buttonSettings1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonSettings1.ImageOptions.ImageIndex = 0;
            this.buttonSettings1.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.buttonSettings1.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonSettings1.ImageOptions.SvgImage")));
            this.buttonSettings1.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            this.buttonSettings1.Location = new System.Drawing.Point(20, 50);
            this.buttonSettings1.Name = "buttonSettings1";
            this.buttonSettings1.Size = new System.Drawing.Size(75, 24);
            this.buttonSettings1.TabIndex = 40;
            this.buttonSettings1.TabStop = false;
            this.buttonSettings1.Text = "Settings";
            // 
            // separatorControl1
            // 
            this.separatorControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.separatorControl1.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorControl1.Location = new System.Drawing.Point(0, 5);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControl1.Size = new System.Drawing.Size(8, 70);
            this.separatorControl1.TabIndex = 12;
            // 
            // checkQuickSelect
            // 
            this.checkQuickSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkQuickSelect.AutoSize = true;
            this.checkQuickSelect.Location = new System.Drawing.Point(11, 6);
            this.checkQuickSelect.Name = "checkQuickSelect";
            this.checkQuickSelect.Size = new System.Drawing.Size(84, 17);
            this.checkQuickSelect.TabIndex = 8;
            this.checkQuickSelect.Text = "Quick Select";
            this.checkQuickSelect.UseVisualStyleBackColor = true;
            // 
            // panelGroupBy
            // 
            this.panelGroupBy.Controls.Add(this.radioGroupByAlpha);
            this.panelGroupBy.Controls.Add(this.radioGroupByProcess);
            this.panelGroupBy.Controls.Add(this.labelGroupBy);
            this.panelGroupBy.Controls.Add(this.separatorControl3);
            this.panelGroupBy.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelGroupBy.Location = new System.Drawing.Point(527, 0);
            this.panelGroupBy.Name = "panelGroupBy";
            this.panelGroupBy.Size = new System.Drawing.Size(90, 80);
            this.panelGroupBy.TabIndex = 39;
            // 
            // radioGroupByAlpha
            // 
            this.radioGroupByAlpha.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupByAlpha.AutoSize = true;
            this.radioGroupByAlpha.Location = new System.Drawing.Point(19, 31);
            this.radioGroupByAlpha.Name = "radioGroupByAlpha";
            this.radioGroupByAlpha.Size = new System.Drawing.Size(42, 17);
            this.radioGroupByAlpha.TabIndex = 13;
            this.radioGroupByAlpha.TabStop = true;
            this.radioGroupByAlpha.Text = "Alpha";
            this.radioGroupByAlpha.UseVisualStyleBackColor = true;
            // 
            // radioGroupByProcess
            // 
            this.radioGroupByProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupByProcess.AutoSize = true;
            this.radioGroupByProcess.Location = new System.Drawing.Point(19, 12);
            this.radioGroupByProcess.Name = "radioGroupByProcess";
            this.radioGroupByProcess.Size = new System.Drawing.Size(62, 17);
            this.radioGroupByProcess.TabIndex = 12;
            this.radioGroupByProcess.TabStop = true;
            this.radioGroupByProcess.Text = "Process";
            this.radioGroupByProcess.UseVisualStyleBackColor = true;
            // 
            // labelGroupBy
            // 
            this.labelGroupBy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelGroupBy.Location = new System.Drawing.Point(20, 58);
            this.labelGroupBy.Name = "labelGroupBy";
            this.labelGroupBy.Size = new System.Drawing.Size(57, 16);
            this.labelGroupBy.TabIndex = 15;
            this.labelGroupBy.Text = "Group By:";
            // 
            // separatorControl3
            // 
            this.separatorControl3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.separatorControl3.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorControl3.Location = new System.Drawing.Point(2, 6);
            this.separatorControl3.Name = "separatorControl3";
            this.separatorControl3.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControl3.Size = new System.Drawing.Size(8, 70);
            this.separatorControl3.TabIndex = 11;
            // 
            // panelButtonSelect
            // 
            this.panelButtonSelect.Controls.Add(this.buttonSelect);
            this.panelButtonSelect.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelButtonSelect.Location = new System.Drawing.Point(0, 0);
            this.panelButtonSelect.Name = "panelButtonSelect";
            this.panelButtonSelect.Size = new System.Drawing.Size(50, 80);
            this.panelButtonSelect.TabIndex = 21;
            // 
            // buttonSelect
            // 
            this.buttonSelect.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.buttonSelect.AppearanceHovered.Options.UseBackColor = true;
            this.buttonSelect.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonSelect.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            this.buttonSelect.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonSelect.ImageOptions.SvgImage")));
            this.buttonSelect.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.buttonSelect.Location = new System.Drawing.Point(0, 6);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(50, 65);
            this.buttonSelect.TabIndex = 40;
            this.buttonSelect.Text = "Part";
            // 
            // treeDetail
            // 
            this.treeDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeDetail.CustomizationFormBounds = new System.Drawing.Rectangle(2579, 268, 264, 290);
            this.treeDetail.Location = new System.Drawing.Point(0, 80);
            this.treeDetail.Name = "treeDetail";
            this.treeDetail.OptionsBehavior.Editable = false;
            this.treeDetail.OptionsBehavior.EditingMode = DevExpress.XtraTreeList.TreeListEditingMode.Inplace;
            this.treeDetail.OptionsBehavior.ResizeNodes = false;
            this.treeDetail.OptionsCustomization.AllowColumnMoving = false;
            this.treeDetail.OptionsCustomization.AllowFilter = false;
            this.treeDetail.OptionsNavigation.AutoFocusNewNode = true;
            this.treeDetail.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeDetail.OptionsSelection.MultiSelect = true;
            this.treeDetail.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.CellFocus;
            this.treeDetail.OptionsView.ShowColumns = false;
            this.treeDetail.OptionsView.ShowHorzLines = false;
            this.treeDetail.OptionsView.ShowIndicator = false;
            this.treeDetail.OptionsView.ShowRoot = false;
            this.treeDetail.Size = new System.Drawing.Size(487, 309);
            this.treeDetail.TabIndex = 12;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel2.Controls.Add(this.pictureDetail);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(489, 80);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(128, 311);
            this.panel2.TabIndex = 13;
            // 
            // pictureDetail
            // 
            this.pictureDetail.Location = new System.Drawing.Point(4, 3);
            this.pictureDetail.Name = "pictureDetail";
            this.pictureDetail.Size = new System.Drawing.Size(120, 120);
            this.pictureDetail.TabIndex = 0;
            this.pictureDetail.TabStop = false;
            // 
            // buttonEdit
            // 
            this.buttonEdit.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.buttonEdit.AppearanceHovered.Options.UseBackColor = true;
            this.buttonEdit.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonEdit.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            this.buttonEdit.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonEdit.ImageOptions.SvgImage")));
            this.buttonEdit.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.buttonEdit.Location = new System.Drawing.Point(0, 6);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(50, 65);
            this.buttonEdit.TabIndex = 45;
            this.buttonEdit.Text = "Edit";
            // 
            // PartDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(617, 391);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.treeDetail);
            this.Controls.Add(this.panel1);
            this.IconOptions.ShowIcon = false;
            this.Name = "PartDetail";
            this.ShowInTaskbar = false;
            this.Text = "Build Up Part";
            this.panel1.ResumeLayout(false);
            this.panelButtonEdit.ResumeLayout(false);
            this.panelOptions.ResumeLayout(false);
            this.panelOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
            this.panelGroupBy.ResumeLayout(false);
            this.panelGroupBy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl3)).EndInit();
            this.panelButtonSelect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeDetail)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Panel panel1;
        private Panel panelButtonEdit;
        private Panel panelButtonSelect;
        private Panel panelOptions;
        private CheckBox checkQuickSelect;
        private Panel panelGroupBy;
        private RadioButton radioGroupByAlpha;
        private RadioButton radioGroupByProcess;
        private Label labelGroupBy;
        private DevExpress.XtraEditors.SeparatorControl separatorControl3;
        private DevExpress.XtraTreeList.TreeList treeDetail;
        private Panel panel2;
        private PictureBox pictureDetail;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        private DevExpress.XtraEditors.SimpleButton buttonSettings1;
        private DevExpress.XtraEditors.SimpleButton buttonSelect;
        private DevExpress.XtraEditors.SimpleButton buttonEdit;
    }
}
