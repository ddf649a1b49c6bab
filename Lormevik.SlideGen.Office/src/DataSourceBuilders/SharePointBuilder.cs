using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using Lormevik.Generation.Common;
using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Office.Properties;
using Lormevik.SlideGen.Office.UserControls;
using Lormevik.SlideGen.Office.WSDataSources;
using Lormevik.SlideGen.Office.WSSharePoint;
using Lormevik.SlideGen.Office.WSSharePointAdmin;
using Lormevik.SlideGen.Office.WSTemplates;
using Lormevik.SlideGen.Office.Dialogs;
using Lormevik.SystemFramework.Exceptions;
using System.Linq;
namespace Lormevik.SlideGen.Office.DataSourceBuilders
{
	public class SharePointBuilder : UserControl, IDataSourceBuilder
	{
		private TemplateMetadata _templateMetadata;

		private DataSourceBase _dataSource;

		private SharePoint _sharePointService;

		private DataSources _dataSourcesService;

		private SharePointAdmin _sharePointAdminService;

		private Templates _templateService;

		private Guid _uniqueId;

		private string _userIdentity = string.Empty;

		private List<string[]> _spListFields = new List<string[]>();

		private string _dataSourceName = string.Empty;

		private string _currentDatasourceName = string.Empty;

		private IContainer components;

		private DataGridView FieldGridView;

		private DataGridView CriteriaGridView;

		private ImageList imageList1;

		private SharePointTreeView FoldersTreeView;

		private SplitContainer SplitContainerTreeViewFileView;

		private SplitContainer SplitContainerViewsSettings;

		private SplitContainer SplitContainerTableTagsGrid;

		private CheckBox TableTagCheckBox;

		private TextBox TableNameTextBox;

		private LabelX labelX2;

		private LabelX labelX1;

		private SplitContainer SplitContainerSiteTreeView;

		private LabelX labelX3;

		private SplitContainer SplitContainerSitePicker;

		private SplitContainer SplitContainerTableTagsHelp;

		private LinkLabel lnkLearnMoreSharePointBuilder;

		private BalloonTip balloonTipLearnMore;

		private DataGridViewCheckBoxColumn Use;

		private DataGridViewTextBoxColumn Field;

		private DataGridViewTextBoxColumn Type;

		private DataGridViewTextBoxColumn IsImageTag;

		private DataGridViewTextBoxColumn ImageWidth;

		private DataGridViewTextBoxColumn ImageHeight;

		private DataGridViewComboBoxColumn ExpressionColumn;

		private DataGridViewComboBoxColumn OperatorColumn;

		private DataGridViewComboBoxColumn CriteriaColumn;

		private DataGridViewComboBoxColumn OrColumn1;

		private DataGridViewComboBoxColumn OrColumn2;

		private DataGridViewComboBoxColumn OrColumn3;

		private ComboBox SitesComboBox;

		private LinkLabel CreateDefaultDataSourceLinkButton;

		private CheckBox chkViewFodlerItems;

		private LabelX lblIncludeItemsInFolders;

		public string CurrentDataSourceName
		{
			get
			{
				return _currentDatasourceName;
			}
			set
			{
				_currentDatasourceName = value;
			}
		}

		public string DataSourceName
		{
			get
			{
				return _dataSourceName;
			}
			set
			{
				_dataSourceName = value;
			}
		}

		public bool IsTable
		{
			get
			{
				return TableTagCheckBox.Checked;
			}
		}

		public SharePointBuilder()
		{
			InitializeComponent();
		}

		public void InitializePanel(TemplateMetadata templateMetadata, List<string[]> spListFields)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				_templateMetadata = templateMetadata;
				_spListFields = spListFields;
				_uniqueId = Guid.NewGuid();
				LoadValues();
				_userIdentity = _sharePointService.GetUserIdentity(templateMetadata.SiteId, templateMetadata.WebId);
				FoldersTreeView.Initialize(templateMetadata.SiteId, templateMetadata.WebId, templateMetadata.ServerUrl, _userIdentity);
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException businessException)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
			}
			catch (LormevikSystemException systemException)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
			}
			catch (LormevikValidationException validationException)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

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
				if (dataSource.Category == "Input")
				{
					DisableTableTags();
				}
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException businessException)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
			}
			catch (LormevikSystemException systemException)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
			}
			catch (LormevikValidationException validationException)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		public void Test()
		{
			if (_dataSource != null)
			{
				ShowTestResult();
			}
		}

		public DataSourceBase GetDataSource()
		{
			DataSourceBase result;
			if (FoldersTreeView.SelectedNode != null)
			{
				_dataSource = CreateDataSource();
				result = _dataSource;
			}
			else
			{
				CommonFunctions.ShowError(ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Message_ValidationNoOutputTags", CultureInfo.CurrentCulture));
				result = null;
			}
			return result;
		}

		public void SetDataSource(DataSourceBase dataSource)
		{
			_dataSource = dataSource;
		}

		private void LoadValues()
		{
			_sharePointService = ServiceManager.GetSharePointService(_templateMetadata.ServerUrl);
			_sharePointAdminService = ServiceManager.GetSharePointAdminService(_templateMetadata.ServerUrl);
			_dataSourcesService = ServiceManager.GetDataSourcesService(_templateMetadata.ServerUrl);
			_templateService = ServiceManager.GetTemplateService(_templateMetadata.ServerUrl);
			Lormevik.SlideGen.Contracts.License license = Serialiser.DeserializeByteArray<Lormevik.SlideGen.Contracts.License>(_sharePointAdminService.GetCurrentLicense(CultureInfo.CurrentCulture.LCID));
			SitesComboBox.SelectedIndexChanged -= cmbSites_SelectedIndexChanged;
			LoadAvailableSites();
			for (int i = 0; i < SitesComboBox.Items.Count; i++)
			{
				SitesComboBox.SelectedIndex = i;
				string guid = SitesComboBox.SelectedValue.ToString().Split('|')[0];
				if (guid == _templateMetadata.SiteId.ToString())
				{
					break;
				}
			}
			SitesComboBox.SelectedIndexChanged += cmbSites_SelectedIndexChanged;
			if (license.Edition != "STANDARD" && license.Edition != "ENTERPRISE" && license.Edition != "TRIAL")
			{
				SitesComboBox.Enabled = false;
			}
			DataSourceBase inputDataSourceBase = (from d in _templateMetadata.Properties.DataSourcesDefinition.DataSources
			where d.Category == "Input"
			select d).FirstOrDefault();
			if (inputDataSourceBase == null)
			{
				CreateDefaultDataSourceLinkButton.Visible = true;
			}
		}

		private IEnumerable<object[]> GetTestInputValues()
		{
			object[][] inputValues = new object[_spListFields.Count][];
			int counter = 0;
			if (_spListFields.Count > 0)
			{
				using (SelectListItem selectListItem = new SelectListItem(_templateMetadata, _spListFields.ToArray()))
				{
					if (selectListItem.ShowDialog() == DialogResult.OK)
					{
						string[][] fields = _spListFields.ToArray();
						for (int i = 0; i < fields.Length; i++)
						{
							string[] field = fields[i];
							Type type = System.Type.GetType(Tools.GetXMLDataType(field[2]));
							if (selectListItem.InputFields == null)
							{
								return null;
							}
							object inputValue = selectListItem.InputFields[field[0]];
							try
							{
								inputValues[counter] = new object[3];
								inputValues[counter][0] = field[0];
								inputValues[counter][2] = type;
								if (type != null)
								{
									inputValues[counter][1] = Convert.ChangeType(inputValue, type);
								}
							}
							catch (Exception)
							{
								inputValues[counter][1] = null;
							}
							counter++;
						}
					}
					else
					{
						inputValues = null;
					}
				}
			}
			return inputValues;
		}

		private void LoadDataSource(TemplateMetadata templateMetadata, DataSourceBase dataSource)
		{
			_dataSource = dataSource;
			_dataSourceName = dataSource.Name;
			_currentDatasourceName = _dataSourceName;
			if (ParentForm != null)
			{
				TextBox textBox = (TextBox)ParentForm.Controls.Find("txtDatasourceName", searchAllChildren: true)[0];
				if (textBox != null)
				{
					textBox.Text = _dataSourceName;
					textBox.Enabled = false;
				}
			}
			foreach (Tag tag in dataSource.Tags)
			{
				if (tag.IsTable.ToLower() == true.ToString().ToLower())
				{
					TableTagCheckBox.Checked = true;
					TableNameTextBox.Text = tag.FriendlyName;
				}
			}
			if (!(dataSource.DataProvider is SharePointDataProviderBase))
			{
				return;
			}
			SharePointDataProviderBase dataProviderOptions = dataSource.DataProvider as SharePointDataProviderBase;
			chkViewFodlerItems.Checked = dataProviderOptions.ViewFolderItems;
			SitesComboBox.SelectedIndexChanged -= cmbSites_SelectedIndexChanged;
			for (int i = 0; i < SitesComboBox.Items.Count; i++)
			{
				SitesComboBox.SelectedIndex = i;
				if (SitesComboBox.SelectedValue.ToString().StartsWith(dataProviderOptions.SiteID))
				{
					break;
				}
			}
			SitesComboBox.SelectedIndexChanged += cmbSites_SelectedIndexChanged;
			_userIdentity = _sharePointService.GetUserIdentity(templateMetadata.SiteId, templateMetadata.WebId);
			FoldersTreeView.Initialize(new Guid(SitesComboBox.SelectedValue.ToString().Split('|')[0]), _templateMetadata.WebId, SitesComboBox.SelectedValue.ToString().Split('|')[1], _userIdentity);
			FoldersTreeView.SelectNodeByFullPath(dataProviderOptions.FullPath);
			string[][] sharePointListFieldsInfo = _sharePointService.GetSharePointListFieldsInfo(new Guid(SitesComboBox.SelectedValue.ToString().Split('|')[0]), new Guid(dataProviderOptions.WebID), new Guid(dataProviderOptions.ListID), includeHidden: false, includeDependentLookups: true, includeReadOnly: true, CultureInfo.CurrentCulture.LCID);
			string[] sharePointListInfo = _sharePointService.GetSharePointListInfo(new Guid(SitesComboBox.SelectedValue.ToString().Split('|')[0]), new Guid(dataProviderOptions.WebID), new Guid(dataProviderOptions.ListID), CultureInfo.CurrentCulture.LCID);
			FieldGridView.Rows.Clear();
			string[][] fieldsInfo = sharePointListFieldsInfo;
			for (int i = 0; i < fieldsInfo.Length; i++)
			{
				string[] spListFieldInfo = fieldsInfo[i];
				if (sharePointListInfo[2] == "PictureLibrary" && spListFieldInfo[2] == "File")
				{
					int index = FieldGridView.Rows.Add(false, spListFieldInfo[1], "Image");
					FieldGridView.Rows[index].Tag = spListFieldInfo[0];
					FieldGridView.Rows[index].Cells["IsImageTag"].Value = true;
					FieldGridView.Rows[index].Cells["ImageWidth"].Value = 100;
					FieldGridView.Rows[index].Cells["ImageHeight"].Value = 100;
				}
				else
				{
					int rowIndex = FieldGridView.Rows.Add(false, spListFieldInfo[1], spListFieldInfo[2]);
					FieldGridView.Rows[rowIndex].Tag = spListFieldInfo[0];
				}
			}
			List<SharePointDataProviderBase.FieldRef>.Enumerator viewFieldEnumerator = dataProviderOptions.ViewFields.GetEnumerator();
			while (viewFieldEnumerator.MoveNext())
			{
				SharePointDataProviderBase.FieldRef viewField = viewFieldEnumerator.Current;
				foreach (DataGridViewRow row in FieldGridView.Rows)
				{
					if (row.Tag.ToString() == viewField.Name)
					{
						row.Cells[0].Value = true;
						{
							foreach (Tag tag in dataSource.Tags)
							{
								if (tag.Name == _dataSourceName + "SPS." + viewField.Name)
								{
									if (tag.IsImageTag.ToLower() != true.ToString().ToLower())
									{
										break;
									}
									row.Cells["IsImageTag"].Value = tag.IsImageTag;
									row.Cells["ImageWidth"].Value = tag.ImageWidth;
									row.Cells["ImageHeight"].Value = tag.ImageHeight;
									row.Cells["Type"].Value = "Image";
									break;
								}
							}
							break;
						}
					}
				}
			}
			PopulateListCriteria(0);
			if (string.IsNullOrEmpty(dataProviderOptions.Query))
			{
				return;
			}
			XmlDocument xmlQuery = new XmlDocument();
			xmlQuery.XmlResolver = null;
			xmlQuery.LoadXml(dataProviderOptions.Query);
			XmlNodeList andNodes = xmlQuery.GetElementsByTagName("And");
			if (FoldersTreeView.SelectedNode != null && FoldersTreeView.SelectedNode.Tag != null && FoldersTreeView.SelectedNode.Tag.ToString() == "ExternalList" && andNodes.Count == 0)
			{
				XmlElement andNode = xmlQuery.CreateElement("And");
				andNode.InnerXml = xmlQuery.FirstChild.InnerXml;
				xmlQuery.FirstChild.RemoveAll();
				xmlQuery.FirstChild.AppendChild(andNode);
				andNodes = xmlQuery.GetElementsByTagName("And");
			}
			CriteriaGridView.Rows.Clear();
			int rowNumber = 0;
			for (int i = andNodes.Count - 1; i >= 0; i--)
			{
				XmlNode node = andNodes[i];
				XmlNodeList orNodes = node.SelectNodes("Or");
				if (orNodes != null)
				{
					if (orNodes.Count > 0)
					{
						if (i < andNodes.Count - 1)
						{
							CriteriaGridView.Rows.Add();
						}
					}
					else if (orNodes.Count == 0)
					{
						IEnumerator childNodeEnumerator = node.GetEnumerator();
						while (childNodeEnumerator.MoveNext())
						{
							XmlNode childNode = (XmlNode)childNodeEnumerator.Current;
							if (childNode != null && childNode.FirstChild != null && childNode.FirstChild.Attributes != null && childNode.Name != "And" && childNode.FirstChild.Attributes["Name"].Value != "FSObjType")
							{
								CriteriaGridView.Rows.Add();
								PopulateExpressionFromNode(childNode.FirstChild, rowNumber);
								rowNumber++;
							}
						}
					}
					IEnumerator orNodeEnumerator = orNodes.GetEnumerator();
					{
						while (orNodeEnumerator.MoveNext())
						{
							XmlNode orNode = (XmlNode)orNodeEnumerator.Current;
							if (i == andNodes.Count - 1)
							{
								CriteriaGridView.Rows.Add();
							}
							XmlDocument orDocument = new XmlDocument();
							orDocument.LoadXml(orNode.OuterXml);
							XmlNodeList fieldRefNodes = orDocument.SelectNodes("//FieldRef");
							if (fieldRefNodes != null)
							{
								foreach (XmlNode expressionNode in fieldRefNodes)
								{
									PopulateExpressionFromNode(expressionNode, rowNumber);
								}
								if (i == andNodes.Count - 1)
								{
									rowNumber++;
								}
							}
						}
					}
					if (orNodes.Count > 0)
					{
						if (i < andNodes.Count - 1)
						{
							rowNumber++;
						}
						foreach (XmlNode childNode in node)
						{
							if (childNode != null && childNode.FirstChild != null && childNode.FirstChild.Attributes != null && childNode.Name != "And" && childNode.Name != "Or" && childNode.FirstChild.Attributes["Name"].Value != "FSObjType")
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

		private void PopulateExpressionFromNode(XmlNode expressionNode, int index)
		{
			if (expressionNode == null || expressionNode.Attributes == null || expressionNode.ParentNode == null || expressionNode.Attributes["Name"].Value == "FSObjType")
			{
				return;
			}
			if (expressionNode.ParentNode.Name != "IsNull" && expressionNode.ParentNode.Name != "IsNotNull" && expressionNode.NextSibling == null)
			{
				return;
			}
			CriteriaGridView.Rows[index].Cells["ExpressionColumn"].Value = GetTagFriendlyName(expressionNode.Attributes["Name"].Value);
			CriteriaGridView.Rows[index].Cells["OperatorColumn"].Value = CAMLQuery.GetOperator(expressionNode.ParentNode.Name, false);
			if (expressionNode.ParentNode.Name == "IsNull" || expressionNode.ParentNode.Name == "IsNotNull")
			{
				CriteriaGridView.Rows[index].Cells["CriteriaColumn"].Value = "Null";
				return;
			}
			if (CriteriaGridView.Rows[index].Cells["CriteriaColumn"].Value == null || CriteriaGridView.Rows[index].Cells["CriteriaColumn"].Value.ToString() == string.Empty)
			{
				if (!expressionNode.NextSibling.InnerXml.StartsWith("@"))
				{
					if (expressionNode.NextSibling.Attributes["Type"].Value.ToLower() == "number")
					{
						expressionNode.NextSibling.InnerXml = Convert.ToDouble(expressionNode.NextSibling.InnerXml, CultureInfo.InvariantCulture).ToString("0.################");
					}
					PopulateListCriteriaWithUserValue(CriteriaGridView.Rows[index].Cells["CriteriaColumn"] as DataGridViewComboBoxCell, expressionNode.NextSibling.InnerXml);
					CriteriaGridView.Rows[index].Cells["CriteriaColumn"].Value = "~UserValue~";
				}
				else
				{
					CriteriaGridView.Rows[index].Cells["CriteriaColumn"].Value = expressionNode.NextSibling.InnerXml.Remove(0, 1);
				}
			}
			else if (CriteriaGridView.Rows[index].Cells["OrColumn1"].Value == null || CriteriaGridView.Rows[index].Cells["OrColumn1"].Value.ToString() == string.Empty)
			{
				if (!expressionNode.NextSibling.InnerXml.StartsWith("@"))
				{
					if (expressionNode.NextSibling.Attributes["Type"].Value.ToLower() == "number")
					{
						expressionNode.NextSibling.InnerXml = Convert.ToDouble(expressionNode.NextSibling.InnerXml, CultureInfo.InvariantCulture).ToString("0.################");
					}
					PopulateListCriteriaWithUserValue(CriteriaGridView.Rows[index].Cells["OrColumn1"] as DataGridViewComboBoxCell, expressionNode.NextSibling.InnerXml);
					CriteriaGridView.Rows[index].Cells["OrColumn1"].Value = "~UserValue~";
				}
				else
				{
					CriteriaGridView.Rows[index].Cells["OrColumn1"].Value = expressionNode.NextSibling.InnerXml.Remove(0, 1);
				}
			}
			else if (CriteriaGridView.Rows[index].Cells["OrColumn2"].Value == null || CriteriaGridView.Rows[index].Cells["OrColumn2"].Value.ToString() == string.Empty)
			{
				if (!expressionNode.NextSibling.InnerXml.StartsWith("@"))
				{
					if (expressionNode.NextSibling.Attributes["Type"].Value.ToLower() == "number")
					{
						expressionNode.NextSibling.InnerXml = Convert.ToDouble(expressionNode.NextSibling.InnerXml, CultureInfo.InvariantCulture).ToString("0.################");
					}
					PopulateListCriteriaWithUserValue(CriteriaGridView.Rows[index].Cells["OrColumn2"] as DataGridViewComboBoxCell, expressionNode.NextSibling.InnerXml);
					CriteriaGridView.Rows[index].Cells["OrColumn2"].Value = "~UserValue~";
				}
				else
				{
					CriteriaGridView.Rows[index].Cells["OrColumn2"].Value = expressionNode.NextSibling.InnerXml.Remove(0, 1);
				}
			}
			else
			{
				if (CriteriaGridView.Rows[index].Cells["OrColumn3"].Value != null && CriteriaGridView.Rows[index].Cells["OrColumn3"].Value.ToString() != string.Empty)
				{
					return;
				}
				if (!expressionNode.NextSibling.InnerXml.StartsWith("@"))
				{
					if (expressionNode.NextSibling.Attributes["Type"].Value.ToLower() == "number")
					{
						expressionNode.NextSibling.InnerXml = Convert.ToDouble(expressionNode.NextSibling.InnerXml, CultureInfo.InvariantCulture).ToString("0.################");
					}
					PopulateListCriteriaWithUserValue(CriteriaGridView.Rows[index].Cells["OrColumn3"] as DataGridViewComboBoxCell, expressionNode.NextSibling.InnerXml);
					CriteriaGridView.Rows[index].Cells["OrColumn3"].Value = "~UserValue~";
				}
				else
				{
					CriteriaGridView.Rows[index].Cells["OrColumn3"].Value = expressionNode.NextSibling.InnerXml.Remove(0, 1);
				}
			}
		}

		private void LoadAvailableSites()
		{
			string[][] siteSiblings = _sharePointService.GetSiteSiblings(_templateMetadata.SiteId);
			DataTable combosource = new DataTable();
			combosource.Columns.Add("Name");
			combosource.Columns.Add("Guid");
			string[][] sites = siteSiblings;
			foreach (string[] site in sites)
			{
				int schemeIndex = site[2].IndexOf("/", 8, StringComparison.Ordinal);
				if (schemeIndex == -1)
				{
					schemeIndex = site[2].Length;
				}
				string schemeAndNetLocation = site[2].Substring(0, schemeIndex);
				combosource.Rows.Add(site[1] + " (" + site[2].Replace(schemeAndNetLocation, _templateMetadata.ServerUrl) + ")", site[0] + "|" + site[2].Replace(schemeAndNetLocation, _templateMetadata.ServerUrl));
			}
			SitesComboBox.DisplayMember = "Name";
			SitesComboBox.ValueMember = "Guid";
			SitesComboBox.DataSource = combosource;
		}

		private string GetTagFriendlyName(string name)
		{
			try
			{
				foreach (Tag tag in _dataSource.Tags)
				{
					if (name == tag.Name.Replace(_dataSourceName + "SPS.", string.Empty))
					{
						return tag.FriendlyName;
					}
				}
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException businessException)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
			}
			catch (LormevikSystemException systemException)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
			}
			catch (LormevikValidationException validationException)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
			return string.Empty;
		}

		private DataTable GetAvailableInputFieldsTable()
		{
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("Name");
			dataTable.Columns.Add("FriendlyName");
			dataTable.Rows.Add("<Enter a value>", ResourceManager.GetGlobalResourceObject("Label_EnterValue", CultureInfo.CurrentCulture));
			dataTable.Rows.Add("Null", "Null");
			foreach (string[] field in _spListFields)
			{
				if (field[2] != "File" && field[2] != "Image")
				{
					dataTable.Rows.Add(field[0], field[1]);
				}
			}
			return dataTable;
		}

		private void PopulateListCriteria(int index)
		{
			try
			{
				((DataGridViewComboBoxCell)CriteriaGridView.Rows[index].Cells[0]).Items.Clear();
				foreach (DataGridViewRow row in FieldGridView.Rows)
				{
					if (row.Cells["Type"].Value.ToString() != "File" && row.Cells["Type"].Value.ToString() != "Image")
					{
						((DataGridViewComboBoxCell)CriteriaGridView.Rows[index].Cells["ExpressionColumn"]).Items.Add(row.Cells["Field"].Value.ToString());
					}
				}
				DataTable availableInputFieldsTable = GetAvailableInputFieldsTable();
				((DataGridViewComboBoxCell)CriteriaGridView.Rows[index].Cells[2]).DataSource = availableInputFieldsTable;
				((DataGridViewComboBoxCell)CriteriaGridView.Rows[index].Cells[2]).DisplayMember = "FriendlyName";
				((DataGridViewComboBoxCell)CriteriaGridView.Rows[index].Cells[2]).ValueMember = "Name";
				((DataGridViewComboBoxCell)CriteriaGridView.Rows[index].Cells[3]).DataSource = availableInputFieldsTable;
				((DataGridViewComboBoxCell)CriteriaGridView.Rows[index].Cells[3]).DisplayMember = "FriendlyName";
				((DataGridViewComboBoxCell)CriteriaGridView.Rows[index].Cells[3]).ValueMember = "Name";
				((DataGridViewComboBoxCell)CriteriaGridView.Rows[index].Cells[4]).DataSource = availableInputFieldsTable;
				((DataGridViewComboBoxCell)CriteriaGridView.Rows[index].Cells[4]).DisplayMember = "FriendlyName";
				((DataGridViewComboBoxCell)CriteriaGridView.Rows[index].Cells[4]).ValueMember = "Name";
				((DataGridViewComboBoxCell)CriteriaGridView.Rows[index].Cells[5]).DataSource = availableInputFieldsTable;
				((DataGridViewComboBoxCell)CriteriaGridView.Rows[index].Cells[5]).DisplayMember = "FriendlyName";
				((DataGridViewComboBoxCell)CriteriaGridView.Rows[index].Cells[5]).ValueMember = "Name";
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException businessException)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
			}
			catch (LormevikSystemException systemException)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
			}
			catch (LormevikValidationException validationException)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		private void PopulateListCriteriaWithUserValue(DataGridViewComboBoxCell currentCell, string userValue)
		{
			try
			{
				DataTable availableInputFieldsTable = GetAvailableInputFieldsTable();
				DataRow dataRow = availableInputFieldsTable.NewRow();
				dataRow[0] = "~UserValue~";
				dataRow[1] = userValue;
				availableInputFieldsTable.Rows.InsertAt(dataRow, 1);
				currentCell.DataSource = availableInputFieldsTable;
				currentCell.DisplayMember = "FriendlyName";
				currentCell.ValueMember = "Name";
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException businessException)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
			}
			catch (LormevikSystemException systemException)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
			}
			catch (LormevikValidationException validationException)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		private DataSourceBase CreateDataSource()
		{
			DataSourceBase result;
			try
			{
				DataSourceBase spDataSource = new DataSourceBase();
				if (_dataSource != null)
				{
					spDataSource.Category = _dataSource.Category;
				}
				spDataSource.Name = _dataSourceName;
				spDataSource.Tags = new List<Tag>();
				spDataSource.UniqueId = _uniqueId;
				Tag tableTag = new Tag();
				if (TableTagCheckBox.Checked)
				{
					tableTag.Name = _dataSourceName + "SPS." + TableNameTextBox.Text;
					tableTag.FriendlyName = TableNameTextBox.Text;
					tableTag.Type = typeof(DataTable).ToString();
					tableTag.IsTable = true.ToString();
					tableTag.IsInputTag = false.ToString();
					tableTag.IsImageTag = false.ToString();
					tableTag.ChildTags = new List<Tag>();
					tableTag.DataSourceBase = spDataSource;
					spDataSource.Tags.Add(tableTag);
				}
				IEnumerator fieldRowEnumerator = ((IEnumerable)FieldGridView.Rows).GetEnumerator();
				try
				{
					while (fieldRowEnumerator.MoveNext())
					{
						DataGridViewRow row = (DataGridViewRow)fieldRowEnumerator.Current;
						if (!bool.Parse(row.Cells["Use"].Value.ToString()))
						{
							continue;
						}
						Tag tag = new Tag
						{
							Name = _dataSourceName + "SPS." + row.Tag,
							FriendlyName = row.Cells["Field"].Value.ToString(),
							Type = Tools.GetXMLDataType(row.Cells["Type"].Value.ToString()),
							IsInputTag = false.ToString(),
							IsTable = false.ToString(),
							IsImageTag = ((row.Cells["IsImageTag"].Value == null) ? false.ToString() : row.Cells["IsImageTag"].Value.ToString())
						};
						if (row.Cells["ImageWidth"].Value != null && row.Cells["ImageHeight"].Value != null)
						{
							tag.ImageWidth = row.Cells["ImageWidth"].Value.ToString();
							tag.ImageHeight = row.Cells["ImageHeight"].Value.ToString();
						}
						bool isInput = false;
						foreach (DataGridViewRow criteriaRow in CriteriaGridView.Rows)
						{
							if (criteriaRow.Cells["ExpressionColumn"].Value != null && criteriaRow.Cells["OperatorColumn"].Value != null && criteriaRow.Cells["CriteriaColumn"].Value != null && row.Cells[1].Value.ToString() == criteriaRow.Cells["ExpressionColumn"].Value.ToString())
							{
								isInput = true;
								break;
							}
						}
						if (TableTagCheckBox.Checked)
						{
							tag.Parent = tableTag;
							tableTag.ChildTags.Add(tag);
							if (!isInput)
							{
								continue;
							}
							Tag inputTag = new Tag
							{
								Name = _dataSourceName + "SPS." + row.Tag,
								FriendlyName = row.Cells["Field"].Value.ToString(),
								Type = Tools.GetXMLDataType(row.Cells["Type"].Value.ToString()),
								IsInputTag = true.ToString(),
								IsTable = false.ToString(),
								DataSourceBase = spDataSource,
								IsImageTag = ((row.Cells["IsImageTag"].Value == null) ? false.ToString() : row.Cells["IsImageTag"].Value.ToString())
							};
							if (row.Cells["ImageWidth"].Value != null && row.Cells["ImageHeight"].Value != null)
							{
								inputTag.ImageWidth = row.Cells["ImageWidth"].Value.ToString();
								inputTag.ImageHeight = row.Cells["ImageHeight"].Value.ToString();
							}
							spDataSource.Tags.Add(inputTag);
						}
						else
						{
							if (isInput)
							{
								tag.IsInputTag = true.ToString();
							}
							tag.DataSourceBase = spDataSource;
							spDataSource.Tags.Add(tag);
						}
					}
				}
				finally
				{
					if (fieldRowEnumerator is IDisposable)
					{
						(fieldRowEnumerator as IDisposable).Dispose();
					}
				}
				IEnumerator criteriaRowEnumerator = ((IEnumerable)CriteriaGridView.Rows).GetEnumerator();
				try
				{
					while (criteriaRowEnumerator.MoveNext())
					{
						DataGridViewRow criteriaRow = (DataGridViewRow)criteriaRowEnumerator.Current;
						bool isOutput = false;
						if (criteriaRow.Cells["ExpressionColumn"].Value != null && criteriaRow.Cells["OperatorColumn"].Value != null && criteriaRow.Cells["CriteriaColumn"].Value != null)
						{
							IEnumerator outputFieldRowEnumerator = ((IEnumerable)FieldGridView.Rows).GetEnumerator();
							try
							{
								while (outputFieldRowEnumerator.MoveNext())
								{
									DataGridViewRow outputFieldRow = (DataGridViewRow)outputFieldRowEnumerator.Current;
									if (bool.Parse(outputFieldRow.Cells["Use"].Value.ToString()) && outputFieldRow.Cells[1].Value.ToString() == criteriaRow.Cells["ExpressionColumn"].Value.ToString())
									{
										isOutput = true;
										break;
									}
								}
							}
							finally
							{
								if (outputFieldRowEnumerator is IDisposable)
								{
									(outputFieldRowEnumerator as IDisposable).Dispose();
								}
							}
							string tagName = string.Empty;
							string friendlyName = string.Empty;
							string tagType = string.Empty;
							IEnumerator summaryColumnRowEnumerator = ((IEnumerable)FieldGridView.Rows).GetEnumerator();
							try
							{
								while (summaryColumnRowEnumerator.MoveNext())
								{
									DataGridViewRow summaryColumnRow = (DataGridViewRow)summaryColumnRowEnumerator.Current;
									if (summaryColumnRow.Cells[1].Value.ToString() == criteriaRow.Cells["ExpressionColumn"].Value.ToString())
									{
										tagName = summaryColumnRow.Tag.ToString();
										friendlyName = summaryColumnRow.Cells[1].Value.ToString();
										tagType = summaryColumnRow.Cells[2].Value.ToString();
										break;
									}
								}
							}
							finally
							{
								if (summaryColumnRowEnumerator is IDisposable)
								{
									(summaryColumnRowEnumerator as IDisposable).Dispose();
								}
							}
							if (!isOutput)
							{
								Tag tag = new Tag();
								tag.Name = _dataSourceName + "SPS." + tagName;
								tag.FriendlyName = friendlyName;
								tag.Type = Tools.GetXMLDataType(tagType);
								tag.Mapped = criteriaRow.Cells["CriteriaColumn"].Value.ToString();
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
								continue;
							}
							List<Tag>.Enumerator tagEnumerator = spDataSource.Tags.GetEnumerator();
							try
							{
								while (tagEnumerator.MoveNext())
								{
									Tag tag = tagEnumerator.Current;
									if (tag.Name != _dataSourceName + "SPS." + tagName)
									{
										continue;
									}
									tag.Mapped = criteriaRow.Cells["CriteriaColumn"].Value.ToString();
									if (tag.Mapped == "~UserValue~")
									{
										tag.UserValue = criteriaRow.Cells["CriteriaColumn"].FormattedValue.ToString();
										ValidateUserValue(tag.FriendlyName, tag.UserValue, System.Type.GetType(tag.Type));
									}
									else if (tagType == "Lookup" || tagType == "LookupMulti")
									{
										string[] field = _spListFields.FirstOrDefault((string[] s) => s[1] == tag.Mapped || s[0] == tag.Mapped);
										if (field != null)
										{
											tag.Type = System.Type.GetType(Tools.GetXMLDataType(field[2])).ToString();
										}
									}
								}
							}
							finally
							{
								((IDisposable)tagEnumerator).Dispose();
							}
						}
					}
				}
				finally
				{
					if (criteriaRowEnumerator is IDisposable)
					{
						(criteriaRowEnumerator as IDisposable).Dispose();
					}
				}
				if (spDataSource.Tags == null || spDataSource.Tags.Count == 0)
				{
					throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationNoFieldsSelected", CultureInfo.CurrentCulture));
				}
				BuildMetaData(spDataSource);
				result = spDataSource;
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
				result = null;
			}
			catch (LormevikBusinessException businessException)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
				result = null;
			}
			catch (LormevikSystemException systemException)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
				result = null;
			}
			catch (LormevikValidationException validationException)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
				result = null;
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
				result = null;
			}
			return result;
		}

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

		private void BuildMetaData(DataSourceBase sharePointDs)
		{
			SharePointDataProviderBase spDataProvider = new SharePointDataProviderBase();
			spDataProvider.Type = SharePointSourceType.SharePoint;
			sharePointDs.DataProvider = spDataProvider;
			string siteID = SitesComboBox.SelectedValue.ToString().Split('|')[0];
			string webID = string.Empty;
			string listID = string.Empty;
			string folderID = string.Empty;
			bool isExternalList = false;
			TreeNode currentNode = null;
			if (FoldersTreeView.SelectedNode != null)
			{
				currentNode = FoldersTreeView.Nodes.Find(FoldersTreeView.SelectedNode.Name, searchAllChildren: true)[0];
			}
			if (currentNode != null)
			{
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
					do
					{
						currentNode = currentNode.Parent;
					}
					while (currentNode.Tag.ToString() != "Web" && currentNode.Tag.ToString() != "Root");
				}
				if (currentNode.Tag.ToString() == "Web" || currentNode.Tag.ToString() == "Root")
				{
					webID = currentNode.Name;
				}
			}
			if (listID == string.Empty)
			{
				throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationNoListSelected", CultureInfo.CurrentCulture));
			}
			if (FoldersTreeView.SelectedNode != null)
			{
				spDataProvider.FullPath = FoldersTreeView.SelectedNode.FullPath;
				spDataProvider.FullUrl = ((folderID != string.Empty) ? _sharePointService.GetSharePointFolderUrl(new Guid(siteID), new Guid(webID), new Guid(listID), new Guid(folderID), _templateMetadata.ServerUrl) : _sharePointService.GetSharePointFolderUrl(new Guid(siteID), new Guid(webID), new Guid(listID), new Guid(listID), _templateMetadata.ServerUrl));
				spDataProvider.SiteID = siteID;
				spDataProvider.WebID = webID;
				spDataProvider.ListID = listID;
				spDataProvider.FolderID = folderID;
				spDataProvider.ViewFolderItems = chkViewFodlerItems.Checked;
				spDataProvider.ViewFields = new List<SharePointDataProviderBase.FieldRef>();
				XmlDocument camlQueryDocument = new XmlDocument();
				XmlElement queryElement = camlQueryDocument.CreateElement("Query");
				camlQueryDocument.AppendChild(queryElement);
				CAMLQuery camlQuery = new CAMLQuery();
				camlQuery.Initialize(camlQueryDocument);
				XmlElement whereQuery = camlQuery.GetWhereQuery();
				queryElement.AppendChild(whereQuery);
				int criteriaCount = 0;
				foreach (DataGridViewRow row in CriteriaGridView.Rows)
				{
					object expressionCell = row.Cells["ExpressionColumn"].Value;
					string lookupFieldType = string.Empty;
					object operatorCell = row.Cells["OperatorColumn"].Value ?? string.Empty;
					object criteriaCell = row.Cells["CriteriaColumn"].Value;
					object criteriaCellValue = row.Cells["CriteriaColumn"].FormattedValue;
					object or1Cell = row.Cells["OrColumn1"].Value;
					object or1CellValue = row.Cells["OrColumn1"].FormattedValue;
					object or2Cell = row.Cells["OrColumn2"].Value;
					object or2CellValue = row.Cells["OrColumn2"].FormattedValue;
					object or3Cell = row.Cells["OrColumn3"].Value;
					object or3CellValue = row.Cells["OrColumn3"].FormattedValue;
					string lookupValueId = string.Empty;
					if (expressionCell != null)
					{
						foreach (DataGridViewRow fieldRow in FieldGridView.Rows)
						{
							if (fieldRow.Cells[1].Value.ToString() != expressionCell.ToString())
							{
								continue;
							}
							expressionCell = fieldRow.Tag.ToString();
							lookupFieldType = fieldRow.Cells[2].Value.ToString();
							if (criteriaCell == null)
							{
								throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationNoCriteriaSPS", CultureInfo.CurrentCulture) + row.Cells["ExpressionColumn"].Value);
							}
							if (fieldRow.Tag.ToString().Trim() != criteriaCell.ToString() && fieldRow.Tag.ToString().Trim() != expressionCell.ToString() && (or1Cell == null || fieldRow.Tag.ToString().Trim() != or1Cell.ToString()) && (or2Cell == null || fieldRow.Tag.ToString().Trim() != or2Cell.ToString()) && (or3Cell == null || fieldRow.Tag.ToString().Trim() != or3Cell.ToString()))
							{
								break;
							}
							fieldRow.Cells["Use"].Value = true;
							break;
						}
						if (operatorCell.ToString() != string.Empty && criteriaCell != null)
						{
							criteriaCount++;
						}
					}
					camlQuery.AddClause(expressionCell, lookupFieldType, operatorCell, criteriaCell, criteriaCellValue, or1Cell, or1CellValue, or2Cell, or2CellValue, or3Cell, or3CellValue, lookupValueId);
				}
				camlQuery.StructureQuery(criteriaCount, isExternalList);
				foreach (DataGridViewRow row in FieldGridView.Rows)
				{
					if (bool.Parse(row.Cells["Use"].Value.ToString()))
					{
						SharePointDataProviderBase.FieldRef fieldRef = new SharePointDataProviderBase.FieldRef
						{
							Name = row.Tag.ToString()
						};
						spDataProvider.ViewFields.Add(fieldRef);
					}
				}
				spDataProvider.Query = queryElement.InnerXml;
			}
		}

		private void ShowTestResult()
		{
			object[][] inputValues = new object[_spListFields.Count][];
			int counter = 0;
			if (_spListFields.Count > 0)
			{
				using (SelectListItem selectListItem = new SelectListItem(_templateMetadata, _spListFields.ToArray()))
				{
					if (selectListItem.ShowDialog() == DialogResult.OK)
					{
						foreach (string[] field in _spListFields)
						{
							Type type = System.Type.GetType(Tools.GetXMLDataType(field[2]));
							if (selectListItem.InputFields != null)
							{
								object inputValue = selectListItem.InputFields[field[0]];
								try
								{
									inputValues[counter] = new object[3];
									inputValues[counter][0] = field[0];
									inputValues[counter][2] = type;
									if (type != null)
									{
										inputValues[counter][1] = Convert.ChangeType(inputValue, type);
									}
								}
								catch (Exception)
								{
									inputValues[counter][1] = null;
								}
								counter++;
							}
						}
						ShowTestResult(inputValues);
					}
				}
			}
		}

		private void ShowTestResult(IEnumerable<object[]> inputValues)
		{
			List<EngineTag> engineTags = new List<EngineTag>();
			List<Tag> tags = _dataSource.Tags;
			if (inputValues != null)
			{
				foreach (object[] inputValue in inputValues)
				{
					engineTags.Add(new EngineTag(inputValue[0].ToString(), inputValue[1], inputValue[2] as Type));
				}
			}
			List<EngineTag> engineResultTags = Serialiser.DeserializeByteArray<List<EngineTag>>(_dataSourcesService.ExecuteDataSource(Serialiser.SerializeToByteArray(engineTags), DataSourceBase.SerializeTags(tags), DataSourceBase.SerializeDataSourceBase(_dataSource), CultureInfo.CurrentCulture.LCID));
			List<EngineTag>.Enumerator engineResultTagEnumerator = engineResultTags.GetEnumerator();
			try
			{
				while (engineResultTagEnumerator.MoveNext())
				{
					EngineTag mergedTag = engineResultTagEnumerator.Current;
					if (mergedTag.TagDataType != System.Type.GetType("System.Byte[]"))
					{
						continue;
					}
					Tag tag = _dataSource.Tags.FirstOrDefault((Tag stag) => stag.Name == mergedTag.TagName);
					if (tag == null)
					{
						continue;
					}
					try
					{
						if (mergedTag.TagValue is byte[] buffer)
						{
							MemoryStream memoryStream = new MemoryStream(buffer);
							Image image = new Bitmap(memoryStream);
							memoryStream.Close();
							tag.ImageWidth = image.Width.ToString(CultureInfo.InvariantCulture);
							tag.ImageHeight = image.Height.ToString(CultureInfo.InvariantCulture);
						}
					}
					catch
					{
						CommonFunctions.ShowError(ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Message_TagNotImage", CultureInfo.CurrentCulture) + tag.FriendlyName);
						tag.IsImageTag = false.ToString();
						tag.Type = typeof(string).FullName;
						mergedTag.TagDataType = typeof(string);
					}
				}
			}
			finally
			{
				((IDisposable)engineResultTagEnumerator).Dispose();
			}
			using (TagTestResults tagTestResults = new TagTestResults(engineResultTags, tags))
			{
				tagTestResults.ShowDialog();
			}
		}

		private void tvwFolders_AfterSelect(object sender, TreeViewEventArgs e)
		{
			try
			{
				if (e.Action == TreeViewAction.Unknown)
				{
					return;
				}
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
					string[][] sharePointListFieldsInfo = _sharePointService.GetSharePointListFieldsInfo(new Guid(SitesComboBox.SelectedValue.ToString().Split('|')[0]), new Guid(webID), new Guid(listID), includeHidden: false, includeDependentLookups: true, includeReadOnly: true, CultureInfo.CurrentCulture.LCID);
					string[] sharePointListInfo = _sharePointService.GetSharePointListInfo(new Guid(SitesComboBox.SelectedValue.ToString().Split('|')[0]), new Guid(webID), new Guid(listID), CultureInfo.CurrentCulture.LCID);
					FieldGridView.Rows.Clear();
					string[][] fieldsInfo = sharePointListFieldsInfo;
					for (int i = 0; i < fieldsInfo.Length; i++)
					{
						string[] spListFieldInfo = fieldsInfo[i];
						if (sharePointListInfo[2] == "PictureLibrary" && spListFieldInfo[2] == "File")
						{
							spListFieldInfo[2] = "Image";
						}
						int index = FieldGridView.Rows.Add(false, spListFieldInfo[1], spListFieldInfo[2]);
						FieldGridView.Rows[index].Tag = spListFieldInfo[0];
					}
				}
				else if (e.Node.Tag.ToString() == "Folder")
				{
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
					string[][] sharePointListFieldsInfo = _sharePointService.GetSharePointListFieldsInfo(new Guid(SitesComboBox.SelectedValue.ToString().Split('|')[0]), new Guid(webID), new Guid(listID), includeHidden: false, includeDependentLookups: true, includeReadOnly: true, CultureInfo.CurrentCulture.LCID);
					string[] sharePointListInfo = _sharePointService.GetSharePointListInfo(new Guid(SitesComboBox.SelectedValue.ToString().Split('|')[0]), new Guid(webID), new Guid(listID), CultureInfo.CurrentCulture.LCID);
					FieldGridView.Rows.Clear();
					string[][] fieldsInfo = sharePointListFieldsInfo;
					for (int i = 0; i < fieldsInfo.Length; i++)
					{
						string[] spListFieldInfo = fieldsInfo[i];
						if (sharePointListInfo[2] == "PictureLibrary" && spListFieldInfo[2] == "File")
						{
							spListFieldInfo[2] = "Image";
						}
						int index = FieldGridView.Rows.Add(false, spListFieldInfo[1], spListFieldInfo[2]);
						FieldGridView.Rows[index].Tag = spListFieldInfo[0];
					}
				}
				if (e.Action != TreeViewAction.Unknown && e.Node.Tag.ToString() != "Site")
				{
					PopulateListCriteria(0);
				}
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException businessException)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
			}
			catch (LormevikSystemException systemException)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
			}
			catch (LormevikValidationException validationException)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		private void CriteriaGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			try
			{
				PopulateListCriteria(e.RowIndex);
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException businessException)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
			}
			catch (LormevikSystemException systemException)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
			}
			catch (LormevikValidationException validationException)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		private void chkTableTag_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				TableNameTextBox.Enabled = TableTagCheckBox.Checked;
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException businessException)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
			}
			catch (LormevikSystemException systemException)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
			}
			catch (LormevikValidationException validationException)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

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
					if (FieldGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewCheckBoxCell dataGridViewCheckBoxCell)
					{
						dataGridViewCheckBoxCell.Value = !bool.Parse(dataGridViewCheckBoxCell.Value.ToString());
					}
				}
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException businessException)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
			}
			catch (LormevikSystemException systemException)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
			}
			catch (LormevikValidationException validationException)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		private void CriteriaGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			try
			{
				CriteriaGridView.CurrentCellDirtyStateChanged -= CriteriaGridView_CurrentCellDirtyStateChanged;
				CriteriaGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
				CriteriaGridView.CurrentCellDirtyStateChanged += CriteriaGridView_CurrentCellDirtyStateChanged;
				if (CriteriaGridView.CurrentCell is DataGridViewComboBoxCell && (CriteriaGridView.Columns[CriteriaGridView.CurrentCell.ColumnIndex].Name == "CriteriaColumn" || CriteriaGridView.Columns[CriteriaGridView.CurrentCell.ColumnIndex].Name == "OrColumn1" || CriteriaGridView.Columns[CriteriaGridView.CurrentCell.ColumnIndex].Name == "OrColumn2" || CriteriaGridView.Columns[CriteriaGridView.CurrentCell.ColumnIndex].Name == "OrColumn3") && (CriteriaGridView.CurrentCell as DataGridViewComboBoxCell).Value.ToString() == "<Enter a value>")
				{
					using (EnterValueDialog enterValueDialog = new EnterValueDialog())
					{
						enterValueDialog.DataSourceType = Lormevik.Generation.Common.Enumerations.DataSourceType.SharePoint;
						if (enterValueDialog.ShowDialog() == DialogResult.OK)
						{
							CriteriaGridView.CurrentCellDirtyStateChanged -= CriteriaGridView_CurrentCellDirtyStateChanged;
							PopulateListCriteriaWithUserValue(CriteriaGridView.CurrentCell as DataGridViewComboBoxCell, enterValueDialog.UserValue);
							CriteriaGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
							CriteriaGridView.CurrentCellDirtyStateChanged += CriteriaGridView_CurrentCellDirtyStateChanged;
							CriteriaGridView.Refresh();
							if (CriteriaGridView.CurrentCell is DataGridViewComboBoxCell)
							{
								(CriteriaGridView.CurrentCell as DataGridViewComboBoxCell).Value = "~UserValue~";
							}
							CriteriaGridView.EndEdit();
						}
					}
				}
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException businessException)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
			}
			catch (LormevikSystemException systemException)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
			}
			catch (LormevikValidationException validationException)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		private void CriteriaGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			try
			{
				if (CriteriaGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewComboBoxCell dataGridViewComboBoxCell)
				{
					PopulateListCriteria(0);
					dataGridViewComboBoxCell.Value = null;
				}
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException businessException)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
			}
			catch (LormevikSystemException systemException)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
			}
			catch (LormevikValidationException validationException)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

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
				FoldersTreeView.Initialize(new Guid(SitesComboBox.SelectedValue.ToString().Split('|')[0]), _templateMetadata.WebId, SitesComboBox.SelectedValue.ToString().Split('|')[1], _userIdentity);
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException businessException)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
			}
			catch (LormevikSystemException systemException)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
			}
			catch (LormevikValidationException validationException)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		private void lnkLearnMoreSharePointBuilder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				CommonFunctions.ShowLearnMoreBalloon(FindForm(), lnkLearnMoreSharePointBuilder, ResourceManager.GetGlobalResourceObject("Message_SharePointBuilder", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Message_LearnMoreSharePointBuilder", CultureInfo.CurrentCulture), balloonTipLearnMore.CaptionImage.Clone() as Image);
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException businessException)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
			}
			catch (LormevikSystemException systemException)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
			}
			catch (LormevikValidationException validationException)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		private void CriteriaGridView_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if ((e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back) && CriteriaGridView.CurrentCell is DataGridViewComboBoxCell dataGridViewComboBoxCell)
				{
					dataGridViewComboBoxCell.Value = null;
				}
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException businessException)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
			}
			catch (LormevikSystemException systemException)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
			}
			catch (LormevikValidationException validationException)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		private void CreateDefaultDataSourceLinkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				byte[] inputDataSource = _templateService.CreateDefaultDataSourcesDefinition(_templateMetadata.Properties.SiteID, _templateMetadata.Properties.WebID, _templateMetadata.Properties.AssociatedListID, _templateMetadata.Properties.UniqueID, CultureInfo.CurrentCulture.LCID);
				DataSourceBase dataSourceBase = Serialiser.DeserializeByteArray<DataSourceBase>(inputDataSource);
				DisableTableTags();
				DisableControlsForDefaultDataSource();
				LoadDataSource(_templateMetadata, dataSourceBase);
			}
			catch (SoapException soapException)
			{
				CommonFunctions.ShowSoapError(soapException);
			}
			catch (LormevikBusinessException businessException)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
			}
			catch (LormevikSystemException systemException)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
			}
			catch (LormevikValidationException validationException)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
			}
			catch (Exception ex)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
			}
		}

		private void DisableTableTags()
		{
			TableTagCheckBox.Checked = false;
			TableTagCheckBox.Enabled = false;
			TableNameTextBox.Text = string.Empty;
			TableNameTextBox.Enabled = false;
		}

		private void DisableControlsForDefaultDataSource()
		{
			CriteriaGridView.Enabled = false;
			FieldGridView.Enabled = false;
			chkViewFodlerItems.Enabled = false;
			FoldersTreeView.Enabled = false;
			SitesComboBox.Enabled = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::Lormevik.SlideGen.Office.DataSourceBuilders.SharePointBuilder));
			global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new global::System.Windows.Forms.DataGridViewCellStyle();
			global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new global::System.Windows.Forms.DataGridViewCellStyle();
			global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new global::System.Windows.Forms.DataGridViewCellStyle();
			this.SplitContainerTreeViewFileView = new global::System.Windows.Forms.SplitContainer();
			this.SplitContainerSiteTreeView = new global::System.Windows.Forms.SplitContainer();
			this.SplitContainerSitePicker = new global::System.Windows.Forms.SplitContainer();
			this.labelX3 = new global::DevComponents.DotNetBar.LabelX();
			this.SitesComboBox = new global::System.Windows.Forms.ComboBox();
			this.FoldersTreeView = new global::Lormevik.SlideGen.Office.UserControls.SharePointTreeView();
			this.CreateDefaultDataSourceLinkButton = new global::System.Windows.Forms.LinkLabel();
			this.FieldGridView = new global::System.Windows.Forms.DataGridView();
			this.Use = new global::System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.Field = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Type = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.IsImageTag = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ImageWidth = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ImageHeight = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SplitContainerViewsSettings = new global::System.Windows.Forms.SplitContainer();
			this.SplitContainerTableTagsHelp = new global::System.Windows.Forms.SplitContainer();
			this.SplitContainerTableTagsGrid = new global::System.Windows.Forms.SplitContainer();
			this.TableNameTextBox = new global::System.Windows.Forms.TextBox();
			this.TableTagCheckBox = new global::System.Windows.Forms.CheckBox();
			this.labelX2 = new global::DevComponents.DotNetBar.LabelX();
			this.labelX1 = new global::DevComponents.DotNetBar.LabelX();
			this.CriteriaGridView = new global::System.Windows.Forms.DataGridView();
			this.ExpressionColumn = new global::System.Windows.Forms.DataGridViewComboBoxColumn();
			this.OperatorColumn = new global::System.Windows.Forms.DataGridViewComboBoxColumn();
			this.CriteriaColumn = new global::System.Windows.Forms.DataGridViewComboBoxColumn();
			this.OrColumn1 = new global::System.Windows.Forms.DataGridViewComboBoxColumn();
			this.OrColumn2 = new global::System.Windows.Forms.DataGridViewComboBoxColumn();
			this.OrColumn3 = new global::System.Windows.Forms.DataGridViewComboBoxColumn();
			this.lnkLearnMoreSharePointBuilder = new global::System.Windows.Forms.LinkLabel();
			this.imageList1 = new global::System.Windows.Forms.ImageList(this.components);
			this.balloonTipLearnMore = new global::DevComponents.DotNetBar.BalloonTip();
			this.chkViewFodlerItems = new global::System.Windows.Forms.CheckBox();
			this.lblIncludeItemsInFolders = new global::DevComponents.DotNetBar.LabelX();
			((global::System.ComponentModel.ISupportInitialize)this.SplitContainerTreeViewFileView).BeginInit();
			this.SplitContainerTreeViewFileView.Panel1.SuspendLayout();
			this.SplitContainerTreeViewFileView.Panel2.SuspendLayout();
			this.SplitContainerTreeViewFileView.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.SplitContainerSiteTreeView).BeginInit();
			this.SplitContainerSiteTreeView.Panel1.SuspendLayout();
			this.SplitContainerSiteTreeView.Panel2.SuspendLayout();
			this.SplitContainerSiteTreeView.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.SplitContainerSitePicker).BeginInit();
			this.SplitContainerSitePicker.Panel1.SuspendLayout();
			this.SplitContainerSitePicker.Panel2.SuspendLayout();
			this.SplitContainerSitePicker.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.FieldGridView).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.SplitContainerViewsSettings).BeginInit();
			this.SplitContainerViewsSettings.Panel1.SuspendLayout();
			this.SplitContainerViewsSettings.Panel2.SuspendLayout();
			this.SplitContainerViewsSettings.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.SplitContainerTableTagsHelp).BeginInit();
			this.SplitContainerTableTagsHelp.Panel1.SuspendLayout();
			this.SplitContainerTableTagsHelp.Panel2.SuspendLayout();
			this.SplitContainerTableTagsHelp.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.SplitContainerTableTagsGrid).BeginInit();
			this.SplitContainerTableTagsGrid.Panel1.SuspendLayout();
			this.SplitContainerTableTagsGrid.Panel2.SuspendLayout();
			this.SplitContainerTableTagsGrid.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.CriteriaGridView).BeginInit();
			base.SuspendLayout();
			resources.ApplyResources(this.SplitContainerTreeViewFileView, "SplitContainerTreeViewFileView");
			this.SplitContainerTreeViewFileView.Name = "SplitContainerTreeViewFileView";
			this.SplitContainerTreeViewFileView.Panel1.Controls.Add(this.SplitContainerSiteTreeView);
			this.SplitContainerTreeViewFileView.Panel2.Controls.Add(this.CreateDefaultDataSourceLinkButton);
			this.SplitContainerTreeViewFileView.Panel2.Controls.Add(this.FieldGridView);
			resources.ApplyResources(this.SplitContainerSiteTreeView, "SplitContainerSiteTreeView");
			this.SplitContainerSiteTreeView.FixedPanel = global::System.Windows.Forms.FixedPanel.Panel1;
			this.SplitContainerSiteTreeView.Name = "SplitContainerSiteTreeView";
			this.SplitContainerSiteTreeView.Panel1.Controls.Add(this.SplitContainerSitePicker);
			this.SplitContainerSiteTreeView.Panel2.Controls.Add(this.FoldersTreeView);
			resources.ApplyResources(this.SplitContainerSitePicker, "SplitContainerSitePicker");
			this.SplitContainerSitePicker.Name = "SplitContainerSitePicker";
			this.SplitContainerSitePicker.Panel1.Controls.Add(this.labelX3);
			this.SplitContainerSitePicker.Panel2.Controls.Add(this.SitesComboBox);
			this.labelX3.BackgroundStyle.Class = "";
			this.labelX3.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX3, "labelX3");
			this.labelX3.Name = "labelX3";
			this.labelX3.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
			resources.ApplyResources(this.SitesComboBox, "SitesComboBox");
			this.SitesComboBox.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SitesComboBox.FormattingEnabled = true;
			this.SitesComboBox.Name = "SitesComboBox";
			resources.ApplyResources(this.FoldersTreeView, "FoldersTreeView");
			this.FoldersTreeView.ListTypeFilter = "";
			this.FoldersTreeView.Name = "FoldersTreeView";
			this.FoldersTreeView.ShowFolders = true;
			this.FoldersTreeView.ShowOnlyWebs = false;
			this.FoldersTreeView.ShowSubWebs = true;
			this.FoldersTreeView.WebFilter = new global::System.Guid("00000000-0000-0000-0000-000000000000");
			this.FoldersTreeView.AfterSelect += new global::Lormevik.SlideGen.Office.UserControls.SharePointTreeView.OnAfterSelectHandler(tvwFolders_AfterSelect);
			resources.ApplyResources(this.CreateDefaultDataSourceLinkButton, "CreateDefaultDataSourceLinkButton");
			this.CreateDefaultDataSourceLinkButton.LinkColor = global::System.Drawing.Color.FromArgb(192, 64, 0);
			this.CreateDefaultDataSourceLinkButton.Name = "CreateDefaultDataSourceLinkButton";
			this.CreateDefaultDataSourceLinkButton.TabStop = true;
			this.CreateDefaultDataSourceLinkButton.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(CreateDefaultDataSourceLinkButton_LinkClicked);
			this.FieldGridView.AllowUserToAddRows = false;
			this.FieldGridView.AllowUserToDeleteRows = false;
			this.FieldGridView.AllowUserToResizeColumns = false;
			this.FieldGridView.AllowUserToResizeRows = false;
			this.FieldGridView.BackgroundColor = global::System.Drawing.Color.White;
			this.FieldGridView.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.FieldGridView.Columns.AddRange(this.Use, this.Field, this.Type, this.IsImageTag, this.ImageWidth, this.ImageHeight);
			dataGridViewCellStyle.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = global::System.Drawing.SystemColors.Window;
			dataGridViewCellStyle.Font = new global::System.Drawing.Font("Calibri", 9.75f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			dataGridViewCellStyle.ForeColor = global::System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = global::System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
			this.FieldGridView.DefaultCellStyle = dataGridViewCellStyle;
			resources.ApplyResources(this.FieldGridView, "FieldGridView");
			this.FieldGridView.GridColor = global::System.Drawing.Color.FromArgb(224, 224, 224);
			this.FieldGridView.MultiSelect = false;
			this.FieldGridView.Name = "FieldGridView";
			this.FieldGridView.CellContentClick += new global::System.Windows.Forms.DataGridViewCellEventHandler(FieldGridView_CellContentClick);
			this.Use.FalseValue = "false";
			resources.ApplyResources(this.Use, "Use");
			this.Use.Name = "Use";
			this.Use.TrueValue = "true";
			this.Field.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.Field, "Field");
			this.Field.Name = "Field";
			this.Field.ReadOnly = true;
			this.Field.Resizable = global::System.Windows.Forms.DataGridViewTriState.True;
			this.Field.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			resources.ApplyResources(this.Type, "Type");
			this.Type.Name = "Type";
			this.IsImageTag.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			resources.ApplyResources(this.IsImageTag, "IsImageTag");
			this.IsImageTag.Name = "IsImageTag";
			this.IsImageTag.Resizable = global::System.Windows.Forms.DataGridViewTriState.False;
			this.ImageWidth.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			resources.ApplyResources(this.ImageWidth, "ImageWidth");
			this.ImageWidth.Name = "ImageWidth";
			this.ImageWidth.Resizable = global::System.Windows.Forms.DataGridViewTriState.False;
			this.ImageHeight.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			resources.ApplyResources(this.ImageHeight, "ImageHeight");
			this.ImageHeight.Name = "ImageHeight";
			this.ImageHeight.Resizable = global::System.Windows.Forms.DataGridViewTriState.False;
			resources.ApplyResources(this.SplitContainerViewsSettings, "SplitContainerViewsSettings");
			this.SplitContainerViewsSettings.FixedPanel = global::System.Windows.Forms.FixedPanel.Panel2;
			this.SplitContainerViewsSettings.Name = "SplitContainerViewsSettings";
			this.SplitContainerViewsSettings.Panel1.Controls.Add(this.SplitContainerTreeViewFileView);
			this.SplitContainerViewsSettings.Panel2.Controls.Add(this.SplitContainerTableTagsHelp);
			resources.ApplyResources(this.SplitContainerTableTagsHelp, "SplitContainerTableTagsHelp");
			this.SplitContainerTableTagsHelp.FixedPanel = global::System.Windows.Forms.FixedPanel.Panel2;
			this.SplitContainerTableTagsHelp.Name = "SplitContainerTableTagsHelp";
			this.SplitContainerTableTagsHelp.Panel1.Controls.Add(this.SplitContainerTableTagsGrid);
			this.SplitContainerTableTagsHelp.Panel2.Controls.Add(this.lnkLearnMoreSharePointBuilder);
			resources.ApplyResources(this.SplitContainerTableTagsGrid, "SplitContainerTableTagsGrid");
			this.SplitContainerTableTagsGrid.FixedPanel = global::System.Windows.Forms.FixedPanel.Panel1;
			this.SplitContainerTableTagsGrid.Name = "SplitContainerTableTagsGrid";
			this.SplitContainerTableTagsGrid.Panel1.Controls.Add(this.chkViewFodlerItems);
			this.SplitContainerTableTagsGrid.Panel1.Controls.Add(this.lblIncludeItemsInFolders);
			this.SplitContainerTableTagsGrid.Panel1.Controls.Add(this.TableNameTextBox);
			this.SplitContainerTableTagsGrid.Panel1.Controls.Add(this.TableTagCheckBox);
			this.SplitContainerTableTagsGrid.Panel1.Controls.Add(this.labelX2);
			this.SplitContainerTableTagsGrid.Panel1.Controls.Add(this.labelX1);
			this.SplitContainerTableTagsGrid.Panel2.Controls.Add(this.CriteriaGridView);
			resources.ApplyResources(this.TableNameTextBox, "TableNameTextBox");
			this.TableNameTextBox.Name = "TableNameTextBox";
			resources.ApplyResources(this.TableTagCheckBox, "TableTagCheckBox");
			this.TableTagCheckBox.Name = "TableTagCheckBox";
			this.TableTagCheckBox.CheckedChanged += new global::System.EventHandler(chkTableTag_CheckedChanged);
			this.labelX2.BackgroundStyle.Class = "";
			this.labelX2.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX2, "labelX2");
			this.labelX2.Name = "labelX2";
			this.labelX2.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
			this.labelX1.BackgroundStyle.Class = "";
			this.labelX1.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX1, "labelX1");
			this.labelX1.Name = "labelX1";
			this.labelX1.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
			dataGridViewCellStyle2.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = global::System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			dataGridViewCellStyle2.ForeColor = global::System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = global::System.Drawing.Color.FromArgb(255, 192, 128);
			dataGridViewCellStyle2.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
			this.CriteriaGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.CriteriaGridView.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.CriteriaGridView.Columns.AddRange(this.ExpressionColumn, this.OperatorColumn, this.CriteriaColumn, this.OrColumn1, this.OrColumn2, this.OrColumn3);
			dataGridViewCellStyle3.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = global::System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.Font = new global::System.Drawing.Font("Calibri", 9.75f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			dataGridViewCellStyle3.ForeColor = global::System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.SelectionBackColor = global::System.Drawing.Color.FromArgb(255, 192, 128);
			dataGridViewCellStyle3.SelectionForeColor = global::System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
			this.CriteriaGridView.DefaultCellStyle = dataGridViewCellStyle3;
			resources.ApplyResources(this.CriteriaGridView, "CriteriaGridView");
			this.CriteriaGridView.GridColor = global::System.Drawing.Color.FromArgb(208, 215, 229);
			this.CriteriaGridView.Name = "CriteriaGridView";
			this.CriteriaGridView.CurrentCellDirtyStateChanged += new global::System.EventHandler(CriteriaGridView_CurrentCellDirtyStateChanged);
			this.CriteriaGridView.DataError += new global::System.Windows.Forms.DataGridViewDataErrorEventHandler(CriteriaGridView_DataError);
			this.CriteriaGridView.RowsAdded += new global::System.Windows.Forms.DataGridViewRowsAddedEventHandler(CriteriaGridView_RowsAdded);
			this.CriteriaGridView.KeyDown += new global::System.Windows.Forms.KeyEventHandler(CriteriaGridView_KeyDown);
			resources.ApplyResources(this.ExpressionColumn, "ExpressionColumn");
			this.ExpressionColumn.Name = "ExpressionColumn";
			resources.ApplyResources(this.OperatorColumn, "OperatorColumn");
			this.OperatorColumn.Items.AddRange(new object[] { "=", ">", "<", ">=", "<=", "!=" });
			this.OperatorColumn.Name = "OperatorColumn";
			resources.ApplyResources(this.CriteriaColumn, "CriteriaColumn");
			this.CriteriaColumn.Name = "CriteriaColumn";
			this.CriteriaColumn.Resizable = global::System.Windows.Forms.DataGridViewTriState.True;
			this.CriteriaColumn.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			resources.ApplyResources(this.OrColumn1, "OrColumn1");
			this.OrColumn1.Name = "OrColumn1";
			this.OrColumn1.Resizable = global::System.Windows.Forms.DataGridViewTriState.True;
			this.OrColumn1.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			resources.ApplyResources(this.OrColumn2, "OrColumn2");
			this.OrColumn2.Name = "OrColumn2";
			this.OrColumn2.Resizable = global::System.Windows.Forms.DataGridViewTriState.True;
			this.OrColumn2.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			resources.ApplyResources(this.OrColumn3, "OrColumn3");
			this.OrColumn3.Name = "OrColumn3";
			this.OrColumn3.Resizable = global::System.Windows.Forms.DataGridViewTriState.True;
			this.OrColumn3.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.lnkLearnMoreSharePointBuilder.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Learn_More_32;
			resources.ApplyResources(this.lnkLearnMoreSharePointBuilder, "lnkLearnMoreSharePointBuilder");
			this.lnkLearnMoreSharePointBuilder.LinkColor = global::System.Drawing.Color.FromArgb(192, 64, 0);
			this.lnkLearnMoreSharePointBuilder.Name = "lnkLearnMoreSharePointBuilder";
			this.lnkLearnMoreSharePointBuilder.TabStop = true;
			this.lnkLearnMoreSharePointBuilder.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkLearnMoreSharePointBuilder_LinkClicked);
			this.imageList1.ImageStream = (global::System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList1.ImageStream");
			this.imageList1.TransparentColor = global::System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Globe.png");
			this.imageList1.Images.SetKeyName(1, "FolderClosed.png");
			this.imageList1.Images.SetKeyName(2, "Report.png");
			this.imageList1.Images.SetKeyName(3, "Remember.png");
			this.balloonTipLearnMore.CaptionImage = global::Lormevik.SlideGen.Office.Properties.Resources.Help21;
			this.balloonTipLearnMore.Enabled = false;
			resources.ApplyResources(this.chkViewFodlerItems, "chkViewFodlerItems");
			this.chkViewFodlerItems.Name = "chkViewFodlerItems";
			this.lblIncludeItemsInFolders.BackgroundStyle.Class = "";
			this.lblIncludeItemsInFolders.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lblIncludeItemsInFolders, "lblIncludeItemsInFolders");
			this.lblIncludeItemsInFolders.Name = "lblIncludeItemsInFolders";
			this.lblIncludeItemsInFolders.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = global::System.Drawing.Color.Transparent;
			base.Controls.Add(this.SplitContainerViewsSettings);
			base.Name = "SharePointBuilder";
			this.SplitContainerTreeViewFileView.Panel1.ResumeLayout(false);
			this.SplitContainerTreeViewFileView.Panel2.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)this.SplitContainerTreeViewFileView).EndInit();
			this.SplitContainerTreeViewFileView.ResumeLayout(false);
			this.SplitContainerSiteTreeView.Panel1.ResumeLayout(false);
			this.SplitContainerSiteTreeView.Panel2.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)this.SplitContainerSiteTreeView).EndInit();
			this.SplitContainerSiteTreeView.ResumeLayout(false);
			this.SplitContainerSitePicker.Panel1.ResumeLayout(false);
			this.SplitContainerSitePicker.Panel2.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)this.SplitContainerSitePicker).EndInit();
			this.SplitContainerSitePicker.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)this.FieldGridView).EndInit();
			this.SplitContainerViewsSettings.Panel1.ResumeLayout(false);
			this.SplitContainerViewsSettings.Panel2.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)this.SplitContainerViewsSettings).EndInit();
			this.SplitContainerViewsSettings.ResumeLayout(false);
			this.SplitContainerTableTagsHelp.Panel1.ResumeLayout(false);
			this.SplitContainerTableTagsHelp.Panel2.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)this.SplitContainerTableTagsHelp).EndInit();
			this.SplitContainerTableTagsHelp.ResumeLayout(false);
			this.SplitContainerTableTagsGrid.Panel1.ResumeLayout(false);
			this.SplitContainerTableTagsGrid.Panel1.PerformLayout();
			this.SplitContainerTableTagsGrid.Panel2.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)this.SplitContainerTableTagsGrid).EndInit();
			this.SplitContainerTableTagsGrid.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)this.CriteriaGridView).EndInit();
			base.ResumeLayout(false);
		}
	}
}
