using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Office.Dialogs;
using Lormevik.Generation.Common;

namespace Lormevik.DocGen.Office.UserControls
{
    /// <summary>
    /// The business rules that the static documents of guided carts can be made to depend on.
    /// Rules are added, edited and deleted here on a working copy of the template's Breeze rules;
    /// a rule still used by a static document cannot be deleted.
    /// </summary>
    public class BreezeBusinessRules : UserControl
    {
        public delegate void OnRulesChangedHandler();

        /// <summary>
        /// Raised after a rule was added, edited or deleted.
        /// </summary>
        public event OnRulesChangedHandler RulesChanged;

        private TemplateMetadata _templateMetadata;
        private string _contentSectionName = string.Empty;
        private TemplateConditionDefinition _breezeConditions = new TemplateConditionDefinition();

        private Label RulesLabel;
        private ListBox RulesListBox;
        private LinkLabel AddRuleLinkLabel;
        private LinkLabel EditRuleLinkLabel;
        private LinkLabel DeleteRuleLinkLabel;

        public BreezeBusinessRules()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rules used by the static documents of the section being edited.
        /// </summary>
        public List<string> ConditionsUsed { get; set; }

        /// <summary>
        /// The rules as edited here.
        /// </summary>
        public TemplateConditionDefinition BreezeConditions
        {
            get { return _breezeConditions; }
        }

        public void InitializePanel(TemplateMetadata templateMetadata, string contentSectionName)
        {
            _templateMetadata = templateMetadata;
            _contentSectionName = contentSectionName;
            _breezeConditions = new TemplateConditionDefinition();
            TemplateConditionDefinition savedConditions = templateMetadata.Properties.PropertiesDefinition.BreezeConditions;
            if (savedConditions != null)
                _breezeConditions.ConditionList.AddRange(savedConditions.ConditionList);
            LoadRules();
        }

        private void LoadRules()
        {
            RulesListBox.Items.Clear();
            foreach (Condition condition in _breezeConditions.ConditionList)
                RulesListBox.Items.Add(condition.Name);
            if (RulesChanged != null)
                RulesChanged();
        }

        private void AddRuleLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                using (var conditionBuilder = new ConditionBuilder(_templateMetadata, false, string.Empty, false, false))
                {
                    if (conditionBuilder.ShowDialog() != DialogResult.OK)
                        return;
                    if (_breezeConditions.ConditionList.Any(c => c.Name == conditionBuilder.Condition.Name))
                    {
                        CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("Message_ValidationDuplicateConditionName", CultureInfo.CurrentCulture));
                        return;
                    }
                    _breezeConditions.ConditionList.Add(conditionBuilder.Condition);
                }
                LoadRules();
            }
            catch (Exception ex)
            {
                CommonFunctions.ManageException(ex);
            }
        }

        private void EditRuleLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Condition condition = _breezeConditions.ConditionList.FirstOrDefault(c => c.Name == (string)RulesListBox.SelectedItem);
                if (condition == null)
                    return;
                using (var conditionBuilder = new ConditionBuilder(_templateMetadata, false, string.Empty, condition, false, false))
                {
                    // The name stays, so the documents that use the rule keep it.
                    conditionBuilder.ConditionNameFixed = false;
                    if (conditionBuilder.ShowDialog() != DialogResult.OK)
                        return;
                    condition.Expression = conditionBuilder.Condition.Expression;
                    condition.DisplayFields = conditionBuilder.Condition.DisplayFields;
                }
                LoadRules();
            }
            catch (Exception ex)
            {
                CommonFunctions.ManageException(ex);
            }
        }

        private void DeleteRuleLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string ruleName = (string)RulesListBox.SelectedItem;
            if (ruleName == null)
                return;

            if (ConditionsUsed != null && ConditionsUsed.Contains(ruleName))
            {
                CommonFunctions.ShowError("LormevikValidationException", string.Format(ResourceManager.GetGlobalResourceObject("Message_ValidationCannotDeleteRuleCurrentSection", CultureInfo.CurrentCulture), ruleName));
                return;
            }

            // Static documents of the template's other guided carts may use it too.
            GuidedCartContentSection user = _templateMetadata.Properties.ContentDefinition.Sections.OfType<GuidedCartContentSection>()
                .FirstOrDefault(section => section.Name != _contentSectionName && section.StaticDocuments != null && section.StaticDocuments.Any(document => document.Condition == ruleName));
            if (user != null)
            {
                CommonFunctions.ShowError("LormevikValidationException", string.Format(ResourceManager.GetGlobalResourceObject("Message_ValidationCannotDeleteRule", CultureInfo.CurrentCulture), ruleName, user.Name));
                return;
            }

            _breezeConditions.ConditionList.RemoveAll(c => c.Name == ruleName);
            LoadRules();
        }

        private void InitializeComponent()
        {
            this.RulesLabel = new Label();
            this.RulesListBox = new ListBox();
            this.AddRuleLinkLabel = new LinkLabel();
            this.EditRuleLinkLabel = new LinkLabel();
            this.DeleteRuleLinkLabel = new LinkLabel();
            this.SuspendLayout();
            // 
            // RulesLabel
            // 
            this.RulesLabel.AutoSize = true;
            this.RulesLabel.Location = new System.Drawing.Point(3, 3);
            this.RulesLabel.Text = "Business rules:";
            // 
            // RulesListBox
            // 
            this.RulesListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.RulesListBox.Location = new System.Drawing.Point(3, 22);
            this.RulesListBox.Name = "RulesListBox";
            this.RulesListBox.Size = new System.Drawing.Size(294, 95);
            // 
            // AddRuleLinkLabel
            // 
            this.AddRuleLinkLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.AddRuleLinkLabel.AutoSize = true;
            this.AddRuleLinkLabel.Location = new System.Drawing.Point(3, 122);
            this.AddRuleLinkLabel.Text = "Add rule";
            this.AddRuleLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.AddRuleLinkLabel_LinkClicked);
            // 
            // EditRuleLinkLabel
            // 
            this.EditRuleLinkLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.EditRuleLinkLabel.AutoSize = true;
            this.EditRuleLinkLabel.Location = new System.Drawing.Point(80, 122);
            this.EditRuleLinkLabel.Text = "Edit rule";
            this.EditRuleLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.EditRuleLinkLabel_LinkClicked);
            // 
            // DeleteRuleLinkLabel
            // 
            this.DeleteRuleLinkLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.DeleteRuleLinkLabel.AutoSize = true;
            this.DeleteRuleLinkLabel.Location = new System.Drawing.Point(157, 122);
            this.DeleteRuleLinkLabel.Text = "Delete rule";
            this.DeleteRuleLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.DeleteRuleLinkLabel_LinkClicked);
            // 
            // BreezeBusinessRules
            // 
            this.Controls.Add(this.RulesLabel);
            this.Controls.Add(this.RulesListBox);
            this.Controls.Add(this.AddRuleLinkLabel);
            this.Controls.Add(this.EditRuleLinkLabel);
            this.Controls.Add(this.DeleteRuleLinkLabel);
            this.Name = "BreezeBusinessRules";
            this.Size = new System.Drawing.Size(300, 140);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
