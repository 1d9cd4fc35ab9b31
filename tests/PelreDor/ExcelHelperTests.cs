using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using OfficeOpenXml;
using PelreDor;
using Xunit;

namespace Tests.PelreDor
{
    public class ExcelHelperTests
    {
        static readonly List<string> All = new List<string> { "Name", "Type", "Size" };

        static DataTable Hardware()
        {
            var t = new DataTable();
            foreach (var c in All) t.Columns.Add(c);
            t.Rows.Add("bolt", "hex", "M6");
            t.Rows.Add("nut", "square, thin", "M8");
            return t;
        }

        [Theory]
        [InlineData(".xlsx")]
        [InlineData(".csv")]
        public void AnExportedTableImportsBackWithTheSameRows(string ext)
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ext);
            new ExcelHelper(new List<string> { "Name" }, All).Export(Hardware(), path);

            var reader = new ExcelHelper(new List<string> { "Name", "Size" }, All);
            Assert.True(reader.PreImportValidationSuceeded(path));
            var back = reader.Import();
            reader.Close();
            Assert.Equal(2, back.Rows.Count);
            Assert.Equal("nut", back.Rows[1]["Name"]);
            Assert.Equal("M8", back.Rows[1]["Size"]);
            Assert.Equal("square, thin", back.Rows[1]["Type"]);
            File.Delete(path);
        }

        [Fact]
        public void ACsvFieldInQuotesKeepsItsCommaAndALaterMissingFileIsRefused()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");
            File.WriteAllText(path, "Name,Type,Size\n\"bolt, long\",hex,M6\n");
            var reader = new ExcelHelper(new List<string> { "Name" }, All);
            Assert.True(reader.PreImportValidationSuceeded(path));
            var back = reader.Import();
            Assert.Equal("bolt, long", back.Rows[0]["Name"]);
            Assert.Equal("M6", back.Rows[0]["Size"]);
            File.Delete(path);
            Assert.False(reader.PreImportValidationSuceeded(path));
        }

        [Fact]
        public void AFileWithoutAMandatoryColumnIsRefusedAndTheColumnNamed()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
            var t = Hardware();
            t.Columns.Remove("Size");
            new ExcelHelper().Export(t, path);

            var reader = new ExcelHelper(new List<string> { "Name", "Size" }, All);
            Assert.False(reader.PreImportValidationSuceeded(path));
            Assert.Contains("Size", reader.GetMissingColumns());
            reader.Close();
            File.Delete(path);
        }

        [Fact]
        public void ASheetWithARepeatedHeaderImportsItsRowsAndAnImportWithoutAFileFails()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
            using (var p = new ExcelPackage(new FileInfo(path)))
            {
                var ws = p.Workbook.Worksheets.Add("Sheet1");
                ws.Cells["A1"].Value = "Name"; ws.Cells["B1"].Value = "Size"; ws.Cells["C1"].Value = "Size";
                ws.Cells["A2"].Value = "bolt"; ws.Cells["B2"].Value = "M6"; ws.Cells["C2"].Value = "M8";
                p.Save();
            }
            var reader = new ExcelHelper(new List<string> { "Name" }, All);
            Assert.True(reader.PreImportValidationSuceeded(path, 1));
            var back = reader.ImportMultipleDT(1).Single();
            Assert.Equal("M6", back.Rows.Cast<DataRow>().Single()["Size"]);
            reader.Close();
            File.Delete(path);
            Assert.ThrowsAny<Exception>(() => new ExcelHelper().ImportMultipleDT(1));
        }
    }
}
