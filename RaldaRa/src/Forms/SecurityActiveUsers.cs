using System.Windows.Forms;
using DevComponents.AdvTree;
using JalviNor.Tables.User;

namespace RaldaRa
{
    /// <summary>
    /// Lists the users who hold data locks, as TableUserDataLock.FillTree shows them.
    /// </summary>
    public class SecurityActiveUsers : Form
    {
        private readonly AdvTree treeUsers = new AdvTree();

        public SecurityActiveUsers()
        {
            Text = "Active Users";
            ClientSize = new System.Drawing.Size(500, 320);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            treeUsers.Dock = DockStyle.Fill;
            foreach (string header in new[] { "User", "Full Name", "Title", "Database", "Time", "Item" })
            {
                treeUsers.Columns.Add(new DevComponents.AdvTree.ColumnHeader { Text = header });
            }
            Controls.Add(treeUsers);
            Load += (sender, e) => new TableUserDataLock().FillTree(treeUsers);
        }
    }
}
