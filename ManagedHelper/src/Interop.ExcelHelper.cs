/*
 * Fills report workbooks made from an OfficeOpenXml template by finding cells through defined
 * names (markers) and writing values, borders, alignment, pictures and hyperlinks at fixed offsets
 * from each marker's end cell. CreateEmptyReportFileUsingTemplate sets m_package, and the report
 * methods read it without a null check, so it must be called first. Only WriteSummary,
 * WriteSummaryMCR and DeleteSheet save that package. ReadExcelAndFillTableColByCol loads a second
 * package into m_RuleManagerExcelPackage, and ReadEachColumn reads from it, storing the last used
 * row in m_MaxRowCount. The export helpers and GetSheetName open their own package from a path,
 * and most methods catch every exception and return false or do nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Security.Policy;
using System.Xml.Serialization;
using System.Windows.Forms;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using OfficeOpenXml.Style.XmlAccess;
using ManagedHelper.Properties;


namespace ManagedHelper
{
    /// <summary>
    /// Holds two packages and a row count. The report methods and the rule-reading methods share
    /// these fields, so calls on one instance must follow the setup order described for each field.
    /// </summary>
    public class ExcelHelper
    {
        /// <summary>
        /// The report package. It is null until CreateEmptyReportFileUsingTemplate succeeds, and
        /// each call to that method replaces it. Methods such as WriteIDs read m_package.Workbook
        /// outside any try, so calling them first throws NullReferenceException to the caller.
        /// </summary>
        public OfficeOpenXml.ExcelPackage m_package = null;
        /// <summary>
        /// The workbook opened by ReadExcelAndFillTableColByCol. ReadEachColumn reads its selected
        /// sheet, so ReadEachColumn must only run after this has been set.
        /// </summary>
        public OfficeOpenXml.ExcelPackage m_RuleManagerExcelPackage = null;
        /// <summary>
        /// Last used row of the sheet ReadEachColumn read most recently. Each call overwrites it,
        /// and it sets how many entries every column list gets.
        /// </summary>
        public int m_MaxRowCount = 0;


        /// <summary>
        /// The resolver is built with the executing assembly and is not kept in a field. Any effect
        /// it has comes from its constructor.
        /// </summary>
        public ExcelHelper()
        {
            AssemblyResolver d = new AssemblyResolver(Assembly.GetExecutingAssembly());
        }

        #region General region

        /// <summary>
        /// Returns true only when the template file exists and the package was built. The report
        /// file is written only later, when a method calls m_package.Save.
        /// </summary>
        public bool CreateEmptyReportFileUsingTemplate(string iTemplatePath, string iReportSavePath)
        {
            try
            {
                FileInfo fileReport = new FileInfo(iReportSavePath);
                FileInfo templateFile = new FileInfo(iTemplatePath);
                if (templateFile.Exists)
                {
                    // The new package takes its content from the template and is bound to the
                    // report path. From here on the report methods work on it.
                    m_package = new ExcelPackage(fileReport, templateFile);
                    return true;
                }
                else
                    return false;
            }
            catch (System.Exception)
            {
                // Any failure while building the package returns false and leaves m_package as it
                // was before this call.
                return false;
            }
        }

        /// <summary>
        /// Fills every "cad_" defined name with its own suffix and writes the matching model value,
        /// or "", into the cell to its right. The first pass goes through sheet-level names and the
        /// second through workbook-level names. mdlName and mdlVal are treated as parallel lists.
        /// </summary>
        public void WriteIDs(ref List<string> mdlVal, ref List<string> mdlName, string sheetName)
        {
            ExcelWorkbook workbook = m_package.Workbook;
            ExcelWorksheet worksheet = m_package.Workbook.Worksheets[sheetName];
            List<string> sheetNamesMap = new List<string>();
            List<string> valueMap = new List<string>();
            ExcelRange range = worksheet.Cells["C1"];
            ExcelWorkbook worknames = m_package.Workbook;
            ExcelNamedRange namedRanges = null;
            string str;
            // Worksheet names are collected in workbook order. This list is later used to visit
            // each sheet's own Names collection.
            var worksheets = m_package.Workbook.Worksheets.Select(x => x.Name);
            List<string> sheetNames = new List<string>();
            foreach (string sheetInstance in worksheets)
            {
                string sheetName1 = sheetInstance;
                sheetNames.Add(sheetName1);
            }

            Dictionary<string, string> sheetNamesvsParams = new Dictionary<string, string>();

            // The map is case-insensitive, and the first value wins when a name is repeated:
            // ["Mat","MAT"] with ["A","B"] gives Mat→A. If mdlVal is shorter than mdlName,
            // ElementAt throws out of WriteIDs, because this method has no try.
            Dictionary<string, string> PartCADAttributesMap  = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < mdlName.Count; i++)
            {
                if (!PartCADAttributesMap.ContainsKey(mdlName.ElementAt(i)))
                {
                    PartCADAttributesMap.Add(mdlName.ElementAt(i), mdlVal.ElementAt(i));
                }
            }

            List<string> wbNamemap = new List<string>();
            // Workbook-level names go into both wbNamemap and valueMap. Their string form is what
            // the "cad_" filter and the later lookups by name work on.
            foreach (ExcelNamedRange name in workbook.Names)
            {
                namedRanges = name;
                str = Convert.ToString(namedRanges);
                wbNamemap.Add(str);
                valueMap.Add(str);
            }

            List<string> sheetWiseNamedRanges = new List<string>();
            for (int i = 0; i < sheetNames.Count; i++)
            {
                ExcelWorksheet wsheets = m_package.Workbook.Worksheets[sheetNames[i]];
                // Sheet-level names are added with their owning sheet recorded at the same index
                // in sheetNamesMap. A sheet with three names therefore appears three times there.
                foreach (ExcelNamedRange name in wsheets.Names)
                {
                    namedRanges = name;
                    str = Convert.ToString(namedRanges);
                    wbNamemap.Add(str);
                    sheetNamesMap.Add(sheetNames[i]);
                    sheetWiseNamedRanges.Add(str);
                }
            }

            // After reversal, sheet-level names come first, in reverse order, followed by
            // workbook-level names. For example, workbook names [W1,W2] and sheet names [S1,S2]
            // become [S2,S1,W2,W1].
            wbNamemap.Reverse();
            List<string> mdlAttrName = new List<string>(mdlName);
            // The attribute names are lowercased so that Contains below can match the lowercased
            // cad names.
            mdlAttrName = mdlAttrName.ConvertAll(d => d.ToLower());            
            // getCellID keeps names starting with "cad_" in any case. Its lazy result is rebuilt
            // each time ElementAt or Count runs on it, but wbNamemap does not change after this
            // point.
            IEnumerable<string> wbCellIDs = getCellID(wbNamemap);
            List<string> listOfWbCellIDs = new List<string>(wbCellIDs);
            // Lowercasing makes each kept entry start with "cad_", so excelSheetsCadTags holds the
            // same count, in the same order, as wbCellIDs.
            listOfWbCellIDs = listOfWbCellIDs.ConvertAll(d => d.ToLower());
            var excelSheetsCadTags = listOfWbCellIDs.Where(s => s.StartsWith("cad_"));
            // Nothing is written unless at least one "cad_" name was found.
            if (excelSheetsCadTags.Count() != 0 && excelSheetsCadTags.Count() != 0)
            {
                // The loop runs over the "cad_" names only, which excelSheetsCadTags and wbCellIDs
                // both hold in the same order.
                for (int ij = 0; ij < excelSheetsCadTags.Count(); ij++)
                {
                    // For "CAD_Material", cadName is "material", used for matching, and cell is
                    // "Material", keeping its original case. cell is both the text written into
                    // the sheet and the key into the case-insensitive attribute map.
                    string cadTagNameWithPrefix = excelSheetsCadTags.ElementAt(ij);
                    string cadName = cadTagNameWithPrefix.Substring(4);
                    string caleTagName = wbCellIDs.ElementAt(ij);
                    string cell = caleTagName.Substring(4);
                    if (mdlName.Count() != 0)
                    {
                        // A matched attribute writes its suffix and then its value next to it. An
                        // unmatched one still gets its suffix, and its neighbour is set to "".
                        if (mdlAttrName.Contains(cadName))
                        {
                            WriteCellInWorkBook(caleTagName, cell, sheetNamesvsParams, sheetWiseNamedRanges, sheetNamesMap, valueMap);
                            if (mdlName.Count() != 0 && PartCADAttributesMap.ContainsKey(cell))
                            {
                                WriteNextCellInWorkBook(caleTagName, PartCADAttributesMap[cell], sheetNamesvsParams, sheetWiseNamedRanges, sheetNamesMap, valueMap);
                            }
                        }
                        else
                        {
                            WriteCellInWorkBook(caleTagName, cell, sheetNamesvsParams, sheetWiseNamedRanges, sheetNamesMap, valueMap);

                            WriteNextCellInWorkBook(caleTagName, "", sheetNamesvsParams, sheetWiseNamedRanges, sheetNamesMap, valueMap);
                        }
                    }
                    else
                    {
                        // With no model attributes, the current cad cell and its neighbour are
                        // written with the suffix and "". The pair of writes repeats once per
                        // "cad_" name with identical values.
                        for (int count = 0; count < excelSheetsCadTags.Count(); count++)
                        {
                            WriteCellInWorkBook(caleTagName, cell, sheetNamesvsParams, sheetWiseNamedRanges, sheetNamesMap, valueMap);

                            WriteNextCellInWorkBook(caleTagName, "", sheetNamesvsParams, sheetWiseNamedRanges, sheetNamesMap, valueMap);
                        }
                    }
                }

                // Second pass, with the same decisions as the first. It resolves the names as
                // workbook-level names through the *2 writers instead of searching each sheet's
                // own Names.
                for (int i=0; i<excelSheetsCadTags.Count(); i++)
                {
                    string cadTagNameWithPrefix = excelSheetsCadTags.ElementAt(i);
                    string cadName = cadTagNameWithPrefix.Substring(4);
                    string caleTagName = wbCellIDs.ElementAt(i);
                    string cell = caleTagName.Substring(4);
                    if (mdlName.Count() != 0)
                    {
                        if (mdlAttrName.Contains(cadName))
                        {
                            WriteCellInWorkBook2(caleTagName, cell, sheetNamesvsParams, sheetWiseNamedRanges, sheetNamesMap, valueMap);
                            if (mdlName.Count() != 0 && PartCADAttributesMap.ContainsKey(cell))
                            {
                                WriteNextCellInWorkBook2(caleTagName, PartCADAttributesMap[cell], sheetNamesvsParams, sheetWiseNamedRanges, sheetNamesMap, valueMap);
                            }
                        }
                        else
                        {
                            WriteCellInWorkBook2(caleTagName, cell, sheetNamesvsParams, sheetWiseNamedRanges, sheetNamesMap, valueMap);

                            WriteNextCellInWorkBook2(caleTagName, "", sheetNamesvsParams, sheetWiseNamedRanges, sheetNamesMap, valueMap);
                        }
                    }
                    else
                    {
                        for (int count = 0; count < excelSheetsCadTags.Count(); count++)
                        {
                            WriteCellInWorkBook2(caleTagName, cell, sheetNamesvsParams, sheetWiseNamedRanges, sheetNamesMap, valueMap);

                            WriteNextCellInWorkBook2(caleTagName, "", sheetNamesvsParams, sheetWiseNamedRanges, sheetNamesMap, valueMap);
                        }
                    }
                }
            }           
        }

        /// <summary>
        /// Filters names by a "cad_" prefix in any case. The result is lazy and reflects the list
        /// at the time it is enumerated.
        /// </summary>
        public IEnumerable<string> getCellID(List<string> icellIds)
        {
            IEnumerable<string> cellIds = icellIds.Where(s => s.StartsWith("cad_", StringComparison.OrdinalIgnoreCase));
            return cellIds;
        }

        /// <summary>
        /// Looks iCellName up in the Names of each sheet listed in sheetNamesMap. It writes
        /// iCellValue into the end cell of every match, so a name defined on several sheets is
        /// written on each of them.
        /// </summary>
        public void WriteCellInWorkBook(string iCellName, string iCellValue, Dictionary<string, string> sheetNamesvsParams, List<string> wbCellIDs, List<string> sheetNamesMap, List<string> valueMap)
        {
            ExcelWorkbook workbook = m_package.Workbook;
            try
            {
                for (int i = 0; i < sheetNamesMap.Count; i++)
                {
                    if (sheetNamesMap.Contains(sheetNamesMap.ElementAt(i)))
                    {
                        try
                        {
                            // A sheet without this name ends in an exception. The inner catch
                            // skips that sheet and the loop goes on to the next entry.
                            ExcelWorksheet ws = m_package.Workbook.Worksheets[sheetNamesMap.ElementAt(i)];
                            ExcelNamedRange name = ws.Names[iCellName];
                            // For a multi-cell named range, only the bottom-right cell (End)
                            // receives the value.
                            ws.Cells[name.End.Row, name.End.Column].Value = iCellValue;
                            // This sets left alignment on the whole worksheet's cell range, not
                            // just on the cell that was written.
                            ws.Cells.Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
                        }
                        catch (System.Exception)
                        { }
                    }
                }                
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Resolves iCellName among workbook-level names and writes to the sheet that owns the
        /// range. A missing name is swallowed, and nothing is written.
        /// </summary>
        public void WriteCellInWorkBook2(string iCellName, string iCellValue, Dictionary<string, string> sheetNamesvsParams, List<string> wbCellIDs, List<string> sheetNamesMap, List<string> valueMap)
        {
            ExcelWorkbook workbook = m_package.Workbook;
            try
            {
                ExcelNamedRange name = workbook.Names[iCellName];
                ExcelWorksheet ws = name.Worksheet;                
                ws.Cells[name.End.Row, name.End.Column].Value = iCellValue;
                ws.Cells.Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
            }
            catch (System.Exception)
            { }
        }

        /// <summary>
        /// Same search over sheet-level names as WriteCellInWorkBook, but the value goes one column
        /// to the right of each match's end cell. For a name at C5 it writes D5.
        /// </summary>
        public void WriteNextCellInWorkBook(string iDefinedCellName, string iValue, Dictionary<string, string> sheetNamesvsParams, List<string> wbCellIDs, List<string> sheetNamesMap, List<string> valueMap)
        {
            ExcelWorkbook workbook = m_package.Workbook;
            try
            {
                for (int i = 0; i < sheetNamesMap.Count; i++)
                {
                    try
                    {
                        ExcelWorksheet wsheet1 = m_package.Workbook.Worksheets[sheetNamesMap.ElementAt(i)];
                        ExcelNamedRange namedRanges2 = wsheet1.Names[iDefinedCellName];
                        wsheet1.Cells[namedRanges2.End.Row, namedRanges2.End.Column + 1].Value = iValue;
                        wsheet1.Cells.Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
                    }
                    catch (System.Exception)
                    { }
                }               
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Workbook-level version: it writes iValue one column right of the named range's end cell,
        /// on the range's own worksheet.
        /// </summary>
        public void WriteNextCellInWorkBook2(string iDefinedCellName, string iValue, Dictionary<string, string> sheetNamesvsParams, List<string> wbCellIDs, List<string> sheetNamesMap, List<string> valueMap)
        {
            ExcelWorkbook workbook = m_package.Workbook;
            try
            {
                ExcelNamedRange temp = workbook.Names[iDefinedCellName];
                ExcelWorksheet wsheet1 = temp.Worksheet;               
                wsheet1.Cells[temp.End.Row, temp.End.Column + 1].Value = iValue;
                wsheet1.Cells.Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;               
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Takes row and column from a workbook-level name but writes on the sheet the caller
        /// names. A name ending at C5 therefore writes D5 of sheetName, even if the name belongs to
        /// another sheet.
        /// </summary>
        public void WriteNextCell(string iDefinedCellName, string iValue, string sheetName)
        {
            ExcelWorkbook workbook = m_package.Workbook;
            try
            {
                ExcelNamedRange temp = workbook.Names[iDefinedCellName];
                ExcelWorksheet wsheet1 = m_package.Workbook.Worksheets[sheetName];
                wsheet1.Cells[temp.End.Row, temp.End.Column + 1].Value = iValue;
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// iCellName is an address such as "B4". When the value contains the instance label, the
        /// cell and its right neighbour get thin borders. A null value is stored first, and then
        /// Contains throws into the catch.
        /// </summary>
        public void WriteCell(string iCellName, string iCellValue, string iSheetName)
        {
            try
            {
                ExcelWorkbook workbook = m_package.Workbook;
                ExcelWorksheet wsheet1 = m_package.Workbook.Worksheets[iSheetName];
                wsheet1.Cells[iCellName].Value = iCellValue;

                if (iCellValue.Contains(Resources.IDS_INSTANCE))
                {
                    wsheet1.Cells[iCellName].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    ExcelRange range = wsheet1.Cells[iCellName];
                    wsheet1.Cells[range.End.Row, range.End.Column + 1].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                }
            }
            catch (System.Exception)
            { }
        }
        #endregion

        #region Rule Specific methods

        /// <summary>
        /// Worksheets are indexed from 1 here. The comparison is exact and case-sensitive, and
        /// m_package must already be set.
        /// </summary>
        public bool IsSheetExists(string iSheetName)
        {
            for (int i = 1; i <= m_package.Workbook.Worksheets.Count; i++)
            {
                if (m_package.Workbook.Worksheets[i].Name == iSheetName)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Two paths. The unanalyzed sheet names get a fresh sheet with an instances header at
        /// A3/B3. Any other name first widens the template sheet (rule or manual-check) and then
        /// copies it under iSheetName. Returns false on any exception, such as a duplicate sheet
        /// name.
        /// </summary>
        public bool AddSheet(string iSheetName, int iRuleSpecificHeaderCount, bool bManual)
        {
            try
            {
                if (Resources.IDS_UNANALYZED == iSheetName || Resources.UNANALYSED_FACES_RULE_NAME == iSheetName)
                {
                    ExcelWorksheet ws = m_package.Workbook.Worksheets.Add(iSheetName);
                    ws.Cells["B3"].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                    ws.Cells["A3"].Value = Resources.IDS_INSTANCES;
                    ws.Cells["A3"].Style.Border.BorderAround(OfficeOpenXml.Style.ExcelBorderStyle.Thin);
                    // Sets fixed widths for the first two columns. Column 2 also wraps, so long
                    // unanalyzed entries grow the row height instead of the column width.
                    ws.Column(1).Width = 18.29;
                    ws.Cells["B3"].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    ws.Column(1).Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    ws.Column(1).Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    ws.Column(2).Width = 20;
                    ws.Column(2).Style.WrapText = true;
                    ws.Column(2).Style.VerticalAlignment = ExcelVerticalAlignment.Center;                    
                    ws.Cells["C3"].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    return true;
                }

                // Each pass inserts one column just before the COMMENT_MARK column of the template
                // sheet, copying that column's style. The template keeps these columns, so they
                // also appear in later copies. A count of zero or less inserts nothing.
                for (int i = 0; i < iRuleSpecificHeaderCount; i++)
                {
                    ExcelWorkbook workbook = m_package.Workbook;
                    // The marker is read again on every pass, so each insert uses the column the
                    // name reports at that moment.
                    ExcelNamedRange temp = workbook.Names[Constants.Excel.COMMENT_MARK];
                    ExcelWorksheet ws;
                    if(!bManual)
                        ws = m_package.Workbook.Worksheets[Resources.IDS_RULE_SHEET_NAME];
                    else
                        ws = m_package.Workbook.Worksheets[Constants.Excel.MCR_SHEET_NAME];
                    ws.InsertColumn(temp.End.Column, 1, temp.End.Column);
                }
                
                // The copy is taken after the inserts, so the new sheet carries the extra
                // rule-specific columns.
                if(!bManual)
                    m_package.Workbook.Worksheets.Copy(Resources.IDS_RULE_SHEET_NAME, iSheetName);
                else
                    m_package.Workbook.Worksheets.Copy(Constants.Excel.MCR_SHEET_NAME, iSheetName);
                return true;
            }
            catch (System.Exception)
            { return false; }
        }

        /// <summary>
        /// Deletes, on sheetName, the column where the workbook-level name ends. A missing name or
        /// sheet is ignored.
        /// </summary>
        public void DeleteColumn(string iDefinedCellName, string sheetName)
        {
            try
            {
                ExcelWorkbook workbook = m_package.Workbook;
                ExcelNamedRange temp = workbook.Names[iDefinedCellName];
                m_package.Workbook.Worksheets[sheetName].DeleteColumn(temp.End.Column);
            }
            catch (System.Exception)
            { }
        }

        /// <summary>
        /// Deletes the column immediately left of COMMENT_MARK's end column on the given sheet.
        /// </summary>
        public void DeleteRuleSpecificColumn(string isheetName,int iRuleSpecificHeaderIndex)
        {
            try
            {
                ExcelWorkbook workbook = m_package.Workbook;
                ExcelNamedRange temp = workbook.Names[Constants.Excel.COMMENT_MARK];
                m_package.Workbook.Worksheets[isheetName].DeleteColumn(temp.End.Column - 1);
            }
            catch (System.Exception)
            { }
        }

        /// <summary>
        /// Writes instance rows starting one row below RESULTS_MARK on iSheetName, and draws
        /// borders around a block of cells measured from COMMENT_MARK. Column alignment and
        /// wrapping depend on whether instances are ignored.
        /// </summary>
        public void WriteInstancesData(List<List<string>> iInstancesData, string iSheetName, bool ibImagePresent, bool iIsInstanceIgnored)
        {
            try            
            {
                ExcelWorkbook workbook = m_package.Workbook;
                ExcelNamedRange resultsMarker = workbook.Names[Constants.Excel.RESULTS_MARK];
                ExcelNamedRange commentsMarker = workbook.Names[Constants.Excel.COMMENT_MARK];
                ExcelWorksheet ws = m_package.Workbook.Worksheets[iSheetName];
                string strCellValue = "";

                // Without an image, the sheet is filled white and the header row is tinted.
                // Tinting runs from column 1 until an empty cell appears, or until the Remarks
                // cell has been tinted. For headers "No","Name","Remarks","X", columns 1 to 3 are
                // tinted and column 4 is left alone.
                if (!ibImagePresent)
                {
                    ws.Cells.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    ws.Cells.Style.Fill.BackgroundColor.SetColor(Color.White);
                    strCellValue = "";
                    int iColCount = 1;
                    while (strCellValue != Resources.IDS_REMARKS)
                    {
                        strCellValue = ws.Cells[resultsMarker.End.Row, iColCount].GetValue<String>();
                        if (string.IsNullOrEmpty(strCellValue))
                        {
                            // An empty header cell stops the scan before tinting, so a header
                            // without Remarks still ends at its first blank.
                            break;
                        }
                        ws.Cells[resultsMarker.End.Row, iColCount].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(202, 86, 86));
                        iColCount++;
                    }
                }

                // Row i of the data goes to marker row + i + 1, and item j goes to marker column +
                // j. With the marker at B5, iInstancesData[0][2] lands in D6.
                for (int i = 0; i < iInstancesData.Count; i++)
                {
                    for (int j = 0; j < iInstancesData[i].Count; j++)
                    {
                        ws.Cells[resultsMarker.End.Row + i + 1, resultsMarker.End.Column + j].Value = iInstancesData[i][j];
                        ws.Cells[resultsMarker.End.Row + i + 1, resultsMarker.End.Column + j].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                        ws.Cells[resultsMarker.End.Row + i + 1, resultsMarker.End.Column + j].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                        ws.Cells[resultsMarker.End.Row + i + 1, resultsMarker.End.Column + j].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        ws.Cells[resultsMarker.End.Row + i + 1, resultsMarker.End.Column + j].Style.WrapText = true;
                        // Comment-area borders follow j. Offsets 0 to 3 always get a border,
                        // offset 4 gets one if instances are ignored or an image is present, and
                        // offset 5 only if both are true. A row with fewer items gets fewer
                        // bordered comment cells.
                        if (j < 4)
                            ws.Cells[commentsMarker.End.Row + i + 1, commentsMarker.End.Column + j].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                        if ((iIsInstanceIgnored | ibImagePresent) && j == 4)
                            ws.Cells[commentsMarker.End.Row + i + 1, commentsMarker.End.Column + j].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                        if (iIsInstanceIgnored & ibImagePresent && j == 5)
                            ws.Cells[commentsMarker.End.Row + i + 1, commentsMarker.End.Column + j].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    }
                }

                ExcelNamedRange instancesMarker = workbook.Names[Constants.Excel.MSG_MARK];
                ws.Column(instancesMarker.End.Column).Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
                ws.Cells[instancesMarker.End.Row, instancesMarker.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

                // When instances are ignored, the column right of MSG_MARK is centred, and the
                // wrapped left-aligned text column is COMMENT_MARK's own column instead of the one
                // to its left.
                if (iIsInstanceIgnored)
                    ws.Column(instancesMarker.End.Column + 1).Style.HorizontalAlignment = ExcelHorizontalAlignment.Center ;
               
                if (iIsInstanceIgnored)
                {
                    ws.Column(commentsMarker.End.Column).Style.WrapText = true;
                    ws.Column(commentsMarker.End.Column).Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
                }
                else
                {
                    ws.Column(commentsMarker.End.Column - 1).Style.WrapText = true;
                    ws.Column(commentsMarker.End.Column - 1).Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
                }

                ws.Cells["B1"].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;

            }
            catch (System.Exception)
            { }
        }

        /// <summary>
        /// Manual-check version of WriteInstancesData using the MCR markers. Values are written
        /// first without borders. Borders are then drawn across a fixed width, whatever the length
        /// of each row.
        /// </summary>
        public void WriteInstancesDataMCR(List<List<string>> iInstancesData, string iSheetName, bool ibImagePresent, bool iIsInstanceIgnored)
        {
            try
            {
                ExcelWorkbook workbook = m_package.Workbook;
                ExcelNamedRange resultsMarker = workbook.Names[Constants.Excel.RESULTS_MARK_MCR];
                ExcelNamedRange commentsMarker = workbook.Names[Constants.Excel.COMMENT_MARK_MCR];
                ExcelWorksheet ws = m_package.Workbook.Worksheets[iSheetName];
                

                if (!ibImagePresent)
                {
                    ws.Cells.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    ws.Cells.Style.Fill.BackgroundColor.SetColor(Color.White);
                    string strCellValue = "";
                    int iColCount = 1;
                    while (strCellValue != Resources.IDS_REMARKS)
                    {
                        strCellValue = ws.Cells[resultsMarker.End.Row, iColCount].GetValue<String>();
                        if (string.IsNullOrEmpty(strCellValue))
                        {
                            break;
                        }
                        ws.Cells[resultsMarker.End.Row, iColCount].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(202, 86, 86));
                        iColCount++;
                    }
                }

                // The border width is 12 columns with an image and 11 without. With
                // RESULTS_MARK_MCR at column B and an image, each data row is bordered from B to
                // M.
                int index = 12;
                if (!ibImagePresent)
                    --index;
                for (int i = 0; i < iInstancesData.Count; i++)
                {
                    for (int j = 0; j < iInstancesData[i].Count; j++)
                    {
                        ws.Cells[resultsMarker.End.Row + i + 1, resultsMarker.End.Column + j].Value = iInstancesData[i][j];
                        ws.Cells[resultsMarker.End.Row + i + 1, resultsMarker.End.Column + j].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                        ws.Cells[resultsMarker.End.Row + i + 1, resultsMarker.End.Column + j].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        ws.Cells[resultsMarker.End.Row + i + 1, resultsMarker.End.Column + j].Style.WrapText = true;
                    }
                }
                
                for (int i = 0; i < iInstancesData.Count; i++)
                {
                    for (int j = 0; j < index; j++)
                        ws.Cells[resultsMarker.End.Row + i + 1, resultsMarker.End.Column + j].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                }


                ws.Column(resultsMarker.End.Column).Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
                ws.Cells[resultsMarker.End.Row, resultsMarker.End.Column].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

                // The second column right of the marker is left-aligned for its data, while its
                // header cell stays centred.
                ws.Column(resultsMarker.End.Column+2).Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
                ws.Cells[resultsMarker.End.Row, resultsMarker.End.Column + 2].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

                if (iIsInstanceIgnored)
                {
                    // The ignored marker is looked up only when needed. Its right-hand column is
                    // centred.
                    ExcelNamedRange ignoredMarker = workbook.Names[Constants.Excel.IGNORED_MARK_MCR];
                    ws.Column(ignoredMarker.End.Column + 1).Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                }
                    
                ws.Column(commentsMarker.End.Column).Style.WrapText = true;
                ws.Column(commentsMarker.End.Column).Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
                
            }
            catch (System.Exception)
            { }
        }

        /// <summary>
        /// Inserts one row per summary item below SUMMARY_TABLE_MARK, on the "Summary" sheet or
        /// else the first sheet. Each first column is an internal link to "&lt;sheet&gt;!A1",
        /// taking the sheet name from iHyperlinks[i][1]. Saves the package and returns true, or
        /// false on any exception, for example when iHyperlinks has fewer rows.
        /// </summary>
        public bool WriteSummary(List<List<string>> iInstancesData, List<List<string>> iHyperlinks)
        { 
            try
            {
                ExcelWorkbook workbook = m_package.Workbook;
                ExcelNamedRange resultsMarker = workbook.Names[Constants.Excel.SUMMARY_TABLE_MARK];
                // If the rule-category header is missing, the second item of each row is removed
                // from the caller's list before writing, so the remaining columns shift left by
                // one.
                bool ruleCategoryHeader = IsCellHeaderExist(Constants.Excel.RULE_CATEGORY_MARK, Constants.Excel.RULE_CATEGORY_COLUMN_HEADER);

                string sheetName = "Summary";
                ExcelWorksheet ws = m_package.Workbook.Worksheets[sheetName];
                if (ws == null)
                    ws = m_package.Workbook.Worksheets[1];

                var style = m_package.Workbook.Styles.CreateNamedStyle(Constants.Excel.HYPERLINK);
                style.Style.Font.UnderLine = true;
                style.Style.Font.Color.SetColor(Color.Blue);

                // One row is inserted per item, each at the row just below the marker, so the
                // block of rows is made before any cell is filled.
                for (int i = 0; i < iInstancesData.Count; i++)
                {
                    ws.InsertRow(resultsMarker.End.Row + 1, 1);
                }

                //Print Instances
                for (int i = 0; i < iInstancesData.Count; i++)
                {
                    if (ruleCategoryHeader == false && iInstancesData[i].Count > 1)
                    {
                        iInstancesData[i].RemoveAt(1);
                    }

                    for (int j = 0; j < iInstancesData[i].Count; j++)
                    {
                        if (j == 0)
                        {
                            ws.Cells[resultsMarker.End.Row + i + 1, resultsMarker.End.Column + j].Hyperlink
                                = new ExcelHyperLink(iHyperlinks[i][1] + "!A1", iInstancesData[i][j]);
                            ws.Cells[resultsMarker.End.Row + i + 1, resultsMarker.End.Column + j].StyleName = Constants.Excel.HYPERLINK;
                        }
                        else
                        {
                            ws.Cells[resultsMarker.End.Row + i + 1, resultsMarker.End.Column + j].Value = iInstancesData[i][j];
                        }
                        ws.Cells[resultsMarker.End.Row + i + 1, resultsMarker.End.Column + j].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                        ws.Cells[resultsMarker.End.Row + i + 1, resultsMarker.End.Column + j].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                        // The first and last columns are left-aligned, and the middle columns are
                        // centred. A row with one item hits both tests at j 0.
                        if (j + 1 == iInstancesData[i].Count || j == 0)
                            ws.Cells[resultsMarker.End.Row + i + 1, resultsMarker.End.Column + j].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
                        else
                            ws.Cells[resultsMarker.End.Row + i + 1, resultsMarker.End.Column + j].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        // Clears the border of the cell below the last row, at the marker column
                        // plus one.
                        ws.Cells[resultsMarker.End.Row + iInstancesData.Count + 1, resultsMarker.End.Column + 1].Style.Border.BorderAround(ExcelBorderStyle.None);

                    }
                }
                if (iInstancesData.Count > 1)
                {
                    ws.Cells[resultsMarker.End.Row + 1, resultsMarker.End.Column + 1].Style.Border.BorderAround(ExcelBorderStyle.None);
                }
                ExcelNamedRange DFMProRiskTolerance = workbook.Names[Constants.Excel.DFMPRO_CRITICALITY];
                // Wrapping is set on the column right of DFMPRO_CRITICALITY.
                ws.Column(DFMProRiskTolerance.End.Column + 1).Style.WrapText = true;
                m_package.Save();
                return true;
            }
            catch (System.Exception)
            { return false; }
        }
        /// <summary>
        /// Inserts a single row at the marker row and then writes items from marker row + 1. The
        /// first column is an internal link to "&lt;sheet&gt;!A1". Saves the package and returns
        /// true, or false on any exception.
        /// </summary>
        public bool WriteSummaryMCR(List<List<string>> iInstancesData, List<List<string>> iHyperlinks)
        {
            try
            {
                ExcelWorkbook workbook = m_package.Workbook;
                ExcelNamedRange resultsMarker = workbook.Names[Constants.Excel.SUMMARY_TABLE_MARK];
                string sheetName = "Summary";
                ExcelWorksheet ws = m_package.Workbook.Worksheets[sheetName];
                if (ws == null)
                    ws = m_package.Workbook.Worksheets[1];

                ws.InsertRow(resultsMarker.End.Row, 1);

                string sNamedStyleName = "HyperStyle";
                var style = ws.Workbook.Styles.CreateNamedStyle(sNamedStyleName);
                style.Style.Font.UnderLine = true;
                style.Style.Font.Color.SetColor(Color.Blue);

                //Print Instances
                for (int i = 0; i < iInstancesData.Count; i++)
                {
                    for (int j = 0; j < iInstancesData[i].Count; j++)
                    {
                        // k moves only the hyperlink cell. It is reset to 1 for every column, and
                        // values in the other columns are always written at row + 1.
                        int k = 1;
                        if (j == 0)
                        {
                            // When the first link targets MCR_SHEET_NAME2, that link and its
                            // formatting go to marker row − 1 instead of marker row + 1, while the
                            // rest of row 0 stays at marker row + 1. iHyperlinks[0][1] is read
                            // only for i 0.
                            if (i == 0 && iHyperlinks[0][1].CompareTo(Constants.Excel.MCR_SHEET_NAME2) == 0)
                                k = -1;
                            ws.Cells[resultsMarker.End.Row + i + k, resultsMarker.End.Column + j].Hyperlink
                                = new ExcelHyperLink(iHyperlinks[i][1] + "!A1", iInstancesData[i][j]);
                            ws.Cells[resultsMarker.End.Row + i + k, resultsMarker.End.Column + j].StyleName = sNamedStyleName;
                        }
                        else
                            ws.Cells[resultsMarker.End.Row + i + 1, resultsMarker.End.Column + j].Value = iInstancesData[i][j];

                        ws.Cells[resultsMarker.End.Row + i + k, resultsMarker.End.Column + j].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                        ws.Cells[resultsMarker.End.Row + i + k, resultsMarker.End.Column + j].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                        if (j + 1 == iInstancesData[i].Count || j == 0)
                            ws.Cells[resultsMarker.End.Row + i + k, resultsMarker.End.Column + j].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
                        else
                            ws.Cells[resultsMarker.End.Row + i + k, resultsMarker.End.Column + j].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    }
                }
                ExcelNamedRange DFMProRiskTolerance = workbook.Names[Constants.Excel.DFMPRO_CRITICALITY];
                ws.Column(DFMProRiskTolerance.End.Column + 1).Style.WrapText = true;
                m_package.Save();
                return true;
            }
            catch (System.Exception)
            { return false; }
        }

        /// <summary>
        /// Adds the image file as a picture named "&lt;sheet&gt;_&lt;instance&gt;", placed by one
        /// of four branches, and every flag combination reaches one of them. Drawing anchors are
        /// zero-based while ws.Row and ws.Column are one-based, so a From value one below a marker
        /// lands in the marker's own row or column.
        /// </summary>
        public void InsertImage(string iImageFileNamePath, string iSheetName, int iInstanceNumber, bool iIsRuleImage, bool iIsInstanceIgnored, bool bManualCheck, bool iIsInserInCell)
        {
            Image image = null;
            try
            {
                ExcelWorkbook workbook = m_package.Workbook;
                ExcelWorksheet ws = m_package.Workbook.Worksheets[iSheetName];
                image = Image.FromFile(iImageFileNamePath);
                ExcelPicture pic = ws.Drawings.AddPicture(iSheetName + "_" + iInstanceNumber, image);
                ExcelNamedRange namedRanges;
                if (iIsRuleImage && iInstanceNumber != 0)
                {
                    if(!bManualCheck)
                        namedRanges = workbook.Names[Constants.Excel.IMAGE_MARK];
                    else
                        namedRanges = workbook.Names[Constants.Excel.IMAGE_MARK_MCR];
                    // With IMAGE_MARK at column E, row 5, and instance 2, row 7 is raised to 267
                    // and the picture starts at zero-based row 6 (row 7). It sits in column E when
                    // instances are ignored, otherwise in column D, and that column is widened to
                    // 45.
                    if (iIsInstanceIgnored)
                    {
                        ws.Column(namedRanges.End.Column).Width = 45.0;
                        pic.From.Column = namedRanges.End.Column - 1;
                        pic.To.Column = namedRanges.End.Column;
                    }
                    else
                    {
                        ws.Column(namedRanges.End.Column - 1).Width = 45.0;
                        pic.From.Column = namedRanges.End.Column - 2;
                        pic.To.Column = namedRanges.End.Column - 1;
                    }
                    ws.Row(namedRanges.End.Row + iInstanceNumber).Height = 267.0;
                    pic.From.Row = namedRanges.End.Row + (iInstanceNumber - 1);
                    pic.To.Row = namedRanges.End.Row + iInstanceNumber;

                    pic.SetSize(310, 350);
                }
                else if (iIsRuleImage && iInstanceNumber == 0)
                {
                    // Instance 0 uses RULE_NAME_MARK. The picture goes into the marker's column,
                    // one row below the marker, and that row is raised.
                    namedRanges = workbook.Names[Constants.Excel.RULE_NAME_MARK];
                    ws.Column(namedRanges.End.Column).Width = 45.0;
                    pic.From.Column = namedRanges.End.Column - 1;
                    pic.To.Column = namedRanges.End.Column;
                    ws.Row(namedRanges.End.Row + 1 + iInstanceNumber).Height = 267.0;
                    pic.From.Row = namedRanges.End.Row + 1 + (iInstanceNumber - 1);
                    pic.To.Row = namedRanges.End.Row + 1 + iInstanceNumber;
                    pic.SetSize(310, 350);
                }
                else if (iIsInserInCell)
                {
                    // The part image is anchored in the DFMPRO_PART_IMAGE cell itself, with a
                    // smaller size and no row or column resizing.
                    namedRanges = workbook.Names[Constants.Excel.DFMPRO_PART_IMAGE];
                    pic.From.Column = namedRanges.End.Column - 1;
                    pic.To.Column = namedRanges.End.Column;
                    pic.From.Row = namedRanges.End.Row - 1;
                    pic.To.Row = namedRanges.End.Row;
                    pic.SetSize(266, 221);
                }
                else if (!iIsRuleImage)
                {
                    // Non-rule pictures go to column C of row 3 + instance. For instance 1 that is
                    // row 4, with zero-based From row 3, and column C gets borders at row 3 and at
                    // the picture row.
                    ws.Column(3).Width = 45.0;
                    ws.Row(3 + iInstanceNumber).Height = 267.0;
                    pic.From.Row = 3 + (iInstanceNumber - 1);
                    pic.From.Column = 2;
                    pic.To.Row = 3 + iInstanceNumber;
                    pic.To.Column = 2;
                    ws.Cells[iInstanceNumber + 3, 2].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    ws.Cells[iInstanceNumber + 3, 2].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    ws.Cells[3, 3].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    ws.Cells[iInstanceNumber + 3, 3].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    pic.SetSize(310, 350);
                }
                // Offsets the picture 3 pixels down and right inside its start cell, after SetSize
                // has fixed its size.
                pic.SetPosition(pic.From.Row, 3, pic.From.Column, 3);
            }
            catch (System.Exception)
            { }
            finally
            {
                // The Image holds the source file open until it is disposed, so it is released
                // even when placement fails.
                if (image != null)
                {
                    image.Dispose();
                    image = null;
                }
            }
        }

        /// <summary>
        /// Removes the sheet and saves the report at once. A missing sheet or a save error returns
        /// false.
        /// </summary>
        public bool DeleteSheet(string iSheetName)
        {
            try
            {
                m_package.Workbook.Worksheets.Delete(iSheetName);
                m_package.Save();
                return true;
            }
            catch (System.Exception)
            { return false; }
        }
        #endregion

        #region Excel Instance Data extraction region

        /// <summary>
        /// Inserts one row at SUMMARY_TABLE_MARK's row and writes the setting and its value in the
        /// marker's column and the next one, one row above the marker's end row.
        /// </summary>
        public void AddRow(string iSettingName, string iValue)
        {
            try
            {
                ExcelWorkbook workbook = m_package.Workbook;
                ExcelNamedRange resultsMarker = workbook.Names[Constants.Excel.SUMMARY_TABLE_MARK];
                string sheetNames = "Summary";

                ExcelWorksheet ws = m_package.Workbook.Worksheets[sheetNames];
                if (ws == null)
                    ws = m_package.Workbook.Worksheets[1];

                ws.InsertRow(resultsMarker.End.Row, 1);
                ws.Cells[resultsMarker.End.Row - 1, resultsMarker.End.Column].Value = iSettingName;
                ws.Cells[resultsMarker.End.Row - 1, resultsMarker.End.Column + 1].Value = iValue;

            }
            catch (System.Exception)
            { }
        }

        /// <summary>
        /// Writes a header into COMMENT_MARK's row, iRuleSpecificHeaderIndex columns left of the
        /// marker. With the marker at column 10 and index 2, it goes to column 8. The column is
        /// auto-fitted between widths 15 and 50.
        /// </summary>
        public void InsertColumn(string iColumnName, string iSheetName, int iRuleSpecificHeaderIndex)
        {
            try
            {
                ExcelWorkbook workbook = m_package.Workbook;
                ExcelNamedRange resultsMarker = workbook.Names[Constants.Excel.COMMENT_MARK];
                ExcelWorksheet ws = m_package.Workbook.Worksheets[iSheetName];
                ws.Cells[resultsMarker.End.Row, resultsMarker.End.Column - iRuleSpecificHeaderIndex].Value = iColumnName;
                ws.Cells[resultsMarker.End.Row, resultsMarker.End.Column - iRuleSpecificHeaderIndex].AutoFitColumns(15.0, 50.0);
                ws.Cells[resultsMarker.End.Row, resultsMarker.End.Column - iRuleSpecificHeaderIndex].Style.WrapText = true;
            }
            catch (System.Exception)
            { }
        }

        /// <summary>
        /// Writes rows under TC_MARK_MCR on "Manual_Check_Rules", or else on the fourth sheet. The
        /// first column's text comes from iHyperlinks[0][i], and the other columns take the row's
        /// own values.
        /// </summary>
        public void WriteLinksMCR(List<List<string>> iInstancesData, List<List<string>> iHyperlinks)
        {
            try
            {
                ExcelWorkbook workbook = m_package.Workbook;
                ExcelNamedRange resultsMarker = workbook.Names[Constants.Excel.TC_MARK_MCR];
                string sheetName = "Manual_Check_Rules";
                ExcelWorksheet ws = m_package.Workbook.Worksheets[sheetName];
                if (ws == null)
                    ws = m_package.Workbook.Worksheets[4];
                // insert data
                int j, i;

                for (i = 0; i < iInstancesData.Count; i++)
                {
                    for (j = 0; j < iInstancesData[i].Count; j++)
                    {
                        if (j == 0)
                        {
                            // "-1" means no target, so the label is written as plain text. Any
                            // other value is a row number: "15" links to "<MCR_SHEET_NAME2>!A15".
                            if (iInstancesData[i][j].CompareTo("-1") == 0)
                            {
                                ws.Cells[resultsMarker.End.Row + i + 1, resultsMarker.End.Column + j].Value = iHyperlinks[0][i];
                            }
                            else
                            {
                                // Each linked row gets its own named style, HYPERLINK followed by
                                // the row index, so style names do not repeat within one call.
                                var style = m_package.Workbook.Styles.CreateNamedStyle(Constants.Excel.HYPERLINK + i);
                                style.Style.Font.UnderLine = true;
                                style.Style.Font.Color.SetColor(Color.Blue);
                                ws.Cells[resultsMarker.End.Row + i + 1, resultsMarker.End.Column + j].Hyperlink
                                    = new ExcelHyperLink(Constants.Excel.MCR_SHEET_NAME2 + "!A" + iInstancesData[i][j], iHyperlinks[0][i]);
                                ws.Cells[resultsMarker.End.Row + i + 1, resultsMarker.End.Column + j].StyleName = Constants.Excel.HYPERLINK + i;
                            }
                        }
                        else
                        {
                            ws.Cells[resultsMarker.End.Row + i + 1, resultsMarker.End.Column + j].Value = iInstancesData[i][j];
                        }
                        ws.Cells[resultsMarker.End.Row + i + 1, resultsMarker.End.Column + j].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                        ws.Cells[resultsMarker.End.Row + i + 1, resultsMarker.End.Column + j].Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                        if (j == 0)
                            ws.Cells[resultsMarker.End.Row + i + 1, resultsMarker.End.Column + j].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
                        else
                            ws.Cells[resultsMarker.End.Row + i + 1, resultsMarker.End.Column + j].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    }
                }

            }
            catch (System.Exception)
            { }
        }

        /// <summary>
        /// Opens the file into m_RuleManagerExcelPackage and builds one list per tuple. Tuple n
        /// reads sheet column n + 1 from row 1. Returns false if the file is missing, any column
        /// fails, or an exception occurs, and oExcelTable may then hold only the columns read so
        /// far.
        /// </summary>
        public bool ReadExcelAndFillTableColByCol(string iStrExcelSheetFileName, List<Tuple<string, int>> iColumnToScanAndFill, ref List<List<string>> oExcelTable, ref string orrorMsg)
        {
            try
            {

                FileInfo file = new FileInfo(iStrExcelSheetFileName);
                if (file.Exists)
                {
                    m_RuleManagerExcelPackage = new OfficeOpenXml.ExcelPackage(file);
                    ExcelWorksheet ws = m_RuleManagerExcelPackage.Workbook.Worksheets.FirstOrDefault(f => f.View.TabSelected);
                    oExcelTable = new List<List<string>>();
                    for (int n = 0; n < iColumnToScanAndFill.Count; n++)
                    {
                        List<string> lstString = new List<string>();
                        if (ReadEachColumn(iColumnToScanAndFill[n], ref lstString, n))
                            oExcelTable.Add(lstString);
                        else
                        {
                            return false;
                        }
                    }
                    return true;
                }
                return false;

            }
            catch (System.Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Reads the selected tab, or else the first sheet, down to its last used row. Empty cells
        /// become "" and values are trimmed, so each list has exactly m_MaxRowCount entries. For
        /// rows "x", empty, " y " with last row 3, the result is ["x","","y"].
        /// </summary>
        public bool ReadEachColumn(Tuple<string, int> iColumnToScanAndFill, ref List<string> lstString, int iColumn)
        {
            try
            {
                int i = 0;
                int row = 1;
                int startingRow = iColumnToScanAndFill.Item2;//Starting row.This data should be present in iColumnToScanAndFill param itself.
                string referenceColumnName = iColumnToScanAndFill.Item1;//Please provide the column name in iColumnToScanAndFill
                bool bExit = false;

                ExcelWorksheet ws = m_RuleManagerExcelPackage.Workbook.Worksheets.FirstOrDefault(f => f.View.TabSelected);
                // An empty sheet has no Dimension, so reading End.Row throws and the method
                // returns false.
                ws = (ws == null) ? m_RuleManagerExcelPackage.Workbook.Worksheets[1] : ws;
                m_MaxRowCount = ws.Dimension.End.Row;

                while (!bExit)
                {
                    object cellValue = ws.Cells[row, iColumn + 1].Value;
                    
                    if (cellValue == null && m_MaxRowCount >= row)
                    {
                        lstString.Add("");
                        row = row + 1;
                    }
                    else if (cellValue == null)
                    {
                        break;
                    }
                    else
                    {
                        string cellData = cellValue.ToString().Trim();
                        
                        // A value found past the last used row ends the read without adding it,
                        // which keeps all columns the same length.
                        if (m_MaxRowCount < row)
                        {
                            bExit = true;
                            break;
                        }
                        lstString.Add(cellData);
                        row = row + 1;                        
                    }
                }
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Makes the file hold a single fresh "Custom_Message" sheet with iExcelTable written from
        /// A1 with thin borders. Any existing sheet of that name is renamed, replaced and deleted,
        /// and every other sheet is removed. On failure it sets orrorMsg and returns false.
        /// </summary>
        public bool RuleManagerExportCustomMsg(string iStrExcelSheetFileName, List<List<string>> iExcelTable, ref string orrorMsg)
        {
            try
            {
                FileInfo file = new FileInfo(iStrExcelSheetFileName);
                ExcelPackage package = new ExcelPackage(file);

                int sheetCounts = package.Workbook.Worksheets.Count;
                bool sheetChangeFlagNameFlag = false;
                for (int i = 1; i <= sheetCounts; i++)
                {
                    if (package.Workbook.Worksheets[i].Name == "Custom_Message")
                    {
                        package.Workbook.Worksheets[i].Name = "Custom_Message1";
                        sheetChangeFlagNameFlag = true;
                    }
                }
                ExcelWorksheet ws;
                if (sheetChangeFlagNameFlag == false)
                {
                    ws = package.Workbook.Worksheets.Add("Custom_Message");
                }
                else
                {
                    ws = package.Workbook.Worksheets.Add("Custom_Message");
                    package.Workbook.Worksheets.Delete("Custom_Message1");
                    ws = package.Workbook.Worksheets["Custom_Message"];
                }

                sheetCounts = package.Workbook.Worksheets.Count;
                // Deleting shifts the one-based indices, so after each deletion the scan restarts
                // from the first sheet until only "Custom_Message" is left.
                for (int i = 1; i <= sheetCounts; i++)
                {
                    if (package.Workbook.Worksheets[i].Name != "Custom_Message")
                    {
                        package.Workbook.Worksheets.Delete(i);
                        sheetCounts = package.Workbook.Worksheets.Count;
                        i = 0;
                    }
                }

                // Table row i − 1 goes to sheet row i and item j − 1 to column j, so the table
                // starts at A1. Columns 1 to 4 are then auto-fitted.
                for (int i = 1; i <= iExcelTable.Count; i++)
                {
                    for (int j = 1; j <= iExcelTable[i - 1].Count; j++)
                    {
                        ws.Cells[i, j].Value = iExcelTable[i - 1][j - 1];
                        ws.Cells[i, j].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    }
                }
                ws.Column(1).AutoFit();
                ws.Column(2).AutoFit();
                ws.Column(3).AutoFit();
                ws.Column(4).AutoFit();
                package.Save();
                return true;
            }
            catch (System.Exception)
            {
                orrorMsg = "Failed to Export Custom Message";
                return false;
            }
        }

        /// <summary>
        /// Same replace-and-clear flow as RuleManagerExportCustomMsg, but the sheet is named
        /// iCutterName and "Cutter1" is the temporary name for an existing sheet.
        /// </summary>
        public bool IMExportCutterDB(string iStrExcelSheetFileName, string iCutterName, List<List<string>> iExcelTable, ref string orrorMsg)
        {
            try
            {
                FileInfo file = new FileInfo(iStrExcelSheetFileName);
                ExcelPackage package = new ExcelPackage(file);

                int sheetCounts = package.Workbook.Worksheets.Count;
                bool sheetChangeFlagNameFlag = false;
                for (int i = 1; i <= sheetCounts; i++)
                {
                    if (package.Workbook.Worksheets[i].Name == iCutterName)
                    {
                        package.Workbook.Worksheets[i].Name = "Cutter1";
                        sheetChangeFlagNameFlag = true;
                    }
                }

                ExcelWorksheet ws;
                if (sheetChangeFlagNameFlag == false)
                {
                    ws = package.Workbook.Worksheets.Add(iCutterName);
                }
                else
                {
                    ws = package.Workbook.Worksheets.Add(iCutterName);
                    package.Workbook.Worksheets.Delete("Cutter1");
                    ws = package.Workbook.Worksheets[iCutterName];
                }

                sheetCounts = package.Workbook.Worksheets.Count;
                // Restarts from the first sheet after each deletion, so every sheet except
                // iCutterName is removed before the table is written.
                for (int i = 1; i <= sheetCounts; i++)
                {
                    if (package.Workbook.Worksheets[i].Name != iCutterName)
                    {
                        package.Workbook.Worksheets.Delete(i);
                        sheetCounts = package.Workbook.Worksheets.Count;
                        i = 0;
                    }
                }

                for (int i = 1; i <= iExcelTable.Count; i++)
                {
                    for (int j = 1; j <= iExcelTable[i - 1].Count; j++)
                    {
                        ws.Cells[i, j].Value = iExcelTable[i - 1][j - 1];
                        ws.Cells[i, j].Style.Border.BorderAround(ExcelBorderStyle.Thin);
                    }
                }
                ws.Column(1).AutoFit();
                ws.Column(2).AutoFit();
                ws.Column(3).AutoFit();
                ws.Column(4).AutoFit();

                package.Save();
                return true;
            }
            catch (System.Exception)
            {
                orrorMsg = "Failed to Export Cutter Database";
                return false;
            }
        }
        /// <summary>
        /// Sheet numbers are one-based. Zero or a number past the count is rejected with a message.
        /// A negative number passes this test, fails at the indexer, and returns the generic
        /// failure message.
        /// </summary>
        public bool GetSheetName(string iStrExcelSheetFileName, int iSheetNumber, ref string oSheetName, ref string orrorMsg)
        {
            try
            {
                FileInfo file = new FileInfo(iStrExcelSheetFileName);
                ExcelPackage package = new ExcelPackage(file);

                int sheetCounts = package.Workbook.Worksheets.Count;
                if (sheetCounts < iSheetNumber || iSheetNumber == 0)
                {
                    orrorMsg = "Input sheet number is greater than the number of sheets in the excel file or invalid";
                    return false;
                }
                else
                {
                    oSheetName = package.Workbook.Worksheets[iSheetNumber].Name;
                    return true;
                }
            }
            catch (System.Exception)
            {
                orrorMsg = "Failed to Get sheet name";
                return false;
            }
        }

        /// <summary>
        /// Writes iValue one column right of a workbook-level name's end row and column on
        /// sheetName, links it to iURL and styles it as a link. If iURL does not parse as a Uri,
        /// the value stays without a link.
        /// </summary>
        public void WriteNextCellWithHyperLink(string iDefinedCellName, string iValue, string iURL, string sheetName)
        {
            ExcelWorkbook workbook = m_package.Workbook;
            try
            {
                ExcelNamedRange temp = workbook.Names[iDefinedCellName];
                ExcelWorksheet wsheet1 = m_package.Workbook.Worksheets[sheetName];

                var sNamedStyleName = "HyperStyle";
                var style = wsheet1.Workbook.Styles.CreateNamedStyle(sNamedStyleName);
                style.Style.Font.UnderLine = true;
                style.Style.Font.Color.SetColor(Color.Blue);

                wsheet1.Cells[temp.End.Row, temp.End.Column + 1].Value = iValue;
                wsheet1.Cells[temp.End.Row, temp.End.Column + 1].Hyperlink = new Uri(iURL);
                wsheet1.Cells[temp.End.Row, temp.End.Column + 1].StyleName = sNamedStyleName;

            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Returns true only if the named cell's text equals iCellHeaderValue exactly. A missing
        /// name, an empty cell (null Value) or any other exception gives false.
        /// </summary>
        public bool IsCellHeaderExist(string iCellMarkerStr,string iCellHeaderValue)
        {
            try
            {
                ExcelWorkbook workbook = m_package.Workbook;
                ExcelNamedRange temp = workbook.Names[iCellMarkerStr];
                string cellVal = temp.Value.ToString();
                if (cellVal == iCellHeaderValue)
                    return true;
                else
                    return false;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        #endregion
    }
}
