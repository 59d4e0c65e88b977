using System;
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
            Assert.Equal("12***67", Util.MaskExternalId("1234567", JalneLioExternalIdType.MagnetCard));
            Assert.Equal("1234567", Util.MaskExternalId("1234567", JalneLioExternalIdType.Barcode));
        }

        [Fact]
        public void MaskKeepsShortNumbersAndShowsAtMostFourAtEachEnd()
        {
            Assert.Equal("123", "123".Mask());
            Assert.Equal("1**4", "1234".Mask());
            Assert.Equal("0000****************************0000", Guid.Empty.ToString().Mask());
            Assert.Throws<ArgumentNullException>(() => Util.Mask(null));
        }
    }
}
