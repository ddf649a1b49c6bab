namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// Out of the box Content Section Types
	/// </summary>
	public class ContentSectionType
	{
		/// <summary>
		/// Content section type for Word Document Generation
		/// </summary>
		public const string WordDocument = "CCSDOC";

		/// <summary>
		/// Content section type for Docment Generation with Dynamic Tables
		/// </summary>
		public const string DynamicWordDocument = "DCCSDOC";

		/// <summary>
		/// Content section type for Excel Generation
		/// </summary>
		public const string ExcelObject = "CCSEXCEL";

		/// <summary>
		/// Content section type for Slide Generation
		/// </summary>
		public const string Presentation = "CCSPPT";

		/// <summary>
		/// Content section type for Document Generation with Sub Templates
		/// </summary>
		public const string Template = "CCSTEMPLATE";

		/// <summary>
		/// Content section type for HTML Document
		/// </summary>
		public const string HtmlDocument = "CCSHTML";

		/// <summary>
		/// Content section type for Rtf Document
		/// </summary>
		public const string RtfDocument = "CCSRTF";

		/// <summary>
		/// Content section type for Multipe Documents Generation
		/// </summary>
		public const string MultipleDocuments = "CCSMULTIPLE";

		/// <summary>
		/// Content section type for Guided Cart Content Section
		/// </summary>
		public const string GuidedCart = "CCSGUIDEDCART";

        /// <summary>
        /// Content section type for static wizard content
		/// </summary>
		public const string WizardStatic = "CCSWIZSTA";

        /// <summary>
        /// Content section type for filtered wizard content
		/// </summary>
		public const string WizardFiltered = "CCSWIZFIL";

        /// <summary>
        /// Content section type for supporting docuemnt wizards
		/// </summary>
        public const string WizardSupporting = "CCSWIZSUP";

	}

	/// <summary>
	/// Out of the box Content Section Types for export feature. These are the correspondent names of the constants in <see cref="ContentSectionType"/>
	/// </summary>
	public class ExportContentSectionType
	{
		/// <summary>
		/// Content section type for Word Document Generation
		/// </summary>
		public const string WordContentSection = "Word Content Section";

		/// <summary>
		/// Content section type for Slide Generation
		/// </summary>
		public const string PresentationContentSection = "Presentation Content Section";

		/// <summary>
		/// Content section type for Document Generation with Sub Templates
		/// </summary>
		public const string TemplateContentSection = "Template Content Section";

		/// <summary>
		/// Content section type for Guided Cart Content Section
		/// </summary>
		public const string GuidedCartContentSection = "Guided Cart Content Section";

        /// <summary>
        /// Content section type for Static Wizard Content Section
        /// </summary>
        public const string WizardStaticContentSection = "Static Wizard Content Section";

        /// <summary>
        /// Content section type for Filtered Wizard Content Section
        /// </summary>
        public const string WizardFilteredContentSection = "Filtered Wizard Content Section";

        /// <summary>
        /// Content section type for Supporting Documents Wizard Content Section
        /// </summary>
        public const string WizardSupportingContentSection = "Supporting Wizard Content Section";
	}
}
