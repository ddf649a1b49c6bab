/*
 * Hosts a designer panel that builds an Excel data source: the user picks a workbook from a
 * document library, the panel downloads it to a temporary file, and named worksheet ranges are
 * added as table tags on a DataSourceBase. Every tag name is built as the data source name plus
 * "XLS." plus the friendly name, and CreateDataSource rewrites all of them when the name changes.
 * InitializePanel must run first; setting the file path then drives DownloadExcelFile and
 * CreateDataSource through the TextChanged handler. The range buttons need the temporary file path
 * that this download leaves behind. An optional DynamicPath input tag records which string tag of
 * another source supplies the workbook path at generation time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Office.Dialogs;
using Lormevik.DocGen.Office.Properties;
using Lormevik.DocGen.Office.UserControls;
using Lormevik.DocGen.Office.WSSharePoint;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;

namespace Lormevik.DocGen.Office.DataSourceBuilders
{
    /// <summary>
    /// Implements IDataSourceBuilder as a UserControl, so the host form embeds it and calls
    /// InitializePanel, Test and GetDataSource. _dataSource, _dataSourceName, _tempExcelFilePath
    /// and _uniqueId are shared by every handler and persist across dialog interactions.
    /// </summary>
    public class ExcelDataSourceBuilder : UserControl, IDataSourceBuilder
    {
        #region Instance members
        /// <summary>
        /// Holds the source name used as the tag prefix; CreateDataSource overwrites it from the
        /// parent DataSourceBuilder form whenever that form is found.
        /// </summary>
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
        /// <summary>
        /// Starts empty, so a new source built before any name is known gets tag names such as
        /// "XLS.Lines".
        /// </summary>
        private string _dataSourceName = string.Empty;
        private TemplateMetadata _templateMetadata;
        /// <summary>
        /// Stays null for a new source until a file path is set; the handlers that read Tags assume
        /// it exists by then.
        /// </summary>
        private DataSourceBase _dataSource;
        /// <summary>
        /// Local copy of the downloaded workbook; empty after a failed download, which makes Add
        /// Range and Edit Range refuse to open their dialog.
        /// </summary>
        private string _tempExcelFilePath;
        /// <summary>
        /// Kept across CreateDataSource calls so an edited source keeps the identity it was loaded
        /// with, and a new one keeps the GUID drawn in InitializePanel.
        /// </summary>
        private Guid _uniqueId;

        /// <summary>
        /// Designer container, disposed in Dispose when present.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtExcelFile;
        private DevComponents.DotNetBar.ButtonX btnLoadExcelFile;
        private System.Windows.Forms.LinkLabel lnkLearnMoreCustomSourceBuilder;
        private DevComponents.DotNetBar.LabelX labelX5;
        private TagTreeView TagsTreeView;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.ButtonX btnEditRange;
        private DevComponents.DotNetBar.ButtonX btnRemoveRange;
        private DevComponents.DotNetBar.ButtonX btnAddRange;
        private DevComponents.DotNetBar.ButtonX btnEditTable;
        private System.Windows.Forms.ListView lstExcelTables;
        private System.Windows.Forms.ColumnHeader columnHeaderTable;
        private System.Windows.Forms.ColumnHeader columnHeaderWorksheet;
        private System.Windows.Forms.ColumnHeader columnHeaderRange;
        private DevComponents.DotNetBar.BalloonTip balloonTipLearnMore;
        private DevComponents.DotNetBar.LabelX labelX1;
        #endregion

        #region Constructor
        public ExcelDataSourceBuilder()
        {
            InitializeComponent();
            // Attached here rather than in InitializeComponent; it drives whether Edit Table is
            // enabled.
            TagsTreeView.AfterSelect += TagsTreeView_AfterSelect;
        }

        #endregion

        #region Methods

        #region Private
        /// <summary>
        /// Starts a new, empty source with a fresh GUID; _dataSource stays null, so the tree shows
        /// only the placeholder until a file is chosen.
        /// </summary>
        public void InitializePanel(TemplateMetadata templateMetadata, List<string[]> spListFields)
        {
            _templateMetadata = templateMetadata;
            _uniqueId = Guid.NewGuid();
            LoadTagsTreeView();
        }
        /// <summary>
        /// Loads an existing source for editing. Its name and GUID are reused so that GetDataSource
        /// returns the same identity. The provider is cast to ExcelDataProviderBase, so it must be
        /// an Excel provider.
        /// </summary>
        public void InitializePanel( TemplateMetadata templateMetadata, List<string[]> spListFields, DataSourceBase dataSourceBase )
        {
            _templateMetadata = templateMetadata;

            _dataSource = dataSourceBase;
            _dataSourceName = _dataSource.Name;
            _uniqueId = dataSourceBase.UniqueId;

            ExcelDataProviderBase dataProvider = (ExcelDataProviderBase)_dataSource.DataProvider;
            // Setting the path raises TextChanged when the text actually changes, and that handler
            // downloads the workbook and fills _tempExcelFilePath, which the range buttons need.
            txtExcelFile.Text = dataProvider.DocumentUrl;

            SetToolTip();
            LoadTableListView();
            LoadTagsTreeView();

            // Looks for the DynamicPath tag by its exact prefixed name, for example
            // "OrdersXLS.DynamicPath" for a source named "Orders".
            Tag dynamicPathTag = dataSourceBase.Tags.Where(tag => tag.Name == _dataSourceName + "XLS.DynamicPath").FirstOrDefault();
            if( dynamicPathTag != null )
            {
                // The handler is detached while the box is checked. If it ran, SetDynamicPathTag
                // would copy the still-null DynamicPathTextBox.Tag into this tag's Mapped before
                // the lookup below reads it.
                this.DynamicPathCheckBox.CheckedChanged -= this.DynamicPathCheckBox_CheckedChanged;
                this.DynamicPathCheckBox.Checked = true;
                this.DynamicPathTextBox.Enabled = this.DynamicPathCheckBox.Checked;
                this.MapTagButton.Enabled = this.DynamicPathCheckBox.Checked;
                this.DynamicPathCheckBox.CheckedChanged += this.DynamicPathCheckBox_CheckedChanged;

                // Mapped holds the name of the tag that supplies the path; the text box shows its
                // friendly name and stores the name in Tag, as MapTagButton_Click does.
                Tag mappedTag = _templateMetadata.Properties.DataSourcesDefinition.FindTagByName( dynamicPathTag.Mapped );
                if( mappedTag != null )
                {
                    this.DynamicPathTextBox.Text = mappedTag.FriendlyName;
                    this.DynamicPathTextBox.Tag = mappedTag.Name;
                }
            }
        }

        /// <summary>
        /// Calls CreateDataSource first, so the returned source carries the current name, file URL,
        /// GUID and re-prefixed tag names.
        /// </summary>
        public DataSourceBase GetDataSource()
        {
            CreateDataSource();
            return _dataSource;
        }

        public void SetDataSource( DataSourceBase dataSource ) {
            this._dataSource = dataSource;
        }

        /// <summary>
        /// Validation only: a source with no table ranges in the list is rejected with a localized
        /// validation exception.
        /// </summary>
        public void Test()
        {
            if( lstExcelTables.Items.Count == 0 )
                throw new LormevikValidationException( ResourceManager.GetGlobalResourceObject( "BusinessException_ExcelNoTableRanges", CultureInfo.CurrentCulture ) );
        }

        /// <summary>
        /// The path box is read-only and may be narrower than the URL, so the full path is shown as
        /// a tooltip; a new ToolTip is created on each call.
        /// </summary>
        private void SetToolTip()
        {
            var toolTip = new ToolTip { ShowAlways = true };
            toolTip.SetToolTip( txtExcelFile, txtExcelFile.Text );
        }

        /// <summary>
        /// Returns true when no tag already has the prefixed new name, or when the name is
        /// unchanged. For example, renaming "Lines" to "Lines" passes, while renaming it to "Items"
        /// fails when "OrdersXLS.Items" exists; a failure shows the error itself.
        /// </summary>
        private bool IsFieldNameAvailable( string currentFieldName, string newFieldName )
        {
            Tag tag = _dataSource.FindTagByName( _dataSourceName + "XLS." + newFieldName );
            if( tag != null && currentFieldName != newFieldName )
            {
                CommonFunctions.ShowError( "LormevikValidationException", ResourceManager.GetGlobalResourceObject( "Message_ValidationDuplicateTagInSameSource", CultureInfo.CurrentCulture ) + newFieldName );
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the range list from scratch. It takes only non-calculated tags whose IsTable
        /// string equals "true" in any case, matching the "True" that bool.ToString produces in
        /// CreateTableTag.
        /// </summary>
        private void LoadTableListView()
        {
            lstExcelTables.Items.Clear();

            foreach( Tag tag in _dataSource.Tags )
                if( tag.Calculation == null )
                    if( tag.IsTable.ToLower() == true.ToString().ToLower() )
                        AddExcelTableListItem( tag );
        }

        /// <summary>
        /// Rebuilds the tag tree. It pushes _dataSourceName into the source first, so the tree
        /// reflects a rename done on the parent form.
        /// </summary>
        private void LoadTagsTreeView()
        {
            TagsTreeView.NodesCollection.Clear();

            if( _dataSource != null )
            {
                _dataSource.Name = _dataSourceName;
                TagsTreeView.ShowChildTableTags = true;
                TagsTreeView.TemplateMetadata = _templateMetadata;
                TagsTreeView.LoadDataSourceTags( _dataSource );
                TagsTreeView.ExpandAll();

                // Shows the placeholder node instead of an empty tree.
                if( TagsTreeView.NodesCollection.Count == 0 )
                    this.ResetTagsView();
            }
            else
                this.ResetTagsView();
        }

        /// <summary>
        /// Replaces the tree content with a single localized "no tags" node with an empty key.
        /// </summary>
        private void ResetTagsView()
        {
            TagsTreeView.NodesCollection.Clear();
            TagsTreeView.NodesCollection.Add( string.Empty, ResourceManager.GetGlobalResourceObject( "Message_InfoNoTagsAvailable", CultureInfo.CurrentCulture ), 10, 10 );
        }

        /// <summary>
        /// Syncs _dataSource with the panel state: the name from the parent form, the URL from the
        /// text box and the GUID. It creates the source on first use and otherwise renames existing
        /// tags.
        /// </summary>
        private void CreateDataSource()
        {
            // FindForm walks up to the hosting form; when that form is not a DataSourceBuilder,
            // the current name is kept.
            DataSourceBuilder dataSourceBuilder = this.Parent.FindForm() as DataSourceBuilder;
            if( dataSourceBuilder != null )
                _dataSourceName = dataSourceBuilder.DatasourceName;

            if( _dataSource == null )
            {
                _dataSource = new DataSourceBase
                {
                    Name = _dataSourceName,
                    Tags = new List<Tag>(),
                };

                ExcelDataProviderBase dataSource = new ExcelDataProviderBase();
                // The provider type is stored as the enum's numeric value, written in the
                // invariant culture.
                dataSource.Type = ((int)(DataProviderType.Excel)).ToString(CultureInfo.InvariantCulture);
                dataSource.DocumentUrl = txtExcelFile.Text;
                _dataSource.DataProvider = dataSource;
            }
            else
            {
                _dataSource.Name = _dataSourceName;

                // Re-prefixes each tag and one level of child tags from its FriendlyName. For
                // example, after renaming "Orders" to "Sales", "OrdersXLS.Lines" becomes
                // "SalesXLS.Lines" and the DynamicPath tag becomes "SalesXLS.DynamicPath".
                foreach( Tag tag in _dataSource.Tags )
                {
                    tag.Name = _dataSourceName + "XLS." + tag.FriendlyName;

                    foreach( Tag childTag in tag.ChildTags )
                        childTag.Name = _dataSourceName + "XLS." + childTag.FriendlyName;
                }
                ExcelDataProviderBase dataProvider = (ExcelDataProviderBase)_dataSource.DataProvider;

                dataProvider.DocumentUrl = txtExcelFile.Text;
            }

            _dataSource.UniqueId = _uniqueId;
        }

        /// <summary>
        /// Turns child tags into {FriendlyName, Type} pairs for AddFieldDialog, leaving out
        /// calculated tags; CreateTableTag re-adds those from the originals.
        /// </summary>
        private List<string[]> ConvertTagsToFields( IEnumerable<Tag> tags )
        {
            List<string[]> fields = new List<string[]>();
            foreach( Tag tag in tags )
                if( tag.Calculation == null )
                    fields.Add( new[] { tag.FriendlyName, tag.Type } );
            return fields;
        }

        /// <summary>
        /// Sub-items follow the Table, Worksheet, Range column order; the Tag is kept on the item
        /// so Edit Range can get it back.
        /// </summary>
        private void AddExcelTableListItem( Tag tableTag )
        {
            ListViewItem listViewItem = new ListViewItem { Text = tableTag.FriendlyName };
            listViewItem.SubItems.Add( tableTag.ExcelTable.Worksheet );
            listViewItem.SubItems.Add( tableTag.ExcelTable.Range );
            listViewItem.Tag = tableTag;

            lstExcelTables.Items.Add( listViewItem );
        }

        /// <summary>
        /// Builds a fresh table tag from the dialog's name and column list. Each column becomes a
        /// child tag with Parent set. Calculated tags from originalTags are then appended
        /// unchanged, keeping their existing names.
        /// </summary>
        private Tag CreateTableTag( AddFieldDialog addFieldDialog, IEnumerable<Tag> originalTags )
        {
            Tag tableTag = new Tag
            {
                Name = _dataSourceName + "XLS." + addFieldDialog.FieldName,
                FriendlyName = addFieldDialog.FieldName,
                Type = "System.Data.DataTable",
                IsInputTag = false.ToString(),
                IsImageTag = false.ToString(),
                IsTable = true.ToString(),
                ChildTags = new List<Tag>(),
                DataSourceBase = _dataSource,
            };

            foreach( string[] field in addFieldDialog.FieldColumns )
            {
                Tag tag = new Tag
                {
                    Name = _dataSourceName + "XLS." + field[0],
                    FriendlyName = field[0],
                    Type = field[1],
                    IsInputTag = false.ToString(),
                    IsTable = false.ToString(),
                    IsImageTag = false.ToString(),
                    Parent = tableTag,
                };
                tableTag.ChildTags.Add( tag );
            }

            // ToList takes a snapshot of the calculated tags before they are appended to the new
            // table.
            List<Tag> originalCalculatedTags = originalTags.Where( t => t.Calculation != null ).ToList();

            foreach( Tag originalChildTag in originalCalculatedTags )
                tableTag.ChildTags.Add( originalChildTag );

            return tableTag;
        }

        /// <summary>
        /// Copies the workbook at the path in the text box into a new temporary .xlsx file. It
        /// tries a direct download first and falls back to the SharePoint web service.
        /// </summary>
        private void DownloadExcelFile()
        {
            try
            {
                _tempExcelFilePath = CommonFunctions.GetTempFile( ".xlsx" );

                bool isWSS = false;
                // Any failure of the direct download, whatever the cause, sends the code to the
                // SharePoint path below rather than out of the method.
                try
                {
                    /// This try/catch falls back to a WSS service in case the URL is a
                    /// WSS/Sharepoint document URL
                    WebClient client = new WebClient { Credentials = CredentialCache.DefaultCredentials };
                    Byte[] excelFile = client.DownloadData( txtExcelFile.Text );

                    File.WriteAllBytes( _tempExcelFilePath, excelFile );
                }
                catch( Exception )
                {
                    isWSS = true;
                }

                if( isWSS )
                {
                    SharePoint sharePointService = ServiceManager.GetSharePointService( _templateMetadata.ServerUrl );
                    string documentUrl = txtExcelFile.Text;
                    // When the server URL uses https and the document URL matches it once "http"
                    // is replaced by "https", that rewritten URL is sent to the service.
                    if( _templateMetadata.ServerUrl.ToLower().StartsWith( "https" )
                            && documentUrl.Replace( "http", "https" ).ToLower().StartsWith( _templateMetadata.ServerUrl.ToLower() ) )
                    {
                        documentUrl = documentUrl.Replace( "http", "https" );
                    }

                    string fileContent = sharePointService.GetFile(
                        _templateMetadata.SiteId, _templateMetadata.WebId,
                        documentUrl, CultureInfo.CurrentCulture.LCID );

                    // GetFile returns the file content as a base64 string, which is decoded back
                    // to the workbook bytes.
                    byte[] excelBytes = Convert.FromBase64String( fileContent );

                    File.WriteAllBytes( _tempExcelFilePath, excelBytes );
                }
            }
            catch( Exception )
            {
                // Clears the path so the range buttons refuse to run, then reports a business
                // error that names the requested URL.
                _tempExcelFilePath = string.Empty;
                throw new LormevikBusinessException( string.Format( ResourceManager.GetGlobalResourceObject( "ExceptionMessage_ExcelFile", CultureInfo.CurrentCulture ), txtExcelFile.Text ) );
            }
        }

        #endregion

        #region Events
        /// <summary>
        /// Every event handler here shares one pattern: the three framework exception types get
        /// their own localized prefix, any other exception is reported as a system error, and the
        /// cursor is reset in finally.
        /// </summary>
        private void btnLoadExcelFile_Click( object sender, EventArgs e )
        {
            try
            {
                // Setting the text triggers txtExcelFile_TextChanged, which downloads the file and
                // updates the data source.
                using( SelectLibraryFile selectLibraryFile = new SelectLibraryFile( _templateMetadata, "xlsx" ) )
                    if( selectLibraryFile.ShowDialog() == DialogResult.OK )
                        txtExcelFile.Text = selectLibraryFile.FilePath;
            }
            catch( LormevikBusinessException exception )
            {
                CommonFunctions.ShowError( "LormevikBusinessException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_Business", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( LormevikSystemException exception )
            {
                CommonFunctions.ShowError( "LormevikSystemException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_System", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( LormevikValidationException exception )
            {
                CommonFunctions.ShowError( "LormevikValidationException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_Validation", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( Exception exception )
            {
                CommonFunctions.ShowError( "LormevikSystemException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_System", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Lets the user choose the tag that supplies the workbook path at generation time. It
        /// refuses to run until a file is chosen.
        /// </summary>
        private void MapTagButton_Click( object sender, EventArgs e )
        {
            try
            {
                if( String.IsNullOrEmpty( txtExcelFile.Text.Trim() ) == true )
                {
                    throw new LormevikValidationException( "Please select a valid Excel file first." );
                }

                using( SelectTag selectTag = new SelectTag( _templateMetadata ) )
                {
                    // Only sources in the "Input" category or sources with a custom provider are
                    // offered, and the filter below limits the choice to top-level String tags.
                    List<DataSourceBase> availableDataSources =
                            _templateMetadata.Properties.DataSourcesDefinition.DataSources.Where( dataSource =>
                                dataSource.Category == "Input" || dataSource.DataProvider is CustomDataProviderBase ).ToList();

                    selectTag.FilterTagType = typeof( String ).FullName;
                    selectTag.AllowChildTags = false;
                    selectTag.AllowChildrenTableChildSelection = false;

                    selectTag.LoadTags( availableDataSources );
                    if( selectTag.ShowDialog() == DialogResult.OK )
                    {
                        // The displayed Value is shown in the box and the Key is kept in Tag;
                        // SetDynamicPathTag copies that key into Mapped.
                        this.DynamicPathTextBox.Text = selectTag.SelectedTag.Value;
                        this.DynamicPathTextBox.Tag = selectTag.SelectedTag.Key;

                        this.SetDynamicPathTag();
                        this.LoadTagsTreeView();
                    }
                }
            }
            catch( LormevikBusinessException exception )
            {
                CommonFunctions.ShowError( "LormevikBusinessException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_Business", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( LormevikSystemException exception )
            {
                CommonFunctions.ShowError( "LormevikSystemException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_System", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( LormevikValidationException exception )
            {
                CommonFunctions.ShowError( "LormevikValidationException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_Validation", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( Exception exception )
            {
                CommonFunctions.ShowError( "LormevikSystemException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_System", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the range dialog on the downloaded copy; on OK the returned table tag is added to
        /// the list, the data source and the tree.
        /// </summary>
        private void btnAddRange_Click( object sender, EventArgs e )
        {
            try
            {
                // An empty path means no download succeeded yet, so there is no workbook for the
                // dialog to read.
                if( string.IsNullOrEmpty( _tempExcelFilePath ) )
                    throw new LormevikBusinessException( string.Format( ResourceManager.GetGlobalResourceObject( "ExceptionMessage_ExcelFile", CultureInfo.CurrentCulture ), txtExcelFile.Text ) );

                using( ExcelTableDialog excelTableDialog = new ExcelTableDialog( _tempExcelFilePath, _dataSource, _dataSourceName ) )
                {
                    if( excelTableDialog.ShowDialog() == DialogResult.OK )
                    {
                        Tag tableTag = excelTableDialog.TableTag;

                        AddExcelTableListItem( tableTag );

                        _dataSource.Tags.Add( tableTag );

                        LoadTagsTreeView();
                    }
                }
            }
            catch( LormevikBusinessException exception )
            {
                CommonFunctions.ShowError( "LormevikBusinessException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_Business", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( LormevikSystemException exception )
            {
                CommonFunctions.ShowError( "LormevikSystemException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_System", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( LormevikValidationException exception )
            {
                CommonFunctions.ShowError( "LormevikValidationException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_Validation", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( Exception exception )
            {
                CommonFunctions.ShowError( "LormevikSystemException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_System", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// MultiSelect is off, so this loop handles at most one item. The item's display text and
        /// Tag are refreshed, and the old tag is replaced in the source.
        /// </summary>
        private void btnEditRange_Click( object sender, EventArgs e )
        {
            try
            {
                if( string.IsNullOrEmpty( _tempExcelFilePath ) )
                    throw new LormevikBusinessException( string.Format( ResourceManager.GetGlobalResourceObject( "ExceptionMessage_ExcelFile", CultureInfo.CurrentCulture ), txtExcelFile.Text ) );

                foreach( ListViewItem item in lstExcelTables.SelectedItems )
                {
                    Tag tableTag = (Tag)item.Tag;

                    using( ExcelTableDialog excelTableDialog = new ExcelTableDialog( _tempExcelFilePath, _dataSource, _dataSourceName, tableTag ) )
                    {
                        if( excelTableDialog.ShowDialog() == DialogResult.OK )
                        {
                            Tag changedTableTag = excelTableDialog.TableTag;
                            item.Text = changedTableTag.FriendlyName;
                            item.SubItems[1].Text = changedTableTag.ExcelTable.Worksheet;
                            item.SubItems[2].Text = changedTableTag.ExcelTable.Range;
                            item.Tag = changedTableTag;
                            _dataSource.UpdateTag( tableTag, changedTableTag );

                            LoadTagsTreeView();
                        }
                    }
                }
            }
            catch( LormevikBusinessException exception )
            {
                CommonFunctions.ShowError( "LormevikBusinessException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_Business", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( LormevikSystemException exception )
            {
                CommonFunctions.ShowError( "LormevikSystemException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_System", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( LormevikValidationException exception )
            {
                CommonFunctions.ShowError( "LormevikValidationException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_Validation", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( Exception exception )
            {
                CommonFunctions.ShowError( "LormevikSystemException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_System", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Finds the tag from the list text, so the item text must equal the table's FriendlyName.
        /// With no item selected, the indexer throws and the general catch reports it.
        /// </summary>
        private void btnRemoveRange_Click( object sender, EventArgs e )
        {
            try
            {
                Tag tag = _dataSource.FindTagByName( _dataSourceName + "XLS." + lstExcelTables.SelectedItems[ 0 ].Text );
                if( tag != null )
                {
                    _dataSource.DeleteTag( tag );
                    lstExcelTables.SelectedItems[ 0 ].Remove();
                    LoadTagsTreeView();
                }
            }
            catch( LormevikBusinessException exception )
            {
                CommonFunctions.ShowError( "LormevikBusinessException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_Business", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( LormevikSystemException exception )
            {
                CommonFunctions.ShowError( "LormevikSystemException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_System", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( LormevikValidationException exception )
            {
                CommonFunctions.ShowError( "LormevikValidationException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_Validation", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( Exception exception )
            {
                CommonFunctions.ShowError( "LormevikSystemException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_System", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Edits the selected table's name and columns. The tree node text is taken as the friendly
        /// name when looking up the tag.
        /// </summary>
        private void btnEditTable_Click( object sender, EventArgs e )
        {
            try
            {
                if( TagsTreeView.SelectedNode != null && TagsTreeView.SelectedNode.Tag != null )
                {
                    Tag currentTableTag = _dataSource.FindTagByName( _dataSourceName + "XLS." + TagsTreeView.SelectedNode.Text );

                    using( AddFieldDialog addFieldDialog = new AddFieldDialog( false, true ) )
                    {
                        // The dialog starts from the current name, type and non-calculated columns
                        // of the table.
                        addFieldDialog.FullDataType = currentTableTag.Type;
                        addFieldDialog.FieldName = currentTableTag.FriendlyName;
                        addFieldDialog.FieldColumns = ConvertTagsToFields( currentTableTag.ChildTags );

                        if( addFieldDialog.ShowDialog() == DialogResult.OK )
                        {
                            if( IsFieldNameAvailable( currentTableTag.FriendlyName, addFieldDialog.FieldName ) )
                            {
                                // Builds a replacement tag but keeps the worksheet and range of
                                // the original table. Both views are reloaded because the name
                                // shown in the list may have changed.
                                Tag editedTableTag = CreateTableTag( addFieldDialog, currentTableTag.ChildTags );

                                editedTableTag.ExcelTable = currentTableTag.ExcelTable;
                                _dataSource.UpdateTag( currentTableTag, editedTableTag );

                                LoadTableListView();
                                LoadTagsTreeView();
                            }
                        }
                    }
                }
            }
            catch( LormevikBusinessException exception )
            {
                CommonFunctions.ShowError( "LormevikBusinessException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_Business", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( LormevikSystemException exception )
            {
                CommonFunctions.ShowError( "LormevikSystemException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_System", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( LormevikValidationException exception )
            {
                CommonFunctions.ShowError( "LormevikValidationException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_Validation", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( Exception exception )
            {
                CommonFunctions.ShowError( "LormevikSystemException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_System", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs whenever the path changes, whether set by the file dialog or by InitializePanel. An
        /// empty path drops the data source, so the next CreateDataSource builds a fresh one with
        /// no tags.
        /// </summary>
        private void txtExcelFile_TextChanged( object sender, EventArgs e )
        {
            try
            {
                btnAddRange.Enabled = !string.IsNullOrEmpty( txtExcelFile.Text );

                if( !string.IsNullOrEmpty( txtExcelFile.Text ) )
                {
                    // The download runs first; if it throws, CreateDataSource is skipped and the
                    // error is shown.
                    this.DownloadExcelFile();
                    CreateDataSource();
                }
                else
                {
                    _dataSource = null;
                }
            }
            catch( LormevikBusinessException exception )
            {
                CommonFunctions.ShowError( "LormevikBusinessException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_Business", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( LormevikSystemException exception )
            {
                CommonFunctions.ShowError( "LormevikSystemException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_System", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( LormevikValidationException exception )
            {
                CommonFunctions.ShowError( "LormevikValidationException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_Validation", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( Exception exception )
            {
                CommonFunctions.ShowError( "LormevikSystemException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_System", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Edit Range and Remove Range are enabled only while a range is selected.
        /// </summary>
        private void lstExcelTables_SelectedIndexChanged( object sender, EventArgs e )
        {
            try
            {
                btnEditRange.Enabled = lstExcelTables.SelectedItems.Count > 0;
                btnRemoveRange.Enabled = lstExcelTables.SelectedItems.Count > 0;
            }
            catch( LormevikBusinessException exception )
            {
                CommonFunctions.ShowError( "LormevikBusinessException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_Business", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( LormevikSystemException exception )
            {
                CommonFunctions.ShowError( "LormevikSystemException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_System", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( LormevikValidationException exception )
            {
                CommonFunctions.ShowError( "LormevikValidationException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_Validation", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( Exception exception )
            {
                CommonFunctions.ShowError( "LormevikSystemException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_System", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void TagsTreeView_AfterSelect( object sender, TreeViewEventArgs e )
        {
            try
            {
                // Enable Edit Table only if the selected item is a Table
                btnEditTable.Enabled = e.Node.ImageIndex == TagTreeView.TagImageIdentifiers.Table;
            }
            catch( LormevikBusinessException exception )
            {
                CommonFunctions.ShowError( "LormevikBusinessException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_Business", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( LormevikSystemException exception )
            {
                CommonFunctions.ShowError( "LormevikSystemException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_System", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( LormevikValidationException exception )
            {
                CommonFunctions.ShowError( "LormevikValidationException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_Validation", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            catch( Exception exception )
            {
                CommonFunctions.ShowError( "LormevikSystemException", ResourceManager.GetGlobalResourceObject( "ExceptionMessage_System", CultureInfo.CurrentCulture ) + Environment.NewLine + exception.Message );
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Passes a clone of the balloon's caption image rather than the instance itself.
        /// </summary>
        private void lnkLearnMoreCustomSourceBuilder_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            CommonFunctions.ShowLearnMoreBalloon(
                this.FindForm(),
                lnkLearnMoreCustomSourceBuilder,
                ResourceManager.GetGlobalResourceObject( "Message_ExcelDataSource", CultureInfo.CurrentCulture ),
                ResourceManager.GetGlobalResourceObject( "Message_LearnMoreExcelSourceDesigner", CultureInfo.CurrentCulture ),
                balloonTipLearnMore.CaptionImage.Clone() as Image );
        }

        /// <summary>
        /// These fields have no access modifier, so they are private; InitializeComponent creates
        /// them.
        /// </summary>
        DevComponents.DotNetBar.ButtonX MapTagButton;
        System.Windows.Forms.CheckBox DynamicPathCheckBox;
        System.Windows.Forms.TextBox DynamicPathTextBox;

        /// <summary>
        /// Enables the mapping controls to match the box. Unchecking removes the DynamicPath tag
        /// and clears the mapping; checking creates or updates the tag. The tree is reloaded either
        /// way.
        /// </summary>
        private void DynamicPathCheckBox_CheckedChanged( Object sender, EventArgs e )
        {
            this.DynamicPathTextBox.Enabled = this.DynamicPathCheckBox.Checked;
            this.MapTagButton.Enabled = this.DynamicPathCheckBox.Checked;

            if( !this.DynamicPathCheckBox.Checked ) {
                // Matches on the suffix rather than the full name, so the tag is found even when
                // it still carries an older source-name prefix.
                Tag tag = this._dataSource == null ? null : this._dataSource.Tags.Where( x => x.Name.EndsWith( "XLS.DynamicPath" ) ).FirstOrDefault();
                if( tag != null ) {
                    this._dataSource.Tags.Remove( tag );
                }

                this.DynamicPathTextBox.Text = String.Empty;
                this.DynamicPathTextBox.Tag = null;
            } else {
                this.SetDynamicPathTag();
            }

            this.LoadTagsTreeView();
        }

        /// <summary>
        /// Creates the DynamicPath input tag if it is absent and always rewrites its fields. It
        /// does nothing when no data source exists yet, for example before a file is chosen.
        /// </summary>
        private void SetDynamicPathTag()
        {
            if( this._dataSource == null )
                return;
            Tag dynamicPathTag = this._dataSource.Tags.Where( x => x.Name == this._dataSourceName + "XLS.DynamicPath" ).FirstOrDefault();
            if( dynamicPathTag == null ) {
                dynamicPathTag = new Tag();
                this._dataSource.Tags.Add( dynamicPathTag );
            }

            dynamicPathTag.Name = this._dataSourceName + "XLS.DynamicPath";
            dynamicPathTag.FriendlyName = "DynamicPath";
            dynamicPathTag.Type = typeof( String ).ToString();
            dynamicPathTag.IsInputTag = true.ToString();
            dynamicPathTag.IsImageTag = false.ToString();
            dynamicPathTag.IsTable = false.ToString();
            dynamicPathTag.DataSourceBase = this._dataSource;
            // Mapped is null when no tag has been chosen, which leaves the tag present but
            // unmapped.
            dynamicPathTag.Mapped = this.DynamicPathTextBox.Tag != null ? this.DynamicPathTextBox.Tag.ToString() : null;
        } // SetDynamicPathTag()

        /// <summary>
        /// The box is read-only, so Backspace and Delete act as "clear mapping". The tag stays in
        /// the source with Mapped set to null, and SetDynamicPathTag creates it if it is missing.
        /// </summary>
        private void DynamicPathTextBox_KeyUp( Object sender, KeyEventArgs e )
        {
            TextBox textbox = (TextBox)sender;
            if( e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete ) {
                textbox.Text = String.Empty;
                textbox.Tag = null;
                this.SetDynamicPathTag();
            }
        }

        /// <summary>
        /// Refreshes the tooltip so it shows the current path.
        /// </summary>
        private void txtExcelFile_MouseHover(object sender, EventArgs e)
        {
            SetToolTip();
        }
        #endregion
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Disposes the designer container's components before the base control.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
                components.Dispose();
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout and wiring. Both text boxes are read-only, so the Excel path changes
        /// only through the file dialog or InitializePanel, and the mapping changes only through
        /// MapTagButton or the clearing keys.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ExcelDataSourceBuilder ) );
            this.txtExcelFile = new System.Windows.Forms.TextBox();
            this.btnLoadExcelFile = new DevComponents.DotNetBar.ButtonX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.btnEditRange = new DevComponents.DotNetBar.ButtonX();
            this.btnRemoveRange = new DevComponents.DotNetBar.ButtonX();
            this.btnAddRange = new DevComponents.DotNetBar.ButtonX();
            this.btnEditTable = new DevComponents.DotNetBar.ButtonX();
            this.lstExcelTables = new System.Windows.Forms.ListView();
            this.columnHeaderTable = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderWorksheet = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderRange = new System.Windows.Forms.ColumnHeader();
            this.lnkLearnMoreCustomSourceBuilder = new System.Windows.Forms.LinkLabel();
            this.balloonTipLearnMore = new DevComponents.DotNetBar.BalloonTip();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.DynamicPathTextBox = new System.Windows.Forms.TextBox();
            this.DynamicPathCheckBox = new System.Windows.Forms.CheckBox();
            this.MapTagButton = new DevComponents.DotNetBar.ButtonX();
            this.TagsTreeView = new TagTreeView();
            this.SuspendLayout();
            // 
            // txtExcelFile
            // 
            resources.ApplyResources( this.txtExcelFile, "txtExcelFile" );
            this.txtExcelFile.Name = "txtExcelFile";
            this.txtExcelFile.ReadOnly = true;
            this.txtExcelFile.TextChanged += new System.EventHandler( this.txtExcelFile_TextChanged );
            this.txtExcelFile.MouseHover += new System.EventHandler( this.txtExcelFile_MouseHover );
            // 
            // btnLoadExcelFile
            // 
            this.btnLoadExcelFile.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources( this.btnLoadExcelFile, "btnLoadExcelFile" );
            this.btnLoadExcelFile.Name = "btnLoadExcelFile";
            this.btnLoadExcelFile.Style = (DevComponents.DotNetBar.eDotNetBarStyle)3;
            this.btnLoadExcelFile.Click += new System.EventHandler( this.btnLoadExcelFile_Click );
            // 
            // labelX5
            // 
            this.labelX5.BackgroundStyle.Class = "";
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.labelX5, "labelX5" );
            this.labelX5.Name = "labelX5";
            this.labelX5.Style = (DevComponents.DotNetBar.eDotNetBarStyle)0;
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.labelX2, "labelX2" );
            this.labelX2.Name = "labelX2";
            this.labelX2.Style = (DevComponents.DotNetBar.eDotNetBarStyle)0;
            // 
            // btnEditRange
            // 
            this.btnEditRange.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources( this.btnEditRange, "btnEditRange" );
            this.btnEditRange.Name = "btnEditRange";
            this.btnEditRange.Style = (DevComponents.DotNetBar.eDotNetBarStyle)3;
            this.btnEditRange.Click += new System.EventHandler( this.btnEditRange_Click );
            // 
            // btnRemoveRange
            // 
            this.btnRemoveRange.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources( this.btnRemoveRange, "btnRemoveRange" );
            this.btnRemoveRange.Name = "btnRemoveRange";
            this.btnRemoveRange.Style = (DevComponents.DotNetBar.eDotNetBarStyle)3;
            this.btnRemoveRange.Click += new System.EventHandler( this.btnRemoveRange_Click );
            // 
            // btnAddRange
            // 
            this.btnAddRange.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources( this.btnAddRange, "btnAddRange" );
            this.btnAddRange.Name = "btnAddRange";
            this.btnAddRange.Style = (DevComponents.DotNetBar.eDotNetBarStyle)3;
            this.btnAddRange.Click += new System.EventHandler( this.btnAddRange_Click );
            // 
            // btnEditTable
            // 
            this.btnEditTable.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources( this.btnEditTable, "btnEditTable" );
            this.btnEditTable.Name = "btnEditTable";
            this.btnEditTable.Style = (DevComponents.DotNetBar.eDotNetBarStyle)3;
            this.btnEditTable.Click += new System.EventHandler( this.btnEditTable_Click );
            // 
            // lstExcelTables
            // 
            this.lstExcelTables.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
                this.columnHeaderTable,
                this.columnHeaderWorksheet,
                this.columnHeaderRange } );
            this.lstExcelTables.FullRowSelect = true;
            resources.ApplyResources( this.lstExcelTables, "lstExcelTables" );
            this.lstExcelTables.MultiSelect = false;
            this.lstExcelTables.Name = "lstExcelTables";
            this.lstExcelTables.UseCompatibleStateImageBehavior = false;
            this.lstExcelTables.View = System.Windows.Forms.View.Details;
            this.lstExcelTables.SelectedIndexChanged += new System.EventHandler( this.lstExcelTables_SelectedIndexChanged );
            // 
            // columnHeaderTable
            // 
            resources.ApplyResources( this.columnHeaderTable, "columnHeaderTable" );
            // 
            // columnHeaderWorksheet
            // 
            resources.ApplyResources( this.columnHeaderWorksheet, "columnHeaderWorksheet" );
            // 
            // columnHeaderRange
            // 
            resources.ApplyResources( this.columnHeaderRange, "columnHeaderRange" );
            // 
            // lnkLearnMoreCustomSourceBuilder
            // 
            this.lnkLearnMoreCustomSourceBuilder.Image = Resources.Help;
            resources.ApplyResources( this.lnkLearnMoreCustomSourceBuilder, "lnkLearnMoreCustomSourceBuilder" );
            this.lnkLearnMoreCustomSourceBuilder.LinkColor = System.Drawing.Color.FromArgb( 192, 64, 0 );
            this.lnkLearnMoreCustomSourceBuilder.Name = "lnkLearnMoreCustomSourceBuilder";
            this.lnkLearnMoreCustomSourceBuilder.TabStop = true;
            this.lnkLearnMoreCustomSourceBuilder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.lnkLearnMoreCustomSourceBuilder_LinkClicked );
            // 
            // balloonTipLearnMore
            // 
            this.balloonTipLearnMore.CaptionImage = Resources.Help2;
            this.balloonTipLearnMore.Enabled = false;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources( this.labelX1, "labelX1" );
            this.labelX1.Name = "labelX1";
            this.labelX1.Style = (DevComponents.DotNetBar.eDotNetBarStyle)0;
            // 
            // DynamicPathTextBox
            // 
            resources.ApplyResources( this.DynamicPathTextBox, "DynamicPathTextBox" );
            this.DynamicPathTextBox.Name = "DynamicPathTextBox";
            this.DynamicPathTextBox.ReadOnly = true;
            this.DynamicPathTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler( this.DynamicPathTextBox_KeyUp );
            // 
            // DynamicPathCheckBox
            // 
            resources.ApplyResources( this.DynamicPathCheckBox, "DynamicPathCheckBox" );
            this.DynamicPathCheckBox.Name = "DynamicPathCheckBox";
            this.DynamicPathCheckBox.UseVisualStyleBackColor = true;
            this.DynamicPathCheckBox.CheckedChanged += new System.EventHandler( this.DynamicPathCheckBox_CheckedChanged );
            // 
            // MapTagButton
            // 
            this.MapTagButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources( this.MapTagButton, "MapTagButton" );
            this.MapTagButton.Name = "MapTagButton";
            this.MapTagButton.Style = (DevComponents.DotNetBar.eDotNetBarStyle)3;
            this.MapTagButton.Click += new System.EventHandler( this.MapTagButton_Click );
            // 
            // TagsTreeView
            // 
            this.TagsTreeView.FilterTag = "";
            this.TagsTreeView.FilterTagType = "";
            resources.ApplyResources( this.TagsTreeView, "TagsTreeView" );
            this.TagsTreeView.Name = "TagsTreeView";
            this.TagsTreeView.SelectedNode = null;
            this.TagsTreeView.ShowChildTableTags = false;
            this.TagsTreeView.TablesOnly = false;
            this.TagsTreeView.TemplateMetadata = null;
            // 
            // ExcelDataSourceBuilder
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add( this.MapTagButton );
            this.Controls.Add( this.DynamicPathCheckBox );
            this.Controls.Add( this.labelX1 );
            this.Controls.Add( this.DynamicPathTextBox );
            this.Controls.Add( this.lstExcelTables );
            this.Controls.Add( this.btnEditTable );
            this.Controls.Add( this.btnEditRange );
            this.Controls.Add( this.btnRemoveRange );
            this.Controls.Add( this.btnAddRange );
            this.Controls.Add( this.labelX2 );
            this.Controls.Add( this.lnkLearnMoreCustomSourceBuilder );
            this.Controls.Add( this.labelX5 );
            this.Controls.Add( this.TagsTreeView );
            this.Controls.Add( this.btnLoadExcelFile );
            this.Controls.Add( this.txtExcelFile );
            this.Name = "ExcelDataSourceBuilder";
            this.ResumeLayout( false );
            this.PerformLayout();
        }
        #endregion
    }
}
