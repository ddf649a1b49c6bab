/*
 * Lets the user choose a template's data-source association (none, a SharePoint list or K2) and
 * returns the choice in Association, plus DefaultDataSource when a SharePoint list is picked. The
 * constructor works out the current association from the template metadata, selects the matching
 * combo entry and fills the read-only source box. The box's Tag holds the association object that
 * the link button and Okay pass between them. Changing the combo clears that Tag, so a new source
 * has to be picked before Okay accepts any type other than None.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using Lormevik.Generation.Common;
using static Lormevik.Generation.Common.Enumerations;
using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Dialogs;
using Lormevik.SlideGen.Office.Client;
using Lormevik.SlideGen.Office.Properties;
using Lormevik.SystemFramework.Exceptions;

namespace Lormevik.SlideGen.Office.Dialogs
{
	public class AssociateTemplateDialog : DialogParent
	{
		/// <summary>
		/// Created for the template's server; Okay uses it to build the default data-source
		/// definition for a SharePoint list.
		/// </summary>
		private readonly WSTemplates.Templates _templateService;
		private readonly TemplateMetadata _templateMetadata;
		private IContainer components;
		private TextBox SourceTextBox;
		private DevComponents.DotNetBar.LabelX labelX2;
		private LinkLabel SelectSourceLinkButton;
		private DevComponents.DotNetBar.LabelX labelX3;
		private ComboBox AssociationComboBox;
		private Panel SourcePanel;

		/// <summary>
		/// The resulting association; Okay overwrites it only when it returns true.
		/// </summary>
		public TemplateAssociation Association { get; set; }
		/// <summary>
		/// Set only on the SharePoint path of Okay; any other choice leaves its earlier value in
		/// place.
		/// </summary>
		public DataSourceBase DefaultDataSource { get; set; }

		public AssociateTemplateDialog(TemplateMetadata templateMetadata)
		{
			InitializeComponent();
			_templateMetadata = templateMetadata;
			// Used below only to look up the list name for older metadata that has no stored
			// Association.
			var sharePointConnection = ServiceManager.GetSharePointService(_templateMetadata.ServerUrl);
			_templateService = ServiceManager.GetTemplateService(_templateMetadata.ServerUrl);

			// LoadValues must run before the selection below, because it sets the combo's items
			// and hooks the change handler.
			LoadValues();

			// Set the template assocation (null = Not set)
			if (templateMetadata.Properties.Association == null)
			{
				// Old. Parent is Association List
				if (templateMetadata.Properties.ParentListID == templateMetadata.Properties.AssociatedListID)
				{
					// In older metadata, a parent list equal to the associated list means the
					// template has no association.
					Association = new TemplateAssociation {Type = AssociationType.None};
				}
				else // We have a SharePoint list association
				{
					var listInfo = sharePointConnection.GetSharePointListInfo(_templateMetadata.SiteId,
					                                                          _templateMetadata.WebId, templateMetadata.Properties.AssociatedListID,
					                                                          System.Globalization.CultureInfo.CurrentCulture.LCID);

					// Takes the first element of the returned list info as the display name.
					Association = new SPAssociation {ListId = templateMetadata.Properties.AssociatedListID, Name = listInfo[0]};
				}
			}
			else
			{
				Association = templateMetadata.Properties.Association;
			}

			// Uses the enum value as the combo index, which matches the order of items built in
			// LoadValues; a type whose value is not below the item count leaves the default
			// selection.
			if ((int) Association.Type < AssociationComboBox.Items.Count)
				AssociationComboBox.SelectedIndex = (int) Association.Type;

			// Lets populate this easy :)
			if (Association.Type != AssociationType.None && AssociationComboBox.SelectedIndex == (int) Association.Type)
			{
				// Runs after the selection because the change handler fired by a new SelectedIndex
				// clears the text and Tag.
				SourceTextBox.Text = Association.Name;
				SourceTextBox.Tag = Association;
			}
		}

		#region Private Methods
		private void LoadValues()
		{
			var list = new List<KeyValuePair<int, string>>
			           	{
			           		new KeyValuePair<int, string>((int) AssociationType.None, ResourceManager.GetGlobalResourceObject("Association_None",System.Globalization.CultureInfo.CurrentCulture)),
			           		new KeyValuePair<int, string>((int) AssociationType.SharePoint, ResourceManager.GetGlobalResourceObject("Association_SharePoint",System.Globalization.CultureInfo.CurrentCulture))
			           	};

			AssociationComboBox.DataSource = list;
			AssociationComboBox.DisplayMember = "Value";
			AssociationComboBox.ValueMember = "Key";
			// Subscribed after DataSource is set, so binding the items does not run the handler.
			AssociationComboBox.SelectedIndexChanged += AssociationComboBox_SelectedIndexChanged;
		}

		#endregion Private Methods

		#region Protected Methods


		public override bool Okay()
		{
			try
			{
				// Any entry after None with no source picked fails, and the dialog stays open with
				// no message.
				if (AssociationComboBox.SelectedIndex > 0 && SourceTextBox.Tag == null)
				{
					return false;
				}
                    
				// SelectedValue is the int Key because ValueMember is "Key".
				switch ((int) AssociationComboBox.SelectedValue)
				{
					case (int) AssociationType.None:
						// A new TemplateAssociation with default property values, which stands for
						// "no association".
						Association = new TemplateAssociation();
						break;
                        
					case (int) AssociationType.SharePoint:
                        
						// Accepts the Tag only if it holds a SharePoint association; a mismatch
						// leaves Association unchanged but still returns true.
						if (((TemplateAssociation) SourceTextBox.Tag).Type == AssociationType.SharePoint)
						{
							Association = (SPAssociation) SourceTextBox.Tag;

							// Get default data source from service
							var defaultSourceXml =
								_templateService.CreateDefaultDataSourcesDefinition(_templateMetadata.Properties.SiteID, _templateMetadata.Properties.WebID,
								                                                    ((SPAssociation) Association).ListId,
								                                                    _templateMetadata.Properties.UniqueID,
								                                                    System.Globalization.CultureInfo.CurrentCulture.LCID);

							// The service returns the definition as bytes, which are deserialised
							// into the default data source.
							DefaultDataSource = Serialiser.DeserializeByteArray<DataSourceBase>(defaultSourceXml);
						}
						break;
					case (int) AssociationType.K2:
						if (((TemplateAssociation) SourceTextBox.Tag).Type == AssociationType.K2)
						{
							Association = (K2Association) SourceTextBox.Tag;

							var existingSources = _templateMetadata.Properties.DataSourcesDefinition.DataSources;
							// Finds an existing data source, other than one named like the
							// association, whose provider is not a K2 provider; such a source
							// blocks the K2 choice.
							var invalidSourceType = existingSources.FirstOrDefault(source => source.Name != Association.Name &&
							                                                                 !(source.DataProvider is K2DataProviderBase));

							if (invalidSourceType != null)
							{
								// Caught by the business-exception handler below, which shows the
								// message and returns false.
								throw new LormevikBusinessException(ResourceManager.GetGlobalResourceObject("Message_ValidationK2ExistingDataSources",System.Globalization.CultureInfo.CurrentCulture));
							}
						}
						break;
				}
                
				return true;
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
				return false;
			}
			catch (LormevikBusinessException curEx)
			{
				CommonFunctions.ShowError("LormevikBusinessException",
				                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",System.Globalization.CultureInfo.CurrentCulture) +
				                          Environment.NewLine + curEx.Message);
				return false;
			}
			catch (LormevikSystemException curEx)
			{
				CommonFunctions.ShowError("LormevikSystemException",
				                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",System.Globalization.CultureInfo.CurrentCulture) +
				                          Environment.NewLine + curEx.Message);
				return false;
			}
			catch (LormevikValidationException curEx)
			{
				CommonFunctions.ShowError("LormevikValidationException",
				                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",System.Globalization.CultureInfo.CurrentCulture) +
				                          Environment.NewLine + curEx.Message);
				return false;
			}
			catch (Exception curEx)
			{
				CommonFunctions.ShowError("LormevikSystemException",
				                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",System.Globalization.CultureInfo.CurrentCulture) +
				                          Environment.NewLine + curEx.Message);
				return false;
			}
		}
		#endregion Protected Methods

		#region Form Methods
		/// <summary>
		/// For SharePoint, opens the list picker and stores the chosen list as an SPAssociation in
		/// the box's Tag.
		/// </summary>
		private void SelectListLinkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			switch ((int) AssociationComboBox.SelectedValue)
			{
				case (int) AssociationType.SharePoint:
					using (var oSelectlist = new SelectList())
					{
						oSelectlist.LoadSiteLists(_templateMetadata,true,null,false,false,false);

						if (oSelectlist.ShowDialog() == DialogResult.OK)
						{
							SourceTextBox.Text = oSelectlist.SelectedListTitle;
							// Parsing the selected list ID into a Guid throws if the text is not
							// in GUID format.
							var association = new SPAssociation { ListId = new Guid(oSelectlist.SelectedListId), Name = SourceTextBox.Text };
							SourceTextBox.Tag = association;
						}
					}
					break;

				case (int) AssociationType.K2:
					using (var dialog = new K2ConnectionDialog())
					{
					}
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// Clears any picked source on each change of type, so the Tag never holds a source chosen
		/// for another type.
		/// </summary>
		private void AssociationComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			SourceTextBox.Text = string.Empty;
			SourceTextBox.Tag = null;
			switch ((int) AssociationComboBox.SelectedValue)
			{
				case (int) AssociationType.None:
					// The panel holds the text box, its label and the link, so this enables or
					// disables all of them together.
					SourcePanel.Enabled = false;
					break;
				default:
					SourcePanel.Enabled = true;
					break;
			}
		}
		#endregion Form Methods

		#region Designer Methods
		/// <summary>
		/// Disposes the designer container only on explicit disposal, then lets the base dialog
		/// release its own controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Places the combo and source panel in the inherited content panel and applies localised
		/// layout from the form's resources.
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
			this.HeaderPictureBox.Image = global::Lormevik.SlideGen.Office.Properties.Resources.sharepoint_icon64;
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
			this.BannerPictureBox.BackgroundImage = global::Lormevik.SlideGen.Office.Properties.Resources.Ribbon57x395;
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
			this.labelX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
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
			this.labelX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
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


		#endregion Designer Methods
	}
}
