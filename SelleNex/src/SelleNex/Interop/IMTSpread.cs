using System;
using System.Runtime.InteropServices;

namespace SelleNex.Interop
{
    [Guid("423BC17F-BF5B-408B-A7C9-E6DECC5D9DE5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IMTSpread
    {
        [DispId(1)] int CurrentSheetIndex { get; }
        [DispId(2)] string CurrentSheetName { get; }
        [DispId(3)] string CurrentCell { get; }
        [DispId(4)] int CurrentColumnIndex { get; }
        [DispId(5)] string CurrentColumn { get; }
        [DispId(6)] int CurrentRowIndex { get; }
        [DispId(7)] string CurrentCellName { get; }
        [DispId(8)] string CurrentCellFormula { get; }
        [DispId(9)] double CurrentCellNumber { get; }
        [DispId(10)] string CurrentCellText { get; }
        [DispId(11)] int CountSheet { get; }
        [DispId(12)] int CountColumn { get; }
        [DispId(13)] int CountRow { get; }
        [DispId(14)] bool SetCurrentWorksheet([MarshalAs(UnmanagedType.BStr)] string setWorksheetName);
        [DispId(15)] bool SetCurrentWorksheetIndex(int setSheetNumber);
        [DispId(16)] bool SetCurrentColumn(int setColumnNumber);
        [DispId(17)] bool SetCurrentRow(int setRowNumber);
        [DispId(18)] bool WriteNumber(double setCellData);
        [DispId(19)] bool WriteString([MarshalAs(UnmanagedType.BStr)] string setCellData);
        [DispId(20)] bool WriteFormula([MarshalAs(UnmanagedType.BStr)] string setFormula);
        [DispId(21)] bool InsertCol(int setCurrentColumn, int setInsertCount);
        [DispId(22)] bool InsertRow(int setCurrentRow, int setInsertCount);
        [DispId(23)] bool AddNewSheet([MarshalAs(UnmanagedType.BStr)] string setPageName);
        [DispId(24)] bool OpenWorkbook([MarshalAs(UnmanagedType.BStr)] string setFileName);
        [DispId(25)] bool SaveWorkbook([MarshalAs(UnmanagedType.BStr)] string setFileName);
        [DispId(26)] void SetCellName([MarshalAs(UnmanagedType.BStr)] string setCellName);
        [DispId(27)] void SetCurrentCell([MarshalAs(UnmanagedType.BStr)] string setCell);
        [DispId(28)] bool IsCellTypeNumber();
        [DispId(29)] bool IsCellTypeText();
        [DispId(30)] bool IsSheetHidden();
        [DispId(31)] bool PrintToXps([MarshalAs(UnmanagedType.BStr)] string setFileName);
        [DispId(32)] bool PrintPreview();
        [DispId(33)] bool PrintToPdf([MarshalAs(UnmanagedType.BStr)] string setFileName);
        [DispId(34)] void SetColumnWidth(double setWidth);
        [DispId(35)] void MergeCell();
        [DispId(36)] bool PrintToDocx([MarshalAs(UnmanagedType.BStr)] string setFileName);
    }
}
