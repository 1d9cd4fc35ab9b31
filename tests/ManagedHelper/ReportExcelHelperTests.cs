using System.Collections.Generic;
using System.IO;
using ManagedHelper;
using OfficeOpenXml;
using Xunit;

namespace Tests.ManagedHelper
{
    public class ReportExcelHelperTests
    {
        // The report template is the host's; this one holds the rule sheet and the defined names
        // that the writer looks up.
        static string MakeTemplate(string remarks = "IDS_REMARKS")
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
            using (var p = new ExcelPackage(new FileInfo(path)))
            {
                var rule = p.Workbook.Worksheets.Add("IDS_RULE_SHEET_NAME");
                rule.Cells["A5"].Value = "No.";
                rule.Cells["B5"].Value = "Message";
                rule.Cells["C5"].Value = remarks;
                p.Workbook.Names.Add("RESULTS_MARK", rule.Cells["A5"]);
                p.Workbook.Names.Add("COMMENT_MARK", rule.Cells["C5"]);
                p.Workbook.Names.Add("MSG_MARK", rule.Cells["B5"]);
                p.Workbook.Worksheets.Add("Summary").Cells["A1"].Value = "Part";
                p.Save();
            }
            return path;
        }

        [Fact]
        public void AReportIsMadeFromTheTemplateWithARuleSheetAndItsInstanceRows()
        {
            var template = MakeTemplate();
            var report = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
            var helper = new ExcelHelper();
            Assert.True(helper.CreateEmptyReportFileUsingTemplate(template, report));
            Assert.True(helper.AddSheet("Hole depth", 0, false));
            Assert.True(helper.IsSheetExists("Hole depth"));
            helper.WriteCell("B2", "steel", "Summary");
            helper.WriteInstancesData(new List<List<string>> { new List<string> { "1", "too deep" }, new List<string> { "2", "ok" } }, "Hole depth", false, false);
            helper.m_package.Save();

            using (var p = new ExcelPackage(new FileInfo(report)))
            {
                Assert.Equal("steel", p.Workbook.Worksheets["Summary"].Cells["B2"].Text);
                var ws = p.Workbook.Worksheets["Hole depth"];
                Assert.Equal("Message", ws.Cells["B5"].Text);
                Assert.Equal("too deep", ws.Cells["B6"].Text);
                Assert.Equal("2", ws.Cells["A7"].Text);
            }
        }

        [Fact]
        public void InstanceRowsAreWrittenUnderAHeaderRowWithoutARemarksCell()
        {
            var helper = new ExcelHelper();
            Assert.True(helper.CreateEmptyReportFileUsingTemplate(MakeTemplate(null), Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx")));
            Assert.True(helper.AddSheet("Hole depth", 0, false));
            helper.WriteInstancesData(new List<List<string>> { new List<string> { "1", "too deep" } }, "Hole depth", false, false);
            Assert.Equal("too deep", helper.m_package.Workbook.Worksheets["Hole depth"].Cells["B6"].Text);
        }

        [Fact]
        public void AnUnanalyzedSheetIsBuiltWithoutTheTemplateAndASheetCanBeDeleted()
        {
            var helper = new ExcelHelper();
            Assert.True(helper.CreateEmptyReportFileUsingTemplate(MakeTemplate(), Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx")));
            Assert.True(helper.AddSheet("IDS_UNANALYZED", 3, false));
            Assert.Equal("IDS_INSTANCES", helper.m_package.Workbook.Worksheets["IDS_UNANALYZED"].Cells["A3"].Text);
            helper.DeleteSheet("IDS_UNANALYZED");
            Assert.False(helper.IsSheetExists("IDS_UNANALYZED"));
            Assert.False(helper.CreateEmptyReportFileUsingTemplate("/nonexistent/template.xlsx", "/tmp/x.xlsx"));
        }

        [Fact]
        public void ASummaryThatCannotBeSavedIsReportedAsNotSaved()
        {
            // the same summary is saved once into the temp folder and once into a folder that is not there
            foreach (var folder in new[] { Path.GetTempPath(), Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) })
            {
                var helper = new ExcelHelper();
                Assert.True(helper.CreateEmptyReportFileUsingTemplate(MakeTemplate(), Path.Combine(folder, Path.GetRandomFileName() + ".xlsx")));
                var summary = helper.m_package.Workbook.Worksheets["Summary"];
                helper.m_package.Workbook.Names.Add("SUMMARY_TABLE_MARK", summary.Cells["A3"]);
                helper.m_package.Workbook.Names.Add("DFMPRO_CRITICALITY", summary.Cells["B3"]);
                var rows = new List<List<string>> { new List<string> { "Hole depth", "2" } };
                Assert.Equal(Directory.Exists(folder), helper.WriteSummary(rows, new List<List<string>> { new List<string> { "", "IDS_RULE_SHEET_NAME" } }));
            }
        }
    }
}
