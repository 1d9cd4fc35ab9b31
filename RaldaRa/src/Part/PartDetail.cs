/*
 * Form whose toolbar, tree list and picture panel InitializeComponent builds.
 */
namespace RaldaRa.Part
{
    public partial class PartDetail : DevExpress.XtraEditors.XtraForm
    {
        public PartDetail()
        {
            InitializeComponent();
        }
    }
}
