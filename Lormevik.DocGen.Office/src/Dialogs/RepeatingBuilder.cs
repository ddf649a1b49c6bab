/*
 * Lets the user pick a table tag as a repeating section and checks the chosen name before
 * accepting it. The section's display name is held in the text box's Text and its key in the same
 * text box's Tag, so the two always travel together. The link opens a SelectTag dialog limited to
 * tables and filtered by ParentTableName, and a confirmed pick overwrites both values. Okay then
 * checks the name for emptiness, for illegal characters and against UsedRepeatingSections, showing
 * an error and returning false on any failure. ParentTableName and UsedRepeatingSections are only
 * read on a link click and in Okay, so they must be set before either happens.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using System.Windows.Forms;
using System.Web.Services.Protocols;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Dialogs;

namespace Lormevik.DocGen.Office.Dialogs
{
    public partial class RepeatingBuilder : DialogParent
    {
        private string _parentTableName = string.Empty;
        public string ParentTableName { get { return _parentTableName; } set { _parentTableName = value; } }

        private List<string> _usedRepeatingSections = new List<string>();
        public List<string> UsedRepeatingSections { get { return _usedRepeatingSections; } set { _usedRepeatingSections = value; } }

        private TemplateMetadata _templateMetadata;

        /// <summary>
        /// Name the dialog opened with, used to exempt an unchanged name from the duplicate check;
        /// stays empty when the first constructor is used, so any non-empty name is checked against
        /// every used section.
        /// </summary>
        private string _currentTableName = string.Empty;

        public RepeatingBuilder(TemplateMetadata templateMetaData)
        {
            InitializeComponent();

            _templateMetadata = templateMetaData;
        }

        /// <summary>
        /// Opens the dialog on an existing section, seeding the text box and the remembered current
        /// name so Okay accepts keeping that name.
        /// </summary>
        public RepeatingBuilder(TemplateMetadata templateMetaData, string tableName, string tableKey)
        {
            InitializeComponent();

            _templateMetadata = templateMetaData;
            _currentTableName = tableName;

            txtTableName.Text = tableName;
            txtTableName.Tag = tableKey;
        }

        public string TableName { get { return txtTableName.Text; } set { txtTableName.Text = value; } }

        /// <summary>
        /// Reads the key from the text box's Tag, which is only filled by the second constructor,
        /// this setter or a confirmed tag pick.
        /// </summary>
        public string TableKey { get { return txtTableName.Tag.ToString(); } set { txtTableName.Tag = value; } }

        private void TableTagLinkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                using (SelectTag frmSelectTag = new SelectTag(_templateMetadata))
                {
                    // Both filters are set before LoadTags so the loaded list already reflects
                    // them.
                    frmSelectTag.TablesOnly = true;
                    frmSelectTag.FilterTag = _parentTableName;
                    frmSelectTag.LoadTags();

                    if (frmSelectTag.ShowDialog() == DialogResult.OK)
                    {
                        // On any result other than OK, the name and key are left unchanged.
                        txtTableName.Text = frmSelectTag.SelectedTag.Value;
                        txtTableName.Tag = frmSelectTag.SelectedTag.Key;
                    }
                }
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException businessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
            }
            catch (LormevikSystemException systemException)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
            }
            catch (LormevikValidationException validationException)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
            }
            catch (Exception systemException)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
            }
        }

        public override bool Okay()
        {
            try
            {
                // Takes the current name out first so it cannot count as a duplicate of itself;
                // this changes the shared list and happens even if validation later fails.
                // Example: used {"Orders","Lines"}, editing "Orders" and typing "Lines" removes
                // "Orders", then "Lines" is found and rejected.
                _usedRepeatingSections.Remove(_currentTableName);

                if (txtTableName.Text == string.Empty)
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyRepeatingTable", CultureInfo.CurrentCulture));

                ValidationResult validationResult = Validation.ValidateFriendlyName(txtTableName.Text);

                if (validationResult.Messages.Count > 0)
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationIllegalCharsRepeatingSectionName", CultureInfo.CurrentCulture) + Environment.NewLine + validationResult.ToString());

                // The inequality lets an unchanged name through even if it appears in the list
                // more than once.
                if (txtTableName.Text != _currentTableName && _usedRepeatingSections.Contains(txtTableName.Text))
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationUsedRepeatSection", CultureInfo.CurrentCulture));
               
                return true;

            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException businessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
            }
            catch (LormevikValidationException validationException)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
            }
            catch (Exception)
            {
            }

            // Every caught exception ends here, including general ones that are swallowed without
            // any message.
            return false;
        }

    }
}
