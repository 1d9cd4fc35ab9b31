namespace RaldaRa
{
    partial class DatabaseSelect
    {
        private System.ComponentModel.IContainer components = null;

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
            this.databaseSelectPanel1 = new RaldaRa.DatabaseSelectPanel();
            this.SuspendLayout();
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255))))), System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(115)))), ((int)(((byte)(199))))));
            // 
            // databaseSelectPanel1
            // 
            this.databaseSelectPanel1.AlternateKey = null;
            this.databaseSelectPanel1.ButtonNull = false;
            this.databaseSelectPanel1.DatabaseCode = 0;
            this.databaseSelectPanel1.DatabaseName = null;
            this.databaseSelectPanel1.DetailCode = 0;
            this.databaseSelectPanel1.DetailNumber = 0;
            this.databaseSelectPanel1.DisableNew = true;
            this.databaseSelectPanel1.DisplayType = 0;
            this.databaseSelectPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.databaseSelectPanel1.EnableInLibraryFlag = false;
            this.databaseSelectPanel1.GroupType = -1;
            this.databaseSelectPanel1.IsDatabaseEdit = false;
            this.databaseSelectPanel1.IsNew = false;
            this.databaseSelectPanel1.IsPartDetail = false;
            this.databaseSelectPanel1.IsPartOperation = false;
            this.databaseSelectPanel1.KeepOpen = false;
            this.databaseSelectPanel1.Location = new System.Drawing.Point(0, 0);
            this.databaseSelectPanel1.MaterialNumber = null;
            this.databaseSelectPanel1.MinimumSize = new System.Drawing.Size(275, 0);
            this.databaseSelectPanel1.MultiSelect = false;
            this.databaseSelectPanel1.Name = "databaseSelectPanel1";
            this.databaseSelectPanel1.Operation = 0;
            this.databaseSelectPanel1.PartNumber = null;
            this.databaseSelectPanel1.Plant = null;
            this.databaseSelectPanel1.ProcessCode = 0;
            this.databaseSelectPanel1.RegistryGroupEntryKey = null;
            this.databaseSelectPanel1.RegistryGroupSectionKey = null;
            this.databaseSelectPanel1.RightsCreate = false;
            this.databaseSelectPanel1.RightsDelete = false;
            this.databaseSelectPanel1.RightsLibrary = false;
            this.databaseSelectPanel1.RightsModify = false;
            this.databaseSelectPanel1.RightsPrint = false;
            this.databaseSelectPanel1.RightsRead = false;
            this.databaseSelectPanel1.Route = null;
            this.databaseSelectPanel1.SelectedItem = null;
            this.databaseSelectPanel1.SelectedItem_Column2 = null;
            this.databaseSelectPanel1.SelectedItem_Column3 = null;
            this.databaseSelectPanel1.SelectedItem_Family = null;
            this.databaseSelectPanel1.ShowCopy = true;
            this.databaseSelectPanel1.ShowDatabaseBar = false;
            this.databaseSelectPanel1.ShowDelete = true;
            this.databaseSelectPanel1.ShowDisplayGroup = true;
            this.databaseSelectPanel1.ShowEdit = true;
            this.databaseSelectPanel1.ShowGroupBy = true;
            this.databaseSelectPanel1.ShowImages = false;
            this.databaseSelectPanel1.ShowNew = true;
            this.databaseSelectPanel1.ShowNotSpecified = false;
            this.databaseSelectPanel1.ShowOptionImage = true;
            this.databaseSelectPanel1.ShowPrint = true;
            this.databaseSelectPanel1.ShowRename = true;
            this.databaseSelectPanel1.ShowSelect = true;
            this.databaseSelectPanel1.ShowViewNotes = true;
            this.databaseSelectPanel1.Size = new System.Drawing.Size(634, 477);
            this.databaseSelectPanel1.SourceType = 0;
            this.databaseSelectPanel1.SpeedFeed = null;
            this.databaseSelectPanel1.State = 0;
            this.databaseSelectPanel1.StoredProcedure_Copy = null;
            this.databaseSelectPanel1.TabIndex = 0;
            this.databaseSelectPanel1.TableName = null;
            this.databaseSelectPanel1.TableNameLibrary = null;
            this.databaseSelectPanel1.UserName = "";
            this.databaseSelectPanel1.Version = 0;
            this.databaseSelectPanel1.ButtonSelect += new System.EventHandler(this.databaseSelectPanel1_ButtonSelect);
            this.databaseSelectPanel1.ButtonNew += new System.EventHandler(this.databaseSelectPanel1_ButtonNew);
            this.databaseSelectPanel1.ButtonEdit += new System.EventHandler(this.databaseSelectPanel1_ButtonEdit);
            this.databaseSelectPanel1.ButtonCopy += new System.EventHandler(this.databaseSelectPanel1_ButtonCopy);
            this.databaseSelectPanel1.ButtonRename += new System.EventHandler(this.databaseSelectPanel1_ButtonRename);
            this.databaseSelectPanel1.ButtonDelete += new System.EventHandler(this.databaseSelectPanel1_ButtonDelete);
            this.databaseSelectPanel1.ButtonPrint += new System.EventHandler(this.databaseSelectPanel1_ButtonPrint);
            // 
            // DatabaseSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 477);
            this.Controls.Add(this.databaseSelectPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(650, 39);
            this.Name = "DatabaseSelect";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DatabaseSelect_FormClosing);
            this.Load += new System.EventHandler(this.DatabaseSelect_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private DatabaseSelectPanel databaseSelectPanel1;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private DevComponents.DotNetBar.StyleManager styleManager1;
    }
}
