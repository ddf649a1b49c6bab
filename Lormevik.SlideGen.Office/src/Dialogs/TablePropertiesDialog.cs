/*
 * Runs a dialog that edits how one data-bound table is generated: which data-source columns it
 * shows and in what order, where the header goes, an optional footer row of totals, sort order,
 * filters and a dynamic-columns mode. One constructor loads stored settings from the
 * presentation's custom XML by GUID, or builds them from the selected shape's tags. The other
 * starts fresh from a table tag. While the dialog is open, the list views and combo boxes hold the
 * working state. GetTableProperties copies that state back into _tableProperties, and the
 * TemplateDataProperties getter swaps the result into the shared collection. Tabs are hidden, so
 * the sidebar buttons switch pages by matching each button's Tag text to a tab item's Name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.Office.Interop.PowerPoint;
using Lormevik.Generation.Common;
using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Dialogs;
using Lormevik.SlideGen.Office.UtilPowerPoint;
using Lormevik.SystemFramework.Exceptions;

namespace Lormevik.SlideGen.Office.Dialogs
{
    public partial class TablePropertiesDialog : DialogParent
    {
        #region PRIVATE MEMBER VARIABLES

        /// <summary>
        /// The settings object being edited. GetTableProperties clears its column, sort and filter
        /// lists and rebuilds them from the controls, so its contents match the screen only after
        /// that call. It stays null when a GUID identifier matches no stored entry.
        /// </summary>
        private readonly TableProperties _tableProperties;
        /// <summary>
        /// Every table's settings for the presentation, deserialised from the custom XML part
        /// "TemplateTableProperties". Only the identifier-based constructor assigns it.
        /// </summary>
        private readonly TemplateDataProperties _templateDataProperties;
        /// <summary>
        /// Gives access to the owner presentation and to the data-source definitions used to
        /// resolve tag names into columns.
        /// </summary>
        private readonly TemplateMetadata _templateMetadata;
        /// <summary>
        /// The data-source tag of the table. Its filtered child tags decide which columns may
        /// exist, and its DataSourceBase supplies the total tags offered in the footer.
        /// </summary>
        private readonly Tag _tableTag;
        /// <summary>
        /// Stays true until a constructor reaches its end. PopulateTotalRows checks it so that,
        /// during setup, the stored aggregate columns are not overwritten from footer combos that
        /// have not been built yet.
        /// </summary>
        private bool _loading = true;

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Each read has side effects: it takes the entry whose UniqueId equals the edited table's,
        /// removes it, adds the freshly rebuilt settings from GetTableProperties, and returns the
        /// whole container ready to be stored.
        /// </summary>
        public TemplateDataProperties TemplateDataProperties
        {
            get
            {
                // Remove the original
                var original = _templateDataProperties.TableProperties.FirstOrDefault(tp => tp.UniqueId == _tableProperties.UniqueId);
                _templateDataProperties.TableProperties.Remove(original);
                
                // Add the updated version
                _templateDataProperties.TableProperties.Add(GetTableProperties());
                    
                // Return 
                return _templateDataProperties;
            }
        }      

        #endregion
        
        #region CONSTRUCTORS

        /// <summary>
        /// Builds the controls only. No settings are loaded, so _tableProperties, _tableTag and
        /// _templateMetadata stay null.
        /// </summary>
        public TablePropertiesDialog()
        {
            InitializeComponent(); 
        }

        /// <summary>
        /// Loads settings for an existing table. A GUID identifier selects stored settings; any
        /// other identifier builds new settings from the currently selected shape. Stored columns
        /// are then reconciled with the data source, and the column lists, header, footer, sort and
        /// filter controls are filled from them.
        /// </summary>
        public TablePropertiesDialog(TemplateMetadata templateMetadata, string tableIdentifier)
        {
            InitializeComponent(); 

            try
            {
                // Calls the sidebar handler directly with the Columns button as sender, so that
                // the button's checked state and the visible tab agree from the start.
                btnTableProperties_Click(btnColumns, null);

                // Clears the filter combo's design-time placeholder entries before real columns
                // are added. The sorting combo is cleared the same way.
                SortingColumnComboBox.Items.Clear();
                FilterColumnComboBox.Items.Clear();

                _templateMetadata = templateMetadata;
                // Reads the stored settings of all tables as one XML string from the presentation
                // and deserialises it. A null result, meaning nothing has been stored yet, is
                // replaced below by an empty container.
                _templateDataProperties = Serialiser.DeserializeString<TemplateDataProperties>(UtilCustomXml.GetProperties(_templateMetadata.OwnerPresentation, "TemplateTableProperties"));
                    
                if (_templateDataProperties == null)
                    _templateDataProperties = new TemplateDataProperties();

                // A GUID identifier refers to settings already saved. If none match, the
                // constructor returns early: _loading stays true, most controls stay empty, and
                // Okay refuses because _tableProperties is null.
                if (Tools.IsGuid(tableIdentifier))
                {
                    var tableId = new Guid(tableIdentifier);
                    _tableProperties = _templateDataProperties.TableProperties.FirstOrDefault(tp => tp.UniqueId == tableId);

                    if (_tableProperties == null)
                        return;
                }
                else
                {
                    // A non-GUID identifier means a table that has not been configured yet. The
                    // first selected shape's COLUMNCOUNT and COL_n tags give the selected columns,
                    // and its "TAG" tag gives the table tag name.
                    var tableShape = UtilShape.GetCurrentShapes(_templateMetadata.OwnerPresentation).FirstOrDefault();                    

                    if (tableShape != null)
                    {
                        var selectedColumns = GetSelectedColumns(tableShape);

                        _tableProperties = new TableProperties();
                        _tableProperties.SelectedColumns = selectedColumns;
                        _tableProperties.TagName = tableShape.Tags["TAG"];
                    }
                }

                // When neither list holds any column, the dialog switches to the dynamic-columns
                // layout. The check runs on the stored lists, before SynchronizeColumns adds
                // fields from the data source.
                if (_tableProperties.AvailableColumns.Count + _tableProperties.SelectedColumns.Count == 0)
                    SetDynamicTableDefaults();

                // The table tag is resolved by name here because SynchronizeColumns, the footer
                // methods and GetTotalTags all read it.
                _tableTag = _templateMetadata.Properties.DataSourcesDefinition.FindTagByName(_tableProperties.TagName);

                // Reconciling must happen before the lists are filled, so that columns removed
                // from the data source never appear and new fields show up as available.
                SynchronizeColumns();

                // Column types are refreshed from the current definitions before any filter
                // operator list is built, because the operators depend on each column's type.
                UpdateColumnTypes();

                // Adds each stored selected column to the selected list in stored order. The
                // available list is still empty here, so the removal inside SelectTag finds
                // nothing. A 64th column throws and ends setup in the catch blocks.
                foreach (var column in _tableProperties.SelectedColumns)
                    SelectTag(column);

                // Maps the stored header type onto the radio buttons. The designer checks Top by
                // default, so a value that matches none of the three branches leaves Top selected.
                if (_tableProperties.Header == TableProperties.HeaderType.Top)
                    radioButtonTableHeaderTop.Checked = true;
                else if (_tableProperties.Header == TableProperties.HeaderType.Left)
                    radioButtonTableHeaderLeft.Checked = true;
                else if (_tableProperties.Header == TableProperties.HeaderType.None)
                    radioButtonTableHeaderNone.Checked = true;

                // Checking the box fires CheckedChanged, which runs PopulateTotalRows. Because
                // _loading is still true, it builds one footer row per selected column and applies
                // the stored aggregates instead of reading the combos back.
                if (_tableProperties.IncludeFooter)
                    checkBoxAddFooterRow.Checked = true;

                // Restores the sort rows. The sorting combo is still empty at this point, so
                // AddSortColumn removes nothing from it. The loops below skip columns that are
                // already sorted instead.
                foreach (var sortColumn in _tableProperties.SortColumns)
                    AddSortColumn(sortColumn);

                foreach (var filterColumn in _tableProperties.FilterColumns)
                    AddFilterColumn(filterColumn);

                // List items are keyed by the column's Value, which is what SelectTag and
                // UnselectTag remove by. The sorting combo leaves out columns already sorted,
                // matched by Name. The filter combo takes every column, because one column may
                // carry several filters.
                foreach (var availableColumn in _tableProperties.AvailableColumns)
                {
                    var item = AvailableTagsListBox.Items.Add(availableColumn.Value, availableColumn.Name, 0);
                    item.Tag = availableColumn;

                    if (_tableProperties.SortColumns.Count(s => s.Column.Name == availableColumn.Name) == 0)
                        SortingColumnComboBox.Items.Add(availableColumn);                               

                    FilterColumnComboBox.Items.Add(availableColumn);
                }

                // Selected columns are offered for sorting and filtering too, so the combos end up
                // listing every column, available and selected.
                foreach (var selectedColumn in _tableProperties.SelectedColumns)
                {
                    if (_tableProperties.SortColumns.Count(s => s.Column.Name == selectedColumn.Name) == 0)
                        SortingColumnComboBox.Items.Add(selectedColumn);
                    
                    FilterColumnComboBox.Items.Add(selectedColumn);
                }

                // A table saved as dynamic reopens in the dynamic layout even when it has columns.
                if (_tableProperties.IsDynamic)
                    SetDynamicTableDefaults();
                
                // FilterColumnComboBox has items but no selection yet, so the operator list stays
                // empty here. ResetFilters then selects the first column, which fires
                // SelectedIndexChanged and fills the operators for that column's type.
                PopulateSortingOrderComboBox();
                PopulateFilterOperatorComboBox();    
                PopulateTotalRows();
                ResetSorting();                
                ResetFilters();                

                // The reorder links start disabled in the designer. This branch makes sure they
                // and the list are enabled when two or more columns are selected.
                if (SelectedTagsListBox.Items.Count > 1)
                {
                    SelectedTagsListBox.Enabled = true;
                    btnColumnDown.Enabled = true;
                    btnColumnUp.Enabled = true;
                }

                // Disables the footer checkbox and group, and shows the warning label, when the
                // data source defines no total tags. Nothing changes when the table tag has no
                // data source.
                ToggleFooterEnabling();
                // From here on, PopulateTotalRows saves the user's footer choices before it
                // rebuilds the rows.
                _loading = false;
            }
            catch (SoapException soapException)
            {
                // Every failure is reported in a message box and not rethrown, so the dialog
                // object is still created, possibly only partly filled. The remaining catch blocks
                // pick a localized prefix by exception type.
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message);
            }
            catch (Exception e)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + e.Message);
            }
        }

        /// <summary>
        /// Starts a fresh configuration from a table tag, with no stored settings and no
        /// _templateDataProperties. Each filtered child field becomes an available column. The
        /// Header, Filtering and Sorting buttons start disabled; ToggleToolbarEnabling enables them
        /// once SelectTag adds a column.
        /// </summary>
        public TablePropertiesDialog(TemplateMetadata templateMetadata, Tag tableTag)
        {
            InitializeComponent(); 

            try
            {
                _templateMetadata = templateMetadata;              
                _tableProperties = new TableProperties();
                _tableTag = tableTag;

                // The filtered child tags of the table are the candidate columns. The same
                // filtered call is used by SynchronizeColumns, so both constructors agree on which
                // fields count.
                List<Tag> tableFields = Contracts.Tag.GetChildTagFiltered(tableTag.ChildTags, true, true);

                // The Columns page is shown first, but the dynamic check below may switch to the
                // dynamic page and hide the Columns button.
                btnTableProperties_Click(btnColumns, null);

                // Disable tabs
                btnHeaders.Enabled = false;
                btnFiltering.Enabled = false;
                btnSorting.Enabled = false;                

                // Checks the raw child tag count, not the filtered list: a table tag with no
                // children at all is treated as dynamic.
                if (_tableTag.ChildTags.Count == 0)
                    SetDynamicTableDefaults();

                SortingColumnComboBox.Items.Clear();
                FilterColumnComboBox.Items.Clear();

                var availableColumns = new List<TableProperties.Column>();

                // FriendlyName becomes the display Name, and the tag's Name becomes Value, which
                // is the key used by the list views and by SynchronizeColumns. ColumnId is not set
                // on this path.
                foreach (Tag childTag in tableFields)
                {
                    var availableColumn = new TableProperties.Column();
                    availableColumn.Name = childTag.FriendlyName;
                    availableColumn.Value = childTag.Name;
                    availableColumn.Type = childTag.Type;

                    availableColumns.Add(availableColumn);
                } 

                // Nothing is sorted yet, so every column goes into both the sorting and the
                // filtering combos.
                foreach (TableProperties.Column availableColumn in availableColumns)
                {
                    var item = AvailableTagsListBox.Items.Add(availableColumn.Value, availableColumn.Name, 0);
                    item.Tag = availableColumn;
                    SortingColumnComboBox.Items.Add(availableColumn);
                    FilterColumnComboBox.Items.Add(availableColumn);
                }                
                
                // As in the other constructor, ResetFilters selects the first filter column, and
                // its change event fills the operator list.
                PopulateSortingOrderComboBox();
                PopulateFilterOperatorComboBox();
                ResetSorting();
                ResetFilters();         

                // No column has been selected on this path, so the reorder links stay off.
                if (SelectedTagsListBox.Items.Count < 1)
                {
                    btnColumnDown.Enabled = false;
                    btnColumnUp.Enabled = false;
                }

                // Returns at once when the table tag has no data source. Otherwise it sets the
                // footer controls from the number of total tags.
                ToggleFooterEnabling();
                _loading = false;
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message);
            }
            catch (Exception e)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + e.Message);
            }
        }

        #endregion

        #region METHODS

        /// <summary>
        /// OK is accepted when at least one column is selected. It is also accepted when no columns
        /// are available at all, which is the dynamic case where there is nothing to pick. A table
        /// whose stored settings were not found has nothing to save, so OK is refused.
        /// </summary>
        public override bool Okay()
        {
            // AvailableColumns here is the stored list on the settings object. The list views do
            // not update it until GetTableProperties runs.
            if (_tableProperties != null && (SelectedTagsListBox.Items.Count > 0 || _tableProperties.AvailableColumns.Count == 0))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Writes the screen state into _tableProperties and returns that same object, not a copy.
        /// All four lists are cleared first, so calling this repeatedly rebuilds them without
        /// duplicates. The order of the selected list view becomes the table's column order.
        /// </summary>
        public TableProperties GetTableProperties()
        {
            _tableProperties.AvailableColumns.Clear();
            _tableProperties.SelectedColumns.Clear();
            _tableProperties.SortColumns.Clear();
            _tableProperties.FilterColumns.Clear();

            // Any state other than Top or Left is saved as None.
            if (radioButtonTableHeaderTop.Checked)
                _tableProperties.Header = TableProperties.HeaderType.Top;
            else if (radioButtonTableHeaderLeft.Checked)
                _tableProperties.Header = TableProperties.HeaderType.Left;
            else
                _tableProperties.Header = TableProperties.HeaderType.None;

            _tableProperties.IncludeFooter = checkBoxAddFooterRow.Checked;

            // With the footer on, GetTotalRows replaces AggregateColumns with the current combo
            // choices. With it off, any stored aggregates are dropped.
            if (checkBoxAddFooterRow.Checked)
                GetTotalRows();
            else
                _tableProperties.AggregateColumns.Clear();

            // Each list item's Tag holds the Column object that was attached when the item was
            // created, so the original Column instances are saved, not rebuilt ones.
            foreach (ListViewItem listViewItemAvailableColumns in AvailableTagsListBox.Items)
            {
                var column = (TableProperties.Column)listViewItemAvailableColumns.Tag;
                _tableProperties.AvailableColumns.Add(column);
            }

            foreach (ListViewItem listViewItemSelectedColumns in SelectedTagsListBox.Items)
            {
                var column = (TableProperties.Column)listViewItemSelectedColumns.Tag;
                _tableProperties.SelectedColumns.Add(column);
            }              

            // The sort order is saved as the display text chosen in SortingOrderComboBox, which is
            // a localized resource string.
            foreach (ListViewItem listViewItemSortColumns in listViewSorting.Items)
            {
                var sortColumn = new TableProperties.SortColumn();
                sortColumn.Column = (TableProperties.Column)listViewItemSortColumns.Tag;
                sortColumn.Order = listViewItemSortColumns.SubItems[1].Text;
                _tableProperties.SortColumns.Add(sortColumn);
            }

            // The filter value is taken from the value subitem's Tag, not its text, so a tag-based
            // value keeps its TagName and a date keeps its DateTime type.
            foreach (ListViewItem listViewItemFilterColumns in listViewFiltering.Items)
            {
                var filterColumn = new TableProperties.FilterColumn();
                filterColumn.Column = (TableProperties.Column)listViewItemFilterColumns.Tag;
                filterColumn.Operator = listViewItemFilterColumns.SubItems[1].Text;
                filterColumn.Value = (TableProperties.FilterValue)listViewItemFilterColumns.SubItems[2].Tag;
                _tableProperties.FilterColumns.Add(filterColumn);
            }

            // The dynamic button is visible only after SetDynamicTableDefaults. When it is hidden,
            // IsDynamic and FixedFirstColumn keep whatever value they already had.
            if (btnDynamicColumns.Visible)
            {
                _tableProperties.IsDynamic = true;
                _tableProperties.FixedFirstColumn = FixedFirstCheckBox.Checked;
            }            

            return _tableProperties;
        }

        /// <summary>
        /// Shows the hidden Dynamic columns button and switches to its page before hiding the other
        /// four buttons, so that page is the only one the user can reach.
        /// </summary>
        private void SetDynamicTableDefaults()
        {
            btnDynamicColumns.Visible = true;
            btnTableProperties_Click(btnDynamicColumns, null);

            btnColumns.Visible = false;
            btnHeaders.Visible = false;
            btnSorting.Visible = false;
            btnFiltering.Visible = false;
        }

        /// <summary>
        /// Reconciles stored columns with the table's current fields, matching a column's Value
        /// against a tag's Name. New fields are added as available, and stored columns whose field
        /// is gone are dropped. For example, stored selected A and B against current fields B and C
        /// gives selected B and available C.
        /// </summary>
        private void SynchronizeColumns()
        {            
            List<TableProperties.Column> allColumns = new List<TableProperties.Column>();
            allColumns.AddRange(_tableProperties.AvailableColumns);
            allColumns.AddRange(_tableProperties.SelectedColumns);
            List<Tag> tableFields = Contracts.Tag.GetChildTagFiltered(_tableTag.ChildTags, true, true);
            List<Tag> dataSourceFields = Contracts.Tag.GetChildTagFiltered(_tableTag.DataSourceBase.Tags, true, true);

            foreach (Tag childTag in tableFields)
            {
                // The check runs against the combined list, so a field that is already selected is
                // not added again as available.
                if (!allColumns.Exists(tc => tc.Value == childTag.Name))
                {
                    var column = new TableProperties.Column();
                    column.Name = childTag.FriendlyName;
                    column.Value = childTag.Name;
                    column.Type = childTag.Type;

                    _tableProperties.AvailableColumns.Add(column);
                }
            }

            // Iterates backwards so that RemoveAt does not shift the indexes still to be visited.
            for (var i = _tableProperties.AvailableColumns.Count - 1; i >= 0; i--)
            {
                TableProperties.Column availableColumn = _tableProperties.AvailableColumns[i];

                if (!tableFields.Exists(ct => ct.Name == availableColumn.Value))
                    _tableProperties.AvailableColumns.RemoveAt(i);
            }

            for (var i = _tableProperties.SelectedColumns.Count - 1; i >= 0; i--)
            {
                TableProperties.Column selectedColumn = _tableProperties.SelectedColumns[i];

                if (!tableFields.Exists(ct => ct.Name == selectedColumn.Value))
                    _tableProperties.SelectedColumns.RemoveAt(i);
            }

            // Aggregates are checked against the data source's tags, not the table's child fields,
            // because total tags belong to the data source.
            for (var i = _tableProperties.AggregateColumns.Count - 1; i >= 0; i--)
            {
                var aggregateColumn = _tableProperties.AggregateColumns[i];

                if (!dataSourceFields.Exists(ct => ct.Name == aggregateColumn.Value))
                    _tableProperties.AggregateColumns.RemoveAt(i);
            }
        }

        /// <summary>
        /// Rebuilds the column list of a table shape from its tags. COLUMNCOUNT gives n, and COL_1
        /// to COL_n name the tag of each column. A missing or non-numeric count fails TryParse,
        /// leaving 0 and an empty list.
        /// </summary>
        private List<TableProperties.Column> GetSelectedColumns(Shape tableShape)
        {
            var selectedColumns = new List<TableProperties.Column>();

            var columnCount = tableShape.Tags["COLUMNCOUNT"];

            int intColumnCount;

            int.TryParse(columnCount, out intColumnCount);

            if (intColumnCount > 0)
            {
                for (var i = 1; i <= intColumnCount; i++)
                {
                    var itemValue = tableShape.Tags["COL_" + i];

                    // Empty COL_n entries are skipped, but ColumnId still follows the slot
                    // position. With a count of 3 and an empty COL_2, the two columns get
                    // ColumnIds 0 and 2.
                    if (!string.IsNullOrEmpty(itemValue))
                    {
                        Tag tag = _templateMetadata.Properties.DataSourcesDefinition.FindTagByName(itemValue);

                        var listItem = new TableProperties.Column();
                        listItem.ColumnId = i - 1;
                        listItem.Name = tag.FriendlyName;
                        listItem.Type = tag.Type;
                        listItem.Value = tag.Name;
                        selectedColumns.Add(listItem);
                    }
                }
            }
            
            return selectedColumns;
        }

        /// <summary>
        /// Sorting, filtering, header settings and reordering all require at least one selected
        /// column, so each is enabled or disabled on that single test.
        /// </summary>
        private void ToggleToolbarEnabling()
        {
            var columnsSelected = SelectedTagsListBox.Items.Count > 0;

            btnHeaders.Enabled = columnsSelected;
            btnFiltering.Enabled = columnsSelected;
            btnSorting.Enabled = columnsSelected;
            btnColumnDown.Enabled = columnsSelected;
            btnColumnUp.Enabled = columnsSelected;
        }

        /// <summary>
        /// Rebuilds the footer grid: one row per selected column, with a label and a combo offering
        /// "None" plus every total tag. Nothing is rebuilt when the footer box is unchecked. After
        /// setup, current choices are saved first and restored by SetTotalRows, so picks survive
        /// changes to the column list.
        /// </summary>
        private void PopulateTotalRows()
        {
            if (!checkBoxAddFooterRow.Checked)
                return;

            if (!_loading)
                GetTotalRows();

            var intCount = 0;

            TotalRowsLayoutPanel.Controls.Clear();
            // Row numbering restarts at 1 and grows by one per selected column. With three
            // selected columns, rows 0 to 2 are filled and RowCount ends at 4.
            TotalRowsLayoutPanel.RowCount = 1;
            TotalRowsLayoutPanel.AutoScroll = true;

            // The panel has already been cleared, so with no data source the footer stays empty.
            if (_tableTag.DataSourceBase == null)
                return;

            List<Tag> totalTags = GetTotalTags();

            // If no total tags were found, then there's no availability for a footer
            if (totalTags.Count == 0)
                return;

            foreach (ListViewItem lvItem in SelectedTagsListBox.Items)
            {
                intCount++;

                var label = new DevComponents.DotNetBar.LabelX();
                label.Text = lvItem.Text + ":";
                label.Size = new Size(180, 25);
                label.AutoSize = true;
                label.PaddingTop = 5;
                label.Anchor = AnchorStyles.Left;
                label.TextLineAlignment = StringAlignment.Near;
                label.TextAlignment = StringAlignment.Near;
                label.Style = eDotNetBarStyle.Office2003;
                TotalRowsLayoutPanel.SetColumn(label, 0);
                TotalRowsLayoutPanel.SetRow(label, TotalRowsLayoutPanel.RowCount - 1);
                TotalRowsLayoutPanel.Controls.Add(label);

                var comboBox = new ComboBox();
                // Combos are named by position, COL_1, COL_2 and so on, in the order of the
                // selected list.
                comboBox.Name = "COL_" + intCount;
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox.Text = string.Empty;
                comboBox.Size = new Size(180, 25);
                // "None" at index 0 is a plain string. GetTotalRows skips index 0, so only
                // AggregateColumn entries are ever cast.
                comboBox.Items.Add("None");

                foreach (Tag tag in totalTags)
                {
                    // A new AggregateColumn is built for each combo so that each one carries the
                    // RefColumn of its own row. RefColumn is the list item's key, which is the
                    // column's Value.
                    var aggregateTag = new TableProperties.AggregateColumn();
                    aggregateTag.Name = tag.FriendlyName;
                    aggregateTag.Value = tag.Name;
                    aggregateTag.RefColumn = lvItem.Name;
                    comboBox.Items.Add(aggregateTag); 
                }
               
                comboBox.SelectedIndex = 0;
                // The combo's Tag holds the same column key, which SetTotalRows uses to find the
                // stored aggregate for this row.
                comboBox.Tag = lvItem.Name;
                TotalRowsLayoutPanel.SetColumn(comboBox, 1);
                TotalRowsLayoutPanel.SetRow(comboBox, TotalRowsLayoutPanel.RowCount - 1);
                TotalRowsLayoutPanel.Controls.Add(comboBox);

                TotalRowsLayoutPanel.RowCount += 1;
            }

            // Applies the stored or just-saved aggregate choices to the new combos.
            SetTotalRows();
        }

        /// <summary>
        /// Total tags are the data source's tags whose Calculation has type Total. These are the
        /// only choices a footer cell can aggregate.
        /// </summary>
        private List<Tag> GetTotalTags()
        {
            return _tableTag.DataSourceBase.Tags.Where(t => t.Calculation != null && t.Calculation.Type == Contracts.Tag.TagCalculation.TagCalculationType.Total).ToList();
        }

        /// <summary>
        /// Shows the warning label and disables the footer controls when the data source has no
        /// total tags. With no data source, the controls are left as they are.
        /// </summary>
        private void ToggleFooterEnabling()
        {
            if (_tableTag.DataSourceBase == null)
                return;

            var totalTags = GetTotalTags();

            NoAggregatesLabel.Visible = totalTags.Count == 0;            
            checkBoxAddFooterRow.Enabled = totalTags.Count > 0;
            groupBoxFooter.Enabled = totalTags.Count > 0;
        }

        /// <summary>
        /// Replaces AggregateColumns with a new list built from the footer combos. Labels are
        /// skipped by the type check, and combos left on "None" contribute nothing.
        /// </summary>
        private void GetTotalRows()
        {
            _tableProperties.AggregateColumns = new List<TableProperties.AggregateColumn>();

            foreach (Control control in TotalRowsLayoutPanel.Controls)
                if (control is ComboBox)
                {
                    var combo = control as ComboBox;
                    if (combo.SelectedIndex > 0)
                    {
                        var aggregate = (TableProperties.AggregateColumn)combo.SelectedItem;
                        _tableProperties.AggregateColumns.Add(aggregate);
                    }
                }
        }

        /// <summary>
        /// For each footer combo, finds the first stored aggregate whose RefColumn equals the
        /// combo's Tag and selects it by its display Name. Combos with no match stay on "None".
        /// </summary>
        private void SetTotalRows()
        {
            foreach (Control control in TotalRowsLayoutPanel.Controls)
                if (control is ComboBox)
                {
                    var combo = control as ComboBox;
                    string refColumn = combo.Tag.ToString();
                    TableProperties.AggregateColumn aggregateColumn = _tableProperties.AggregateColumns.FirstOrDefault(tc => tc.RefColumn == refColumn);

                    if (aggregateColumn != null)
                        OfficeExtension.Select(combo, aggregateColumn.Name);
                }
        }

        /// <summary>
        /// Refreshes Type and IsNumeric of every stored column from the current data-source
        /// definitions, so that filter operators and date handling follow the data source rather
        /// than the saved copy.
        /// </summary>
        private void UpdateColumnTypes()
        {
            // Overwrite the current column class types with the class types from the data source
            foreach (var column in _tableProperties.SelectedColumns)
                UpdateColumnTypes(column);

            foreach (var column in _tableProperties.AvailableColumns)
                UpdateColumnTypes(column);
        }

        /// <summary>
        /// Looks the column up by its Value. A tag that cannot be found leaves the column
        /// unchanged.
        /// </summary>
        private void UpdateColumnTypes(TableProperties.Column column)
        {
            Tag tag = _templateMetadata.Properties.DataSourcesDefinition.FindTagByName(column.Value);

            // Do not update the type if this is a collection ie its a table and not a ordinary column
            if (tag != null && tag.Type != typeof (System.Data.DataTable).ToString())
            {
                column.Type = tag.Type;
                column.IsNumeric = Contracts.Tag.IsTagNumeric(tag);
            }
        }

        /// <summary>
        /// Moves the first selected item one place down by removing it and inserting a rebuilt copy
        /// with the same key, text, Tag and subitem texts. The break means only one item moves per
        /// click. Only subitem text is carried over, which covers the selected-columns and sorting
        /// lists this is used on.
        /// </summary>
        private static void MoveItemDown(ListView listView)
        {
            foreach (ListViewItem listViewItem in listView.SelectedItems)
            {
                // The index and the loop variable both refer to the first selected item.
                int index = listView.SelectedIndices.Count > 0 ? listView.SelectedIndices[0] : 0;

                // Does nothing at the last position. Otherwise, with items a, b, c and b selected,
                // removing b leaves a, c, and inserting at index 2 gives a, c, b.
                if (index == (listView.Items.Count - 1))
                    return;

                var column = (TableProperties.Column)listViewItem.Tag;
                var subItemCollection = listViewItem.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(subItem => subItem.Text).ToList();
                listView.Items[index].Remove();
                ListViewItem newListViewItem = listView.Items.Insert(index + 1, column.Value, column.Name, 0);
                // Skip(1) drops the first subitem, which is the item's own text and is already set
                // by Insert.
                newListViewItem.SubItems.AddRange(subItemCollection.Skip(1).ToArray());
                newListViewItem.Tag = column;
                // Reselects the moved item so that repeated clicks keep moving it.
                newListViewItem.Selected = true;
                break;
            }
        }

        /// <summary>
        /// Moves the first selected item one place up, in the same way as MoveItemDown. With a, b,
        /// c and b selected, removing b leaves a, c, and inserting at index 0 gives b, a, c.
        /// Nothing happens at the top.
        /// </summary>
        private static void MoveItemUp(ListView listView)
        {
            foreach (ListViewItem listViewItem in listView.SelectedItems)
            {
                int index = listView.SelectedIndices.Count > 0 ? listView.SelectedIndices[0] : 0;

                if (index == 0)
                    return;

                var column = (TableProperties.Column)listViewItem.Tag;
                var subItemCollection = listViewItem.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(subItem => subItem.Text).ToList();
                listView.Items[index].Remove();
                ListViewItem newListViewItem = listView.Items.Insert(index - 1, column.Value, column.Name, 0);
                newListViewItem.SubItems.AddRange(subItemCollection.Skip(1).ToArray());
                newListViewItem.Tag = column;
                newListViewItem.Selected = true;
                break;
            }
        }

        /// <summary>
        /// Rebuilds the operator list for the selected filter column's type, as returned by
        /// Tools.GetXMLDataType. Every type gets equal and not equal first and the two null tests
        /// last. A "System.String" column gets the four text operators, giving 8 entries; any other
        /// type gets the four ordering comparisons. With no column selected, the list stays empty.
        /// </summary>
        private void PopulateFilterOperatorComboBox()
        {
            FilterOperatorComboBox.Items.Clear();

            if (FilterColumnComboBox.SelectedIndex >= 0)
            {
                var column = (TableProperties.Column)FilterColumnComboBox.SelectedItem;
                string type = Tools.GetXMLDataType(column.Type);

                FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_EqualTo", CultureInfo.CurrentCulture));
                FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_NotEqualTo", CultureInfo.CurrentCulture));

                if (type != "System.String")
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
                // The first operator is selected so that ToggleFilterValueBoxes, which reads
                // SelectedItem, always finds one after a column change.
                FilterOperatorComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Two localized entries. The selected text is stored directly as the sort order and shown
        /// in the sorting list.
        /// </summary>
        private void PopulateSortingOrderComboBox()
        {
            SortingOrderComboBox.Items.Clear();
            SortingOrderComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Sorting_Ascending", CultureInfo.CurrentCulture));
            SortingOrderComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Sorting_Descending", CultureInfo.CurrentCulture));
            SortingOrderComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Moves a column into the selected list, keyed by its Value, and removes it from the
        /// available list by the same key. The selected list holds at most 63 columns: when it
        /// already holds 63, the next call throws a validation exception, which the calling handler
        /// reports.
        /// </summary>
        private void SelectTag(TableProperties.Column column)
        {
            if (SelectedTagsListBox.Items.Count == 63)
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("BusinessException_MaxVerticalTableColumns", CultureInfo.CurrentCulture));

            var newListViewItem = SelectedTagsListBox.Items.Add(column.Value, column.Name, 0);
            newListViewItem.Tag = column;
            AvailableTagsListBox.Items.RemoveByKey(column.Value);
            ToggleToolbarEnabling();
        }

        /// <summary>
        /// Mirrors SelectTag in the other direction. The available list has no limit.
        /// </summary>
        private void UnselectTag(TableProperties.Column column)
        {
            var newListViewItem = AvailableTagsListBox.Items.Add(column.Value, column.Name, 0);
            newListViewItem.Tag = column;
            SelectedTagsListBox.Items.RemoveByKey(column.Value);
            ToggleToolbarEnabling();
        }

        /// <summary>
        /// Adds a sort row keyed by the column's Value, with the order as its second subitem. The
        /// combo entry whose text equals the column's Name is then removed, so a column cannot be
        /// sorted twice.
        /// </summary>
        private void AddSortColumn(TableProperties.SortColumn sortColumn)
        {
            ListViewItem sortItem = listViewSorting.Items.Add(sortColumn.Column.Value, sortColumn.Column.Name, 0);
            sortItem.Tag = sortColumn.Column;
            sortItem.SubItems.Add(sortColumn.Order);

            foreach (object sortingColumnComboBoxItem in SortingColumnComboBox.Items)
            {
                if (sortingColumnComboBoxItem.ToString() == sortColumn.Column.Name)
                {
                    SortingColumnComboBox.Items.Remove(sortingColumnComboBoxItem);
                    ResetSorting();
                    break;
                }
            }
        }

        /// <summary>
        /// Adds a filter row with three parts: the column name, the operator text and a display
        /// string of the value. The FilterValue object itself is kept on the value subitem's Tag.
        /// filterColumn.Value must not be null; a null inner Value shows as empty text.
        /// </summary>
        private void AddFilterColumn(TableProperties.FilterColumn filterColumn)
        {
            ListViewItem sortItem = listViewFiltering.Items.Add(filterColumn.Column.Value, filterColumn.Column.Name, 0);
            sortItem.Tag = filterColumn.Column;
            sortItem.SubItems.Add(filterColumn.Operator);
            string valueString = string.Empty;

            if (filterColumn.Value.Value != null)
            {
                valueString = filterColumn.Value.Value.ToString();

                // Dates are shown as day, full month name and year, so 5 March of a year shows as
                // "05 March" followed by the year, with the month name in the current culture.
                if (filterColumn.Value.Value.GetType() == typeof(DateTime))
                    valueString = ((DateTime)filterColumn.Value.Value).ToString("dd MMMM yyyy");
            }

            var valueSubItem = sortItem.SubItems.Add(valueString);
            valueSubItem.Tag = filterColumn.Value;
            ResetFilters();
        }

        /// <summary>
        /// Clears any tag-based value, unlocks the text box and sets the date picker to the current
        /// time. Selecting the first filter column fires its change event when the index changes,
        /// which refills the operators before the first operator is selected.
        /// </summary>
        private void ResetFilters()
        {
            FilterValueTextBox.Text = string.Empty;
            FilterValueTextBox.Tag = null;
            FilterValueTextBox.ReadOnly = false;
            DateTimePickerFilterValue.Value = DateTime.Now;

            if (FilterColumnComboBox.Items.Count > 0)
                FilterColumnComboBox.SelectedIndex = 0;

            if (FilterOperatorComboBox.Items.Count > 0)
                FilterOperatorComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Selects the first remaining sort column and Ascending, when those combos have entries.
        /// </summary>
        private void ResetSorting()
        {
            if (SortingColumnComboBox.Items.Count > 0)
                SortingColumnComboBox.SelectedIndex = 0;

            if (SortingOrderComboBox.Items.Count > 0)
                SortingOrderComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Selects the first entry whose text equals the given string. When no entry matches, the
        /// current selection is left unchanged.
        /// </summary>
        private void SelectComboxBoxItem(ComboBox comboBox, string item)
        {
            foreach (object comboBoxItem in comboBox.Items)
            {
                if (comboBoxItem.ToString() == item)
                {
                    comboBox.SelectedItem = comboBoxItem;
                    break;
                }
            }
        }

        /// <summary>
        /// Decides which value input is used. The date picker shows only for a "System.DateTime"
        /// column that has no tag-based value; otherwise the text box shows. The null tests disable
        /// all value inputs. A DateTime column with IsNull selected therefore shows a disabled
        /// picker.
        /// </summary>
        private void ToggleFilterValueBoxes()
        {
            var column = (TableProperties.Column) FilterColumnComboBox.SelectedItem;

            if (column != null)
            {
                string type = Tools.GetXMLDataType(column.Type);
                bool useTag = FilterValueTextBox.Tag != null;
                bool isDateTime = type == "System.DateTime";
                // Requires an operator to be selected whenever a column is;
                // PopulateFilterOperatorComboBox provides one.
                bool operatorNullCheck = FilterOperatorComboBox.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("Conditions_IsNotNull", CultureInfo.CurrentCulture) || FilterOperatorComboBox.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("Conditions_IsNull", CultureInfo.CurrentCulture);

                DateTimePickerFilterValue.Visible = isDateTime && !useTag;
                FilterValueTextBox.Visible = !DateTimePickerFilterValue.Visible;
                DateTimePickerFilterValue.Enabled = !operatorNullCheck;
                FilterValueTextBox.Enabled = !operatorNullCheck;
                SelectTagLinkButton.Enabled = !operatorNullCheck;
            }
        }

        #endregion

        #region EVENTS

        /// <summary>
        /// Checks the clicked sidebar button, unchecks its siblings, and shows the tab whose Name
        /// equals the button's Tag text, such as "SortingTabItem". This is the only way the page
        /// changes, because the tab strip is hidden. A sender that is not a ButtonItem is ignored.
        /// </summary>
        private void btnTableProperties_Click(object sender, EventArgs e)
        {
            try
            {                
                var toggleButtonItem = sender as ButtonItem;

                if (toggleButtonItem != null)
                {
                    foreach (BaseItem subItem in toggleButtonItem.Parent.SubItems)
                        if (subItem is ButtonItem)
                            (subItem as ButtonItem).Checked = false;

                    toggleButtonItem.Checked = true;

                    // A Tag that matches no tab leaves the current page shown while the button is
                    // still checked.
                    foreach (TabItem tabItem in TabControlProperties.Tabs)
                    {
                        if (tabItem.Name == toggleButtonItem.Tag.ToString())
                        {
                            TabControlProperties.SelectedTab = tabItem;
                            break;
                        }
                    }
                
                }                
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void btnAllColumnsRight_Click(object sender, EventArgs e)
        {
            try
            {
                // Goes through a copy of every available column: SelectTag removes each one from the
                // list as it goes.
                foreach (ListViewItem item in AvailableTagsListBox.Items.Cast<ListViewItem>().ToList())
                {
                    var column = (TableProperties.Column) item.Tag;
                    SelectTag(column);
                }

                // The footer grid has one row per selected column, so it is rebuilt after the
                // column set changes.
                PopulateTotalRows();
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void btnColumnRight_Click(object sender, EventArgs e)
        {
            try
            {
                // Moves only the columns highlighted in the available list, then rebuilds the
                // footer rows for the new set of columns.
                foreach (ListViewItem item in AvailableTagsListBox.SelectedItems)
                {
                    var column = (TableProperties.Column) item.Tag;
                    SelectTag(column);                    
                }

                PopulateTotalRows();
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void btnColumnLeft_Click(object sender, EventArgs e)
        {
            try
            {
                // Moves the highlighted selected columns back to the available list, then rebuilds
                // the footer rows.
                foreach (ListViewItem item in SelectedTagsListBox.SelectedItems)
                {
                    var column = (TableProperties.Column) item.Tag;
                    UnselectTag(column);                    
                }

                PopulateTotalRows();
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void btnAllColumnsLeft_Click(object sender, EventArgs e)
        {
            try
            {
                // Goes through a copy of the selected list because UnselectTag removes each item
                // from it.
                foreach (ListViewItem selectedTag in SelectedTagsListBox.Items.Cast<ListViewItem>().ToList())
                {
                    var column = (TableProperties.Column) selectedTag.Tag;
                    UnselectTag(column);
                }

                PopulateTotalRows();
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void btnColumnUp_Click(object sender, EventArgs e)
        {
            try
            {
                // Reorders the selected columns, and with them the column order that
                // GetTableProperties saves.
                MoveItemUp(SelectedTagsListBox);
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void btnColumnDown_Click(object sender, EventArgs e)
        {
            try
            {
                MoveItemDown(SelectedTagsListBox);
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void btnAddSort_Click(object sender, EventArgs e)
        {
            try
            {
                // The selection is null when the combo is empty, that is when every column is
                // already sorted. Clicking then does nothing.
                var column = (TableProperties.Column) SortingColumnComboBox.SelectedItem;

                if (column != null)
                {
                    var sortColumn = new TableProperties.SortColumn();
                    sortColumn.Column = column;
                    // The order combo always has an entry once PopulateSortingOrderComboBox has
                    // run, so its text is used directly.
                    sortColumn.Order = SortingOrderComboBox.SelectedItem.ToString();
                    AddSortColumn(sortColumn);                   
                }
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void btnRemoveSort_Click(object sender, EventArgs e)
        {
            try
            {
                // Each removed sort column goes back to the end of the sorting combo, so it can be
                // added again.
                foreach (ListViewItem sortItem in listViewSorting.SelectedItems)
                {
                    var column = (TableProperties.Column) sortItem.Tag;
                    listViewSorting.Items.Remove(sortItem);

                    SortingColumnComboBox.Items.Add(column);
                    ResetSorting();
                }
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void btnUpSort_Click(object sender, EventArgs e)
        {
            try
            {
                // The position in the sorting list is the sort priority that GetTableProperties
                // saves.
                MoveItemUp(listViewSorting);
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void btnDownSort_Click(object sender, EventArgs e)
        {
            try
            {
                MoveItemDown(listViewSorting);
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Overwrites every highlighted filter row with a filter built from the current editors.
        /// With a null-test operator, the value stays an empty FilterValue and the row shows no
        /// value text. A tag-based value comes from the text box's Tag; a DateTime column without a
        /// TagName takes the picker's value; anything else takes the typed text.
        /// </summary>
        private void btnFilterUpdate_Click(object sender, EventArgs e)
        {
            var column = (TableProperties.Column) FilterColumnComboBox.SelectedItem;
            var valueString = string.Empty;
            var filterColumn = new TableProperties.FilterColumn();
            filterColumn.Column = column;
            filterColumn.Operator = FilterOperatorComboBox.SelectedItem.ToString();
            filterColumn.Value = new TableProperties.FilterValue();
            bool operatorNullCheck = FilterOperatorComboBox.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("Conditions_IsNotNull", CultureInfo.CurrentCulture) || FilterOperatorComboBox.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("Conditions_IsNull", CultureInfo.CurrentCulture);

            if (!operatorNullCheck)
            {
                if (FilterValueTextBox.Tag != null)
                    filterColumn.Value = (TableProperties.FilterValue)FilterValueTextBox.Tag;
                
                if (column.Type == "System.DateTime" && String.IsNullOrEmpty(filterColumn.Value.TagName))
                    filterColumn.Value.Value = DateTimePickerFilterValue.Value;
                else if (FilterValueTextBox.Tag == null)
                    filterColumn.Value.Value = FilterValueTextBox.Text;

                // Builds the display text the same way as AddFilterColumn, with dates shown as
                // day, full month name and year.
                valueString = filterColumn.Value.Value.ToString();

                if (filterColumn.Value.Value.GetType() == typeof(DateTime))
                    valueString = ((DateTime)filterColumn.Value.Value).ToString("dd MMMM yyyy");
            }
            

            foreach (ListViewItem sortItem in listViewFiltering.SelectedItems)
            {
                // Rebuilds the row from scratch so that its subitems end up as operator and value,
                // in the positions GetTableProperties reads.
                sortItem.SubItems.Clear();
                sortItem.Text = filterColumn.Column.Name;
                sortItem.Tag = filterColumn.Column;
                sortItem.SubItems.Add(filterColumn.Operator);
                var valueSubItem = sortItem.SubItems.Add(valueString);
                valueSubItem.Tag = filterColumn.Value;                
            }
        }

        /// <summary>
        /// Creates a new filter row from the editors. The value source follows what is visible and
        /// enabled: a tag-based value or typed text from the text box, otherwise the picker's date.
        /// With a null-test operator every input is disabled, so the value stays empty.
        /// </summary>
        private void btnFilterAdd_Click(object sender, EventArgs e)
        {
            try
            {
                var column = (TableProperties.Column) FilterColumnComboBox.SelectedItem;
                var filterColumn = new TableProperties.FilterColumn();
                filterColumn.Column = column;
                filterColumn.Operator = FilterOperatorComboBox.SelectedItem.ToString();
                filterColumn.Value = new TableProperties.FilterValue();

                if (FilterValueTextBox.Visible && FilterValueTextBox.Enabled)
                {
                    if (FilterValueTextBox.Tag != null)
                        filterColumn.Value = (TableProperties.FilterValue) FilterValueTextBox.Tag;
                    else
                        filterColumn.Value.Value = FilterValueTextBox.Text;                    
                }
                else if (DateTimePickerFilterValue.Enabled)
                {
                    filterColumn.Value.Value = DateTimePickerFilterValue.Value;
                }

                AddFilterColumn(filterColumn);
                ResetFilters();
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void btnFilterRemove_Click(object sender, EventArgs e)
        {
            try
            {
                // Removes the highlighted filter rows. Columns stay in the filter combo, because a
                // column may have any number of filters.
                foreach (ListViewItem listItem in listViewFiltering.SelectedItems)
                {
                    listViewFiltering.Items.Remove(listItem);
                }
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Enables Update and Remove while a row is highlighted and loads the first highlighted row
        /// into the editors. When the highlight is cleared, the editors are reset.
        /// </summary>
        private void listViewFiltering_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                btnFilterUpdate.Enabled = listViewFiltering.SelectedItems.Count > 0;
                btnFilterRemove.Enabled = listViewFiltering.SelectedItems.Count > 0;

                if (listViewFiltering.SelectedItems.Count > 0)
                {
                    ListViewItem listItem = listViewFiltering.SelectedItems[0];
                    var tableColumn = (TableProperties.Column) listItem.Tag;
                    ListViewItem.ListViewSubItemCollection subItems = listItem.SubItems;

                    // Selecting the column can fire its change event, which refills the operators
                    // and selects the first one. The operator is therefore matched afterwards, so
                    // the row's own operator wins.
                    SelectComboxBoxItem(FilterColumnComboBox, subItems[0].Text);
                    SelectComboxBoxItem(FilterOperatorComboBox, subItems[1].Text);

                    var value = (TableProperties.FilterValue)subItems[2].Tag;

                    if (value != null && value.Value != null)
                    {
                        // A plain date goes to the picker. A tag-based value, or any non-date
                        // value, goes to the text box, with its FilterValue kept on the Tag.
                        // Tag-based values make the box read-only so they cannot be edited as
                        // text.
                        if (String.IsNullOrEmpty(value.TagName) && tableColumn.Type == "System.DateTime")
                            DateTimePickerFilterValue.Value = (DateTime)value.Value;
                        else
                        {
                            FilterValueTextBox.Text = value.Value.ToString();
                            FilterValueTextBox.Tag = value;

                            if (!String.IsNullOrEmpty(value.TagName))
                                FilterValueTextBox.ReadOnly = true;
                        }
                    }

                    // Runs last so that visibility follows the loaded column, the loaded operator
                    // and whether a tag-based value is now set.
                    ToggleFilterValueBoxes();
                }
                else
                    ResetFilters();
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        private void FilterColumnComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Operators must be refilled before the value boxes are toggled, because
                // ToggleFilterValueBoxes reads the selected operator.
                PopulateFilterOperatorComboBox();
                ToggleFilterValueBoxes();
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Lets the user take the filter value from another tag. A column must be selected, and the
        /// picker dialog is limited to that column's type. On OK, the tag's value and key are
        /// stored as a FilterValue on the text box's Tag and the box is locked. The text box shows
        /// even for date columns, because the value now comes from a tag.
        /// </summary>
        private void SelectTagLinkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (FilterColumnComboBox.SelectedIndex == -1)
                {
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_FilterColumnSelect", CultureInfo.CurrentCulture));
                }

                using (var selecttag = new SelectTag(_templateMetadata))
                {
                    var selectedColumn = (TableProperties.Column)FilterColumnComboBox.SelectedItem;

                    if (selectedColumn != null)
                    {
                        string dataType = selectedColumn.Type;
                        selecttag.FilterTagType = dataType;
                    }

                    selecttag.LoadTags();

                    if (selecttag.ShowDialog() == DialogResult.OK)
                    {
                        var filterValue = new TableProperties.FilterValue();
                        filterValue.Value = selecttag.SelectedTag.Value;
                        filterValue.TagName = selecttag.SelectedTag.Key;
                        FilterValueTextBox.ReadOnly = true;                        
                        FilterValueTextBox.Text = filterValue.Value.ToString();
                        FilterValueTextBox.Tag = filterValue;
                        FilterValueTextBox.Visible = true;
                        DateTimePickerFilterValue.Visible = false;
                    }
                }
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Every key release drops the tag-based value, so text typed afterwards is saved as plain
        /// text. In a locked box, Back or Delete unlocks and empties it, and the value inputs are
        /// re-evaluated, which can bring back the date picker.
        /// </summary>
        private void FilterValueTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                FilterValueTextBox.Tag = null;

                if (FilterValueTextBox.ReadOnly)
                {
                    if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
                    {
                        FilterValueTextBox.ReadOnly = false;
                        FilterValueTextBox.Text = string.Empty;
                        ToggleFilterValueBoxes();
                    }
                }
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// A null-test operator disables the value inputs, and any other operator enables them
        /// again.
        /// </summary>
        private void FilterOperatorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToggleFilterValueBoxes();
        }

        /// <summary>
        /// Rebuilds the footer rows when the box is checked. When it is unchecked,
        /// PopulateTotalRows returns at once and the old rows remain, but the group is disabled and
        /// GetTableProperties drops the aggregates.
        /// </summary>
        private void checkBoxAddFooterRow_CheckedChanged(object sender, EventArgs e)
        {
            PopulateTotalRows();
            groupBoxFooter.Enabled = checkBoxAddFooterRow.Checked;
        }

        #endregion
    }
}
