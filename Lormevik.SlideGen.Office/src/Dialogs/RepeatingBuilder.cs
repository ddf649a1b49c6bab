/*
 * A dialog in which the user names a repeating table section, either by typing into txtTableName
 * or by choosing a table from a SelectTag dialog opened by the link button. The section's name
 * lives in the text box's Text and its key in the text box's Tag, so the two are always read and
 * written as a pair. Callers set ParentTableName, which limits the tag dialog, and
 * UsedRepeatingSections, which Okay checks against. Okay rejects an empty name, a name already
 * taken by another section, and a name that fails friendly-name validation; it shows the error and
 * returns false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lormevik.SlideGen.Dialogs;
using Lormevik.SlideGen.Office;
using Lormevik.SlideGen.Office.Dialogs;
using Lormevik.Generation.Common;

namespace Lormevik.SlideGen.Office.Dialogs
{
    /// <summary>
    /// Represents the SectionLabelExpression-Builder form.
    /// </summary>
    public partial class RepeatingBuilder : DialogParent
    {
        #region Private Members
        /// <summary>
        /// Hold the Parent TableName
        /// </summary>
        private string _parentTableName = string.Empty;
        /// <summary>
        /// Hold a list of Repeating Table Sections defined in the PowerPoint.
        /// </summary>
        private List<string> _usedRepeatingSections = new List<string>();

        /// <summary>
        /// Holds the CurrentTableName
        /// </summary>
        private string _currentTableName = string.Empty;

        /// <summary>
        /// Templatemetadata Object
        /// </summary>
        private TemplateMetadata _templateMetadata;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates a new instance of RepeatingBuilder
        /// </summary>
        public RepeatingBuilder(TemplateMetadata templateMetaData)
        {
            // InitializeComponent must run first because it creates txtTableName, which the other
            // constructor writes to straight after.
            InitializeComponent();
            _templateMetadata = templateMetaData;
        }

        /// <summary>
        /// Creates a new instance of RepeatingBuilder
        /// </summary>
        public RepeatingBuilder(TemplateMetadata templateMetaData, string tableName, string tableKey)
        {
            // Used when an existing section is edited; _currentTableName remembers the name it
            // had, so Okay can accept that name again.
            InitializeComponent();
            _templateMetadata = templateMetaData;
            _currentTableName = tableName;
            txtTableName.Text = tableName;
            txtTableName.Tag = tableKey;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the table name in the TextBox
        /// </summary>
        public string TableName
        {
            get { return txtTableName.Text; }
            set { txtTableName.Text = value; }
        }

        /// <summary>
        /// Gets or sets the table key of the TextBox
        /// </summary>
        public string TableKey
        {
            // Tag is set only by the second constructor, this setter or an OK in the tag dialog,
            // so read TableKey only after one of those has happened.
            get { return txtTableName.Tag.ToString(); }
            set { txtTableName.Tag = value; }
        }

        /// <summary>
        /// Gets or sets the parent table name. 
        /// </summary>
        /// <value>The parent table name.</value>
        public string ParentTableName
        {
            get { return _parentTableName; }
            set { _parentTableName = value; }
        }

        /// <summary>
        /// Gets or sets the used repeating sections.
        /// </summary>
        /// <value>The used repeating sections.</value>
        public List<string> UsedRepeatingSections
        {
            // The list is kept by reference, so when Okay removes the current name, the caller's
            // own list changes too.
            get { return _usedRepeatingSections; }
            set { _usedRepeatingSections = value; }
        }
        #endregion

        private void TableTagLinkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each exception type gets its own resource message in an error box; the text box is
            // left as it was.
            try
            {
                using (SelectTag oSelectTag = new SelectTag(_templateMetadata))
                {
                    oSelectTag.TablesOnly = true;
                    // The filter is whatever ParentTableName held when the link was clicked, so
                    // the parent must be set before the dialog is shown.
                    oSelectTag.FilterTag = _parentTableName;
                    oSelectTag.LoadTags();

                    if (oSelectTag.ShowDialog() == DialogResult.OK)
                    {
                        // The name and key change only on OK, and always together, so Text and Tag
                        // keep describing the same table.
                        txtTableName.Text = oSelectTag.SelectedTag.Value;
                        txtTableName.Tag = oSelectTag.SelectedTag.Key;
                    }
                }
            }


            catch (System.Web.Services.Protocols.SoapException soapex)
            {
                CommonFunctions.ShowSoapError(soapex);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + sex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vex.Message);
            }
            catch (Exception ex)
            {
                // Any other error is reported with the same system-error message as
                // LormevikSystemException.
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Called when parent form is validating. Ensures that a valid repeating table name is entered, otherwise it
        /// displays an error message.
        /// </summary>
        public override bool Okay()
        {
            try
            {
                // The section's own name is taken out of the used list first, so it does not clash
                // with itself. For example, with current "Orders" and used ["Orders","Lines"], the
                // list becomes ["Lines"]: "Orders" passes and "Lines" fails. This happens on every
                // call, even when validation then fails.
                _usedRepeatingSections.Remove(_currentTableName);

                //General
                if (txtTableName.Text == string.Empty)
                    throw new Lormevik.SystemFramework.Exceptions.LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyRepeatingTable", System.Globalization.CultureInfo.CurrentCulture));

                // A name equal to the section's original name is allowed even if it is still in
                // the list.
                if (_usedRepeatingSections != null && txtTableName.Text != _currentTableName && _usedRepeatingSections.Contains(txtTableName.Text))
                    throw new Lormevik.SystemFramework.Exceptions.LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationUsedRepeatSection", System.Globalization.CultureInfo.CurrentCulture));

                // Any message at all from the friendly-name check fails the name, and those
                // messages are added below the resource text.
                Lormevik.Generation.Common.ValidationResult validationResult = Lormevik.Generation.Common.Validation.ValidateFriendlyName(txtTableName.Text);
                if (validationResult.Messages.Count > 0)
                    throw new Lormevik.SystemFramework.Exceptions.LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationIllegalCharsRepeatingSectionName", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + validationResult.ToString());

                // True is reached only when all three checks pass.
                return true;
            }
            catch (System.Web.Services.Protocols.SoapException soapex)
            {
                CommonFunctions.ShowSoapError(soapex);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vex.Message);
            }
            catch (Exception)
            {
                //We don't do anything on validating
            }

            // Reached after any caught exception. Validation, business and SOAP errors are shown
            // to the user first; any other exception returns false silently.
            return false;
        }
    }
}
