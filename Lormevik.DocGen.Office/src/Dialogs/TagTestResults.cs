/*
 * The dialog fills a two-column list with the results of a tag merge, one row per engine tag. Each
 * row gets a display name, taken from the matching tag's friendly name when there is one, and an
 * icon chosen by the kind of value: table, byte array, or other. The constructor does all the
 * work. InitializeComponent must run first because it creates the list view and the image list
 * that the rows use. Any exception during filling is shown to the user instead of being thrown, so
 * the dialog can still open with only some rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Dialogs;
using Lormevik.DocGen.Office.Properties;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;

namespace Lormevik.DocGen.Office.Dialogs
{
    public partial class TagTestResults : DialogParent
    {
        #region Constructors
        
        /// <summary>
        /// Initilaize a new instance of the form.
        /// </summary>
        /// <param name="engineTags">List of merged tags.</param>
        /// <param name="tags">List of Tags to show.</param>
        public TagTestResults(List<EngineTag> engineTags, List<Tag> tags)
        {
            //Required for components
            InitializeComponent();

            //Hide the template selection
            templateListCombo.Visible = false;
            templateLabel.Location = new Point(95, 5);

            //Populate Info on the dialog
            try
            {
                foreach (EngineTag engineTag in engineTags)
                {
                    // The raw engine tag name is the default display name. The comparison ignores
                    // case and surrounding whitespace on both sides, so " Customer " matches
                    // "customer", and the first match wins. A null name on either side throws,
                    // which ends filling through the general catch.
                    string tagName = engineTag.TagName;
                    //Attempt to make the tag name more Friendly
                    Tag match =
                        tags.FirstOrDefault(stag => stag.Name.ToLower().Trim().Equals(tagName.Trim().ToLower()));
                    if (match != null)
                    {
                        // The friendly name replaces the raw name even when it is empty.
                        tagName = match.FriendlyName;
                    }

                    // This is checked before the data type, so any DataTable value gets image
                    // index 1 (Tables_16) whatever its TagDataType says.
                    if (engineTag.TagValue is DataTable)
                    {
                        string tableName = tagName;

                        // The fallback applies only to an empty name, not a null one.
                        if (tableName == string.Empty)
                        {
                            tableName = ((DataTable)engineTag.TagValue).TableName;
                        }

                        //Add Rows to  the dialog
                        ListViewItem item1 = ViewResultsListView.Items.Add(tableName, 1);
                        // The row count and the Label_Rows resource text are joined with no
                        // separator, so 3 rows gives "3" followed directly by that text.
                        item1.SubItems.Add(((DataTable)engineTag.TagValue).Rows.Count +
                                           ResourceManager.GetGlobalResourceObject("Label_Rows", CultureInfo.CurrentCulture));
                    }
                    else if (engineTag.TagDataType == Type.GetType("System.Byte[]"))
                    {
                        // Byte-array tags use image index 2 (Image-Tag_16).
                        ListViewItem item = ViewResultsListView.Items.Add(tagName, 2);
                        // A null value leaves the row without a second-column subitem.
                        if (engineTag.TagValue != null)
                        {
                            item.SubItems.Add(engineTag.TagValue.ToString());
                        }
                    }
                    else
                    {

                        // All other values use image index 0 (Output-Tag_16).
                        ListViewItem item = ViewResultsListView.Items.Add(tagName, 0);

                        if (engineTag.TagValue != null)
                        {
                            item.SubItems.Add(engineTag.TagValue.ToString());
                        }
                    }
                }

                //Resize Columns
                ViewResultsListView.Columns[0].Width = 130;
                // The name column stays at a fixed width of 130, and the value column is sized to
                // fit its longest entry.
                ViewResultsListView.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                // The count is taken from the input list, not from the rows actually added, so it
                // can be higher if filling stopped early.
                MergedTagsLabel.Text = engineTags.Count +
                                       ResourceManager.GetGlobalResourceObject("Label_TagsMerged", CultureInfo.CurrentCulture);
            }
            catch (SoapException soapEx)
            {
                // SOAP faults have their own display path, separate from the Lormevik exception
                // types.
                CommonFunctions.ShowSoapError(soapEx);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                            CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                           CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                                                            Environment.NewLine +
                                                            ex.Message);
            }
            catch (Exception ex)
            {
                // Any other exception reuses the system-exception title and message resource.
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                           CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }

        #endregion
    }
}
