using System.Collections.Generic;
using System.Data;
using QuaraNex;
using Xunit;

namespace Tests.QuaraNex
{
    public class ValidationTests
    {
        static DataTable Hardware(params string[][] rows)
        {
            var t = new DataTable();
            t.Columns.Add("Name");
            t.Columns.Add("Size");
            foreach (var r in rows) t.Rows.Add(r[0], r[1]);
            return t;
        }

        [Fact]
        public void DuplicatesAreFoundIgnoringCaseAndSpaceAndRemovedKeepingTheFirst()
        {
            var t = Hardware(new[] { "bolt", "M6" }, new[] { "nut", "M6" }, new[] { "BOLT ", "M8" });
            var v = new Validation();
            var groups = v.DuplicateDataExists(t, new List<List<string>> { new List<string> { "Name" } });
            Assert.Single(groups);
            Assert.Equal(new[] { 0, 2 }, groups[0]);

            v.RemoveDuplicateData(ref t, groups);
            t.AcceptChanges();
            Assert.Equal(2, t.Rows.Count);
            Assert.Equal("M6", t.Rows[0]["Size"]);
        }

        [Fact]
        public void NewRowsOfSeveralDuplicateGroupsAreRemovedKeepingTheFirstOfEach()
        {
            var t = Hardware(new[] { "bolt", "M6" }, new[] { "nut", "M6" }, new[] { "bolt", "M8" }, new[] { "nut", "M8" }, new[] { "washer", "M6" });
            var v = new Validation();
            v.RemoveDuplicateData(ref t, v.DuplicateDataExists(t, new List<List<string>> { new List<string> { "Name" } }));
            Assert.Equal(new[] { "bolt", "nut", "washer" }, new[] { t.Rows[0]["Name"], t.Rows[1]["Name"], t.Rows[2]["Name"] });
            Assert.Equal(3, t.Rows.Count);
        }

        [Fact]
        public void AMultiColumnKeyWithAnEmptyCellIsNeverADuplicate()
        {
            var t = Hardware(new[] { "bolt", "" }, new[] { "bolt", "" }, new[] { "nut", "M6" }, new[] { "nut", "m6" });
            var groups = new Validation().DuplicateDataExists(t, new List<List<string>> { new List<string> { "Name", "Size" } });
            Assert.Single(groups);
            Assert.Equal(new[] { 2, 3 }, groups[0]);
        }

        [Fact]
        public void EmptyValuesAreReportedByRowAndColumn()
        {
            var t = Hardware(new[] { "bolt", " " }, new[] { "nut", "M6" });
            t.Rows.Add(null, "M8");
            var empty = new Validation().GetEmptyValues(t);
            Assert.Equal(2, empty.Count);
            Assert.Equal((0, "Size"), (empty[0].Item1, empty[0].Item2));
            Assert.Equal((2, "Name"), (empty[1].Item1, empty[1].Item2));
        }
    }
}
