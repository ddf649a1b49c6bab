using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

using DevComponents.DotNetBar.Controls;
using Lormevik.Generation.Common;
#if SLIDEGEN
using Lormevik.SlideGen.Contracts;
#else
using Lormevik.DocGen.Contracts;
#endif
#if SLIDEGEN
using Lormevik.SlideGen.Office.Dialogs;
#else
using Lormevik.DocGen.Office.Dialogs;
#endif
#if SLIDEGEN
using Lormevik.SlideGen.Office.Properties;
#else
using Lormevik.DocGen.Office.Properties;
#endif

using ResourceManager = Lormevik.Generation.Common.ResourceManager;

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.UserControls
#else
namespace Lormevik.DocGen.Office.UserControls
#endif
{
    public partial class BreezeContent : UserControl
    {
        /// <summary>
        /// This is raised after the user finishes editing a Rule cell and carries no arguments, so
        /// handlers must read the rules back from this control.
        /// </summary>
        public delegate void SelectedRulesChangedEventHandler();
        public event SelectedRulesChangedEventHandler SelectedRulesChanged;

        private TemplateMetadata _templateMetadata;

        public BreezeContent()
        {
            InitializeComponent();
        }

        public void InitializePanel(TemplateMetadata templateMetadata, List<BreezeStaticDocument> staticDocuments)
        {
            // Every failure is reported in a dialog and not rethrown, so callers never see an
            // exception from this method.
            try
            {
                _templateMetadata = templateMetadata;
                // Conditions are loaded before rows so that each row's Condition can match the
                // combo list. _templateMetadata is kept for the search dialog opened by
                // AddContentButton_Click, and a null metadata ends in the general catch below.
                PopulateConditionsDropDown(_templateMetadata.Properties.PropertiesDefinition.BreezeConditions);

                // With null documents the grid keeps whatever rows it already has.
                if (staticDocuments != null)
                {
                    PopulateStaticDocuments(staticDocuments);
                }
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        public List<BreezeStaticDocument> GetStaticContent()
        {
            // This commits an edit still open in a cell, so a rule or mandatory choice the user
            // has not yet left is read below.
            ContentDataGridView.EndEdit();
            if (ContentDataGridView.Rows.Count == 0)
            {
                // This is not caught here, so the caller receives the validation exception when
                // the list is empty.
                throw new Lormevik.SystemFramework.Exceptions.LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectStaticDocument", CultureInfo.CurrentCulture));
            }

            List<BreezeStaticDocument> staticDocuments = new List<BreezeStaticDocument>();

            foreach (DataGridViewRow row in ContentDataGridView.Rows)
            {
                // The Tag objects are updated in place and returned. The caller gets the same
                // instances that were passed to InitializePanel or came from the search dialog.
                BreezeStaticDocument document = (BreezeStaticDocument) row.Tag;

                // Cell 1 is RuleColumn and cell 2 is MandatoryColumn, following the column order
                // set in the designer. A null cell keeps the document's existing value.
                if (row.Cells[1].Value != null)
                    document.Condition = row.Cells[1].Value.ToString();
                if (row.Cells[2].Value != null)
                    document.IsMandatory = Convert.ToBoolean(row.Cells[2].Value);

                staticDocuments.Add(document);
            }

            return staticDocuments;
        }

        /// <summary>
        /// This returns the rule name of each row in grid order, one entry per row that has a
        /// value.
        /// </summary>
        public List<string> GetUsedConditions()
        {
            List<string> conditions = new List<string>();
            foreach (DataGridViewRow row in ContentDataGridView.Rows)
            {
                // Rows with no rule chosen are skipped, while "No Rule" and repeated names are
                // included as they are.
                if ((row.Cells[1] != null) && (row.Cells[1].Value != null))
                    conditions.Add(row.Cells[1].Value.ToString());
            }

            return conditions;
        }

#if SLIDEGEN
        public void PopulateConditionsDropDown(Conditions breezeConditions)
#else
        public void PopulateConditionsDropDown(TemplateConditionDefinition breezeConditions)
#endif
        {
            List<string> conditions = new List<string>();
            if (breezeConditions != null)
            {
#if SLIDEGEN
                foreach (Condition condition in breezeConditions.Condition)
#else
                foreach (Condition condition in breezeConditions.ConditionList)
#endif
                {
                    conditions.Add(condition.Name);
                }
            }
            // This is always appended last, even when there are no conditions. New rows default to
            // this value, and a combo box cell whose value is not in its list raises a DataError.
            conditions.Add("No Rule");
            RuleColumn.DataSource = conditions;
            RuleColumn.ValueType = typeof(string);
        }

        private void PopulateStaticDocuments(List<BreezeStaticDocument> staticDocuments)
        {
            // This replaces any rows from an earlier call. Each Condition should be one of the
            // names in RuleColumn's list, or the cell cannot show it.
            ContentDataGridView.Rows.Clear();
            foreach (var staticDocument in staticDocuments)
            {
                int index = ContentDataGridView.Rows.Add(staticDocument.Title, staticDocument.Condition, staticDocument.IsMandatory);
                DataGridViewRow row = ContentDataGridView.Rows[index];

                row.Tag = staticDocument;
            }
        }

        private void AddStaticDocuments(List<BreezeStaticDocument> staticDocuments)
        {
            foreach (var staticDocument in staticDocuments)
            {
                // A document whose title is already in the grid is skipped, so choosing it again
                // in the dialog adds no second row.
                if (ContentDataGridView.GetCellWithValue(TitleColumn.Name, staticDocument.Title) == null)
                {
                    // New rows start unchecked, with "No Rule", which PopulateConditionsDropDown
                    // always adds to the list.
                    int index = ContentDataGridView.Rows.Add(staticDocument.Title, "No Rule", false);
                    DataGridViewRow row = ContentDataGridView.Rows[index];

                    row.Tag = staticDocument;
                }
            }
        }

        private static void MoveItemDown(DataGridViewX dataGridViewX)
        {
            foreach (DataGridViewRow selectedRow in dataGridViewX.SelectedRows)
            {
                int currentIndex = selectedRow.Index;

                // The last row cannot move further down, so the grid is left as it is. With no
                // selection the loop body never runs.
                if (currentIndex == dataGridViewX.Rows.Count - 1)
                {
                    return;
                }

                var rowItem = (BreezeStaticDocument)selectedRow.Tag;

                dataGridViewX.EndEdit();
                var rule = selectedRow.Cells[1].Value;
                var mandatory = selectedRow.Cells[2].Value;

                // Removing the row clears its selection. The row comes back with the rule and
                // mandatory values read from its old cells, since grid edits reach the
                // Tag only in GetStaticContent. With three rows and index 1 selected, the row is
                // removed at 1 and reinserted at 2, so it ends last.
                dataGridViewX.Rows.RemoveAt(currentIndex);
                dataGridViewX.Rows.Insert(currentIndex + 1, rowItem.Title, rule, mandatory);
                var newRow = dataGridViewX.Rows[currentIndex + 1];
                newRow.Tag = rowItem;
                newRow.Selected = true;

                // The rows have just changed, so enumeration of SelectedRows stops here. With
                // MultiSelect off there is at most one selected row anyway.
                break;
            }
        }

        private static void MoveItemUp(DataGridViewX dataGridViewX)
        {
            foreach (DataGridViewRow selectedRow in dataGridViewX.SelectedRows)
            {
                int currentIndex = selectedRow.Index;
                // The first row cannot move up, so nothing changes.
                if (currentIndex == 0)
                {
                    return;
                }

                var rowItem = (BreezeStaticDocument)selectedRow.Tag;

                dataGridViewX.EndEdit();
                var rule = selectedRow.Cells[1].Value;
                var mandatory = selectedRow.Cells[2].Value;

                // This mirrors MoveItemDown. With index 1 selected, the row is removed at 1 and
                // reinserted at 0, and the rule and mandatory values again come from the old
                // cells rather than the Tag.
                dataGridViewX.Rows.RemoveAt(currentIndex);
                dataGridViewX.Rows.Insert(currentIndex - 1, rowItem.Title, rule, mandatory);
                var newRow = dataGridViewX.Rows[currentIndex - 1];
                newRow.Tag = rowItem;
                newRow.Selected = true;

                break;
            }
        }

        private void OnSelectedRulesChanged()
        {
            // With no subscribers the event is not raised.
            if (SelectedRulesChanged != null)
            {
                SelectedRulesChanged();
            }
        }

        #region UI Events

        private void RemoveContentButton_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult dialogResult = MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ConfirmDeleteBreezeContent", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_RemoveBreezeContent", CultureInfo.CurrentCulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Rows are removed only after the user answers Yes.
                if (dialogResult == DialogResult.Yes)
                {
                    foreach (DataGridViewRow row in ContentDataGridView.SelectedRows)
                    {
                        ContentDataGridView.Rows.Remove(row);
                    }
                }
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void AddContentButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog gets the metadata kept by InitializePanel and is disposed when it
                // closes. Documents are added only when it returns OK.
                using (BreezeSearchDialog dialog = new BreezeSearchDialog(_templateMetadata))
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        AddStaticDocuments(dialog.StaticDocuments);
                    }
                }
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void DocumentsUpButton_Click(object sender, EventArgs e)
        {
            try
            {
                MoveItemUp(ContentDataGridView);
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void DocumentsDownButton_Click(object sender, EventArgs e)
        {
            try
            {
                MoveItemDown(ContentDataGridView);
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void SelectedDocumentsDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Column 1 is the rule column, and only finishing an edit there raises
                // SelectedRulesChanged. Adding, removing or moving rows does not raise it.
                if (e.ColumnIndex == 1)
                {
                    OnSelectedRulesChanged();
                }
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void ContentDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // The designer starts this button disabled, and it becomes usable only while a row
                // is selected.
                RemoveContentButton.Enabled = ContentDataGridView.SelectedRows.Count > 0;
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        #endregion UI Events
    }
}
