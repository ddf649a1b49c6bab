namespace Lormevik.DocGen.Office.ContentSectionBuilders
{
    partial class MultipleDocumentsContentBuilder
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultipleDocumentsContentBuilder));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.APIRadioButton = new System.Windows.Forms.RadioButton();
            this.LookupFieldRadioButton = new System.Windows.Forms.RadioButton();
            this.StitchNameTextBox = new System.Windows.Forms.TextBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.AllowRefreshCheckBox = new System.Windows.Forms.CheckBox();
            this.LookupStitchGroupBox = new System.Windows.Forms.GroupBox();
            this.LookupFieldComboBox = new System.Windows.Forms.ComboBox();
            this.AllowLockCheckBox = new System.Windows.Forms.CheckBox();
            this.LookupStitchGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            this.labelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // APIRadioButton
            // 
            resources.ApplyResources(this.APIRadioButton, "APIRadioButton");
            this.APIRadioButton.Checked = true;
            this.APIRadioButton.ForeColor = System.Drawing.Color.Black;
            this.APIRadioButton.Name = "APIRadioButton";
            this.APIRadioButton.TabStop = true;
            this.APIRadioButton.UseVisualStyleBackColor = true;
            this.APIRadioButton.CheckedChanged += new System.EventHandler(this.StitchType_CheckedChanged);
            // 
            // LookupFieldRadioButton
            // 
            resources.ApplyResources(this.LookupFieldRadioButton, "LookupFieldRadioButton");
            this.LookupFieldRadioButton.ForeColor = System.Drawing.Color.Black;
            this.LookupFieldRadioButton.Name = "LookupFieldRadioButton";
            this.LookupFieldRadioButton.UseVisualStyleBackColor = true;
            this.LookupFieldRadioButton.CheckedChanged += new System.EventHandler(this.StitchType_CheckedChanged);
            // 
            // StitchNameTextBox
            // 
            resources.ApplyResources(this.StitchNameTextBox, "StitchNameTextBox");
            this.StitchNameTextBox.Name = "StitchNameTextBox";
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            this.labelX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // AllowRefreshCheckBox
            // 
            resources.ApplyResources(this.AllowRefreshCheckBox, "AllowRefreshCheckBox");
            this.AllowRefreshCheckBox.Name = "AllowRefreshCheckBox";
            // 
            // LookupStitchGroupBox
            // 
            this.LookupStitchGroupBox.Controls.Add(this.AllowLockCheckBox);
            this.LookupStitchGroupBox.Controls.Add(this.LookupFieldComboBox);
            this.LookupStitchGroupBox.Controls.Add(this.AllowRefreshCheckBox);
            this.LookupStitchGroupBox.Controls.Add(this.labelX1);
            resources.ApplyResources(this.LookupStitchGroupBox, "LookupStitchGroupBox");
            this.LookupStitchGroupBox.Name = "LookupStitchGroupBox";
            this.LookupStitchGroupBox.TabStop = false;
            // 
            // LookupFieldComboBox
            // 
            this.LookupFieldComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LookupFieldComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.LookupFieldComboBox, "LookupFieldComboBox");
            this.LookupFieldComboBox.Name = "LookupFieldComboBox";
            // 
            // AllowLockCheckBox
            // 
            resources.ApplyResources(this.AllowLockCheckBox, "AllowLockCheckBox");
            this.AllowLockCheckBox.Name = "AllowLockCheckBox";
            this.AllowLockCheckBox.CheckedChanged += new System.EventHandler(this.AllowLockCheckBox_CheckedChanged);
            // 
            // MultipleDocumentsContentBuilder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.LookupStitchGroupBox);
            this.Controls.Add(this.APIRadioButton);
            this.Controls.Add(this.LookupFieldRadioButton);
            this.Controls.Add(this.StitchNameTextBox);
            this.Controls.Add(this.labelX2);
            this.Name = "MultipleDocumentsContentBuilder";
            this.LookupStitchGroupBox.ResumeLayout(false);
            this.LookupStitchGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.RadioButton APIRadioButton;
        private System.Windows.Forms.RadioButton LookupFieldRadioButton;
        private System.Windows.Forms.TextBox StitchNameTextBox;
        private DevComponents.DotNetBar.LabelX labelX2;
        private System.Windows.Forms.CheckBox AllowRefreshCheckBox;
        private System.Windows.Forms.GroupBox LookupStitchGroupBox;
        private System.Windows.Forms.ComboBox LookupFieldComboBox;
        private System.Windows.Forms.CheckBox AllowLockCheckBox;
    }
}
