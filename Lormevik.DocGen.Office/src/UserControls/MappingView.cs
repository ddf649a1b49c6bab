/*
 * Builds a grid in which each destination field gets one row, and lets the user link a source tag
 * to that field through a tag-picker dialog (with a type check) or unlink it. Initialize sorts
 * both field lists by display name, stores them with the template metadata and then lays out the
 * rows. Clear empties the grid and should run before a second Initialize; otherwise the new rows
 * are appended after the old ones, because row placement continues from RowCount. The mapping
 * lives only in the column-1 labels: their Name carries the destination field name plus a row
 * suffix, their Tag holds the source tag key, and their Text holds its display name.
 * GetLinkedFields reads those labels back into FieldElement pairs, and SetLinkedFields writes
 * saved pairs into them. Errors inside these operations are shown in a message and not rethrown.
 */
using DevComponents.DotNetBar;
using Lormevik.DocGen.Contracts;
using static Lormevik.DocGen.Contracts.TemplatePropertiesDefinition.StorageElement.FieldMappingElement;
using Lormevik.DocGen.Office.Dialogs;
using Lormevik.SystemFramework.Exceptions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Web.Services.Protocols;
using System.Windows.Forms;

namespace Lormevik.DocGen.Office.UserControls
{
	public partial class MappingView : UserControl
	{
		/// <summary>
		/// Kept for the tag-picker dialog and for the display-name fallback search over its data
		/// sources' tags.
		/// </summary>
		TemplateMetadata _templateMetadata;
		/// <summary>
		/// Each entry holds the field name at [0] and the display name at [1]. [2] is a type
		/// description that linkButton_Click converts with GetXMLDataType for the type check.
		/// </summary>
		string[][] _destinationFields;
		/// <summary>
		/// Same layout as the destination fields for [0] and [1]. Used only by FindTagDisplayName
		/// to turn a stored tag key back into its display name.
		/// </summary>
		string[][] _sourceFields;

		public MappingView()
		{
			InitializeComponent();
		}

		public void Clear()
		{
			// Resetting RowCount matters because CreateListFields uses it as the index of the next
			// row to fill.
			InputFieldTable.Controls.Clear();
			InputFieldTable.RowCount = 0;
		}

		public void Initialize(TemplateMetadata templateMetadata, string[][] destinationFields, string[][] sourceFields)
		{
			// Sorting happens here, outside any try block, so an exception from SortListFields
			// (for example, a duplicate display name) reaches the caller instead of being shown in
			// a message.
			_sourceFields = SortListFields(sourceFields);
			_destinationFields = SortListFields(destinationFields);

			_templateMetadata = templateMetadata;

			// Runs last so that the stored, sorted destination fields and the metadata are in
			// place before rows are built.
			CreateListFields();
		}

		public List<FieldElement> GetLinkedFields()
		{
			List<FieldElement> fieldElements = new List<FieldElement>();
			try
			{
				// Only column 1 holds the mapping labels. Column 0 also contains LabelX controls,
				// but those hold the field names and must be skipped.
				foreach (Control control in InputFieldTable.Controls)
				{
					if (control is LabelX && InputFieldTable.GetColumn(control) == 1)
					{
						LabelX fieldLabel = control as LabelX;
						// An empty Text marks an unmapped row, whether it was never set, was
						// cleared, or SetLinkedFields found no display name for its tag.
						if (fieldLabel.Text != string.Empty)
						{
							FieldElement fieldElement = new FieldElement();
							// Removes the "_row" suffix that CreateListFields appends. For
							// example, "Due_Date_4" becomes "Due_Date", because only the last
							// underscore is cut.
							fieldElement.To = fieldLabel.Name.Substring(0, fieldLabel.Name.LastIndexOf('_'));
							fieldElement.From = fieldLabel.Tag.ToString();
							fieldElements.Add(fieldElement);
						}
					}
				}
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException businessException)
			{
				CommonFunctions.ShowError("LormevikBusinessException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
			}
			catch (LormevikSystemException systemException)
			{
				CommonFunctions.ShowError("LormevikSystemException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
			}
			catch (LormevikValidationException validationException)
			{
				CommonFunctions.ShowError("LormevikValidationException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
			}
			catch (Exception exception)
			{
				CommonFunctions.ShowError("LormevikSystemException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
			}

			// If an exception is shown above, the pairs collected before it are still returned.
			return fieldElements;
		}

		public void SetLinkedFields(List<FieldElement> fieldElements)
		{
			try
			{
				foreach (Control control in InputFieldTable.Controls)
				{
					if (control is LabelX && InputFieldTable.GetColumn(control) == 1)
					{
						LabelX fieldLabel = control as LabelX;
						// Each label takes the first FieldElement whose To matches its stripped
						// name. Pairs whose To matches no row are ignored.
						for (int i = 0; i < fieldElements.Count; i++)
						{
							if (fieldElements[i].To == fieldLabel.Name.Substring(0, fieldLabel.Name.LastIndexOf('_')))
							{
								// If FindTagDisplayName returns an empty string, the label stays
								// looking unmapped, and GetLinkedFields will later drop this pair
								// even though its Tag was set.
								fieldLabel.Text = FindTagDisplayName(fieldElements[i].From);
								fieldLabel.Tag = fieldElements[i].From;
								break;
							}
						}
					}
				}
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException businessException)
			{
				CommonFunctions.ShowError("LormevikBusinessException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
			}
			catch (LormevikSystemException systemException)
			{
				CommonFunctions.ShowError("LormevikSystemException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
			}
			catch (LormevikValidationException validationException)
			{
				CommonFunctions.ShowError("LormevikValidationException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
			}
			catch (Exception exception)
			{
				CommonFunctions.ShowError("LormevikSystemException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
			}
		}

		/// <summary>
		/// Reorders the given array in place by display name ([1]) and returns that same array. For
		/// example, {"b","Zeta"},{"a","Alpha"} becomes {"a","Alpha"},{"b","Zeta"}.
		/// </summary>
		private string[][] SortListFields(string[][] fields)
		{
			var sortedList = new SortedList();

			foreach (string[] field in fields)
			{
				// SortedList.Add throws ArgumentException when two entries share the same display
				// name.
				sortedList.Add(field[1], field);
			}

			// Writes the sorted rows back over the caller's array, starting at index 0. The count
			// is unchanged, so every slot is overwritten.
			sortedList.Values.CopyTo(fields, 0);

			return fields;
		}

		/// <summary>
		/// Looks up the display name for a tag key. The source fields are checked first, then each
		/// data source's tags by Name, returning that tag's FriendlyName. If neither has it, the
		/// result is an empty string.
		/// </summary>
		private string FindTagDisplayName(string tagName)
		{
			foreach (string[] fields in _sourceFields)
			{
				if (fields[0] == tagName)
				{
					return fields[1];
				}
			}

			foreach (DataSourceBase dataSource in _templateMetadata.Properties.DataSourcesDefinition.DataSources)
			{
				List<Tag> tags = dataSource.Tags;
				Tag tag = tags.FirstOrDefault(item => item.Name == tagName);
				if (tag != null)
				{
					return tag.FriendlyName;
				}
			}

			return string.Empty;
		}

		private void CreateListFields()
		{
			try
			{
				// Every destination field gets four controls in one row: name label (col 0),
				// mapping label (col 1), select link (col 2) and clear icon (col 3). The click
				// handlers find their row's mapping label by position.
				foreach (string[] field in _destinationFields)
				{
					LabelX fieldNameLabel = new LabelX();
					fieldNameLabel.Text = field[1];
					fieldNameLabel.Name = field[0];
					fieldNameLabel.AutoSize = true;
					fieldNameLabel.PaddingTop = 9;
					fieldNameLabel.Anchor = AnchorStyles.Top;
					fieldNameLabel.TextAlignment = System.Drawing.StringAlignment.Near;
					fieldNameLabel.Style = eDotNetBarStyle.OfficeXP;
					fieldNameLabel.TextLineAlignment = System.Drawing.StringAlignment.Near;
					InputFieldTable.SetColumn(fieldNameLabel, 0);
					InputFieldTable.SetRow(fieldNameLabel, InputFieldTable.RowCount);
					InputFieldTable.Controls.Add(fieldNameLabel);

					LabelX fieldLabel = new LabelX();
					fieldLabel.Text = string.Empty;
					fieldLabel.Size = new Size(154, 30);
					// The row suffix makes each mapping label's Name unique; for the field "Title"
					// placed in row 2 it becomes "Title_2". Every reader cuts it off again at the
					// last underscore.
					fieldLabel.Name = field[0] + "_" + InputFieldTable.RowCount;
					// Starts as an empty string, while clearing sets it to null. Readers only use
					// Tag when Text is not empty.
					fieldLabel.Tag = string.Empty;
					fieldLabel.TextAlignment = System.Drawing.StringAlignment.Center;
					fieldLabel.TextLineAlignment = System.Drawing.StringAlignment.Near;
					fieldLabel.BorderType = eBorderType.SingleLine;
					fieldLabel.Style = eDotNetBarStyle.OfficeXP;
					InputFieldTable.SetColumn(fieldLabel, 1);
					InputFieldTable.SetRow(fieldLabel, InputFieldTable.RowCount);
					InputFieldTable.Controls.Add(fieldLabel);

					LinkLabel selectLink = new LinkLabel();
					selectLink.Text = Generation.Common.ResourceManager.GetGlobalResourceObject("Label_SelectTag", CultureInfo.CurrentCulture);
					selectLink.Click += linkButton_Click;
					selectLink.Width = 60;
					selectLink.LinkColor = System.Drawing.Color.FromArgb(192, 64, 0);
					InputFieldTable.SetColumn(selectLink, 2);
					InputFieldTable.SetRow(selectLink, InputFieldTable.RowCount);
					InputFieldTable.Controls.Add(selectLink);

					PictureBox clearButton = new PictureBox();
					clearButton.Image = Properties.Resources.DeleteTag_16;
					clearButton.Cursor = Cursors.Hand;
					clearButton.Click += clearButton_Click;
					var toolTip = new ToolTip();
					toolTip.SetToolTip(clearButton, Generation.Common.ResourceManager.GetGlobalResourceObject("Label_Clear", CultureInfo.CurrentCulture));
					InputFieldTable.SetColumn(clearButton, 3);
					InputFieldTable.SetRow(clearButton, InputFieldTable.RowCount);
					InputFieldTable.Controls.Add(clearButton);

					// Incremented only after all four controls are placed, so they share one row
					// index. Hidden rows below still take an index and still appear in the
					// column-1 scans.
					InputFieldTable.RowCount++;
					//Label name is Conten Type and Label Name is Document we dont have use for this fields yet so we hide them. but we might use them later 	
					if (field[1] == "Content Type")
					{
						fieldNameLabel.Visible = false;
						fieldLabel.Visible = false;
						selectLink.Visible = false;
						clearButton.Visible = false;
					}

					if (field[1] == "Document")
					{
						fieldNameLabel.Visible = false;
						fieldLabel.Visible = false;
						selectLink.Visible = false;
						clearButton.Visible = false;
					}
				}
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException businessException)
			{
				CommonFunctions.ShowError("LormevikBusinessException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
			}
			catch (LormevikSystemException systemException)
			{
				CommonFunctions.ShowError("LormevikSystemException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
			}
			catch (LormevikValidationException validationException)
			{
				CommonFunctions.ShowError("LormevikValidationException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
			}
			catch (Exception exception)
			{
				CommonFunctions.ShowError("LormevikSystemException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
			}
		}

		private void clearButton_Click(object sender, EventArgs e)
		{
			try
			{
				// The icon's own row locates the mapping label in column 1 of that row.
				int selectedRow = InputFieldTable.GetRow(sender as PictureBox);
				Control fieldLabel = InputFieldTable.GetControlFromPosition(1, selectedRow);
				(fieldLabel as LabelX).Text = string.Empty;
				(fieldLabel as LabelX).Tag = null;
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException businessException)
			{
				CommonFunctions.ShowError("LormevikBusinessException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
			}
			catch (LormevikSystemException systemException)
			{
				CommonFunctions.ShowError("LormevikSystemException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
			}
			catch (LormevikValidationException validationException)
			{
				CommonFunctions.ShowError("LormevikValidationException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
			}
			catch (Exception exception)
			{
				CommonFunctions.ShowError("LormevikSystemException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
			}
		}

		private void linkButton_Click(object sender, EventArgs e)
		{
			try
			{
				// The dialog is created per click and disposed afterwards; it loads tags from the
				// template metadata before being shown.
				using (var selectTagDialog = new SelectTag(_templateMetadata))
				{
					selectTagDialog.LoadTags();
					if (selectTagDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						int selectedRow = InputFieldTable.GetRow(sender as LinkLabel);
						Control fieldLabel = InputFieldTable.GetControlFromPosition(1, selectedRow);
						// Finds the destination entry for this row by stripping the row suffix
						// from the label's Name, so that its type description ([2]) can be
						// compared.
						string[] selectedField = _destinationFields.FirstOrDefault(field => field[0] == fieldLabel.Name.Substring(0, fieldLabel.Name.LastIndexOf("_")));
						var value = selectTagDialog.TagTypes[selectTagDialog.SelectedTag.Key];
						// If the selected tag has no type entry or no destination entry matches,
						// the label is left unchanged without any message.
						if (value != null && selectedField != null)
						{
							string sourceDataType = Generation.Common.Tools.GetXMLDataType(value.ToString());
							string destinationDataType = Generation.Common.Tools.GetXMLDataType(selectedField[2]);
							var srctype = Type.GetType(sourceDataType);
							var dsttype = Type.GetType(destinationDataType);
							// int and decimal may be mapped onto each other in either direction.
							// Any other pair of resolved types that differ by full name is
							// rejected.
							if (dsttype == typeof(decimal) && srctype == typeof(int))
							{
								//no error
							}
							else if (dsttype == typeof(int) && srctype == typeof(decimal))
							{
								//no error
							}
							else if ((srctype != null && dsttype != null) && srctype.FullName != dsttype.FullName)
							{
								// Thrown before the label is updated, so a rejected selection
								// leaves the previous mapping in place. The catch below shows the
								// message. If either type name fails to resolve to a Type, no
								// check is made.
								throw new LormevikValidationException(Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidMappedType", CultureInfo.CurrentCulture) + selectTagDialog.SelectedTag.Value);
							}
							(fieldLabel as LabelX).Text = selectTagDialog.SelectedTag.Value;
							(fieldLabel as LabelX).Tag = selectTagDialog.SelectedTag.Key;
						}
					}
				}
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException businessException)
			{
				CommonFunctions.ShowError("LormevikBusinessException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
			}
			catch (LormevikSystemException systemException)
			{
				CommonFunctions.ShowError("LormevikSystemException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
			}
			catch (LormevikValidationException validationException)
			{
				CommonFunctions.ShowError("LormevikValidationException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
			}
			catch (Exception exception)
			{
				CommonFunctions.ShowError("LormevikSystemException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
			}
		}

		private void InputFieldTable_MouseEnter(object sender, EventArgs e)
		{
			// Gives the table input focus as soon as the pointer enters it.
			InputFieldTable.Focus();
		}
	}
}
