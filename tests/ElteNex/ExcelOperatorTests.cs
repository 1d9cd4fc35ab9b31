using System.IO;
using ElteNex;
using OfficeOpenXml;
using Xunit;

namespace Tests.ElteNex
{
    public class ExcelOperatorTests
    {
        [Fact]
        public void ValueRowsAreReadFromTheFirstSheetWhenTheColumnCountMatches()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
            using (var package = new ExcelPackage(new FileInfo(path)))
            {
                var sheet = package.Workbook.Worksheets.Add("Values");
                sheet.Cells["A1"].Value = "M6";
                sheet.Cells["B1"].Value = 2.5;
                sheet.Cells["C1"].Value = " Yes ";
                sheet.Cells["A3"].Value = "M8";
                sheet.Cells["C3"].Value = "No";
                package.Save();
            }

            var excel = new ExcelOperator();
            excel.ReadExcelFile(path);
            Assert.False(excel.IsSameTotalColumnInExcel(2));
            Assert.True(excel.IsSameTotalColumnInExcel(3));
            var rows = excel.GetNewRowsValuesFromExcel(3);
            excel.Close();

            Assert.Equal(2, rows.Count);
            Assert.Equal(new[] { "M6", "2.5", "Yes" }, rows[0]);
            Assert.Equal(new[] { "M8", "", "No" }, rows[1]);
            File.Delete(path);
        }

        [Fact]
        public void AFileThatIsNotAWorkbookMatchesNoColumnCount()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, "not a workbook");
            var excel = new ExcelOperator();
            excel.ReadExcelFile(path);
            Assert.False(excel.IsSameTotalColumnInExcel(1));
            Assert.Empty(excel.GetNewRowsValuesFromExcel(1));
            excel.Close();
            File.Delete(path);
        }
    }
}
