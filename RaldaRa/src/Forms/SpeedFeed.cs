using System;
using System.Windows.Forms;
using DevComponents.AdvTree;
using JalviNor;

namespace RaldaRa.Database.SpeedFeed
{
    /// <summary>
    /// Lists the speed/feed entries; OK makes the selected one the active database item
    /// (MyRegistry.DatabaseSelect_ActiveItem*), as the external database program does.
    /// </summary>
    public class SpeedFeed : Form
    {
        private readonly TextBox textSearch = new TextBox { Dock = DockStyle.Top };
        private readonly AdvTree treeItems = new AdvTree { Dock = DockStyle.Fill };
        private readonly Button buttonOK = new Button { Text = "OK" };
        private readonly Button buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        private readonly TableSpeedFeed tableSpeedFeed = new TableSpeedFeed();

        public SpeedFeed()
        {
            Text = "Speed and Feed";
            ClientSize = new System.Drawing.Size(420, 420);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            treeItems.Columns.Add(new DevComponents.AdvTree.ColumnHeader { Text = "Name" });
            treeItems.Columns.Add(new DevComponents.AdvTree.ColumnHeader { Text = "Description" });
            Panel panelButtons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            buttonOK.Location = new System.Drawing.Point(250, 6);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Location = new System.Drawing.Point(335, 6);
            panelButtons.Controls.Add(buttonOK);
            panelButtons.Controls.Add(buttonCancel);
            Controls.Add(treeItems);
            Controls.Add(textSearch);
            Controls.Add(panelButtons);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            textSearch.TextChanged += (sender, e) => tableSpeedFeed.FillTreeAlpha(treeItems, 0, textSearch.Text);
            Load += (sender, e) => tableSpeedFeed.FillTreeAlpha(treeItems, 0, string.Empty);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Node node = treeItems.SelectedNode;
            if (node == null || !tableSpeedFeed.GetData(node.Text))
                return;
            MyRegistry.DatabaseSelect_ActiveItemColumn1 = tableSpeedFeed.ItemName;
            MyRegistry.DatabaseSelect_ActiveItemColumn2 = tableSpeedFeed.Description;
            MyRegistry.DatabaseSelect_ActiveItemColumn3 = string.Empty;
            MyRegistry.DatabaseSelect_ActiveItemFamily = tableSpeedFeed.Family;
            DialogResult = DialogResult.OK;
        }
    }
}
