// Stand-in for the product's server: the sample farm's on-completion web services, which file a merged document in the Generated Documents library.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Services;
using Lormevik.Generation.Common.Constants;

namespace Lormevik.Server
{
    [WebService(Namespace = OnCompletionWebService.targetNamespace)]
    public class Archive : WebService
    {
        [WebMethod]
        public string OnCompletion(byte[] document, string tags)
        {
            return Fault.Run(() => File(document));
        }

        /// <summary>Saves the document under a new name and returns its URL.</summary>
        internal static string File(byte[] document)
        {
            bool presentation = Encoding.ASCII.GetString(document).Contains("ppt/");
            string url = "/GeneratedDocuments/" + DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + (presentation ? ".pptx" : ".docx");
            string file = Path.Combine(SampleSite.Root, url.TrimStart('/'));
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            System.IO.File.WriteAllBytes(file, document);
            return SampleSite.ServerUrl + url;
        }
    }

    [WebService(Namespace = "http://callbacks.example/")]
    public class Callback : WebService
    {
        [WebMethod]
        public string OnCompletion(byte[] document, string tags)
        {
            return Fault.Run(() => Archive.File(document));
        }
    }

    /// <summary>
    /// The configuration page of a catalogue service: its address with ".aspx" for ".asmx"; it
    /// shows the service's configuration for the template named by TemplateUrl.
    /// </summary>
    public class OnCompletionConfiguration : IHttpHandler
    {
        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            var service = SampleSite.Farm.Elements("OnCompletion").FirstOrDefault(s =>
                string.Equals(SampleSite.Attr(s, "Url").Replace(".asmx", ".aspx"), context.Request.Path, StringComparison.OrdinalIgnoreCase));
            if (service == null)
                throw new HttpException(404, "Not found");
            context.Response.ContentType = "text/html";
            context.Response.Write("<html><head><title>" + HttpUtility.HtmlEncode(SampleSite.Attr(service, "ServiceID")) + "</title></head><body><h3>" +
                HttpUtility.HtmlEncode(SampleSite.Attr(service, "Description")) + "</h3><p>Template: " + HttpUtility.HtmlEncode(context.Request.QueryString["TemplateUrl"]) +
                "</p><p>Configuration: " + HttpUtility.HtmlEncode(SampleSite.Attr(service, "ConfigData")) + "</p></body></html>");
        }
    }
}
