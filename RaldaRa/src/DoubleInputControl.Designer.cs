namespace RaldaRa
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using CalcEngine;
    using DevComponents.DotNetBar;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using JalviNor;

    partial class DoubleInputControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private TextBox textBoxX1;
        private readonly CalcEngine calcEngine = new CalcEngine();
        private SuperTooltip superTooltip1;
        private NumericChartRangeControlClient numericChartRangeControlClient1;
        private ToolTipController toolTipController1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        ///     Required method for Designer support - do not modify 
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            textBoxX1 = new TextBox();
            superTooltip1 = new SuperTooltip();
            numericChartRangeControlClient1 = new NumericChartRangeControlClient();
            toolTipController1 = new ToolTipController(components);
            ((ISupportInitialize)numericChartRangeControlClient1).BeginInit();
            SuspendLayout();
            // 
            // textBoxX1
            // 
            textBoxX1.Dock = DockStyle.Fill;
            textBoxX1.ForeColor = Color.Black;
            textBoxX1.Location = new Point(0, 0);
            textBoxX1.Name = "textBoxX1";
            textBoxX1.Size = new Size(359, 20);
            textBoxX1.TabIndex = 0;
            textBoxX1.TextAlign = HorizontalAlignment.Right;
            textBoxX1.TextChanged += textBoxX1_TextChanged;
            textBoxX1.KeyPress += textBoxX1_KeyPress;
            textBoxX1.PreviewKeyDown += textBoxX1_PreviewKeyDown;
            // 
            // superTooltip1
            // 
            superTooltip1.DefaultTooltipSettings = new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Gray);
            superTooltip1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1A";
            // 
            // DoubleInputControl
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            Controls.Add(textBoxX1);
            Name = "DoubleInputControl";
            Size = new System.Drawing.Size(359, 21);
            Enter += DoubleInputControl_Enter;
            Leave += DoubleInputControl_Leave;
            ((ISupportInitialize)numericChartRangeControlClient1).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
