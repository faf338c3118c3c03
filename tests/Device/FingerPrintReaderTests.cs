/*
 * Drives the fingerprint reader class against an in-process fake server on a free port. The server
 * knows one device and the service logs in. Each PlaceFinger call supplies the template that the
 * next scan or match will read.
 */
using System.Threading.Tasks;
using Retail.BusinessLayer;
using Retail.Object;
using Retail.Tests.BioStar;
using VelveTro.BioStar.API;
using Xunit;

namespace Retail.Tests.Device
{
    public class FingerPrintReaderTests
    {
        [Fact]
        public async Task TillReader_ScansTheFingerOnItsSensor_AndMatchesItOnTheNextTouch()
        {
            using (var server = new global::BioStarServer.BioStarServer(BioStarServiceTests.FreePort(), "admin", "secret"))
            {
                server.Start();
                server.AddDevice("541", "Till reader");
                var service = new BioStarService("admin", "secret", server.BaseAddress);
                Assert.True(await service.LoginAsync());

                // The till's reader row: TermID is the reader's id on the BioStar server.
                var device = new POSDevice { SettingType = "F00", TermID = "541", String2 = "admin", String3 = "secret", IPAddr = server.BaseAddress };
                FingerPrintBase reader = new BLBioStarServerFingerPrint(device, service);

                server.PlaceFinger("541", "TPL-JANE");
                // The requested quality of 80 is echoed in Quality0 as text.
                FingerPrint scanned = await reader.ScanFingerPrint(80);
                Assert.Equal("TPL-JANE", scanned.template0);
                Assert.Equal("80", scanned.Quality0);

                server.PlaceFinger("541", "TPL-JANE");
                // Each match reads a fresh touch: the same template placed again matches, and a
                // different one does not.
                Assert.True(await reader.IsSameFingerPrint(scanned.template0, scanned.template1, "4"));
                server.PlaceFinger("541", "TPL-OTHER");
                Assert.False(await reader.IsSameFingerPrint(scanned.template0, scanned.template1, "4"));
            }
        }
    }
}
