/*
 * Checks that two image resource properties each return an object rather than null.
 */
using Retail.Resource;
using Xunit;

namespace Retail.Tests.Resource
{
    public class RetailResourceTests
    {
        [Fact]
        public void AnImagePropertyReturnsItsBlankPlaceholder()
        {
            Assert.NotNull(POSFunction._100367);
            Assert.NotNull(POSPopup.Popup_icon);
        }
    }
}
