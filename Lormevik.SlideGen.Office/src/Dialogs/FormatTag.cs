/*
 * Shows a dialog for choosing how a template tag's value is formatted, with a string, numeric or
 * date/time page picked by the tag's data type. The constructor reads the shape's FORMATTYPE,
 * FORMATVALUE and TAG tags and looks the tag up in the template's data source definition to get
 * its .NET type. It then fills the three format lists and restores the stored choice. Changing a
 * list or text box redraws a preview: standard formats are rendered by the engine web service for
 * the template's server URL, and custom patterns are rendered locally with invariant culture.
 * Callers read the result through FormatType, FormatValue and Precision, which all depend on the
 * tab that is currently selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using Lormevik.SlideGen.Contracts;
using Lormevik.SystemFramework.Exceptions;
using Lormevik.Generation.Common;
using Ppt = Microsoft.Office.Interop.PowerPoint;

namespace Lormevik.SlideGen.Office.Dialogs
{
    public class FormatTag : Lormevik.SlideGen.Dialogs.DialogParent
    {

        
        #region Variables
        
        /// <summary>
        /// Set from the tag's type name in the constructor. LoadFormat compares it with string and
        /// DateTime to pick the page; a null or any other type selects the numeric page.
        /// </summary>
        private Type _tagType = null;
        /// <summary>
        /// Stored entry caption read from the shape's FORMATTYPE tag. LoadFormat replaces it with
        /// the default caption when none of the three lists holds it.
        /// </summary>
        private string _tagFormatType = null;
        /// <summary>
        /// Stored detail read from the shape's FORMATVALUE tag. Depending on the page it is a
        /// custom pattern, a precision, or combo text.
        /// </summary>
        private string _tagFormatValue = null;
        /// <summary>
        /// Supplies the server URL for the engine service and the data source definition that
        /// resolves the tag's type.
        /// </summary>
        private TemplateMetadata _templateMetadata = null;
        /// <summary>
        /// Set before any list is filled. Previews for non-default entries call FormatValue on it,
        /// so a null here makes those previews fail inside the event handlers.
        /// </summary>
        private Lormevik.SlideGen.Office.WSEngine.Engine _engineService = null;

        #endregion

        #region Designer Variables

        /// <summary>
        /// Container that receives the four TabItems built in InitializeComponent, so Dispose
        /// releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.LabelX textBoxXPreviewString;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX textBoxXPreviewNumeric;
        private DevComponents.DotNetBar.LabelX labelNumericPreview;
        private System.Windows.Forms.TextBox textBoxXNumericPrecision;
        private DevComponents.DotNetBar.LabelX labelNumericPrecision;
        private DevComponents.DotNetBar.LabelX labelXNumericFormat;
        private DevComponents.DotNetBar.LabelX textBoxXPreviewDateTime;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.TabControl TabControlMain;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabItem1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelString;
        private DevComponents.DotNetBar.TabItem tabItemString;
        private System.Windows.Forms.Panel panel4;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelNumeric;
        private System.Windows.Forms.Panel panel6;
        private DevComponents.DotNetBar.TabItem tabItemNumeric;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelDateTime;
        private System.Windows.Forms.Panel panel7;
        private DevComponents.DotNetBar.TabItem tabItemDateTime;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelXPrecision;
        private System.Windows.Forms.TextBox textBoxXCustomFormatNumeric;
        private DevComponents.DotNetBar.LabelX labelXCustomNumericFormat;
        private System.Windows.Forms.TextBox textBoxXCustomFormatDateTime;
        private DevComponents.DotNetBar.LabelX labelXDateTimeFormat;
        private System.Windows.Forms.TextBox textBoxX1;
        private System.Windows.Forms.TextBox textBoxXFormatNumeric;
        private System.Windows.Forms.ComboBox comboBoxExFormatString;
        private System.Windows.Forms.ComboBox comboBoxExFormatNumeric;
        private System.Windows.Forms.ComboBox comboBoxExFormatDateTime;

        #endregion

        #region Properties
        
        /// <summary>
        /// Gives the detail string that pairs with FormatType. It is empty for the default entry,
        /// the combo text for strings, the custom pattern or the precision digits for numbers, and
        /// the custom pattern or entry text for dates. Example: on the numeric page with a
        /// non-custom entry and "2" in the precision box, the result is "2".
        /// </summary>
        public string FormatValue
        {
            //Return format value
            get
            {
                if (TabControlMain.SelectedTab == tabItemString)
                {
                    // Index 0 is the Caption_DefaultFormat entry, because each Load method adds it
                    // first. Choosing it yields an empty value.
                    if (comboBoxExFormatString.SelectedIndex == 0)
                        return string.Empty;
                    else
                        return comboBoxExFormatString.Text;
                }
                else if (TabControlMain.SelectedTab == tabItemNumeric)
                {
                    // The custom entry is recognised by comparing its caption text, not its index.
                    // For non-custom entries, the precision box text is returned as it stands.
                    if (comboBoxExFormatNumeric.SelectedIndex == 0)
                        return string.Empty;
                    else if (FormatType == ResourceManager.GetGlobalResourceObject("DecimalFormats_CustomFormat", CultureInfo.CurrentCulture))
                        return textBoxXCustomFormatNumeric.Text;
                    else
                        return textBoxXNumericPrecision.Text;
                }
                else if (TabControlMain.SelectedTab == tabItemDateTime)
                {
                    // For non-custom date entries, the entry caption itself is returned as the
                    // value.
                    if (comboBoxExFormatDateTime.SelectedIndex == 0)
                        return string.Empty;
                    else if (FormatType == ResourceManager.GetGlobalResourceObject("DateFormats_CustomFormat", CultureInfo.CurrentCulture))
                        return textBoxXCustomFormatDateTime.Text;
                    else
                        return comboBoxExFormatDateTime.Text;
                }
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns the caption of the selected entry on the active page. These captions are
        /// resource texts for the current culture, and LoadFormat matches them against the stored
        /// FORMATTYPE tag when the dialog is reopened.
        /// </summary>
        public string FormatType
        {
            //Return format type
            get
            {
                if (TabControlMain.SelectedTab == tabItemString)
                    return comboBoxExFormatString.SelectedItem.ToString();
                else if (TabControlMain.SelectedTab == tabItemNumeric)
                    return comboBoxExFormatNumeric.SelectedItem.ToString();
                else if (TabControlMain.SelectedTab == tabItemDateTime)
                    return comboBoxExFormatDateTime.SelectedItem.ToString();
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns -1 for "no precision" when the numeric page is not active, the box is empty, or
        /// the default or custom entry is selected. Otherwise it parses the box text, so "3" gives
        /// 3.
        /// </summary>
        public int Precision
        {
            get
            {
                if (TabControlMain.SelectedTab != tabItemNumeric)
                    return -1;
                else if (textBoxXNumericPrecision.Text == string.Empty)
                    return -1;
                else if (comboBoxExFormatNumeric.SelectedIndex == 0 || comboBoxExFormatNumeric.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("DecimalFormats_CustomFormat", CultureInfo.CurrentCulture))
                    return -1;
                else
                    return int.Parse(textBoxXNumericPrecision.Text);
            }
            // Writing the text raises textBoxXNumericPrecision_TextChanged, which redraws the
            // numeric preview.
            set
            {
                //Set precision
                textBoxXNumericPrecision.Text = value.ToString();
            }
        }

        #endregion

        #region Constructors

        /// ------------------------------------------------------------------------------------

        public FormatTag(TemplateMetadata templateMetadata, Ppt.Shape formatShape)
        {
            // Creates the controls and wires their event handlers. Everything below reads or sets
            // those controls, so this call must come first.
            InitializeComponent();
            _templateMetadata = templateMetadata;
            // Any failure here is shown to the user and the dialog is still created, in whatever
            // state loading had reached. OK is enabled only once loading is complete, so a dialog
            // left without a format to read can only be cancelled.
            OKButton.Enabled = false;
            try
            {
                //Get engine web service
                _engineService = ServiceManager.GetEngineService(_templateMetadata.ServerUrl);

                //Get tag format type and value from format shape
                string tagFormatType = formatShape.Tags["FORMATTYPE"];
                // These two values are stored in fields and applied by LoadFormat only after all
                // lists exist.
                string tagFormatValue = formatShape.Tags["FORMATVALUE"];

                //Get datasource definition
                string tagName = formatShape.Tags["TAG"];
                // If the lookup gives no tag, reading tag.Type throws, and the general catch below
                // reports it while OK stays disabled.
                Tag tag = _templateMetadata.Properties.DataSourcesDefinition.FindTagByName(tagName);
                // Type.GetType resolves the stored type name. A name it cannot resolve gives null,
                // which LoadFormat treats as numeric.
                _tagType = Type.GetType(tag.Type);
                _tagFormatType = tagFormatType;
                _tagFormatValue = tagFormatValue;

                //Load formatting
                this.LoadStringTab();
                this.LoadNumericTab();
                this.LoadDateTimeTab();
                this.LoadFormat();
                // Reached only when every step above succeeded.
                OKButton.Enabled = true;
            }
            catch (SoapException ex)
            {
                // Each catch shows the error and lets construction finish normally. The caller
                // still gets a dialog object whose controls may be only partly filled.
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                // Restores the default cursor whether loading succeeded or not.
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Clearing first means a repeated call does not duplicate entries. The order of the Add
        /// calls fixes the indexes that the properties and previews rely on, with index 0 as the
        /// default.
        /// </summary>
        private void LoadStringTab()
        {
            comboBoxExFormatString.Items.Clear();
                
            comboBoxExFormatString.Items.Add(ResourceManager.GetGlobalResourceObject("Caption_DefaultFormat", CultureInfo.CurrentCulture));
            comboBoxExFormatString.Items.Add(ResourceManager.GetGlobalResourceObject("StringFormats_LowerCase", CultureInfo.CurrentCulture));
            comboBoxExFormatString.Items.Add(ResourceManager.GetGlobalResourceObject("StringFormats_UpperCase", CultureInfo.CurrentCulture));
            comboBoxExFormatString.Items.Add(ResourceManager.GetGlobalResourceObject("StringFormats_SentenceCase", CultureInfo.CurrentCulture));
            comboBoxExFormatString.Items.Add(ResourceManager.GetGlobalResourceObject("StringFormats_TitleCase", CultureInfo.CurrentCulture));

            // Selecting index 0 raises comboBoxExFormatString_SelectedIndexChanged, which shows
            // the unformatted preview text.
            comboBoxExFormatString.SelectedIndex = 0;
        }

        /// ------------------------------------------------------------------------------------

        private void LoadNumericTab()
        {
            // Same layout as the string list: the default entry first, followed by the standard
            // numeric formats.
            comboBoxExFormatNumeric.Items.Clear();

            comboBoxExFormatNumeric.Items.Add(ResourceManager.GetGlobalResourceObject("Caption_DefaultFormat", CultureInfo.CurrentCulture));
            comboBoxExFormatNumeric.Items.Add(ResourceManager.GetGlobalResourceObject("DecimalFormats_Currency", CultureInfo.CurrentCulture));
            comboBoxExFormatNumeric.Items.Add(ResourceManager.GetGlobalResourceObject("DecimalFormats_Exponential", CultureInfo.CurrentCulture));
            comboBoxExFormatNumeric.Items.Add(ResourceManager.GetGlobalResourceObject("DecimalFormats_FixedPoint", CultureInfo.CurrentCulture));
            comboBoxExFormatNumeric.Items.Add(ResourceManager.GetGlobalResourceObject("DecimalFormats_General", CultureInfo.CurrentCulture));
            comboBoxExFormatNumeric.Items.Add(ResourceManager.GetGlobalResourceObject("DecimalFormats_Number", CultureInfo.CurrentCulture));
            comboBoxExFormatNumeric.Items.Add(ResourceManager.GetGlobalResourceObject("DecimalFormats_Percent", CultureInfo.CurrentCulture));
            // The custom entry is added last. The code finds it by caption text, so its caption
            // must stay distinct from the other entries.
            comboBoxExFormatNumeric.Items.Add(ResourceManager.GetGlobalResourceObject("DecimalFormats_CustomFormat", CultureInfo.CurrentCulture));
            // Raises comboBoxExFormatNumeric_SelectedIndexChanged, which shows the precision box
            // and the literal "1234" preview.
            comboBoxExFormatNumeric.SelectedIndex = 0;
        }

        /// ------------------------------------------------------------------------------------

        private void LoadDateTimeTab()
        {
            // Thirteen entries: the default, eleven standard date/time formats, and the custom
            // entry last.
            comboBoxExFormatDateTime.Items.Clear();

            comboBoxExFormatDateTime.Items.Add(ResourceManager.GetGlobalResourceObject("Caption_DefaultFormat", CultureInfo.CurrentCulture));
            comboBoxExFormatDateTime.Items.Add(ResourceManager.GetGlobalResourceObject("DateFormats_ShortDate", CultureInfo.CurrentCulture));
            comboBoxExFormatDateTime.Items.Add(ResourceManager.GetGlobalResourceObject("DateFormats_LongDate", CultureInfo.CurrentCulture));
            comboBoxExFormatDateTime.Items.Add(ResourceManager.GetGlobalResourceObject("DateFormats_ShortTime", CultureInfo.CurrentCulture));
            comboBoxExFormatDateTime.Items.Add(ResourceManager.GetGlobalResourceObject("DateFormats_LongTime", CultureInfo.CurrentCulture));
            comboBoxExFormatDateTime.Items.Add(ResourceManager.GetGlobalResourceObject("DateFormats_FullDateShortTime", CultureInfo.CurrentCulture));
            comboBoxExFormatDateTime.Items.Add(ResourceManager.GetGlobalResourceObject("DateFormats_FullDateLongTime", CultureInfo.CurrentCulture));
            comboBoxExFormatDateTime.Items.Add(ResourceManager.GetGlobalResourceObject("DateFormats_GeneralDateShortTime", CultureInfo.CurrentCulture));
            comboBoxExFormatDateTime.Items.Add(ResourceManager.GetGlobalResourceObject("DateFormats_GeneralDateLongTime", CultureInfo.CurrentCulture));
            comboBoxExFormatDateTime.Items.Add(ResourceManager.GetGlobalResourceObject("DateFormats_Universal", CultureInfo.CurrentCulture));
            comboBoxExFormatDateTime.Items.Add(ResourceManager.GetGlobalResourceObject("DateFormats_MonthDay", CultureInfo.CurrentCulture));
            comboBoxExFormatDateTime.Items.Add(ResourceManager.GetGlobalResourceObject("DateFormats_MonthYear", CultureInfo.CurrentCulture));
            comboBoxExFormatDateTime.Items.Add(ResourceManager.GetGlobalResourceObject("DateFormats_CustomFormat", CultureInfo.CurrentCulture));
            // Raises comboBoxExFormatDateTime_SelectedIndexChanged, which hides the custom pattern
            // box and previews the current time with the current culture.
            comboBoxExFormatDateTime.SelectedIndex = 0;
        }

        /// ------------------------------------------------------------------------------------

        private void LoadFormat()
        {
            // A stored type that no list holds (a tag not yet formatted) keeps the default entry
            // selected, as .NET's ComboBox does; Mono's would clear the selection instead.
            if (!comboBoxExFormatString.Items.Contains(_tagFormatType) && !comboBoxExFormatNumeric.Items.Contains(_tagFormatType) && !comboBoxExFormatDateTime.Items.Contains(_tagFormatType))
                _tagFormatType = comboBoxExFormatString.Items[0].ToString();
            // The tag's type alone decides the page, because the tabs are hidden and the user
            // cannot switch them. A caption belonging to another page's list does not change the
            // page.
            if (_tagType == typeof(string))
            {
                TabControlMain.SelectedTab = tabItemString;
                // Setting SelectedItem to a caption that this list does not hold leaves the list's
                // selection unchanged.
                comboBoxExFormatString.SelectedItem = _tagFormatType;
                // On the string page, FormatValue returns the combo text, so the stored value is
                // put back there.
                comboBoxExFormatString.Text = _tagFormatValue;
            }
            else if (_tagType == typeof(DateTime))
            {
                TabControlMain.SelectedTab = tabItemDateTime;
                comboBoxExFormatDateTime.SelectedItem = _tagFormatType;
                // Only the custom entry needs the stored pattern restored. Every other date entry
                // uses its own caption as the value.
                if (_tagFormatType == ResourceManager.GetGlobalResourceObject("DateFormats_CustomFormat", CultureInfo.CurrentCulture))
                    textBoxXCustomFormatDateTime.Text = _tagFormatValue;
            }
            else
            {
                TabControlMain.SelectedTab = tabItemNumeric;
                comboBoxExFormatNumeric.SelectedItem = _tagFormatType;
                // For numbers the stored value goes either into the custom pattern box or into the
                // precision box. Either assignment raises that box's TextChanged handler and
                // refreshes the preview.
                if (_tagFormatType == ResourceManager.GetGlobalResourceObject("DecimalFormats_CustomFormat", CultureInfo.CurrentCulture))
                    textBoxXCustomFormatNumeric.Text = _tagFormatValue;
                else
                    textBoxXNumericPrecision.Text = _tagFormatValue;
            }
        }

        /// ------------------------------------------------------------------------------------

        private void ShowStringPreview()
        {
            // Sample text shown before and after formatting.
            string text = ResourceManager.GetGlobalResourceObject("StringFormats_PreviewText", CultureInfo.CurrentCulture);
            // Any non-default entry sends its caption, as the format name, to the engine together
            // with the sample text. The default entry shows the text unchanged.
            if (comboBoxExFormatString.SelectedIndex > 0)
                textBoxXPreviewString.Text = _engineService.FormatValue((int)Format.FormatType.String, comboBoxExFormatString.SelectedItem.ToString(), text);
            else
                textBoxXPreviewString.Text = text;
        }

        /// ------------------------------------------------------------------------------------

        private void ShowNumericPreview()
        {
            // Only non-default entries format the sample. The default shows the fixed literal
            // "1234".
            if (comboBoxExFormatNumeric.SelectedIndex > 0)
            {
                //Remove character
                textBoxXNumericPrecision.Text = CommonFunctions.RemoveStringCharacters(textBoxXNumericPrecision.Text);

                //Show format
                if (comboBoxExFormatNumeric.SelectedItem.ToString() != ResourceManager.GetGlobalResourceObject("DecimalFormats_CustomFormat", CultureInfo.CurrentCulture))
                {
                    ResourceManager rm = new ResourceManager(CultureInfo.CurrentCulture);
                    // The format string is the prefix that Format.GetNumericFormatType returns for
                    // the caption, followed by the precision digits. For example, a prefix "N"
                    // with precision "2" sends "N2", and the engine formats 1234.56789 with it.
                    string formatType = Format.GetNumericFormatType(comboBoxExFormatNumeric.Text, rm) + textBoxXNumericPrecision.Text;
                    // This call goes to the engine web service. A SoapException from it reaches
                    // the calling handler's catch.
                    textBoxXPreviewNumeric.Text = _engineService.FormatValue((int)Format.FormatType.Numeric, formatType, 1234.56789);
                }
                else
                    textBoxXPreviewNumeric.Text = 1234.56789.ToString(textBoxXCustomFormatNumeric.Text, CultureInfo.InvariantCulture.NumberFormat);
            }
            else
                textBoxXPreviewNumeric.Text = "1234";
        }

        /// ------------------------------------------------------------------------------------

        private void ShowDateTimePreview()
        {
            // Non-default entries format the current time. The default falls back to
            // DateTime.ToString with the current culture.
            if (comboBoxExFormatDateTime.SelectedIndex > 0)
            {
                if (comboBoxExFormatDateTime.SelectedItem.ToString() != ResourceManager.GetGlobalResourceObject("DateFormats_CustomFormat", CultureInfo.CurrentCulture))
                {
                    ResourceManager rm = new ResourceManager(CultureInfo.CurrentCulture);
                    // Format.GetDateFormatType maps the caption to the format string that is sent
                    // to the engine.
                    string formatType = Format.GetDateFormatType(comboBoxExFormatDateTime.Text, rm);
                    textBoxXPreviewDateTime.Text = _engineService.FormatValue((int)Format.FormatType.DateTime, formatType, DateTime.Now);
                }
                else
                {
                    try
                    {
                        // The user's pattern is applied locally with invariant culture. For
                        // example, "yyyy" shows the current year as four digits.
                        textBoxXPreviewDateTime.Text = DateTime.Now.ToString(textBoxXCustomFormatDateTime.Text, CultureInfo.InvariantCulture.DateTimeFormat);
                    }
                    catch
                    {
                        //Cannot parse user date formatString, exception handling. Show default format.
                        textBoxXPreviewDateTime.Text = DateTime.Now.ToString(CultureInfo.InvariantCulture.DateTimeFormat);
                    }
                }
            }
            else
                textBoxXPreviewDateTime.Text = DateTime.Now.ToString();
        }

        #endregion

        #region Control Events

        /// ------------------------------------------------------------------------------------

        private void textBoxXNumericPrecision_TextChanged(object sender, EventArgs e)
        {
            // Every control handler wraps its preview in the same catch ladder and message texts.
            // A failing service call or bad input shows an error box and leaves the dialog open.
            try
            {
                ShowNumericPreview();
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (System.Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// ------------------------------------------------------------------------------------

        private void textBoxXCustomFormatNumeric_TextChanged(object sender, EventArgs e)
        {
            // Runs for every keystroke in the custom numeric pattern box. ShowNumericPreview
            // renders custom patterns locally, so no engine call is made while that entry is
            // selected.
            try
            {
                ShowNumericPreview();
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (System.Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// ------------------------------------------------------------------------------------

        private void textBoxXCustomFormatDateTime_TextChanged(object sender, EventArgs e)
        {
            // Runs for every keystroke in the custom date pattern box. Invalid patterns are
            // absorbed inside ShowDateTimePreview.
            try
            {
                ShowDateTimePreview();
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (System.Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// ------------------------------------------------------------------------------------

        private void comboBoxExFormatString_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also raised by LoadStringTab and LoadFormat while the constructor runs, not only by
            // user selection.
            try
            {
                ShowStringPreview();
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (System.Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// ------------------------------------------------------------------------------------

        private void comboBoxExFormatNumeric_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The custom entry is detected by caption text. The custom pattern box and the
                // precision box are shown one at a time, and FormatValue and Precision read the
                // matching box.
                bool customNumericFormat = comboBoxExFormatNumeric.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("DecimalFormats_CustomFormat", CultureInfo.CurrentCulture);
                textBoxXCustomFormatNumeric.Visible = customNumericFormat;
                labelXCustomNumericFormat.Visible = customNumericFormat;
                textBoxXNumericPrecision.Visible = !customNumericFormat;
                labelXPrecision.Visible = !customNumericFormat;

                // Called after the visibility swap so the preview reflects the newly selected
                // entry.
                ShowNumericPreview();
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (System.Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// ------------------------------------------------------------------------------------

        private void comboBoxExFormatDateTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the custom pattern box and its label are toggled. No precision box exists
                // on the date/time page.
                bool customDateTimeFormat = comboBoxExFormatDateTime.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("DateFormats_CustomFormat", CultureInfo.CurrentCulture);
                textBoxXCustomFormatDateTime.Visible = customDateTimeFormat;
                labelXDateTimeFormat.Visible = textBoxXCustomFormatDateTime.Visible;

                ShowDateTimePreview();
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (System.Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// ------------------------------------------------------------------------------------

        private void FormatTag_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                bool visible = this.Visible;
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (System.Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region Designer

        /// <summary>
        /// Releases the container, which holds the TabItems, before the base form disposes its
        /// controls.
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
        /// Builds the three pages inside TabControlMain, with TabsVisible false, so LoadFormat is
        /// the only thing that chooses the visible page. It also wires the TextChanged and
        /// SelectedIndexChanged handlers that drive the previews. ContentPanel, HeaderPictureBox,
        /// HeaderLabel, panel3, panel5 and BannerPictureBox are not declared in this class and are
        /// only restyled here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatTag));
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXPreviewString = new DevComponents.DotNetBar.LabelX();
            this.textBoxXPreviewNumeric = new DevComponents.DotNetBar.LabelX();
            this.labelNumericPreview = new DevComponents.DotNetBar.LabelX();
            this.textBoxXNumericPrecision = new System.Windows.Forms.TextBox();
            this.labelNumericPrecision = new DevComponents.DotNetBar.LabelX();
            this.labelXNumericFormat = new DevComponents.DotNetBar.LabelX();
            this.textBoxXPreviewDateTime = new DevComponents.DotNetBar.LabelX();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.TabControlMain = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanelString = new DevComponents.DotNetBar.TabControlPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.comboBoxExFormatString = new System.Windows.Forms.ComboBox();
            this.tabItemString = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelNumeric = new DevComponents.DotNetBar.TabControlPanel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.comboBoxExFormatNumeric = new System.Windows.Forms.ComboBox();
            this.labelXPrecision = new DevComponents.DotNetBar.LabelX();
            this.labelXCustomNumericFormat = new DevComponents.DotNetBar.LabelX();
            this.textBoxXCustomFormatNumeric = new System.Windows.Forms.TextBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.tabItemNumeric = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelDateTime = new DevComponents.DotNetBar.TabControlPanel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.comboBoxExFormatDateTime = new System.Windows.Forms.ComboBox();
            this.labelXDateTimeFormat = new DevComponents.DotNetBar.LabelX();
            this.textBoxXCustomFormatDateTime = new System.Windows.Forms.TextBox();
            this.tabItemDateTime = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.textBoxX1 = new System.Windows.Forms.TextBox();
            this.textBoxXFormatNumeric = new System.Windows.Forms.TextBox();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabControlMain)).BeginInit();
            this.TabControlMain.SuspendLayout();
            this.tabControlPanelString.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabControlPanelNumeric.SuspendLayout();
            this.panel6.SuspendLayout();
            this.tabControlPanelDateTime.SuspendLayout();
            this.panel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.TabControlMain);
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.TabControlMain, 0);
            // 
            // HeaderPictureBox
            // 
            this.HeaderPictureBox.Image = Lormevik.SlideGen.Office.Properties.Resources.Format_Tag_32;
            resources.ApplyResources(this.HeaderPictureBox, "HeaderPictureBox");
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
            this.BannerPictureBox.BackgroundImage = Lormevik.SlideGen.Office.Properties.Resources.Ribbon57x395;
            resources.ApplyResources(this.BannerPictureBox, "BannerPictureBox");
            // 
            // labelX9
            // 
            resources.ApplyResources(this.labelX9, "labelX9");
            this.labelX9.Name = "labelX9";
            this.labelX9.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // labelX6
            // 
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.Name = "labelX6";
            this.labelX6.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // textBoxXPreviewString
            // 
            this.textBoxXPreviewString.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(215, 230, 249);
            this.textBoxXPreviewString.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            resources.ApplyResources(this.textBoxXPreviewString, "textBoxXPreviewString");
            this.textBoxXPreviewString.Name = "textBoxXPreviewString";
            this.textBoxXPreviewString.SingleLineColor = System.Drawing.Color.Black;
            // 
            // textBoxXPreviewNumeric
            // 
            this.textBoxXPreviewNumeric.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(215, 230, 249);
            this.textBoxXPreviewNumeric.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            resources.ApplyResources(this.textBoxXPreviewNumeric, "textBoxXPreviewNumeric");
            this.textBoxXPreviewNumeric.Name = "textBoxXPreviewNumeric";
            this.textBoxXPreviewNumeric.SingleLineColor = System.Drawing.Color.Black;
            // 
            // labelNumericPreview
            // 
            resources.ApplyResources(this.labelNumericPreview, "labelNumericPreview");
            this.labelNumericPreview.Name = "labelNumericPreview";
            // 
            // textBoxXNumericPrecision
            // 
            resources.ApplyResources(this.textBoxXNumericPrecision, "textBoxXNumericPrecision");
            this.textBoxXNumericPrecision.Name = "textBoxXNumericPrecision";
            this.textBoxXNumericPrecision.TextChanged += new System.EventHandler(this.textBoxXNumericPrecision_TextChanged);
            // 
            // labelNumericPrecision
            // 
            resources.ApplyResources(this.labelNumericPrecision, "labelNumericPrecision");
            this.labelNumericPrecision.Name = "labelNumericPrecision";
            // 
            // labelXNumericFormat
            // 
            resources.ApplyResources(this.labelXNumericFormat, "labelXNumericFormat");
            this.labelXNumericFormat.Name = "labelXNumericFormat";
            // 
            // textBoxXPreviewDateTime
            // 
            this.textBoxXPreviewDateTime.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(215, 230, 249);
            this.textBoxXPreviewDateTime.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            resources.ApplyResources(this.textBoxXPreviewDateTime, "textBoxXPreviewDateTime");
            this.textBoxXPreviewDateTime.Name = "textBoxXPreviewDateTime";
            this.textBoxXPreviewDateTime.SingleLineColor = System.Drawing.Color.Black;
            // 
            // labelX13
            // 
            resources.ApplyResources(this.labelX13, "labelX13");
            this.labelX13.Name = "labelX13";
            this.labelX13.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // labelX7
            // 
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.Name = "labelX7";
            this.labelX7.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // TabControlMain
            // 
            this.TabControlMain.BackColor = System.Drawing.Color.White;
            this.TabControlMain.CanReorderTabs = false;
            this.TabControlMain.ColorScheme.TabBackground = System.Drawing.Color.White;
            this.TabControlMain.ColorScheme.TabBackground2 = System.Drawing.Color.White;
            this.TabControlMain.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F)});
            this.TabControlMain.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            this.TabControlMain.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 210, 155), 0F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 187, 110), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 175, 68), 0.45F),
                new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(254, 220, 117), 1F)});
            this.TabControlMain.Controls.Add(this.tabControlPanelString);
            this.TabControlMain.Controls.Add(this.tabControlPanelNumeric);
            this.TabControlMain.Controls.Add(this.tabControlPanelDateTime);
            resources.ApplyResources(this.TabControlMain, "TabControlMain");
            this.TabControlMain.Name = "TabControlMain";
            this.TabControlMain.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.TabControlMain.SelectedTabIndex = 0;
            this.TabControlMain.Style = DevComponents.DotNetBar.eTabStripStyle.RoundHeader;
            this.TabControlMain.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.TabControlMain.Tabs.Add(this.tabItemString);
            this.TabControlMain.Tabs.Add(this.tabItemNumeric);
            this.TabControlMain.Tabs.Add(this.tabItemDateTime);
            this.TabControlMain.TabsVisible = false;
            // 
            // tabControlPanelString
            // 
            this.tabControlPanelString.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tabControlPanelString.Controls.Add(this.panel4);
            resources.ApplyResources(this.tabControlPanelString, "tabControlPanelString");
            this.tabControlPanelString.Name = "tabControlPanelString";
            this.tabControlPanelString.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanelString.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanelString.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelString.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
            this.tabControlPanelString.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanelString.Style.GradientAngle = 90;
            this.tabControlPanelString.TabItem = this.tabItemString;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.comboBoxExFormatString);
            this.panel4.Controls.Add(this.labelX9);
            this.panel4.Controls.Add(this.labelX6);
            this.panel4.Controls.Add(this.textBoxXPreviewString);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // comboBoxExFormatString
            // 
            this.comboBoxExFormatString.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExFormatString.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxExFormatString, "comboBoxExFormatString");
            this.comboBoxExFormatString.Name = "comboBoxExFormatString";
            this.comboBoxExFormatString.SelectedIndexChanged += new System.EventHandler(this.comboBoxExFormatString_SelectedIndexChanged);
            // 
            // tabItemString
            // 
            this.tabItemString.AttachedControl = this.tabControlPanelString;
            this.tabItemString.Name = "tabItemString";
            resources.ApplyResources(this.tabItemString, "tabItemString");
            // 
            // tabControlPanelNumeric
            // 
            this.tabControlPanelNumeric.Controls.Add(this.panel6);
            resources.ApplyResources(this.tabControlPanelNumeric, "tabControlPanelNumeric");
            this.tabControlPanelNumeric.Name = "tabControlPanelNumeric";
            this.tabControlPanelNumeric.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanelNumeric.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanelNumeric.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelNumeric.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
            this.tabControlPanelNumeric.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanelNumeric.Style.GradientAngle = 90;
            this.tabControlPanelNumeric.TabItem = this.tabItemNumeric;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.White;
            this.panel6.Controls.Add(this.comboBoxExFormatNumeric);
            this.panel6.Controls.Add(this.textBoxXNumericPrecision);
            this.panel6.Controls.Add(this.labelXPrecision);
            this.panel6.Controls.Add(this.labelXCustomNumericFormat);
            this.panel6.Controls.Add(this.textBoxXCustomFormatNumeric);
            this.panel6.Controls.Add(this.labelX1);
            this.panel6.Controls.Add(this.textBoxXPreviewNumeric);
            this.panel6.Controls.Add(this.labelX2);
            this.panel6.Controls.Add(this.labelXNumericFormat);
            this.panel6.Controls.Add(this.labelNumericPreview);
            this.panel6.Controls.Add(this.labelNumericPrecision);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // comboBoxExFormatNumeric
            // 
            this.comboBoxExFormatNumeric.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExFormatNumeric.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxExFormatNumeric, "comboBoxExFormatNumeric");
            this.comboBoxExFormatNumeric.Name = "comboBoxExFormatNumeric";
            this.comboBoxExFormatNumeric.SelectedIndexChanged += new System.EventHandler(this.comboBoxExFormatNumeric_SelectedIndexChanged);
            // 
            // labelXPrecision
            // 
            resources.ApplyResources(this.labelXPrecision, "labelXPrecision");
            this.labelXPrecision.Name = "labelXPrecision";
            this.labelXPrecision.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // labelXCustomNumericFormat
            // 
            resources.ApplyResources(this.labelXCustomNumericFormat, "labelXCustomNumericFormat");
            this.labelXCustomNumericFormat.Name = "labelXCustomNumericFormat";
            this.labelXCustomNumericFormat.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // textBoxXCustomFormatNumeric
            // 
            resources.ApplyResources(this.textBoxXCustomFormatNumeric, "textBoxXCustomFormatNumeric");
            this.textBoxXCustomFormatNumeric.Name = "textBoxXCustomFormatNumeric";
            this.textBoxXCustomFormatNumeric.TextChanged += new System.EventHandler(this.textBoxXCustomFormatNumeric_TextChanged);
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            this.labelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            this.labelX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // tabItemNumeric
            // 
            this.tabItemNumeric.AttachedControl = this.tabControlPanelNumeric;
            this.tabItemNumeric.Name = "tabItemNumeric";
            resources.ApplyResources(this.tabItemNumeric, "tabItemNumeric");
            // 
            // tabControlPanelDateTime
            // 
            this.tabControlPanelDateTime.Controls.Add(this.panel7);
            resources.ApplyResources(this.tabControlPanelDateTime, "tabControlPanelDateTime");
            this.tabControlPanelDateTime.Name = "tabControlPanelDateTime";
            this.tabControlPanelDateTime.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.tabControlPanelDateTime.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanelDateTime.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelDateTime.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
            this.tabControlPanelDateTime.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanelDateTime.Style.GradientAngle = 90;
            this.tabControlPanelDateTime.TabItem = this.tabItemDateTime;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.White;
            this.panel7.Controls.Add(this.comboBoxExFormatDateTime);
            this.panel7.Controls.Add(this.labelXDateTimeFormat);
            this.panel7.Controls.Add(this.textBoxXCustomFormatDateTime);
            this.panel7.Controls.Add(this.textBoxXPreviewDateTime);
            this.panel7.Controls.Add(this.labelX7);
            this.panel7.Controls.Add(this.labelX13);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // comboBoxExFormatDateTime
            // 
            this.comboBoxExFormatDateTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExFormatDateTime.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxExFormatDateTime, "comboBoxExFormatDateTime");
            this.comboBoxExFormatDateTime.Name = "comboBoxExFormatDateTime";
            this.comboBoxExFormatDateTime.SelectedIndexChanged += new System.EventHandler(this.comboBoxExFormatDateTime_SelectedIndexChanged);
            // 
            // labelXDateTimeFormat
            // 
            resources.ApplyResources(this.labelXDateTimeFormat, "labelXDateTimeFormat");
            this.labelXDateTimeFormat.Name = "labelXDateTimeFormat";
            this.labelXDateTimeFormat.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // textBoxXCustomFormatDateTime
            // 
            resources.ApplyResources(this.textBoxXCustomFormatDateTime, "textBoxXCustomFormatDateTime");
            this.textBoxXCustomFormatDateTime.Name = "textBoxXCustomFormatDateTime";
            this.textBoxXCustomFormatDateTime.TextChanged += new System.EventHandler(this.textBoxXCustomFormatDateTime_TextChanged);
            // 
            // tabItemDateTime
            // 
            this.tabItemDateTime.AttachedControl = this.tabControlPanelDateTime;
            this.tabItemDateTime.Name = "tabItemDateTime";
            resources.ApplyResources(this.tabItemDateTime, "tabItemDateTime");
            // 
            // tabItem1
            // 
            this.tabItem1.AttachedControl = this.tabControlPanel1;
            this.tabItem1.Name = "tabItem1";
            resources.ApplyResources(this.tabItem1, "tabItem1");
            // 
            // tabControlPanel1
            // 
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(142, 179, 231);
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(223, 237, 254);
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(59, 97, 156);
            this.tabControlPanel1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabItem = this.tabItem1;
            // 
            // textBoxX1
            // 
            resources.ApplyResources(this.textBoxX1, "textBoxX1");
            this.textBoxX1.Name = "textBoxX1";
            // 
            // textBoxXFormatNumeric
            // 
            resources.ApplyResources(this.textBoxXFormatNumeric, "textBoxXFormatNumeric");
            this.textBoxXFormatNumeric.Name = "textBoxXFormatNumeric";
            // 
            // FormatTag
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "FormatTag";
            this.VisibleChanged += new System.EventHandler(this.FormatTag_VisibleChanged);
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabControlMain)).EndInit();
            this.TabControlMain.ResumeLayout(false);
            this.tabControlPanelString.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tabControlPanelNumeric.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.tabControlPanelDateTime.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
