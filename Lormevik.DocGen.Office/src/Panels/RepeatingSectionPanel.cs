/*
 * Keeps a list view in step with the Word document's content controls whose tags start with
 * "WMLRSection_", and lets the user add, rename and delete those repeating sections.
 * LoadRepeatingSections rebuilds the list from the document, and each list item holds its content
 * control in Tag. Add and edit open a RepeatingBuilder dialog, then write the result both to the
 * list and to the control's Title and Tag. Delete removes the control and reloads the list.
 * ToggleToolbarButtons and the selection handler enable edit and delete only while an item is
 * selected, and selecting an item also moves Word's selection to that section.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Lormevik.DocGen.Office.Dialogs;
using Office = Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;
using Lormevik.Generation.Common;
using System.Web.Services.Protocols;
using Lormevik.SystemFramework.Exceptions;

namespace Lormevik.DocGen.Office.Panels
{
	public partial class RepeatingSectionPanel : UserControl
	{
		/// <summary>
		/// Its OwnerDocument is the Word document this panel edits, and it is also passed to the
		/// builder dialog and to the editability checks.
		/// </summary>
		private TemplateMetadata _templateMetadata;
		private Word.Document _document;

		#region Constructor

		/// <summary>
		/// InitializeComponent has to run before LoadRepeatingSections, because loading fills
		/// RepeatSectionListView, which InitializeComponent creates.
		/// </summary>
		public RepeatingSectionPanel(TemplateMetadata templateMetadata)
		{
			InitializeComponent();
			_templateMetadata = templateMetadata;
			_document = templateMetadata.OwnerDocument;
			LoadRepeatingSections();
		}

		#endregion

		#region Events

		private void btnAddSection_Click(object sender, EventArgs e)
		{
			// The nearest enclosing content control decides whether a section may be placed here,
			// and its tag becomes the parent table key given to the dialog.
			Word.ContentControl repeatingSectionContentControl = UtilContentControl.GetFirstParentContentControl(_document);

			if (!CanDropSection(_document.ActiveWindow.Selection, repeatingSectionContentControl))
			{
				return;
			}

			// Display names already in the list, handed to the dialog.
			List<string> usedRepeatingSections = new List<string>();
			foreach (ListViewItem listViewItem in RepeatSectionListView.Items)
			{
				usedRepeatingSections.Add(listViewItem.Text);
			}

			// Stays empty when the cursor is not inside a tagged content control.
			string parentTableKey = string.Empty;
			if (repeatingSectionContentControl != null && repeatingSectionContentControl.Tag != null)
			{
				parentTableKey = repeatingSectionContentControl.Tag;
			}

			using (RepeatingBuilder rBuilder = new RepeatingBuilder(_templateMetadata))
			{
				rBuilder.ParentTableName = parentTableKey;
				rBuilder.UsedRepeatingSections = usedRepeatingSections;

				if (rBuilder.ShowDialog() == DialogResult.OK)
				{
					try
					{
						// The item text is the table name and the second column is the table key;
						// the item goes in the "RepeatGroup" group with image 0.
						ListViewItem lsvItem = new ListViewItem(new[] { rBuilder.TableName, rBuilder.TableKey }, 0, RepeatSectionListView.Groups["RepeatGroup"]);

						// HomeKey with wdLine moves the selection to the start of the current
						// line, so the new control is inserted from there; the second argument is
						// left missing so Word's default applies.
						object unitLine = Word.WdUnits.wdLine;
						object count = Type.Missing;
						_document.ActiveWindow.Selection.HomeKey(ref unitLine, ref count);

						// Tag is "WMLRSection_" plus the XML-encoded table key, and Title is the
						// localized label plus the table name; LoadContentControls later strips
						// that label from Title to get the name back.
						Word.ContentControl ctrl = UtilContentControl.InsertContentControl(_templateMetadata, _document.ActiveWindow.Selection.Range, _document.ActiveWindow.Selection.Range.Text, "WMLRSection_" + Tools.EncodeXmlString(rBuilder.TableKey), ResourceManager.GetGlobalResourceObject("Label_RepeatSection", CultureInfo.CurrentCulture) + rBuilder.TableName, false);
						// When insertion fails, no list item is added, and the return also leaves
						// the method before ToggleToolbarButtons runs.
						if (ctrl == null)
						{
							return;
						}

						lsvItem.Tag = ctrl;
						RepeatSectionListView.Items.Add(lsvItem);
					}
					catch (SoapException ex)
					{
						CommonFunctions.ShowSoapError(ex);
					}
					catch (LormevikBusinessException ex)
					{
						CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
					}
					catch (LormevikValidationException ex)
					{
						CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
					}
					catch (Exception)
					{
					}
				}
			}
			// Refreshes the button states after the dialog closes, whatever its result.
			ToggleToolbarButtons();
		}

		private void btnEditSection_Click(object sender, EventArgs e)
		{
			// Collects each item's Name, which for items loaded from the document is the control's
			// Tag.
			List<string> usedRepeatingSections = new List<string>();
			foreach (ListViewItem listViewItem in RepeatSectionListView.Items)
			{
				usedRepeatingSections.Add(listViewItem.Name);
			}

			// The editability check comes after the name collection, and no dialog opens for a
			// read-only template.
			if (!CommonFunctions.IsDocumentEditable(_templateMetadata))
			{
				MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_TemplateNotEditable", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_TemplateReadOnly", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			string tableKeyRef = string.Empty;

			if (RepeatSectionListView.SelectedItems.Count > 0)
			{
				if (RepeatSectionListView.SelectedItems[0] != null && RepeatSectionListView.SelectedItems[0].Tag != null && RepeatSectionListView.SelectedItems[0].Tag is Word.ContentControl)
				{
					Word.ContentControl ccr = RepeatSectionListView.SelectedItems[0].Tag as Word.ContentControl;
					// Content controls nested directly in the section's range count as content
					// that blocks editing.
					bool hasContent = ccr.Range.ContentControls.Count > 0;

					// Controls inside shapes are checked separately through GetSafeTextRange; a
					// COM or access error on one shape just skips that shape.
					foreach (Word.Shape shape in ccr.Range.ShapeRange)
					{
						try
						{
							Word.Range safeRange = UtilRange.GetSafeTextRange(shape);
							if (safeRange == null) continue;
							// Any single control is enough, so the loop sets the flag on the first
							// one and stops.
							foreach (Word.ContentControl cc in safeRange.ContentControls)
							{
								hasContent = true;
								break;
							}
							if (hasContent)
								break;
						}
						catch (COMException)
						{ }
						catch (UnauthorizedAccessException)
						{ }
					}

					if (hasContent)
					{
						MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_RepeatSectionInUse", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				}

				ListViewItem listViewItem = RepeatSectionListView.SelectedItems[0];
				if (listViewItem != null)
				{
					// The dialog opens prefilled with the current name (item text) and key (second
					// column).
					using (RepeatingBuilder rBuilder = new RepeatingBuilder(_templateMetadata, listViewItem.Text, listViewItem.SubItems[1].Text))
					{
						rBuilder.UsedRepeatingSections = usedRepeatingSections;
						if (rBuilder.ShowDialog() == DialogResult.OK)
						{
							try
							{
								Word.ContentControl ctrl = listViewItem.Tag as Word.ContentControl;
								if (ctrl != null)
								{
									// A table picked in the builder gives a new key, as on insert.
									bool tablePicked = rBuilder.TableKey != listViewItem.SubItems[1].Text;
									// The old item is replaced rather than edited in place, and
									// the new item keeps the same content control in Tag.
									listViewItem.Remove();
									ListViewItem lsvItem = new ListViewItem(new[] { rBuilder.TableName, rBuilder.TableKey }, 0, RepeatSectionListView.Groups["RepeatGroup"]);
									lsvItem.Tag = ctrl;
									RepeatSectionListView.Items.Add(lsvItem);
									ctrl.Title = ResourceManager.GetGlobalResourceObject("Label_RepeatSection", CultureInfo.CurrentCulture) + rBuilder.TableName;
									// Uses the new key when a table was picked, and otherwise the
									// table name; for example, an unchanged key with the name
									// "Orders" gives the Tag "WMLRSection_Orders".
									ctrl.Tag = "WMLRSection_" + Tools.EncodeXmlString(tablePicked ? rBuilder.TableKey : rBuilder.TableName);
								}
								// Remembered so the item can be selected again after the reload
								// below.
								tableKeyRef = rBuilder.TableName;
							}
							catch (SoapException ex)
							{
								CommonFunctions.ShowSoapError(ex);
							}
							catch (LormevikBusinessException ex)
							{
								CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
							}
							catch (LormevikValidationException ex)
							{
								CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
							}
							catch (Exception)
							{
							}
						}
					}
				}
			}

			ToggleToolbarButtons();
			// Reloads from the document, so list items are rebuilt from the controls' Title and
			// Tag that were just written.
			LoadRepeatingSections();

			try
			{
				// select
				ListViewItem repeatItem = RepeatSectionListView.FindItemWithText(tableKeyRef, true, 0, false);
				// The search takes item text and subitems from index 0, with prefix matching
				// turned off.
				repeatItem.Selected = true;
				repeatItem.Focused = true;
				RepeatSectionListView.Focus();
			}
			catch (SoapException ex)
			{
				CommonFunctions.ShowSoapError(ex);
			}
			catch (LormevikBusinessException ex)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
			catch (LormevikValidationException ex)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Deletes only when the template is editable, the control holds no nested word containers,
		/// and the user confirms.
		/// </summary>
		private void btnDeleteSection_Click(object sender, EventArgs e)
		{
			if (!CommonFunctions.IsDocumentEditable(_templateMetadata))
			{
				MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_TemplateNotEditable", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_TemplateReadOnly", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if (RepeatSectionListView.SelectedItems.Count > 0)
			{
				try
				{
					if (RepeatSectionListView.SelectedItems[0].Tag != null)
					{
						Word.ContentControl ctrl = RepeatSectionListView.SelectedItems[0].Tag as Word.ContentControl;
						if (ctrl != null)
						{
							UtilWordContainer uWC = new UtilWordContainer(_document);
							List<WordContainer> wcList = uWC.GetWordContainersInControl(ctrl);
							// Only the first container's children are checked.
							if (wcList.Count > 0 && wcList[0].Children.Count > 0)
							{
								MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationItemsInRepeatingSection", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
								return;
							}
							// The prompt ends with the selected item's display name followed by a
							// question mark.
							if (MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ConfirmDeleteRepeat", CultureInfo.CurrentCulture) + RepeatSectionListView.SelectedItems[0].Text + "?", ResourceManager.GetGlobalResourceObject("Caption_DeleteRepeat", CultureInfo.CurrentCulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
							{
								DeleteSection(ctrl);
							}
						}
					}
					// Runs after the confirmation prompt whether the user answered yes or no, but
					// not after the in-use warning, which returns earlier.
					LoadRepeatingSections();
				}
				#region Catch block
				catch (SoapException ex)
				{
					CommonFunctions.ShowSoapError(ex);
				}
				catch (LormevikBusinessException ex)
				{
					CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
				}
				catch (LormevikValidationException ex)
				{
					CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
				}
				catch (Exception)
				{
				}
				#endregion
			}
			ToggleToolbarButtons();
		}

		/// <summary>
		/// The order matters: nested controls are updated first, then the text is cleared, and only
		/// then is the control removed with Delete(false), which keeps contents that are by then
		/// already empty.
		/// </summary>
		private void DeleteSection(Word.ContentControl repeatingSectionContentControl)
		{
			UtilContentControl.UpdateNestedControls(_document, repeatingSectionContentControl, false, false);
			repeatingSectionContentControl.Range.Text = string.Empty;
			repeatingSectionContentControl.Delete(false);
			// Clears the item's reference to the deleted control; the item itself goes away on the
			// reload in the caller. This relies on the item still being selected.
			RepeatSectionListView.SelectedItems[0].Tag = null;
		}

		private void RepeatSectionListView_Click(object sender, EventArgs e)
		{
			ToggleToolbarButtons();
		}

		/// <summary>
		/// Double-clicking opens the editor only for items backed by a content control.
		/// </summary>
		private void RepeatSectionListView_DoubleClick(object sender, EventArgs e)
		{
			if (RepeatSectionListView.SelectedItems.Count > 0)
			{
				if (RepeatSectionListView.SelectedItems[0] != null && RepeatSectionListView.SelectedItems[0].Tag != null && RepeatSectionListView.SelectedItems[0].Tag is Word.ContentControl)
				{
					btnEditSection_Click(null, null);
				}
			}
		}

		#endregion
		
		#region Private Functions

		/// <summary>
		/// Shows a warning and refuses a selection in a header or footer. Otherwise a section is
		/// allowed when there is no parent control, the parent is untagged, or its tag has one of
		/// the four listed prefixes. Any other tag goes to ShowAppropriateMessage, which warns and
		/// returns false.
		/// </summary>
		private bool CanDropSection(Word.Selection selection, Word.ContentControl parentContentControl)
		{
			if (selection.HeaderFooter != null)
			{
				MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationRepeatInHF", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			return
				parentContentControl == null ||
				parentContentControl.Tag == null ||
				parentContentControl.Tag.StartsWith("WMLCondition_") ||
				parentContentControl.Tag.StartsWith("WMLRCond_") ||
				parentContentControl.Tag.StartsWith("WMLRSection_") ||
				parentContentControl.Tag.StartsWith("WMLLock_") ||
				ShowAppropriateMessage(parentContentControl);
		}

		/// <summary>
		/// Chooses the warning by tag prefix: repeating table, "STID_" control, document or
		/// template content, or a generic tagged control. It returns true only for a null tag,
		/// which CanDropSection already accepts before calling it.
		/// </summary>
		private static bool ShowAppropriateMessage(Word.ContentControl control)
		{
			if (control.Tag == null)
				return true;

			if (control.Tag.StartsWith("WMLRepeat_") || control.Tag.StartsWith("WMLRepeatH_") || control.Tag.StartsWith("WMLRSectionTable_") || control.Tag.StartsWith("WMLRSectionTableH_"))
			{
				MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationRepeatInTable", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else if (control.Tag.StartsWith("STID_"))
			{
				MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationRepeatInStitch", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else if (control.Tag.StartsWith("DCCSDOC") || control.Tag.StartsWith("CCSTEMPLATE") || control.Tag.StartsWith("CCSDOC"))
			{
				MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationRepeatInContent", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationRepeatInTag", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			return false;
		}

		#endregion

		#region Load

		/// <summary>
		/// Clears the list before refilling it, so items added or changed in memory are replaced by
		/// what the document holds. The finally block resets the cursor even when loading fails.
		/// </summary>
		private void LoadRepeatingSections()
		{
			try
			{
				RepeatSectionListView.Items.Clear();
				var list = UtilContentControl.GetContentControls(_document, "WMLRSection_", false);
				LoadContentControls(list);
			}
			#region Catch block
			catch (SoapException ex)
			{
				CommonFunctions.ShowSoapError(ex);
			}
			catch (LormevikBusinessException ex)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
			catch (LormevikValidationException ex)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
			catch (Exception)
			{
			}
			#endregion
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Skips any control whose Tag is already an item key, so controls with duplicate tags show
		/// up as one item.
		/// </summary>
		private void LoadContentControls(List<Word.ContentControl> contentControls)
		{
			foreach (Word.ContentControl ctrl in contentControls)
			{
				if (!RepeatSectionListView.Items.ContainsKey(ctrl.Tag))
				{
					// The Tag becomes both the item key and the second column, and the text is the
					// Title with the localized label removed.
					ListViewItem lsvItem = RepeatSectionListView.Items.Add(ctrl.Tag, ctrl.Title.Replace(ResourceManager.GetGlobalResourceObject("Label_RepeatSection", CultureInfo.CurrentCulture), string.Empty), 0);
					lsvItem.Tag = ctrl;
					lsvItem.Group = RepeatSectionListView.Groups["RepeatGroup"];
					lsvItem.SubItems.Add(ctrl.Tag);
				}
			}
		}

		#endregion

		#region Toggles

		/// <summary>
		/// Enables edit and delete together when at least one item is selected, and disables both
		/// otherwise.
		/// </summary>
		private void ToggleToolbarButtons()
		{
			if (RepeatSectionListView.SelectedItems.Count > 0)
			{
				btnDeleteSection.Enabled = true;
				btnEditSection.Enabled = true;
			}
			else
			{
				btnDeleteSection.Enabled = false;
				btnEditSection.Enabled = false;
			}
		}

		/// <summary>
		/// Selecting an item selects the section's range in Word as well, which moves the selection
		/// that a later add uses as its insertion point.
		/// </summary>
		private void RepeatSectionListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (RepeatSectionListView.SelectedItems.Count == 0)
			{
				btnEditSection.Enabled = false;
				btnDeleteSection.Enabled = false;
				return;
			}

			btnEditSection.Enabled = true;
			btnDeleteSection.Enabled = true;

			// Edit and delete stay enabled even for an item without a control, but only
			// control-backed items move Word's selection.
			if (RepeatSectionListView.SelectedItems[0] != null && RepeatSectionListView.SelectedItems[0].Tag != null && RepeatSectionListView.SelectedItems[0].Tag is Word.ContentControl)
			{
				if (RepeatSectionListView.SelectedItems[0].Tag is Word.ContentControl)
				{
					(RepeatSectionListView.SelectedItems[0].Tag as Word.ContentControl).Range.Select();
				}
			}
		}
		#endregion
	}
}
