namespace Microsoft.Office.Interop.Excel
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Local COM declaration of Excel's Workbook interface, the type Workbooks.Open returns. It
    /// adds nothing to _Workbook.
    /// </summary>
    [ComImport, Guid("000208DA-0000-0000-C000-000000000046")]
    public interface Workbook : _Workbook
    {
    }
}
