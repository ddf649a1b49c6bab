// Stand-in for the product's server: the merge engine web service (Engine.asmx): version, value formatting and test merges.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.Services;
using Lormevik.Generation.Common;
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
    public class Engine : WebService
    {
        /// <summary>The version of this build, which the add-ins built with it share.</summary>
        [WebMethod]
        public string GetServerVersion()
        {
            return typeof(TemplateBase).Assembly.GetName().Version.ToString();
        }

        /// <summary>
        /// Formats a value: letter case for strings (the format's caption or code), standard numeric
        /// and date codes for numbers and dates.
        /// </summary>
        [WebMethod]
        public string FormatValue(int formatType, string format, object value)
        {
            return Fault.Run(() =>
            {
                switch ((Format.FormatType)formatType)
                {
                    case Format.FormatType.String:
                        return Format.GetStringFormatted(format, Convert.ToString(value, CultureInfo.CurrentCulture), new ResourceManager(CultureInfo.CurrentCulture));
                    case Format.FormatType.Numeric:
                        return Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString(format, CultureInfo.CurrentCulture);
                    default:
                        return Convert.ToDateTime(value, CultureInfo.InvariantCulture).ToString(format, CultureInfo.CurrentCulture);
                }
            });
        }

        /// <summary>Merges the document for one item of the list.</summary>
        [WebMethod]
        public byte[] TestMerge(Guid siteId, Guid webId, Guid listId, Guid itemUniqueId, string documentName, byte[] document, int listItemId, string templateProperties, int lcid)
        {
            return Fault.Run(() =>
            {
                var list = SampleSite.List(siteId, webId, listId);
                var item = list.Descendants("Item").FirstOrDefault(i => SampleSite.Attr(i, "UniqueId") == itemUniqueId.ToString())
                    ?? list.Descendants("Item").FirstOrDefault(i => SampleSite.Attr(i, "ID") == listItemId.ToString(CultureInfo.InvariantCulture));
                if (item == null)
                    throw new LormevikBusinessException("The list " + SampleSite.Attr(list, "Title") + " has no item " + itemUniqueId + ".");
                var data = list.Elements("Field").Select(f => SampleSite.Attr(f, "Name"))
                    .Select(name => new EngineTag(name, SampleSite.Value(list, item, name), typeof(object))).ToList();
                return Fill(document, documentName, templateProperties, data);
            });
        }

        /// <summary>Merges the document with the values of a test data (.qtf) file's XML.</summary>
        [WebMethod]
        public byte[] CustomTestMergeXml(Guid siteId, Guid webId, Guid listId, string xmlData, string documentName, byte[] document, string templateProperties, int lcid)
        {
            return Fault.Run(() =>
            {
#if SLIDEGEN
                var tags = EngineTag.ReadXml(Tools.DecodeXmlString(xmlData));
#else
                var qtf = new QtfDocument();
                qtf.LoadQtfXml(Tools.DecodeXmlString(xmlData));
                var tags = qtf.DataTags;
#endif
                return Fill(document, documentName, templateProperties, tags);
            });
        }

        [WebMethod]
        public byte[] CustomTestMerge(Guid siteId, Guid webId, Guid listId, byte[] inputValues, string documentName, byte[] document, string templateProperties, int lcid)
        {
            return Fault.Run(() => Fill(document, documentName, templateProperties, Serialiser.DeserializeByteArray<List<EngineTag>>(inputValues) ?? new List<EngineTag>()));
        }

        /// <summary>
        /// The values given, and those of the template's SharePoint list data sources run with them
        /// as inputs, filled into the document's tags.
        /// </summary>
        private static byte[] Fill(byte[] document, string documentName, string templateProperties, List<EngineTag> data)
        {
            var values = new Dictionary<string, object>();
            foreach (var tag in data.Where(t => t.TagName != null))
                values[tag.TagName] = tag.TagValue;
            var template = string.IsNullOrEmpty(templateProperties) ? null : Serialiser.DeserializeString<TemplateBase>(templateProperties);
            if (template != null && template.DataSourcesDefinition != null)
            {
                foreach (var source in template.DataSourcesDefinition.DataSources.Where(s => s.DataProvider is SharePointDataProviderBase))
                {
                    try
                    {
                        foreach (var tag in DataSources.Run((SharePointDataProviderBase)source.DataProvider, source.Tags, data))
                            values[tag.TagName] = tag.TagValue;
                    }
                    catch (LormevikValidationException)
                    {
                        // The data given lacks an input that this data source's query needs: its tags stay as they are.
                    }
                }
            }
            return Merge.Fill(document, documentName, values);
        }
    }
}
