/*
 * A WinForms panel for creating or editing a multiple-documents content section, which is stitched
 * either through the API or through a multi-value lookup field. Both InitializePanel overloads
 * fill the lookup combo box from ListFields, the editing overload then loads the saved section,
 * and both finish with CheckAvailableFunctions, which restricts the stitch types by license
 * edition and startup type. GetContentSection validates the entries and then builds a new
 * MultipleDocumentsContentSection from the controls. ListFields and TemplateContentDefinition must
 * be set beforehand, since BindLookupFields and DoesNameExist read them. Errors during
 * initialization are shown to the user instead of being rethrown.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevComponents.DotNetBar;
using Lormevik.DocGen.Contracts;
using Lormevik.Generation.Common;
using static Lormevik.Generation.Common.Enumerations;
using Lormevik.SystemFramework.Exceptions;
using ResourceManager = Lormevik.Generation.Common.ResourceManager;

namespace Lormevik.DocGen.Office.ContentSectionBuilders
{
    public partial class MultipleDocumentsContentBuilder : UserControl, IContentSectionBuilder
    {
        /// <summary>
        /// Set only by PopulateScreen, so for a new section it stays null; the trimmed text box
        /// value can never equal null, so a new section's name is always checked.
        /// </summary>
        private string _originalContentSectionName;

        public MultipleDocumentsContentBuilder()
        {
            InitializeComponent();
        }

        #region IContentSectionBuilder Members

        /// <summary>
        /// Used for a new section: nothing is loaded, and the refresh box takes its default from
        /// the template's RefreshDataTags property.
        /// </summary>
        public void InitializePanel(TemplateMetadata templateMetadata, string currentDocumentName)
        {
            try
            {
                BindLookupFields();

                AllowRefreshCheckBox.Checked = Convert.ToBoolean(templateMetadata.Properties.PropertiesDefinition.RefreshDataTags);
                                
                // Runs last, so the license and startup-type limits override the designer default,
                // where the API button is checked.
                CheckAvailableFunctions(templateMetadata);
            }
            catch (SoapException ex)
            {
                // The specific exception types are caught before Exception; a general failure is
                // reported as a system error, and the panel stays open with whatever was filled in
                // before the throw.
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        public void InitializePanel(TemplateMetadata templateMetadata, string currentDocumentName, ContentSection contentSection)
        {
            try
            {
                // The combo box must be filled before PopulateScreen, or FindStringExact has no items
                // to match and the saved lookup field is not selected.
                BindLookupFields();
                                
                PopulateScreen(contentSection);
                
                // Runs after PopulateScreen, so the license and startup-type limits can override
                // the saved stitch type.
                CheckAvailableFunctions(templateMetadata);             
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
                         
        }

        /// <summary>
        /// Throws LormevikValidationException when the entries are invalid, before any section is
        /// built.
        /// </summary>
        public ContentSection GetContentSection()
        {
            ValidateContentSection();

            // The tag is the trimmed name with a prefix, so "Orders" gives "STID_Orders";
            // DoesNameExist matches on the same "CCSMULTIPLE" type.
            MultipleDocumentsContentSection multiDocumentSection = new MultipleDocumentsContentSection
            {
                Type = "CCSMULTIPLE",
                Name = ContentSectionName,
                Tag = "STID_" + ContentSectionName
            };

            // The lookup name, lock and refresh values are set only for lookup stitching; an API
            // section leaves them at the section's defaults.
            if (LookupFieldRadioButton.Checked)
            {
                multiDocumentSection.StitchType = StitchTypeDocGen.LOOKUPMULTIPLE;
                // With DropDownList style, Text is the selected row's DisplayName, not its Name
                // value.
                multiDocumentSection.LookupFieldName = LookupFieldComboBox.Text;
                multiDocumentSection.Lock = AllowLockCheckBox.Checked;
                multiDocumentSection.Refresh = AllowRefreshCheckBox.Checked;
            }
            else
            {
                multiDocumentSection.StitchType = StitchTypeDocGen.API;                
            }

            return multiDocumentSection;
        }

        public void SetContentSection(ContentSection contentSection)
        {
        }

        public string ContentSectionName
        {
            get
            {
                // The setter stores the value as given, but reads are trimmed, so "  Orders " is
                // read back and validated as "Orders".
                return StitchNameTextBox.Text.Trim();
            }
            set
            {
                StitchNameTextBox.Text = value;
            }
        }

        /// <summary>
        /// Each row is read as name at index 0, display name at 1 and field type at 2, so every row
        /// needs at least three entries.
        /// </summary>
        public string[][] ListFields { get; set; }

        public TemplateContentDefinition TemplateContentDefinition { get; set; }

        public void SetFocus()
        {
            if (StitchNameTextBox.CanFocus)
            {
                StitchNameTextBox.Focus();
            }
        }

        #endregion

        /// <summary>
        /// The two checks run in order, so when the startup type is API, the second block decides
        /// which button ends up checked.
        /// </summary>
        private void CheckAvailableFunctions(TemplateMetadata templateMetadata)
        {
            License license = CommonFunctions.GetCurrentLicense(templateMetadata.ServerUrl);
            // Any edition other than ENTERPRISE or TRIAL, or a PROPERTIES startup, removes API
            // stitching and forces lookup stitching.
            if ((license.Edition != "ENTERPRISE" && license.Edition != "TRIAL") || templateMetadata.Properties.StartupType == StartupType.PROPERTIES)
            {
                // Each change to a radio button's Checked raises StitchType_CheckedChanged, which
                // keeps the lookup group box's enabled state in step.
                APIRadioButton.Checked = false;
                APIRadioButton.Enabled = false;
                LookupFieldRadioButton.Checked = true;
            }

            if (templateMetadata.Properties.StartupType == StartupType.API)
            {
                LookupFieldRadioButton.Checked = false;
                LookupFieldRadioButton.Enabled = false;
                APIRadioButton.Checked = true;
            }
        }

        /// <summary>
        /// Builds a fresh table on each call and makes it the data source; with no "LookupMulti"
        /// fields, the combo box is empty and lookup stitching cannot pass validation.
        /// </summary>
        private void BindLookupFields()
        {
            DataTable lookupFieldsTable = new DataTable();

            lookupFieldsTable.Columns.Add("Name");
            lookupFieldsTable.Columns.Add("DisplayName");

            for (int i = 0; i < ListFields.Length; i++)
            {
                if (ListFields[i][2] == "LookupMulti")
                {
                    lookupFieldsTable.Rows.Add(ListFields[i][0], ListFields[i][1]);
                }
            }

            LookupFieldComboBox.DataSource = lookupFieldsTable;
            LookupFieldComboBox.DisplayMember = "DisplayName";
            LookupFieldComboBox.ValueMember = "Name";
        }

        /// <summary>
        /// A null section, or a section of another type, falls back to API stitching, and the other
        /// controls are left as they were.
        /// </summary>
        private void PopulateScreen(ContentSection contentSection)
        {
            MultipleDocumentsContentSection multiDocumentSection = contentSection as MultipleDocumentsContentSection;
            
            if (multiDocumentSection != null && multiDocumentSection.StitchType == StitchTypeDocGen.LOOKUPMULTIPLE)
            {
                LookupFieldRadioButton.Checked = true;
            }
            else
            {
                APIRadioButton.Checked = true;
            }

            if (multiDocumentSection != null)
            {
                // The saved name is the combo box's Text, which is the display name, so it is
                // matched against DisplayName. FindStringExact matches the first item equal to
                // it, and returns -1 when none does, which leaves nothing selected.
                LookupFieldComboBox.SelectedIndex = LookupFieldComboBox.FindStringExact(multiDocumentSection.LookupFieldName);
                // Setting Lock raises AllowLockCheckBox_CheckedChanged, which copies Lock into
                // Refresh, so Refresh has to be assigned afterwards; with Lock true and Refresh
                // false, the handler sets Refresh true and the next line restores false.
                AllowLockCheckBox.Checked = multiDocumentSection.Lock;
                AllowRefreshCheckBox.Checked = multiDocumentSection.Refresh;
                ContentSectionName = multiDocumentSection.Name;
                // Remembering the loaded name lets an unchanged name skip the name checks, so
                // re-saving a section does not match itself in DoesNameExist.
                _originalContentSectionName = multiDocumentSection.Name;
            }
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure is thrown, so a missing lookup field
        /// is reported before any name problem.
        /// </summary>
        private void ValidateContentSection()
        {

            if (LookupFieldRadioButton.Checked == true && LookupFieldComboBox.SelectedIndex == -1)
            {
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationNoLookupField", CultureInfo.CurrentCulture));
            }

            // Only need to perform validations on content section name during add or update, since we're dealing with a new content section.
            if (ContentSectionName == _originalContentSectionName)
            {
                return;
            }

            // A name of only spaces trims to empty and is rejected here.
            if (string.IsNullOrEmpty(ContentSectionName))
            {
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyStitchName", CultureInfo.CurrentCulture));
            }

            // The duplicate check runs before the length and friendly-name checks, so a long
            // duplicate name is reported as a duplicate.
            if (DoesNameExist())
            {
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationDuplicateStitch", CultureInfo.CurrentCulture));
            }
            
            // Stitch name can't be more than 48 characters
            if (ContentSectionName.Length > 48)
            {
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationLongStitchName", CultureInfo.CurrentCulture));
            }

            // Validate that the content section name is a valid friendly name
            ValidationResult validationResult = Validation.ValidateFriendlyName(ContentSectionName);
            if (validationResult.Messages.Count > 0)
            {
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationIllegalContentSectionName", CultureInfo.CurrentCulture) + Environment.NewLine + validationResult);
            }
        }

        /// <summary>
        /// The comparison is ordinal and case-sensitive, and only sections of type "CCSMULTIPLE"
        /// are compared, so "orders" does not clash with "Orders".
        /// </summary>
        private bool DoesNameExist()
        {
            foreach (ContentSection section in TemplateContentDefinition.Sections)
            {
                if (section.Type == "CCSMULTIPLE" && section.Name == ContentSectionName)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Both radio buttons share this handler, and it reads only the lookup button, so the
        /// outcome is the same whichever button raised it.
        /// </summary>
        private void StitchType_CheckedChanged(object sender, EventArgs e)
        {
            LookupStitchGroupBox.Enabled = LookupFieldRadioButton.Checked;
        }

        /// <summary>
        /// Refresh follows Lock in both its enabled state and its checked state, so clearing Lock
        /// also clears and disables Refresh.
        /// </summary>
        private void AllowLockCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            AllowRefreshCheckBox.Enabled = AllowLockCheckBox.Checked;
            AllowRefreshCheckBox.Checked = AllowLockCheckBox.Checked;
        }
    }
}
