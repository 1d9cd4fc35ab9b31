// Stand-in for SpreadsheetGear's printing types (not available here): a PrintDocument that draws the
// used cells of a worksheet as a text grid, page by page.
using System.Drawing;
using System.Drawing.Printing;
using SpreadsheetGear.Printing;

namespace SpreadsheetGear.Printing
{
    public enum PrintWhat { Sheet, ActiveSheets }
}

namespace SpreadsheetGear.Drawing.Printing
{
    public class WorkbookPrintDocument : PrintDocument
    {
        private readonly Worksheet worksheet;
        private int nextRow;

        /// <summary>Both kinds print the given worksheet: only one sheet is active at a time here.</summary>
        public WorkbookPrintDocument(IWorksheet worksheet, PrintWhat printWhat)
        {
            this.worksheet = (Worksheet)worksheet;
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            nextRow = 1;
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            var used = worksheet.Sheet.Dimension;
            if (used == null) return;
            using (var font = new Font(FontFamily.GenericSansSerif, 9f))
            {
                float lineHeight = font.GetHeight(e.Graphics) + 2f;
                float columnWidth = (float)e.MarginBounds.Width / used.End.Column;
                float y = e.MarginBounds.Top;
                for (; nextRow <= used.End.Row && y + lineHeight <= e.MarginBounds.Bottom; nextRow++, y += lineHeight)
                {
                    for (int column = 1; column <= used.End.Column; column++)
                    {
                        var cell = new RectangleF(e.MarginBounds.Left + (column - 1) * columnWidth, y, columnWidth, lineHeight);
                        e.Graphics.DrawString(worksheet.Sheet.Cells[nextRow, column].Text, font, Brushes.Black, cell);
                    }
                }
            }
            e.HasMorePages = nextRow <= used.End.Row;
        }
    }
}
