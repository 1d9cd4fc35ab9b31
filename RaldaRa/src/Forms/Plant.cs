using System.Windows.Forms;

namespace RaldaRa.Database
{
    /// <summary>
    /// Dialog hosting PlantControl.
    /// </summary>
    public class Plant : Form
    {
        private readonly PlantControl plantControl1 = new PlantControl();

        public Plant()
        {
            Text = "Plant";
            ClientSize = plantControl1.Size;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            plantControl1.Dock = DockStyle.Fill;
            Controls.Add(plantControl1);
        }
    }
}
