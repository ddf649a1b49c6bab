/*
 * Holds document search criteria in a form XmlSerializer can save: free text plus five wrapper
 * objects, each wrapping one list. The constructor creates every wrapper and list, so the Selected
 * getters can walk them straight away, and it seeds one Word file type. Those XmlIgnore getters
 * flatten each list into plain strings and are rebuilt on every read.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lormevik.DocGen.Contracts
{
    [Serializable]
    public class SearchFilters
    {
        /// <summary>
        /// All five wrappers are created here; if a wrapper is later set to null, the matching
        /// Selected getter throws.
        /// </summary>
        public SearchFilters()
        {
            this.FreeSearchText = string.Empty;
            this.Organisations = new Organisations();
            this.ContentTypes = new ContentTypes();
            this.Filters = new Filters();
            this.FileTypes = new FileTypes();
            this.States = new States();

            // The default entry's Value is the single string "*.doc; *.docx", so SelectedFileTypes
            // starts with one element that holds both patterns.
            FileType fileTypeInstance = new FileType();
            fileTypeInstance.Name = "Word";
            fileTypeInstance.Value = "*.doc; *.docx";
            this.FileTypes.FileType.Add(fileTypeInstance);
        }

        [XmlElement]
        public string FreeSearchText { get; set; }

        [XmlElement]
        public Organisations Organisations { get; set; }

        [XmlElement]
        public ContentTypes ContentTypes { get; set; }

        [XmlElement]
        public Filters Filters { get; set; }

        [XmlElement]
        public FileTypes FileTypes { get; set; }

        [XmlElement]
        public States States { get; set; }

        /// <summary>
        /// A new list is built on each read from every organisation's Url, so adding to the result
        /// leaves the filters unchanged.
        /// </summary>
        [XmlIgnore]
        public List<string> SelectedWebs
        {
            get
            {
                List<string> webs = new List<string>();
                foreach (Organisation web in this.Organisations.Organisation)
                {
                    webs.Add(web.Url);
                }
                return webs;
            }
        }

        [XmlIgnore]
        public List<string> SelectedContentTypes
        {
            get
            {
                List<string> contentTypes = new List<string>();
                foreach (ContentType contentType in this.ContentTypes.ContentType)
                {
                    contentTypes.Add(contentType.Name);
                }
                return contentTypes;
            }
        }

        /// <summary>
        /// Reads Value, not Name, so each entry is the pattern text.
        /// </summary>
        [XmlIgnore]
        public List<string> SelectedFileTypes
        {
            get
            {
                List<string> fileTypes = new List<string>();
                foreach (FileType fileType in this.FileTypes.FileType)
                {
                    fileTypes.Add(fileType.Value);
                }
                return fileTypes;
            }
        }

        [XmlIgnore]
        public List<string> SelectedStates
        {
            get
            {
                List<string> states = new List<string>();
                foreach (State state in this.States.State)
                {
                    states.Add(state.Value);
                }
                return states;
            }
        }
    }

    [Serializable]
    public class Organisations
    {
        public Organisations()
        {
            this.Organisation = new List<Organisation>();
        }

        /// <summary>
        /// XmlElement on a list writes each item as its own Organisation element directly inside
        /// Organisations, with no extra array element; the other wrappers work the same way.
        /// </summary>
        [XmlElement]
        public List<Organisation> Organisation { get; set; }
    }


    [Serializable]
    public class Organisation
    {
        [XmlAttribute]
        public string Url { get; set; }
    }


    [Serializable]
    public class ContentTypes
    {
        public ContentTypes()
        {
            this.ContentType = new List<ContentType>();
        }

        [XmlElement]
        public List<ContentType> ContentType { get; set; }
    }


    [Serializable]
    public class ContentType
    {
        [XmlAttribute]
        public string Name { get; set; }
    }

    [Serializable]
    public class FileTypes
    {
        public FileTypes()
        {
            this.FileType = new List<FileType>();
        }

        [XmlElement]
        public List<FileType> FileType { get; set; }
    }

    [Serializable]
    public class FileType
    {
        [XmlAttribute]
        public string Value { get; set; }

        /// <summary>
        /// Name is XmlIgnore, so after a load Name is null; the concatenation treats null as empty
        /// and gives " (*.doc; *.docx)" instead of "Word (*.doc; *.docx)".
        /// </summary>
        [XmlIgnore]
        public string DisplayText
        {
            get
            {
                return Name + " (" + Value + ")";
            }
        }

        [XmlIgnore]
        public string Name { get; set; }
    }


    [Serializable]
    public class States
    {
        public States()
        {
            this.State = new List<State>();
        }
        [XmlElement]
        public List<State> State { get; set; }
    }


    [Serializable]
    public class State
    {
        [XmlAttribute]
        public string Value { get; set; }
    }

    [Serializable]
    public class Filters
    {
        public Filters()
        {
            this.Field = new List<QField>();
        }

        [XmlElement]
        public List<QField> Field { get; set; }
    }

    [Serializable]
    public class QField
    {
        public QField()
        {
            this.Value = new List<string>();
        }

        /// <summary>
        /// Name is written as an attribute, and each string in Value becomes its own Value element.
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        [XmlElement]
        public List<string> Value { get; set; }
    }

    [Serializable]
    public class QFieldValue
    {
        public string FieldValue { get; set; }
    }
}
