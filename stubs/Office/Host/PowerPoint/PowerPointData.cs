// Stand-in for PowerPoint's tags, custom XML parts, customer data and document properties, kept in the package as tag-list parts, customXml parts and docProps/custom.xml.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.CustomProperties;
using DocumentFormat.OpenXml.CustomXmlDataProperties;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.VariantTypes;
using Microsoft.Office.Core;
using P = DocumentFormat.OpenXml.Presentation;
using PP = Microsoft.Office.Interop.PowerPoint;

namespace OfficeHost.PowerPoint
{
    /// <summary>
    /// The tags of a presentation, slide or shape: a tag-list part named from the owner's
    /// customer data list. Names are stored upper-case and found whatever their case; a missing
    /// tag reads as "".
    /// </summary>
    public class PowerPointTags : PP.Tags
    {
        private static readonly string[] Later = { "controls", "kinsoku", "defaultTextStyle", "modifyVerifier", "extLst" };
        private readonly PowerPointPresentation presentation;
        private readonly OpenXmlPart owner;
        private readonly OpenXmlCompositeElement holder;

        internal PowerPointTags(PowerPointPresentation presentation, OpenXmlPart owner, OpenXmlCompositeElement holder)
        {
            this.presentation = presentation;
            this.owner = owner;
            this.holder = holder;
        }

        public string this[string Name] => Find(Name)?.Val?.Value ?? string.Empty;

        public int Count => Items.Count;

        public string Name(int Index) => Items[Index - 1].Name.Value;

        public string Value(int Index) => Items[Index - 1].Val?.Value ?? string.Empty;

        public void Add(string Name, string Value)
        {
            var tag = Find(Name);
            if (tag == null)
                List(true).AppendChild(tag = new P.Tag { Name = Name.ToUpperInvariant() });
            tag.Val = Value ?? string.Empty;
            presentation.MarkChanged();
        }

        public void Delete(string Name)
        {
            Find(Name)?.Remove();
            presentation.MarkChanged();
        }

        private List<P.Tag> Items => List(false)?.Elements<P.Tag>().ToList() ?? new List<P.Tag>();

        private P.Tag Find(string name) => Items.FirstOrDefault(t => string.Equals(t.Name?.Value, name, StringComparison.OrdinalIgnoreCase));

        private P.TagList List(bool create)
        {
            var data = holder.GetFirstChild<P.CustomerDataList>();
            var reference = data?.GetFirstChild<P.CustomerDataTags>();
            if (reference != null)
                return ((UserDefinedTagsPart)owner.GetPartById(reference.Id)).TagList;
            if (!create)
                return null;
            var part = owner.AddNewPart<UserDefinedTagsPart>();
            part.TagList = new P.TagList();
            DataList(holder).AppendChild(new P.CustomerDataTags { Id = owner.GetIdOfPart(part) });
            return part.TagList;
        }

        /// <summary>The owner's customer data list (p:custDataLst), added in its schema place when missing.</summary>
        internal static P.CustomerDataList DataList(OpenXmlCompositeElement holder)
        {
            var data = holder.GetFirstChild<P.CustomerDataList>();
            if (data != null)
                return data;
            var next = holder.ChildElements.FirstOrDefault(e => Later.Contains(e.LocalName));
            return next != null ? holder.InsertBefore(new P.CustomerDataList(), next) : holder.AppendChild(new P.CustomerDataList());
        }
    }

    /// <summary>
    /// The presentation's custom XML parts, or (customerData) those of them that its customer
    /// data list names.
    /// </summary>
    public class PowerPointXmlParts : CustomXMLParts, PP.CustomerData
    {
        private readonly PowerPointPresentation presentation;
        private readonly bool customerData;

        internal PowerPointXmlParts(PowerPointPresentation presentation, bool customerData)
        {
            this.presentation = presentation;
            this.customerData = customerData;
        }

        public IEnumerator GetEnumerator()
        {
            var parts = presentation.Part.CustomXmlParts;
            if (customerData)
            {
                var ids = presentation.Part.Presentation.GetFirstChild<P.CustomerDataList>()?.Elements<P.CustomerData>().Select(d => d.Id.Value).ToList() ?? new List<string>();
                parts = ids.Select(id => (CustomXmlPart)presentation.Part.GetPartById(id));
            }
            return parts.Select(presentation.XmlPartOf).ToList().GetEnumerator();
        }

        public CustomXMLPart Add(string XML, object SchemaCollection)
        {
            var part = presentation.Part.AddCustomXmlPart(CustomXmlPartType.CustomXml);
            part.AddNewPart<CustomXmlPropertiesPart>().DataStoreItem =
                new DataStoreItem(new SchemaReferences()) { ItemId = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}" };
            if (customerData)
            {
                var data = PowerPointTags.DataList(presentation.Part.Presentation);
                data.InsertAt(new P.CustomerData { Id = presentation.Part.GetIdOfPart(part) }, data.Elements<P.CustomerData>().Count());
            }
            var added = presentation.XmlPartOf(part);
            if (!string.IsNullOrEmpty(XML))
                added.LoadXML(XML);
            presentation.MarkChanged();
            return added;
        }

        public CustomXMLPart Add() => Add(null, null);

        public void Delete(string Id)
        {
            foreach (PowerPointXmlPart part in this)
            {
                if (part.Id == Id)
                    part.Delete();
            }
        }
    }

    /// <summary>
    /// A custom XML part; it is its own document element.
    /// </summary>
    public class PowerPointXmlPart : CustomXMLPart, CustomXMLNode
    {
        private readonly PowerPointPresentation presentation;
        private readonly CustomXmlPart part;

        internal PowerPointXmlPart(PowerPointPresentation presentation, CustomXmlPart part)
        {
            this.presentation = presentation;
            this.part = part;
        }

        /// <summary>The data store item id, or the part's name for a part without one.</summary>
        public string Id => part.CustomXmlPropertiesPart?.DataStoreItem?.ItemId?.Value ?? part.Uri.ToString();

        public string XML => Root?.ToString(SaveOptions.DisableFormatting) ?? string.Empty;

        public CustomXMLNode DocumentElement => Root == null ? null : this;

        public string BaseName => Root?.Name.LocalName;

        internal XElement Root
        {
            get
            {
                using (var stream = part.GetStream(FileMode.Open, FileAccess.Read))
                    return stream.Length == 0 ? null : XDocument.Load(stream).Root;
            }
        }

        public void LoadXML(string XML)
        {
            Write(XDocument.Parse(XML).Root);
        }

        public void Delete()
        {
            string id = presentation.Part.GetIdOfPart(part);
            presentation.Part.Presentation.GetFirstChild<P.CustomerDataList>()?.Elements<P.CustomerData>().FirstOrDefault(d => d.Id == id)?.Remove();
            presentation.Part.DeletePart(part);
            presentation.MarkChanged();
        }

        internal void Write(XElement root)
        {
            using (var stream = new MemoryStream())
            {
                using (var writer = new StreamWriter(stream, new UTF8Encoding(false), 1024, true))
                    new XDocument(root).Save(writer, SaveOptions.DisableFormatting);
                stream.Position = 0;
                part.FeedData(stream);
            }
            presentation.MarkChanged();
        }
    }

    /// <summary>
    /// A custom document property from docProps/custom.xml.
    /// </summary>
    public class PowerPointProperty : DocumentProperty
    {
        private readonly PowerPointPresentation presentation;
        private readonly CustomDocumentProperty property;

        internal PowerPointProperty(PowerPointPresentation presentation, CustomDocumentProperty property)
        {
            this.presentation = presentation;
            this.property = property;
        }

        public string Name => property.Name?.Value;

        public object Value
        {
            get
            {
                var value = property.FirstChild;
                switch (value)
                {
                    case VTBool b: return b.Text == "1" || string.Equals(b.Text, "true", StringComparison.OrdinalIgnoreCase);
                    case VTInt32 i: return int.Parse(i.Text);
                    case VTDouble d: return double.Parse(d.Text, System.Globalization.CultureInfo.InvariantCulture);
                    case VTFileTime t: return DateTime.Parse(t.Text, System.Globalization.CultureInfo.InvariantCulture);
                    default: return value?.InnerText;
                }
            }
            set
            {
                property.RemoveAllChildren();
                property.AppendChild<OpenXmlElement>(
                    value is bool b ? new VTBool(b ? "true" : "false")
                    : value is int i ? new VTInt32(i.ToString())
                    : value is double d ? new VTDouble(d.ToString(System.Globalization.CultureInfo.InvariantCulture))
                    : value is DateTime t ? new VTFileTime(t.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ"))
                    : (OpenXmlElement)new VTLPWSTR(Convert.ToString(value)));
                presentation.MarkChanged();
            }
        }
    }

    /// <summary>
    /// A server column of the "properties" custom XML part (its documentManagement child).
    /// </summary>
    public class PowerPointMetaProperty : MetaProperty
    {
        private readonly PowerPointXmlPart part;
        private readonly XName name;

        internal PowerPointMetaProperty(PowerPointXmlPart part, XName name)
        {
            this.part = part;
            this.name = name;
        }

        public string Name => name.LocalName;

        public object Value
        {
            set
            {
                var root = part.Root;
                var column = root.Element("documentManagement").Element(name);
                column.Attributes().Where(a => a.Name.LocalName == "nil").Remove();
                column.Value = Convert.ToString(value);
                part.Write(root);
            }
        }
    }
}
