// Stand-in host for the licence server: serves ActivationService.asmx, in the folder above its bin/,
// with Mono's ASP.NET runtime at the address it is given (./run.sh activation-server uses
// http://127.0.0.1:8090/). It does for this one folder what xsp4 does; Debian's xsp4 does not
// start under Mono 6.8.
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

public class ActivationServerHost : MarshalByRefObject
{
    public static void Main(string[] args)
    {
        string root = Path.GetDirectoryName(Path.GetDirectoryName(typeof(ActivationServerHost).Assembly.Location));
        ActivationServerHost host = null;
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(args[0]);
        listener.Start();
        Console.WriteLine("Listening on " + args[0]);
        while (true) {
            HttpListenerContext context = listener.GetContext();
            MemoryStream body = new MemoryStream();
            context.Request.InputStream.CopyTo(body);
            byte[] answer = new byte[0];
            int status = 500;
            string type = "text/plain";
            // ASP.NET unloads its application when the folder changes: then a new one is made.
            for (int attempt = 0; attempt < 2; attempt++) {
                try {
                    host = host ?? (ActivationServerHost)ApplicationHost.CreateApplicationHost(typeof(ActivationServerHost), "/", root);
                    answer = host.Process(context.Request.HttpMethod, context.Request.Url.AbsolutePath, context.Request.Url.Query.TrimStart('?'),
                        context.Request.ContentType, context.Request.Headers["SOAPAction"], body.ToArray(), out status, out type);
                    break;
                }
                catch (Exception e) {
                    Console.WriteLine(e.Message);
                    host = null;
                }
            }
            context.Response.StatusCode = status;
            context.Response.ContentType = type;
            context.Response.OutputStream.Write(answer, 0, answer.Length);
            context.Response.Close();
        }
    }

    public override object InitializeLifetimeService() => null;

    public byte[] Process(string verb, string path, string query, string contentType, string soapAction, byte[] body, out int status, out string type)
    {
        Request request = new Request(verb, path.TrimStart('/'), query, contentType, soapAction, body);
        HttpRuntime.ProcessRequest(request);
        request.Done.WaitOne();
        status = request.Status;
        type = request.Type;
        return request.Output.ToArray();
    }

    /// <summary>
    /// One request and its answer, held in memory.
    /// </summary>
    class Request : SimpleWorkerRequest
    {
        string verb, contentType, soapAction;
        byte[] body;
        public readonly MemoryStream Output = new MemoryStream();
        public readonly ManualResetEvent Done = new ManualResetEvent(false);
        public int Status = 200;
        public string Type;

        public Request(string verb, string page, string query, string contentType, string soapAction, byte[] body) : base(page, query, TextWriter.Null)
        {
            this.verb = verb;
            this.contentType = contentType;
            this.soapAction = soapAction;
            this.body = body;
        }

        /// <summary>
        /// Unlike SimpleWorkerRequest, which always reports GET and no request body, these
        /// overrides pass on the real verb, Content-Type, SOAPAction and body. They also keep the
        /// status, response content type and output in this object instead of writing to a
        /// TextWriter.
        /// </summary>
        public override string GetHttpVerbName() => verb;
        public override string GetKnownRequestHeader(int index) => index == HeaderContentType ? contentType : index == HeaderContentLength ? body.Length.ToString() : null;
        public override string[][] GetUnknownRequestHeaders() => soapAction == null ? null : new[] { new[] { "SOAPAction", soapAction } };
        public override string GetUnknownRequestHeader(string name) => name == "SOAPAction" ? soapAction : null;
        public override byte[] GetPreloadedEntityBody() => body;
        public override bool IsEntireEntityBodyIsPreloaded() => true;
        public override void SendStatus(int statusCode, string statusDescription) => Status = statusCode;
        public override void SendKnownResponseHeader(int index, string value) { if (index == HeaderContentType) Type = value; }
        public override void SendResponseFromMemory(byte[] data, int length) => Output.Write(data, 0, length);
        public override void EndOfRequest() => Done.Set();
    }
}
