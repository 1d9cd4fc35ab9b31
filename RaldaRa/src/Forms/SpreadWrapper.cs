namespace MTImportExportNet
{
    /// <summary>
    /// The spreadsheet wrapper PartOpen exports the part list through: 021's MTSpread under the
    /// name 020 uses.
    /// </summary>
    public class SpreadWrapper : SelleNex.Interop.MTSpread
    {
    }
}
