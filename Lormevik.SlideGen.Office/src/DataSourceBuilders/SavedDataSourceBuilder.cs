/*
 * Lets the user pick a saved .qdf data source file, checks its tags, optionally prefixes their
 * names and shows the result in a tag tree. InitializePanel records the template metadata, creates
 * a fresh unique id and puts a placeholder node in the tree. Browse stores the chosen path and
 * clears any tags already loaded. Generate reads and deserializes the file and validates it with
 * EnforceTypes, then stamps it with the parent form's name and the panel's id, applies
 * PrefixDataSourceTagNames and fills the tree. GetDataSource hands back whichever object
 * _dataSource holds at that moment, and the two handlers show failures in error dialogs instead of
 * rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Office.Dialogs;
using Lormevik.SlideGen.Office.UserControls;
using Lormevik.SystemFramework.Exceptions;
using Lormevik.Generation.Common;

namespace Lormevik.SlideGen.Office.DataSourceBuilders
{
    /// <summary>
    /// Uploads a new Data source from XML
    /// </summary>
    public class SavedDataSourceBuilder : UserControl, IDataSourceBuilder
    {
        /// <summary>
        /// Reads and writes the Name of the current _dataSource object. Generate swaps in a newly
        /// loaded object, so a name set here before Generate does not carry over; Generate sets the
        /// name again from the parent form when one is found.
        /// </summary>
        public string DataSourceName
        {
            get { return _dataSource.Name; }
            set { _dataSource.Name =  value; }
        }

        /// <summary>
        /// Gets or sets the current name of the data source. This property is used when updating a data source.
        /// </summary>
        public string CurrentDataSourceName
        {
            get { return _currentDatasourceName; }
            set { _currentDatasourceName = value; }
        }

        /// <summary>
        /// Starts as an empty instance so DataSourceName and GetDataSource work before any file is
        /// loaded. Generate or the second InitializePanel overload replaces it.
        /// </summary>
        private DataSourceBase _dataSource = new DataSourceBase();
        private TemplateMetadata _templateMetadata;
        /// <summary>
        /// Comes from a new Guid in the first InitializePanel overload or from the passed data
        /// source in the second. Generate copies it onto every loaded data source, so reloading a
        /// file keeps the same id instead of the one stored in the file.
        /// </summary>
        private Guid _uniqueId;
        private string _currentDatasourceName = string.Empty;

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.ButtonX GenerateButton;
        private DevComponents.DotNetBar.ButtonX BrowseButton;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.TextBox ImportPathTextBox;
        /// <summary>
        /// Despite the names, this control and PrefixTagNamesCheckBox are radio buttons in the same
        /// container, so checking one clears the other.
        /// </summary>
        private System.Windows.Forms.RadioButton KeepTagNamesCheckBox;
        private DevComponents.DotNetBar.LabelX labelX3;
        private System.Windows.Forms.RadioButton PrefixTagNamesCheckBox;
        private DevComponents.DotNetBar.LabelX labelX5;
        private TagTreeView TagsTreeView;
        private System.Windows.Forms.TextBox PrefixValueTextBox;
        private System.Windows.Forms.LinkLabel lnkLearnMoreIgnoreCharLimit;
        private System.Windows.Forms.CheckBox chbIgnoreCharLimit;
        private DevComponents.DotNetBar.BalloonTip balloonTipLearnMore;

        public SavedDataSourceBuilder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the Panel by filling the data source names list etc.
        /// </summary>
        /// <param name="templateMetadata">The template metadata.</param>
        /// <param name="spListFields">Sp list fields.</param>
        public void InitializePanel(TemplateMetadata templateMetadata, List<string[]> spListFields)
        {
            try
            {
                // The wait cursor is set before any work and restored in the finally block, even
                // when loading fails.
                Cursor = Cursors.WaitCursor;
                _templateMetadata = templateMetadata;
                // Each call makes a new id, so loads that follow a re-initialization get a
                // different id.
                _uniqueId = Guid.NewGuid();
                LoadValues();
                ResetTagsView();
            }
            catch (SoapException soapException)
            {
                // Each handler shows a localized heading for its exception kind, followed by the
                // message. Nothing is rethrown, so the panel stays usable with whatever steps
                // finished before the failure.
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException businessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                    CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
            }
            catch (LormevikSystemException systemException)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                    CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
            }
            catch (LormevikValidationException validationException)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                    CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
            }
            catch (Exception exception)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                    CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
            finally 
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Initializes the panel with an existing data source.
        /// </summary>
        /// <param name="templateMetadata">The template metadata.</param>
        /// <param name="spListFields">Sp list fields.</param>
        /// <param name="dataSource">The data source passed from the previous panel.</param>
        public void InitializePanel(TemplateMetadata templateMetadata, List<string[]> spListFields, DataSourceBase dataSource)
        {
            // Only the data source and its id are taken over here. The tree, the path box and
            // _templateMetadata keep their current state.
            _dataSource = dataSource;                       
            _uniqueId = dataSource.UniqueId;
        }

        /// <summary>
        /// Tests this instance.
        /// </summary>
        public void Test()
        {            
        }

        /// <summary>
        /// Sets the data source.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        public void SetDataSource(DataSourceBase dataSource)
        {
        }

        /// <summary>
        /// Gets the data source.
        /// </summary>
        /// <returns></returns>
        public DataSourceBase GetDataSource()
        {            
            // Returns the panel's own instance, so the caller and the panel share one object.
            // Browse later clears its Tags in place.
            return _dataSource;
        }
       
        private void LoadValues()
        {
            ServiceManager.GetDataSourcesService(_templateMetadata.ServerUrl);                         
        }

        /// <summary>
        /// Resets the tags views.
        /// </summary>
        private void ResetTagsView()
        {
            TagsTreeView.NodesCollection.Clear();
            // Puts back a single placeholder node with an empty key and a localized "no tags"
            // message. This runs on initialization, after a new file is chosen, and when a load
            // produces no nodes.
            TagsTreeView.NodesCollection.Add(string.Empty, ResourceManager.GetGlobalResourceObject("Message_InfoNoTagsAvailable",
                    CultureInfo.CurrentCulture), 10, 10);
        }

        /// <summary>
        /// Prefixs the data source tag names.
        /// </summary>
        /// <param name="prefixValue">The prefix value.</param>
        /// <param name="targetTags">The target tags.</param>
        private void PrefixDataSourceTagNames(string prefixValue, IEnumerable<Tag> targetTags)
        {
            // Walks the tags depth first and prepends the prefix to both Name and FriendlyName.
            // For example, prefix "Q1_" on "Sales" with child "Total" gives "Q1_Sales" and
            // "Q1_Total". A null child list ends that branch. The function is not idempotent,
            // since a second call gives "Q1_Q1_Sales"; Generate applies it once to each freshly
            // deserialized object.
            if(targetTags != null)
            {
                foreach (var tag in targetTags)
                {                    
                    tag.Name = prefixValue + tag.Name;
                    tag.FriendlyName = prefixValue + tag.FriendlyName;
                    PrefixDataSourceTagNames(prefixValue, tag.ChildTags);
                }
            }
        }

        /// <summary>
        /// Enforce the types.
        /// </summary>
        /// <param name="tags">The tags.</param>
        /// <param name="ignoreCharLimitValidation">If true, the validation for chars limit for tags is ignored (e.g. max length for tags is 20 chars)</param>
        private void EnforceTypes(IEnumerable<Tag> tags, bool ignoreCharLimitValidation)
        {            
            // Stops at the first failing tag by throwing LormevikValidationException. Unlike
            // PrefixDataSourceTagNames there is no null check, so a null list reaches foreach and
            // throws NullReferenceException, which Generate's general handler reports.
            Type dataType;
            foreach (var tag in tags)
            {                
                // Generate calls this before prefixing, so the 20-character limit applies to names
                // as stored in the file. For example, "CustomerAccountName" (19 characters)
                // passes, while a 21-character name fails unless the ignore box is checked.
                if (ignoreCharLimitValidation == false && tag.Name.Length > 20)
                {
                    throw new LormevikValidationException(string.Format(ResourceManager.GetGlobalResourceObject("Message_ValidationTagNameTooLong",
                            CultureInfo.CurrentCulture), tag.Name));
                }
                // Table tags are matched by the type's full name string, "System.Data.DataTable".
                // Their own type is not resolved; only their children are checked, recursively.
                if (tag.Type == typeof(DataTable).ToString())
                {                    
                    EnforceTypes(tag.ChildTags, ignoreCharLimitValidation);
                }
                else
                {
                    // Type.GetType returns null for a name it cannot resolve. A name without an
                    // assembly qualifier resolves only for types in the core library or the
                    // calling assembly, so "System.Int32" passes.
                    dataType = Type.GetType(tag.Type);
                    if (dataType == null)
                    {
                        throw new LormevikValidationException(string.Format(ResourceManager.GetGlobalResourceObject("Message_ValidationIllegalDataType",
                            CultureInfo.CurrentCulture), tag.Name, tag.Type));
                    }
                }                
            }
        }

        private void KeepTagNamesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // This handler is wired to the Keep button only. It still runs when either button is
            // clicked, because Keep's checked state changes both ways.
            PrefixValueTextBox.Enabled = PrefixTagNamesCheckBox.Checked;
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            var openFileDialog = new OpenFileDialog
            {
                Filter = "Lormevik Data Source|*.qdf",
                Title = "Select a Lormevik data source file"
            };
            if(openFileDialog.ShowDialog() == DialogResult.OK)
            {
                ImportPathTextBox.Text = openFileDialog.FileName;
                // Choosing a new file drops the previous file's tags and restores the placeholder,
                // so the tree never shows tags from a file other than the one in the path box.
                if (_dataSource != null)
                {
                    _dataSource.Tags.Clear();
                    ResetTagsView();
                }
            }                    
        }

        private void GenerateButton_Click(object sender, EventArgs e)
        {
            try
            {
                // With no path, an error is shown and the method returns before anything is
                // changed. The path box is disabled, so only Browse can fill it.
                if (string.IsNullOrEmpty(ImportPathTextBox.Text))
                {
                    //File path is empty.
                    CommonFunctions.ShowError("LormevikValidationException",ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyFilePath",
                            CultureInfo.CurrentCulture));
                    return;
                }
                //load from file
                var dataSourceText = System.IO.File.ReadAllText(ImportPathTextBox.Text);
                //Backward compatibility
                dataSourceText = dataSourceText.Replace("DataSourceMetaData", "DataSourceMetadata");
                // The replace runs over the whole text before deserializing, so files with the
                // older "MetaData" spelling still deserialize into the same type.
                var loadedDataSource = Serialiser.DeserializeString<DataSourceBase>(dataSourceText);
                bool ignoreCharLimitValidation = chbIgnoreCharLimit.Checked;
                //Check type for all tags
                EnforceTypes(loadedDataSource.Tags, ignoreCharLimitValidation);
                // The field is replaced only after validation passes, so a rejected file leaves
                // the previous object in place.
                _dataSource = loadedDataSource;
                // The name from the parent DataSourceBuilder form overrides the name in the file.
                // Under any other form, the file's name is kept.
                var parentForm = Parent.FindForm() as DataSourceBuilder;
                if (parentForm != null)
                {
                    //Set the data source name to what is in text box
                    _dataSource.Name = parentForm.DatasourceName;
                }
                // Assigning the panel's id keeps the data source identity stable across repeated
                // Generate clicks.
                _dataSource.UniqueId = _uniqueId;
                //Prefix the tag names with the specified value
                if (PrefixTagNamesCheckBox.Checked == true)
                {
                    PrefixDataSourceTagNames(PrefixValueTextBox.Text, _dataSource.Tags);
                }                               
                // The tree is emptied before reloading, and the placeholder comes back below if
                // LoadDataSourceTags adds no nodes.
                TagsTreeView.NodesCollection.Clear();                                             
                //Gets all tags and loads them into the tag tree.
                if (_dataSource != null)
                {                    
                    // These tree settings are applied before LoadDataSourceTags so the load uses
                    // them. The designer starts ShowChildTableTags as false.
                    TagsTreeView.ShowChildTableTags = true;
                    TagsTreeView.TemplateMetadata = _templateMetadata;
                    TagsTreeView.LoadDataSourceTags(_dataSource);                                        
                    TagsTreeView.ExpandAll();
                    if(TagsTreeView.NodesCollection.Count == 0)
                    {
                        ResetTagsView();
                    }                    
                }                
            }
            catch (SoapException soapException)
            {
                CommonFunctions.ShowSoapError(soapException);
            }
            catch (LormevikBusinessException businessException)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business",
                    CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
            }
            catch (LormevikSystemException systemException)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                    CultureInfo.CurrentCulture) + Environment.NewLine + systemException.Message);
            }
            catch (LormevikValidationException validationException)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                    CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
            }
            catch (InvalidOperationException invalidOpEx)
            {
                // Invalid operation failures are reported as validation errors, with the inner
                // exception's message, when there is one, on a second line.
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation",
                    CultureInfo.CurrentCulture) + Environment.NewLine + invalidOpEx.Message 
                    + (invalidOpEx.InnerException != null ? Environment.NewLine + invalidOpEx.InnerException.Message : string.Empty));
            }
            catch (Exception exception)
            {       
                // Any other failure, such as an unreadable file, clears the tree and is shown.
                TagsTreeView.NodesCollection.Clear();
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System",
                    CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
             }
        }            

        private void lnkLearnMoreIgnoreCharLimit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The caption image is cloned so the balloon gets its own Image copy. When no caption
            // image is set, null is passed.
            CommonFunctions.ShowLearnMoreBalloon(this.FindForm(),
                lnkLearnMoreIgnoreCharLimit, ResourceManager.GetGlobalResourceObject("Message_LearnMoreIgnoreCharLimit",
                    CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Message_LearnMoreIgnoreCharLimitBody",
                    CultureInfo.CurrentCulture), balloonTipLearnMore.CaptionImage != null ? balloonTipLearnMore.CaptionImage.Clone() as System.Drawing.Image : null);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose, not from a finalizer, following
            // the standard disposing pattern.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the panel's starting state, which the handlers rely on: "Keep tag names" checked,
        /// the prefix box disabled, the path box read-only for the user, and the tree not showing
        /// child table tags until Generate.
        /// </summary>
        private void InitializeComponent()
        {
            this.GenerateButton = new DevComponents.DotNetBar.ButtonX();
            this.BrowseButton = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.ImportPathTextBox = new System.Windows.Forms.TextBox();
            this.KeepTagNamesCheckBox = new System.Windows.Forms.RadioButton();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.PrefixTagNamesCheckBox = new System.Windows.Forms.RadioButton();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.PrefixValueTextBox = new System.Windows.Forms.TextBox();
            this.TagsTreeView = new Lormevik.SlideGen.Office.UserControls.TagTreeView();
            this.chbIgnoreCharLimit = new System.Windows.Forms.CheckBox();
            this.balloonTipLearnMore = new DevComponents.DotNetBar.BalloonTip();
            this.lnkLearnMoreIgnoreCharLimit = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // GenerateButton
            // 
            this.GenerateButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.GenerateButton.Location = new System.Drawing.Point(430, 94);
            this.GenerateButton.Name = "GenerateButton";
            this.GenerateButton.Size = new System.Drawing.Size(75, 20);
            this.GenerateButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.GenerateButton.TabIndex = 22;
            this.GenerateButton.Text = "Generate";
            this.GenerateButton.Click += new System.EventHandler(this.GenerateButton_Click);
            // 
            // BrowseButton
            // 
            this.BrowseButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BrowseButton.Location = new System.Drawing.Point(430, 16);
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Size = new System.Drawing.Size(75, 20);
            this.BrowseButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.BrowseButton.TabIndex = 21;
            this.BrowseButton.Text = "Browse...";
            this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(0, 17);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(140, 16);
            this.labelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.labelX1.TabIndex = 52;
            this.labelX1.Text = "Data source file to import:";
            // 
            // ImportPathTextBox
            // 
            this.ImportPathTextBox.Enabled = false;
            this.ImportPathTextBox.Location = new System.Drawing.Point(132, 16);
            this.ImportPathTextBox.Name = "ImportPathTextBox";
            this.ImportPathTextBox.Size = new System.Drawing.Size(285, 20);
            this.ImportPathTextBox.TabIndex = 54;
            // 
            // KeepTagNamesCheckBox
            // 
            this.KeepTagNamesCheckBox.Checked = true;
            this.KeepTagNamesCheckBox.Location = new System.Drawing.Point(112, 95);
            this.KeepTagNamesCheckBox.Name = "KeepTagNamesCheckBox";
            this.KeepTagNamesCheckBox.Size = new System.Drawing.Size(145, 16);
            this.KeepTagNamesCheckBox.TabIndex = 60;
            this.KeepTagNamesCheckBox.TabStop = true;
            this.KeepTagNamesCheckBox.Text = "Keep tag names";
            this.KeepTagNamesCheckBox.CheckedChanged += new System.EventHandler(this.KeepTagNamesCheckBox_CheckedChanged);
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(0, 72);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(117, 16);
            this.labelX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.labelX3.TabIndex = 61;
            this.labelX3.Text = "Prefix tag names";
            // 
            // PrefixTagNamesCheckBox
            // 
            this.PrefixTagNamesCheckBox.Location = new System.Drawing.Point(112, 119);
            this.PrefixTagNamesCheckBox.Name = "PrefixTagNamesCheckBox";
            this.PrefixTagNamesCheckBox.Size = new System.Drawing.Size(206, 19);
            this.PrefixTagNamesCheckBox.TabIndex = 62;
            this.PrefixTagNamesCheckBox.Text = "Prefix with the following value:";
            // 
            // labelX5
            // 
            this.labelX5.BackgroundStyle.Class = "";
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX5.Location = new System.Drawing.Point(0, 250);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(90, 13);
            this.labelX5.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.labelX5.TabIndex = 63;
            this.labelX5.Text = "Generated tags";
            // 
            // PrefixValueTextBox
            // 
            this.PrefixValueTextBox.Enabled = false;
            this.PrefixValueTextBox.Location = new System.Drawing.Point(132, 155);
            this.PrefixValueTextBox.Name = "PrefixValueTextBox";
            this.PrefixValueTextBox.Size = new System.Drawing.Size(285, 20);
            this.PrefixValueTextBox.TabIndex = 65;
            // 
            // TagsTreeView
            // 
            this.TagsTreeView.FilterTag = "";
            this.TagsTreeView.FilterTagType = "";
            this.TagsTreeView.Location = new System.Drawing.Point(132, 252);
            this.TagsTreeView.Name = "TagsTreeView";
            this.TagsTreeView.SelectedNode = null;
            this.TagsTreeView.ShowChildTableTags = false;
            this.TagsTreeView.Size = new System.Drawing.Size(285, 148);
            this.TagsTreeView.TabIndex = 64;
            this.TagsTreeView.TablesOnly = false;
            this.TagsTreeView.TemplateMetadata = null;
            // 
            // chbIgnoreCharLimit
            // 
            this.chbIgnoreCharLimit.AutoSize = true;
            this.chbIgnoreCharLimit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chbIgnoreCharLimit.Location = new System.Drawing.Point(112, 192);
            this.chbIgnoreCharLimit.Name = "chbIgnoreCharLimit";
            this.chbIgnoreCharLimit.Size = new System.Drawing.Size(154, 17);
            this.chbIgnoreCharLimit.TabIndex = 78;
            this.chbIgnoreCharLimit.Text = "Ignore tag length validation";
            this.chbIgnoreCharLimit.UseVisualStyleBackColor = true;
            // 
            // balloonTipLearnMore
            // 
            this.balloonTipLearnMore.Enabled = false;
            // 
            // lnkLearnMoreIgnoreCharLimit
            // 
            this.lnkLearnMoreIgnoreCharLimit.Image = Lormevik.SlideGen.Office.Properties.Resources.Help;
            this.lnkLearnMoreIgnoreCharLimit.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lnkLearnMoreIgnoreCharLimit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lnkLearnMoreIgnoreCharLimit.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.lnkLearnMoreIgnoreCharLimit.Location = new System.Drawing.Point(272, 184);
            this.lnkLearnMoreIgnoreCharLimit.Name = "lnkLearnMoreIgnoreCharLimit";
            this.lnkLearnMoreIgnoreCharLimit.Size = new System.Drawing.Size(157, 30);
            this.lnkLearnMoreIgnoreCharLimit.TabIndex = 79;
            this.lnkLearnMoreIgnoreCharLimit.TabStop = true;
            this.lnkLearnMoreIgnoreCharLimit.Text = "Click here to learn more";
            this.lnkLearnMoreIgnoreCharLimit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lnkLearnMoreIgnoreCharLimit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLearnMoreIgnoreCharLimit_LinkClicked);
            // 
            // SavedDataSourceBuilder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lnkLearnMoreIgnoreCharLimit);
            this.Controls.Add(this.chbIgnoreCharLimit);
            this.Controls.Add(this.PrefixValueTextBox);
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.TagsTreeView);
            this.Controls.Add(this.PrefixTagNamesCheckBox);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.KeepTagNamesCheckBox);
            this.Controls.Add(this.ImportPathTextBox);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.GenerateButton);
            this.Controls.Add(this.BrowseButton);
            this.Name = "SavedDataSourceBuilder";
            this.Size = new System.Drawing.Size(508, 476);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
