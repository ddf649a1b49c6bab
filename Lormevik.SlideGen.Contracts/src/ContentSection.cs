#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Defines Base Object for the Content Section of the Slide Wizard
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(PresentationContentSection))]
    [XmlInclude(typeof(StaticWizardContentSection))]
    [XmlInclude(typeof(FilteredWizardContentSection))]
    [XmlInclude(typeof(TemplateContentSection))]
    [XmlInclude(typeof(WizardContentSectionBase))]
    [XmlInclude(typeof(SupportingWizardContentSection))]
    [XmlInclude(typeof(MultipleDocumentsContentSection))]
    [XmlInclude(typeof(GuidedCartContentSection))]
    public abstract class ContentSection
    {
        /// <summary>
        /// Type of the content (For Filtered Content this would be 'FilteredWizard')
        /// </summary>
        [XmlAttribute]
        public string Type;

        /// <summary>
        /// Name of the Section
        /// </summary>
        public string Name = string.Empty;

        /// <summary>
        /// Unique Identifier
        /// </summary>
        public string Tag = string.Empty;

        /// <summary>
        /// Determines whether or not the section should refresh
        /// </summary>
        public bool Refresh;

        /// <summary>
        /// Determines whether to use 'Published' tags rather than 'Staging' tags when updating the section
        /// </summary>
        public bool UsePublished;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentSection" /> class.
        /// </summary>
        protected ContentSection()
        {
        }
    }
}
