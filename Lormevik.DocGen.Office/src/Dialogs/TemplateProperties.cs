/*
 * Edits the properties of a document-generation template through a dialog. These cover the merged
 * output file name with bracketed tag placeholders, a storage location and field mappings chosen
 * in a site tree, a conversion format, an on-completion service (a catalogue entry or a tested
 * custom URL), data-tag defaults and per-user template permissions. The constructor gets three web
 * service proxies for the template's server, reads the license, and then has LoadValues fill the
 * controls from the template's properties definition before CheckAvailableFunctions turns off what
 * the license or the user's permission does not allow. Okay checks the controls, turns them back
 * into plain values and hands them to Save, which writes them into the definition and persists it.
 * The event handlers keep the side bar, the hidden-tab control and the panels in step, and they
 * keep the tag-key-to-friendly-name map for the name box in that box's Tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Web.Services.Protocols;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using HtmlAgilityPack;
using Microsoft.CSharp;

using Microsoft.Office.Core;

using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Dialogs;
using Lormevik.DocGen.Office.UserControls;
using Lormevik.DocGen.Office.WSSharePoint;
using Lormevik.DocGen.Office.WSSharePointAdmin;
using Lormevik.DocGen.Office.WSTemplates;

using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;

using ResourceManager = Lormevik.Generation.Common.ResourceManager;
using Enumerations = Lormevik.Generation.Common.Enumerations;

namespace Lormevik.DocGen.Office.Dialogs
{
    public partial class TemplateProperties : DialogParent
    {
        /// <summary>
        /// Template being edited. It supplies the server URL, the site, web and list ids, the owner
        /// document, and the Properties object that Save writes back into.
        /// </summary>
        private TemplateMetadata _templateMetadata;

        /// <summary>
        /// Proxy used for the user's identity, the site's user list and list field information. All
        /// of these calls carry the current culture LCID.
        /// </summary>
        private SharePoint _service;
        /// <summary>
        /// Proxy used to look up the template's URL and to check whether a custom on-completion
        /// service exposes the expected method.
        /// </summary>
        private Templates _templatesService;
        /// <summary>
        /// Admin proxy for the license, the on-completion service catalogue and the conversion
        /// service status of the site.
        /// </summary>
        private SharePointAdmin _serviceAdmin;
        /// <summary>
        /// License read once in the constructor. CheckAvailableFunctions and LoadValues both check
        /// its edition and flags, so it must be set before either runs.
        /// </summary>
        private License _license;

        /// <summary>
        /// Setup order matters here: the proxies come first, then the controls, then the license,
        /// and only then loading and license gating, because each step reads what the one before it
        /// produced.
        /// </summary>
        public TemplateProperties(TemplateMetadata templateMetadata)
        {
            _templateMetadata = templateMetadata;
            // All three proxies point at the server the template came from.
            _templatesService = ServiceManager.GetTemplateService(_templateMetadata.ServerUrl);
            _service = ServiceManager.GetSharePointService(_templateMetadata.ServerUrl);
            _serviceAdmin = ServiceManager.GetSharePointAdminService(_templateMetadata.ServerUrl);
            // Builds every designer control. No control property may be touched before this call.
            InitializeComponent();
            // Limits the location tree to document libraries. The designer leaves this filter
            // empty, so it is set here once the tree exists.
            SharePointTreeView.ListTypeFilter = "DocumentLibrary";
            // The license comes back as serialized bytes for the current culture and is
            // deserialized into a License object here.
            _license =
                Serialiser.DeserializeByteArray<License>(
                    _serviceAdmin.GetCurrentLicense(CultureInfo.CurrentCulture.LCID));
            // LoadValues enables several side bar buttons and panels based on the template's
            // startup type. CheckAvailableFunctions runs after it, so a license or permission
            // restriction overrides that enabling.
            LoadValues();
            CheckAvailableFunctions();
        }

        /// <summary>
        /// Runs when the user confirms the dialog. It returns true only when every check passes and
        /// Save completes. Any exception, including the validation errors thrown on purpose below,
        /// is shown to the user by type, and false is returned.
        /// </summary>
        public override bool Okay()
        {
            try
            {
                // Maps the two storage checkboxes to one number: 0 for neither, 1 for store only,
                // 2 for attach only, 3 for both. LoadValues maps the same numbers back, so both
                // must change together. Example: attach and store both checked gives 3.
                int storageType = 0;
                if (AttachToItemCheckBox.Checked && StoreTemplateCheckBox.Checked)
                {
                    storageType = 3;
                }
                else if (AttachToItemCheckBox.Checked)
                {
                    storageType = 2;
                }
                else if (StoreTemplateCheckBox.Checked)
                {
                    storageType = 1;
                }

                // The site always comes from the template itself and never from the tree
                // selection. Web, list and folder stay empty unless a usable node is selected.
                string spSiteId = _templateMetadata.SiteId.ToString();
                string spWebId = string.Empty;
                string listId = string.Empty;
                string folderId = string.Empty;
                TreeNode node = null;
                string fullPath = string.Empty;
                // Only a tagged node that is neither a web nor the root counts as a storage
                // target. The placeholder node has no tag and is ignored. Otherwise node stays
                // null and fullPath stays empty, which the store check further down turns into a
                // validation error.
                if (SharePointTreeView.SelectedNode != null && SharePointTreeView.SelectedNode.Tag != null
                    && SharePointTreeView.SelectedNode.Tag.ToString() != "Web" &&
                    SharePointTreeView.SelectedNode.Tag.ToString() != "Root")
                {
                    // Finds the selected node again by its Name, which holds the id, searching all
                    // levels, and takes the first match.
                    node = SharePointTreeView.Nodes.Find(SharePointTreeView.SelectedNode.Name, true)[0];
                    // The text path is saved so that LoadValues can reselect the same node with
                    // SelectNodeByFullPath the next time the dialog opens.
                    fullPath = SharePointTreeView.SelectedNode.FullPath;
                }

                if (node != null)
                {
                    // Walks up the tree and picks up an id at each level. Example: a folder under
                    // a list under a web yields folderId, then listId, then spWebId. A selected
                    // list node leaves folderId empty.
                    if (node.Tag.ToString() == "Folder")
                    {
                        folderId = node.Name;
                        // Relies on every folder node having a list ancestor in the tree. The loop
                        // climbs through any nested folders.
                        while (node.Tag.ToString() != "List")
                        {
                            node = node.Parent;
                        }
                    }

                    if (node.Tag.ToString() == "List")
                    {
                        listId = node.Name;
                        // Climbs from the list to the nearest web or site root, whichever comes
                        // first.
                        while (node.Tag.ToString() != "Web" && node.Tag.ToString() != "Root")
                        {
                            node = node.Parent;
                        }
                    }

                    if (node.Tag.ToString() == "Web" || node.Tag.ToString() == "Root")
                    {
                        spWebId = node.Name;
                    }
                }

                // The pairs currently linked in the mapping view. Save copies them into
                // Storage.FieldMapping when storage is enabled.
                List<TemplatePropertiesDefinition.StorageElement.FieldMappingElement.FieldElement> linkedField =
                    FieldMappingView.GetLinkedFields();

                // The box shows friendly tag names in brackets. These are swapped back to internal
                // keys below before saving.
                string mergedTemplateName = MergedTemplateNameTextBox.Text;

                // The Tag Hashtable, filled by LoadValues and InsertTagLinkButton_LinkClicked,
                // maps each internal tag key to its friendly name. Each "[friendly]" becomes
                // "[key]". Example: with key Cust mapped to "Customer", "Invoice [Customer]" is
                // saved as "Invoice [Cust]".
                if (MergedTemplateNameTextBox.Tag != null)
                {
                    Hashtable tags = (Hashtable) MergedTemplateNameTextBox.Tag;
                    foreach (DictionaryEntry tag in tags)
                    {
                        mergedTemplateName = mergedTemplateName.Replace(
                            "[" + tag.Value + "]",
                            "[" + tag.Key + "]");
                    }
                }

                // Both stay empty when on-completion is off. Save then clears the on-completion
                // element anyway.
                string completionWebService = string.Empty;
                string targetNamespace = string.Empty;

                if (EnableOnCompletionCheckBox.Checked)
                {
                    if (CustomServiceCheckBox.Checked)
                    {
                        // A custom service is accepted only if the status label shows the success
                        // text. That text is set by btnLoadWebService_Click after a passing test,
                        // or by LoadValues for a saved URL. The namespace comes from the URL box
                        // Tag, which is set at the same time.
                        if (EventStatusTextBox.Text ==
                            ResourceManager.GetGlobalResourceObject("Message_CompletionWebServiceSuccess",
                                                                    CultureInfo.CurrentCulture))
                        {
                            completionWebService = WebServiceUrlTextBox.Text;
                            // The Tag holds the target namespace reported by the service test, or
                            // the one saved with the template.
                            targetNamespace = WebServiceUrlTextBox.Tag.ToString();
                        }
                        else
                        {
                            // The URL was never tested, or the test failed, so the user must test
                            // it before the dialog can save.
                            throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject(
                                "Message_ValidationTestOnCompletion", CultureInfo.CurrentCulture));
                        }
                    }
                    else if (CatalogueCheckBox.Checked)
                    {
                        // The catalogue option needs an entry. An empty combo text is rejected
                        // before any value is saved.
                        if (cmbCatalogue.Text == string.Empty)
                        {
                            throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject(
                                "Message_ValidationOCNoSelection", CultureInfo.CurrentCulture));
                        }
                        // The "Lormevik_OC_" prefix is how Save tells a catalogue entry apart from
                        // a service URL. LoadValues strips the prefix again to find the combo
                        // entry.
                        completionWebService = "Lormevik_OC_" + cmbCatalogue.Text;
                    }
                }

                // Storing needs a list or folder target. The view switches to the location page
                // before throwing so that the user lands where the choice is made.
                if (StoreTemplateCheckBox.Checked && fullPath == string.Empty)
                {
                    // Called directly with a null event argument. SidebarButton_Click only reads
                    // the sender.
                    SidebarButton_Click(btnLocationOptions, null);
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject(
                        "Message_ValidationNoStorage", CultureInfo.CurrentCulture));
                }

                //WAS
                WASConversionFormat cf = (WASConversionFormat) comboBoxConversionFormat.SelectedItem;

                // The permission list is rebuilt from the list view on every confirm. It is
                // cleared and switched off first, so an unchecked box saves no permissions. This
                // changes the in-memory properties even if the admin check below then throws.
                _templateMetadata.Properties.Permissions.Clear();
                _templateMetadata.Properties.PermissionsEnabled = false;

                if (checkBoxTemplatePermissions.Checked)
                {
                    // Each list view item carries its Permissions object in Tag, as set by
                    // AddPermission.
                    foreach (ListViewItem lv in listViewPermissions.Items)
                    {
                        Permissions p = (Permissions) lv.Tag;
                        _templateMetadata.Properties.Permissions.Add(p);
                    }

                    // When permissions are enabled, at least one entry must grant admin rights, or
                    // no one could manage the template afterwards.
                    List<Permissions> admins = _templateMetadata.Properties.Permissions
                                                                .Where(
                                                                    p =>
                                                                    p.TemplatePermission ==
                                                                    Enumerations.TemplatePermission.Admin).ToList();
                    if (admins.Count == 0)
                    {
                        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject(
                            "Message_NoAdministrators", CultureInfo.CurrentCulture));
                    }
                    // Turned on only after the admin check has passed.
                    _templateMetadata.Properties.PermissionsEnabled = true;
                }

                // The name goes out XML-encoded with the extension label added, for example "Quote
                // [Cust]" plus ".docx". Save decodes it for validation and encodes it again to
                // store it. Storage counts as enabled when either storage checkbox is ticked.
                Save(
                    Tools.EncodeXmlString(mergedTemplateName.Trim()) + ExtensionLabel.Text,
                    storageType,
                    cf,
                    spSiteId,
                    spWebId,
                    listId,
                    folderId,
                    fullPath,
                    linkedField,
                    completionWebService,
                    targetNamespace,
                    AttachToItemCheckBox.Checked || StoreTemplateCheckBox.Checked,
                    EnableOnCompletionCheckBox.Checked,
                    CultureInfo.CurrentCulture);

                // Reached only when Save has returned without throwing.
                return true;
            }
            catch (SoapException ex)
            {
                // SOAP faults from the proxies have their own display. The branches below prefix
                // the message with a localized heading chosen by exception type.
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + vex.Message);
            }
            catch (Exception ex)
            {
                // Any other exception is shown as a system error with its message.
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }

            // Reached only after one of the handlers above has shown an error.
            return false;
        }

        /// <summary>
        /// Gates features by license and user permission, and only ever disables. Without the
        /// on-completion flag, the WORKSPACE edition loses the whole on-completion area, other
        /// editions except ENTERPRISE and TRIAL lose just the custom service option, and ENTERPRISE
        /// or TRIAL keep everything. Template permissions need ENTERPRISE or TRIAL and a user
        /// permission other than None.
        /// </summary>
        private void CheckAvailableFunctions()
        {
            if (!_license.EnableOncompletion)
            {
                // Disables the checkbox, the panel and both side bar entries, so neither catalogue
                // nor custom services can be reached.
                if (_license.Edition == "WORKSPACE")
                {
                    EnableOnCompletionCheckBox.Enabled = false;
                    OnCompletionPanel.Enabled = false;
                    btnCatalogueService.Enabled = false;
                    btnCustomService.Enabled = false;
                }
                else if (_license.Edition != "ENTERPRISE" && _license.Edition != "TRIAL")
                {
                    // Here only the custom URL route is closed. The catalogue route stays usable.
                    CustomServicePanel.Enabled = false;
                    CustomServiceCheckBox.Enabled = false;
                    btnCustomService.Enabled = false;
                }
            }

            // This check runs whatever the on-completion flag is.
            if (_license.Edition != "ENTERPRISE" && _license.Edition != "TRIAL")
            {
                btnTemplatePermissions.Enabled = false;
            }

            // A missing permission object is treated the same as None, so the permissions page
            // cannot be opened.
            if (_templateMetadata.Permissions == null ||
                _templateMetadata.Permissions.TemplatePermission == Enumerations.TemplatePermission.None)
            {
                btnTemplatePermissions.Enabled = false;
            }
        }

        /// <summary>
        /// Fills every control from the template and the server. The order is the catalogue combo,
        /// the names, the tree placeholder, the definition-driven values and name tags, the
        /// conversion formats, storage and mappings, on-completion, permissions, and finally
        /// overlay gating. An exception stops the remaining steps, is shown to the user, and leaves
        /// the controls filled so far.
        /// </summary>
        private void LoadValues()
        {
            try
            {
                // The catalogue of on-completion services comes as serialized bytes and is turned
                // into a list.
                byte[] returnCat = _serviceAdmin.GetOnCompletionWebServices();
                List<OnCompletionCatalogue> completionCatalogs = Serialiser.DeserializeByteArray<List<OnCompletionCatalogue>>(returnCat);
                // A table bound to the combo. The Name column holds the ServiceID and is matched
                // by text elsewhere. Description feeds the description label, and Url is read by
                // btnConfigureService_Click.
                DataTable serviceTable = new DataTable();
                serviceTable.TableName = "ServiceCatalogue";
                serviceTable.Columns.Add("Name");
                serviceTable.Columns.Add("Description");
                serviceTable.Columns.Add("Url");

                foreach (OnCompletionCatalogue cata in completionCatalogs)
                {
                    serviceTable.Rows.Add(new object[] { cata.ServiceID, cata.Description, cata.Url });
                }
                cmbCatalogue.DisplayMember = "Name";
                // With Description as the value member, SelectedValue in
                // cmbCatalogue_SelectedIndexChanged yields the description text.
                cmbCatalogue.ValueMember = "Description";
                cmbCatalogue.DataSource = serviceTable;
                cmbCatalogue.Enabled = cmbCatalogue.Items.Count > 0;
                // Catalogue is the default route. A saved custom URL further down switches the
                // radio buttons to custom.
                CatalogueCheckBox.Checked = true;

                // The read-only template name is the owner document name without its extension.
                TemplateNameTextBox.Text = Path.GetFileNameWithoutExtension(_templateMetadata.OwnerDocument.Name);
                // Strips two extensions to get the default merged name. Example:
                // "Report.template.docx" becomes "Report.template" and then "Report". A saved
                // merged name replaces this default further down.
                MergedTemplateNameTextBox.Text =
                    Path.GetFileNameWithoutExtension(
                        Path.GetFileNameWithoutExtension(_templateMetadata.OwnerDocument.Name));
                // The status starts as not set. Okay accepts a custom service only once it reads
                // the success text.
                EventStatusTextBox.Text = ResourceManager.GetGlobalResourceObject("Message_CompletionWebServiceNotSet",
                                                                                  CultureInfo.CurrentCulture);
                cmbCatalogue.Enabled = true;
                // The extension, for example ".docx", is shown separately and added back to the
                // name by Okay.
                ExtensionLabel.Text = Path.GetExtension(_templateMetadata.OwnerDocument.Name);
                // The description is read back from DescriptionTextBox by Save.
                DescriptionTextBox.Text = _templateMetadata.Properties.Description;

                // An unnamed, untagged placeholder node with image index 3. It stays until storing
                // is switched on, and Okay ignores it because it has no tag.
                SharePointTreeView.Nodes.Add(string.Empty,
                                             ResourceManager.GetGlobalResourceObject(
                                                 "Message_InfoEnableSaveDocumentLibrary",
                                                 CultureInfo.CurrentCulture), 3, 3);

                // Everything in this block needs a saved properties definition. A template without
                // one keeps the defaults set above.
                if (_templateMetadata.Properties.PropertiesDefinition != null)
                {
                    TemplatePropertiesDefinition tmpDef = _templateMetadata.Properties.PropertiesDefinition;
                    TemplateDataSourcesDefinition tmpDataSourcesDef =
                        _templateMetadata.Properties.DataSourcesDefinition;

                    if (tmpDef.MergedTemplateName != null)
                    {
                        // The saved merged name is stored XML-encoded with its extension. It is
                        // decoded and stripped for editing.
                        MergedTemplateNameTextBox.Text =
                            Tools.DecodeXmlString(Path.GetFileNameWithoutExtension(tmpDef.MergedTemplateName));
                    }

                    // The base-template option is shown only when the template's parent list
                    // differs from its associated list.
                    checkBoxBaseTemplate.Visible = _templateMetadata.Properties.ParentListID !=
                                                   _templateMetadata.Properties.AssociatedListID;

                    // The option is enabled when either the enterprise or the standard edition is
                    // licensed.
                    bool isEnterpriseEnabled = License.IsEditionLicensed(_license,
                                                                         "ENTERPRISE",
                                                                         CultureInfo.CurrentUICulture);
                    bool isStandardEnabled = License.IsEditionLicensed(_license,
                                                                         "STANDARD",
                                                                         CultureInfo.CurrentUICulture);

                    // Same as enterprise-or-standard.
                    checkBoxBaseTemplate.Enabled = isEnterpriseEnabled ? true : isStandardEnabled;

                    // Save stores these flags as bool.ToString() strings. Convert.ToBoolean parses
                    // them back, and a null string reads as false.
                    checkBoxBaseTemplate.Checked = Convert.ToBoolean(tmpDef.IsBaseTemplate);

                    RefreshDataTagsCheckBox.Checked = Convert.ToBoolean(tmpDef.RefreshDataTags);
                    LockDataTagsCheckBox.Checked = Convert.ToBoolean(tmpDef.LockDataTags);
                    PreserveEmptyStitchesCheckBox.Checked = Convert.ToBoolean(tmpDef.PreserveEmptyStitches);

                    // Find fields that have been mapped to tags already
                    string[][] fieldNameFriendlyNameList =
                        _service.GetSharePointListFieldsInfo(_templateMetadata.SiteId,
                                                             _templateMetadata.WebId,
                                                             _templateMetadata.ListId,
                                                             false, true, true,
                                                             CultureInfo.CurrentCulture.LCID);

                    // Scans the name for "[name]" tokens from left to right and replaces each
                    // internal name with its friendly name, coloured red and protected. Example:
                    // "Quote [CustName]" with the field pair CustName and "Customer Name" becomes
                    // "Quote [Customer Name]", and the map gains CustName mapped to "Customer
                    // Name".
                    int startIndex = 0;
                    while (MergedTemplateNameTextBox.Text.IndexOf("[", startIndex, StringComparison.CurrentCulture) >
                           -1)
                    {
                        // startIndex now points just past the '['. The next pass searches from
                        // here and finds the following token.
                        startIndex = MergedTemplateNameTextBox.Text.IndexOf("[", startIndex,
                                                                            StringComparison.CurrentCulture) + 1;
                        // Position of the closing ']' that belongs to this token.
                        int endIndex = MergedTemplateNameTextBox.Text.IndexOf("]", startIndex,
                                                                              StringComparison.CurrentCulture);

                        // The internal name between the brackets.
                        string tagName = MergedTemplateNameTextBox.Text.Substring(startIndex, endIndex - startIndex);
                        string tagValue = string.Empty;
                        // Each field entry is a pair of internal name and friendly name. A list
                        // field match gives the first candidate value.
                        string[] finfo = fieldNameFriendlyNameList.FirstOrDefault(info => info[0] == tagName);
                        if (finfo != null)
                        {
                            tagValue = finfo[1];
                        }

                        // A tag from a data source overrides the list field name. The first data
                        // source that has the tag wins.
                        foreach (DataSourceBase ds in tmpDataSourcesDef.DataSources)
                        {
                            List<Tag> stags = ds.Tags;
                            Tag stag = stags.FirstOrDefault(stag1 => stag1.Name == tagName);

                            if (stag != null)
                            {
                                tagValue = stag.FriendlyName;
                                break;
                            }
                        }

                        // Selects the whole token, brackets included: its length is endIndex -
                        // startIndex + 2. Example: in "A [x]" startIndex is 3 and endIndex is 4,
                        // so Select(2, 3) covers "[x]".
                        MergedTemplateNameTextBox.Select(startIndex - 1, endIndex - startIndex + 2);
                        MergedTemplateNameTextBox.SelectedText = "[" + tagValue + "]";
                        // Selects the replacement again, because the friendly name can differ in
                        // length from the internal name.
                        MergedTemplateNameTextBox.Select(startIndex - 1, tagValue.Length + 2);
                        MergedTemplateNameTextBox.SelectionColor = Color.Red;
                        // Protected text cannot be edited by typing. The Click and KeyUp handlers
                        // select and delete such tokens as whole units.
                        MergedTemplateNameTextBox.SelectionProtected = true;

                        // The map is created on first use and shared with Okay and
                        // InsertTagLinkButton_LinkClicked.
                        if (MergedTemplateNameTextBox.Tag == null)
                        {
                            MergedTemplateNameTextBox.Tag = new Hashtable();
                        }

                        // When a tag appears twice, the first mapping is kept.
                        if (!(MergedTemplateNameTextBox.Tag as Hashtable).ContainsKey(tagName))
                        {
                            (MergedTemplateNameTextBox.Tag as Hashtable).Add(tagName, tagValue);
                        }
                    }
                }

                // WAS
                lblWASStatus.Text = _serviceAdmin.GetWASStatus(_templateMetadata.SiteId,
                                                               CultureInfo.CurrentCulture.LCID);
                // Every known conversion format. The combo is filled from this list no matter
                // whether the conversion service is installed.
                List<WASConversionFormat> conversions = WASConversionFormat.GetAll();
                // The conversion group is hidden only when the status text equals the localized
                // not-installed message.
                bool wasIsEnabled = lblWASStatus.Text != ResourceManager.GetGlobalResourceObject(
                    "WordAutomationServicesNotInstalled", CultureInfo.CurrentCulture);
                groupBoxWASConversion.Visible = wasIsEnabled;
                // Cleared before filling, so the designer's resource items are replaced by format
                // objects. Okay casts SelectedItem back to a format.
                comboBoxConversionFormat.Items.Clear();

                foreach (WASConversionFormat wf in conversions)
                {
                    comboBoxConversionFormat.Items.Add(wf);
                }
                // The first format is the default when nothing has been saved.
                comboBoxConversionFormat.SelectedIndex = 0;
                // Saved conversions are comma-separated type ids. Each one selects the format with
                // that type through its DropDownIndex, so the last id wins. Example: "2,5" ends
                // with the format of type 5 selected.
                if (_templateMetadata.Properties.PropertiesDefinition != null &&
                    _templateMetadata.Properties.PropertiesDefinition.Conversions != null)
                {
                    string[] types = _templateMetadata.Properties.PropertiesDefinition.Conversions.Split(new string[]{","}, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string typeId in types)
                    {
                        WASConversionFormat wasf =
                        conversions.Where(was => was.LormevikConversionType == Convert.ToInt32(typeId)).FirstOrDefault();

                        comboBoxConversionFormat.SelectedIndex = wasf.DropDownIndex;
                    }
                }
                // end WAS

                if (_templateMetadata.Properties.PropertiesDefinition != null &&
                    _templateMetadata.Properties.PropertiesDefinition.Storage != null)
                {
                    // Reverses the number Okay built. Checking the store box raises
                    // chkStoreTemplate_CheckedChanged, which loads the tree. That has to happen
                    // before the saved path below can be selected. Type 0 or an unknown value
                    // leaves both boxes unchecked.
                    int storageType = Convert.ToInt32(_templateMetadata.Properties.PropertiesDefinition.Storage.Type);
                    switch (storageType)
                    {
                        case 2:
                            AttachToItemCheckBox.Checked = true;
                            break;
                        case 1:
                            StoreTemplateCheckBox.Checked = true;
                            break;
                        case 3:
                            AttachToItemCheckBox.Checked = true;
                            StoreTemplateCheckBox.Checked = true;
                            break;
                    }

                    // Selects the saved target node again by its text path.
                    if (_templateMetadata.Properties.PropertiesDefinition.Storage.FullPath != null)
                    {
                        SharePointTreeView.SelectNodeByFullPath(
                            _templateMetadata.Properties.PropertiesDefinition.Storage.FullPath);
                    }

                    // The mapping view must be initialized with the fields of the selected list
                    // before saved links can be applied to it.
                    if (SharePointTreeView.SelectedNode != null)
                    {
                        LoadMappingFieldsForList(SharePointTreeView.SelectedNode);
                    }

                    // Saved links are applied last, on top of the freshly initialized view.
                    if (_templateMetadata.Properties.PropertiesDefinition.Storage.FieldMapping != null)
                    {
                        ReadMappingFieldsForTemplate(
                            _templateMetadata.Properties.PropertiesDefinition.Storage.FieldMapping);
                    }
                }

                // on completion
                if (_templateMetadata.Properties.PropertiesDefinition != null &&
                    _templateMetadata.Properties.PropertiesDefinition.OnCompletion != null)
                {
                    // Save writes either a Url or a Catalogue entry, never both, so these branches
                    // exclude each other.
                    if (_templateMetadata.Properties.PropertiesDefinition.OnCompletion.Url != null)
                    {
                        string webServiceUrl = _templateMetadata.Properties.PropertiesDefinition.OnCompletion.Url;

                        // A saved but empty URL leaves on-completion switched off.
                        if (webServiceUrl != string.Empty)
                        {
                            EnableOnCompletionCheckBox.Checked = true;
                            // Checking the custom radio raises chkCustomService_CheckedChanged,
                            // which disables the catalogue panel and enables the URL panel.
                            CustomServiceCheckBox.Checked = true;
                            // A saved URL counts as already tested, so Okay accepts it without a
                            // new test.
                            EventStatusTextBox.Text =
                                ResourceManager.GetGlobalResourceObject("Message_CompletionWebServiceSuccess",
                                                                        CultureInfo.CurrentCulture);
                            WebServiceUrlTextBox.Text = webServiceUrl;
                            // The configure page shows which service would be configured.
                            txtConfigureOCUrl.Text = webServiceUrl;
                        }

                        // Okay reads the namespace from this Tag. It is set even for an empty URL.
                        WebServiceUrlTextBox.Tag = _templateMetadata.Properties.PropertiesDefinition.OnCompletion
                                                                    .TargetNamespace;
                    }
                    else if (_templateMetadata.Properties.PropertiesDefinition.OnCompletion.Catalogue != null)
                    {
                        string catalogName =
                            _templateMetadata.Properties.PropertiesDefinition.OnCompletion.Catalogue;
                        txtConfigureOCUrl.Text = catalogName;
                        EnableOnCompletionCheckBox.Checked = true;
                        CatalogueCheckBox.Checked = true;

                        // Catalogue entries are saved with the catalogue prefix. The prefix is
                        // stripped to find the exact combo entry, and a missing entry leaves the
                        // current selection as it is.
                        int catalIndex = cmbCatalogue.FindStringExact(catalogName.Replace("Lormevik_OC_", string.Empty));
                        if (catalIndex != -1)
                            cmbCatalogue.SelectedIndex = catalIndex;
                    }
                }

                // Checking the box raises checkBoxTemplatePermissions_CheckedChanged, which adds
                // the current user. LoadPermissions then rebuilds the list from the saved entries.
                if (_templateMetadata.Properties.PermissionsEnabled)
                {
                    checkBoxTemplatePermissions.Checked = true;
                }

                //if template is any type of overlay then disable all storage operations
                btnLocationOptions.Enabled = _templateMetadata.Properties.StartupType != Enumerations.StartupType.Overlay;
                btnDocumentSettings.Enabled = _templateMetadata.Properties.StartupType != Enumerations.StartupType.Overlay;
                btnFieldMappings.Enabled = _templateMetadata.Properties.StartupType != Enumerations.StartupType.Overlay;
                btnCatalogueService.Enabled = _templateMetadata.Properties.StartupType != Enumerations.StartupType.Overlay;
                btnCustomService.Enabled = _templateMetadata.Properties.StartupType != Enumerations.StartupType.Overlay;
                // The panels are disabled as well as the side bar buttons, so overlay templates
                // cannot change storage or services even if those pages are shown.
                ServicesPanel.Enabled = _templateMetadata.Properties.StartupType != Enumerations.StartupType.Overlay;
                DocumentSettingsPanel.Enabled = _templateMetadata.Properties.StartupType != Enumerations.StartupType.Overlay;

                // Runs last and inside the same try, so a failure loading users is reported like
                // the others.
                LoadPermissions();
            }
            catch (SoapException ex)
            {
                // Failures while loading are shown, and the constructor then carries on to
                // CheckAvailableFunctions with whatever was loaded.
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Fills the user and permission-level combos and rebuilds the permission list from the
        /// saved entries. Entries are added with automatic set to true, so a repeated user is
        /// skipped silently instead of raising an error.
        /// </summary>
        private void LoadPermissions()
        {
            // Site users come as serialized bytes. The list view key and text use each user's
            // ToString().
            byte[] usersxml = _service.GetUsers(_templateMetadata.SiteId, CultureInfo.CurrentCulture.LCID);
            List<User> users = Serialiser.DeserializeByteArray<List<User>>(usersxml);
            comboBoxUsers.Items.Clear();
            foreach (var user in users)
            {
                comboBoxUsers.Items.Add(user);
            }
            // The first user is preselected only when the site returned at least one.
            if (comboBoxUsers.Items.Count > 0)
                comboBoxUsers.SelectedIndex = 0;

            // The two level names are localized display strings, designer at index 0 and admin at
            // index 1. btnPermissionAdd_Click passes the chosen text to SetTemplatePermissions to
            // map it back.
            comboBoxPermissions.Items.Add(ResourceManager.GetGlobalResourceObject("Name_DesignerPermission",
                                                                                  CultureInfo.CurrentCulture));
            comboBoxPermissions.Items.Add(ResourceManager.GetGlobalResourceObject("Name_AdministratorPermission",
                                                                                  CultureInfo.CurrentCulture));
            comboBoxPermissions.SelectedIndex = 0;

            // Clearing here also removes the current-user entry that checking the permissions box
            // in LoadValues added, so only saved entries remain.
            listViewPermissions.Items.Clear();
            foreach (Permissions p in _templateMetadata.Properties.Permissions)
            {
                AddPermission(p, true);
            }
        }

        /// <summary>
        /// Loads the mapping view for a selected list or folder node. It fetches the template's own
        /// list fields and the target list's fields and passes both to FieldMappingView.Initialize.
        /// Web, root and untagged nodes change nothing. Errors are shown here, not passed to the
        /// caller.
        /// </summary>
        private void LoadMappingFieldsForList(TreeNode selectedNode)
        {
            try
            {
                // The placeholder node has no tag and is skipped.
                if (selectedNode.Tag != null)
                {
                    // Fields of the template's own list, fetched with flags different from the
                    // target list request below. The request is made for every tagged node, web
                    // nodes included.
                    string[][] templateFields =
                        _service.GetSharePointListFieldsInfo(_templateMetadata.SiteId, _templateMetadata.WebId,
                                                             _templateMetadata.ListId,
                                                             false, true, true, CultureInfo.CurrentCulture.LCID);
                    if (selectedNode.Tag.ToString() == "List")
                    {
                        // The list id is the node Name. The loop then climbs to the nearest web or
                        // root to find the web id.
                        string listId = selectedNode.Name;

                        while (selectedNode.Tag.ToString() != "Web" && selectedNode.Tag.ToString() != "Root")
                        {
                            selectedNode = selectedNode.Parent;
                        }

                        string webId = selectedNode.Name;

                        // Node names must be GUID strings. Anything else makes the Guid
                        // constructor throw, which ends in the general handler below.
                        string[][] spFields = _service.GetSharePointListFieldsInfo(_templateMetadata.SiteId,
                                                                                   new Guid(webId),
                                                                                   new Guid(listId), false, false, true,
                                                                                   CultureInfo.CurrentCulture.LCID);

                        FieldMappingView.Initialize(_templateMetadata, spFields, templateFields);
                    }
                    else if (selectedNode.Tag.ToString() == "Folder")
                    {
                        // For a folder, first climb to its list, then to the web, the same walk
                        // Okay uses.
                        while (selectedNode.Tag.ToString() != "List")
                        {
                            selectedNode = selectedNode.Parent;
                        }

                        string listId = selectedNode.Name;

                        while (selectedNode.Tag.ToString() != "Web" && selectedNode.Tag.ToString() != "Root")
                        {
                            selectedNode = selectedNode.Parent;
                        }

                        string webId = selectedNode.Name;

                        string[][] spFields = _service.GetSharePointListFieldsInfo(_templateMetadata.SiteId,
                                                                                   new Guid(webId),
                                                                                   new Guid(listId), false, false, true,
                                                                                   CultureInfo.CurrentCulture.LCID);

                        FieldMappingView.Initialize(_templateMetadata, spFields, templateFields);
                    }
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Pushes saved field links into the mapping view. LoadValues calls it only after
        /// LoadMappingFieldsForList has initialized the view, and errors are shown, not passed on.
        /// </summary>
        private void ReadMappingFieldsForTemplate(
            TemplatePropertiesDefinition.StorageElement.FieldMappingElement fieldMappingElement)
        {
            try
            {
                FieldMappingView.SetLinkedFields(fieldMappingElement.Fields);
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Checks the merged name, writes every setting into the existing properties definition,
        /// and persists it with SaveProperties. The three custom exception types are passed on
        /// unchanged so that Okay can show them by type. Any other exception is wrapped as a system
        /// exception naming this method.
        /// </summary>
        private void Save(
            string mergedTemplateName,
            int storageType,
            WASConversionFormat conversionFormat,
            string spSiteId,
            string spWebId,
            string listId,
            string folderId,
            string fullPath,
            List<TemplatePropertiesDefinition.StorageElement.FieldMappingElement.FieldElement> linkedFields,
            string completionWebService,
            string targetNamespace,
            bool enableStorage,
            bool enableOnCompletion,
            CultureInfo cultureInfo)
        {
            try
            {
                // The definition object is changed in place. LoadValues and this method assume it
                // exists.
                TemplatePropertiesDefinition templateDefinition = _templateMetadata.Properties.PropertiesDefinition;

                // Okay sent the name encoded, so it is decoded here to check the plain characters.
                mergedTemplateName = Tools.DecodeXmlString(mergedTemplateName);

                // Brackets are allowed as tag markers, so they are removed before the file name
                // check. Example: "Quote [Cust].docx" is checked as "Quote Cust.docx".
                ValidationResult validationResult =
                    Validation.ValidateFriendlyName(mergedTemplateName.Replace("[", string.Empty)
                                                                      .Replace("]", string.Empty));

                // Any validation message at all rejects the name.
                if (validationResult.Messages.Count > 0)
                {
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject(
                        "Message_ValidationIllegalCharsFileName", cultureInfo));
                }

                // A name that is only the extension means the user left the name empty. Example:
                // an empty box plus ".docx" gives ".docx", which is rejected.
                if (mergedTemplateName.Trim() == ".docx" || mergedTemplateName.Trim() == ".pptx" ||
                    mergedTemplateName.Trim() == string.Empty)
                {
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject(
                        "Message_ValidationBlankFileName", cultureInfo));
                }

                //WAS
                templateDefinition.Conversions = conversionFormat.LormevikConversionType.ToString();

                // Stored trimmed and XML-encoded. LoadValues decodes it and strips the extension
                // again.
                templateDefinition.MergedTemplateName = Tools.EncodeXmlString(mergedTemplateName.Trim());
                // The flags are stored as "True" or "False" strings, the format LoadValues parses
                // with Convert.ToBoolean.
                templateDefinition.RefreshDataTags = RefreshDataTagsCheckBox.Checked.ToString();
                templateDefinition.LockDataTags = LockDataTagsCheckBox.Checked.ToString();
                templateDefinition.PreserveEmptyStitches = PreserveEmptyStitchesCheckBox.Checked.ToString();

                // A fresh storage element replaces the old one each time. Without storage, or for
                // overlay templates, the element is removed.
                if (enableStorage && _templateMetadata.Properties.StartupType != Enumerations.StartupType.Overlay)
                {
                    templateDefinition.Storage = new TemplatePropertiesDefinition.StorageElement();
                    templateDefinition.Storage.Type = storageType.ToString();
                    templateDefinition.Storage.SiteID = spSiteId;
                    templateDefinition.Storage.WebID = spWebId;
                    templateDefinition.Storage.ListID = listId;
                    templateDefinition.Storage.FolderID = folderId;
                    templateDefinition.Storage.FullPath = fullPath;
                    templateDefinition.Storage.FieldMapping =
                        new TemplatePropertiesDefinition.StorageElement.FieldMappingElement();
                    templateDefinition.Storage.FieldMapping.Fields =
                        new List<TemplatePropertiesDefinition.StorageElement.FieldMappingElement.FieldElement>();

                    // Copies the linked pairs one by one into the new field list.
                    foreach (
                        TemplatePropertiesDefinition.StorageElement.FieldMappingElement.FieldElement fieldMapping in
                            linkedFields)
                    {
                        templateDefinition.Storage.FieldMapping.Fields.Add(fieldMapping);
                    }
                }
                else
                {
                    templateDefinition.Storage = null;
                }

                // The catalogue prefix decides which field is written. Example: the prefix
                // followed by "Archive" is stored as Catalogue, and anything else is stored as Url
                // with its namespace. An empty value, when neither radio is checked, becomes an
                // empty Url, which LoadValues reads back as switched off.
                if (enableOnCompletion && _templateMetadata.Properties.StartupType != Enumerations.StartupType.Overlay)
                {
                    templateDefinition.OnCompletion =
                        new TemplatePropertiesDefinition.
                            OnCompletionElement();
                    if (completionWebService.StartsWith("Lormevik_OC_")) //check if this is in catalog
                    {
                        templateDefinition.OnCompletion.Catalogue = completionWebService;
                    }
                    else
                    {
                        templateDefinition.OnCompletion.Url = completionWebService;
                        templateDefinition.OnCompletion.TargetNamespace = targetNamespace;
                    }
                }
                else
                {
                    templateDefinition.OnCompletion = null;
                }

                // Stored as a bool string like the other flags.
                templateDefinition.IsBaseTemplate = checkBoxBaseTemplate.Checked.ToString();

                _templateMetadata.Properties.Description = DescriptionTextBox.Text;

                // Works out the current user's permission again from the permission list just
                // written, so the metadata matches it.
                _templateMetadata.Permissions =
                    CommonFunctions.GetCurrentUserPermission(_templateMetadata.ServerUrl, _templateMetadata.Properties);

                // Persists everything written above. Until this call succeeds, the changes exist
                // only in memory.
                _templateMetadata.SaveProperties();
            }
            catch (LormevikBusinessException)
            {
                // Passed on unchanged so that Okay shows the business heading.
                throw;
            }
            catch (LormevikSystemException)
            {
                throw;
            }
            catch (LormevikValidationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure is wrapped with the declaring type and method name, so Okay
                // reports it as a system error.
                throw new LormevikSystemException(ex,
                                               MethodBase.GetCurrentMethod().DeclaringType + "." +
                                               MethodBase.GetCurrentMethod().Name, "", "Lormevik DocGeneration");
            }
        }

        #region Control Level Code

        //Forms Level Code

        private void ToggleControlEnabling()
        {
            // Refreshing data tags can be changed only while locking is on. The checkbox keeps its
            // value when it is disabled.
            RefreshDataTagsCheckBox.Enabled = LockDataTagsCheckBox.Checked;
        }

        #endregion //Control Level Code

        #region Private Functions

        /// <summary>
        /// Configures the browser control.
        /// </summary>
        /// <param name="browserControl">The browser control.</param>
        /// <param name="serviceUrl">The service URL.</param>
        private void ConfigureBrowserControl(WebBrowser browserControl, string serviceUrl)
        {
            // Asks the template service for the template's own URL. The configuration page needs
            // it to know which template it is configuring.
            string templateUrl = _templatesService.GetTemplateUrl(_templateMetadata.SiteId, _templateMetadata.WebId,
                                                                  _templateMetadata.Properties.ParentListID,
                                                                  _templateMetadata.OwnerDocument.Name,
                                                                  CultureInfo.CurrentCulture.LCID);
            // The configuration page sits beside the service, with the same name and an .aspx
            // extension. Example: "Handler.asmx" becomes "Handler.aspx?TemplateUrl=" followed by
            // the template URL.
            browserControl.Navigate(serviceUrl.Replace(".asmx", ".aspx") + "?TemplateUrl=" + templateUrl);
            browserControl.Refresh();
        }

        /// <summary>
        /// Adds one permission row. Duplicates are found by user Id. With automatic set to true the
        /// row is skipped silently, which happens on load and when the box is checked; otherwise a
        /// validation error naming the user is thrown, which happens on manual add. The row's Tag
        /// keeps the Permissions object for Okay.
        /// </summary>
        private void AddPermission(Permissions permission, bool automatic)
        {
            foreach (ListViewItem lv in listViewPermissions.Items)
            {
                Permissions p = (Permissions) lv.Tag;
                if (p.User.Id == permission.User.Id)
                {
                    if (automatic)
                    {
                        return;
                    }
                    else
                    {
                        throw new LormevikValidationException(
                            string.Format(
                                ResourceManager.GetGlobalResourceObject("Message_ValidationDuplicateUser", CultureInfo.CurrentCulture),
                                permission.User.Name));
                    }
                }
            }
            // Key and text are both the user's display string. The permission level goes in the
            // second column.
            ListViewItem item = listViewPermissions.Items.Add(permission.User.ToString(), permission.User.ToString(), 0);
            item.SubItems.Add(permission.GetTemplatePermission(CultureInfo.CurrentCulture));

            item.Tag = permission;
        }

        #endregion //Private Functions

        #region Events

        #region Switch View

        /// <summary>
        /// Turning storing on loads the site tree under the current user's identity and enables the
        /// conversion choice. Turning it off resets the conversion to the first format, empties the
        /// mapping and puts back the placeholder node. LoadValues also reaches this handler when it
        /// restores storage type 1 or 3.
        /// </summary>
        private void chkStoreTemplate_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (StoreTemplateCheckBox.Checked)
                {
                    string siteUsername = _service.GetUserIdentity(_templateMetadata.SiteId, _templateMetadata.WebId);
                    SharePointTreeView.Initialize(_templateMetadata.SiteId, _templateMetadata.WebId,
                                                  _templateMetadata.ServerUrl, siteUsername);
                    groupBoxWASConversion.Enabled = true;
                }
                else
                {
                    groupBoxWASConversion.Enabled = false;
                    comboBoxConversionFormat.SelectedIndex = 0;
                    FieldMappingView.Clear();
                    SharePointTreeView.Nodes.Clear();
                    SharePointTreeView.Nodes.Add(string.Empty,
                                                 ResourceManager.GetGlobalResourceObject(
                                                     "Message_InfoEnableSaveDocumentLibrary",
                                                     CultureInfo.CurrentCulture), 3, 3);
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Switches the visible page. It clears every side bar check, checks the clicked button,
        /// and selects the tab whose Name equals the button's Tag. Okay and
        /// sideBarPanel_ExpandChange call it directly. A sender that is not a ButtonItem leaves
        /// every button unchecked and the page unchanged.
        /// </summary>
        private void SidebarButton_Click(object sender, EventArgs e)
        {
            try
            {
                OfficeExtension.UncheckButtons(SideBar);

                ButtonItem button = sender as ButtonItem;

                if (button == null)
                    return;

                button.Checked = true;

                // The tab strip is hidden, so this match on the button Tag is the only way pages
                // change. A button Tag that matches no tab name leaves the current page showing.
                foreach (TabItem tabItem in TabControlBuilders.Tabs)
                {
                    if (tabItem.Name == button.Tag.ToString())
                    {
                        TabControlBuilders.SelectedTab = tabItem;
                        break;
                    }
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }


        /// <summary>
        /// Selects the defaults page directly by reference instead of matching by Tag, and clears
        /// the other buttons one by one.
        /// </summary>
        private void buttonItemDefaults_Click(object sender, EventArgs e)
        {
            try
            {
                btnDefaults.Checked = true;
                btnGeneralOptions.Checked = false;
                btnDocumentSettings.Checked = false;
                btnLocationOptions.Checked = false;
                btnFieldMappings.Checked = false;
                btnCatalogueService.Checked = false;
                btnTemplatePermissions.Checked = false;
                TabControlBuilders.SelectedTab = DefaultsTabItem;
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Passes a clone of the caption image so that the balloon works on its own copy.
        /// </summary>
        private void lnkLearnMoreMapping_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CommonFunctions.ShowLearnMoreBalloon(this, lnkLearnMoreMapping,
                                                 ResourceManager.GetGlobalResourceObject("Message_FieldMapping",
                                                                                         CultureInfo.CurrentCulture),
                                                 ResourceManager.GetGlobalResourceObject("Message_LearnMoreFieldMapping",
                                                                                         CultureInfo.CurrentCulture),
                                                 balloonTipLearnMore.CaptionImage.Clone() as Image);
        }

        #endregion

        #region Location Options

        /// <summary>
        /// Reloads the mapping view for a newly picked node. Selections reported with action
        /// Unknown are skipped. LoadValues loads the mapping for its own reselection itself and
        /// then applies the saved links, which a clear here would wipe.
        /// </summary>
        private void SharePointTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (e.Action != TreeViewAction.Unknown)
                {
                    FieldMappingView.Clear();
                    LoadMappingFieldsForList(e.Node);
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Opens the tag picker and inserts the chosen tag as a red, protected "[friendly name]" at
        /// the caret. It records the key and friendly name in the box's Tag so that Okay can swap
        /// them back. The outer finally resets the cursor whatever happens.
        /// </summary>
        private void InsertTagLinkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                try
                {
                    using (SelectTag selectTagForm = new SelectTag(_templateMetadata))
                    {
                        selectTagForm.LoadTags();

                        if (selectTagForm.ShowDialog() == DialogResult.OK)
                        {
                            // The caret position before insertion is the start of the new token.
                            int startIndex = MergedTemplateNameTextBox.SelectionStart;
                            MergedTemplateNameTextBox.SelectedText = "[" + selectTagForm.SelectedTag.Value + "]";

                            // Selects the inserted token, which is the value plus two brackets.
                            // Example: caret 6 and value "Date" gives Select(6, 6), covering
                            // "[Date]".
                            MergedTemplateNameTextBox.Select(startIndex, selectTagForm.SelectedTag.Value.Length + 2);
                            MergedTemplateNameTextBox.SelectionColor = Color.Red;
                            MergedTemplateNameTextBox.SelectionProtected = true;
                            // Moves the caret to the end, outside the protected token, so that
                            // typing can go on.
                            MergedTemplateNameTextBox.Select(MergedTemplateNameTextBox.Text.Length, 0);

                            Hashtable tags = new Hashtable();

                            // The map Okay reads is the one stored in the box's Tag. It is created
                            // if absent, and an existing key keeps its first friendly name.
                            if (MergedTemplateNameTextBox.Tag != null)
                            {
                                tags = (Hashtable) MergedTemplateNameTextBox.Tag;
                            }
                            if (MergedTemplateNameTextBox.Tag == null)
                            {
                                MergedTemplateNameTextBox.Tag = new Hashtable();
                            }

                            if (!(MergedTemplateNameTextBox.Tag as Hashtable).ContainsKey(selectTagForm.SelectedTag.Key))
                            {
                                (MergedTemplateNameTextBox.Tag as Hashtable).Add(selectTagForm.SelectedTag.Key,
                                                                                 selectTagForm.SelectedTag.Value);
                            }

                            if (!tags.ContainsKey(selectTagForm.SelectedTag.Key))
                            {
                                tags.Add(selectTagForm.SelectedTag.Key, selectTagForm.SelectedTag.Value);
                            }
                        }
                    }
                }
                catch (SoapException ex)
                {
                    CommonFunctions.ShowSoapError(ex);
                }
                catch (LormevikBusinessException bex)
                {
                    CommonFunctions.ShowError("LormevikBusinessException",
                                              ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                      CultureInfo.CurrentCulture) +
                                              Environment.NewLine + bex.Message);
                }
                catch (LormevikSystemException sex)
                {
                    CommonFunctions.ShowError("LormevikSystemException",
                                              ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                      CultureInfo.CurrentCulture) +
                                              Environment.NewLine + sex.Message);
                }
                catch (LormevikValidationException vex)
                {
                    CommonFunctions.ShowError("LormevikValidationException",
                                              ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                      CultureInfo.CurrentCulture) +
                                              Environment.NewLine + vex.Message);
                }
                catch (Exception ex)
                {
                    CommonFunctions.ShowError("LormevikSystemException",
                                              ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                      CultureInfo.CurrentCulture) +
                                              Environment.NewLine + ex.Message);
                }
            }
            finally
            {
                // Runs on success, on cancel and after any shown error.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Deletes a whole tag token. When Delete or Backspace is released while the selection
        /// starts with '[' and ends with ']', the selection is unprotected, recoloured and removed.
        /// The Click handler makes such selections by selecting the full protected run. The token's
        /// map entry stays in the Tag, and Okay's replacement then finds nothing to replace.
        /// </summary>
        private void txtMergedTemplateName_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
                {
                    if (MergedTemplateNameTextBox.SelectionLength > 1 &&
                        MergedTemplateNameTextBox.Text.Substring(MergedTemplateNameTextBox.SelectionStart, 1) == "[" &&
                        MergedTemplateNameTextBox.Text.Substring(
                            MergedTemplateNameTextBox.SelectionStart + MergedTemplateNameTextBox.SelectionLength - 1,
                            1) == "]")
                    {
                        MergedTemplateNameTextBox.SelectionProtected = false;
                        MergedTemplateNameTextBox.SelectionColor = Color.Black;
                        MergedTemplateNameTextBox.SelectedText = string.Empty;
                    }
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Makes a click inside a protected token select the whole token. The caret moves left
        /// while the position is protected, stopping at 0, then moves right from the clicked spot,
        /// stopping at the text end, and the range between the two is selected.
        /// </summary>
        private void txtMergedTemplateName_Click(object sender, EventArgs e)
        {
            try
            {
                if (MergedTemplateNameTextBox.SelectionProtected)
                {
                    int tempSelectionStart = MergedTemplateNameTextBox.SelectionStart;
                    while (MergedTemplateNameTextBox.SelectionProtected)
                    {
                        if (MergedTemplateNameTextBox.SelectionStart == 0)
                        {
                            break;
                        }
                        MergedTemplateNameTextBox.SelectionStart--;
                    }
                    int selectionStart = MergedTemplateNameTextBox.SelectionStart;

                    // Starts the right-hand search from the original click position, not from the
                    // left edge just found.
                    MergedTemplateNameTextBox.SelectionStart = tempSelectionStart;
                    while (MergedTemplateNameTextBox.SelectionProtected)
                    {
                        if (MergedTemplateNameTextBox.SelectionStart == MergedTemplateNameTextBox.Text.Length)
                        {
                            break;
                        }
                        MergedTemplateNameTextBox.SelectionStart++;
                    }
                    int selectionEnd = MergedTemplateNameTextBox.SelectionStart;

                    MergedTemplateNameTextBox.Select(selectionStart, selectionEnd - selectionStart);
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Blocks typing the bracket keys, so that brackets in the name only come from inserted
        /// tags and Okay's tag swap is not confused by typed ones.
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
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }

        #endregion //Location Options

        /// <summary>
        /// Enables or disables the service choices along with the checkbox. When the URL box is
        /// disabled through its own panel or a parent, the status resets to not set and the
        /// configured URL is cleared, so switching off forgets a tested custom URL. Switching off
        /// also resets the catalogue to its first entry.
        /// </summary>
        private void chkEnableOnCompletion_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                OnCompletionPanel.Enabled = EnableOnCompletionCheckBox.Checked;

                if (!WebServiceUrlTextBox.Enabled)
                {
                    EventStatusTextBox.Text = ResourceManager.GetGlobalResourceObject(
                        "Message_CompletionWebServiceNotSet", CultureInfo.CurrentCulture);
                    txtConfigureOCUrl.Text = string.Empty;
                }

                if (!EnableOnCompletionCheckBox.Checked && cmbCatalogue.Items.Count > 0)
                {
                    cmbCatalogue.SelectedIndex = 0;
                    txtConfigureOCUrl.Text = cmbCatalogue.Text;
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Tests the custom service URL. The template service reports whether the on-completion
        /// method exists and returns the service's target namespace. On success the status shows
        /// the success text Okay needs, and the namespace goes into the URL box Tag. Every failure
        /// path sets the fail status, clears the Tag and disables the configure button.
        /// </summary>
        private void btnLoadWebService_Click(object sender, EventArgs e)
        {
            try
            {
                string webServiceTargetUri = string.Empty;
                bool isValidMethod =
                    _templatesService.IsOnCompletionWebMethodAvailable(WebServiceUrlTextBox.Text,
                                                                       CultureInfo.CurrentCulture.LCID,
                                                                       out webServiceTargetUri);

                // The namespace must equal a fixed literal. It is checked before the method flag,
                // so a wrong namespace fails even when the method exists.
                if (webServiceTargetUri != "http://callbacks.example/")
                {
                    throw new LormevikValidationException(
                        WebResourceManager.GetGlobalResourceObject("OnCompletionCatalogue_NamespaceFail"));
                }

                if (isValidMethod)
                {
                    EventStatusTextBox.Text = ResourceManager.GetGlobalResourceObject(
                        "Message_CompletionWebServiceSuccess", CultureInfo.CurrentCulture);
                    // Okay reads this Tag as the target namespace.
                    WebServiceUrlTextBox.Tag = webServiceTargetUri;
                }
                else
                {
                    EventStatusTextBox.Text = ResourceManager.GetGlobalResourceObject(
                        "Message_CompletionWebServiceFail",
                        CultureInfo.CurrentCulture);
                    // A reachable service without the method gets the fail status. The configure
                    // button is left as it was, unlike in the catch paths.
                    WebServiceUrlTextBox.Tag = string.Empty;
                }
            }
            catch (SoapException ex)
            {
                // Each handler below shows the error and then resets the same three pieces of
                // state.
                CommonFunctions.ShowSoapError(ex);
                EventStatusTextBox.Text = ResourceManager.GetGlobalResourceObject(
                    "Message_CompletionWebServiceFail",
                    CultureInfo.CurrentCulture);
                WebServiceUrlTextBox.Tag = string.Empty;
                btnConfigureService.Enabled = false;
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + bex.Message);
                EventStatusTextBox.Text = ResourceManager.GetGlobalResourceObject(
                    "Message_CompletionWebServiceFail",
                    CultureInfo.CurrentCulture);
                WebServiceUrlTextBox.Tag = string.Empty;
                btnConfigureService.Enabled = false;
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + sex.Message);
                EventStatusTextBox.Text = ResourceManager.GetGlobalResourceObject(
                    "Message_CompletionWebServiceFail",
                    CultureInfo.CurrentCulture);
                WebServiceUrlTextBox.Tag = string.Empty;
                btnConfigureService.Enabled = false;
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + vex.Message);
                EventStatusTextBox.Text = ResourceManager.GetGlobalResourceObject(
                    "Message_CompletionWebServiceFail",
                    CultureInfo.CurrentCulture);
                WebServiceUrlTextBox.Tag = string.Empty;
                btnConfigureService.Enabled = false;
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
                EventStatusTextBox.Text = ResourceManager.GetGlobalResourceObject(
                    "Message_CompletionWebServiceFail",
                    CultureInfo.CurrentCulture);
                WebServiceUrlTextBox.Tag = string.Empty;
                btnConfigureService.Enabled = false;
            }
        }

        /// <summary>
        /// Choosing the catalogue enables its panel, disables the custom panel and resets the
        /// status to not set, so a previously tested URL must be tested again before Okay accepts
        /// it. The handler subscription added before the body and removed after it leaves the
        /// custom radio's subscriptions unchanged when the method returns.
        /// </summary>
        private void chkCatalogue_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.CustomServiceCheckBox.CheckedChanged += new EventHandler(chkCustomService_CheckedChanged);
                if (CatalogueCheckBox.Checked)
                {
                    CataloguePanel.Enabled = true;
                    CustomServicePanel.Enabled = false;
                    EventStatusTextBox.Text =
                        ResourceManager.GetGlobalResourceObject("Message_CompletionWebServiceNotSet",
                                                                CultureInfo.CurrentCulture);
                }
                this.CustomServiceCheckBox.CheckedChanged -= new EventHandler(chkCustomService_CheckedChanged);
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Choosing the custom service disables the catalogue panel, resets the combo to its first
        /// entry and enables the URL panel. The catalogue handler is detached while the body runs
        /// and attached again afterwards.
        /// </summary>
        private void chkCustomService_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.CatalogueCheckBox.CheckedChanged -= new EventHandler(chkCatalogue_CheckedChanged);
                if (CustomServiceCheckBox.Checked)
                {
                    CataloguePanel.Enabled = false;
                    if (cmbCatalogue.Items.Count > 0)
                    {
                        cmbCatalogue.SelectedIndex = 0;
                    }
                    CustomServicePanel.Enabled = true;
                }
                this.CatalogueCheckBox.CheckedChanged += new EventHandler(chkCatalogue_CheckedChanged);
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Same balloon pattern as the mapping help, with the on-completion texts.
        /// </summary>
        private void lnkLearnMoreOnCompletion_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CommonFunctions.ShowLearnMoreBalloon(this, lnkLearnMoreOnCompletion,
                                                 ResourceManager.GetGlobalResourceObject("Message_OnCompletion",
                                                                                         CultureInfo.CurrentCulture),
                                                 ResourceManager.GetGlobalResourceObject(
                                                     "Message_LearnMoreOnCompletion", CultureInfo.CurrentCulture),
                                                 balloonTipLearnMore.CaptionImage.Clone() as Image);
        }

        /// <summary>
        /// Expanding a side bar group jumps to that group's first page: events opens catalogue
        /// service, general opens general options, storage opens document settings. The button is
        /// checked here, and SidebarButton_Click clears and checks it again.
        /// </summary>
        private void sideBarPanel_ExpandChange(object sender, EventArgs e)
        {
            try
            {
                if (SideBar.ExpandedPanel == SideBarPanelEvents)
                {
                    btnCatalogueService.Checked = true;
                    SidebarButton_Click(btnCatalogueService, null);
                }
                else if (SideBar.ExpandedPanel == SideBarPanelGeneral)
                {
                    btnGeneralOptions.Checked = true;
                    SidebarButton_Click(btnGeneralOptions, null);
                }
                else if (SideBar.ExpandedPanel == SideBarPanelStorage)
                {
                    btnDocumentSettings.Checked = true;
                    SidebarButton_Click(btnDocumentSettings, null);
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Also raised when LoadValues restores a saved lock flag that differs from the checkbox's
        /// current value, so the refresh option's enablement matches the loaded value.
        /// </summary>
        private void LockCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ToggleControlEnabling();
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Takes the configuration XML from the loaded service page. It calls the page script
        /// OnCompletionConfigXml and, when that returns something, replaces any custom XML part
        /// with that root name in the owner document by the returned XML. A missing document or a
        /// null result leaves the document's parts untouched.
        /// </summary>
        private void OnCompletionServiceBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                if (OnCompletionServiceBrowser.Document == null)
                {
                    return;
                }

                object result = OnCompletionServiceBrowser.Document.InvokeScript("OnCompletionConfigXml");

                if (result != null)
                {
                    foreach (CustomXMLPart customXmlPart in _templateMetadata.OwnerDocument.CustomXMLParts)
                    {
                        // Parts are matched by their root element's base name. Every matching part
                        // is deleted, so only the new part remains.
                        if (customXmlPart.DocumentElement.BaseName == "OnCompletionConfigXml")
                        {
                            customXmlPart.Delete();
                        }
                    }

                    // Type.Missing fills the optional schema collection argument of the Office
                    // interop call.
                    _templateMetadata.OwnerDocument.CustomXMLParts.Add(result.ToString(), Type.Missing);
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Shows the browser and, when on-completion is on, opens the chosen service's
        /// configuration page. Catalogue mode finds the table row whose Name equals the combo text
        /// and uses that row's Url. Custom mode uses the URL box text. When on-completion is off,
        /// the browser is shown but nothing is loaded.
        /// </summary>
        private void btnConfigureService_Click(object sender, EventArgs e)
        {
            try
            {
                this.OnCompletionServiceBrowser.Visible = true;

                if (!EnableOnCompletionCheckBox.Checked)
                {
                    return;
                }

                if (CatalogueCheckBox.Checked)
                {
                    DataTable catalogueHandlers = cmbCatalogue.DataSource as DataTable;
                    if (catalogueHandlers != null)
                    {
                        // Matches by combo text on the Name column, the same column set as the
                        // display member in LoadValues.
                        DataRow serviceDetails = catalogueHandlers.AsEnumerable().FirstOrDefault(r => r["Name"].ToString() == cmbCatalogue.Text);
                        if (serviceDetails != null)
                            ConfigureBrowserControl(this.OnCompletionServiceBrowser, serviceDetails["Url"].ToString());
                    }
                }
                else
                {
                    ConfigureBrowserControl(this.OnCompletionServiceBrowser, WebServiceUrlTextBox.Text);
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Resets the configure page whenever the custom service side bar button changes its check
        /// state. The URL is cleared, configuring is disabled and the browser is hidden. With
        /// on-completion on, configuring comes back for a catalogue that has entries, showing the
        /// entry name, or for a custom service whose test passed, showing its URL.
        /// </summary>
        private void btnCustomService_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                txtConfigureOCUrl.Text = string.Empty;
                btnConfigureService.Enabled = false;
                OnCompletionServiceBrowser.Visible = false;

                if (EnableOnCompletionCheckBox.Checked)
                {
                    if (CatalogueCheckBox.Checked && cmbCatalogue.Items.Count > 0)
                    {
                        txtConfigureOCUrl.Text = cmbCatalogue.Text;
                        btnConfigureService.Enabled = true;
                    }
                    else
                    {
                        if (CustomServiceCheckBox.Checked && EventStatusTextBox.Text ==
                            ResourceManager.GetGlobalResourceObject("Message_CompletionWebServiceSuccess",
                                                                    CultureInfo.CurrentCulture))
                        {
                            txtConfigureOCUrl.Text = WebServiceUrlTextBox.Text;
                            btnConfigureService.Enabled = true;
                        }
                    }
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Shows the selected entry's description through SelectedValue, which comes from the
        /// Description column. Configuring is allowed unless the combo text equals the localized
        /// "None" label.
        /// </summary>
        private void cmbCatalogue_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                lblCatalogueDescription.Text = cmbCatalogue.SelectedValue.ToString();
                if(cmbCatalogue.Text != ResourceManager.GetGlobalResourceObject("Label_None", CultureInfo.CurrentCulture))
                    btnConfigureService.Enabled = true;
                else
                    btnConfigureService.Enabled = false;
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }



        /// <summary>
        /// Removing is possible only while at least one row is selected.
        /// </summary>
        private void listViewPermission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                btnPermissionRemove.Enabled = listViewPermissions.SelectedItems.Count > 0;
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Builds a permission from the chosen user and level text. AddPermission is called with
        /// automatic set to false, so a user who is already listed raises a validation error naming
        /// them. Only the list view changes here; Okay copies it into the template.
        /// </summary>
        private void btnPermissionAdd_Click(object sender, EventArgs e)
        {
            try
            {
                Permissions newPermission = new Permissions();
                newPermission.User = (User) comboBoxUsers.SelectedItem;
                newPermission.SetTemplatePermissions(comboBoxPermissions.SelectedItem.ToString(),
                                                     CultureInfo.CurrentCulture);
                AddPermission(newPermission, false);
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Removes the selected rows from the list view only. Okay rebuilds the saved list from the
        /// remaining rows and then insists on at least one admin.
        /// </summary>
        private void btnPermissionRemove_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (ListViewItem listviewItem in listViewPermissions.SelectedItems)
                {
                    listViewPermissions.Items.Remove(listviewItem);
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Checking enables the editing panel and adds the current user's own permission, skipped
        /// if already listed. Unchecking only disables the panel. The rows stay, but Okay ignores
        /// them and saves no permissions while the box is clear.
        /// </summary>
        private void checkBoxTemplatePermissions_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (checkBoxTemplatePermissions.Checked)
                {
                    panelTemplatePermissions.Enabled = true;
                    AddPermission(_templateMetadata.Permissions, true);
                }
                else
                {
                    panelTemplatePermissions.Enabled = false;
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException bex)
            {
                CommonFunctions.ShowError("LormevikBusinessException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + bex.Message);
            }
            catch (LormevikSystemException sex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + sex.Message);
            }
            catch (LormevikValidationException vex)
            {
                CommonFunctions.ShowError("LormevikValidationException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + vex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException",
                                          ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                                                                                  CultureInfo.CurrentCulture) +
                                          Environment.NewLine + ex.Message);
            }
        }

        #endregion Events
    }
}
