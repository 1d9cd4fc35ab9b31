using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace RaldaRa;

partial class SelectReport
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
        this.components = new System.ComponentModel.Container();
        this.selectListControl1 = new SelectListControl2();
        this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
        this.SuspendLayout();
        // 
        // selectListControl1
        // 
        this.selectListControl1.Column1Name = null;
        this.selectListControl1.Column2Name = null;
        this.selectListControl1.Column3Name = null;
        this.selectListControl1.ColumnCount = 0;
        this.selectListControl1.DataSource = 1;
        this.selectListControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.selectListControl1.Location = new System.Drawing.Point(0, 0);
        this.selectListControl1.Name = "selectListControl1";
        this.selectListControl1.SelectedItem = null;
        this.selectListControl1.ShowDataSource = false;
        this.selectListControl1.Size = new System.Drawing.Size(422, 262);
        this.selectListControl1.TabIndex = 0;
        this.selectListControl1.TableColumn1 = null;
        this.selectListControl1.TableColumn2 = null;
        this.selectListControl1.TableColumn3 = null;
        this.selectListControl1.TableKey1 = null;
        this.selectListControl1.TableKey2 = null;
        this.selectListControl1.TableName = null;
        this.selectListControl1.TableNameLibrary = null;
        // 
        // styleManager1
        // 
        this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2016;
        this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(1, 115, 199));
        // 
        // SelectReport
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(422, 262);
        this.Controls.Add(this.selectListControl1);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "SelectReport";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.Text = "Select Report";
        this.Load += new System.EventHandler(this.SelectReport_Load);
        this.ResumeLayout(false);

        
    }

    #endregion
    private SelectListControl2 selectListControl1;
    private DevComponents.DotNetBar.StyleManager styleManager1;
}
