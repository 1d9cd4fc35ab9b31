using System;
using System.IO;
using OfficeOpenXml;

namespace MTImportExportNet
{
    /// <summary>
    /// Writes strings cell by cell into a workbook's first sheet, handing on to EPPlus. PrintToPdf
    /// stands in for the printer: no PDF renderer is available here, so it prints nothing.
    /// </summary>
    public class SpreadWrapper
    {
        private ExcelPackage package;
        private int currentRow = 1;
        private int currentColumn = 1;

        public bool OpenWorkbook(string setFileName)
        {
            try
            {
                package?.Dispose();
                package = new ExcelPackage(new FileInfo(setFileName));
                if (package.Workbook.Worksheets.Count == 0)
                    package.Workbook.Worksheets.Add("Sheet1");
                return true;
            }
            catch (Exception)
            {
                package = null;
                return false;
            }
        }

        public bool SaveWorkbook(string setFileName)
        {
            try
            {
                if (package == null)
                {
                    package = new ExcelPackage();
                    package.Workbook.Worksheets.Add("Sheet1");
                }
                package.SaveAs(new FileInfo(setFileName));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool SetCurrentRow(int setRow)
        {
            if (setRow < 1)
                return false;
            currentRow = setRow;
            return true;
        }

        public bool SetCurrentColumn(int setColumn)
        {
            if (setColumn < 1)
                return false;
            currentColumn = setColumn;
            return true;
        }

        public bool WriteString(string setValue)
        {
            if (package == null)
                return false;
            package.Workbook.Worksheets[1].Cells[currentRow, currentColumn].Value = setValue;
            return true;
        }

        public void PrintToPdf(string setFileName)
        {
        }
    }
}
