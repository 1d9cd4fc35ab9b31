using System.Collections.Generic;
using System.IO;
using OfficeOpenXml;

namespace ElteNex
{
    /// <summary>
    /// Reads rule values from the first sheet of an .xlsx workbook (EPPlus). Every used row is a
    /// row of values, without a header row.
    /// </summary>
    public class ExcelOperator
    {
        private ExcelPackage package;
        private ExcelWorksheet sheet;

        /// <summary>Opens the workbook; a file that cannot be read as .xlsx leaves no sheet.</summary>
        public void ReadExcelFile(string excelFilePath)
        {
            Close();
            try
            {
                package = new ExcelPackage(new FileInfo(excelFilePath));
                sheet = package.Workbook.Worksheets.Count > 0 ? package.Workbook.Worksheets[1] : null;
            }
            catch (System.Exception)
            {
                Close();
            }
        }

        /// <summary>True when the sheet's used columns are exactly the expected number.</summary>
        public bool IsSameTotalColumnInExcel(int totalColumns)
        {
            return sheet != null && sheet.Dimension != null && sheet.Dimension.End.Column == totalColumns;
        }

        /// <summary>The text of the first totalColumns cells of every row that is not blank.</summary>
        public List<List<string>> GetNewRowsValuesFromExcel(int totalColumns)
        {
            var rows = new List<List<string>>();
            if (sheet == null || sheet.Dimension == null)
                return rows;
            for (int r = 1; r <= sheet.Dimension.End.Row; r++)
            {
                var row = new List<string>();
                for (int c = 1; c <= totalColumns; c++)
                    row.Add(sheet.Cells[r, c].Text.Trim());
                if (row.Exists(v => v.Length > 0))
                    rows.Add(row);
            }
            return rows;
        }

        public void Close()
        {
            sheet = null;
            if (package != null)
                package.Dispose();
            package = null;
        }
    }
}
