// Stand-in for DevExpress.Spreadsheet.Workbook (a commercial spreadsheet engine): loads an .xlsx
// through EPPlus and exports a sheet's cell texts as an HTML table or, through PdfPig, as a PDF
// of plain text lines (standard Helvetica font: characters outside its Latin set print as '?').
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using OfficeOpenXml;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace DevExpress.Spreadsheet
{
    public class Workbook : IDisposable
    {
        ExcelPackage package;

        public bool LoadDocument(string fileName)
        {
            if (!File.Exists(fileName)) throw new FileNotFoundException("Could not find file '" + fileName + "'.", fileName);
            package?.Dispose();
            package = new ExcelPackage(new FileInfo(fileName));
            return true;
        }

        /// <summary>Cell texts of a sheet, row by row, over its used range.</summary>
        string[][] Rows(int sheetIndex)
        {
            var sheet = package?.Workbook.Worksheets.ElementAtOrDefault(sheetIndex) ?? throw new InvalidOperationException("No document is loaded.");
            var range = sheet.Dimension;
            if (range == null) return new string[0][];
            return Enumerable.Range(range.Start.Row, range.Rows)
                .Select(r => Enumerable.Range(range.Start.Column, range.Columns).Select(c => sheet.Cells[r, c].Text ?? "").ToArray()).ToArray();
        }

        public void ExportToHtml(Stream stream, int sheetIndex)
        {
            var html = new StringBuilder("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"></head><body><table border=\"1\">\n");
            foreach (var row in Rows(sheetIndex))
                html.Append("<tr>").Append(string.Concat(row.Select(t => "<td>" + WebUtility.HtmlEncode(t) + "</td>"))).Append("</tr>\n");
            html.Append("</table></body></html>\n");
            var bytes = new UTF8Encoding(false).GetBytes(html.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>Writes the first sheet as text lines on A4 pages.</summary>
        public void ExportToPdf(string fileName)
        {
            var builder = new PdfDocumentBuilder();
            var font = builder.AddStandard14Font(Standard14Font.Helvetica);
            PdfPageBuilder page = null;
            double y = 0;
            foreach (var row in Rows(0))
            {
                if (page == null || y < 40) { page = builder.AddPage(PageSize.A4); y = page.PageSize.Height - 40; }
                var line = new string(string.Join("    ", row).Select(ch => ch >= ' ' && ch < 127 ? ch : '?').ToArray());
                page.AddText(line, 9, new PdfPoint(30, y), font);
                y -= 12;
            }
            if (page == null) builder.AddPage(PageSize.A4);
            File.WriteAllBytes(fileName, builder.Build());
        }

        public void Dispose() => package?.Dispose();
    }
}
