using ralmeVio.Data.Entities;
using Xunit;

namespace ralmeVio.Data.Tests
{
    public class BuildTests
    {
        [Fact]
        public void LibraryLoads()
        {
            Assert.Equal("ralmeVio.Data", typeof(ListingComputed).Assembly.GetName().Name);
        }
    }
}
