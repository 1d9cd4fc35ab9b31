/*
 * Shows a window without minimize or maximize buttons, icon or taskbar entry, filled by a
 * DatabaseWorkCenterControl and styled by an Office 2013 style manager.
 */
using System.Windows.Forms;

namespace RaldaRa.Database.WorkCenter
{
    /// <summary>
    /// A lightweight window that hosts the database work center control.
    /// </summary>
    public class DatabaseWorkCenter : Form
    {
        private System.ComponentModel.IContainer components;
        private DatabaseWorkCenterControl databaseWorkCenterControl1;
        private DevComponents.DotNetBar.StyleManager styleManager1;

        public DatabaseWorkCenter()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    // The style manager was constructed with this container, so disposing the
                    // container also releases it.
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            databaseWorkCenterControl1 = new DatabaseWorkCenterControl();
            styleManager1 = new DevComponents.DotNetBar.StyleManager(components);
            SuspendLayout();
            // 
            // databaseWorkCenterControl1
            // 
            databaseWorkCenterControl1.Dock = DockStyle.Fill;
            databaseWorkCenterControl1.Location = new System.Drawing.Point(0, 0);
            databaseWorkCenterControl1.Name = "databaseWorkCenterControl1";
            databaseWorkCenterControl1.Size = new System.Drawing.Size(702, 447);
            databaseWorkCenterControl1.TabIndex = 0;
            // 
            // styleManager1
            // 
            styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2013;
            styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.FromArgb(255, 255, 255), System.Drawing.Color.FromArgb(1, 115, 199));
            // 
            // DatabaseWorkCenter
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(702, 447);
            Controls.Add(databaseWorkCenterControl1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DatabaseWorkCenter";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "Database";
            ResumeLayout(false);
        }
    }
}
