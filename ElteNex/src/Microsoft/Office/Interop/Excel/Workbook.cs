namespace Microsoft.Office.Interop.Excel
{
    /// <summary>The type Workbooks.Open returns (Excel.cs); it adds nothing to _Workbook.</summary>
    public interface Workbook : _Workbook
    {
    }
}
