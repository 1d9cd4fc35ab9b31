/*
 * Hosts a designer-built panel of material, stock and part fields; when it loads, it swaps the
 * designer's style for the one read from MyRegistry.SystemStyle.
 */
using System;
using System.Windows.Forms;
using JalviNor;


namespace RaldaRa
{
    public partial class PartMaterialStockControl : UserControl
    {
        //------------------------------------------------------------------------
        public PartMaterialStockControl()
        {
            // Creates every child control and styleManager1, which the Load handler needs to
            // exist.
            InitializeComponent();
        }
        //------------------------------------------------------------------------
        private void PartMaterialStockControl_Load(object sender, EventArgs e)
        {
            // Replaces the Office2016 style set in the designer with the stored style, cast to
            // eStyle.
            this.styleManager1.ManagerStyle = (DevComponents.DotNetBar.eStyle)MyRegistry.SystemStyle;
        }
        //------------------------------------------------------------------------
    }
}
