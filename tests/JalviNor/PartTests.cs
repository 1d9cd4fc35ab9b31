using JalviNor;
using JalviNor.Tables.Part;
using Xunit;

namespace Tests
{
    public class PartTests
    {
        public PartTests() => EngineDb.Use();

        [Fact]
        public void Part_IsCreatedReadBackAndSaved()
        {
            var part = new TablePart { PartNumber = "PartTests-1", AlternateKey = "Default", Version = 0, State = 1, PartName = "Bracket" };
            Assert.True(part.StoreData());

            var read = new TablePart();
            Assert.True(read.GetData("PartTests-1", "Default", 0, 1));
            Assert.Equal("Bracket", read.PartName);
            Assert.True(read.DoesPartExist("PartTests-1", "Default", 0));

            // Saving copies the working record (state 1) to the normal one (state 0).
            Assert.True(read.SavePart("PartTests-1", "Default", 0));
            Assert.Equal(1, read.GetSqlCount("PartTests-1", "Default", 0, 0));
            Assert.True(read.SavePart("PartTests-1", "Default", 0));
            Assert.Equal(1, read.GetSqlCount("PartTests-1", "Default", 0, 0));
        }

        [Fact]
        public void Licence_IsRefusedWhenNoKeyIsStored()
        {
            Assert.False(new LicenseKey14(string.Empty, true).IsKeyValid());
            // A key of the right length whose version field is not 14 is refused too.
            Assert.False(new LicenseKey14(new string('A', 44), false).IsKeyValid());
        }
    }
}
