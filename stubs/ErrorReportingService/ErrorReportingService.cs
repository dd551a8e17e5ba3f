// Stand-in for the issue tracker's error-reporting service (IErrorReportingService over WCF plus its attachment upload URL).
// Usage: mono ErrorReportingService.exe [port (8741)] [folder (./reports)]
//   WCF (basicHttpBinding): http://127.0.0.1:<port>/ErrorReportingService
//   upload (form posts ReportAttachmentFile=<name>&Filestream=<base64 chunk>): http://127.0.0.1:<port>/Upload/
// Each report is written to <folder>/<attachment>.report.txt, the uploaded chunks are appended to <folder>/<attachment>.
// Prints "ready" when listening; ends on a line on stdin (with stdin at its end: when killed).
namespace ErrorReportingService {
    using System;
    using System.Collections.Concurrent;
    using System.IO;
    using System.Net;
    using System.ServiceModel;
    using System.Threading;
    using System.Web;
    using System.Xml;
    using nsvalviZo.nsErrorReporting.nsInterface;

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ErrorReportingService : IErrorReportingService {
        private readonly string folder;
        private readonly ConcurrentDictionary<string, bool> attachments = new ConcurrentDictionary<string, bool>();
        private int incident;

        public ErrorReportingService(string folder) {
            this.folder = folder;
        }

        public string BeginErrorReportSending(int projectId, string applicationName, string companyName, string version,
            string sender, string senderMail, string senderMessage, string errorMessage, string fullErrorDescription) {
            var attachment = $"Incident{Interlocked.Increment(ref incident)}_{Guid.NewGuid():N}.dmp";
            File.WriteAllLines(Path.Combine(folder, attachment + ".report.txt"), new[] {
                "ProjectId: " + projectId, "Application: " + applicationName, "Company: " + companyName,
                "Version: " + version, "Sender: " + sender, "SenderMail: " + senderMail, "SenderMessage: " + senderMessage,
                "ErrorMessage: " + errorMessage, "FullErrorDescription: " + fullErrorDescription });
            File.WriteAllBytes(Path.Combine(folder, attachment), new byte[0]);
            attachments[attachment] = true;
            Console.WriteLine("report " + attachment);
            return attachment;
        }

        public void Upload(HttpListenerContext context) {
            try {
                string body;
                using (var reader = new StreamReader(context.Request.InputStream)) {
                    body = reader.ReadToEnd();
                }
                var form = HttpUtility.ParseQueryString(body);
                var attachment = form["ReportAttachmentFile"];
                var data = form["Filestream"];
                if (context.Request.HttpMethod != "POST" || attachment == null || data == null || !attachments.ContainsKey(attachment)) {
                    context.Response.StatusCode = 400;
                    return;
                }
                byte[] chunk;
                try {
                    chunk = Convert.FromBase64String(data);
                }
                catch (FormatException) {
                    context.Response.StatusCode = 400;
                    return;
                }
                using (var file = new FileStream(Path.Combine(folder, attachment), FileMode.Append)) {
                    file.Write(chunk, 0, chunk.Length);
                }
            }
            finally {
                context.Response.Close();
            }
        }

        public static void Main(string[] args) {
            var port = args.Length > 0 ? int.Parse(args[0]) : 8741;
            var folder = Path.GetFullPath(args.Length > 1 ? args[1] : "reports");
            Directory.CreateDirectory(folder);
            var service = new ErrorReportingService(folder);

            var binding = new BasicHttpBinding { HostNameComparisonMode = HostNameComparisonMode.Exact, MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = XmlDictionaryReaderQuotas.Max };
            var host = new ServiceHost(service, new Uri($"http://127.0.0.1:{port}/ErrorReportingService"));
            host.AddServiceEndpoint(typeof(IErrorReportingService), binding, "");
            host.Open();

            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/Upload/");
            listener.Start();
            new Thread(() => {
                while (listener.IsListening) {
                    HttpListenerContext context;
                    try {
                        context = listener.GetContext();
                    }
                    catch (HttpListenerException) {
                        return;
                    }
                    catch (ObjectDisposedException) {
                        return;
                    }
                    try {
                        service.Upload(context);
                    }
                    catch (Exception e) {
                        Console.WriteLine("upload failed: " + e.Message);
                    }
                }
            }) { IsBackground = true }.Start();

            Console.WriteLine("ready");
            if (Console.ReadLine() == null) {
                Thread.Sleep(Timeout.Infinite);
            }
            listener.Stop();
            host.Close();
        }
    }
}
