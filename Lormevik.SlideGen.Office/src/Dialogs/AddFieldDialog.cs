/*
 * Implements a dialog for defining one field: a name plus a data type picked from a fixed list of
 * .NET types, and, when the type is DataTable, an ordered list of columns. Columns are added and
 * edited by opening another instance of this same dialog with isChildField set, which leaves
 * DataTable out of the type list, so a table's columns are always scalar types. Each column is a
 * ColumnsListView item: its Name and Text hold the column name, and its second subitem shows the
 * short type name while its Tag keeps the full type name. The dialog height switches between 240,
 * 300 and 434 to match the chosen type and the dynamic-table checkbox. Okay checks the input, and
 * column renames are collected in UsedCustomTags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;
using Lormevik.SlideGen.Dialogs;

namespace Lormevik.SlideGen.Office.Dialogs
{
    public partial class AddFieldDialog : DialogParent
    {
        /// <summary>
        /// Set only by the two-argument constructor and otherwise left false; when true it keeps
        /// the add, move and remove column buttons and the type combo disabled.
        /// </summary>
        private readonly bool _disabledEditing;
        /// <summary>
        /// Reads and writes the name text box directly, so the value is the untrimmed text; Okay
        /// trims only to test for emptiness.
        /// </summary>
        public string FieldName
        {
            get { return txtFieldName.Text; }
            set { txtFieldName.Text = value; }
        }

        /// <summary>
        /// Display text of the selected combo row, the short type name such as "Int32" or "Byte[]";
        /// EditColumnButton_Click copies it into the column's visible subitem.
        /// </summary>
        public string FriendlyDataType { get { return cmbDataTypes.Text; } }

        /// <summary>
        /// Works on the combo's ValueMember, the full type name such as "System.Int32", which is
        /// what gets stored in each column's Tag.
        /// </summary>
        public string FullDataType
        {
            get { return cmbDataTypes.SelectedValue.ToString(); }
            // Selecting by full name and then resizing keeps the layout in step; a DataTable value
            // also locks the combo, so an existing table field cannot be switched to a scalar
            // type.
            set
            {
                cmbDataTypes.SelectedValue = value;
                if (value == typeof(DataTable).FullName) cmbDataTypes.Enabled = false;
                ToggleDialogSize();
            }
        }

        /// <summary>
        /// Converts the list view into one two-element array per column, in display order: the
        /// column name and the full type name, e.g. ["Amount", "System.Decimal"].
        /// </summary>
        public List<string[]> FieldColumns
        {
            get
            {
                var columns = new List<string[]>();

                foreach (ListViewItem item in ColumnsListView.Items)
                {
                    // The full type comes from the second subitem's Tag, not its Text, because the
                    // Text holds only the short name.
                    columns.Add(new[] { item.Text, item.SubItems[1].Tag.ToString() });
                }


                return columns;
            }
            // Appends the given columns to whatever is already in the list; it does not clear it
            // first.
            set
            {
                foreach (string[] column in value)
                {
                    ListViewItem item = ColumnsListView.Items.Add(column[0]);
                    // Item Name is set to the column name because IsColumnNameAvailable looks
                    // items up by key, and the key is the Name.
                    item.Name = column[0];
                    // The stored full name is resolved back to a Type only to get the short name
                    // for display; the Tag keeps the original string.
                    var type = Type.GetType(column[1]);
                    if (type != null) item.SubItems.Add(type.Name).Tag = column[1];
                }

                // Once columns are loaded the table's dynamic or fixed kind is settled, so the
                // checkbox can no longer be toggled.
                DynamicTableCheckBox.Enabled = false;

                // An empty column list is read as a dynamic table: the checkbox is ticked and the
                // handler is also called directly, so the panel and size are applied even if
                // Checked was already true and no CheckedChanged event fires.
                if (value.Count == 0)
                {
                    DynamicTableCheckBox.Checked = true;
                    DynamicTableCheckBox_CheckedChanged(null, null);
                }
                else DynamicTableCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// Collects one entry for each column rename made through EditColumnButton_Click; renaming
        /// A to B and then B to C leaves two entries, A→B and B→C.
        /// </summary>
        public List<UsedTags> UsedCustomTags = new List<UsedTags>();

        /// <summary>
        /// The type list must be filled after InitializeComponent has created the combo;
        /// disableEditing then locks adding columns and changing the type.
        /// </summary>
        public AddFieldDialog(bool isChildField, bool disableEditing)
        {
            // As in every handler below, exceptions are shown to the user and not rethrown, so
            // construction completes even if setup failed partway; the three Lormevik exception
            // types pick their own message prefix, and anything else is reported as a system
            // error.
            try
            {
                InitializeComponent();
                PopulateDataTypesTable(isChildField);
                _disabledEditing = disableEditing;

                AddColumnButton.Enabled = !_disabledEditing;
                cmbDataTypes.Enabled = !_disabledEditing;
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Same setup without the editing lock, so _disabledEditing stays false; the column add and
        /// edit buttons use this overload for their nested dialogs.
        /// </summary>
        public AddFieldDialog(bool isChildField)
        {
            try
            {
                InitializeComponent();
                PopulateDataTypesTable(isChildField);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Returns false after showing one error message for the first failed check, in this order:
        /// empty name, no type selected, table without columns, then name rules.
        /// </summary>
        public override bool Okay()
        {
            if (txtFieldName.Text.Trim() == string.Empty)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyTagName", CultureInfo.CurrentCulture));

                return false;
            }

            // SelectedIndex is -1 when no combo row is selected; that would also make
            // FullDataType's getter unusable.
            if (cmbDataTypes.SelectedIndex == -1)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidDataType", CultureInfo.CurrentCulture));

                return false;
            }

            ValidationResult validationResult;
            // Compares the display text with "DataTable", the short name PopulateDataTypesTable
            // stores for that row.
            if (cmbDataTypes.Text == typeof(DataTable).Name)
            {
                // Table fields are checked with the system-name rules, while other fields go
                // through the tag-name rules in the else branch.
                validationResult = Validation.ValidateSystemName(txtFieldName.Text);

                // A fixed table needs at least one column; a dynamic table, with the checkbox
                // ticked, may have none.
                if (ColumnsListView.Items.Count == 0 && !DynamicTableCheckBox.Checked)
                {
                    CommonFunctions.ShowError("LormevikValidationException",
                                              string.Format(
                                                  ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyTableTag", CultureInfo.CurrentCulture),
                                                  txtFieldName.Text));
                    return false;
                }
            }
            else 
                validationResult = Validation.ValidateTagName(txtFieldName.Text);

            // Any validation message at all counts as a failure; only the field name is reported,
            // not the individual messages.
            if (validationResult.Messages.Count > 0)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          string.Format(
                                              ResourceManager.GetGlobalResourceObject("Message_ValidationIllegalTagName", CultureInfo.CurrentCulture),
                                              txtFieldName.Text));

                return false;
            }

            return true;
        }

        /// <summary>
        /// Each change of the type selection resizes the dialog so that the columns panel appears
        /// only for DataTable.
        /// </summary>
        private void cmbDataTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ToggleDialogSize();
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// For DataTable the checkbox is cleared first; if it was ticked, its CheckedChanged
        /// handler shows the columns panel and also sets the height to 434. Every other type
        /// collapses the dialog to 240, which hides the table area.
        /// </summary>
        private void ToggleDialogSize()
        {
            // The null check covers the moments before the combo has a data source or a selection.
            if (cmbDataTypes.SelectedValue != null && cmbDataTypes.SelectedValue.ToString() == typeof(DataTable).FullName)
            {
                DynamicTableCheckBox.Checked = false;
                Size = new Size(524, 434);
            }
            else Size = new Size(524, 240);
        }

        /// <summary>
        /// Moves and edits need exactly one selected column and removal needs at least one; for
        /// example, with two selected only Remove is enabled. Edit ignores _disabledEditing, so a
        /// locked dialog still lets a single column be opened.
        /// </summary>
        private void ToggleEditButtons()
        {
            bool enableSingleSelect = ColumnsListView.SelectedItems.Count == 1;
            bool enableMultiSelect = ColumnsListView.SelectedItems.Count > 0;

            // Adding does not depend on the selection and is reset here only from the editing
            // lock.
            AddColumnButton.Enabled = !_disabledEditing;
            MoveUpButton.Enabled = enableSingleSelect && !_disabledEditing;
            MoveDownButton.Enabled = enableSingleSelect && !_disabledEditing;
            EditColumnButton.Enabled = enableSingleSelect;
            RemoveColumnButton.Enabled = enableMultiSelect && !_disabledEditing;

        }

        private void ColumnsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ToggleEditButtons();
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Removes every selected column; a removal does not record anything in UsedCustomTags.
        /// </summary>
        private void RemoveColumnButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (ColumnsListView.SelectedItems.Count > 0)
                {
                    foreach (ListViewItem item in ColumnsListView.SelectedItems)
                    {
                        item.Remove();
                    }
                }
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }

        }

        /// <summary>
        /// Opens a nested child dialog, so DataTable is not offered; a new column is kept only when
        /// the user confirms and the name is not already taken, and it is appended at the end, at
        /// index Items.Count.
        /// </summary>
        private void AddColumnButton_Click(object sender, EventArgs e)
        {
            try
            {
                using (var dialog = new AddFieldDialog(true))
                {
                    // String.Empty as the current name means any existing item with this name
                    // counts as a duplicate.
                    if (dialog.ShowDialog() == DialogResult.OK && IsColumnNameAvailable(String.Empty, dialog.FieldName))
                    {
                        AddFieldItem(ColumnsListView.Items.Count, dialog.FieldName, dialog.FriendlyDataType, dialog.FullDataType);
                    }
                }
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Works only on a single selection; the top item, with newIndex -1, stays where it is.
        /// </summary>
        private void MoveUpButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (ColumnsListView.SelectedItems.Count == 1)
                {
                    int currentIndex = ColumnsListView.SelectedItems[0].Index;
                    int newIndex = currentIndex - 1;

                    if (newIndex > -1)
                    {
                        // MoveFieldColumn's first parameter is named newIndex, so with the
                        // selected item at 3 this call removes the item at 2 and reinserts it at
                        // 3; the two swap and the selected item ends up at index 2.
                        MoveFieldColumn(currentIndex, newIndex);
                    }
                }
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// The last item is left in place because newIndex would equal Items.Count.
        /// </summary>
        private void MoveDownButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (ColumnsListView.SelectedItems.Count == 1)
                {
                    int currentIndex = ColumnsListView.SelectedItems[0].Index;
                    int newIndex = currentIndex + 1;

                    if (newIndex < ColumnsListView.Items.Count)
                    {
                        // With the selected item at 1, this removes the item at 2 and reinserts it
                        // at 1, so the selected item moves down to index 2.
                        MoveFieldColumn(currentIndex, newIndex);
                    }
                }
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Edits the first selected item; the button is enabled only for a single selection, but
        /// the Count &gt; 0 check keeps a direct call from failing on an empty selection.
        /// </summary>
        private void EditColumnButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (ColumnsListView.SelectedItems.Count > 0)
                {
                    using (var dialog = new AddFieldDialog(true))
                    {
                        // The type is set before the name, because the FullDataType setter selects
                        // the combo row and resizes the nested dialog.
                        dialog.FullDataType = ColumnsListView.SelectedItems[0].SubItems[1].Tag.ToString();
                        string currentColumnName = dialog.FieldName = ColumnsListView.SelectedItems[0].Text;

                        // Passing the item's current name allows the column to keep its own name
                        // without being reported as a duplicate.
                        if (dialog.ShowDialog() == DialogResult.OK && IsColumnNameAvailable(ColumnsListView.SelectedItems[0].Text, dialog.FieldName))
                        {
                            // A rename is recorded only when the name actually changed; a
                            // type-only edit adds nothing to UsedCustomTags.
                            if (currentColumnName != dialog.FieldName)
                            {
                                UsedCustomTags.Add(new UsedTags()
                                                      {
                                                          OldValue = currentColumnName,
                                                          NewValue = dialog.FieldName
                                                      });
                            }

                            // Name is updated along with Text so later key lookups in
                            // IsColumnNameAvailable find the column under its new name.
                            ColumnsListView.SelectedItems[0].Name = dialog.FieldName;
                            ColumnsListView.SelectedItems[0].Text = dialog.FieldName;
                            ColumnsListView.SelectedItems[0].SubItems[1].Text = dialog.FriendlyDataType;
                            ColumnsListView.SelectedItems[0].SubItems[1].Tag = dialog.FullDataType;
                        }
                    }
                }
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Builds one column item in the layout FieldColumns reads: Name and Text hold the column
        /// name, the second subitem shows the short type, and its Tag holds the full type.
        /// </summary>
        private void AddFieldItem(int index, string columnName, string columnFriendlyType, string columnType)
        {
            ListViewItem item = ColumnsListView.Items.Insert(index, columnName);
            item.Name = columnName;
            item.SubItems.Add(columnFriendlyType);
            item.SubItems[1].Tag = columnType;
        }

        /// <summary>
        /// Shows the duplicate-name error itself before returning false, so callers only need to
        /// skip the change.
        /// </summary>
        private bool IsColumnNameAvailable(string currentColumnName, string newColumnName)
        {
            if (ColumnsListView.Items.ContainsKey(newColumnName) && currentColumnName != newColumnName)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("Message_ValidationDuplicateTagInSameSource", CultureInfo.CurrentCulture) + newColumnName);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Takes the item at the second argument's position, removes it and reinserts it at the
        /// first; the short type name is rebuilt from the full name kept in the Tag.
        /// </summary>
        private void MoveFieldColumn(int newIndex, int currentIndex)
        {
            string columnName = ColumnsListView.Items[currentIndex].Text;
            string columnType = ColumnsListView.Items[currentIndex].SubItems[1].Tag.ToString();
            ColumnsListView.Items.RemoveAt(currentIndex);

            var type = Type.GetType(columnType);
            if (type != null) AddFieldItem(newIndex, columnName, type.Name, columnType);
        }

        /// <summary>
        /// Fills the combo from a two-column table of short and full type names, e.g. "Int32" and
        /// "System.Int32", which back FriendlyDataType and FullDataType.
        /// </summary>
        private void PopulateDataTypesTable(bool isChildField)
        {
            var types = new DataTable();
            types.Columns.Add("FriendlyTypeName");
            types.Columns.Add("FullTypeName");

            types.Rows.Add(typeof(string).Name, typeof(string).FullName);
            types.Rows.Add(typeof(int).Name, typeof(int).FullName);
            types.Rows.Add(typeof(bool).Name, typeof(bool).FullName);
            types.Rows.Add(typeof(DateTime).Name, typeof(DateTime).FullName);
            types.Rows.Add(typeof(Decimal).Name, typeof(Decimal).FullName);
            types.Rows.Add(typeof(Double).Name, typeof(Double).FullName);
            // DataTable is offered only for top-level fields, so a table column can never itself
            // be a table.
            if (!isChildField) types.Rows.Add(typeof(DataTable).Name, typeof(DataTable).FullName);
            types.Rows.Add(typeof(byte[]).Name, typeof(byte[]).FullName);
            types.Rows.Add(typeof(float).Name, typeof(float).FullName);
            types.Rows.Add(typeof(short).Name, typeof(short).FullName);
            types.Rows.Add(typeof(long).Name, typeof(long).FullName);
            types.Rows.Add(typeof(ushort).Name, typeof(ushort).FullName);
            types.Rows.Add(typeof(uint).Name, typeof(uint).FullName);
            types.Rows.Add(typeof(ulong).Name, typeof(ulong).FullName);

            // DisplayMember and ValueMember name the two columns of this table; the list starts on
            // its first row, String.
            cmbDataTypes.DataSource = types;
            cmbDataTypes.DisplayMember = "FriendlyTypeName";
            cmbDataTypes.ValueMember = "FullTypeName";

            cmbDataTypes.SelectedIndex = 0;
        }

        /// <summary>
        /// The sender and event arguments are never used, which lets FieldColumns call this
        /// directly with nulls. A dynamic table hides the columns panel, shows the label and uses
        /// height 300; a fixed table shows the panel at height 434.
        /// </summary>
        private void DynamicTableCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (DynamicTableCheckBox.Checked)
            {
                TabelColumnsPanel.Visible = false;
                DynamicTableLabel.Visible = true;
                Size = new Size(524, 300);
            }
            else
            {
                TabelColumnsPanel.Visible = true;
                DynamicTableLabel.Visible = false;
                Size = new Size(524, 434);
            }
        }

        /// <summary>
        /// One rename made while editing columns: the column name before and after the edit.
        /// </summary>
        public class UsedTags
        {
            public string OldValue { get; set; }
            public string NewValue { get; set; }
        }
    }
}
