namespace RaldaRa
{
  partial class PartQuantityControl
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
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Control Initialization
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
      this.superGridControl1 = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
      this.rowPlant = new DevComponents.DotNetBar.SuperGrid.GridRow();
      this.rowQuantity = new DevComponents.DotNetBar.SuperGrid.GridRow();
      this.rowScrap = new DevComponents.DotNetBar.SuperGrid.GridRow();
      this.rowTotalQuantity = new DevComponents.DotNetBar.SuperGrid.GridRow();
      this.rowSetups = new DevComponents.DotNetBar.SuperGrid.GridRow();
      this.rowRunQuantity = new DevComponents.DotNetBar.SuperGrid.GridRow();
      this.rowPartMarkup = new DevComponents.DotNetBar.SuperGrid.GridRow();
      this.rowSalesCommission = new DevComponents.DotNetBar.SuperGrid.GridRow();
      this.rowLearningCurve = new DevComponents.DotNetBar.SuperGrid.GridRow();
      this.rowSGA = new DevComponents.DotNetBar.SuperGrid.GridRow();
      this.rowProfit = new DevComponents.DotNetBar.SuperGrid.GridRow();
      this.rowOneTimeCosts = new DevComponents.DotNetBar.SuperGrid.GridRow();
      this.rowSGAPurchased = new DevComponents.DotNetBar.SuperGrid.GridRow();
      this.rowSGAEngineering = new DevComponents.DotNetBar.SuperGrid.GridRow();
      this.buttonTemplateDelete = new DevComponents.DotNetBar.ButtonX();
      this.buttonTemplateAdd = new DevComponents.DotNetBar.ButtonX();
      this.SuspendLayout();
      // 
      // styleManager1
      // 
      this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
      this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255))))), System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(115)))), ((int)(((byte)(199))))));
      // 
      // superGridControl1
      // 
      this.superGridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.superGridControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.superGridControl1.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
      this.superGridControl1.ForeColor = System.Drawing.Color.Black;
      this.superGridControl1.LicenseKey = "YOUR-SUPERGRID-LICENSE-KEY";
      this.superGridControl1.Location = new System.Drawing.Point(0, 26);
      this.superGridControl1.Name = "superGridControl1";
      // 
      // 
      // 
      this.superGridControl1.PrimaryGrid.RowFocusMode = DevComponents.DotNetBar.SuperGrid.RowFocusMode.Entire;
      this.superGridControl1.PrimaryGrid.RowHeaderWidth = 160;
      this.superGridControl1.PrimaryGrid.RowHighlightType = DevComponents.DotNetBar.SuperGrid.RowHighlightType.None;
      this.superGridControl1.PrimaryGrid.Rows.Add(this.rowPlant);
      this.superGridControl1.PrimaryGrid.Rows.Add(this.rowQuantity);
      this.superGridControl1.PrimaryGrid.Rows.Add(this.rowScrap);
      this.superGridControl1.PrimaryGrid.Rows.Add(this.rowTotalQuantity);
      this.superGridControl1.PrimaryGrid.Rows.Add(this.rowSetups);
      this.superGridControl1.PrimaryGrid.Rows.Add(this.rowRunQuantity);
      this.superGridControl1.PrimaryGrid.Rows.Add(this.rowPartMarkup);
      this.superGridControl1.PrimaryGrid.Rows.Add(this.rowSalesCommission);
      this.superGridControl1.PrimaryGrid.Rows.Add(this.rowLearningCurve);
      this.superGridControl1.PrimaryGrid.Rows.Add(this.rowSGA);
      this.superGridControl1.PrimaryGrid.Rows.Add(this.rowProfit);
      this.superGridControl1.PrimaryGrid.Rows.Add(this.rowOneTimeCosts);
      this.superGridControl1.PrimaryGrid.Rows.Add(this.rowSGAPurchased);
      this.superGridControl1.PrimaryGrid.Rows.Add(this.rowSGAEngineering);
      this.superGridControl1.Size = new System.Drawing.Size(303, 285);
      this.superGridControl1.TabIndex = 0;
      this.superGridControl1.Text = "superGridControl1";
      // 
      // rowPlant
      // 
      this.rowPlant.RowHeaderText = "Plant";
      this.rowPlant.RowHeight = 20;
      // 
      // rowQuantity
      // 
      this.rowQuantity.RowHeaderText = "Quantity";
      this.rowQuantity.RowHeight = 20;
      // 
      // rowScrap
      // 
      this.rowScrap.RowHeaderText = "Scrap";
      this.rowScrap.RowHeight = 20;
      // 
      // rowTotalQuantity
      // 
      this.rowTotalQuantity.RowHeaderText = "Total Quantity";
      this.rowTotalQuantity.RowHeight = 20;
      // 
      // rowSetups
      // 
      this.rowSetups.RowHeaderText = "Setups (1 or 2)";
      this.rowSetups.RowHeight = 20;
      // 
      // rowRunQuantity
      // 
      this.rowRunQuantity.RowHeaderText = "Run Quantity";
      // 
      // rowPartMarkup
      // 
      this.rowPartMarkup.RowHeaderText = "Part Markup Rate";
      this.rowPartMarkup.RowHeight = 20;
      // 
      // rowSalesCommission
      // 
      this.rowSalesCommission.RowHeaderText = "Sales Commission";
      this.rowSalesCommission.RowHeight = 20;
      // 
      // rowLearningCurve
      // 
      this.rowLearningCurve.RowHeaderText = "Learning Curve";
      this.rowLearningCurve.RowHeight = 20;
      // 
      // rowSGA
      // 
      this.rowSGA.RowHeaderText = "Material SG&A";
      this.rowSGA.RowHeight = 20;
      // 
      // rowProfit
      // 
      this.rowProfit.RowHeaderText = "Profit Rate";
      this.rowProfit.RowHeight = 20;
      // 
      // rowOneTimeCosts
      // 
      this.rowOneTimeCosts.RowHeaderText = "Add 1-Time Costs";
      this.rowOneTimeCosts.RowHeight = 20;
      // 
      // rowSGAPurchased
      // 
      this.rowSGAPurchased.RowHeaderText = "Material SG&A (Purchased)";
      this.rowSGAPurchased.RowHeight = 20;
      // 
      // rowSGAEngineering
      // 
      this.rowSGAEngineering.RowHeaderText = "Material SG&A (Subcontracted)";
      this.rowSGAEngineering.RowHeight = 20;
      // 
      // buttonTemplateDelete
      // 
      this.buttonTemplateDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.buttonTemplateDelete.BackColor = System.Drawing.Color.Transparent;
      this.buttonTemplateDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.buttonTemplateDelete.FocusCuesEnabled = false;
      this.buttonTemplateDelete.Image = global::RaldaRa.Properties.Resources.red_cross_filled_16;
      this.buttonTemplateDelete.Location = new System.Drawing.Point(20, 0);
      this.buttonTemplateDelete.Name = "buttonTemplateDelete";
      this.buttonTemplateDelete.Size = new System.Drawing.Size(24, 20);
      this.buttonTemplateDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
      this.buttonTemplateDelete.TabIndex = 23;
      this.buttonTemplateDelete.TabStop = false;
      this.buttonTemplateDelete.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
      // 
      // buttonTemplateAdd
      // 
      this.buttonTemplateAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.buttonTemplateAdd.BackColor = System.Drawing.Color.Transparent;
      this.buttonTemplateAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.buttonTemplateAdd.FocusCuesEnabled = false;
      this.buttonTemplateAdd.Image = global::RaldaRa.Properties.Resources.green_cross_filled_16;
      this.buttonTemplateAdd.Location = new System.Drawing.Point(0, 0);
      this.buttonTemplateAdd.Name = "buttonTemplateAdd";
      this.buttonTemplateAdd.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor();
      this.buttonTemplateAdd.Size = new System.Drawing.Size(24, 20);
      this.buttonTemplateAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
      this.buttonTemplateAdd.TabIndex = 22;
      this.buttonTemplateAdd.TabStop = false;
      this.buttonTemplateAdd.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
      // 
      // PartQuantityControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.buttonTemplateDelete);
      this.Controls.Add(this.buttonTemplateAdd);
      this.Controls.Add(this.superGridControl1);
      this.Name = "PartQuantityControl";
      this.Size = new System.Drawing.Size(303, 311);
      this.ResumeLayout(false);

    }

    #endregion
    private DevComponents.DotNetBar.StyleManager styleManager1;
    private DevComponents.DotNetBar.SuperGrid.SuperGridControl superGridControl1;
    private DevComponents.DotNetBar.SuperGrid.GridRow rowPlant;
    private DevComponents.DotNetBar.SuperGrid.GridRow rowQuantity;
    private DevComponents.DotNetBar.SuperGrid.GridRow rowScrap;
    private DevComponents.DotNetBar.SuperGrid.GridRow rowTotalQuantity;
    private DevComponents.DotNetBar.SuperGrid.GridRow rowSetups;
    private DevComponents.DotNetBar.SuperGrid.GridRow rowRunQuantity;
    private DevComponents.DotNetBar.SuperGrid.GridRow rowPartMarkup;
    private DevComponents.DotNetBar.SuperGrid.GridRow rowSalesCommission;
    private DevComponents.DotNetBar.SuperGrid.GridRow rowLearningCurve;
    private DevComponents.DotNetBar.SuperGrid.GridRow rowSGA;
    private DevComponents.DotNetBar.SuperGrid.GridRow rowProfit;
    private DevComponents.DotNetBar.SuperGrid.GridRow rowOneTimeCosts;
    private DevComponents.DotNetBar.SuperGrid.GridRow rowSGAPurchased;
    private DevComponents.DotNetBar.SuperGrid.GridRow rowSGAEngineering;
    private DevComponents.DotNetBar.ButtonX buttonTemplateDelete;
    private DevComponents.DotNetBar.ButtonX buttonTemplateAdd;
  }

}
