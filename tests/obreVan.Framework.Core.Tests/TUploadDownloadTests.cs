/*
 * Starts an ASP.NET host under mono that serves a copy of the upload-download example site, and
 * runs upload and download tests against it. TUploadDownloadHost finds the example by walking up
 * from the base directory. It copies the pages and the framework assemblies into a temp site,
 * picks a free port and sets TMPDIR to a folder it owns. It then waits for the host's ready line.
 * The class fixture shares one host across the tests in TUploadDownloadTests and disposes it after
 * them.
 */
namespace nsvalviZo.nsFramework.nsCore.nsUploadDownload.nsTests {
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using nsvalviZo.nsFramework.nsCore.nsUploadDownload.nsClient;
    using Xunit;

    /// <summary>
    ///     The example host examples/upload-download (web.config, Download.aspx) with the framework in its bin/, served by
    ///     the xsp4 stand-in stubs/AspNetHost on a free loopback port; the server's temp folder is a folder of the test.
    /// </summary>
    public class TUploadDownloadHost : IDisposable {
        private readonly Process _host;

        public TUploadDownloadHost() {
            string LBaseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string LExample = LBaseDirectory;
            // Climbs one folder at a time until examples/upload-download/web.config is found.
            // TrimEnd drops a trailing separator so GetDirectoryName returns the parent rather
            // than the same folder.
            while (!File.Exists(Path.Combine(LExample, "examples", "upload-download", "web.config"))) {
                LExample = Path.GetDirectoryName(LExample.TrimEnd(Path.DirectorySeparatorChar));
            }
            LExample = Path.Combine(LExample, "examples", "upload-download");

            Folder = Path.Combine(Path.GetTempPath(), "UploadDownloadTest_" + Guid.NewGuid().ToString("N"));
            string LSite = Path.Combine(Folder, "site");
            Directory.CreateDirectory(Path.Combine(LSite, "bin"));
            ServerTemp = Directory.CreateDirectory(Path.Combine(Folder, "servertemp")).FullName;
            foreach (string LFile in new[] { "web.config", "Download.aspx" }) {
                File.Copy(Path.Combine(LExample, LFile), Path.Combine(LSite, LFile));
            }
            // The site's bin folder gets the framework assembly and the two Enterprise Library
            // assemblies next to it.
            foreach (string LFile in new[] { "obreVan.Framework.Core.dll", "Microsoft.Practices.EnterpriseLibrary.Common.dll", "Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.dll" }) {
                File.Copy(Path.Combine(LBaseDirectory, LFile), Path.Combine(LSite, "bin", LFile));
            }

            // Binding to port 0 yields a free loopback port, which is released at once for the
            // host to take.
            TcpListener LFree = new TcpListener(IPAddress.Loopback, 0);
            LFree.Start();
            int LPort = ((IPEndPoint)LFree.LocalEndpoint).Port;
            LFree.Stop();
            BaseUrl = "http://127.0.0.1:" + LPort + "/";

            ProcessStartInfo LStartInfo = new ProcessStartInfo("mono", "\"" + Path.Combine(LBaseDirectory, "AspNetHost.exe") + "\" \"" + LSite + "\" " + LPort) {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            // TMPDIR sets the host's temp path to ServerTemp. Uploaded files arrive there and
            // Download.aspx serves them from there, as the tests check.
            LStartInfo.EnvironmentVariables["TMPDIR"] = ServerTemp;
            _host = Process.Start(LStartInfo);
            // The host must print "ready" as its first line. Otherwise Dispose kills it and
            // removes the folder, and the fixture fails.
            if (_host.StandardOutput.ReadLine() != "ready") {
                Dispose();
                throw new InvalidOperationException("The ASP.NET host did not start.");
            }
        }

        public string Folder { get; private set; }
        public string ServerTemp { get; private set; }
        public string BaseUrl { get; private set; }

        /// <summary>
        /// Kills the host instead of asking it to stop and waits up to 10 seconds. It then deletes
        /// the whole folder, with the site and all uploads.
        /// </summary>
        public void Dispose() {
            if (!_host.HasExited) {
                _host.Kill();
            }
            _host.WaitForExit(10000);
            _host.Dispose();
            Directory.Delete(Folder, true);
        }
    }

    public class TUploadDownloadTests : IClassFixture<TUploadDownloadHost> {
        private readonly TUploadDownloadHost _host;

        public TUploadDownloadTests(TUploadDownloadHost AIHost) {
            _host = AIHost;
        }

        [Fact]
        public void FileUploadedInChunksArrivesOnTheServerAndDownloadsAgain() {
            // four chunks of 250000 bytes: more than the two connections a host gets by default
            byte[] LData = new byte[800001];
            new Random(7).NextBytes(LData);
            string LFile = Path.Combine(_host.Folder, "upload.bin");
            File.WriteAllBytes(LFile, LData);
            // An empty upload.bin already exists on the server before the upload. The assertion
            // below needs its contents to equal the uploaded data exactly.
            File.WriteAllBytes(Path.Combine(_host.ServerTemp, "upload.bin"), new byte[0]);

            new TUploadClient(_host.BaseUrl + "Upload.ashx").UploadFile(LFile);

            Assert.Equal(LData, File.ReadAllBytes(Path.Combine(_host.ServerTemp, "upload.bin")));
            using (WebClient LClient = new WebClient()) {
                // Download.aspx serves the file named by the FileName query parameter from that
                // same temp folder.
                Assert.Equal(LData, LClient.DownloadData(_host.BaseUrl + "Download.aspx?FileName=upload.bin"));
            }
        }

        [Theory]
        [InlineData("Download.aspx?FileName=missing.bin", "does not exist")]
        [InlineData("Download.aspx", "No file name")]
        public void DownloadOfAMissingOrUnnamedFileEndsInThePagesError(string AIRelativeUrl, string AIMessage) {
            // WebClient throws on the 500 status, but the body of the error response still carries
            // the page's message.
            using (WebClient LClient = new WebClient()) {
                WebException LException = Assert.Throws<WebException>(() => LClient.DownloadData(_host.BaseUrl + AIRelativeUrl));
                HttpWebResponse LResponse = (HttpWebResponse)LException.Response;
                Assert.Equal(HttpStatusCode.InternalServerError, LResponse.StatusCode);
                using (StreamReader LReader = new StreamReader(LResponse.GetResponseStream())) {
                    Assert.Contains(AIMessage, LReader.ReadToEnd());
                }
            }
        }
    }
}
