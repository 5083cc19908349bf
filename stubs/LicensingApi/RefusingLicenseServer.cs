// Stand-in for the licensing REST API (…/License/api/LicenseAuth/) that PelneVan.Auth calls.
// A licence server is not rebuilt: every request, on loopback only, is answered 403 Forbidden.
// Point the client at it with the PELNEVAN_LICENSE_API setting (environment variable).
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace LicensingApi
{
    public sealed class RefusingLicenseServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        /// <summary>Base address the client uses, e.g. http://127.0.0.1:5123/License/api/LicenseAuth/</summary>
        public string BaseUrl { get; }

        public RefusingLicenseServer(int port = 0)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            BaseUrl = $"http://127.0.0.1:{port}/License/api/LicenseAuth/";
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            _listener.Start();
            Task.Run(Serve);
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await _listener.GetContextAsync(); }
                catch (Exception) { return; }
                byte[] body = Encoding.UTF8.GetBytes("{\"error\":\"licence refused\"}");
                ctx.Response.StatusCode = (int)HttpStatusCode.Forbidden;
                ctx.Response.ContentType = "application/json";
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose() => _listener.Close();
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            using var server = new RefusingLicenseServer(args.Length > 0 ? int.Parse(args[0]) : 5080);
            Console.WriteLine("Refusing licensing API at " + server.BaseUrl + " (Enter to stop)");
            Console.ReadLine();
        }
    }
}
