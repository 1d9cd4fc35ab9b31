using JalviNor;
using Xunit;

namespace Tests
{
    public class PartTests
    {
        public PartTests() => EngineDb.Use();

        [Fact]
        public void Licence_IsRefusedWhenNoKeyIsStored()
        {
            Assert.False(new LicenseKey14(string.Empty, true).IsKeyValid());
            // A key of the right length whose version field is not 14 is refused too.
            Assert.False(new LicenseKey14(new string('A', 44), false).IsKeyValid());
        }
    }
}
