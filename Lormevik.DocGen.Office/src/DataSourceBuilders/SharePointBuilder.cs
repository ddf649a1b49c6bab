using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml;
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Office.Dialogs;
using Lormevik.DocGen.Office.WSDataSources;
using Lormevik.DocGen.Office.WSSharePoint;
using Lormevik.DocGen.Office.WSSharePointAdmin;
using Lormevik.DocGen.Office.WSTemplates;
using Lormevik.Generation.Common;
using static Lormevik.Generation.Common.Enumerations;
using Lormevik.SystemFramework.Exceptions;
using Tools = Lormevik.Generation.Common.Tools;
using System.Globalization;

namespace Lormevik.DocGen.Office.DataSourceBuilders
{

  public partial class SharePointBuilder : UserControl, IDataSourceBuilder
  {
    #region Properties

    /// <summary>
    /// Template being edited. Its ServerUrl selects the service endpoints, its SiteId and WebId
    /// choose the starting site and tree, and its data source definitions decide whether the
    /// default-source link is shown. Both InitializePanel overloads set it.
    /// </summary>
    private TemplateMetadata _templateMetadata;
    /// <summary>
    /// Data source being edited or last built. LoadDataSource, SetDataSource and GetDataSource
    /// assign it. Test, ShowTestResult and GetTagFriendlyName read it, and CreateDataSource copies
    /// its Category. GetDataSource stores null here when building fails.
    /// </summary>
    private DataSourceBase _dataSource;
    /// <summary>
    /// The four service proxies stay null until LoadValues creates them for the template's server
    /// URL, so no other method works before an InitializePanel overload has run.
    /// </summary>
    private SharePoint _sharePointService;
    private DataSources _dataSourcesService;
    private SharePointAdmin _sharePointAdminService;
    private Templates _templateService;
    /// <summary>
    /// Identity written into every built data source. A new panel gets a fresh Guid. An edited
    /// source keeps its own UniqueId, so rebuilding it does not create a second source.
    /// </summary>
    private Guid _uniqueId;
    /// <summary>
    /// User identity that the SharePoint service returns for the template's site and web.
    /// FoldersTreeView.Initialize receives it, and a later site change reuses the cached value.
    /// </summary>
    private string _userIdentity = string.Empty;
    /// <summary>
    /// Field descriptors supplied by the caller: index 0 is the internal name, 1 the display name,
    /// 2 the type name. They fill the value lists of the criteria combos, resolve lookup types and
    /// drive the test dialog. They are independent of the list chosen in the tree.
    /// </summary>
    private List<string[]> _spListFields = new List<string[]>();
    /// <summary>
    /// Prefix of every tag name this panel builds or looks up. Only LoadDataSource and the
    /// DataSourceName setter assign it.
    /// </summary>
    private string _dataSourceName = string.Empty;
    /// <summary>
    /// LoadDataSource sets this equal to the loaded name. This class only exposes it through
    /// CurrentDataSourceName.
    /// </summary>
    private string _currentDatasourceName = string.Empty;
    
    public string CurrentDataSourceName
    {
      get { return _currentDatasourceName; }
      set { _currentDatasourceName = value; }
    }

    /// <summary>
    /// CreateDataSource uses this name as the data source name and as the tag prefix. For a new
    /// source nothing in this class assigns it, so it stays empty unless a caller sets it before
    /// GetDataSource.
    /// </summary>
    public string DataSourceName
    {
      get { return _dataSourceName; }
      set { _dataSourceName = value; }
    }

    /// <summary>
    /// Reads the checkbox each time, so it reflects the current tick and not the state of the last
    /// built data source.
    /// </summary>
    public bool IsTable
    {
      get { return TableTagCheckBox.Checked; }
    }

    #endregion

    #region Constructor

    /// <summary>
    /// Only builds the designer controls. The service fields stay null until an InitializePanel
    /// overload runs.
    /// </summary>
    public SharePointBuilder()
    {
      InitializeComponent();
    }

    #endregion

    #region IDataSourceBuilder

    /// <summary>
    /// Prepares the panel for a new data source: a fresh identity, the services and site list from
    /// LoadValues, then a tree rooted at the template's own site, web and server URL. No exception
    /// escapes; each is shown to the user, and the cursor is reset in finally.
    /// </summary>
    public void InitializePanel(TemplateMetadata templateMetadata, List<string[]> spListFields)
    {
      try
      {
        Cursor = Cursors.WaitCursor;
        _templateMetadata = templateMetadata;
        _spListFields = spListFields;
        _uniqueId = Guid.NewGuid();
        LoadValues();
        // This call must come after LoadValues, because that is where _sharePointService is
        // created.
        _userIdentity = _sharePointService.GetUserIdentity(templateMetadata.SiteId, templateMetadata.WebId);
        FoldersTreeView.Initialize(templateMetadata.SiteId, templateMetadata.WebId, templateMetadata.ServerUrl,
                                   _userIdentity);
      }
      catch (SoapException soapException)
      {
        // Every handler in this class repeats this chain. SOAP faults get their own display, the
        // three Lormevik exception kinds get a localized prefix for their category, and any other
        // exception is reported as a system error. Nothing is rethrown, so callers see only
        // partial state and, where a value is returned, the method's fallback.
        CommonFunctions.ShowSoapError(soapException);
      }
      catch (LormevikBusinessException bex)
      {
        CommonFunctions.ShowError("LormevikBusinessException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + bex.Message);
      }
      catch (LormevikSystemException sex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + sex.Message);
      }
      catch (LormevikValidationException vex)
      {
        CommonFunctions.ShowError("LormevikValidationException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + vex.Message);
      }
      catch (Exception ex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + ex.Message);
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Prepares the panel to edit an existing data source. It keeps that source's UniqueId, and
    /// LoadDataSource restores the site, tree selection, ticked fields and criteria. The tree is
    /// initialized only inside LoadDataSource, after its SharePoint provider check, so a source
    /// without a SharePointDataProviderBase leaves the tree uninitialized.
    /// </summary>
    public void InitializePanel(TemplateMetadata templateMetadata, List<string[]> spListFields, DataSourceBase dataSource)
    {
      try
      {
        Cursor = Cursors.WaitCursor;
        _templateMetadata = templateMetadata;
        _spListFields = spListFields;
        _uniqueId = dataSource.UniqueId;
        LoadValues();
        LoadDataSource(templateMetadata, dataSource);
        // A source whose Category is "Input" has its table options cleared and locked, so it can
        // only be rebuilt as flat tags.
        if (dataSource.Category == "Input")
        {
          DisableTableTags();
        }
      }
      catch (SoapException soapException)
      {
        CommonFunctions.ShowSoapError(soapException);
      }
      catch (LormevikBusinessException bex)
      {
        CommonFunctions.ShowError("LormevikBusinessException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + bex.Message);
      }
      catch (LormevikSystemException sex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + sex.Message);
      }
      catch (LormevikValidationException vex)
      {
        CommonFunctions.ShowError("LormevikValidationException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + vex.Message);
      }
      catch (Exception ex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + ex.Message);
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Does nothing until a data source exists. GetDataSource stores its result in _dataSource, so
    /// a build that failed and returned null also turns this into a no-op.
    /// </summary>
    public void Test()
    {
      if (_dataSource != null)
      {
        ShowTestResult();
      }
    }

    /// <summary>
    /// Requires a tree node to be selected. Otherwise it shows the localized no-output-tags message
    /// and returns null. When CreateDataSource shows an error and returns null, that null replaces
    /// _dataSource.
    /// </summary>
    public DataSourceBase GetDataSource()
    {
      if (FoldersTreeView.SelectedNode != null)
      {
        _dataSource = CreateDataSource();
        return _dataSource;
      }
      CommonFunctions.ShowError(ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture),
                                ResourceManager.GetGlobalResourceObject("Message_ValidationNoOutputTags", CultureInfo.CurrentCulture));
      return null;
    }

    /// <summary>
    /// Replaces only the stored data source. Grids, tree and site selection are not refreshed.
    /// </summary>
    public void SetDataSource(DataSourceBase dataSource)
    {
      _dataSource = dataSource;
    }
    #endregion

    #region Methods

    /// <summary>
    /// Creates the four service proxies for the template's server URL, reads the license, fills the
    /// site list and selects the template's site. The site combo is disabled for editions other
    /// than STANDARD, ENTERPRISE and TRIAL, and the default-source link is shown when the template
    /// has no "Input" data source.
    /// </summary>
    private void LoadValues()
    {
      _sharePointService = ServiceManager.GetSharePointService(_templateMetadata.ServerUrl);
      _sharePointAdminService = ServiceManager.GetSharePointAdminService(_templateMetadata.ServerUrl);
      _dataSourcesService = ServiceManager.GetDataSourcesService(_templateMetadata.ServerUrl);
      _templateService = ServiceManager.GetTemplateService(_templateMetadata.ServerUrl);


      // The admin service returns the license as bytes in the serialiser's format, deserialized
      // here with the current UI culture's LCID.
      License license = Serialiser.DeserializeByteArray<License>(
        _sharePointAdminService.GetCurrentLicense(CultureInfo.CurrentCulture.LCID));

      // The handler is detached because selecting entries in code would otherwise run
      // cmbSites_SelectedIndexChanged, which clears both grids and reinitializes the tree once per
      // selected index.
      SitesComboBox.SelectedIndexChanged -= cmbSites_SelectedIndexChanged;

      LoadAvailableSites();

      // Selects each entry until the Guid before '|' equals the template's SiteId. Guid.ToString
      // gives the lowercase hyphenated form, so only a value in exactly that form matches. With no
      // match the loop ends with the last entry selected; with an empty list nothing is selected.
      for (int j = 0; j < SitesComboBox.Items.Count; j++)
      {
        SitesComboBox.SelectedIndex = j;
        string guid = SitesComboBox.SelectedValue.ToString().Split('|')[0];
        if (guid == _templateMetadata.SiteId.ToString())
        {
          break;
        }
      }

      SitesComboBox.SelectedIndexChanged += cmbSites_SelectedIndexChanged;

      // The check runs after the selection, so a locked combo still shows the template's site.
      if (license.Edition != "STANDARD" && license.Edition != "ENTERPRISE" && license.Edition != "TRIAL")
      {
        SitesComboBox.Enabled = false;
      }

      // The link is only ever made visible here. Nothing in this class hides it again.
      DataSourceBase inputDataSourceBase = _templateMetadata.Properties.DataSourcesDefinition.DataSources.FirstOrDefault(d => d.Category == "Input");

      if (inputDataSourceBase == null)
      {
        CreateDefaultDataSourceLinkButton.Visible = true;
      }
    }

    /*Populate SharePointBuilder*/
    private void LoadDataSource(TemplateMetadata templateMetadata, DataSourceBase dataSource)
    {
      // Restores the panel from a saved data source. The name and table state come from its tags;
      // the site, tree selection, field grid and criteria grid come from its
      // SharePointDataProviderBase. Criteria rows are rebuilt by parsing the saved CAML where
      // clause back into grid rows.
      _dataSource = dataSource;
      _dataSourceName = dataSource.Name;
      _currentDatasourceName = _dataSourceName;

      // Looks anywhere in the parent form for a control named txtDatasourceName. It shows the
      // loaded name there and disables it, so the displayed name stays equal to the prefix of the
      // loaded tag names.
      if (ParentForm != null)
      {
        
        var txtBox = (TextBox)ParentForm.Controls.Find("txtDatasourceName", true)[0];
        if (txtBox != null)
        {
          txtBox.Text = _dataSourceName;
          txtBox.Enabled = false;
        }
      }

      // Compares with "true" ignoring case. If several tags are tables, the last one's friendly
      // name ends up in the text box.
      foreach (Tag tag in dataSource.Tags)
      {
        if (tag.IsTable.ToLower() == true.ToString().ToLower())
        {
          TableTagCheckBox.Checked = true;
          TableNameTextBox.Text = tag.FriendlyName;
        }
      }

      // A non-SharePoint provider stops here, after the name and table state are set. The grids,
      // site and tree stay as they were.
      if (!(dataSource.DataProvider is SharePointDataProviderBase))
        return;

      SharePointDataProviderBase spBase = dataSource.DataProvider as SharePointDataProviderBase;

      chkViewFolderItems.Checked = spBase.ViewFolderItems;

      // Same detach as in LoadValues. The match is a prefix test on "siteGuid|url", so the saved
      // SiteID must equal the Guid part. With no match the last site remains selected.
      SitesComboBox.SelectedIndexChanged -= cmbSites_SelectedIndexChanged;
      int i;
      for (i = 0; i < SitesComboBox.Items.Count; i++)
      {
        SitesComboBox.SelectedIndex = i;
        if (SitesComboBox.SelectedValue.ToString().StartsWith(spBase.SiteID))
        {
          break;
        }
      }
      SitesComboBox.SelectedIndexChanged += cmbSites_SelectedIndexChanged;
      // The identity is fetched for the template's own site and web, even when the saved source
      // points at a sibling site.
      _userIdentity = _sharePointService.GetUserIdentity(templateMetadata.SiteId, templateMetadata.WebId);

      // Roots the tree at the selected site's Guid and URL, the two halves of the combo value, but
      // at the template's WebId.
      FoldersTreeView.Initialize(new Guid(SitesComboBox.SelectedValue.ToString().Split('|')[0]), _templateMetadata.WebId, SitesComboBox.SelectedValue.ToString().Split('|')[1],
                                 _userIdentity);

        // FullPath is the tree path BuildMetaData saved from the selected node, so this reselects
        // the same list or folder.
        FoldersTreeView.SelectNodeByFullPath(spBase.FullPath);

        // Each entry is [internal name, display name, type]. In the list info, index 2 is compared
        // with "PictureLibrary" to detect picture libraries.
        string[][] spListFieldsInfo = _sharePointService.GetSharePointListFieldsInfo(new Guid(SitesComboBox.SelectedValue.ToString().Split('|')[0]),
                                          new Guid(spBase.WebID), new Guid(spBase.ListID), false, true, true, CultureInfo.CurrentCulture.LCID);
      string[] spListInfo = _sharePointService.GetSharePointListInfo(new Guid(SitesComboBox.SelectedValue.ToString().Split('|')[0]), new Guid(spBase.WebID), new Guid(spBase.ListID), CultureInfo.CurrentCulture.LCID);

        FieldGridView.Rows.Clear();

        foreach (string[] spListFieldInfo in spListFieldsInfo)
        {
          // In a picture library the File field is shown as type "Image" and is flagged as an
          // image with a default 100 by 100 size, even before it is ticked. tvwFolders_AfterSelect
          // only renames the type and fills these cells when Use is ticked.
          if (spListInfo[2] == "PictureLibrary" && spListFieldInfo[2] == "File")
          {
            int index = FieldGridView.Rows.Add(false, spListFieldInfo[1], "Image");
            FieldGridView.Rows[index].Tag = spListFieldInfo[0];
            FieldGridView.Rows[index].Cells["IsImageTag"].Value = true;
            FieldGridView.Rows[index].Cells["ImageWidth"].Value = 100;
            FieldGridView.Rows[index].Cells["ImageHeight"].Value = 100;
          }
          else
          { 
            // Rows start unticked. Row.Tag holds the internal name, which is the key used for view
            // fields, tag names and criteria lookups.
            var rowIndex = FieldGridView.Rows.Add(false, spListFieldInfo[1], spListFieldInfo[2]);
            FieldGridView.Rows[rowIndex].Tag = spListFieldInfo[0];
          }
        }
        // Ticks each saved view field's row by internal name. It then looks for the tag
        // "{name}SPS.{field}" and, when that tag is an image, restores its size and the "Image"
        // type. For example, source "Orders" and field "Photo" give the tag "OrdersSPS.Photo".
        foreach (SharePointDataProviderBase.FieldRef viewField in spBase.ViewFields)
        {
          foreach (DataGridViewRow row in FieldGridView.Rows)
          {
            if (row.Tag.ToString() == viewField.Name)
            {
              row.Cells[0].Value = true;
              foreach (Tag tag in dataSource.Tags)
              {
                if (tag.Name == String.Format("{0}SPS.{1}", _dataSourceName, viewField.Name))
                {
                  if (tag.IsImageTag.ToLower() == true.ToString().ToLower())
                  {
                    row.Cells["IsImageTag"].Value = tag.IsImageTag;
                    row.Cells["ImageWidth"].Value = tag.ImageWidth;
                    row.Cells["ImageHeight"].Value = tag.ImageHeight;
                    row.Cells["Type"].Value = "Image";
                  }
                  break;
                }
              }
              break;
            }
          }
        }

        // CriteriaGridView keeps the default AllowUserToAddRows, so row 0, the new-row
        // placeholder, exists even before any criteria are loaded.
        PopulateListCriteria(0);

        if (String.IsNullOrEmpty(spBase.Query))
          return;

        // Setting XmlResolver to null stops the parser from fetching any external resource that
        // the saved query refers to.
        XmlDocument xmlQuery = new XmlDocument();
        xmlQuery.XmlResolver = null;
        xmlQuery.LoadXml(spBase.Query);
        // GetElementsByTagName searches the whole document in document order, so an outer And
        // comes before the And elements nested inside it.
        XmlNodeList andNodes = xmlQuery.GetElementsByTagName("And");

        // An external list's query may have no And. Then the first node's content is moved into a
        // new And element, so the parsing below always has one group to read.
        if (FoldersTreeView.SelectedNode != null && FoldersTreeView.SelectedNode.Tag != null && FoldersTreeView.SelectedNode.Tag.ToString() == "ExternalList" && andNodes.Count == 0)
        {
          XmlElement andNode = xmlQuery.CreateElement("And");
          andNode.InnerXml = xmlQuery.FirstChild.InnerXml;
          xmlQuery.FirstChild.RemoveAll();
          xmlQuery.FirstChild.AppendChild(andNode);
          andNodes = xmlQuery.GetElementsByTagName("And");
        }

        // Clearing keeps the new-row placeholder. Each later Rows.Add raises RowsAdded, which
        // fills that row's combos through PopulateListCriteria before PopulateExpressionFromNode
        // writes values into it.
        CriteriaGridView.Rows.Clear();
        int rowNumber = 0;


        // Walks the groups from last to first, that is from the most deeply nested And outward.
        // rowNumber is the grid row that receives the next expression.
        for (i = andNodes.Count - 1; i >= 0; i--)
        {
          XmlNode node = andNodes[i];
          XmlNodeList orNodes = node.SelectNodes("Or");

          if (orNodes != null)
          {
            // For an outer group with Or children, one row is added here, and all of that group's
            // Or alternatives share it.
            if (orNodes.Count > 0)
            {
              if (i < andNodes.Count - 1)
              {
                CriteriaGridView.Rows.Add();
              }
            }
            else if (orNodes.Count == 0)
            {
              // A group without Or children turns each direct comparison into its own row,
              // skipping nested And elements and the FSObjType condition. childNode.FirstChild is
              // the comparison's FieldRef.
              foreach (XmlNode childNode in node)
              {
                if (childNode != null && childNode.FirstChild != null && childNode.FirstChild.Attributes != null &&
                    childNode.Name != "And" && childNode.FirstChild.Attributes["Name"].Value != "FSObjType")
                {
                  CriteriaGridView.Rows.Add();
                  PopulateExpressionFromNode(childNode.FirstChild, rowNumber);
                  rowNumber++;
                }
              }
            }

            // In the innermost group each Or gets its own row. Each Or is reloaded into its own
            // XmlDocument so that "//FieldRef" matches only that Or's fields and not the whole
            // query.
            foreach (XmlNode orNode in orNodes)
            {
              if (i == andNodes.Count - 1)
              {
                CriteriaGridView.Rows.Add();
              }
              XmlDocument doc = new XmlDocument();
              doc.LoadXml(orNode.OuterXml);
              XmlNodeList nodes = doc.SelectNodes("//FieldRef");

              if (nodes != null)
              {
                // Each FieldRef fills the next empty value cell of the same row. For example,
                // Or(Eq Status=A, Eq Status=B) gives one row with Status, "=", A in Criteria and B
                // in OrColumn1.
                foreach (XmlNode expressionNode in nodes)
                {
                  PopulateExpressionFromNode(expressionNode, rowNumber);
                }
                if (i == andNodes.Count - 1)
                {
                  rowNumber++;
                }
              }
            }

            // After the Or alternatives, an outer group moves past its shared row. The group's
            // plain comparisons then each get a new row. For example, And(Or(A=x, A=y), B=z) as
            // the only group yields row 0 for A with x and y, and row 1 for B with z.
            if (orNodes.Count > 0)
            {
              if (i < andNodes.Count - 1)
              {
                rowNumber++;
              }
              foreach (XmlNode childNode in node)
              {
                if (childNode != null && childNode.FirstChild != null && childNode.FirstChild.Attributes != null &&
                    childNode.Name != "And" && childNode.Name != "Or" &&
                    childNode.FirstChild.Attributes["Name"].Value != "FSObjType")
                {
                  CriteriaGridView.Rows.Add();
                  PopulateExpressionFromNode(childNode.FirstChild, rowNumber);
                  rowNumber++;
                }
              }
            }
          }
        }
    }

    /// <summary>
    /// Writes one CAML comparison into grid row index. The field's friendly name goes in
    /// ExpressionColumn and the operator comes from CAMLQuery.GetOperator. The value goes into the
    /// first empty cell among Criteria, OrColumn1, OrColumn2 and OrColumn3, so a fifth value in a
    /// row is dropped. IsNull and IsNotNull store "Null" instead of a value.
    /// </summary>
    private void PopulateExpressionFromNode(XmlNode expressionNode, int index)
    {
      // FSObjType conditions are not shown as criteria rows. BuildMetaData does not read them back
      // from the grid.
      if (expressionNode == null || expressionNode.Attributes == null || expressionNode.ParentNode == null ||
           expressionNode.Attributes["Name"].Value == "FSObjType")
        return;

      // Every comparison except IsNull and IsNotNull needs a value element after the FieldRef.
      // Without one nothing is written.
      if (expressionNode.ParentNode.Name != "IsNull" && expressionNode.ParentNode.Name != "IsNotNull" &&
          expressionNode.NextSibling == null)
        return;

      // GetTagFriendlyName returns an empty string when no tag of the loaded source matches, which
      // leaves the expression cell blank.
      CriteriaGridView.Rows[index].Cells["ExpressionColumn"].Value =
        GetTagFriendlyName(expressionNode.Attributes["Name"].Value);

      CriteriaGridView.Rows[index].Cells["OperatorColumn"].Value =
        CAMLQuery.GetOperator(expressionNode.ParentNode.Name,
                              expressionNode.ParentNode.Name == "IsNull" ||
                              expressionNode.ParentNode.Name == "IsNotNull");
      if (expressionNode.ParentNode.Name == "IsNull" || expressionNode.ParentNode.Name == "IsNotNull")
      {
        CriteriaGridView.Rows[index].Cells["CriteriaColumn"].Value = "Null";
        return;
      }

      // A value starting with "@" names another field: the "@" is stripped and the name becomes
      // the combo value, matching the Name column of the input-field table. Any other value is a
      // literal. Literals are shown through a "~UserValue~" entry whose display text is the
      // literal.
      if (CriteriaGridView.Rows[index].Cells["CriteriaColumn"].Value == null ||
          CriteriaGridView.Rows[index].Cells["CriteriaColumn"].Value.ToString() == string.Empty)
      {
        if (!expressionNode.NextSibling.InnerXml.StartsWith("@"))
        {
          // Number literals are normalized with the invariant culture. For example, "12.50"
          // becomes "12.5" and "3.0" becomes "3", so the text matches what a user would type. The
          // rewrite changes only the parsed XML node, not the saved query string.
          if (expressionNode.NextSibling.Attributes["Type"].Value.ToLower() == "number")
          {
            expressionNode.NextSibling.InnerXml =
              Convert.ToDouble(expressionNode.NextSibling.InnerXml, CultureInfo.InvariantCulture).ToString("0.################");
          }
          PopulateListCriteriaWithUserValue(
            CriteriaGridView.Rows[index].Cells["CriteriaColumn"] as DataGridViewComboBoxCell,
            expressionNode.NextSibling.InnerXml);
          CriteriaGridView.Rows[index].Cells["CriteriaColumn"].Value = "~UserValue~";
        }
        else
        {
          CriteriaGridView.Rows[index].Cells["CriteriaColumn"].Value =
            expressionNode.NextSibling.InnerXml.Remove(0, 1);
        }
      }
      else if (CriteriaGridView.Rows[index].Cells["OrColumn1"].Value == null ||
               CriteriaGridView.Rows[index].Cells["OrColumn1"].Value.ToString() == string.Empty)
      {
        if (!expressionNode.NextSibling.InnerXml.StartsWith("@"))
        {
          if (expressionNode.NextSibling.Attributes["Type"].Value.ToLower() == "number")
          {
            expressionNode.NextSibling.InnerXml =
              Convert.ToDouble(expressionNode.NextSibling.InnerXml, CultureInfo.InvariantCulture).ToString("0.################");
          }
          PopulateListCriteriaWithUserValue(
            CriteriaGridView.Rows[index].Cells["OrColumn1"] as DataGridViewComboBoxCell,
            expressionNode.NextSibling.InnerXml);
          CriteriaGridView.Rows[index].Cells["OrColumn1"].Value = "~UserValue~";
        }
        else
        {
          CriteriaGridView.Rows[index].Cells["OrColumn1"].Value = expressionNode.NextSibling.InnerXml.Remove(0, 1);
        }
      }
      else if (CriteriaGridView.Rows[index].Cells["OrColumn2"].Value == null ||
               CriteriaGridView.Rows[index].Cells["OrColumn2"].Value.ToString() == string.Empty)
      {
        if (!expressionNode.NextSibling.InnerXml.StartsWith("@"))
        {
          if (expressionNode.NextSibling.Attributes["Type"].Value.ToLower() == "number")
          {
            expressionNode.NextSibling.InnerXml =
              Convert.ToDouble(expressionNode.NextSibling.InnerXml, CultureInfo.InvariantCulture).ToString("0.################");
          }
          PopulateListCriteriaWithUserValue(
            CriteriaGridView.Rows[index].Cells["OrColumn2"] as DataGridViewComboBoxCell,
            expressionNode.NextSibling.InnerXml);
          CriteriaGridView.Rows[index].Cells["OrColumn2"].Value = "~UserValue~";
        }
        else
        {
          CriteriaGridView.Rows[index].Cells["OrColumn2"].Value = expressionNode.NextSibling.InnerXml.Remove(0, 1);
        }
      }
      else if (CriteriaGridView.Rows[index].Cells["OrColumn3"].Value == null ||
               CriteriaGridView.Rows[index].Cells["OrColumn3"].Value.ToString() == string.Empty)
      {
        if (!expressionNode.NextSibling.InnerXml.StartsWith("@"))
        {
          if (expressionNode.NextSibling.Attributes["Type"].Value.ToLower() == "number")
          {
            expressionNode.NextSibling.InnerXml =
              Convert.ToDouble(expressionNode.NextSibling.InnerXml, CultureInfo.InvariantCulture).ToString("0.################");
          }
          PopulateListCriteriaWithUserValue(
            CriteriaGridView.Rows[index].Cells["OrColumn3"] as DataGridViewComboBoxCell,
            expressionNode.NextSibling.InnerXml);
          CriteriaGridView.Rows[index].Cells["OrColumn3"].Value = "~UserValue~";
        }
        else
        {
          CriteriaGridView.Rows[index].Cells["OrColumn3"].Value = expressionNode.NextSibling.InnerXml.Remove(0, 1);
        }
      }
    }

    /// <summary>
    /// Fills the site combo with the template site's siblings. Each entry is [Guid, title, URL].
    /// The scheme and host of each URL are replaced by the template's ServerUrl, so every site is
    /// reached through the same server address.
    /// </summary>
    private void LoadAvailableSites()
    {
      string[][] sites = _sharePointService.GetSiteSiblings(_templateMetadata.SiteId);
      DataTable combosource = new DataTable();
      combosource.Columns.Add("Name");
      combosource.Columns.Add("Guid");

      foreach (string[] site in sites)
      {
        int schemeIndex = site[2].IndexOf("/", 8, StringComparison.Ordinal);

        if (schemeIndex == -1)
          schemeIndex = site[2].Length;

        string schemeAndNetLocation = site[2].Substring(0, schemeIndex);

        // The display text is "Title (url)". The value is "guid|url", which other methods split on
        // '|' to get the Guid and the URL.
        combosource.Rows.Add(
          new object[] { string.Format("{0} ({1})", site[1], site[2].Replace(schemeAndNetLocation, _templateMetadata.ServerUrl)), site[0] + "|" + site[2].Replace(schemeAndNetLocation, _templateMetadata.ServerUrl) });
      }

      // Setting DataSource selects the first item. The only caller, LoadValues, has detached the
      // SelectedIndexChanged handler beforehand, so this does not reset the grids.
      SitesComboBox.DisplayMember = "Name";
      SitesComboBox.ValueMember = "Guid";
      SitesComboBox.DataSource = combosource;
    }

    /// <summary>
    /// Maps an internal field name back to the friendly name of the loaded source's tag. The
    /// "{name}SPS." prefix is removed from each tag name before comparing, and the first match
    /// wins. It returns an empty string when nothing matches or when an exception is caught and
    /// shown.
    /// </summary>
    private string GetTagFriendlyName(string name)
    {
      try
      {
        foreach (Tag tag in _dataSource.Tags)
        {
          if (name == tag.Name.Replace(String.Format("{0}SPS.", _dataSourceName), string.Empty))
          {
            return tag.FriendlyName;          
          }
        }
      }
      catch (SoapException soapException)
      {
        CommonFunctions.ShowSoapError(soapException);
      }
      catch (LormevikBusinessException bex)
      {
        CommonFunctions.ShowError("LormevikBusinessException",
                              ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                              Environment.NewLine + bex.Message);
      }
      catch (LormevikSystemException sex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + sex.Message);
      }
      catch (LormevikValidationException vex)
      {
        CommonFunctions.ShowError("LormevikValidationException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + vex.Message);
      }
      catch (Exception ex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + ex.Message);
      }
      return string.Empty;
    }

    /// <summary>
    /// Builds a new value list for the criteria combos on every call. It has the "&lt;Enter a
    /// value&gt;" prompt, then "Null", then each caller-supplied field except File and Image types.
    /// The Name column is what cells store; FriendlyName is what they display.
    /// </summary>
    private DataTable GetAvailableInputFieldsTable()
    {
      DataTable table = new DataTable();
      table.Columns.Add("Name");
      table.Columns.Add("FriendlyName");

      table.Rows.Add(new string[] { "<Enter a value>", ResourceManager.GetGlobalResourceObject("Label_EnterValue", CultureInfo.CurrentCulture) });
      table.Rows.Add(new string[] { "Null", "Null" });
      foreach (string[] field in _spListFields)
      {
        if (field[2] != "File" && field[2] != "Image") // exclude the file(s)
        {
          table.Rows.Add(new string[] { field[0], field[1] });
        }
      }

      return table;
    }

    /// <summary>
    /// Fills the combos of criteria row index. ExpressionColumn gets the display names of
    /// FieldGridView's non-file rows, so the choices follow the list selected in the tree. The four
    /// value columns share one table built from _spListFields. RowsAdded, list selection,
    /// LoadDataSource and DataError call it.
    /// </summary>
    private void PopulateListCriteria(int index)
    {
      try
      {
        (CriteriaGridView.Rows[index].Cells[0] as DataGridViewComboBoxCell).Items.Clear();
        foreach (DataGridViewRow row in FieldGridView.Rows)
        {
          if (row.Cells["Type"].Value.ToString() != "File" && row.Cells["Type"].Value.ToString() != "Image") // exclude the file(s)
          {
            (CriteriaGridView.Rows[index].Cells["ExpressionColumn"] as DataGridViewComboBoxCell).Items.Add(
              row.Cells["Field"].Value.ToString());
          }
        }
        DataTable table = GetAvailableInputFieldsTable();

        (CriteriaGridView.Rows[index].Cells["CriteriaColumn"] as DataGridViewComboBoxCell).DataSource = table;
        (CriteriaGridView.Rows[index].Cells["CriteriaColumn"] as DataGridViewComboBoxCell).DisplayMember =
          "FriendlyName";
        (CriteriaGridView.Rows[index].Cells["CriteriaColumn"] as DataGridViewComboBoxCell).ValueMember =
          "Name";

        (CriteriaGridView.Rows[index].Cells["OrColumn1"] as DataGridViewComboBoxCell).DataSource = table;
        (CriteriaGridView.Rows[index].Cells["OrColumn1"] as DataGridViewComboBoxCell).DisplayMember =
          "FriendlyName";
        (CriteriaGridView.Rows[index].Cells["OrColumn1"] as DataGridViewComboBoxCell).ValueMember =
          "Name";

        (CriteriaGridView.Rows[index].Cells["OrColumn2"] as DataGridViewComboBoxCell).DataSource = table;
        (CriteriaGridView.Rows[index].Cells["OrColumn2"] as DataGridViewComboBoxCell).DisplayMember =
          "FriendlyName";
        (CriteriaGridView.Rows[index].Cells["OrColumn2"] as DataGridViewComboBoxCell).ValueMember =
          "Name";

        (CriteriaGridView.Rows[index].Cells["OrColumn3"] as DataGridViewComboBoxCell).DataSource = table;
        (CriteriaGridView.Rows[index].Cells["OrColumn3"] as DataGridViewComboBoxCell).DisplayMember =
          "FriendlyName";
        (CriteriaGridView.Rows[index].Cells["OrColumn3"] as DataGridViewComboBoxCell).ValueMember =
          "Name";
      }
      catch (SoapException soapException)
      {
        CommonFunctions.ShowSoapError(soapException);
      }
      catch (LormevikBusinessException bex)
      {
        CommonFunctions.ShowError("LormevikBusinessException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + bex.Message);
      }
      catch (LormevikSystemException sex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + sex.Message);
      }
      catch (LormevikValidationException vex)
      {
        CommonFunctions.ShowError("LormevikValidationException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + vex.Message);
      }
      catch (Exception ex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + ex.Message);
      }
    }

    /// <summary>
    /// Gives one cell its own copy of the value list, with a "~UserValue~" row inserted after
    /// "&lt;Enter a value&gt;" and the literal as its display text. Setting that cell's value to
    /// "~UserValue~" then shows the literal, and FormattedValue returns it for CreateDataSource and
    /// BuildMetaData. For example, typing 42 adds the row ("~UserValue~", "42").
    /// </summary>
    private void PopulateListCriteriaWithUserValue(DataGridViewComboBoxCell currentCell, string userValue)
    {
      try
      {
        DataTable table = GetAvailableInputFieldsTable();
        DataRow row = table.NewRow();
        row[0] = "~UserValue~";
        row[1] = userValue;
        table.Rows.InsertAt(row, 1);

        currentCell.DataSource = table;
        currentCell.DisplayMember = "FriendlyName";
        currentCell.ValueMember = "Name";
      }
      catch (SoapException soapException)
      {
        CommonFunctions.ShowSoapError(soapException);
      }
      catch (LormevikBusinessException bex)
      {
        CommonFunctions.ShowError("LormevikBusinessException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + bex.Message);
      }
      catch (LormevikSystemException sex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + sex.Message);
      }
      catch (LormevikValidationException vex)
      {
        CommonFunctions.ShowError("LormevikValidationException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + vex.Message);
      }
      catch (Exception ex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + ex.Message);
      }
    }

    /// <summary>
    /// Builds a new data source from the grids. An optional table tag is added, then one tag per
    /// ticked field, then input tags from complete criteria rows. BuildMetaData then adds the
    /// SharePoint provider. Any exception, including a validation failure, is shown and null is
    /// returned.
    /// </summary>
    private DataSourceBase CreateDataSource()
    {
      try
      {
        DataSourceBase spDataSource = new DataSourceBase();
        // Only the category is copied from the previous source. The name comes from
        // _dataSourceName and the identity from _uniqueId.
        if (_dataSource != null)
        {
          spDataSource.Category = _dataSource.Category;
        }
        spDataSource.Name = _dataSourceName;
        spDataSource.Tags = new List<Tag>();
        spDataSource.UniqueId = _uniqueId;

        // The table tag is created in every case but added only when the table option is ticked.
        // Its name is "{name}SPS.{table name}" and its type is the DataTable type name.
        Tag tableTag = new Tag();

        if (TableTagCheckBox.Checked)
        {
          tableTag.Name = String.Format("{0}SPS.{1}", _dataSourceName, TableNameTextBox.Text);
          tableTag.FriendlyName = TableNameTextBox.Text;
          tableTag.Type = typeof(DataTable).ToString();
          tableTag.IsTable = true.ToString();
          tableTag.IsInputTag = false.ToString();
          tableTag.IsImageTag = false.ToString();
          tableTag.ChildTags = new List<Tag>();
          tableTag.DataSourceBase = spDataSource;
          spDataSource.Tags.Add(tableTag);
        }
        foreach (DataGridViewRow row in FieldGridView.Rows)
        {
          // Use cells hold a bool or the column's "true"/"false" strings, and bool.Parse accepts
          // either case.
          if (bool.Parse(row.Cells["Use"].Value.ToString()))
          {
            Tag tag = new Tag
            {
              Name = String.Format("{0}SPS.{1}", _dataSourceName, row.Tag),
              FriendlyName = row.Cells["Field"].Value.ToString(),
              Type = Tools.GetXMLDataType(row.Cells["Type"].Value.ToString()),
              IsInputTag = false.ToString(),
              IsTable = false.ToString(),
              IsImageTag = row.Cells["IsImageTag"].Value == null
                             ? false.ToString()
                             : row.Cells["IsImageTag"].Value.ToString()
            };
            if (row.Cells["ImageWidth"].Value != null &&
                row.Cells["ImageHeight"].Value != null)
            {
              tag.ImageWidth = row.Cells["ImageWidth"].Value.ToString();
              tag.ImageHeight = row.Cells["ImageHeight"].Value.ToString();
            }
            bool isInput = false;
            // A ticked field is an input when any criteria row with an expression, an operator and
            // a criteria value names it. The comparison uses display names, which is what
            // ExpressionColumn stores.
            foreach (DataGridViewRow criteriaRow in CriteriaGridView.Rows)
            {
              if (criteriaRow.Cells["ExpressionColumn"].Value != null &&
                  criteriaRow.Cells["OperatorColumn"].Value != null &&
                  criteriaRow.Cells["CriteriaColumn"].Value != null)
              {
                if (row.Cells[1].Value.ToString() == criteriaRow.Cells["ExpressionColumn"].Value.ToString())
                {
                  isInput = true;
                  break;
                }
              }
            }
            // In table mode the output tag lives only in the table tag's ChildTags and gets a
            // Parent but no DataSourceBase. A criteria field also gets a separate top-level input
            // tag with the same name. For example, table "Rows" and filtered field "Status" give
            // Tags = [Rows (child Status), Status input tag].
            if (TableTagCheckBox.Checked)
            {
              tag.Parent = tableTag;
              tableTag.ChildTags.Add(tag);
              if (isInput)
              {
                Tag inputTag = new Tag
                {
                  Name = String.Format("{0}SPS.{1}", _dataSourceName, row.Tag),
                  FriendlyName = row.Cells["Field"].Value.ToString(),
                  Type = Tools.GetXMLDataType(row.Cells["Type"].Value.ToString()),
                  IsInputTag = true.ToString(),
                  IsTable = false.ToString(),
                  DataSourceBase = spDataSource,
                  IsImageTag = row.Cells["IsImageTag"].Value == null
                                 ? false.ToString()
                                 : row.Cells["IsImageTag"].Value.ToString()
                };
                if (row.Cells["ImageWidth"].Value != null &&
                    row.Cells["ImageHeight"].Value != null)
                {
                  inputTag.ImageWidth = row.Cells["ImageWidth"].Value.ToString();
                  inputTag.ImageHeight = row.Cells["ImageHeight"].Value.ToString();
                }
                spDataSource.Tags.Add(inputTag);
              }
            }
            else
            {
              // Without a table, a single top-level tag serves as both output and input.
              if (isInput)
              {
                tag.IsInputTag = true.ToString();
              }
              tag.DataSourceBase = spDataSource;
              spDataSource.Tags.Add(tag);
            }
          }
        }
        // Second pass: every complete criteria row either creates an input-only tag or maps the
        // criteria value onto tags already built. Only CriteriaColumn feeds Mapped; the Or columns
        // reach only the CAML query.
        foreach (DataGridViewRow criteriaRow in CriteriaGridView.Rows)
        {
          bool isOutput = false;
          if (criteriaRow.Cells["ExpressionColumn"].Value != null &&
              criteriaRow.Cells["OperatorColumn"].Value != null &&
              criteriaRow.Cells["CriteriaColumn"].Value != null)
          {
            foreach (DataGridViewRow outputFieldRow in FieldGridView.Rows)
            {
              if (bool.Parse(outputFieldRow.Cells["Use"].Value.ToString()) &&
                  outputFieldRow.Cells["Field"].Value.ToString() ==
                  criteriaRow.Cells["ExpressionColumn"].Value.ToString())
              {
                isOutput = true;
                break;
              }
            }

            string tagName = string.Empty;
            string friendlyName = string.Empty;
            string tagType = string.Empty;
            // Finds the grid row with this display name to get its internal name and type. If no
            // row matches, all three stay empty and the tag name is just the prefix.
            foreach (DataGridViewRow summaryColumnRow in FieldGridView.Rows)
            {
              if (summaryColumnRow.Cells["Field"].Value.ToString() ==
                  criteriaRow.Cells["ExpressionColumn"].Value.ToString())
              {
                tagName = summaryColumnRow.Tag.ToString();
                friendlyName = summaryColumnRow.Cells["Field"].Value.ToString();
                tagType = summaryColumnRow.Cells["Type"].Value.ToString();
                break;
              }
            }

            // Mapped holds the combo value: a field name from _spListFields, "Null", or
            // "~UserValue~". For a literal, the displayed text is the user value, and it must
            // convert to the tag's type.
            if (!isOutput)
            {
              Tag tag = new Tag
              {
                Name = String.Format("{0}SPS.{1}", _dataSourceName, tagName),
                FriendlyName = friendlyName,
                Type = Tools.GetXMLDataType(tagType),
                Mapped = criteriaRow.Cells["CriteriaColumn"].Value.ToString()
              };
              if (tag.Mapped == "~UserValue~")
              {
                tag.UserValue = criteriaRow.Cells["CriteriaColumn"].FormattedValue.ToString();
                ValidateUserValue(tag.FriendlyName, tag.UserValue, System.Type.GetType(tag.Type));
              }
              tag.IsInputTag = true.ToString();
              tag.IsImageTag = false.ToString();
              tag.IsTable = false.ToString();
              tag.DataSourceBase = spDataSource;
              spDataSource.Tags.Add(tag);
            }
            else
            {
              // Only top-level tags are searched, so in table mode the mapping lands on the
              // separate input tag and not on the child inside the table tag.
              foreach (Tag tag in spDataSource.Tags)
              {
                if (tag.Name == String.Format("{0}SPS.{1}", _dataSourceName, tagName))
                {
                  tag.Mapped = criteriaRow.Cells["CriteriaColumn"].Value.ToString();
                  if (tag.Mapped == "~UserValue~")
                  {
                    tag.UserValue = criteriaRow.Cells["CriteriaColumn"].FormattedValue.ToString();
                    ValidateUserValue(tag.FriendlyName, tag.UserValue, System.Type.GetType(tag.Type));
                  }
                  else if (tagType == "Lookup" || tagType == "LookupMulti")
                  {
                    string[] field = (from s in _spListFields where s[1] == tag.Mapped || s[0] == tag.Mapped select s).FirstOrDefault();
                    if (field != null)
                    {
                      tag.Type = System.Type.GetType(Tools.GetXMLDataType(field[2])).ToString();
                    }
                  }
                }
              }
            }
          }
        }

        // With no ticked fields and no complete criteria, this raises the validation error that
        // the catch below shows, and the method returns null.
        if (spDataSource.Tags == null || spDataSource.Tags.Count == 0)
        {
          throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationNoFieldsSelected", CultureInfo.CurrentCulture));
        }

        BuildMetaData(spDataSource);

        return spDataSource;
      }
      catch (SoapException soapException)
      {
        // BuildMetaData's validation errors, such as no list or an expression without criteria,
        // also end here, so GetDataSource returns null.
        CommonFunctions.ShowSoapError(soapException);
      }
      catch (LormevikBusinessException bex)
      {
        CommonFunctions.ShowError("LormevikBusinessException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + bex.Message);
      }
      catch (LormevikSystemException sex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + sex.Message);
      }
      catch (LormevikValidationException vex)
      {
        CommonFunctions.ShowError("LormevikValidationException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + vex.Message);
      }
      catch (Exception ex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + ex.Message);
      }
      return null;
    }

    /// <summary>
    /// Convert.ChangeType converts the string using the current culture. Any failure, including a
    /// null type when the tag's type name does not resolve, becomes a validation exception whose
    /// message ends with the field name.
    /// </summary>
    private void ValidateUserValue(string fieldName, string userValue, Type tagType)
    {
      try
      {
        Convert.ChangeType(userValue, tagType);
      }
      catch (Exception)
      {
        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInputValueTypeIncorrect", CultureInfo.CurrentCulture) + fieldName);
      }
    }

    //Create SharePointMeta Data Structure
    private void BuildMetaData(DataSourceBase sharePointDs)
    {
      // Fills sharePointDs with a new SharePointDataProviderBase. It takes the selected site from
      // the combo, resolves the web, list and optional folder IDs by walking up the tree, builds
      // the folder URL through the service, and writes view fields and a CAML where clause from
      // the grids. The provider type is the SPS_List_Folder enum value written as an invariant
      // number string.
      SharePointDataProviderBase spDataProvider = new SharePointDataProviderBase
      {
        Type = ((int)SharePointDataSourceType.SPS_List_Folder).ToString(CultureInfo.InvariantCulture)
      };
      sharePointDs.DataProvider = spDataProvider;

      var siteID = SitesComboBox.SelectedValue.ToString().Split('|')[0];
      string webID = string.Empty;
      string listID = string.Empty;
      string folderID = string.Empty;
      bool isExternalList = false;

      TreeNode currentNode = null;

      if (FoldersTreeView.SelectedNode != null)
      {
        // The node is found again by Name, which holds the item's Guid, in all levels of the tree,
        // and the first hit is used.
        currentNode = FoldersTreeView.Nodes.Find(FoldersTreeView.SelectedNode.Name, true)[0];
      }

      if (currentNode != null)
      {
        // Node Tag strings give the item kind. A folder records its ID, then the loop climbs to
        // the nearest List or ExternalList, then to the nearest Web or Root. For example, Root >
        // Web W > List L > Folder F selected gives folderID F, listID L and webID W.
        if (currentNode.Tag.ToString() == "Folder")
        {
          folderID = currentNode.Name;
          while (currentNode.Tag.ToString() != "List" && currentNode.Tag.ToString() != "ExternalList")
          {
            currentNode = currentNode.Parent;
          }
        }
        if (currentNode.Tag.ToString() == "List" || currentNode.Tag.ToString() == "ExternalList")
        {
          listID = currentNode.Name;
          if (currentNode.Tag.ToString() == "ExternalList")
          {
            isExternalList = true;
          }
          while (currentNode.Tag.ToString() != "Web" && currentNode.Tag.ToString() != "Root")
          {
            currentNode = currentNode.Parent;
          }
        }
        if (currentNode.Tag.ToString() == "Web" || currentNode.Tag.ToString() == "Root")
        {
          webID = currentNode.Name;
        }
      }

      // Selecting a web or root node leaves listID empty, which is rejected here.
      if (listID == string.Empty)
      {
        throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationNoListSelected", CultureInfo.CurrentCulture));
      }

      if (FoldersTreeView.SelectedNode == null)
      {
        return;
      }

      spDataProvider.ViewFolderItems = chkViewFolderItems.Checked;

      spDataProvider.FullPath = FoldersTreeView.SelectedNode.FullPath;
      // Without a folder, the list's Guid is passed in the folder position, so the URL points at
      // the list root.
      if (folderID == string.Empty)
      {
        spDataProvider.FullUrl = _sharePointService.GetSharePointFolderUrl(new Guid(siteID),
                                                                          new Guid(webID),
                                                                          new Guid(listID),
                                                                          new Guid(listID),
                                                                          _templateMetadata.ServerUrl);
      }
      else
      {
        spDataProvider.FullUrl = _sharePointService.GetSharePointFolderUrl(new Guid(siteID),
                                                                         new Guid(webID),
                                                                         new Guid(listID),
                                                                         new Guid(folderID),
                                                                         _templateMetadata.ServerUrl);
      }
      spDataProvider.SiteID = siteID;
      spDataProvider.WebID = webID;
      spDataProvider.ListID = listID;
      spDataProvider.FolderID = folderID;

      spDataProvider.ViewFields = new List<SharePointDataProviderBase.FieldRef>();

      //setup camlQuery file
      XmlDocument camlQueryDocument = new XmlDocument();

      // The where element from CAMLQuery is appended under a Query root. Only the Query's inner
      // XML is saved, which is why LoadDataSource finds the where element as the first node of the
      // loaded query.
      XmlElement queryElement = camlQueryDocument.CreateElement("Query");
      camlQueryDocument.AppendChild(queryElement);

      CAMLQuery camlQuery = new CAMLQuery();
      camlQuery.Initialize(camlQueryDocument);

      XmlElement whereQuery = camlQuery.GetWhereQuery();

      queryElement.AppendChild(whereQuery);

      int criteriaCount = 0;
      // Every grid row, including the empty new-row placeholder, goes to AddClause. Expression
      // display names are swapped for internal names and field types first.
      foreach (DataGridViewRow row in CriteriaGridView.Rows)
      {
        object expressionCell = row.Cells["ExpressionColumn"].Value;
        string expressionType = string.Empty;
        object operatorCell = row.Cells["OperatorColumn"].Value ?? string.Empty;
        object criteriaCell = row.Cells["CriteriaColumn"].Value;
        object criteriaCellValue = row.Cells["CriteriaColumn"].FormattedValue;
        object or1Cell = row.Cells["OrColumn1"].Value;
        object or1CellValue = row.Cells["OrColumn1"].FormattedValue;
        object or2Cell = row.Cells["OrColumn2"].Value;
        object or2CellValue = row.Cells["OrColumn2"].FormattedValue;
        object or3Cell = row.Cells["OrColumn3"].Value;
        object or3CellValue = row.Cells["OrColumn3"].FormattedValue;
        string uniqueIdentifier = string.Empty;

        if (expressionCell != null)
        {
          foreach (DataGridViewRow fieldRow in FieldGridView.Rows)
          {
            if (fieldRow.Cells[1].Value.ToString() == expressionCell.ToString())
            {
              expressionCell = fieldRow.Tag.ToString();
              expressionType = fieldRow.Cells[2].Value.ToString();
              if (criteriaCell == null)
              {
                // An expression with no criteria value stops the build with a validation error
                // naming the field.
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationNoCriteriaSPS", CultureInfo.CurrentCulture) + row.Cells["ExpressionColumn"].Value);
              }
              // expressionCell was just set to this row's Tag, so the second test holds whenever
              // the internal name has no surrounding spaces. A filtered field is therefore ticked
              // in Use and appears in ViewFields below, though the tags were already built by
              // CreateDataSource.
              if (fieldRow.Tag.ToString().Trim() == criteriaCell.ToString() || fieldRow.Tag.ToString().Trim() == expressionCell.ToString() ||
                  (or1Cell != null && fieldRow.Tag.ToString().Trim() == or1Cell.ToString()) ||
                  (or2Cell != null && fieldRow.Tag.ToString().Trim() == or2Cell.ToString()) ||
                  (or3Cell != null && fieldRow.Tag.ToString().Trim() == or3Cell.ToString()))
              {
                fieldRow.Cells["Use"].Value = true;
              }
              break;
            }
          }

          // Counts only rows with an expression, an operator and a criteria value. StructureQuery
          // receives this count to shape the where clause.
          if (operatorCell.ToString() != string.Empty && criteriaCell != null)
          {
            criteriaCount++;
          }
        }

        // Both the stored value and the displayed text of each cell are passed. For a typed
        // literal the value is only "~UserValue~", and the text holds the literal.
        camlQuery.AddClause(expressionCell, expressionType, operatorCell, criteriaCell, criteriaCellValue,
                            or1Cell, or1CellValue,
                            or2Cell,
                            or2CellValue,
                            or3Cell, or3CellValue, uniqueIdentifier);
      }

      //add data views depending on total clause count
      camlQuery.StructureQuery(criteriaCount, isExternalList);

      //set up view fields
      foreach (DataGridViewRow row in FieldGridView.Rows)
      {
        // View fields follow the Use ticks, including fields ticked by the criteria loop above.
        if (bool.Parse(row.Cells["Use"].Value.ToString()))
        {
          SharePointDataProviderBase.FieldRef fieldRef = new SharePointDataProviderBase.FieldRef
                                                        {
                                                          Name =
                                                            row.Tag.ToString()
                                                        };
          spDataProvider.ViewFields.Add(fieldRef);
        }
      }
      spDataProvider.Query = queryElement.InnerXml;
    }

    /// <summary>
    /// Asks for input values in the SelectListItem dialog, then converts each caller-supplied
    /// field's value to its type. Each result is [internal name, value, Type]. A value that fails
    /// to convert becomes null, and an unresolved type leaves both value and type null.
    /// </summary>
    private void ShowTestResult()
    {
      object[][] testResults = new object[_spListFields.Count][];
      int counter = 0;
      if (_spListFields.Count > 0)
      {
        using (var selectItemSize = new SelectListItem(_templateMetadata, _spListFields.ToArray()))
        {
          if (selectItemSize.ShowDialog() == DialogResult.OK)
          {
            foreach (string[] field in _spListFields)
            {
              Type type = System.Type.GetType(Tools.GetXMLDataType(field[2]));

              if (selectItemSize.InputFields != null)
              {
                // InputFields is keyed by internal field name, the first element of each
                // descriptor.
                var inputValue = selectItemSize.InputFields[field[0]];
                try
                {
                  testResults[counter] = new object[3];
                  testResults[counter][0] = field[0];
                  testResults[counter][2] = type;
                  if (type != null)
                  {
                    testResults[counter][1] = Convert.ChangeType(inputValue, type);
                  }
                }
                catch (Exception)
                {
                  testResults[counter][1] = null;
                }

                counter++;
              }
            }

            ShowTestResult(testResults);
          }
        }
      }
    }

    /// <summary>
    /// Sends the input tags, the data source's tags and the serialized data source to
    /// ExecuteDataSource and deserializes the merged result tags. Byte-array results are checked as
    /// images before TagTestResults shows the values next to the source's tags.
    /// </summary>
    private void ShowTestResult(IEnumerable<object[]> inputValues)
    {
      List<EngineTag> engineTags = new List<EngineTag>();

      List<Tag> tags = _dataSource.Tags;

      if (inputValues != null)
      {
        foreach (object[] v in inputValues)
        {
          engineTags.Add(new EngineTag(v[0].ToString(), v[1], v[2] as Type));
        }
      }

      byte[] engineTagsMergeResult =
        _dataSourcesService.ExecuteDataSource(Serialiser.SerializeToByteArray(engineTags), DataSourceBase.SerializeTags(tags), DataSourceBase.SerializeDataSourceBase(_dataSource), CultureInfo.CurrentCulture.LCID);
      List<EngineTag> engineResultTags = Serialiser.DeserializeByteArray<List<EngineTag>>(engineTagsMergeResult);

      foreach (EngineTag mergedTag in engineResultTags)
      {
        // A byte-array result whose name matches a tag is decoded as a bitmap to record its pixel
        // width and height on that tag.
        if (mergedTag.TagDataType == System.Type.GetType("System.Byte[]"))
        {
          Tag tag =
            _dataSource.Tags.FirstOrDefault(stag => stag.Name == mergedTag.TagName);
          if (tag != null)
          {
            try
            {
              byte[] bytes = mergedTag.TagValue as byte[];
              if (bytes != null)
              {
                MemoryStream stream = new MemoryStream(bytes);
                Image image = new Bitmap(stream);
                stream.Close();
                tag.ImageWidth = image.Width.ToString(CultureInfo.InvariantCulture);
                tag.ImageHeight = image.Height.ToString(CultureInfo.InvariantCulture);
              }
            }
            catch
            {
              // When the bytes are not an image, the tag becomes a non-image string tag, and the
              // result is retyped to string so the results dialog shows it as text. tags is the
              // same list as _dataSource.Tags, so these edits change the stored data source.
              CommonFunctions.ShowError(ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture),
                                        ResourceManager.GetGlobalResourceObject("Message_TagNotImage", CultureInfo.CurrentCulture) +
                                          tag.FriendlyName);
              tag.IsImageTag = false.ToString();
              tag.Type = typeof(string).FullName;
              mergedTag.TagDataType = typeof(string);
            }
          }
        }
      }

      using (TagTestResults testResults = new TagTestResults(engineResultTags, tags))
      {
        testResults.ShowDialog();
      }
    }

    #endregion

    #region Events

    /// <summary>
    /// Reloads FieldGridView when the user selects a list, external list or folder. Both branches
    /// climb the tree to the list and web, fetch the list's fields, and rename a picture library's
    /// File type to "Image". Selections reported with TreeViewAction.Unknown are ignored, so the
    /// grids keep their current contents.
    /// </summary>
    private void tvwFolders_AfterSelect(object sender, TreeViewEventArgs e)
    {
      try
      {
        if (e.Action != TreeViewAction.Unknown)
        {
          FieldGridView.Rows.Clear();

          if (e.Node.Tag.ToString() == "List" || e.Node.Tag.ToString() == "ExternalList")
          {
            TreeNode currentNode = e.Node;
            string listID = currentNode.Name;
            while (currentNode.Tag.ToString() != "Web" && currentNode.Tag.ToString() != "Root")
            {
              currentNode = currentNode.Parent;
            }
            string webID = currentNode.Name;

            string[][] spListFieldsInfo = _sharePointService.GetSharePointListFieldsInfo(new Guid(SitesComboBox.SelectedValue.ToString().Split('|')[0]), new Guid(webID),
                                            new Guid(listID), false, true, true, CultureInfo.CurrentCulture.LCID);
            string[] spListInfo = _sharePointService.GetSharePointListInfo(new Guid(SitesComboBox.SelectedValue.ToString().Split('|')[0]), new Guid(webID), new Guid(listID), CultureInfo.CurrentCulture.LCID);

            FieldGridView.Rows.Clear();

            foreach (string[] spListFieldInfo in spListFieldsInfo)
            {
              if (spListInfo[2] == "PictureLibrary" && spListFieldInfo[2] == "File")
              {
                // Only the type text changes here. Image flag and size are set when the user ticks
                // Use in FieldGridView_CellContentClick.
                spListFieldInfo[2] = "Image";
              }
              var index = FieldGridView.Rows.Add(false, spListFieldInfo[1], spListFieldInfo[2]);
              FieldGridView.Rows[index].Tag = spListFieldInfo[0];
            }
          }
          else if (e.Node.Tag.ToString() == "Folder")
          {
            // A folder first climbs to its list, because list and web IDs are needed for the field
            // query, then climbs on to its web.
            TreeNode currentNode = e.Node;
            while (currentNode.Tag.ToString() != "List" && currentNode.Tag.ToString() != "ExternalList")
            {
              currentNode = currentNode.Parent;
            }
            string listID = currentNode.Name;
            while (currentNode.Tag.ToString() != "Web" && currentNode.Tag.ToString() != "Root")
            {
              currentNode = currentNode.Parent;
            }
            string webID = currentNode.Name;

            string[][] spListFieldsInfo = _sharePointService.GetSharePointListFieldsInfo(new Guid(SitesComboBox.SelectedValue.ToString().Split('|')[0]), new Guid(webID),
                                            new Guid(listID), false, true, true, CultureInfo.CurrentCulture.LCID);
            string[] spListInfo = _sharePointService.GetSharePointListInfo(new Guid(SitesComboBox.SelectedValue.ToString().Split('|')[0]), new Guid(webID), new Guid(listID), CultureInfo.CurrentCulture.LCID);

            FieldGridView.Rows.Clear();

            foreach (string[] spListFieldInfo in spListFieldsInfo)
            {
              if (spListInfo[2] == "PictureLibrary" && spListFieldInfo[2] == "File")
              {
                spListFieldInfo[2] = "Image";
              }
              var index = FieldGridView.Rows.Add(false, spListFieldInfo[1], spListFieldInfo[2]);
              FieldGridView.Rows[index].Tag = spListFieldInfo[0];
            }
          }

          // Only row 0's combos are refreshed, so other criteria rows keep the expression choices
          // of the previous list. After a Web or Root selection FieldGridView stays empty, and row
          // 0's expression list ends up empty too.
          if (e.Action != TreeViewAction.Unknown && e.Node.Tag.ToString() != "Site")
          {
            PopulateListCriteria(0);
          }
        }
      }
      catch (SoapException soapException)
      {
        CommonFunctions.ShowSoapError(soapException);
      }
      catch (LormevikBusinessException bex)
      {
        CommonFunctions.ShowError("LormevikBusinessException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + bex.Message);
      }
      catch (LormevikSystemException sex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + sex.Message);
      }
      catch (LormevikValidationException vex)
      {
        CommonFunctions.ShowError("LormevikValidationException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + vex.Message);
      }
      catch (Exception ex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + ex.Message);
      }
    }

    private void CriteriaGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
    {
      try
      {
        // e.RowIndex is the first of the added rows. When several rows arrive in one event, only
        // that one is filled here.
        PopulateListCriteria(e.RowIndex);
      }
      catch (SoapException soapException)
      {
        CommonFunctions.ShowSoapError(soapException);
      }
      catch (LormevikBusinessException bex)
      {
        CommonFunctions.ShowError("LormevikBusinessException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + bex.Message);
      }
      catch (LormevikSystemException sex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + sex.Message);
      }
      catch (LormevikValidationException vex)
      {
        CommonFunctions.ShowError("LormevikValidationException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + vex.Message);
      }
      catch (Exception ex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + ex.Message);
      }

    }

    private void chkTableTag_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        // The table name can be edited only while the table option is ticked. DisableTableTags
        // relies on this handler when it unticks the box.
        TableNameTextBox.Enabled = TableTagCheckBox.Checked;
      }
      catch (SoapException soapException)
      {
        CommonFunctions.ShowSoapError(soapException);
      }
      catch (LormevikBusinessException bex)
      {
        CommonFunctions.ShowError("LormevikBusinessException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + bex.Message);
      }
      catch (LormevikSystemException sex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + sex.Message);
      }
      catch (LormevikValidationException vex)
      {
        CommonFunctions.ShowError("LormevikValidationException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + vex.Message);
      }
      catch (Exception ex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + ex.Message);
      }
    }

    /// <summary>
    /// The Use checkbox is toggled by hand from its current value, not through the grid's edit
    /// state. When a row of type "Image" goes from unticked to ticked, it also gets the image flag
    /// and a default 100 by 100 size. Unticking leaves those cells as they are.
    /// </summary>
    private void FieldGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      try
      {
        if (FieldGridView.Columns[e.ColumnIndex].Name == "Use")
        {
          if (!bool.Parse(FieldGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()) && FieldGridView.Rows[e.RowIndex].Cells[2].Value.ToString() == "Image")
          {
            FieldGridView.Rows[e.RowIndex].Cells["IsImageTag"].Value = true;
            FieldGridView.Rows[e.RowIndex].Cells["ImageWidth"].Value = 100;
            FieldGridView.Rows[e.RowIndex].Cells["ImageHeight"].Value = 100;
          }
          (FieldGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell).Value =
            !bool.Parse(
              (FieldGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell).Value.ToString());
        }
      }
      catch (SoapException soapException)
      {
        CommonFunctions.ShowSoapError(soapException);
      }
      catch (LormevikBusinessException bex)
      {
        CommonFunctions.ShowError("LormevikBusinessException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + bex.Message);
      }
      catch (LormevikSystemException sex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + sex.Message);
      }
      catch (LormevikValidationException vex)
      {
        CommonFunctions.ShowError("LormevikValidationException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + vex.Message);
      }
      catch (Exception ex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + ex.Message);
      }
    }

    /// <summary>
    /// Commits each edit at once, so a combo choice takes effect without leaving the cell. The
    /// handler is detached around CommitEdit so that call does not re-enter it. Choosing "&lt;Enter
    /// a value&gt;" in a value column opens EnterValueDialog.
    /// </summary>
    private void CriteriaGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
    {
      try
      {
        CriteriaGridView.CurrentCellDirtyStateChanged -= CriteriaGridView_CurrentCellDirtyStateChanged; //commit the current cell value - force the firing of the selected combo box
        CriteriaGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
        CriteriaGridView.CurrentCellDirtyStateChanged += CriteriaGridView_CurrentCellDirtyStateChanged;

        if (CriteriaGridView.CurrentCell is DataGridViewComboBoxCell)
        {
          if (CriteriaGridView.Columns[CriteriaGridView.CurrentCell.ColumnIndex].Name == "CriteriaColumn" ||
              CriteriaGridView.Columns[CriteriaGridView.CurrentCell.ColumnIndex].Name == "OrColumn1" ||
              CriteriaGridView.Columns[CriteriaGridView.CurrentCell.ColumnIndex].Name == "OrColumn2" ||
              CriteriaGridView.Columns[CriteriaGridView.CurrentCell.ColumnIndex].Name == "OrColumn3")
          {
            string cellValue = (CriteriaGridView.CurrentCell as DataGridViewComboBoxCell).Value.ToString();

            if (cellValue == "<Enter a value>")
            {
              using (EnterValueDialog valueDialog = new EnterValueDialog())
              {
                valueDialog.DataSourceType = DataSourceType.SharePoint_List_Folder;
                // On OK the cell is rebound to a list holding the typed literal and set to
                // "~UserValue~", so it shows the literal. On Cancel the cell keeps the prompt's
                // value "<Enter a value>".
                if (valueDialog.ShowDialog() == DialogResult.OK)
                {
                  CriteriaGridView.CurrentCellDirtyStateChanged -= CriteriaGridView_CurrentCellDirtyStateChanged; //commit the current cell value - force the firing of the selected combo box
                  PopulateListCriteriaWithUserValue(CriteriaGridView.CurrentCell as DataGridViewComboBoxCell,
                                                    valueDialog.UserValue);
                  CriteriaGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                  CriteriaGridView.CurrentCellDirtyStateChanged += CriteriaGridView_CurrentCellDirtyStateChanged;

                  CriteriaGridView.Refresh();

                  (CriteriaGridView.CurrentCell as DataGridViewComboBoxCell).Value = "~UserValue~";

                  CriteriaGridView.EndEdit();
                }
              }
            }
          }
        }
      }
      catch (SoapException soapException)
      {
        CommonFunctions.ShowSoapError(soapException);
      }
      catch (LormevikBusinessException bex)
      {
        CommonFunctions.ShowError("LormevikBusinessException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + bex.Message);
      }
      catch (LormevikSystemException sex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + sex.Message);
      }
      catch (LormevikValidationException vex)
      {
        CommonFunctions.ShowError("LormevikValidationException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + vex.Message);
      }
      catch (Exception ex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + ex.Message);
      }
    }

    /// <summary>
    /// When a combo cell's value cannot be shown, for example after its list was replaced, the
    /// error is absorbed: row 0's lists are rebuilt and the failing cell is cleared, whichever row
    /// raised the error.
    /// </summary>
    private void CriteriaGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
      try
      {
        DataGridViewComboBoxCell cell =
          CriteriaGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell;
        if (cell != null)
        {
          PopulateListCriteria(0);
          cell.Value = null;
        }
      }
      catch (SoapException soapException)
      {
        CommonFunctions.ShowSoapError(soapException);
      }
      catch (LormevikBusinessException bex)
      {
        CommonFunctions.ShowError("LormevikBusinessException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + bex.Message);
      }
      catch (LormevikSystemException sex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + sex.Message);
      }
      catch (LormevikValidationException vex)
      {
        CommonFunctions.ShowError("LormevikValidationException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + vex.Message);
      }
      catch (Exception ex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + ex.Message);
      }
    }

    /// <summary>
    /// Switching sites clears both grids and reroots the tree at the new site's Guid and URL. It
    /// keeps the template's WebId and the cached user identity. LoadValues and LoadDataSource
    /// detach this handler while they select a site in code.
    /// </summary>
    private void cmbSites_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        foreach (DataGridViewRow fieldRow in FieldGridView.Rows)
        {
          fieldRow.Cells["Use"].Value = false;
          fieldRow.Cells["IsImageTag"].Value = false;
        }
        CriteriaGridView.Rows.Clear();
        FieldGridView.Rows.Clear();
        FoldersTreeView.Initialize(new Guid(SitesComboBox.SelectedValue.ToString().Split('|')[0]), _templateMetadata.WebId, SitesComboBox.SelectedValue.ToString().Split('|')[1],
                               _userIdentity);
      }
      catch (SoapException soapException)
      {
        CommonFunctions.ShowSoapError(soapException);
      }
      catch (LormevikBusinessException bex)
      {
        CommonFunctions.ShowError("LormevikBusinessException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + bex.Message);
      }
      catch (LormevikSystemException sex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + sex.Message);
      }
      catch (LormevikValidationException vex)
      {
        CommonFunctions.ShowError("LormevikValidationException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + vex.Message);
      }
      catch (Exception ex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + ex.Message);
      }
    }

    private void lnkLearnMoreSharePointBuilder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      try
      {
        // The caption image is cloned, so the balloon gets its own Image instance. The disabled
        // balloonTipLearnMore only supplies that image.
        CommonFunctions.ShowLearnMoreBalloon(FindForm(),
                                             lnkLearnMoreSharePointBuilder,
                                             ResourceManager.GetGlobalResourceObject(
                                               "Message_SharePointBuilder", CultureInfo.CurrentCulture),
                                             ResourceManager.GetGlobalResourceObject(
                                               "Message_LearnMoreSharePointBuilder", CultureInfo.CurrentCulture),
                                             balloonTipLearnMore.CaptionImage.Clone() as Image);
      }
      catch (SoapException soapException)
      {
        CommonFunctions.ShowSoapError(soapException);
      }
      catch (LormevikBusinessException bex)
      {
        CommonFunctions.ShowError("LormevikBusinessException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + bex.Message);
      }
      catch (LormevikSystemException sex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + sex.Message);
      }
      catch (LormevikValidationException vex)
      {
        CommonFunctions.ShowError("LormevikValidationException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + vex.Message);
      }
      catch (Exception ex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + ex.Message);
      }
    }

    private void CriteriaGridView_KeyDown(object sender, KeyEventArgs e)
    {
      try
      {
        // Delete or Backspace empties the current combo cell. An emptied criteria cell no longer
        // makes its row a complete criterion in CreateDataSource or BuildMetaData.
        if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
        {
          DataGridViewComboBoxCell cell = CriteriaGridView.CurrentCell as DataGridViewComboBoxCell;
          if (cell != null)
          {
            cell.Value = null;
          }
        }
      }
      catch (SoapException soapException)
      {
        CommonFunctions.ShowSoapError(soapException);
      }
      catch (LormevikBusinessException bex)
      {
        CommonFunctions.ShowError("LormevikBusinessException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + bex.Message);
      }
      catch (LormevikSystemException sex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + sex.Message);
      }
      catch (LormevikValidationException vex)
      {
        CommonFunctions.ShowError("LormevikValidationException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + vex.Message);
      }
      catch (Exception ex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + ex.Message);
      }
    }

    private void CreateDefaultDataSourceLinkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      try
      {
        // Asks the template service for the template's default data source definition, built from
        // the template's site, web, associated list and unique ID, and receives it serialized as
        // bytes.
        byte[] inputDataSource = _templateService.CreateDefaultDataSourcesDefinition(
          _templateMetadata.Properties.SiteID,
          _templateMetadata.Properties.WebID,
          _templateMetadata.Properties.AssociatedListID,
          _templateMetadata.Properties.UniqueID, CultureInfo.CurrentCulture.LCID);
        DataSourceBase dataSourceBase = Serialiser.DeserializeByteArray<DataSourceBase>(inputDataSource);

        // Table tags and the picking controls are locked before the default source is loaded into
        // them. LoadDataSource does not touch _uniqueId, so a source built afterwards keeps this
        // panel's identity and not the default source's.
        DisableTableTags();

        DisableControlsForDefaultDataSource();

        LoadDataSource(_templateMetadata, dataSourceBase);
      }
      catch (SoapException soapException)
      {
        CommonFunctions.ShowSoapError(soapException);
      }
      catch (LormevikBusinessException bex)
      {
        CommonFunctions.ShowError("LormevikBusinessException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + bex.Message);
      }
      catch (LormevikSystemException sex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + sex.Message);
      }
      catch (LormevikValidationException vex)
      {
        CommonFunctions.ShowError("LormevikValidationException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + vex.Message);
      }
      catch (Exception ex)
      {
        CommonFunctions.ShowError("LormevikSystemException",
                                  ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) +
                                  Environment.NewLine + ex.Message);
      }
    }

    /// <summary>
    /// Unticking raises chkTableTag_CheckedChanged, which already disables the text box; the name
    /// is then cleared. Nothing in this class re-enables the checkbox.
    /// </summary>
    private void DisableTableTags()
    {
      TableTagCheckBox.Checked = false;
      TableTagCheckBox.Enabled = false;
      TableNameTextBox.Text = string.Empty;
      TableNameTextBox.Enabled = false;
    }

    /// <summary>
    /// Locks every control that chooses the site, list, fields or criteria. Nothing in this class
    /// enables them again.
    /// </summary>
    private void DisableControlsForDefaultDataSource()
    {
      CriteriaGridView.Enabled = false;
      FieldGridView.Enabled = false;
      chkViewFolderItems.Enabled = false;
      FoldersTreeView.Enabled = false;
      SitesComboBox.Enabled = false;
    }
    #endregion
  }
}
