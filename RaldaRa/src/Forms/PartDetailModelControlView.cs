using System.Windows.Forms;

namespace RaldaRa
{
    /// <summary>
    /// Lists a cost model's variables with formula, display rule, units and values, one row per
    /// AddTree call.
    /// </summary>
    public class PartDetailModelControlView : Form
    {
        private readonly ListView listData = new ListView();

        public PartDetailModelControlView()
        {
            Text = "Model Data";
            ClientSize = new System.Drawing.Size(900, 450);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            listData.Dock = DockStyle.Fill;
            listData.View = View.Details;
            listData.FullRowSelect = true;
            foreach (string header in new[] { "Variable", "Display Name", "Formula", "Display Rule", "Part Unit", "Model Unit", "Part Value", "Model Value" })
            {
                listData.Columns.Add(header, 110);
            }
            Controls.Add(listData);
        }

        public void AddTree(string variableName, string displayName, string formula, string displayRule, string partUnit, string modelUnit, string valuePart, string valueModel)
        {
            listData.Items.Add(new ListViewItem(new[] { variableName, displayName, formula, displayRule, partUnit, modelUnit, valuePart, valueModel }));
        }
    }
}
