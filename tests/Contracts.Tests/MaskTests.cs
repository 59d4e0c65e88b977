using jalneLio.Service.Contracts.Front;
using jalneLio.Service.Contracts.Front.Data;
using Xunit;

namespace Contracts.Tests
{
    public class MaskTests
    {
        [Fact]
        public void MaskExternalIdMasksCardScopeOnly()
        {
            Assert.Equal("12***67", Util.MaskExternalId("1234567", UserSearchScope.MagnetCard | UserSearchScope.Phone));
            Assert.Equal("1234567", Util.MaskExternalId("1234567", UserSearchScope.Phone));
        }
    }
}
