namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// A class to store the wizard settings list constants
	/// </summary>
	public class WizardSettingsList
	{
		/// <summary>
		/// The display name for the Wizard Settings list.
		/// </summary>
		public const string Name = "WizardSettings";

		/// <summary>
		/// The column name for the template id.
		/// </summary>
		public const string TemplateIdField = "TemplateId";

		/// <summary>
		/// The column name for the item id.
		/// </summary>
		public const string ItemIdField = "ItemId";

		/// <summary>
		/// The column name for the item list id.
		/// </summary>
		public const string ItemListIdField = "ItemListId";

		/// <summary>
		/// The column name for the template version.
		/// </summary>
		public const string TemplateVersionField = "TemplateVersion";

		/// <summary>
		/// The column name for the wizard sections.
		/// </summary>
		public const string WizardSections = "WizardSections";

		/// <summary>
		/// The column name for the wizard documents.
		/// </summary>
		public const string WizardDocuments = "WizardDocuments";

        /// <summary>
        /// The column name for the paused flag.
        /// </summary>
        public const string Paused = "Paused";
	}
}
