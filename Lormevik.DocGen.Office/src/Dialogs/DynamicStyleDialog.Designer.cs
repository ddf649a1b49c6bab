#pragma warning disable 109
using System;
using System.ComponentModel;
namespace Lormevik.DocGen.Office.Dialogs 
{
    partial class DynamicStyleDialog 
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;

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
			this.CancelButton = new DevComponents.DotNetBar.ButtonX();
			this.OKButton = new DevComponents.DotNetBar.ButtonX();
			this.ExistingRuleComboBox = new System.Windows.Forms.ComboBox();
			this.ExistingRuleRadioButton = new System.Windows.Forms.RadioButton();
			this.AlwaysRadioButton = new System.Windows.Forms.RadioButton();
			this.ManageStylesLinkLabel = new System.Windows.Forms.LinkLabel();
			this.label1 = new System.Windows.Forms.Label();
			this.ExistingStyleComboBox = new System.Windows.Forms.ComboBox();
			this.ExistingStyleRadioButton = new System.Windows.Forms.RadioButton();
			this.NewStyleRadioButton = new System.Windows.Forms.RadioButton();
			this.NewStyleNameTextBox = new System.Windows.Forms.TextBox();
			this.ConditionPanel = new System.Windows.Forms.Panel();
			this.ManageRulesLinkLabel = new System.Windows.Forms.LinkLabel();
			this.CustomStyleRadioButton = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.SelectStyleRadioButton = new System.Windows.Forms.RadioButton();
			this.StylesComboBox = new System.Windows.Forms.ComboBox();
			this.SelectFontLinkLabel = new System.Windows.Forms.LinkLabel();
			this.StylePanel = new System.Windows.Forms.Panel();
			this.ContentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
			this.panel5.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
			this.ConditionPanel.SuspendLayout();
			this.StylePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ContentPanel
			// 
			this.ContentPanel.Controls.Add(this.StylePanel);
			this.ContentPanel.Controls.Add(this.ExistingStyleComboBox);
			this.ContentPanel.Controls.Add(this.ExistingStyleRadioButton);
			this.ContentPanel.Controls.Add(this.NewStyleRadioButton);
			this.ContentPanel.Controls.Add(this.NewStyleNameTextBox);
			this.ContentPanel.Controls.Add(this.ConditionPanel);
			this.ContentPanel.Size = new System.Drawing.Size(474, 429);
			this.ContentPanel.Controls.SetChildIndex(this.ConditionPanel, 0);
			this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
			this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
			this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
			this.ContentPanel.Controls.SetChildIndex(this.NewStyleNameTextBox, 0);
			this.ContentPanel.Controls.SetChildIndex(this.NewStyleRadioButton, 0);
			this.ContentPanel.Controls.SetChildIndex(this.ExistingStyleRadioButton, 0);
			this.ContentPanel.Controls.SetChildIndex(this.ExistingStyleComboBox, 0);
			this.ContentPanel.Controls.SetChildIndex(this.StylePanel, 0);
			// 
			// HeaderPictureBox
			// 
			this.HeaderPictureBox.Image= global::Lormevik.DocGen.Office.Properties.Resources.Dynamic_Styles_64;
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Size = new System.Drawing.Size(95, 18);
			this.HeaderLabel.Text = "Dynamic Style";
			// 
			// panel5
			// 
			this.panel5.Location = new System.Drawing.Point(0, 439);
			this.panel5.Size = new System.Drawing.Size(484, 31);
			// 
			// panel3
			// 
			this.panel3.Location = new System.Drawing.Point(304, 0);
			// 
			// CancelButton
			// 
			this.CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButton.Location = new System.Drawing.Point(84, 6);
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.Size = new System.Drawing.Size(75, 22);
			this.CancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.CancelButton.TabIndex = 4;
			this.CancelButton.Text = "Cancel";
			// 
			// OKButton
			// 
			this.OKButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.OKButton.Location = new System.Drawing.Point(3, 6);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 22);
			this.OKButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.OKButton.TabIndex = 3;
			this.OKButton.Text = "OK";
			// 
			// BannerPictureBox
			// 
			this.BannerPictureBox.Image= global::Lormevik.DocGen.Office.Properties.Resources.Ribbon_57x395;
			this.BannerPictureBox.Location = new System.Drawing.Point(0, -1);
			this.BannerPictureBox.Size = new System.Drawing.Size(473, 59);
			// 
			// ExistingRuleComboBox
			// 
			this.ExistingRuleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ExistingRuleComboBox.FormattingEnabled = true;
			this.ExistingRuleComboBox.Location = new System.Drawing.Point(160, 86);
			this.ExistingRuleComboBox.Name = "ExistingRuleComboBox";
			this.ExistingRuleComboBox.Size = new System.Drawing.Size(272, 23);
			this.ExistingRuleComboBox.TabIndex = 57;
			// 
			// ExistingRuleRadioButton
			// 
			this.ExistingRuleRadioButton.AutoSize = true;
			this.ExistingRuleRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ExistingRuleRadioButton.Location = new System.Drawing.Point(33, 87);
			this.ExistingRuleRadioButton.Name = "ExistingRuleRadioButton";
			this.ExistingRuleRadioButton.Size = new System.Drawing.Size(121, 19);
			this.ExistingRuleRadioButton.TabIndex = 59;
			this.ExistingRuleRadioButton.Text = "On business rule ";
			this.ExistingRuleRadioButton.UseVisualStyleBackColor = true;
			this.ExistingRuleRadioButton.CheckedChanged += new System.EventHandler(this.RuleRadioButton_CheckedChanged);
			// 
			// AlwaysRadioButton
			// 
			this.AlwaysRadioButton.AutoSize = true;
			this.AlwaysRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.AlwaysRadioButton.Location = new System.Drawing.Point(34, 52);
			this.AlwaysRadioButton.Name = "AlwaysRadioButton";
			this.AlwaysRadioButton.Size = new System.Drawing.Size(64, 19);
			this.AlwaysRadioButton.TabIndex = 58;
			this.AlwaysRadioButton.Text = "Always";
			this.AlwaysRadioButton.UseVisualStyleBackColor = true;
			this.AlwaysRadioButton.CheckedChanged += new System.EventHandler(this.RuleRadioButton_CheckedChanged);
			// 
			// ManageStylesLinkLabel
			// 
			this.ManageStylesLinkLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ManageStylesLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.ManageStylesLinkLabel.Location = new System.Drawing.Point(159, 14);
			this.ManageStylesLinkLabel.Name = "ManageStylesLinkLabel";
			this.ManageStylesLinkLabel.Size = new System.Drawing.Size(93, 20);
			this.ManageStylesLinkLabel.TabIndex = 60;
			this.ManageStylesLinkLabel.TabStop = true;
			this.ManageStylesLinkLabel.Text = "Manage styles";
			this.ManageStylesLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ModifyStyleLinkButton_LinkClicked);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(14, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(83, 15);
			this.label1.TabIndex = 61;
			this.label1.Text = "Business Rule";
			// 
			// ExistingStyleComboBox
			// 
			this.ExistingStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ExistingStyleComboBox.Enabled = false;
			this.ExistingStyleComboBox.FormattingEnabled = true;
			this.ExistingStyleComboBox.Location = new System.Drawing.Point(170, 84);
			this.ExistingStyleComboBox.Name = "ExistingStyleComboBox";
			this.ExistingStyleComboBox.Size = new System.Drawing.Size(292, 23);
			this.ExistingStyleComboBox.TabIndex = 67;
			this.ExistingStyleComboBox.SelectedIndexChanged += new System.EventHandler(this.ExistingStyleComboBox_SelectedIndexChanged);
			// 
			// ExistingStyleRadioButton
			// 
			this.ExistingStyleRadioButton.AutoSize = true;
			this.ExistingStyleRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ExistingStyleRadioButton.Location = new System.Drawing.Point(10, 85);
			this.ExistingStyleRadioButton.Name = "ExistingStyleRadioButton";
			this.ExistingStyleRadioButton.Size = new System.Drawing.Size(122, 19);
			this.ExistingStyleRadioButton.TabIndex = 66;
			this.ExistingStyleRadioButton.Text = "Use existing style:";
			this.ExistingStyleRadioButton.UseVisualStyleBackColor = true;
			this.ExistingStyleRadioButton.CheckedChanged += new System.EventHandler(this.ExistingStyleRadioButton_CheckedChanged);
			// 
			// NewStyleRadioButton
			// 
			this.NewStyleRadioButton.AutoSize = true;
			this.NewStyleRadioButton.Checked = true;
			this.NewStyleRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.NewStyleRadioButton.Location = new System.Drawing.Point(10, 128);
			this.NewStyleRadioButton.Name = "NewStyleRadioButton";
			this.NewStyleRadioButton.Size = new System.Drawing.Size(87, 19);
			this.NewStyleRadioButton.TabIndex = 65;
			this.NewStyleRadioButton.TabStop = true;
			this.NewStyleRadioButton.Text = "Style name:";
			this.NewStyleRadioButton.UseVisualStyleBackColor = true;
			// 
			// NewStyleNameTextBox
			// 
			this.NewStyleNameTextBox.Location = new System.Drawing.Point(170, 127);
			this.NewStyleNameTextBox.Name = "NewStyleNameTextBox";
			this.NewStyleNameTextBox.Size = new System.Drawing.Size(292, 23);
			this.NewStyleNameTextBox.TabIndex = 64;
			// 
			// ConditionPanel
			// 
			this.ConditionPanel.Controls.Add(this.ManageRulesLinkLabel);
			this.ConditionPanel.Controls.Add(this.ExistingRuleComboBox);
			this.ConditionPanel.Controls.Add(this.AlwaysRadioButton);
			this.ConditionPanel.Controls.Add(this.ExistingRuleRadioButton);
			this.ConditionPanel.Controls.Add(this.label1);
			this.ConditionPanel.Location = new System.Drawing.Point(10, 171);
			this.ConditionPanel.Name = "ConditionPanel";
			this.ConditionPanel.Size = new System.Drawing.Size(452, 122);
			this.ConditionPanel.TabIndex = 68;
			// 
			// ManageRulesLinkLabel
			// 
			this.ManageRulesLinkLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ManageRulesLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.ManageRulesLinkLabel.Location = new System.Drawing.Point(162, 11);
			this.ManageRulesLinkLabel.Name = "ManageRulesLinkLabel";
			this.ManageRulesLinkLabel.Size = new System.Drawing.Size(142, 20);
			this.ManageRulesLinkLabel.TabIndex = 69;
			this.ManageRulesLinkLabel.TabStop = true;
			this.ManageRulesLinkLabel.Text = "Manage business rules";
			this.ManageRulesLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ManageRulesLinkLabel_LinkClicked);
			// 
			// CustomStyleRadioButton
			// 
			this.CustomStyleRadioButton.AutoSize = true;
			this.CustomStyleRadioButton.Location = new System.Drawing.Point(36, 88);
			this.CustomStyleRadioButton.Name = "CustomStyleRadioButton";
			this.CustomStyleRadioButton.Size = new System.Drawing.Size(95, 19);
			this.CustomStyleRadioButton.TabIndex = 68;
			this.CustomStyleRadioButton.TabStop = true;
			this.CustomStyleRadioButton.Text = "Custom style";
			this.CustomStyleRadioButton.UseVisualStyleBackColor = true;
			this.CustomStyleRadioButton.CheckedChanged += new System.EventHandler(this.StyleRadioButton_CheckedChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 14);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(33, 15);
			this.label2.TabIndex = 67;
			this.label2.Text = "Style";
			// 
			// SelectStyleRadioButton
			// 
			this.SelectStyleRadioButton.AutoSize = true;
			this.SelectStyleRadioButton.Checked = true;
			this.SelectStyleRadioButton.Location = new System.Drawing.Point(36, 51);
			this.SelectStyleRadioButton.Name = "SelectStyleRadioButton";
			this.SelectStyleRadioButton.Size = new System.Drawing.Size(84, 19);
			this.SelectStyleRadioButton.TabIndex = 66;
			this.SelectStyleRadioButton.TabStop = true;
			this.SelectStyleRadioButton.Text = "Word style";
			this.SelectStyleRadioButton.UseVisualStyleBackColor = true;
			this.SelectStyleRadioButton.CheckedChanged += new System.EventHandler(this.StyleRadioButton_CheckedChanged);
			// 
			// StylesComboBox
			// 
			this.StylesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.StylesComboBox.FormattingEnabled = true;
			this.StylesComboBox.Location = new System.Drawing.Point(162, 47);
			this.StylesComboBox.Name = "StylesComboBox";
			this.StylesComboBox.Size = new System.Drawing.Size(270, 23);
			this.StylesComboBox.TabIndex = 65;
			// 
			// SelectFontLinkLabel
			// 
			this.SelectFontLinkLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.SelectFontLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.SelectFontLinkLabel.Location = new System.Drawing.Point(159, 90);
			this.SelectFontLinkLabel.Name = "SelectFontLinkLabel";
			this.SelectFontLinkLabel.Size = new System.Drawing.Size(93, 20);
			this.SelectFontLinkLabel.TabIndex = 64;
			this.SelectFontLinkLabel.TabStop = true;
			this.SelectFontLinkLabel.Text = "Configure";
			this.SelectFontLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SelectFont_LinkClicked);
			// 
			// StylePanel
			// 
			this.StylePanel.Controls.Add(this.StylesComboBox);
			this.StylePanel.Controls.Add(this.CustomStyleRadioButton);
			this.StylePanel.Controls.Add(this.ManageStylesLinkLabel);
			this.StylePanel.Controls.Add(this.label2);
			this.StylePanel.Controls.Add(this.SelectFontLinkLabel);
			this.StylePanel.Controls.Add(this.SelectStyleRadioButton);
			this.StylePanel.Location = new System.Drawing.Point(10, 299);
			this.StylePanel.Name = "StylePanel";
			this.StylePanel.Size = new System.Drawing.Size(452, 120);
			this.StylePanel.TabIndex = 69;
			// 
			// DynamicStyleDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.ClientSize = new System.Drawing.Size(484, 470);
			this.Name = "DynamicStyleDialog";
			this.Text = "Dynamic Style";
			this.ContentPanel.ResumeLayout(false);
			this.ContentPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
			this.panel5.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
			this.ConditionPanel.ResumeLayout(false);
			this.ConditionPanel.PerformLayout();
			this.StylePanel.ResumeLayout(false);
			this.StylePanel.PerformLayout();
			this.ResumeLayout(false);

        }

        private System.Windows.Forms.ComboBox ExistingRuleComboBox;
        private System.Windows.Forms.RadioButton ExistingRuleRadioButton;
        private System.Windows.Forms.RadioButton AlwaysRadioButton;
        private System.Windows.Forms.LinkLabel ManageStylesLinkLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox ExistingStyleComboBox;
        private System.Windows.Forms.RadioButton ExistingStyleRadioButton;
        private System.Windows.Forms.RadioButton NewStyleRadioButton;
        private System.Windows.Forms.TextBox NewStyleNameTextBox;
        private System.Windows.Forms.Panel ConditionPanel;
        private System.Windows.Forms.RadioButton CustomStyleRadioButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel SelectFontLinkLabel;
        private System.Windows.Forms.RadioButton SelectStyleRadioButton;
        private System.Windows.Forms.ComboBox StylesComboBox;
        private System.Windows.Forms.LinkLabel ManageRulesLinkLabel;
        private System.Windows.Forms.Panel StylePanel;
        private DevComponents.DotNetBar.ButtonX CancelButton;
        private DevComponents.DotNetBar.ButtonX OKButton;

        #endregion

	}
}
#pragma warning restore 109
