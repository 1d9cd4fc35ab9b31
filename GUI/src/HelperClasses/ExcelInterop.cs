// Local declarations of the spreadsheet application's COM interfaces that GuiReadResource calls
// (late-bound through IDispatch). No spreadsheet application is installed here: creating it from its
// CLSID fails, and GuiReadResource logs that and leaves its table empty.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    [ComImport, Guid("000208D5-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Application
    {
        [DispId(558)] bool Visible { get; set; }
        [DispId(572)] Workbooks Workbooks { get; }
        [DispId(302)] void Quit();
    }

    [ComImport, Guid("000208DB-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Workbooks
    {
        [DispId(1923)]
        Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword,
            object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter,
            object AddToMru, object Local, object CorruptLoad);
    }

    [ComImport, Guid("000208DA-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Workbook
    {
        [DispId(485)] Sheets Sheets { get; }
    }

    [ComImport, Guid("000208D7-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Sheets
    {
        [DispId(0)] object this[object Index] { get; }
    }

    [ComImport, Guid("000208D8-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Worksheet
    {
        [DispId(412)] Range UsedRange { get; }
    }

    [ComImport, Guid("00020846-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Range
    {
        [DispId(0)] [IndexerName("_Default")] object this[object RowIndex, object ColumnIndex] { get; }
        [DispId(238)] Range Cells { get; }
        [DispId(241)] Range Columns { get; }
        [DispId(258)] Range Rows { get; }
        [DispId(118)] int Count { get; }
        [DispId(1388)] object Value2 { get; }
    }
}
