// Stand-in for the product's server: starts ASP.NET in-process and serves it on 127.0.0.1 through an HttpListener.
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Web.Hosting;

namespace Lormevik.Server
{
    public static class Program
    {
        private static AspNetHost _host;
        private static string _root;

        /// <summary>
        /// LormevikServer.exe [--port N] [--data DIR]: the port defaults to the Port setting of the
        /// .config file, the data folder (site.xml) to the data folder beside the exe. The site root,
        /// whose bin folder holds the exe, gets the .asmx files and the libraries' files.
        /// </summary>
        public static void Main(string[] args)
        {
            int port = int.Parse(Option(args, "--port") ?? ConfigurationManager.AppSettings["Port"] ?? "8090");
            _root = Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string data = Path.GetFullPath(Option(args, "--data") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));
            string serverUrl = "http://127.0.0.1:" + port;
            Environment.SetEnvironmentVariable("LORMEVIK_SERVER_URL", serverUrl);
            Environment.SetEnvironmentVariable("LORMEVIK_SERVER_DATA", data);
            Environment.SetEnvironmentVariable("LORMEVIK_SERVER_ROOT", _root);
            SiteFiles.Write(_root, data, serverUrl);

            var listener = new HttpListener();
            listener.Prefixes.Add(serverUrl + "/");
            listener.Start();
            Console.WriteLine("Lormevik server stand-in listening on " + serverUrl + " (data: " + data + ")");
            while (true)
            {
                var context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        private static string Option(string[] args, string name)
        {
            int index = Array.IndexOf(args, name);
            return index >= 0 && index + 1 < args.Length ? args[index + 1] : null;
        }

        private static AspNetHost Host
        {
            get
            {
                if (_host == null)
                    _host = (AspNetHost)ApplicationHost.CreateApplicationHost(typeof(AspNetHost), "/", _root);
                return _host;
            }
        }

        private static void Serve(HttpListenerContext context)
        {
            try
            {
                var request = context.Request;
                var hostRequest = new HostRequest
                {
                    Verb = request.HttpMethod,
                    Path = Uri.UnescapeDataString(request.Url.AbsolutePath),
                    Query = request.Url.Query.TrimStart('?'),
                    Protocol = "HTTP/" + request.ProtocolVersion,
                    RemoteAddress = request.RemoteEndPoint.Address.ToString(),
                    LocalPort = request.LocalEndPoint.Port,
                    Headers = request.Headers.AllKeys.Select(k => new[] { k, request.Headers[k] }).ToArray(),
                };
                using (var body = new MemoryStream())
                {
                    request.InputStream.CopyTo(body);
                    hostRequest.Body = body.ToArray();
                }

                HostResponse response;
                try
                {
                    response = Host.Process(hostRequest);
                }
                catch (AppDomainUnloadedException)
                {
                    // ASP.NET restarted its domain: start a new one and ask again.
                    _host = null;
                    response = Host.Process(hostRequest);
                }

                var output = context.Response;
                output.StatusCode = response.Status;
                output.StatusDescription = response.StatusText ?? string.Empty;
                foreach (var header in response.Headers)
                {
                    if (string.Equals(header[0], "Content-Length", StringComparison.OrdinalIgnoreCase))
                        continue;
                    if (string.Equals(header[0], "Content-Type", StringComparison.OrdinalIgnoreCase))
                        output.ContentType = header[1];
                    else if (string.Equals(header[0], "Location", StringComparison.OrdinalIgnoreCase))
                        output.RedirectLocation = header[1];
                    else
                        output.AddHeader(header[0], header[1]);
                }
                output.ContentLength64 = response.Body.Length;
                output.OutputStream.Write(response.Body, 0, response.Body.Length);
                output.Close();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                try
                {
                    context.Response.StatusCode = 500;
                    context.Response.Close();
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
