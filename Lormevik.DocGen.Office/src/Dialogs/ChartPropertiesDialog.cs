/*
 * Edits the settings that link a Word chart in the template to one data-source table: which table
 * column feeds each chart series, and which row filters apply to that table. Both constructors
 * read the document's stored table and chart settings from its custom XML, find the chart in the
 * current selection and read its series, then load the table's columns into one label-and-combo
 * row per series, with a leading Category row. A change in any association combo rebuilds every
 * combo so that a column chosen in one row is offered in no other. Okay accepts the dialog only
 * when a table is chosen and every row has a column, and it stores those links. The
 * ChartProperties and TemplateDataProperties getters then copy the filter list rows back into the
 * chart's settings and put that entry into the document-wide set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using DevComponents.DotNetBar;
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Office.UtilWord;
using ResourceManager = Lormevik.Generation.Common.ResourceManager;

namespace Lormevik.DocGen.Office.Dialogs
{
    public class ChartPropertiesDialog : Lormevik.DocGen.Dialogs.DialogParent
    {
        #region Properties

        /// <summary>
        /// The chart entry being edited. The ChartProperties getter rebuilds its filter columns and
        /// tag name from the controls on every read, and only Okay writes its associated series.
        /// </summary>
        private Lormevik.DocGen.Contracts.ChartProperties _chartProperties;
        /// <summary>
        /// The document-wide settings, deserialised from the "TemplateTableProperties" custom XML
        /// part. The TemplateDataProperties getter swaps the edited chart entry into this set.
        /// </summary>
        private Lormevik.DocGen.Contracts.TemplateDataProperties _templateDataProperties;
        /// <summary>
        /// Supplies the owner document and the data-source tag tree that table columns and tag
        /// pickers are loaded from.
        /// </summary>
        private TemplateMetadata _templateMetadata;
        /// <summary>
        /// Columns of the selected table, built by GetTableColumns from the table tag's children.
        /// Every association combo holds these same Series objects, so any flag set on an item
        /// changes it for all rows.
        /// </summary>
        private List<Lormevik.DocGen.Contracts.ChartProperties.Series> _availableColumns;
        private Microsoft.Office.Interop.Word.Document _document;
        /// <summary>
        /// The chart found in the active selection. GetCurrentChart searches only while this is
        /// null.
        /// </summary>
        private Microsoft.Office.Interop.Word.Chart _currentChart;
        /// <summary>
        /// The Word chart's series in chart order. PopulateAssociations adds one row per entry
        /// after the Category row, and Okay needs this count plus one links.
        /// </summary>
        private List<Microsoft.Office.Interop.Word.Series> _series; 

        /// <summary>
        /// When set, its Tag is passed to the table picker as a filter, which narrows the tables
        /// offered.
        /// </summary>
        public Microsoft.Office.Interop.Word.ContentControl ParentControl { get; set; }

        public Lormevik.DocGen.Contracts.TemplateDataProperties TemplateDataProperties 
        {
            get
            {
                // Matches the stored entry by UniqueId. If no entry matches, FirstOrDefault gives
                // null, Remove finds nothing and returns false, and the edited entry is simply
                // appended. When several entries share the id, only the first is removed.
                var currentTableProperties = _templateDataProperties.ChartProperties.FirstOrDefault(tp => tp.UniqueId == _chartProperties.UniqueId);
                _templateDataProperties.ChartProperties.Remove(currentTableProperties);
                // Reading ChartProperties here also rebuilds the filters and tag name from the
                // controls. The edited entry always ends up last in the list.
                _templateDataProperties.ChartProperties.Add(ChartProperties);
                return _templateDataProperties;
            }
        }

        public Lormevik.DocGen.Contracts.ChartProperties ChartProperties 
        {
            get
            {
                // Filters are rebuilt from scratch in list-view order. A row's Tag holds the
                // column, sub-item 1 holds the operator text, and sub-item 2's Tag holds the
                // FilterValue, which is the layout that AddFilterColumn and btnFilterUpdate_Click
                // write.
                _chartProperties.FilterColumns.Clear();
                foreach (ListViewItem item in FilteringListBox.Items)
                {
                    var filterColumn = new DataProperties.FilterColumn
                    {
                        Column = (DataProperties.Column) item.Tag,
                        Operator = item.SubItems[1].Text,
                        Value = (DataProperties.FilterValue)item.SubItems[2].Tag
                    };
                    _chartProperties.FilterColumns.Add(filterColumn);
                }

                // The tag name comes from the text box's Tag and not its Text. LoadTableColumns
                // keeps the display name in Text and the tag name in Tag.
                _chartProperties.TagName = TableTagName;
                return _chartProperties;
            }
        }

        public Microsoft.Office.Interop.Word.Chart Chart 
        {
            // The constructors call GetCurrentChart, which fills _series only while this field is
            // null. A chart assigned through this setter after construction replaces the field but
            // does not reload _series or the association rows.
            get { return _currentChart; }
            set { _currentChart = value; }
        }

        public string TableTagName
        {
            // Holds the tag name that LoadTableColumns stored. TableTagFriendlyName below returns
            // the displayed name instead.
            get { return TableTagTextBox.Tag.ToString(); }
        }

        public string TableTagFriendlyName
        {
            get { return TableTagTextBox.Text; }
        }

        /// <summary>
        /// When true, the filter-value tag picker also offers child tags.
        /// </summary>
        public bool IsRepeatingTable { get; set; }

        /// <summary>
        /// Any value other than the empty string, null included, is passed to the filter-value tag
        /// picker as its FilterTag.
        /// </summary>
        public string RepeatingSectionTableName { get; set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Used for a new chart. The steps run in this order: load stored settings, create the
        /// lists, find the chart and its series, make sure the settings objects exist, load the
        /// named table, fill the operators and reset the filter entry. Any exception shows a
        /// message, and the dialog stays in whatever state it had reached.
        /// </summary>
        public ChartPropertiesDialog(TemplateMetadata templateMetadata, string tableFriendlyName, string tableTagName)
        {
            InitializeComponent();

            try
            {
                this._document = templateMetadata.OwnerDocument;
                this._templateMetadata = templateMetadata;
                // Gives null when the document has no stored settings; the null checks below
                // create an empty set in that case.
                this._templateDataProperties =
                    Serialiser.DeserializeString<Lormevik.DocGen.Contracts.TemplateDataProperties>(
                        UtilCustomXml.GetProperties(this._document, "TemplateTableProperties"));
                // A fresh entry with no associations or filters, so PopulateSeriesComboBoxes and
                // UpdateChartColumns find nothing saved to restore.
                this._chartProperties = new Lormevik.DocGen.Contracts.ChartProperties();

                // Must run before GetCurrentChart. GetCurrentChart replaces _series only when it
                // finds a chart, and otherwise this empty list stays, giving only a Category row.
                InitialiseObjects();

                GetCurrentChart();

                // If there is no table data currently then initialise the new object
                if (this._templateDataProperties == null)
                {
                    this._templateDataProperties = new Lormevik.DocGen.Contracts.TemplateDataProperties();
                }
                else if (this._templateDataProperties.ChartProperties == null)
                {
                    this._templateDataProperties.ChartProperties = new List<Lormevik.DocGen.Contracts.ChartProperties>();
                }

                // Fills the table box and the column lists, then builds and preselects the
                // association rows for the chart's series.
                LoadTableColumns(tableFriendlyName, tableTagName);

                // Builds the operators for the column now selected. When no column is selected it
                // only clears the operator list.
                PopulateFilterOperators();

                // Puts the filter entry controls back to their first column and operator, with an
                // empty, editable value.
                ResetFilters();

                // Set the dialog focus to the Association tab
                btnAssociate.Checked = true;
                // Tabs are hidden (TabsVisible is false), so the side-bar buttons handled by
                // MenuButtons_Click are the only way to switch pages. Checking the matching button
                // keeps the side bar and the page in step.
                this.TabControlProperties.SelectedTab = this.AssociateTabItem;
            }
            catch (System.Web.Services.Protocols.SoapException soapException)
            {
                // Every caught exception type is shown through CommonFunctions with its own
                // resource message. The dialog is still created, partly filled.
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException lormevikBusinessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException lormevikSystemException)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikSystemException.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException lormevikValidationException)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + exception.Message);
            }
        }

        /// <summary>
        /// Used for a chart that already exists. Its stored entry is looked up by the given id, and
        /// its saved table, associations and filters are shown again. The content control's Title
        /// serves as the table's display name.
        /// </summary>
        public ChartPropertiesDialog(TemplateMetadata templateMetadata, Guid tableId, Microsoft.Office.Interop.Word.ContentControl chartContentControl)
        {

            InitializeComponent();

            try
            {
                this._document = templateMetadata.OwnerDocument;
                this._templateMetadata = templateMetadata;
                this._templateDataProperties =
                    Serialiser.DeserializeString<Lormevik.DocGen.Contracts.TemplateDataProperties>(
                        UtilCustomXml.GetProperties(this._document, "TemplateTableProperties"));

                // Creates the lists before GetCurrentChart, as in the other constructor.
                InitialiseObjects();

                GetCurrentChart();

                // If there is no table data currently then initialise the new object
                if (this._templateDataProperties == null)
                {
                    this._templateDataProperties = new TemplateDataProperties();
                }
                else if (this._templateDataProperties.ChartProperties == null)
                {
                    this._templateDataProperties.ChartProperties = new List<Lormevik.DocGen.Contracts.ChartProperties>();
                }
                
                // If no stored entry has this id, the constructor returns with the dialog
                // unpopulated and new properties under the chart's id, as for a new chart, so
                // that a table can be chosen and the chart stored again.
                this._chartProperties = this._templateDataProperties.ChartProperties.FirstOrDefault(tp => tp.UniqueId == tableId);

                if (this._chartProperties == null)
                {
                    this._chartProperties = new Lormevik.DocGen.Contracts.ChartProperties { UniqueId = tableId };
                    return;
                }

                // The saved TagName and the content control's Title reload the table.
                // PopulateSeriesComboBoxes restores the saved associations onto the column
                // objects, and DetermineAssociationSelection preselects them.
                LoadTableColumns(chartContentControl.Title, this._chartProperties.TagName);
                
                PopulateFilterOperators();

                // Build list box now we have the fields full object instances
                foreach (var filterSeries in this._chartProperties.FilterColumns)
                {
                    // AddFilterColumn writes each saved filter as a list row and then resets the
                    // entry controls, so after this loop the list holds every saved filter in its
                    // stored order.
                    AddFilterColumn(filterSeries);
                }

                // Set the dialog focus to the Association tab
                btnAssociate.Checked = true;
                this.TabControlProperties.SelectedTab = this.AssociateTabItem;

            }
            catch (System.Web.Services.Protocols.SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException lormevikBusinessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException lormevikSystemException)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikSystemException.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException lormevikValidationException)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + exception.Message);
            }
        }
        #endregion

        #region Dialog Methods

        /// <summary>
        /// Replaces both working lists with empty ones, so that everything that walks _series or
        /// _availableColumns has a list to walk even when no chart or table is found.
        /// </summary>
        private void InitialiseObjects()
        {
            _availableColumns = new List<Lormevik.DocGen.Contracts.ChartProperties.Series>();
            _series = new List<Microsoft.Office.Interop.Word.Series>();
        }

        /// <summary>
        /// Returns true only when a table is chosen and every association row has a column. On
        /// success it stores the links in the chart entry; on failure it shows a message and
        /// returns false, so the dialog can stay open.
        /// </summary>
        public override bool Okay()
        {
            try
            {
                // if the table has no tagname then exit
                if (string.IsNullOrEmpty(TableTagTextBox.Tag.ToString()))
                {
                    CommonFunctions.ShowError("LormevikValidationException",
                        ResourceManager.GetGlobalResourceObject("Message_ChartSelectTable", CultureInfo.CurrentCulture));
                    return false;
                }

                // Check the user has selected definitions for each chart series
                var linkedFields = GetLinkedFields();
                // There is one row per chart series plus the Category row, and GetLinkedFields
                // leaves out rows still on the placeholder. For example, with three series four
                // links are needed; choosing Category and only two series gives three, so Okay
                // rejects it.
                if (linkedFields.Count != _series.Count + 1)
                {
                    CommonFunctions.ShowError("LormevikValidationException",
                        ResourceManager.GetGlobalResourceObject("Message_ChartMissingAssociations", CultureInfo.CurrentCulture));
                    return false;
                }
                // Written only here, so the associations are kept only after a successful Okay.
                _chartProperties.AssociatedSeries = linkedFields;
                return true;
            }
            catch (System.Web.Services.Protocols.SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException lormevikBusinessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException lormevikSystemException)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikSystemException.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException lormevikValidationException)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + exception.Message);
            }

            // If any exception was caught and reported above, this returns false.
            return false;
        }

        /// <summary>
        /// Looks for a chart in the active window's selection through UtilChart. The series are
        /// read only when a chart is found, so without a chart _series keeps the empty list from
        /// InitialiseObjects.
        /// </summary>
        private void GetCurrentChart()
        {
            if (this._currentChart == null)
            {
                this._currentChart = UtilChart.GetChartInSelection(this._document.Application.ActiveWindow.Selection, this._templateMetadata);

                if (this._currentChart != null) this._series = UtilChart.GetChartSeries(this._currentChart);
            }
        }

        /// <summary>
        /// Walks the combos in column 1 of the series table in control order, which is row order
        /// with Category first, and returns the column chosen in each. The returned items are the
        /// shared column objects, and each gets AssociatedSeries set to the row's full series name.
        /// On a caught exception the shorter list built so far is returned, which then fails the
        /// count test in Okay.
        /// </summary>
        private List<Lormevik.DocGen.Contracts.ChartProperties.Series> GetLinkedFields()
        {
            var linkedFieldsList = new List<Lormevik.DocGen.Contracts.ChartProperties.Series>();

            try
            {
                foreach (Control control in tableLayoutPanelSeries.Controls)
                {
                    if (tableLayoutPanelSeries.GetColumn(control) == 1 && control is ComboBox)
                    {
                        var comboBox = control as ComboBox;

                        // A combo with no item selected is skipped like the placeholder, so its
                        // row counts as unlinked.
                        if (comboBox.SelectedIndex == -1)
                        {
                            continue;
                        }
                        // The combo's Name is the full series name given to AddRow, not the
                        // shortened label text, and it is what gets saved as AssociatedSeries.
                        var seriesName = comboBox.Name;
                        var selectedItem = comboBox.SelectedItem;

                        // Skip the placeholder entry
                        if (selectedItem.GetType() == typeof(Lormevik.DocGen.Contracts.ChartProperties.Series))
                        {
                            var selectedSeries = (Lormevik.DocGen.Contracts.ChartProperties.Series)selectedItem;
                            // The Category row is recognised only by its combo Name. This branch
                            // only sets the flag to true and never clears it.
                            if (seriesName == "Category")
                            {
                                selectedSeries.IsCategory = true;
                            }
                            selectedSeries.AssociatedSeries = seriesName;
                            linkedFieldsList.Add(selectedSeries);
                        }
                    }
                }
            }
            catch (System.Web.Services.Protocols.SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException lormevikBusinessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException lormevikSystemException)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikSystemException.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException lormevikValidationException)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + exception.Message);
            }

            return linkedFieldsList;
        }
        #endregion

        #region Associate Methods

        /// <summary>
        /// Rebuilds the association grid from scratch: it clears every control, restarts the row
        /// count at zero, adds the Category row, then adds one row per chart series in _series
        /// order. It needs _availableColumns loaded first, because each new combo is filled from
        /// that list.
        /// </summary>
        private void PopulateAssociations()
        {
            tableLayoutPanelSeries.Controls.Clear();
            tableLayoutPanelSeries.RowCount = 0;

            AddRow("Category");

            foreach (Series series in this._series)
            {
                AddRow(series.Name);
            }
        }

        /// <summary>
        /// Adds one grid row at index RowCount: a label in column 0 and a combo in column 1, then
        /// moves RowCount on by one. The combo's Name is the full series name, and GetLinkedFields
        /// and DetermineAssociationSelection both match rows by that Name.
        /// </summary>
        private void AddRow(string name)
        {
            // make long field names shorter
            var shortName = name;
            // For example, a 35-character name shows its first 30 characters followed by "...",
            // which is 33 characters. The label and combo names keep the full name.
            if (name.Length > 30)
            {
                shortName = name.Substring(0, 30) + "...";
            }

            // series label
            var label = new LabelX
            {
                Text = shortName,
                Name = "label" + name,
                AutoSize = true,
                PaddingTop = 5,
                PaddingRight = 10,
                Anchor = AnchorStyles.Top,
                Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP,
                TextAlignment = StringAlignment.Far,
                TextLineAlignment = StringAlignment.Far,
                Width = 100
            };

            tableLayoutPanelSeries.SetColumn(label, 0);
            tableLayoutPanelSeries.SetRow(label, tableLayoutPanelSeries.RowCount);
            tableLayoutPanelSeries.Controls.Add(label);

            var comboBox = new ComboBox
            {
                Name = name,
                Anchor = AnchorStyles.Top,
                DropDownStyle = ComboBoxStyle.DropDownList,
                FormattingEnabled = true,
                Width = 215
            };

            // Attached before PopulateSeriesComboBoxes sets the first selection, so the same
            // handler covers every row built here.
            comboBox.SelectedIndexChanged += seriesComboBox_SelectedIndexChanged;

            PopulateSeriesComboBoxes(name, comboBox);

            tableLayoutPanelSeries.SetColumn(comboBox, 1);
            tableLayoutPanelSeries.SetRow(comboBox, tableLayoutPanelSeries.RowCount);
            tableLayoutPanelSeries.Controls.Add(comboBox);

            tableLayoutPanelSeries.RowCount += 1;
        }
        
        /// <summary>
        /// Refills one association combo: the placeholder text at index 0, then the available
        /// columns. Rows other than Category get only numeric columns. The Series objects added are
        /// the same instances for every combo, so removing or selecting an item matches across
        /// rows.
        /// </summary>
        private void PopulateSeriesComboBoxes(string seriesName, ComboBox seriesComboBox)
        {
            List<Lormevik.DocGen.Contracts.ChartProperties.Series> allSeries = _availableColumns;
            seriesComboBox.Items.Clear();
            seriesComboBox.Items.Add("Please select column");
            foreach (var series in allSeries)
            {
                // The Category series may use any column, all other series are restricted to numeric columns
                if (seriesName != "Category" && !series.IsNumeric)
                {
                    continue;
                }

                // Saved associations are matched to current columns by Name. For example, a saved
                // entry named "Sales" with AssociatedSeries "Series 1" marks the current "Sales"
                // column, and DetermineAssociationSelection then preselects that column in the row
                // named "Series 1".
                var definedSeries = _chartProperties.AssociatedSeries.FirstOrDefault(s => s.Name == series.Name);

                // If this is true the data source has been amended outside of a chart property change, we must support this
                if (definedSeries != null)
                {
                    series.AssociatedSeries = definedSeries.AssociatedSeries;
                    series.IsCategory = definedSeries.IsCategory;
                }

                seriesComboBox.Items.Add(series);
            }

            // Always leaves the placeholder selected, so callers that need a real choice must
            // select it again afterwards.
            seriesComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Keeps each column chosen in at most one row. The first pass collects every row's chosen
        /// column. The second pass refills each combo from the full column list and removes the
        /// columns chosen in other rows, keeping and reselecting the combo's own choice. For
        /// example, with numeric columns A, B and C, Category on A and Series 1 on B, Category
        /// offers A and C, Series 1 offers B and C, and an unset row offers only C.
        /// </summary>
        private void seriesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Get the selected column names in the combo boxes
                var selectedColumns = new List<Lormevik.DocGen.Contracts.ChartProperties.Series>();
                foreach (Control control in tableLayoutPanelSeries.Controls)
                {
                    if (tableLayoutPanelSeries.GetColumn(control) == 1 && control is ComboBox)
                    {
                        var comboBox = control as ComboBox;

                        if (comboBox.SelectedIndex == -1)
                        {
                            continue;
                        }

                        var selectedItem = comboBox.SelectedItem;

                        // Skip the placeholder entry
                        if (selectedItem.GetType() == typeof(Lormevik.DocGen.Contracts.ChartProperties.Series))
                        {
                            var selectedSeries = (Lormevik.DocGen.Contracts.ChartProperties.Series)selectedItem;
                            selectedColumns.Add(selectedSeries);
                        }
                    }
                }

                // Regenerate the combo boxes and remove any already selected items
                foreach (Control control in tableLayoutPanelSeries.Controls)
                {
                    if (tableLayoutPanelSeries.GetColumn(control) == 1 && control is ComboBox)
                    {
                        var comboBox = control as ComboBox;
                        var selectedItem = comboBox.SelectedItem;
                        Lormevik.DocGen.Contracts.ChartProperties.Series selectedSeries = null;
                        
                        // SelectedItem is null when nothing is selected; the first pass checked
                        // SelectedIndex for the same case.
                        if (selectedItem != null && selectedItem.GetType() == typeof(Lormevik.DocGen.Contracts.ChartProperties.Series))
                        {
                            selectedSeries = (Lormevik.DocGen.Contracts.ChartProperties.Series)selectedItem;
                        }

                        // Detached during the refill so that the placeholder selection made by
                        // PopulateSeriesComboBoxes, and the reselection below, do not run this
                        // handler again for the same rows.
                        comboBox.SelectedIndexChanged -= seriesComboBox_SelectedIndexChanged;
                        PopulateSeriesComboBoxes(comboBox.Name, comboBox);

                        foreach (var usedColumn in selectedColumns)
                        {
                            // A row with no real choice loses every column chosen elsewhere.
                            if (selectedSeries == null)
                            {
                                comboBox.Items.Remove(usedColumn);
                            }
                            else if (selectedSeries == usedColumn)
                            {
                                // The row's own column stays in its list and is selected again,
                                // because the refill reset the row to the placeholder.
                                comboBox.SelectedItem = selectedItem;
                            }
                            else
                            {
                                comboBox.Items.Remove(usedColumn);
                            }
                        }

                        // Reattached once the combo is rebuilt, so later user changes are handled
                        // again.
                        comboBox.SelectedIndexChanged += seriesComboBox_SelectedIndexChanged;
                    }
                }

            }
            catch (System.Web.Services.Protocols.SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException lormevikBusinessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException lormevikSystemException)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikSystemException.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException lormevikValidationException)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + exception.Message);
            }
        }

        #endregion

        #region Filtering Methods

        /// <summary>
        /// Rebuilds the operator list for the selected filter column. Every column type gets equal
        /// and not-equal, then IsNotNull and IsNull. Between those, columns whose XML type is
        /// System.String get four text operators, and all other types get four comparison
        /// operators, which makes eight in each case. Operators are compared later by their
        /// resource text, so the text must match what ToggleFilterValueBoxes and
        /// btnFilterUpdate_Click test.
        /// </summary>
        private void PopulateFilterOperators()
        {
            FilterOperatorComboBox.Items.Clear();

            if (FilterColumnComboBox.SelectedIndex >= 0)
            {
                var selectedColumn = (Lormevik.DocGen.Contracts.ChartProperties.Series)FilterColumnComboBox.SelectedItem;

                // Populate filter with appropriate operators depending on type
                var selectedColumnXmlDataType = Lormevik.Generation.Common.Tools.GetXMLDataType(selectedColumn.Type);

                FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_EqualTo", CultureInfo.CurrentCulture));
                FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_NotEqualTo", CultureInfo.CurrentCulture));
                // Every type other than System.String is offered ordered comparisons, dates and
                // numbers included.
                if (selectedColumnXmlDataType != "System.String")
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
                // Selecting the first operator after the Clear changes the index from -1, so the
                // operator handler runs and updates the value controls.
                FilterOperatorComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Appends one filter row in the layout the ChartProperties getter reads back. The row text
        /// is the column name, the row key is the column Value, and image index 0 is used. The Tag
        /// holds the column, the second cell holds the operator, and the third cell shows the value
        /// with the FilterValue in its Tag.
        /// </summary>
        private void AddFilterColumn(DataProperties.FilterColumn filterSeries)
        {
            var newItem = FilteringListBox.Items.Add(filterSeries.Column.Value, filterSeries.Column.Name, 0);
            newItem.Tag = filterSeries.Column;
            newItem.SubItems.Add(filterSeries.Operator);
            var filterValue = string.Empty;
            // A filter without a value, such as an IsNull filter, gets an empty value cell.
            if (filterSeries.Value.Value != null)
            {
                filterValue = filterSeries.Value.Value.ToString();

                // format date string
                if (filterSeries.Value.Value.GetType() == typeof(DateTime))
                {
                    // Dates are shown with a two-digit day, the month name in the current culture,
                    // and a four-digit year. The cell's Tag keeps the DateTime itself.
                    filterValue = ((DateTime)filterSeries.Value.Value).ToString("dd MMMM yyyy");
                }
            }
            var filterValueSubItem = newItem.SubItems.Add(filterValue);
            filterValueSubItem.Tag = filterSeries.Value;
            // Clears the entry controls after each row is added, so the next filter starts from
            // the first column.
            ResetFilters();
        }

        /// <summary>
        /// Restores the filter entry controls: the first column and operator when the lists have
        /// items, an empty and editable value box with no tag attached, and the date picker set to
        /// the current time.
        /// </summary>
        private void ResetFilters()
        {
            if (FilterColumnComboBox.Items.Count > 0)
            {
                FilterColumnComboBox.SelectedIndex = 0;
            }

            if (FilterOperatorComboBox.Items.Count > 0)
            {
                FilterOperatorComboBox.SelectedIndex = 0;
            }

            FilterValueTextBox.Text = string.Empty;
            FilterValueTextBox.ReadOnly = false;
            FilterValueTextBox.Tag = null;
            // DateTime.Now includes the time of day, and filters added from the picker without a
            // change keep that time.
            DateTimePickerFilterValue.Value = DateTime.Now;
        }

        /// <summary>
        /// Clears the filter column choices and all filter rows. LoadTableColumns calls this, so
        /// choosing another table drops the filters made for the previous one.
        /// </summary>
        private void ClearDialogLists()
        {
            FilterColumnComboBox.Items.Clear();
            FilteringListBox.Items.Clear();
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Selects the first item whose ToString equals the text. When nothing matches, the current
        /// selection is left unchanged.
        /// </summary>
        private void SelectComboxBoxItem(ComboBox comboBox, string item)
        {
            foreach (object combo in comboBox.Items)
            {
                if (combo.ToString() == item)
                {
                    comboBox.SelectedItem = combo;
                    break;
                }
            }
        }

        /// <summary>
        /// Shows the date picker for DateTime columns and the text box for all others. Both are
        /// disabled when the selected operator's text equals the IsNotNull or IsNull resource
        /// object. Nothing changes when no column is selected.
        /// </summary>
        private void ToggleFilterValueBoxes()
        {
            var selectedColumn = (Lormevik.DocGen.Contracts.ChartProperties.Series)FilterColumnComboBox.SelectedItem;

            if (selectedColumn != null)
            {
                var selectedColumnXmlDataType = Lormevik.Generation.Common.Tools.GetXMLDataType(selectedColumn.Type);
                var isDate = selectedColumnXmlDataType == "System.DateTime";
                var isApplicableOperatorSelected = FilterOperatorComboBox.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("Conditions_IsNotNull", CultureInfo.CurrentCulture)
                                 || FilterOperatorComboBox.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("Conditions_IsNull", CultureInfo.CurrentCulture);

                DateTimePickerFilterValue.Visible = isDate;
                FilterValueTextBox.Visible = !isDate;

                DateTimePickerFilterValue.Enabled = !isApplicableOperatorSelected;
                FilterValueTextBox.Enabled = !isApplicableOperatorSelected;
            }
        }

        /// <summary>
        /// Sets the table's display name and tag name, clears the filter lists, loads the table's
        /// columns when a tag name is given, rebuilds the association rows, and preselects the
        /// saved associations. The association rows are rebuilt even for an empty tag name, and
        /// then every combo holds only the placeholder.
        /// </summary>
        private void LoadTableColumns(string friendlyName, string tagName)
        {
            TableTagTextBox.Text = friendlyName;
            TableTagTextBox.Tag = tagName;

            ClearDialogLists();
            ResetFilters();

            if (!string.IsNullOrEmpty(tagName))
            {
                GetTableColumns(tagName);
                // Runs again now that the column list is filled, so the first real column is
                // selected for filtering.
                ResetFilters();
            }

            // Must follow GetTableColumns, because the rows are filled from _availableColumns and
            // from the associations that UpdateChartColumns refreshed.
            PopulateAssociations();

            DetermineAssociationSelection();
        }

        /// <summary>
        /// Preselects a saved mapping in each row. A column matches when it is saved against the
        /// row's name, or, for the Category row, when it is flagged as the category.
        /// </summary>
        private void DetermineAssociationSelection()
        {
            // Rows are visited in control order, Category first. The first matching item in a
            // combo wins, and a row with no match stays on the placeholder.
            foreach (Control control in tableLayoutPanelSeries.Controls)
            {
                if (tableLayoutPanelSeries.GetColumn(control) == 1 && control is ComboBox)
                {
                    var comboBox = control as ComboBox;
                    var combBoxName = comboBox.Name;

                    // Determine what selection should be set in the associations combo box
                    foreach (var item in comboBox.Items)
                    {
                        if (item.GetType() == typeof(Lormevik.DocGen.Contracts.ChartProperties.Series))
                        {
                            var series = (Lormevik.DocGen.Contracts.ChartProperties.Series) item;
                            if (series.AssociatedSeries == combBoxName || (combBoxName == "Category" && series.IsCategory))
                            {
                                // Setting the selection runs seriesComboBox_SelectedIndexChanged,
                                // which removes this column from the other rows before they are
                                // visited.
                                comboBox.SelectedItem = item;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the table tag by name and turns each child tag, except DataTable-typed children,
        /// into a Series with Name from FriendlyName, Value from Name, its Type, and a numeric
        /// flag. Each column goes into both _availableColumns and the filter column combo. When the
        /// tag is not found, both lists stay empty.
        /// </summary>
        private void GetTableColumns(string tagName)
        {
            var tag = _templateMetadata.Properties.DataSourcesDefinition.FindTagByName(tagName);
            _availableColumns = new List<Lormevik.DocGen.Contracts.ChartProperties.Series>();
            
            if (tag != null)
            {
                // Iterate tag children to extract fields
                foreach (var childTag in tag.ChildTags)
                {
                    // Don't include DataTable children
                    if (childTag.Type == typeof (System.Data.DataTable).ToString()) continue;

                    var series = new Lormevik.DocGen.Contracts.ChartProperties.Series
                    {
                        Name = childTag.FriendlyName,
                        Value = childTag.Name,
                        Type = childTag.Type,
                        IsNumeric = Lormevik.DocGen.Contracts.Tag.IsTagNumeric(childTag)
                    };

                    _availableColumns.Add(series);
                    FilterColumnComboBox.Items.Add(series);
                }

                // Refreshes the saved associations with the current column types before the
                // association rows are built.
                UpdateChartColumns(this._availableColumns);
            }
        }

        /// <summary>
        /// For each saved association, copies Type and IsNumeric from the current column with the
        /// same Name. For example, if a saved "Amount" column is now numeric, the saved entry
        /// becomes numeric too. Saved entries whose column no longer exists keep their old values.
        /// </summary>
        private void UpdateChartColumns(List<Lormevik.DocGen.Contracts.ChartProperties.Series> updatedSeriesList)
        {
            // If we have properties lets update the list
            if (this._chartProperties.AssociatedSeries.Count > 0)
            {
                // Update the existing associated series with current types from the table
                foreach (var series in this._chartProperties.AssociatedSeries)
                {
                    var currentSeries = updatedSeriesList.FirstOrDefault(s => s.Name == series.Name);

                    if (currentSeries != null)
                    {
                        series.Type = currentSeries.Type;
                        series.IsNumeric = currentSeries.IsNumeric;
                    }
                }
            }
        }

        /// <summary>
        /// Asks for confirmation only when a table is already shown, because LoadTableColumns then
        /// discards that table's filters and association rows. With no table shown it returns OK
        /// without asking.
        /// </summary>
        private DialogResult GetUserConfirmation()
        {
            if (TableTagTextBox.Text != string.Empty)
                return MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ColumnsRemoved", CultureInfo.CurrentCulture),
                        ResourceManager.GetGlobalResourceObject("Caption_Warning", CultureInfo.CurrentCulture),
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            return DialogResult.OK;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Checks the clicked side-bar button and shows the tab whose Name equals the button's Tag.
        /// A sender that is not a ButtonItem still unchecks every button and then returns.
        /// </summary>
        private void MenuButtons_Click(object sender, EventArgs e)
        {
            try
            {
                OfficeExtension.UncheckButtons(SideBar);
                var currentButtonItem = (sender as ButtonItem);

                if (currentButtonItem == null)
                {
                    return;
                }

                // Check the clicked button
                currentButtonItem.Checked = true;

                // Match the item clicked with a tab in the tab control
                foreach (TabItem tabItem in this.TabControlProperties.Tabs)
                {
                    if (tabItem.Name != currentButtonItem.Tag.ToString()) continue;

                    this.TabControlProperties.SelectedTab = tabItem;
                    break;
                }

            }
            catch (System.Web.Services.Protocols.SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException lormevikBusinessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException lormevikSystemException)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikSystemException.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException lormevikValidationException)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + exception.Message);
            }
        }

        /// <summary>
        /// Builds a filter from the entry controls the same way as adding one, then rewrites every
        /// selected list row with it in the AddFilterColumn layout. With IsNull or IsNotNull
        /// selected, no value is taken and the shown value is empty.
        /// </summary>
        private void btnFilterUpdate_Click(object sender, EventArgs e)
        {
            var column = (DataProperties.Column)FilterColumnComboBox.SelectedItem;
            var filterString = string.Empty;

            var filterColumn = new DataProperties.FilterColumn
            {
                Column = column,
                Operator = FilterOperatorComboBox.SelectedItem.ToString(),
                Value = new DataProperties.FilterValue()
            };

            var isApplicableOperatorSelected = FilterOperatorComboBox.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("Conditions_IsNotNull", CultureInfo.CurrentCulture)
                                 || FilterOperatorComboBox.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("Conditions_IsNull", CultureInfo.CurrentCulture);

            // Value precedence: a picked tag held in the box's Tag comes first. Next, for a
            // DateTime column with no tag name, the date picker's value is used. Otherwise the
            // box's literal text is used.
            if (!isApplicableOperatorSelected)
            {
                // set field value
                if (this.FilterValueTextBox.Tag != null)
                {
                    filterColumn.Value = (DataProperties.FilterValue)this.FilterValueTextBox.Tag;
                }

                // A FilterValue carried over from a picked tag has a TagName, so its value is kept
                // and not replaced by the picker date.
                if (column.Type == "System.DateTime" && string.IsNullOrEmpty(filterColumn.Value.TagName))
                {
                    filterColumn.Value.Value = DateTimePickerFilterValue.Value;
                }
                else if (this.FilterValueTextBox.Tag == null)
                {
                    filterColumn.Value.Value = FilterValueTextBox.Text;
                }

                filterString = filterColumn.Value.Value.ToString();

                // Only convert if the original column's datatype is actually DateTime
                if (filterColumn.Value.Value.GetType() == typeof(DateTime))
                {
                    filterString = ((DateTime)filterColumn.Value.Value).ToString("dd MMMM yyyy");
                }
            }

            foreach (ListViewItem item in this.FilteringListBox.SelectedItems)
            {
                // The row's cells are rebuilt in the same order that the ChartProperties getter
                // reads.
                item.SubItems.Clear();
                item.Text = filterColumn.Column.Name;
                item.Tag = filterColumn.Column;
                item.SubItems.Add(filterColumn.Operator);
                var filterValueSubItem = item.SubItems.Add(filterString);
                filterValueSubItem.Tag = filterColumn.Value;
            }
        }

        /// <summary>
        /// Builds one new filter from the entry controls. When the text box is both visible and
        /// enabled, its held tag value is used if present and its text otherwise. When it is not,
        /// the date picker's value is used if the picker is enabled. If neither applies, as with
        /// IsNull or IsNotNull, the FilterValue stays empty.
        /// </summary>
        private void btnFilterAdd_Click(object sender, EventArgs e)
        {
            try
            {
                var column = (DataProperties.Column)FilterColumnComboBox.SelectedItem;

                var filterColumn = new DataProperties.FilterColumn
                {
                    Column = column,
                    Operator = FilterOperatorComboBox.SelectedItem.ToString(),
                    Value = new DataProperties.FilterValue()
                };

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

                // Shows the filter as a new list row and resets the entry controls; the row list
                // is what the ChartProperties getter turns into filters.
                AddFilterColumn(filterColumn);
            }
            catch (System.Web.Services.Protocols.SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException lormevikBusinessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException lormevikSystemException)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikSystemException.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException lormevikValidationException)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + exception.Message);
            }
        }

        /// <summary>
        /// Removes every selected filter row. Removed rows are no longer part of the filters that
        /// the ChartProperties getter builds.
        /// </summary>
        private void btnFilterRemove_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (ListViewItem selectedItem in FilteringListBox.SelectedItems)
                {
                    FilteringListBox.Items.Remove(selectedItem);
                }
            }
            catch (System.Web.Services.Protocols.SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException lormevikBusinessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException lormevikSystemException)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikSystemException.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException lormevikValidationException)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + exception.Message);
            }
        }

        /// <summary>
        /// Enables Update and Remove only while rows are selected, and loads the first selected row
        /// back into the entry controls. The column and operator are found by their shown text. The
        /// value goes to the date picker for an untagged DateTime column and to the text box
        /// otherwise.
        /// </summary>
        private void listViewFiltering_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // If list has at least one item update button states
                btnFilterUpdate.Enabled = FilteringListBox.SelectedItems.Count > 0;
                btnFilterRemove.Enabled = FilteringListBox.SelectedItems.Count > 0;

                if (FilteringListBox.SelectedItems.Count > 0)
                {
                    // Reset the add filter controls
                    var item = FilteringListBox.SelectedItems[0];
                    var series = (Lormevik.DocGen.Contracts.ChartProperties.Series)item.Tag;
                    var subItems = item.SubItems;
                    // Choosing the column rebuilds the operator list first, so the operator is
                    // selected after it from the new list.
                    SelectComboxBoxItem(FilterColumnComboBox, subItems[0].Text);
                    SelectComboxBoxItem(FilterOperatorComboBox, subItems[1].Text);

                    // Determine if we should set the date time picker or the filter value
                    var filterValue = (DataProperties.FilterValue)subItems[2].Tag;
                    if (filterValue != null && filterValue.Value != null)
                    {
                        // Because filter value can have data types mixed due to supporting tags, we need to first check for null
                        if (string.IsNullOrEmpty(filterValue.TagName) &&
                            series.Type == "System.DateTime")
                        {
                            DateTimePickerFilterValue.Value =
                                (DateTime)filterValue.Value;
                        }
                        else
                        {
                            FilterValueTextBox.Text = filterValue.Value.ToString();
                            // Keeping the FilterValue in the Tag lets Update reuse it unchanged
                            // until a key release clears it.
                            FilterValueTextBox.Tag = filterValue;

                            // base it on the tag name
                            if (!string.IsNullOrEmpty(filterValue.TagName))
                            {
                                // A tag value locks the box, and FilterValueTextBox_KeyUp unlocks
                                // it only on Backspace or Delete.
                                FilterValueTextBox.ReadOnly = true;
                            }
                        }
                    }
                    // Resets visibility and enabled state for the selected column and operator.
                    ToggleFilterValueBoxes();
                }
                else
                {
                    // With no row selected, the entry controls go back to their defaults.
                    ResetFilters();
                }
            }
            catch (System.Web.Services.Protocols.SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException lormevikBusinessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException lormevikSystemException)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikSystemException.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException lormevikValidationException)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + exception.Message);
            }

        }

        /// <summary>
        /// A new filter column changes which operators apply and whether a date picker or a text
        /// box takes the value.
        /// </summary>
        private void FilterColumnComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                PopulateFilterOperators();
                ToggleFilterValueBoxes();
            }
            catch (System.Web.Services.Protocols.SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException lormevikBusinessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException lormevikSystemException)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikSystemException.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException lormevikValidationException)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + exception.Message);
            }
        }

        /// <summary>
        /// A key release on an editable box clears the held value, so from then on the box holds
        /// literal text. A picked tag is cleared only by Backspace or Delete.
        /// </summary>
        private void FilterValueTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (!this.FilterValueTextBox.ReadOnly)
                {
                    // Typing replaces a held value with the box's literal text.
                    this.FilterValueTextBox.Tag = null;
                }

                // Allow the user to delete a tag once inserted.
                if (this.FilterValueTextBox.ReadOnly)
                {
                    if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
                    {
                        this.FilterValueTextBox.Tag = null;
                        this.FilterValueTextBox.ReadOnly = false;
                        this.FilterValueTextBox.Text = string.Empty;
                        // Choosing a tag had forced the text box visible. Re-toggling shows the
                        // date picker again for date columns and re-applies the operator's enabled
                        // state.
                        ToggleFilterValueBoxes();

                    }
                }
            }
            catch (System.Web.Services.Protocols.SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException lormevikBusinessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException lormevikSystemException)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikSystemException.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException lormevikValidationException)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + exception.Message);
            }
        }

        /// <summary>
        /// Lets a template tag serve as the filter value. A filter column must be selected first.
        /// The picker is limited by the repeating-table settings and by the column's Type. On OK,
        /// the box shows the tag's value, holds a FilterValue with the tag's key as TagName,
        /// becomes read-only, and is shown even for date columns.
        /// </summary>
        private void SelectTagLinkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (FilterColumnComboBox.SelectedIndex == -1)
                {
                    // Thrown to reach the validation handler below, which shows the message; the
                    // picker is never opened.
                    throw new Lormevik.SystemFramework.Exceptions.LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_FilterColumnSelect", CultureInfo.CurrentCulture));
                }
                
                using (var selectTagsForm = new SelectTag(_templateMetadata))
                {
                    if (this.IsRepeatingTable)
                    {
                        selectTagsForm.AllowChildTags = true;
                    }

                    // Any value other than the empty string, null included, is passed to the
                    // picker as its filter.
                    if (this.RepeatingSectionTableName != string.Empty)
                    {
                        selectTagsForm.FilterTag = this.RepeatingSectionTableName;
                    }

                    var selectedColumn = (Lormevik.DocGen.Contracts.ChartProperties.Series)FilterColumnComboBox.SelectedItem;

                    if (selectedColumn != null)
                    {
                        var type = selectedColumn.Type;
                        selectTagsForm.FilterTagType = type;
                    }
                    selectTagsForm.LoadTags();

                    if (selectTagsForm.ShowDialog() != DialogResult.OK)
                    {
                        // A cancelled picker leaves the current filter value untouched.
                        return;
                    }

                    // Add tag to filter value text box
                    var filterValue = new DataProperties.FilterValue
                    {
                        Value = selectTagsForm.SelectedTag.Value,
                        TagName = selectTagsForm.SelectedTag.Key
                    };

                    this.FilterValueTextBox.ReadOnly = true;
                    this.FilterValueTextBox.Text = filterValue.Value.ToString();
                    this.FilterValueTextBox.Tag = filterValue;
                    this.FilterValueTextBox.Visible = true;
                    this.DateTimePickerFilterValue.Visible = false;
                }
            }
            catch (System.Web.Services.Protocols.SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException lormevikBusinessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException lormevikSystemException)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikSystemException.Message);
            }
            catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException lormevikValidationException)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + lormevikValidationException.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture)
                    + System.Environment.NewLine + exception.Message);
            }
        }

        /// <summary>
        /// After confirmation, opens a tables-only picker, narrowed by the parent control's Tag
        /// when one is set. A chosen table reloads everything through LoadTableColumns, with the
        /// selection's Value as the display name and its Key as the tag name. Cancelling at either
        /// step changes nothing.
        /// </summary>
        private void SelectTableLinkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // If user has pressed okay on confirmation dialog only then show select tag dialog
            if (GetUserConfirmation() == DialogResult.OK)
            {
                using (var selectTagsForm = new SelectTag(_templateMetadata))
                {
                    selectTagsForm.TablesOnly = true;

                    if (this.ParentControl != null)
                    {
                        selectTagsForm.FilterTag = this.ParentControl.Tag;
                    }

                    selectTagsForm.LoadTags();

                    if (selectTagsForm.ShowDialog() == DialogResult.OK)
                    {
                        LoadTableColumns(selectTagsForm.SelectedTag.Value, selectTagsForm.SelectedTag.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Both panels are usable only while a table name is shown. LoadTableColumns sets this
        /// text, so every table change passes through here.
        /// </summary>
        private void TableTagTextBox_TextChanged(object sender, EventArgs e)
        {
            panelAssociateColumns.Enabled = !string.IsNullOrEmpty(TableTagTextBox.Text);
            panelFiltering.Enabled = !string.IsNullOrEmpty(TableTagTextBox.Text);
        }

        /// <summary>
        /// The value controls depend on the operator, because IsNull and IsNotNull take no value.
        /// </summary>
        private void FilterOperatorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToggleFilterValueBoxes();
        }

        #endregion

        #region Windows Forms code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer's component container is disposed only on an explicit dispose, and
            // never during finalisation.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. The resource strings placed in the filter column and operator
        /// combos here are replaced at run time, by ClearDialogLists and PopulateFilterOperators.
        /// The association grid starts empty, and AddRow fills it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartPropertiesDialog));
            this.TabControlProperties = new DevComponents.DotNetBar.TabControl();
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
            this.FilteringListBox = new System.Windows.Forms.ListView();
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.FilteringTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelAssociate = new DevComponents.DotNetBar.TabControlPanel();
            this.panelAssociate = new System.Windows.Forms.Panel();
            this.StartupWarningPanel = new DevComponents.DotNetBar.PanelEx();
            this.panelAssociateColumns = new System.Windows.Forms.Panel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.tableLayoutPanelSeries = new System.Windows.Forms.TableLayoutPanel();
            this.TableTagLinkButton = new System.Windows.Forms.LinkLabel();
            this.TableTagTextBox = new System.Windows.Forms.TextBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.AssociateTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.SideBar = new DevComponents.DotNetBar.SideBar();
            this.SideBarPanelGeneral = new DevComponents.DotNetBar.SideBarPanelItem();
            this.btnAssociate = new DevComponents.DotNetBar.ButtonItem();
            this.btnFiltering = new DevComponents.DotNetBar.ButtonItem();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabControlProperties)).BeginInit();
            this.TabControlProperties.SuspendLayout();
            this.tabControlPanelFiltering.SuspendLayout();
            this.panelFiltering.SuspendLayout();
            this.groupBoxFiltering.SuspendLayout();
            this.tabControlPanelAssociate.SuspendLayout();
            this.panelAssociate.SuspendLayout();
            this.panelAssociateColumns.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.SideBar);
            this.ContentPanel.Controls.Add(this.TabControlProperties);
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.TabControlProperties, 0);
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
            // TabControlProperties
            // 
            this.TabControlProperties.BackColor = System.Drawing.Color.White;
            this.TabControlProperties.CanReorderTabs = false;
            this.TabControlProperties.ColorScheme.TabBackground = System.Drawing.Color.White;
            this.TabControlProperties.ColorScheme.TabBackground2 = System.Drawing.Color.White;
            this.TabControlProperties.Controls.Add(this.tabControlPanelFiltering);
            this.TabControlProperties.Controls.Add(this.tabControlPanelAssociate);
            resources.ApplyResources(this.TabControlProperties, "TabControlProperties");
            this.TabControlProperties.Name = "TabControlProperties";
            this.TabControlProperties.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.TabControlProperties.SelectedTabIndex = 0;
            this.TabControlProperties.Style = DevComponents.DotNetBar.eTabStripStyle.RoundHeader;
            this.TabControlProperties.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Bottom;
            this.TabControlProperties.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.TabControlProperties.Tabs.Add(this.FilteringTabItem);
            this.TabControlProperties.Tabs.Add(this.AssociateTabItem);
            this.TabControlProperties.TabsVisible = false;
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
            this.tabControlPanelFiltering.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left)
                        | DevComponents.DotNetBar.eBorderSide.Right)));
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
            this.panelFiltering.Controls.Add(this.FilteringListBox);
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
            // FilteringListBox
            // 
            this.FilteringListBox.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.FilteringListBox.FullRowSelect = true;
            resources.ApplyResources(this.FilteringListBox, "FilteringListBox");
            this.FilteringListBox.Name = "FilteringListBox";
            this.FilteringListBox.UseCompatibleStateImageBehavior = false;
            this.FilteringListBox.View = System.Windows.Forms.View.Details;
            this.FilteringListBox.SelectedIndexChanged += new System.EventHandler(this.listViewFiltering_SelectedIndexChanged);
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
            // tabControlPanelAssociate
            // 
            this.tabControlPanelAssociate.Controls.Add(this.panelAssociate);
            resources.ApplyResources(this.tabControlPanelAssociate, "tabControlPanelAssociate");
            this.tabControlPanelAssociate.Name = "tabControlPanelAssociate";
            this.tabControlPanelAssociate.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
            this.tabControlPanelAssociate.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanelAssociate.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelAssociate.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
            this.tabControlPanelAssociate.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left)
                        | DevComponents.DotNetBar.eBorderSide.Right)));
            this.tabControlPanelAssociate.Style.GradientAngle = 180;
            this.tabControlPanelAssociate.TabItem = this.AssociateTabItem;
            // 
            // panelAssociate
            // 
            this.panelAssociate.BackColor = System.Drawing.Color.White;
            this.panelAssociate.Controls.Add(this.StartupWarningPanel);
            this.panelAssociate.Controls.Add(this.panelAssociateColumns);
            this.panelAssociate.Controls.Add(this.TableTagLinkButton);
            this.panelAssociate.Controls.Add(this.TableTagTextBox);
            this.panelAssociate.Controls.Add(this.labelX2);
            resources.ApplyResources(this.panelAssociate, "panelAssociate");
            this.panelAssociate.Name = "panelAssociate";
            // 
            // StartupWarningPanel
            // 
            this.StartupWarningPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.StartupWarningPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(this.StartupWarningPanel, "StartupWarningPanel");
            this.StartupWarningPanel.Name = "StartupWarningPanel";
            this.StartupWarningPanel.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(254)))), ((int)(((byte)(245)))));
            this.StartupWarningPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(232)))));
            this.StartupWarningPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.StartupWarningPanel.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.StartupWarningPanel.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.StartupWarningPanel.Style.GradientAngle = 90;
            this.StartupWarningPanel.Style.LineAlignment = System.Drawing.StringAlignment.Near;
            this.StartupWarningPanel.Style.MarginLeft = 5;
            this.StartupWarningPanel.Style.WordWrap = true;
            // 
            // panelAssociateColumns
            // 
            this.panelAssociateColumns.Controls.Add(this.labelX1);
            this.panelAssociateColumns.Controls.Add(this.tableLayoutPanelSeries);
            resources.ApplyResources(this.panelAssociateColumns, "panelAssociateColumns");
            this.panelAssociateColumns.Name = "panelAssociateColumns";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            this.labelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // tableLayoutPanelSeries
            // 
            resources.ApplyResources(this.tableLayoutPanelSeries, "tableLayoutPanelSeries");
            this.tableLayoutPanelSeries.Name = "tableLayoutPanelSeries";
            // 
            // TableTagLinkButton
            // 
            resources.ApplyResources(this.TableTagLinkButton, "TableTagLinkButton");
            this.TableTagLinkButton.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.TableTagLinkButton.Name = "TableTagLinkButton";
            this.TableTagLinkButton.TabStop = true;
            this.TableTagLinkButton.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SelectTableLinkButton_LinkClicked);
            // 
            // TableTagTextBox
            // 
            resources.ApplyResources(this.TableTagTextBox, "TableTagTextBox");
            this.TableTagTextBox.Name = "TableTagTextBox";
            this.TableTagTextBox.ReadOnly = true;
            this.TableTagTextBox.TextChanged += new System.EventHandler(this.TableTagTextBox_TextChanged);
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            this.labelX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // AssociateTabItem
            // 
            this.AssociateTabItem.AttachedControl = this.tabControlPanelAssociate;
            this.AssociateTabItem.Name = "AssociateTabItem";
            resources.ApplyResources(this.AssociateTabItem, "AssociateTabItem");
            // 
            // SideBar
            // 
            this.SideBar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.SideBar.ExpandedPanel = this.SideBarPanelGeneral;
            resources.ApplyResources(this.SideBar, "SideBar");
            this.SideBar.Name = "SideBar";
            this.SideBar.Panels.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.SideBarPanelGeneral});
            this.SideBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            // 
            // SideBarPanelGeneral
            // 
            this.SideBarPanelGeneral.Name = "SideBarPanelGeneral";
            this.SideBarPanelGeneral.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnAssociate,
            this.btnFiltering});
            resources.ApplyResources(this.SideBarPanelGeneral, "SideBarPanelGeneral");
            // 
            // btnAssociate
            // 
            this.btnAssociate.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnAssociate.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnAssociate.Name = "btnAssociate";
            resources.ApplyResources(this.btnAssociate, "btnAssociate");
            this.btnAssociate.Click += new System.EventHandler(this.MenuButtons_Click);
            // 
            // btnFiltering
            // 
            this.btnFiltering.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnFiltering.ImagePaddingHorizontal = 4;
            this.btnFiltering.ImagePosition = DevComponents.DotNetBar.eImagePosition.Bottom;
            this.btnFiltering.Name = "btnFiltering";
            resources.ApplyResources(this.btnFiltering, "btnFiltering");
            this.btnFiltering.Click += new System.EventHandler(this.MenuButtons_Click);
            // 
            // tabItem1
            // 
            this.tabItem1.Name = "tabItem1";
            resources.ApplyResources(this.tabItem1, "tabItem1");
            // 
            // ChartPropertiesDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "ChartPropertiesDialog";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabControlProperties)).EndInit();
            this.TabControlProperties.ResumeLayout(false);
            this.tabControlPanelFiltering.ResumeLayout(false);
            this.panelFiltering.ResumeLayout(false);
            this.groupBoxFiltering.ResumeLayout(false);
            this.groupBoxFiltering.PerformLayout();
            this.tabControlPanelAssociate.ResumeLayout(false);
            this.panelAssociate.ResumeLayout(false);
            this.panelAssociate.PerformLayout();
            this.panelAssociateColumns.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Holds the designer components; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its tab strip is hidden, so pages are switched only from the side bar.
        /// </summary>
        private DevComponents.DotNetBar.TabControl TabControlProperties;
        private SideBar SideBar;
        private SideBarPanelItem SideBarPanelGeneral;
        private DevComponents.DotNetBar.ButtonItem btnFiltering;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelFiltering;
        private DevComponents.DotNetBar.TabItem FilteringTabItem;
        private System.Windows.Forms.Panel panelFiltering;
        private System.Windows.Forms.GroupBox groupBoxFiltering;
        private System.Windows.Forms.ComboBox FilterOperatorComboBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox FilterColumnComboBox;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// One row per filter, in the layout described at AddFilterColumn; the ChartProperties
        /// getter reads its rows in order.
        /// </summary>
        private System.Windows.Forms.ListView FilteringListBox;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// While a tag is picked, its Tag holds that FilterValue and the box is read-only.
        /// </summary>
        private System.Windows.Forms.TextBox FilterValueTextBox;
        /// <summary>
        /// Shown in place of the text box for DateTime filter columns.
        /// </summary>
        private System.Windows.Forms.DateTimePicker DateTimePickerFilterValue;
        private System.Windows.Forms.LinkLabel SelectTagLinkButton;
        private System.Windows.Forms.LinkLabel btnFilterUpdate;
        private System.Windows.Forms.LinkLabel btnFilterRemove;
        private System.Windows.Forms.LinkLabel btnFilterAdd;
        private DevComponents.DotNetBar.ButtonItem btnAssociate;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelAssociate;
        private System.Windows.Forms.Panel panelAssociate;
        private System.Windows.Forms.LinkLabel TableTagLinkButton;
        /// <summary>
        /// Read-only: Text is the table's display name, Tag is its tag name, and both are set by
        /// LoadTableColumns.
        /// </summary>
        private System.Windows.Forms.TextBox TableTagTextBox;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.TabItem AssociateTabItem;
        private DevComponents.DotNetBar.TabItem tabItem1;
        private System.Windows.Forms.Panel panelAssociateColumns;
        /// <summary>
        /// Its rows are built at run time by AddRow. The combos in column 1 are what
        /// GetLinkedFields, DetermineAssociationSelection and the combo handler scan.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSeries;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.PanelEx StartupWarningPanel;
    }
}
