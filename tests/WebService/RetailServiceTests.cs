/*
 * Calls RetailService over SOAP through the XspHost fixture, which xUnit creates once for this
 * class and shares between its tests. One call needs no token, and the other sends an empty token
 * and expects a SOAP fault.
 */
using System;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using Retail.DataAccess;
using Retail.Util;
using Xunit;

namespace Retail.Tests.WebService
{
    /// <summary>SOAP calls to RetailService as xsp4 serves it.</summary>
    public class RetailServiceTests : IClassFixture<XspHost>
    {
        readonly XspHost host;

        public RetailServiceTests(XspHost host)
        {
            this.host = host;
        }

        [Fact]
        public void GetUTCDiff_AnswersWithoutToken()
        {
            var (status, body) = host.Call("GetUTCDiff");

            Assert.Equal(HttpStatusCode.OK, status);
            string result = Regex.Match(body, "<GetUTCDiffResult>([^<]*)</GetUTCDiffResult>").Groups[1].Value;
            // The answer is compared with the machine's local UTC offset in hours, to two decimal
            // places.
            Assert.Equal(TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalHours, double.Parse(result, CultureInfo.InvariantCulture), 2);
        }

        [Fact]
        public void ExecProc_EmptyToken_FaultsWithInvalidToken()
        {
            // Token and parameter both travel as ObjectUtil-compressed objects encoded in Base64;
            // here the token is an empty string.
            string token = Convert.ToBase64String(ObjectUtil.Instance.CompressObject(string.Empty));
            string param = Convert.ToBase64String(ObjectUtil.Instance.CompressObject(new CommandParameter("sp_PB_Any")));

            var (status, body) = host.Call("ExecProc", $"<token>{token}</token><param>{param}</param>");

            // A SOAP 1.1 fault comes back with HTTP status 500, and its body names
            // InvalidTokenException.
            Assert.Equal(HttpStatusCode.InternalServerError, status);
            Assert.Contains("<soap:Fault>", body);
            Assert.Contains(typeof(InvalidTokenException).FullName, body);
        }
    }
}
