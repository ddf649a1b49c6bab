namespace Lormevik.SlideGen.Office.Dialogs
{
    partial class ConditionBuilder
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConditionBuilder));
            this.txtBusinessRuleName = new System.Windows.Forms.TextBox();
            this.PanelCriteriaTagLinkButton = new System.Windows.Forms.LinkLabel();
            this.PanelCriteria = new System.Windows.Forms.TextBox();
            this.PanelOperatorCombo = new System.Windows.Forms.ComboBox();
            this.PanelExpressionTagLinkButton = new System.Windows.Forms.LinkLabel();
            this.PanelExpression = new System.Windows.Forms.TextBox();
            this.PanelLabelExpression = new System.Windows.Forms.Label();
            this.AddNewConditionLinkButton = new System.Windows.Forms.LinkLabel();
            this.ConditionContainerPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.PanelCondition = new System.Windows.Forms.Panel();
            this.PanelDelete = new System.Windows.Forms.PictureBox();
            this.PanelOrRadioButton = new System.Windows.Forms.RadioButton();
            this.PanelAndRadioButton = new System.Windows.Forms.RadioButton();
            this.balloonTipLearnMore = new DevComponents.DotNetBar.BalloonTip();
            this.lnkLearnMoreBusinessRules = new System.Windows.Forms.LinkLabel();
            this.NewRuleRadioButton = new System.Windows.Forms.RadioButton();
            this.ExistingRuleRadioButton = new System.Windows.Forms.RadioButton();
            this.ExistingRuleComboBox = new System.Windows.Forms.ComboBox();
            this.AvailableCharsLabel = new System.Windows.Forms.Label();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            this.ConditionContainerPanel.SuspendLayout();
            this.PanelCondition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelDelete)).BeginInit();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.AvailableCharsLabel);
            this.ContentPanel.Controls.Add(this.ExistingRuleComboBox);
            this.ContentPanel.Controls.Add(this.ExistingRuleRadioButton);
            this.ContentPanel.Controls.Add(this.NewRuleRadioButton);
            this.ContentPanel.Controls.Add(this.lnkLearnMoreBusinessRules);
            this.ContentPanel.Controls.Add(this.ConditionContainerPanel);
            this.ContentPanel.Controls.Add(this.AddNewConditionLinkButton);
            this.ContentPanel.Controls.Add(this.txtBusinessRuleName);
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.txtBusinessRuleName, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.AddNewConditionLinkButton, 0);
            this.ContentPanel.Controls.SetChildIndex(this.ConditionContainerPanel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.lnkLearnMoreBusinessRules, 0);
            this.ContentPanel.Controls.SetChildIndex(this.NewRuleRadioButton, 0);
            this.ContentPanel.Controls.SetChildIndex(this.ExistingRuleRadioButton, 0);
            this.ContentPanel.Controls.SetChildIndex(this.ExistingRuleComboBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.AvailableCharsLabel, 0);
            // 
            // HeaderPictureBox
            // 
            this.HeaderPictureBox.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Business_Rules_64;
            resources.ApplyResources(this.HeaderPictureBox, "HeaderPictureBox");
            // 
            // HeaderLabel
            // 
            resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            // 
            // BannerPictureBox
            // 
            this.BannerPictureBox.BackgroundImage = global::Lormevik.SlideGen.Office.Properties.Resources.Ribbon57x395;
            resources.ApplyResources(this.BannerPictureBox, "BannerPictureBox");
            // 
            // txtBusinessRuleName
            // 
            resources.ApplyResources(this.txtBusinessRuleName, "txtBusinessRuleName");
            this.txtBusinessRuleName.Name = "txtBusinessRuleName";
            this.txtBusinessRuleName.TextChanged += new System.EventHandler(this.txtBusinessRuleName_TextChanged);
            // 
            // PanelCriteriaTagLinkButton
            // 
            this.PanelCriteriaTagLinkButton.LinkColor = System.Drawing.Color.FromArgb(192, 64, 0);
            resources.ApplyResources(this.PanelCriteriaTagLinkButton, "PanelCriteriaTagLinkButton");
            this.PanelCriteriaTagLinkButton.Name = "PanelCriteriaTagLinkButton";
            this.PanelCriteriaTagLinkButton.TabStop = true;
            this.PanelCriteriaTagLinkButton.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CriteriaTagLinkButton_LinkClicked);
            // 
            // PanelCriteria
            // 
            resources.ApplyResources(this.PanelCriteria, "PanelCriteria");
            this.PanelCriteria.Name = "PanelCriteria";
            this.PanelCriteria.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CriteriaExpressionTextBox_KeyUp);
            // 
            // PanelOperatorCombo
            // 
            this.PanelOperatorCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PanelOperatorCombo.FormattingEnabled = true;
            this.PanelOperatorCombo.Items.AddRange(new object[] {
            resources.GetString("PanelOperatorCombo.Items"),
            resources.GetString("PanelOperatorCombo.Items1"),
            resources.GetString("PanelOperatorCombo.Items2"),
            resources.GetString("PanelOperatorCombo.Items3"),
            resources.GetString("PanelOperatorCombo.Items4"),
            resources.GetString("PanelOperatorCombo.Items5"),
            resources.GetString("PanelOperatorCombo.Items6")});
            resources.ApplyResources(this.PanelOperatorCombo, "PanelOperatorCombo");
            this.PanelOperatorCombo.Name = "PanelOperatorCombo";
            this.PanelOperatorCombo.SelectedIndexChanged += new System.EventHandler(this.OperatorCombo_SelectedIndexChanged);
            // 
            // PanelExpressionTagLinkButton
            // 
            this.PanelExpressionTagLinkButton.LinkColor = System.Drawing.Color.FromArgb(192, 64, 0);
            resources.ApplyResources(this.PanelExpressionTagLinkButton, "PanelExpressionTagLinkButton");
            this.PanelExpressionTagLinkButton.Name = "PanelExpressionTagLinkButton";
            this.PanelExpressionTagLinkButton.TabStop = true;
            this.PanelExpressionTagLinkButton.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ExpressionTagLinkButton_LinkClicked);
            // 
            // PanelExpression
            // 
            resources.ApplyResources(this.PanelExpression, "PanelExpression");
            this.PanelExpression.Name = "PanelExpression";
            this.PanelExpression.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CriteriaExpressionTextBox_KeyUp);
            // 
            // PanelLabelExpression
            // 
            resources.ApplyResources(this.PanelLabelExpression, "PanelLabelExpression");
            this.PanelLabelExpression.Name = "PanelLabelExpression";
            // 
            // AddNewConditionLinkButton
            // 
            resources.ApplyResources(this.AddNewConditionLinkButton, "AddNewConditionLinkButton");
            this.AddNewConditionLinkButton.LinkColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.AddNewConditionLinkButton.Name = "AddNewConditionLinkButton";
            this.AddNewConditionLinkButton.TabStop = true;
            this.AddNewConditionLinkButton.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddNewConditionLinkButton_LinkClicked);
            // 
            // ConditionContainerPanel
            // 
            resources.ApplyResources(this.ConditionContainerPanel, "ConditionContainerPanel");
            this.ConditionContainerPanel.Controls.Add(this.PanelCondition);
            this.ConditionContainerPanel.Name = "ConditionContainerPanel";
            // 
            // PanelCondition
            // 
            this.PanelCondition.Controls.Add(this.PanelDelete);
            this.PanelCondition.Controls.Add(this.PanelCriteriaTagLinkButton);
            this.PanelCondition.Controls.Add(this.PanelOrRadioButton);
            this.PanelCondition.Controls.Add(this.PanelCriteria);
            this.PanelCondition.Controls.Add(this.PanelOperatorCombo);
            this.PanelCondition.Controls.Add(this.PanelAndRadioButton);
            this.PanelCondition.Controls.Add(this.PanelExpressionTagLinkButton);
            this.PanelCondition.Controls.Add(this.PanelExpression);
            this.PanelCondition.Controls.Add(this.PanelLabelExpression);
            resources.ApplyResources(this.PanelCondition, "PanelCondition");
            this.PanelCondition.Name = "PanelCondition";
            // 
            // PanelDelete
            // 
            this.PanelDelete.Image = global::Lormevik.SlideGen.Office.Properties.Resources.DeleteTag_16;
            resources.ApplyResources(this.PanelDelete, "PanelDelete");
            this.PanelDelete.Name = "PanelDelete";
            this.PanelDelete.TabStop = false;
            this.PanelDelete.Click += new System.EventHandler(this.PanelDelete_Click);
            this.PanelDelete.MouseEnter += new System.EventHandler(this.PanelDelete_MouseEnter);
            this.PanelDelete.MouseLeave += new System.EventHandler(this.PanelDelete_MouseLeave);
            // 
            // PanelOrRadioButton
            // 
            this.PanelOrRadioButton.Checked = true;
            resources.ApplyResources(this.PanelOrRadioButton, "PanelOrRadioButton");
            this.PanelOrRadioButton.Name = "PanelOrRadioButton";
            this.PanelOrRadioButton.TabStop = true;
            this.PanelOrRadioButton.UseVisualStyleBackColor = true;
            // 
            // PanelAndRadioButton
            // 
            resources.ApplyResources(this.PanelAndRadioButton, "PanelAndRadioButton");
            this.PanelAndRadioButton.Name = "PanelAndRadioButton";
            this.PanelAndRadioButton.UseVisualStyleBackColor = true;
            // 
            // balloonTipLearnMore
            // 
            this.balloonTipLearnMore.CaptionImage = global::Lormevik.SlideGen.Office.Properties.Resources.Help2;
            this.balloonTipLearnMore.Enabled = false;
            // 
            // lnkLearnMoreBusinessRules
            // 
            this.lnkLearnMoreBusinessRules.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Help;
            resources.ApplyResources(this.lnkLearnMoreBusinessRules, "lnkLearnMoreBusinessRules");
            this.lnkLearnMoreBusinessRules.LinkColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.lnkLearnMoreBusinessRules.Name = "lnkLearnMoreBusinessRules";
            this.lnkLearnMoreBusinessRules.TabStop = true;
            this.lnkLearnMoreBusinessRules.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLearnMoreBusinessRules_LinkClicked);
            // 
            // NewRuleRadioButton
            // 
            resources.ApplyResources(this.NewRuleRadioButton, "NewRuleRadioButton");
            this.NewRuleRadioButton.Name = "NewRuleRadioButton";
            this.NewRuleRadioButton.UseVisualStyleBackColor = true;
            this.NewRuleRadioButton.CheckedChanged += new System.EventHandler(this.NewRuleRadioButton_CheckedChanged);
            // 
            // ExistingRuleRadioButton
            // 
            resources.ApplyResources(this.ExistingRuleRadioButton, "ExistingRuleRadioButton");
            this.ExistingRuleRadioButton.Checked = true;
            this.ExistingRuleRadioButton.Name = "ExistingRuleRadioButton";
            this.ExistingRuleRadioButton.TabStop = true;
            this.ExistingRuleRadioButton.UseVisualStyleBackColor = true;
            this.ExistingRuleRadioButton.CheckedChanged += new System.EventHandler(this.ExistingRuleRadioButton_CheckedChanged);
            // 
            // ExistingRuleComboBox
            // 
            this.ExistingRuleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ExistingRuleComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.ExistingRuleComboBox, "ExistingRuleComboBox");
            this.ExistingRuleComboBox.Name = "ExistingRuleComboBox";
            this.ExistingRuleComboBox.SelectedIndexChanged += new System.EventHandler(this.ExistingRuleComboBox_SelectedIndexChanged);
            // 
            // AvailableCharsLabel
            // 
            resources.ApplyResources(this.AvailableCharsLabel, "AvailableCharsLabel");
            this.AvailableCharsLabel.Name = "AvailableCharsLabel";
            // 
            // ConditionBuilder
            // 
            resources.ApplyResources(this, "$this");
            this.DoubleBuffered = true;
            this.Name = "ConditionBuilder";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            this.ConditionContainerPanel.ResumeLayout(false);
            this.PanelCondition.ResumeLayout(false);
            this.PanelCondition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelDelete)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TextBox txtBusinessRuleName;
        private System.Windows.Forms.LinkLabel PanelCriteriaTagLinkButton;
        private System.Windows.Forms.TextBox PanelCriteria;
        private System.Windows.Forms.ComboBox PanelOperatorCombo;
        private System.Windows.Forms.LinkLabel PanelExpressionTagLinkButton;
        private System.Windows.Forms.TextBox PanelExpression;
        private System.Windows.Forms.Label PanelLabelExpression;
        private System.Windows.Forms.LinkLabel AddNewConditionLinkButton;
        private System.Windows.Forms.FlowLayoutPanel ConditionContainerPanel;
        private System.Windows.Forms.Panel PanelCondition;
        private System.Windows.Forms.RadioButton PanelOrRadioButton;
        private System.Windows.Forms.RadioButton PanelAndRadioButton;
        private System.Windows.Forms.PictureBox PanelDelete;
        private DevComponents.DotNetBar.BalloonTip balloonTipLearnMore;
        private System.Windows.Forms.LinkLabel lnkLearnMoreBusinessRules;
        private System.Windows.Forms.ComboBox ExistingRuleComboBox;
        private System.Windows.Forms.RadioButton ExistingRuleRadioButton;
        private System.Windows.Forms.RadioButton NewRuleRadioButton;
        private System.Windows.Forms.Label AvailableCharsLabel;
    }
}
