using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Services.Protocols;
using System.Windows.Forms;
#if SLIDEGEN
using Lormevik.SlideGen.Contracts;
#else
using Lormevik.DocGen.Contracts;
#endif
#if SLIDEGEN
using Lormevik.SlideGen.Dialogs;
#else
using Lormevik.DocGen.Dialogs;
#endif
using Lormevik.SystemFramework.Exceptions;
using Lormevik.Generation.Common;
using ResourceManager = Lormevik.Generation.Common.ResourceManager;

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.Dialogs
#else
namespace Lormevik.DocGen.Office.Dialogs
#endif
{
    public partial class CalculatedTagsDialog : DialogParent
    {
        private TemplateMetadata _templateMetadata;
        private DataSourceBase _selectedDataSource;
        private string _tableName;
        private List<Tag> _availableCalcTags = new List<Tag>();
        private Tag _tag;

        public CalculatedTagsDialog(TemplateMetadata templateMetadata, DataSourceBase selectedDataSource, string tableName)
        {
            try
            {
                InitializeComponent();
                _templateMetadata = templateMetadata;
                _selectedDataSource = selectedDataSource;
                _tableName = tableName;
                // Without a table name, only custom calculations make sense, so the custom view is
                // opened.
                if (string.IsNullOrEmpty(_tableName))
                {
                    btnCalculated_Click(null, null);
                }
                else
                {
                    btnTotal_Click(null, null);
                }
                // Order matters here. Functions must be populated before the total fields, because
                // PopulateAvailableTotalFields reads the selected function. Data types must be
                // populated before the calculable tags, because PopulateAvailableCalcFields reads
                // the selected type.
                PopulateAvailableFunctions();
                PopulateAvailableDataTypes();
                PopulateAvailableCalcFields();
                PopulateTotalCalculations();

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
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
        }

        /// <summary>
        /// ctor for editing tag
        /// </summary>
        /// <param name="templateMetadata"></param>
        /// <param name="selectedDataSource"></param>
        /// <param name="tableName"></param>
        /// <param name="tag"></param>
        public CalculatedTagsDialog(TemplateMetadata templateMetadata, DataSourceBase selectedDataSource, string tableName, Tag tag)
        {
            try
            {
                InitializeComponent();

                // When editing, the tag's kind is fixed. The other kind's panel and side-bar
                // button are disabled.
                if (tag.Calculation.Type == Contracts.Tag.TagCalculation.TagCalculationType.Total)
                {
                    btnTotal_Click(null, null);
                    panelTotalTag.Enabled = true;
                    panelCustom.Enabled = false;
                    btnCalculated.Enabled = false;
                }
                else
                {
                    btnCalculated_Click(null, null);
                    panelTotalTag.Enabled = false;
                    panelCustom.Enabled = true;
                    btnTotal.Enabled = false;
                }
                _templateMetadata = templateMetadata;
                _selectedDataSource = selectedDataSource;
                _tableName = tableName;
                _tag = tag;

                PopulateAvailableFunctions();
                PopulateAvailableDataTypes();
                PopulateAvailableCalcFields();
                PopulateTotalCalculations();

                Tag.TagCalculation calculation = tag.Calculation;
                // The custom view is filled only for custom types. Every other type is treated as
                // a total.
                if (calculation.Type == Contracts.Tag.TagCalculation.TagCalculationType.CustomNumeric ||
                    calculation.Type == Contracts.Tag.TagCalculation.TagCalculationType.CustomString)
                {
                    tabControlCalculations.SelectedTab = CustomTabItem;
                    if (calculation.Type == Contracts.Tag.TagCalculation.TagCalculationType.CustomString)
                    {
                        // Selecting the text type raises comboBoxDataType_SelectedIndexChanged,
                        // which clears the formula, the regex boxes and the name map. The stored
                        // values must therefore be written after this line, not before.
                        SelectComboxBoxItem(comboBoxDataType, ResourceManager.GetGlobalResourceObject("Calculation_DataTypeString", CultureInfo.CurrentCulture));
                    }
                    txtCustomCalculationName.Text = tag.FriendlyName;
                    richtxtCustomCalculations.Text = calculation.CustomCalculation;
                    txtCustomCalculationMatch.Text = calculation.CustomCalculationMatch;
                    txtCustomCalculationReplace.Text = calculation.CustomCalculationReplaceWith;
                    chkReplace.Checked = calculation.CustomCalculationReplace;

                    // Tag references are stored as "[Name]" but shown as "[FriendlyName]". This
                    // loop swaps each stored name for its friendly name, colours the token red,
                    // protects it, and records Name -> FriendlyName in the text box's Tag so
                    // TagCalculation can reverse the swap. For example, "[T.Amount]*2" becomes
                    // "[Amount]*2" with "T.Amount" -> "Amount" recorded. Names the data source
                    // cannot resolve are left as typed.
                    int startIndex = 0;
                    while (richtxtCustomCalculations.Text.IndexOf("[", startIndex) > -1)
                    {
                        // startIndex moves just past the '[', so the next IndexOf search starts
                        // after the bracket already handled. Because the text is rewritten in
                        // place, later brackets shift, and the search continues from the current
                        // position.
                        startIndex = richtxtCustomCalculations.Text.IndexOf("[", startIndex) + 1;
                        // This holds the absolute index of the closing ']' rather than a length.
                        // For "[Ab]", startIndex is 1 and this is 3, so the substring length is 3
                        // - 1 = 2, which gives "Ab".
                        int length = richtxtCustomCalculations.Text.IndexOf("]", startIndex);
                        string tagName = richtxtCustomCalculations.Text.Substring(startIndex, length - startIndex);
                        Tag dataSourceTag = _selectedDataSource.FindTagByName(tagName);
                        if (dataSourceTag != null)
                        {
                            string friendlyName = dataSourceTag.FriendlyName;

                            // This span covers both brackets: it starts at the '[' (startIndex -
                            // 1) and is two characters longer than the name.
                            richtxtCustomCalculations.Select(startIndex - 1, length - startIndex + 2);
                            richtxtCustomCalculations.SelectedText = "[" + friendlyName + "]";
                            // The text was just replaced, so the token is reselected using the
                            // friendly name's length before it is coloured and protected.
                            richtxtCustomCalculations.Select(startIndex - 1, friendlyName.Length + 2);
                            richtxtCustomCalculations.SelectionColor = Color.Red;
                            richtxtCustomCalculations.SelectionProtected = true;

                            Hashtable hashtable = richtxtCustomCalculations.Tag as Hashtable;
                            if (hashtable == null)
                            {
                                hashtable = new Hashtable();
                            }
                            if (!hashtable.ContainsKey(tagName))
                            {
                                hashtable.Add(tagName, friendlyName);
                            }
                            richtxtCustomCalculations.Tag = hashtable;
                        }
                    }
                }
                else
                {
                    tabControlCalculations.SelectedTab = AggregatedTabItem;
                    //Populate Total Tabs
                    txtAggregateCalculationName.Text = tag.FriendlyName;

                    // AggregateTable holds the full table tag name. The friendly name is shown,
                    // and the name is kept in Tag for saving.
                    Tag t = _selectedDataSource.FindTagByName(calculation.AggregateTable);
                    if (t != null)
                    {
                        txtTableName.Text = t.FriendlyName;
                        txtTableName.Tag = t.Name;
                        PopulateAvailableTotalFields(txtTableName.Tag.ToString());
                    }
                    // The function goes first: changing it refills the field list, which would drop
                    // the stored field selected before it.
                    comboBoxAggregatedFunction.SelectedItem = calculation.AggregateFunction;
                    SelectComboxBoxItem(comboBoxAggregatedFields, calculation.AggregateField);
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
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
        }

        public string CalculationName
        {

            get
            {

                // Provider type "4" uses the bare friendly name. Every other provider gets the
                // data source name plus the provider prefix in front of it.
                if (_selectedDataSource.DataProvider.Type == SharePointSourceType.Custom)
                {
                    return FriendlyCalculationName;
                }
                else
                {
                    return _selectedDataSource.Name + _selectedDataSource.DataProvider.Prefix + FriendlyCalculationName;
                }
            }
        }

        public string FriendlyCalculationName
        {
            get
            {

                if (tabControlCalculations.SelectedTab == CustomTabItem)
                {
                    return txtCustomCalculationName.Text;
                }
                return txtAggregateCalculationName.Text;
            }
        }

        public string DataType
        {
            get
            {
                // The data type is decided by comparing against the localized display text.
                // Anything other than the text entry maps to decimal.
                if (comboBoxDataType.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("Calculation_DataTypeString", CultureInfo.CurrentCulture))
                {
                    return typeof(string).ToString();
                }
                return typeof(decimal).ToString();
            }
        }

        public Tag.TagCalculation TagCalculation
        {
            get
            {
                Tag.TagCalculation calculation = new Tag.TagCalculation();
                // The custom fields are filled only when a name map exists. The aggregate fields
                // are blanked so that a saved tag carries data for one kind only.
                if (tabControlCalculations.SelectedTab == CustomTabItem)
                {
                    if (comboBoxDataType.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("Calculation_DataTypeString", CultureInfo.CurrentCulture))
                    {
                        calculation.Type = Contracts.Tag.TagCalculation.TagCalculationType.CustomString;
                    }
                    else
                    {
                        calculation.Type = Contracts.Tag.TagCalculation.TagCalculationType.CustomNumeric;
                    }

                    string newValue = richtxtCustomCalculations.Text;
                    // The map goes from tag name (key) to friendly name (value). Each displayed
                    // "[FriendlyName]" is turned back into "[Name]" before saving.
                    Hashtable hashtable = (Hashtable)richtxtCustomCalculations.Tag;
                    if (hashtable != null)
                    {
                        foreach (DictionaryEntry de in hashtable)
                        {
                            // If two tags share a friendly name, which stored name wins depends on
                            // Hashtable enumeration order, which is not defined.
                            newValue = newValue.Replace("[" + de.Value + "]", "[" + de.Key + "]");
                        }
                        calculation.CustomCalculation = newValue;

                        calculation.CustomCalculationMatch = txtCustomCalculationMatch.Text;
                        calculation.CustomCalculationReplaceWith = txtCustomCalculationReplace.Text;
                        calculation.CustomCalculationReplace = chkReplace.Checked;
                        calculation.AggregateTable = string.Empty;
                        calculation.AggregateField = string.Empty;
                        calculation.AggregateFunction = string.Empty;
                    }
                }
                else
                {
                    calculation.Type = Contracts.Tag.TagCalculation.TagCalculationType.Total;
                    calculation.CustomCalculation = string.Empty;
                    calculation.CustomCalculationMatch = string.Empty;
                    calculation.CustomCalculationReplaceWith = string.Empty;
                    calculation.CustomCalculationReplace = false;
                    calculation.AggregateTable = txtTableName.Tag.ToString();
                    calculation.AggregateFunction = comboBoxAggregatedFunction.SelectedItem.ToString();
                    string fieldName = string.Empty;
                    // When the field list has been cleared for Count, nothing is selected and an
                    // empty field name is saved.
                    if (comboBoxAggregatedFields.SelectedIndex != -1)
                    {
                        fieldName = ((Tag)comboBoxAggregatedFields.SelectedItem).Name;
                    }
                    calculation.AggregateField = fieldName;
                }

                return calculation;
            }
        }

        /// <summary>
        /// Okay returns true only when the active view validates. Every failure path shows a
        /// message and returns false.
        /// </summary>
        public override bool Okay()
        {
            try
            {
                if (tabControlCalculations.SelectedTab == CustomTabItem)
                {
                    //Validate
                    ValidationResult validationResult = Validation.ValidateFriendlyName(txtCustomCalculationName.Text);
                    
                    if (validationResult.Messages.Count > 0)
                    {
                        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationIllegalCharsName", CultureInfo.CurrentCulture) + Environment.NewLine + validationResult);
                    }

                    CanNameBeUsed(txtCustomCalculationName.Text);

                    string text = richtxtCustomCalculations.Text;
                    if (string.IsNullOrEmpty(text))
                    {
                        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Calculation_InsertValue", CultureInfo.CurrentCulture));
                    }

                    // Text formulas are not evaluated at all. Only numeric ones go through the
                    // expression check below.
                    if (comboBoxDataType.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("Calculation_DataTypeString", CultureInfo.CurrentCulture))
                    {
                        // This only checks that the match pattern compiles. An invalid pattern
                        // throws ArgumentException, which the outer catch-all shows as an error
                        // before Okay returns false. The result is discarded.
                        Regex.Match(text, txtCustomCalculationMatch.Text);
                    }
                    else
                    {
                        text = GetCalculationString(richtxtCustomCalculations.Text);
                        try
                        {
                            DataTable dataTable = new DataTable();
                            // A division by a sub-expression that evaluates to zero yields an
                            // infinite double rather than an exception. For example,
                            // "[A]/([B]-[B])" becomes "1/(1-1)", which is reported as divide by
                            // zero.
                            object result = dataTable.InvariantCompute(text, string.Empty);
                            if (result is double && double.IsInfinity((double)result))
                            {
                                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ResourceManager.GetGlobalResourceObject("Calculation_DivideByZero", CultureInfo.CurrentCulture));
                                return false;
                            }
                        }
                        catch (EvaluateException)
                        {
                            CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ResourceManager.GetGlobalResourceObject("Calculation_Invalid", CultureInfo.CurrentCulture));
                            return false;
                        }
                        catch (SyntaxErrorException)
                        {
                            CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ResourceManager.GetGlobalResourceObject("Calculation_Invalid", CultureInfo.CurrentCulture));
                            return false;
                        }
                        catch (Exception exception)
                        {
                            CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
                            return false;
                        }
                        
                    }
                    return true;
                }

                //Validate Aggregate
                ValidationResult validResult = Validation.ValidateFriendlyName(txtAggregateCalculationName.Text);
                if (validResult.Messages.Count > 0)
                {
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationIllegalCharsName", CultureInfo.CurrentCulture) + Environment.NewLine + validResult.ToString());
                }
                CanNameBeUsed(txtAggregateCalculationName.Text);

                if (string.IsNullOrEmpty(txtTableName.Text))
                {
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Calculation_NoTable", CultureInfo.CurrentCulture));
                }

                // Count is the only function that may be saved without a field.
                if (comboBoxAggregatedFunction.SelectedItem.ToString() != ResourceManager.GetGlobalResourceObject("Calculation_TotalCount", CultureInfo.CurrentCulture))
                {
                    // This rejects both an empty selection and the placeholder item that means no
                    // fields exist.
                    if (comboBoxAggregatedFields.SelectedIndex == -1 || comboBoxAggregatedFields.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("Calculation_NoFieldsAvailable", CultureInfo.CurrentCulture))
                    {
                        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Calculation_NoFieldSelected", CultureInfo.CurrentCulture));
                    }
                }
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
            catch (LormevikSystemException systemException)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
            }
            catch (LormevikValidationException validationException)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            return false;
        }

        /// <summary>
        /// Tag items are matched by Name. Any other item is matched by its ToString text. If
        /// nothing matches, the selection is left unchanged.
        /// </summary>
        private static void SelectComboxBoxItem(ComboBox comboBox, string item)
        {
            foreach (object comboBoxItem in comboBox.Items)
            {
                if (comboBoxItem is Tag)
                {
                    Tag tag = (Tag)comboBoxItem;
                    if (tag.Name == item)
                    {
                        comboBox.SelectedItem = comboBoxItem;
                        break;
                    }
                }
                else
                {
                    if (comboBoxItem.ToString() == item)
                    {
                        comboBox.SelectedItem = comboBoxItem;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// This throws a validation exception if any data source in the template already has a tag
        /// with this name. When the provider has a prefix, the name is checked in the same prefixed
        /// form that CalculationName produces. When a tag is being edited, finding that same tag
        /// instance does not count as a clash.
        /// </summary>
        private void CanNameBeUsed(string tagName)
        {
            //check if tagname with prefix is unique
            if (!string.IsNullOrEmpty(_selectedDataSource.DataProvider.Prefix))
            {
                tagName = _selectedDataSource.Name + _selectedDataSource.DataProvider.Prefix + tagName;
            }
            foreach (DataSourceBase dataSource in _templateMetadata.Properties.DataSourcesDefinition.DataSources)
            {
                Tag tag = dataSource.FindTagByName(tagName);
                if (tag != null)
                {
                    // This is a reference comparison, so the edited tag is exempt only if
                    // FindTagByName returns the very instance passed to the edit constructor.
                    if (_tag == null || _tag != tag)
                    {
                        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationTagNameExists", CultureInfo.CurrentCulture));
                    }
                }
            }
        }

        /// <summary>
        /// This builds a test expression in which every bracketed tag is replaced by "1", so only
        /// the operators and the structure are checked. For "[A]+[B]/2", "[B]" is replaced first
        /// (the last '[' through the last ']'), then "[A]", which gives "1+1/2".
        /// </summary>
        private string GetCalculationString(string text)
        {
            string value = text;
            while (value.Contains('[') || value.Contains(']'))
            {
                int start = value.LastIndexOf('[');
                int length = value.LastIndexOf(']') + 1;
                string insertValue = value.Substring(start, length - start);
                // Replace removes every occurrence of the token, so a tag used twice is replaced
                // in a single pass.
                value = value.Replace(insertValue, "1");
            }
            return value;
        }

        private void PopulateAvailableCalcFields()
        {
            List<Tag> tags = _selectedDataSource.Tags;
            _availableCalcTags = new List<Tag>();
            // When a table is given, only that table's child tags are candidates. Without a table,
            // Total calculations are unavailable.
            if (!string.IsNullOrEmpty(_tableName))
            {
                Tag table = _selectedDataSource.FindTagByName(_tableName);
                tags = table.ChildTags;
            }
            else
            {
                btnTotal.Enabled = false;
            }

            foreach (Tag tag in tags)
            {
                // Calculable tags exclude custom calculated tags, image tags and table tags. In
                // numeric mode, only numeric tags are offered.
                if ((tag.Calculation == null || (tag.Calculation.Type != Contracts.Tag.TagCalculation.TagCalculationType.CustomNumeric &&
                    tag.Calculation.Type != Contracts.Tag.TagCalculation.TagCalculationType.CustomString)) &&
                    !Convert.ToBoolean(tag.IsImageTag) && !Convert.ToBoolean(tag.IsTable))
                {
                    // This reads comboBoxDataType.SelectedItem, so PopulateAvailableDataTypes must
                    // have run first, otherwise SelectedItem is null.
                    if (
                        comboBoxDataType.SelectedItem.ToString() ==
                        ResourceManager.GetGlobalResourceObject("Calculation_DataTypeNumeric", CultureInfo.CurrentCulture))
                    {
                        if (Contracts.Tag.IsTagNumeric(tag))
                        {
                            _availableCalcTags.Add(tag);
                        }
                    }
                    else
                    {
                        _availableCalcTags.Add(tag);
                    }
                }
            }
        }

        private void PopulateTotalCalculations()
        {
            if (string.IsNullOrEmpty(_tableName))
            {
                panelTotalTag.Enabled = false;
                return;
            }

            panelTotalTag.Enabled = true;
            string tableName = _tableName;
            if (tableName.Contains('.'))
            {
                // A dotted table name is displayed by its second segment only, for example
                // "Sales.Orders" becomes "Orders". The full name stays in txtTableName.Tag, and
                // that is what is saved.
                tableName = tableName.Split('.')[1];
            }
            txtTableName.Text = tableName;
            txtTableName.Tag = _tableName;

            PopulateAvailableTotalFields(_tableName);
        }

        private void PopulateAvailableFunctions()
        {
            comboBoxAggregatedFunction.Items.Clear();
            comboBoxAggregatedFunction.Items.Add(ResourceManager.GetGlobalResourceObject("Calculation_TotalSum", CultureInfo.CurrentCulture));
            comboBoxAggregatedFunction.Items.Add(ResourceManager.GetGlobalResourceObject("Calculation_TotalCount", CultureInfo.CurrentCulture));
            comboBoxAggregatedFunction.Items.Add(ResourceManager.GetGlobalResourceObject("Calculation_TotalAverage", CultureInfo.CurrentCulture));
            comboBoxAggregatedFunction.SelectedIndex = 0;
        }

        private void PopulateAvailableDataTypes()
        {
            comboBoxDataType.Items.Clear();
            comboBoxDataType.Items.Add(ResourceManager.GetGlobalResourceObject("Calculation_DataTypeNumeric", CultureInfo.CurrentCulture));
            comboBoxDataType.Items.Add(ResourceManager.GetGlobalResourceObject("Calculation_DataTypeString", CultureInfo.CurrentCulture));

            comboBoxDataType.SelectedIndex = 0;
        }

        private void PopulateAvailableTotalFields(string tableName)
        {
            comboBoxAggregatedFields.Items.Clear();
            Tag table = _selectedDataSource.FindTagByName(tableName);
            // Count accepts any non-image field. Sum and average accept numeric fields only.
            bool isNumber = comboBoxAggregatedFunction.SelectedItem.ToString() !=
                            ResourceManager.GetGlobalResourceObject("Calculation_TotalCount", CultureInfo.CurrentCulture);
            foreach (Tag tag in table.ChildTags)
            {
                if (!Convert.ToBoolean(tag.IsImageTag))
                {
                    if (!isNumber || Contracts.Tag.IsTagNumeric(tag))
                    {
                        comboBoxAggregatedFields.Items.Add(tag);
                    }
                }
            }
            if (comboBoxAggregatedFields.Items.Count > 0)
            {
                comboBoxAggregatedFields.SelectedIndex = 0;
                comboBoxAggregatedFields.Enabled = true;
                comboBoxAggregatedFunction.Enabled = true;
            }
            else
            {
                // A placeholder string is added when no field qualifies. Okay checks for this
                // text, and both combos are disabled so the user cannot pick it.
                comboBoxAggregatedFields.Items.Add(ResourceManager.GetGlobalResourceObject("Calculation_NoFieldsAvailable", CultureInfo.CurrentCulture));
                comboBoxAggregatedFields.SelectedIndex = 0;
                comboBoxAggregatedFields.Enabled = false;
                comboBoxAggregatedFunction.Enabled = false;
            }
        }
        
        private void AddCustomCalculationField(string key, string value)
        {
            int tagStartIndex = richtxtCustomCalculations.SelectionStart;

            // When the caret is inside a protected token, new text cannot be inserted there. The
            // tag is appended at the end instead.
            if (richtxtCustomCalculations.SelectionProtected)
            {
                tagStartIndex = richtxtCustomCalculations.TextLength;
                richtxtCustomCalculations.SelectionStart = tagStartIndex;

            }
            richtxtCustomCalculations.SelectedText = "[" + value + "]";            
            richtxtCustomCalculations.Select(tagStartIndex, value.Length + 2);
            richtxtCustomCalculations.SelectionColor = Color.Red;
            richtxtCustomCalculations.SelectionProtected = true;
            // The caret is moved to the end with nothing selected, so that further typing does not
            // inherit the red, protected formatting.
            richtxtCustomCalculations.Select(richtxtCustomCalculations.Text.Length, 0);

            Hashtable hashtable = richtxtCustomCalculations.Tag as Hashtable;

            if (hashtable == null)
            {
                hashtable = new Hashtable();
            }
            // If the same tag is inserted again, the first mapping is kept. Keys are tag names, so
            // duplicates would otherwise throw.
            if (!hashtable.ContainsKey(key))
            {
                hashtable.Add(key, value);
            }
            richtxtCustomCalculations.Tag = hashtable;
        }

        private void richtxtCustomCalculations_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
                {
                    // This only acts when the selection is exactly one whole token, starting with
                    // '[' and ending with ']'. Protection has to be lifted before the text can be
                    // removed.
                    if (richtxtCustomCalculations.SelectionLength > 1 &&
                        richtxtCustomCalculations.Text.Substring(richtxtCustomCalculations.SelectionStart, 1) == "[" &&
                        richtxtCustomCalculations.Text.Substring(
                            richtxtCustomCalculations.SelectionStart + richtxtCustomCalculations.SelectionLength - 1, 1) == "]"
                        )
                    {
                        richtxtCustomCalculations.SelectionProtected = false;
                        richtxtCustomCalculations.SelectionColor = Color.Black;
                        richtxtCustomCalculations.SelectedText = string.Empty;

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
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
        }

        private void richtxtCustomCalculations_Click(object sender, EventArgs e)
        {
            try
            {
                // Clicking inside a protected token widens the selection to the whole token, by
                // stepping left and then right until the characters are no longer protected. This
                // lets the token be deleted as a unit.
                if (richtxtCustomCalculations.SelectionProtected)
                {
                    int startIndex = richtxtCustomCalculations.SelectionStart;

                    while (richtxtCustomCalculations.SelectionProtected)
                    {
                        // Stopping at 0 keeps SelectionStart from going negative when a token
                        // starts the text.
                        if (richtxtCustomCalculations.SelectionStart == 0)
                        {
                            break;
                        }
                        richtxtCustomCalculations.SelectionStart--;

                    }
                    int wordStart = richtxtCustomCalculations.SelectionStart;

                    richtxtCustomCalculations.SelectionStart = startIndex;


                    while (richtxtCustomCalculations.SelectionProtected)
                    {

                        // This stops at the end of the text when a token is the last thing in the
                        // formula.
                        if (richtxtCustomCalculations.SelectionStart == richtxtCustomCalculations.Text.Length)
                        {
                            break;
                        }
                        richtxtCustomCalculations.SelectionStart++;

                    }
                    int wordEnd = richtxtCustomCalculations.SelectionStart;
                    richtxtCustomCalculations.Select(wordStart, wordEnd - wordStart);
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
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
        }

        private void richtxtCustomCalculations_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Typing brackets is blocked so that '[' and ']' only ever come from inserted
                // tags. The name-to-friendly conversion and GetCalculationString both depend on
                // this.
                if (e.KeyCode == Keys.OemOpenBrackets || e.KeyCode == Keys.OemCloseBrackets)
                {
                    e.SuppressKeyPress = true;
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
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
        }

        private void comboBoxAggregatedFunction_SelectedIndexChanged(object sender, EventArgs e)
        {
            // txtTableName.Tag is still null while PopulateAvailableFunctions sets its first
            // selection during construction, so this guard skips the refill at that point.
            if (txtTableName.Tag != null)
            {
                if (
                    comboBoxAggregatedFunction.SelectedItem.ToString() ==
                    ResourceManager.GetGlobalResourceObject("Calculation_TotalCount", CultureInfo.CurrentCulture))
                {
                    labelAggregatedFields.Visible = false;
                    comboBoxAggregatedFields.Visible = false;
                    // Count needs no field, so the list is emptied. In TagCalculation,
                    // SelectedIndex then reads -1 and the saved field is empty.
                    comboBoxAggregatedFields.Items.Clear();
                }
                else
                {
                    labelAggregatedFields.Visible = true;
                    comboBoxAggregatedFields.Visible = true;
                    PopulateAvailableTotalFields(txtTableName.Tag.ToString());
                }
            }
        }

        private void btnTotal_Click(object sender, EventArgs e)
        {
            btnTotal.Checked = true;
            btnCalculated.Checked = false;
            // The tab strip is hidden, so these side-bar buttons are the only way to switch
            // between the two views.
            tabControlCalculations.SelectedTab = AggregatedTabItem;
        }

        private void btnCalculated_Click(object sender, EventArgs e)
        {
            btnTotal.Checked = false;
            btnCalculated.Checked = true;
            tabControlCalculations.SelectedTab = CustomTabItem;
        }

        private void comboBoxDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            //update formula list for correct type
            bool isString = comboBoxDataType.SelectedItem.ToString() ==
                            ResourceManager.GetGlobalResourceObject("Calculation_DataTypeString", CultureInfo.CurrentCulture);
            groupBoxRegularExpression.Visible = isString;
            labelStringHint.Visible = isString;
            labelNumericHint.Visible = !isString;
            // Changing the data type empties the formula and resets the name map, because the set
            // of allowed tags changes and tokens already inserted may no longer fit the new type.
            txtCustomCalculationMatch.Text = string.Empty;
            txtCustomCalculationReplace.Text = string.Empty;
            richtxtCustomCalculations.SelectAll();
            // Protection is removed over the whole text first, otherwise the protected tokens
            // would block the reset of Text.
            richtxtCustomCalculations.SelectionProtected = false;
            richtxtCustomCalculations.Text = string.Empty;
            richtxtCustomCalculations.Tag = new Hashtable();
            PopulateAvailableCalcFields();
        }

        private void chkReplace_CheckedChanged(object sender, EventArgs e)
        {
            txtCustomCalculationReplace.Visible = chkReplace.Checked;
        }

        private void pictureBoxAddField_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Without candidate tags, the picker would be empty, so a validation message is
                // shown instead.
                if (_availableCalcTags.Count == 0)
                {
                    throw new
                        LormevikValidationException(ResourceManager.GetGlobalResourceObject("Calculation_NoCalcFieldsAvailable", CultureInfo.CurrentCulture));
                }
                using (SelectField selectField = new SelectField(_availableCalcTags))
                {
                    if (selectField.ShowDialog() == DialogResult.OK)
                    {
                        Tag tag = selectField.SelectedTag;
                        AddCustomCalculationField(tag.Name, tag.FriendlyName);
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
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
        }
    }
}
