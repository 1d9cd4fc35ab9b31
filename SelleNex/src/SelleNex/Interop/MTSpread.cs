/*
 * Exposes a SpreadsheetGear workbook to COM callers through a cursor: one current worksheet and
 * one current cell, mirrored in read-only properties that hold the cell's address, indices,
 * formula, text and number, plus the sheet's used extent. Methods that move the cursor or write
 * cells end by calling SetCurrentValues. That call rereads the sheet's active cell and recomputes
 * every property, so the active cell, not the properties, holds the real state. Positioning goes
 * through SetCurrentCell, which activates a cell before that refresh, and the write and insert
 * methods act on the current cell, row or column. Errors are mostly shown in a MessageBox, and
 * some methods still return true after one.
 */
using JalviNor;
using SpreadsheetGear;
using SpreadsheetGear.Drawing.Printing;
using SpreadsheetGear.Printing;
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SelleNex.Interop
{
    /// <summary>
    /// ClassInterfaceType.None exposes only the IMTSpread interface to COM clients, and the ProgId
    /// and Guid are how those clients create and identify the class.
    /// </summary>
    [
        ClassInterface(ClassInterfaceType.None),
        ComVisible(true),
        ProgId("MTSpread.Interop.MTSpread"),
        Guid("D431B07B-62B8-4B6C-8C98-205AF5EBFAC6")
    ]
    public class MTSpread : IMTSpread
    {
        /// <summary>
        /// Column and row numbers in this class are one-based, as in spreadsheet addresses, while
        /// SpreadsheetGear's range indices are zero-based; SetCurrentValues adds 1 to convert.
        /// </summary>
        private const int FirstColumn = 1;
        private const int FirstRow = 1;

        /// <summary>
        /// Created by the field initializer before the constructor body runs, so the constructor
        /// can take its first worksheet; OpenWorkbook replaces it.
        /// </summary>
        private IWorkbook workbook = Factory.GetWorkbook();
        /// <summary>
        /// The current worksheet; cell reads and writes go to it, but GetCellName and PrintPreview
        /// use the workbook's active worksheet instead.
        /// </summary>
        private IWorksheet workSheet;
        /// <summary>
        /// Holds the last active cell read by SetCurrentValues or SetColumnWidth.
        /// </summary>
        private IRange range;

        public MTSpread()
        {
            workSheet = workbook.Worksheets[0];
            range = workSheet.Range;

            // Each value set below is replaced by the SetCurrentValues call at the end, which
            // reads them back from the sheet's active cell.
            CurrentSheetIndex = 0;
            CurrentSheetName = String.Empty;
            CurrentCell = "A1";
            CurrentColumnIndex = FirstColumn;
            CurrentColumn = "A";
            CurrentRowIndex = FirstRow;
            CurrentCellName = "A1";
            CurrentCellFormula = String.Empty;
            CurrentCellNumber = 0.0;
            CurrentCellText = String.Empty;

            CountSheet = FirstColumn;
            CountColumn = FirstColumn;
            CountRow = FirstRow;

            SetCurrentValues();
        }

        /// <summary>
        /// Zero-based position of the current sheet, taken from workSheet.Index.
        /// </summary>
        public int CurrentSheetIndex { get; private set; }

        public string CurrentSheetName { get; private set; }

        public string CurrentCell { get; private set; }

        public int CurrentColumnIndex { get; private set; }

        public string CurrentColumn { get; private set; }

        public int CurrentRowIndex { get; private set; }

        public string CurrentCellName { get; private set; }

        public string CurrentCellFormula { get; private set; }

        public double CurrentCellNumber { get; private set; }

        public string CurrentCellText { get; private set; }

        public int CountSheet { get; private set; }

        /// <summary>
        /// One-based index of the last used column, from the used range's zero-based start plus its
        /// width; e.g. used range B2:D10 gives 1 + 3 = 4, column D.
        /// </summary>
        public int CountColumn { get; private set; }

        /// <summary>
        /// Likewise the last used row: for B2:D10, 1 + 9 = 10.
        /// </summary>
        public int CountRow { get; private set; }

        /// <summary>
        /// 스프래드시트 이름으로 첫번째 시트를 찾아 현재 시트로 만든다.
        /// </summary>
        /// <param name="setWorksheetName">현재 시트로 만들 시트의 이름</param>
        /// <returns>시트가 발견되면 true, 발견하지 못하면 false</returns>
        public bool SetCurrentWorksheet(string setWorksheetName)
        {
            int sheetCount = workbook.Sheets.Count;
            for(int cnt = 0; cnt < sheetCount; cnt++)
            {
                string name = workbook.Worksheets[cnt].Name;
                // Names are compared ordinally and case-insensitively, so "sheet1" matches
                // "Sheet1"; the first match wins, and an unmatched name leaves the current sheet
                // unchanged.
                int result = String.Compare(setWorksheetName, name, StringComparison.OrdinalIgnoreCase);

                if(result == 0)
                {
                    // Switching the field does not move the cursor; SetCurrentValues picks up
                    // whatever cell is already active on the new sheet.
                    workSheet = workbook.Worksheets[cnt];
                    SetCurrentValues();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 스프래드시트의 번호를 이용하여 현재 시트로 만든다.
        /// </summary>
        /// <param name="setSheetNumber">선택할 시트의 인덱스 번호</param>
        /// <returns>true 인덱스 번호에 해당하는 시트를 찾아 선택하였을 경우, false 없는 경우 실패</returns>
        public bool SetCurrentWorksheetIndex(int setSheetNumber)
        {
            // The index is zero-based, as Worksheets[0] is the first sheet, so a value equal to
            // the sheet count is refused.
            if(setSheetNumber >= workbook.Sheets.Count)
            {
                return false;
            }

            workSheet = workbook.Worksheets[setSheetNumber];
            SetCurrentValues();
            return true;
        }

        /// <summary>
        /// 현재 선택된 시트의 현재 열 번호를 변경한다.
        /// </summary>
        /// <param name="setColumnNumber">현재 선택할 열 번호</param>
        /// <returns>열 번호를 선택에 성공한 경우 true, 실패한 경우 false</returns>
        public bool SetCurrentColumn(int setColumnNumber)
        {
            // A column number of zero or less makes MakeColumn fall back to CurrentColumnIndex,
            // keeping the column. Only the letters are set here; CurrentColumnIndex is recomputed
            // when SetCurrentCell refreshes from the activated cell.
            CurrentColumn = MakeColumn(setColumnNumber);
            CurrentCell = MakeCell();
            SetCurrentCell(CurrentCell);
            return true;
        }

        /// <summary>
        /// 현재 선택된 시트의 현재 행 번호를 변경한다.
        /// </summary>
        /// <param name="setRowNumber">현재 선택할 행 번호</param>
        /// <returns>행 번호를 선택에 성공한 경우 true, 실패한 경우 false</returns>
        public bool SetCurrentRow(int setRowNumber)
        {
            // A row below 1 is refused, so the selection stays as it was.
            if(setRowNumber < 1)
            {
                return false;
            }

            CurrentRowIndex = setRowNumber;
            // Combines the new row with the existing column letters, e.g. column C and row 12 give
            // "C12", then activates that cell.
            CurrentCell = MakeCell();
            SetCurrentCell(CurrentCell);
            return true;
        }

        /// <summary>
        /// 현재 선택된 셀에 입력된 숫자값을 저장한다.
        /// </summary>
        /// <param name="setCellData">셀에 저장할 숫자</param>
        /// <returns>셀에 숫자값을 저장한 경우 true, 실패한 경우 false</returns>
        public bool WriteNumber(double setCellData)
        {
            // Writes to the address in CurrentCell, and the refresh afterwards updates
            // CurrentCellNumber, CurrentCellText and the used-range counts to match.
            workSheet.Cells[CurrentCell].Value = setCellData;
            SetCurrentValues();
            return true;
        }

        /// <summary>
        /// 현재 선택된 셀에 입력된 문자열을 저장한다.
        /// </summary>
        /// <param name="setCellData">셀에 저장할 문자열</param>
        /// <returns>셀에 문자열을 저장한 경우 true, 실패한 경우 false</returns>
        public bool WriteString(string setCellData)
        {
            workSheet.Cells[CurrentCell].Value = setCellData;
            SetCurrentValues();
            return true;
        }

        /// <summary>
        /// 현재 선택된 셀에 입력된 수식을 저장한다.
        /// </summary>
        /// <param name="setFormula">셀에 저장한 수식(SUM(A1:A10))</param>
        public bool WriteFormula(string setFormula)
        {
            // Treats the formula as a template: every character 1 becomes the current row number
            // and every L becomes the current column letters, wherever they appear; e.g. at C5 the
            // text "=L1*2" becomes "=C5*2".
            string currentRowString = System.Convert.ToString(CurrentRowIndex);
            setFormula = setFormula.Replace("1", currentRowString);
            setFormula = setFormula.Replace("L", CurrentColumn);
            // Formula is set rather than Value so the text is parsed as a formula.
            workSheet.Cells[CurrentCell].Formula = setFormula;
            SetCurrentValues();
            return true;
        }

        /// <summary>
        /// 현재 선택된 시트에 열을 삽입한다.
        /// </summary>
        /// <param name="setCurrentColumn">삽입할 열 번호를 셋팅한다. 0인 경우 현재 선택된 열에 삽입</param>
        /// <param name="setInsertCount">열을 몇개나 삽입할 것인지를 셋팅한다. 0인 경우 1개 삽입</param>
        public bool InsertCol(int setCurrentColumn, int setInsertCount)
        {
            // Zero means the current column for the start and one column for the count.
            if(setCurrentColumn == 0) setCurrentColumn = CurrentColumnIndex;
            if(setInsertCount == 0) setInsertCount = 1;

            // The address spans whole columns, e.g. start 3 and count 2 give "C:D", so two whole
            // columns are inserted at C.
            int endColumn = setCurrentColumn + setInsertCount - 1;
            string startCell = MakeColumn(setCurrentColumn);
            string endCell = MakeColumn(endColumn);

            string cellString = startCell + ":" + endCell;
            try
            {
                workSheet.Cells[cellString].Insert();
            }
            catch(Exception ex)
            {
                // An insert failure is only shown to the user; the method still refreshes and
                // returns true.
                DialogResult result = MessageBox.Show(ex.Message);
            }

            SetCurrentValues();
            return true;
        }

        /// <summary>
        /// 현재 선택된 시트에 행을 삽입한다.
        /// </summary>
        /// <param name="setCurrentRow">삽입할 행 번호를 설정한다. 0인 경우 현재 행이 선택됨</param>
        /// <param name="setInsertCount">행을 몇개나 삽입할 것인지를 설정한다. 0인 경우 1개 삽입</param>
        public bool InsertRow(int setCurrentRow, int setInsertCount)
        {
            if(setCurrentRow == 0) setCurrentRow = CurrentRowIndex;
            // The count is reduced by one so endRow is inclusive; a count of 0 or 1 both insert a
            // single row, and row 4 with count 3 gives "4:6".
            if(setInsertCount > 0) setInsertCount--;

            int endRow = setCurrentRow + setInsertCount;
            // A "row:row" address selects whole rows.
            string cellString = string.Format("{0}:{1}", setCurrentRow, endRow);

            try
            {
                workSheet.Cells[cellString].Insert();
            }
            catch(Exception ex)
            {
                DialogResult result = MessageBox.Show(ex.Message);
            }

            SetCurrentValues();
            return true;
        }

        /// <summary>
        /// 스프래드시트에 시트를 새로 추가한다.
        /// </summary>
        public bool AddNewSheet(string setPageName)
        {
            if(string.IsNullOrEmpty(setPageName))
            {
                // Without a name the sheet is called Sheet plus the new sheet count padded to
                // three digits, e.g. with two sheets, "Sheet003".
                int sheetNumber = workbook.Sheets.Count + 1;
                setPageName = string.Format("Sheet{0:D3}", sheetNumber);
            }

            // The new sheet becomes the current sheet, and SetCurrentCell then activates its A1
            // and refreshes all properties.
            workSheet = workbook.Worksheets.Add();
            workSheet.Name = setPageName;

            SetCurrentCell("A1");
            return true;
        }

        /// <summary>
        /// 스프래드시트 파일을 연다
        /// </summary>
        /// <param name="setFileName">열려고하는 스프래드시트 파일</param>
        public bool OpenWorkbook(string setFileName)
        {
            if(string.IsNullOrEmpty(setFileName))
            {
                return false;
            }

            // A missing file is reported to the user, while an empty name fails silently.
            if(!File.Exists(setFileName))
            {
                DialogResult result = MessageBox.Show("File is not exist");
                return false;
            }

            // The previous workbook is replaced without being saved, and the cursor is reset to A1
            // of the first sheet.
            workbook = Factory.GetWorkbook(setFileName);
            workSheet = workbook.Worksheets[0];
            SetCurrentCell("A1");
            return true;
        }

        /// <summary>
        /// 스프래드시트 파일을 저장한다.
        /// </summary>
        /// <param name="setFileName">스프래드시트 파일</param>
        public bool SaveWorkbook(string setFileName)
        {
            if(string.IsNullOrEmpty(setFileName))
            {
                return false;
            }

            // A bare file name has an empty directory part, which Directory.Exists rejects, so the
            // name must include an existing folder.
            if(!Directory.Exists(Path.GetDirectoryName(setFileName) ?? string.Empty))
            {
                DialogResult result = MessageBox.Show("Directory is not exist.");
                return false;
            }


            // The extension alone picks the file format; any extension other than .xls, .xlsx or
            // .csv returns false without saving.
            string extension = Path.GetExtension(setFileName);
            FileFormat fileFormat;
            if(String.Compare(extension, ".xls", StringComparison.OrdinalIgnoreCase) == 0)
            {
                fileFormat = FileFormat.Excel8;
            }
            else if(String.Compare(extension, ".xlsx", StringComparison.OrdinalIgnoreCase) == 0)
            {
                fileFormat = FileFormat.OpenXMLWorkbook;
            }
            else if(String.Compare(extension, ".csv", StringComparison.OrdinalIgnoreCase) == 0)
            {
                fileFormat = FileFormat.CSV;
            }
            else
            {
                return false;
            }


            try
            { 
                // A failed save is shown to the user, but the method still returns true.
                workbook.SaveAs(setFileName, fileFormat);
            }
            catch(Exception ex)
            {
                DialogResult reult = MessageBox.Show(ex.Message);
            }

            return true;
        }

        public void SetCellName(string setCellName)
        {
            if(string.IsNullOrEmpty(setCellName))
            {
                DialogResult result = MessageBox.Show("Parameter is null/empty");
                return;
            }

            // Builds an absolute reference such as ='Sheet1'!$C$5 so the name stays on this cell when
            // it is used elsewhere.
            string currentCellString = string.Format("='{0}'!${1}${2}", CurrentSheetName.Replace("'", "''"), CurrentColumn, CurrentRowIndex);
            // Adds the name at workbook level; the refresh afterwards lets CurrentCellName pick it
            // up.
            IName name = workbook.Names.Add(setCellName, currentCellString);

            SetCurrentValues();
        }

        public void SetCurrentCell(string setCell)
        {
            if(string.IsNullOrEmpty(setCell))
            {
                return;
            }

            // SplitCell keeps only letters and digits and separates them regardless of order, so
            // "b$7" and "7B" both give column B and row 7.
            string column, row;
            SplitCell(setCell, out column, out row);

            column = column.ToUpper();

            // A missing part keeps the current one: "D" moves to column D on the current row, "12"
            // to row 12 in the current column; if neither part is found, CurrentCell stays as it
            // was and that cell is reactivated.
            if(!string.IsNullOrEmpty(column) && !string.IsNullOrEmpty(row))
            {
                CurrentCell = column + row;
            }
            else if(!string.IsNullOrEmpty(column))
            {
                CurrentCell = string.Format("{0}{1}", column, CurrentRowIndex);
            }
            else if(!string.IsNullOrEmpty(row))
            {
                CurrentCell = CurrentColumn + row;
            }

            // Activating makes this the sheet's active cell, which SetCurrentValues reads back to
            // recompute indices and contents.
            workSheet.Cells[CurrentCell].Activate();

            SetCurrentValues();
        }

        public bool IsCellTypeNumber()
        {
            // GetNumber yields 0.0 for anything that is not a number, so this only tests for
            // nonzero: a cell holding 0 reports false.
            if(CurrentCellNumber.Equals(0.0))
            {
                return false;
            }

            return true;
        }

        public bool IsCellTypeText()
        {
            // True whenever CurrentCellNumber is not positive, which covers text, empty cells,
            // zero and negative numbers.
            if(CurrentCellNumber > 0.0)
            {
                return false;
            }

            return true;
        }

        public bool IsSheetHidden()
        {
            // Any visibility other than Visible, including very hidden, counts as hidden.
            if(workSheet.Visible == SheetVisibility.Visible)
            {
                return false;
            }

            return true;
        }

        public bool PrintToXps(string setFileName)
        {
            // With no name, a fixed default path is used.
            if(string.IsNullOrEmpty(setFileName))
            {
                setFileName = @"C:\selbefen\수급서류 Export\출력_자료보기.xps";
            }

            string directoryName = Path.GetDirectoryName(setFileName);
            // A name without a folder takes its folder from MyRegistry.GetPathExportTarget.
            if(string.IsNullOrEmpty(directoryName))
            {
                directoryName = MyRegistry.GetPathExportTarget(false);
            }

            string fileName = Path.GetFileNameWithoutExtension(setFileName);
            // Whatever extension was given, the output is the base name with .xps in the chosen
            // folder.
            string setPDFName = Path.Combine(directoryName, fileName + ".xps");

            try
            { 
                // Prints only the current worksheet, to that file, through the printer named
                // Microsoft XPS Document Writer.
                using(WorkbookPrintDocument printDocument = new WorkbookPrintDocument(workSheet, PrintWhat.Sheet))
                {
                    PrinterSettings printerSettings = printDocument.PrinterSettings;
                    printerSettings.PrinterName = "Microsoft XPS Document Writer";

                    // IsValid is false when no printer of that name is installed; the user is told
                    // and nothing is printed.
                    if(printerSettings.IsValid)
                    {
                        printerSettings.PrintToFile = true;
                        printerSettings.PrintFileName = setPDFName;

                        printDocument.Print();
                        // Opens the printed file with the program the shell associates with it.
                        var job = Process.Start(setPDFName);
                    }
                    else
                    {
                        DialogResult reult = MessageBox.Show("Microsoft XPS Document Writer가 없음, 인쇄할 수 없습니다.");
                        return false;
                    }
                }
            }
            catch(Exception ex)
            {
                DialogResult reult = MessageBox.Show(ex.Message);
                return false;
            }

            return true;
        }

        public bool PrintToPdf(string setFileName)
        {
            if(string.IsNullOrEmpty(setFileName))
            {
                setFileName = @"C:\selbefen\수급서류 Export\출력_자료보기.xps";
            }

            string directoryName = Path.GetDirectoryName(setFileName);
            if(string.IsNullOrEmpty(directoryName))
            {
                directoryName = MyRegistry.GetPathExportTarget(false);
            }

            string fileName = Path.GetFileNameWithoutExtension(setFileName);
            // The PDF is not made from the in-memory workbook: DevExpress loads the .xlsx with the
            // same base name from the same folder. That file must already exist, e.g. saved with
            // SaveWorkbook, and the PDF shows only what was last saved.
            string setPDFName = Path.Combine(directoryName, fileName + ".pdf");
            string setExcelName = Path.Combine(directoryName, fileName + ".xlsx");

            try
            { 
                DevExpress.Spreadsheet.Workbook wkBook = new DevExpress.Spreadsheet.Workbook();

                wkBook.LoadDocument(setExcelName);

                wkBook.ExportToPdf(setPDFName);

                Process.Start(setPDFName);
            }
            catch(Exception ex)
            {
                // A file still open elsewhere is recognised by the exception text and reported
                // with the PDF path; any other error shows its own message.
                if(ex.Message.Contains("being used by another process"))
                {
                    DialogResult reult = MessageBox.Show("PDF화일(" + setPDFName + ")이 열려있습니다. 1.닫고,재변환을 눌러주세요.");
                }
                else
                {
                    DialogResult result = MessageBox.Show(ex.Message);
                }

                return false;
            }

            return true;
        }

        public bool PrintToDocx(string setFileName)
        {
            if(string.IsNullOrEmpty(setFileName))
            {
                setFileName = @"C:\selbefen\수급서류 Export\출력_자료보기.xps";
            }

            string directoryName = Path.GetDirectoryName(setFileName);
            if(string.IsNullOrEmpty(directoryName))
            {
                directoryName = MyRegistry.GetPathExportTarget(false);
            }

            string fileName = Path.GetFileNameWithoutExtension(setFileName);
            string setWordName = Path.Combine(directoryName, Path.GetFileNameWithoutExtension(setFileName) + ".doc");
            string setExcelName = Path.Combine(directoryName, fileName + ".xlsx");
            // The exported file is HTML: the first worksheet, index 0, of the .xlsx with the same
            // base name in that folder, loaded from disk as in PrintToPdf.
            string setHtmlName = Path.Combine(directoryName, fileName + ".htm");

            try
            { 
                DevExpress.Spreadsheet.Workbook wkBook = new DevExpress.Spreadsheet.Workbook();

                bool fg = wkBook.LoadDocument(setExcelName);
                // Closing the stream before Process.Start flushes the HTML to disk, so the opened
                // file is complete.
                FileStream fileStream = new FileStream(setHtmlName, FileMode.Create);
                wkBook.ExportToHtml(fileStream, 0);
                fileStream.Close();

               Process.Start(setHtmlName);
            }
            catch(Exception ex)
            {
                if(ex.Message.Contains("being used by another process"))
                {
                    // The same open-file message as PrintToPdf, here naming the HTML path.
                    DialogResult result = MessageBox.Show("PDF화일(" + setHtmlName + ")이 열려있습니다. 1.닫고,재변환을 눌러주세요.");
                }
                else
                {
                    DialogResult result = MessageBox.Show(ex.Message);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// 인쇄 미리보기 창을 보여준다.
        /// </summary>
        public bool PrintPreview()
        {
            bool result = true;

            try
            {
                // Previews the workbook's active sheets, which need not be the workSheet field, in
                // a modal SpreadWrapperPreview window; the print document is disposed after the
                // dialog closes.
                using(WorkbookPrintDocument printDocument = new WorkbookPrintDocument(workbook.ActiveWorksheet, PrintWhat.ActiveSheets))
                { 
                    var myForm = new SpreadWrapperPreview();

                    myForm.Document = printDocument;
                    myForm.ShowDialog();
                }
            }
            catch(Exception ex)
            {
                DialogResult reult = MessageBox.Show(ex.Message);
                result = false;
            }

            return result;
        }

        public void SetColumnWidth(double setWidth)
        {
            // Sets the width of the whole column holding the sheet's active cell; no refresh
            // follows, since the cursor and contents are unchanged.
            range = workSheet.WindowInfo.ActiveCell;
            range.ColumnWidth = setWidth;
        }

        public void MergeCell()
        {
        }

        private void SetCurrentValues()
        {
            // SpreadsheetGear's Row and Column are zero-based, hence the + 1 below.
            range = workSheet.WindowInfo.ActiveCell;

            CurrentSheetIndex       = workSheet.Index;
            CurrentSheetName        = workSheet.Name;           // 현재 시트 이름

            CurrentColumnIndex      = range.Column + 1;
            // MakeColumn with no argument uses CurrentColumnIndex, so that must be set on the line
            // before; MakeCell needs CurrentColumn and CurrentRowIndex, and the cell reads after
            // it need CurrentCell.
            CurrentColumn           = MakeColumn();             // 현재 선택된 열 알아보기

            CurrentRowIndex         = range.Row + 1;
            CurrentCell             = MakeCell();               // 현재 선택된 셀의 주소 셋팅

            CurrentCellName         = GetCellName();            // 현재 선택된 셀의 이름
            CurrentCellFormula      = workSheet.Cells[CurrentCell].Formula;
            CurrentCellNumber       = GetNumber();              // 현재 선택된 셀의 숫자
            CurrentCellText         = workSheet.Cells[CurrentCell].Text;

            CountSheet              = workbook.Sheets.Count;    // 워크시트 카운트
            IRange used             = workSheet.UsedRange; 
            CountColumn             = used.Column + used.ColumnCount;
            CountRow                = used.Row + used.RowCount;
        }

        private string GetCellName()
        {
            // Reads the defined name whose range is this cell on the workbook's active worksheet;
            // when there is none, the result is an empty string.
            var name = workbook.ActiveWorksheet.Cells[CurrentCell].Name;

            if(name == null)
            {
                return string.Empty;
            }

            return name.Name;
        }

        private double GetNumber()
        {
            double result = 0.0;
            // Only numeric cells give a value; text, empty, logical and error cells leave 0.0.
            if(workSheet.Cells[CurrentCell].ValueType == SpreadsheetGear.ValueType.Number)
            {
                result = Convert.ToDouble(workSheet.Cells[CurrentCell].Value);
            }

            return result;
        }

        private string MakeCell()
        {
            // An index below 1 has no address, so an empty string is returned.
            if(CurrentColumnIndex < 1 || CurrentRowIndex < 1)
            {
                return string.Empty;
            }

            return string.Format("{0}{1}", CurrentColumn, CurrentRowIndex);
        }

        private string MakeColumn(int setColumnIndex = -1)
        {
            string columnAddress = string.Empty;
            int number = CurrentColumnIndex;
            if(setColumnIndex > 0)
            {
                number = setColumnIndex;
            }

            // Converts a one-based index to letters in bijective base 26: 1 is A and 26 is Z,
            // while 28 goes 27, remainder 1 gives "B", then 1 to 0 gives "A", so "AB". An argument
            // of zero or less uses CurrentColumnIndex, and if that is also below 1 the result is
            // empty.
            while(number >= 1)
            {
                number--;
                int mod = number % 26;
                columnAddress = ((char)('A' + mod)).ToString() + columnAddress;
                number = number / 26;
            }

            return columnAddress;
        }

        private void SplitCell(string setCellName, out string columnValue, out string rowValue)
        {
            // Uppercases first so lowercase letters are kept; characters that are neither letters
            // nor digits, such as $, are dropped.
            setCellName = setCellName.ToUpper();
            string columnString = string.Empty;
            string rowString = string.Empty;
            foreach(char c in setCellName)
            {
                if(c >= 'A' && c <= 'Z')
                {
                    columnString += c;
                }

                if(c >= '0' && c <= '9')
                {
                    rowString += c;
                }
            }

            rowValue = rowString;
            columnValue = columnString;
        }
    }
}
