/*
 * Edits the display format of one template tag in a dialog with separate string, numeric and
 * date/time pages. The constructor looks up the tag's data type and connects to the engine service
 * at the template's server URL. It then fills every page's combo box from localized resources,
 * restores the format saved in the tag title on the page that matches the type, and selects that
 * page. Changes to the combo boxes and text boxes redraw a preview, usually by asking the engine
 * service to format a sample value. Callers read SelectedFormat, CustomFormat and Precision, and
 * each of these looks only at the page currently selected.
 */
using System.Windows.Forms;
using Lormevik.DocGen.Contracts.Engine;
using Lormevik.Generation.Common;
using static Lormevik.Generation.Common.Format;
using Lormevik.SystemFramework.Exceptions;
using System;
using System.Web.Services.Protocols;
using Lormevik.DocGen.Dialogs;
using Lormevik.DocGen.Office.WSEngine;
using Lormevik.Generation.Common.Configuration;
using ResourceManager = Lormevik.Generation.Common.ResourceManager;

namespace Lormevik.DocGen.Office.Dialogs
{
    /// <summary>
    /// Builds on DialogParent, which supplies ContentPanel, the header and banner controls and
    /// OKButton. The page shown is chosen in code, because InitializeComponent sets TabsVisible to
    /// false and the user cannot switch pages.
    /// </summary>
    public class FormatTag : DialogParent
    {
        /// <summary>
        /// Page kind derived from the tag's data type by DetermineFormatType. Each Load...Tab
        /// method restores saved values only on the page that matches it, and the constructor
        /// selects that page.
        /// </summary>
        private FormatType _tagFormatType;
        private TemplateMetadata _templateMetadata;
        /// <summary>
        /// Engine service proxy for the template's server. The preview methods send format requests
        /// to it, so it must exist before any combo selection other than index 0 triggers a
        /// preview.
        /// </summary>
        private Engine _engineService;
        /// <summary>
        /// Tag name taken from before the first colon of the title, for example "Amount" from
        /// "Amount: ...".
        /// </summary>
        private string _tagTitle;

        /// <summary>
        /// Type name returned by CommonFunctions.GetTagDataType, compared against full names such
        /// as "System.Decimal". It stays empty until DetermineFormatType runs.
        /// </summary>
        private string _tagType = string.Empty;

        /// <summary>
        /// Returns the caption of the selected entry on the visible page, not a format code. It
        /// returns an empty string when index 0, the default-format entry, is chosen.
        /// </summary>
        public string SelectedFormat
        {
            get
            {
                if (TabControlMain.SelectedTab == tabItemString)
                {
                    return comboBoxExFormatString.SelectedIndex == 0 ? string.Empty : comboBoxExFormatString.Text;
                }
                if (TabControlMain.SelectedTab == tabItemNumeric)
                {
                    return comboBoxExFormatNumeric.SelectedIndex == 0 ? string.Empty : comboBoxExFormatNumeric.Text;
                }
                if (TabControlMain.SelectedTab == tabItemDateTime)
                {
                    return comboBoxExFormatDateTime.SelectedIndex == 0 ? string.Empty : comboBoxExFormatDateTime.Text;
                }
                // Reached only when none of the three pages is the selected tab.
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the typed pattern from the numeric or date/time page, but only while that page's
        /// combo shows its own custom-format entry. The string page has no custom entry, so it
        /// yields an empty string there.
        /// </summary>
        public string CustomFormat
        {
            get
            {
                if (TabControlMain.SelectedTab == tabItemNumeric && comboBoxExFormatNumeric.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("DecimalFormats_CustomFormat", System.Globalization.CultureInfo.CurrentCulture))
                {
                    return textBoxXCustomFormatNumeric.Text;
                }
                else
                    if (TabControlMain.SelectedTab == tabItemDateTime && comboBoxExFormatDateTime.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("DateFormats_CustomFormat", System.Globalization.CultureInfo.CurrentCulture))
                    {
                        return textBoxXCustomFormatDateTime.Text;
                    }

                return string.Empty;
            }
        }

        /// <summary>
        /// Returns -1, meaning no precision, unless three things hold: the numeric page is shown,
        /// the precision box is not empty, and a standard entry is selected rather than the default
        /// or the custom one. For example, a standard entry with "2" in the box yields 2.
        /// </summary>
        public int Precision
        {
            get
            {
                if (TabControlMain.SelectedTab != tabItemNumeric)
                {
                    return -1;
                }

                if (textBoxXNumericPrecision.Text == string.Empty)
                {
                    return -1;
                }

                if (comboBoxExFormatNumeric.SelectedIndex == 0 || comboBoxExFormatNumeric.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("DecimalFormats_CustomFormat", System.Globalization.CultureInfo.CurrentCulture))
                {
                    return -1;
                }

                return int.Parse(textBoxXNumericPrecision.Text);
            }

            set
            {
                // Writing the text raises the precision box's TextChanged event, which refreshes
                // the numeric preview.
                textBoxXNumericPrecision.Text = value.ToString();
            }
        }

        /// <summary>
        /// Determines the format type
        /// </summary>
        private void DetermineFormatType(TemplateMetadata templateMetadata, string tagName, string[][] listFields)
        {
            _templateMetadata = templateMetadata;
            // The data type comes back as a type name string. It is matched below against
            // typeof(...).ToString() results such as "System.String" and "System.DateTime".
            _tagType = CommonFunctions.GetTagDataType(templateMetadata, tagName, listFields);

            if (_tagType == typeof(string).ToString())
            {
                _tagFormatType = FormatType.String;
            }
            else if (_tagType == typeof(DateTime).ToString())
            {
                _tagFormatType = FormatType.DateTime;
            }
            else
                if (_tagType == typeof(decimal).ToString() || _tagType == typeof(float).ToString() || _tagType == typeof(double).ToString() || _tagType == typeof(float).ToString() || _tagType == typeof(int).ToString() || _tagType == typeof(long).ToString() || _tagType == typeof(short).ToString() || _tagType == typeof(ushort).ToString() || _tagType == typeof(uint).ToString() || _tagType == typeof(ulong).ToString())
                {
                    // Each listed integral or floating type maps to the numeric page. A type that
                    // matches no branch leaves _tagFormatType unchanged, which is the field
                    // default when called from the constructor.
                    _tagFormatType = FormatType.Numeric;
                }
        }

        /// <summary>
        /// tagTitle has the form "&lt;name&gt;: &lt;saved format text&gt;". The Load...Tab methods
        /// parse the part after the first colon.
        /// </summary>
        public FormatTag(TemplateMetadata templateMetadata, string tagName, string[][] listFields, string tagTitle)
        {
            InitializeComponent();

            _templateMetadata = templateMetadata;
            // Keeps only the trimmed text before the first colon; a title without a colon is kept
            // whole after trimming.
            _tagTitle = tagTitle.Split(':')[0].Trim();

            // OK is enabled only once loading is complete, so a dialog whose stored format was not
            // read back can only be cancelled, and the title keeps its format.
            OKButton.Enabled = false;
            try
            {
                // Obtained before the pages are loaded, because restoring a saved entry fires
                // SelectedIndexChanged, and the preview then calls FormatValue on this service.
                _engineService = ServiceManager.GetEngineService(_templateMetadata.ServerUrl);
                // Must run before the loaders, since each loader returns early unless
                // _tagFormatType matches its page.
                DetermineFormatType(templateMetadata, tagName, listFields);

                // All three combos are always filled, so the getters can read any page. These
                // calls receive the full title rather than _tagTitle, because the saved format
                // follows the colon.
                LoadStringTab(tagTitle);
                LoadNumericTab(tagTitle);
                LoadDateTimeTab(tagTitle);

                //default selected tab
                switch (_tagFormatType)
                {
                    // Any other enum value leaves the page set in InitializeComponent by
                    // SelectedTabIndex 0, which is the string page.
                    case FormatType.String:
                        TabControlMain.SelectedTab = tabItemString;
                        break;

                    case FormatType.DateTime:
                        TabControlMain.SelectedTab = tabItemDateTime;
                        break;

                    case FormatType.Numeric:
                        TabControlMain.SelectedTab = tabItemNumeric;
                        break;
                }
                OKButton.Enabled = true;
            }
            catch (SoapException se)
            {
                // SoapException is caught ahead of the Lormevik exception types and the general
                // Exception, so server faults are reported through their own routine. Every branch
                // only reports the error, which leaves OK disabled.
                CommonFunctions.ShowSoapError(se);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                // Exceptions of any other type are reported under the system-exception caption.
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + ex.Message);
            }
            finally
            {
                // Restores the default cursor whatever happened; the event handlers below end with
                // the same finally block.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Refills the list so that repeated calls do not duplicate entries. ShowStringPreview
        /// sends the caption of any entry after index 0 to the engine as the format name.
        /// </summary>
        private void LoadStringTab(string tagTitle)
        {
            comboBoxExFormatString.Items.Clear();

            // Index 0 in every combo is the default-format caption. The getters and previews treat
            // it as "no format".
            comboBoxExFormatString.Items.Add(ResourceManager.GetGlobalResourceObject("Caption_DefaultFormat", System.Globalization.CultureInfo.CurrentCulture));
            comboBoxExFormatString.Items.Add(ResourceManager.GetGlobalResourceObject("StringFormats_LowerCase", System.Globalization.CultureInfo.CurrentCulture));
            comboBoxExFormatString.Items.Add(ResourceManager.GetGlobalResourceObject("StringFormats_UpperCase", System.Globalization.CultureInfo.CurrentCulture));
            comboBoxExFormatString.Items.Add(ResourceManager.GetGlobalResourceObject("StringFormats_SentenceCase", System.Globalization.CultureInfo.CurrentCulture));
            comboBoxExFormatString.Items.Add(ResourceManager.GetGlobalResourceObject("StringFormats_TitleCase", System.Globalization.CultureInfo.CurrentCulture));

            // Selecting index 0 fires SelectedIndexChanged, which shows the unformatted sample
            // text.
            comboBoxExFormatString.SelectedIndex = 0;

            // Pages that do not match the tag's type keep index 0 and no restored values.
            if (_tagFormatType != FormatType.String)
                return;

            // The saved caption is the text between the first and second colon, cut before any
            // precision caption and trimmed. For example, with C being the upper-case caption,
            // "Name: C" selects C. A caption that matches no entry leaves index 0 selected.
            if (tagTitle.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries).Length > 1)
                comboBoxExFormatString.SelectedItem = tagTitle.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new[] { ResourceManager.GetGlobalResourceObject("Caption_Precision", System.Globalization.CultureInfo.CurrentCulture) }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
        }

        /// <summary>
        /// Lists the numeric formats with the custom entry last. That entry's caption is compared
        /// as text in CustomFormat, Precision, ShowNumericPreview and the combo handler, to switch
        /// between the precision input and the custom pattern input.
        /// </summary>
        private void LoadNumericTab(string tagTitle)
        {
            comboBoxExFormatNumeric.Items.Clear();

            comboBoxExFormatNumeric.Items.Add(ResourceManager.GetGlobalResourceObject("Caption_DefaultFormat", System.Globalization.CultureInfo.CurrentCulture));
            comboBoxExFormatNumeric.Items.Add(ResourceManager.GetGlobalResourceObject("DecimalFormats_Currency", System.Globalization.CultureInfo.CurrentCulture));
            comboBoxExFormatNumeric.Items.Add(ResourceManager.GetGlobalResourceObject("DecimalFormats_Exponential", System.Globalization.CultureInfo.CurrentCulture));
            comboBoxExFormatNumeric.Items.Add(ResourceManager.GetGlobalResourceObject("DecimalFormats_FixedPoint", System.Globalization.CultureInfo.CurrentCulture));
            comboBoxExFormatNumeric.Items.Add(ResourceManager.GetGlobalResourceObject("DecimalFormats_General", System.Globalization.CultureInfo.CurrentCulture));
            comboBoxExFormatNumeric.Items.Add(ResourceManager.GetGlobalResourceObject("DecimalFormats_Number", System.Globalization.CultureInfo.CurrentCulture));
            comboBoxExFormatNumeric.Items.Add(ResourceManager.GetGlobalResourceObject("DecimalFormats_Percent", System.Globalization.CultureInfo.CurrentCulture));
            comboBoxExFormatNumeric.Items.Add(ResourceManager.GetGlobalResourceObject("DecimalFormats_CustomFormat", System.Globalization.CultureInfo.CurrentCulture));

            // Fires the combo handler, which shows the precision input, hides the custom pattern
            // input and shows the fixed default preview.
            comboBoxExFormatNumeric.SelectedIndex = 0;

            if (_tagFormatType != FormatType.Numeric)
                return;

            if (tagTitle.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries).Length > 1)
            {
                // Here the caption ends at the first " - " separator. For a title "Amount: X - P
                // 2", with X a numeric caption and P the precision caption, X is selected.
                comboBoxExFormatNumeric.SelectedItem = tagTitle.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new[] { " - " }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
            }

            // Precision is checked before custom format. In the example above, the text after P,
            // "2", fills the precision box; otherwise, the text after the custom-format caption
            // fills the custom pattern box.
            if (tagTitle.Contains(ResourceManager.GetGlobalResourceObject("Caption_Precision", System.Globalization.CultureInfo.CurrentCulture)))
            {
                textBoxXNumericPrecision.Text = tagTitle.Split(new[] { ResourceManager.GetGlobalResourceObject("Caption_Precision", System.Globalization.CultureInfo.CurrentCulture) }, StringSplitOptions.RemoveEmptyEntries)[1].Trim();
            }
            else
                if (tagTitle.Contains(ResourceManager.GetGlobalResourceObject("Caption_CustomFormat", System.Globalization.CultureInfo.CurrentCulture)))
                {
                    textBoxXCustomFormatNumeric.Text = tagTitle.Split(new[] { ResourceManager.GetGlobalResourceObject("Caption_CustomFormat", System.Globalization.CultureInfo.CurrentCulture) }, StringSplitOptions.RemoveEmptyEntries)[1].Trim();
                }
        }

        /// <summary>
        /// Works like LoadNumericTab for dates, but without a precision field. The caption before "
        /// - " picks the entry, and the text after the custom-format caption fills the pattern box.
        /// </summary>
        private void LoadDateTimeTab(string tagTitle)
        {
            comboBoxExFormatDateTime.Items.Clear();

            comboBoxExFormatDateTime.Items.Add(ResourceManager.GetGlobalResourceObject("Caption_DefaultFormat", System.Globalization.CultureInfo.CurrentCulture));
            comboBoxExFormatDateTime.Items.Add(ResourceManager.GetGlobalResourceObject("DateFormats_ShortDate", System.Globalization.CultureInfo.CurrentCulture));
            comboBoxExFormatDateTime.Items.Add(ResourceManager.GetGlobalResourceObject("DateFormats_LongDate", System.Globalization.CultureInfo.CurrentCulture));
            comboBoxExFormatDateTime.Items.Add(ResourceManager.GetGlobalResourceObject("DateFormats_ShortTime", System.Globalization.CultureInfo.CurrentCulture));
            comboBoxExFormatDateTime.Items.Add(ResourceManager.GetGlobalResourceObject("DateFormats_LongTime", System.Globalization.CultureInfo.CurrentCulture));
            comboBoxExFormatDateTime.Items.Add(ResourceManager.GetGlobalResourceObject("DateFormats_FullDateShortTime", System.Globalization.CultureInfo.CurrentCulture));
            comboBoxExFormatDateTime.Items.Add(ResourceManager.GetGlobalResourceObject("DateFormats_FullDateLongTime", System.Globalization.CultureInfo.CurrentCulture));
            comboBoxExFormatDateTime.Items.Add(ResourceManager.GetGlobalResourceObject("DateFormats_GeneralDateShortTime", System.Globalization.CultureInfo.CurrentCulture));
            comboBoxExFormatDateTime.Items.Add(ResourceManager.GetGlobalResourceObject("DateFormats_GeneralDateLongTime", System.Globalization.CultureInfo.CurrentCulture));
            comboBoxExFormatDateTime.Items.Add(ResourceManager.GetGlobalResourceObject("DateFormats_Universal", System.Globalization.CultureInfo.CurrentCulture));
            comboBoxExFormatDateTime.Items.Add(ResourceManager.GetGlobalResourceObject("DateFormats_MonthDay", System.Globalization.CultureInfo.CurrentCulture));
            comboBoxExFormatDateTime.Items.Add(ResourceManager.GetGlobalResourceObject("DateFormats_MonthYear", System.Globalization.CultureInfo.CurrentCulture));
            comboBoxExFormatDateTime.Items.Add(ResourceManager.GetGlobalResourceObject("DateFormats_CustomFormat", System.Globalization.CultureInfo.CurrentCulture));

            // Fires the date handler, which hides the pattern box and previews the current time in
            // the current culture.
            comboBoxExFormatDateTime.SelectedIndex = 0;

            if (_tagFormatType != FormatType.DateTime)
                return;

            if (tagTitle.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries).Length > 1)
            {
                comboBoxExFormatDateTime.SelectedItem = tagTitle.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new[] { " - " }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
            }

            if (tagTitle.Contains(ResourceManager.GetGlobalResourceObject("Caption_CustomFormat", System.Globalization.CultureInfo.CurrentCulture)))
            {
                textBoxXCustomFormatDateTime.Text = tagTitle.Split(new[] { ResourceManager.GetGlobalResourceObject("Caption_CustomFormat", System.Globalization.CultureInfo.CurrentCulture) }, StringSplitOptions.RemoveEmptyEntries)[1].Trim();
            }
        }

        /// <summary>
        /// Shows the localized sample text unchanged for the default entry. Otherwise the engine
        /// formats it using the entry's caption, which costs a server round trip on each selection
        /// change.
        /// </summary>
        private void ShowStringPreview()
        {
            var previewText = ResourceManager.GetGlobalResourceObject("StringFormats_PreviewText", System.Globalization.CultureInfo.CurrentCulture);

            if (comboBoxExFormatString.SelectedIndex > 0)
            {
                textBoxXPreviewString.Text = _engineService.FormatValue((int)FormatType.String, comboBoxExFormatString.SelectedItem.ToString(), previewText);
            }
            else
            {
                textBoxXPreviewString.Text = previewText;
            }
        }

        private void ShowNumericPreview()
        {
            if (comboBoxExFormatNumeric.SelectedIndex > 0)
            {
                // The precision text is cleaned by CommonFunctions.RemoveStringCharacters before
                // use. If the cleaned text differs, writing it back raises TextChanged, which
                // calls this method again.
                textBoxXNumericPrecision.Text = CommonFunctions.RemoveStringCharacters(textBoxXNumericPrecision.Text);
                // Starts as the custom pattern and is replaced below for standard entries.
                var formatType = textBoxXCustomFormatNumeric.Text;
                // Sample value formatted by every non-default numeric preview.
                var valuePreview = 1234.56789;

                if (comboBoxExFormatNumeric.SelectedItem.ToString() != ResourceManager.GetGlobalResourceObject("DecimalFormats_CustomFormat", System.Globalization.CultureInfo.CurrentCulture))
                {
                    var rm = new ResourceManager(System.Globalization.CultureInfo.CurrentCulture);
                    // The precision text is appended to the code returned by
                    // Format.GetNumericFormatType. Precision "2" adds 2 after that code, while an
                    // empty box adds nothing.
                    formatType = Format.GetNumericFormatType(comboBoxExFormatNumeric.Text, rm) + textBoxXNumericPrecision.Text;
                    textBoxXPreviewNumeric.Text = _engineService.FormatValue((int)FormatType.Numeric, formatType, valuePreview);
                }
                else
                {
                    // Custom patterns are applied locally with the invariant culture, without
                    // calling the engine. For example, "0.00" gives "1234.57" and "#,##0.0" gives
                    // "1,234.6".
                    textBoxXPreviewNumeric.Text = valuePreview.ToString(textBoxXCustomFormatNumeric.Text, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                }
            }
            else
            {
                // The default entry shows a fixed integer text rather than formatting the sample
                // value.
                textBoxXPreviewNumeric.Text = "1234";
            }
        }

        /// <summary>
        /// Previews the current time. The default entry uses DateTime.ToString() in the current
        /// culture, standard entries go to the engine with the code from Format.GetDateFormatType,
        /// and custom patterns are applied locally.
        /// </summary>
        private void ShowDateTimePreview()
        {
            if (comboBoxExFormatDateTime.SelectedIndex > 0)
            {
                var formatType = textBoxXCustomFormatDateTime.Text;

                if (comboBoxExFormatDateTime.SelectedItem.ToString() != ResourceManager.GetGlobalResourceObject("DateFormats_CustomFormat", System.Globalization.CultureInfo.CurrentCulture))
                {
                    var rm = new ResourceManager(System.Globalization.CultureInfo.CurrentCulture);
                    formatType = Format.GetDateFormatType(comboBoxExFormatDateTime.Text, rm);
                    // DateTime.Now is sent on each refresh, so successive previews show different
                    // times.
                    textBoxXPreviewDateTime.Text = _engineService.FormatValue((int)FormatType.DateTime, formatType, DateTime.Now);
                }
                else
                {
                    try
                    {
                        // An empty pattern box formats with the general pattern. A pattern that
                        // .NET rejects throws FormatException, which is handled below.
                        textBoxXPreviewDateTime.Text = DateTime.Now.ToString(textBoxXCustomFormatDateTime.Text, System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);
                    }
                    catch
                    {
                        // Falls back to the invariant general format, so a half-typed pattern
                        // shows a plain date instead of an error on each keystroke.
                        textBoxXPreviewDateTime.Text = DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);
                    }
                }
            }
            else
            {
                textBoxXPreviewDateTime.Text = DateTime.Now.ToString();
            }
        }

        /// <summary>
        /// Refreshes the numeric preview as the precision is typed. Errors from the engine call are
        /// reported rather than propagated, so the dialog stays open.
        /// </summary>
        private void textBoxXNumericPrecision_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ShowNumericPreview();
            }
            catch (SoapException se)
            {
                CommonFunctions.ShowSoapError(se);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Refreshes the numeric preview on each keystroke in the custom numeric pattern box.
        /// </summary>
        private void textBoxXCustomFormatNumeric_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ShowNumericPreview();
            }
            catch (SoapException se)
            {
                CommonFunctions.ShowSoapError(se);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Refreshes the date preview on each keystroke in the custom pattern box. Rejected
        /// patterns are already absorbed inside ShowDateTimePreview.
        /// </summary>
        private void textBoxXCustomFormatDateTime_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ShowDateTimePreview();
            }
            catch (SoapException se)
            {
                CommonFunctions.ShowSoapError(se);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Also fires during construction, when LoadStringTab sets index 0 and any restored
        /// caption.
        /// </summary>
        private void comboBoxExFormatString_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ShowStringPreview();
            }
            catch (SoapException se)
            {
                CommonFunctions.ShowSoapError(se);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows the precision input for standard formats and the custom pattern input only for the
        /// custom entry. This matches the rules in Precision and CustomFormat.
        /// </summary>
        private void comboBoxExFormatNumeric_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var isCustomFormat = comboBoxExFormatNumeric.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("DecimalFormats_CustomFormat", System.Globalization.CultureInfo.CurrentCulture);

                textBoxXCustomFormatNumeric.Visible = isCustomFormat;
                labelXCustomNumericFormat.Visible = isCustomFormat;

                textBoxXNumericPrecision.Visible = !isCustomFormat;
                labelXPrecision.Visible = !isCustomFormat;

                ShowNumericPreview();
            }
            catch (SoapException se)
            {
                CommonFunctions.ShowSoapError(se);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows the pattern box and its label only while the custom entry is selected, then
        /// refreshes the preview.
        /// </summary>
        private void comboBoxExFormatDateTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                textBoxXCustomFormatDateTime.Visible = comboBoxExFormatDateTime.SelectedItem.ToString() == ResourceManager.GetGlobalResourceObject("DateFormats_CustomFormat", System.Globalization.CultureInfo.CurrentCulture);
                labelXDateTimeFormat.Visible = textBoxXCustomFormatDateTime.Visible;

                ShowDateTimePreview();
            }
            catch (SoapException se)
            {
                CommonFunctions.ShowSoapError(se);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// When the dialog becomes hidden, activation and keyboard focus are handed back to the
        /// template's owner document and its active window.
        /// </summary>
        private void FormatTag_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                if (!Visible)
                {
                    _templateMetadata.OwnerDocument.Activate();
                    _templateMetadata.OwnerDocument.ActiveWindow.SetFocus();
                }
            }
            catch (SoapException se)
            {
                CommonFunctions.ShowSoapError(se);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + System.Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Container for non-control components such as the tab items created with it in
        /// InitializeComponent; it is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The preview fields are LabelX controls despite their textBox names, so the previews are
        /// display-only text.
        /// </summary>
        private DevComponents.DotNetBar.LabelX textBoxXPreviewString;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX textBoxXPreviewNumeric;
        private DevComponents.DotNetBar.LabelX labelNumericPreview;
        /// <summary>
        /// Plain TextBox for the precision. Its TextChanged handler is wired in
        /// InitializeComponent.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxXNumericPrecision;
        private DevComponents.DotNetBar.LabelX labelNumericPrecision;
        private DevComponents.DotNetBar.LabelX labelXNumericFormat;
        private DevComponents.DotNetBar.LabelX textBoxXPreviewDateTime;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.DotNetBar.LabelX labelX7;
        /// <summary>
        /// Holds the string, numeric and date/time pages. Code switches between them through
        /// SelectedTab, because the tab strip is hidden.
        /// </summary>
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
        /// <summary>
        /// All three combos use the DropDownList style, so their Text always equals one of the
        /// listed captions.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxExFormatString;
        private System.Windows.Forms.ComboBox comboBoxExFormatNumeric;
        private System.Windows.Forms.ComboBox comboBoxExFormatDateTime;

        /// <summary>
        /// Disposes the component container, then lets the base dialog release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates and lays out the controls, applies the localized resources and hides the tab
        /// strip. It also wires the combo SelectedIndexChanged, text box TextChanged and dialog
        /// VisibleChanged handlers. The constructor calls it before filling any combo, so the
        /// handlers are attached when the first selections are made.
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
            this.HeaderPictureBox.Image = global::Lormevik.DocGen.Office.Properties.Resources.Format_Tag_32;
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
            this.BannerPictureBox.BackgroundImage = global::Lormevik.DocGen.Office.Properties.Resources.Ribbon_57x395;
            resources.ApplyResources(this.BannerPictureBox, "BannerPictureBox");
            // 
            // labelX9
            // 
            resources.ApplyResources(this.labelX9, "labelX9");
            this.labelX9.Name = "labelX9";
            this.labelX9.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // labelX6
            // 
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.Name = "labelX6";
            this.labelX6.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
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
            this.labelX13.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // labelX7
            // 
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.Name = "labelX7";
            this.labelX7.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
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
            this.TabControlMain.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.TabControlMain.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.TabControlMain.Tabs.Add(this.tabItemString);
            this.TabControlMain.Tabs.Add(this.tabItemNumeric);
            this.TabControlMain.Tabs.Add(this.tabItemDateTime);
            this.TabControlMain.TabsVisible = false;
            // 
            // tabControlPanelString
            // 
            this.tabControlPanelString.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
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
            this.labelXPrecision.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // labelXCustomNumericFormat
            // 
            resources.ApplyResources(this.labelXCustomNumericFormat, "labelXCustomNumericFormat");
            this.labelXCustomNumericFormat.Name = "labelXCustomNumericFormat";
            this.labelXCustomNumericFormat.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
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
            this.labelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            this.labelX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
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
            this.labelXDateTimeFormat.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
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
