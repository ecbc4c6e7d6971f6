using Xunit;

namespace JalvaTor.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Builds() { Assert.NotNull(typeof(CADWelding.EntityInfo)); }
    }
}
