/*
 * Lets the user choose how a document template is associated with a data source, either none or a
 * SharePoint list, and turns that choice into a TemplateAssociation plus, for SharePoint, a
 * default data source definition. The constructor binds the association combo box, works out the
 * current association from the template metadata and preselects it. The combo box and the link
 * label drive SourceTextBox, whose Tag carries the chosen association object between the event
 * handlers and Okay. Callers read Association and DefaultDataSource after Okay returns true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using Lormevik.Generation.Common;
using static Lormevik.Generation.Common.Enumerations;
using Lormevik.DocGen.Dialogs;
using Lormevik.DocGen.Office.WSTemplates;
using Lormevik.SystemFramework.Exceptions;
using Lormevik.DocGen.Contracts;

namespace Lormevik.DocGen.Office.Dialogs
{
    public class AssociateTemplateDialog : DialogParent
    {
        #region Class Members

        /// <summary>
        /// Template web service, used in Okay to build the default data source definition for a
        /// chosen SharePoint list.
        /// </summary>
        private readonly WSTemplates.Templates _templateService;

        /// <summary>
        /// Metadata of the template being associated; supplies the server URL, the site, web and
        /// list IDs, and the existing data sources.
        /// </summary>
        private readonly TemplateMetadata _templateMetadata;

        #endregion

        #region Constructor - AssociateTemplateDialog

        public AssociateTemplateDialog(TemplateMetadata templateMetadata)
        {
            InitializeComponent();

            _templateMetadata = templateMetadata;
            // Needed only below, to look up the display name of the associated list when the
            // metadata has no stored association.
            var sharePointService = ServiceManager.GetSharePointService(_templateMetadata.ServerUrl);
            _templateService = ServiceManager.GetTemplateService(_templateMetadata.ServerUrl);

            // Must run before the association is preselected, because the combo box needs its
            // items before SelectedIndex can be set.
            LoadValues();

            // With no stored association, one is derived from the list IDs: when the associated
            // list is the template's own parent list the template is treated as unassociated,
            // otherwise a SharePoint association to that list is built.
            if ( templateMetadata.Properties.Association == null)
            {
                //This case is for spd associated to the parent list. Normally SPD are asociated with PDL (document content list), but the
                //lists can be the same if the document library is the one where the template is stored.
                bool theTemplateIsInTheParentList = templateMetadata.Properties.ParentListID == templateMetadata.Properties.AssociatedListID;
                if (theTemplateIsInTheParentList)
                {
                    Association = new TemplateAssociation
                    {
                        Type = AssociationType.None
                    };
                }
                else
                {
                    // The list info is fetched in the current UI culture; its first element
                    // becomes the association name shown in the text box.
                    var dlInformation = sharePointService.GetSharePointListInfo(_templateMetadata.SiteId, _templateMetadata.WebId, _templateMetadata.Properties.AssociatedListID, System.Globalization.CultureInfo.CurrentCulture.LCID);

                    Association = new SPAssociation
                    {
                        ListId = templateMetadata.Properties.AssociatedListID,
                        Name = dlInformation[0]
                    };
                }
            }
            else
            {
                Association = templateMetadata.Properties.Association;
            }

            // The enum's integer value is used directly as the combo box index, so this relies on
            // the items being added in enum order; with two items, a type whose value is 2 or more
            // leaves the selection unchanged.
            if ((int)Association.Type < AssociationComboBox.Items.Count)
                AssociationComboBox.SelectedIndex = (int)Association.Type;
            // Setting SelectedIndex fires AssociationComboBox_SelectedIndexChanged, which clears
            // the text box and its Tag, so the source must be filled in after the selection; it is
            // skipped when the selection did not take.
            if (Association.Type != AssociationType.None && AssociationComboBox.SelectedIndex == (int)Association.Type)
            {
                SourceTextBox.Text = Association.Name;
                SourceTextBox.Tag = Association;
            }
        }

        #endregion       

        #region Properties - AssociateTemplateDialog

        /// <summary>
        /// The association the dialog ends with; seeded by the constructor and replaced in Okay
        /// according to the selected type.
        /// </summary>
        public TemplateAssociation Association { get; set; }

        /// <summary>
        /// Set only on the SharePoint path of Okay; otherwise it keeps whatever it held, null for a
        /// new dialog.
        /// </summary>
        public DataSourceBase DefaultDataSource { get; set; }

        #endregion

        #region Methods - AssociateTemplateDialog

        /// <summary>
        /// Binds the combo box to pairs of enum integer and localized label; the handler is
        /// attached after DataSource is assigned, so it does not run for the selection made by the
        /// binding itself.
        /// </summary>
        private void LoadValues()
        {
            var associationTypes = new List<KeyValuePair<int, string>>
            {
                new KeyValuePair<int, string>((int)AssociationType.None, ResourceManager.GetGlobalResourceObject("Association_None", System.Globalization.CultureInfo.CurrentCulture)),
                new KeyValuePair<int, string>((int)AssociationType.SharePoint, ResourceManager.GetGlobalResourceObject("Association_SharePoint", System.Globalization.CultureInfo.CurrentCulture))
            };

            AssociationComboBox.DataSource = associationTypes;
            AssociationComboBox.DisplayMember = "Value";
            AssociationComboBox.ValueMember = "Key";
            AssociationComboBox.SelectedIndexChanged += AssociationComboBox_SelectedIndexChanged;
        }

        /// <summary>
        /// Validates and commits the selection, returning true on success; every failure is shown
        /// to the user and turned into a false result.
        /// </summary>
        public override bool Okay()
        {
            try
            {
                // Any type other than the first needs a chosen source in Tag; without one Okay
                // returns false without showing a message.
                if (AssociationComboBox.SelectedIndex > 0 && SourceTextBox.Tag == null)
                {
                    return false;
                }

                // SelectedValue is the Key of the bound pair, that is, the enum's integer value.
                switch ((int)AssociationComboBox.SelectedValue)
                {
                    case (int)AssociationType.None:
                        {
                            // Choosing None discards any earlier association by replacing it with
                            // a default TemplateAssociation.
                            Association = new TemplateAssociation();
                            break;
                        }

                    case (int)AssociationType.SharePoint:
                        {
                            // Only a Tag of the matching type is committed; otherwise Association
                            // keeps its previous value.
                            if (((TemplateAssociation)SourceTextBox.Tag).Type == AssociationType.SharePoint)
                            {
                                Association = (SPAssociation)SourceTextBox.Tag;

                                // The service builds a data source definition for the chosen list
                                // and returns it serialized as bytes, which are deserialized into
                                // DefaultDataSource; a SOAP fault here lands in the SoapException
                                // handler below.
                                var dataSourceByteArray = _templateService.CreateDefaultDataSourcesDefinition(_templateMetadata.Properties.SiteID,
                                                                                                              _templateMetadata.Properties.WebID,
                                                                                                              ((SPAssociation)Association).ListId,
                                                                                                              _templateMetadata.Properties.UniqueID,
                                                                                                              System.Globalization.CultureInfo.CurrentCulture.LCID);

                                DefaultDataSource = Serialiser.DeserializeByteArray<DataSourceBase>(dataSourceByteArray);
                            }

                            break;
                        }

                    case (int)AssociationType.K2:
                        {
                            if (((TemplateAssociation)SourceTextBox.Tag).Type == AssociationType.K2)
                            {
                                Association = (K2Association)SourceTextBox.Tag;
                                // Rejects the K2 association when the template already has a data
                                // source with a different name whose provider is not a K2
                                // provider; the thrown business exception is caught below and
                                // shown.
                                if (_templateMetadata.Properties.DataSourcesDefinition.DataSources.FirstOrDefault(source => source.Name != Association.Name && !(source.DataProvider is K2DataProviderBase)) != null)
                                    throw new LormevikBusinessException(ResourceManager.GetGlobalResourceObject("Message_ValidationK2ExistingDataSources", System.Globalization.CultureInfo.CurrentCulture));
                            }

                            break;
                        }
                } // Switch
            }
            catch (SoapException ex)
            {
                // SOAP faults from the service calls are shown by a dedicated helper; each handler
                // below shows an error and returns false rather than letting the exception escape.
                CommonFunctions.ShowSoapError(ex);
                return false;
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) +
                                                                    Environment.NewLine +
                                                                    ex.Message);
                return false;
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) +
                                                                        Environment.NewLine +
                                                                        ex.Message);
                return false;
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) +
                                               Environment.NewLine +
                                               ex.Message);
                return false;
            }
            catch (Exception e)
            {
                // Any other exception is reported under the system error heading.
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) +
                                                                        Environment.NewLine +
                                                                        e.Message);
                return false;
            }

            return true;
        }

        #endregion

        #region Event Handling - AssociateTemplateDialog

        /// <summary>
        /// Opens the picker for the selected association type; for SharePoint the chosen list
        /// becomes an SPAssociation stored in SourceTextBox.Tag, which Okay later commits.
        /// </summary>
        private void SelectListLinkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var associationType = (AssociationType)AssociationComboBox.SelectedValue;

            switch (associationType)
            {
                case AssociationType.SharePoint:
                    {
                        using (var selectList = new SelectList())
                        {
                            selectList.LoadSiteLists(_templateMetadata, true, null, false, false, false);

                            // Cancelling leaves the text box and Tag unchanged.
                            if (selectList.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                SourceTextBox.Text = selectList.SelectedListTitle;

                                // SelectedListId is a string parsed into a Guid; a malformed id
                                // throws FormatException here.
                                var sharePointAssociation = new SPAssociation
                                {
                                    ListId = new Guid(selectList.SelectedListId),
                                    Name = SourceTextBox.Text
                                };

                                SourceTextBox.Tag = sharePointAssociation;
                            }
                        }

                        break;
                    }

                case AssociationType.K2:
                    {
                        using (new K2ConnectionDialog())
                        {
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Clears the text and Tag on every type change so a source picked for one type cannot be
        /// committed under another; the source panel is enabled only for types other than None.
        /// </summary>
        private void AssociationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SourceTextBox.Text = string.Empty;
            SourceTextBox.Tag = null;

            var associationType = (AssociationType)AssociationComboBox.SelectedValue;

            if (associationType == AssociationType.None)
            { 
                SourcePanel.Enabled = false;
            }
            else
            {
                SourcePanel.Enabled = true;
            }
        }

        #endregion

        #region Windows Form Designer Code

        /// <summary>
        /// Release all resources used by this class instance.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components stays null when no designer components exist, hence the check.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, nests SourceTextBox, labelX2 and the link inside SourcePanel, and
        /// applies localized sizes and text from the form's resources; SetChildIndex with 0 moves
        /// each control to the front in turn, so the last one set, SourcePanel, ends up on top.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssociateTemplateDialog));
            this.SourceTextBox = new System.Windows.Forms.TextBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.SelectSourceLinkButton = new System.Windows.Forms.LinkLabel();
            this.AssociationComboBox = new System.Windows.Forms.ComboBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.SourcePanel = new System.Windows.Forms.Panel();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            this.SourcePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.SourcePanel);
            this.ContentPanel.Controls.Add(this.labelX3);
            this.ContentPanel.Controls.Add(this.AssociationComboBox);
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.AssociationComboBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.labelX3, 0);
            this.ContentPanel.Controls.SetChildIndex(this.SourcePanel, 0);
            // 
            // HeaderPictureBox
            // 
            this.HeaderPictureBox.Image = global::Lormevik.DocGen.Office.Properties.Resources.sharepoint_icon64;
            // 
            // HeaderLabel
            // 
            resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            // 
            // BannerPictureBox
            // 
            this.BannerPictureBox.BackgroundImage = global::Lormevik.DocGen.Office.Properties.Resources.Ribbon_57x395;
            resources.ApplyResources(this.BannerPictureBox, "BannerPictureBox");
            // 
            // SourceTextBox
            // 
            resources.ApplyResources(this.SourceTextBox, "SourceTextBox");
            this.SourceTextBox.Name = "SourceTextBox";
            this.SourceTextBox.ReadOnly = true;
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            this.labelX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // SelectSourceLinkButton
            // 
            resources.ApplyResources(this.SelectSourceLinkButton, "SelectSourceLinkButton");
            this.SelectSourceLinkButton.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.SelectSourceLinkButton.Name = "SelectSourceLinkButton";
            this.SelectSourceLinkButton.TabStop = true;
            this.SelectSourceLinkButton.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SelectListLinkButton_LinkClicked);
            // 
            // AssociationComboBox
            // 
            this.AssociationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AssociationComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.AssociationComboBox, "AssociationComboBox");
            this.AssociationComboBox.Name = "AssociationComboBox";
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            this.labelX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // SourcePanel
            // 
            this.SourcePanel.Controls.Add(this.SourceTextBox);
            this.SourcePanel.Controls.Add(this.labelX2);
            this.SourcePanel.Controls.Add(this.SelectSourceLinkButton);
            resources.ApplyResources(this.SourcePanel, "SourcePanel");
            this.SourcePanel.Name = "SourcePanel";
            //
            // AssociateTemplateDialog
            // 
            resources.ApplyResources(this, "$this");
            this.DoubleBuffered = true;
            this.Name = "AssociateTemplateDialog";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            this.SourcePanel.ResumeLayout(false);
            this.SourcePanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// InitializeComponent never assigns this container, so it remains null, which Dispose
        /// allows for.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Read-only display of the chosen source; its Tag holds the TemplateAssociation object
        /// itself and is the value Okay validates.
        /// </summary>
        private System.Windows.Forms.TextBox SourceTextBox;

        private DevComponents.DotNetBar.LabelX labelX2;

        private System.Windows.Forms.LinkLabel SelectSourceLinkButton;

        private DevComponents.DotNetBar.LabelX labelX3;

        private System.Windows.Forms.ComboBox AssociationComboBox;

        /// <summary>
        /// Holds the source controls; disabled while None is selected.
        /// </summary>
        private System.Windows.Forms.Panel SourcePanel;
        #endregion
    }
}
