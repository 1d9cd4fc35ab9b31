using System;
using System.Windows.Forms;

namespace RaldaRa.Database.Material
{
    /// <summary>
    /// Dialog hosting MaterialControl: loads ItemNumber (empty = new material) and, when the
    /// control's OK has saved it, hands back its number, name, description and family.
    /// </summary>
    public class Material : Form
    {
        private readonly MaterialControl materialControl1 = new MaterialControl();

        public Material()
        {
            Text = "Material";
            ClientSize = materialControl1.Size;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            materialControl1.Dock = DockStyle.Fill;
            materialControl1.ButtonOK += materialControl1_ButtonOK;
            Controls.Add(materialControl1);
            Load += Material_Load;
        }

        public string ItemNumber { get; set; }
        public string ItemName { get; private set; }
        public string Description { get; private set; }
        public string Family { get; private set; }

        private void Material_Load(object sender, EventArgs e)
        {
            Text = string.IsNullOrEmpty(ItemNumber) ? "Add New Material" : $"Edit Material '{ItemNumber}'";
            materialControl1.Initialize(ItemNumber);
        }

        private void materialControl1_ButtonOK(object sender, EventArgs e)
        {
            ItemNumber = materialControl1.ItemNumber;
            ItemName = materialControl1.ItemName;
            Description = materialControl1.Description;
            Family = materialControl1.Family;
            DialogResult = DialogResult.OK;
        }
    }
}
