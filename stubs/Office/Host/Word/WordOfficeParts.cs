// Stand-in for Office's custom XML parts, custom document properties and content-type properties of a Word document.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.Core;

namespace OfficeHost.Word
{
    /// <summary>The document's custom XML parts; written to the file on save.</summary>
    public class WordXmlParts : CustomXMLParts
    {
        readonly WordDocument _document;
        internal readonly List<WordXmlPart> Parts = new List<WordXmlPart>();

        internal WordXmlParts(WordDocument document)
        {
            _document = document;
        }

        public CustomXMLPart Add(string XML, object SchemaCollection)
        {
            var part = new WordXmlPart(this, "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}", XML);
            Parts.Add(part);
            Changed();
            return part;
        }

        /// <summary>Enumerates a copy, so a part may be deleted while the parts are walked.</summary>
        public IEnumerator GetEnumerator()
        {
            return Parts.ToList().GetEnumerator();
        }

        internal void Changed()
        {
            _document.Saved = false;
            _document.Version++;
        }
    }

    public class WordXmlPart : CustomXMLPart
    {
        readonly WordXmlParts _parts;
        string _xml;

        internal WordXmlPart(WordXmlParts parts, string id, string xml)
        {
            _parts = parts;
            Id = id;
            LoadXML(xml);
        }

        public string Id { get; }

        public string XML => _xml;

        public CustomXMLNode DocumentElement => new WordXmlNode(Root.Name.LocalName);

        internal XElement Root { get; private set; }

        public void LoadXML(string XML)
        {
            Root = XDocument.Parse(XML).Root;
            _xml = XML;
            _parts.Changed();
        }

        public void Delete()
        {
            _parts.Parts.Remove(this);
            _parts.Changed();
        }
    }

    public class WordXmlNode : CustomXMLNode
    {
        internal WordXmlNode(string baseName)
        {
            BaseName = baseName;
        }

        public string BaseName { get; }
    }

    /// <summary>The custom document properties (docProps/custom.xml): name, value and its type.</summary>
    public class WordDocumentProperties : DocumentProperties
    {
        readonly WordDocument _document;
        internal readonly List<WordDocumentProperty> Items = new List<WordDocumentProperty>();

        internal WordDocumentProperties(WordDocument document)
        {
            _document = document;
        }

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        internal void Changed()
        {
            _document.Saved = false;
            _document.Version++;
        }
    }

    public class WordDocumentProperty : DocumentProperty
    {
        readonly WordDocumentProperties _owner;
        object _value;

        internal WordDocumentProperty(WordDocumentProperties owner, string name, object value)
        {
            _owner = owner;
            Name = name;
            _value = value;
        }

        public string Name { get; }

        public object Value
        {
            get { return _value; }
            set { _value = value; _owner.Changed(); }
        }
    }

    /// <summary>
    /// The server's content-type properties: the fields of the "properties" custom XML part
    /// (documentManagement); setting a value rewrites that part.
    /// </summary>
    public class WordMetaProperties : MetaProperties
    {
        readonly WordXmlParts _parts;

        internal WordMetaProperties(WordXmlParts parts)
        {
            _parts = parts;
        }

        public IEnumerator GetEnumerator()
        {
            var part = _parts.Parts.FirstOrDefault(p => p.Root.Name.LocalName == "properties");
            var fields = part?.Root.Elements().FirstOrDefault(e => e.Name.LocalName == "documentManagement")?.Elements() ?? Enumerable.Empty<XElement>();
            return fields.Select(f => new WordMetaProperty(part, f.Name)).ToList().GetEnumerator();
        }
    }

    public class WordMetaProperty : MetaProperty
    {
        readonly WordXmlPart _part;
        readonly XName _field;

        internal WordMetaProperty(WordXmlPart part, XName field)
        {
            _part = part;
            _field = field;
        }

        public string Name => _field.LocalName;

        public object Value
        {
            set
            {
                var root = new XElement(_part.Root);
                root.Elements().First(e => e.Name.LocalName == "documentManagement").Element(_field).Value = Convert.ToString(value);
                _part.LoadXML(root.ToString(SaveOptions.DisableFormatting));
            }
        }
    }
}
