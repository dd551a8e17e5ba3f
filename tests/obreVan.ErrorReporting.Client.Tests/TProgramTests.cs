/*
 * Runs the error-reporting client end to end under mono. One test starts the client executable
 * with no arguments and reads the dump path it prints. Another starts the service executable on a
 * free port and points a second AppDomain's configuration at that port. It then sets TProgram's
 * private definition and calls CreateDump through reflection before ReportError. A third test
 * checks that a contract without a configured endpoint is refused. Each test removes its dump,
 * temp folder, domain and service process in finally blocks.
 */
namespace nsvalviZo.nsErrorReporting.nsClient.nsTests {
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Reflection;
    using System.ServiceModel;
    using System.Text.RegularExpressions;
    using nsvalviZo.nsErrorReporting.nsInterface;
    using nsvalviZo.nsFramework.nsCore.nsExceptionHandling;
    using Xunit;

    public class TProgramTests {
        private static readonly string cBASE_DIRECTORY = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Starts an executable from the test's base directory through mono, with its path quoted.
        /// Stdin and stdout are redirected so the test can signal the process and read what it
        /// prints.
        /// </summary>
        private static Process StartMono(string AIExe, string AIArguments) {
            return Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(cBASE_DIRECTORY, AIExe) + "\" " + AIArguments) {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                WorkingDirectory = cBASE_DIRECTORY
            });
        }

        // A domain whose configuration is the client's own, pointed at the stand-in on AIPort.
        private static AppDomain CreateClientDomain(int AIPort, string AIFolder) {
            string LConfig = Path.Combine(AIFolder, "client.config");
            File.WriteAllText(LConfig, File.ReadAllText(Path.Combine(cBASE_DIRECTORY, "obreVan.ErrorReporting.Client.exe.config"))
                .Replace("127.0.0.1:8741", "127.0.0.1:" + AIPort));
            // The new domain reads the copied file as its configuration, while assemblies still
            // load from the base directory. Code created there therefore sees the rewritten
            // endpoint.
            return AppDomain.CreateDomain("client", null, new AppDomainSetup { ApplicationBase = cBASE_DIRECTORY, ConfigurationFile = LConfig });
        }

        private static string CreateTempFolder() {
            // A GUID in "N" format makes the folder name unique for each call.
            string LFolder = Path.Combine(Path.GetTempPath(), "ErrorReportingTest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(LFolder);
            return LFolder;
        }

        [Fact]
        public void ManualStartPrintsThePathOfADumpHoldingTheSystemInformation() {
            using (Process LClient = StartMono("obreVan.ErrorReporting.Client.exe", string.Empty)) {
                // Input is closed at once. ReadToEnd returns only when the client closes its
                // output, and WaitForExit then allows up to 60 seconds.
                LClient.StandardInput.Close();
                string LOutput = LClient.StandardOutput.ReadToEnd();
                Assert.True(LClient.WaitForExit(60000));

                // The path is the text after "Dump file: ". If no such line exists, the group is
                // empty and File.Exists fails with the whole output as its message.
                string LDumpFile = Regex.Match(LOutput, "Dump file: (.+)").Groups[1].Value.Trim();
                Assert.True(File.Exists(LDumpFile), LOutput);
                try {
                    using (ZipArchive LZip = ZipFile.OpenRead(LDumpFile)) {
                        using (StreamReader LReader = new StreamReader(LZip.GetEntry("System.txt").Open())) {
                            Assert.Contains("MachineName: " + Environment.MachineName, LReader.ReadToEnd());
                        }
                        using (StreamReader LReader = new StreamReader(LZip.GetEntry("Processes.txt").Open())) {
                            // Each line of Processes.txt starts with a process id and a tab. The
                            // test process's own id must appear, so the list covers processes
                            // other than the client.
                            Assert.Contains(LReader.ReadToEnd().Split('\n'), AILine => AILine.StartsWith(Process.GetCurrentProcess().Id + "\t"));
                        }
                    }
                }
                finally {
                    File.Delete(LDumpFile);
                }
            }
        }

        [Fact]
        public void ReportErrorSendsTheReportAndUploadsTheDumpWithTheOptionalFileToTheService() {
            string LFolder = CreateTempFolder();
            // Binding to port 0 lets the system pick a free loopback port. The listener is stopped
            // at once so the service can bind that port.
            TcpListener LFree = new TcpListener(IPAddress.Loopback, 0);
            LFree.Start();
            int LPort = ((IPEndPoint)LFree.LocalEndpoint).Port;
            LFree.Stop();

            // The service gets the port and the folder where it stores reports. Its first output
            // line must be "ready" before the test goes on.
            Process LService = StartMono("ErrorReportingService.exe", LPort + " \"" + Path.Combine(LFolder, "reports") + "\"");
            AppDomain LDomain = null;
            try {
                Assert.Equal("ready", LService.StandardOutput.ReadLine());
                // random bytes do not compress: a dump of several chunks of 250000 bytes, with '+' in base64
                byte[] LOptional = new byte[600001];
                // A fixed seed gives the same bytes on every run.
                new Random(13).NextBytes(LOptional);
                string LOptionalFile = Path.Combine(LFolder, "optional.bin");
                File.WriteAllBytes(LOptionalFile, LOptional);

                // The probe is created in the domain with the rewritten config, so the client's
                // service calls go to this port.
                LDomain = CreateClientDomain(LPort, LFolder);
                ((TClientProbe)LDomain.CreateInstanceAndUnwrap(typeof(TClientProbe).Assembly.FullName, typeof(TClientProbe).FullName))
                    .ReportError(LOptionalFile);

                // Exactly one report text file is expected. Single throws if the service wrote
                // none or several.
                string LReport = Directory.GetFiles(Path.Combine(LFolder, "reports"), "*.report.txt").Single();
                Assert.Contains("ProjectId: 1", File.ReadAllLines(LReport));
                Assert.Contains("Application: TestApplication", File.ReadAllLines(LReport));
                // The uploaded dump is stored next to its report, under the same name without the
                // .report.txt suffix.
                using (ZipArchive LZip = ZipFile.OpenRead(LReport.Substring(0, LReport.Length - ".report.txt".Length))) {
                    using (MemoryStream LEntry = new MemoryStream()) {
                        LZip.GetEntry("optional.bin").Open().CopyTo(LEntry);
                        Assert.Equal(LOptional, LEntry.ToArray());
                    }
                }
            }
            finally {
                if (LDomain != null) {
                    AppDomain.Unload(LDomain);
                }
                if (!LService.HasExited) {
                    // An empty line on stdin asks the service to stop. Kill is used only if it has
                    // not exited within 10 seconds.
                    LService.StandardInput.WriteLine();
                }
                if (!LService.WaitForExit(10000)) {
                    LService.Kill();
                }
                LService.Dispose();
                Directory.Delete(LFolder, true);
            }
        }

        [Fact]
        public void ContractWithoutConfiguredEndpointIsNotCalled() {
            string LFolder = CreateTempFolder();
            // Port 1 goes into the config but is not contacted, since this test calls a contract
            // that has no endpoint.
            AppDomain LDomain = CreateClientDomain(1, LFolder);
            try {
                string LMessage = ((TClientProbe)LDomain.CreateInstanceAndUnwrap(typeof(TClientProbe).Assembly.FullName, typeof(TClientProbe).FullName))
                    .CallUnconfigured();
                Assert.Contains("not configured", LMessage);
            }
            finally {
                AppDomain.Unload(LDomain);
                Directory.Delete(LFolder, true);
            }
        }

        /// <summary>
        /// This contract is declared only here, so the client configuration holds no endpoint for
        /// it.
        /// </summary>
        [ServiceContract]
        public interface IUnconfiguredService {
            [OperationContract]
            string Echo(string AIText);
        }

        /// <summary>
        /// Created inside the client domain and called from the test domain through a proxy, so its
        /// code reads the rewritten configuration.
        /// </summary>
        public class TClientProbe : MarshalByRefObject {
            public void ReportError(string AIOptionalFile) {
                // the definition as Main loads it (XamlReader, WPF: not under Mono) from TErrorReportingClient's file; then Main's dump
                typeof(TProgram).GetField("_definition", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new TErrorReportDefinition {
                    ApplicationName = "TestApplication",
                    CompanyName = "TestCompany",
                    Version = "1.0",
                    Sender = "Tester",
                    SenderMail = "tester@example.org",
                    SenderMessage = "message",
                    ErrorMessage = "error",
                    FullErrorDescription = new string('x', 20000),
                    OptionalFiles = { AIOptionalFile }
                });
                // CreateDump and ReportError both use the definition set above. The dump is
                // deleted even when reporting throws.
                string LDumpFile = (string)typeof(TProgram).GetMethod("CreateDump", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                try {
                    new TProgram().ReportError(LDumpFile);
                }
                finally {
                    File.Delete(LDumpFile);
                }
            }

            public string CallUnconfigured() {
                // Assert.Throws runs inside the client domain, and only the message string crosses
                // back to the test domain.
                ApplicationException LException = Assert.Throws<ApplicationException>(
                    () => new TServiceClient().Communicate<IUnconfiguredService, string>(AIService => AIService.Echo("x")));
                return LException.Message;
            }
        }
    }
}
