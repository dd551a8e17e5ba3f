// Stand-in for xsp4, Mono's ASP.NET web server (Debian's mono-xsp4 4.2 does not start on Mono 6.8: mono/mono#18500).
// Usage: mono AspNetHost.exe <application folder> <port>
//   serves the folder (web.config, .aspx pages, handlers, assemblies in bin/) as the application "/" on
//   http://127.0.0.1:<port>/ through System.Web's own runtime; prints "ready" when listening; ends when killed
//   or on a line on stdin. Like every ASP.NET host, its own assembly must load in the application's domain: it copies
//   itself into the folder's bin/.
namespace AspNetHost {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Web;
    using System.Web.Hosting;

    public static class Program {
        public static void Main(string[] args) {
            var root = Path.GetFullPath(args[0]);
            var port = int.Parse(args[1]);
            var bin = Directory.CreateDirectory(Path.Combine(root, "bin")).FullName;
            var self = typeof(Program).Assembly.Location;
            if (Path.GetDirectoryName(self) != bin) {
                File.Copy(self, Path.Combine(bin, Path.GetFileName(self)), true);
            }
            var host = (ApplicationDomainHost)ApplicationHost.CreateApplicationHost(typeof(ApplicationDomainHost), "/", root);

            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            new Thread(() => {
                while (true) {
                    var context = listener.GetContext();
                    ThreadPool.QueueUserWorkItem(_ => Serve(host, context));
                }
            }) { IsBackground = true }.Start();
            Console.WriteLine("ready");
            if (Console.ReadLine() == null) {
                Thread.Sleep(Timeout.Infinite);
            }
        }

        private static void Serve(ApplicationDomainHost host, HttpListenerContext context) {
            var response = context.Response;
            try {
                var request = context.Request;
                var body = new MemoryStream();
                request.InputStream.CopyTo(body);
                var names = request.Headers.AllKeys;
                var output = host.Process(request.HttpMethod, request.Url.AbsolutePath, request.Url.Query.TrimStart('?'),
                    names, names.Select(n => request.Headers[n]).ToArray(), body.ToArray(),
                    out var status, out var responseNames, out var responseValues);
                response.StatusCode = status;
                for (var i = 0; i < responseNames.Length; i++) {
                    if (responseNames[i].Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) {
                        response.ContentType = responseValues[i];
                    }
                    else if (!new[] { "Content-Length", "Transfer-Encoding", "Connection", "Keep-Alive" }
                        .Contains(responseNames[i], StringComparer.OrdinalIgnoreCase)) {
                        response.AddHeader(responseNames[i], responseValues[i]);
                    }
                }
                response.ContentLength64 = output.Length;
                response.OutputStream.Write(output, 0, output.Length);
            }
            catch (Exception e) {
                Console.Error.WriteLine(e);
                response.StatusCode = 500;
            }
            response.Close();
        }
    }

    /// <summary>Lives in the application's domain and runs one request through HttpRuntime.</summary>
    public class ApplicationDomainHost : MarshalByRefObject {
        public override object InitializeLifetimeService() {
            return null;
        }

        public byte[] Process(string verb, string path, string query, string[] headerNames, string[] headerValues, byte[] body,
            out int status, out string[] responseNames, out string[] responseValues) {
            var request = new WorkerRequest(verb, path, query, headerNames, headerValues, body);
            HttpRuntime.ProcessRequest(request);
            request.Ended.WaitOne();
            status = request.Status;
            responseNames = request.ResponseHeaders.Select(h => h.Key).ToArray();
            responseValues = request.ResponseHeaders.Select(h => h.Value).ToArray();
            return request.Output.ToArray();
        }
    }

    internal class WorkerRequest : SimpleWorkerRequest {
        private readonly string verb;
        private readonly string path;
        private readonly string[] headerNames;
        private readonly string[] headerValues;
        private readonly byte[] body;

        public WorkerRequest(string verb, string path, string query, string[] headerNames, string[] headerValues, byte[] body)
            : base(path.TrimStart('/'), query, TextWriter.Null) {
            this.verb = verb;
            this.path = path;
            this.headerNames = headerNames;
            this.headerValues = headerValues;
            this.body = body;
        }

        public ManualResetEvent Ended { get; } = new ManualResetEvent(false);
        public int Status { get; private set; } = 200;
        public List<KeyValuePair<string, string>> ResponseHeaders { get; } = new List<KeyValuePair<string, string>>();
        public MemoryStream Output { get; } = new MemoryStream();

        private string Header(string name) {
            var index = Array.FindIndex(headerNames, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
            return index < 0 ? null : headerValues[index];
        }

        public override string GetHttpVerbName() => verb;
        public override string GetUriPath() => path;
        public override string GetFilePath() => path;
        public override string GetRawUrl() => path + (GetQueryString().Length > 0 ? "?" + GetQueryString() : string.Empty);
        public override string GetKnownRequestHeader(int index) => Header(GetKnownRequestHeaderName(index));
        public override string GetUnknownRequestHeader(string name) => Header(name);
        public override string[][] GetUnknownRequestHeaders() => headerNames
            .Where(n => GetKnownRequestHeaderIndex(n) < 0).Select(n => new[] { n, Header(n) }).ToArray();
        public override byte[] GetPreloadedEntityBody() => body;
        public override int GetPreloadedEntityBodyLength() => body.Length;
        public override int GetTotalEntityBodyLength() => body.Length;
        public override bool IsEntireEntityBodyIsPreloaded() => true;
        public override int ReadEntityBody(byte[] buffer, int size) => 0;
        public override int ReadEntityBody(byte[] buffer, int offset, int size) => 0;

        public override void SendStatus(int statusCode, string statusDescription) => Status = statusCode;
        public override void SendKnownResponseHeader(int index, string value) =>
            ResponseHeaders.Add(new KeyValuePair<string, string>(GetKnownResponseHeaderName(index), value));
        public override void SendUnknownResponseHeader(string name, string value) =>
            ResponseHeaders.Add(new KeyValuePair<string, string>(name, value));
        public override void SendResponseFromMemory(byte[] data, int length) => Output.Write(data, 0, length);
        public override void SendResponseFromMemory(IntPtr data, int length) {
            var buffer = new byte[length];
            Marshal.Copy(data, buffer, 0, length);
            Output.Write(buffer, 0, length);
        }
        public override void SendResponseFromFile(string filename, long offset, long length) {
            using (var file = File.OpenRead(filename)) {
                file.Seek(offset, SeekOrigin.Begin);
                var buffer = new byte[length];
                var read = file.Read(buffer, 0, buffer.Length);
                Output.Write(buffer, 0, read);
            }
        }
        /// <summary>
        /// This overload throws, where a real host such as xsp4 writes the file's bytes from the
        /// handle.
        /// </summary>
        public override void SendResponseFromFile(IntPtr handle, long offset, long length) =>
            throw new NotSupportedException();
        /// <summary>
        /// This method sends nothing. All output stays in Output and reaches the client only after
        /// EndOfRequest, whereas a real host such as xsp4 sends buffered output on each flush.
        /// </summary>
        public override void FlushResponse(bool finalFlush) {
        }
        public override void EndOfRequest() => Ended.Set();
    }
}
