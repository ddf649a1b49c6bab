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
			catch (SoapException ex)
			{
				CommonFunctions.ShowSoapError(ex);
			}
			catch (LormevikBusinessException ex2)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex2.Message);
			}
			catch (LormevikSystemException ex3)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex3.Message);
			}
			catch (LormevikValidationException ex4)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex4.Message);
			}
			catch (Exception ex5)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex5.Message);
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
			catch (SoapException ex)
			{
				CommonFunctions.ShowSoapError(ex);
			}
			catch (LormevikBusinessException ex2)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex2.Message);
			}
			catch (LormevikSystemException ex3)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex3.Message);
			}
			catch (LormevikValidationException ex4)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex4.Message);
			}
			catch (Exception ex5)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex5.Message);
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
				string value = SitesComboBox.SelectedValue.ToString().Split('|')[0];
				if (value == _templateMetadata.SiteId.ToString())
				{
					break;
				}
			}
			SitesComboBox.SelectedIndexChanged += cmbSites_SelectedIndexChanged;
			if (license.Edition != "STANDARD" && license.Edition != "ENTERPRISE" && license.Edition != "TRIAL")
			{
				SitesComboBox.Enabled = false;
			}
			DataSourceBase dataSourceBase = (from d in _templateMetadata.Properties.DataSourcesDefinition.DataSources
			where d.Category == "Input"
			select d).FirstOrDefault();
			if (dataSourceBase == null)
			{
				CreateDefaultDataSourceLinkButton.Visible = true;
			}
		}

		private IEnumerable<object[]> GetTestInputValues()
		{
			object[][] array = new object[_spListFields.Count][];
			int num = 0;
			if (_spListFields.Count > 0)
			{
				using (SelectListItem selectListItem = new SelectListItem(_templateMetadata, _spListFields.ToArray()))
				{
					if (selectListItem.ShowDialog() == DialogResult.OK)
					{
						string[][] array2 = _spListFields.ToArray();
						for (int i = 0; i < array2.Length; i++)
						{
							string[] array3 = array2[i];
							Type type = System.Type.GetType(Tools.GetXMLDataType(array3[2]));
							if (selectListItem.InputFields == null)
							{
								return null;
							}
							object input = selectListItem.InputFields[array3[0]];
							try
							{
								array[num] = new object[3];
								array[num][0] = array3[0];
								array[num][2] = type;
								if (type != null)
								{
									array[num][1] = Convert.ChangeType(input, type);
								}
							}
							catch (Exception)
							{
								array[num][1] = null;
							}
							num++;
						}
					}
					else
					{
						array = null;
					}
				}
			}
			return array;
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
			for (int num = 0; num < SitesComboBox.Items.Count; num++)
			{
				SitesComboBox.SelectedIndex = num;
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
			string[][] array = sharePointListFieldsInfo;
			for (int i = 0; i < array.Length; i++)
			{
				string[] array2 = array[i];
				if (sharePointListInfo[2] == "PictureLibrary" && array2[2] == "File")
				{
					int index = FieldGridView.Rows.Add(false, array2[1], "Image");
					FieldGridView.Rows[index].Tag = array2[0];
					FieldGridView.Rows[index].Cells["IsImageTag"].Value = true;
					FieldGridView.Rows[index].Cells["ImageWidth"].Value = 100;
					FieldGridView.Rows[index].Cells["ImageHeight"].Value = 100;
				}
				else
				{
					int index2 = FieldGridView.Rows.Add(false, array2[1], array2[2]);
					FieldGridView.Rows[index2].Tag = array2[0];
				}
			}
			List<SharePointDataProviderBase.FieldRef>.Enumerator enumerator = dataProviderOptions.ViewFields.GetEnumerator();
			while (enumerator.MoveNext())
			{
				SharePointDataProviderBase.FieldRef fieldRef = enumerator.Current;
				foreach (DataGridViewRow item in (IEnumerable)FieldGridView.Rows)
				{
					if (item.Tag.ToString() == fieldRef.Name)
					{
						item.Cells[0].Value = true;
						{
							foreach (Tag tag2 in dataSource.Tags)
							{
								if (tag2.Name == _dataSourceName + "SPS." + fieldRef.Name)
								{
									if (!(tag2.IsImageTag.ToLower() == true.ToString().ToLower()))
									{
										break;
									}
									item.Cells["IsImageTag"].Value = tag2.IsImageTag;
									item.Cells["ImageWidth"].Value = tag2.ImageWidth;
									item.Cells["ImageHeight"].Value = tag2.ImageHeight;
									item.Cells["Type"].Value = "Image";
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
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.XmlResolver = null;
			xmlDocument.LoadXml(dataProviderOptions.Query);
			XmlNodeList elementsByTagName = xmlDocument.GetElementsByTagName("And");
			if (FoldersTreeView.SelectedNode != null && FoldersTreeView.SelectedNode.Tag != null && FoldersTreeView.SelectedNode.Tag.ToString() == "ExternalList" && elementsByTagName.Count == 0)
			{
				XmlElement xmlElement = xmlDocument.CreateElement("And");
				xmlElement.InnerXml = xmlDocument.FirstChild.InnerXml;
				xmlDocument.FirstChild.RemoveAll();
				xmlDocument.FirstChild.AppendChild(xmlElement);
				elementsByTagName = xmlDocument.GetElementsByTagName("And");
			}
			CriteriaGridView.Rows.Clear();
			int num2 = 0;
			for (int num3 = elementsByTagName.Count - 1; num3 >= 0; num3--)
			{
				XmlNode xmlNode = elementsByTagName[num3];
				XmlNodeList xmlNodeList = xmlNode.SelectNodes("Or");
				if (xmlNodeList != null)
				{
					if (xmlNodeList.Count > 0)
					{
						if (num3 < elementsByTagName.Count - 1)
						{
							CriteriaGridView.Rows.Add();
						}
					}
					else if (xmlNodeList.Count == 0)
					{
						IEnumerator enumerator3 = xmlNode.GetEnumerator();
						while (enumerator3.MoveNext())
						{
							XmlNode xmlNode2 = (XmlNode)enumerator3.Current;
							if (xmlNode2 != null && xmlNode2.FirstChild != null && xmlNode2.FirstChild.Attributes != null && xmlNode2.Name != "And" && xmlNode2.FirstChild.Attributes["Name"].Value != "FSObjType")
							{
								CriteriaGridView.Rows.Add();
								PopulateExpressionFromNode(xmlNode2.FirstChild, num2);
								num2++;
							}
						}
					}
					IEnumerator enumerator2 = xmlNodeList.GetEnumerator();
					{
						while (enumerator2.MoveNext())
						{
							XmlNode xmlNode3 = (XmlNode)enumerator2.Current;
							if (num3 == elementsByTagName.Count - 1)
							{
								CriteriaGridView.Rows.Add();
							}
							XmlDocument xmlDocument2 = new XmlDocument();
							xmlDocument2.LoadXml(xmlNode3.OuterXml);
							XmlNodeList xmlNodeList2 = xmlDocument2.SelectNodes("//FieldRef");
							if (xmlNodeList2 != null)
							{
								foreach (XmlNode item2 in xmlNodeList2)
								{
									PopulateExpressionFromNode(item2, num2);
								}
								if (num3 == elementsByTagName.Count - 1)
								{
									num2++;
								}
							}
						}
					}
					if (xmlNodeList.Count > 0)
					{
						if (num3 < elementsByTagName.Count - 1)
						{
							num2++;
						}
						foreach (XmlNode item3 in xmlNode)
						{
							if (item3 != null && item3.FirstChild != null && item3.FirstChild.Attributes != null && item3.Name != "And" && item3.Name != "Or" && item3.FirstChild.Attributes["Name"].Value != "FSObjType")
							{
								CriteriaGridView.Rows.Add();
								PopulateExpressionFromNode(item3.FirstChild, num2);
								num2++;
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
				if (CriteriaGridView.Rows[index].Cells["OrColumn3"].Value != null && !(CriteriaGridView.Rows[index].Cells["OrColumn3"].Value.ToString() == string.Empty))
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
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("Name");
			dataTable.Columns.Add("Guid");
			string[][] array = siteSiblings;
			foreach (string[] array2 in array)
			{
				int num = array2[2].IndexOf("/", 8, StringComparison.Ordinal);
				if (num == -1)
				{
					num = array2[2].Length;
				}
				string searchString = array2[2].Substring(0, num);
				dataTable.Rows.Add(array2[1] + " (" + array2[2].Replace(searchString, _templateMetadata.ServerUrl) + ")", array2[0] + "|" + array2[2].Replace(searchString, _templateMetadata.ServerUrl));
			}
			SitesComboBox.DisplayMember = "Name";
			SitesComboBox.ValueMember = "Guid";
			SitesComboBox.DataSource = dataTable;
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
			catch (SoapException ex)
			{
				CommonFunctions.ShowSoapError(ex);
			}
			catch (LormevikBusinessException ex2)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex2.Message);
			}
			catch (LormevikSystemException ex3)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex3.Message);
			}
			catch (LormevikValidationException ex4)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex4.Message);
			}
			catch (Exception ex5)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex5.Message);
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
			foreach (string[] sPListField in _spListFields)
			{
				if (sPListField[2] != "File" && sPListField[2] != "Image")
				{
					dataTable.Rows.Add(sPListField[0], sPListField[1]);
				}
			}
			return dataTable;
		}

		private void PopulateListCriteria(int index)
		{
			try
			{
				((DataGridViewComboBoxCell)CriteriaGridView.Rows[index].Cells[0]).Items.Clear();
				foreach (DataGridViewRow item in (IEnumerable)FieldGridView.Rows)
				{
					if (item.Cells["Type"].Value.ToString() != "File" && item.Cells["Type"].Value.ToString() != "Image")
					{
						((DataGridViewComboBoxCell)CriteriaGridView.Rows[index].Cells["ExpressionColumn"]).Items.Add(item.Cells["Field"].Value.ToString());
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
			catch (SoapException ex)
			{
				CommonFunctions.ShowSoapError(ex);
			}
			catch (LormevikBusinessException ex2)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex2.Message);
			}
			catch (LormevikSystemException ex3)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex3.Message);
			}
			catch (LormevikValidationException ex4)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex4.Message);
			}
			catch (Exception ex5)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex5.Message);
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
			catch (SoapException ex)
			{
				CommonFunctions.ShowSoapError(ex);
			}
			catch (LormevikBusinessException ex2)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex2.Message);
			}
			catch (LormevikSystemException ex3)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex3.Message);
			}
			catch (LormevikValidationException ex4)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex4.Message);
			}
			catch (Exception ex5)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex5.Message);
			}
		}

		private DataSourceBase CreateDataSource()
		{
			DataSourceBase result;
			try
			{
				DataSourceBase dataSourceBase = new DataSourceBase();
				if (_dataSource != null)
				{
					dataSourceBase.Category = _dataSource.Category;
				}
				dataSourceBase.Name = _dataSourceName;
				dataSourceBase.Tags = new List<Tag>();
				dataSourceBase.UniqueId = _uniqueId;
				Tag tag = new Tag();
				if (TableTagCheckBox.Checked)
				{
					tag.Name = _dataSourceName + "SPS." + TableNameTextBox.Text;
					tag.FriendlyName = TableNameTextBox.Text;
					tag.Type = typeof(DataTable).ToString();
					tag.IsTable = true.ToString();
					tag.IsInputTag = false.ToString();
					tag.IsImageTag = false.ToString();
					tag.ChildTags = new List<Tag>();
					tag.DataSourceBase = dataSourceBase;
					dataSourceBase.Tags.Add(tag);
				}
				IEnumerator enumerator = ((IEnumerable)FieldGridView.Rows).GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						DataGridViewRow dataGridViewRow = (DataGridViewRow)enumerator.Current;
						if (!bool.Parse(dataGridViewRow.Cells["Use"].Value.ToString()))
						{
							continue;
						}
						Tag tag2 = new Tag
						{
							Name = _dataSourceName + "SPS." + dataGridViewRow.Tag,
							FriendlyName = dataGridViewRow.Cells["Field"].Value.ToString(),
							Type = Tools.GetXMLDataType(dataGridViewRow.Cells["Type"].Value.ToString()),
							IsInputTag = false.ToString(),
							IsTable = false.ToString(),
							IsImageTag = ((dataGridViewRow.Cells["IsImageTag"].Value == null) ? false.ToString() : dataGridViewRow.Cells["IsImageTag"].Value.ToString())
						};
						if (dataGridViewRow.Cells["ImageWidth"].Value != null && dataGridViewRow.Cells["ImageHeight"].Value != null)
						{
							tag2.ImageWidth = dataGridViewRow.Cells["ImageWidth"].Value.ToString();
							tag2.ImageHeight = dataGridViewRow.Cells["ImageHeight"].Value.ToString();
						}
						bool flag = false;
						foreach (DataGridViewRow item in (IEnumerable)CriteriaGridView.Rows)
						{
							if (item.Cells["ExpressionColumn"].Value != null && item.Cells["OperatorColumn"].Value != null && item.Cells["CriteriaColumn"].Value != null && dataGridViewRow.Cells[1].Value.ToString() == item.Cells["ExpressionColumn"].Value.ToString())
							{
								flag = true;
								break;
							}
						}
						if (TableTagCheckBox.Checked)
						{
							tag2.Parent = tag;
							tag.ChildTags.Add(tag2);
							if (!flag)
							{
								continue;
							}
							Tag tag3 = new Tag
							{
								Name = _dataSourceName + "SPS." + dataGridViewRow.Tag,
								FriendlyName = dataGridViewRow.Cells["Field"].Value.ToString(),
								Type = Tools.GetXMLDataType(dataGridViewRow.Cells["Type"].Value.ToString()),
								IsInputTag = true.ToString(),
								IsTable = false.ToString(),
								DataSourceBase = dataSourceBase,
								IsImageTag = ((dataGridViewRow.Cells["IsImageTag"].Value == null) ? false.ToString() : dataGridViewRow.Cells["IsImageTag"].Value.ToString())
							};
							if (dataGridViewRow.Cells["ImageWidth"].Value != null && dataGridViewRow.Cells["ImageHeight"].Value != null)
							{
								tag3.ImageWidth = dataGridViewRow.Cells["ImageWidth"].Value.ToString();
								tag3.ImageHeight = dataGridViewRow.Cells["ImageHeight"].Value.ToString();
							}
							dataSourceBase.Tags.Add(tag3);
						}
						else
						{
							if (flag)
							{
								tag2.IsInputTag = true.ToString();
							}
							tag2.DataSourceBase = dataSourceBase;
							dataSourceBase.Tags.Add(tag2);
						}
					}
				}
				finally
				{
					if (enumerator is IDisposable)
					{
						(enumerator as IDisposable).Dispose();
					}
				}
				IEnumerator enumerator2 = ((IEnumerable)CriteriaGridView.Rows).GetEnumerator();
				try
				{
					while (enumerator2.MoveNext())
					{
						DataGridViewRow dataGridViewRow2 = (DataGridViewRow)enumerator2.Current;
						bool flag2 = false;
						if (dataGridViewRow2.Cells["ExpressionColumn"].Value != null && dataGridViewRow2.Cells["OperatorColumn"].Value != null && dataGridViewRow2.Cells["CriteriaColumn"].Value != null)
						{
							IEnumerator enumerator3 = ((IEnumerable)FieldGridView.Rows).GetEnumerator();
							try
							{
								while (enumerator3.MoveNext())
								{
									DataGridViewRow dataGridViewRow3 = (DataGridViewRow)enumerator3.Current;
									if (bool.Parse(dataGridViewRow3.Cells["Use"].Value.ToString()) && dataGridViewRow3.Cells[1].Value.ToString() == dataGridViewRow2.Cells["ExpressionColumn"].Value.ToString())
									{
										flag2 = true;
										break;
									}
								}
							}
							finally
							{
								if (enumerator3 is IDisposable)
								{
									(enumerator3 as IDisposable).Dispose();
								}
							}
							string text = string.Empty;
							string text2 = string.Empty;
							string text3 = string.Empty;
							IEnumerator enumerator4 = ((IEnumerable)FieldGridView.Rows).GetEnumerator();
							try
							{
								while (enumerator4.MoveNext())
								{
									DataGridViewRow dataGridViewRow4 = (DataGridViewRow)enumerator4.Current;
									if (dataGridViewRow4.Cells[1].Value.ToString() == dataGridViewRow2.Cells["ExpressionColumn"].Value.ToString())
									{
										text = dataGridViewRow4.Tag.ToString();
										text2 = dataGridViewRow4.Cells[1].Value.ToString();
										text3 = dataGridViewRow4.Cells[2].Value.ToString();
										break;
									}
								}
							}
							finally
							{
								if (enumerator4 is IDisposable)
								{
									(enumerator4 as IDisposable).Dispose();
								}
							}
							if (!flag2)
							{
								Tag tag4 = new Tag();
								tag4.Name = _dataSourceName + "SPS." + text;
								tag4.FriendlyName = text2;
								tag4.Type = Tools.GetXMLDataType(text3);
								tag4.Mapped = dataGridViewRow2.Cells["CriteriaColumn"].Value.ToString();
								if (tag4.Mapped == "~UserValue~")
								{
									tag4.UserValue = dataGridViewRow2.Cells["CriteriaColumn"].FormattedValue.ToString();
									ValidateUserValue(tag4.FriendlyName, tag4.UserValue, System.Type.GetType(tag4.Type));
								}
								tag4.IsInputTag = true.ToString();
								tag4.IsImageTag = false.ToString();
								tag4.IsTable = false.ToString();
								tag4.DataSourceBase = dataSourceBase;
								dataSourceBase.Tags.Add(tag4);
								continue;
							}
							List<Tag>.Enumerator enumerator5 = dataSourceBase.Tags.GetEnumerator();
							try
							{
								while (enumerator5.MoveNext())
								{
									Tag current = enumerator5.Current;
									if (!(current.Name == _dataSourceName + "SPS." + text))
									{
										continue;
									}
									current.Mapped = dataGridViewRow2.Cells["CriteriaColumn"].Value.ToString();
									if (current.Mapped == "~UserValue~")
									{
										current.UserValue = dataGridViewRow2.Cells["CriteriaColumn"].FormattedValue.ToString();
										ValidateUserValue(current.FriendlyName, current.UserValue, System.Type.GetType(current.Type));
									}
									else if (text3 == "Lookup" || text3 == "LookupMulti")
									{
										string[] array = _spListFields.FirstOrDefault((string[] s) => s[1] == current.Mapped || s[0] == current.Mapped);
										if (array != null)
										{
											current.Type = System.Type.GetType(Tools.GetXMLDataType(array[2])).ToString();
										}
									}
								}
							}
							finally
							{
								((IDisposable)enumerator5).Dispose();
							}
						}
					}
				}
				finally
				{
					if (enumerator2 is IDisposable)
					{
						(enumerator2 as IDisposable).Dispose();
					}
				}
				if (dataSourceBase.Tags == null || dataSourceBase.Tags.Count == 0)
				{
					throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationNoFieldsSelected", CultureInfo.CurrentCulture));
				}
				BuildMetaData(dataSourceBase);
				result = dataSourceBase;
			}
			catch (SoapException ex)
			{
				CommonFunctions.ShowSoapError(ex);
				result = null;
			}
			catch (LormevikBusinessException ex2)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex2.Message);
				result = null;
			}
			catch (LormevikSystemException ex3)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex3.Message);
				result = null;
			}
			catch (LormevikValidationException ex4)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex4.Message);
				result = null;
			}
			catch (Exception ex5)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex5.Message);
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
			SharePointDataProviderBase sharePointDataProviderBase = new SharePointDataProviderBase();
			sharePointDataProviderBase.Type = 0.ToString(CultureInfo.InvariantCulture);
			sharePointDs.DataProvider = sharePointDataProviderBase;
			string value = SitesComboBox.SelectedValue.ToString().Split('|')[0];
			string text = string.Empty;
			string text2 = string.Empty;
			string text3 = string.Empty;
			bool flag = false;
			TreeNode treeNode = null;
			if (FoldersTreeView.SelectedNode != null)
			{
				treeNode = FoldersTreeView.Nodes.Find(FoldersTreeView.SelectedNode.Name, searchAllChildren: true)[0];
			}
			if (treeNode != null)
			{
				if (treeNode.Tag.ToString() == "Folder")
				{
					text3 = treeNode.Name;
					while (treeNode.Tag.ToString() != "List" && treeNode.Tag.ToString() != "ExternalList")
					{
						treeNode = treeNode.Parent;
					}
				}
				if (treeNode.Tag.ToString() == "List" || treeNode.Tag.ToString() == "ExternalList")
				{
					text2 = treeNode.Name;
					if (treeNode.Tag.ToString() == "ExternalList")
					{
						flag = true;
					}
					do
					{
						treeNode = treeNode.Parent;
					}
					while (!(treeNode.Tag.ToString() == "Web") && !(treeNode.Tag.ToString() == "Root"));
				}
				if (treeNode.Tag.ToString() == "Web" || treeNode.Tag.ToString() == "Root")
				{
					text = treeNode.Name;
				}
			}
			if (text2 == string.Empty)
			{
				throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationNoListSelected", CultureInfo.CurrentCulture));
			}
			if (FoldersTreeView.SelectedNode != null)
			{
				sharePointDataProviderBase.FullPath = FoldersTreeView.SelectedNode.FullPath;
				sharePointDataProviderBase.FullUrl = ((!(text3 == string.Empty)) ? _sharePointService.GetSharePointFolderUrl(new Guid(value), new Guid(text), new Guid(text2), new Guid(text3), _templateMetadata.ServerUrl) : _sharePointService.GetSharePointFolderUrl(new Guid(value), new Guid(text), new Guid(text2), new Guid(text2), _templateMetadata.ServerUrl));
				sharePointDataProviderBase.SiteID = value;
				sharePointDataProviderBase.WebID = text;
				sharePointDataProviderBase.ListID = text2;
				sharePointDataProviderBase.FolderID = text3;
				sharePointDataProviderBase.ViewFolderItems = chkViewFodlerItems.Checked;
				sharePointDataProviderBase.ViewFields = new List<SharePointDataProviderBase.FieldRef>();
				XmlDocument xmlDocument = new XmlDocument();
				XmlElement xmlElement = xmlDocument.CreateElement("Query");
				xmlDocument.AppendChild(xmlElement);
				CAMLQuery cAMLQuery = new CAMLQuery();
				cAMLQuery.Initialize(xmlDocument);
				XmlElement whereQuery = cAMLQuery.GetWhereQuery();
				xmlElement.AppendChild(whereQuery);
				int num = 0;
				foreach (DataGridViewRow item in (IEnumerable)CriteriaGridView.Rows)
				{
					object value2 = item.Cells["ExpressionColumn"].Value;
					string lookupFieldType = string.Empty;
					object value3 = item.Cells["OperatorColumn"].Value ?? string.Empty;
					object value4 = item.Cells["CriteriaColumn"].Value;
					object formattedValue = item.Cells["CriteriaColumn"].FormattedValue;
					object value5 = item.Cells["OrColumn1"].Value;
					object formattedValue2 = item.Cells["OrColumn1"].FormattedValue;
					object value6 = item.Cells["OrColumn2"].Value;
					object formattedValue3 = item.Cells["OrColumn2"].FormattedValue;
					object value7 = item.Cells["OrColumn3"].Value;
					object formattedValue4 = item.Cells["OrColumn3"].FormattedValue;
					string lookupValueId = string.Empty;
					if (value2 != null)
					{
						foreach (DataGridViewRow item2 in (IEnumerable)FieldGridView.Rows)
						{
							if (item2.Cells[1].Value.ToString() != value2.ToString())
							{
								continue;
							}
							value2 = item2.Tag.ToString();
							lookupFieldType = item2.Cells[2].Value.ToString();
							if (value4 == null)
							{
								throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationNoCriteriaSPS", CultureInfo.CurrentCulture) + item.Cells["ExpressionColumn"].Value);
							}
							if (!(item2.Tag.ToString().Trim() == value4.ToString()) && !(item2.Tag.ToString().Trim() == value2.ToString()) && (value5 == null || !(item2.Tag.ToString().Trim() == value5.ToString())) && (value6 == null || !(item2.Tag.ToString().Trim() == value6.ToString())) && (value7 == null || !(item2.Tag.ToString().Trim() == value7.ToString())))
							{
								break;
							}
							item2.Cells["Use"].Value = true;
							break;
						}
						if (value3.ToString() != string.Empty && value4 != null)
						{
							num++;
						}
					}
					cAMLQuery.AddClause(value2, lookupFieldType, value3, value4, formattedValue, value5, formattedValue2, value6, formattedValue3, value7, formattedValue4, lookupValueId);
				}
				cAMLQuery.StructureQuery(num, flag);
				foreach (DataGridViewRow item3 in (IEnumerable)FieldGridView.Rows)
				{
					if (bool.Parse(item3.Cells["Use"].Value.ToString()))
					{
						SharePointDataProviderBase.FieldRef item4 = new SharePointDataProviderBase.FieldRef
						{
							Name = item3.Tag.ToString()
						};
						sharePointDataProviderBase.ViewFields.Add(item4);
					}
				}
				sharePointDataProviderBase.Query = xmlElement.InnerXml;
			}
		}

		private void ShowTestResult()
		{
			object[][] array = new object[_spListFields.Count][];
			int num = 0;
			if (_spListFields.Count > 0)
			{
				using (SelectListItem selectListItem = new SelectListItem(_templateMetadata, _spListFields.ToArray()))
				{
					if (selectListItem.ShowDialog() == DialogResult.OK)
					{
						foreach (string[] sPListField in _spListFields)
						{
							Type type = System.Type.GetType(Tools.GetXMLDataType(sPListField[2]));
							if (selectListItem.InputFields != null)
							{
								object input = selectListItem.InputFields[sPListField[0]];
								try
								{
									array[num] = new object[3];
									array[num][0] = sPListField[0];
									array[num][2] = type;
									if (type != null)
									{
										array[num][1] = Convert.ChangeType(input, type);
									}
								}
								catch (Exception)
								{
									array[num][1] = null;
								}
								num++;
							}
						}
						ShowTestResult(array);
					}
				}
			}
		}

		private void ShowTestResult(IEnumerable<object[]> inputValues)
		{
			List<EngineTag> list = new List<EngineTag>();
			List<Tag> tags = _dataSource.Tags;
			if (inputValues != null)
			{
				foreach (object[] item in inputValues)
				{
					list.Add(new EngineTag(item[0].ToString(), item[1], item[2] as Type));
				}
			}
			List<EngineTag> list2 = Serialiser.DeserializeByteArray<List<EngineTag>>(_dataSourcesService.ExecuteDataSource(Serialiser.SerializeToByteArray(list), DataSourceBase.SerializeTags(tags), DataSourceBase.SerializeDataSourceBase(_dataSource), CultureInfo.CurrentCulture.LCID));
			List<EngineTag>.Enumerator enumerator = list2.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					EngineTag mergedTag = enumerator.Current;
					if (!(mergedTag.TagDataType == System.Type.GetType("System.Byte[]")))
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
				((IDisposable)enumerator).Dispose();
			}
			using (TagTestResults tagTestResults = new TagTestResults(list2, tags))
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
					TreeNode treeNode = e.Node;
					string name = treeNode.Name;
					while (treeNode.Tag.ToString() != "Web" && treeNode.Tag.ToString() != "Root")
					{
						treeNode = treeNode.Parent;
					}
					string name2 = treeNode.Name;
					string[][] sharePointListFieldsInfo = _sharePointService.GetSharePointListFieldsInfo(new Guid(SitesComboBox.SelectedValue.ToString().Split('|')[0]), new Guid(name2), new Guid(name), includeHidden: false, includeDependentLookups: true, includeReadOnly: true, CultureInfo.CurrentCulture.LCID);
					string[] sharePointListInfo = _sharePointService.GetSharePointListInfo(new Guid(SitesComboBox.SelectedValue.ToString().Split('|')[0]), new Guid(name2), new Guid(name), CultureInfo.CurrentCulture.LCID);
					FieldGridView.Rows.Clear();
					string[][] array = sharePointListFieldsInfo;
					for (int i = 0; i < array.Length; i++)
					{
						string[] array2 = array[i];
						if (sharePointListInfo[2] == "PictureLibrary" && array2[2] == "File")
						{
							array2[2] = "Image";
						}
						int index = FieldGridView.Rows.Add(false, array2[1], array2[2]);
						FieldGridView.Rows[index].Tag = array2[0];
					}
				}
				else if (e.Node.Tag.ToString() == "Folder")
				{
					TreeNode treeNode2 = e.Node;
					while (treeNode2.Tag.ToString() != "List" && treeNode2.Tag.ToString() != "ExternalList")
					{
						treeNode2 = treeNode2.Parent;
					}
					string text = treeNode2.Name;
					while (treeNode2.Tag.ToString() != "Web" && treeNode2.Tag.ToString() != "Root")
					{
						treeNode2 = treeNode2.Parent;
					}
					string text2 = treeNode2.Name;
					string[][] sharePointListFieldsInfo2 = _sharePointService.GetSharePointListFieldsInfo(new Guid(SitesComboBox.SelectedValue.ToString().Split('|')[0]), new Guid(text2), new Guid(text), includeHidden: false, includeDependentLookups: true, includeReadOnly: true, CultureInfo.CurrentCulture.LCID);
					string[] sharePointListInfo2 = _sharePointService.GetSharePointListInfo(new Guid(SitesComboBox.SelectedValue.ToString().Split('|')[0]), new Guid(text2), new Guid(text), CultureInfo.CurrentCulture.LCID);
					FieldGridView.Rows.Clear();
					string[][] array = sharePointListFieldsInfo2;
					for (int i = 0; i < array.Length; i++)
					{
						string[] array3 = array[i];
						if (sharePointListInfo2[2] == "PictureLibrary" && array3[2] == "File")
						{
							array3[2] = "Image";
						}
						int index2 = FieldGridView.Rows.Add(false, array3[1], array3[2]);
						FieldGridView.Rows[index2].Tag = array3[0];
					}
				}
				if (e.Action != TreeViewAction.Unknown && e.Node.Tag.ToString() != "Site")
				{
					PopulateListCriteria(0);
				}
			}
			catch (SoapException ex)
			{
				CommonFunctions.ShowSoapError(ex);
			}
			catch (LormevikBusinessException ex2)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex2.Message);
			}
			catch (LormevikSystemException ex3)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex3.Message);
			}
			catch (LormevikValidationException ex4)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex4.Message);
			}
			catch (Exception ex5)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex5.Message);
			}
		}

		private void CriteriaGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			try
			{
				PopulateListCriteria(e.RowIndex);
			}
			catch (SoapException ex)
			{
				CommonFunctions.ShowSoapError(ex);
			}
			catch (LormevikBusinessException ex2)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex2.Message);
			}
			catch (LormevikSystemException ex3)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex3.Message);
			}
			catch (LormevikValidationException ex4)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex4.Message);
			}
			catch (Exception ex5)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex5.Message);
			}
		}

		private void chkTableTag_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				TableNameTextBox.Enabled = TableTagCheckBox.Checked;
			}
			catch (SoapException ex)
			{
				CommonFunctions.ShowSoapError(ex);
			}
			catch (LormevikBusinessException ex2)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex2.Message);
			}
			catch (LormevikSystemException ex3)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex3.Message);
			}
			catch (LormevikValidationException ex4)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex4.Message);
			}
			catch (Exception ex5)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex5.Message);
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
			catch (SoapException ex)
			{
				CommonFunctions.ShowSoapError(ex);
			}
			catch (LormevikBusinessException ex2)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex2.Message);
			}
			catch (LormevikSystemException ex3)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex3.Message);
			}
			catch (LormevikValidationException ex4)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex4.Message);
			}
			catch (Exception ex5)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex5.Message);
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
			catch (SoapException ex)
			{
				CommonFunctions.ShowSoapError(ex);
			}
			catch (LormevikBusinessException ex2)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex2.Message);
			}
			catch (LormevikSystemException ex3)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex3.Message);
			}
			catch (LormevikValidationException ex4)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex4.Message);
			}
			catch (Exception ex5)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex5.Message);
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
			catch (SoapException ex)
			{
				CommonFunctions.ShowSoapError(ex);
			}
			catch (LormevikBusinessException ex2)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex2.Message);
			}
			catch (LormevikSystemException ex3)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex3.Message);
			}
			catch (LormevikValidationException ex4)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex4.Message);
			}
			catch (Exception ex5)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex5.Message);
			}
		}

		private void cmbSites_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				foreach (DataGridViewRow item in (IEnumerable)FieldGridView.Rows)
				{
					item.Cells["Use"].Value = false;
					item.Cells["IsImageTag"].Value = false;
				}
				CriteriaGridView.Rows.Clear();
				FieldGridView.Rows.Clear();
				FoldersTreeView.Initialize(new Guid(SitesComboBox.SelectedValue.ToString().Split('|')[0]), _templateMetadata.WebId, SitesComboBox.SelectedValue.ToString().Split('|')[1], _userIdentity);
			}
			catch (SoapException ex)
			{
				CommonFunctions.ShowSoapError(ex);
			}
			catch (LormevikBusinessException ex2)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex2.Message);
			}
			catch (LormevikSystemException ex3)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex3.Message);
			}
			catch (LormevikValidationException ex4)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex4.Message);
			}
			catch (Exception ex5)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex5.Message);
			}
		}

		private void lnkLearnMoreSharePointBuilder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				CommonFunctions.ShowLearnMoreBalloon(FindForm(), lnkLearnMoreSharePointBuilder, ResourceManager.GetGlobalResourceObject("Message_SharePointBuilder", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Message_LearnMoreSharePointBuilder", CultureInfo.CurrentCulture), balloonTipLearnMore.CaptionImage.Clone() as Image);
			}
			catch (SoapException ex)
			{
				CommonFunctions.ShowSoapError(ex);
			}
			catch (LormevikBusinessException ex2)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex2.Message);
			}
			catch (LormevikSystemException ex3)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex3.Message);
			}
			catch (LormevikValidationException ex4)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex4.Message);
			}
			catch (Exception ex5)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex5.Message);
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
			catch (SoapException ex)
			{
				CommonFunctions.ShowSoapError(ex);
			}
			catch (LormevikBusinessException ex2)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex2.Message);
			}
			catch (LormevikSystemException ex3)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex3.Message);
			}
			catch (LormevikValidationException ex4)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex4.Message);
			}
			catch (Exception ex5)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex5.Message);
			}
		}

		private void CreateDefaultDataSourceLinkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				byte[] dataSource = _templateService.CreateDefaultDataSourcesDefinition(_templateMetadata.Properties.SiteID, _templateMetadata.Properties.WebID, _templateMetadata.Properties.AssociatedListID, _templateMetadata.Properties.UniqueID, CultureInfo.CurrentCulture.LCID);
				DataSourceBase dataSource2 = Serialiser.DeserializeByteArray<DataSourceBase>(dataSource);
				DisableTableTags();
				DisableControlsForDefaultDataSource();
				LoadDataSource(_templateMetadata, dataSource2);
			}
			catch (SoapException ex)
			{
				CommonFunctions.ShowSoapError(ex);
			}
			catch (LormevikBusinessException ex2)
			{
				CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex2.Message);
			}
			catch (LormevikSystemException ex3)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex3.Message);
			}
			catch (LormevikValidationException ex4)
			{
				CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex4.Message);
			}
			catch (Exception ex5)
			{
				CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex5.Message);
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
