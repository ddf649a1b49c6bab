namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// A class to store the template creation properties
	/// </summary>
	public class TemplateCreationProperties
	{
		/// <summary>
		/// The location folder path property
		/// </summary>
		public const string LocationFolderPath = "LocationFolderPath";

		/// <summary>
		/// The template name property
		/// </summary>
		public const string TemplateName = "TemplateName";

		/// <summary>
		/// The document content property
		/// </summary>
		public const string DocumentContent = "DocumentContent";

		/// <summary>
		/// The base template proeprty
		/// </summary>
		public const string BaseTemplate = "BaseTemplate";

		/// <summary>
		/// The is published property
		/// </summary>
		public const string IsPublished = "IsPublished";

		/// <summary>
		/// The associated list id property
		/// </summary>
		public const string AssociatedListId = "AssociatedListId";

		/// <summary>
		/// The update templates property
		/// </summary>
		public const string UpdateTemplates = "UpdateTemplates";
	}
}
