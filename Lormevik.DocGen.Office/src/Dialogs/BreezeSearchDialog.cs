/*
 * Runs a paged, sortable search through the embedded search panel and lets the user pick documents
 * from the results. DoSearch reads the sort field from the combo box, the sort direction from
 * SortOrderPictureBox.Tag and the page from PageIntegerInput, then fetches nine results at a time.
 * It fills the grid and stores a BreezeStaticDocument in each row's Tag. StaticDocuments reads
 * those tags back from the selected rows, and Okay refuses to close the dialog while no row is
 * selected.
 */
using System;
using System.Globalization;
using DevComponents.DotNetBar.Controls;
using System.Web.Services.Protocols;
using Lormevik.SystemFramework.Exceptions;
using Lormevik.Generation.Common;
using System.Collections.Generic;
using Lormevik.DocGen.Contracts;
using System.Windows.Forms;
using System.Drawing;
using Lormevik.DocGen.Office.WSBreeze;
using Lormevik.DocGen.Office.Properties;

namespace Lormevik.DocGen.Office.Dialogs
{
    public partial class BreezeSearchDialog : Lormevik.DocGen.Dialogs.DialogParent
    {
        /// <summary>
        /// InitializeComponent has to run first because it creates every control used below; the
        /// panel gets the template metadata and a null second argument.
        /// </summary>
        public BreezeSearchDialog(TemplateMetadata templateMetaData)
        {
            InitializeComponent();
            BreezeSearchPanel.InitializePanel(templateMetaData, null);
            SortByComboBox.SelectedItem = TitleComboItem;
            SortOrderPictureBox.Image = Resources.down;
            // The sort direction is kept in Tag rather than in a field; it must be set here,
            // because DoSearch and the sort toggle both call Tag.ToString() and would fail on a
            // null Tag.
            SortOrderPictureBox.Tag = SortOrder.Ascending;
        }

        /// <summary>
        /// Builds a new list on each read, in the grid's SelectedRows order, from the documents
        /// DoSearch stored in each row's Tag; it returns an empty list when nothing is selected.
        /// </summary>
        public List<BreezeStaticDocument> StaticDocuments
        {
            get
            {
                List<BreezeStaticDocument> breezeStaticDocumentList = new List<BreezeStaticDocument>();
                BreezeStaticDocument breezeStaticDocument;
                foreach (DataGridViewRow dataGridViewRow in SearchContentDataGridView.SelectedRows)
                {
                    breezeStaticDocument = (BreezeStaticDocument)dataGridViewRow.Tag;
                    breezeStaticDocumentList.Add(breezeStaticDocument);
                }
                return breezeStaticDocumentList;
            }
        }

        /// <summary>
        /// Returns true only when at least one result row is selected; otherwise it shows an error
        /// and returns false.
        /// </summary>
        public override bool Okay()
        {
            try
            {
                if (SearchContentDataGridView.SelectedRows.Count == 0)
                {
                    // This exception is caught by the validation handler below, which shows the
                    // localized message, after which the method returns false.
                    throw new LormevikValidationException(Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ValidationSelectStaticDocument", CultureInfo.CurrentCulture));
                }
                return true;
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Each call replaces the grid contents and, when results arrive, resets the item count,
        /// the page count and the page input's allowed range.
        /// </summary>
        private void DoSearch()
        {
            // Rows are cleared first, so results from an earlier search or page never mix with the
            // new ones.
            SearchContentDataGridView.Rows.Clear();
            if (SortByComboBox.SelectedItem == null)
            {
                SortByComboBox.SelectedItem = TitleComboItem;
            }
            SortOrder sortOrder = (SortOrder)Enum.Parse(typeof(SortOrder), SortOrderPictureBox.Tag.ToString());
            // The direction name is shortened for the search call: Ascending becomes "ASCENDING"
            // and then "ASC", and Descending becomes "DESC".
            string sortOrderText = sortOrder.ToString().ToUpperInvariant().Replace("ENDING", string.Empty);

            int itemIndex = 0;
            // The page size is fixed at 9. Pages 0 and 1 give index 0, page 2 gives (1*9)+1 = 10,
            // and page 3 gives 19. The designer starts the page input with both bounds at 0, so
            // the first search uses index 0.
            if (PageIntegerInput.Value > 1)
            {
                itemIndex = ((PageIntegerInput.Value - 1) * 9) + 1;
            }

            SearchResult searchResult = BreezeSearchPanel.Search(SortByComboBox.SelectedItem.ToString(), sortOrderText, 9, itemIndex);
            // A null result leaves the grid empty and keeps the previous labels and page bounds.
            if (searchResult != null)
            {
                ItemCountLabel.Text = searchResult.TotalResults + " item(s)";
                ItemsOfLabel.Text = "of " + searchResult.TotalPages;
                PageIntegerInput.MaxValue = searchResult.TotalPages;
                // The range becomes 1 to TotalPages once a search succeeds, which replaces the
                // designer's 0 to 0 range.
                PageIntegerInput.MinValue = 1;

                int rowIndex;
                DataGridViewRow dataGridViewRow;
                BreezeStaticDocument breezeStaticDocument;
                foreach (SearchResultItem item in searchResult.SearchResultItemList)
                {
                    // Entries that are null or have no title are skipped, so the grid can show
                    // fewer than nine rows per page.
                    if (item != null && item.Title != null)
                    {
                        rowIndex = SearchContentDataGridView.Rows.Add(item.Title);
                        dataGridViewRow = SearchContentDataGridView.Rows[rowIndex];
                        breezeStaticDocument = new BreezeStaticDocument() { Title = item.Title, Url = item.DocumentDownloadUrl };
                        // The row Tag carries the title and download URL that StaticDocuments
                        // later returns for the selected rows.
                        dataGridViewRow.Tag = breezeStaticDocument;
                    }
                }
            }
        }

        /// <summary>
        /// Every search failure is shown to the user here, and each exception type gets its own
        /// localized heading. Any other exception is reported under the system heading, so nothing
        /// escapes the click handler.
        /// </summary>
        private void SearchPictureBox_Click(object sender, EventArgs e)
        {
            try
            {
                DoSearch();
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// The sort direction only flips between the two values, and the matching arrow image
        /// changes with it. The grid is not searched again, so the new order applies on the next
        /// search. Any stored value other than Ascending switches back to Ascending.
        /// </summary>
        private void SortOrderPictureBox_Click(object sender, EventArgs e)
        {
            try
            {
                SortOrder sortOrder = (SortOrder)Enum.Parse(typeof(SortOrder), SortOrderPictureBox.Tag.ToString());
                if (sortOrder == SortOrder.Ascending)
                {
                    SortOrderPictureBox.Image = Resources.up;
                    SortOrderPictureBox.Tag = SortOrder.Descending;
                }
                else
                {
                    SortOrderPictureBox.Image = Resources.down;
                    SortOrderPictureBox.Tag = SortOrder.Ascending;
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError("LormevikBusinessException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError("LormevikSystemException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError("LormevikValidationException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }
    }
}
