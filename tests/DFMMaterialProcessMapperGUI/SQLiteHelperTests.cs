using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using DFMMaterialProcessMapperGUI;
using Xunit;

namespace Tests.DFMMaterialProcessMapperGUI
{
    public class SQLiteHelperTests
    {
        [Fact]
        public void MaterialProcessRowsAreStoredOverTheOldOnesAndReadBack()
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("DFMPRO_DATABASE_DIR", dir);
            using (var c = new SQLiteConnection(SQLiteHelper.GetConnectionString()))
            {
                c.Open();
                new SQLiteCommand("CREATE TABLE DFMMaterialVsProcess (Family TEXT PRIMARY KEY, Grade TEXT, Milling INTEGER);" +
                                  "INSERT INTO DFMMaterialVsProcess VALUES ('Old', 'x', 0);", c).ExecuteNonQuery();
            }

            var rows = new DataTable();
            rows.Columns.Add("Family");
            rows.Columns.Add("Grade");
            rows.Columns.Add("Milling", typeof(long));
            rows.Rows.Add("Steel", "S235", 1L);
            rows.Rows.Add("Aluminium", "6061", 0L);
            Assert.True(SQLiteHelper.BulkCopy(rows, "DFMMaterialVsProcess"));

            var back = SQLiteHelper.ExecuteQuery("SELECT * FROM DFMMaterialVsProcess ORDER BY Family");
            Assert.Equal(2, back.Rows.Count);
            Assert.Equal("Aluminium", back.Rows[0][0]);
            Assert.Equal(1L, back.Rows[1]["Milling"]);

            // rows read back from the database are unchanged, not added, and are stored again
            Assert.True(SQLiteHelper.BulkCopy(back, "DFMMaterialVsProcess"));
            Assert.Equal(2, SQLiteHelper.ExecuteQuery("SELECT * FROM DFMMaterialVsProcess").Rows.Count);
        }
    }
}
