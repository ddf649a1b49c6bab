// Stand-in for the product's server: the template library web service (Templates.asmx), answering from the sample farm.
using System;
using System.Linq;
using System.Net;
using System.Web.Services;
using System.Web.Services.Description;
using System.Xml.Linq;
using Lormevik.Generation.Common.Constants;
using Lormevik.SystemFramework.Exceptions;
#if SLIDEGEN
using Lormevik.SlideGen.Contracts;
namespace Lormevik.Server.SlideGen
#else
using Lormevik.DocGen.Contracts;
namespace Lormevik.Server.DocGen
#endif
{
    [WebService(Namespace = Product.Namespace)]
    public class Templates : WebService
    {
        /// <summary>True when the template is checked out to nobody or to the signed-in user.</summary>
        [WebMethod]
        public bool GetTemplateCheckoutStatus(Guid siteId, Guid webId, Guid parentListId, Guid templateUniqueId, int lcid)
        {
            return Fault.Run(() =>
            {
                string owner = SampleSite.Attr(Library.Template(SampleSite.List(siteId, webId, parentListId), templateUniqueId), "CheckedOutTo");
                return owner == string.Empty || string.Equals(owner, SampleSite.CurrentLogin, StringComparison.OrdinalIgnoreCase);
            });
        }

        [WebMethod]
        public byte[] CreateDefaultDataSourcesDefinition(Guid siteId, Guid webId, Guid associatedListId, Guid templateUniqueId, int lcid)
        {
            return Fault.Run(() => Serialiser.SerializeToByteArray(Library.InputDataSource(SampleSite.List(siteId, webId, associatedListId))));
        }

        /// <summary>The properties kept for the template of this name in one of the web's libraries.</summary>
        [WebMethod]
        public byte[] GetOldLatestTemplateProperties(Guid siteId, Guid webId, string documentName, int lcid)
        {
            return Fault.Run(() =>
            {
                var item = Library.Templates(SampleSite.Web(siteId, webId), false, false)
                    .FirstOrDefault(i => string.Equals(SampleSite.Attr(i, "FileLeafRef"), documentName, StringComparison.OrdinalIgnoreCase));
                if (item == null)
                    throw new LormevikBusinessException("No template named " + documentName + " is kept in this web's libraries.");
                return Serialiser.SerializeToByteArray(Library.Properties(item));
            });
        }

        /// <summary>The server keeps its own templates only: a template that is not in its library is refused.</summary>
        [WebMethod]
        public void DisassociateRemoteTemplate(byte[] templateProperties, int lcid)
        {
            Fault.Run(() =>
            {
                var template = Serialiser.DeserializeByteArray<TemplateBase>(templateProperties);
                Library.Template(SampleSite.List(template.SiteID, template.WebID, template.ParentListID), template.UniqueID);
            });
        }

#if !SLIDEGEN
        [WebMethod]
        public byte[] GetTemplatesWithoutContents(Guid siteId, Guid webId, bool publishedOnly, bool includeSubWebs, int lcid)
        {
            return Fault.Run(() => Serialiser.SerializeToByteArray(Library.Templates(SampleSite.Web(siteId, webId), includeSubWebs, publishedOnly).Select(Library.Properties).ToList()));
        }

        [WebMethod]
        public byte[] GetAssociatedTemplatesWithoutContents(Guid siteId, Guid webId, Guid associatedListId, bool publishedOnly, bool includeSubWebs, int lcid)
        {
            return Fault.Run(() => Serialiser.SerializeToByteArray(Library.Templates(SampleSite.Web(siteId, webId), includeSubWebs, publishedOnly)
                .Select(Library.Properties).Where(t => t.AssociatedListID == associatedListId).ToList()));
        }

        [WebMethod]
        public byte[] GetTemplatePropertiesByUrl(string url, int lcid)
        {
            return Fault.Run(() => Serialiser.SerializeToByteArray(Library.Properties(ItemAt(url))));
        }

        /// <summary>True when the file at the URL is itself a template of this product.</summary>
        [WebMethod]
        public bool IsWordContentTemplate(string url, int lcid)
        {
            return Fault.Run(() => SampleSite.Attr(ItemAt(url), "Product") == Product.Name);
        }

        private static XElement ItemAt(string url)
        {
            Uri absolute;
            string path = Uri.TryCreate(url, UriKind.Absolute, out absolute) ? Uri.UnescapeDataString(absolute.AbsolutePath) : url;
            var item = SampleSite.Farm.Descendants("Item")
                .FirstOrDefault(i => SampleSite.Attr(i, "FileLeafRef") != string.Empty && string.Equals(FileUrl(i), path, StringComparison.OrdinalIgnoreCase));
            if (item == null)
                throw new LormevikBusinessException("The file " + url + " is not in a library.");
            return item;
        }
#endif

        [WebMethod]
        public string GetTemplateUrl(Guid siteId, Guid webId, Guid parentListId, string documentName, int lcid)
        {
            return Fault.Run(() =>
            {
                var item = SampleSite.List(siteId, webId, parentListId).Descendants("Item")
                    .FirstOrDefault(i => string.Equals(SampleSite.Attr(i, "FileLeafRef"), documentName, StringComparison.OrdinalIgnoreCase));
                if (item == null)
                    throw new LormevikBusinessException("The library holds no file named " + documentName + ".");
                return SampleSite.ServerUrl + FileUrl(item);
            });
        }

        private static string FileUrl(XElement item)
        {
            return SampleSite.FolderUrl(item.Ancestors("List").First(), item) + "/" + SampleSite.Attr(item, "FileLeafRef");
        }

        /// <summary>
        /// Reads the service's description: true when it offers OnCompletion with the document and
        /// tags parameters; targetNamespace is the description's namespace.
        /// </summary>
        [WebMethod]
        public bool IsOnCompletionWebMethodAvailable(string serviceUrl, int lcid, out string targetNamespace)
        {
            string ns = null;
            bool available = Fault.Run(() =>
            {
                var url = new Uri(new Uri(SampleSite.ServerUrl + "/"), serviceUrl);
                ServiceDescription description;
                using (var client = new WebClient { Credentials = CredentialCache.DefaultCredentials })
                using (var stream = client.OpenRead(url.GetLeftPart(UriPartial.Path) + "?wsdl"))
                    description = ServiceDescription.Read(stream);
                ns = description.TargetNamespace;
                var input = description.PortTypes.Cast<PortType>().SelectMany(p => p.Operations.Cast<Operation>())
                    .Where(o => o.Name == OnCompletionWebService.WebMethodName).Select(o => o.Messages.Input).FirstOrDefault();
                if (input == null)
                    return false;
                var message = description.Messages[input.Message.Name];
                var schema = description.Types.Schemas.Cast<System.Xml.Schema.XmlSchema>().SelectMany(s => s.Items.OfType<System.Xml.Schema.XmlSchemaElement>())
                    .FirstOrDefault(e => message.Parts.Cast<MessagePart>().Any(p => p.Element.Name == e.Name));
                var sequence = schema == null ? null : (schema.SchemaType as System.Xml.Schema.XmlSchemaComplexType)?.Particle as System.Xml.Schema.XmlSchemaSequence;
                var names = sequence == null ? new string[0] : sequence.Items.OfType<System.Xml.Schema.XmlSchemaElement>().Select(e => e.Name).ToArray();
                return names.Contains(OnCompletionWebService.documentParameterName) && names.Contains(OnCompletionWebService.tagsParameterName);
            });
            targetNamespace = ns;
            return available;
        }
    }
}
