/*
 * Shows the content-section slides of a PowerPoint template in a grouped list, and lets the user
 * add, edit and delete them while keeping the template's section definition in step. A slide
 * counts as a content section when its CONTENTSECTIONTAG tag is non-empty and equals the slide
 * name. SetContentSectionSlide writes that pair together with a label covering the whole slide.
 * LoadContentTags rebuilds the list from the slides, then reorders the stored sections to match
 * slide order and saves. The add, edit and delete handlers change both the slides and the section
 * list, save, then reload the list; each list item's Name holds the section tag and its Tag holds
 * the slide.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using Lormevik.Generation.Common;
using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Office.Dialogs;
using Lormevik.SlideGen.Office.UtilPowerPoint;
using Lormevik.SystemFramework.Exceptions;

namespace Lormevik.SlideGen.Office.Panels {
	public partial class ContentPanel : UserControl {
		/// <summary>
		/// _templateMetadata must be assigned before LoadContentTags, which reads its presentation,
		/// and InitializeComponent must run first so the list view exists.
		/// </summary>
		public ContentPanel(TemplateMetadata templateMetadata) {
			InitializeComponent();
			_templateMetadata = templateMetadata;
			LoadContentTags();
		}

		/// <summary>
		/// Clears the items before each rebuild, so it can be called after any change without
		/// duplicating entries. Each item is keyed by the section tag, which becomes the item's
		/// Name, shows CONTENTSECTIONNAME as its text and uses image 0.
		/// </summary>
		public void LoadContentTags() {
			try {
				this.ContentListView.Items.Clear();
				foreach (Slide slide in this._templateMetadata.OwnerPresentation.Slides) {
					if (slide == null) continue;
					// A slide is listed only when its tag is set and matches its name, which is
					// the pair SetContentSectionSlide writes; RemoveContentSection deletes the
					// tag, which drops the slide from the list.
					if (string.IsNullOrEmpty(slide.Tags["CONTENTSECTIONTAG"])) continue;
					if (slide.Tags["CONTENTSECTIONTAG"] != slide.Name) continue;
					var item = ContentListView.Items.Add(slide.Tags["CONTENTSECTIONTAG"], slide.Tags["CONTENTSECTIONNAME"], 0);
					item.Tag = slide;
					// The type value picks the group; a type matching none of the four leaves the
					// item with no group.
					if (slide.Tags["CONTENTSECTIONTYPE"] == "CCSPPT") {
						item.Group = ContentListView.Groups["PresentationGroup"];
						continue;
					}
					if (slide.Tags["CONTENTSECTIONTYPE"] == "CCSTEMPLATE") {
						item.Group = ContentListView.Groups["TemplateGroup"];
						continue;
					}
					if (slide.Tags["CONTENTSECTIONTYPE"] == "CCSMULTIPLE") {
						item.Group = ContentListView.Groups["MultipleGroup"];
						continue;
					}
					if (slide.Tags["CONTENTSECTIONTYPE"] == "CCSGUIDEDCART") {
						item.Group = ContentListView.Groups["GuidedCartGroup"];
					}
				}

				// Saving only when the reorder ran means an empty list leaves the stored
				// properties untouched.
				var success = this.ReorderContentSections();
				if (success) {
					this._templateMetadata.SaveProperties();
				}
			}
			catch (SoapException soapException) { CommonFunctions.ShowSoapError(soapException); }
			catch (LormevikBusinessException be) { CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message); }
			catch (LormevikValidationException ve) { CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message); }
			catch (Exception) { }
		}

		/// <summary>
		/// Removes every stored section whose Tag is absent from controlTags and reports whether
		/// any was removed. Returns false with no changes when Properties is null or the tag list
		/// is empty, so an empty list does not remove every section.
		/// </summary>
		private bool RemoveUnusedContentSections(List<string> controlTags) {
			if ((this._templateMetadata.Properties == null) || (controlTags.Count == 0)) return false;
			var pptIsDirty = false;
			// Walking backward keeps RemoveAt from shifting the sections not yet visited.
			for (var index = this._templateMetadata.Properties.ContentDefinition.Sections.Count - 1; index >= 0; index--) {
				var section = this._templateMetadata.Properties.ContentDefinition.Sections[index];
				var foundInSlide = controlTags.FirstOrDefault(t => t == section.Tag);
				if (foundInSlide == null) {
					this._templateMetadata.Properties.ContentDefinition.Sections.RemoveAt(index);
					pptIsDirty = true;
				}
			}
			return pptIsDirty;
		}

		/// <summary>
		/// Puts the stored sections into the list's slide order. Each list item's section, matched
		/// by Name against the item text, is pulled out and appended in list order, while unmatched
		/// sections keep their relative order at the front. Example: stored [A, B, C] and a list
		/// showing C then A: C and A are removed, leaving [B], and the result is [B, C, A]. Returns
		/// true whenever the list has items, even if nothing matched.
		/// </summary>
		private bool ReorderContentSections() {
			if (ContentListView.Items.Count == 0) return false;

			var sections = new List<ContentSection>();
			foreach (ListViewItem item in ContentListView.Items) {
				var contentSection = _templateMetadata.Properties.ContentDefinition.Sections.FirstOrDefault(
					section => section.Name == item.Text);
				if (contentSection != null) {
					sections.Add(contentSection);
					// Removing each match at once means a second item with the same text finds the
					// next section of that name rather than the same one again.
					_templateMetadata.Properties.ContentDefinition.Sections.Remove(contentSection);
				}
			}

			_templateMetadata.Properties.ContentDefinition.Sections.AddRange(sections);
			return true;
		}

		/// <summary>
		/// FindItemWithText returns the first item whose text begins with the given string, so a
		/// name that is a prefix of another can select that other item. Nothing happens when no
		/// item matches. The edit handler is called directly; it does not use its sender or event
		/// arguments.
		/// </summary>
		public void OpenContentSection(string contentSectionName) {
			var foundItem = ContentListView.FindItemWithText(contentSectionName);
			if (foundItem == null) return;
			foundItem.Selected = true;
			ContentListView.Focus();
			btnEditContent_Click(null, null);
		}

		#region Events
		/// <summary>
		/// Inserts a new content-section slide right after the selected slide, using the same
		/// layout, and records the section built in the dialog. Returning from inside the try skips
		/// the refresh at the end, so the read-only branch leaves the list as it was. After
		/// success, cancel or a caught error, the list is reloaded.
		/// </summary>
		private void btnAddContent_Click(object sender, EventArgs e) {
			try {
				Cursor = Cursors.WaitCursor;

				//Verify that the presentation is editable
				if (!CommonFunctions.IsPresentationEditable(this._templateMetadata)) {
					MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_TemplateNotEditable", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_TemplateReadOnly", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				// Get the current slide in the presentation.
				var currentSlide = UtilSlide.GetSelectedSlide(this._templateMetadata.OwnerPresentation);
				// Thrown here so the business-exception catch below shows the message to the user.
				if (currentSlide == null) throw new LormevikBusinessException(ResourceManager.GetGlobalResourceObject("BusinessException_NoSlideSelected", CultureInfo.CurrentCulture));

				var contentDefinition = this._templateMetadata.Properties.ContentDefinition;
				using (var dialog = new ContentSectionBuilder(this._templateMetadata)) {
					if (dialog.ShowDialog() == DialogResult.OK) {
						contentDefinition.Sections.Add(dialog.ContentSection);
						// SlideIndex + 1 places the new slide after the current one; with slide 3
						// selected, the new slide becomes slide 4 and the later slides move down.
						var slide = this._templateMetadata.OwnerPresentation.Slides.AddSlide(currentSlide.SlideIndex + 1, currentSlide.CustomLayout);
						SetContentSectionSlide(slide, dialog.ContentSection.Name, dialog.ContentSection.Type, dialog.ContentSection.Tag);
						this._templateMetadata.SaveProperties();
					}
				}
			}
			catch (SoapException soapException) { CommonFunctions.ShowSoapError(soapException); }
			catch (LormevikBusinessException be) { CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message); }
			catch (LormevikValidationException ve) { CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message); }
			catch (Exception ex) { CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message); }
			finally { Cursor = Cursors.Default; }
            LoadContentTags();
			TogglePanelButtons();
		}

		/// <summary>
		/// Deletes the selected section's slide and its stored section after a Yes confirmation.
		/// The item's Name is its section tag, so the section is found by Tag; if none matches, the
		/// slide is still deleted. The early returns skip the trailing refresh, so the no-selection
		/// branch updates the buttons itself.
		/// </summary>
		private void btnDeleteContent_Click(object sender, EventArgs e) {
			try {
				Cursor = Cursors.WaitCursor;

				//Verify that the presentation is editable
				if (!CommonFunctions.IsPresentationEditable(this._templateMetadata)) {
					MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_TemplateNotEditable", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_TemplateReadOnly", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				var contentDefinition = this._templateMetadata.Properties.ContentDefinition;

				//Make sure there's a contentdefinition and a selected object
				if ((null == contentDefinition) || (ContentListView.SelectedItems.Count == 0)) {
					TogglePanelButtons();
					return;
				}

				var selectedListViewItem = this.ContentListView.SelectedItems[0];

				//Purge this content section from the template
				if (System.Windows.Forms.MessageBox.Show(string.Format(ResourceManager.GetGlobalResourceObject("Message_ConfirmDeleteContent", CultureInfo.CurrentCulture), selectedListViewItem.Text), ResourceManager.GetGlobalResourceObject("Caption_DeleteCondition", CultureInfo.CurrentCulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) {
					var contentSection = contentDefinition.Sections.FirstOrDefault(section => section.Tag == selectedListViewItem.Name);
					if (null != contentSection) contentDefinition.Sections.Remove(contentSection);

					var slideToDelete = (Slide)selectedListViewItem.Tag;
					slideToDelete.Delete();

					this._templateMetadata.SaveProperties();
				}
			}
			catch (SoapException soapException) { CommonFunctions.ShowSoapError(soapException); }
			catch (LormevikBusinessException be) { CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message); }
			catch (LormevikValidationException ve) { CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message); }
			catch (Exception ex) { CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message); }
			finally { Cursor = Cursors.Default; }
			TogglePanelButtons();
			LoadContentTags();
		}

		/// <summary>
		/// Rewrites the selected slide in place from the dialog result, clearing its shapes and
		/// section tags and then writing them again with the new name, type and tag. The section is
		/// looked up by the item's Name, which holds its tag. When no section is found, the dialog
		/// receives null and the result is still added.
		/// </summary>
		private void btnEditContent_Click(object sender, EventArgs e) {
			try {
				Cursor = Cursors.WaitCursor;

				//Verify that the presentation is editable
				if (!CommonFunctions.IsPresentationEditable(this._templateMetadata)) {
					MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_TemplateNotEditable", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_TemplateReadOnly", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				var contentDefinition = this._templateMetadata.Properties.ContentDefinition;

				//Make sure we have a contentdefinition and a selected item
				if ((null == contentDefinition) || (ContentListView.SelectedItems.Count == 0)) {
					TogglePanelButtons();
					return;
				}

				var selectedListViewItem = this.ContentListView.SelectedItems[0];
				var contentSection = contentDefinition.Sections.FirstOrDefault(section => section.Tag == selectedListViewItem.Name);
				using (var dialog = new ContentSectionBuilder(this._templateMetadata, contentSection)) {
					if (dialog.ShowDialog() == DialogResult.OK) {
						var slide = selectedListViewItem.Tag as Slide;
						// Clearing before rewriting leaves only the shapes and tags that
						// SetContentSectionSlide writes.
						RemoveContentSection(slide);
						SetContentSectionSlide(slide, dialog.ContentSection.Name, dialog.ContentSection.Type, dialog.ContentSection.Tag);

						// Once the slide is rewritten, the old entry is removed and the edited one is
						// appended at the end. The reorder in LoadContentTags then restores slide
						// order where names match.
						if (null != contentSection) contentDefinition.Sections.Remove(contentSection);
						contentDefinition.Sections.Add(dialog.ContentSection);
						this._templateMetadata.SaveProperties();
					}
				}
			}
			catch (SoapException soapException) { CommonFunctions.ShowSoapError(soapException); }
			catch (LormevikBusinessException be) { CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message); }
			catch (LormevikValidationException ve) { CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message); }
			catch (Exception ex) { CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message); }
			finally { Cursor = Cursors.Default; }
			LoadContentTags();
			TogglePanelButtons();
		}

		/// <summary>
		/// This Click handler is the path that turns the edit and delete buttons back on;
		/// SelectedIndexChanged only turns them off.
		/// </summary>
		private void ContentListView_Click(object sender, EventArgs e) { TogglePanelButtons(); }

		private void ContentListView_DoubleClick(object sender, EventArgs e) { GotoSelectedItem(); }

		/// <summary>
		/// Both branches disable the buttons, which come back on when Click runs
		/// TogglePanelButtons. When an item is selected and holds a Slide, that slide is also
		/// selected in PowerPoint. On an unexpected error, the list is reloaded after the message
		/// is shown.
		/// </summary>
		private void ContentListView_SelectedIndexChanged(object sender, EventArgs e) {
			try {
				if (ContentListView.SelectedItems.Count == 0) {
					//No items selected, make sure edit and delete buttons are unavailable
					EditContentButton.Enabled = false;
					DeleteContentButton.Enabled = false;
				}
				else {
					//Select the slide of the selected item
					EditContentButton.Enabled = false;
					DeleteContentButton.Enabled = false;

					var item = this.ContentListView.SelectedItems[0];
					if (item != null) {
						if (item.Tag != null && item.Tag is Slide)
							UtilSlide.SelectSlide(this._templateMetadata.OwnerPresentation.Application, item.Tag as Slide);
					}
				}
			}
			catch (SoapException soapException) { CommonFunctions.ShowSoapError(soapException); }
			catch (LormevikBusinessException be) { CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message); }
			catch (LormevikValidationException ve) { CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message); }
			catch (Exception ex) {
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
				LoadContentTags();
			}
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Moves the active PowerPoint window to the selected item's slide by its current
		/// SlideIndex, ignoring any failure from PowerPoint. It reads SelectedItems[0], so it
		/// relies on a selection, which a double-click on an item provides.
		/// </summary>
		private void GotoSelectedItem() {
			if (ContentListView.SelectedItems[0] != null && ContentListView.SelectedItems[0].Tag != null && ContentListView.SelectedItems[0].Tag is Slide) {
				try {
					var slide = ContentListView.SelectedItems[0].Tag as Slide;
					_templateMetadata.OwnerPresentation.Application.ActiveWindow.View.GotoSlide(slide.SlideIndex);
				}
				catch (Exception) { /* ignore exception if any */ }
			}
		}

		/// <summary>
		/// This clears the shapes, the name where PowerPoint accepts it, and the type and tag values.
		/// CONTENTSECTIONNAME is left on the slide. Because the tag is removed, LoadContentTags stops
		/// listing the slide until it is tagged again.
		/// </summary>
		private void RemoveContentSection(Slide slide) {
			UtilShape.ClearShapes(slide);
			try { slide.Name = null; }
			catch (Exception) { /* PowerPoint may refuse an empty name; SetContentSectionSlide renames the slide */ }
			slide.Tags.Delete("CONTENTSECTIONTYPE");
			slide.Tags.Delete("CONTENTSECTIONTAG");
		}

		/// <summary>
		/// Replaces the slide's shapes with one label the size of the slide. AutoSize is off so the
		/// label keeps that size, and the text is centered both ways, showing a localized caption
		/// with the section name on the next line. Setting the slide name to the tag, along with
		/// the CONTENTSECTIONTAG tag, is what makes LoadContentTags list the slide.
		/// </summary>
		private void SetContentSectionSlide(Slide slide, string name, string type, string tag) {
			UtilShape.ClearShapes(slide);
			// Position 0,0 with the page-setup width and height makes the label cover the whole
			// slide.
			var shape = slide.Shapes.AddLabel(MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, this._templateMetadata.OwnerPresentation.PageSetup.SlideWidth, this._templateMetadata.OwnerPresentation.PageSetup.SlideHeight);
			shape.TextFrame.AutoSize = PpAutoSize.ppAutoSizeNone;
			shape.TextFrame.VerticalAnchor = MsoVerticalAnchor.msoAnchorMiddle;
			shape.TextFrame.HorizontalAnchor = MsoHorizontalAnchor.msoAnchorCenter;
			shape.Fill.BackColor.RGB = Color.LightGray.ToArgb();
			shape.TextFrame.TextRange.Text = ResourceManager.GetGlobalResourceObject("Message_ContentSection", CultureInfo.CurrentCulture) + Environment.NewLine + name;

			slide.Name = tag;
			slide.Tags.Add("CONTENTSECTIONTYPE", type);
			slide.Tags.Add("CONTENTSECTIONTAG", tag);
			slide.Tags.Add("CONTENTSECTIONNAME", name);
		}

		/// <summary>
		/// Edit and delete are enabled exactly when at least one item is selected.
		/// </summary>
		private void TogglePanelButtons() {
			if (ContentListView.SelectedItems.Count > 0) {
				DeleteContentButton.Enabled = true;
				EditContentButton.Enabled = true;
			}
			else {
				DeleteContentButton.Enabled = false;
				EditContentButton.Enabled = false;
			}
		}
		#endregion
	}
}
