/*
 * Drives BioStarService against a local BioStarServer bound to a free loopback port. The test logs
 * in, creates a user with one fingerprint, lists the users, and updates the user with a list
 * holding the old and a new template. It then reads the user back and checks the requests the
 * server recorded. The using block disposes the server when the test ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using VelveTro.BioStar.API;
using VelveTro.BioStar.DTOs;
using VelveTro.BioStar.DTOs.RequestResponse;
using Xunit;

namespace Retail.Tests.BioStar
{
    [Collection("Stand-in servers")] // one stand-in test at a time: the client's 3-second login wait holds on a busy machine
    public class BioStarServiceTests
    {
        /// <summary>
        /// Binding to port 0 makes the OS pick an unused port. The listener is stopped at once, so
        /// the server can bind that port number.
        /// </summary>
        internal static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public async Task LoginThenCreateListAndAppendFingerprints_SendsSessionAndKeepsOldTemplates()
        {
            using (var server = new global::BioStarServer.BioStarServer(FreePort(), "admin", "secret"))
            {
                server.Start();
                var api = new BioStarService("admin", "secret", server.BaseAddress);

                // Login runs with a 30-second limit; every later call depends on it succeeding.
                Assert.True(await api.LoginAsync(TimOutSeconds: 30));
                Assert.True(await api.CreateNewUser("1001", "Jane Doe", "555-1001", false, "1", DateTime.Now, DateTime.Now.AddDays(30),
                    new List<BS_FingerprintTemplate> { new BS_FingerprintTemplate { template0 = "OLD0", template1 = "OLD1" } }));
                var users = await api.GetAllUsersAsync(new ListAllUsersV2Request { Limit = 100 });
                Assert.Equal("1001", users.UserCollection.Rows.Single().user_id);

                Assert.True(await api.UpdateUserDetails_AppendLists("1001", "Jane Smith", "555-1001",
                    new List<BS_FingerprintTemplate> { new BS_FingerprintTemplate { template0 = "OLD0", template1 = "OLD1" },
                                                       new BS_FingerprintTemplate { template0 = "NEW0", template1 = "NEW1" } }));

                BS_User user = await api.GetSingleUserAsync("1001");
                Assert.Equal("Jane Smith", user.name);
                // The read-back holds both templates, with the appended one listed first.
                Assert.Equal(new[] { "NEW0", "OLD0" }, user.fingerprint_templates.Select(t => t.template0));

                var received = server.Requests;
                // The recorded requests are in arrival order, so the login is the first.
                Assert.Equal("api/login", received[0].Path);
                // Every request after the login must carry a non-empty session id.
                Assert.All(received.Skip(1), r => Assert.False(string.IsNullOrEmpty(r.SessionId)));
                Assert.Contains(received, r => r.Method == "PUT" && r.Path == "api/users/1001" && r.Body.Contains("NEW0"));
            }
        }
    }
}
