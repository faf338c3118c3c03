/*
 * Builds every remote address from one server root and sends each request with the same account
 * through a WebClient of its own. GetVersionsXML blocks until the version list arrives. Each
 * Download_ method instead turns a version number and, where given, a machine type into a path
 * under that version's folder, then starts an asynchronous file download whose progress and
 * outcome come back through the three events.
 */
using System;
using System.Net;
using POPsAuthService.Models;

namespace POPs_UpdateMiddleEast.Classes
{
    /// <summary>
    /// Downloads from the update server, with the account from the updater's settings. The server
    /// holds Versions.xml, POPsRunner.zip and a folder per version (Files.zip, MEA.zip,
    /// BOSQL.zip / POSSQL.zip, BackOffice.zip / POS.zip). A download runs in the background and
    /// ends with DownloadDataComplete or DownloadError.
    /// </summary>
    public class HTTP_Helper
    {
        readonly string server;
        readonly NetworkCredential credential;

        /// <summary>
        /// Carries WebClient's ProgressPercentage, 0 to 100, as a double.
        /// </summary>
        public event Action<double> DownloadProgress;
        public event Action DownloadDataComplete;
        public event Action<Exception> DownloadError;

        public HTTP_Helper(string server, string userName, string password)
        {
            // Null becomes empty and a trailing slash is dropped, so joining with "/" leaves
            // exactly one separator between the root and the path.
            this.server = (server ?? "").TrimEnd('/');
            credential = new NetworkCredential(userName, password);
        }

        WebClient CreateClient()
        {
            return new WebClient { Credentials = credential };
        }

        public string GetVersionsXML()
        {
            using (WebClient client = CreateClient())
            {
                return client.DownloadString(server + "/Versions.xml");
            }
        }

        /// <summary>
        /// Each call gets a new client, which is disposed in its own completion handler once the
        /// file has arrived or failed.
        /// </summary>
        void Download(string remotePath, string localPath)
        {
            WebClient client = CreateClient();
            client.DownloadProgressChanged += (s, e) => DownloadProgress?.Invoke(e.ProgressPercentage);
            client.DownloadFileCompleted += (s, e) =>
            {
                client.Dispose();
                if (e.Error != null)
                    DownloadError?.Invoke(e.Error);
                else
                    DownloadDataComplete?.Invoke();
            };
            client.DownloadFileAsync(new Uri(server + "/" + remotePath), localPath);
        }

        public void Download_FilesZip(int version, string localPath)
        {
            Download(version + "/Files.zip", localPath);
        }

        public void Donwload_SQLCHANGE(int version, string localPath, MachineTypeEnum machineType)
        {
            // For version 7 on a POS machine this fetches 7/POSSQL.zip; any other machine type
            // gets 7/BOSQL.zip.
            Download(version + "/" + PathHelper.SqlPrefix(machineType) + ".zip", localPath);
        }

        public void Donwload_MEAExeZip(int version, string localPath)
        {
            Download(version + "/MEA.zip", localPath);
        }

        public void Download_POPsExeZip(int version, string localPath, MachineTypeEnum machineType)
        {
            Download(version + "/" + (machineType == MachineTypeEnum.POS ? "POS" : "BackOffice") + ".zip", localPath);
        }

        public void Download_POPsMEARunner(string localPath)
        {
            Download("POPsRunner.zip", localPath);
        }
    }
}
