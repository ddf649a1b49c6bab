/*
 * Edits how a PowerPoint chart is bound to a template table. The user picks a table tag, maps a
 * category column and one numeric column to each chart series, and builds a list of filter
 * conditions. The constructors find the chart in the current selection before LoadTableColumns
 * runs, because the association rows are built from that chart's series. Column objects in
 * _availableColumns are the same instances shown in the combo boxes, so flags set on a selected
 * item change the shared list too. Okay checks that a table is chosen and every row is mapped;
 * TemplateDataProperties then returns the stored collection with this chart's entry swapped in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using Microsoft.Office.Interop.PowerPoint;
using Lormevik.Generation.Common;
using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Dialogs;
using Lormevik.SlideGen.Office.UtilPowerPoint;
using Lormevik.SystemFramework.Exceptions;
using DevComponents.DotNetBar;

namespace Lormevik.SlideGen.Office.Dialogs
{
	/// <summary>
	/// Dialog with two tabs chosen from a side bar: one associates table columns with the chart's
	/// series, the other edits filter conditions.
	/// </summary>
	public class ChartPropertiesDialog : DialogParent
    {
        #region Fields
        /// <summary>
        /// The entry being edited. Its FilterColumns and TagName are rebuilt from the controls each
        /// time the ChartProperties property is read, and Okay sets its AssociatedSeries.
        /// </summary>
        private ChartProperties _chartProperties;
        /// <summary>
        /// Every chart entry deserialised from the presentation's "TemplateTableProperties" custom
        /// XML; an empty instance is used when nothing is stored.
        /// </summary>
        private TemplateDataProperties _templateDataProperties;
        private TemplateMetadata _templateMetadata;
        /// <summary>
        /// Columns of the selected table as Series. The same objects fill the association and
        /// filter combo boxes, so a change made through one list shows in all of them.
        /// </summary>
        private List<ChartProperties.Series> _availableColumns;
        private Presentation _presentation;
        /// <summary>
        /// The chart shape, filled from the active window's selection during construction.
        /// </summary>
        private Shape _currentShape;
        /// <summary>
        /// Series of the chart; each gets an association row after the Category row.
        /// </summary>
        private List<Microsoft.Office.Interop.PowerPoint.Series> _series;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructors
        /// <summary>
        /// Opens the dialog for a chart with no saved entry: a fresh ChartProperties is edited and
        /// the given table, if any, is loaded at once.
        /// </summary>
        public ChartPropertiesDialog(TemplateMetadata templateMetadata, string tableFriendlyName, string tableTagName)
        {
            InitializeComponent();

            try
            {
                _presentation = templateMetadata.OwnerPresentation;
                _templateMetadata = templateMetadata;
                // The stored XML is deserialised first; a null result is replaced below, after the
                // chart lookup.
                _templateDataProperties = Serialiser.DeserializeString<TemplateDataProperties>(UtilCustomXml.GetProperties(_presentation, "TemplateTableProperties"));
                _chartProperties = new ChartProperties();
                
                // Must precede GetCurrentChart so _series and _availableColumns exist even when no
                // chart is selected.
                InitialiseObjects();
                GetCurrentChart();

                if (_templateDataProperties == null)
                {
                    _templateDataProperties = new TemplateDataProperties();
                }

                // Must follow GetCurrentChart and the creation of _chartProperties, since building
                // the association rows reads _series and the saved associations.
                LoadTableColumns(tableFriendlyName, tableTagName);
                // Fills the operator list for the column LoadTableColumns selected; ResetFilters
                // then selects the first operator and clears the value box.
                PopulateFilterOperators();
                ResetFilters();

                // Opens on the association page, with btnAssociate checked to match.
                btnAssociate.Checked = true;
                TabControlProperties.SelectedTab = AssociateTabItem;
            }
            catch (SoapException soapException)
            {
                // Errors are shown here rather than thrown, so the dialog is still created with
                // whatever state was set before the failure.
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vex.Message);
            }
            catch (System.Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Opens the dialog for a chart stored under tableId, restoring its table, associations and
        /// filters.
        /// </summary>
        public ChartPropertiesDialog(TemplateMetadata templateMetadata, Guid tableId)
        {
            InitializeComponent();

            try
            {
                _presentation = templateMetadata.OwnerPresentation;
                _templateMetadata = templateMetadata;
                _templateDataProperties = Serialiser.DeserializeString<TemplateDataProperties>(UtilCustomXml.GetProperties(_presentation, "TemplateTableProperties"));

                InitialiseObjects();
                GetCurrentChart();

                if (_templateDataProperties == null)
                {
                    _templateDataProperties = new TemplateDataProperties();
                }
                else
                {
                    // Guarantees a list for the lookup below.
                    if (_templateDataProperties.ChartProperties == null)
                    {
                        _templateDataProperties.ChartProperties = new List<ChartProperties>();
                    }
                }

                // FirstOrDefault yields null when no entry has this id, which leads to the else
                // branch.
                _chartProperties = _templateDataProperties.ChartProperties.FirstOrDefault(tp => tp.UniqueId == tableId);

                string tableFriendlyName = string.Empty;

                if (_chartProperties != null)
                {
                    // The friendly name comes from the first data source that holds the saved tag;
                    // it stays empty when none does.
                    foreach (var ds in _templateMetadata.Properties.DataSourcesDefinition.DataSources)
                    {
                        var foundTag = ds.FindTagByName(_chartProperties.TagName);

                        if (foundTag != null)
                        {
                            tableFriendlyName = foundTag.FriendlyName;
                            break;
                        }
                    }

                    // LoadTableColumns also preselects the saved associations, because
                    // _chartProperties already holds them at this point.
                    LoadTableColumns(tableFriendlyName, _chartProperties.TagName);
                    PopulateFilterOperators();

                    // Saved filters are added after LoadTableColumns, which clears the filter
                    // list.
                    foreach (ChartProperties.FilterColumn f in _chartProperties.FilterColumns)
                    {
                        AddFilterColumn(f);
                    }

                    btnAssociate.Checked = true;
                    TabControlProperties.SelectedTab = AssociateTabItem;
                }
                else
                {
                    // New properties under the chart's id, as for a new chart, so that a table can
                    // be chosen and the chart stored again.
                    _chartProperties = new ChartProperties { UniqueId = tableId };
                }
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vex.Message);
            }
            catch (System.Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Gives both lists an empty start; GetCurrentChart replaces _series only when a chart is
        /// found.
        /// </summary>
        private void InitialiseObjects()
        {
            _availableColumns = new List<ChartProperties.Series>();
            _series = new List<Microsoft.Office.Interop.PowerPoint.Series>();
        }

        #endregion

        #region Properties
        /// <summary>
        /// Returns the full collection with this chart's entry replaced. The first entry with the
        /// same UniqueId is removed, and the rebuilt ChartProperties is added. Removing null when
        /// no entry matches leaves the list unchanged, so a new chart is appended. Each read
        /// repeats the swap, so reading twice still leaves one entry for the id.
        /// </summary>
        public TemplateDataProperties TemplateDataProperties
        {
            get 
            {
                ChartProperties foundTableProperties = _templateDataProperties.ChartProperties.FirstOrDefault(delegate(ChartProperties tp) { return tp.UniqueId == _chartProperties.UniqueId; });
                _templateDataProperties.ChartProperties.Remove(foundTableProperties);

                _templateDataProperties.ChartProperties.Add(this.ChartProperties);
                return _templateDataProperties; 
            }
        }

        /// <summary>
        /// Rebuilds FilterColumns from the filter list on every read. The item Tag gives the
        /// column, subitem 1 the operator text and subitem 2's Tag the FilterValue, so displayed
        /// date text is never parsed back. TagName is taken from the table box.
        /// </summary>
        public ChartProperties ChartProperties
        {
            get 
            {
                _chartProperties.FilterColumns.Clear();

                foreach (ListViewItem item in FilteringListBox.Items)
                {
                    ChartProperties.FilterColumn filterColumn = new ChartProperties.FilterColumn();
                    filterColumn.Column = (ChartProperties.Column)item.Tag;
                    filterColumn.Operator = item.SubItems[1].Text;
                    filterColumn.Value = (ChartProperties.FilterValue)item.SubItems[2].Tag;

                    _chartProperties.FilterColumns.Add(filterColumn);
                }

                _chartProperties.TagName = TableTagName;

                return _chartProperties; 
            }
        }

        /// <summary>
        /// Setting this does not rebuild the association rows; they come from the chart found
        /// during construction.
        /// </summary>
        public Shape Shape
        {
            get
            {
                return _currentShape;
            }
            set
            {
                _currentShape = value;
            }
        }

        /// <summary>
        /// The tag name that LoadTableColumns stored in the box's Tag; the visible Text holds the
        /// friendly name.
        /// </summary>
        public string TableTagName
        {
            get { return TableTagTextBox.Tag.ToString(); }
        }

        public string TableTagFriendlyName
        {
            get { return TableTagTextBox.Text; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Validates before the dialog closes and stores the chosen associations on success. A
        /// mapping is required for the Category row and for each chart series. For example, a chart
        /// with three series needs four selections, so three selections fail the count check.
        /// </summary>
        public override bool Okay()
        {
            try
            {
                // validate all fields have been populated
                if (string.IsNullOrEmpty(TableTagTextBox.Tag.ToString()))
                {
                    CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("Message_ChartSelectTable", System.Globalization.CultureInfo.CurrentCulture));
                    return false;
                }

                // Counts rows whose combo holds a column rather than the placeholder text.
                var associationList = GetLinkedFields();

                if (associationList.Count != _series.Count + 1)
                {
                    CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("Message_ChartMissingAssociations", System.Globalization.CultureInfo.CurrentCulture));
                    return false;
                }

                // Stored only after both checks pass; a failed check leaves the earlier
                // associations untouched.
                _chartProperties.AssociatedSeries = associationList;
            }
            catch (SoapException soapException)
            {
                // After an error is shown, false is returned so the dialog stays open.
                CommonFunctions.ShowSoapError(soapException);
                return false;
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
                return false;
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + sex.Message);
                return false;
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vex.Message);
                return false;
            }
            catch (System.Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Looks up the chart only when no shape is held. The constructors call this before Shape
        /// can be set, so the shape comes from the active window's selection. When nothing is
        /// found, _series stays empty and only the Category row is built.
        /// </summary>
        private void GetCurrentChart()
        {
            // If the chart has not been passed in then select from addin
            if (_currentShape == null)
            {
                _currentShape = UtilChart.GetChartInSelection(_presentation.Application.ActiveWindow.Selection);

                if (_currentShape != null)
                {
                    _series = UtilChart.GetChartSeries(_currentShape.Chart);
                }
            }
        }

        /// <summary>
        /// Reads the association grid. For each combo in column 1 that holds a Series, it tags that
        /// Series with the row name (the combo Name, which is a series name or "Category") and adds
        /// it to the result. Placeholder selections are skipped because they are strings, not
        /// Series.
        /// </summary>
        private List<ChartProperties.Series> GetLinkedFields()
        {
            var linkedFields = new List<ChartProperties.Series>();

            try
            {
                foreach (var control in tableLayoutPanelSeries.Controls)
                {
                    if (tableLayoutPanelSeries.GetColumn((Control)control) == 1 && control is ComboBox)
                    {
                        ComboBox combobox = (ComboBox)control;

                        if (combobox.SelectedIndex != -1)
                        {
                            string name = combobox.Name;
                            object comboBoxItem = combobox.SelectedItem;

                            if (comboBoxItem.GetType() == typeof(ChartProperties.Series))
                            {
                                ChartProperties.Series linkage = (ChartProperties.Series)comboBoxItem;

                                // Flags the column used for categories;
                                // DetermineAssociationSelection reads this flag to restore the
                                // Category row.
                                if (name == "Category")
                                {
                                    linkage.IsCategory = true;
                                }

                                // Sets AssociatedSeries on the shared Series object, so the change
                                // is visible in every list holding it.
                                linkage.AssociatedSeries = name;
                                linkedFields.Add(linkage);
                            }
                        }
                    }
                }
            }
            catch (SoapException soapException)
            {
                // On an exception the error is shown, and the fields gathered so far are returned
                // for Okay's count check.
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vex.Message);
            }
            catch (System.Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }

            return linkedFields;
        }

        /// <summary>
        /// Rebuilds the grid from scratch: the Category row first, then one row per chart series in
        /// _series order. Row names become combo names, which GetLinkedFields and
        /// DetermineAssociationSelection use as keys.
        /// </summary>
        private void PopulateAssociations()
        {
            tableLayoutPanelSeries.Controls.Clear();
            // Reset because AddRow places each new pair at the current RowCount.
            tableLayoutPanelSeries.RowCount = 0;

            AddRow("Category");

            foreach (var item in _series)
            {
                AddRow(item.Name);
            }
        }

        /// <summary>
        /// Adds a label in column 0 and a combo box in column 1 on the row given by RowCount, then
        /// advances RowCount. Names over 30 characters are cut for the label only. A 35-character
        /// name shows its first 30 characters followed by "...", while the combo keeps the full
        /// name.
        /// </summary>
        private void AddRow(string name)
        {
            string labelText = name;

            if (name.Length > 30)
            {
                labelText = name.Substring(0, 30) + "...";
            }

            DevComponents.DotNetBar.LabelX label = new DevComponents.DotNetBar.LabelX();
            label.Text = labelText;
            label.Name = "label" + name;
            label.AutoSize = true;
            label.PaddingTop = 5;
            label.PaddingRight = 10;
            label.Anchor = AnchorStyles.Top;
            label.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            label.TextAlignment = StringAlignment.Far;
            label.TextLineAlignment = StringAlignment.Far;              
            label.Width = 100;
            tableLayoutPanelSeries.SetColumn(label, 0);
            tableLayoutPanelSeries.SetRow(label, tableLayoutPanelSeries.RowCount);
            tableLayoutPanelSeries.Controls.Add(label);

            var comboBox = new System.Windows.Forms.ComboBox();
            comboBox.Name = name;
            comboBox.Anchor = AnchorStyles.Top;
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.FormattingEnabled = true;
            comboBox.Width = 215;
            comboBox.SelectedIndexChanged += new System.EventHandler(seriesComboBox_SelectedIndexChanged);
            PopulateSeriesComboBoxes(name, comboBox);
            tableLayoutPanelSeries.SetColumn(comboBox, 1);
            tableLayoutPanelSeries.SetRow(comboBox, tableLayoutPanelSeries.RowCount);
            tableLayoutPanelSeries.Controls.Add(comboBox);

            // Both controls share this row number; incrementing only after both are added keeps
            // them on the same row.
            tableLayoutPanelSeries.RowCount++;
        }

        /// <summary>
        /// Fills one row's list: the placeholder at index 0, then the columns from
        /// _availableColumns. Rows other than Category get numeric columns only, while Category
        /// accepts any column. For example, with a text column Region and a numeric column Sales,
        /// the Category row lists both and a series row lists only Sales. At the end the
        /// placeholder is selected.
        /// </summary>
        private void PopulateSeriesComboBoxes(string seriesName, ComboBox seriesComboBox)
        {
            var availableSeries = _availableColumns;
            seriesComboBox.Items.Clear();
            seriesComboBox.Items.Add("Please select column");

            foreach (var series in availableSeries)
            {
                if (seriesName != "Category" && !series.IsNumeric)
                {
                    continue;
                }

                // A column with a saved association of the same Name gets the saved row name and
                // category flag copied in, which DetermineAssociationSelection then matches.
                var associated = _chartProperties.AssociatedSeries.FirstOrDefault(s => s.Name == series.Name);

                if (associated != null)
                {
                    series.AssociatedSeries = associated.AssociatedSeries;
                    series.IsCategory = associated.IsCategory;
                }

                seriesComboBox.Items.Add(series);
            }

            seriesComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Keeps each column in at most one row. The first pass collects the Series chosen in all
        /// rows. The second pass refills every row and removes the columns chosen elsewhere,
        /// keeping the row's own choice selected. For example, with Category, Profit and Cost rows
        /// and numeric columns A and B, choosing A for Profit removes A from the Category and Cost
        /// lists while Profit keeps it.
        /// </summary>
        private void seriesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                List<ChartProperties.Series> seriesChoices = new List<ChartProperties.Series>();

                foreach (var control in tableLayoutPanelSeries.Controls)
                {
                    if (tableLayoutPanelSeries.GetColumn((Control)control) == 1 && control is ComboBox)
                    {
                        ComboBox combobox = (ComboBox)control;

                        if (combobox.SelectedIndex != -1)
                        {
                            object comboBoxItem = combobox.SelectedItem;

                            if (comboBoxItem.GetType() == typeof(ChartProperties.Series))
                            {
                                ChartProperties.Series linkage = (ChartProperties.Series)comboBoxItem;
                                seriesChoices.Add(linkage);
                            }
                        }
                    }
                }

                foreach (var control in tableLayoutPanelSeries.Controls)
                {
                    if (tableLayoutPanelSeries.GetColumn((Control)control) == 1 && control is ComboBox)
                    {
                        ComboBox combobox = (ComboBox)control;
                        var comboBoxItem = combobox.SelectedItem;
                        ChartProperties.Series selectedSeries = null;

                        if (comboBoxItem != null && comboBoxItem.GetType() == typeof(ChartProperties.Series))
                        {
                            selectedSeries = (ChartProperties.Series)comboBoxItem;
                        }

                        // The handler is detached while this row is refilled and reselected, so
                        // those changes do not re-enter this method.
                        combobox.SelectedIndexChanged -= new System.EventHandler(seriesComboBox_SelectedIndexChanged);
                        PopulateSeriesComboBoxes(combobox.Name, combobox);

                        foreach (var series in seriesChoices)
                        {
                            // A row showing the placeholder loses every chosen column.
                            if (selectedSeries == null)
                            {
                                combobox.Items.Remove(series);
                                continue;
                            }

                            // The row's own choice stays and is selected again, since refilling
                            // reset the row to the placeholder.
                            if (selectedSeries == series)
                            {
                                combobox.SelectedItem = comboBoxItem;
                                continue;
                            }

                            combobox.Items.Remove(series);
                        }

                        combobox.SelectedIndexChanged += new System.EventHandler(seriesComboBox_SelectedIndexChanged);
                    }
                }
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vex.Message);
            }
            catch (System.Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the operator list for the selected filter column and selects the first
        /// operator; the list stays empty when no column is selected. Every type gets equal, not
        /// equal, is-not-null and is-null. String columns add contains, does-not-contain,
        /// starts-with and ends-with, while all other types add the four comparisons.
        /// </summary>
        private void PopulateFilterOperators()
        {
            FilterOperatorComboBox.Items.Clear();

            if (FilterColumnComboBox.SelectedIndex >= 0)
            {
                ChartProperties.Series series = (ChartProperties.Series)FilterColumnComboBox.SelectedItem;

                // The column's type is mapped by Tools.GetXMLDataType before it is compared with
                // "System.String".
                string type = Tools.GetXMLDataType(series.Type);

                FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_EqualTo", System.Globalization.CultureInfo.CurrentCulture));
                FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_NotEqualTo", System.Globalization.CultureInfo.CurrentCulture));

                if (type != "System.String")
                {
                    FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_LessThan", System.Globalization.CultureInfo.CurrentCulture));
                    FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_GreaterThan", System.Globalization.CultureInfo.CurrentCulture));
                    FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_LessThanOrEqualTo", System.Globalization.CultureInfo.CurrentCulture));
                    FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_GreaterThanOrEqualTo", System.Globalization.CultureInfo.CurrentCulture));
                }
                else
                {
                    FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_Contains", System.Globalization.CultureInfo.CurrentCulture));
                    FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_DoesNotContain", System.Globalization.CultureInfo.CurrentCulture));
                    FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_StartsWith", System.Globalization.CultureInfo.CurrentCulture));
                    FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_EndWith", System.Globalization.CultureInfo.CurrentCulture));
                }

                FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_IsNotNull", System.Globalization.CultureInfo.CurrentCulture));
                FilterOperatorComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("Conditions_IsNull", System.Globalization.CultureInfo.CurrentCulture));

                FilterOperatorComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Appends a filter row. The item key is Column.Value, its text Column.Name and its Tag the
        /// column; subitem 1 holds the operator and subitem 2 the display value. The subitem's Tag
        /// keeps the FilterValue, which the ChartProperties property reads back.
        /// </summary>
        private void AddFilterColumn(ChartProperties.FilterColumn filterSeries)
        {
            ListViewItem item = FilteringListBox.Items.Add(filterSeries.Column.Value, filterSeries.Column.Name, 0);

            item.Tag = filterSeries.Column;
            item.SubItems.Add(filterSeries.Operator);

            string displayValue = string.Empty;

            // A null value, as for null checks, shows as empty text.
            if (filterSeries.Value.Value != null)
            {
                displayValue = filterSeries.Value.Value.ToString();

                // Dates are shown as day, full month name and four-digit year; other values use
                // ToString.
                if (filterSeries.Value.Value.GetType() == typeof(DateTime))
                {
                    displayValue = ((DateTime)filterSeries.Value.Value).ToString("dd MMMM yyyy");
                }
            }

            var subItem = item.SubItems.Add(displayValue);
            subItem.Tag = filterSeries.Value;

            // Clears the editor after each added row.
            ResetFilters();
        }

        /// <summary>
        /// Returns the editor to its start state: the first column and operator when the lists have
        /// items, an empty editable value box with no stored FilterValue, and the picker set to
        /// now. When this changes the column selection, FilterColumnComboBox_SelectedIndexChanged
        /// refills the operators.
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
            DateTimePickerFilterValue.Value = DateTime.Now;
        }
 
        /// <summary>
        /// Removes all filter column items, including the two added by the designer, and all filter
        /// rows. The column list is then filled only with Series by GetTableColumns, which the
        /// casts in PopulateFilterOperators and ToggleFilterValueBoxes expect.
        /// </summary>
        private void ClearDialogLists()
        {
            FilterColumnComboBox.Items.Clear();
            FilteringListBox.Items.Clear();
        }

        /// <summary>
        /// Selects the first item whose ToString equals the text; when nothing matches, the current
        /// selection stays.
        /// </summary>
        private void SelectComboxBoxItem(ComboBox comboBox, string item)
        {
            foreach (object comboitem in comboBox.Items)
            {
                if (comboitem.ToString() == item)
                {
                    comboBox.SelectedItem = comboitem;
                    break;
                }
            }
        }

        /// <summary>
        /// Shows the date picker for DateTime columns and the text box otherwise, and disables both
        /// for the is-null and is-not-null operators. Does nothing when no column is selected.
        /// </summary>
        private void ToggleFilterValueBoxes()
        {
            ChartProperties.Series series = (ChartProperties.Series)FilterColumnComboBox.SelectedItem;

            if (series != null)
            {
                string type = Tools.GetXMLDataType(series.Type);

                bool isDateColumn = type == "System.DateTime";
                bool isNullCheck = (FilterOperatorComboBox.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("Conditions_IsNotNull", System.Globalization.CultureInfo.CurrentCulture)
                                || FilterOperatorComboBox.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("Conditions_IsNull", System.Globalization.CultureInfo.CurrentCulture));
                DateTimePickerFilterValue.Visible = isDateColumn;
                FilterValueTextBox.Visible = !isDateColumn;
                DateTimePickerFilterValue.Enabled = !isNullCheck;
                FilterValueTextBox.Enabled = !isNullCheck;
            }
        }

        /// <summary>
        /// Switches the dialog to a table. The box shows the friendly name and keeps the tag name
        /// in Tag; the text change enables the panels when the name is not empty. Lists and filters
        /// are cleared first; then the columns, the association rows and the saved selections are
        /// rebuilt in that order.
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
                // Reset again so the first loaded column and its operators are selected.
                ResetFilters();
            }

            // Built after the columns load so each row lists the new columns.
            PopulateAssociations();
            DetermineAssociationSelection();
        }

        /// <summary>
        /// Preselects, in each row, the column whose saved AssociatedSeries equals the row's name. In the Category
        /// row, a column flagged IsCategory is also accepted.
        /// </summary>
        private void DetermineAssociationSelection()
        {
            foreach (var control in tableLayoutPanelSeries.Controls)
            {
                if (tableLayoutPanelSeries.GetColumn((Control)control) == 1 && control is ComboBox)
                {
                    ComboBox combobox = (ComboBox)control;
                    string name = combobox.Name;

                    foreach (var item in combobox.Items)
                    {
                        if (item.GetType() == typeof(ChartProperties.Series))
                        {
                            ChartProperties.Series linkage = (ChartProperties.Series)item;

                            if (linkage.AssociatedSeries == name || (name == "Category" && linkage.IsCategory))
                            {
                                // Setting SelectedItem raises seriesComboBox_SelectedIndexChanged,
                                // which refills every row; the break leaves this loop at once, so
                                // the refilled list is not read further here.
                                combobox.SelectedItem = item;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the child tags of the named table as columns into _availableColumns and the filter
        /// column list, skipping child tags typed as DataTable. Friendly names become Series.Name
        /// and tag names Series.Value. An unknown tag name leaves _availableColumns empty and adds
        /// nothing to the filter list.
        /// </summary>
        private void GetTableColumns(string tagName)
        {
            Tag foundTag = _templateMetadata.Properties.DataSourcesDefinition.FindTagByName(tagName);
            _availableColumns = new List<ChartProperties.Series>();

            if (foundTag != null)
            {
                foreach (Tag childTag in foundTag.ChildTags)
                { 
                    if (childTag.Type != typeof(System.Data.DataTable).ToString())
                    {
                        ChartProperties.Series series = new ChartProperties.Series();
                        series.Name = childTag.FriendlyName;
                        series.Value = childTag.Name;
                        series.Type = childTag.Type;
                        series.IsNumeric = Lormevik.SlideGen.Contracts.Tag.IsTagNumeric(childTag);
                        _availableColumns.Add(series);
                        FilterColumnComboBox.Items.Add(series);
                    }
                }

                // Runs only when the tag was found, so saved associations are refreshed against
                // real columns.
                UpdateChartColumns(_availableColumns);
            }
        }

        /// <summary>
        /// Refreshes Type and IsNumeric of the saved associations from the freshly loaded columns,
        /// matched by Name. Saved entries with no matching column keep their old values.
        /// </summary>
        private void UpdateChartColumns(List<ChartProperties.Series> updatedSeriesList)
        {
            if (_chartProperties.AssociatedSeries.Count > 0)
            {
                foreach (ChartProperties.Series column in _chartProperties.AssociatedSeries)
                {
                    ChartProperties.Series foundColumn = updatedSeriesList.FirstOrDefault(s => s.Name == column.Name);

                    if (foundColumn != null)
                    {
                            column.Type = foundColumn.Type;
                            column.IsNumeric = foundColumn.IsNumeric;
                    }
                }
            }
        }

        /// <summary>
        /// Asks for confirmation only when a table is already chosen, since loading another one
        /// clears the current filters and rows. With no table chosen it returns OK at once.
        /// </summary>
        private DialogResult GetUserConfirmation()
        {
            if (!string.IsNullOrEmpty(TableTagTextBox.Text))
            {
                return MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ColumnsRemoved", System.Globalization.CultureInfo.CurrentCulture),
                                        ResourceManager.GetGlobalResourceObject("Caption_Warning", System.Globalization.CultureInfo.CurrentCulture),
                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
            }

            return System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Side bar handler: unchecks all buttons, checks the clicked one and shows the tab whose
        /// Name equals the button's Tag text. A sender that is not a ButtonItem leaves every button
        /// unchecked.
        /// </summary>
        private void MenuButtons_Click(object sender, EventArgs e)
        {
            try
            {
                OfficeExtension.UncheckButtons(TablePropertiesSideBar);
                ButtonItem clickedButton = sender as ButtonItem;

                if (clickedButton == null)
                {
                    return;
                }

                clickedButton.Checked = true;

                foreach (TabItem tab in TabControlProperties.Tabs)
                {
                    if (tab.Name == clickedButton.Tag.ToString())
                    {
                        TabControlProperties.SelectedTab = tab;
                        break;
                    }
                }
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vex.Message);
            } 
            catch (System.Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        #region Filtering Events

        /// <summary>
        /// Loads the first selected filter row into the editor and enables update and remove; with
        /// no selection the editor is reset.
        /// </summary>
        private void listViewFiltering_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                btnFilterUpdate.Enabled = FilteringListBox.SelectedItems.Count > 0;
                btnFilterRemove.Enabled = FilteringListBox.SelectedItems.Count > 0;

                if (FilteringListBox.SelectedItems.Count > 0)
                {
                    ListViewItem item = FilteringListBox.SelectedItems[0];

                    ChartProperties.Series column = (ChartProperties.Series)item.Tag;
                    ListViewItem.ListViewSubItemCollection subItems = item.SubItems;

                    // The column is selected first, since changing it refills the operator list
                    // that the next line searches.
                    SelectComboxBoxItem(FilterColumnComboBox, subItems[0].Text);
                    SelectComboxBoxItem(FilterOperatorComboBox, subItems[1].Text);

                    ChartProperties.FilterValue value = (ChartProperties.FilterValue)subItems[2].Tag;

                    if (value != null)
                    {
                        if (value.Value != null)
                        {
                            // Untagged values of a DateTime column go back into the picker. Tag
                            // values and all other values go into the text box, with the
                            // FilterValue kept in its Tag.
                            if (string.IsNullOrEmpty(value.TagName) && column.Type == "System.DateTime")
                            {
                                DateTimePickerFilterValue.Value = (DateTime)value.Value;
                            }
                            else
                            {
                                FilterValueTextBox.Text = value.Value.ToString();
                                FilterValueTextBox.Tag = value;

                                if (!string.IsNullOrEmpty(value.TagName))
                                {
                                    // A tag value is made read-only; KeyUp clears it on Back or
                                    // Delete.
                                    FilterValueTextBox.ReadOnly = true;
                                }
                            }
                        }
                    }

                    ToggleFilterValueBoxes();
                }
                else
                {
                    ResetFilters();
                }
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vex.Message);
            }
            catch (System.Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Rewrites every selected filter row with the editor's column, operator and value. For
        /// null-check operators the value stays an empty FilterValue and the display text stays
        /// empty.
        /// </summary>
        private void btnFilterUpdate_Click(object sender, EventArgs e)
        {
            ChartProperties.Column column = (ChartProperties.Column)FilterColumnComboBox.SelectedItem;
            string filterValue = string.Empty;

            ChartProperties.FilterColumn filterItem = new ChartProperties.FilterColumn();
            filterItem.Column = column;
            filterItem.Operator = FilterOperatorComboBox.SelectedItem.ToString();
            filterItem.Value = new ChartProperties.FilterValue();

            bool isNullCheck = (FilterOperatorComboBox.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("Conditions_IsNotNull", System.Globalization.CultureInfo.CurrentCulture)
                            || FilterOperatorComboBox.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("Conditions_IsNull", System.Globalization.CultureInfo.CurrentCulture));

            if (!isNullCheck)
            {
                // A stored FilterValue, from a tag or a loaded row, is reused; typed text is used
                // only when none is stored.
                if (FilterValueTextBox.Tag != null)
                {
                    filterItem.Value = (ChartProperties.FilterValue)FilterValueTextBox.Tag;
                }

                // Date columns without a tag take the picker value.
                if (column.Type == "System.DateTime" && string.IsNullOrEmpty(filterItem.Value.TagName))
                {
                    filterItem.Value.Value = DateTimePickerFilterValue.Value;
                }
                else if (FilterValueTextBox.Tag == null)
                {
                    filterItem.Value.Value = FilterValueTextBox.Text;
                }

                filterValue = filterItem.Value.Value.ToString();

                if (filterItem.Value.Value.GetType() == typeof(DateTime))
                {
                    filterValue = ((DateTime)filterItem.Value.Value).ToString("dd MMMM yyyy");
                }
            }

            foreach (ListViewItem item in FilteringListBox.SelectedItems)
            {
                // The row is rebuilt with its Tag and subitem Tag set as AddFilterColumn sets
                // them, so the ChartProperties property reads it the same way.
                item.SubItems.Clear();
                item.Text = filterItem.Column.Name;
                item.Tag = filterItem.Column;
                item.SubItems.Add(filterItem.Operator);
                ListViewItem.ListViewSubItem subItem = item.SubItems.Add(filterValue);
                subItem.Tag = filterItem.Value;
            }
        }

        /// <summary>
        /// Adds a filter from the editor, taking the value from whichever control is shown. An
        /// enabled text box gives its stored FilterValue or, with none stored, its typed text.
        /// Otherwise an enabled picker gives its date. With both disabled, as for null checks, the
        /// value stays empty.
        /// </summary>
        private void btnFilterAdd_Click(object sender, EventArgs e)
        {
            try
            {
                ChartProperties.Column column = (ChartProperties.Column)FilterColumnComboBox.SelectedItem;
                ChartProperties.FilterColumn filterItem = new ChartProperties.FilterColumn();
                filterItem.Column = column;
                filterItem.Operator = FilterOperatorComboBox.SelectedItem.ToString();
                filterItem.Value = new ChartProperties.FilterValue();

                if (FilterValueTextBox.Visible && FilterValueTextBox.Enabled)
                {
                    if (FilterValueTextBox.Tag != null)
                    {
                        filterItem.Value = (ChartProperties.FilterValue)FilterValueTextBox.Tag;
                    }
                    else
                    {
                        filterItem.Value.Value = FilterValueTextBox.Text;
                    }
                }
                else if (DateTimePickerFilterValue.Enabled)
                {
                    filterItem.Value.Value = DateTimePickerFilterValue.Value;
                }

                AddFilterColumn(filterItem);
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vex.Message);
            }
            catch (System.Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Removes each selected filter row.
        /// </summary>
        private void btnFilterRemove_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (ListViewItem item in FilteringListBox.SelectedItems)
                {
                    FilteringListBox.Items.Remove(item);
                }
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vex.Message);
            }
            catch (System.Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Operators are rebuilt before the value boxes are toggled, since toggling reads the
        /// operator that was just selected.
        /// </summary>
        private void FilterColumnComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                PopulateFilterOperators();
                ToggleFilterValueBoxes();
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vex.Message);
            }
            catch (System.Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// A key press on an editable box drops a stored value, so the typed text becomes the
        /// value. A read-only box holds a tag value, and Back or Delete clears it so the user can
        /// type a value.
        /// </summary>
        private void FilterValueTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (!FilterValueTextBox.ReadOnly)
                {
                    FilterValueTextBox.Tag = null;
                }

                if (FilterValueTextBox.ReadOnly)
                {
                    if (e.KeyCode == System.Windows.Forms.Keys.Back || e.KeyCode == System.Windows.Forms.Keys.Delete)
                    {
                        FilterValueTextBox.Tag = null;
                        FilterValueTextBox.ReadOnly = false;
                        FilterValueTextBox.Text = string.Empty;
                        // Brings the date picker back for a date column, since choosing a tag
                        // forced the text box visible.
                        ToggleFilterValueBoxes();
                    }
                }
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vex.Message);
            }
            catch (System.Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }
        #endregion
        
        #region Selection Events

        /// <summary>
        /// Picks a tag as the filter value. A column must be selected first; otherwise a validation
        /// exception is thrown and shown by the handler below. The column's Type is passed to the
        /// picker as FilterTagType.
        /// </summary>
        private void SelectTagLinkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (FilterColumnComboBox.SelectedIndex == -1)
                {
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_FilterColumnSelect", System.Globalization.CultureInfo.CurrentCulture));
                }

                using (SelectTag selectTag = new SelectTag(_templateMetadata))
                {
                    selectTag.AllowChildTags = true;
                    ChartProperties.Series filterSeries = (ChartProperties.Series)FilterColumnComboBox.SelectedItem;

                    if (filterSeries != null)
                    {
                        string filterSeriesDataType = filterSeries.Type;
                        selectTag.FilterTagType = filterSeriesDataType;
                    }

                    selectTag.LoadTags();

                    if (selectTag.ShowDialog() == DialogResult.OK)
                    {
                        ChartProperties.FilterValue filterValue = new ChartProperties.FilterValue();
                        // The picked tag's Value is displayed and its Key kept as TagName, which
                        // later checks use to tell a tag value from a typed one.
                        filterValue.Value = selectTag.SelectedTag.Value;
                        filterValue.TagName = selectTag.SelectedTag.Key;
                        
                        FilterValueTextBox.ReadOnly = true;
                        FilterValueTextBox.Text = filterValue.Value.ToString();
                        FilterValueTextBox.Tag = filterValue;
                        // The text box is shown even for date columns, because a tag value is
                        // displayed as text.
                        FilterValueTextBox.Visible = true;
                        DateTimePickerFilterValue.Visible = false;
                    }
                }
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vex.Message);
            }
            catch (System.Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Picks a new table after confirmation and reloads the dialog for it; cancelling either
        /// dialog leaves everything as it was.
        /// </summary>
        private void SelectTableLinkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (GetUserConfirmation() == DialogResult.OK)
            {
                using (SelectTag selectTag = new SelectTag(_templateMetadata))
                {
                    selectTag.TablesOnly = true;
                    selectTag.LoadTags();

                    if (selectTag.ShowDialog() == DialogResult.OK)
                    {
                        // Value is the friendly name and Key the tag name.
                        LoadTableColumns(selectTag.SelectedTag.Value, selectTag.SelectedTag.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Association and filter panels stay disabled until a table name is shown.
        /// </summary>
        private void TableTagTextBox_TextChanged(object sender, EventArgs e)
        {
            panelAssociateColumns.Enabled = !string.IsNullOrEmpty(TableTagTextBox.Text);
            panelFiltering.Enabled = !string.IsNullOrEmpty(TableTagTextBox.Text);
        }

        /// <summary>
        /// Switching to or from a null-check operator enables or disables the value boxes.
        /// </summary>
        private void FilterOperatorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToggleFilterValueBoxes();
        }
        #endregion

        #endregion
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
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
            this.TablePropertiesSideBar = new DevComponents.DotNetBar.SideBar();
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
            this.ContentPanel.Controls.Add(this.TablePropertiesSideBar);
            this.ContentPanel.Controls.Add(this.TabControlProperties);
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.TabControlProperties, 0);
            this.ContentPanel.Controls.SetChildIndex(this.TablePropertiesSideBar, 0);
            // 
            // HeaderPictureBox
            // 
            this.HeaderPictureBox.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Tables_64;
            resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
            resources.ApplyResources(this.panel5, "panel5");
            resources.ApplyResources(this.panel3, "panel3");
            this.BannerPictureBox.BackgroundImage = global::Lormevik.SlideGen.Office.Properties.Resources.Ribbon57x395;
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
            this.TabControlProperties.Style = DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
            this.TabControlProperties.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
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
            this.tabControlPanelFiltering.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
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
            this.panelFiltering.Controls.Add(this.FilteringListBox);
            resources.ApplyResources(this.panelFiltering, "panelFiltering");
            this.panelFiltering.Name = "panelFiltering";
            // 
            // btnFilterRemove
            // 
            this.btnFilterRemove.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnFilterRemove, "btnFilterRemove");
            this.btnFilterRemove.Image = global::Lormevik.SlideGen.Office.Properties.Resources.DeleteTag_16;
            this.btnFilterRemove.Name = "btnFilterRemove";
            this.btnFilterRemove.Click += new System.EventHandler(this.btnFilterRemove_Click);
            // 
            // btnFilterAdd
            // 
            this.btnFilterAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFilterAdd.Image = global::Lormevik.SlideGen.Office.Properties.Resources.AddTag_16;
            resources.ApplyResources(this.btnFilterAdd, "btnFilterAdd");
            this.btnFilterAdd.Name = "btnFilterAdd";
            this.btnFilterAdd.Click += new System.EventHandler(this.btnFilterAdd_Click);
            // 
            // btnFilterUpdate
            // 
            this.btnFilterUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnFilterUpdate, "btnFilterUpdate");
            this.btnFilterUpdate.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Refresh_16;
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
            this.tabControlPanelAssociate.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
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
            // TablePropertiesSideBar
            // 
            this.TablePropertiesSideBar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.TablePropertiesSideBar.ExpandedPanel = this.SideBarPanelGeneral;
            resources.ApplyResources(this.TablePropertiesSideBar, "TablePropertiesSideBar");
            this.TablePropertiesSideBar.Name = "TablePropertiesSideBar";
            this.TablePropertiesSideBar.Panels.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.SideBarPanelGeneral});
            this.TablePropertiesSideBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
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

        private DevComponents.DotNetBar.TabControl TabControlProperties;
        private SideBar TablePropertiesSideBar;
        private SideBarPanelItem SideBarPanelGeneral;
        private ButtonItem btnFiltering;
        private TabControlPanel tabControlPanelFiltering;
        private TabItem FilteringTabItem;
        private Panel panelFiltering;
        private GroupBox groupBoxFiltering;
        private ComboBox FilterOperatorComboBox;
        private Label label3;
        private ComboBox FilterColumnComboBox;
        private Label label4;
        /// <summary>
        /// Filter rows: the text is the column name, subitem 1 the operator and subitem 2 the
        /// displayed value, with the FilterValue in its Tag.
        /// </summary>
        private ListView FilteringListBox;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private Label label5;
        /// <summary>
        /// Its Tag holds a FilterValue when the value comes from a tag or a loaded row; null means
        /// the typed text is the value.
        /// </summary>
        private TextBox FilterValueTextBox;
        private DateTimePicker DateTimePickerFilterValue;
        private LinkLabel SelectTagLinkButton;
        private LinkLabel btnFilterUpdate;
        private LinkLabel btnFilterRemove;
        private LinkLabel btnFilterAdd;
        private ButtonItem btnAssociate;
        private TabControlPanel tabControlPanelAssociate;
        private Panel panelAssociate;
        private LinkLabel TableTagLinkButton;
        /// <summary>
        /// Text shows the table's friendly name; Tag holds its tag name.
        /// </summary>
        private TextBox TableTagTextBox;
        private LabelX labelX2;
        private TabItem AssociateTabItem;
        private TabItem tabItem1;
        private Panel panelAssociateColumns;
        /// <summary>
        /// Column 0 holds the labels and column 1 the combo boxes, each named after its row.
        /// </summary>
        private TableLayoutPanel tableLayoutPanelSeries;
        private LabelX labelX1;
        private PanelEx StartupWarningPanel;
    }
}
