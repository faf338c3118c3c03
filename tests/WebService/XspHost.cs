/*
 * Starts the web service under xsp4 through its serve.sh script on a free loopback port, waits
 * until that port accepts connections, then posts SOAP calls to it. xUnit builds one instance per
 * test class through IClassFixture and disposes it afterwards, which kills the server process.
 * Root is found once, from the test assembly's folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Retail.Tests.WebService
{
    /// <summary>The web service served by xsp4 (008_RetailWebService/serve.sh) on a free loopback port, for the tests of one class.</summary>
    public sealed class XspHost : IDisposable
    {
        public static readonly string Root = FindRoot();
        readonly Process process;
        public string Url { get; }

        public XspHost()
        {
            // Binding to port 0 makes the system pick a free port; the listener is stopped at once
            // so that xsp4 can bind the same port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var start = new ProcessStartInfo("bash")
            {
                Arguments = $"\"{Path.Combine(Root, "008_RetailWebService", "serve.sh")}\" {port}",
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            process = Process.Start(start);
            // Both output streams are read and discarded so the child process never blocks on a
            // full pipe.
            process.OutputDataReceived += (s, e) => { };
            process.ErrorDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            Url = $"http://127.0.0.1:{port}/RetailService.asmx";

            // Tries up to 120 times, 500 ms apart, which is about a minute. A successful
            // connection means the server is up, and the loop also stops early if the script
            // exits.
            for (int i = 0; i < 120 && !process.HasExited; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return; }
                catch (SocketException) { Thread.Sleep(500); }
            }
            throw new InvalidOperationException("xsp4 did not start on port " + port);
        }

        /// <summary>Posts a SOAP 1.1 call of the method with the given body elements; returns the HTTP status and the answer.</summary>
        public (HttpStatusCode Status, string Body) Call(string method, string parameters = "")
        {
            string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                $"<{method} xmlns=\"http://tempuri.org/\">{parameters}</{method}>" +
                "</soap:Body></soap:Envelope>";
            using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(120) })
            {
                var content = new StringContent(envelope, Encoding.UTF8, "text/xml");
                // SOAP 1.1 names the operation in the quoted SOAPAction header as well as in the
                // body element.
                content.Headers.Add("SOAPAction", $"\"http://tempuri.org/{method}\"");
                // The call blocks on .Result; an HTTP 500 fault still returns its status and body
                // instead of throwing.
                HttpResponseMessage response = client.PostAsync(Url, content).Result;
                return (response.StatusCode, response.Content.ReadAsStringAsync().Result);
            }
        }

        public void Dispose()
        {
            // The process may already be gone, so InvalidOperationException is ignored and
            // disposal still frees the handle.
            try { if (!process.HasExited) process.Kill(); process.WaitForExit(5000); }
            catch (InvalidOperationException) { }
            process.Dispose();
        }

        static string FindRoot()
        {
            // Walks up from the test output folder until it finds one that holds Retail.sln, and
            // fails once it reaches the top.
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Retail.sln"))) dir = dir.Parent;
            return dir?.FullName ?? throw new DirectoryNotFoundException("Retail.sln not found above the tests");
        }
    }
}
