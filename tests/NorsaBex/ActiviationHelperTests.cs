using NorsaBex.Helper;
using POPsAuthService.Models;
using Xunit;

namespace Retail.Tests.NorsaBex
{
    public class ActiviationHelperTests
    {
        // The service's and the mail sender's start: with no registration stored, no licence passes.
        [Fact]
        public void Without_a_registration_no_licence_passes()
        {
            ActiviationHelper.SetPOSType(MachineTypeEnum.Middlware);

            Assert.Null(ActiviationHelper.GetInfo());
            Assert.Null(ActiviationHelper.VerfiyLicense());
            Assert.False(ActiviationHelper.IsRegistered());
            Assert.False(ActiviationHelper.IsFullOrDemoOrBeta());
        }
    }
}
