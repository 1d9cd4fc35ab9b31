using System;
using JalviNor;
using Xunit;

namespace Tests
{
    public class PartDetailTests
    {
        public PartDetailTests() => EngineDb.Use();

        [Fact]
        public void Detail_IsAddedCopiedMovedAndDeleted()
        {
            string part = "PartDetailTests-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var detail = new TablePartDetail
            {
                PartNumber = part, AlternateKey = "Default", Version = 0, State = 1, Route = "Standard", Operation = 10,
                DetailNumber = 1, IsNew = true, RecordCode = 400, ProcessCode = 204, DetailCode = 0,
                DetailText = "Deburr", DetailDescription = "Deburr edges", DetailTextOverride = "", DetailDescriptionOverride = ""
            };
            Assert.True(detail.StoreData());

            var details = new TablePartDetail();
            Assert.True(details.FillDetailArray(part, "Default", 0, 1, 10));
            Assert.Equal("Deburr", Assert.Single(details.MyOperationDetailArray).DetailText);

            Assert.True(details.Copy(part, "Default", 0, 1, "Standard", 10, 1, 10, 2));
            Assert.True(details.FillDetailArray(part, "Default", 0, 1, 10));
            Assert.Equal(2, details.MyOperationDetailArray.Count);

            Assert.True(details.Move(part, "Default", 0, 1, "Standard", 10, 2, 20, 1));
            Assert.True(details.FillDetailArray(part, "Default", 0, 1, 20));
            Assert.Single(details.MyOperationDetailArray);
            Assert.True(details.Copy(part, "Default", 0, 1, "Standard", 10, 1, 10, 2));

            Assert.True(details.Delete(part, "Default", 0, 1, "Standard", 10, 2));
            Assert.True(details.FillDetailArray(part, "Default", 0, 1, 10));
            Assert.Single(details.MyOperationDetailArray);
            // A detail that is not there is not deleted.
            Assert.False(details.Delete(part, "Default", 0, 1, "Standard", 10, 7));
        }
    }
}
