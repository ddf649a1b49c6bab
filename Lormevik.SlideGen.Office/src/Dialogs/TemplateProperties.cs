/*
 * Edits a PowerPoint template's properties in a dialog and writes them back to the template's
 * metadata. The constructor connects to the SharePoint, template and admin services for the
 * template's server and reads the license. LoadValues then fills the tabs from
 * PropertiesDefinition, and CheckAvailableFunctions disables what the license or the user's
 * template permission does not allow. Side bar buttons switch among hidden tabs, and handlers keep
 * the storage location, field mappings, on-completion choice and permission list in control state,
 * with control Tag values used as side storage. Okay collects that state, validates it and hands
 * it to Save, which rebuilds PropertiesDefinition and persists it; most entry points show errors
 * themselves instead of throwing.
 */
namespace Lormevik.SlideGen.Office.Dialogs
{
	using System;
	using System.IO;
	using System.Data;
	using System.Linq;
	using System.Collections;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Drawing;
	using System.ComponentModel;
	using System.Reflection;
	using System.Web.Services.Protocols;
	using Lormevik.SystemFramework.Exceptions;
	using Lormevik.SlideGen.Contracts;
	using Lormevik.Generation.Common;
	using static Lormevik.Generation.Common.Enumerations;
	using Lormevik.SlideGen.Dialogs;
	using Lormevik.SlideGen.Office.WSTemplates;
	using Lormevik.SlideGen.Office.WSSharePoint;
	using Lormevik.SlideGen.Office.WSSharePointAdmin;

	/// <summary>
	/// Dialog for one template's properties. Okay is the commit step; it reports its own failures
	/// and signals them to the caller only by returning false.
	/// </summary>
	public class TemplateProperties : DialogParent
	{
		/// <summary>
		/// Template being edited. It supplies the server URL, the site, web and list IDs, the owner
		/// presentation and the Properties that Save rewrites.
		/// </summary>
		private TemplateMetadata _templateMetadata;
		/// <summary>
		/// Same presentation as _templateMetadata.OwnerPresentation; only its Name is read, to fill
		/// the extension label.
		/// </summary>
		private Microsoft.Office.Interop.PowerPoint.Presentation _presentation;
		/// <summary>
		/// SharePoint service for the template's server, used for list field info, site users and
		/// the user identity the storage tree needs.
		/// </summary>
		private SharePoint _service;
		/// <summary>
		/// Templates service, used to test a custom on-completion endpoint and to fetch the
		/// template URL passed to a service's configuration page.
		/// </summary>
		private Templates _templatesService;
		/// <summary>
		/// Admin service, read in the constructor for the license and in LoadValues for the
		/// on-completion catalogue.
		/// </summary>
		private SharePointAdmin _serviceAdmin;
		/// <summary>
		/// License read in the constructor. LoadValues and CheckAvailableFunctions both read it, so
		/// it must be set before either of them runs.
		/// </summary>
		private Lormevik.SlideGen.Contracts.License _license;
		private System.ComponentModel.IContainer components;
		private DevComponents.DotNetBar.TabItem StartupOptionsTabItem;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
		private DevComponents.DotNetBar.TabItem GeneralOptionsTabItem;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
		private DevComponents.DotNetBar.TabItem DocumentSettingsTabItem;
		private System.Windows.Forms.Panel DocumentSettingsPanel;
		private System.Windows.Forms.Panel panel4;
		private DevComponents.DotNetBar.SideBar sideBar1;
		private DevComponents.DotNetBar.SideBarPanelItem SideBarPanelStorage;
		private DevComponents.DotNetBar.SideBarPanelItem SideBarPanelGeneral;
		private DevComponents.DotNetBar.ButtonItem GeneralOptionsButton;
		private DevComponents.DotNetBar.ButtonItem DocumentSettingsButton;
		private DevComponents.DotNetBar.ButtonItem LocationOptionsButton;
		private DevComponents.DotNetBar.ButtonItem FieldMappingsButton;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel5;
		private DevComponents.DotNetBar.TabItem FieldMappingsTabItem;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel4;
		private DevComponents.DotNetBar.TabItem LocationOptionsTabItem;
		/// <summary>
		/// Storage location tree. Each node's Tag string ("Root", "Web", "List" or "Folder") gives
		/// its kind and its Name holds its ID; Okay and LoadMappingFieldsForList climb through
		/// parents by these tags.
		/// </summary>
		private Lormevik.SlideGen.Office.UserControls.SharePointTreeView SharePointTreeView;
		private System.Windows.Forms.SplitContainer SplitContainerLocation;
		private DevComponents.DotNetBar.BalloonTip balloonTipLearnMore;
		private System.Windows.Forms.Panel panel8;
		private Lormevik.SlideGen.Office.UserControls.MappingView FieldMappingView;
		private System.Windows.Forms.LinkLabel lnkLearnMoreMapping;
		private System.Windows.Forms.TextBox DescriptionTextBox;
		private System.Windows.Forms.TextBox TemplateNameTextBox;
		private DevComponents.DotNetBar.LabelX labelX3;
		private DevComponents.DotNetBar.LabelX labelX2;
		private System.Windows.Forms.CheckBox StoreTemplateCheckBox;
		private System.Windows.Forms.CheckBox AttachToItemCheckBox;
		private DevComponents.DotNetBar.LabelX labelX6;
		private DevComponents.DotNetBar.LabelX labelX5;
		private DevComponents.DotNetBar.LabelX labelX4;
		private DevComponents.DotNetBar.LabelX labelX7;
		private DevComponents.DotNetBar.LabelX ExtensionLabel;
		private System.Windows.Forms.LinkLabel InsertTagLinkButton;
		/// <summary>
		/// Output name editor. Tag tokens show as red, protected "[display name]" runs, and Tag
		/// holds a Hashtable from internal tag name to display name that Okay uses to turn display
		/// names back into internal names.
		/// </summary>
		private System.Windows.Forms.RichTextBox MergedTemplateNameTextBox;
		private DevComponents.DotNetBar.PanelEx panelEx1;
		private DevComponents.DotNetBar.SideBarPanelItem SideBarPanelEvents;
		private DevComponents.DotNetBar.ButtonItem CompletionButton;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel7;
		private DevComponents.DotNetBar.TabItem CatalogueTabItem;
		private System.Windows.Forms.Panel OnCompletionEventTabPanel;
		private System.Windows.Forms.LinkLabel lnkLearnMoreOnCompletion;
		private System.Windows.Forms.Panel PanelWebService;
		private System.Windows.Forms.ComboBox comboBoxEx1;
		private System.Windows.Forms.CheckBox checkBoxX1;
		private System.Windows.Forms.CheckBox OnCompletionTypeCheckBox;
		private System.Windows.Forms.SplitContainer SplitContainerFieldMapping;
		private DevComponents.DotNetBar.ButtonItem DefaultSettingsButton;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel6;
		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.CheckBox RefreshDataTagsCheckBox;
		private DevComponents.DotNetBar.TabItem DefaultSettingsTabItem;
		/// <summary>
		/// Its tab strip is hidden in InitializeComponent, so tabs change only when
		/// TemplatePropertiesButton_Click selects the tab whose Name matches a button's Tag.
		/// </summary>
		private DevComponents.DotNetBar.TabControl TabControlProperties;
		private DevComponents.DotNetBar.ButtonItem btnCustomService;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanelConfigureService;
		private System.Windows.Forms.Panel panelConfigureService;
		/// <summary>
		/// Read-only. Shows the catalogue name or custom URL that the configuration page will be
		/// opened for.
		/// </summary>
		private System.Windows.Forms.TextBox txtConfigureOCUrl;
		private System.Windows.Forms.Label label1;
		private DevComponents.DotNetBar.ButtonX btnConfigureService;
		private System.Windows.Forms.WebBrowser OnCompletionServiceBrowser;
		private DevComponents.DotNetBar.TabItem ConfigureServiceTab;
		private System.Windows.Forms.Panel OnCompletionPanel;
		private System.Windows.Forms.Panel CustomServicePanel;
		private DevComponents.DotNetBar.LabelX labelX8;
		/// <summary>
		/// Custom on-completion service URL. Its Tag holds the target namespace from the last
		/// passed test, or an empty string after a failed one; Okay sends that Tag value as the
		/// namespace.
		/// </summary>
		private System.Windows.Forms.TextBox WebServiceUrlTextBox;
		private DevComponents.DotNetBar.LabelX labelX10;
		/// <summary>
		/// Its text also acts as the test flag. Okay and btnCustomService_CheckedChanged accept the
		/// custom service only while this text equals the Message_CompletionWebServiceSuccess
		/// resource string.
		/// </summary>
		private DevComponents.DotNetBar.LabelX EventStatusTextBox;
		private DevComponents.DotNetBar.ButtonX btnLoadWebService;
		private System.Windows.Forms.RadioButton CatalogueCheckBox;
		private System.Windows.Forms.Panel CataloguePanel;
		private DevComponents.DotNetBar.LabelX labelX11;
		private DevComponents.DotNetBar.LabelX labelX12;
		private DevComponents.DotNetBar.LabelX lblCatalogueDescription;
		private System.Windows.Forms.RadioButton CustomServiceCheckBox;
		private System.Windows.Forms.CheckBox EnableOnCompletionCheckBox;
		/// <summary>
		/// Bound to the ServiceCatalogue DataTable built in LoadValues. It shows the Name column,
		/// which holds the service ID, and its SelectedValue is the Description column.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbCatalogue;
		private System.Windows.Forms.CheckBox checkBoxBaseTemplate;
		private DevComponents.DotNetBar.ButtonItem btnTemplatePermissions;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel8;
		private DevComponents.DotNetBar.TabItem TemplatePermissionsTabItem;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panelTemplatePermissions;
		/// <summary>
		/// Each row's Tag is a Permissions object. Okay rebuilds the template's permission list
		/// from these Tags, so rows are the only place pending permission edits live.
		/// </summary>
		private System.Windows.Forms.ListView listViewPermissions;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ComboBox comboBoxUsers;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBoxPermissions;
		private System.Windows.Forms.LinkLabel btnPermissionAdd;
		private System.Windows.Forms.LinkLabel btnPermissionRemove;
		private System.Windows.Forms.CheckBox checkBoxTemplatePermissions;
		private System.Windows.Forms.CheckBox PreserveEmptyStitchesCheckBox;
		private DevComponents.DotNetBar.PanelEx panelEx2;
		private DevComponents.DotNetBar.PanelEx StartupWarningPanel;

		/// <summary>
		/// Services are created before InitializeComponent, and the license is read before
		/// LoadValues because LoadValues uses both. CheckAvailableFunctions runs last so the
		/// Enabled states it sets are not undone by radio button handlers that LoadValues triggers,
		/// such as chkCustomService_CheckedChanged re-enabling CustomServicePanel.
		/// </summary>
		public TemplateProperties(TemplateMetadata templateMetadata)
		{
			this._templateMetadata = templateMetadata;
			this._presentation = templateMetadata.OwnerPresentation;
			this._templatesService = ServiceManager.GetTemplateService(this._templateMetadata.ServerUrl);
			this._service = ServiceManager.GetSharePointService(this._templateMetadata.ServerUrl);
			this._serviceAdmin = ServiceManager.GetSharePointAdminService(this._templateMetadata.ServerUrl);

			this.InitializeComponent();

			// Replaces the empty filter that InitializeComponent assigns to the tree.
			this.SharePointTreeView.ListTypeFilter = "DocumentLibrary";

			// GetCurrentLicense is passed the user's culture LCID and returns a serialized
			// License, which is turned back into the object here.
			this._license = Serialiser.DeserializeByteArray<Lormevik.SlideGen.Contracts.License>(this._serviceAdmin.GetCurrentLicense(System.Globalization.CultureInfo.CurrentCulture.LCID));

			this.LoadValues();
			this.CheckAvailableFunctions();
		}

		/// <summary>
		/// Collects every tab into one Save call. Each validation failure throws
		/// LormevikValidationException, which is shown by the catch blocks below, and false is
		/// returned. True is returned only after Save completes.
		/// </summary>
		public override bool Okay()
		{
			try
			{
				// Storage codes: 0 for neither box, 1 for storing in a library only, 2 for
				// attaching to the item only, 3 for both. LoadValues maps the same codes back onto
				// the two checkboxes, so both boxes checked saves 3 and reloads as both checked.
				int storageType = 0;

				if (this.AttachToItemCheckBox.Checked && this.StoreTemplateCheckBox.Checked)
				{ 
					storageType = 3;
				}
				else if(this.AttachToItemCheckBox.Checked)
				{
					storageType = 2;
				}
				else if(this.StoreTemplateCheckBox.Checked)
				{
					storageType = 1;
				}

				// The site is always the template's own; web, list and folder come from the tree
				// selection and stay empty when no list or folder is selected.
				string spSiteId = this._templateMetadata.SiteId.ToString();
				string spWebId = string.Empty;
				string listId = string.Empty;
				string folderId = string.Empty;
				TreeNode treeNode = null;
				string fullPath = string.Empty;

				// Only nodes tagged other than Web or Root count as a storage target. Selecting a
				// web leaves fullPath empty, which fails the storage check below when library
				// storage is on.
				if (this.SharePointTreeView.SelectedNode != null && this.SharePointTreeView.SelectedNode.Tag != null && this.SharePointTreeView.SelectedNode.Tag.ToString() != "Web" && this.SharePointTreeView.SelectedNode.Tag.ToString() != "Root")
				{
					// Looks the node up again by Name across the whole tree, including children,
					// and takes the first match.
					treeNode = this.SharePointTreeView.Nodes.Find(this.SharePointTreeView.SelectedNode.Name, true)[0];
					fullPath = this.SharePointTreeView.SelectedNode.FullPath;
				}

				// Climbs from the selection and fills the IDs from innermost to outermost.
				// Example: Root > Web W > List L > Folder F with F selected gives folderId F,
				// listId L and spWebId W; with L selected, folderId stays empty and the same climb
				// yields L and W.
				if (treeNode != null)
				{
					if (treeNode.Tag.ToString() == "Folder")
					{
						folderId = treeNode.Name;

						while (treeNode.Tag.ToString() != "List") treeNode = treeNode.Parent;
					}
					
					if(treeNode.Tag.ToString() == "List")
					{
						listId = treeNode.Name;

						while (treeNode.Tag.ToString() != "Web" && treeNode.Tag.ToString() != "Root") treeNode = treeNode.Parent;
					}

					if (treeNode.Tag.ToString() == "Web" || treeNode.Tag.ToString() == "Root")
					{
						spWebId = treeNode.Name;
					}
				}

				// Field links from the mapping view. Save copies them into Storage.FieldMapping
				// only when storage is enabled and the startup type is not DocumentEvent.
				List<TemplatePropertiesDefinition.StorageElement.FieldMappingElement.FieldElement> linkedFields = this.FieldMappingView.GetLinkedFields();

				string mergedTemplateName = this.MergedTemplateNameTextBox.Text;

				// Swaps each displayed token back to its internal name. Example: with the
				// Hashtable entry Title → Document Title, "Q3 [Document Title]" becomes "Q3
				// [Title]".
				if (this.MergedTemplateNameTextBox.Tag != null)
				{
					Hashtable ht = (Hashtable)this.MergedTemplateNameTextBox.Tag;

					foreach (DictionaryEntry d in ht)
					{
						mergedTemplateName = mergedTemplateName.Replace("[" + d.Value + "]", "[" + d.Key + "]");
					}
				}

				string completionWebService = string.Empty;
				string targetNamespace = string.Empty;

				// Only the branch of the chosen radio button is validated. With on-completion off
				// both values stay empty, and Save sets OnCompletion to null.
				if (this.EnableOnCompletionCheckBox.Checked)
				{
					if (this.CustomServiceCheckBox.Checked)
					{
						// The success text set by btnLoadWebService_Click counts as a passed test,
						// and the namespace stored in the URL box's Tag by that test is sent along
						// with the URL.
						if (EventStatusTextBox.Text == ResourceManager.GetGlobalResourceObject("Message_CompletionWebServiceSuccess", System.Globalization.CultureInfo.CurrentCulture))
						{
							completionWebService = this.WebServiceUrlTextBox.Text;
							targetNamespace = this.WebServiceUrlTextBox.Tag.ToString();
						}
						else 
						{
							throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationTestOnCompletion", System.Globalization.CultureInfo.CurrentCulture));
						}
					}
					else if (this.CatalogueCheckBox.Checked)
					{
						// An empty combo text, as with an empty catalogue, is rejected before the
						// prefixed value is built.
						if (this.cmbCatalogue.Text == string.Empty)
						{
							throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationOCNoSelection", System.Globalization.CultureInfo.CurrentCulture));
							
						}
						
						// The "Lormevik_OC_" prefix marks the value as a catalogue entry rather
						// than a URL. Save routes on it with StartsWith, and LoadValues strips it
						// to find the combo item again.
						completionWebService = "Lormevik_OC_" + cmbCatalogue.Text;
					}
				}

				// A library location is required only when storing in a library; attaching to the
				// item alone needs no tree selection.
				if (this.StoreTemplateCheckBox.Checked)
				{
					if (fullPath == string.Empty)
					{
						TemplatePropertiesButton_Click(null, null);

						throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationNoStorage", System.Globalization.CultureInfo.CurrentCulture));
					}
				}

				// A single -1 entry means Save's conversion loop appends nothing, so Conversions
				// keeps its current value.
				int[] conversionType = new int[] { -1 };

				// The permission list is rebuilt from the list view on each Okay, and
				// PermissionsEnabled is reset first so it ends true only when the checkbox is on
				// and the administrator check passes. A validation error thrown further down
				// leaves these in-memory changes in place.
				this._templateMetadata.Properties.Permissions.Clear();

				this._templateMetadata.Properties.PermissionsEnabled = false;
				
				if (this.checkBoxTemplatePermissions.Checked)
				{
					foreach (ListViewItem item in this.listViewPermissions.Items)
					{
						Permissions permission = (Permissions)item.Tag;

						this._templateMetadata.Properties.Permissions.Add(permission);
					}

					// At least one Administrator row is required when permissions are on; for
					// example, two Designer rows and no Administrator row fail here.
					var administrators = this._templateMetadata.Properties.Permissions.Where(p => p.TemplatePermission == TemplatePermission.Administrator).ToList();

					if (administrators.Count == 0)
					{
						throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_NoAdministrators", System.Globalization.CultureInfo.CurrentCulture));
					}

					this._templateMetadata.Properties.PermissionsEnabled = true;
				}


				// The name is XML-encoded and given the extension, so "Sales" with ".pptx" becomes
				// "Sales.pptx"; Save decodes it again before validating. Storage counts as enabled
				// when either storage checkbox is set.
				this.Save(Tools.EncodeXmlString(mergedTemplateName.Trim()) + this.ExtensionLabel.Text, storageType, conversionType, spSiteId, spWebId, listId, folderId, fullPath, linkedFields, completionWebService, targetNamespace, this.AttachToItemCheckBox.Checked || this.StoreTemplateCheckBox.Checked, this.EnableOnCompletionCheckBox.Checked, System.Globalization.CultureInfo.CurrentCulture);

				// Reached only when Save returned without throwing.
				return true;
			}
			catch (SoapException soap)
			{
				// SOAP faults use their own formatter; the other catches prefix a localized
				// heading for each exception kind. Every catch falls through to return false.
				CommonFunctions.ShowSoapError(soap);
			}
			catch (LormevikBusinessException be)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
			}
			catch (LormevikSystemException se)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
			}
			catch (LormevikValidationException vse)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vse.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}

			// Reached only after one of the catches above has shown the error.
			return false;
		}

		/// <summary>
		/// Disables features by license edition and the user's template permission. Without the
		/// on-completion feature, a WORKSPACE license loses the whole on-completion tab and both
		/// event buttons, while editions other than ENTERPRISE and TRIAL lose only the custom
		/// service option and keep the catalogue. ENTERPRISE and TRIAL keep both options.
		/// </summary>
		private void CheckAvailableFunctions()
		{
			if (!this._license.EnableOncompletion)
			{
				if (this._license.Edition == "WORKSPACE")
				{
					this.OnCompletionEventTabPanel.Enabled = false;
					this.btnCustomService.Enabled = false;
					this.CompletionButton.Enabled = false;
				}
				else if (this._license.Edition != "ENTERPRISE" && this._license.Edition != "TRIAL")
				{
					this.CustomServicePanel.Enabled = false;
					this.CustomServiceCheckBox.Enabled = false;
					this.btnCustomService.Enabled = false;
				}
			}

			if (this._license.Edition != "ENTERPRISE" && this._license.Edition != "TRIAL")
			{
				this.btnTemplatePermissions.Enabled = false;
			}

			// A missing permission object is treated like None, so the permissions button is
			// disabled in either case, as it is for editions other than ENTERPRISE and TRIAL.
			if (this._templateMetadata.Permissions == null || this._templateMetadata.Permissions.TemplatePermission == TemplatePermission.None)
			{
				this.btnTemplatePermissions.Enabled = false;
			}
		}

		/// <summary>
		/// Fills the tabs from the metadata in a fixed order. The catalogue combo is bound first so
		/// a saved catalogue entry can be found, the storage checkboxes are set before the saved
		/// tree path is selected, and the permission checkbox is set before LoadPermissions. An
		/// error stops the remaining steps and is shown by the catches below, leaving later
		/// settings at their defaults.
		/// </summary>
		private void LoadValues()
		{
			try
			{
				// The admin service returns the catalogue as a serialized
				// List<OnCompletionCatalogue>.
				List<OnCompletionCatalogue> services = Serialiser.DeserializeByteArray<List<OnCompletionCatalogue>>(this._serviceAdmin.GetOnCompletionWebServices());

				DataTable onCompletionServices = new DataTable();

				onCompletionServices.TableName = "ServiceCatalogue";

				// Name holds the service ID. The combo shows it, a saved Catalogue value carries
				// it after its prefix, and btnConfigureService_Click reads Url from the row whose
				// Name matches.
				onCompletionServices.Columns.Add("Name");
				onCompletionServices.Columns.Add("Description");
				onCompletionServices.Columns.Add("Url");

				foreach (OnCompletionCatalogue service in services)
				{
					onCompletionServices.Rows.Add(service.ServiceID, service.Description, service.Url);
				}
					
				this.cmbCatalogue.DisplayMember = "Name";
				this.cmbCatalogue.ValueMember = "Description";
				this.cmbCatalogue.DataSource = onCompletionServices;				
				// An empty catalogue leaves the combo disabled.
				this.cmbCatalogue.Enabled = this.cmbCatalogue.Items.Count > 0 ? true : false;

				// Catalogue is the default on-completion choice; a saved custom URL switches to
				// the custom option further down.
				this.CatalogueCheckBox.Checked = true;

				// Shows the presentation name without its last extension.
				this.TemplateNameTextBox.Text = Path.GetFileNameWithoutExtension(this._templateMetadata.OwnerPresentation.Name);
				// Stripping twice removes up to two extensions, so "Report.v2.pptx" becomes
				// "Report". A saved MergedTemplateName below replaces this default.
				this.MergedTemplateNameTextBox.Text = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(this._templateMetadata.OwnerPresentation.Name));
				this.EventStatusTextBox.Text = ResourceManager.GetGlobalResourceObject("Message_CompletionWebServiceNotSet", System.Globalization.CultureInfo.CurrentCulture);
				// Okay appends this label's text to the name, so the edited name never holds the
				// extension itself.
				this.ExtensionLabel.Text = System.IO.Path.GetExtension(this._presentation.Name);
				this.DescriptionTextBox.Text = this._templateMetadata.Properties.Description;

				// Placeholder node shown until library storage is on.
				// chkStoreTemplate_CheckedChanged puts back the same node when storage is turned
				// off.
				this.SharePointTreeView.Nodes.Add(string.Empty, ResourceManager.GetGlobalResourceObject("Message_InfoEnableSaveDocumentLibrary", System.Globalization.CultureInfo.CurrentCulture), 3, 3);

				if (this._templateMetadata.Properties.PropertiesDefinition != null)
				{
					if (this._templateMetadata.Properties.PropertiesDefinition.MergedTemplateName != null)
					{
						// The saved name carries the extension and the XML encoding from Save, so
						// both are removed for editing.
						this.MergedTemplateNameTextBox.Text = Tools.DecodeXmlString(System.IO.Path.GetFileNameWithoutExtension(this._templateMetadata.Properties.PropertiesDefinition.MergedTemplateName));
					}

					// The base template option is shown only when ParentListID differs from
					// AssociatedListID, and enabled only for ENTERPRISE or STANDARD licenses.
					this.checkBoxBaseTemplate.Visible = this._templateMetadata.Properties.ParentListID != this._templateMetadata.Properties.AssociatedListID;
					bool licenseEnterprise = Lormevik.SlideGen.Contracts.License.IsEditionLicensed(this._license, "ENTERPRISE", System.Globalization.CultureInfo.CurrentUICulture);
					bool licenseStandard = Lormevik.SlideGen.Contracts.License.IsEditionLicensed(this._license, "STANDARD", System.Globalization.CultureInfo.CurrentUICulture);
					this.checkBoxBaseTemplate.Enabled = licenseEnterprise ? true : licenseStandard;
					this.checkBoxBaseTemplate.Checked = this._templateMetadata.Properties.PropertiesDefinition.IsBaseTemplate;

					this.RefreshDataTagsCheckBox.Checked = this._templateMetadata.Properties.PropertiesDefinition.Defaults.AllowRefresh;
					this.PreserveEmptyStitchesCheckBox.Checked = this._templateMetadata.Properties.PropertiesDefinition.Defaults.PreserveEmptyStitches;

					// Fields of the template's own list as string arrays; index 0 is matched
					// against a token's internal name and index 1 is the name shown.
					string[][] tags = this._service.GetSharePointListFieldsInfo(this._templateMetadata.SiteId, this._templateMetadata.WebId, this._templateMetadata.ListId, false, true, true, System.Globalization.CultureInfo.CurrentCulture.LCID);

					int i = 0;

					// Replaces each saved "[internal]" token with "[display]", marks it red and
					// protected, and records internal → display in the Tag Hashtable. Trace for
					// "A[x]B": '[' is at 1 so i becomes 2, ']' is at 3 so y is 3, tagName is "x",
					// and Select(1, 3) covers "[x]". The next search starts at i, just past the
					// replaced '['.
					while (this.MergedTemplateNameTextBox.Text.IndexOf("[", i, System.StringComparison.CurrentCulture) > -1)
					{
						i = this.MergedTemplateNameTextBox.Text.IndexOf("[", i, System.StringComparison.CurrentCulture) + 1;

						// A '[' with no later ']' gives y = -1, so Substring throws and the
						// catches below show the error.
						int y = this.MergedTemplateNameTextBox.Text.IndexOf("]", i, System.StringComparison.CurrentCulture);

						string tagName = this.MergedTemplateNameTextBox.Text.Substring(i, y - i);

						string tagNameShow = string.Empty;

						string[] finfo = tags.FirstOrDefault(f => f[0] == tagName);

						// The list field's display name is used unless a data source defines the
						// same tag.
						if (finfo != null)
						{
							tagNameShow = finfo[1];
						}

						// A data source tag overrides the list field name, and the first data
						// source that defines the tag wins. If neither knows the tag, the display
						// name stays empty and the box shows "[]".
						foreach (DataSourceBase dataSource in this._templateMetadata.Properties.DataSourcesDefinition.DataSources)
						{
							List<Tag> stags = dataSource.Tags;

							Tag stag = stags.FirstOrDefault(s => s.Name == tagName);

							if (stag != null)
							{
								tagNameShow = stag.FriendlyName;
								break;
							}
						}

						// Selects the whole token, brackets included: start i - 1, length (y - i)
						// + 2.
						this.MergedTemplateNameTextBox.Select(i - 1, (y - i) + 2);
						this.MergedTemplateNameTextBox.SelectedText = "[" + tagNameShow + "]";

						// Reselects by the new length so colour and protection cover exactly
						// "[display]".
						this.MergedTemplateNameTextBox.Select(i - 1, tagNameShow.Length + 2);
						this.MergedTemplateNameTextBox.SelectionColor = Color.Red;
						this.MergedTemplateNameTextBox.SelectionProtected = true;

						if (this.MergedTemplateNameTextBox.Tag == null)
						{
							this.MergedTemplateNameTextBox.Tag = new Hashtable();
						}

						// A tag used twice in the name is recorded once, and both places show the
						// same display name.
						if (!(this.MergedTemplateNameTextBox.Tag as Hashtable).ContainsKey(tagName))
						{
							(this.MergedTemplateNameTextBox.Tag as Hashtable).Add(tagName, tagNameShow);
						}
					}
				}

				if (this._templateMetadata.Properties.PropertiesDefinition != null && this._templateMetadata.Properties.PropertiesDefinition.StartupConditions == null)
				{
					this._templateMetadata.Properties.PropertiesDefinition.StartupConditions = new Lormevik.SlideGen.Contracts.Conditions();
				}

				if (this._templateMetadata.Properties.PropertiesDefinition != null && this._templateMetadata.Properties.PropertiesDefinition.Storage != null)
				{
					// Save stores Type as a string. The codes match those built in Okay, and any
					// other value leaves both boxes unchecked.
					var st = Convert.ToInt32(this._templateMetadata.Properties.PropertiesDefinition.Storage.Type);
					switch (st)
					{
						case 2:
							this.AttachToItemCheckBox.Checked = true;
							break;
						case 1:
							// Checking this raises chkStoreTemplate_CheckedChanged, which
							// initializes the tree, so the saved path can be selected next.
							this.StoreTemplateCheckBox.Checked = true;
							break;
						case 3:
							this.AttachToItemCheckBox.Checked = true;
							this.StoreTemplateCheckBox.Checked = true;
							break;
					}

					// The path saved from the selected node's FullPath in Okay is used to select
					// that node again.
					if (this._templateMetadata.Properties.PropertiesDefinition.Storage.FullPath != null)
					{
						this.SharePointTreeView.SelectNodeByFullPath(this._templateMetadata.Properties.PropertiesDefinition.Storage.FullPath);
					}

					// Initializes the mapping view with the selected list's fields before the
					// saved links are applied below.
					if (this.SharePointTreeView.SelectedNode != null)
					{
						this.LoadMappingFieldsForList(this.SharePointTreeView.SelectedNode);
					}

					if (this._templateMetadata.Properties.PropertiesDefinition.Storage.FieldMapping != null)
					{
						this.ReadMappingFieldsForTemplate(this._templateMetadata.Properties.PropertiesDefinition.Storage.FieldMapping);
					}
				}

				if (this._templateMetadata.Properties.PropertiesDefinition != null && this._templateMetadata.Properties.PropertiesDefinition.OnCompletion != null)
				{
					// A saved URL means a custom service. The status is set to the success text so
					// Okay accepts the URL without a new test, and the saved namespace goes back
					// into the Tag that Okay reads.
					if (this._templateMetadata.Properties.PropertiesDefinition.OnCompletion.Url != null && this._templateMetadata.Properties.PropertiesDefinition.OnCompletion.Url != string.Empty)
					{
						string serviceUrl = this._templateMetadata.Properties.PropertiesDefinition.OnCompletion.Url;

						if (serviceUrl != string.Empty)
						{
							this.EnableOnCompletionCheckBox.Checked = true;
							// Checking this radio button raises chkCustomService_CheckedChanged,
							// which disables the catalogue panel and enables the custom one.
							this.CustomServiceCheckBox.Checked = true;
							this.EventStatusTextBox.Text = ResourceManager.GetGlobalResourceObject("Message_CompletionWebServiceSuccess", System.Globalization.CultureInfo.CurrentCulture);
							this.WebServiceUrlTextBox.Text = serviceUrl;
						}

						this.WebServiceUrlTextBox.Tag = this._templateMetadata.Properties.PropertiesDefinition.OnCompletion.TargetNamespace;
					}
					else if (this._templateMetadata.Properties.PropertiesDefinition.OnCompletion.Catalogue != null && this._templateMetadata.Properties.PropertiesDefinition.OnCompletion.Catalogue != string.Empty)
					{
						string serviceCatalogue = this._templateMetadata.Properties.PropertiesDefinition.OnCompletion.Catalogue;

						this.EnableOnCompletionCheckBox.Checked = true;
						this.CatalogueCheckBox.Checked = true;
						
						// The saved value carries the "Lormevik_OC_" prefix, but combo items are
						// plain service IDs. If the entry is no longer in the catalogue, the
						// default selection stays.
						int index = this.cmbCatalogue.FindStringExact(serviceCatalogue.Replace("Lormevik_OC_", string.Empty));

						if (index != -1)
						{
							this.cmbCatalogue.SelectedIndex = index;
						}
					}

				}

				// Setting this raises checkBoxTemplatePermissions_CheckedChanged, which enables
				// the panel and adds the current user's row; LoadPermissions then clears the list
				// view and refills it from the saved permissions.
				if (this._templateMetadata.Properties.PermissionsEnabled)
				{
					this.checkBoxTemplatePermissions.Checked = true;
				}

				this.LoadPermissions();
			}
			catch (SoapException soap)
			{
				CommonFunctions.ShowSoapError(soap);
			}
			catch (LormevikBusinessException be)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
			}
			catch (LormevikSystemException se)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
			}
			catch (LormevikValidationException vse)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vse.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		/// <summary>
		/// Fills the user combo with the site's users, the permission combo with the two localized
		/// levels, and the list view with the saved permissions. It is called only from LoadValues,
		/// and the permission combo is appended to rather than cleared.
		/// </summary>
		private void LoadPermissions()
		{
			byte[] serializedUsers = this._service.GetUsers(this._templateMetadata.SiteId, System.Globalization.CultureInfo.CurrentCulture.LCID);
			List<User> users = Serialiser.DeserializeByteArray<List<User>>(serializedUsers);
			
			this.comboBoxUsers.Items.Clear();

			foreach (User user in users)
			{
				this.comboBoxUsers.Items.Add(user);
			}

			// Selects the first user so btnPermissionAdd_Click has a user to read when the site
			// returns any.
			if (this.comboBoxUsers.Items.Count > 0)
			{
				this.comboBoxUsers.SelectedIndex = 0;
			}

			// Designer is added first, so it is the default level at index 0.
			this.comboBoxPermissions.Items.Add(ResourceManager.GetGlobalResourceObject("Name_DesignerPermission", System.Globalization.CultureInfo.CurrentCulture));
			
			this.comboBoxPermissions.Items.Add(ResourceManager.GetGlobalResourceObject("Name_AdministratorPermission", System.Globalization.CultureInfo.CurrentCulture));

			this.comboBoxPermissions.SelectedIndex = 0;


			// Clears any row added earlier, including the one added by
			// checkBoxTemplatePermissions_CheckedChanged during LoadValues. Saved entries are
			// added with automatic set, so duplicates are skipped without an error.
			this.listViewPermissions.Items.Clear();

			foreach (Permissions permission in this._templateMetadata.Properties.Permissions)
			{
				this.AddPermission(permission, true);
			}
		}

		/// <summary>
		/// Initializes the mapping view with two field sets: spTags from the template's own list
		/// and spFields from the list that the selected node is or lies in. A Folder node first
		/// climbs to its list, then the climb goes on to the nearest Web or Root node for the web
		/// ID. Web and Root nodes initialize nothing.
		/// </summary>
		private void LoadMappingFieldsForList(TreeNode selectedNode)
		{
			try
			{
				if (selectedNode.Tag != null)
				{
					// Fetched with the same arguments LoadValues uses to resolve name tokens.
					string[][] spTags = this._service.GetSharePointListFieldsInfo(this._templateMetadata.SiteId, this._templateMetadata.WebId, this._templateMetadata.ListId, false, true, true, System.Globalization.CultureInfo.CurrentCulture.LCID);
					string[][] spFields;

					if (selectedNode.Tag.ToString() == "List")
					{
						string listId = selectedNode.Name;

						while (selectedNode.Tag.ToString() != "Web" && selectedNode.Tag.ToString() != "Root")
						{
							selectedNode = selectedNode.Parent;
						}

						string webId = selectedNode.Name;

						// Node Names are parsed as GUIDs, so a Name that is not a GUID throws
						// FormatException and the general catch shows it.
						spFields = this._service.GetSharePointListFieldsInfo(this._templateMetadata.SiteId, new Guid(webId), new Guid(listId), false, false, true, System.Globalization.CultureInfo.CurrentCulture.LCID);
						
						this.FieldMappingView.Initialize(this._templateMetadata, spFields, spTags);
					}
					else if (selectedNode.Tag.ToString() == "Folder")
					{
						while (selectedNode.Tag.ToString() != "List") selectedNode = selectedNode.Parent;

						string listId = selectedNode.Name;

						while (selectedNode.Tag.ToString() != "Web" && selectedNode.Tag.ToString() != "Root")
						{
							selectedNode = selectedNode.Parent;
						}

						string webId = selectedNode.Name;

						spFields = this._service.GetSharePointListFieldsInfo(this._templateMetadata.SiteId, new Guid(webId), new Guid(listId), false, false, true, System.Globalization.CultureInfo.CurrentCulture.LCID);

						this.FieldMappingView.Initialize(this._templateMetadata, spFields, spTags);
					}
				}
			}
			catch (SoapException soap)
			{
				CommonFunctions.ShowSoapError(soap);
			}
			catch (LormevikBusinessException be)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
			}
			catch (LormevikSystemException se)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
			}
			catch (LormevikValidationException vse)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vse.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		/// <summary>
		/// Restores saved field links into the mapping view. LoadValues calls it after
		/// LoadMappingFieldsForList has initialized that view.
		/// </summary>
		private void ReadMappingFieldsForTemplate(TemplatePropertiesDefinition.StorageElement.FieldMappingElement fieldMappingElement)
		{
			try
			{
				this.FieldMappingView.SetLinkedFields(fieldMappingElement.Fields);
			}
			catch (SoapException soap)
			{
				CommonFunctions.ShowSoapError(soap);
			}
			catch (LormevikBusinessException be)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
			}
			catch (LormevikSystemException se)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
			}
			catch (LormevikValidationException vse)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vse.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		/// <summary>
		/// Validates the output name and writes every setting into PropertiesDefinition, then
		/// persists it with SaveProperties. Lormevik exceptions pass through unchanged, and
		/// anything else is wrapped in a LormevikSystemException for Okay to report.
		/// </summary>
		private void Save(string mergedTemplateName, int storageType, int[] conversionType, string spSiteId, string spWebId, string listId, string folderId, string fullPath, List<TemplatePropertiesDefinition.StorageElement.FieldMappingElement.FieldElement> linkedFields, string completionWebService, string targetNamespace, bool enableStorage, bool enableOnCompletion, System.Globalization.CultureInfo cultureInfo)
		{
			try
			{
				TemplatePropertiesDefinition propertiesDefinitionElement = this._templateMetadata.Properties.PropertiesDefinition;

				// Undoes the encoding applied in Okay, so validation sees the typed text plus the
				// extension.
				mergedTemplateName = Tools.DecodeXmlString(mergedTemplateName);

				// Brackets are removed before the check so tokens like "[Title]" pass; only the
				// characters inside them are validated.
				ValidationResult vr = Validation.ValidateFriendlyName(mergedTemplateName.Replace("[", string.Empty).Replace("]", string.Empty));

				if (vr.Messages.Count > 0)
				{
					throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationIllegalCharsFileName", cultureInfo) + vr.ToString());
				}

				// Rejects a name that is only an extension; an empty box with ".pptx" gives
				// ".pptx" and fails here.
				if (mergedTemplateName.Trim() == ".docx" || mergedTemplateName.Trim() == ".pptx" || mergedTemplateName.Trim() == string.Empty)
				{
					throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationBlankFileName", cultureInfo));
				}

				for (int i = 0; i < conversionType.Length; i++)
				{
					if (conversionType[i] != -1)
					{
						propertiesDefinitionElement.Conversions += conversionType[i].ToString();

						if (i > 0 && i < conversionType.Length)
						{
							propertiesDefinitionElement.Conversions += ",";
						}
					}
				}

				// Stored encoded and with the extension; LoadValues strips the extension and
				// decodes it.
				propertiesDefinitionElement.MergedTemplateName = Tools.EncodeXmlString(mergedTemplateName.Trim());
				propertiesDefinitionElement.Defaults.AllowRefresh = this.RefreshDataTagsCheckBox.Checked;
				propertiesDefinitionElement.Defaults.PreserveEmptyStitches = this.PreserveEmptyStitchesCheckBox.Checked;
				// Storage is rebuilt each time, so links for a list no longer selected are
				// dropped. With a DocumentEvent startup type, storage and on-completion are
				// cleared even when their boxes are checked.
				if (enableStorage && this._templateMetadata.Properties.StartupType != StartupType.DocumentEvent)
				{
					propertiesDefinitionElement.Storage = new TemplatePropertiesDefinition.StorageElement();
					propertiesDefinitionElement.Storage.Type = storageType.ToString();
					propertiesDefinitionElement.Storage.SiteID = spSiteId;
					propertiesDefinitionElement.Storage.WebID = spWebId;
					propertiesDefinitionElement.Storage.ListID = listId;
					propertiesDefinitionElement.Storage.FolderID = folderId;
					propertiesDefinitionElement.Storage.FullPath = fullPath;
					propertiesDefinitionElement.Storage.FieldMapping = new TemplatePropertiesDefinition.StorageElement.FieldMappingElement();
					propertiesDefinitionElement.Storage.FieldMapping.Fields = new List<TemplatePropertiesDefinition.StorageElement.FieldMappingElement.FieldElement>();
					
					foreach (TemplatePropertiesDefinition.StorageElement.FieldMappingElement.FieldElement field in linkedFields)
					{
						propertiesDefinitionElement.Storage.FieldMapping.Fields.Add(field);
					}
				}
				else
				{
					propertiesDefinitionElement.Storage = null;
				}

				if (enableOnCompletion && this._templateMetadata.Properties.StartupType != StartupType.DocumentEvent)
				{
					propertiesDefinitionElement.OnCompletion = new TemplatePropertiesDefinition.OnCompletionElement();
					
					// A new element is built on each save, so after saving only one of Catalogue
					// or Url is set.
					if (completionWebService.StartsWith("Lormevik_OC_"))
					{
						propertiesDefinitionElement.OnCompletion.Catalogue = completionWebService;	
					}
					else
					{
					    propertiesDefinitionElement.OnCompletion.Url = completionWebService;
					    propertiesDefinitionElement.OnCompletion.TargetNamespace = targetNamespace;
					}
				}
				else
				{
					propertiesDefinitionElement.OnCompletion = null;
				}

				propertiesDefinitionElement.IsBaseTemplate = this.checkBoxBaseTemplate.Checked;

				//Configure the permission of the current user
				this._templateMetadata.Permissions = CommonFunctions.GetCurrentUserPermission(this._templateMetadata.ServerUrl, this._templateMetadata.Properties);

				// Runs only after every field above is set. An exception before this point leaves
				// PropertiesDefinition partly changed in memory and not persisted.
				this._templateMetadata.SaveProperties();
			}
			catch (Lormevik.SystemFramework.Exceptions.LormevikBusinessException)
			{
				throw;
			}
			catch (Lormevik.SystemFramework.Exceptions.LormevikSystemException)
			{
				throw;
			}
			catch (Lormevik.SystemFramework.Exceptions.LormevikValidationException)
			{
				throw;
			}
			catch (Exception ex)
			{	
				// Wraps any other exception with the method location, for example
				// "Lormevik.SlideGen.Office.Dialogs.TemplateProperties.Save", so Okay shows it
				// through its LormevikSystemException catch.
				throw new Lormevik.SystemFramework.Exceptions.LormevikSystemException(ex, MethodBase.GetCurrentMethod().DeclaringType + "." + MethodBase.GetCurrentMethod().Name, "", "Lormevik SlideGeneration");
			}
		}

		/// <summary>
		/// Keeps at most one row per user, matched by User.Id. A duplicate is skipped when
		/// automatic is true, as during loading and when the current user is added; a duplicate
		/// added by hand throws a validation error.
		/// </summary>
		private void AddPermission(Permissions permission, bool automatic)
		{
			foreach (ListViewItem item in this.listViewPermissions.Items)
			{
				Permissions selectedPermission = (Permissions)item.Tag;
				
				if (selectedPermission.User.Id == permission.User.Id)
				{
					if (automatic)
					{
						return;
					}
					else
					{
						throw new LormevikValidationException(string.Format(ResourceManager.GetGlobalResourceObject("Message_ValidationDuplicateUser", System.Globalization.CultureInfo.CurrentCulture), permission.User.Name));
					}
				}
			}

			// The row's key and text are the user's string form; the second column shows the
			// localized level, and Tag keeps the object that Okay reads back.
			ListViewItem itemAdd = this.listViewPermissions.Items.Add(permission.User.ToString(), permission.User.ToString(), 0);
			itemAdd.SubItems.Add(permission.GetTemplatePermission(System.Globalization.CultureInfo.CurrentCulture));
				
			itemAdd.Tag = permission;
		}

		/// <summary>
		/// Side bar navigation. Checks the clicked button, unchecks its siblings in the same panel,
		/// and shows the tab whose Name equals the button's Tag. A sender that is not a ButtonItem,
		/// null included, changes nothing.
		/// </summary>
		private void TemplatePropertiesButton_Click(object sender, EventArgs e)
		{
			try
			{
				DevComponents.DotNetBar.ButtonItem button = sender as DevComponents.DotNetBar.ButtonItem;

				if (button != null)
				{
					foreach (DevComponents.DotNetBar.BaseItem buttonElement in button.Parent.SubItems)
					{
						if (buttonElement is DevComponents.DotNetBar.ButtonItem)
						{
							(buttonElement as DevComponents.DotNetBar.ButtonItem).Checked = false;
						}
					}

					button.Checked = true;

					foreach (DevComponents.DotNetBar.TabItem tabItem in this.TabControlProperties.Tabs)
					{
						// A Tag that matches no tab name leaves the current tab selected.
						if (tabItem.Name == button.Tag.ToString())
						{
							this.TabControlProperties.SelectedTab = tabItem;
							
							break;
						}
					}
				}
			}
			catch (SoapException soap)
			{
				CommonFunctions.ShowSoapError(soap);
			}
			catch (LormevikBusinessException be)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
			}
			catch (LormevikSystemException se)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
			}
			catch (LormevikValidationException vse)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vse.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		/// <summary>
		/// Turning library storage on loads the location tree for the template's site and web using
		/// the user's identity. Turning it off clears both the mapping view and the tree and puts
		/// back the placeholder node from LoadValues.
		/// </summary>
		private void chkStoreTemplate_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.StoreTemplateCheckBox.Checked)
				{
					string userIdentity = this._service.GetUserIdentity(this._templateMetadata.SiteId, this._templateMetadata.WebId);
					this.SharePointTreeView.Initialize(this._templateMetadata.SiteId, this._templateMetadata.WebId, this._templateMetadata.ServerUrl, userIdentity);
				}
				else
				{
					this.FieldMappingView.Clear();
					this.SharePointTreeView.Nodes.Clear();
					this.SharePointTreeView.Nodes.Add(string.Empty, ResourceManager.GetGlobalResourceObject("Message_InfoEnableSaveDocumentLibrary", System.Globalization.CultureInfo.CurrentCulture), 3, 3);
				}
			}
			catch (SoapException soap)
			{
				CommonFunctions.ShowSoapError(soap);
			}
			catch (LormevikBusinessException be)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
			}
			catch (LormevikSystemException se)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
			}
			catch (LormevikValidationException vse)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vse.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		/// <summary>
		/// Shows the field mapping help balloon, passing a copy of the caption image.
		/// </summary>
		private void lnkLearnMoreMapping_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			CommonFunctions.ShowLearnMoreBalloon(this, lnkLearnMoreMapping, ResourceManager.GetGlobalResourceObject("Message_FieldMapping", System.Globalization.CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Message_LearnMoreFieldMapping", System.Globalization.CultureInfo.CurrentCulture), balloonTipLearnMore.CaptionImage.Clone() as Image);
		}

		private void SharePointTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			try
			{
				// Selections made by code report TreeViewAction.Unknown and are skipped;
				// LoadValues loads mappings for its restored selection itself. A user selection
				// clears the current mappings and loads fields for the new list.
				if (e.Action != TreeViewAction.Unknown)
				{
					this.FieldMappingView.Clear();
					this.LoadMappingFieldsForList(e.Node);
				}
			}
			catch (SoapException soap)
			{
				CommonFunctions.ShowSoapError(soap);
			}
			catch (LormevikBusinessException be)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
			}
			catch (LormevikSystemException se)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
			}
			catch (LormevikValidationException vse)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vse.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		/// <summary>
		/// Inserts a tag chosen in SelectTag at the caret as a red, protected "[display name]" run
		/// and records key → display name in the Tag Hashtable, which Okay uses to write "[key]"
		/// instead. Picking key Title with value Document Title inserts "[Document Title]" and adds
		/// Title → Document Title.
		/// </summary>
		private void InsertTagLinkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				using (SelectTag dialog = new SelectTag(this._templateMetadata))
				{
					dialog.LoadTags();

					if (dialog.ShowDialog() == DialogResult.OK)
					{
						int selectionStart = this.MergedTemplateNameTextBox.SelectionStart;
						this.MergedTemplateNameTextBox.SelectedText = "[" + dialog.SelectedTag.Value + "]";

						// Selects the inserted run by its length, value plus two brackets, to
						// colour and protect it; the caret then moves to the end of the text.
						this.MergedTemplateNameTextBox.Select(selectionStart, dialog.SelectedTag.Value.Length + 2);
						this.MergedTemplateNameTextBox.SelectionColor = Color.Red;
						this.MergedTemplateNameTextBox.SelectionProtected = true;

						this.MergedTemplateNameTextBox.Select(this.MergedTemplateNameTextBox.Text.Length, 0);

						Hashtable mergedFields = new Hashtable();

						if (this.MergedTemplateNameTextBox.Tag != null)
						{
							mergedFields = (Hashtable)this.MergedTemplateNameTextBox.Tag;
						}

						if (this.MergedTemplateNameTextBox.Tag == null)
						{
							this.MergedTemplateNameTextBox.Tag = new Hashtable();
						}

						if (!(this.MergedTemplateNameTextBox.Tag as Hashtable).ContainsKey(dialog.SelectedTag.Key))
						{
							(this.MergedTemplateNameTextBox.Tag as Hashtable).Add(dialog.SelectedTag.Key, dialog.SelectedTag.Value);
						}

						if (!mergedFields.ContainsKey(dialog.SelectedTag.Key))
						{
							mergedFields.Add(dialog.SelectedTag.Key, dialog.SelectedTag.Value);
						}
					}
				}
			}
			catch (SoapException soap)
			{
				CommonFunctions.ShowSoapError(soap);
			}
			catch (LormevikBusinessException be)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
			}
			catch (LormevikSystemException se)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
			}
			catch (LormevikValidationException vse)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vse.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
			finally
			{
				// Restores the default cursor whatever the outcome.
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Lets Delete or Backspace remove a whole token. Protected text cannot be deleted
		/// normally, so when the selection starts with '[' and ends with ']', protection is lifted
		/// and the selection is cleared. txtMergedTemplateName_Click produces such selections.
		/// </summary>
		private void txtMergedTemplateName_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
				{
					// Only a selection of two or more characters can span a token.
					if (this.MergedTemplateNameTextBox.SelectionLength > 1)
					{
						if (this.MergedTemplateNameTextBox.Text.Substring(this.MergedTemplateNameTextBox.SelectionStart, 1) == "[" && this.MergedTemplateNameTextBox.Text.Substring((this.MergedTemplateNameTextBox.SelectionStart + this.MergedTemplateNameTextBox.SelectionLength) - 1, 1) == "]")
						{
							this.MergedTemplateNameTextBox.SelectionProtected = false;

							this.MergedTemplateNameTextBox.SelectionColor = Color.Black;
							this.MergedTemplateNameTextBox.SelectedText = string.Empty;
						}
					}
				}
			}
			catch (SoapException soap)
			{
				CommonFunctions.ShowSoapError(soap);
			}
			catch (LormevikBusinessException be)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
			}
			catch (LormevikSystemException se)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
			}
			catch (LormevikValidationException vse)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vse.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		/// <summary>
		/// Clicking inside a protected token widens the selection to the protected run around it.
		/// The caret walks left until protection ends or position 0 is reached, then right from the
		/// click point until protection ends or the text ends, and the span between is selected.
		/// </summary>
		private void txtMergedTemplateName_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.MergedTemplateNameTextBox.SelectionProtected)
				{
					int orig = this.MergedTemplateNameTextBox.SelectionStart;

					while (this.MergedTemplateNameTextBox.SelectionProtected == true)
					{
						if (this.MergedTemplateNameTextBox.SelectionStart == 0)
						{
							break;
						}

						this.MergedTemplateNameTextBox.SelectionStart = this.MergedTemplateNameTextBox.SelectionStart - 1;
					}

					int start = this.MergedTemplateNameTextBox.SelectionStart;

					this.MergedTemplateNameTextBox.SelectionStart = orig;

					while (this.MergedTemplateNameTextBox.SelectionProtected == true)
					{
						if (this.MergedTemplateNameTextBox.SelectionStart == this.MergedTemplateNameTextBox.Text.Length)
						{
							break;
						}

						this.MergedTemplateNameTextBox.SelectionStart = this.MergedTemplateNameTextBox.SelectionStart + 1;
					}
					int end = this.MergedTemplateNameTextBox.SelectionStart;

					this.MergedTemplateNameTextBox.Select(start, end - start);
				}
			}
			catch (SoapException soap)
			{
				CommonFunctions.ShowSoapError(soap);
			}
			catch (LormevikBusinessException be)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
			}
			catch (LormevikSystemException se)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
			}
			catch (LormevikValidationException vse)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vse.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		/// <summary>
		/// Typed bracket keys are suppressed, so '[' and ']' enter the name only as parts of tokens
		/// inserted through the tag dialog. This keeps the token parsing in LoadValues and the
		/// replacement in Okay aligned.
		/// </summary>
		private void txtMergedTemplateName_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.OemOpenBrackets || e.KeyCode == Keys.OemCloseBrackets)
				{
					e.SuppressKeyPress = true;
				}
			}
			catch (SoapException soap)
			{
				CommonFunctions.ShowSoapError(soap);
			}
			catch (LormevikBusinessException be)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
			}
			catch (LormevikSystemException se)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
			}
			catch (LormevikValidationException vse)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vse.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		private void chkEnableOnCompletion_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Enables or disables every on-completion option together with the checkbox.
				this.OnCompletionPanel.Enabled = this.EnableOnCompletionCheckBox.Checked;

				// Enabled reads false while the custom panel or any parent is disabled, so in that
				// case the custom test status and the configure URL are reset.
				if (!(this.WebServiceUrlTextBox.Enabled))
				{
					this.EventStatusTextBox.Text = ResourceManager.GetGlobalResourceObject("Message_CompletionWebServiceNotSet", System.Globalization.CultureInfo.CurrentCulture);
					this.txtConfigureOCUrl.Text = string.Empty;	
				}

				// Turning on-completion off resets the catalogue to its first entry and shows that
				// entry's name on the configure tab.
				if (!this.EnableOnCompletionCheckBox.Checked && this.cmbCatalogue.Items.Count > 0)
				{
					this.cmbCatalogue.SelectedIndex = 0;
					this.txtConfigureOCUrl.Text = this.cmbCatalogue.Text;
				}
			}
			catch (SoapException soap)
			{
				CommonFunctions.ShowSoapError(soap);
			}
			catch (LormevikBusinessException be)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
			}
			catch (LormevikSystemException se)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
			}
			catch (LormevikValidationException vse)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vse.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		/// <summary>
		/// Tests the custom URL through the templates service, which reports success and the
		/// service's target namespace. The namespace must equal the fixed value below; a mismatch
		/// or any error marks the test failed, clears the namespace in the Tag and disables the
		/// configure button.
		/// </summary>
		private void btnLoadWebService_Click(object sender, EventArgs e)
		{
			try
			{
				string targetNamespace = string.Empty;

				bool success = this._templatesService.IsOnCompletionWebMethodAvailable(this.WebServiceUrlTextBox.Text, System.Globalization.CultureInfo.CurrentCulture.LCID, out targetNamespace);

				// Checked before success, so a wrong namespace fails even when the method was
				// found.
				if (targetNamespace != "http://oncompletion.example/")
				{
					throw new LormevikValidationException(WebResourceManager.GetGlobalResourceObject("OnCompletionCatalogue_NamespaceFail"));
				}

				if (success)
				{
					// This exact text is what Okay and btnCustomService_CheckedChanged test for.
					this.EventStatusTextBox.Text = ResourceManager.GetGlobalResourceObject("Message_CompletionWebServiceSuccess", System.Globalization.CultureInfo.CurrentCulture);
					this.WebServiceUrlTextBox.Tag = targetNamespace;
				}
				else
				{
					this.EventStatusTextBox.Text = ResourceManager.GetGlobalResourceObject("Message_CompletionWebServiceFail", System.Globalization.CultureInfo.CurrentCulture);
					// A failed test clears the namespace, and the fail text makes Okay reject the
					// custom service.
					this.WebServiceUrlTextBox.Tag = string.Empty;
				} 
			}
			catch (SoapException soap)
			{
				CommonFunctions.ShowSoapError(soap);
				// Each catch marks the test failed in the same way and also disables the configure
				// button.
				this.EventStatusTextBox.Text = ResourceManager.GetGlobalResourceObject("Message_CompletionWebServiceFail", System.Globalization.CultureInfo.CurrentCulture);
				this.WebServiceUrlTextBox.Tag = string.Empty;
				this.btnConfigureService.Enabled = false;
			}
			catch (LormevikBusinessException be)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
				this.EventStatusTextBox.Text = ResourceManager.GetGlobalResourceObject("Message_CompletionWebServiceFail", System.Globalization.CultureInfo.CurrentCulture);
				this.WebServiceUrlTextBox.Tag = string.Empty;
				this.btnConfigureService.Enabled = false;
			}
			catch (LormevikSystemException se)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
				this.EventStatusTextBox.Text = ResourceManager.GetGlobalResourceObject("Message_CompletionWebServiceFail", System.Globalization.CultureInfo.CurrentCulture);
				this.WebServiceUrlTextBox.Tag = string.Empty;
				this.btnConfigureService.Enabled = false;
			}
			catch (LormevikValidationException vse)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vse.Message);
				this.EventStatusTextBox.Text = ResourceManager.GetGlobalResourceObject("Message_CompletionWebServiceFail", System.Globalization.CultureInfo.CurrentCulture);
				this.WebServiceUrlTextBox.Tag = string.Empty;
				this.btnConfigureService.Enabled = false;
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
				this.EventStatusTextBox.Text = ResourceManager.GetGlobalResourceObject("Message_CompletionWebServiceFail", System.Globalization.CultureInfo.CurrentCulture);
				this.WebServiceUrlTextBox.Tag = string.Empty;
				this.btnConfigureService.Enabled = false;
			}
		}

		/// <summary>
		/// When the catalogue option is chosen, enables its panel, disables the custom one and
		/// resets the custom test status, so choosing the custom service again needs a new test.
		/// </summary>
		private void chkCatalogue_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				this.CustomServiceCheckBox.CheckedChanged += new System.EventHandler(this.chkCustomService_CheckedChanged);

				if (this.CatalogueCheckBox.Checked)
				{
					this.CataloguePanel.Enabled = true;
					this.CustomServicePanel.Enabled = false;
					this.EventStatusTextBox.Text = ResourceManager.GetGlobalResourceObject("Message_CompletionWebServiceNotSet", System.Globalization.CultureInfo.CurrentCulture);
				}

				this.CustomServiceCheckBox.CheckedChanged -= new System.EventHandler(this.chkCustomService_CheckedChanged);
			}
			catch (SoapException soap)
			{
				CommonFunctions.ShowSoapError(soap);
			}
			catch (LormevikBusinessException be)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
			}
			catch (LormevikSystemException se)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
			}
			catch (LormevikValidationException vse)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vse.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		/// <summary>
		/// When the custom option is chosen, disables the catalogue panel, resets the catalogue to
		/// its first entry and enables the custom panel. The catalogue radio's handler is detached
		/// during the change and attached again afterwards.
		/// </summary>
		private void chkCustomService_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				this.CatalogueCheckBox.CheckedChanged -= new System.EventHandler(this.chkCatalogue_CheckedChanged);

				if (this.CustomServiceCheckBox.Checked)
				{
					this.CataloguePanel.Enabled = false;

					if (cmbCatalogue.Items.Count > 0)
					{
						cmbCatalogue.SelectedIndex = 0;
					}

					this.CustomServicePanel.Enabled = true;
				}

				this.CatalogueCheckBox.CheckedChanged += new System.EventHandler(this.chkCatalogue_CheckedChanged);
			}
			catch (SoapException soap)
			{
				CommonFunctions.ShowSoapError(soap);
			}
			catch (LormevikBusinessException be)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
			}
			catch (LormevikSystemException se)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
			}
			catch (LormevikValidationException vse)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vse.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		/// <summary>
		/// Shows the selected entry's description, read through ValueMember from the Description
		/// column, and enables the configure button unless the shown name equals the localized None
		/// label.
		/// </summary>
		private void cmbCatalogue_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				this.lblCatalogueDescription.Text = cmbCatalogue.SelectedValue.ToString();
				
				if (cmbCatalogue.Text != ResourceManager.GetGlobalResourceObject("Label_None", System.Globalization.CultureInfo.CurrentCulture))
				{
					this.btnConfigureService.Enabled = true;
				}
				else
				{
					this.btnConfigureService.Enabled = false;
				}
			}
			catch (SoapException soap)
			{
				CommonFunctions.ShowSoapError(soap);
			}
			catch (LormevikBusinessException be)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
			}
			catch (LormevikSystemException se)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
			}
			catch (LormevikValidationException vse)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vse.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		private void lnkLearnMoreOnCompletion_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Shows the on-completion help balloon with the shared caption image.
			CommonFunctions.ShowLearnMoreBalloon(this, lnkLearnMoreOnCompletion, ResourceManager.GetGlobalResourceObject("Message_OnCompletion", System.Globalization.CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Message_LearnMoreOnCompletion", System.Globalization.CultureInfo.CurrentCulture), (Image)this.balloonTipLearnMore.CaptionImage);
		}

		/// <summary>
		/// When a side bar panel expands, unchecks its buttons and opens the tab of its first
		/// button by routing that button through TemplatePropertiesButton_Click.
		/// </summary>
		private void sideBarPanel_ExpandChange(object sender, EventArgs e)
		{
			try
			{
				foreach (DevComponents.DotNetBar.BaseItem buttonElement in this.sideBar1.ExpandedPanel.SubItems)
				{
					if (buttonElement is DevComponents.DotNetBar.ButtonItem)
					{
						(buttonElement as DevComponents.DotNetBar.ButtonItem).Checked = false;
					}
				}

				if (this.sideBar1.ExpandedPanel == this.SideBarPanelEvents)
				{
					this.CompletionButton.Checked = true;
					this.TemplatePropertiesButton_Click(this.CompletionButton, null);
				}
				else if (this.sideBar1.ExpandedPanel == this.SideBarPanelGeneral)
				{
					this.GeneralOptionsButton.Checked = true;
					this.TemplatePropertiesButton_Click(this.GeneralOptionsButton, null);
				}
				else if (this.sideBar1.ExpandedPanel == this.SideBarPanelStorage)
				{
					this.DocumentSettingsButton.Checked = true;
					this.TemplatePropertiesButton_Click(this.DocumentSettingsButton, null);
				}
			}
			catch (SoapException soap)
			{
				CommonFunctions.ShowSoapError(soap);
			}
			catch (LormevikBusinessException be)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
			}
			catch (LormevikSystemException se)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
			}
			catch (LormevikValidationException vse)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vse.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		/// <summary>
		/// Runs when the custom service button's checked state changes. It hides the browser and
		/// fills the configure URL box from the active choice: a catalogue choice shows the entry
		/// name, a custom choice shows its URL only after a passed test, and otherwise the
		/// configure button stays disabled.
		/// </summary>
		private void btnCustomService_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				this.txtConfigureOCUrl.Text = string.Empty;
				this.btnConfigureService.Enabled = false;
				this.OnCompletionServiceBrowser.Visible = false;

				if (this.EnableOnCompletionCheckBox.Checked)
				{
					if (this.CatalogueCheckBox.Checked && cmbCatalogue.Items.Count > 0)
					{
						this.txtConfigureOCUrl.Text = cmbCatalogue.Text;
						this.btnConfigureService.Enabled = true;
					}
					else if (this.CustomServiceCheckBox.Checked && EventStatusTextBox.Text == ResourceManager.GetGlobalResourceObject("Message_CompletionWebServiceSuccess", System.Globalization.CultureInfo.CurrentCulture))
					{
						this.txtConfigureOCUrl.Text = this.WebServiceUrlTextBox.Text;
						this.btnConfigureService.Enabled = true;
					}
				}
			}
			catch (SoapException soap)
			{
				CommonFunctions.ShowSoapError(soap);
			}
			catch (LormevikBusinessException be)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
			}
			catch (LormevikSystemException se)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
			}
			catch (LormevikValidationException vse)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vse.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		/// <summary>
		/// Opens the service's configuration page for this template. The ".asmx" in the service URL
		/// is swapped for ".aspx" and the template URL from the templates service is passed as the
		/// TemplateUrl query value, so "Notify.asmx" becomes "Notify.aspx?TemplateUrl=" followed by
		/// that URL.
		/// </summary>
		private void ConfigureBrowserControl(WebBrowser browserControl, string serviceUrl)
		{
			try
			{
				string templateUrl = this._templatesService.GetTemplateUrl(this._templateMetadata.SiteId, this._templateMetadata.WebId, this._templateMetadata.Properties.ParentListID, this._templateMetadata.OwnerPresentation.Name, System.Globalization.CultureInfo.CurrentCulture.LCID);

				browserControl.Navigate(serviceUrl.Replace(".asmx", ".aspx") + "?TemplateUrl=" + templateUrl);
				browserControl.Refresh();
			}
			catch (SoapException soap)
			{
				CommonFunctions.ShowSoapError(soap);
			}
			catch (LormevikBusinessException be)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
			}
			catch (LormevikSystemException se)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
			}
			catch (LormevikValidationException vse)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vse.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		/// <summary>
		/// Shows the browser, then loads the chosen service. A catalogue entry's Url comes from the
		/// bound DataTable row whose Name matches the combo text; a custom service uses the URL
		/// box. With on-completion off nothing is loaded.
		/// </summary>
		private void btnConfigureService_Click(object sender, EventArgs e)
		{
			try
			{
				this.OnCompletionServiceBrowser.Visible = true;

				if (!this.EnableOnCompletionCheckBox.Checked)
				{
					return;
				}
				
				if (this.CatalogueCheckBox.Checked)
				{
					DataTable serviceCatalogue = this.cmbCatalogue.DataSource as DataTable;
					
					if (serviceCatalogue == null)
					{
						return;
					}

					DataRow row = serviceCatalogue.AsEnumerable().FirstOrDefault(r => r["Name"].ToString() == cmbCatalogue.Text);

					if (row != null)
					{
						this.ConfigureBrowserControl(this.OnCompletionServiceBrowser, row["Url"].ToString());
					}
				}
				else
				{
					this.ConfigureBrowserControl(this.OnCompletionServiceBrowser, this.WebServiceUrlTextBox.Text);
				}
			}
			catch (SoapException soap)
			{
				CommonFunctions.ShowSoapError(soap);
			}
			catch (LormevikBusinessException be)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
			}
			catch (LormevikSystemException se)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
			}
			catch (LormevikValidationException vse)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vse.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		/// <summary>
		/// After a configuration page loads, calls its OnCompletionConfigXml script function. A
		/// non-null result replaces any custom XML part in the presentation whose root element is
		/// OnCompletionConfigXml, so configuring again leaves one such part.
		/// </summary>
		private void OnCompletionServiceBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			try
			{
				if (this.OnCompletionServiceBrowser.Document == null)
				{
					return;
				}

				object onCompletionInfo = this.OnCompletionServiceBrowser.Document.InvokeScript("OnCompletionConfigXml");

				if (onCompletionInfo != null)
				{
					foreach (Microsoft.Office.Core.CustomXMLPart customXMLPart in this._templateMetadata.OwnerPresentation.CustomXMLParts)
					{
						if (customXMLPart.DocumentElement.BaseName == "OnCompletionConfigXml")
						{
							customXMLPart.Delete();
						}
					}

					this._templateMetadata.OwnerPresentation.CustomXMLParts.Add(onCompletionInfo.ToString(), System.Type.Missing);
				}
			}
			catch (SoapException soap)
			{
				CommonFunctions.ShowSoapError(soap);
			}
			catch (LormevikBusinessException be)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
			}
			catch (LormevikSystemException se)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
			}
			catch (LormevikValidationException vse)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vse.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		private void listViewPermissions_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Remove is enabled only while rows are selected.
				this.btnPermissionRemove.Enabled = this.listViewPermissions.SelectedItems.Count > 0;
			}
			catch (SoapException soap)
			{
				CommonFunctions.ShowSoapError(soap);
			}
			catch (LormevikBusinessException be)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
			}
			catch (LormevikSystemException se)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
			}
			catch (LormevikValidationException vse)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vse.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		/// <summary>
		/// Builds a permission from the selected user and the localized level name chosen in the
		/// permission combo. Adding a user who is already listed throws a validation error, which
		/// the catch below shows.
		/// </summary>
		private void btnPermissionAdd_Click(object sender, EventArgs e)
		{
			try
			{
				Permissions permission = new Permissions();
				permission.User = (User)this.comboBoxUsers.SelectedItem;
				permission.SetTemplatePermissions(this.comboBoxPermissions.SelectedItem.ToString(), System.Globalization.CultureInfo.CurrentCulture);

				this.AddPermission(permission, false);
			}
			catch (SoapException soap)
			{
				CommonFunctions.ShowSoapError(soap);
			}
			catch (LormevikBusinessException be)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
			}
			catch (LormevikSystemException se)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
			}
			catch (LormevikValidationException vse)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vse.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		/// <summary>
		/// Removes rows from the list view only; the template's permissions change when Okay
		/// rebuilds them from the remaining rows.
		/// </summary>
		private void btnPermissionRemove_Click(object sender, EventArgs e)
		{
			try
			{
				foreach (ListViewItem selectedItem in this.listViewPermissions.SelectedItems)
				{
					this.listViewPermissions.Items.Remove(selectedItem);
				}
			}
			catch (SoapException soap)
			{
				CommonFunctions.ShowSoapError(soap);
			}
			catch (LormevikBusinessException be)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
			}
			catch (LormevikSystemException se)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
			}
			catch (LormevikValidationException vse)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vse.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		/// <summary>
		/// Turning permissions on enables the panel and adds the current user's own permission
		/// unless that user is already listed. Turning them off only disables the panel; the rows
		/// stay, and Okay ignores them while the box is unchecked.
		/// </summary>
		private void checkBoxTemplatePermissions_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.checkBoxTemplatePermissions.Checked)
				{
					this.panelTemplatePermissions.Enabled = true;
					this.AddPermission(this._templateMetadata.Permissions, true);
				}
				else
				{
					this.panelTemplatePermissions.Enabled = false;
				}
			}
			catch (SoapException soap)
			{
				CommonFunctions.ShowSoapError(soap);
			}
			catch (LormevikBusinessException be)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + be.Message);
			}
			catch (LormevikSystemException se)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + se.Message);
			}
			catch (LormevikValidationException vse)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + vse.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		/// <summary>
		/// Disposes the designer components before the base dialog is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and lays out the controls and wires their event handlers. The tab strip is hidden
		/// here, so the side bar buttons are the only way to change tabs.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateProperties));
			this.SplitContainerLocation = new System.Windows.Forms.SplitContainer();
			this.labelX7 = new DevComponents.DotNetBar.LabelX();
			this.SharePointTreeView = new Lormevik.SlideGen.Office.UserControls.SharePointTreeView();
			this.TabControlProperties = new DevComponents.DotNetBar.TabControl();
			this.tabControlPanel6 = new DevComponents.DotNetBar.TabControlPanel();
			this.panel10 = new System.Windows.Forms.Panel();
			this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
			this.StartupWarningPanel = new DevComponents.DotNetBar.PanelEx();
			this.PreserveEmptyStitchesCheckBox = new System.Windows.Forms.CheckBox();
			this.RefreshDataTagsCheckBox = new System.Windows.Forms.CheckBox();
			this.DefaultSettingsTabItem = new DevComponents.DotNetBar.TabItem(this.components);
			this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.checkBoxBaseTemplate = new System.Windows.Forms.CheckBox();
			this.labelX3 = new DevComponents.DotNetBar.LabelX();
			this.labelX2 = new DevComponents.DotNetBar.LabelX();
			this.DescriptionTextBox = new System.Windows.Forms.TextBox();
			this.TemplateNameTextBox = new System.Windows.Forms.TextBox();
			this.GeneralOptionsTabItem = new DevComponents.DotNetBar.TabItem(this.components);
			this.tabControlPanelConfigureService = new DevComponents.DotNetBar.TabControlPanel();
			this.panelConfigureService = new System.Windows.Forms.Panel();
			this.txtConfigureOCUrl = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnConfigureService = new DevComponents.DotNetBar.ButtonX();
			this.OnCompletionServiceBrowser = new System.Windows.Forms.WebBrowser();
			this.ConfigureServiceTab = new DevComponents.DotNetBar.TabItem(this.components);
			this.tabControlPanel7 = new DevComponents.DotNetBar.TabControlPanel();
			this.OnCompletionEventTabPanel = new System.Windows.Forms.Panel();
			this.OnCompletionPanel = new System.Windows.Forms.Panel();
			this.CustomServicePanel = new System.Windows.Forms.Panel();
			this.labelX8 = new DevComponents.DotNetBar.LabelX();
			this.WebServiceUrlTextBox = new System.Windows.Forms.TextBox();
			this.labelX10 = new DevComponents.DotNetBar.LabelX();
			this.EventStatusTextBox = new DevComponents.DotNetBar.LabelX();
			this.btnLoadWebService = new DevComponents.DotNetBar.ButtonX();
			this.CatalogueCheckBox = new System.Windows.Forms.RadioButton();
			this.CataloguePanel = new System.Windows.Forms.Panel();
			this.cmbCatalogue = new System.Windows.Forms.ComboBox();
			this.labelX11 = new DevComponents.DotNetBar.LabelX();
			this.labelX12 = new DevComponents.DotNetBar.LabelX();
			this.lblCatalogueDescription = new DevComponents.DotNetBar.LabelX();
			this.CustomServiceCheckBox = new System.Windows.Forms.RadioButton();
			this.EnableOnCompletionCheckBox = new System.Windows.Forms.CheckBox();
			this.lnkLearnMoreOnCompletion = new System.Windows.Forms.LinkLabel();
			this.CatalogueTabItem = new DevComponents.DotNetBar.TabItem(this.components);
			this.tabControlPanel5 = new DevComponents.DotNetBar.TabControlPanel();
			this.panel8 = new System.Windows.Forms.Panel();
			this.SplitContainerFieldMapping = new System.Windows.Forms.SplitContainer();
			this.FieldMappingView = new Lormevik.SlideGen.Office.UserControls.MappingView();
			this.lnkLearnMoreMapping = new System.Windows.Forms.LinkLabel();
			this.FieldMappingsTabItem = new DevComponents.DotNetBar.TabItem(this.components);
			this.tabControlPanel4 = new DevComponents.DotNetBar.TabControlPanel();
			this.LocationOptionsTabItem = new DevComponents.DotNetBar.TabItem(this.components);
			this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
			this.DocumentSettingsPanel = new System.Windows.Forms.Panel();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.MergedTemplateNameTextBox = new System.Windows.Forms.RichTextBox();
			this.InsertTagLinkButton = new System.Windows.Forms.LinkLabel();
			this.ExtensionLabel = new DevComponents.DotNetBar.LabelX();
			this.StoreTemplateCheckBox = new System.Windows.Forms.CheckBox();
			this.AttachToItemCheckBox = new System.Windows.Forms.CheckBox();
			this.labelX6 = new DevComponents.DotNetBar.LabelX();
			this.labelX5 = new DevComponents.DotNetBar.LabelX();
			this.labelX4 = new DevComponents.DotNetBar.LabelX();
			this.DocumentSettingsTabItem = new DevComponents.DotNetBar.TabItem(this.components);
			this.tabControlPanel8 = new DevComponents.DotNetBar.TabControlPanel();
			this.panel7 = new System.Windows.Forms.Panel();
			this.panelTemplatePermissions = new System.Windows.Forms.Panel();
			this.listViewPermissions = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.comboBoxUsers = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBoxPermissions = new System.Windows.Forms.ComboBox();
			this.btnPermissionAdd = new System.Windows.Forms.LinkLabel();
			this.btnPermissionRemove = new System.Windows.Forms.LinkLabel();
			this.checkBoxTemplatePermissions = new System.Windows.Forms.CheckBox();
			this.TemplatePermissionsTabItem = new DevComponents.DotNetBar.TabItem(this.components);
			this.StartupOptionsTabItem = new DevComponents.DotNetBar.TabItem(this.components);
			this.sideBar1 = new DevComponents.DotNetBar.SideBar();
			this.SideBarPanelGeneral = new DevComponents.DotNetBar.SideBarPanelItem();
			this.GeneralOptionsButton = new DevComponents.DotNetBar.ButtonItem();
			this.DefaultSettingsButton = new DevComponents.DotNetBar.ButtonItem();
			this.btnTemplatePermissions = new DevComponents.DotNetBar.ButtonItem();
			this.SideBarPanelStorage = new DevComponents.DotNetBar.SideBarPanelItem();
			this.DocumentSettingsButton = new DevComponents.DotNetBar.ButtonItem();
			this.LocationOptionsButton = new DevComponents.DotNetBar.ButtonItem();
			this.FieldMappingsButton = new DevComponents.DotNetBar.ButtonItem();
			this.SideBarPanelEvents = new DevComponents.DotNetBar.SideBarPanelItem();
			this.CompletionButton = new DevComponents.DotNetBar.ButtonItem();
			this.btnCustomService = new DevComponents.DotNetBar.ButtonItem();
			this.balloonTipLearnMore = new DevComponents.DotNetBar.BalloonTip();
			this.PanelWebService = new System.Windows.Forms.Panel();
			this.comboBoxEx1 = new System.Windows.Forms.ComboBox();
			this.checkBoxX1 = new System.Windows.Forms.CheckBox();
			this.OnCompletionTypeCheckBox = new System.Windows.Forms.CheckBox();
			this.ContentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
			this.panel5.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SplitContainerLocation)).BeginInit();
			this.SplitContainerLocation.Panel1.SuspendLayout();
			this.SplitContainerLocation.Panel2.SuspendLayout();
			this.SplitContainerLocation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TabControlProperties)).BeginInit();
			this.TabControlProperties.SuspendLayout();
			this.tabControlPanel6.SuspendLayout();
			this.panel10.SuspendLayout();
			this.tabControlPanel2.SuspendLayout();
			this.panel4.SuspendLayout();
			this.tabControlPanelConfigureService.SuspendLayout();
			this.panelConfigureService.SuspendLayout();
			this.tabControlPanel7.SuspendLayout();
			this.OnCompletionEventTabPanel.SuspendLayout();
			this.OnCompletionPanel.SuspendLayout();
			this.CustomServicePanel.SuspendLayout();
			this.CataloguePanel.SuspendLayout();
			this.tabControlPanel5.SuspendLayout();
			this.panel8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SplitContainerFieldMapping)).BeginInit();
			this.SplitContainerFieldMapping.Panel1.SuspendLayout();
			this.SplitContainerFieldMapping.Panel2.SuspendLayout();
			this.SplitContainerFieldMapping.SuspendLayout();
			this.tabControlPanel4.SuspendLayout();
			this.tabControlPanel3.SuspendLayout();
			this.DocumentSettingsPanel.SuspendLayout();
			this.panelEx1.SuspendLayout();
			this.tabControlPanel8.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panelTemplatePermissions.SuspendLayout();
			this.SuspendLayout();
			// 
			// ContentPanel
			// 
			this.ContentPanel.Controls.Add(this.sideBar1);
			this.ContentPanel.Controls.Add(this.TabControlProperties);
			resources.ApplyResources(this.ContentPanel, "ContentPanel");
			this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
			this.ContentPanel.Controls.SetChildIndex(this.TabControlProperties, 0);
			this.ContentPanel.Controls.SetChildIndex(this.sideBar1, 0);
			this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
			this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
			// 
			// HeaderPictureBox
			// 
			this.HeaderPictureBox.Image = global::Lormevik.SlideGen.Office.Properties.Resources.properties_icon64;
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
			resources.ApplyResources(this.BannerPictureBox, "BannerPictureBox");
			// 
			// SplitContainerLocation
			// 
			this.SplitContainerLocation.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.SplitContainerLocation, "SplitContainerLocation");
			this.SplitContainerLocation.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.SplitContainerLocation.Name = "SplitContainerLocation";
			// 
			// SplitContainerLocation.Panel1
			// 
			this.SplitContainerLocation.Panel1.BackColor = System.Drawing.Color.White;
			this.SplitContainerLocation.Panel1.Controls.Add(this.labelX7);
			// 
			// SplitContainerLocation.Panel2
			// 
			this.SplitContainerLocation.Panel2.Controls.Add(this.SharePointTreeView);
			// 
			// labelX7
			// 
			this.labelX7.BackgroundStyle.Class = "";
			this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX7, "labelX7");
			this.labelX7.Name = "labelX7";
			this.labelX7.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
			// 
			// SharePointTreeView
			// 
			resources.ApplyResources(this.SharePointTreeView, "SharePointTreeView");
			this.SharePointTreeView.ListTypeFilter = "";
			this.SharePointTreeView.Name = "SharePointTreeView";
			this.SharePointTreeView.ShowFolders = true;
			this.SharePointTreeView.ShowOnlyWebs = false;
			this.SharePointTreeView.ShowSubWebs = true;
			this.SharePointTreeView.WebFilter = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.SharePointTreeView.AfterSelect += new Lormevik.SlideGen.Office.UserControls.SharePointTreeView.OnAfterSelectHandler(this.SharePointTreeView_AfterSelect);
			// 
			// TabControlProperties
			// 
			this.TabControlProperties.BackColor = System.Drawing.Color.White;
			this.TabControlProperties.CanReorderTabs = false;
			this.TabControlProperties.ColorScheme.TabBackground = System.Drawing.Color.White;
			this.TabControlProperties.ColorScheme.TabBackground2 = System.Drawing.Color.White;
			this.TabControlProperties.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
			this.TabControlProperties.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
			this.TabControlProperties.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(210)))), ((int)(((byte)(155))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(187)))), ((int)(((byte)(110))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(175)))), ((int)(((byte)(68))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(220)))), ((int)(((byte)(117))))), 1F)});
			this.TabControlProperties.Controls.Add(this.tabControlPanel6);
			this.TabControlProperties.Controls.Add(this.tabControlPanel2);
			this.TabControlProperties.Controls.Add(this.tabControlPanelConfigureService);
			this.TabControlProperties.Controls.Add(this.tabControlPanel7);
			this.TabControlProperties.Controls.Add(this.tabControlPanel5);
			this.TabControlProperties.Controls.Add(this.tabControlPanel4);
			this.TabControlProperties.Controls.Add(this.tabControlPanel3);
			this.TabControlProperties.Controls.Add(this.tabControlPanel8);
			resources.ApplyResources(this.TabControlProperties, "TabControlProperties");
			this.TabControlProperties.Name = "TabControlProperties";
			this.TabControlProperties.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.TabControlProperties.SelectedTabIndex = 0;
			this.TabControlProperties.Style = DevComponents.DotNetBar.eTabStripStyle.RoundHeader;
			this.TabControlProperties.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
			this.TabControlProperties.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
			this.TabControlProperties.Tabs.Add(this.GeneralOptionsTabItem);
			this.TabControlProperties.Tabs.Add(this.DocumentSettingsTabItem);
			this.TabControlProperties.Tabs.Add(this.LocationOptionsTabItem);
			this.TabControlProperties.Tabs.Add(this.FieldMappingsTabItem);
			this.TabControlProperties.Tabs.Add(this.CatalogueTabItem);
			this.TabControlProperties.Tabs.Add(this.DefaultSettingsTabItem);
			this.TabControlProperties.Tabs.Add(this.ConfigureServiceTab);
			this.TabControlProperties.Tabs.Add(this.TemplatePermissionsTabItem);
			this.TabControlProperties.TabsVisible = false;
			// 
			// tabControlPanel6
			// 
			this.tabControlPanel6.Controls.Add(this.panel10);
			resources.ApplyResources(this.tabControlPanel6, "tabControlPanel6");
			this.tabControlPanel6.Name = "tabControlPanel6";
			this.tabControlPanel6.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
			this.tabControlPanel6.Style.BackColor2.Color = System.Drawing.Color.White;
			this.tabControlPanel6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanel6.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
			this.tabControlPanel6.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.tabControlPanel6.Style.GradientAngle = 180;
			this.tabControlPanel6.TabItem = this.DefaultSettingsTabItem;
			// 
			// panel10
			// 
			this.panel10.BackColor = System.Drawing.Color.White;
			this.panel10.Controls.Add(this.panelEx2);
			this.panel10.Controls.Add(this.StartupWarningPanel);
			this.panel10.Controls.Add(this.PreserveEmptyStitchesCheckBox);
			this.panel10.Controls.Add(this.RefreshDataTagsCheckBox);
			resources.ApplyResources(this.panel10, "panel10");
			this.panel10.Name = "panel10";
			// 
			// panelEx2
			// 
			this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(this.panelEx2, "panelEx2");
			this.panelEx2.Name = "panelEx2";
			this.panelEx2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(254)))), ((int)(((byte)(245)))));
			this.panelEx2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(232)))));
			this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.panelEx2.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.panelEx2.Style.GradientAngle = 90;
			this.panelEx2.Style.LineAlignment = System.Drawing.StringAlignment.Near;
			this.panelEx2.Style.MarginLeft = 5;
			this.panelEx2.Style.WordWrap = true;
			// 
			// StartupWarningPanel
			// 
			this.StartupWarningPanel.CanvasColor = System.Drawing.SystemColors.Control;
			this.StartupWarningPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(this.StartupWarningPanel, "StartupWarningPanel");
			this.StartupWarningPanel.Name = "StartupWarningPanel";
			this.StartupWarningPanel.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(254)))), ((int)(((byte)(245)))));
			this.StartupWarningPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(232)))));
			this.StartupWarningPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.StartupWarningPanel.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.StartupWarningPanel.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.StartupWarningPanel.Style.GradientAngle = 90;
			this.StartupWarningPanel.Style.LineAlignment = System.Drawing.StringAlignment.Near;
			this.StartupWarningPanel.Style.MarginLeft = 5;
			this.StartupWarningPanel.Style.WordWrap = true;
			// 
			// PreserveEmptyStitchesCheckBox
			// 
			resources.ApplyResources(this.PreserveEmptyStitchesCheckBox, "PreserveEmptyStitchesCheckBox");
			this.PreserveEmptyStitchesCheckBox.Name = "PreserveEmptyStitchesCheckBox";
			// 
			// RefreshDataTagsCheckBox
			// 
			resources.ApplyResources(this.RefreshDataTagsCheckBox, "RefreshDataTagsCheckBox");
			this.RefreshDataTagsCheckBox.Name = "RefreshDataTagsCheckBox";
			// 
			// DefaultSettingsTabItem
			// 
			this.DefaultSettingsTabItem.AttachedControl = this.tabControlPanel6;
			this.DefaultSettingsTabItem.Name = "DefaultSettingsTabItem";
			resources.ApplyResources(this.DefaultSettingsTabItem, "DefaultSettingsTabItem");
			// 
			// tabControlPanel2
			// 
			this.tabControlPanel2.Controls.Add(this.panel4);
			resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
			this.tabControlPanel2.Name = "tabControlPanel2";
			this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
			this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.White;
			this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
			this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.tabControlPanel2.Style.GradientAngle = 180;
			this.tabControlPanel2.TabItem = this.GeneralOptionsTabItem;
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.White;
			this.panel4.Controls.Add(this.checkBoxBaseTemplate);
			this.panel4.Controls.Add(this.labelX3);
			this.panel4.Controls.Add(this.labelX2);
			this.panel4.Controls.Add(this.DescriptionTextBox);
			this.panel4.Controls.Add(this.TemplateNameTextBox);
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Name = "panel4";
			// 
			// checkBoxBaseTemplate
			// 
			resources.ApplyResources(this.checkBoxBaseTemplate, "checkBoxBaseTemplate");
			this.checkBoxBaseTemplate.Name = "checkBoxBaseTemplate";
			// 
			// labelX3
			// 
			this.labelX3.BackgroundStyle.Class = "";
			this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX3, "labelX3");
			this.labelX3.Name = "labelX3";
			this.labelX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
			// 
			// labelX2
			// 
			this.labelX2.BackgroundStyle.Class = "";
			this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX2, "labelX2");
			this.labelX2.Name = "labelX2";
			this.labelX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
			// 
			// DescriptionTextBox
			// 
			resources.ApplyResources(this.DescriptionTextBox, "DescriptionTextBox");
			this.DescriptionTextBox.Name = "DescriptionTextBox";
			// 
			// TemplateNameTextBox
			// 
			resources.ApplyResources(this.TemplateNameTextBox, "TemplateNameTextBox");
			this.TemplateNameTextBox.Name = "TemplateNameTextBox";
			this.TemplateNameTextBox.ReadOnly = true;
			// 
			// GeneralOptionsTabItem
			// 
			this.GeneralOptionsTabItem.AttachedControl = this.tabControlPanel2;
			this.GeneralOptionsTabItem.Name = "GeneralOptionsTabItem";
			resources.ApplyResources(this.GeneralOptionsTabItem, "GeneralOptionsTabItem");
			// 
			// tabControlPanelConfigureService
			// 
			this.tabControlPanelConfigureService.Controls.Add(this.panelConfigureService);
			resources.ApplyResources(this.tabControlPanelConfigureService, "tabControlPanelConfigureService");
			this.tabControlPanelConfigureService.Name = "tabControlPanelConfigureService";
			this.tabControlPanelConfigureService.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
			this.tabControlPanelConfigureService.Style.BackColor2.Color = System.Drawing.Color.White;
			this.tabControlPanelConfigureService.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanelConfigureService.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
			this.tabControlPanelConfigureService.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.tabControlPanelConfigureService.Style.GradientAngle = 180;
			this.tabControlPanelConfigureService.TabItem = this.ConfigureServiceTab;
			// 
			// panelConfigureService
			// 
			this.panelConfigureService.BackColor = System.Drawing.Color.White;
			this.panelConfigureService.Controls.Add(this.txtConfigureOCUrl);
			this.panelConfigureService.Controls.Add(this.label1);
			this.panelConfigureService.Controls.Add(this.btnConfigureService);
			this.panelConfigureService.Controls.Add(this.OnCompletionServiceBrowser);
			resources.ApplyResources(this.panelConfigureService, "panelConfigureService");
			this.panelConfigureService.Name = "panelConfigureService";
			// 
			// txtConfigureOCUrl
			// 
			resources.ApplyResources(this.txtConfigureOCUrl, "txtConfigureOCUrl");
			this.txtConfigureOCUrl.Name = "txtConfigureOCUrl";
			this.txtConfigureOCUrl.ReadOnly = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// btnConfigureService
			// 
			this.btnConfigureService.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnConfigureService, "btnConfigureService");
			this.btnConfigureService.Name = "btnConfigureService";
			this.btnConfigureService.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.btnConfigureService.Click += new System.EventHandler(this.btnConfigureService_Click);
			// 
			// OnCompletionServiceBrowser
			// 
			resources.ApplyResources(this.OnCompletionServiceBrowser, "OnCompletionServiceBrowser");
			this.OnCompletionServiceBrowser.Name = "OnCompletionServiceBrowser";
			this.OnCompletionServiceBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.OnCompletionServiceBrowser_DocumentCompleted);
			// 
			// ConfigureServiceTab
			// 
			this.ConfigureServiceTab.AttachedControl = this.tabControlPanelConfigureService;
			this.ConfigureServiceTab.Name = "ConfigureServiceTab";
			resources.ApplyResources(this.ConfigureServiceTab, "ConfigureServiceTab");
			// 
			// tabControlPanel7
			// 
			this.tabControlPanel7.Controls.Add(this.OnCompletionEventTabPanel);
			resources.ApplyResources(this.tabControlPanel7, "tabControlPanel7");
			this.tabControlPanel7.Name = "tabControlPanel7";
			this.tabControlPanel7.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
			this.tabControlPanel7.Style.BackColor2.Color = System.Drawing.Color.White;
			this.tabControlPanel7.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanel7.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
			this.tabControlPanel7.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.tabControlPanel7.Style.GradientAngle = 180;
			this.tabControlPanel7.TabItem = this.CatalogueTabItem;
			// 
			// OnCompletionEventTabPanel
			// 
			this.OnCompletionEventTabPanel.BackColor = System.Drawing.Color.White;
			this.OnCompletionEventTabPanel.Controls.Add(this.OnCompletionPanel);
			this.OnCompletionEventTabPanel.Controls.Add(this.EnableOnCompletionCheckBox);
			this.OnCompletionEventTabPanel.Controls.Add(this.lnkLearnMoreOnCompletion);
			resources.ApplyResources(this.OnCompletionEventTabPanel, "OnCompletionEventTabPanel");
			this.OnCompletionEventTabPanel.Name = "OnCompletionEventTabPanel";
			// 
			// OnCompletionPanel
			// 
			this.OnCompletionPanel.Controls.Add(this.CustomServicePanel);
			this.OnCompletionPanel.Controls.Add(this.CatalogueCheckBox);
			this.OnCompletionPanel.Controls.Add(this.CataloguePanel);
			this.OnCompletionPanel.Controls.Add(this.CustomServiceCheckBox);
			resources.ApplyResources(this.OnCompletionPanel, "OnCompletionPanel");
			this.OnCompletionPanel.Name = "OnCompletionPanel";
			// 
			// CustomServicePanel
			// 
			this.CustomServicePanel.Controls.Add(this.labelX8);
			this.CustomServicePanel.Controls.Add(this.WebServiceUrlTextBox);
			this.CustomServicePanel.Controls.Add(this.labelX10);
			this.CustomServicePanel.Controls.Add(this.EventStatusTextBox);
			this.CustomServicePanel.Controls.Add(this.btnLoadWebService);
			resources.ApplyResources(this.CustomServicePanel, "CustomServicePanel");
			this.CustomServicePanel.Name = "CustomServicePanel";
			// 
			// labelX8
			// 
			this.labelX8.BackgroundStyle.Class = "";
			this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX8, "labelX8");
			this.labelX8.Name = "labelX8";
			this.labelX8.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
			// 
			// WebServiceUrlTextBox
			// 
			resources.ApplyResources(this.WebServiceUrlTextBox, "WebServiceUrlTextBox");
			this.WebServiceUrlTextBox.Name = "WebServiceUrlTextBox";
			// 
			// labelX10
			// 
			this.labelX10.BackgroundStyle.Class = "";
			this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX10, "labelX10");
			this.labelX10.Name = "labelX10";
			this.labelX10.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
			// 
			// EventStatusTextBox
			// 
			this.EventStatusTextBox.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249)))));
			this.EventStatusTextBox.BackgroundStyle.Class = "";
			this.EventStatusTextBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.EventStatusTextBox.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
			resources.ApplyResources(this.EventStatusTextBox, "EventStatusTextBox");
			this.EventStatusTextBox.Name = "EventStatusTextBox";
			this.EventStatusTextBox.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.EventStatusTextBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			// 
			// btnLoadWebService
			// 
			this.btnLoadWebService.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnLoadWebService, "btnLoadWebService");
			this.btnLoadWebService.Name = "btnLoadWebService";
			this.btnLoadWebService.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.btnLoadWebService.Click += new System.EventHandler(this.btnLoadWebService_Click);
			// 
			// CatalogueCheckBox
			// 
			resources.ApplyResources(this.CatalogueCheckBox, "CatalogueCheckBox");
			this.CatalogueCheckBox.Checked = true;
			this.CatalogueCheckBox.Name = "CatalogueCheckBox";
			this.CatalogueCheckBox.TabStop = true;
			this.CatalogueCheckBox.UseVisualStyleBackColor = true;
			this.CatalogueCheckBox.CheckedChanged += new System.EventHandler(this.chkCatalogue_CheckedChanged);
			// 
			// CataloguePanel
			// 
			this.CataloguePanel.Controls.Add(this.cmbCatalogue);
			this.CataloguePanel.Controls.Add(this.labelX11);
			this.CataloguePanel.Controls.Add(this.labelX12);
			this.CataloguePanel.Controls.Add(this.lblCatalogueDescription);
			resources.ApplyResources(this.CataloguePanel, "CataloguePanel");
			this.CataloguePanel.Name = "CataloguePanel";
			// 
			// cmbCatalogue
			// 
			this.cmbCatalogue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCatalogue.FormattingEnabled = true;
			resources.ApplyResources(this.cmbCatalogue, "cmbCatalogue");
			this.cmbCatalogue.Name = "cmbCatalogue";
			this.cmbCatalogue.SelectedIndexChanged += new System.EventHandler(this.cmbCatalogue_SelectedIndexChanged);
			// 
			// labelX11
			// 
			this.labelX11.BackgroundStyle.Class = "";
			this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX11, "labelX11");
			this.labelX11.Name = "labelX11";
			this.labelX11.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
			// 
			// labelX12
			// 
			this.labelX12.BackgroundStyle.Class = "";
			this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX12, "labelX12");
			this.labelX12.Name = "labelX12";
			this.labelX12.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
			// 
			// lblCatalogueDescription
			// 
			this.lblCatalogueDescription.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249)))));
			this.lblCatalogueDescription.BackgroundStyle.Class = "";
			this.lblCatalogueDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblCatalogueDescription.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
			resources.ApplyResources(this.lblCatalogueDescription, "lblCatalogueDescription");
			this.lblCatalogueDescription.Name = "lblCatalogueDescription";
			this.lblCatalogueDescription.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.lblCatalogueDescription.TextLineAlignment = System.Drawing.StringAlignment.Near;
			this.lblCatalogueDescription.WordWrap = true;
			// 
			// CustomServiceCheckBox
			// 
			resources.ApplyResources(this.CustomServiceCheckBox, "CustomServiceCheckBox");
			this.CustomServiceCheckBox.Name = "CustomServiceCheckBox";
			this.CustomServiceCheckBox.UseVisualStyleBackColor = true;
			this.CustomServiceCheckBox.CheckedChanged += new System.EventHandler(this.chkCustomService_CheckedChanged);
			// 
			// EnableOnCompletionCheckBox
			// 
			resources.ApplyResources(this.EnableOnCompletionCheckBox, "EnableOnCompletionCheckBox");
			this.EnableOnCompletionCheckBox.Name = "EnableOnCompletionCheckBox";
			this.EnableOnCompletionCheckBox.CheckedChanged += new System.EventHandler(this.chkEnableOnCompletion_CheckedChanged);
			// 
			// lnkLearnMoreOnCompletion
			// 
			this.lnkLearnMoreOnCompletion.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Learn_More_32;
			resources.ApplyResources(this.lnkLearnMoreOnCompletion, "lnkLearnMoreOnCompletion");
			this.lnkLearnMoreOnCompletion.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.lnkLearnMoreOnCompletion.Name = "lnkLearnMoreOnCompletion";
			this.lnkLearnMoreOnCompletion.TabStop = true;
			this.lnkLearnMoreOnCompletion.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLearnMoreOnCompletion_LinkClicked);
			// 
			// CatalogueTabItem
			// 
			this.CatalogueTabItem.AttachedControl = this.tabControlPanel7;
			this.CatalogueTabItem.Name = "CatalogueTabItem";
			resources.ApplyResources(this.CatalogueTabItem, "CatalogueTabItem");
			// 
			// tabControlPanel5
			// 
			this.tabControlPanel5.Controls.Add(this.panel8);
			resources.ApplyResources(this.tabControlPanel5, "tabControlPanel5");
			this.tabControlPanel5.Name = "tabControlPanel5";
			this.tabControlPanel5.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
			this.tabControlPanel5.Style.BackColor2.Color = System.Drawing.Color.White;
			this.tabControlPanel5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanel5.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
			this.tabControlPanel5.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.tabControlPanel5.Style.GradientAngle = 180;
			this.tabControlPanel5.TabItem = this.FieldMappingsTabItem;
			// 
			// panel8
			// 
			this.panel8.BackColor = System.Drawing.Color.White;
			this.panel8.Controls.Add(this.SplitContainerFieldMapping);
			resources.ApplyResources(this.panel8, "panel8");
			this.panel8.Name = "panel8";
			// 
			// SplitContainerFieldMapping
			// 
			resources.ApplyResources(this.SplitContainerFieldMapping, "SplitContainerFieldMapping");
			this.SplitContainerFieldMapping.Name = "SplitContainerFieldMapping";
			// 
			// SplitContainerFieldMapping.Panel1
			// 
			this.SplitContainerFieldMapping.Panel1.Controls.Add(this.FieldMappingView);
			// 
			// SplitContainerFieldMapping.Panel2
			// 
			this.SplitContainerFieldMapping.Panel2.Controls.Add(this.lnkLearnMoreMapping);
			// 
			// FieldMappingView
			// 
			resources.ApplyResources(this.FieldMappingView, "FieldMappingView");
			this.FieldMappingView.BackColor = System.Drawing.Color.White;
			this.FieldMappingView.Name = "FieldMappingView";
			// 
			// lnkLearnMoreMapping
			// 
			this.lnkLearnMoreMapping.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Learn_More_32;
			resources.ApplyResources(this.lnkLearnMoreMapping, "lnkLearnMoreMapping");
			this.lnkLearnMoreMapping.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.lnkLearnMoreMapping.Name = "lnkLearnMoreMapping";
			this.lnkLearnMoreMapping.TabStop = true;
			this.lnkLearnMoreMapping.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLearnMoreMapping_LinkClicked);
			// 
			// FieldMappingsTabItem
			// 
			this.FieldMappingsTabItem.AttachedControl = this.tabControlPanel5;
			this.FieldMappingsTabItem.Name = "FieldMappingsTabItem";
			resources.ApplyResources(this.FieldMappingsTabItem, "FieldMappingsTabItem");
			// 
			// tabControlPanel4
			// 
			this.tabControlPanel4.Controls.Add(this.SplitContainerLocation);
			resources.ApplyResources(this.tabControlPanel4, "tabControlPanel4");
			this.tabControlPanel4.Name = "tabControlPanel4";
			this.tabControlPanel4.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
			this.tabControlPanel4.Style.BackColor2.Color = System.Drawing.Color.White;
			this.tabControlPanel4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanel4.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
			this.tabControlPanel4.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.tabControlPanel4.Style.GradientAngle = 180;
			this.tabControlPanel4.TabItem = this.LocationOptionsTabItem;
			// 
			// LocationOptionsTabItem
			// 
			this.LocationOptionsTabItem.AttachedControl = this.tabControlPanel4;
			this.LocationOptionsTabItem.Name = "LocationOptionsTabItem";
			resources.ApplyResources(this.LocationOptionsTabItem, "LocationOptionsTabItem");
			// 
			// tabControlPanel3
			// 
			this.tabControlPanel3.Controls.Add(this.DocumentSettingsPanel);
			resources.ApplyResources(this.tabControlPanel3, "tabControlPanel3");
			this.tabControlPanel3.Name = "tabControlPanel3";
			this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
			this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.White;
			this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
			this.tabControlPanel3.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.tabControlPanel3.Style.GradientAngle = 180;
			this.tabControlPanel3.TabItem = this.DocumentSettingsTabItem;
			// 
			// DocumentSettingsPanel
			// 
			this.DocumentSettingsPanel.BackColor = System.Drawing.Color.White;
			this.DocumentSettingsPanel.Controls.Add(this.panelEx1);
			this.DocumentSettingsPanel.Controls.Add(this.InsertTagLinkButton);
			this.DocumentSettingsPanel.Controls.Add(this.ExtensionLabel);
			this.DocumentSettingsPanel.Controls.Add(this.StoreTemplateCheckBox);
			this.DocumentSettingsPanel.Controls.Add(this.AttachToItemCheckBox);
			this.DocumentSettingsPanel.Controls.Add(this.labelX6);
			this.DocumentSettingsPanel.Controls.Add(this.labelX5);
			this.DocumentSettingsPanel.Controls.Add(this.labelX4);
			this.DocumentSettingsPanel.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.DocumentSettingsPanel, "DocumentSettingsPanel");
			this.DocumentSettingsPanel.Name = "DocumentSettingsPanel";
			// 
			// panelEx1
			// 
			resources.ApplyResources(this.panelEx1, "panelEx1");
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.Controls.Add(this.MergedTemplateNameTextBox);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.White;
			this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.White;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.Color = System.Drawing.Color.Gray;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemTextHotForeColor;
			this.panelEx1.Style.GradientAngle = 90;
			// 
			// MergedTemplateNameTextBox
			// 
			this.MergedTemplateNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.MergedTemplateNameTextBox, "MergedTemplateNameTextBox");
			this.MergedTemplateNameTextBox.Name = "MergedTemplateNameTextBox";
			this.MergedTemplateNameTextBox.Click += new System.EventHandler(this.txtMergedTemplateName_Click);
			this.MergedTemplateNameTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMergedTemplateName_KeyDown);
			this.MergedTemplateNameTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtMergedTemplateName_KeyUp);
			// 
			// InsertTagLinkButton
			// 
			this.InsertTagLinkButton.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Output_Tag_16;
			resources.ApplyResources(this.InsertTagLinkButton, "InsertTagLinkButton");
			this.InsertTagLinkButton.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.InsertTagLinkButton.Name = "InsertTagLinkButton";
			this.InsertTagLinkButton.TabStop = true;
			this.InsertTagLinkButton.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.InsertTagLinkButton_LinkClicked);
			// 
			// ExtensionLabel
			// 
			this.ExtensionLabel.BackColor = System.Drawing.Color.Transparent;
			this.ExtensionLabel.BackgroundStyle.Class = "";
			this.ExtensionLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.ExtensionLabel, "ExtensionLabel");
			this.ExtensionLabel.Name = "ExtensionLabel";
			this.ExtensionLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			// 
			// StoreTemplateCheckBox
			// 
			resources.ApplyResources(this.StoreTemplateCheckBox, "StoreTemplateCheckBox");
			this.StoreTemplateCheckBox.Name = "StoreTemplateCheckBox";
			this.StoreTemplateCheckBox.CheckedChanged += new System.EventHandler(this.chkStoreTemplate_CheckedChanged);
			// 
			// AttachToItemCheckBox
			// 
			resources.ApplyResources(this.AttachToItemCheckBox, "AttachToItemCheckBox");
			this.AttachToItemCheckBox.Name = "AttachToItemCheckBox";
			// 
			// labelX6
			// 
			this.labelX6.BackgroundStyle.Class = "";
			this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX6, "labelX6");
			this.labelX6.Name = "labelX6";
			this.labelX6.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
			// 
			// labelX5
			// 
			this.labelX5.BackgroundStyle.Class = "";
			this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX5, "labelX5");
			this.labelX5.Name = "labelX5";
			this.labelX5.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
			// 
			// labelX4
			// 
			this.labelX4.BackgroundStyle.Class = "";
			this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX4, "labelX4");
			this.labelX4.Name = "labelX4";
			this.labelX4.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
			// 
			// DocumentSettingsTabItem
			// 
			this.DocumentSettingsTabItem.AttachedControl = this.tabControlPanel3;
			this.DocumentSettingsTabItem.Name = "DocumentSettingsTabItem";
			resources.ApplyResources(this.DocumentSettingsTabItem, "DocumentSettingsTabItem");
			// 
			// tabControlPanel8
			// 
			this.tabControlPanel8.Controls.Add(this.panel7);
			resources.ApplyResources(this.tabControlPanel8, "tabControlPanel8");
			this.tabControlPanel8.Name = "tabControlPanel8";
			this.tabControlPanel8.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
			this.tabControlPanel8.Style.BackColor2.Color = System.Drawing.Color.White;
			this.tabControlPanel8.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanel8.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
			this.tabControlPanel8.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
			this.tabControlPanel8.Style.GradientAngle = 180;
			this.tabControlPanel8.TabItem = this.TemplatePermissionsTabItem;
			// 
			// panel7
			// 
			this.panel7.BackColor = System.Drawing.Color.White;
			this.panel7.Controls.Add(this.panelTemplatePermissions);
			this.panel7.Controls.Add(this.checkBoxTemplatePermissions);
			resources.ApplyResources(this.panel7, "panel7");
			this.panel7.Name = "panel7";
			// 
			// panelTemplatePermissions
			// 
			this.panelTemplatePermissions.Controls.Add(this.listViewPermissions);
			this.panelTemplatePermissions.Controls.Add(this.comboBoxUsers);
			this.panelTemplatePermissions.Controls.Add(this.label3);
			this.panelTemplatePermissions.Controls.Add(this.label2);
			this.panelTemplatePermissions.Controls.Add(this.comboBoxPermissions);
			this.panelTemplatePermissions.Controls.Add(this.btnPermissionAdd);
			this.panelTemplatePermissions.Controls.Add(this.btnPermissionRemove);
			resources.ApplyResources(this.panelTemplatePermissions, "panelTemplatePermissions");
			this.panelTemplatePermissions.Name = "panelTemplatePermissions";
			// 
			// listViewPermissions
			// 
			this.listViewPermissions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
			this.listViewPermissions.FullRowSelect = true;
			resources.ApplyResources(this.listViewPermissions, "listViewPermissions");
			this.listViewPermissions.Name = "listViewPermissions";
			this.listViewPermissions.UseCompatibleStateImageBehavior = false;
			this.listViewPermissions.View = System.Windows.Forms.View.Details;
			this.listViewPermissions.SelectedIndexChanged += new System.EventHandler(this.listViewPermissions_SelectedIndexChanged);
			// 
			// columnHeader3
			// 
			resources.ApplyResources(this.columnHeader3, "columnHeader3");
			// 
			// columnHeader4
			// 
			resources.ApplyResources(this.columnHeader4, "columnHeader4");
			// 
			// comboBoxUsers
			// 
			this.comboBoxUsers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxUsers.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxUsers, "comboBoxUsers");
			this.comboBoxUsers.Name = "comboBoxUsers";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// comboBoxPermissions
			// 
			this.comboBoxPermissions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPermissions.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxPermissions, "comboBoxPermissions");
			this.comboBoxPermissions.Name = "comboBoxPermissions";
			// 
			// btnPermissionAdd
			// 
			this.btnPermissionAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnPermissionAdd.Image = global::Lormevik.SlideGen.Office.Properties.Resources.AddTag_16;
			resources.ApplyResources(this.btnPermissionAdd, "btnPermissionAdd");
			this.btnPermissionAdd.Name = "btnPermissionAdd";
			this.btnPermissionAdd.Click += new System.EventHandler(this.btnPermissionAdd_Click);
			// 
			// btnPermissionRemove
			// 
			this.btnPermissionRemove.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.btnPermissionRemove, "btnPermissionRemove");
			this.btnPermissionRemove.Image = global::Lormevik.SlideGen.Office.Properties.Resources.DeleteTag_16;
			this.btnPermissionRemove.Name = "btnPermissionRemove";
			this.btnPermissionRemove.Click += new System.EventHandler(this.btnPermissionRemove_Click);
			// 
			// checkBoxTemplatePermissions
			// 
			resources.ApplyResources(this.checkBoxTemplatePermissions, "checkBoxTemplatePermissions");
			this.checkBoxTemplatePermissions.Name = "checkBoxTemplatePermissions";
			this.checkBoxTemplatePermissions.CheckedChanged += new System.EventHandler(this.checkBoxTemplatePermissions_CheckedChanged);
			// 
			// TemplatePermissionsTabItem
			// 
			this.TemplatePermissionsTabItem.AttachedControl = this.tabControlPanel8;
			this.TemplatePermissionsTabItem.Name = "TemplatePermissionsTabItem";
			resources.ApplyResources(this.TemplatePermissionsTabItem, "TemplatePermissionsTabItem");
			// 
			// StartupOptionsTabItem
			// 
			this.StartupOptionsTabItem.Name = "StartupOptionsTabItem";
			resources.ApplyResources(this.StartupOptionsTabItem, "StartupOptionsTabItem");
			// 
			// sideBar1
			// 
			this.sideBar1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
			this.sideBar1.ExpandedPanel = this.SideBarPanelGeneral;
			resources.ApplyResources(this.sideBar1, "sideBar1");
			this.sideBar1.Name = "sideBar1";
			this.sideBar1.Panels.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.SideBarPanelGeneral,
            this.SideBarPanelStorage,
            this.SideBarPanelEvents});
			this.sideBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			// 
			// SideBarPanelGeneral
			// 
			this.SideBarPanelGeneral.Name = "SideBarPanelGeneral";
			this.SideBarPanelGeneral.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.GeneralOptionsButton,
            this.DefaultSettingsButton,
            this.btnTemplatePermissions});
			resources.ApplyResources(this.SideBarPanelGeneral, "SideBarPanelGeneral");
			this.SideBarPanelGeneral.ExpandChange += new System.EventHandler(this.sideBarPanel_ExpandChange);
			// 
			// GeneralOptionsButton
			// 
			this.GeneralOptionsButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.GeneralOptionsButton.Checked = true;
			this.GeneralOptionsButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.GeneralOptionsButton.Name = "GeneralOptionsButton";
			resources.ApplyResources(this.GeneralOptionsButton, "GeneralOptionsButton");
			this.GeneralOptionsButton.Click += new System.EventHandler(this.TemplatePropertiesButton_Click);
			// 
			// DefaultSettingsButton
			// 
			this.DefaultSettingsButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.DefaultSettingsButton.ImageFixedSize = new System.Drawing.Size(24, 24);
			this.DefaultSettingsButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.DefaultSettingsButton.Name = "DefaultSettingsButton";
			resources.ApplyResources(this.DefaultSettingsButton, "DefaultSettingsButton");
			this.DefaultSettingsButton.Click += new System.EventHandler(this.TemplatePropertiesButton_Click);
			// 
			// btnTemplatePermissions
			// 
			this.btnTemplatePermissions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnTemplatePermissions.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.btnTemplatePermissions.Name = "btnTemplatePermissions";
			resources.ApplyResources(this.btnTemplatePermissions, "btnTemplatePermissions");
			this.btnTemplatePermissions.Click += new System.EventHandler(this.TemplatePropertiesButton_Click);
			// 
			// SideBarPanelStorage
			// 
			this.SideBarPanelStorage.Name = "SideBarPanelStorage";
			this.SideBarPanelStorage.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.DocumentSettingsButton,
            this.LocationOptionsButton,
            this.FieldMappingsButton});
			resources.ApplyResources(this.SideBarPanelStorage, "SideBarPanelStorage");
			this.SideBarPanelStorage.ExpandChange += new System.EventHandler(this.sideBarPanel_ExpandChange);
			// 
			// DocumentSettingsButton
			// 
			this.DocumentSettingsButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.DocumentSettingsButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.DocumentSettingsButton.Name = "DocumentSettingsButton";
			resources.ApplyResources(this.DocumentSettingsButton, "DocumentSettingsButton");
			this.DocumentSettingsButton.Click += new System.EventHandler(this.TemplatePropertiesButton_Click);
			// 
			// LocationOptionsButton
			// 
			this.LocationOptionsButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.LocationOptionsButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.LocationOptionsButton.Name = "LocationOptionsButton";
			resources.ApplyResources(this.LocationOptionsButton, "LocationOptionsButton");
			this.LocationOptionsButton.Click += new System.EventHandler(this.TemplatePropertiesButton_Click);
			// 
			// FieldMappingsButton
			// 
			this.FieldMappingsButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.FieldMappingsButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.FieldMappingsButton.Name = "FieldMappingsButton";
			resources.ApplyResources(this.FieldMappingsButton, "FieldMappingsButton");
			this.FieldMappingsButton.Click += new System.EventHandler(this.TemplatePropertiesButton_Click);
			// 
			// SideBarPanelEvents
			// 
			this.SideBarPanelEvents.Name = "SideBarPanelEvents";
			this.SideBarPanelEvents.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.CompletionButton,
            this.btnCustomService});
			resources.ApplyResources(this.SideBarPanelEvents, "SideBarPanelEvents");
			this.SideBarPanelEvents.ExpandChange += new System.EventHandler(this.sideBarPanel_ExpandChange);
			// 
			// CompletionButton
			// 
			this.CompletionButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.CompletionButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.CompletionButton.Name = "CompletionButton";
			resources.ApplyResources(this.CompletionButton, "CompletionButton");
			this.CompletionButton.Click += new System.EventHandler(this.TemplatePropertiesButton_Click);
			// 
			// btnCustomService
			// 
			this.btnCustomService.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnCustomService.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.btnCustomService.Name = "btnCustomService";
			resources.ApplyResources(this.btnCustomService, "btnCustomService");
			this.btnCustomService.CheckedChanged += new System.EventHandler(this.btnCustomService_CheckedChanged);
			this.btnCustomService.Click += new System.EventHandler(this.TemplatePropertiesButton_Click);
			// 
			// balloonTipLearnMore
			// 
			this.balloonTipLearnMore.CaptionImage = global::Lormevik.SlideGen.Office.Properties.Resources.Help1;
			this.balloonTipLearnMore.Enabled = false;
			// 
			// PanelWebService
			// 
			resources.ApplyResources(this.PanelWebService, "PanelWebService");
			this.PanelWebService.Name = "PanelWebService";
			// 
			// comboBoxEx1
			// 
			this.comboBoxEx1.DisplayMember = "Text";
			this.comboBoxEx1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxEx1.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxEx1, "comboBoxEx1");
			this.comboBoxEx1.Name = "comboBoxEx1";
			// 
			// checkBoxX1
			// 
			resources.ApplyResources(this.checkBoxX1, "checkBoxX1");
			this.checkBoxX1.Name = "checkBoxX1";
			// 
			// OnCompletionTypeCheckBox
			// 
			resources.ApplyResources(this.OnCompletionTypeCheckBox, "OnCompletionTypeCheckBox");
			this.OnCompletionTypeCheckBox.Name = "OnCompletionTypeCheckBox";
			// 
			// TemplateProperties
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.Name = "TemplateProperties";
			this.ContentPanel.ResumeLayout(false);
			this.ContentPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
			this.panel5.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
			this.SplitContainerLocation.Panel1.ResumeLayout(false);
			this.SplitContainerLocation.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.SplitContainerLocation)).EndInit();
			this.SplitContainerLocation.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.TabControlProperties)).EndInit();
			this.TabControlProperties.ResumeLayout(false);
			this.tabControlPanel6.ResumeLayout(false);
			this.panel10.ResumeLayout(false);
			this.tabControlPanel2.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.tabControlPanelConfigureService.ResumeLayout(false);
			this.panelConfigureService.ResumeLayout(false);
			this.panelConfigureService.PerformLayout();
			this.tabControlPanel7.ResumeLayout(false);
			this.OnCompletionEventTabPanel.ResumeLayout(false);
			this.OnCompletionPanel.ResumeLayout(false);
			this.OnCompletionPanel.PerformLayout();
			this.CustomServicePanel.ResumeLayout(false);
			this.CustomServicePanel.PerformLayout();
			this.CataloguePanel.ResumeLayout(false);
			this.tabControlPanel5.ResumeLayout(false);
			this.panel8.ResumeLayout(false);
			this.SplitContainerFieldMapping.Panel1.ResumeLayout(false);
			this.SplitContainerFieldMapping.Panel1.PerformLayout();
			this.SplitContainerFieldMapping.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.SplitContainerFieldMapping)).EndInit();
			this.SplitContainerFieldMapping.ResumeLayout(false);
			this.tabControlPanel4.ResumeLayout(false);
			this.tabControlPanel3.ResumeLayout(false);
			this.DocumentSettingsPanel.ResumeLayout(false);
			this.DocumentSettingsPanel.PerformLayout();
			this.panelEx1.ResumeLayout(false);
			this.tabControlPanel8.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.panelTemplatePermissions.ResumeLayout(false);
			this.panelTemplatePermissions.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
