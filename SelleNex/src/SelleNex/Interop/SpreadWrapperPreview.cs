namespace SelleNex.Interop
{
    /// <summary>
    /// The print preview window that MTSpread.PrintPreview shows for a worksheet's print document.
    /// </summary>
    public class SpreadWrapperPreview : System.Windows.Forms.PrintPreviewDialog
    {
    }
}
