/*
 * Holds one custom field definition: a name and a type picked from a fixed list of .NET types. A
 * field of type DataTable also carries either a list of named, typed columns or, when the dynamic
 * box is checked, no fixed columns at all. FieldName, FullDataType and FieldColumns seed and read
 * back that state, and UsedCustomTags logs column renames. Columns are added and edited through
 * nested instances of this same dialog, built as child fields so their type list has no DataTable.
 * The dialog height follows the state: 240 for scalar types, 434 for a table with a column list,
 * and 300 for a dynamic table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Lormevik.DocGen.Dialogs;
using Lormevik.SystemFramework.Exceptions;
using Lormevik.Generation.Common;

namespace Lormevik.DocGen.Office.Dialogs
{
    /// <summary>
    /// Adds custom field on the current document
    /// </summary>
    public partial class AddFieldDialog : DialogParent
    {
        #region Fields

        /// <summary>
        /// Set only by the two-argument constructor. When true, ToggleEditButtons keeps the add,
        /// move and remove links disabled, but the edit link still follows a single selection.
        /// </summary>
        private readonly bool _disabledEditing;

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="isChildField">is field belonged to another custom field</param>
        /// <param name="disableEditing">disable column edit and data type edit</param>
        public AddFieldDialog(bool isChildField, bool disableEditing)
        {
            // Each Lormevik exception type is shown with its own localized heading followed by the
            // exception message. Any other exception is reported under the system heading, so
            // construction errors are shown to the user and are not thrown to the caller.
            try
            {
                InitializeComponent();
                // Filling the combo box selects its first row, String, so a new dialog starts as a
                // scalar field.
                PopulateDataTypesTable(isChildField);
                // Assigned after the type list is built. It is read again by ToggleEditButtons
                // each time the column selection changes.
                _disabledEditing = disableEditing;
                // Blocks adding columns and changing the field's type. The other column links are
                // switched only by ToggleEditButtons.
                AddColumnButton.Enabled = !_disabledEditing;
                cmbDataTypes.Enabled = !_disabledEditing;
            }
            catch (LormevikBusinessException exception)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikSystemException exception)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException exception)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
        }


        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="isChildField">is field belonged to another custom field</param>
        public AddFieldDialog(bool isChildField)
        {
            // Same as the two-argument constructor, but _disabledEditing keeps its default of
            // false, so editing stays enabled. AddColumnButton_Click and EditColumnButton_Click
            // use this form with true to build the dialogs for single columns.
            try
            {
                InitializeComponent();
                PopulateDataTypesTable(isChildField);
            }
            catch (LormevikBusinessException exception)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikSystemException exception)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException exception)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets and sets field name
        /// </summary>
        public string FieldName
        {
            get { return txtFieldName.Text; }
            set { txtFieldName.Text = value; }
        }

        /// <summary>
        /// Display text of the selected type, for example "Int32". It becomes the visible text of a
        /// column's type sub-item.
        /// </summary>
        public string FriendlyDataType
        {
            get { return cmbDataTypes.Text; }
        }

        /// <summary>
        /// Gets and sets data type
        /// </summary>
        public string FullDataType
        {
            // Full type name from the FullTypeName value column, for example "System.Int32". This
            // is the string stored in a column's Tag and later resolved with Type.GetType.
            get { return cmbDataTypes.SelectedValue.ToString(); }
            set
            {
                // Selects the row whose FullTypeName equals value.
                cmbDataTypes.SelectedValue = value;
                // Once the field is set to a table, the type combo is disabled, and nothing in
                // this class enables it again.
                if (value == typeof(DataTable).FullName)
                {
                    cmbDataTypes.Enabled = false;
                }
                // Resizes the dialog and, for a table, unchecks DynamicTableCheckBox. Set this
                // property before FieldColumns: an empty column list checks that box, and a later
                // table assignment here would uncheck it again and show the column panel.
                ToggleDialogSize();
            }
        }

        /// <summary>
        /// Gets list of columns, used for dynamic table
        /// </summary>
        public List<string[]> FieldColumns
        {
            get
            {
                List<string[]> retVal = new List<string[]>();
                foreach (ListViewItem item in ColumnsListView.Items)
                {
                    // Each entry is {column name, full type name}, in list order, for example
                    // {"Qty", "System.Int32"}. The full name comes from the type sub-item's Tag,
                    // not from its visible text.
                    retVal.Add(new[] { item.Text, item.SubItems[1].Tag.ToString() });
                }
                return retVal;
            }
            set
            {
                // Items are appended to whatever the list already holds; nothing is cleared first.
                foreach (String[] column in value)
                {
                    ListViewItem item = ColumnsListView.Items.Add(column[0]);
                    item.Name = column[0];
                    // Type.GetType turns the stored full name into the friendly name that is
                    // shown, so "System.Decimal" gives "Decimal". The type sub-item and its Tag
                    // are added only when the name resolves.
                    Type type = Type.GetType(column[1]);
                    if (type != null)
                    {
                        item.SubItems.Add(type.Name).Tag = column[1];
                    }
                }

                // Once columns are loaded, the user can no longer switch between a fixed and a
                // dynamic table.
                DynamicTableCheckBox.Enabled = false;

                // An empty column list marks the field as a dynamic table.
                if (value.Count == 0)
                {
                    DynamicTableCheckBox.Checked = true;
                    // The handler is also called directly. This applies the dynamic layout even
                    // when Checked was already true, because then no CheckedChanged event is
                    // raised.
                    DynamicTableCheckBox_CheckedChanged(null, null);
                }
                else
                {
                    // If the box was checked before, this raises CheckedChanged, which shows the
                    // column panel at height 434.
                    DynamicTableCheckBox.Checked = false;
                }
            }
        }


        /// <summary>
        /// Gets list cusome tags which are used in document
        /// </summary>
        public List<UsedTags> UsedCustomTags = new List<UsedTags>();

        /// <summary>
        /// One column rename, recorded by EditColumnButton_Click. Renames are appended in order and
        /// never merged, so renaming A to B and then B to C gives two entries.
        /// </summary>
        public class UsedTags
        {
            public string OldValue { get; set; }
            public string NewValue { get; set; }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Validates content
        /// </summary>
        /// <returns>true if is valid, otherwise false</returns>
        public override bool Okay()
        {
            // A name of only spaces counts as empty. The later name rules still run on the
            // untrimmed text.
            if (txtFieldName.Text.Trim() == string.Empty)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyTagName", CultureInfo.CurrentCulture));
                return false;
            }
            // -1 means no type row is selected.
            if (cmbDataTypes.SelectedIndex == -1)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidDataType", CultureInfo.CurrentCulture));
                return false;
            }

            ValidationResult result;
            // Compares the display text "DataTable", while ToggleDialogSize compares the full name
            // "System.Data.DataTable".
            if (cmbDataTypes.Text == typeof(DataTable).Name)
            {
                // Table names are checked with ValidateSystemName and all other names with
                // ValidateTagName. Only the count of messages in the result is used below.
                result = Validation.ValidateSystemName(txtFieldName.Text);
            
                // A fixed table needs at least one column; a dynamic table may have none. This
                // error is shown before any name-rule error.
                if (ColumnsListView.Items.Count == 0 && !DynamicTableCheckBox.Checked)
                {
                    CommonFunctions.ShowError("LormevikValidationException", String.Format(ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyTableTag", CultureInfo.CurrentCulture), txtFieldName.Text));
                    return false;
                }
            }
            else
            {
                result = Validation.ValidateTagName(txtFieldName.Text);
            }

            // Any validator message rejects the name. The messages themselves are not shown, only
            // a general illegal-name error that includes the field name.
            if (result.Messages.Count > 0)
            {
                CommonFunctions.ShowError("LormevikValidationException", String.Format(ResourceManager.GetGlobalResourceObject("Message_ValidationIllegalTagName", CultureInfo.CurrentCulture), txtFieldName.Text));
                return false;
            }

            return true;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Toggles dialog size
        /// </summary>
        private void ToggleDialogSize()
        {
            // SelectedValue is null when no row is selected; that case falls through to the scalar
            // size.
            if (cmbDataTypes.SelectedValue != null && cmbDataTypes.SelectedValue.ToString() == typeof(DataTable).FullName)
            {
                // Picking or setting the table type always starts it as a fixed table. If the box
                // was checked, unchecking it shows the column panel through
                // DynamicTableCheckBox_CheckedChanged.
                DynamicTableCheckBox.Checked = false;
                Size = new Size(524, 434);
            }
            else
            {
                // The width stays 524 in every state; only the height changes between 240, 300 and
                // 434.
                Size = new Size(524, 240);
            }
        }

        /// <summary>
        /// Toglles column edit buttons
        /// </summary>
        private void ToggleEditButtons()
        {
            // Moving needs exactly one item because the move handlers act on SelectedItems[0].
            // Removal works on any number of selected items.
            bool singleSelection = ColumnsListView.SelectedItems.Count == 1;
            bool singleOrMultiSelection = ColumnsListView.SelectedItems.Count > 0;
            AddColumnButton.Enabled = !_disabledEditing;
            MoveUpButton.Enabled = singleSelection && !_disabledEditing;
            MoveDownButton.Enabled = singleSelection && !_disabledEditing;
            // Edit ignores _disabledEditing, so a locked column can still be opened when exactly
            // one item is selected.
            EditColumnButton.Enabled = singleSelection;
            RemoveColumnButton.Enabled = singleOrMultiSelection && !_disabledEditing;
        }

        /// <summary>
        /// Adds column
        /// </summary>
        /// <param name="index">new column index</param>
        /// <param name="columnName">column name</param>
        /// <param name="columnFriendlyType">column type name</param>
        /// <param name="columnType">full column type name</param>
        private void AddFieldItem(int index, string columnName, string columnFriendlyType, string columnType)
        {
            // Name is set to the column name because ListView finds items by Name, and
            // IsColumnNameAvailable relies on that key. The friendly type is the visible sub-item
            // text, and the full type name goes in its Tag, which is what FieldColumns returns.
            ListViewItem listViewItem = ColumnsListView.Items.Insert(index, columnName);
            listViewItem.Name = columnName;
            listViewItem.SubItems.Add(columnFriendlyType);
            listViewItem.SubItems[1].Tag = columnType;
        }

        /// <summary>
        /// Validates column name to match the standard requirements
        /// </summary>
        /// <param name="currentColumnName">current column name</param>
        /// <param name="newColumnName">new column name</param>
        /// <returns>true if is valid, otherwise false</returns>
        private bool IsColumnNameAvailable(string currentColumnName, string newColumnName)
        {
            // Passing the item's own current name lets an unchanged name through. Editing "Qty"
            // and keeping "Qty" is accepted, while renaming it to an existing "Price" is rejected.
            // AddColumnButton_Click passes an empty string, so any existing key rejects a new
            // column.
            if (ColumnsListView.Items.ContainsKey(newColumnName) && currentColumnName != newColumnName)
            {
                // The duplicate name is appended directly after the localized message.
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("Message_ValidationDuplicateTagInSameSource", CultureInfo.CurrentCulture) + newColumnName);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Moves column to new index
        /// </summary>
        /// <param name="newIndex">new column index</param>
        /// <param name="currentIndex">current column index</param>
        private void MoveFieldColumn(int newIndex, int currentIndex)
        {
            // Removes the item at currentIndex and rebuilds it at newIndex from its text and Tag.
            // Callers pass the selected index as newIndex and the neighbour's index as
            // currentIndex, so it is the neighbour that moves and the selected item keeps its
            // selection. Example: A,B,C with B selected; moving up takes A out (leaving B,C) and
            // inserts it at 1, giving B,A,C.
            String columnName = ColumnsListView.Items[currentIndex].Text;
            String columnType = ColumnsListView.Items[currentIndex].SubItems[1].Tag.ToString();

            ColumnsListView.Items.RemoveAt(currentIndex);
            // The friendly name is rebuilt from the full type name, and the item is put back only
            // when that name resolves.
            Type type = Type.GetType(columnType);
            if (type != null)
            {
                AddFieldItem(newIndex, columnName, type.Name, columnType);
            }
        }

        /// <summary>
        /// Populates data types table wit e prebuilt values
        /// </summary>
        private void PopulateDataTypesTable(bool isChildField)
        {
            // Each row pairs a display name with a full name, for example "Int32" and
            // "System.Int32". The combo shows the first column and returns the second as
            // SelectedValue.
            DataTable dataTypes = new DataTable();
            dataTypes.Columns.Add("FriendlyTypeName");
            dataTypes.Columns.Add("FullTypeName");

            dataTypes.Rows.Add(typeof(String).Name, typeof(String).FullName);
            dataTypes.Rows.Add(typeof(Int32).Name, typeof(Int32).FullName);
            dataTypes.Rows.Add(typeof(Boolean).Name, typeof(Boolean).FullName);
            dataTypes.Rows.Add(typeof(DateTime).Name, typeof(DateTime).FullName);
            dataTypes.Rows.Add(typeof(Decimal).Name, typeof(Decimal).FullName);
            dataTypes.Rows.Add(typeof(Double).Name, typeof(Double).FullName);
            // Child fields, which are the columns of a table, never get DataTable, so a table
            // cannot contain another table.
            if (!isChildField)
            {
                dataTypes.Rows.Add(typeof(DataTable).Name, typeof(DataTable).FullName);
            }
            // Shows as "Byte[]", with the full name "System.Byte[]".
            dataTypes.Rows.Add(typeof(Byte[]).Name, typeof(Byte[]).FullName);
            dataTypes.Rows.Add(typeof(Single).Name, typeof(Single).FullName);
            dataTypes.Rows.Add(typeof(Int16).Name, typeof(Int16).FullName);
            dataTypes.Rows.Add(typeof(Int64).Name, typeof(Int64).FullName);
            dataTypes.Rows.Add(typeof(UInt16).Name, typeof(UInt16).FullName);
            dataTypes.Rows.Add(typeof(UInt32).Name, typeof(UInt32).FullName);
            dataTypes.Rows.Add(typeof(UInt64).Name, typeof(UInt64).FullName);
            cmbDataTypes.DataSource = dataTypes;
            cmbDataTypes.DisplayMember = "FriendlyTypeName";
            cmbDataTypes.ValueMember = "FullTypeName";
            // Starts on the first row, String.
            cmbDataTypes.SelectedIndex = 0;
        }
        #endregion

        #region Events

        private void cmbDataTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs on every change of the type selection, whether made by the user or through
                // FullDataType.
                ToggleDialogSize();
            }
            catch (LormevikBusinessException exception)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikSystemException exception)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException exception)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
        }

        /// <summary>
        /// Toggles buttons status
        /// </summary>
        private void ColumnsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // This handler is the only place where the move, remove and edit links are
                // re-evaluated.
                ToggleEditButtons();
            }
            catch (LormevikBusinessException exception)
            {
               CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikSystemException exception)
            {
               CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException exception)
            {
               CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
               CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
        }

        /// <summary>
        /// Removes selected column
        /// </summary>
        private void RemoveColumnButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Every selected item is removed, so several columns can go at once. Removals are
                // not recorded in UsedCustomTags.
                if (ColumnsListView.SelectedItems.Count > 0)
                {
                    foreach (ListViewItem selectedItem in ColumnsListView.SelectedItems)
                    {
                        selectedItem.Remove();
                    }
                }
            }
            catch (LormevikBusinessException exception)
            {
               CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikSystemException exception)
            {
               CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException exception)
            {
               CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
               CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
        }

        /// <summary>
        /// Adds column
        /// </summary>
        private void AddColumnButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A child dialog offers no DataTable type, so new columns are always scalar.
                using (AddFieldDialog addFieldDialog = new AddFieldDialog(true))
                {
                    if (addFieldDialog.ShowDialog() == DialogResult.OK)
                    {
                        // A duplicate name shows an error and the new column is dropped; the child
                        // dialog has already closed by then.
                        if (IsColumnNameAvailable(String.Empty, addFieldDialog.FieldName))
                        {
                            // Appended at the end of the list.
                            AddFieldItem(ColumnsListView.Items.Count, addFieldDialog.FieldName, addFieldDialog.FriendlyDataType, addFieldDialog.FullDataType);
                        }
                    }
                }
            }
            catch (LormevikBusinessException exception)
            {
               CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikSystemException exception)
            {
               CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException exception)
            {
               CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
               CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
        }

        /// <summary>
        /// Moves selected column up by 1 index
        /// </summary>
        private void MoveUpButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Does nothing unless exactly one item is selected and it is not already first.
                if (ColumnsListView.SelectedItems.Count == 1)
                {
                    int index = ColumnsListView.SelectedItems[0].Index;
                    if (index > 0)
                    {
                        // Moves the item above into the selected slot, as described in
                        // MoveFieldColumn. With C selected at index 2 of A,B,C, the result is
                        // A,C,B.
                        MoveFieldColumn(index, index - 1);
                    }
                }
            }
            catch (LormevikBusinessException exception)
            {
               CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikSystemException exception)
            {
               CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException exception)
            {
               CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
               CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
        }

        /// <summary>
        /// Moves selected column down by 1 index
        /// </summary>
        private void MoveDownButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (ColumnsListView.SelectedItems.Count == 1)
                {
                    int index = ColumnsListView.SelectedItems[0].Index;
                    // The last item cannot move down.
                    if (index + 1 < ColumnsListView.Items.Count)
                    {
                        // Moves the item below into the selected slot. With A selected at index 0
                        // of A,B,C, the result is B,A,C.
                        MoveFieldColumn(index, index + 1);
                    }
                }
            }
            catch (LormevikBusinessException exception)
            {
               CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikSystemException exception)
            {
               CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException exception)
            {
               CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
               CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
        }

        /// <summary>
        /// Edits selected column
        /// </summary>
        private void EditColumnButton_Click(object sender, EventArgs e)
        {
            try
            {
                // When several items are selected, only the first selected one is edited.
                if (ColumnsListView.SelectedItems.Count > 0)
                {
                    using (AddFieldDialog AddFieldDialog = new AddFieldDialog(true))
                    {
                        // Seeds the child dialog with the column's full type name and current
                        // name. The name is also kept as oldName for the rename record.
                        AddFieldDialog.FullDataType = ColumnsListView.SelectedItems[0].SubItems[1].Tag.ToString();
                        string oldName = AddFieldDialog.FieldName = ColumnsListView.SelectedItems[0].Text;
                        
                        if (AddFieldDialog.ShowDialog() == DialogResult.OK)
                        {
                            // The check runs against the column's own current name, so keeping the
                            // same name passes.
                            if (IsColumnNameAvailable(ColumnsListView.SelectedItems[0].Text, AddFieldDialog.FieldName))
                            {
                                // Only real renames are logged; a change of type alone adds
                                // nothing to UsedCustomTags.
                                if (oldName != AddFieldDialog.FieldName)
                                {
                                    UsedCustomTags.Add(new UsedTags
                                    {
                                        OldValue = oldName,
                                        NewValue = AddFieldDialog.FieldName
                                    });
                                }
                                // Name is updated along with Text because duplicate checks find
                                // items by Name.
                                ColumnsListView.SelectedItems[0].Name = AddFieldDialog.FieldName;
                                ColumnsListView.SelectedItems[0].Text = AddFieldDialog.FieldName;
                                ColumnsListView.SelectedItems[0].SubItems[1].Text = AddFieldDialog.FriendlyDataType;
                                // Tag holds the full type name that FieldColumns returns; the
                                // sub-item text only shows the friendly name.
                                ColumnsListView.SelectedItems[0].SubItems[1].Tag = AddFieldDialog.FullDataType;
                            }
                        }
                    }
                }
            }
            catch (LormevikBusinessException exception)
            {
               CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikSystemException exception)
            {
               CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (LormevikValidationException exception)
            {
               CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
               CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
        }

        /// <summary>
        /// Unlike the other handlers, this one has no try block. It is also called directly from
        /// the FieldColumns setter.
        /// </summary>
        private void DynamicTableCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Dynamic table: the column panel is hidden, DynamicTableLabel is shown and the height
            // is 300. Fixed table: the panel is shown, the label hidden and the height is 434, the
            // same table height ToggleDialogSize uses.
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
        #endregion
    }
}
