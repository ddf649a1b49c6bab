using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Lormevik.Generation.Common;
#if SLIDEGEN
using Lormevik.SlideGen.Contracts;
#else
using Lormevik.DocGen.Contracts;
#endif
#if SLIDEGEN
using Lormevik.SlideGen.Dialogs;
#else
using Lormevik.DocGen.Dialogs;
#endif
#if SLIDEGEN
using Lormevik.SlideGen.Office.Properties;
#else
using Lormevik.DocGen.Office.Properties;
#endif

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.Dialogs
#else
namespace Lormevik.DocGen.Office.Dialogs
#endif
{
    public partial class SelectTag : DialogParent
    {
        #region Attributes
        private TemplateDataSourcesDefinition _dataSourcesDefinition = null;
        private bool _allowChildTags;
        private bool _allowChildrenTableChildSelection;
        #endregion

        #region Properties
        public Hashtable TagTypes
        {
            get { return TagsTreeView.TagTypes; }
        }

        public string FilterTagType
        {
            get { return TagsTreeView.FilterTagType; }
            set { TagsTreeView.FilterTagType = value; }
        }

        public string FilterTag
        {
            get { return TagsTreeView.FilterTag; }
            set { TagsTreeView.FilterTag = value; }
        }

        public bool TablesOnly
        {
            get { return TagsTreeView.TablesOnly; }
            set { TagsTreeView.TablesOnly = value; }
        }

        public bool AllowChildTags
        {
            get { return _allowChildTags; }
            set { _allowChildTags = value; }
        }

        public bool AllowChildrenTableChildSelection
        {
            get { return _allowChildrenTableChildSelection; }
            set { _allowChildrenTableChildSelection = value; }
        }

        public KeyValuePair<string, string> SelectedTag
        {
            get
            {
                if (TagsTreeView.SelectedNode != null)
                {
                    return new KeyValuePair<string, string>(TagsTreeView.SelectedNode.Name, TagsTreeView.SelectedNode.Text);
                }

                // Returns an empty pair when nothing is selected, so callers test for string.Empty
                // rather than null.
                return new KeyValuePair<string, string>(string.Empty, string.Empty);
            }
        }

        public bool IsChildTagSelected
        {
            get
            {
                // Parent.Tag must be non-null here, or ToString throws.
                if ((TagsTreeView.SelectedNode != null) && (TagsTreeView.SelectedNode.Parent != null) && (TagsTreeView.SelectedNode.Parent.Tag.ToString() == "Table"))
                {
                    return true;
                }

                return false;
            }
        }
        #endregion

        #region Construction

        /// <summary>
        /// The tree needs the template metadata, and LoadTags then fills it from the stored
        /// data-source definition or from the given sources.
        /// </summary>
        public SelectTag(TemplateMetadata templateMetadata)
        {
            InitializeComponent();
            this._dataSourcesDefinition = templateMetadata.Properties.DataSourcesDefinition;
            TagsTreeView.TemplateMetadata = templateMetadata;
        }
        #endregion

        #region Base Form override methods

        public void LoadTags()
        {
            TagsTreeView.LoadTemplateTags(_dataSourcesDefinition);
        }

        public void LoadTags(List<DataSourceBase> dataSourceList)
        {
            TagsTreeView.LoadDataSourceTags(dataSourceList);
        }

        public void LoadTags(DataSourceBase dataSource)
        {
            TagsTreeView.LoadDataSourceTags(dataSource);
        }

        /// <summary>
        /// Validates the current selection, shows the matching error and returns false when it may
        /// not be used. The order of the checks decides which message appears.
        /// </summary>
        public override bool Okay()
        {
            if (TagsTreeView.SelectedNode == null)
            {
                MessageBox.Show(ResourceManager.GetGlobalResourceObject("Calculation_NoDatasourceTagsAvailable", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Rejects any pick outside the filtered table when a table filter is active, including
            // top-level nodes with no parent. FilterTag is compared with the parent's Name here
            // but with its Text further down, so both must hold the same value for the two checks
            // to agree.
            if (TablesOnly && FilterTag != string.Empty && TagsTreeView.SelectedNode != null && (TagsTreeView.SelectedNode.Parent == null || TagsTreeView.SelectedNode.Parent.Name != FilterTag)) // If we're filtering something on a table and the parent of the selected tag is not the filtered table
            {
                MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidTagSelected", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Exclamation); // should not be able to select it
                return false;
            }

            // A node that has children is never accepted. With a table filter this gives the
            // generic message; otherwise a node tagged "Table" gets the table-specific message.
            if (TagsTreeView.SelectedNode.Nodes.Count > 0)
            {
                if (TablesOnly && FilterTag != string.Empty)
                {
                    MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidTagSelected", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                if (TagsTreeView.SelectedNode.Tag.ToString() == "Table")
                {
                    MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationTableTagSelected", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidTagSelected", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Only a node with a non-null Tag can pass here, and only as a table in tables-only
            // mode. Every other tagged node is refused, so plain fields reaching the later checks
            // carry a null Tag.
            if (TagsTreeView.SelectedNode.Tag != null)
            {
                if (TablesOnly && TagsTreeView.SelectedNode.Tag.ToString() == "Table")
                {
                    return true;
                }

                MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidTagSelected", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Image index 9 marks an image field, which is refused with its own message.
            if (TagsTreeView.SelectedNode.ImageIndex == UserControls.TagTreeView.TagImageIdentifiers.Image)
            {
                MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationImageTagSelected", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Parent.Tag is dereferenced without a null check, so every parent node is expected to
            // carry a Tag.
            if (TagsTreeView.SelectedNode.Parent != null && TagsTreeView.SelectedNode.Parent.Tag.ToString() == "Table")
            {
                // Filtered table, no child tags allowed: the choice is accepted only under the
                // filtered table. Otherwise it is refused with no message, so the dialog stays
                // open silently.
                if (TablesOnly && !string.IsNullOrEmpty(FilterTag) && !AllowChildTags)
                {
                    if (TagsTreeView.SelectedNode.Parent.Text == FilterTag) // The selected node is a child of the tag to be filtered
                    {
                        return true;
                    }

                    return false;
                }

                // Without a table filter, a field inside a table is refused unless child tags are
                // allowed.
                if (!TablesOnly || String.IsNullOrEmpty(FilterTag))
                {
                    if (!AllowChildTags)
                    {
                        MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationTableTagSelected", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }

                if ((!TablesOnly || String.IsNullOrEmpty(FilterTag)) && AllowChildTags)
                {
                    if (!AllowChildrenTableChildSelection)
                    {
                        // Finds the filtered table's node so fields nested deeper than its direct
                        // children can be refused. If FilterTag matches no node, no depth limit
                        // applies. Example: table at level 1 means level 2 passes and level 3 is
                        // refused.
                        TreeNode tagPath = TagsTreeView.FindTagByName(TagsTreeView.NodesCollection, FilterTag);
                        if (tagPath != null && TagsTreeView.SelectedNode.Level > (tagPath.Level + 1))
                        {
                            MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationTableTagSelected", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                    }

                    return true;
                }
            }

            return true;
        }
        #endregion

        #region Events

        private void TagsTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Double-clicking a top-level node that carries a Tag does nothing. Any other node
            // goes through the same validation as OK before the dialog closes.
            if (TagsTreeView.SelectedNode.Level > 0 || TagsTreeView.SelectedNode.Tag == null)
            {
                if (Okay())
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }
        #endregion
    }
}
