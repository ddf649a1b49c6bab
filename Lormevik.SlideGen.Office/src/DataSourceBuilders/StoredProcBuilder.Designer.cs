namespace Lormevik.SlideGen.Office.DataSourceBuilders
{
	partial class StoredProcBuilder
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StoredProcBuilder));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.ConnectButton = new DevComponents.DotNetBar.ButtonX();
			this.ConnectionMethodComboBox = new System.Windows.Forms.ComboBox();
			this.labelX11 = new DevComponents.DotNetBar.LabelX();
			this.SQLWizardPanel = new System.Windows.Forms.Panel();
			this.txtDatabase = new System.Windows.Forms.TextBox();
			this.labelX2 = new DevComponents.DotNetBar.LabelX();
			this.txtServerName = new System.Windows.Forms.TextBox();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.cmbProcedures = new System.Windows.Forms.ComboBox();
			this.labelX8 = new DevComponents.DotNetBar.LabelX();
			this.labelX7 = new DevComponents.DotNetBar.LabelX();
			this.txtTableName = new System.Windows.Forms.TextBox();
			this.chkTableTag = new System.Windows.Forms.CheckBox();
			this.labelX9 = new DevComponents.DotNetBar.LabelX();
			this.labelX4 = new DevComponents.DotNetBar.LabelX();
			this.SQLSpecifyPanel = new System.Windows.Forms.Panel();
			this.labelX10 = new DevComponents.DotNetBar.LabelX();
			this.ConnectionStringTextBox = new System.Windows.Forms.TextBox();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.FieldsAvailablePanel = new DevComponents.DotNetBar.PanelEx();
			this.labelX6 = new DevComponents.DotNetBar.LabelX();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.btnGenerate = new DevComponents.DotNetBar.ButtonX();
			this.labelX3 = new DevComponents.DotNetBar.LabelX();
			this.InputFieldPanel = new DevComponents.DotNetBar.PanelEx();
			this.InputFieldTable = new System.Windows.Forms.TableLayoutPanel();
			this.lnkLearnMoreStoredProcBuilder = new System.Windows.Forms.LinkLabel();
			this.TagsTreeView = new Lormevik.SlideGen.Office.UserControls.TagTreeView();
			this.labelX5 = new DevComponents.DotNetBar.LabelX();
			this.balloonTipLearnMore = new DevComponents.DotNetBar.BalloonTip();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SQLWizardPanel.SuspendLayout();
			this.SQLSpecifyPanel.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.FieldsAvailablePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.InputFieldPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.ConnectButton);
			this.splitContainer1.Panel1.Controls.Add(this.ConnectionMethodComboBox);
			this.splitContainer1.Panel1.Controls.Add(this.labelX11);
			this.splitContainer1.Panel1.Controls.Add(this.SQLWizardPanel);
			this.splitContainer1.Panel1.Controls.Add(this.cmbProcedures);
			this.splitContainer1.Panel1.Controls.Add(this.labelX8);
			this.splitContainer1.Panel1.Controls.Add(this.labelX7);
			this.splitContainer1.Panel1.Controls.Add(this.txtTableName);
			this.splitContainer1.Panel1.Controls.Add(this.chkTableTag);
			this.splitContainer1.Panel1.Controls.Add(this.labelX9);
			this.splitContainer1.Panel1.Controls.Add(this.labelX4);
			this.splitContainer1.Panel1.Controls.Add(this.SQLSpecifyPanel);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
			// 
			// ConnectButton
			// 
			this.ConnectButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.ConnectButton, "ConnectButton");
			this.ConnectButton.Name = "ConnectButton";
			this.ConnectButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.ConnectButton.Click += new System.EventHandler(this.btnConnect_Click);
			// 
			// ConnectionMethodComboBox
			// 
			this.ConnectionMethodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ConnectionMethodComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.ConnectionMethodComboBox, "ConnectionMethodComboBox");
			this.ConnectionMethodComboBox.Name = "ConnectionMethodComboBox";
			this.ConnectionMethodComboBox.SelectedIndexChanged += new System.EventHandler(this.ConnectionMethodComboBox_SelectedIndexChanged);
			// 
			// labelX11
			// 
			resources.ApplyResources(this.labelX11, "labelX11");
			this.labelX11.Name = "labelX11";
			this.labelX11.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
			// 
			// SQLWizardPanel
			// 
			this.SQLWizardPanel.Controls.Add(this.txtDatabase);
			this.SQLWizardPanel.Controls.Add(this.labelX2);
			this.SQLWizardPanel.Controls.Add(this.txtServerName);
			this.SQLWizardPanel.Controls.Add(this.labelX1);
			resources.ApplyResources(this.SQLWizardPanel, "SQLWizardPanel");
			this.SQLWizardPanel.Name = "SQLWizardPanel";
			// 
			// txtDatabase
			// 
			resources.ApplyResources(this.txtDatabase, "txtDatabase");
			this.txtDatabase.Name = "txtDatabase";
			// 
			// labelX2
			// 
			resources.ApplyResources(this.labelX2, "labelX2");
			this.labelX2.Name = "labelX2";
			this.labelX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
			// 
			// txtServerName
			// 
			resources.ApplyResources(this.txtServerName, "txtServerName");
			this.txtServerName.Name = "txtServerName";
			// 
			// labelX1
			// 
			resources.ApplyResources(this.labelX1, "labelX1");
			this.labelX1.Name = "labelX1";
			this.labelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
			// 
			// cmbProcedures
			// 
			this.cmbProcedures.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbProcedures.FormattingEnabled = true;
			resources.ApplyResources(this.cmbProcedures, "cmbProcedures");
			this.cmbProcedures.Name = "cmbProcedures";
			this.cmbProcedures.SelectedIndexChanged += new System.EventHandler(this.cmbProcedures_SelectedIndexChanged);
			// 
			// labelX8
			// 
			resources.ApplyResources(this.labelX8, "labelX8");
			this.labelX8.Name = "labelX8";
			this.labelX8.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
			// 
			// labelX7
			// 
			resources.ApplyResources(this.labelX7, "labelX7");
			this.labelX7.Name = "labelX7";
			this.labelX7.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
			// 
			// txtTableName
			// 
			resources.ApplyResources(this.txtTableName, "txtTableName");
			this.txtTableName.Name = "txtTableName";
			this.txtTableName.TextChanged += new System.EventHandler(this.txtTableName_TextChanged);
			// 
			// chkTableTag
			// 
			resources.ApplyResources(this.chkTableTag, "chkTableTag");
			this.chkTableTag.Name = "chkTableTag";
			this.chkTableTag.CheckedChanged += new System.EventHandler(this.chkTableTag_CheckedChanged);
			// 
			// labelX9
			// 
			resources.ApplyResources(this.labelX9, "labelX9");
			this.labelX9.Name = "labelX9";
			this.labelX9.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
			// 
			// labelX4
			// 
			resources.ApplyResources(this.labelX4, "labelX4");
			this.labelX4.Name = "labelX4";
			this.labelX4.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
			// 
			// SQLSpecifyPanel
			// 
			this.SQLSpecifyPanel.Controls.Add(this.labelX10);
			this.SQLSpecifyPanel.Controls.Add(this.ConnectionStringTextBox);
			resources.ApplyResources(this.SQLSpecifyPanel, "SQLSpecifyPanel");
			this.SQLSpecifyPanel.Name = "SQLSpecifyPanel";
			// 
			// labelX10
			// 
			resources.ApplyResources(this.labelX10, "labelX10");
			this.labelX10.Name = "labelX10";
			this.labelX10.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
			// 
			// ConnectionStringTextBox
			// 
			resources.ApplyResources(this.ConnectionStringTextBox, "ConnectionStringTextBox");
			this.ConnectionStringTextBox.Name = "ConnectionStringTextBox";
			// 
			// splitContainer2
			// 
			resources.ApplyResources(this.splitContainer2, "splitContainer2");
			this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer2.Name = "splitContainer2";
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.FieldsAvailablePanel);
			this.splitContainer2.Panel1.Controls.Add(this.btnGenerate);
			this.splitContainer2.Panel1.Controls.Add(this.labelX3);
			this.splitContainer2.Panel1.Controls.Add(this.InputFieldPanel);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.lnkLearnMoreStoredProcBuilder);
			this.splitContainer2.Panel2.Controls.Add(this.TagsTreeView);
			this.splitContainer2.Panel2.Controls.Add(this.labelX5);
			// 
			// FieldsAvailablePanel
			// 
			resources.ApplyResources(this.FieldsAvailablePanel, "FieldsAvailablePanel");
			this.FieldsAvailablePanel.CanvasColor = System.Drawing.SystemColors.Control;
			this.FieldsAvailablePanel.Controls.Add(this.labelX6);
			this.FieldsAvailablePanel.Controls.Add(this.pictureBox1);
			this.FieldsAvailablePanel.Name = "FieldsAvailablePanel";
			this.FieldsAvailablePanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.FieldsAvailablePanel.Style.BackColor1.Color = System.Drawing.Color.White;
			this.FieldsAvailablePanel.Style.BackColor2.Color = System.Drawing.Color.White;
			this.FieldsAvailablePanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.FieldsAvailablePanel.Style.BorderColor.Color = System.Drawing.Color.White;
			this.FieldsAvailablePanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.FieldsAvailablePanel.Style.GradientAngle = 90;
			// 
			// labelX6
			// 
			resources.ApplyResources(this.labelX6, "labelX6");
			this.labelX6.Name = "labelX6";
			this.labelX6.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::Lormevik.SlideGen.Office.Properties.Resources.About_32;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.InitialImage = global::Lormevik.SlideGen.Office.Properties.Resources.About_32;
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// btnGenerate
			// 
			this.btnGenerate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnGenerate, "btnGenerate");
			this.btnGenerate.Name = "btnGenerate";
			this.btnGenerate.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
			this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
			// 
			// labelX3
			// 
			resources.ApplyResources(this.labelX3, "labelX3");
			this.labelX3.Name = "labelX3";
			this.labelX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
			// 
			// InputFieldPanel
			// 
			resources.ApplyResources(this.InputFieldPanel, "InputFieldPanel");
			this.InputFieldPanel.CanvasColor = System.Drawing.SystemColors.Control;
			this.InputFieldPanel.Controls.Add(this.InputFieldTable);
			this.InputFieldPanel.Name = "InputFieldPanel";
			this.InputFieldPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.InputFieldPanel.Style.BackColor1.Color = System.Drawing.Color.White;
			this.InputFieldPanel.Style.BackColor2.Color = System.Drawing.Color.White;
			this.InputFieldPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.InputFieldPanel.Style.BorderColor.Color = System.Drawing.Color.White;
			this.InputFieldPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.InputFieldPanel.Style.GradientAngle = 90;
			// 
			// InputFieldTable
			// 
			resources.ApplyResources(this.InputFieldTable, "InputFieldTable");
			this.InputFieldTable.BackColor = System.Drawing.Color.White;
			this.InputFieldTable.Name = "InputFieldTable";
			// 
			// lnkLearnMoreStoredProcBuilder
			// 
			this.lnkLearnMoreStoredProcBuilder.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Help;
			resources.ApplyResources(this.lnkLearnMoreStoredProcBuilder, "lnkLearnMoreStoredProcBuilder");
			this.lnkLearnMoreStoredProcBuilder.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.lnkLearnMoreStoredProcBuilder.Name = "lnkLearnMoreStoredProcBuilder";
			this.lnkLearnMoreStoredProcBuilder.TabStop = true;
			this.lnkLearnMoreStoredProcBuilder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLearnMoreStoredProcBuilder_LinkClicked);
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
			// labelX5
			// 
			resources.ApplyResources(this.labelX5, "labelX5");
			this.labelX5.Name = "labelX5";
			this.labelX5.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
			// 
			// balloonTipLearnMore
			// 
			this.balloonTipLearnMore.CaptionImage = global::Lormevik.SlideGen.Office.Properties.Resources.Help2;
			this.balloonTipLearnMore.Enabled = false;
			// 
			// StoredProcBuilder
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.splitContainer1);
			this.Name = "StoredProcBuilder";
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.SQLWizardPanel.ResumeLayout(false);
			this.SQLWizardPanel.PerformLayout();
			this.SQLSpecifyPanel.ResumeLayout(false);
			this.SQLSpecifyPanel.PerformLayout();
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			this.FieldsAvailablePanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.InputFieldPanel.ResumeLayout(false);
			this.InputFieldPanel.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.TextBox txtServerName;
		private DevComponents.DotNetBar.LabelX labelX4;
		private DevComponents.DotNetBar.LabelX labelX1;
		private DevComponents.DotNetBar.LabelX labelX2;
		private DevComponents.DotNetBar.PanelEx FieldsAvailablePanel;
		private DevComponents.DotNetBar.LabelX labelX6;
		private System.Windows.Forms.PictureBox pictureBox1;
		private DevComponents.DotNetBar.ButtonX btnGenerate;
		private System.Windows.Forms.TableLayoutPanel InputFieldTable;
		private DevComponents.DotNetBar.LabelX labelX3;
		private System.Windows.Forms.LinkLabel lnkLearnMoreStoredProcBuilder;
		private UserControls.TagTreeView TagsTreeView;
		private DevComponents.DotNetBar.LabelX labelX5;
		private System.Windows.Forms.TextBox txtDatabase;
		private DevComponents.DotNetBar.PanelEx InputFieldPanel;
		private System.Windows.Forms.TextBox txtTableName;
		private System.Windows.Forms.CheckBox chkTableTag;
		private DevComponents.DotNetBar.LabelX labelX8;
		private DevComponents.DotNetBar.LabelX labelX7;
		private DevComponents.DotNetBar.LabelX labelX9;
		private DevComponents.DotNetBar.BalloonTip balloonTipLearnMore;
		private System.Windows.Forms.ComboBox cmbProcedures;
		private DevComponents.DotNetBar.LabelX labelX10;
		private System.Windows.Forms.TextBox ConnectionStringTextBox;
		private System.Windows.Forms.Panel SQLWizardPanel;
		private System.Windows.Forms.Panel SQLSpecifyPanel;
		private System.Windows.Forms.ComboBox ConnectionMethodComboBox;
		private DevComponents.DotNetBar.LabelX labelX11;
		private DevComponents.DotNetBar.ButtonX ConnectButton;
	}
}
