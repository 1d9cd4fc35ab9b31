/*
 * A fixed-size dialog, centred on its parent, whose whole client area is a single database
 * selection panel, styled through a Metro style manager; everything is built once by
 * InitializeComponent in the constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JalviNor;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace RaldaRa.Database
{
    public class TemplateEditorAddDetail : Form
    {
        private IContainer components;
        private DatabaseSelectPanel databaseSelectPanel1;
        private StyleManager styleManager1;

        public TemplateEditorAddDetail()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container owns the style manager, which was created with it, while the panel
                // belongs to Controls and is released by base.Dispose.
                if (components != null) { components.Dispose(); }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.databaseSelectPanel1 = new RaldaRa.DatabaseSelectPanel();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.SuspendLayout();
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
            this.databaseSelectPanel1.Size = new System.Drawing.Size(381, 470);
            this.databaseSelectPanel1.SourceType = 0;
            this.databaseSelectPanel1.SpeedFeed = null;
            this.databaseSelectPanel1.State = DatabaseSelectPanel.States.Normal;
            this.databaseSelectPanel1.StoredProcedure_Copy = null;
            this.databaseSelectPanel1.TabIndex = 0;
            this.databaseSelectPanel1.TableName = null;
            this.databaseSelectPanel1.TableNameLibrary = null;
            this.databaseSelectPanel1.UserName = "";
            this.databaseSelectPanel1.Version = 0;
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(115)))), ((int)(((byte)(199))))));
            // 
            // TemplateEditorAddDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(381, 470);
            this.Controls.Add(this.databaseSelectPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TemplateEditorAddDetail";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Detail";
            this.ResumeLayout(false);
        }
    }
}
