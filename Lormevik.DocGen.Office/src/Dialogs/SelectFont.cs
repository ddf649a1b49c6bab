/*
 * Backs a dialog that edits a conditional font (family, size, fore and back colour, and add or
 * remove choices for underline, bold and italic) together with paragraph settings (line spacing,
 * spacing before and after, keep with next, keep lines together, page break before). The
 * constructors fill the controls from stored settings, and the ConditionalFont and ParagraphStyle
 * properties read the controls back into new objects, so callers read those properties after the
 * dialog closes. Each font control's change handler re-renders labelPreview through Preview, while
 * each paragraph check box only enables its own panel. Spacing values are held in twips by the
 * style objects and shown in points, converted at a fixed factor of 20.
 */
using System;
using System.Windows.Forms;
using Lormevik.DocGen.Contracts;
using Lormevik.SystemFramework.Exceptions;
using Lormevik.Generation.Common;
using System.Web.Services.Protocols;
using System.Collections;
using System.Globalization;
using Lormevik.DocGen.Office.Properties;
using Lormevik.DocGen.Dialogs;
using DevComponents.DotNetBar;
using System.Drawing;

namespace Lormevik.DocGen.Office.Dialogs
{
    public partial class SelectFont : DialogParent
    {
        /// <summary>
        /// Leaves every control at its designer default: all check boxes cleared, so their editors
        /// stay disabled, and each Add radio button selected.
        /// </summary>
        public SelectFont()
        {
            LoadDialog();
        }

        /// <summary>
        /// Fills the controls from stored settings; paragraphStyle may be null, in which case the
        /// paragraph tab keeps its defaults, but conditionalFont is read without a null check.
        /// </summary>
        public SelectFont(ConditionalFont conditionalFont, ParagraphStyle paragraphStyle)
        {
            LoadDialog();

            // Setting these check boxes raises their CheckedChanged handlers, which enable the
            // matching editors and call Preview; Preview returns early until both a font and a
            // size can be read.
            checkBoxFont.Checked = conditionalFont.FontChecked;
            checkBoxSize.Checked = conditionalFont.SizeChecked;
            checkBoxForeColour.Checked = conditionalFont.ForeColourChecked;
            checkBoxBackColour.Checked = conditionalFont.BackColourChecked;
            checkBoxUnderline.Checked = conditionalFont.UnderlineChecked;
            checkBoxBold.Checked = conditionalFont.BoldChecked;
            checkBoxItalic.Checked = conditionalFont.ItalicChecked;
            // The font combo only holds the family names added by LoadFonts, so this must follow
            // LoadDialog; the size is written as text because that combo also accepts typed sizes.
            comboBoxFont.SelectedItem = conditionalFont.SelectedFont;
            comboBoxSize.Text = conditionalFont.SelectedSize.ToString();
            // Fore colour round-trips as an ARGB integer, the same form the ConditionalFont getter
            // writes with ToArgb.
            foreColourPickerButton.SelectedColor = Color.FromArgb(conditionalFont.SelectedForeColour);
            // Back colour is stored as a colour name and read with Color.FromName, mirroring the
            // getter's use of Color.Name; a null name leaves the picker at its default.
            if (conditionalFont.SelectedBackColour != null)
            {
                backColourPickerButton.SelectedColor = Color.FromName(conditionalFont.SelectedBackColour);
            }
            // Add and Remove share a panel, so checking one clears the other; clearing Add raises
            // its CheckedChanged handler, which refreshes the preview.
            if (conditionalFont.ApplyUnderline)
            {
                radioButtonUnderlineAdd.Checked = true;
            }
            else
            {
                radioButtonUnderlineRemove.Checked = true;
            }
            if (conditionalFont.ApplyBold)
            {
                radioButtonBoldAdd.Checked = true;
            }
            else
            {
                radioButtonBoldRemove.Checked = true;
            }
            if (conditionalFont.ApplyItalic)
            {
                radioButtonItalicAdd.Checked = true;
            }
            else
            {
                radioButtonItalicRemove.Checked = true;
            }

            // Setting these check boxes enables the matching panels through their CheckedChanged
            // handlers; unlike the font check boxes they do not touch the preview.
            if (paragraphStyle != null)
            {
                KeepLinesTogetherCheckBox.Checked = paragraphStyle.KeepLinesTogetherChecked;
                KeepWithNextCheckBox.Checked = paragraphStyle.KeepWithNextChecked;
                PageBreakBeforeCheckBox.Checked = paragraphStyle.PageBreakBeforeChecked;
                LineSpacingCheckBox.Checked = paragraphStyle.LineSpacingChecked;

                if (paragraphStyle.KeepWithNext)
                {
                    AddWithNextRadioButton.Checked = true;
                }
                else
                {
                    RemoveWithNextRadioButton.Checked = true;
                }

                if (paragraphStyle.KeepLinesTogether)
                {
                    AddKeepLinesRadioButton.Checked = true;
                }
                else
                {
                    RemoveKeepLinesRadioButton.Checked = true;
                }

                if (paragraphStyle.PageBreakBefore)
                {
                    AddPageBreakRadioButton.Checked = true;
                }
                else
                {
                    RemovePageBreakRadioButton.Checked = true;
                }

                // Selects by the bound Value column, so the stored LineSpacing must be one of 240,
                // 360 or 480 for a row to match.
                LineSpacingComboBox.SelectedValue = paragraphStyle.LineSpacing;
                // Stored spacing is in twips; dividing by 20 gives points, for example 240 twips
                // becomes 12. Both up-downs have a designer Maximum of 50, and NumericUpDown.Value
                // throws ArgumentOutOfRangeException outside its range, so stored values must lie
                // between 0 and 1000 twips.
                PointsAfterUpDown.Value = Convert.ToDecimal(ConvertFromTwips(paragraphStyle.PointsAfter));
                PointsBeforeUpDown.Value = Convert.ToDecimal(ConvertFromTwips(paragraphStyle.PointsBefore));
            }
        }

        /// <summary>
        /// Shared by both constructors: InitializeComponent has to run first because the loaders
        /// below fill controls it creates, and the lists must be filled before the constructor
        /// selects values in them.
        /// </summary>
        private void LoadDialog()
        {
            InitializeComponent();

            BannerPictureBox.Visible = false;

            LoadHighlightColours();
            LoadFonts();
            LoadLineSpacing();
        }

        #region Methods

        /// <summary>
        /// Loads the highlight colours
        /// </summary>
        private void LoadHighlightColours()
        {
            // Replaces the back colour picker's standard palette with a single row of fourteen
            // named colours; because each is a named Color, its Name can be turned back into the
            // same colour by Color.FromName in the constructor.
            backColourPickerButton.CustomStandardColors = new ColorItem[][]  { 
                                  new ColorItem[] { 
                                      new ColorItem("", "", Color.Yellow),
                                      new ColorItem("", "", Color.Green),
                                      new ColorItem("", "", Color.Cyan),
                                      new ColorItem("", "", Color.Magenta),
                                      new ColorItem("", "", Color.Blue),
                                      new ColorItem("", "", Color.Red),
                                      new ColorItem("", "", Color.DarkBlue),
                                      new ColorItem("", "", Color.DarkCyan),
                                      new ColorItem("", "", Color.DarkGreen),
                                      new ColorItem("", "", Color.DarkMagenta),
                                      new ColorItem("", "", Color.DarkRed),
                                      new ColorItem("", "", Color.DarkGray),
                                      new ColorItem("", "", Color.LightGray),
                                      new ColorItem("", "", Color.Black)
                                  } 
                              };
            // With theme colours and the more-colours option turned off, the picker's menu is
            // limited to the palette above.
            backColourPickerButton.DisplayThemeColors = false;
            backColourPickerButton.DisplayMoreColors = false;
        }

        /// <summary>
        /// Loads the installed fonts
        /// </summary>
        private void LoadFonts()
        {
            // Adds each installed family name as a plain string, in the order FontFamily.Families
            // returns them; the ConditionalFont getter relies on the items being strings when it
            // casts with as string.
            foreach (FontFamily fontFamily in FontFamily.Families)
            {
                comboBoxFont.Items.Add(fontFamily.Name);
            }
        }

        /// <summary>
        /// Loads the line spacings
        /// </summary>
        private void LoadLineSpacing()
        {
            // Maps display text to a line spacing value; 480 is twice 240 and 360 is one and a
            // half times it, matching the three labels.
            Hashtable ht = new Hashtable();
            ht.Add(SingleSpacing, 240);
            ht.Add(DoubleSpacing, 480);
            ht.Add(HalfSpacing, 360);

            // A Hashtable enumerates its DictionaryEntry items in its own order, not insertion
            // order, and Sorted = false keeps that order, so index 0 is whichever entry the table
            // yields first.
            LineSpacingComboBox.DataSource = new BindingSource(ht, null);
            LineSpacingComboBox.Sorted = false;
            // The members name the DictionaryEntry Key and Value properties, so SelectedValue
            // returns the integer that the ParagraphStyle getter converts with Convert.ToInt32.
            LineSpacingComboBox.DisplayMember = "Key";
            LineSpacingComboBox.ValueMember = "Value"; 
            LineSpacingComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Converts the points to twips
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private float ConvertToTwips(float val)
        {
            // Points to twips at 20 twips per point: 6 points becomes 120.
            return val * 20;
        }

        /// <summary>
        /// Converts from twips to points
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private float ConvertFromTwips(float val)
        {
            // Inverse of ConvertToTwips: 360 twips becomes 18 points.
            return val / 20;
        }

        /// <summary>
        /// Previews the new font that has been configured
        /// </summary>
        private void Preview()
        {
            // Get the font and size
            object fontObject = GetComboxBoxValue(comboBoxFont);
            // Both values go through GetComboxBoxValue, so an empty combo yields null and stops
            // the preview below.
            object sizeObject = GetComboxBoxValue(comboBoxSize);

            // Returns without changing the label when no font is chosen, no size is present, or
            // the size is zero or negative; the negated comparison also rejects NaN. Font and size
            // come from the combos whether or not their check boxes are ticked.
            if (fontObject == null || sizeObject == null || !((float)Convert.ToDouble(sizeObject) > 0))
                return;

            // Get the font style
            FontStyle fontStyle = FontStyle.Regular;
            // A style is added only when its check box is ticked and Add is chosen; with Remove
            // chosen or the box cleared it stays out, so the preview shows that style as Regular.
            if (checkBoxUnderline.Checked)
            {
                if (radioButtonUnderlineAdd.Checked)
                    fontStyle = fontStyle | FontStyle.Underline;
            }
            if (checkBoxBold.Checked)
            {
                if (radioButtonBoldAdd.Checked)
                {
                    fontStyle = fontStyle | FontStyle.Bold;
                }
            }
            if (checkBoxItalic.Checked)
            {
                if (radioButtonItalicAdd.Checked)
                {
                    fontStyle = fontStyle | FontStyle.Italic;
                }
            }

            // Create the new font
            Font font = new Font(fontObject.ToString(), (float)Convert.ToDouble(sizeObject), fontStyle);
            // Each call builds a new Font and assigns it to the label.
            labelPreview.Font = font;

            // Set the font colour
            if (checkBoxForeColour.Checked)
            {
                // The picker's colour is shown only while its check box is ticked; otherwise the
                // label reverts to black text here and, below, to a white fill.
                labelPreview.ForeColor = foreColourPickerButton.SelectedColor;
            }
            else
            {
                labelPreview.ForeColor = Color.Black;
            }

            // Set the fill colour
            if (checkBoxBackColour.Checked)
            {
                labelPreview.BackColor = backColourPickerButton.SelectedColor;
            }
            else
            {
                labelPreview.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Returns the value from the combo box
        /// </summary>
        /// <param name="comboBox"></param>
        /// <returns></returns>
        private object GetComboxBoxValue(ComboBox comboBox)
        {
            // Prefers the selected list item and falls back to the typed text, so a size such as
            // 13 that is not in the list is still returned; an empty string is turned into null so
            // callers test a single case.
            object result = comboBox.SelectedItem;
            if (result == null)
            {
                result = comboBox.Text;
            }

            if (result != null)
            {
                if (string.IsNullOrEmpty(result.ToString()))
                {
                    result = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Selects a colour
        /// </summary>
        /// <param name="currentColor"></param>
        /// <param name="solidColorOnly"></param>
        private System.Drawing.Color SelectColor(System.Drawing.Color currentColor, bool solidColorOnly)
        {
            System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
            colorDialog.AllowFullOpen = false;
            colorDialog.ShowHelp = true;

            colorDialog.Color = currentColor;
            colorDialog.SolidColorOnly = solidColorOnly;

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                return colorDialog.Color;
            }
            else
            {
                return currentColor;
            }
        }

        #endregion

        /// <summary>
        /// Shows the tab whose Name equals the clicked sidebar button's Tag, FontTabItem or
        /// ParagraphTabItem; the tab strip is hidden because TabsVisible is false, so the sidebar
        /// drives page selection.
        /// </summary>
        private void SidebarButton_Click(object sender, EventArgs e)
        {
            try
            {
                // All sidebar buttons are unchecked before the sender is tested, so a sender that
                // is not a ButtonItem returns with none of them checked.
                OfficeExtension.UncheckButtons(SideBar);

                ButtonItem buttonItem = (sender as ButtonItem);
                if (buttonItem == null)
                {
                    return;
                }

                buttonItem.Checked = true;
                foreach (TabItem item in TabControlBuilders.Tabs)
                {
                    // Tag is read with ToString without a null check, so every ButtonItem wired to
                    // this handler needs a Tag.
                    if (item.Name == buttonItem.Tag.ToString())
                    {
                        TabControlBuilders.SelectedTab = item;
                        break;
                    }
                }
            }
            catch (SoapException soapException)
            {
                // Each exception family gets its own error title and a localised prefix from the
                // global resources, followed by the exception message; any other exception is
                // reported with the system exception title and text.
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException lormevikBusinessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + lormevikBusinessException.Message);
            }
            catch (LormevikSystemException lormevikSystemException)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + lormevikSystemException.Message);
            }
            catch (LormevikValidationException lormevikValidationException)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + lormevikValidationException.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        #region Properties

        /// <summary>
        /// Builds a new ConditionalFont from the controls on every read, so changes made after a
        /// read do not reach an object returned earlier.
        /// </summary>
        public ConditionalFont ConditionalFont
        {
            get
            {
                return new ConditionalFont
                {
                    FontChecked = checkBoxFont.Checked,
                    SizeChecked = checkBoxSize.Checked,
                    ForeColourChecked = checkBoxForeColour.Checked,
                    BackColourChecked = checkBoxBackColour.Checked,
                    UnderlineChecked = checkBoxUnderline.Checked,
                    BoldChecked = checkBoxBold.Checked,
                    ItalicChecked = checkBoxItalic.Checked,
                    SelectedFont = GetComboxBoxValue(comboBoxFont) as string,
                    SelectedSize = (float)Convert.ToDouble(GetComboxBoxValue(comboBoxSize)),
                    SelectedForeColour = foreColourPickerButton.SelectedColor.ToArgb(),
                    SelectedBackColour = backColourPickerButton.SelectedColor.Name,
                    ApplyUnderline = radioButtonUnderlineAdd.Checked,
                    ApplyBold = radioButtonBoldAdd.Checked,
                    ApplyItalic = radioButtonItalicAdd.Checked
                };
            }
        }

        /// <summary>
        /// Builds a new ParagraphStyle on every read, converting the up-down points back to twips,
        /// for example 12 points becomes 240.
        /// </summary>
        public ParagraphStyle ParagraphStyle
        {
            get 
            {
                return new ParagraphStyle
                {
                    LineSpacingChecked = LineSpacingCheckBox.Checked,
                    KeepLinesTogetherChecked = KeepLinesTogetherCheckBox.Checked,
                    KeepWithNextChecked = KeepWithNextCheckBox.Checked,
                    PageBreakBeforeChecked = PageBreakBeforeCheckBox.Checked,
                    LineSpacing = Convert.ToInt32(LineSpacingComboBox.SelectedValue),
                    KeepLinesTogether = AddKeepLinesRadioButton.Checked,
                    KeepWithNext = AddWithNextRadioButton.Checked,
                    PageBreakBefore = AddPageBreakRadioButton.Checked,
                    PointsAfter = ConvertToTwips((float)PointsAfterUpDown.Value),
                    PointsBefore = ConvertToTwips((float)PointsBeforeUpDown.Value)
                };
            }
        }

        #endregion

        #region Constants

        /// <summary>
        /// These texts are both the keys in LoadLineSpacing's table and the labels shown in the
        /// line spacing combo.
        /// </summary>
        public const string SingleSpacing = "Single";
        public const string HalfSpacing = "1.5 lines";
        public const string DoubleSpacing = "Double";

        #endregion

        #region Events

        /// <summary>
        /// Each font control's change handler ends in Preview, so the label follows every edit on
        /// the font tab.
        /// </summary>
        private void foreColourPickerButton_SelectedColorChanged(object sender, EventArgs e)
        {
            Preview();
        }

        private void backColourPickerButton_SelectedColorChanged(object sender, EventArgs e)
        {
            Preview();
        }

        /// <summary>
        /// The check box gates its Add and Remove panel; Preview also reads the check box, so
        /// clearing it drops the style from the label even though the radio selection is kept.
        /// </summary>
        private void checkBoxUnderline_CheckedChanged(object sender, EventArgs e)
        {
            panelUnderline.Enabled = checkBoxUnderline.Checked;
            Preview();
        }

        private void checkBoxBold_CheckedChanged(object sender, EventArgs e)
        {
            panelBold.Enabled = checkBoxBold.Checked;
            Preview();
        }

        private void checkBoxItalic_CheckedChanged(object sender, EventArgs e)
        {
            panelItalic.Enabled = checkBoxItalic.Checked;
            Preview();
        }

        private void checkBoxFont_CheckedChanged(object sender, EventArgs e)
        {
            comboBoxFont.Enabled = checkBoxFont.Checked;
            Preview();
        }

        private void checkBoxSize_CheckedChanged(object sender, EventArgs e)
        {
            comboBoxSize.Enabled = checkBoxSize.Checked;
            Preview();
        }

        private void checkBoxForeColour_CheckedChanged(object sender, EventArgs e)
        {
            foreColourPickerButton.Enabled = checkBoxForeColour.Checked;
            Preview();
        }

        private void checkBoxBackColour_CheckedChanged(object sender, EventArgs e)
        {
            backColourPickerButton.Enabled = checkBoxBackColour.Checked;
            Preview();
        }

        /// <summary>
        /// Keeps only text that parses, in the current culture, as a number below 100 by dropping
        /// the last character; setting Text raises this handler again, so trimming repeats until
        /// the text parses or is empty. For example 1a2 becomes 1a and then 1, and 150 becomes 15.
        /// </summary>
        private void comboBoxSize_TextChanged(object sender, EventArgs e)
        {
            string result = comboBoxSize.Text;
            if (string.IsNullOrEmpty(result))
                return;

            double dblResult;
            if (double.TryParse(result, out dblResult) == false)
            {
                comboBoxSize.Text = result.Substring(0, result.Length - 1);
            }
            else
            {
                if (dblResult >= 100)
                {
                    comboBoxSize.Text = result.Substring(0, result.Length - 1);
                }
            }
            Preview();
        }

        private void comboBoxFont_SelectedValueChanged(object sender, EventArgs e)
        {
            Preview();
        }

        private void comboBoxSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            Preview();
        }

        /// <summary>
        /// Only the Add buttons are wired; since Add and Remove are exclusive, choosing Remove
        /// clears Add and still reaches this handler.
        /// </summary>
        private void radioButtonUnderlineAdd_CheckedChanged(object sender, EventArgs e)
        {
            Preview();
        }

        private void radioButtonBoldAdd_CheckedChanged(object sender, EventArgs e)
        {
            Preview();
        }

        private void radioButtonItalicAdd_CheckedChanged(object sender, EventArgs e)
        {
            Preview();
        }

        /// <summary>
        /// Paragraph check boxes only enable their panels; nothing on the paragraph tab feeds the
        /// preview.
        /// </summary>
        private void LineSpacingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            LineSpacingPanel.Enabled = LineSpacingCheckBox.Checked;
        }

        private void KeepWithNextCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            WithNextPanel.Enabled = KeepWithNextCheckBox.Checked;
        }

        private void KeepLinesTogetherCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            LinesTogetherPanel.Enabled = KeepLinesTogetherCheckBox.Checked;
        }

        private void PageBreakBeforeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            PageBreakPanel.Enabled = PageBreakBeforeCheckBox.Checked;
        }

        #endregion
    }
}
