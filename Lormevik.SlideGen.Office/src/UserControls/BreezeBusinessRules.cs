using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Lormevik.Generation.Common;
#if SLIDEGEN
using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Office.Dialogs;
#else
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Office.Dialogs;
#endif

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.UserControls
#else
namespace Lormevik.DocGen.Office.UserControls
#endif
{
    /// <summary>
    /// The business rules that a guided cart's static documents can name. Rules are added and
    /// edited with the condition builder; a rule that a static document uses, in this section
    /// (ConditionsUsed) or in another guided cart section, cannot be deleted.
    /// </summary>
    public class BreezeBusinessRules : UserControl
    {
        public delegate void RulesChangedEventHandler();
        public event RulesChangedEventHandler RulesChanged;

        private TemplateMetadata _templateMetadata;
        private string _contentSectionName = string.Empty;
        private Conditions _breezeConditions = new Conditions();

        private ListView RulesListView;
        private ColumnHeader NameColumnHeader;
        private FlowLayoutPanel ButtonsPanel;
        private Button AddRuleButton;
        private Button EditRuleButton;
        private Button DeleteRuleButton;

        public BreezeBusinessRules()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The rules as edited here; the template's rules are copied in by InitializePanel.
        /// </summary>
        public Conditions BreezeConditions
        {
            get { return _breezeConditions; }
        }

        /// <summary>
        /// Names of the rules that the current section's static documents use.
        /// </summary>
        public List<string> ConditionsUsed { get; set; }

        public void InitializePanel(TemplateMetadata templateMetadata, string contentSectionName)
        {
            _templateMetadata = templateMetadata;
            _contentSectionName = contentSectionName;
            Conditions conditions = templateMetadata.Properties.PropertiesDefinition.BreezeConditions;
            _breezeConditions = conditions == null ? new Conditions() : Serialiser.DeserializeString<Conditions>(Serialiser.SerializeToString(conditions));
            LoadRules();
            OnRulesChanged();
        }

        private void LoadRules()
        {
            RulesListView.Items.Clear();
            foreach (Condition condition in _breezeConditions.Condition)
                RulesListView.Items.Add(condition.Name).Tag = condition;
        }

        private void OnRulesChanged()
        {
            if (RulesChanged != null)
                RulesChanged();
        }

        private ConditionBuilder CreateConditionBuilder(Condition condition)
        {
#if SLIDEGEN
            return condition == null
                ? new ConditionBuilder(_templateMetadata, false, string.Empty, Enumerations.ConditionScope.List, true)
                : new ConditionBuilder(_templateMetadata, false, string.Empty, condition, Enumerations.ConditionScope.List, true);
#else
            return condition == null
                ? new ConditionBuilder(_templateMetadata, false, string.Empty, false, false)
                : new ConditionBuilder(_templateMetadata, false, string.Empty, condition, false, false);
#endif
        }

        private void AddRuleButton_Click(object sender, EventArgs e)
        {
            try
            {
                using (ConditionBuilder conditionBuilder = CreateConditionBuilder(null))
                {
                    if (conditionBuilder.ShowDialog() != DialogResult.OK)
                        return;
                    _breezeConditions.Condition.Add(conditionBuilder.Condition);
                }
                LoadRules();
                OnRulesChanged();
            }
            catch (Exception ex)
            {
                CommonFunctions.ManageException(ex);
            }
        }

        private void EditRuleButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (RulesListView.SelectedItems.Count == 0)
                    return;
                var condition = (Condition)RulesListView.SelectedItems[0].Tag;
                using (ConditionBuilder conditionBuilder = CreateConditionBuilder(condition))
                {
                    if (conditionBuilder.ShowDialog() != DialogResult.OK)
                        return;
                    // The rule keeps its name, which the static documents refer to.
                    condition.Expression = conditionBuilder.Condition.Expression;
                    condition.DisplayFields = conditionBuilder.Condition.DisplayFields;
                }
                OnRulesChanged();
            }
            catch (Exception ex)
            {
                CommonFunctions.ManageException(ex);
            }
        }

        private void DeleteRuleButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (RulesListView.SelectedItems.Count == 0)
                    return;
                var condition = (Condition)RulesListView.SelectedItems[0].Tag;

                if (ConditionsUsed != null && ConditionsUsed.Contains(condition.Name))
                {
                    CommonFunctions.ShowWarning(string.Format(ResourceManager.GetGlobalResourceObject("Message_ValidationCannotDeleteRuleCurrentSection", CultureInfo.CurrentCulture), condition.Name));
                    return;
                }

                GuidedCartContentSection usingSection = _templateMetadata.Properties.ContentDefinition.Sections.OfType<GuidedCartContentSection>()
                    .FirstOrDefault(section => section.Name != _contentSectionName && section.StaticDocuments != null && section.StaticDocuments.Any(document => document.Condition == condition.Name));
                if (usingSection != null)
                {
                    CommonFunctions.ShowWarning(string.Format(ResourceManager.GetGlobalResourceObject("Message_ValidationCannotDeleteRule", CultureInfo.CurrentCulture), condition.Name, usingSection.Name));
                    return;
                }

                if (MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_DeleteRule", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_DeleteCondition", CultureInfo.CurrentCulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                _breezeConditions.Condition.Remove(condition);
                LoadRules();
                OnRulesChanged();
            }
            catch (Exception ex)
            {
                CommonFunctions.ManageException(ex);
            }
        }

        private void InitializeComponent()
        {
            this.RulesListView = new ListView();
            this.NameColumnHeader = new ColumnHeader();
            this.ButtonsPanel = new FlowLayoutPanel();
            this.AddRuleButton = new Button();
            this.EditRuleButton = new Button();
            this.DeleteRuleButton = new Button();
            this.ButtonsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // RulesListView
            // 
            this.RulesListView.Columns.Add(this.NameColumnHeader);
            this.RulesListView.Dock = DockStyle.Fill;
            this.RulesListView.FullRowSelect = true;
            this.RulesListView.HideSelection = false;
            this.RulesListView.MultiSelect = false;
            this.RulesListView.Name = "RulesListView";
            this.RulesListView.View = View.Details;
            // 
            // NameColumnHeader
            // 
            this.NameColumnHeader.Text = "Business rule";
            this.NameColumnHeader.Width = 300;
            // 
            // ButtonsPanel
            // 
            this.ButtonsPanel.Controls.Add(this.AddRuleButton);
            this.ButtonsPanel.Controls.Add(this.EditRuleButton);
            this.ButtonsPanel.Controls.Add(this.DeleteRuleButton);
            this.ButtonsPanel.Dock = DockStyle.Bottom;
            this.ButtonsPanel.Name = "ButtonsPanel";
            this.ButtonsPanel.Size = new Size(400, 30);
            // 
            // AddRuleButton
            // 
            this.AddRuleButton.Name = "AddRuleButton";
            this.AddRuleButton.Text = "Add";
            this.AddRuleButton.Click += new EventHandler(this.AddRuleButton_Click);
            // 
            // EditRuleButton
            // 
            this.EditRuleButton.Name = "EditRuleButton";
            this.EditRuleButton.Text = "Edit";
            this.EditRuleButton.Click += new EventHandler(this.EditRuleButton_Click);
            // 
            // DeleteRuleButton
            // 
            this.DeleteRuleButton.Name = "DeleteRuleButton";
            this.DeleteRuleButton.Text = "Delete";
            this.DeleteRuleButton.Click += new EventHandler(this.DeleteRuleButton_Click);
            // 
            // BreezeBusinessRules
            // 
            this.Controls.Add(this.RulesListView);
            this.Controls.Add(this.ButtonsPanel);
            this.Name = "BreezeBusinessRules";
            this.Size = new Size(400, 200);
            this.ButtonsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
