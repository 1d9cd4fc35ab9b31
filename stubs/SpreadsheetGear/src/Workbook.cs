// Stand-in for the SpreadsheetGear spreadsheet engine (not available here): only the members that
// 021 SelleNex.Interop.MTSpread calls, handing the work on to EPPlus 4.5.3.3. Indexes of sheets,
// rows and columns are zero-based, as the callers expect.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using OfficeOpenXml;

namespace SpreadsheetGear
{
    public enum FileFormat { Excel8, OpenXMLWorkbook, CSV }

    public enum SheetVisibility { Visible, Hidden, VeryHidden }

    public enum ValueType { Empty, Number, Text, Logical }

    public interface IName { string Name { get; } }

    public interface INames { IName Add(string name, string refersTo); }

    public interface ISheets { int Count { get; } }

    public interface IWorksheets { IWorksheet this[int index] { get; } IWorksheet Add(); }

    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }
        ISheets Sheets { get; }
        INames Names { get; }
        IWorksheet ActiveWorksheet { get; }
        void SaveAs(string fileName, FileFormat fileFormat);
    }

    public interface IWorksheetWindowInfo { IRange ActiveCell { get; } }

    public interface IWorksheet
    {
        IRange Range { get; }
        IRange Cells { get; }
        IRange UsedRange { get; }
        string Name { get; set; }
        int Index { get; }
        SheetVisibility Visible { get; set; }
        IWorksheetWindowInfo WindowInfo { get; }
    }

    public interface IRange
    {
        IRange this[string address] { get; }
        object Value { get; set; }
        string Formula { get; set; }
        string Text { get; }
        IName Name { get; }
        ValueType ValueType { get; }
        int Row { get; }
        int Column { get; }
        int RowCount { get; }
        int ColumnCount { get; }
        double ColumnWidth { get; set; }
        void Insert();
        void Activate();
    }

    public static class Factory
    {
        public static IWorkbook GetWorkbook() => new Workbook(new ExcelPackage());

        public static IWorkbook GetWorkbook(string fileName) => new Workbook(new ExcelPackage(new FileInfo(fileName)));
    }

    internal class Workbook : IWorkbook, IWorksheets, ISheets, INames
    {
        internal readonly ExcelPackage Package;
        private readonly List<Worksheet> sheets = new List<Worksheet>();
        private Worksheet active;

        internal Workbook(ExcelPackage package)
        {
            Package = package;
            foreach (var sheet in package.Workbook.Worksheets)
                sheets.Add(new Worksheet(this, sheet));
            if (sheets.Count == 0)
                Add();
            active = sheets[0];
        }

        public IWorksheets Worksheets => this;
        public ISheets Sheets => this;
        public INames Names => this;
        public IWorksheet ActiveWorksheet => active;
        public int Count => sheets.Count;
        public IWorksheet this[int index] => sheets[index];
        internal int IndexOf(Worksheet sheet) => sheets.IndexOf(sheet);

        public IWorksheet Add()
        {
            int number = sheets.Count + 1;
            while (sheets.Any(s => string.Equals(s.Sheet.Name, "Sheet" + number, StringComparison.OrdinalIgnoreCase)))
                number++;
            active = new Worksheet(this, Package.Workbook.Worksheets.Add("Sheet" + number));
            sheets.Add(active);
            return active;
        }

        public IName Add(string name, string refersTo)
        {
            // A reference is a formula such as ='My Sheet'!$C$5: a quoted sheet name doubles its quotes.
            refersTo = refersTo.TrimStart('=');
            int split = refersTo.LastIndexOf('!');
            string sheetName = refersTo.Substring(0, split).Trim('\'').Replace("''", "'");
            var sheet = sheets.First(s => string.Equals(s.Sheet.Name, sheetName, StringComparison.OrdinalIgnoreCase));
            return new Name(Package.Workbook.Names.Add(name, sheet.Sheet.Cells[refersTo.Substring(split + 1).Replace("$", "")]));
        }

        public void SaveAs(string fileName, FileFormat fileFormat)
        {
            switch (fileFormat)
            {
                case FileFormat.Excel8: // no Excel 97-2003 writer is served: the workbook is written in the OpenXML format
                case FileFormat.OpenXMLWorkbook:
                    Package.SaveAs(new FileInfo(fileName));
                    break;
                case FileFormat.CSV:
                    var text = new StringBuilder();
                    var used = active.Sheet.Dimension;
                    for (int row = 1; used != null && row <= used.End.Row; row++)
                    {
                        var cells = new List<string>();
                        for (int column = 1; column <= used.End.Column; column++)
                        {
                            string cell = active.Sheet.Cells[row, column].Text;
                            cells.Add(cell.IndexOfAny(new[] { ',', '"', '\n' }) >= 0 ? "\"" + cell.Replace("\"", "\"\"") + "\"" : cell);
                        }
                        text.AppendLine(string.Join(",", cells));
                    }
                    File.WriteAllText(fileName, text.ToString());
                    break;
            }
        }
    }

    internal class Name : IName
    {
        internal readonly ExcelNamedRange Range;
        internal Name(ExcelNamedRange range) => Range = range;
        string IName.Name => Range.Name;
    }

    internal class Worksheet : IWorksheet, IWorksheetWindowInfo
    {
        internal readonly Workbook Book;
        internal readonly ExcelWorksheet Sheet;
        private string activeCell = "A1";

        internal Worksheet(Workbook book, ExcelWorksheet sheet)
        {
            Book = book;
            Sheet = sheet;
        }

        public IRange Range => Cells;
        public IRange Cells => new Range(this, Sheet.Cells[1, 1, ExcelPackage.MaxRows, ExcelPackage.MaxColumns]);
        public IRange UsedRange => new Range(this, Sheet.Dimension == null ? Sheet.Cells[1, 1] : Sheet.Cells[Sheet.Dimension.Address]);
        public string Name { get => Sheet.Name; set => Sheet.Name = value; }
        public int Index => Book.IndexOf(this);
        public IWorksheetWindowInfo WindowInfo => this;
        public IRange ActiveCell => new Range(this, Sheet.Cells[activeCell]);

        public SheetVisibility Visible
        {
            get => (SheetVisibility)(int)Sheet.Hidden;
            set => Sheet.Hidden = (eWorkSheetHidden)(int)value;
        }

        internal void Activate(string address)
        {
            activeCell = address;
            Sheet.View.ActiveCell = address;
        }
    }

    internal class Range : IRange
    {
        private readonly Worksheet owner;
        private readonly ExcelRange cells;

        internal Range(Worksheet owner, ExcelRange cells)
        {
            this.owner = owner;
            this.cells = cells;
        }

        public IRange this[string address] => new Range(owner, owner.Sheet.Cells[address]);
        public int Row => cells.Start.Row - 1;
        public int Column => cells.Start.Column - 1;
        public int RowCount => cells.End.Row - cells.Start.Row + 1;
        public int ColumnCount => cells.End.Column - cells.Start.Column + 1;
        public string Text => cells.Text;

        public object Value
        {
            get => cells.Value;
            set => cells.Value = value;
        }

        /// <summary>A formula reads and writes with its leading "="; any other text is a constant.</summary>
        public string Formula
        {
            get => string.IsNullOrEmpty(cells.Formula)
                ? Convert.ToString(cells.Value, CultureInfo.CurrentCulture) ?? string.Empty
                : "=" + cells.Formula;
            set
            {
                if (value != null && value.StartsWith("="))
                    cells.Formula = value.Substring(1);
                else if (double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out double number))
                    cells.Value = number;
                else
                    cells.Value = value;
            }
        }

        public ValueType ValueType
        {
            get
            {
                object value = cells.Value;
                if (value == null) return ValueType.Empty;
                if (value is bool) return ValueType.Logical;
                if (value is string) return ValueType.Text;
                return value is IConvertible ? ValueType.Number : ValueType.Text;
            }
        }

        public IName Name
        {
            get
            {
                var found = owner.Book.Package.Workbook.Names.FirstOrDefault(n => n.Worksheet == owner.Sheet
                    && n.Start.Row == cells.Start.Row && n.Start.Column == cells.Start.Column);
                return found == null ? null : new Name(found);
            }
        }

        public double ColumnWidth
        {
            get => owner.Sheet.Column(cells.Start.Column).Width;
            set
            {
                for (int column = cells.Start.Column; column <= cells.End.Column; column++)
                    owner.Sheet.Column(column).Width = value;
            }
        }

        /// <summary>Whole columns insert columns; anything else inserts its rows.</summary>
        public void Insert()
        {
            if (RowCount == ExcelPackage.MaxRows)
                owner.Sheet.InsertColumn(cells.Start.Column, ColumnCount);
            else
                owner.Sheet.InsertRow(cells.Start.Row, RowCount);
        }

        public void Activate() => owner.Activate(cells.Start.Address);
    }
}
