using System;
using System.Collections.Generic;
using System.Xml.Serialization;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// Search criteria sent as XML; each collection is created empty in the constructor, so the
    /// Selected* getters can iterate without null checks after default construction.
    /// </summary>
    [Serializable]
    public class BreezeSearchFilters
    {
        public BreezeSearchFilters()
        {
            FreeSearchText = string.Empty;

            Organisations = new BreezeOrganisations();

            ContentTypes = new BreezeContentTypes();

            Filters = new BreezeFilters();

            FileTypes = new BreezeFileTypes();

            States = new BreezeStates();
        
            // Every new instance starts with a Word file type, so a search built from defaults
            // filters to "*.doc; *.docx" rather than all files.
            var fileTypeWord = new BreezeFileType()
            {
                Name = "Word",
                Value = "*.doc; *.docx"
            };

            FileTypes.FileType.Add(fileTypeWord);
        }

        [XmlElement]
        public string FreeSearchText { get; set; }

        [XmlElement]
        public BreezeOrganisations Organisations { get; set; }

        [XmlElement]
        public BreezeContentTypes ContentTypes { get; set; }

        [XmlElement]
        public BreezeFilters Filters { get; set; }
     
        [XmlElement]
        public BreezeFileTypes FileTypes { get; set; }

        [XmlElement]
        public BreezeStates States { get; set; }

        /// <summary>
        /// Flattens organisations to their Url values in list order; an organisation with no Url
        /// contributes a null entry.
        /// </summary>
        [XmlIgnore]
        public List<string> SelectedWebs
        {
            get
            {
                List<string> selectedWebs = new List<string>();
                foreach (BreezeOrganisation breezeOrganisation in this.Organisations.Organisation)
                {
                    selectedWebs.Add(breezeOrganisation.Url);
                }

                return selectedWebs;
            }
        }

        [XmlIgnore]
        public List<string> SelectedContentTypes
        {
            get
            {
                List<string> selectedContentTypes = new List<string>();
                foreach (BreezeContentType breezeContentType in this.ContentTypes.ContentType)
                {
                    selectedContentTypes.Add(breezeContentType.Name);
                }

                return selectedContentTypes;
            }
        }

        /// <summary>
        /// Yields the pattern strings, such as "*.doc; *.docx", not the display names.
        /// </summary>
        [XmlIgnore]
        public List<string> SelectedFileTypes
        {
            get
            {
                List<string> selectedFileTypes = new List<string>();
                foreach (BreezeFileType breezeFileType in this.FileTypes.FileType)
                {
                    selectedFileTypes.Add(breezeFileType.Value);
                }

                return selectedFileTypes;
            }
        }

        [XmlIgnore]
        public List<string> SelectedStates
        {
            get
            {
                List<string> selectedStates = new List<string>();
                foreach (BreezeState breezeState in this.States.State)
                {
                    selectedStates.Add(breezeState.Value);
                }

                return selectedStates;
            }
        }

    }
}
