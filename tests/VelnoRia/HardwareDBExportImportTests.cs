using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Resources;
using PelreDor;
using QuaraNex;
using Xunit;

namespace Tests.VelnoRia
{
    // DFMHardwareDBWindow is a WPF window, which does not load under Mono: this test makes the
    // window's PelreDor and QuaraNex calls itself, with the column names it passes.
    public class HardwareDBExportImportTests
    {
        // the window's table columns (GetDataTableFromDataGrid): written by the export, given to the
        // import as all columns and read back by OverwriteDataGridValues
        static readonly string[] TableColumns = { "Hardware Name", "Hardware Type", "Head Type", "Thread Type", "Size",
            "Diameter", "Length", "Material", "Preferred Status", "Preferred Hardware", "Remark" };

        static readonly ResourceManager Resources =
            new ResourceManager("VelnoRia.Properties.Resources", typeof(global::VelnoRia.HardwareDBData).Assembly);

        [Fact]
        public void AnExportedGridImportsBackWithItsRows()
        {
            var grid = new DataTable();
            foreach (var c in TableColumns) grid.Columns.Add(c, typeof(string));
            grid.Rows.Add("HB-1", "Bolt", "Hex", "Metric", "M6", "6", "20", "Steel", "Y", "", "");
            grid.Rows.Add("HN-2", "Nut", "", "Metric", "M8", "8", "", "Brass", "N", "HB-1", "spare");
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");

            var export = new ExcelHelper();                      // CreateExcelExportInstance
            export.Export(grid, path);
            export.Close();

            var mandatory = new List<string> { Resources.GetString("HardwareDBName") };
            var headers = TableColumns.ToList();                 // the exported table's columns
            var import = new ExcelHelper(mandatory, headers);    // CreateExcelImportInstance
            Assert.True(import.PreImportValidationSuceeded(path, 1));
            var back = import.Import();
            Assert.Empty(import.GetMissingColumns());            // PostImportValidation
            import.Close();
            File.Delete(path);

            Assert.Equal(2, back.Rows.Count);
            for (int r = 0; r < 2; r++)
                foreach (var c in TableColumns)
                    Assert.Equal(grid.Rows[r][c], back.Rows[r][c]);
            // the duplicate check keys on the mandatory columns (GetDuplicateDataList)
            back.Rows.Add("hb-1 ");
            Assert.Equal(new[] { 0, 2 }, new Validation().DuplicateDataExists(back, new List<List<string>> { mandatory }).Single());
        }
    }
}
