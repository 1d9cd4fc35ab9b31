/*
 * Loads a spreadsheet or CSV file into an EPPlus package, checks that its header row holds the
 * required column names, and turns its data rows into DataTables; it also writes DataTables back
 * out as worksheets or CSV. State is shared through the instance fields: ReadExcelFile sets the
 * package and current worksheet, the header scan in AreMandatoryColumnsPresent or ImportMultipleDT
 * fills excelColHeaders, and ReadRowsFromExcel reads from both. So PreImportValidationSuceeded
 * must run before Import or ImportMultipleDT, and GetMissingColumns reports on whichever sheet was
 * scanned last. Close releases the package.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace PelreDor
{
    public class ExcelHelper
    {
        /// <summary>
        /// The loaded workbook, null until a file is read; every read resets it first, Close clears
        /// it, and the export methods replace it.
        /// </summary>
        private ExcelPackage _excelPackage = null;
        /// <summary>
        /// The sheet that header scans and row reads work on; the multi-sheet methods move it from
        /// sheet to sheet and leave it on the last one visited.
        /// </summary>
        private ExcelWorksheet _worksheet = null;
        /// <summary>
        /// Header names that must each appear in row 1; when the list is empty the column check
        /// passes for any loaded sheet, since All over no elements is true.
        /// </summary>
        List<string> mandatoryColumns = new List<string>();
        /// <summary>
        /// Expected template columns; those absent from the sheet are still added to imported
        /// tables and filled with empty strings.
        /// </summary>
        List<string> allColumns = new List<string>();
        /// <summary>
        /// Maps a 1-based sheet column index to its row-1 header text for the most recently scanned
        /// sheet; blank headers are skipped and a repeated name keeps only its first index, so the
        /// values are unique.
        /// </summary>
        private Dictionary<int, string> excelColHeaders = new Dictionary<int, string>();

        /// <summary>
        /// With both lists empty the mandatory check passes, and ReadRowsFromExcel builds a table
        /// with no columns whose rows are then all removed as empty.
        /// </summary>
        public ExcelHelper()
        {

        }

        /// <summary>
        /// Keeps references to the caller's lists, so later changes to those lists affect this
        /// helper's checks and imports.
        /// </summary>
        public ExcelHelper(List<string> pMandatoryColumns, List<string> pAllColumns)
        {
            mandatoryColumns = pMandatoryColumns;
            allColumns = pAllColumns;
        }

        /// <summary>
        /// Brings .xlsx/.xls and .csv input into one shape, a worksheet with headers in row 1 and
        /// data from row 2, so the later steps need not know the source format.
        /// </summary>
        private void ReadExcelFile(string excelFilePath)
        {
            try
            {
                // Clearing both first means a missing file, another extension or a failure before
                // they are set leaves them null, and the column check that follows reports false.
                _excelPackage = null;
                _worksheet = null;
                if (File.Exists(excelFilePath))
                {
                    string fileExt = Path.GetExtension(excelFilePath).ToLower();
                    if (fileExt == ".xlsx" || fileExt == ".xls")
                    {
                        FileInfo fi = new FileInfo(excelFilePath);
                        _excelPackage = new ExcelPackage(fi);
                        // Only the first worksheet becomes current here; the multi-sheet methods
                        // walk the rest of the workbook themselves.
                        _worksheet = _excelPackage.Workbook.Worksheets.First(); //Get first sheet
                    }
                    else if (fileExt == ".csv")
                    {
                        // Each physical line is parsed as one record, so a quoted field cannot
                        // span lines; the first line supplies the column names.
                        DataTable oDT = new DataTable();
                        using (StreamReader csvData = new StreamReader(excelFilePath))
                        {
                            bool isHeader = true;
                            while (!csvData.EndOfStream)
                            {
                                string line = csvData.ReadLine();
                                string[] row = SplitCsvLine(line);
                                if (isHeader)
                                {
                                    foreach (string rowItem in row)
                                    {
                                        oDT.Columns.Add(rowItem);
                                    }
                                    isHeader = false;
                                }
                                else
                                {
                                    // Extra fields beyond the header width are dropped so Rows.Add
                                    // gets no more values than there are columns; a line with
                                    // fewer fields leaves the trailing columns null. Commas inside
                                    // double-quoted fields stay part of the value.
                                    if (row.Count() > oDT.Columns.Count) row = row.Take(oDT.Columns.Count).ToArray();
                                    oDT.Rows.Add(row);
                                }
                            }
                        }

                        // The CSV data is copied into a new in-memory workbook so validation and
                        // import read it through the same worksheet calls as a spreadsheet.
                        _excelPackage = new ExcelPackage();
                        _worksheet = _excelPackage.Workbook.Worksheets.Add("Sheet1");
                        CreateExcelPackageFromDataTable(oDT);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown; callers learn of the failure only through the
                // fields left null.
                string excMsg = ex.Message;
            }
        }

        /// <summary>
        /// Splits one line on commas outside double quotes. A quote opens a quoted field only as
        /// the field's first character, and inside it a doubled quote gives one literal quote:
        /// "x,""y""",z yields x,"y" and z. The last field is always added, so an empty line gives
        /// one empty field and a,b, gives three fields.
        /// </summary>
        private static string[] SplitCsvLine(string line)
        {
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool inQuotes = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (inQuotes)
                {
                    if (c == '"')
                    {
                        if (i + 1 < line.Length && line[i + 1] == '"') { field.Append('"'); i++; }
                        else inQuotes = false;
                    }
                    else field.Append(c);
                }
                else if (c == '"' && field.Length == 0) inQuotes = true;
                else if (c == ',') { fields.Add(field.ToString()); field.Clear(); }
                else field.Append(c);
            }
            fields.Add(field.ToString());
            return fields.ToArray();
        }

        /// <summary>
        /// Quotes a value only when it holds a comma or double quote, doubling inner quotes, so say
        /// "hi" is written as "say ""hi""" and SplitCsvLine reads it back as the original text.
        /// </summary>
        private static string CsvField(string value)
        {
            return value.IndexOfAny(new[] { ',', '"' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Rebuilds excelColHeaders from row 1 of the current worksheet, then returns true only
        /// when every mandatory name equals some header exactly, case and spaces included. The
        /// header map it leaves behind is what Import and GetMissingColumns read.
        /// </summary>
        private bool AreMandatoryColumnsPresent()
        {
            if (_worksheet != null)
            {
                // Dimension.Columns is the width of the used range; blank header cells inside it
                // are passed over below rather than ending the scan.
                int cnt = _worksheet.Dimension.Columns;
                excelColHeaders.Clear();
                for (int i = 1; i <= cnt; i++)
                {
                    string colName = _worksheet.Cells[1, i].Text;
                    if (string.IsNullOrEmpty(colName))
                        continue;

                    if (!excelColHeaders.ContainsValue(colName))
                        excelColHeaders.Add(i, colName); //Handling duplicate column occurances, add only once.
                }

                return mandatoryColumns.All(element => excelColHeaders.Values.Contains(element));
            }

            return false;
        }

        /// <summary>
        /// Checks the first sheetCount sheets in workbook order, stopping at the first that lacks a
        /// mandatory column, or at the last sheet if sheetCount is larger. Each check moves
        /// _worksheet and rebuilds excelColHeaders, so afterwards they describe the last sheet
        /// checked, the failing one when the result is false.
        /// </summary>
        private bool AreMandatoryColumnsPresentInAllSheets(int sheetCount)
        {
            int i = 0;
            foreach(ExcelWorksheet sheet in _excelPackage.Workbook.Worksheets)
            {
                i++;
                if (i > sheetCount) { break; }
                _worksheet = sheet;
                if (!AreMandatoryColumnsPresent()) { return false; }
            }
            return true;
        }
        private DataTable ReadRowsFromExcel()
        {
            DataTable dtFromExcel = new DataTable();
            try
            {
                int totRows = _worksheet.Dimension.Rows;
                List<int> mandatoryColsIdx = excelColHeaders.Where((KeyValuePair<int, string> kvp) => mandatoryColumns.Contains(kvp.Value)).Select((kvp) => kvp.Key).ToList();
                // Header names in the map are unique, so with a duplicate-free mandatory list this
                // count matches only when every mandatory name was found; otherwise the table
                // comes back with no columns and no rows.
                if (mandatoryColsIdx.Count == mandatoryColumns.Count)
                {
                    List<int> templateColIdx = excelColHeaders.Where((KeyValuePair<int, string> kvp) => allColumns.Contains(kvp.Value)).Select((kvp) => kvp.Key).ToList();
                    List<string> addMissedColsToDT = allColumns.Where((string ch) => !excelColHeaders.Values.Contains(ch)).ToList();

                    // Union keeps the template indices in sheet order, then adds any mandatory
                    // index not already there. Example: headers A,B,C in columns 1 to 3, mandatory
                    // {A}, allColumns {A,C,D}: templateColIdx is [1,3], mandatoryColsIdx [1],
                    // unionCols [1,3]; the table gets A and C, then D from addMissedColsToDT, and
                    // B is never read.
                    List<int> unionCols = templateColIdx.Union(mandatoryColsIdx).ToList();
                    foreach (int colIdx in unionCols)//Optimization, avoid forloop on dim
                    {
                        dtFromExcel.Columns.Add(excelColHeaders[colIdx]);//ADD only available columns by comparing with all columns available in Excel file
                    }

                    //Adding additional colums of allColumns to be checked for later, and an excel to be sent out as part validation results
                    if (addMissedColsToDT != null)
                    {
                        if (addMissedColsToDT.Count > 0)
                        {
                            foreach(string addCol in addMissedColsToDT)
                            {
                                dtFromExcel.Columns.Add(addCol);
                            }
                        }
                    }

                    // Row 1 holds the headers, so data runs from row 2 to the last used row.
                    for (int rowIdx = 2; rowIdx <= totRows; rowIdx++)
                    {
                        DataRow newRow = dtFromExcel.Rows.Add();
                        foreach (int colIdx in unionCols)//Optimization, avoid forloop on dim
                        {
                            string cellVal = _worksheet.Cells[rowIdx, colIdx].Text;
                            // Blank cells are stored as empty strings, so only the appended
                            // missing columns still hold DBNull at this point.
                            newRow[excelColHeaders[colIdx]] = string.IsNullOrEmpty(cellVal) ? string.Empty : cellVal;//Only ADD available Columns to DataRow
                        }
                    }
                    // Rows whose values are all blank are dropped before the missing columns are
                    // filled; RemoveEmptyRows counts both DBNull and whitespace as blank.
                    RemoveEmptyRows(ref dtFromExcel);
                    if (addMissedColsToDT != null)
                    {
                        if (addMissedColsToDT.Count > 0)
                        {
                            foreach (string addCol in addMissedColsToDT)
                            {
                                foreach (DataRow dr in dtFromExcel.Rows)
                                {
                                    dr[addCol] = string.Empty;//Converting null -> empty
                                }
                            }
                        }
                    }
                }

                return dtFromExcel;
            }
            catch (Exception ex)
            {
                string excMsg = ex.Message;
                throw;
            }
        }

        /// <summary>
        /// Loads the file and runs the column check on the first sheet when sheetCount is 0 or
        /// below, otherwise on the first sheetCount sheets. Any exception yields false. This call
        /// prepares the package and header map that Import and ImportMultipleDT depend on.
        /// </summary>
        public bool PreImportValidationSuceeded(string excelFilePath, int sheetCount = 0)//sheetCount parameter to check for others than first sheet in Excel
        {
            try
            {
                ReadExcelFile(excelFilePath);
                if(sheetCount > 0)
                {
                    if (AreMandatoryColumnsPresentInAllSheets(sheetCount))
                    {
                        return true;
                    }
                }
                else
                {
                    if (AreMandatoryColumnsPresent())
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                string excMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Walks from the last row back because deleting a row that was added and never accepted
        /// removes it from the collection at once, which would shift the indices still to be
        /// visited; AcceptChanges then commits the rows that remain.
        /// </summary>
        private void RemoveEmptyRows(ref DataTable dataTable)
        {
            for (int i = dataTable.Rows.Count - 1; i >= 0; i--)
            {
                var dataRow = dataTable.Rows[i];
                if (dataRow.ItemArray.All(field => (field is DBNull || string.IsNullOrWhiteSpace(field.ToString()))))
                    dataRow.Delete();
            }

            dataTable.AcceptChanges();
        }
        /// <summary>
        /// Reads the current worksheet with the headers from the last scan; after validation with
        /// sheetCount above 0 that is the last sheet checked, not necessarily the first.
        /// </summary>
        public DataTable Import()
        {

            DataTable dt = new DataTable();
            try
            {
                dt = ReadRowsFromExcel();
                return dt;
            }
            catch (Exception ex)
            {
                string excMsg = ex.Message;
                throw;
            }
        }

        /// <summary>
        /// Needs a package already loaded by PreImportValidationSuceeded; otherwise _excelPackage
        /// is null and it throws.
        /// </summary>
        public List<DataTable> ImportMultipleDT(int dtCount)
        {
            // One table per sheet in workbook order, for at most dtCount sheets; a dtCount of 0 or
            // below returns an empty list.
            List<DataTable> dtList = new List<DataTable>();

            try
            {
                int i = 0;
                foreach (ExcelWorksheet sheet in _excelPackage.Workbook.Worksheets)
                {
                    i++;
                    if (i > dtCount) { break; }
                    _worksheet = sheet;
                    if (_worksheet != null)
                    {
                        int cnt = _worksheet.Dimension.Columns;
                        excelColHeaders.Clear();
                        for (int j = 1; j <= cnt; j++)
                        {
                            string colName = _worksheet.Cells[1, j].Text;
                            if (string.IsNullOrEmpty(colName))
                                continue;
                            
                            // As in the validation path, a repeated header keeps the index of its
                            // first occurrence, so the later columns with that name are not read.
                            if (!excelColHeaders.ContainsValue(colName))
                                excelColHeaders.Add(j, colName);
                        }

                        DataTable dt = new DataTable();
                        
                        // Each sheet passes the same mandatory test as Import, so a sheet lacking
                        // a mandatory column still adds an entry: an empty table with no columns.
                        dt = ReadRowsFromExcel();
                        dtList.Add(dt);
                    }
                }
                return dtList;
            }
            catch (Exception ex)
            {
                string excMsg = ex.Message;
                throw;
            }
        }

        /// <summary>
        /// The extension picks the format; any other extension writes nothing and raises no error.
        /// </summary>
        public void Export(DataTable dataTable, string filePath)//file path with file name and extension
        {
            try
            {
                string fileExt = Path.GetExtension(filePath).ToLower();
                if (fileExt == ".xlsx" || fileExt == ".xls")
                {
                    FileInfo fi = new FileInfo(filePath);
                    // Opening on the FileInfo loads the workbook if the file exists, so its other
                    // sheets are kept, and Save writes back to the same path.
                    using (_excelPackage = new ExcelPackage(fi))
                    {
                        // Adding "Sheet1" to an existing workbook that already has that sheet name
                        // throws, so nothing is saved.
                        _worksheet = _excelPackage.Workbook.Worksheets.Add("Sheet1");
                        CreateExcelPackageFromDataTable(dataTable);
                        _excelPackage.Save();
                    }
                }
                else if(fileExt == ".csv")
                {
                    // This StreamWriter constructor overwrites an existing file rather than
                    // appending to it.
                    using (var sw = new StreamWriter(filePath))
                    {

                        //writing headers
                        for (int j = 0; j < dataTable.Columns.Count; j++)
                        {
                            // A name or value holding a comma or a double quote is written in
                            // double quotes, so it reads back as one field.
                            sw.Write(CsvField(dataTable.Columns[j].ColumnName));
                            if (j < dataTable.Columns.Count - 1)
                                sw.Write(",");
                        }
                        sw.WriteLine();

                        //writing records
                        foreach(DataRow row in dataTable.Rows)
                        {
                            for (int j = 0; j < dataTable.Columns.Count; j++)
                            {
                                // DBNull.ToString() is an empty string, so null values are written
                                // as empty fields.
                                sw.Write(CsvField(row[j].ToString()));
                                if (j < dataTable.Columns.Count - 1)
                                    sw.Write(",");
                            }
                            sw.WriteLine();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string excMsg = ex.Message;
                throw;
            }
        }

        /// <summary>
        /// Writes each table to its own sheet, named by TableName when set, else Sheet plus its
        /// 1-based position: tables named "", Orders, "" become Sheet1, Orders and Sheet3. A name
        /// already in the workbook makes Worksheets.Add throw and nothing is saved. Paths other
        /// than .xlsx and .xls write nothing.
        /// </summary>
        public void ExportMultipleDT(List<DataTable> dataTable, string filePath)
        {
            try
            {
                string fileExt = Path.GetExtension(filePath).ToLower();
                if (fileExt == ".xlsx" || fileExt == ".xls")
                {
                    FileInfo fi = new FileInfo(filePath);
                    using (_excelPackage = new ExcelPackage(fi))
                    {
                        int i = 0;
                        foreach (DataTable dt in dataTable)
                        {
                            i++;
                            string sheetName = "Sheet" + i.ToString();
                            if (!string.IsNullOrEmpty(dt.TableName))
                                sheetName = dt.TableName;

                            _worksheet = _excelPackage.Workbook.Worksheets.Add(sheetName);
                            CreateExcelPackageFromDataTable(dt);
                        }
                        _excelPackage.Save();
                    }
                }
            }
            catch (Exception ex)
            {
                string excMsg = ex.Message;
                throw;
            }
        }
        /// <summary>
        /// Disposes the package and clears both fields; a later call finds null and only clears
        /// _worksheet again.
        /// </summary>
        public void Close()
        {
            try
            {
                if (_excelPackage != null)
                {
                    _excelPackage.Dispose();
                    _excelPackage = null;
                }
                _worksheet = null;
            }
            catch (Exception ex)
            {
                string excMsg = ex.Message;
            }
        }

        /// <summary>
        /// Lists the template columns absent from the most recently scanned header row; before any
        /// scan the map is empty, so every name in allColumns is returned.
        /// </summary>
        public List<string> GetMissingColumns()
        {
            List<string> missingCols = new List<string>();
            missingCols = allColumns.Where((string ch) => !excelColHeaders.Values.Contains(ch)).ToList();
            return missingCols;
        }

        /// <summary>
        /// Writes column names into row 1 of _worksheet, which the caller must set first, and each
        /// row's values from row 2 on as their ToString text, so numbers and dates land as strings
        /// and DBNull as empty text. A null table writes nothing; an exception is swallowed,
        /// keeping the cells already written.
        /// </summary>
        private void CreateExcelPackageFromDataTable(DataTable dataTable)
        {
            try
            {
                if (dataTable != null)
                {
                    //Adding Columns to excel
                    for (int colIdx = 0; colIdx < dataTable.Columns.Count; colIdx++)
                    {
                        _worksheet.Cells[1, colIdx + 1].Value = dataTable.Columns[colIdx].ColumnName;
                    }

                    //Adding Data Rows to Excel
                    for (int rowIdx = 0; rowIdx < dataTable.Rows.Count; rowIdx++)
                    {
                        for (int colIdx = 0; colIdx < dataTable.Columns.Count; colIdx++)
                        {
                            _worksheet.Cells[rowIdx + 2, colIdx + 1].Value = dataTable.Rows[rowIdx][colIdx].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string excMsg = ex.Message;
            }
        }
    }
}
