/*
 * Edits how one generated table is built from template tags: which columns it shows and in what
 * order, where its header sits, whether it has a footer, how rows are sorted and filtered, and,
 * for dynamic tables, how widths are set. One constructor reopens a saved table by its id from the
 * document's stored table properties; the other starts a new table from a dictionary of available
 * tags. List views and combo boxes hold the working state, each row carrying its column or filter
 * value object in Tag, and GetTableProperties copies that state back into the table properties
 * object. A side bar of buttons selects pages of a tab control whose tabs are hidden, and most of
 * those buttons stay disabled until at least one column is selected.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.Services.Protocols;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using Microsoft.Office.Interop.Word;

using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Dialogs;
using Lormevik.DocGen.Office.UtilWord;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;

using Tools = Lormevik.Generation.Common.Tools;

namespace Lormevik.DocGen.Office.Dialogs
{
    /// <summary>
    /// Dialog built on DialogParent; its Okay override decides when the dialog may be accepted, and
    /// the result is read back through GetTableProperties or the TemplateDataProperties property.
    /// </summary>
    public class TablePropertiesDialog : DialogParent
    {
        #region "Constructors"

        /// <summary>
        /// Reopens an existing table. The dialog starts on the sorting page with the column, header
        /// and dynamic panels disabled, so sorting and filtering are what stay editable. If no
        /// stored table has the given id, the method returns early with the controls at their
        /// designer defaults.
        /// </summary>
        public TablePropertiesDialog(TemplateMetadata templateMetadata, Guid tableId)
        {
            // Creates every control; each later step touches controls, so this must run first.
            InitializeComponent();

            try
            {
                // Called directly with a null event to show the sorting page; SidebarButton_Click
                // only uses the sender.
                SidebarButton_Click(btnSorting, null);
                panelColumns.Enabled = false;
                panelHeaders.Enabled = false;
                panelDynamicColumns.Enabled = false;
                // The designer seeds these combo boxes with resource strings; clearing them leaves
                // room for DataProperties.Column objects only, which the filter and sort handlers
                // cast SelectedItem to.
                SortingColumnComboBox.Items.Clear();
                FilterColumnComboBox.Items.Clear();
                _templateMetadata = templateMetadata;

                // Get existing properties
                _templateDataProperties = Serialiser.DeserializeString<TemplateDataProperties>(
                    UtilCustomXml.GetProperties(_templateMetadata.OwnerDocument, "TemplateTableProperties"));
                // Nothing stored yet in the document's custom XML part under this key yields null,
                // so an empty container is used instead.
                if (_templateDataProperties == null)
                {
                    _templateDataProperties = new TemplateDataProperties();
                }

                // Matches the saved table by UniqueId; if several share the id, only the first is
                // used.
                _tableProperties = _templateDataProperties.TableProperties.FirstOrDefault(tp => tp.UniqueId == tableId);
                if (_tableProperties == null)
                {
                    // Returning here skips all the loading below, including filling the sort and
                    // filter combo boxes.
                    return;
                }

                // Types are refreshed from the current tag definitions before any column is shown,
                // so the filter operators offered later match each tag's present type.
                UpdateColumnTypes();

                // Load selected tags
                foreach (DataProperties.Column column in _tableProperties.SelectedColumns)
                {
                    // Selected columns go in before available ones, so SelectTag's remove-by-key
                    // finds nothing in the still empty available list. SelectTag also enables
                    // sidebar buttons that are disabled again further down. A saved table with 63
                    // or more selected columns makes SelectTag throw, which ends loading in the
                    // validation catch below.
                    SelectTag(column);
                }

                // Select header
                if (_tableProperties.Header == TableProperties.HeaderType.Top)
                {
                    // Header is matched case by case; a value outside these three leaves the
                    // designer default, which has Top checked.
                    radioButtonTableHeaderTop.Checked = true;
                }
                else if (_tableProperties.Header == TableProperties.HeaderType.Left)
                {
                    radioButtonTableHeaderLeft.Checked = true;
                }
                else if (_tableProperties.Header == TableProperties.HeaderType.None)
                {
                    radioButtonTableHeaderNone.Checked = true;
                }

                // Select add footer row
                if (_tableProperties.IncludeFooter)
                {
                    // The checkbox starts unticked, so only the true case needs setting.
                    checkBoxAddFooterRow.Checked = true;
                }

                // Load sorting options
                foreach (TableProperties.SortColumn sortColumn in _tableProperties.SortColumns)
                {
                    // The sort combo box is still empty at this point, so AddSortColumn removes
                    // nothing from it; the loops below leave sorted columns out instead.
                    AddSortColumn(sortColumn);
                }

                // Load filtering options
                foreach (DataProperties.FilterColumn filterColumn in _tableProperties.FilterColumns)
                {
                    // Each stored filter becomes a row whose value cell keeps the FilterValue in
                    // its Tag.
                    AddFilterColumn(filterColumn);
                }

                // Load available tags
                foreach (DataProperties.Column availableColumn in _tableProperties.AvailableColumns)
                {
                    // Rows are keyed by column Value and show the column Name with image index 0;
                    // the key is what SelectTag and UnselectTag remove by.
                    ListViewItem item = AvailableTagsListBox.Items.Add(availableColumn.Value, availableColumn.Name, 0);
                    item.Tag = availableColumn;

                    // A column already used in a sort, matched by Name, stays out of the sort
                    // combo box so it cannot be added twice; the filter combo box gets every
                    // column.
                    if (_tableProperties.SortColumns.Where(s => s.Column.Name == availableColumn.Name).Count() == 0)
                    {
                        SortingColumnComboBox.Items.Add(availableColumn);
                    }
                    FilterColumnComboBox.Items.Add(availableColumn);
                }
                // Selected columns are offered too, so both combo boxes cover every column of the
                // table, whether or not it is currently displayed.
                foreach (DataProperties.Column availableColumn in _tableProperties.SelectedColumns)
                {
                    if (_tableProperties.SortColumns.Where(s => s.Column.Name == availableColumn.Name).Count() == 0)
                    {
                        SortingColumnComboBox.Items.Add(availableColumn);
                    }
                    FilterColumnComboBox.Items.Add(availableColumn);
                }

                if (_tableProperties.IsDynamic)
                {
                    // Dynamic tables show only the width page; the radio pair then restores the
                    // saved autosize choice.
                    SetDynamicTableDefaults();
                    AutoSizeRadioButton.Checked = _tableProperties.Autosize;
                    FixedSizeRadioButton.Checked = !_tableProperties.Autosize;
                }

                // The sort order list is fixed: ascending first, then descending.
                PopulateSortingOrderComboBox();
                PopulateFilterOperatorComboBox();

                ResetSorting();
                // Setting index 0 on the filter column combo box raises its SelectedIndexChanged
                // handler, which fills the operator list for that column;
                // PopulateFilterOperatorComboBox above adds nothing while no column is selected.
                ResetFilters();

                // Runs after SelectTag has enabled these, so an existing table cannot be taken
                // back to the columns or headers pages.
                btnHeaders.Enabled = false;
                btnColumns.Enabled = false;

                // With no selected columns there is nothing to reorder.
                if (SelectedTagsListBox.Items.Count < 1)
                {
                    // Disable move up down buttons
                    btnColumnDown.Enabled = false;
                    btnColumnUp.Enabled = false;

                }
            }
            catch (SoapException ex)
            {
                // Any failure while loading is reported in a message box, and the dialog still
                // opens with whatever was loaded before the failure.
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                // Each handler prefixes the exception text with a localized message chosen by
                // exception kind and passes a label string naming that kind.
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject(
                     "ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                // Any other exception is reported with the system message.
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Starts a new table from a dictionary whose keys become each column's Value and are used
        /// to look up the tag type, while the values become each column's Name. The dialog opens on
        /// the columns page, with the other pages disabled until SelectTag enables them. This path
        /// does not read any stored table properties.
        /// </summary>
        public TablePropertiesDialog(TemplateMetadata templateMetadata, Dictionary<string, string> availableDictionaryTags)
        {
            InitializeComponent();

            try
            {
                _templateMetadata = templateMetadata;
                // New table object; GetTableProperties later fills its lists from the controls.
                _tableProperties = new TableProperties();
                SidebarButton_Click(btnColumns, null);
                btnHeaders.Enabled = false;
                btnFiltering.Enabled = false;
                btnSorting.Enabled = false;
                btnDynamicColumns.Enabled = false;

                SortingColumnComboBox.Items.Clear();
                FilterColumnComboBox.Items.Clear();

                // With no tags to offer, only the dynamic columns page is shown.
                if (availableDictionaryTags.Count == 0)
                {
                    SetDynamicTableDefaults();
                }

                // Load available tags
                List<DataProperties.Column> availableColumns = new List<DataProperties.Column>();
                foreach (KeyValuePair<string, string> availableTag in availableDictionaryTags)
                {
                    // Example: an entry with key "k" and value "Amount" becomes a column with
                    // Value "k" and Name "Amount", and its Type comes from the template's tag
                    // definition for "k".
                    DataProperties.Column column = new DataProperties.Column();
                    column.Name = availableTag.Value;
                    column.Value = availableTag.Key;
                    column.Type = CommonFunctions.GetTagDataType(_templateMetadata, availableTag.Key);
                    availableColumns.Add(column);
                }
                // Unlike the edit constructor, every column goes into both combo boxes, since
                // nothing is sorted yet.
                foreach (DataProperties.Column availableColumn in availableColumns)
                {
                    ListViewItem item = AvailableTagsListBox.Items.Add(availableColumn.Value, availableColumn.Name, 0);
                    item.Tag = availableColumn;
                    SortingColumnComboBox.Items.Add(availableColumn);
                    FilterColumnComboBox.Items.Add(availableColumn);
                }

                PopulateSortingOrderComboBox();
                PopulateFilterOperatorComboBox();

                // As in the other constructor, selecting the first filter column here is what
                // fills the operator list.
                ResetSorting();
                ResetFilters();

                if (SelectedTagsListBox.Items.Count < 1)
                {
                    // Disable move up down buttons
                    btnColumnDown.Enabled = false;
                    btnColumnUp.Enabled = false;
                }
            }
            catch (SoapException ex)
            {
                // Errors are reported the same way as in the edit constructor.
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject(
                     "ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        #endregion

        #region "Base Overrides"

        /// <summary>
        /// Accepts when at least one column is selected, or when the dynamic columns page is
        /// showing, which lets a dynamic table be accepted with no selected columns.
        /// </summary>
        public override bool Okay()
        {
            if (SelectedTagsListBox.Items.Count > 0)
            {
                return true;
            }

            if (TabControlBuilders.SelectedTab == DynamicColumnsTabItem)
            {
                return true;
            }

            return false;
        }

        #endregion

        #region "Methods and Events"

        /// <summary>
        /// Each read rebuilds the table from the controls and replaces the stored entry with the
        /// same UniqueId, appending it at the end of the list. Repeated reads keep a single entry,
        /// because the one added last time is the one removed next. It relies on
        /// _templateDataProperties, which only the edit constructor sets.
        /// </summary>
        public TemplateDataProperties TemplateDataProperties
        {
            get
            {
                // Get the existing table to be able to replace it with the current settings
                TableProperties currentTableProperties = _templateDataProperties.TableProperties
                    .FirstOrDefault(tp => tp.UniqueId == _tableProperties.UniqueId);
                _templateDataProperties.TableProperties.Remove(currentTableProperties);
                _templateDataProperties.TableProperties.Add(GetTableProperties());

                return _templateDataProperties;
            }
        }

        /// <summary>
        /// When true, the tag picker for filter values also offers child tags.
        /// </summary>
        public bool IsRepeatingTable { get; set; }

        /// <summary>
        /// Passed to the tag picker as its filter tag.
        /// </summary>
        public string RepeatingSectionTableName { get; set; }

        /// <summary>
        /// Rewrites _tableProperties in place from the controls and returns the same object, so any
        /// earlier reference to it sees the change. Lists are cleared first and refilled in display
        /// order, which is how column order and sort priority are saved.
        /// </summary>
        public TableProperties GetTableProperties()
        {
            // Clear existing values
            _tableProperties.AvailableColumns.Clear();
            _tableProperties.SelectedColumns.Clear();
            _tableProperties.SortColumns.Clear();
            _tableProperties.FilterColumns.Clear();

            // Get all properties from the form
            if (radioButtonTableHeaderTop.Checked)
            {
                _tableProperties.Header = TableProperties.HeaderType.Top;
            }
            else if (radioButtonTableHeaderLeft.Checked)
            {
                _tableProperties.Header = TableProperties.HeaderType.Left;
            }
            else
            {
                _tableProperties.Header = TableProperties.HeaderType.None;
            }

            // IncludeFooter follows the footer checkbox, so unticking it removes the footer.
            if (checkBoxAddFooterRow.Checked)
            {
                _tableProperties.IncludeFooter = true;
            }
            else
            {
                _tableProperties.IncludeFooter = false;
            }

            // Column objects come back from the row Tags, so the types refreshed at load time are
            // kept.
            foreach (ListViewItem item in AvailableTagsListBox.Items)
            {
                DataProperties.Column column = (DataProperties.Column)item.Tag;
                _tableProperties.AvailableColumns.Add(column);
            }

            foreach (ListViewItem item in SelectedTagsListBox.Items)
            {
                DataProperties.Column column = (DataProperties.Column)item.Tag;
                _tableProperties.SelectedColumns.Add(column);
            }

            foreach (ListViewItem item in listViewSorting.Items)
            {
                TableProperties.SortColumn sortColumn = new TableProperties.SortColumn();
                sortColumn.Column = (DataProperties.Column)item.Tag;
                // Order is saved as the displayed, localized text of the sort order.
                sortColumn.Order = item.SubItems[1].Text;
                _tableProperties.SortColumns.Add(sortColumn);
            }

            foreach (ListViewItem item in listViewFiltering.Items)
            {
                DataProperties.FilterColumn filterColumn = new DataProperties.FilterColumn();
                filterColumn.Column = (DataProperties.Column)item.Tag;
                // The operator is also saved as its displayed text;
                // listViewFiltering_SelectedIndexChanged finds it again by that text.
                filterColumn.Operator = item.SubItems[1].Text;
                // The FilterValue from the value cell's Tag is saved as is, keeping the tag name
                // when the value came from the tag picker.
                filterColumn.Value = (DataProperties.FilterValue)item.SubItems[2].Tag;
                _tableProperties.FilterColumns.Add(filterColumn);
            }

            // Populate the dynamic and fixed widths
            if (btnDynamicColumns.Visible)
            {
                // Dynamic is decided by whether the dynamic columns button is shown, which only
                // SetDynamicTableDefaults turns on; while it is hidden, IsDynamic and the width
                // fields keep their loaded values.
                _tableProperties.IsDynamic = true;

                if (AutoSizeRadioButton.Checked)
                {
                    _tableProperties.Autosize = true;
                    // Width 0 goes with autosize.
                    _tableProperties.PreferredWidth = 0;
                }
                else
                {
                    _tableProperties.Autosize = false;
                    // Fixed size stores the FixedSize constant in centimetres; FixedFirstColumn is
                    // only written in this branch.
                    _tableProperties.PreferredWidth = FixedSize;
                    _tableProperties.PreferredWidthType = TableProperties.MeasurementUnit.cm;
                    _tableProperties.FixedFirstColumn = FixedFirstCheckBox.Checked;
                }
            }

            return _tableProperties;
        }

        /// <summary>
        /// Switches the dialog to dynamic mode: shows and selects the dynamic columns page and
        /// hides the other four sidebar buttons. GetTableProperties later reads the visible button
        /// to mark the table dynamic.
        /// </summary>
        private void SetDynamicTableDefaults()
        {
            btnDynamicColumns.Visible = true;
            SidebarButton_Click(btnDynamicColumns, null);

            btnColumns.Visible = false;
            btnHeaders.Visible = false;
            btnSorting.Visible = false;
            btnFiltering.Visible = false;
        }

        /// <summary>
        /// Refreshes each selected and available column in place from the template's tag
        /// definitions.
        /// </summary>
        private void UpdateColumnTypes()
        {
            // Refresh the column type from the currently defined tags
            foreach (DataProperties.Column column in _tableProperties.SelectedColumns)
            {
                UpdateColumnTypes(column);
            }

            foreach (DataProperties.Column column in _tableProperties.AvailableColumns)
            {
                UpdateColumnTypes(column);
            }
        }

        /// <summary>
        /// Looks the tag up by column Value; an unknown tag, or one typed as System.Data.DataTable,
        /// leaves the column's Type and IsNumeric as they were saved.
        /// </summary>
        private void UpdateColumnTypes(DataProperties.Column column)
        {
            // Refresh the column type from the currently defined tags
            Tag tag = _templateMetadata.Properties.DataSourcesDefinition.FindTagByName(column.Value);

            if (tag != null && tag.Type != typeof(System.Data.DataTable).ToString())
            {
                column.Type = tag.Type;
                column.IsNumeric = Contracts.Tag.IsTagNumeric(tag);
            }
        }

        /// <summary>
        /// Moves the first selected row one place down by removing it and reinserting it at the
        /// next index with the same key, text, image, extra cell text and Tag, then reselects it.
        /// Example: rows A, B, C with B selected at index 1; B is removed, giving A, C, and
        /// inserted at 2, giving A, C, B. The last row stays where it is. Cell Tags are not copied,
        /// only cell text.
        /// </summary>
        private static void MoveItemDown(ListView listView)
        {
            foreach (ListViewItem listViewItem in listView.SelectedItems)
            {
                // Only the row at SelectedIndices[0] moves; the loop ends after one pass.
                int selectedIndex = listView.SelectedIndices.Count > 0 ? listView.SelectedIndices[0] : 0;
                if (selectedIndex == listView.Items.Count - 1)
                {
                    return;
                }

                DataProperties.Column column = (DataProperties.Column)listViewItem.Tag;
                // Cell 0 is the row text itself, hence Skip(1) when the cells are added again.
                List<string> listViewItemText = listViewItem.SubItems.Cast<ListViewItem.ListViewSubItem>()
                    .Select(subItem => subItem.Text).ToList();
                listView.Items[selectedIndex].Remove();

                ListViewItem item = listView.Items.Insert(selectedIndex + 1, column.Value, column.Name, 0);
                item.SubItems.AddRange(listViewItemText.Skip(1).ToArray());
                item.Tag = column;
                item.Selected = true;

                break;
            }

        }

        /// <summary>
        /// Mirror of MoveItemDown: rows A, B, C with B selected become B, A, C, and the first row
        /// stays put.
        /// </summary>
        private static void MoveItemUp(ListView listView)
        {
            foreach (ListViewItem listViewItem in listView.SelectedItems)
            {
                int selectedIndex = listView.SelectedIndices.Count > 0 ? listView.SelectedIndices[0] : 0;
                if (selectedIndex == 0)
                {
                    return;
                }

                DataProperties.Column column = (DataProperties.Column)listViewItem.Tag;
                List<string> listViewItemText = listViewItem.SubItems.Cast<ListViewItem.ListViewSubItem>()
                    .Select(subItem => subItem.Text).ToList();
                listView.Items[selectedIndex].Remove();

                ListViewItem item = listView.Items.Insert(selectedIndex - 1, column.Value, column.Name, 0);
                item.SubItems.AddRange(listViewItemText.Skip(1).ToArray());
                item.Tag = column;
                item.Selected = true;

                break;
            }
        }

        /// <summary>
        /// Rebuilds the operator list for the selected filter column's type, mapped through
        /// Tools.GetXMLDataType. Every type gets equal, not equal, is not null and is null; string
        /// columns add contains, does not contain, starts with and ends with, and any other type
        /// adds the four comparisons, so the list always ends with eight entries. Nothing is added
        /// while no column is selected.
        /// </summary>
        private void PopulateFilterOperatorComboBox()
        {
            FilterOperatorComboBox.Items.Clear();
            if (FilterColumnComboBox.SelectedIndex >= 0)
            {
                DataProperties.Column column = (DataProperties.Column)FilterColumnComboBox.SelectedItem;
                string xmlType = Tools.GetXMLDataType(column.Type);

                // Text based filtering
                FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_EqualTo", CultureInfo.CurrentCulture));
                FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_NotEqualTo", CultureInfo.CurrentCulture));

                // Values based filtering
                if (xmlType != "System.String")
                {
                    FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_LessThan", CultureInfo.CurrentCulture));
                    FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_GreaterThan", CultureInfo.CurrentCulture));
                    FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_LessThanOrEqualTo", CultureInfo.CurrentCulture));
                    FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_GreaterThanOrEqualTo", CultureInfo.CurrentCulture));
                }
                else
                {
                    FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_Contains", CultureInfo.CurrentCulture));
                    FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_DoesNotContain", CultureInfo.CurrentCulture));
                    FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_StartsWith", CultureInfo.CurrentCulture));
                    FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_EndWith", CultureInfo.CurrentCulture));
                }

                FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_IsNotNull", CultureInfo.CurrentCulture));
                FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_IsNull", CultureInfo.CurrentCulture));

                // Selecting the first operator raises FilterOperatorComboBox_SelectedIndexChanged,
                // which updates the value inputs.
                FilterOperatorComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Fills the two sort orders and selects ascending; their text is what a saved
        /// SortColumn.Order holds.
        /// </summary>
        private void PopulateSortingOrderComboBox()
        {
            SortingOrderComboBox.Items.Clear();

            SortingOrderComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Sorting_Ascending", CultureInfo.CurrentCulture));
            SortingOrderComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Sorting_Descending", CultureInfo.CurrentCulture));

            SortingOrderComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Moves a column from the available list to the selected list, refusing with a validation
        /// exception once 63 columns are already selected. The sidebar buttons and the up and down
        /// links follow the selected count, which is at least one after an add.
        /// </summary>
        private void SelectTag(DataProperties.Column column)
        {
            if(SelectedTagsListBox.Items.Count==63)
            {
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject(
                    "BusinessException_MaxVerticalTableColumns", CultureInfo.CurrentCulture));
            }

            ListViewItem listViewItem = SelectedTagsListBox.Items.Add(column.Value, column.Name, 0);
            listViewItem.Tag = column;
            // The column Value is the key; if no available row has it, nothing is removed, as
            // happens during loading.
            AvailableTagsListBox.Items.RemoveByKey(column.Value);

            if (SelectedTagsListBox.Items.Count > 0)
            {
                btnHeaders.Enabled = true;
                btnFiltering.Enabled = true;
                btnSorting.Enabled = true;
                btnDynamicColumns.Enabled = true;
                btnColumnDown.Enabled = true;
                btnColumnUp.Enabled = true;
            }
            else
            {
                btnHeaders.Enabled = false;
                btnFiltering.Enabled = false;
                btnSorting.Enabled = false;
                btnDynamicColumns.Enabled = false;
                btnColumnDown.Enabled = false;
                btnColumnUp.Enabled = false;
            }
        }

        /// <summary>
        /// Reverse of SelectTag, appending the column at the end of the available list; when the
        /// last selected column goes, the headers, sorting, filtering and dynamic buttons are
        /// disabled again.
        /// </summary>
        private void UnselectTag(DataProperties.Column column)
        {
            ListViewItem listViewItem = AvailableTagsListBox.Items.Add(column.Value, column.Name, 0);
            listViewItem.Tag = column;
            SelectedTagsListBox.Items.RemoveByKey(column.Value);

            if (SelectedTagsListBox.Items.Count > 0)
            {
                btnHeaders.Enabled = true;
                btnFiltering.Enabled = true;
                btnSorting.Enabled = true;
                btnDynamicColumns.Enabled = true;
                btnColumnDown.Enabled = true;
                btnColumnUp.Enabled = true;
            }
            else
            {
                btnHeaders.Enabled = false;
                btnFiltering.Enabled = false;
                btnSorting.Enabled = false;
                btnDynamicColumns.Enabled = false;
                btnColumnDown.Enabled = false;
                btnColumnUp.Enabled = false;
            }
        }

        /// <summary>
        /// Appends a sort row showing column name and order, then takes that column out of the sort
        /// combo box so it cannot be sorted on twice; btnRemoveSort_Click puts it back.
        /// </summary>
        private void AddSortColumn(TableProperties.SortColumn sortColumn)
        {
            ListViewItem item = listViewSorting.Items.Add(sortColumn.Column.Value, sortColumn.Column.Name, 0);
            item.Tag = sortColumn.Column;
            item.SubItems.Add(sortColumn.Order);

            foreach (Object o in SortingColumnComboBox.Items)
            {
                // Combo entries are matched by display text against the column Name, and only the
                // first match is removed; breaking straight away also stops the loop over a
                // collection that was just changed.
                if (o.ToString() == sortColumn.Column.Name)
                {
                    SortingColumnComboBox.Items.Remove(o);
                    ResetSorting();
                    break;
                }
            }
        }

        /// <summary>
        /// Appends a filter row with cells for column name, operator and value text; the value
        /// cell's Tag holds the FilterValue that GetTableProperties saves. It reads
        /// filterColumn.Value, so that must not be null; btnFilterAdd_Click always supplies one.
        /// </summary>
        private void AddFilterColumn(DataProperties.FilterColumn filterColumn)
        {
            ListViewItem item = listViewFiltering.Items.Add(filterColumn.Column.Value, filterColumn.Column.Name, 0);
            item.Tag = filterColumn.Column;
            item.SubItems.Add(filterColumn.Operator);

            string filterValue = String.Empty;
            // A null value, as with is null or is not null, shows an empty cell.
            if (filterColumn.Value.Value != null)
            {
                filterValue = filterColumn.Value.Value.ToString();
                if (filterColumn.Value.Value.GetType() == typeof(DateTime))
                {
                    // Dates display as day, full month name and four-digit year in the current
                    // culture, while the Tag keeps the DateTime itself.
                    filterValue = ((DateTime)filterColumn.Value.Value).ToString("dd MMMM yyyy");
                }
            }

            ListViewItem.ListViewSubItem filterSubItem = item.SubItems.Add(filterValue);
            filterSubItem.Tag = filterColumn.Value;

            ResetFilters();
        }

        /// <summary>
        /// Returns the filter editor to blank: an empty, editable text box with no Tag, the picker
        /// at the current time, and the first column and first operator. Selecting the first column
        /// raises its change handler, which rebuilds the operator list.
        /// </summary>
        private void ResetFilters()
        {
            FilterValueTextBox.Text = String.Empty;
            FilterValueTextBox.Tag = null;
            FilterValueTextBox.ReadOnly = false;
            DateTimePickerFilterValue.Value = DateTime.Now;

            if (FilterColumnComboBox.Items.Count > 0)
            {
                FilterColumnComboBox.SelectedIndex = 0;
            }

            if (FilterOperatorComboBox.Items.Count > 0)
            {
                FilterOperatorComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Selects the first remaining sort column and the ascending order; an empty combo box is
        /// left with no selection, which btnAddSort_Click treats as nothing to add.
        /// </summary>
        private void ResetSorting()
        {
            if (SortingColumnComboBox.Items.Count > 0)
            {
                SortingColumnComboBox.SelectedIndex = 0;
            }

            if (SortingOrderComboBox.Items.Count > 0)
            {
                SortingOrderComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Selects the first item whose text equals item; with no match the current selection
        /// stays.
        /// </summary>
        private void SelectComboxBoxItem(ComboBox comboBox, string item)
        {
            foreach (Object o in comboBox.Items)
            {
                if (o.ToString() == item)
                {
                    comboBox.SelectedItem = o;
                    break;
                }
            }
        }

        /// <summary>
        /// Chooses which value input the filter editor shows: the date picker only for a date
        /// column whose text box carries no FilterValue, otherwise the text box. Both inputs and
        /// the tag link are disabled when the operator is is null or is not null, since those take
        /// no value.
        /// </summary>
        private void ToggleFilterValueBoxes()
        {
            DataProperties.Column column = (DataProperties.Column)FilterColumnComboBox.SelectedItem;
            if (column == null)
            {
                return;
            }

            string xmlType = Tools.GetXMLDataType(column.Type);

            // A Tag means the value came from the tag picker or from a saved row loaded into the
            // text box, and such values are shown as text even for date columns.
            bool hasTag = FilterValueTextBox.Tag != null;
            bool isDateTime = xmlType == "System.DateTime";
            bool requireValue = FilterOperatorComboBox.SelectedItem.ToString() != ResourceManager.GetGlobalResourceObject(
                    "Conditions_IsNotNull", CultureInfo.CurrentCulture) &&
                    FilterOperatorComboBox.SelectedItem.ToString() != ResourceManager.GetGlobalResourceObject(
                    "Conditions_IsNull", CultureInfo.CurrentCulture);

            DateTimePickerFilterValue.Visible = isDateTime && !hasTag;
            FilterValueTextBox.Visible = !DateTimePickerFilterValue.Visible;
            DateTimePickerFilterValue.Enabled = requireValue;
            FilterValueTextBox.Enabled = requireValue;
            SelectTagLinkButton.Enabled = requireValue;
        }

        #endregion

        #region "UI Events"

        /// <summary>
        /// Shows the page whose tab Name equals the clicked button's Tag text, after unchecking
        /// every sidebar button and checking the clicked one. Constructors call it directly with a
        /// null event; a sender that is not a ButtonItem only unchecks the buttons.
        /// </summary>
        private void SidebarButton_Click(object sender, EventArgs e)
        {
            try
            {
                OfficeExtension.UncheckButtons(SideBar);
                ButtonItem btn = sender as ButtonItem;

                if (btn == null)
                {
                    return;
                }

                btn.Checked = true;

                foreach (TabItem item in TabControlBuilders.Tabs)
                {
                    if (item.Name != btn.Tag.ToString())
                    {
                        continue;
                    }

                    TabControlBuilders.SelectedTab = item;
                    break;
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject(
                      "ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject(
                   "ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void btnAllColumnsRight_Click(object sender, EventArgs e)
        {
            try
            {
                // The rows are copied to a list first because SelectTag removes each one from
                // AvailableTagsListBox while the loop runs. If the 63-column limit is hit partway,
                // the columns moved so far stay selected and the validation message is shown.
                foreach (ListViewItem item in AvailableTagsListBox.Items.Cast<ListViewItem>().ToList())
                {
                    DataProperties.Column column = (DataProperties.Column)item.Tag;
                    SelectTag(column);
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject(
                     "ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void btnColumnRight_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the highlighted available rows move, copied first for the same reason.
                foreach (ListViewItem item in AvailableTagsListBox.SelectedItems.Cast<ListViewItem>().ToList())
                {
                    DataProperties.Column column = (DataProperties.Column)item.Tag;
                    SelectTag(column);
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject(
                     "ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void btnColumnLeft_Click(object sender, EventArgs e)
        {
            try
            {
                // Unselected columns go back to the end of the available list.
                foreach (ListViewItem item in SelectedTagsListBox.SelectedItems.Cast<ListViewItem>().ToList())
                {
                    DataProperties.Column column = (DataProperties.Column)item.Tag;
                    UnselectTag(column);
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject(
                     "ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void btnAllColumnsLeft_Click(object sender, EventArgs e)
        {
            try
            {
                // Copied to a list because UnselectTag removes rows from SelectedTagsListBox as it
                // goes.
                foreach (ListViewItem item in SelectedTagsListBox.Items.Cast<ListViewItem>().ToList())
                {
                    DataProperties.Column column = (DataProperties.Column)item.Tag;
                    UnselectTag(column);
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject(
                     "ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void btnColumnUp_Click(object sender, EventArgs e)
        {
            try
            {
                // Row order in this list becomes the saved column order.
                MoveItemUp(SelectedTagsListBox);
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject(
                     "ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void btnColumnDown_Click(object sender, EventArgs e)
        {
            try
            {
                MoveItemDown(SelectedTagsListBox);
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject(
                     "ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void btnAddSort_Click(object sender, EventArgs e)
        {
            try
            {
                // Null when the combo box is empty, for example when every column is already
                // sorted.
                DataProperties.Column column = (DataProperties.Column)SortingColumnComboBox.SelectedItem;
                if (column == null)
                {
                    return;
                }

                TableProperties.SortColumn sortColumn = new TableProperties.SortColumn();
                sortColumn.Column = column;
                // The order is stored as the combo box's displayed text.
                sortColumn.Order = SortingOrderComboBox.SelectedItem.ToString();
                AddSortColumn(sortColumn);
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject(
                     "ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void btnRemoveSort_Click(object sender, EventArgs e)
        {
            try
            {
                // Each removed sort returns its column to the end of the sort combo box and
                // reselects the first entry.
                foreach (ListViewItem item in listViewSorting.SelectedItems)
                {
                    DataProperties.Column column = (DataProperties.Column)item.Tag;
                    listViewSorting.Items.Remove(item);
                    SortingColumnComboBox.Items.Add(column);
                    ResetSorting();
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject(
                     "ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void btnUpSort_Click(object sender, EventArgs e)
        {
            try
            {
                // Row order in the sorting list is the saved sort priority.
                MoveItemUp(listViewSorting);
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject(
                     "ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void btnDownSort_Click(object sender, EventArgs e)
        {
            try
            {
                MoveItemDown(listViewSorting);
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject(
                     "ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Replaces every selected filter row with the editor's current column, operator and value.
        /// For operators that take a value, a FilterValue in the text box Tag is reused, a date
        /// column without a tag name takes the picker's value, and otherwise the typed text is
        /// used. The value cell uses the same text formatting as AddFilterColumn.
        /// </summary>
        private void btnFilterUpdate_Click(object sender, EventArgs e)
        {
            DataProperties.Column column = (DataProperties.Column)FilterColumnComboBox.SelectedItem;
            String filterValue = String.Empty;

            DataProperties.FilterColumn filterColumn = new DataProperties.FilterColumn();
            filterColumn.Column = column;
            filterColumn.Operator = FilterOperatorComboBox.SelectedItem.ToString();
            filterColumn.Value = new DataProperties.FilterValue();

            bool requireValue = FilterOperatorComboBox.SelectedItem.ToString() != ResourceManager.GetGlobalResourceObject(
                    "Conditions_IsNotNull", CultureInfo.CurrentCulture) &&
                    FilterOperatorComboBox.SelectedItem.ToString() != ResourceManager.GetGlobalResourceObject(
                    "Conditions_IsNull", CultureInfo.CurrentCulture);

            if (requireValue)
            {
                if (FilterValueTextBox.Tag != null)
                {
                    filterColumn.Value = (DataProperties.FilterValue)FilterValueTextBox.Tag;
                }

                if (column.Type == "System.DateTime" && String.IsNullOrEmpty(filterColumn.Value.TagName))
                {
                    filterColumn.Value.Value = DateTimePickerFilterValue.Value;
                }
                else if (FilterValueTextBox.Tag == null)
                {
                    filterColumn.Value.Value = FilterValueTextBox.Text;
                }

                // Only reached when a value is needed; for is null and is not null, the value cell
                // is left empty and the FilterValue carries no value.
                filterValue = filterColumn.Value.Value.ToString();
                if (filterColumn.Value.Value.GetType() == typeof(DateTime))
                {
                    filterValue = ((DateTime)filterColumn.Value.Value).ToString("dd MMMM yyyy");
                }
            }

            foreach (ListViewItem item in listViewFiltering.SelectedItems)
            {
                // The row is rebuilt as name, operator and value cells, the layout that
                // GetTableProperties reads by index.
                item.SubItems.Clear();
                item.Text = filterColumn.Column.Name;
                item.Tag = filterColumn.Column;
                item.SubItems.Add(filterColumn.Operator);
                ListViewItem.ListViewSubItem filterSubItem = item.SubItems.Add(filterValue);
                filterSubItem.Tag = filterColumn.Value;
            }
        }

        /// <summary>
        /// Builds a new filter from the editor and appends it. The text box supplies the value when
        /// shown and enabled, as a picked FilterValue if its Tag is set or as typed text otherwise;
        /// the date picker supplies it when enabled. With is null or is not null both inputs are
        /// disabled, and the FilterValue stays without a value.
        /// </summary>
        private void btnFilterAdd_Click(object sender, EventArgs e)
        {
            try
            {
                DataProperties.Column column = (DataProperties.Column)FilterColumnComboBox.SelectedItem;
                DataProperties.FilterColumn filterColumn = new DataProperties.FilterColumn();
                filterColumn.Column = column;
                filterColumn.Operator = FilterOperatorComboBox.SelectedItem.ToString();
                filterColumn.Value = new DataProperties.FilterValue();

                if (FilterValueTextBox.Visible && FilterValueTextBox.Enabled)
                {
                    if (FilterValueTextBox.Tag != null)
                    {
                        filterColumn.Value = (DataProperties.FilterValue)FilterValueTextBox.Tag;
                    }
                    else
                    {
                        filterColumn.Value.Value = FilterValueTextBox.Text;
                    }
                }
                else if (DateTimePickerFilterValue.Enabled)
                {
                    filterColumn.Value.Value = DateTimePickerFilterValue.Value;
                }

                AddFilterColumn(filterColumn);
                ResetFilters();
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject(
                     "ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Removes the highlighted filter rows; their columns stay in the filter combo box, which
        /// lists every column.
        /// </summary>
        private void btnFilterRemove_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (ListViewItem item in listViewFiltering.SelectedItems)
                {
                    listViewFiltering.Items.Remove(item);
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject(
                     "ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Loads the first selected filter row into the editor and enables update and remove only
        /// while a row is selected; with no selection the editor is reset.
        /// </summary>
        private void listViewFiltering_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                btnFilterUpdate.Enabled = listViewFiltering.SelectedItems.Count > 0;
                btnFilterRemove.Enabled = listViewFiltering.SelectedItems.Count > 0;

                if (listViewFiltering.SelectedItems.Count > 0)
                {
                    ListViewItem item = listViewFiltering.SelectedItems[0];
                    DataProperties.Column column = (DataProperties.Column)item.Tag;

                    ListViewItem.ListViewSubItemCollection subItems = item.SubItems;
                    // The column is selected first because its change handler rebuilds the
                    // operator list, which would discard an operator chosen earlier.
                    SelectComboxBoxItem(FilterColumnComboBox, subItems[0].Text);
                    SelectComboxBoxItem(FilterOperatorComboBox, subItems[1].Text);

                    DataProperties.FilterValue filterValue = (DataProperties.FilterValue)subItems[2].Tag;

                    if (filterValue != null && filterValue.Value != null)
                    {
                        // A literal date goes to the picker; any other value, and any value bound
                        // to a tag, goes to the text box with its FilterValue in the Tag, and a
                        // tag-bound value is made read-only.
                        if (String.IsNullOrEmpty(filterValue.TagName) && column.Type == "System.DateTime")
                        {
                            DateTimePickerFilterValue.Value = (DateTime)filterValue.Value;
                        }
                        else
                        {
                            FilterValueTextBox.Text = filterValue.Value.ToString();
                            FilterValueTextBox.Tag = filterValue;

                            if (!String.IsNullOrEmpty(filterValue.TagName))
                            {
                                FilterValueTextBox.ReadOnly = true;
                            }
                        }
                    }

                    // Called last so that the visible input reflects the Tag set just above.
                    ToggleFilterValueBoxes();
                }
                else
                {
                    ResetFilters();
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject(
                     "ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// A different column can switch between string and non-string operators, so the operator
        /// list is rebuilt before the value inputs are updated.
        /// </summary>
        private void FilterColumnComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                PopulateFilterOperatorComboBox();
                ToggleFilterValueBoxes();
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject(
                     "ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Opens the tag picker so a filter compares against another tag instead of a typed value.
        /// A filter column must be chosen first, otherwise a validation message is shown. The
        /// picker is limited to the column's unmapped Type and, when set, to the repeating section;
        /// on OK the chosen tag's key becomes TagName and its value becomes the shown text.
        /// </summary>
        private void SelectTagLinkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (FilterColumnComboBox.SelectedIndex == -1)
                {
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject(
                        "Message_FilterColumnSelect", CultureInfo.CurrentCulture));
                }

                using (SelectTag selectTag = new SelectTag(_templateMetadata))
                {
                    if (IsRepeatingTable)
                    {
                        selectTag.AllowChildTags = true;
                    }

                    if (RepeatingSectionTableName != String.Empty)
                    {
                        selectTag.FilterTag = RepeatingSectionTableName;
                    }

                    DataProperties.Column column = (DataProperties.Column)FilterColumnComboBox.SelectedItem;
                    if (column != null)
                    {
                        string xmlType = column.Type;
                        selectTag.FilterTagType = xmlType;
                    }

                    selectTag.LoadTags();
                    if (selectTag.ShowDialog() == DialogResult.OK)
                    {
                        DataProperties.FilterValue filterValue = new DataProperties.FilterValue();
                        filterValue.Value = selectTag.SelectedTag.Value;
                        filterValue.TagName = selectTag.SelectedTag.Key;

                        // The text box is shown even for date columns and made read-only, so the
                        // reference can only be cleared, not edited; FilterValueTextBox_KeyUp
                        // handles the clearing.
                        FilterValueTextBox.ReadOnly = true;
                        FilterValueTextBox.Text = filterValue.Value.ToString();
                        FilterValueTextBox.Tag = filterValue;
                        FilterValueTextBox.Visible = true;
                        DateTimePickerFilterValue.Visible = false;
                    }
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject(
                     "ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Every key release drops the text box Tag, so text typed afterwards is saved as a literal
        /// instead of the earlier FilterValue; this also happens while the box is read-only. In the
        /// read-only state, Backspace or Delete unlocks and empties the box, and the refresh can
        /// bring the date picker back for a date column.
        /// </summary>
        private void FilterValueTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                FilterValueTextBox.Tag = null;

                if (FilterValueTextBox.ReadOnly)
                {
                    // Clear the value
                    if ((e.KeyCode == Keys.Back) || (e.KeyCode == Keys.Delete))
                    {
                        FilterValueTextBox.ReadOnly = false;
                        FilterValueTextBox.Text = String.Empty;
                        ToggleFilterValueBoxes();
                    }
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject(
                     "ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject(
                    "ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Switching to or from is null and is not null enables or disables the value inputs.
        /// </summary>
        private void FilterOperatorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToggleFilterValueBoxes();
        }

        /// <summary>
        /// The fixed first column option only applies to fixed-width tables, matching
        /// GetTableProperties, which writes FixedFirstColumn only in its fixed branch.
        /// </summary>
        private void FixedSizeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            FixedFirstCheckBox.Enabled = FixedSizeRadioButton.Checked;
        }

        #endregion

        #region "Data members"

        /// <summary>
        /// Width written to PreferredWidth, in centimetres, when a dynamic table is not autosized.
        /// </summary>
        private const float FixedSize = 8.25F;
        /// <summary>
        /// Table being edited; the reference is readonly, but GetTableProperties clears and refills
        /// its contents.
        /// </summary>
        private readonly TableProperties _tableProperties;
        /// <summary>
        /// All stored table settings of the document, set only by the edit constructor and written
        /// back through the TemplateDataProperties property.
        /// </summary>
        private readonly TemplateDataProperties _templateDataProperties;
        /// <summary>
        /// Template whose tag definitions supply column types and feed the tag picker.
        /// </summary>
        private TemplateMetadata _templateMetadata;

        #endregion

        #region "Dispose and Initialise"

        /// <summary>
        /// Disposes the designer component container, then the base dialog.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the five pages, the sidebar and their controls, and wires the click
        /// and change handlers. Tabs are hidden, so pages change only through the sidebar buttons,
        /// and the dynamic columns button starts hidden. Designer defaults include the Top header
        /// and autosize radios, plus resource items in the two filter combo boxes that the
        /// constructors and PopulateFilterOperatorComboBox replace.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TablePropertiesDialog));
            this.TabControlBuilders = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanelDynamicColumns = new DevComponents.DotNetBar.TabControlPanel();
            this.panelDynamicColumns = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.FixedFirstCheckBox = new System.Windows.Forms.CheckBox();
            this.AutoSizeRadioButton = new System.Windows.Forms.RadioButton();
            this.FixedSizeRadioButton = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.DynamicColumnsTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelColumns = new DevComponents.DotNetBar.TabControlPanel();
            this.panelColumns = new System.Windows.Forms.Panel();
            this.btnColumnDown = new System.Windows.Forms.LinkLabel();
            this.btnColumnUp = new System.Windows.Forms.LinkLabel();
            this.btnAllColumnsRight = new System.Windows.Forms.PictureBox();
            this.btnAllColumnsLeft = new System.Windows.Forms.PictureBox();
            this.btnColumnRight = new System.Windows.Forms.PictureBox();
            this.btnColumnLeft = new System.Windows.Forms.PictureBox();
            this.SelectedTagsListBox = new System.Windows.Forms.ListView();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.AvailableTagsListBox = new System.Windows.Forms.ListView();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.ColumnsTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelFiltering = new DevComponents.DotNetBar.TabControlPanel();
            this.panelFiltering = new System.Windows.Forms.Panel();
            this.btnFilterRemove = new System.Windows.Forms.LinkLabel();
            this.btnFilterAdd = new System.Windows.Forms.LinkLabel();
            this.btnFilterUpdate = new System.Windows.Forms.LinkLabel();
            this.groupBoxFiltering = new System.Windows.Forms.GroupBox();
            this.SelectTagLinkButton = new System.Windows.Forms.LinkLabel();
            this.DateTimePickerFilterValue = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.FilterValueTextBox = new System.Windows.Forms.TextBox();
            this.FilterOperatorComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.FilterColumnComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.listViewFiltering = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.FilteringTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelSorting = new DevComponents.DotNetBar.TabControlPanel();
            this.panelSorting = new System.Windows.Forms.Panel();
            this.btnAddSort = new System.Windows.Forms.PictureBox();
            this.btnRemoveSort = new System.Windows.Forms.PictureBox();
            this.btnUpSort = new System.Windows.Forms.PictureBox();
            this.btnDownSort = new System.Windows.Forms.PictureBox();
            this.groupBoxSorting = new System.Windows.Forms.GroupBox();
            this.SortingOrderComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SortingColumnComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.listViewSorting = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.SortingTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelHeaders = new DevComponents.DotNetBar.TabControlPanel();
            this.panelHeaders = new System.Windows.Forms.Panel();
            this.checkBoxAddFooterRow = new System.Windows.Forms.CheckBox();
            this.groupBoxHeaders = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.radioButtonTableHeaderNone = new System.Windows.Forms.RadioButton();
            this.radioButtonTableHeaderLeft = new System.Windows.Forms.RadioButton();
            this.radioButtonTableHeaderTop = new System.Windows.Forms.RadioButton();
            this.pictureBoxHeaderNone = new System.Windows.Forms.PictureBox();
            this.pictureBoxHeaderLeft = new System.Windows.Forms.PictureBox();
            this.pictureBoxHeaderTop = new System.Windows.Forms.PictureBox();
            this.HeadersTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.SideBar = new DevComponents.DotNetBar.SideBar();
            this.SideBarPanelGeneral = new DevComponents.DotNetBar.SideBarPanelItem();
            this.btnColumns = new DevComponents.DotNetBar.ButtonItem();
            this.btnHeaders = new DevComponents.DotNetBar.ButtonItem();
            this.btnSorting = new DevComponents.DotNetBar.ButtonItem();
            this.btnFiltering = new DevComponents.DotNetBar.ButtonItem();
            this.btnDynamicColumns = new DevComponents.DotNetBar.ButtonItem();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabControlBuilders)).BeginInit();
            this.TabControlBuilders.SuspendLayout();
            this.tabControlPanelDynamicColumns.SuspendLayout();
            this.panelDynamicColumns.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabControlPanelColumns.SuspendLayout();
            this.panelColumns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAllColumnsRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAllColumnsLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnColumnRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnColumnLeft)).BeginInit();
            this.tabControlPanelFiltering.SuspendLayout();
            this.panelFiltering.SuspendLayout();
            this.groupBoxFiltering.SuspendLayout();
            this.tabControlPanelSorting.SuspendLayout();
            this.panelSorting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddSort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemoveSort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpSort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDownSort)).BeginInit();
            this.groupBoxSorting.SuspendLayout();
            this.tabControlPanelHeaders.SuspendLayout();
            this.panelHeaders.SuspendLayout();
            this.groupBoxHeaders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeaderNone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeaderLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeaderTop)).BeginInit();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.SideBar);
            this.ContentPanel.Controls.Add(this.TabControlBuilders);
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.TabControlBuilders, 0);
            this.ContentPanel.Controls.SetChildIndex(this.SideBar, 0);
            // 
            // HeaderPictureBox
            // 
            this.HeaderPictureBox.Image = global::Lormevik.DocGen.Office.Properties.Resources.Tables_64;
            // 
            // HeaderLabel
            // 
            resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            // 
            // BannerPictureBox
            // 
            this.BannerPictureBox.BackgroundImage = global::Lormevik.DocGen.Office.Properties.Resources.Ribbon_57x395;
            resources.ApplyResources(this.BannerPictureBox, "BannerPictureBox");
            // 
            // TabControlBuilders
            // 
            this.TabControlBuilders.BackColor = System.Drawing.Color.White;
            this.TabControlBuilders.CanReorderTabs = false;
            this.TabControlBuilders.ColorScheme.TabBackground = System.Drawing.Color.White;
            this.TabControlBuilders.ColorScheme.TabBackground2 = System.Drawing.Color.White;
            this.TabControlBuilders.Controls.Add(this.tabControlPanelColumns);
            this.TabControlBuilders.Controls.Add(this.tabControlPanelDynamicColumns);
            this.TabControlBuilders.Controls.Add(this.tabControlPanelFiltering);
            this.TabControlBuilders.Controls.Add(this.tabControlPanelSorting);
            this.TabControlBuilders.Controls.Add(this.tabControlPanelHeaders);
            resources.ApplyResources(this.TabControlBuilders, "TabControlBuilders");
            this.TabControlBuilders.Name = "TabControlBuilders";
            this.TabControlBuilders.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.TabControlBuilders.SelectedTabIndex = 0;
            this.TabControlBuilders.Style = DevComponents.DotNetBar.eTabStripStyle.VS2005Dock;
            this.TabControlBuilders.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.TabControlBuilders.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.TabControlBuilders.Tabs.Add(this.ColumnsTabItem);
            this.TabControlBuilders.Tabs.Add(this.HeadersTabItem);
            this.TabControlBuilders.Tabs.Add(this.SortingTabItem);
            this.TabControlBuilders.Tabs.Add(this.FilteringTabItem);
            this.TabControlBuilders.Tabs.Add(this.DynamicColumnsTabItem);
            this.TabControlBuilders.TabsVisible = false;
            // 
            // tabControlPanelDynamicColumns
            // 
            this.tabControlPanelDynamicColumns.Controls.Add(this.panelDynamicColumns);
            resources.ApplyResources(this.tabControlPanelDynamicColumns, "tabControlPanelDynamicColumns");
            this.tabControlPanelDynamicColumns.Name = "tabControlPanelDynamicColumns";
            this.tabControlPanelDynamicColumns.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
            this.tabControlPanelDynamicColumns.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanelDynamicColumns.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelDynamicColumns.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
            this.tabControlPanelDynamicColumns.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanelDynamicColumns.Style.GradientAngle = 180;
            this.tabControlPanelDynamicColumns.TabItem = this.DynamicColumnsTabItem;
            // 
            // panelDynamicColumns
            // 
            this.panelDynamicColumns.BackColor = System.Drawing.Color.White;
            this.panelDynamicColumns.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panelDynamicColumns, "panelDynamicColumns");
            this.panelDynamicColumns.Name = "panelDynamicColumns";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.FixedFirstCheckBox);
            this.groupBox1.Controls.Add(this.AutoSizeRadioButton);
            this.groupBox1.Controls.Add(this.FixedSizeRadioButton);
            this.groupBox1.Controls.Add(this.label7);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // FixedFirstCheckBox
            // 
            resources.ApplyResources(this.FixedFirstCheckBox, "FixedFirstCheckBox");
            this.FixedFirstCheckBox.Name = "FixedFirstCheckBox";
            this.FixedFirstCheckBox.UseVisualStyleBackColor = true;
            // 
            // AutoSizeRadioButton
            // 
            resources.ApplyResources(this.AutoSizeRadioButton, "AutoSizeRadioButton");
            this.AutoSizeRadioButton.Checked = true;
            this.AutoSizeRadioButton.Name = "AutoSizeRadioButton";
            this.AutoSizeRadioButton.TabStop = true;
            this.AutoSizeRadioButton.UseVisualStyleBackColor = true;
            // 
            // FixedSizeRadioButton
            // 
            resources.ApplyResources(this.FixedSizeRadioButton, "FixedSizeRadioButton");
            this.FixedSizeRadioButton.Name = "FixedSizeRadioButton";
            this.FixedSizeRadioButton.UseVisualStyleBackColor = true;
            this.FixedSizeRadioButton.CheckedChanged += new System.EventHandler(this.FixedSizeRadioButton_CheckedChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // DynamicColumnsTabItem
            // 
            this.DynamicColumnsTabItem.AttachedControl = this.tabControlPanelDynamicColumns;
            this.DynamicColumnsTabItem.Name = "DynamicColumnsTabItem";
            resources.ApplyResources(this.DynamicColumnsTabItem, "DynamicColumnsTabItem");
            // 
            // tabControlPanelColumns
            // 
            this.tabControlPanelColumns.Controls.Add(this.panelColumns);
            resources.ApplyResources(this.tabControlPanelColumns, "tabControlPanelColumns");
            this.tabControlPanelColumns.Name = "tabControlPanelColumns";
            this.tabControlPanelColumns.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
            this.tabControlPanelColumns.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanelColumns.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelColumns.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
            this.tabControlPanelColumns.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanelColumns.Style.GradientAngle = 180;
            this.tabControlPanelColumns.TabItem = this.ColumnsTabItem;
            // 
            // panelColumns
            // 
            this.panelColumns.BackColor = System.Drawing.Color.White;
            this.panelColumns.Controls.Add(this.btnColumnDown);
            this.panelColumns.Controls.Add(this.btnColumnUp);
            this.panelColumns.Controls.Add(this.btnAllColumnsRight);
            this.panelColumns.Controls.Add(this.btnAllColumnsLeft);
            this.panelColumns.Controls.Add(this.btnColumnRight);
            this.panelColumns.Controls.Add(this.btnColumnLeft);
            this.panelColumns.Controls.Add(this.SelectedTagsListBox);
            this.panelColumns.Controls.Add(this.AvailableTagsListBox);
            resources.ApplyResources(this.panelColumns, "panelColumns");
            this.panelColumns.Name = "panelColumns";
            // 
            // btnColumnDown
            // 
            this.btnColumnDown.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnColumnDown, "btnColumnDown");
            this.btnColumnDown.Image = global::Lormevik.DocGen.Office.Properties.Resources.Move_Down_32;
            this.btnColumnDown.Name = "btnColumnDown";
            this.btnColumnDown.Click += new System.EventHandler(this.btnColumnDown_Click);
            // 
            // btnColumnUp
            // 
            this.btnColumnUp.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnColumnUp, "btnColumnUp");
            this.btnColumnUp.Image = global::Lormevik.DocGen.Office.Properties.Resources.Move_Up_32;
            this.btnColumnUp.Name = "btnColumnUp";
            this.btnColumnUp.Click += new System.EventHandler(this.btnColumnUp_Click);
            // 
            // btnAllColumnsRight
            // 
            this.btnAllColumnsRight.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAllColumnsRight.Image = global::Lormevik.DocGen.Office.Properties.Resources.Move_All_To_Right_32;
            resources.ApplyResources(this.btnAllColumnsRight, "btnAllColumnsRight");
            this.btnAllColumnsRight.Name = "btnAllColumnsRight";
            this.btnAllColumnsRight.TabStop = false;
            this.btnAllColumnsRight.Click += new System.EventHandler(this.btnAllColumnsRight_Click);
            // 
            // btnAllColumnsLeft
            // 
            this.btnAllColumnsLeft.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAllColumnsLeft.Image = global::Lormevik.DocGen.Office.Properties.Resources.Move_All_To_Left_32;
            resources.ApplyResources(this.btnAllColumnsLeft, "btnAllColumnsLeft");
            this.btnAllColumnsLeft.Name = "btnAllColumnsLeft";
            this.btnAllColumnsLeft.TabStop = false;
            this.btnAllColumnsLeft.Click += new System.EventHandler(this.btnAllColumnsLeft_Click);
            // 
            // btnColumnRight
            // 
            this.btnColumnRight.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnColumnRight.Image = global::Lormevik.DocGen.Office.Properties.Resources.Move_1_To_Right_32;
            resources.ApplyResources(this.btnColumnRight, "btnColumnRight");
            this.btnColumnRight.Name = "btnColumnRight";
            this.btnColumnRight.TabStop = false;
            this.btnColumnRight.Click += new System.EventHandler(this.btnColumnRight_Click);
            // 
            // btnColumnLeft
            // 
            this.btnColumnLeft.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnColumnLeft.Image = global::Lormevik.DocGen.Office.Properties.Resources.Move_1_To_Left_32;
            resources.ApplyResources(this.btnColumnLeft, "btnColumnLeft");
            this.btnColumnLeft.Name = "btnColumnLeft";
            this.btnColumnLeft.TabStop = false;
            this.btnColumnLeft.Click += new System.EventHandler(this.btnColumnLeft_Click);
            // 
            // SelectedTagsListBox
            // 
            this.SelectedTagsListBox.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7});
            this.SelectedTagsListBox.FullRowSelect = true;
            this.SelectedTagsListBox.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            resources.ApplyResources(this.SelectedTagsListBox, "SelectedTagsListBox");
            this.SelectedTagsListBox.Name = "SelectedTagsListBox";
            this.SelectedTagsListBox.UseCompatibleStateImageBehavior = false;
            this.SelectedTagsListBox.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            // 
            // AvailableTagsListBox
            // 
            this.AvailableTagsListBox.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6});
            this.AvailableTagsListBox.FullRowSelect = true;
            this.AvailableTagsListBox.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            resources.ApplyResources(this.AvailableTagsListBox, "AvailableTagsListBox");
            this.AvailableTagsListBox.Name = "AvailableTagsListBox";
            this.AvailableTagsListBox.UseCompatibleStateImageBehavior = false;
            this.AvailableTagsListBox.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // ColumnsTabItem
            // 
            this.ColumnsTabItem.AttachedControl = this.tabControlPanelColumns;
            this.ColumnsTabItem.Name = "ColumnsTabItem";
            resources.ApplyResources(this.ColumnsTabItem, "ColumnsTabItem");
            // 
            // tabControlPanelFiltering
            // 
            this.tabControlPanelFiltering.Controls.Add(this.panelFiltering);
            resources.ApplyResources(this.tabControlPanelFiltering, "tabControlPanelFiltering");
            this.tabControlPanelFiltering.Name = "tabControlPanelFiltering";
            this.tabControlPanelFiltering.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
            this.tabControlPanelFiltering.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanelFiltering.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelFiltering.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
            this.tabControlPanelFiltering.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanelFiltering.Style.GradientAngle = 180;
            this.tabControlPanelFiltering.TabItem = this.FilteringTabItem;
            // 
            // panelFiltering
            // 
            this.panelFiltering.BackColor = System.Drawing.Color.White;
            this.panelFiltering.Controls.Add(this.btnFilterRemove);
            this.panelFiltering.Controls.Add(this.btnFilterAdd);
            this.panelFiltering.Controls.Add(this.btnFilterUpdate);
            this.panelFiltering.Controls.Add(this.groupBoxFiltering);
            this.panelFiltering.Controls.Add(this.listViewFiltering);
            resources.ApplyResources(this.panelFiltering, "panelFiltering");
            this.panelFiltering.Name = "panelFiltering";
            // 
            // btnFilterRemove
            // 
            this.btnFilterRemove.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnFilterRemove, "btnFilterRemove");
            this.btnFilterRemove.Image = global::Lormevik.DocGen.Office.Properties.Resources.DeleteTag_16;
            this.btnFilterRemove.Name = "btnFilterRemove";
            this.btnFilterRemove.Click += new System.EventHandler(this.btnFilterRemove_Click);
            // 
            // btnFilterAdd
            // 
            this.btnFilterAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFilterAdd.Image = global::Lormevik.DocGen.Office.Properties.Resources.AddTag_16;
            resources.ApplyResources(this.btnFilterAdd, "btnFilterAdd");
            this.btnFilterAdd.Name = "btnFilterAdd";
            this.btnFilterAdd.Click += new System.EventHandler(this.btnFilterAdd_Click);
            // 
            // btnFilterUpdate
            // 
            this.btnFilterUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnFilterUpdate, "btnFilterUpdate");
            this.btnFilterUpdate.Image = global::Lormevik.DocGen.Office.Properties.Resources.Refresh_16;
            this.btnFilterUpdate.Name = "btnFilterUpdate";
            this.btnFilterUpdate.Click += new System.EventHandler(this.btnFilterUpdate_Click);
            // 
            // groupBoxFiltering
            // 
            this.groupBoxFiltering.Controls.Add(this.SelectTagLinkButton);
            this.groupBoxFiltering.Controls.Add(this.DateTimePickerFilterValue);
            this.groupBoxFiltering.Controls.Add(this.label5);
            this.groupBoxFiltering.Controls.Add(this.FilterValueTextBox);
            this.groupBoxFiltering.Controls.Add(this.FilterOperatorComboBox);
            this.groupBoxFiltering.Controls.Add(this.label3);
            this.groupBoxFiltering.Controls.Add(this.FilterColumnComboBox);
            this.groupBoxFiltering.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBoxFiltering, "groupBoxFiltering");
            this.groupBoxFiltering.Name = "groupBoxFiltering";
            this.groupBoxFiltering.TabStop = false;
            // 
            // SelectTagLinkButton
            // 
            resources.ApplyResources(this.SelectTagLinkButton, "SelectTagLinkButton");
            this.SelectTagLinkButton.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.SelectTagLinkButton.Name = "SelectTagLinkButton";
            this.SelectTagLinkButton.TabStop = true;
            this.SelectTagLinkButton.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SelectTagLinkButton_LinkClicked);
            // 
            // DateTimePickerFilterValue
            // 
            resources.ApplyResources(this.DateTimePickerFilterValue, "DateTimePickerFilterValue");
            this.DateTimePickerFilterValue.Name = "DateTimePickerFilterValue";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // FilterValueTextBox
            // 
            resources.ApplyResources(this.FilterValueTextBox, "FilterValueTextBox");
            this.FilterValueTextBox.Name = "FilterValueTextBox";
            this.FilterValueTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FilterValueTextBox_KeyUp);
            // 
            // FilterOperatorComboBox
            // 
            this.FilterOperatorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FilterOperatorComboBox.FormattingEnabled = true;
            this.FilterOperatorComboBox.Items.AddRange(new object[] {
            resources.GetString("FilterOperatorComboBox.Items"),
            resources.GetString("FilterOperatorComboBox.Items1"),
            resources.GetString("FilterOperatorComboBox.Items2"),
            resources.GetString("FilterOperatorComboBox.Items3"),
            resources.GetString("FilterOperatorComboBox.Items4"),
            resources.GetString("FilterOperatorComboBox.Items5"),
            resources.GetString("FilterOperatorComboBox.Items6")});
            resources.ApplyResources(this.FilterOperatorComboBox, "FilterOperatorComboBox");
            this.FilterOperatorComboBox.Name = "FilterOperatorComboBox";
            this.FilterOperatorComboBox.SelectedIndexChanged += new System.EventHandler(this.FilterOperatorComboBox_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // FilterColumnComboBox
            // 
            this.FilterColumnComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FilterColumnComboBox.FormattingEnabled = true;
            this.FilterColumnComboBox.Items.AddRange(new object[] {
            resources.GetString("FilterColumnComboBox.Items"),
            resources.GetString("FilterColumnComboBox.Items1")});
            resources.ApplyResources(this.FilterColumnComboBox, "FilterColumnComboBox");
            this.FilterColumnComboBox.Name = "FilterColumnComboBox";
            this.FilterColumnComboBox.SelectedIndexChanged += new System.EventHandler(this.FilterColumnComboBox_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // listViewFiltering
            // 
            this.listViewFiltering.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.listViewFiltering.FullRowSelect = true;
            resources.ApplyResources(this.listViewFiltering, "listViewFiltering");
            this.listViewFiltering.Name = "listViewFiltering";
            this.listViewFiltering.UseCompatibleStateImageBehavior = false;
            this.listViewFiltering.View = System.Windows.Forms.View.Details;
            this.listViewFiltering.SelectedIndexChanged += new System.EventHandler(this.listViewFiltering_SelectedIndexChanged);
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // FilteringTabItem
            // 
            this.FilteringTabItem.AttachedControl = this.tabControlPanelFiltering;
            this.FilteringTabItem.Name = "FilteringTabItem";
            resources.ApplyResources(this.FilteringTabItem, "FilteringTabItem");
            // 
            // tabControlPanelSorting
            // 
            this.tabControlPanelSorting.Controls.Add(this.panelSorting);
            resources.ApplyResources(this.tabControlPanelSorting, "tabControlPanelSorting");
            this.tabControlPanelSorting.Name = "tabControlPanelSorting";
            this.tabControlPanelSorting.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
            this.tabControlPanelSorting.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanelSorting.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelSorting.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
            this.tabControlPanelSorting.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanelSorting.Style.GradientAngle = 180;
            this.tabControlPanelSorting.TabItem = this.SortingTabItem;
            // 
            // panelSorting
            // 
            this.panelSorting.BackColor = System.Drawing.Color.White;
            this.panelSorting.Controls.Add(this.btnAddSort);
            this.panelSorting.Controls.Add(this.btnRemoveSort);
            this.panelSorting.Controls.Add(this.btnUpSort);
            this.panelSorting.Controls.Add(this.btnDownSort);
            this.panelSorting.Controls.Add(this.groupBoxSorting);
            this.panelSorting.Controls.Add(this.listViewSorting);
            resources.ApplyResources(this.panelSorting, "panelSorting");
            this.panelSorting.Name = "panelSorting";
            // 
            // btnAddSort
            // 
            this.btnAddSort.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddSort.Image = global::Lormevik.DocGen.Office.Properties.Resources.AddTag_16;
            resources.ApplyResources(this.btnAddSort, "btnAddSort");
            this.btnAddSort.Name = "btnAddSort";
            this.btnAddSort.TabStop = false;
            this.btnAddSort.Click += new System.EventHandler(this.btnAddSort_Click);
            // 
            // btnRemoveSort
            // 
            this.btnRemoveSort.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRemoveSort.Image = global::Lormevik.DocGen.Office.Properties.Resources.DeleteTag_16;
            resources.ApplyResources(this.btnRemoveSort, "btnRemoveSort");
            this.btnRemoveSort.Name = "btnRemoveSort";
            this.btnRemoveSort.TabStop = false;
            this.btnRemoveSort.Click += new System.EventHandler(this.btnRemoveSort_Click);
            // 
            // btnUpSort
            // 
            this.btnUpSort.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUpSort.Image = global::Lormevik.DocGen.Office.Properties.Resources.Move_Up_32;
            resources.ApplyResources(this.btnUpSort, "btnUpSort");
            this.btnUpSort.Name = "btnUpSort";
            this.btnUpSort.TabStop = false;
            this.btnUpSort.Click += new System.EventHandler(this.btnUpSort_Click);
            // 
            // btnDownSort
            // 
            this.btnDownSort.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDownSort.Image = global::Lormevik.DocGen.Office.Properties.Resources.Move_Down_32;
            resources.ApplyResources(this.btnDownSort, "btnDownSort");
            this.btnDownSort.Name = "btnDownSort";
            this.btnDownSort.TabStop = false;
            this.btnDownSort.Click += new System.EventHandler(this.btnDownSort_Click);
            // 
            // groupBoxSorting
            // 
            this.groupBoxSorting.Controls.Add(this.SortingOrderComboBox);
            this.groupBoxSorting.Controls.Add(this.label2);
            this.groupBoxSorting.Controls.Add(this.SortingColumnComboBox);
            this.groupBoxSorting.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBoxSorting, "groupBoxSorting");
            this.groupBoxSorting.Name = "groupBoxSorting";
            this.groupBoxSorting.TabStop = false;
            // 
            // SortingOrderComboBox
            // 
            this.SortingOrderComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SortingOrderComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.SortingOrderComboBox, "SortingOrderComboBox");
            this.SortingOrderComboBox.Name = "SortingOrderComboBox";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // SortingColumnComboBox
            // 
            this.SortingColumnComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SortingColumnComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.SortingColumnComboBox, "SortingColumnComboBox");
            this.SortingColumnComboBox.Name = "SortingColumnComboBox";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // listViewSorting
            // 
            this.listViewSorting.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewSorting.FullRowSelect = true;
            resources.ApplyResources(this.listViewSorting, "listViewSorting");
            this.listViewSorting.Name = "listViewSorting";
            this.listViewSorting.UseCompatibleStateImageBehavior = false;
            this.listViewSorting.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // SortingTabItem
            // 
            this.SortingTabItem.AttachedControl = this.tabControlPanelSorting;
            this.SortingTabItem.Name = "SortingTabItem";
            resources.ApplyResources(this.SortingTabItem, "SortingTabItem");
            // 
            // tabControlPanelHeaders
            // 
            this.tabControlPanelHeaders.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tabControlPanelHeaders.Controls.Add(this.panelHeaders);
            resources.ApplyResources(this.tabControlPanelHeaders, "tabControlPanelHeaders");
            this.tabControlPanelHeaders.Name = "tabControlPanelHeaders";
            this.tabControlPanelHeaders.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
            this.tabControlPanelHeaders.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanelHeaders.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelHeaders.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
            this.tabControlPanelHeaders.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanelHeaders.Style.GradientAngle = 180;
            this.tabControlPanelHeaders.TabItem = this.HeadersTabItem;
            // 
            // panelHeaders
            // 
            this.panelHeaders.BackColor = System.Drawing.Color.White;
            this.panelHeaders.Controls.Add(this.checkBoxAddFooterRow);
            this.panelHeaders.Controls.Add(this.groupBoxHeaders);
            resources.ApplyResources(this.panelHeaders, "panelHeaders");
            this.panelHeaders.Name = "panelHeaders";
            // 
            // checkBoxAddFooterRow
            // 
            resources.ApplyResources(this.checkBoxAddFooterRow, "checkBoxAddFooterRow");
            this.checkBoxAddFooterRow.Name = "checkBoxAddFooterRow";
            this.checkBoxAddFooterRow.UseVisualStyleBackColor = true;
            // 
            // groupBoxHeaders
            // 
            this.groupBoxHeaders.Controls.Add(this.label9);
            this.groupBoxHeaders.Controls.Add(this.label8);
            this.groupBoxHeaders.Controls.Add(this.label6);
            this.groupBoxHeaders.Controls.Add(this.radioButtonTableHeaderNone);
            this.groupBoxHeaders.Controls.Add(this.radioButtonTableHeaderLeft);
            this.groupBoxHeaders.Controls.Add(this.radioButtonTableHeaderTop);
            this.groupBoxHeaders.Controls.Add(this.pictureBoxHeaderNone);
            this.groupBoxHeaders.Controls.Add(this.pictureBoxHeaderLeft);
            this.groupBoxHeaders.Controls.Add(this.pictureBoxHeaderTop);
            resources.ApplyResources(this.groupBoxHeaders, "groupBoxHeaders");
            this.groupBoxHeaders.Name = "groupBoxHeaders";
            this.groupBoxHeaders.TabStop = false;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // radioButtonTableHeaderNone
            // 
            resources.ApplyResources(this.radioButtonTableHeaderNone, "radioButtonTableHeaderNone");
            this.radioButtonTableHeaderNone.Name = "radioButtonTableHeaderNone";
            this.radioButtonTableHeaderNone.UseVisualStyleBackColor = true;
            // 
            // radioButtonTableHeaderLeft
            // 
            resources.ApplyResources(this.radioButtonTableHeaderLeft, "radioButtonTableHeaderLeft");
            this.radioButtonTableHeaderLeft.Name = "radioButtonTableHeaderLeft";
            this.radioButtonTableHeaderLeft.UseVisualStyleBackColor = true;
            // 
            // radioButtonTableHeaderTop
            // 
            resources.ApplyResources(this.radioButtonTableHeaderTop, "radioButtonTableHeaderTop");
            this.radioButtonTableHeaderTop.Checked = true;
            this.radioButtonTableHeaderTop.Name = "radioButtonTableHeaderTop";
            this.radioButtonTableHeaderTop.TabStop = true;
            this.radioButtonTableHeaderTop.UseVisualStyleBackColor = true;
            // 
            // pictureBoxHeaderNone
            // 
            this.pictureBoxHeaderNone.Image = global::Lormevik.DocGen.Office.Properties.Resources.Insert_Table_32;
            resources.ApplyResources(this.pictureBoxHeaderNone, "pictureBoxHeaderNone");
            this.pictureBoxHeaderNone.Name = "pictureBoxHeaderNone";
            this.pictureBoxHeaderNone.TabStop = false;
            // 
            // pictureBoxHeaderLeft
            // 
            this.pictureBoxHeaderLeft.Image = global::Lormevik.DocGen.Office.Properties.Resources.Insert_Table_Column_32;
            resources.ApplyResources(this.pictureBoxHeaderLeft, "pictureBoxHeaderLeft");
            this.pictureBoxHeaderLeft.Name = "pictureBoxHeaderLeft";
            this.pictureBoxHeaderLeft.TabStop = false;
            // 
            // pictureBoxHeaderTop
            // 
            this.pictureBoxHeaderTop.Image = global::Lormevik.DocGen.Office.Properties.Resources.Insert_Table_Row_32;
            resources.ApplyResources(this.pictureBoxHeaderTop, "pictureBoxHeaderTop");
            this.pictureBoxHeaderTop.Name = "pictureBoxHeaderTop";
            this.pictureBoxHeaderTop.TabStop = false;
            // 
            // HeadersTabItem
            // 
            this.HeadersTabItem.AttachedControl = this.tabControlPanelHeaders;
            this.HeadersTabItem.Name = "HeadersTabItem";
            resources.ApplyResources(this.HeadersTabItem, "HeadersTabItem");
            // 
            // SideBar
            // 
            this.SideBar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.SideBar.ExpandedPanel = this.SideBarPanelGeneral;
            resources.ApplyResources(this.SideBar, "SideBar");
            this.SideBar.Name = "SideBar";
            this.SideBar.Panels.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.SideBarPanelGeneral});
            this.SideBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            // 
            // SideBarPanelGeneral
            // 
            this.SideBarPanelGeneral.Name = "SideBarPanelGeneral";
            this.SideBarPanelGeneral.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnColumns,
            this.btnHeaders,
            this.btnSorting,
            this.btnFiltering,
            this.btnDynamicColumns});
            resources.ApplyResources(this.SideBarPanelGeneral, "SideBarPanelGeneral");
            // 
            // btnColumns
            // 
            this.btnColumns.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnColumns.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnColumns.Name = "btnColumns";
            resources.ApplyResources(this.btnColumns, "btnColumns");
            this.btnColumns.Click += new System.EventHandler(this.SidebarButton_Click);
            // 
            // btnHeaders
            // 
            this.btnHeaders.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnHeaders.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnHeaders.Name = "btnHeaders";
            resources.ApplyResources(this.btnHeaders, "btnHeaders");
            this.btnHeaders.Click += new System.EventHandler(this.SidebarButton_Click);
            // 
            // btnSorting
            // 
            this.btnSorting.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnSorting.Name = "btnSorting";
            resources.ApplyResources(this.btnSorting, "btnSorting");
            this.btnSorting.Click += new System.EventHandler(this.SidebarButton_Click);
            // 
            // btnFiltering
            // 
            this.btnFiltering.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnFiltering.ImagePaddingHorizontal = 4;
            this.btnFiltering.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnFiltering.Name = "btnFiltering";
            resources.ApplyResources(this.btnFiltering, "btnFiltering");
            this.btnFiltering.Click += new System.EventHandler(this.SidebarButton_Click);
            // 
            // btnDynamicColumns
            // 
            this.btnDynamicColumns.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnDynamicColumns.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.btnDynamicColumns.Name = "btnDynamicColumns";
            resources.ApplyResources(this.btnDynamicColumns, "btnDynamicColumns");
            this.btnDynamicColumns.Visible = false;
            this.btnDynamicColumns.Click += new System.EventHandler(this.SidebarButton_Click);
            // 
            // TablePropertiesDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "TablePropertiesDialog";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabControlBuilders)).EndInit();
            this.TabControlBuilders.ResumeLayout(false);
            this.tabControlPanelDynamicColumns.ResumeLayout(false);
            this.panelDynamicColumns.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabControlPanelColumns.ResumeLayout(false);
            this.panelColumns.ResumeLayout(false);
            this.panelColumns.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAllColumnsRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAllColumnsLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnColumnRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnColumnLeft)).EndInit();
            this.tabControlPanelFiltering.ResumeLayout(false);
            this.panelFiltering.ResumeLayout(false);
            this.groupBoxFiltering.ResumeLayout(false);
            this.groupBoxFiltering.PerformLayout();
            this.tabControlPanelSorting.ResumeLayout(false);
            this.panelSorting.ResumeLayout(false);
            this.panelSorting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddSort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemoveSort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpSort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDownSort)).EndInit();
            this.groupBoxSorting.ResumeLayout(false);
            this.groupBoxSorting.PerformLayout();
            this.tabControlPanelHeaders.ResumeLayout(false);
            this.panelHeaders.ResumeLayout(false);
            this.panelHeaders.PerformLayout();
            this.groupBoxHeaders.ResumeLayout(false);
            this.groupBoxHeaders.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeaderNone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeaderLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeaderTop)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region "Components"

        /// <summary>
        /// Container for components created with it, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the five pages; its tabs are hidden, and Okay compares its selected tab.
        /// </summary>
        private DevComponents.DotNetBar.TabControl TabControlBuilders;
        private TabControlPanel tabControlPanelColumns;
        private TabItem ColumnsTabItem;
        private TabControlPanel tabControlPanelHeaders;
        private Panel panelHeaders;
        private TabItem HeadersTabItem;
        private SideBar SideBar;
        private SideBarPanelItem SideBarPanelGeneral;
        private ButtonItem btnColumns;
        private ButtonItem btnHeaders;
        private GroupBox groupBoxHeaders;
        private PictureBox pictureBoxHeaderTop;
        private RadioButton radioButtonTableHeaderNone;
        private RadioButton radioButtonTableHeaderLeft;
        private RadioButton radioButtonTableHeaderTop;
        private PictureBox pictureBoxHeaderNone;
        private PictureBox pictureBoxHeaderLeft;
        private TabControlPanel tabControlPanelSorting;
        private TabItem SortingTabItem;
        private ButtonItem btnSorting;
        private ButtonItem btnFiltering;
        private TabControlPanel tabControlPanelFiltering;
        private TabItem FilteringTabItem;
        private Panel panelFiltering;
        private GroupBox groupBoxFiltering;
        private ComboBox FilterOperatorComboBox;
        private Label label3;
        /// <summary>
        /// Holds DataProperties.Column objects after construction; handlers cast SelectedItem to
        /// that type.
        /// </summary>
        private ComboBox FilterColumnComboBox;
        private Label label4;
        /// <summary>
        /// Rows hold the column in Tag and three cells, name, operator and value, with the value
        /// cell's Tag holding the FilterValue.
        /// </summary>
        private ListView listViewFiltering;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private Label label5;
        /// <summary>
        /// Its Tag holds a FilterValue when the value was picked or loaded, and null for typed
        /// text.
        /// </summary>
        private TextBox FilterValueTextBox;
        /// <summary>
        /// Mirrors IncludeFooter in both directions.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxAddFooterRow;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private Panel panelColumns;
        /// <summary>
        /// Selected columns in saved order, keyed by column Value, with the column in each row's
        /// Tag.
        /// </summary>
        private ListView SelectedTagsListBox;
        /// <summary>
        /// Columns not yet selected, keyed and tagged the same way.
        /// </summary>
        private ListView AvailableTagsListBox;
        private Panel panelSorting;
        private GroupBox groupBoxSorting;
        private ComboBox SortingOrderComboBox;
        private Label label2;
        /// <summary>
        /// Lists only columns that are not yet in the sorting list.
        /// </summary>
        private ComboBox SortingColumnComboBox;
        private Label label1;
        /// <summary>
        /// Rows hold the column in Tag and two cells, name and order text; row order is sort
        /// priority.
        /// </summary>
        private ListView listViewSorting;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private DateTimePicker DateTimePickerFilterValue;
        private LinkLabel SelectTagLinkButton;
        private PictureBox btnColumnLeft;
        private PictureBox btnColumnRight;
        private PictureBox btnAllColumnsLeft;
        private PictureBox btnAllColumnsRight;
        private PictureBox btnAddSort;
        private PictureBox btnRemoveSort;
        private PictureBox btnUpSort;
        private PictureBox btnDownSort;
        private LinkLabel btnFilterUpdate;
        private LinkLabel btnFilterRemove;
        private LinkLabel btnFilterAdd;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private TabControlPanel tabControlPanelDynamicColumns;
        private TabItem DynamicColumnsTabItem;
        /// <summary>
        /// Hidden unless SetDynamicTableDefaults runs; its visibility is what marks the table as
        /// dynamic.
        /// </summary>
        private ButtonItem btnDynamicColumns;
        private Panel panelDynamicColumns;
        private GroupBox groupBox1;
        private RadioButton FixedSizeRadioButton;
        private Label label7;
        private RadioButton AutoSizeRadioButton;
        private LinkLabel btnColumnUp;
        private LinkLabel btnColumnDown;
        /// <summary>
        /// Enabled only while fixed size is chosen.
        /// </summary>
        private System.Windows.Forms.CheckBox FixedFirstCheckBox;
        #endregion
    }
}
