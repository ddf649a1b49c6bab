/*
 * Shows the outcome of a tag merge in a dialog. Each engine tag becomes a row in a details list
 * view, with an icon for its kind and its value or row count. A tag takes the friendly name of a
 * matching tag definition when one exists. Errors while filling the list are reported through
 * CommonFunctions rather than thrown, so the dialog still opens. InitializeComponent must run
 * before the list is filled because it creates every control the constructor touches.
 */
using Lormevik.SlideGen.Contracts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Lormevik.Generation.Common;
using Lormevik.SlideGen.Dialogs;
using Lormevik.SlideGen.Office.Properties;
using Lormevik.SystemFramework.Exceptions;

namespace Lormevik.SlideGen.Office.Dialogs
{
    public class TagTestResults : DialogParent
    {
        /// <summary>
        /// Only Cancel is offered: OK is hidden and Cancel is moved to (95, 5) to take its place.
        /// </summary>
        public TagTestResults(List<EngineTag> engineTags, List<Tag> tags )
        {
            InitializeComponent();

            this.OKButton.Visible = false;
            this.CancelButton.Location = new Point(95, 5);

            try
            {
                foreach (EngineTag tag in engineTags)
                {
                    var tagName = tag.TagName;

                    // Names are compared ignoring case and surrounding whitespace, and the first
                    // matching definition wins when several match.
                    var myTag = tags.FirstOrDefault(stag => stag.Name.ToLower().Trim().Equals(tagName.Trim().ToLower()));

                    if ( myTag != null ) tagName = myTag.FriendlyName;

                    // Table values use icon 1. An empty name falls back to the table's own name,
                    // and the value column shows the row count followed by a localized label.
                    if (tag.TagValue is DataTable)
                    {
                        var text = tagName;
                        if ( text == string.Empty ) 
                            text = (tag.TagValue as DataTable).TableName;
                        var listViewItem = this.ViewResultsListView.Items.Add(text, 1);
                        listViewItem.SubItems.Add(string.Concat((tag.TagValue as DataTable).Rows.Count, Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Label_Rows", CultureInfo.CurrentCulture)));
                    }
                    else
                    {
                        
                        // The check uses the declared TagDataType, not the runtime value, and
                        // continue skips the generic row added below.
                        if (tag.TagDataType == Type.GetType("System.Byte[]"))
                        {
                            var listViewItem = this.ViewResultsListView.Items.Add(tagName, 2);
                            listViewItem.SubItems.Add(tag.TagValue.ToString());
                            continue;
                        }
                        // Every other tag uses icon 0, and a null value leaves the value column
                        // empty.
                        var listViewItem1 = this.ViewResultsListView.Items.Add(tagName, 0);
                        if (tag.TagValue != null)
                            listViewItem1.SubItems.Add(tag.TagValue.ToString());
                    }
                }
                // Column sizing runs after all rows are added, because AutoResize measures the
                // content already present.
                this.ViewResultsListView.Columns[0].Width = 130;
                this.ViewResultsListView.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                // The count is every engine tag passed in, whether or not it matched a definition.
                this.MergedTagsLabel.Text = string.Concat(engineTags.Count, Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Label_TagsMerged", CultureInfo.CurrentCulture));
            }
            catch (SoapException soapException)
            {
                // Any rows added before the failure stay in the list.
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message);
            }
            catch (Exception ex1)
            {
                // Unexpected exceptions are reported under the same heading and message as
                // LormevikSystemException.
                CommonFunctions.ShowError("LormevikSystemException", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex1.Message);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Image keys 0, 1 and 2 line up with the icon indexes the constructor uses for plain,
        /// table and byte-array tags.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(TagTestResults));
            this.CancelButton = new ButtonX();
            this.OKButton = new ButtonX();
            this.ViewResultsListView = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.imageList1 = new ImageList(this.components);
            this.MergedTagsLabel = new LabelX();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            base.SuspendLayout();
            this.ContentPanel.Controls.Add(this.ViewResultsListView);
            this.ContentPanel.Controls.Add(this.MergedTagsLabel);
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            ContentPanel.Controls.SetChildIndex(this.MergedTagsLabel, 0);
            ContentPanel.Controls.SetChildIndex(this.ViewResultsListView, 0);
            ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            this.HeaderPictureBox.Image = Resources.TagTestResult_64;
            resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
            resources.ApplyResources(this.panel5, "panel5");
            resources.ApplyResources(this.panel3, "panel3");
            this.CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.CancelButton, "CancelButton");
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Style = eDotNetBarStyle.Office2007;
            this.OKButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.Name = "OKButton";
            this.OKButton.Style = eDotNetBarStyle.Office2007;
            this.BannerPictureBox.BackgroundImage = Resources.Ribbon57x395;
            resources.ApplyResources(this.BannerPictureBox, "BannerPictureBox");
            this.ViewResultsListView.Columns.AddRange(new ColumnHeader[] {this.columnHeader1, this.columnHeader2});
            this.ViewResultsListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.ViewResultsListView.LargeImageList = this.imageList1;
            resources.ApplyResources(this.ViewResultsListView, "ViewResultsListView");
            this.ViewResultsListView.Name = "ViewResultsListView";
            this.ViewResultsListView.SmallImageList = this.imageList1;
            this.ViewResultsListView.StateImageList = this.imageList1;
            this.ViewResultsListView.UseCompatibleStateImageBehavior = false;
            this.ViewResultsListView.View = System.Windows.Forms.View.Details;
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            this.imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream"));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Output-Tag_16.png");
            this.imageList1.Images.SetKeyName(1, "Tables_16.png");
            this.imageList1.Images.SetKeyName(2, "Image-Tag_16.png");
            this.MergedTagsLabel.BackgroundStyle.Class = "";
            this.MergedTagsLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.MergedTagsLabel, "MergedTagsLabel");
            this.MergedTagsLabel.Name = "MergedTagsLabel";
            this.MergedTagsLabel.Style = eDotNetBarStyle.OfficeXP;
            resources.ApplyResources(this, "$this");
            base.Name = "TagTestResults";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            base.ResumeLayout(false);
        }
        /// <summary>
        /// Owns imageList1, so disposing it in Dispose also releases the image list.
        /// </summary>
        private IContainer components;
        private ListView ViewResultsListView;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ImageList imageList1;
        private LabelX MergedTagsLabel;
        private ButtonX CancelButton;
        private ButtonX OKButton;
    }
}
