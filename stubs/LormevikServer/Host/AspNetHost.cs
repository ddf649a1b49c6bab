// Stand-in for the product's server: runs ASP.NET in its own application domain and feeds it the requests that the listener takes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace Lormevik.Server
{
    /// <summary>One HTTP request, copied out of the listener so that it can cross into the ASP.NET domain.</summary>
    [Serializable]
    public class HostRequest
    {
        public string Verb, Path, Query, Protocol, RemoteAddress;
        public int LocalPort;
        public string[][] Headers;
        public byte[] Body;
    }

    /// <summary>The answer that ASP.NET wrote, handed back to the listener.</summary>
    [Serializable]
    public class HostResponse
    {
        public int Status = 200;
        public string StatusText = "OK";
        public List<string[]> Headers = new List<string[]>();
        public byte[] Body;
    }

    /// <summary>Lives in the ASP.NET application domain that ApplicationHost creates.</summary>
    public class AspNetHost : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public HostResponse Process(HostRequest request)
        {
            var worker = new ListenerWorkerRequest(request);
            HttpRuntime.ProcessRequest(worker);
            worker.Done.WaitOne();
            return worker.Response;
        }
    }

    /// <summary>Maps one listener request onto ASP.NET's worker request and collects what it sends.</summary>
    public class ListenerWorkerRequest : SimpleWorkerRequest
    {
        private readonly HostRequest _request;
        private readonly MemoryStream _body = new MemoryStream();
        private int _read;
        public readonly HostResponse Response = new HostResponse();
        public readonly ManualResetEvent Done = new ManualResetEvent(false);

        public ListenerWorkerRequest(HostRequest request)
            : base(request.Path.TrimStart('/'), request.Query ?? string.Empty, TextWriter.Null)
        {
            _request = request;
        }

        public override string GetHttpVerbName() { return _request.Verb; }
        public override string GetHttpVersion() { return _request.Protocol; }
        public override string GetRawUrl() { return string.IsNullOrEmpty(_request.Query) ? _request.Path : _request.Path + "?" + _request.Query; }
        public override string GetUriPath() { return _request.Path; }
        public override string GetFilePath() { return _request.Path; }
        public override string GetPathInfo() { return string.Empty; }
        public override string GetFilePathTranslated() { return Path.Combine(GetAppPathTranslated(), _request.Path.TrimStart('/')); }
        public override string GetRemoteAddress() { return _request.RemoteAddress; }
        public override int GetLocalPort() { return _request.LocalPort; }
        public override string GetServerName() { return "127.0.0.1"; }

        private string Header(string name)
        {
            foreach (var header in _request.Headers)
                if (string.Equals(header[0], name, StringComparison.OrdinalIgnoreCase))
                    return header[1];
            return null;
        }

        public override string GetKnownRequestHeader(int index)
        {
            return Header(GetKnownRequestHeaderName(index));
        }

        public override string GetUnknownRequestHeader(string name)
        {
            return Header(name);
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            var unknown = new List<string[]>();
            foreach (var header in _request.Headers)
                if (GetKnownRequestHeaderIndex(header[0]) < 0)
                    unknown.Add(header);
            return unknown.ToArray();
        }

        public override byte[] GetPreloadedEntityBody() { return null; }
        public override bool IsEntireEntityBodyIsPreloaded() { return false; }

        public override int ReadEntityBody(byte[] buffer, int size)
        {
            return ReadEntityBody(buffer, 0, size);
        }

        public override int ReadEntityBody(byte[] buffer, int offset, int size)
        {
            if (_request.Body == null)
                return 0;
            int count = Math.Min(size, _request.Body.Length - _read);
            Array.Copy(_request.Body, _read, buffer, offset, count);
            _read += count;
            return count;
        }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            Response.Status = statusCode;
            Response.StatusText = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            Response.Headers.Add(new[] { GetKnownResponseHeaderName(index), value });
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            Response.Headers.Add(new[] { name, value });
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            _body.Write(data, 0, length);
        }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (var file = File.OpenRead(filename))
            {
                file.Seek(offset, SeekOrigin.Begin);
                var data = new byte[length < 0 ? file.Length - offset : length];
                file.Read(data, 0, data.Length);
                _body.Write(data, 0, data.Length);
            }
        }

        public override void FlushResponse(bool finalFlush) { }

        public override void EndOfRequest()
        {
            Response.Body = _body.ToArray();
            Done.Set();
        }
    }
}
