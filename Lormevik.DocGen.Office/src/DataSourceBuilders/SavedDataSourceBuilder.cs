/*
 * Loads a data source from a saved .qdf file, checks and optionally prefixes its tags, and shows
 * them in a tag tree. The host calls one of the InitializePanel overloads first: the first gives
 * the panel a fresh unique id and shows a no-tags placeholder, while the second adopts an existing
 * data source together with its id. Browse picks the file path and empties the current tags.
 * Generate reads and deserializes the file into a new DataSourceBase, validates types and name
 * lengths, and stamps the form's data source name and the panel's id. It then applies the prefix,
 * and only after all that replaces the held data source and reloads the tree. GetDataSource
 * returns whatever is held at that moment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Lormevik.DocGen.Office.Dialogs;
using Lormevik.DocGen.Office.Infrastructure;
using Lormevik.DocGen.Office.Properties;
using Lormevik.Generation.Common;
using Lormevik.DocGen.Contracts;
using Lormevik.SystemFramework.Exceptions;
using Lormevik.DocGen.Office.UserControls;
using ResourceManager = Lormevik.Generation.Common.ResourceManager;

namespace Lormevik.DocGen.Office.DataSourceBuilders
{
    /// <summary>
    /// Builder to retrieve data from saved data sources
    /// </summary>
    public class SavedDataSourceBuilder : UserControl, IDataSourceBuilder
    {
        #region Private Fields
        private TemplateMetadata _templateMetadata;
        /// <summary>
        /// Identifier stamped onto every data source loaded by Generate, so repeated loads in one
        /// panel session share the same id.
        /// </summary>
        private Guid _uniqueId;
        /// <summary>
        /// Starts as an empty instance, so GetDataSource and DataSourceName have an object to work
        /// on before any file has been loaded.
        /// </summary>
        private DataSourceBase _dataSource = new DataSourceBase();
        private string _currentDatasourceName = String.Empty;
        #endregion

        #region Designer Fields
        private IContainer components;
        private TextBox PrefixValueTextBox;
        private LabelX labelXGeneratedTags;
        private RadioButton PrefixTagNamesCheckBox;
        private LabelX labelX3;
        private RadioButton KeepTagNamesCheckBox;
        private TextBox ImportPathTextBox;
        private LabelX labelX1;
        private ButtonX GenerateButton;
        private ButtonX BrowseButton;
        private TagTreeView TagsTreeView;
        private CheckBox chbIgnoreCharLimit;
        private LinkLabel lnkLearnMoreIgnoreCharLimit;
        private BalloonTip balloonTipLearnMore;
        #endregion

        #region Public Properties
        /// <summary>
        /// Get or set the name of the datasource
        /// </summary>
        public string DataSourceName
        {
            // Reads straight from the held data source, so after a successful Generate this
            // returns the name taken from the builder form, not the name stored in the file.
            get { return _dataSource.Name; }
            set { _dataSource.Name = value; }
        }
        /// <summary>
        /// Get or set the name of the current datasource used by the panel (the name that will be prepended before tag names in the template)
        /// </summary>
        public string CurrentDataSourceName 
        {
            // Only stored and returned here; nothing else in this class reads it.
            get { return _currentDatasourceName; }
            set { _currentDatasourceName = value; }
        } 
        #endregion

        #region Constructors
        /// <summary>
        /// Public constructor
        /// </summary>
        public SavedDataSourceBuilder()
        {
            this.InitializeComponent();
        }
        #endregion

        #region IDataSourceBuilder Implementation
        /// <summary>
        /// This function is called when the sheet is initialized.
        /// Set all your Initialize logic here
        /// </summary>
        public void InitializePanel(TemplateMetadata templateMetadata, List<string[]> spListFields)
        {
            try
            {
                // The finally block restores the default cursor whichever path the initialization
                // takes, including every caught failure.
                Cursor = Cursors.WaitCursor;
                _templateMetadata = templateMetadata;
                // A new id on each call; Generate later copies it onto the loaded data source.
                _uniqueId = Guid.NewGuid();
                LoadValues();
                ResetTagsView();
            }
            catch (SoapException soapEx)
            {
                // Each failure is shown to the user and not rethrown, so the panel stays open in
                // whatever state it reached.
                CommonFunctions.ShowSoapError(soapEx);
            }
            catch (LormevikBusinessException lormevikBusinessEx)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business") + Environment.NewLine + lormevikBusinessEx.Message);
            }
            catch (LormevikSystemException lormevikEx)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System") + Environment.NewLine + lormevikEx.Message);
            }
            catch (LormevikValidationException validationEx)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation") + Environment.NewLine + validationEx.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System") + Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// This function is called when the sheet is initialized and the datasource is loaded.
        /// Set all your Initialize logic here
        /// </summary>
        /// <param name="dataSource">the unmodified datasource (sp list fields and tags)</param>
        public void InitializePanel(TemplateMetadata templateMetadata, List<string[]> spListFields, DataSourceBase dataSource)
        {
            // Adopts the given data source and its id so a later Generate keeps that id;
            // _templateMetadata and the tree view are left as they were.
            _dataSource = dataSource;
            _uniqueId = dataSource.UniqueId;
        }

        /// <summary>
        /// Use this function to execute code for debugging purposes
        /// </summary>
        public void Test()
        {
        }

        /// <summary>
        /// Use this function to set a runtime datasource configuration
        /// </summary>
        public void SetDataSource(DataSourceBase dataSource)
        {
            // This builder takes its configuration only from a saved file, so runtime
            // configuration is rejected outright.
            throw new NotSupportedException();
        }

        /// <summary>
        /// This function will be called to retrieve the datasource
        /// </summary>
        public DataSourceBase GetDataSource()
        {
            // Returns the held reference, which Generate replaces only after a file has loaded and
            // been validated.
            return _dataSource;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Load all values once for the controls
        /// </summary>
        private void LoadValues()
        {
            var dsService = ServiceManager.GetDataSourcesService(_templateMetadata.ServerUrl);
        }

        /// <summary>
        /// Set the TV view to indicate that no tags are available
        /// </summary>
        private void ResetTagsView()
        {
            // Replaces all nodes with a single placeholder node carrying the no-tags message.
            TagsTreeView.NodesCollection.Clear();
            TagsTreeView.NodesCollection.Add(string.Empty, ResourceManager.GetGlobalResourceObject("Message_InfoNoTagsAvailable"), 10, 10);
        }

        /// <summary>
        /// Recursively prefix all the tag names in the data source
        /// </summary>
        /// <param name="prefixValue"></param>
        /// <param name="targetTags"></param>
        private void PrefixDataSourceTagNames(string prefixValue, IEnumerable<Tag> targetTags)
        {
            // A null collection ends the recursion, so tags without children are skipped safely at
            // every level.
            if (targetTags != null)
            {
                foreach (var tag in targetTags)
                {
                    // Applied in place to both names; for example, prefix "inv_" turns "Total"
                    // into "inv_Total", while an empty prefix leaves names unchanged.
                    tag.Name = prefixValue + tag.Name;
                    tag.FriendlyName = prefixValue + tag.FriendlyName;
                    // Recursively prefix child tags
                    PrefixDataSourceTagNames(prefixValue, tag.ChildTags);
                }
            }
        }

        /// <summary>
        /// Recursively enforce that all types of the tags are valid .NET types.
        /// </summary>
        /// <param name="tags"></param>
        /// <param name="ignoreCharLimitValidation"></param>
        private void EnforceTypes(IEnumerable<Tag> tags, bool ignoreCharLimitValidation)
        {
            // Stops at the first invalid tag by throwing, so later tags are not checked and the
            // caller sees a single error.
            foreach (var tag in tags)
            {
                // Enforce char limit - tags cannot be longer than 20 chars
                if (!ignoreCharLimitValidation && tag.Name.Length > 20)
                {
                    // Only checks the name as it is at this point; for example, a 23-character
                    // name such as "CustomerBillingAddress1" is rejected unless the ignore box is
                    // checked.
                    throw new LormevikValidationException(String.Format(ResourceManager.GetGlobalResourceObject("Message_ValidationTagNameTooLong"), tag.Name));
                }
                if (tag.Type != typeof(DataTable).ToString()) // No need to do checking here for tables, they are all strings
                {
                    // Type.GetType resolves names such as "System.Int32" but returns null for
                    // names it cannot find, such as a C# alias like "int".
                    var type = Type.GetType(tag.Type);
                    if (type == null)
                    {
                        throw new LormevikValidationException(String.Format(ResourceManager.GetGlobalResourceObject("Message_ValidationIllegalDataType"), tag.Name, tag.Type));
                    }
                }
                else // tag type is DataTable
                {
                    // Recursion only descends into table tags; children of non-table tags are not
                    // visited.
                    EnforceTypes(tag.ChildTags, ignoreCharLimitValidation);
                }
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// The two radio buttons share a container, so checking either one flips this button's
        /// state and this handler runs for both choices.
        /// </summary>
        private void KeepTagNamesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Enable the change prefix textbox only when the PrefixTagNames option is enabled
            PrefixValueTextBox.Enabled = PrefixTagNamesCheckBox.Checked;
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            // The dialog is limited to .qdf files; on cancel nothing changes.
            var browseFileDialog = new OpenFileDialog { Filter = @"Lormevik Data Source|*.qdf", Title = @"Select a Lormevik data source file" };
            var dialogResult = browseFileDialog.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                ImportPathTextBox.Text = browseFileDialog.FileName;

                // Clear out previous data source when selecting a new file
                if (_dataSource != null)
                {
                    // Empties the tags of the held data source so the panel no longer shows tags
                    // from the previous file until Generate runs on the new one.
                    _dataSource.Tags.Clear();
                    ResetTagsView();
                }
            }
        }
        
        private void GenerateButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Returns before any file access, leaving the held data source and tree untouched.
                if (String.IsNullOrEmpty(ImportPathTextBox.Text))
                {
                    CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyFilePath"));
                    return;
                }

                // Get the data source from file and add it to the tree view

                // Read the @qdf file
                string xmlFileText = File.ReadAllText(ImportPathTextBox.Text);
                // Replace the old incorrectly named DataSourceMetaData into DataSourceMetadata
                xmlFileText = xmlFileText.Replace("DataSourceMetaData", "DataSourceMetadata"); // To allow support for older versions of the @qdf files, just a small temporary fix
                
                // The field is replaced only once the loaded data source has been validated and
                // prepared. On failure the previous data source stays in place.
                var loadedDataSource = Serialiser.DeserializeString<DataSourceBase>(xmlFileText);

                // ============================= Client-Side Preparations ======================================
                // Enforce valid types, and the char limit unless the checkbox has been checked
                bool ignoreCharLimitValidation = chbIgnoreCharLimit.Checked;
                // Runs before prefixing, so the 20-character limit applies to the names in the
                // file; an 18-character name with prefix "ab_" passes and becomes 21 characters
                // long.
                EnforceTypes(loadedDataSource.Tags, ignoreCharLimitValidation);

                // Fix the name of the datasource to whatever was entered in the builder form
                loadedDataSource.Name = (Parent.FindForm() as DataSourceBuilder).DatasourceName;
                
                // Set the unique identifier in the datasource
                loadedDataSource.UniqueId = _uniqueId;

                // Call the prefixing function if the check box is checked
                if (PrefixTagNamesCheckBox.Checked)
                {
                    // Modifies the loaded tags in place, including nested children, before they
                    // are shown or returned.
                    PrefixDataSourceTagNames(PrefixValueTextBox.Text, loadedDataSource.Tags);
                }

                _dataSource = loadedDataSource;

                // ============================= END Client-Side Preparations ======================================

                // Clear out all previous nodes
                TagsTreeView.NodesCollection.Clear();

                if (_dataSource != null)
                {
                    // Overrides the designer default of false so that columns of table tags appear
                    // under their tables.
                    TagsTreeView.ShowChildTableTags = true;
                    TagsTreeView.TemplateMetadata = _templateMetadata;
                    TagsTreeView.LoadDataSourceTags(_dataSource);
                    TagsTreeView.ExpandAll();

                    // If the loaded data source produced no nodes, the placeholder is restored
                    // instead of leaving the tree blank.
                    if (TagsTreeView.NodesCollection.Count == 0)
                    {
                        ResetTagsView();
                    }
                }
            }
            catch (SoapException soapEx)
            {
                CommonFunctions.ShowSoapError(soapEx);
            }
            catch (LormevikBusinessException lormevikBusinessEx)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business") + Environment.NewLine + lormevikBusinessEx.Message);
            }
            catch (LormevikSystemException lormevikEx)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System") + Environment.NewLine + lormevikEx.Message);
            }
            catch (LormevikValidationException validationEx)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation") + Environment.NewLine + validationEx.Message);
            }
            catch (InvalidOperationException ioEx)
            {
                // Appends the inner exception's message when there is one, so deserialization
                // details reach the user.
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation") + Environment.NewLine + ioEx.Message + Environment.NewLine + (ioEx.InnerException != null ? ioEx.InnerException.Message : String.Empty));
            }
            catch (Exception ex)
            {
                // Only this catch empties the tree, leaving it without the placeholder; the other
                // catches leave the tree as it was.
                TagsTreeView.NodesCollection.Clear();
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System") + Environment.NewLine + ex.Message);
            }
        }

        private void lnkLearnMoreIgnoreCharLimit_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shows the help balloon anchored to the link, passing a clone of the balloon's
            // caption image rather than the image itself.
            CommonFunctions.ShowLearnMoreBalloon(
                FindForm(),
                lnkLearnMoreIgnoreCharLimit,
                ResourceManager.GetGlobalResourceObject("Message_LearnMoreIgnoreCharLimit"),
                ResourceManager.GetGlobalResourceObject("Message_LearnMoreIgnoreCharLimitBody"),
                balloonTipLearnMore.CaptionImage.Clone() as Image);
        }
        #endregion

        #region Component Designer
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, applies their layout and text from the resource file, and wires the
        /// three event handlers; the keep-names option starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(SavedDataSourceBuilder));
            this.PrefixValueTextBox = new TextBox();
            this.labelXGeneratedTags = new LabelX();
            this.PrefixTagNamesCheckBox = new RadioButton();
            this.labelX3 = new LabelX();
            this.KeepTagNamesCheckBox = new RadioButton();
            this.ImportPathTextBox = new TextBox();
            this.labelX1 = new LabelX();
            this.GenerateButton = new ButtonX();
            this.BrowseButton = new ButtonX();
            this.chbIgnoreCharLimit = new CheckBox();
            this.TagsTreeView = new TagTreeView();
            this.lnkLearnMoreIgnoreCharLimit = new LinkLabel();
            this.balloonTipLearnMore = new BalloonTip();
            this.SuspendLayout();
            // 
            // PrefixValueTextBox
            // 
            resources.ApplyResources(this.PrefixValueTextBox, "PrefixValueTextBox");
            this.PrefixValueTextBox.Name = "PrefixValueTextBox";
            // 
            // labelXGeneratedTags
            // 
            this.labelXGeneratedTags.BackgroundStyle.Class = "";
            this.labelXGeneratedTags.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.labelXGeneratedTags, "labelXGeneratedTags");
            this.labelXGeneratedTags.Name = "labelXGeneratedTags";
            // 
            // PrefixTagNamesCheckBox
            // 
            resources.ApplyResources(this.PrefixTagNamesCheckBox, "PrefixTagNamesCheckBox");
            this.PrefixTagNamesCheckBox.Name = "PrefixTagNamesCheckBox";
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            this.labelX3.Style = eDotNetBarStyle.Office2000;
            // 
            // KeepTagNamesCheckBox
            // 
            this.KeepTagNamesCheckBox.Checked = true;
            resources.ApplyResources(this.KeepTagNamesCheckBox, "KeepTagNamesCheckBox");
            this.KeepTagNamesCheckBox.Name = "KeepTagNamesCheckBox";
            this.KeepTagNamesCheckBox.TabStop = true;
            this.KeepTagNamesCheckBox.CheckedChanged += new EventHandler(this.KeepTagNamesCheckBox_CheckedChanged);
            // 
            // ImportPathTextBox
            // 
            resources.ApplyResources(this.ImportPathTextBox, "ImportPathTextBox");
            this.ImportPathTextBox.Name = "ImportPathTextBox";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            this.labelX1.Style = eDotNetBarStyle.Office2000;
            // 
            // GenerateButton
            // 
            this.GenerateButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.GenerateButton, "GenerateButton");
            this.GenerateButton.Name = "GenerateButton";
            this.GenerateButton.Style = eDotNetBarStyle.VS2005;
            this.GenerateButton.Click += new EventHandler(this.GenerateButton_Click);
            // 
            // BrowseButton
            // 
            this.BrowseButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.BrowseButton, "BrowseButton");
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Style = eDotNetBarStyle.VS2005;
            this.BrowseButton.Click += new EventHandler(this.BrowseButton_Click);
            // 
            // chbIgnoreCharLimit
            // 
            resources.ApplyResources(this.chbIgnoreCharLimit, "chbIgnoreCharLimit");
            this.chbIgnoreCharLimit.Name = "chbIgnoreCharLimit";
            this.chbIgnoreCharLimit.UseVisualStyleBackColor = true;
            // 
            // TagsTreeView
            // 
            this.TagsTreeView.FilterTag = "";
            this.TagsTreeView.FilterTagType = "";
            resources.ApplyResources(this.TagsTreeView, "TagsTreeView");
            this.TagsTreeView.Name = "TagsTreeView";
            this.TagsTreeView.SelectedNode = null;
            this.TagsTreeView.ShowChildTableTags = false;
            this.TagsTreeView.TablesOnly = false;
            this.TagsTreeView.TemplateMetadata = null;
            // 
            // lnkLearnMoreIgnoreCharLimit
            // 
            this.lnkLearnMoreIgnoreCharLimit.Image = Resources.Help;
            resources.ApplyResources(this.lnkLearnMoreIgnoreCharLimit, "lnkLearnMoreIgnoreCharLimit");
            this.lnkLearnMoreIgnoreCharLimit.LinkColor = Color.FromArgb(192, 64, 0);
            this.lnkLearnMoreIgnoreCharLimit.Name = "lnkLearnMoreIgnoreCharLimit";
            this.lnkLearnMoreIgnoreCharLimit.TabStop = true;
            this.lnkLearnMoreIgnoreCharLimit.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkLearnMoreIgnoreCharLimit_Clicked);
            // 
            // balloonTipLearnMore
            // 
            this.balloonTipLearnMore.CaptionImage = Resources.Help2;
            this.balloonTipLearnMore.Enabled = false;
            // 
            // SavedDataSourceBuilder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.lnkLearnMoreIgnoreCharLimit);
            this.Controls.Add(this.chbIgnoreCharLimit);
            this.Controls.Add(this.TagsTreeView);
            this.Controls.Add(this.PrefixValueTextBox);
            this.Controls.Add(this.labelXGeneratedTags);
            this.Controls.Add(this.PrefixTagNamesCheckBox);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.KeepTagNamesCheckBox);
            this.Controls.Add(this.ImportPathTextBox);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.GenerateButton);
            this.Controls.Add(this.BrowseButton);
            this.Name = "SavedDataSourceBuilder";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
