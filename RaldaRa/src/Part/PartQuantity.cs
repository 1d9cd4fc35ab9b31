/*
 * Quantity dialog whose designer-built controls have no event handlers attached.
 */
namespace RaldaRa.Part
{
    public partial class PartQuantity : DevExpress.XtraEditors.XtraForm
    {
        public PartQuantity()
        {
            InitializeComponent();
        }
    }
}
