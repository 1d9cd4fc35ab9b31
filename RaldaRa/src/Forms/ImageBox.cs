using System.Drawing;
using System.Windows.Forms;

namespace RaldaRa
{
    /// <summary>
    /// Shows one picture (ImageFile) full size.
    /// </summary>
    public class ImageBox : Form
    {
        private readonly PictureBox pictureBox = new PictureBox();

        public ImageBox()
        {
            Text = "Image";
            ClientSize = new Size(500, 400);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            pictureBox.Dock = DockStyle.Fill;
            pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            Controls.Add(pictureBox);
        }

        public Image ImageFile
        {
            get { return pictureBox.Image; }
            set { pictureBox.Image = value; }
        }
    }
}
