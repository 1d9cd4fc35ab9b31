/*
 * Hides optional panels when the control loads: the Load handler calls four helpers, and each one
 * hides its group or checkbox if its flag is false.
 */
using System;
using System.Windows.Forms;

namespace RaldaRa
{
    public partial class ModelerDetail : UserControl
    {
        public ModelerDetail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This only hides; a true flag leaves the current visibility unchanged.
        /// </summary>
        void ShowSpeedFeed()
        {
            if (!showSpeedFeed)
            {
                this.groupSpeedFeed.Visible = false;
            }
        }

        void ShowHorsepower()
        {
            if (!showHorsepower)
            {
                this.groupHorsepower.Visible = false;
            }
        }

        void ShowCuttingTool()
        {
            if (!showCuttingTool)
            {
                this.groupCuttingTool.Visible = false;
            }
        }

        void ShowCountAsTool()
        {
            if (!showCountAsTool)
            {
                this.checkCountTool.Visible = false;
            }
        }

        /// <summary>
        /// The flags are read only here, so set them before the control's first Load for them to
        /// have any effect.
        /// </summary>
        private void ModelerDetail_Load(object sender, EventArgs e)
        {
            ShowSpeedFeed();
            ShowHorsepower();
            ShowCuttingTool();
            ShowCountAsTool();
        }
    }
}
