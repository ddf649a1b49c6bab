/*
 * Runs a template test dialog. The constructor connects to the SharePoint and engine services for
 * the template's server and fills the item selector with test rows. When the template defines a
 * custom data provider, it also selects the custom data tab and builds an input control for it.
 * Okay, reached from the OK path or the Return key, either opens a wizard page in the browser for
 * the selected item or calls MergeTemplate. MergeTemplate gets a merged document from the engine
 * service, built from the selected SharePoint item, from a file's XML plus typed values, or from
 * typed values alone, then writes it to a temporary .docx file and opens it. Fields set in the
 * constructor are shared by every later call.
 */
#region Using Directives

using System;
using System.IO;
using System.Xml;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Web.Services.Protocols;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Lormevik.Generation.Common;
using static Lormevik.Generation.Common.Enumerations;
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Dialogs;
using Lormevik.DocGen.Office.WSEngine;
using Lormevik.DocGen.Office.WSSharePoint;
using Lormevik.DocGen.Office.UserControls;
using Lormevik.SystemFramework.Exceptions;

#endregion

namespace Lormevik.DocGen.Office.Dialogs
{
    /// <summary>
    /// Template test dialog.
    /// </summary>
    public partial class TestTemplate : DialogParent
    {
        /// <summary>
        /// SharePoint service proxy; only the constructor uses it, to resolve the web URL and read
        /// list details.
        /// </summary>
        private SharePoint _service;
        /// <summary>
        /// Engine service proxy used by MergeTemplate, which raises its timeout before every merge
        /// call.
        /// </summary>
        private Engine _engineService;
        /// <summary>
        /// Template under test; every method reads its ids, properties and document bytes from
        /// here.
        /// </summary>
        private TemplateMetadata _templateMetadata;
        /// <summary>
        /// Created only when the template has a custom data provider. The tabs are hidden, so the
        /// custom data tab is selected only in the constructor, right before this control is
        /// created; MergeTemplate's custom branch relies on that.
        /// </summary>
        private UserDefinedDataSourceInput userDefinedDataSourceInput;
        /// <summary>
        /// functioncall is a delegate that carries the method information of the functions.
        /// </summary>
        public delegate Boolean functioncall();
        /// <summary>
        /// Holds Okay once subscribed in the constructor; its delegate is handed to the
        /// user-defined input control so that control can invoke the dialog's OK path.
        /// </summary>
        private event functioncall okeyFunctionPointer;

        /// <summary>
        /// Win32 calls used after opening the merged document, to bring its window to the front and
        /// give it focus.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern Boolean SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr SetFocus(IntPtr hWnd);
        /// <summary>
        /// Web URL resolved in the constructor; Okay falls back to the server URL when this is an
        /// empty string.
        /// </summary>
        private string _webUrl;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestTemplate" /> class.
        /// </summary>
        /// <param name="templateMetadata">The document metadata.</param>
        /// <param name="listFields">The list fields.</param>
        public TestTemplate(TemplateMetadata templateMetadata, string[][] listFields)
        {
            // Must run first, because every control referenced below is created here.
            InitializeComponent();
            _templateMetadata = templateMetadata;
             
             try
             {
                 // Both proxies target the template's own server, so a test always runs against
                 // the server the template came from.
                 _service = ServiceManager.GetSharePointService(templateMetadata.ServerUrl);
                 _engineService = ServiceManager.GetEngineService(templateMetadata.ServerUrl);
                 _webUrl = _service.GetWebUrl(templateMetadata.SiteId, templateMetadata.WebId);

                 // Loads the selector's rows from the passed list fields; the row count checked
                 // next depends on this call.
                 this.sharePointItemSelector1.InitializePanel(templateMetadata, listFields);

                 // With no test rows, the item grid is hidden and a label plus a link to the list
                 // are shown instead.
                 if (sharePointItemSelector1.TestRowsCount == 0)
                 {
                     ItemsPanel.Visible = false;
                     this.label2.Visible = true;
                     this.LinkLabelList.Visible = true;

                     // Fetches list details in the current UI culture (LCID) so the returned text
                     // is localized.
                     var list = _service.GetSharePointListInfo(templateMetadata.SiteId, templateMetadata.WebId,
                                       templateMetadata.ListId, System.Globalization.CultureInfo.CurrentCulture.LCID);

                     // Element 1 of the returned array is appended directly to the server URL with
                     // no separator added; LinkLabelList_LinkClicked later opens exactly this
                     // text.
                     LinkLabelList.Text = templateMetadata.ServerUrl + list[1];
                 }
                 else
                 {
                     ItemsPanel.Visible = true;
                     this.label2.Visible = false;
                     this.LinkLabelList.Visible = false;
                 }

                 // Only templates with a Custom data provider get the custom data tab and its
                 // input control.
                 if (ContainsCustomDataSource(templateMetadata))
                 {
                     TabControlTestData.SelectedTab = CustomDataTabItem;
                     userDefinedDataSourceInput = new UserDefinedDataSourceInput();

                     CreateDataSourceInputField();

                     // Subscribe first, then copy the event's delegate; copying before subscribing
                     // would hand the control a null delegate.
                     okeyFunctionPointer += Okay;
                     userDefinedDataSourceInput.okeyFunctionPointer = okeyFunctionPointer;
                 }
             }
             catch (SoapException se)
             {
                 // Every setup failure is shown in a message box and not rethrown, so the dialog
                 // still opens; fields not yet assigned when the throw happened stay null.
                 CommonFunctions.ShowSoapError(se);
             }
             catch (LormevikBusinessException be)
             {
                 CommonFunctions.ShowError(source: "LormevikBusinessException",
                      message: Generation.Common.ResourceManager.GetGlobalResourceObject( "ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) +
                     Environment.NewLine + be.Message);
             }
             catch (LormevikSystemException se)
             {
                 CommonFunctions.ShowError(source: "LormevikSystemException",
                      message: Generation.Common.ResourceManager.GetGlobalResourceObject( "ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) +
                     Environment.NewLine + se.Message);
             }
             catch (LormevikValidationException ve)
             {
                 CommonFunctions.ShowError(source: "LormevikValidationException",
                      message: Generation.Common.ResourceManager.GetGlobalResourceObject( "ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) +
                     Environment.NewLine + ve.Message);
             }
             catch (Exception e)
             {
                 // Unexpected exceptions are reported under the same source and message prefix as
                 // system exceptions.
                 CommonFunctions.ShowError(source: "LormevikSystemException",
                      message: Generation.Common.ResourceManager.GetGlobalResourceObject( "ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) +
                     Environment.NewLine + e.Message);
             }
        }

        /// <summary>
        /// Returns false only when the SharePoint tab is active and no test record is selected.
        /// Service and other errors are shown in a message box, and the method then continues to
        /// the final return true.
        /// </summary>
        private bool MergeTemplate()
        {
            try
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    // 30 * 60 * 1000 = 1,800,000 ms, which is thirty minutes, so long merges are
                    // not cut off by the default timeout.
                    _engineService.Timeout = 30 * 60 * 1000;
                    byte[] mergedDocumentContent;

                    // The selected tab picks the data source. It is SharePointTabItem unless the
                    // constructor switched to the custom data tab.
                    if (TabControlTestData.SelectedTab == SharePointTabItem)
                    {
                        var selectedRecord = Guid.Empty;

                        // Null input fields mean no row is selected in the selector; the user is
                        // warned and nothing is merged.
                        if (this.sharePointItemSelector1.InputFields == null)
                        {
                                CommonFunctions.ShowWarning(Generation.Common.ResourceManager.GetGlobalResourceObject( "BusinessException_SelectTestRecord", System.Globalization.CultureInfo.CurrentCulture));
                            return false;
                        }
                        // The UniqueId value must be GUID text; anything else throws
                        // FormatException, which the general handler below reports.
                        selectedRecord = new Guid(this.sharePointItemSelector1.InputFields["UniqueId"].ToString());


                        // Sends the list identity, the chosen record, the document name and bytes,
                        // the selector's list item id, the serialized properties and the UI LCID;
                        // the engine returns the merged document bytes.
                        mergedDocumentContent = _engineService.TestMerge(_templateMetadata.SiteId,
                                                                     _templateMetadata.WebId,
                                                                     _templateMetadata.ListId,
                                                                     selectedRecord,
                                                                     _templateMetadata.OwnerDocument.Name,
                                                                     UtilDocument.GetDocumentBytes(_templateMetadata),
                                                                     sharePointItemSelector1.SelectedListItemId
                                                                     , Serialiser.SerializeToString(_templateMetadata.Properties), System.Globalization.CultureInfo.CurrentCulture.LCID);
                    }
                    else
                    {
                        // A non-empty file path means the file's XML is merged together with any
                        // typed values; otherwise only the typed values are sent.
                        if (!string.IsNullOrEmpty(userDefinedDataSourceInput.qtfFilePath))
                        {
                            var testData = GenerateCustomInputTags();


                            // The merged XML string is passed through Tools.EncodeXmlString before
                            // it is sent as a string parameter.
                            mergedDocumentContent = _engineService.CustomTestMergeXml(_templateMetadata.SiteId,
                                                                                  _templateMetadata.WebId,
                                                                                  _templateMetadata.ListId,
                                                                                  Tools.EncodeXmlString(testData),
                                                                                  _templateMetadata.OwnerDocument.Name,
                                                                                  UtilDocument.GetDocumentBytes(_templateMetadata)
                                                                                  , Serialiser.SerializeToString(_templateMetadata.Properties), System.Globalization.CultureInfo.CurrentCulture.LCID);
                        }
                        else
                        {
                            // Typed values come back as engine tags from the input control; they
                            // are serialized to bytes for the call below.
                            List<EngineTag> testData = GenerateCustomInputTagsWithUserInput();

                            mergedDocumentContent = _engineService.CustomTestMerge(_templateMetadata.SiteId,
                            _templateMetadata.WebId, _templateMetadata.ListId, Serialiser.SerializeToByteArray(testData)
                                ,
                            _templateMetadata.OwnerDocument.Name, UtilDocument.GetDocumentBytes(_templateMetadata),
                            Serialiser.SerializeToString(_templateMetadata.Properties),
                            System.Globalization.CultureInfo.CurrentCulture.LCID);

                        }
                    }


                    // GetTempFileName creates an empty .tmp file. ChangeExtension only renames the
                    // path, so "tmpA1.tmp" becomes "tmpA1.docx", a new file written next to it.
                    var fileName = Path.GetTempFileName();
                    fileName = Path.ChangeExtension(fileName, ".docx");
                    File.WriteAllBytes(fileName, mergedDocumentContent);

                    // Starting a process with a document path uses the shell's file association to
                    // choose the program.
                    var proc = new Process();
                    proc.StartInfo.FileName = fileName;
                    try
                    {
                        // On Windows this normally launches the associated editor; if no
                        // association exists, the catch below opens the file through the
                        // template's owner application instead.
                        proc.Start();
                    }
                    catch (System.ComponentModel.Win32Exception) // no program opens documents from the shell (Mono on Linux): Word opens it
                    {
                        UtilDocument.OpenDocument(fileName, _templateMetadata.OwnerDocument.Application);
                    }

                    try
                    {
                        // Waits up to 2000 ms for the new window. If Start threw and the fallback
                        // was used, proc has no process attached, so these calls throw
                        // InvalidOperationException and the method returns true through the catch.
                        proc.WaitForInputIdle(2000);
                        var handle = proc.MainWindowHandle;
                        // The same handle goes to both calls, so the merged document appears above
                        // the dialog.
                        SetForegroundWindow(handle);
                        SetFocus(handle);
                    }
                    catch (InvalidOperationException) //Start document in background. For example ‘notepad.exe /z’
                    {
                        return true;
                    }
                }
                catch (SoapException se)
                {
                    CommonFunctions.ShowSoapError(se);
                }
                catch (LormevikBusinessException be)
                {
                    CommonFunctions.ShowError(source: "LormevikBusinessException",
                         message: Generation.Common.ResourceManager.GetGlobalResourceObject( "ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) +
                        Environment.NewLine + be.Message);
                }
                catch (LormevikSystemException se)
                {
                    CommonFunctions.ShowError(source: "LormevikSystemException",
                         message: Generation.Common.ResourceManager.GetGlobalResourceObject( "ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) +
                        Environment.NewLine + se.Message);
                }
                catch (LormevikValidationException ve)
                {
                    CommonFunctions.ShowError(source: "LormevikValidationException",
                         message: Generation.Common.ResourceManager.GetGlobalResourceObject( "ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) +
                        Environment.NewLine + ve.Message);
                }
                catch (Exception e)
                {
                    CommonFunctions.ShowError(source: "LormevikSystemException",
                         message: Generation.Common.ResourceManager.GetGlobalResourceObject( "ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) +
                        Environment.NewLine + e.Message);
                }
            }
            finally
            {
                // Runs on every path, including the early return false, so the wait cursor never
                // remains.
                Cursor = Cursors.Default;
            }
            return true;
        }

        /// <summary>
        /// True when any data source's provider Type string equals the Custom enum value written as
        /// a decimal integer; an empty DataSources list gives false.
        /// </summary>
        private bool ContainsCustomDataSource(TemplateMetadata templateMetadata)
        {
            var dataSourcesDefinition = templateMetadata.Properties.DataSourcesDefinition;
            var dataSource =
                dataSourcesDefinition.DataSources.FirstOrDefault(
                    dSource => dSource.DataProvider.Type == ((int)DataProviderType.Custom).ToString());

            return dataSource != null;
        }

        /// <summary>
        /// Wired to Load in the designer but does nothing.
        /// </summary>
        private void TestTemplate_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Pressing Return runs the same path as OK; the returned bool is ignored here.
        /// </summary>
        private void TestTemplate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Okay();
            }
        }

        /// <summary>
        /// Opens the list link text through the shell, which normally launches the default browser.
        /// </summary>
        private void LinkLabelList_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            Process.Start( LinkLabelList.Text );
        }

        /// <summary>
        /// Override OK button click
        /// </summary>
        public override bool Okay()
        {
            // Wizard templates with at least one wizard section are tested in the browser instead
            // of being merged locally.
            if (_templateMetadata.Properties.StartupType == StartupType.Wizard && 
                _templateMetadata.Properties.ContentDefinition.Sections.OfType<WizardContentSectionBase>().Any())
            {
                // Same selection check as MergeTemplate, since the URL needs the record's GUID.
                if (this.sharePointItemSelector1.InputFields == null)
                {
                    CommonFunctions.ShowWarning(Generation.Common.ResourceManager.GetGlobalResourceObject( "BusinessException_SelectTestRecord", System.Globalization.CultureInfo.CurrentCulture));
                    return false;
                }
                // Parsing throws FormatException on non-GUID text; nothing in Okay catches it.
                var selectedRecord = new Guid(this.sharePointItemSelector1.InputFields["UniqueId"].ToString());

                var url = (_webUrl != string.Empty ? _webUrl : _templateMetadata.ServerUrl) + 
                    Tools.GetSharePointPageUrl(ServiceManager.GetSharePointVersion(), true) + 
                    "?ListId=" + _templateMetadata.Properties.AssociatedListID + 
                    "&ItemId=" + selectedRecord + 
                    "&SiteId=" + _templateMetadata.SiteId + 
                    "&WebId=" + _templateMetadata.WebId +
                    "&TemplateId=" + _templateMetadata.Properties.UniqueID + 
                    "&SpItemId=" + sharePointItemSelector1.SelectedListItemId +
                    "&TestMode=1";

                // Opens the wizard page through the shell. This branch neither sets DialogResult
                // nor calls base.Okay.
                Process.Start(url);


                return true;
            }
            else
            {
                // Only a true result from MergeTemplate sets DialogResult to OK and runs the base
                // OK behaviour.
                if (MergeTemplate())
                {

                    DialogResult = DialogResult.OK;
                    return base.Okay();
                }
                return false;
            }
        }

        #region Custom Data Source
        /// <summary>
        /// Creates the data source input field.
        /// </summary>
        private void CreateDataSourceInputField()
        {
            // Only Custom-provider data sources are given to the input control; other providers
            // are filtered out.
            var dataSources = _templateMetadata.Properties.DataSourcesDefinition.DataSources.
                Where(dSource => dSource.DataProvider.Type == ((int)DataProviderType.Custom).ToString()).ToList();

            userDefinedDataSourceInput.InitializeUserInputs(dataSources);
            // The control goes in the table's last row, spans four columns, and then RowCount
            // grows by one so the next addition gets a fresh row. For example, with RowCount 1 it
            // lands in row 0 and RowCount becomes 2.
            userDefinedDataSourceInput.Width = 480;
            InputFieldTable.SetColumnSpan(userDefinedDataSourceInput, 4);
            InputFieldTable.SetColumn(userDefinedDataSourceInput, 0);
            InputFieldTable.SetRow(userDefinedDataSourceInput, InputFieldTable.RowCount - 1);
            InputFieldTable.Controls.Add(userDefinedDataSourceInput);
            InputFieldTable.RowCount += 1;
        }

        /// <summary>
        /// Handles the Click event of the browseFile control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void browseFile_Click(object sender, EventArgs e)
        {

            try
            {
                // Cancelling the dialog changes nothing. On OK, the row of the clicked LinkLabel
                // is found, and the LabelX in column 1 of that row receives the chosen path.
                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.Filter = "Lormevik Test File|*.qtf";
                fileDialog.Title = "Select a Lormevik test file";
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    int row = InputFieldTable.GetRow(sender as LinkLabel);
                    var label = InputFieldTable.GetControlFromPosition(1, row);
                    (label as DevComponents.DotNetBar.LabelX).Text = fileDialog.FileName;
                }
            }
            catch (SoapException se)
            {
                CommonFunctions.ShowSoapError(se);
            }
            catch (LormevikBusinessException be)
            {
                CommonFunctions.ShowError(source: "LormevikBusinessException",
                     message: Generation.Common.ResourceManager.GetGlobalResourceObject( "ExceptionMessage_Business", System.Globalization.CultureInfo.CurrentCulture) +
                    Environment.NewLine + be.Message);
            }
            catch (LormevikSystemException se)
            {
                CommonFunctions.ShowError(source: "LormevikSystemException",
                     message: Generation.Common.ResourceManager.GetGlobalResourceObject( "ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) +
                    Environment.NewLine + se.Message);
            }
            catch (LormevikValidationException ve)
            {
                CommonFunctions.ShowError(source: "LormevikValidationException",
                     message: Generation.Common.ResourceManager.GetGlobalResourceObject( "ExceptionMessage_Validation", System.Globalization.CultureInfo.CurrentCulture) +
                    Environment.NewLine + ve.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError(source: "LormevikSystemException",
                     message: Generation.Common.ResourceManager.GetGlobalResourceObject( "ExceptionMessage_System", System.Globalization.CultureInfo.CurrentCulture) +
                    Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Generates the custom input tags by reading the .qtf file.
        /// </summary>
        /// <returns></returns>
        private string GenerateCustomInputTags()
        {
            // Loads the XML file at the user's path and appends one element per tag that has a
            // user value, for every data source.
            string changedDataString = string.Empty;
            var dataSources = _templateMetadata.Properties.DataSourcesDefinition.DataSources;

            XmlDocument qtfDocument = new XmlDocument();
            // A null resolver stops LoadXml from fetching external resources such as DTDs
            // referenced by the file.
            qtfDocument.XmlResolver = null;
            changedDataString = File.ReadAllText(userDefinedDataSourceInput.qtfFilePath);
            qtfDocument.LoadXml(changedDataString);

            foreach (DataSourceBase ds in dataSources)
            {
                foreach (Tag tag in ds.Tags)
                {
                    if (tag.UserValue != null)
                    {
                        XmlElement rootNode = qtfDocument.DocumentElement;
                        if (rootNode != null)
                        {
                            XmlElement newElement;
                            // A root with a non-empty Version attribute gets generic elements. For
                            // Name "Amount", Type "number" and value "5" that gives <Tag
                            // id="Amount" type="number">5</Tag>; without Version it gives <Amount
                            // type="number">5</Amount>, which fails with XmlException if the name
                            // is not a valid XML name.
                            if (rootNode.Attributes["Version"] != null && rootNode.Attributes["Version"].Value != string.Empty)
                            {
                                newElement = qtfDocument.CreateElement("Tag");
                                newElement.SetAttribute("id", tag.Name);
                                newElement.SetAttribute("type", tag.Type);
                                newElement.InnerText = tag.UserValue;
                            }
                            else
                            {
                                newElement = qtfDocument.CreateElement(tag.Name);
                                newElement.SetAttribute("type", tag.Type);
                                newElement.InnerText = tag.UserValue;
                            }
                            // New elements are appended after the file's existing children, so
                            // data already in the file comes first.
                            rootNode.AppendChild(newElement);
                        }
                    }
                }
            }

            // InnerXml returns the whole document, including the appended elements, as a single
            // string.
            changedDataString = qtfDocument.InnerXml.ToString();

            return changedDataString;
        }

        /// <summary>
        /// Generates the custom input tags with user input.
        /// </summary>
        /// <returns></returns>
        private List<EngineTag> GenerateCustomInputTagsWithUserInput()
        {
            // The input control owns the typed values and builds the tag list itself.
            return userDefinedDataSourceInput.GetPopulatedTags();
        }

        #endregion

    }
}
