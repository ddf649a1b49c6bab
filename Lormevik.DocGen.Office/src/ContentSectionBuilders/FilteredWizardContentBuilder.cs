/*
 * Edits one filtered wizard content section: its name, description, selection rules, a source
 * document library and filter rules built in the embedded dynamicFilter control. InitializePanel
 * must run first, because every later step reads _templateMetadata for the server, site, web, list
 * and the existing sections. Loading an existing section or browsing to a library fills the three
 * library fields, then LoadLibrary reads field lists from SharePoint and hands them to
 * dynamicFilter. GetContentSection validates the form and builds the section, and the Test button
 * runs the current query against the chosen library.
 */
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Office.Dialogs;
using Lormevik.DocGen.Office.Validations;
using Lormevik.DocGen.Office.WSDirectory;
using Lormevik.DocGen.Office.WSSharePoint;
using Lormevik.DocGen.Office.WSUserGroup;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Linq;

namespace Lormevik.DocGen.Office.ContentSectionBuilders {
	public partial class FilteredWizardContentBuilder : UserControl, IContentSectionBuilder {
		#region Private members
		private TemplateMetadata _templateMetadata;
		/// <summary>
		/// Operator choices offered by dynamicFilter; the Value codes, not the localized
		/// DisplayText, are what the filter works with.
		/// </summary>
		private readonly List<DynamicFilterOperator> _filterOperators;
		/// <summary>
		/// Library identity, set by PopulateScreen or BrowseButton_Click; LoadLibrary and the test
		/// query parse the web and list ids as Guids.
		/// </summary>
		private string _sourceLibraryWebId;
		private string _sourceLibraryTitle;
		private string _sourceLibraryId;
		/// <summary>
		/// The section being edited, or null for a new one; DoesNameExist skips it by reference so
		/// a section does not clash with its own name.
		/// </summary>
		private ContentSection _originalContentSection;
		#endregion

		#region Public Properties
		public string ContentSectionName
		{
			// Trimmed on read, so validation, Name and Tag all use "  Sales " as "Sales"; the
			// setter stores text untrimmed.
			get { return SectionNameTextBox.Text.Trim(); }
			set { SectionNameTextBox.Text = value; }
		}
		#endregion

		#region Constructor
		public FilteredWizardContentBuilder()
		{
			InitializeComponent();

			_filterOperators = new List<DynamicFilterOperator>()
				{
					new DynamicFilterOperator() {DisplayText = ResourceManager.GetMessage("Conditions_EqualTo"), Value="Eq"},
					new DynamicFilterOperator() {DisplayText = ResourceManager.GetMessage("Conditions_GreaterThan"), Value="Gt"},
					new DynamicFilterOperator() {DisplayText = ResourceManager.GetMessage("Conditions_GreaterThanOrEqualTo"), Value="Geq"},
					new DynamicFilterOperator() {DisplayText = ResourceManager.GetMessage("Conditions_LessThan"), Value="Lt"},
					new DynamicFilterOperator() {DisplayText = ResourceManager.GetMessage("Conditions_LessThanOrEqualTo"), Value="Leq"},
					new DynamicFilterOperator() {DisplayText = ResourceManager.GetMessage("Conditions_NotEqualTo"), Value="Neq"},
					new DynamicFilterOperator() {DisplayText = ResourceManager.GetMessage("Conditions_StartsWith"), Value="BeginsWith"}
				};
		}
		#endregion

		#region Public Methods
		public void InitializePanel(TemplateMetadata templateMetadata, string currentDocumentName)
		{
			try
			{
				_templateMetadata = templateMetadata;
			}
			catch (Exception ex)
			{
				CommonFunctions.ManageException(ex);
			}
		}

		public void InitializePanel(TemplateMetadata templateMetadata, string currentDocumentName, ContentSection contentSection)
		{
			try
			{
				_templateMetadata = templateMetadata;
				_originalContentSection = contentSection;
				PopulateScreen(contentSection);
			}
			catch (Exception ex)
			{
				CommonFunctions.ManageException(ex);
			}
		}

		public void SetContentSection(ContentSection contentSection)
		{
			// Always throws; an existing section is loaded through the three-argument
			// InitializePanel overload instead.
			throw new NotSupportedException();
		}

		public void SetFocus()
		{
			if (SectionNameTextBox.CanFocus)
				SectionNameTextBox.Focus();
		}


        #endregion

		#region Private Methods
		private void PopulateScreen(ContentSection contentSection)
		{
			var contentSectionTemp = contentSection as Contracts.FilteredWizardContentSection;
			// A null section or one of another type leaves the screen blank without error.
			if (contentSectionTemp == null) return;
			SectionNameTextBox.Text = contentSectionTemp.Name;
			DescriptionTextBox.Text = contentSectionTemp.Description;
			MustContainOneCheckBox.Checked = contentSectionTemp.MustContainOneSelection;
			CanContainMultipleCheckbox.Checked = contentSectionTemp.CanContainMultipleSelection;
			_sourceLibraryWebId = contentSectionTemp.SourceLibraryWebId;
			_sourceLibraryId = contentSectionTemp.SourceLibraryId;
			_sourceLibraryTitle = contentSectionTemp.SourceLibraryTitle;
			// Passing the saved rules restores the filter; if either library id is empty,
			// LoadLibrary returns and the rules are not shown.
			LoadLibrary(contentSectionTemp.Rules);
		}

		public ContentSection GetContentSection()
		{
			try
			{
				ValidateContentSection();

				// The parent form must be a ContentSectionBuilder; a null Parent or other form
				// type throws, which the catch below turns into a null result like a validation
				// failure. Tag is "STID_" plus the trimmed name, e.g. "STID_Sales".
				var contentSection = new Contracts.FilteredWizardContentSection
				{
					Name = ContentSectionName,
					Type = "CCSWIZFIL",
					Tag = "STID_"+ContentSectionName,
					Description = DescriptionTextBox.Text,
					MustContainOneSelection = MustContainOneCheckBox.Checked,
					CanContainMultipleSelection = CanContainMultipleCheckbox.Checked,
					SourceLibraryWebId = _sourceLibraryWebId,
					SourceLibraryTitle = _sourceLibraryTitle,
					SourceLibraryId = _sourceLibraryId,
					Rules = dynamicFilter.GetRules(),
					CamlQuery = dynamicFilter.GetCamlQuery(true),
					Refresh = (Parent.FindForm() as ContentSectionBuilder).CanRefresh,
                    Lock = (Parent.FindForm() as ContentSectionBuilder).CanLock,
                    UsePublished = (Parent.FindForm() as ContentSectionBuilder).UsePublished
				};

				return contentSection;
			}
			catch (Exception ex)
			{
				CommonFunctions.ManageException(ex);
			}
			// Null tells the caller that validation or building failed; the message was already
			// shown by ManageException.
			return null;
		}

		private void ValidateContentSection()
		{
			// Checks run in order: empty, duplicate, longer than 48 characters, then friendly-name
			// rules, so a 49-character duplicate reports the duplicate.
			if (string.IsNullOrEmpty(ContentSectionName))
				throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyContentSectionName"));
			if (DoesNameExist())
				throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationDuplicateContentSection"));
			if (ContentSectionName.Length > 48)
				throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationLongContentSectionName"));
			var valResult = Validation.ValidateFriendlyName(ContentSectionName);
			if (valResult.Messages.Count > 0)
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationIllegalContentSectionName") + Environment.NewLine + valResult); 
		}

		private bool DoesNameExist()
		{
			foreach (ContentSection contentSection in _templateMetadata.Properties.ContentDefinition.Sections)
			{
				// Only CCSMULTIPLE and CCSWIZFIL sections compete for names, compared with
				// case-sensitive string equality, so "Sales" and "sales" do not clash.
				if (contentSection != _originalContentSection && (contentSection.Type == "CCSMULTIPLE" || contentSection.Type == "CCSWIZFIL") && contentSection.Name == ContentSectionName)
					return true;
			}
			return false;
		}
        #endregion

        #region Control Events
        private void BrowseButton_Click(object sender, EventArgs e)
		{
			var selectList = new SelectList();
			selectList.LoadSiteLists(_templateMetadata, false, "DocumentLibrary", false, true, false);
			// Cancelling keeps the previously chosen library and its filter.
			if (selectList.ShowDialog() != DialogResult.OK) return;
			_sourceLibraryWebId = selectList.SelectedWebId;
			_sourceLibraryTitle = selectList.SelectedListTitle;
			_sourceLibraryId = selectList.SelectedListId;
			// Null rules start the filter empty for the newly chosen library.
			LoadLibrary(null);
		}

		private void LoadLibrary(List<DynamicFilterRule> rules)
		{
			// Without both ids nothing loads and the Test button keeps its designer-set disabled
			// state.
			if (string.IsNullOrEmpty(_sourceLibraryWebId) || string.IsNullOrEmpty(_sourceLibraryId)) return;

			SourceLibraryTextBox.Text = _sourceLibraryTitle;
			btnTestFilter.Enabled = true;
			var sharePoint = ServiceManager.GetSharePointService(_templateMetadata.ServerUrl);
			// Each field is a string array read as [0] internal name, [1] display name, [2] type;
			// these source library fields are the first argument to InitializeFilter.
			var listFields = sharePoint.GetSharePointListFieldsInfo(_templateMetadata.SiteId, new Guid(_sourceLibraryWebId), new Guid(_sourceLibraryId), false, true, false, System.Globalization.CultureInfo.CurrentCulture.LCID);
			RenameDocumentField(listFields);
			// Sorting happens after the rename, so the relabelled document field sorts under
			// "Name".
			var sourceFilterFields = listFields.Select(fld => new DynamicFilterField { FieldName = fld[0], FieldType = fld[2], FriendlyName = fld[1] })
					.OrderBy(x => x.FriendlyName).ToList();
			// Fields of the template's own list, fetched with a different last flag, are passed as
			// InitializeFilter's third argument.
			var listFields2 = sharePoint.GetSharePointListFieldsInfo(_templateMetadata.SiteId, _templateMetadata.WebId, _templateMetadata.ListId, false, true, true, System.Globalization.CultureInfo.CurrentCulture.LCID);
			RenameDocumentField(listFields2);
			var filterFields = listFields2.Select(fld => new DynamicFilterField { FieldName = fld[0], FieldType = fld[2], FriendlyName = fld[1] })
                .OrderBy(x => x.FriendlyName).ToList();
			dynamicFilter.InitializeFilter(sourceFilterFields, _filterOperators, filterFields, rules);
		}

		private void btnTestFilter_Click(object sender, EventArgs e)
		{
			try
			{
				// Same query text that GetContentSection saves, so the test matches what will be
				// stored.
				var queryCAML = dynamicFilter.GetCamlQuery(true);
				var sharePoint = ServiceManager.GetSharePointService(_templateMetadata.ServerUrl);
				byte[] cbInputValues = null;
				// Only a query containing "@" prompts for input values; otherwise null input bytes
				// are sent.
				if (queryCAML.Contains("@"))
				{
					var inputValues = GetTestInputValues();
					cbInputValues = Contracts.Serialiser.SerializeToByteArray(inputValues);
				}
				var items = sharePoint.GetListItemsForQuery(_templateMetadata.SiteId, new Guid(_sourceLibraryWebId), new Guid(_sourceLibraryId), null, queryCAML, cbInputValues, 100);
				var resultsForm = new ResultsList();
				// Each returned item is listed by its Name and Title.
				resultsForm.ShowResults(items.Select(x => new ResultItem(x.Name, x.Title)));
			}
			catch (Exception ex)
			{
				CommonFunctions.ManageException(ex);
			}
		}

		private List<EngineTag> GetTestInputValues()
		{
			var testInputValues = new List<EngineTag>();
			var sharePoint = ServiceManager.GetSharePointService(_templateMetadata.ServerUrl);
			var listFields = sharePoint.GetSharePointListFieldsInfo(_templateMetadata.SiteId, _templateMetadata.WebId, _templateMetadata.ListId, false, true, true, System.Globalization.CultureInfo.CurrentCulture.LCID);
			// An empty field list returns an empty list without showing the dialog; cancelling or
			// null InputFields returns null.
			if (listFields.Length == 0) return testInputValues;
			using (var frm = new SelectListItem(_templateMetadata, listFields))
			{
				if (frm.ShowDialog() != DialogResult.OK) return null;
				if (frm.InputFields == null) return null;
				foreach (var field in listFields)
				{
					// The field's type string [2] is mapped to a .NET type name, and each entered
					// value is converted to it; a missing value stays null. E.g. a field of type
					// "Number" has its entered text converted to that mapped type.
					var type = Type.GetType(Tools.GetXMLDataType(field[2]));
					var val = frm.InputFields[field[0]];
					testInputValues.Add(new EngineTag { TagName = field[0], DataType = field[2], TagValue = val == null ? null : Convert.ChangeType(val, type) });
				}
			}
			return testInputValues;
		}

		private void label7_DoubleClick(object sender, EventArgs e)
		{
			// Double-clicking the Source Library label shows the query text, reformatted with
			// indentation by XDocument when it is not empty.
			var str = dynamicFilter.GetCamlQuery(false);
			if (!string.IsNullOrEmpty(str)) str = XDocument.Parse(str).ToString();
			MessageBox.Show(str);
		}

		private void RenameDocumentField(IEnumerable<string[]> fields)
		{
			// Only the first FileLeafRef field labelled "Document" is relabelled, in place, so the
			// caller's arrays see "Name".
			var fileLeafRef = fields.FirstOrDefault(fld => fld[0] == "FileLeafRef" && fld[1] == "Document");
			if (fileLeafRef != null) fileLeafRef[1] = "Name";
        }


        #endregion
	}
}
