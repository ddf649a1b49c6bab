using System.Collections.Generic;

namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// A class made of SharePoint template library constants
	/// </summary>
	public class TemplateLibrary
	{
		/// <summary>
		/// The display name for the Template Library list.
		/// </summary>
		public const string DisplayName = "Template Gallery";

		/// <summary>
		/// The list name for the Template Library List. No underscores or spaces
		/// </summary>
		public const string Name = "LormevikTemplates";

		/// <summary>
		/// The field name for the associated list id
		/// </summary>
		public const string ListIDField = "ListId";

		/// <summary>
		/// The field name for the tags definition
		/// </summary>
		public const string TagsDefinitionField = "TagsDefinition";

		/// <summary>
		/// The field name for the conditions definition
		/// </summary>
		public const string ConditionDefinitionField = "ConditionsDefinition";

		/// <summary>
		/// The field name for the content definition
		/// </summary>
		public const string ContentDefinitionField = "ContentDefinition";

		/// <summary>
		/// The field name for the properties definition
		/// </summary>
		public const string PropertiesDefinitionField = "PropertiesDefinition";

		/// <summary>
		/// Description
		/// </summary>
		public const string DescriptionField = "Description";

		/// <summary>
		/// StartOnAdd Property
		/// </summary>
		public const string StartOnAddField = "StartOnAdd";

		/// <summary>
		/// StartOnUpdate Property
		/// </summary>
		public const string StartOnUpdateField = "StartOnUpdate";

		/// <summary>
		/// StartManual Property
		/// </summary>
		public const string StartManualField = "StartManual";

		/// <summary>
		/// RemoteTemplate Property
		/// </summary>
		public const string RemoteTemplateField = "RemoteTemplate";

		/// <summary>
		/// Title Name
		/// </summary>
		public const string Title = "Name";

		/// <summary>
		/// Id name
		/// </summary>
		public const string Id = "ID";
	}
}
