/*
 * Searches through an embedded search panel, lists the results in a one-column grid and returns
 * the rows the user selected as documents. The constructor sets the defaults: sort by title,
 * ascending. Clicking the search picture runs DoSearch, which clears the grid, works out the sort
 * string and the first record index, calls the panel's Search and fills the count labels, the page
 * range and the rows. Each row's Tag holds the document that StaticDocuments later reads back. The
 * sort direction lives in the sort picture's Tag, which the toggle handler flips and DoSearch
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Lormevik.Generation.Common;
using Lormevik.SlideGen.Common;
using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Dialogs;
using Lormevik.SystemFramework.Exceptions;
using Lormevik.SlideGen.Office.WSBreeze;

namespace Lormevik.SlideGen.Office.Dialogs
{
    public partial class BreezeSearchDialog : DialogParent
    {
        public BreezeSearchDialog(TemplateMetadata templateMetaData)
        {
            InitializeComponent();

            // The panel must be initialized before any search runs, because DoSearch calls its
            // Search method.
            BreezeSearchPanel.InitializePanel(templateMetaData, null);

            //Sort by comboBox inicialization
            SortByComboBox.SelectedItem = TitleComboItem;

            //Sort order inicialization
            SortOrderPictureBox.Image = Properties.Resources.down;
            // This Tag must be set here, since DoSearch and the toggle handler both call
            // Tag.ToString() and parse the result as an enum name.
            SortOrderPictureBox.Tag = SortOrder.Ascending;
        }

        /// <summary>
        /// Builds a new list on each read, one document per selected row, in the order SelectedRows
        /// gives. It is empty when nothing is selected.
        /// </summary>
        public List<BreezeStaticDocument> StaticDocuments
        {
            get
            {
                var breezeStaticDocumentList = new List<BreezeStaticDocument>();
                foreach (DataGridViewRow dataGridViewRow in SearchContentDataGridView.SelectedRows)
                {
                    // Every row comes from DoSearch, which sets its Tag to a BreezeStaticDocument,
                    // so this cast relies on rows being added nowhere else.
                    var breezeStaticDocument = (BreezeStaticDocument)dataGridViewRow.Tag;
                    breezeStaticDocumentList.Add(breezeStaticDocument);
                }

                return breezeStaticDocumentList;
            }
        }

        /// <summary>
        /// Returns true only when at least one row is selected. Otherwise the error is shown
        /// through the matching handler and the method returns false.
        /// </summary>
        public override bool Okay()
        {
            try
            {
                // The validation exception is thrown here so that it reaches the
                // LormevikValidationException handler below and is shown like any other validation
                // error.
                if (SearchContentDataGridView.SelectedRows.Count == 0)
                {
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationSelectStaticDocument", CultureInfo.CurrentCulture));
                }
                return true;
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                CommonFunctions.ShowSoapError(e);
            }
            catch (LormevikBusinessException e)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine + e.Message);
            }
            catch (LormevikSystemException e)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + e.Message);
            }
            catch (LormevikValidationException e)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine + e.Message);
            }
            catch (Exception e)
            {
                // Any other exception is reported with the system error message.
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + e.Message);
            }

            // Reached only after a handler has shown an error.
            return false;
        }

        private void DoSearch()
        {
            // Clearing comes first, so a search that fails or returns null leaves the grid empty
            // and StaticDocuments returns nothing.
            SearchContentDataGridView.Rows.Clear();

            if (SortByComboBox.SelectedItem == null)
            {
                SortByComboBox.SelectedItem = TitleComboItem;
            }

            // Reads the direction back from its enum name. For example, the tag Ascending parses
            // to SortOrder.Ascending.
            var sortOrder = (SortOrder)Enum.Parse(typeof(SortOrder), SortOrderPictureBox.Tag.ToString());
            // Shortens the name by removing "ENDING" from it, so "ASCENDING" becomes "ASC" and
            // "DESCENDING" becomes "DESC".
            var sortOrderString = sortOrder.ToString().ToUpperInvariant().Replace("ENDING", string.Empty);

            int firstIndex = 0;
            var recordsPerPage = 9;
            // Pages 0 and 1 both start at index 0. The designer sets the page range to 0 to 0, so
            // the first search sends page 0.
            if (PageIntegerInput.Value > 1)
            {
                // From page 2 on, the index is (page − 1) × 9 + 1. Page 2 gives 10 and page 3
                // gives 19.
                firstIndex = ((PageIntegerInput.Value - 1) * recordsPerPage) + 1;
            }

            // Passes the selected item's string form as the sort field.
            var searchResult = BreezeSearchPanel.Search(SortByComboBox.SelectedItem.ToString(), sortOrderString, recordsPerPage, firstIndex);

            if (searchResult != null)
            {
                ItemCountLabel.Text = searchResult.TotalResults + " item(s)";
                ItemsOfLabel.Text = "of " + searchResult.TotalPages;

                // The page range is set only after a non-null result, and each later search resets
                // it to between 1 and TotalPages.
                PageIntegerInput.MaxValue = searchResult.TotalPages;
                PageIntegerInput.MinValue = 1;

                foreach (SearchResultItem searchResultItem in searchResult.SearchResultItemList)
                {
                    // Null items are skipped, so the row count can be lower than the number of
                    // items returned.
                    if (searchResultItem != null)
                    {
                        var index = SearchContentDataGridView.Rows.Add(new object[] { searchResultItem.Title });
                        var dataGridViewRow = SearchContentDataGridView.Rows[index];
                        // Copies the title and download URL into the object that is stored on the
                        // row.
                        var breezeStaticDocument = new BreezeStaticDocument() { Title = searchResultItem.Title, Url = searchResultItem.DocumentDownloadUrl };

                        dataGridViewRow.Tag = breezeStaticDocument;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the search and shows any failure as a categorized error box instead of letting it
        /// escape the click event.
        /// </summary>
        private void SearchPictureBox_Click(object sender, EventArgs e)
        {
            try
            {
                DoSearch();
            }
            catch (System.Web.Services.Protocols.SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException bEx)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine + bEx.Message);
            }
            catch (LormevikSystemException sEx)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + sEx.Message);
            }
            catch (LormevikValidationException vEx)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine + vEx.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Flips between Ascending with the down image and Descending with the up image. The change
        /// takes effect on the next search, because this handler does not run one.
        /// </summary>
        private void SortOrderPictureBox_Click(object sender, EventArgs e)
        {
            try
            {
                // If the Tag does not hold a valid enum name, Enum.Parse throws, and the general
                // catch reports a system error.
                var sortOrder = (SortOrder)Enum.Parse(typeof(SortOrder), SortOrderPictureBox.Tag.ToString());

                if (sortOrder == SortOrder.Ascending)
                {
                    SortOrderPictureBox.Image = Properties.Resources.up;
                    SortOrderPictureBox.Tag = SortOrder.Descending;
                }
                else
                {
                    SortOrderPictureBox.Image = Properties.Resources.down;
                    SortOrderPictureBox.Tag = SortOrder.Ascending;
                }
            }
            catch (System.Web.Services.Protocols.SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException bEx)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                    Environment.NewLine + bEx.Message);
            }
            catch (LormevikSystemException sEx)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + sEx.Message);
            }
            catch (LormevikValidationException vEx)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                    Environment.NewLine + vEx.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
        }
    }
}
