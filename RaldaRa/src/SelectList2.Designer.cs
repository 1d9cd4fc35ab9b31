namespace RaldaRa
{
    partial class SelectList2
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
            this.selectListControl1 = new RaldaRa.SelectListControl2();
            this.SuspendLayout();
            // 
            // selectListControl1
            // 
            this.selectListControl1.Column1Name = null;
            this.selectListControl1.Column2Name = null;
            this.selectListControl1.Column3Name = null;
            this.selectListControl1.ColumnCount = 0;
            this.selectListControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectListControl1.Location = new System.Drawing.Point(0, 0);
            this.selectListControl1.Name = "selectListControl1";
            this.selectListControl1.SelectedItem = null;
            this.selectListControl1.ShowDataSource = false;
            this.selectListControl1.Size = new System.Drawing.Size(284, 262);
            this.selectListControl1.TabIndex = 0;
            this.selectListControl1.TableColumn1 = null;
            this.selectListControl1.TableColumn2 = null;
            this.selectListControl1.TableColumn3 = null;
            this.selectListControl1.TableKey1 = null;
            this.selectListControl1.TableKey2 = null;
            this.selectListControl1.TableName = null;
            this.selectListControl1.TableNameLibrary = null;
            this.selectListControl1.ButtonSelect += new System.EventHandler(this.selectListControl1_ButtonSelect);
            // 
            // SelectList2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.selectListControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectList2";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Item";
            this.ResumeLayout(false);

        }

        #endregion

        private SelectListControl2 selectListControl1;

    }
}
