using System;
using System.Windows.Forms;

namespace RaldaRa
{
    /// <summary>
    /// Picks one entry (SelectedItem, with its number SelectedValue) from a list for the formula
    /// editor. FillTree names the list (1 channel type, 2 channel, 3 input id, 4 calculated
    /// channel, 5 data quality flags, 6 flag mask) and its collection/channel-type filters; no
    /// table of the repo's schema holds these lists, so the list stays empty and Select is off.
    /// </summary>
    public class DatabaseSelectList : Form
    {
        private readonly ListView listItems = new ListView();
        private readonly Button buttonSelect = new Button { Text = "Select", Enabled = false };
        private readonly Button buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public DatabaseSelectList()
        {
            Text = "Select";
            ClientSize = new System.Drawing.Size(360, 360);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            listItems.Dock = DockStyle.Fill;
            listItems.View = View.Details;
            listItems.FullRowSelect = true;
            listItems.MultiSelect = false;
            listItems.Columns.Add("Name", 240);
            listItems.Columns.Add("ID", 80);
            listItems.SelectedIndexChanged += (sender, e) => buttonSelect.Enabled = listItems.SelectedItems.Count == 1;
            listItems.DoubleClick += (sender, e) => buttonSelect.PerformClick();
            Panel panelButtons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            buttonSelect.Location = new System.Drawing.Point(190, 6);
            buttonSelect.Click += buttonSelect_Click;
            buttonCancel.Location = new System.Drawing.Point(275, 6);
            panelButtons.Controls.Add(buttonSelect);
            panelButtons.Controls.Add(buttonCancel);
            Controls.Add(listItems);
            Controls.Add(panelButtons);
            CancelButton = buttonCancel;
            SelectedValue = -1;
        }

        public int ListType { get; private set; }
        public string CollectionCode { get; private set; }
        public string ChannelType { get; private set; }
        public int SelectedValue { get; private set; }
        public string SelectedItem { get; private set; }

        public void FillTree(int setListType, string setCollectionCode, string setChannelType)
        {
            ListType = setListType;
            CollectionCode = setCollectionCode;
            ChannelType = setChannelType;
            listItems.Items.Clear();
        }

        private void buttonSelect_Click(object sender, EventArgs e)
        {
            if (listItems.SelectedItems.Count != 1)
                return;
            ListViewItem item = listItems.SelectedItems[0];
            SelectedItem = item.Text;
            SelectedValue = Convert.ToInt32(item.SubItems[1].Text);
            DialogResult = DialogResult.OK;
        }
    }
}
