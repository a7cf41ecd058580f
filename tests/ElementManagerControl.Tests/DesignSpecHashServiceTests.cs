/*
 * Checks that a spec is serialized with its pairs sorted by key, so its hash depends on the
 * key/value pairs and not on the order they were inserted.
 */
using System.Collections.Generic;
using ElementManagerControl.Services;
using Xunit;

namespace ElementManagerControl.Tests
{
    public class DesignSpecHashServiceTests
    {
        [Fact]
        public void Hash_DependsOnThePairsNotOnTheirOrder()
        {
            var service = new DesignSpecHashService();
            var spec = new Dictionary<string, string> { { "b", "2" }, { "a", "1" } };

            // Each pair is written as key=value| in key order, so b=2, a=1 becomes a=1|b=2|.
            Assert.Equal("a=1|b=2|", service.SerializeSpec(spec));
            Assert.Equal(service.GetHash(spec), service.GetHash(new Dictionary<string, string> { { "a", "1" }, { "b", "2" } }));
            Assert.NotEqual(service.GetHash(spec), service.GetHash(new Dictionary<string, string> { { "a", "1" }, { "b", "3" } }));
        }
    }
}
