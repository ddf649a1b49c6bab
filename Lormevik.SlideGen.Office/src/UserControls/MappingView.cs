/*
 * Lets the user map each destination field to a source tag, using a table where every destination
 * field gets one row of four controls. Column 0 shows the field's display name, column 1 is a
 * bordered label holding the mapped tag (Text is its display name, Tag its key), column 2 is a
 * link that opens the SelectTag dialog, and column 3 is an image that clears the mapping.
 * Initialize sorts both field arrays by display name and builds the rows, and GetLinkedFields and
 * SetLinkedFields read or write the column-1 labels. Each column-1 label is named field id + "_" +
 * row index; both methods recover the field id by cutting at the last underscore.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Lormevik.Generation.Common;
using Lormevik.SlideGen.Contracts;
using static Lormevik.SlideGen.Contracts.TemplatePropertiesDefinition.StorageElement.FieldMappingElement;
using Lormevik.SlideGen.Office.Dialogs;
using Lormevik.SlideGen.Office.Properties;
using Lormevik.SystemFramework.Exceptions;

namespace Lormevik.SlideGen.Office.UserControls
{
    public partial class MappingView : UserControl
    {
        public MappingView()
        {
            // Builds a split container with a fixed header label in the first panel and
            // InputFieldTable, which this class fills with rows, in the second.
            InitializeComponent();
        }

        /// <summary>
        /// Passed to the SelectTag dialog and searched by FindTagDisplayName as a fallback source
        /// of tag friendly names.
        /// </summary>
        private TemplateMetadata _templateMetadata;
        /// <summary>
        /// Each entry is read as [0] field id, [1] display name, [2] type string; the type string
        /// is checked against the chosen tag's type in linkButton_Click.
        /// </summary>
        private string[][] _destinationFields;
        /// <summary>
        /// Each entry is read as [0] tag name, [1] display name; FindTagDisplayName searches it
        /// before the template's data sources.
        /// </summary>
        private string[][] _sourceFields;

        /// <summary>
        /// Empties the table so it can be rebuilt; Initialize does not do this itself, so calling
        /// it twice without Clear appends a second set of rows.
        /// </summary>
        public void Clear()
        {
            InputFieldTable.Controls.Clear();
            // Resetting RowCount matters because CreateListFields places each new row at the
            // current RowCount and bakes that index into control names.
            InputFieldTable.RowCount = 0;
        }

        /// <summary>
        /// Must run before any other public method: it stores the fields and metadata that the
        /// lookups and click handlers use, then builds the rows.
        /// </summary>
        public void Initialize(TemplateMetadata templateMetadata, string[][] destinationFields, string[][] sourceFields)
        {
            // Sorting happens in place, so the caller's arrays are reordered too; duplicate or
            // null display names make SortedList.Add throw, and nothing here catches that.
            _sourceFields = SortListFields(sourceFields);
            _destinationFields = SortListFields(destinationFields);
            _templateMetadata = templateMetadata;
            // Rows are created in the sorted order, so the table lists destination fields
            // alphabetically by display name.
            CreateListFields();
        }

        /// <summary>
        /// Builds one FieldElement per mapped row, with To as the destination field id and From as
        /// the chosen tag key; rows with no mapping are left out.
        /// </summary>
        public List<FieldElement> GetLinkedFields()
        {
            var tagNames = new List<FieldElement>();
            try
            {
                foreach (var control in InputFieldTable.Controls)
                {
                    // Column 0 also holds LabelX controls (the field names), so the column check
                    // is what restricts this to mapping labels.
                    if (control is LabelX && InputFieldTable.GetColumn((Control) control) == 1)
                    {
                        var label = control as LabelX;
                        // An empty Text marks an unmapped row; skipping it also avoids reading the
                        // null Tag that clearButton_Click leaves behind.
                        if (label.Text != string.Empty)
                        {
                            var fieldElement = new FieldElement();
                            // Example: a label named "Due_Date_4" yields To = "Due_Date", since
                            // only the part after the last underscore is the row suffix.
                            fieldElement.To = ((Control) label).Name.Substring(0, ((Control) label).Name.LastIndexOf('_'));
                            fieldElement.From = ((Control) label).Tag.ToString();
                            tagNames.Add(fieldElement);
                        }
                    }
                }
            }
            catch (SoapException se)
            {
                // Errors are shown to the user and not rethrown, which is the same pattern used by
                // every method with a try block in this class.
                CommonFunctions.ShowSoapError(se);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) +
                                          Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) +
                                          Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                // Any other exception is reported with the system-error text.
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
            // If an exception stopped the loop, the list returned holds only the elements
            // collected before it.
            return tagNames;
        }

        
        /// <summary>
        /// Writes saved mappings back into the column-1 labels, matching each label's field id
        /// against FieldElement.To; labels with no matching element keep their current text and
        /// tag.
        /// </summary>
        public void SetLinkedFields(List<FieldElement> fieldElements)
        {
            try
            {
                foreach (var control in InputFieldTable.Controls)
                {
                    if (control is LabelX && InputFieldTable.GetColumn((Control) control) == 1)
                    {
                        var label = control as LabelX;
                        for (int i = 0; i < fieldElements.Count; i++)
                        {
                            // The field id is recovered the same way as in GetLinkedFields, so
                            // both methods rely on the name format set in CreateListFields.
                            if (fieldElements[i].To == ((Control) label).Name.Substring(0, ((Control) label).Name.LastIndexOf('_')))
                            {
                                ((Control) label).Text = FindTagDisplayName(fieldElements[i].From);
                                ((Control) label).Tag = fieldElements[i].From;
                                // Only the first element with a matching To is applied to each
                                // label.
                                break;
                            }
                        }
                    }
                }
            }
            catch (SoapException se)
            {
                CommonFunctions.ShowSoapError(se);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) +
                                          Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) +
                                          Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Orders rows by display name (index 1) using SortedList's default key comparer, e.g.
        /// [["b","Beta"],["a","Alpha"]] becomes [["a","Alpha"],["b","Beta"]].
        /// </summary>
        private string[][] SortListFields(string[][] fields)
        {
            var sorting = new SortedList();
            foreach (var field in fields)
            {
                // Keys must be unique and non-null; a repeated display name makes Add throw
                // ArgumentException.
                sorting.Add(field[1], field);
            }
            // The sorted rows are copied back into the same array, so the returned array is the
            // input array, now reordered.
            sorting.Values.CopyTo(fields, 0);

            return fields;
        }

        /// <summary>
        /// Turns a tag key into the text shown in a mapping label, trying the source fields first
        /// and then each template data source's tags.
        /// </summary>
        private string FindTagDisplayName(string tagName)
        {
            foreach (var field in _sourceFields)
            {
                if (field[0] == tagName)
                {
                    return field[1];
                }
            }
            // Reached only when no source field has this tag name; the first data source
            // containing a tag with that Name wins.
            foreach (var datasource in _templateMetadata.Properties.DataSourcesDefinition.DataSources)
            {
                var tags = datasource.Tags;
                var tag = tags.FirstOrDefault(tag1 => tag1.Name == tagName);
                if (tag != null)
                {
                    return tag.FriendlyName;
                }
            }
            // An unresolved tag gives SetLinkedFields empty label text, so GetLinkedFields will
            // then treat that row as unmapped.
            return string.Empty;
        }

        /// <summary>
        /// Adds one table row per destination field; each row's index comes from RowCount, which
        /// goes up only after all four controls are placed.
        /// </summary>
        private void CreateListFields()
        {
            try
            {
                foreach (var field in _destinationFields)
                {
                    var label = new LabelX();
                    label.Text = field[1];
                    // The column-0 label gets the bare field id; only the column-1 label carries
                    // the row suffix.
                    label.Name = field[0];
                    label.AutoSize = true;
                    label.PaddingTop = 9;
                    label.Anchor = AnchorStyles.Top;
                    label.TextAlignment = StringAlignment.Near;
                    label.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
                    label.TextLineAlignment = StringAlignment.Near;
                    InputFieldTable.SetColumn(label, 0);
                    // For the first field RowCount is 0, so the row index and the name suffix
                    // below start at 0.
                    InputFieldTable.SetRow(label, InputFieldTable.RowCount);
                    InputFieldTable.Controls.Add(label);

                    var textLabel = new LabelX();
                    textLabel.Text = string.Empty;
                    textLabel.Size = new Size(154, 30);
                    // Example: a field "Title" placed third gets row 2 and the name "Title_2",
                    // which the read and write methods cut back to "Title".
                    textLabel.Name = field[0] + "_" + InputFieldTable.RowCount;
                    // An empty Tag matches the empty Text; GetLinkedFields reads Tag only when
                    // Text is non-empty.
                    textLabel.Tag = string.Empty;
                    textLabel.TextAlignment = StringAlignment.Center;
                    textLabel.TextLineAlignment = StringAlignment.Near;
                    textLabel.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
                    textLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
                    InputFieldTable.SetColumn(textLabel, 1);
                    InputFieldTable.SetRow(textLabel, InputFieldTable.RowCount);
                    InputFieldTable.Controls.Add(textLabel);

                    // The click handler finds its row through the table cell this link sits in, so
                    // the link does not carry the field itself.
                    var linkLabel = new LinkLabel();
                    linkLabel.Text = ResourceManager.GetGlobalResourceObject("Label_SelectTag", System.Globalization.CultureInfo.CurrentCulture);
                    linkLabel.Click += linkButton_Click;
                    linkLabel.Width = 60;
                    linkLabel.LinkColor = Color.FromArgb(192, 64, 0);
                    InputFieldTable.SetColumn(linkLabel, 2);
                    InputFieldTable.SetRow(linkLabel, InputFieldTable.RowCount);
                    InputFieldTable.Controls.Add(linkLabel);

                    // Clicking this image clears the column-1 label in the same row; each row
                    // creates its own ToolTip for it.
                    var linkImage = new PictureBox();
                    linkImage.Image = Resources.DeleteTag_16;
                    linkImage.Cursor = Cursors.Hand;
                    linkImage.Click += clearButton_Click;
                    var toolTip = new ToolTip();
                    toolTip.SetToolTip(linkImage, ResourceManager.GetGlobalResourceObject("Label_Clear", System.Globalization.CultureInfo.CurrentCulture));

                    InputFieldTable.SetColumn(linkImage, 3);
                    InputFieldTable.SetRow(linkImage, InputFieldTable.RowCount);
                    InputFieldTable.Controls.Add(linkImage);

                    // Incremented after the four SetRow calls so all controls of one field share
                    // the same row index.
                    InputFieldTable.RowCount++;
                    // These rows are still created and counted, only hidden, so they keep their
                    // row index and are still read by GetLinkedFields if they have text.
                    if (field[1] == "Content Type")
                    {
                        label.Visible = false;
                        textLabel.Visible = false;
                        linkLabel.Visible = false;
                        linkImage.Visible = false;
                    }
                    if (field[1] == "Document")
                    {
                        label.Visible = false;
                        textLabel.Visible = false;
                        linkLabel.Visible = false;
                        linkImage.Visible = false;
                    }
                }
            }
            catch (SoapException se)
            {
                CommonFunctions.ShowSoapError(se);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) +
                                          Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) +
                                          Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Finds the clicked image's row and empties the mapping label in column 1 of that row.
        /// </summary>
        private void clearButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The row comes from the sender's cell position, so this works for any row without
                // per-row state.
                var row = InputFieldTable.GetRow(sender as PictureBox);
                var fieldLabel = InputFieldTable.GetControlFromPosition(1, row);
                (fieldLabel as LabelX).Text = string.Empty;
                (fieldLabel as LabelX).Tag = null;
            }
            catch (SoapException se)
            {
                CommonFunctions.ShowSoapError(se);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) +
                                          Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) +
                                          Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Lets the user pick a tag for the clicked row and stores it in that row's mapping label,
        /// but only if its type fits the destination field's type.
        /// </summary>
        private void linkButton_Click(object sender, EventArgs e)
        {
            try
            {
                using (var dialog = new SelectTag(_templateMetadata))
                {
                    // Tags are loaded before the dialog is shown, so its list is filled when it
                    // opens.
                    dialog.LoadTags();
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        var row = InputFieldTable.GetRow(sender as LinkLabel);
                        var fieldLabel = InputFieldTable.GetControlFromPosition(1, row);
                        // Strips the row suffix from the mapping label's name to find the
                        // destination field entry, whose index 2 holds its type.
                        var field = _destinationFields.FirstOrDefault(field1 => field1[0] == fieldLabel.Name.Substring(0, fieldLabel.Name.LastIndexOf("_")));

                        // TagTypes is indexed by the chosen tag's key; if either it or the field
                        // lookup yields null, the label is left unchanged.
                        var fieldType = dialog.TagTypes[dialog.SelectedTag.Key];

                        if (fieldType != null && field != null)
                        {
                            var sourFieldType = Tools.GetXMLDataType(fieldType.ToString());
                            var destFieldType = Tools.GetXMLDataType(field[2]);

                            var sourType = Type.GetType(sourFieldType);
                            var destType = Type.GetType(destFieldType);

                            // int and decimal may map to each other in either direction; every
                            // other pair of types has to match exactly.
                            if (!(destType == typeof(decimal) && sourType == typeof(int)) &&
                                !(destType == typeof(int) && sourType == typeof(decimal)))
                            {
                                // Type.GetType returns null for names it cannot resolve, so if
                                // either type cannot be resolved the mapping is accepted without a
                                // check.
                                if (sourType != null && destType != null && sourType.FullName != destType.FullName)
                                {
                                    // The exception is caught by this method's own handler and
                                    // shown as a validation error, and the label is left as it
                                    // was.
                                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidMappedType",
                                                                                                            System.Globalization.CultureInfo.CurrentCulture) +
                                                                       dialog.SelectedTag.Value);
                                }
                            }

                            (fieldLabel as LabelX).Text = dialog.SelectedTag.Value;
                            (fieldLabel as LabelX).Tag = dialog.SelectedTag.Key;
                        }
                    }
                }
            }
            catch (SoapException se)
            {
                CommonFunctions.ShowSoapError(se);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) +
                                          Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) +
                                          Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Moves focus to the table whenever the pointer enters it, so input that goes to the
        /// focused control reaches the table.
        /// </summary>
        private void InputFieldTable_MouseEnter(object sender, EventArgs e)
        {
            InputFieldTable.Focus();
        }
    }
}
