// Stand-in for the product's server: lays out the site root: web.config, the .asmx files at the paths the add-ins call, and the libraries' files.
using System;
using System.IO;
using System.Xml.Linq;

namespace Lormevik.Server
{
    public static class SiteFiles
    {
        private static readonly string[] ProductServices = { "DataSources", "Engine", "SharePoint", "SharePointAdmin", "Templates" };

        public static void Write(string root, string data, string serverUrl)
        {
            // The web services read the server's settings, and the runtime its assembly bindings, from the site's web.config.
            var exeConfig = XDocument.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile).Root;
            new XElement("configuration", exeConfig.Element("appSettings"), exeConfig.Element("runtime"),
                new XElement("system.web", new XElement("customErrors", new XAttribute("mode", "Off")),
                    new XElement("httpHandlers", new XElement("add", new XAttribute("verb", "GET"), new XAttribute("path", "*.aspx"), new XAttribute("type", "Lormevik.Server.OnCompletionConfiguration, LormevikServer"))),
                    new XElement("httpModules", new XElement("add", new XAttribute("name", "SignIn"), new XAttribute("type", "Lormevik.Server.SignInModule, LormevikServer")))))
                .Save(Path.Combine(root, "web.config"));
            WriteProduct(root, "_layouts/LormevikDocumentGeneration", "DocGen");
            WriteProduct(root, "_layouts/15/LormevikDocumentGeneration2013", "DocGen");
            WriteProduct(root, "_layouts/LormevikSlideGeneration", "SlideGen");
            WriteProduct(root, "_layouts/15/LormevikSlideGeneration2013", "SlideGen");
            WriteService(root, "_vti_bin/Authentication.asmx", "Lormevik.Server.Authentication, LormevikServer");
            WriteService(root, "_vti_bin/Lormevik.Breeze.KnowledgeSource/BreezeService.asmx", "Lormevik.Server.BreezeService, LormevikServer");
            WriteService(root, "_vti_bin/OnCompletion/Archive.asmx", "Lormevik.Server.Archive, LormevikServer");
            WriteService(root, "_vti_bin/OnCompletion/Callback.asmx", "Lormevik.Server.Callback, LormevikServer");
            SampleFiles.Write(root, XDocument.Load(Path.Combine(data, "site.xml")).Root, serverUrl);
        }

        private static void WriteProduct(string root, string folder, string product)
        {
            foreach (var service in ProductServices)
                WriteService(root, folder + "/" + service + ".asmx", "Lormevik.Server." + product + "." + service + ", LormevikServer." + product);
        }

        private static void WriteService(string root, string path, string type)
        {
            string file = Path.Combine(root, path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "<%@ WebService Language=\"C#\" Class=\"" + type + "\" %>\n");
        }
    }
}
