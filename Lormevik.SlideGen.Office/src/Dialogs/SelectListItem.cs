/*
 * Shows a dialog where the user picks an item from a SharePoint list through the embedded
 * selector, and exposes the chosen item's id and input fields to the caller. The constructor loads
 * the selector from the template metadata. If the selector has no test rows, it hides the item
 * panel and shows a link to the list instead. Pressing Enter accepts the dialog.
 */
namespace Lormevik.SlideGen.Office.Dialogs
{
    using System.Collections;
    using System.Diagnostics;
    using System.Globalization;
    using System.Windows.Forms;
    using Lormevik.Generation.Common;
    using Lormevik.SlideGen.Dialogs;
    using Lormevik.SlideGen.Office.UserControls;
    /// <summary>
    /// SelectListItem Class
    /// </summary>
    public partial class SelectListItem : DialogParent
    {
        /// <summary>
        /// Only the parameterized constructor sets this, so after the designer constructor it stays
        /// null.
        /// </summary>
        private Lormevik.SlideGen.Office.WSSharePoint.SharePoint _service;

        /// <summary>
        /// Reads straight from the selector, so the value reflects the selector's state at the
        /// moment it is read.
        /// </summary>
        public Hashtable InputFields
        {
            get { return sharePointItemSelector1.InputFields; }
        }

        public int SelectedListItemId
        {
            get { return sharePointItemSelector1.SelectedListItemId; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <remarks>Constructor for the Designer. Do not remove</remarks>
        public SelectListItem()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the SelectListItem class.
        /// </summary>
        public SelectListItem(TemplateMetadata templateMetadata, string[][] listFields)
        {
            this.InitializeComponent();
            // The service must exist before the zero-row branch, which asks it for the list's
            // details.
            this._service = ServiceManager.GetSharePointService(templateMetadata.ServerUrl);

            this.sharePointItemSelector1.InitializePanel(templateMetadata, listFields);

            // With zero rows there is nothing to choose, so the dialog swaps the selector panel
            // for a label and a link to the list.
            if (this.sharePointItemSelector1.TestRowsCount == 0)
            {
                this.ItemsPanel.Visible = false;

                this.label2.Visible = true;
                this.LinkLabelList.Visible = true;

                string[] sharePointListInfo = this._service.GetSharePointListInfo(
                    templateMetadata.SiteId,
                    templateMetadata.WebId,
                    templateMetadata.ListId,
                    CultureInfo.CurrentCulture.LCID);

                // The server URL and the second element of the list info are joined with no
                // separator, and the result becomes the link's target.
                this.LinkLabelList.Text = templateMetadata.ServerUrl + sharePointListInfo[1];

            }
            else
            {
                this.ItemsPanel.Visible = true;
                this.label2.Visible = false;
                this.LinkLabelList.Visible = false;
            }
        }

        /// <summary>
        /// SelectListItem_KeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectListItem_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter closes the dialog with OK without checking whether an item has been selected.
            if (e.KeyCode == Keys.Enter)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        #region Event Handling Methods

        private void lnkLearnMoreStartup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CommonFunctions.ShowLearnMoreBalloon(
                this,
                this.lnkLearnMoreStartup,
                ResourceManager.GetGlobalResourceObject(
                "Message_SelectListItem",
                CultureInfo.CurrentCulture),
                ResourceManager.GetGlobalResourceObject(
                "Message_LearnMoreSelectListItem",
                CultureInfo.CurrentCulture),
                this.balloonTipLearnMore.CaptionImage.Clone() as System.Drawing.Image);
        }

        private void LinkLabelList_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link's own text is the address that is opened.
            Process.Start(this.LinkLabelList.Text);
        }
        #endregion
    }
}
