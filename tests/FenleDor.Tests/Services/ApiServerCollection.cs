/*
 * Test classes in this collection share one ApiServerFixture instance.
 */
using Xunit;

namespace FenleDor.Tests.Services
{
    [CollectionDefinition(Name)]
    public class ApiServerCollection : ICollectionFixture<ApiServerFixture>
    {
        public const string Name = "API stand-in";
    }
}
