namespace Lormevik.SlideGen.Office.ContentSectionBuilders
{
    partial class GuidedCartContentBuilder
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (GuidedCartContentBuilder));
            SectionNameTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            DescriptionTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            AllowMultipleSelectionsCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            SectionTypeComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            StaticContentComboItem = new DevComponents.Editors.ComboItem();
            GuidedSearchComboItem = new DevComponents.Editors.ComboItem();
            OpenSearchComboItem = new DevComponents.Editors.ComboItem();
            SupportingDocumentsComboItem = new DevComponents.Editors.ComboItem();
            BreezeBusinessRulesPanel = new UserControls.BreezeBusinessRules();
            BreezeContentPanel = new UserControls.BreezeContent();
            BreezeSearchPanel = new UserControls.BreezeSearch();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            MustContainOneCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            SuspendLayout();
            // 
            // SectionNameTextBox
            // 
            SectionNameTextBox.Border.Class = "TextBoxBorder";
            SectionNameTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(SectionNameTextBox, "SectionNameTextBox");
            SectionNameTextBox.Name = "SectionNameTextBox";
            // 
            // DescriptionTextBox
            // 
            DescriptionTextBox.Border.Class = "TextBoxBorder";
            DescriptionTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(DescriptionTextBox, "DescriptionTextBox");
            DescriptionTextBox.Name = "DescriptionTextBox";
            // 
            // AllowMultipleSelectionsCheckBox
            // 
            // 
            // 
            // 
            AllowMultipleSelectionsCheckBox.BackgroundStyle.Class = "";
            AllowMultipleSelectionsCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(AllowMultipleSelectionsCheckBox, "AllowMultipleSelectionsCheckBox");
            AllowMultipleSelectionsCheckBox.Name = "AllowMultipleSelectionsCheckBox";
            AllowMultipleSelectionsCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            AllowMultipleSelectionsCheckBox.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
            // 
            // SectionTypeComboBox
            // 
            SectionTypeComboBox.DisplayMember = "Text";
            SectionTypeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            SectionTypeComboBox.FormattingEnabled = true;
            resources.ApplyResources(SectionTypeComboBox, "SectionTypeComboBox");
            SectionTypeComboBox.Items.AddRange(new object[] { StaticContentComboItem, GuidedSearchComboItem, OpenSearchComboItem, SupportingDocumentsComboItem });
            SectionTypeComboBox.Name = "SectionTypeComboBox";
            SectionTypeComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            SectionTypeComboBox.SelectedIndexChanged += SectionTypeComboBox_SelectedIndexChanged;
            // 
            // StaticContentComboItem
            // 
            resources.ApplyResources(StaticContentComboItem, "StaticContentComboItem");
            // 
            // GuidedSearchComboItem
            // 
            resources.ApplyResources(GuidedSearchComboItem, "GuidedSearchComboItem");
            // 
            // OpenSearchComboItem
            // 
            resources.ApplyResources(OpenSearchComboItem, "OpenSearchComboItem");
            // 
            // SupportingDocumentsComboItem
            // 
            resources.ApplyResources(SupportingDocumentsComboItem, "SupportingDocumentsComboItem");
            // 
            // BreezeBusinessRulesPanel
            // 
            BreezeBusinessRulesPanel.BackColor = System.Drawing.Color.White;
            BreezeBusinessRulesPanel.ConditionsUsed = null;
            resources.ApplyResources(BreezeBusinessRulesPanel, "BreezeBusinessRulesPanel");
            BreezeBusinessRulesPanel.Name = "BreezeBusinessRulesPanel";
            // 
            // BreezeContentPanel
            // 
            BreezeContentPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(BreezeContentPanel, "BreezeContentPanel");
            BreezeContentPanel.Name = "BreezeContentPanel";
            BreezeContentPanel.Leave += BreezeContentPanel_Leave;
            // 
            // BreezeSearchPanel
            // 
            resources.ApplyResources(BreezeSearchPanel, "BreezeSearchPanel");
            BreezeSearchPanel.BackColor = System.Drawing.Color.White;
            BreezeSearchPanel.Name = "BreezeSearchPanel";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.BackColor = System.Drawing.Color.Transparent;
            label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.BackColor = System.Drawing.Color.Transparent;
            label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.BackColor = System.Drawing.Color.Transparent;
            label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.BackColor = System.Drawing.Color.Transparent;
            label5.Name = "label5";
            // 
            // MustContainOneCheckBox
            // 
            // 
            // 
            // 
            MustContainOneCheckBox.BackgroundStyle.Class = "";
            MustContainOneCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(MustContainOneCheckBox, "MustContainOneCheckBox");
            MustContainOneCheckBox.Name = "MustContainOneCheckBox";
            MustContainOneCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            MustContainOneCheckBox.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
            // 
            // GuidedCartContentBuilder
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            Controls.Add(BreezeContentPanel);
            Controls.Add(label5);
            Controls.Add(MustContainOneCheckBox);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(BreezeBusinessRulesPanel);
            Controls.Add(SectionTypeComboBox);
            Controls.Add(AllowMultipleSelectionsCheckBox);
            Controls.Add(DescriptionTextBox);
            Controls.Add(SectionNameTextBox);
            Controls.Add(BreezeSearchPanel);
            Name = "GuidedCartContentBuilder";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private UserControls.BreezeSearch BreezeSearchPanel;
        private DevComponents.DotNetBar.Controls.TextBoxX SectionNameTextBox;
        private DevComponents.DotNetBar.Controls.TextBoxX DescriptionTextBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX AllowMultipleSelectionsCheckBox;
        private DevComponents.DotNetBar.Controls.ComboBoxEx SectionTypeComboBox;
        private UserControls.BreezeContent BreezeContentPanel;
        private DevComponents.Editors.ComboItem StaticContentComboItem;
        private DevComponents.Editors.ComboItem GuidedSearchComboItem;
        private DevComponents.Editors.ComboItem OpenSearchComboItem;
        private DevComponents.Editors.ComboItem SupportingDocumentsComboItem;
        private UserControls.BreezeBusinessRules BreezeBusinessRulesPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private DevComponents.DotNetBar.Controls.CheckBoxX MustContainOneCheckBox;
    }
}
