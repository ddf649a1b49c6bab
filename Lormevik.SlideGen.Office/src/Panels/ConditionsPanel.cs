/*
 * Keeps a tree of rule conditions in step with two stores: the condition lists held in the
 * template metadata properties, and the TAG and TITLE tags on PowerPoint shapes and slides.
 * LoadTemplateConditions rebuilds the tree from scratch. It makes one top-level node for each
 * distinct short name, which is the condition name with everything up to the first underscore
 * dropped. It then scans every shape and slide and places an instance node under the matching
 * condition for each tag that begins with "WMLCondition_". The add, edit, delete and re-use
 * handlers change the metadata, saved through SaveProperties, and the tags; then they reload the
 * tree and reselect the affected condition by its short name. The tree selection drives the
 * buttons and a four-item context menu whose items are addressed by position, and selecting an
 * instance node selects its shape or slide in PowerPoint.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.ServiceModel;
using System.Web.Services.Protocols;
using System.ServiceModel.Description;

using Lormevik.SlideGen.Contracts;
using Lormevik.Generation.Common;
using Lormevik.SlideGen.Office.UtilPowerPoint;
using Lormevik.SlideGen.Office.Dialogs;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Lormevik.SystemFramework.Exceptions;

namespace Lormevik.SlideGen.Office.Panels
{
    public partial class ConditionsPanel : UserControl
    {
        /// <summary>
        /// The presentation whose shapes and slides carry the condition tags. The constructor takes
        /// it from the metadata's OwnerPresentation, and it is used to read the current selection
        /// and to select objects in PowerPoint.
        /// </summary>
        private PowerPoint.Presentation _presentation;
        /// <summary>
        /// Holds the regular and repeating condition lists under Properties.ConditionDefinition.
        /// Every change made here to those lists is followed by SaveProperties.
        /// </summary>
        private TemplateMetadata _templateMetadata;
        /// <summary>
        /// Null until AddContextMenu builds it. The left mouse-up handler disposes it and builds it
        /// again, and ToggleContextMenuMenues does nothing while it is null or empty.
        /// </summary>
        private ContextMenu _contextMenuBar = null;

        public ConditionsPanel(TemplateMetadata templateMetadata)
        {
            // The controls must exist before LoadTemplateConditions fills the tree, and the menu
            // must exist before ToggleContextMenuMenues sets its items. Since nothing is selected
            // after loading, Edit, Delete and Re Use start disabled.
            InitializeComponent();
            _templateMetadata = templateMetadata;
            _presentation = templateMetadata.OwnerPresentation;
            LoadTemplateConditions();
            AddContextMenu();
            ToggleContextMenuMenues();
        }

        /// <summary>
        /// Selects the shape condition in treeview.
        /// </summary>
        /// <param name="shapeRange">The shape range.</param>
        public void SelectShapeCondition(PowerPoint.ShapeRange shapeRange)
        {
            // Each selected shape whose TAG begins with the condition prefix is looked up among
            // the instance nodes and becomes the selected node. With several tagged shapes, the
            // last one found stays selected. A shape that has no instance node sets SelectedNode
            // to null.
            foreach (PowerPoint.Shape shape in shapeRange)
            {
                string tag = shape.Tags["TAG"];
                if (tag.StartsWith("WMLCondition_"))
                {
                    TreeNode node = FindInstanceByTag(this.ConditionsTreeView.Nodes, shape);
                    this.ConditionsTreeView.SelectedNode = node;
                    this.ConditionsTreeView.Focus();
                }
            }
        }

        #region Private methods

        /// <summary>
        /// Adds the condition property.
        /// </summary>
        private void AddConditionProperty(Condition condition, bool isRepeatingCondition)
        {
            // Repeating conditions go to RepeatingConditionList and all others to ConditionList,
            // and the whole property set is saved at once. Errors are shown to the user and not
            // rethrown, so callers carry on as though the add succeeded.
            try
            {
                TemplateConditionDefinition conditions = _templateMetadata.Properties.ConditionDefinition;
                if (isRepeatingCondition) conditions.RepeatingConditionList.Add(condition);
                else conditions.ConditionList.Add(condition);
                _templateMetadata.SaveProperties();
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnAddCondition control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnAddCondition_Click(object sender, EventArgs e)
        {
            // A template that is not editable is refused with a message before anything changes.
            // The edit and delete handlers open with the same guard.
            if (!CommonFunctions.IsPresentationEditable(_templateMetadata))
            {
                MessageBox.Show(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_TemplateNotEditable", CultureInfo.CurrentCulture), Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Caption_TemplateReadOnly", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The shapes selected at click time decide the scope. No selected shapes means the
            // rule goes on the selected slides; any selected shapes means it goes on those shapes.
            List<PowerPoint.Shape> selectedShapes = _presentation.GetCurrentShapes();
            Enumerations.ConditionScope scope = GetConditionScope(selectedShapes);

            string addedConditionName = string.Empty;
            try
            {
                string fromName;
                // When the selection lies inside a repeating object, fromName receives that
                // object's name and the builder is told to build a repeating condition. The same
                // flag later picks the metadata list that receives the new condition.
                bool isRepeatingCondition = CommonFunctions.IsRepeatingObjectInSelection(this._templateMetadata, "WMLCondition_", out fromName);

                using (ConditionBuilder conditionBuilder = new ConditionBuilder(_templateMetadata, isRepeatingCondition, fromName, scope, true))
                {
                    // With a null EventArgs the dialog is skipped and the builder's condition is
                    // applied directly; otherwise only an OK result applies it.
                    if (e == null || conditionBuilder.ShowDialog() == DialogResult.OK)
                    {
                        // The value stored in TAG is "WMLCondition_" followed by the condition
                        // name run through Tools.EncodeXmlString. GetConditionNodeName reverses
                        // this to find the tree node.
                        addedConditionName = GetPrefixedConditionName(conditionBuilder.Condition);

                        // A condition picked from the existing rules is already in the metadata,
                        // so only a newly built one is added. Adding an existing one again would
                        // leave a second entry with the same name.
                        if (!conditionBuilder.IsExisting)
                        {
                            AddConditionProperty(conditionBuilder.Condition, isRepeatingCondition);
                        }

                        // Slide scope tags every selected slide, and shape scope tags every
                        // selected shape. Both write TAG, which LoadConditionInstances reads, and
                        // TITLE, set to the builder's ConditionName.
                        if (scope == Enumerations.ConditionScope.MultipleObjects)
                        {
                            List<PowerPoint.Slide> selectedSlides = _presentation.GetSelectedSlides();
                            foreach (PowerPoint.Slide slide in selectedSlides)
                            {
                                slide.UpdateSlideTag("TAG", addedConditionName);
                                slide.UpdateSlideTag("TITLE", conditionBuilder.ConditionName);
                            }
                        }
                        else if (scope == Enumerations.ConditionScope.SingleObject)
                        {
                            foreach (PowerPoint.Shape shape in selectedShapes)
                            {
                                shape.UpdateShapeTag("TAG", addedConditionName);
                                shape.UpdateShapeTag("TITLE", conditionBuilder.ConditionName);
                            }
                        }
                        else
                        {
                            throw new LormevikValidationException("Please select only one object to apply the business rule to");
                        }
                    }
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception)
            {
            }
            // These steps run whether the add succeeded, failed or was cancelled, so the buttons,
            // the menu and the tree always reflect the current metadata and tags.
            ToggleToolbarButtons();
            ToggleContextMenuMenues();
            LoadTemplateConditions();
            try
            {
                // This runs only when a condition was applied. The reloaded tree is collapsed, and
                // the condition node is found, selected and expanded to show its instances.
                // HideSelection is turned off so the highlight stays visible after focus leaves
                // the tree.
                if (addedConditionName != string.Empty)
                {
                    ConditionsTreeView.CollapseAll();
                    // Tree nodes are keyed by the short name.
                    string conditionName = GetConditionNodeName(addedConditionName);
                    TreeNode conditionNode = FindConditionByName(ConditionsTreeView.Nodes, conditionName);
                    ConditionsTreeView.SelectedNode = conditionNode;
                    ConditionsTreeView.SelectedNode.Expand();
                    ConditionsTreeView.HideSelection = false;
                    ConditionsTreeView.Focus();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnDeleteCondition control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnDeleteCondition_Click(object sender, EventArgs e)
        {
            if (!CommonFunctions.IsPresentationEditable(_templateMetadata))
            {
                MessageBox.Show(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_TemplateNotEditable", CultureInfo.CurrentCulture), Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Caption_TemplateReadOnly", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                // Nothing is deleted unless a selected node carries a Tag, but the tree is still
                // reloaded afterwards.
                if (this.ConditionsTreeView.SelectedNode != null && this.ConditionsTreeView.SelectedNode.Tag != null)
                {
                    // For a condition node, once the user confirms, every instance under it has
                    // its tags cleared and the child nodes are removed. The condition is then
                    // removed from whichever list holds it and saved. Untagging the objects first
                    // leaves no tag pointing at the removed condition.
                    if (this.ConditionsTreeView.SelectedNode.Tag is Condition)
                    {
                        Condition condition = this.ConditionsTreeView.SelectedNode.Tag as Condition;
                        if (MessageBox.Show(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ConfirmDeleteCondition", CultureInfo.CurrentCulture) + this.ConditionsTreeView.SelectedNode.Text + Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ConfirmDeleteConditionEnd", CultureInfo.CurrentCulture), Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Caption_DeleteCondition", CultureInfo.CurrentCulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            foreach (TreeNode node in this.ConditionsTreeView.SelectedNode.Nodes)
                            {
                                DeleteConditionInstance(node.Tag);
                            }
                            this.ConditionsTreeView.SelectedNode.Nodes.Clear();
                            DeleteConditionProperty(condition);
                        }
                    }
                    else
                    {
                        // Any other tagged node is an instance node. Only its shape or slide is
                        // untagged, and the condition itself stays in the metadata.
                        if (MessageBox.Show(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ConfirmDeleteConditionInstance", CultureInfo.CurrentCulture) + this.ConditionsTreeView.SelectedNode.Text + "'?", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Caption_DeleteCondition", CultureInfo.CurrentCulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            DeleteConditionInstance(this.ConditionsTreeView.SelectedNode.Tag);
                        }
                    }
                }
                // The reload rebuilds the nodes from the metadata and the tags, so removed
                // conditions and untagged objects drop out of the tree.
                LoadTemplateConditions();


            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception)
            {
            }
            // On the normal path the tree has just been cleared and reloaded with no node
            // selected, so these calls turn off the buttons and the menu items that need a
            // selection.
            ToggleToolbarButtons();
            ToggleContextMenuMenues();
        }

        /// <summary>
        /// Handles the Click event of the btnEditCondition control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnEditCondition_Click(object sender, EventArgs e)
        {
            if (!CommonFunctions.IsPresentationEditable(_templateMetadata))
            {
                MessageBox.Show(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_TemplateNotEditable", CultureInfo.CurrentCulture), Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Caption_TemplateReadOnly", CultureInfo.CurrentCulture), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string editedConditionName = string.Empty;

            if (ConditionsTreeView.SelectedNode != null && ConditionsTreeView.SelectedNode.Tag != null)
            {
                string repeatingdataname = string.Empty;
                bool IsRepeatingCondition = false;
                Condition condition;
                bool hasInstance = false;
                // A condition node is edited directly. For an instance node the condition comes
                // from its parent node, and hasInstance marks that only this one instance is being
                // moved.
                if (ConditionsTreeView.SelectedNode.Tag is Condition)
                {
                    condition = ConditionsTreeView.SelectedNode.Tag as Condition;
                }
                else
                {
                    hasInstance = true;
                    condition = ConditionsTreeView.SelectedNode.Parent.Tag as Condition;
                }

                // The scope is worked out the same way as in the add handler: no selected shapes
                // means slide scope.
                List<PowerPoint.Shape> selectedShapes = _presentation.GetCurrentShapes();
                Enumerations.ConditionScope scope = GetConditionScope(selectedShapes);

                try
                {
                    // Membership in RepeatingConditionList sets the builder's mode and also
                    // decides which list the edited condition is written back to.
                    IsRepeatingCondition = _templateMetadata.Properties.ConditionDefinition.RepeatingConditionList.Contains(condition);
                    if (IsRepeatingCondition)
                    {
                        // The repeating data name is the part before the first underscore:
                        // "Nordic_Region" gives "Nordic". A name without an underscore gives the
                        // whole name.
                        repeatingdataname = condition.Name.Split('_')[0];
                    }

                    using (ConditionBuilder conditionBuilder = new ConditionBuilder(_templateMetadata,
                                                                             IsRepeatingCondition,
                                                                             repeatingdataname,
                                                                             condition,
                                                                             scope,
                                                                             true))
                    {
                        // Don't allow the changing the rule for instances that are present in list view.
                        if (!hasInstance) conditionBuilder.DisableExistingRulePicker();

                        if (conditionBuilder.ShowDialog() == DialogResult.OK)
                        {
                            editedConditionName = GetPrefixedConditionName(conditionBuilder.Condition);

                            // When a condition node is edited, every instance is retagged with the
                            // new prefixed name. The old entry is removed by name before the
                            // edited one is added, so a renamed or unchanged condition replaces
                            // its old entry rather than sitting beside it. The node's Tag is
                            // replaced as well, although the tree is rebuilt below.
                            if ((ConditionsTreeView.SelectedNode.Tag is Condition))
                            {
                                foreach (TreeNode node in ConditionsTreeView.SelectedNode.Nodes)
                                {
                                    UpdateConditionInstance(node.Tag, editedConditionName);
                                }

                                DeleteConditionProperty(condition);
                                this.ConditionsTreeView.SelectedNode.Tag = conditionBuilder.Condition;
                                AddConditionProperty(conditionBuilder.Condition, IsRepeatingCondition);
                            }
                            else
                            {
                                // When one instance is edited, a newly built condition is added to
                                // the metadata and a picked existing one is not. Only this
                                // instance's tags move to it, and the original condition and its
                                // other instances stay as they were.
                                if (!conditionBuilder.IsExisting)
                                {
                                    AddConditionProperty(conditionBuilder.Condition, IsRepeatingCondition);
                                }
                                UpdateConditionInstance(ConditionsTreeView.SelectedNode.Tag, editedConditionName);
                            }

                        }
                        else
                        {
                            // On cancel the name is still taken from the builder, so the same
                            // condition is reselected after the reload.
                            editedConditionName = GetPrefixedConditionName(conditionBuilder.Condition);
                        }
                    }
                }
                catch (SoapException ex)
                {
                    CommonFunctions.ShowSoapError(ex);
                }
                catch (LormevikBusinessException ex)
                {
                    CommonFunctions.ShowError("LormevikBusinessException", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
                }
                catch (LormevikValidationException ex)
                {
                    CommonFunctions.ShowError("LormevikValidationException", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
                }
                catch (Exception)
                {
                }
            }
            // The reload and reselection run even when nothing was selected or the dialog was
            // cancelled.
            ToggleToolbarButtons();
            ToggleContextMenuMenues();
            LoadTemplateConditions();
            try
            {
                // Everything is collapsed first so that only the reselected condition ends up
                // expanded.
                ConditionsTreeView.CollapseAll();
                // If nothing was selected, the name is empty and too short for the prefix; the
                // exception lands in the last catch.
                string conditionName = GetConditionNodeName(editedConditionName);
                TreeNode conditionNode = FindConditionByName(ConditionsTreeView.Nodes, conditionName);
                ConditionsTreeView.SelectedNode = conditionNode;
                ConditionsTreeView.SelectedNode.Expand();
                ConditionsTreeView.HideSelection = false;
                ConditionsTreeView.Focus();
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Handles the AfterSelect event of the ConditionsTreeView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.TreeViewEventArgs"/> instance containing the event data.</param>
        private void ConditionsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Any tagged node enables Delete, Edit and Re Use. For an instance node, the check
            // further down turns Re Use off again, so Re Use is only offered on top-level
            // condition nodes.
            try
            {
                if (ConditionsTreeView.SelectedNode != null && ConditionsTreeView.SelectedNode.Tag != null)
                {
                    btnDeleteCondition.Enabled = true;
                    btnEditCondition.Enabled = true;
                    btnReUseCondition.Enabled = true;

                    // The selection is mirrored into PowerPoint. A shape node selects its shape
                    // and a slide node selects its slide; a condition node clears the PowerPoint
                    // selection.
                    if (ConditionsTreeView.SelectedNode.Tag is PowerPoint.Shape)
                    {
                        UtilShape.SelectShape(_presentation.Application, ConditionsTreeView.SelectedNode.Tag as PowerPoint.Shape);
                    }
                    else if (ConditionsTreeView.SelectedNode.Tag is PowerPoint.Slide)
                    {
                        UtilSlide.SelectSlide(_presentation.Application, ConditionsTreeView.SelectedNode.Tag as PowerPoint.Slide);
                    }
                    else
                    {
                        _presentation.Application.ActiveWindow.Selection.Unselect();
                    }
                }
                else
                {
                    btnDeleteCondition.Enabled = false;
                    btnEditCondition.Enabled = false;
                    btnReUseCondition.Enabled = false;
                }

                if (ConditionsTreeView.SelectedNode != null && ConditionsTreeView.SelectedNode.Parent != null)
                {
                    btnReUseCondition.Enabled = false;
                }

                ToggleContextMenuMenues();
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
                // After the message, the tree is rebuilt so its nodes again match the current
                // metadata and tags.
                LoadTemplateConditions();
            }
        }

        /// <summary>
        /// Handles the DoubleClick event of the ConditionsTreeView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ConditionsTreeView_DoubleClick(object sender, EventArgs e)
        {
            // A double-click runs the edit flow for the selected node. Null arguments are passed
            // because the edit handler reads neither of them.
            if (ConditionsTreeView.SelectedNode != null && ConditionsTreeView.SelectedNode.Tag != null)
            {
                btnEditCondition_Click(null, null);
            }
        }

        /// <summary>
        /// Deletes the instance from Powerpoint shape or slide.
        /// </summary>
        /// <param name="tag">The tag.</param>
        private void DeleteConditionInstance(object tag)
        {
            // After TAG and TITLE are overwritten, the object no longer carries the condition
            // prefix, so LoadConditionInstances adds no node for it on the next reload. Objects
            // that are neither shapes nor slides are ignored.
            if (tag is PowerPoint.Shape)
            {
                PowerPoint.Shape shape = (PowerPoint.Shape)tag;
                shape.UpdateShapeTag("TAG", string.Empty);
                shape.UpdateShapeTag("TITLE", string.Empty);
            }
            else if (tag is PowerPoint.Slide)
            {
                PowerPoint.Slide slide = (PowerPoint.Slide)tag;
                slide.UpdateSlideTag("TAG", string.Empty);
                slide.UpdateSlideTag("TITLE", string.Empty);
            }
        }

        /// <summary>
        /// Deletes the condition property.
        /// </summary>
        /// <param name="condition">The condition.</param>
        private void DeleteConditionProperty(Condition condition)
        {
            // Conditions are removed by name, not by reference, taking the first match in each
            // list, so the condition goes from whichever list holds it. The save runs even when
            // ConditionDefinition is null.
            TemplateConditionDefinition conditions = _templateMetadata.Properties.ConditionDefinition;
            if (conditions != null)
            {
                Condition regularconditionVar = conditions.ConditionList.FirstOrDefault(c => c.Name == condition.Name);
                if (regularconditionVar != null) conditions.ConditionList.Remove(regularconditionVar);

                Condition repeatingconditionVar = conditions.RepeatingConditionList.FirstOrDefault(c => c.Name == condition.Name);
                if (repeatingconditionVar != null) conditions.RepeatingConditionList.Remove(repeatingconditionVar);
            }

            _templateMetadata.SaveProperties();
        }

        /// <summary>
        /// Finds the name of the condition by.
        /// </summary>
        /// <param name="nodeCollection">The node collection.</param>
        /// <param name="conditionName">Name of the condition.</param>
        /// <returns></returns>
        private TreeNode FindConditionByName(TreeNodeCollection nodeCollection, string conditionName)
        {
            // Searches only the given collection and not the child nodes, comparing against the
            // node Name set in LoadTemplateConditions. It returns the first match, or null when no
            // node matches.
            TreeNode conditionNode = null;
            foreach (TreeNode node in nodeCollection)
            {
                if (node.Name == conditionName)
                {
                    conditionNode = node;
                    break;
                }
            }
            return conditionNode;
        }

        /// <summary>
        /// Finds the instance by tag.
        /// </summary>
        /// <param name="nodeCollection">The node collection.</param>
        /// <param name="shape">The shape.</param>
        /// <returns></returns>
        private TreeNode FindInstanceByTag(TreeNodeCollection nodeCollection, PowerPoint.Shape shape)
        {
            // Searches depth-first. Shape nodes are compared using UtilShape.CompareShapes, and
            // any other node, whether a condition node or a slide node, is searched through its
            // children. The first match is returned, and null means no instance node holds the
            // shape.
            foreach (TreeNode node in nodeCollection)
            {
                if (node.Tag is PowerPoint.Shape)
                {
                    PowerPoint.Shape curShape = (PowerPoint.Shape)node.Tag;
                    if (UtilShape.CompareShapes(shape, curShape))
                    {
                        return node;
                    }
                }
                else
                {
                    TreeNode curNode = FindInstanceByTag(node.Nodes, shape);
                    if (curNode != null)
                    {
                        return curNode;
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Gets the condition scope.
        /// </summary>
        /// <param name="selectedShapes">The selected shapes.</param>
        /// <returns></returns>
        private Enumerations.ConditionScope GetConditionScope(List<PowerPoint.Shape> selectedShapes)
        {
            // An empty shape selection is treated as a slide selection, and any non-empty one as a
            // shape selection. These are the only two scopes this method returns.
            if (selectedShapes.Count == 0)
            {
                // Slide is selected
                return Enumerations.ConditionScope.MultipleObjects;
            }
            else
            {
                return Enumerations.ConditionScope.SingleObject;
            }
        }

        /// <summary>
        /// Gets the last instance number.
        /// </summary>
        /// <param name="conditionNode">The condition node.</param>
        /// <returns></returns>
        private int GetLastInstanceNumber(TreeNode conditionNode)
        {
            // Reads numbers back out of the captions built by LoadConditionInstances. It takes the
            // second space-separated word of each child's text, keeps the largest, and returns 0
            // when there are no children, so numbering starts at 1. For example, children
            // "Instance 1 (…)" and "Instance 2 (…)" give 2 when the label is a single word.
            int retValue = 0;
            foreach (TreeNode node in conditionNode.Nodes)
            {
                if (node.Text.Contains(' '))
                {
                    // Convert.ToInt16 throws if that word is not a number within short range, and
                    // the exception propagates up to LoadTemplateConditions.
                    int value = Convert.ToInt16(node.Text.Split(' ')[1]);
                    if (value > retValue)
                    {
                        retValue = value;
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// Gets the name of the prefixed condition.
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <returns></returns>
        private string GetPrefixedConditionName(Condition condition)
        {
            // Produces the TAG value written to shapes and slides. GetConditionNodeName strips the
            // prefix and decodes the name again.
            return "WMLCondition_" + Tools.EncodeXmlString(condition.Name);
        }

        /// <summary>
        /// The tree node name of a rule's tag, named as LoadTemplateConditions names the nodes:
        /// "WMLCondition_Region" gives "Region", "WMLCondition_Nordic_Region" gives "Region".
        /// </summary>
        private static string GetConditionNodeName(string tag)
        {
            string name = Tools.DecodeXmlString(tag.Substring("WMLCondition_".Length));
            return name.Contains("_") ? name.Remove(0, name.IndexOf("_") + 1) : name;
        }

        private void lnkRefresh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Rebuilds the tree so that tag changes made directly in PowerPoint show up.
            LoadTemplateConditions();
        }

        /// <summary>
        /// Loads the condition instances.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void LoadConditionInstances(object obj)
        {
            // Only shapes and slides are handled. An object without a TAG tag returns early, and
            // so does any other kind of object.
            string tag = string.Empty;
            string caption = string.Empty;

            if (obj is PowerPoint.Shape)
            {
                PowerPoint.Shape shape = (PowerPoint.Shape)obj;

                if (shape.Tags["TAG"] == null) return;

                tag = shape.Tags["TAG"];
                string shapeText = string.Empty;
                // When the shape has a text frame containing text, that text is added on its own
                // line after "name: ". Otherwise the caption is just "name: ".
                if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && shape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    shapeText = Environment.NewLine + shape.TextFrame.TextRange.Text;
                }
                caption = shape.Name + ": " + shapeText;
            }
            else if (obj is PowerPoint.Slide)
            {
                PowerPoint.Slide slide = (PowerPoint.Slide)obj;

                if (slide.Tags["TAG"] == null) return;

                tag = slide.Tags["TAG"];
                // A slide is captioned with its current slide number, for example "Slide 3".
                caption = "Slide " + slide.SlideNumber;
            }
            else return;

            // Load all conditions
            if (tag.StartsWith("WMLCondition_"))
            {
                // The name is shortened as LoadTemplateConditions does and used to find the
                // owning condition node. A tag without a matching top-level node adds no instance.
                string condName = GetConditionNodeName(tag);

                if (!string.IsNullOrEmpty(condName))
                {
                    // Only top-level nodes are searched. A tag whose short name has no condition
                    // node adds nothing.
                    TreeNode conditionNode = FindConditionByName(this.ConditionsTreeView.Nodes, condName);
                    if (conditionNode != null)
                    {
                        // Instances are numbered per condition in load order. Shapes are scanned
                        // before slides, so a condition on one shape and one slide gets the shape
                        // as 1 and the slide as 2. The text is the Label_Instance string, a space,
                        // the number, a space, then the caption in parentheses.
                        string text = Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Label_Instance", CultureInfo.CurrentCulture) + " " + (GetLastInstanceNumber(conditionNode) + 1) + " " + "("+caption+")";
                        // Image index 1 is the instance icon; condition nodes use index 0.
                        TreeNode instanceNode = new TreeNode(text, 1, 1);
                        instanceNode.ToolTipText = text;
                        conditionNode.Nodes.Add(instanceNode);
                        // The Tag holds the shape or slide object itself, so select, edit and
                        // delete act on it directly.
                        instanceNode.Tag = obj;
                    }
                }
            }
        }
 
        /// <summary>
        /// Loads the template conditions.
        /// </summary>
        private void LoadTemplateConditions()
        {
            // Clearing the nodes also drops the selection. A missing ConditionDefinition is
            // created in memory so that the lists below can be read; it is not saved here.
            this.ConditionsTreeView.Nodes.Clear();
            try
            {
            
                if (this._templateMetadata.Properties.ConditionDefinition == null)
                {
                    this._templateMetadata.Properties.ConditionDefinition = new TemplateConditionDefinition();
                }
                TemplateConditionDefinition conditions = this._templateMetadata.Properties.ConditionDefinition;
                List<PowerPoint.Shape> shapes = this._templateMetadata.OwnerPresentation.GetShapes();
                List<PowerPoint.Slide> slides = this._templateMetadata.OwnerPresentation.GetSlides();

                // Regular conditions come first, then repeating ones.
                List<Condition> allConditions = new List<Condition>();
                allConditions.AddRange(conditions.ConditionList);
                allConditions.AddRange(conditions.RepeatingConditionList);

                foreach (Condition condition in allConditions)
                {
                    // The node name drops everything up to and including the first underscore, so
                    // "Nordic_Region" becomes "Region". Two conditions with the same short name
                    // share one node, whose Tag ends up as the later one in the combined list.
                    string conditionName = condition.Name;
                    if (conditionName.Contains("_"))
                    {
                        conditionName = condition.Name.Remove(0, condition.Name.IndexOf("_") + 1);
                    }
                    TreeNode conditionNode = FindConditionByName(this.ConditionsTreeView.Nodes, conditionName);
                    if (conditionNode == null)
                    {
                        conditionNode = new TreeNode(conditionName, 0, 0);
                        this.ConditionsTreeView.Nodes.Add(conditionNode);
                    }
                    conditionNode.Name = conditionName;
                    conditionNode.Tag = condition;
                }

                // The tree is sorted while it still holds only condition nodes, before any
                // instance node is added.
                this.ConditionsTreeView.Sort();

                // Every shape and then every slide is scanned. Objects without a condition tag, or
                // without a matching condition node, add nothing.
                foreach (PowerPoint.Shape shape in shapes)
                {
                    this.LoadConditionInstances(shape);
                }

                foreach (PowerPoint.Slide slide in slides)
                {
                    this.LoadConditionInstances(slide);
                }
                
                // Everything is expanded so that each condition's instances are visible after a
                // reload.
                this.ConditionsTreeView.ExpandAll();
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception)
            {
            }
            finally
            {
                // The cursor is reset whatever the outcome.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Toggles the toolbar buttons.
        /// </summary>
        private void ToggleToolbarButtons()
        {
            // AfterSelect enables the buttons for any tagged node, but this method enables them
            // only when a condition node is selected. After a reload with no selection, all three
            // are off.
            if (ConditionsTreeView.SelectedNode != null && ConditionsTreeView.SelectedNode.Tag != null && ConditionsTreeView.SelectedNode.Tag is Condition)
            {
                btnDeleteCondition.Enabled = true;
                btnEditCondition.Enabled = true;
                btnReUseCondition.Enabled = true;
            }
            else
            {
                btnDeleteCondition.Enabled = false;
                btnEditCondition.Enabled = false;
                btnReUseCondition.Enabled = false;
            }
        }

        /// <summary>
        /// Toggles the context menu menues.
        /// </summary>
        private void ToggleContextMenuMenues()
        {
            // The items are addressed by their position from AddContextMenu: 0 New, 1 Edit, 2
            // Delete, 3 Re Use. New is never changed here. Any tagged selection enables items 1 to
            // 3, and an instance node, which has a parent, then turns Re Use off.
            if (_contextMenuBar != null && _contextMenuBar.MenuItems.Count > 0)
            {
                if (ConditionsTreeView.SelectedNode != null && ConditionsTreeView.SelectedNode.Tag != null)
                {
                    _contextMenuBar.MenuItems[1].Enabled = true;
                    _contextMenuBar.MenuItems[2].Enabled = true;
                    _contextMenuBar.MenuItems[3].Enabled = true;
                }
                else
                {
                    _contextMenuBar.MenuItems[1].Enabled = false;
                    _contextMenuBar.MenuItems[2].Enabled = false;
                    _contextMenuBar.MenuItems[3].Enabled = false;
                }

                if (ConditionsTreeView.SelectedNode != null && ConditionsTreeView.SelectedNode.Parent != null)
                {
                    _contextMenuBar.MenuItems[3].Enabled = false;
                }
            }
        }

        /// <summary>
        /// Adds the context menu.
        /// </summary>
        private void AddContextMenu()
        {
            // The items are appended on every call, so a caller must start from a null field to
            // end up with exactly four in the positions ToggleContextMenuMenues expects. Each item
            // runs the same handler as the matching button.
            if (_contextMenuBar == null)
            {
                _contextMenuBar = new ContextMenu();
            }

            MenuItem mnuNew = new MenuItem("mnuNew");
            mnuNew.Text = "New";
            mnuNew.Click += new EventHandler(this.btnAddCondition_Click);
            _contextMenuBar.MenuItems.Add(mnuNew);

            MenuItem mnuEdit = new MenuItem("mnuEdit");
            mnuEdit.Text = "Edit";
            mnuEdit.Click += new EventHandler(this.btnEditCondition_Click);
            _contextMenuBar.MenuItems.Add(mnuEdit);

            MenuItem mnuDelete = new MenuItem("mnuDelete");
            mnuDelete.Text = "Delete";
            mnuDelete.Click += new EventHandler(this.btnDeleteCondition_Click);
            _contextMenuBar.MenuItems.Add(mnuDelete);

            MenuItem mnuReUse = new MenuItem("mnuReUse");
            mnuReUse.Text = "Re Use";
            mnuReUse.Click += new EventHandler(this.btnReUseCondition_Click);
            _contextMenuBar.MenuItems.Add(mnuReUse);

            // The menu is attached to the user control itself, so it appears on a right-click
            // anywhere in the panel.
            base.ContextMenu = _contextMenuBar;
        }
       /// <summary>
        /// Updates the data instance such as attributes and repeating things etc
       /// </summary>
       /// <param name="tag"></param>
       /// <param name="conditionName"></param>
        private void UpdateConditionInstance(object tag, string conditionName)
        {
            // The TITLE text is the Label_Condition string followed by everything after the last
            // underscore in the tag. For example, "WMLCondition_Nordic_Region" gives the label
            // followed by "Region".
            string conditionInfo = Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Label_Condition", CultureInfo.CurrentCulture) + conditionName.Substring(conditionName.LastIndexOf('_') + 1, conditionName.Length - conditionName.LastIndexOf('_') - 1);
            if (tag is PowerPoint.Shape)
            {
                PowerPoint.Shape shape = (PowerPoint.Shape)tag;
                // Overwriting both tags moves the instance to the condition named by the tag.
                shape.UpdateShapeTag("TAG", conditionName);
                shape.UpdateShapeTag("TITLE", conditionInfo);
            }
            else if (tag is PowerPoint.Slide)
            {
                PowerPoint.Slide slide = (PowerPoint.Slide)tag;
                slide.UpdateSlideTag("TAG", conditionName);
                slide.UpdateSlideTag("TITLE", conditionInfo);
            }
        }
        
        #endregion
        /// <summary>
        /// Handles the Click event of the btnReUseCondition control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnReUseCondition_Click(object sender, EventArgs e)
        {
            // Re-use applies an existing condition to the current selection without changing the
            // metadata. The condition comes from the selected node, or from its parent when an
            // instance node is selected.
            Condition condition;
            if (ConditionsTreeView.SelectedNode.Tag is Condition)
            {
                condition = ConditionsTreeView.SelectedNode.Tag as Condition;
            }
            else
            {
                condition = ConditionsTreeView.SelectedNode.Parent.Tag as Condition;
            }

            // The scope is decided as in the add handler: no selected shapes means the selected
            // slides.
            List<PowerPoint.Shape> selectedShapes = this._presentation.GetCurrentShapes();
            Enumerations.ConditionScope scope = GetConditionScope(selectedShapes);

            string addedConditionName = string.Empty;
            try
            {
                string fromName;
                CommonFunctions.IsRepeatingObjectInSelection(this._templateMetadata, "WMLCondition_", out fromName);

                // The TAG value is the same one the condition's other instances carry, so the new
                // instances land under the same node.
                addedConditionName = GetPrefixedConditionName(condition);


                // The slides or shapes get that TAG, and their TITLE is set to the condition's raw
                // Name.
                if (scope == Enumerations.ConditionScope.MultipleObjects)
                {
                    List<PowerPoint.Slide> selectedSlides = this._presentation.GetSelectedSlides();
                    foreach (PowerPoint.Slide slide in selectedSlides)
                    {
                        slide.UpdateSlideTag("TAG", addedConditionName);
                        slide.UpdateSlideTag("TITLE", condition.Name);
                    }
                }
                else if (scope == Enumerations.ConditionScope.SingleObject)
                {
                    foreach (PowerPoint.Shape shape in selectedShapes)
                    {
                        shape.UpdateShapeTag("TAG", addedConditionName);
                        shape.UpdateShapeTag("TITLE", condition.Name);
                    }
                }
                else
                {
                    throw new LormevikValidationException("Please select only one object to apply the business rule to");
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception)
            {
            }
            // As in the add handler, the tree is refreshed and the condition is reselected, so the
            // new instances appear under it.
            ToggleToolbarButtons();
            ToggleContextMenuMenues();
            LoadTemplateConditions();
            try
            {
                if (addedConditionName != string.Empty)
                {
                    ConditionsTreeView.CollapseAll();
                    string conditionName = GetConditionNodeName(addedConditionName);
                    TreeNode conditionNode = FindConditionByName(ConditionsTreeView.Nodes, conditionName);
                    ConditionsTreeView.SelectedNode = conditionNode;
                    ConditionsTreeView.SelectedNode.Expand();
                    ConditionsTreeView.HideSelection = false;
                    ConditionsTreeView.Focus();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        private void ConditionsTreeView_MouseUp(object sender, MouseEventArgs e)
        {
            // After a left click the menu is thrown away and rebuilt with four fresh items, and
            // the items are enabled to match the new selection.
            if (e.Button == MouseButtons.Left)
            {
                _contextMenuBar.Dispose();
                _contextMenuBar = null;
                AddContextMenu();
                ToggleContextMenuMenues();
            }
        }

        private void ConditionsTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Select the tree node under the mouse pointer on right click.
            if (e.Button == MouseButtons.Right)
            {
                // A TreeView does not move its selection on a right-click, so the node is selected
                // here. That way Edit, Delete and Re Use in the context menu act on the node that
                // was clicked.
                this.ConditionsTreeView.SelectedNode = e.Node;
            }
        }
    }
}
