using System.Windows.Forms;
using DevComponents.DotNetBar;
#if SLIDEGEN
using Lormevik.SlideGen.Dialogs;
#else
using Lormevik.DocGen.Dialogs;
#endif

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.Dialogs
#else
namespace Lormevik.DocGen.Office.Dialogs
#endif
{
    partial class CalculatedTagsDialog : DialogParent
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
            this.components = new System.ComponentModel.Container();
            this.CancelButton = new DevComponents.DotNetBar.ButtonX();
            this.OKButton = new DevComponents.DotNetBar.ButtonX();
            this.txtAggregateCalculationName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tabControlCalculations = new DevComponents.DotNetBar.TabControl();
            this.AggregatedTabControlPanel = new DevComponents.DotNetBar.TabControlPanel();
            this.panelTotalTag = new System.Windows.Forms.Panel();
            this.labelTableName = new System.Windows.Forms.Label();
            this.txtTableName = new System.Windows.Forms.TextBox();
            this.labelAggregatedFunction = new System.Windows.Forms.Label();
            this.comboBoxAggregatedFunction = new System.Windows.Forms.ComboBox();
            this.labelAggregateCalculationName = new System.Windows.Forms.Label();
            this.labelAggregatedFields = new System.Windows.Forms.Label();
            this.comboBoxAggregatedFields = new System.Windows.Forms.ComboBox();
            this.AggregatedTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.CustomTabControlPanel = new DevComponents.DotNetBar.TabControlPanel();
            this.panelCustom = new System.Windows.Forms.Panel();
            this.labelStringHint = new System.Windows.Forms.Label();
            this.labelNumericHint = new System.Windows.Forms.Label();
            this.pictureBoxAddField = new System.Windows.Forms.LinkLabel();
            this.richtxtCustomCalculations = new System.Windows.Forms.RichTextBox();
            this.groupBoxRegularExpression = new System.Windows.Forms.GroupBox();
            this.txtCustomCalculationMatch = new System.Windows.Forms.TextBox();
            this.chkReplace = new System.Windows.Forms.CheckBox();
            this.lblCustomCalculationRegEx = new System.Windows.Forms.Label();
            this.txtCustomCalculationReplace = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxDataType = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtCustomCalculationName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.CustomTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.TagPropertiesSideBar = new DevComponents.DotNetBar.SideBar();
            this.SideBarPanelGeneral = new DevComponents.DotNetBar.SideBarPanelItem();
            this.btnTotal = new DevComponents.DotNetBar.ButtonItem();
            this.btnCalculated = new DevComponents.DotNetBar.ButtonItem();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlCalculations)).BeginInit();
            this.tabControlCalculations.SuspendLayout();
            this.AggregatedTabControlPanel.SuspendLayout();
            this.panelTotalTag.SuspendLayout();
            this.CustomTabControlPanel.SuspendLayout();
            this.panelCustom.SuspendLayout();
            this.groupBoxRegularExpression.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.TagPropertiesSideBar);
            this.ContentPanel.Controls.Add(this.tabControlCalculations);
            this.ContentPanel.Size = new System.Drawing.Size(576, 352);
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.tabControlCalculations, 0);
            this.ContentPanel.Controls.SetChildIndex(this.TagPropertiesSideBar, 0);
            // 
            // HeaderPictureBox
            // 
#if SLIDEGEN
            this.HeaderPictureBox.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Tables_64;
#else
            this.HeaderPictureBox.Image = global::Lormevik.DocGen.Office.Properties.Resources.Tables_64;
#endif
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Size = new System.Drawing.Size(60, 18);
            this.HeaderLabel.Text = "New Tag";
            // 
            // panel5
            // 
            this.panel5.Location = new System.Drawing.Point(0, 360);
            this.panel5.Size = new System.Drawing.Size(586, 31);
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(418, 0);
            // 
            // CancelButton
            // 
            this.CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(87, 5);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 21);
            this.CancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.CancelButton.TabIndex = 4;
            this.CancelButton.Text = "Cancel";
            // 
            // OKButton
            // 
            this.OKButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.OKButton.Location = new System.Drawing.Point(6, 5);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 21);
            this.OKButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.OKButton.TabIndex = 3;
            this.OKButton.Text = "OK";            
            // 
            // BannerPictureBox
            // 
#if SLIDEGEN
            this.BannerPictureBox.BackgroundImage = global::Lormevik.SlideGen.Office.Properties.Resources.Ribbon57x395;
#else
            this.BannerPictureBox.BackgroundImage = global::Lormevik.DocGen.Office.Properties.Resources.Ribbon_57x395;
#endif
            this.BannerPictureBox.Location = new System.Drawing.Point(177, 0);
            this.BannerPictureBox.Size = new System.Drawing.Size(398, 57);
            // 
            // txtAggregateCalculationName
            // 
            this.txtAggregateCalculationName.Location = new System.Drawing.Point(130, 15);
            this.txtAggregateCalculationName.MaxLength = 20;
            this.txtAggregateCalculationName.Name = "txtAggregateCalculationName";
            this.txtAggregateCalculationName.Size = new System.Drawing.Size(250, 23);
            this.txtAggregateCalculationName.TabIndex = 71;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(60, 76);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 13);
            this.label3.TabIndex = 68;
            this.label3.Text = "Function :";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(80, 36);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 67;
            this.label4.Text = "Field :";
            // 
            // tabControlCalculations
            // 
            this.tabControlCalculations.BackColor = System.Drawing.SystemColors.Window;
            this.tabControlCalculations.CanReorderTabs = false;
            this.tabControlCalculations.Controls.Add(this.AggregatedTabControlPanel);
            this.tabControlCalculations.Controls.Add(this.CustomTabControlPanel);
            this.tabControlCalculations.Location = new System.Drawing.Point(99, 65);
            this.tabControlCalculations.Name = "tabControlCalculations";
            this.tabControlCalculations.SelectedTabFont = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold);
            this.tabControlCalculations.SelectedTabIndex = 1;
            this.tabControlCalculations.Size = new System.Drawing.Size(471, 280);
            this.tabControlCalculations.Style = DevComponents.DotNetBar.eTabStripStyle.RoundHeader;
            this.tabControlCalculations.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Bottom;
            this.tabControlCalculations.TabIndex = 78;
            this.tabControlCalculations.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControlCalculations.Tabs.Add(this.CustomTabItem);
            this.tabControlCalculations.Tabs.Add(this.AggregatedTabItem);
            this.tabControlCalculations.TabsVisible = false;
            this.tabControlCalculations.Text = "tabControl1";
            // 
            // AggregatedTabControlPanel
            // 
            this.AggregatedTabControlPanel.Controls.Add(this.panelTotalTag);
            this.AggregatedTabControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AggregatedTabControlPanel.Location = new System.Drawing.Point(0, 0);
            this.AggregatedTabControlPanel.Name = "AggregatedTabControlPanel";
            this.AggregatedTabControlPanel.Padding = new System.Windows.Forms.Padding(1);
            this.AggregatedTabControlPanel.Size = new System.Drawing.Size(471, 280);
            this.AggregatedTabControlPanel.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.AggregatedTabControlPanel.Style.BackColor2.Color = System.Drawing.Color.White;
            this.AggregatedTabControlPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.AggregatedTabControlPanel.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
            this.AggregatedTabControlPanel.Style.GradientAngle = 180;
            this.AggregatedTabControlPanel.TabIndex = 1;
            this.AggregatedTabControlPanel.TabItem = this.AggregatedTabItem;
            // 
            // panelTotalTag
            // 
            this.panelTotalTag.BackColor = System.Drawing.Color.White;
            this.panelTotalTag.Controls.Add(this.labelTableName);
            this.panelTotalTag.Controls.Add(this.txtTableName);
            this.panelTotalTag.Controls.Add(this.labelAggregatedFunction);
            this.panelTotalTag.Controls.Add(this.comboBoxAggregatedFunction);
            this.panelTotalTag.Controls.Add(this.labelAggregateCalculationName);
            this.panelTotalTag.Controls.Add(this.labelAggregatedFields);
            this.panelTotalTag.Controls.Add(this.comboBoxAggregatedFields);
            this.panelTotalTag.Controls.Add(this.txtAggregateCalculationName);
            this.panelTotalTag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTotalTag.Location = new System.Drawing.Point(1, 1);
            this.panelTotalTag.Name = "panelTotalTag";
            this.panelTotalTag.Size = new System.Drawing.Size(469, 278);
            this.panelTotalTag.TabIndex = 0;
            // 
            // labelTableName
            // 
            this.labelTableName.AutoSize = true;
            this.labelTableName.Location = new System.Drawing.Point(82, 66);
            this.labelTableName.Name = "labelTableName";
            this.labelTableName.Size = new System.Drawing.Size(42, 15);
            this.labelTableName.TabIndex = 76;
            this.labelTableName.Text = "Table :";
            // 
            // txtTableName
            // 
            this.txtTableName.Enabled = false;
            this.txtTableName.Location = new System.Drawing.Point(130, 63);
            this.txtTableName.MaxLength = 0;
            this.txtTableName.Name = "txtTableName";
            this.txtTableName.Size = new System.Drawing.Size(250, 23);
            this.txtTableName.TabIndex = 74;
            // 
            // labelAggregatedFunction
            // 
            this.labelAggregatedFunction.AutoSize = true;
            this.labelAggregatedFunction.Location = new System.Drawing.Point(64, 114);
            this.labelAggregatedFunction.Name = "labelAggregatedFunction";
            this.labelAggregatedFunction.Size = new System.Drawing.Size(60, 15);
            this.labelAggregatedFunction.TabIndex = 73;
            this.labelAggregatedFunction.Text = "Function :";
            // 
            // comboBoxAggregatedFunction
            // 
            this.comboBoxAggregatedFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAggregatedFunction.Enabled = false;
            this.comboBoxAggregatedFunction.FormattingEnabled = true;
            this.comboBoxAggregatedFunction.Location = new System.Drawing.Point(130, 111);
            this.comboBoxAggregatedFunction.Name = "comboBoxAggregatedFunction";
            this.comboBoxAggregatedFunction.Size = new System.Drawing.Size(250, 23);
            this.comboBoxAggregatedFunction.TabIndex = 72;
            this.comboBoxAggregatedFunction.SelectedIndexChanged += new System.EventHandler(this.comboBoxAggregatedFunction_SelectedIndexChanged);
            // 
            // labelAggregateCalculationName
            // 
            this.labelAggregateCalculationName.AutoSize = true;
            this.labelAggregateCalculationName.Location = new System.Drawing.Point(80, 18);
            this.labelAggregateCalculationName.Name = "labelAggregateCalculationName";
            this.labelAggregateCalculationName.Size = new System.Drawing.Size(44, 15);
            this.labelAggregateCalculationName.TabIndex = 69;
            this.labelAggregateCalculationName.Text = "Name :";
            // 
            // labelAggregatedFields
            // 
            this.labelAggregatedFields.AutoSize = true;
            this.labelAggregatedFields.Location = new System.Drawing.Point(84, 162);
            this.labelAggregatedFields.Name = "labelAggregatedFields";
            this.labelAggregatedFields.Size = new System.Drawing.Size(40, 15);
            this.labelAggregatedFields.TabIndex = 67;
            this.labelAggregatedFields.Text = "Field :";
            // 
            // comboBoxAggregatedFields
            // 
            this.comboBoxAggregatedFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAggregatedFields.Enabled = false;
            this.comboBoxAggregatedFields.FormattingEnabled = true;
            this.comboBoxAggregatedFields.Location = new System.Drawing.Point(130, 159);
            this.comboBoxAggregatedFields.Name = "comboBoxAggregatedFields";
            this.comboBoxAggregatedFields.Size = new System.Drawing.Size(250, 23);
            this.comboBoxAggregatedFields.TabIndex = 66;
            // 
            // AggregatedTabItem
            // 
            this.AggregatedTabItem.AttachedControl = this.AggregatedTabControlPanel;
            this.AggregatedTabItem.Name = "AggregatedTabItem";
            this.AggregatedTabItem.Text = "Aggregated";
            // 
            // CustomTabControlPanel
            // 
            this.CustomTabControlPanel.Controls.Add(this.panelCustom);
            this.CustomTabControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTabControlPanel.Location = new System.Drawing.Point(0, 0);
            this.CustomTabControlPanel.Name = "CustomTabControlPanel";
            this.CustomTabControlPanel.Padding = new System.Windows.Forms.Padding(1);
            this.CustomTabControlPanel.Size = new System.Drawing.Size(442, 280);
            this.CustomTabControlPanel.Style.BackColor1.Color = System.Drawing.Color.FromArgb(244, 242, 232);
            this.CustomTabControlPanel.Style.BackColor2.Color = System.Drawing.Color.White;
            this.CustomTabControlPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.CustomTabControlPanel.Style.BorderColor.Color = System.Drawing.Color.FromArgb(172, 168, 153);
            this.CustomTabControlPanel.Style.GradientAngle = 180;
            this.CustomTabControlPanel.TabIndex = 2;
            this.CustomTabControlPanel.TabItem = this.CustomTabItem;
            this.CustomTabControlPanel.Visible = false;
            // 
            // panelCustom
            // 
            this.panelCustom.BackColor = System.Drawing.Color.White;
            this.panelCustom.Controls.Add(this.labelStringHint);
            this.panelCustom.Controls.Add(this.labelNumericHint);
            this.panelCustom.Controls.Add(this.pictureBoxAddField);
            this.panelCustom.Controls.Add(this.richtxtCustomCalculations);
            this.panelCustom.Controls.Add(this.groupBoxRegularExpression);
            this.panelCustom.Controls.Add(this.label9);
            this.panelCustom.Controls.Add(this.comboBoxDataType);
            this.panelCustom.Controls.Add(this.label7);
            this.panelCustom.Controls.Add(this.txtCustomCalculationName);
            this.panelCustom.Controls.Add(this.label5);
            this.panelCustom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCustom.Location = new System.Drawing.Point(1, 1);
            this.panelCustom.Name = "panelCustom";
            this.panelCustom.Size = new System.Drawing.Size(440, 278);
            this.panelCustom.TabIndex = 1;
            // 
            // labelStringHint
            // 
            this.labelStringHint.AutoSize = true;
            this.labelStringHint.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.labelStringHint.Location = new System.Drawing.Point(132, 133);
            this.labelStringHint.Name = "labelStringHint";
            this.labelStringHint.Size = new System.Drawing.Size(222, 15);
            this.labelStringHint.TabIndex = 84;
            this.labelStringHint.Text = "Example: [Title] [FirstName] [LastName]";
            this.labelStringHint.Visible = false;
            // 
            // labelNumericHint
            // 
            this.labelNumericHint.AutoSize = true;
            this.labelNumericHint.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.labelNumericHint.Location = new System.Drawing.Point(132, 133);
            this.labelNumericHint.Name = "labelNumericHint";
            this.labelNumericHint.Size = new System.Drawing.Size(158, 15);
            this.labelNumericHint.TabIndex = 83;
            this.labelNumericHint.Text = "Allowed operators: + - * / ( )";
            this.labelNumericHint.Visible = false;
            // 
            // pictureBoxAddField
            // 
            this.pictureBoxAddField.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBoxAddField.LinkColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.pictureBoxAddField.Location = new System.Drawing.Point(381, 99);
            this.pictureBoxAddField.Name = "pictureBoxAddField";
            this.pictureBoxAddField.Size = new System.Drawing.Size(60, 22);
            this.pictureBoxAddField.TabIndex = 82;
            this.pictureBoxAddField.TabStop = true;
            this.pictureBoxAddField.Text = "Select Tag";
            this.pictureBoxAddField.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.pictureBoxAddField_Click);
            // 
            // richtxtCustomCalculations            
            this.richtxtCustomCalculations.Location = new System.Drawing.Point(130, 98);
            this.richtxtCustomCalculations.Multiline = false;
            this.richtxtCustomCalculations.Name = "richtxtCustomCalculations";
            this.richtxtCustomCalculations.Size = new System.Drawing.Size(248, 23);
            this.richtxtCustomCalculations.TabIndex = 53;
            this.richtxtCustomCalculations.Text = "";
            this.richtxtCustomCalculations.Click += new System.EventHandler(this.richtxtCustomCalculations_Click);
            this.richtxtCustomCalculations.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richtxtCustomCalculations_KeyDown);
            this.richtxtCustomCalculations.KeyUp += new System.Windows.Forms.KeyEventHandler(this.richtxtCustomCalculations_KeyUp);
            // 
            // groupBoxRegularExpression
            // 
            this.groupBoxRegularExpression.Controls.Add(this.txtCustomCalculationMatch);
            this.groupBoxRegularExpression.Controls.Add(this.chkReplace);
            this.groupBoxRegularExpression.Controls.Add(this.lblCustomCalculationRegEx);
            this.groupBoxRegularExpression.Controls.Add(this.txtCustomCalculationReplace);
            this.groupBoxRegularExpression.Location = new System.Drawing.Point(25, 159);
            this.groupBoxRegularExpression.Name = "groupBoxRegularExpression";
            this.groupBoxRegularExpression.Size = new System.Drawing.Size(398, 100);
            this.groupBoxRegularExpression.TabIndex = 81;
            this.groupBoxRegularExpression.TabStop = false;
            this.groupBoxRegularExpression.Text = "Regular Expression";
            this.groupBoxRegularExpression.Visible = false;
            // 
            // txtCustomCalculationMatch
            // 
            this.txtCustomCalculationMatch.Location = new System.Drawing.Point(105, 22);
            this.txtCustomCalculationMatch.Name = "txtCustomCalculationMatch";
            this.txtCustomCalculationMatch.Size = new System.Drawing.Size(250, 23);
            this.txtCustomCalculationMatch.TabIndex = 77;
            // 
            // chkReplace
            // 
            this.chkReplace.AutoSize = true;
            this.chkReplace.Location = new System.Drawing.Point(24, 64);
            this.chkReplace.Name = "chkReplace";
            this.chkReplace.Size = new System.Drawing.Size(75, 19);
            this.chkReplace.TabIndex = 80;
            this.chkReplace.Text = "Replace :";
            this.chkReplace.UseVisualStyleBackColor = true;
            this.chkReplace.CheckedChanged += new System.EventHandler(this.chkReplace_CheckedChanged);
            // 
            // lblCustomCalculationRegEx
            // 
            this.lblCustomCalculationRegEx.AutoSize = true;
            this.lblCustomCalculationRegEx.Location = new System.Drawing.Point(51, 25);
            this.lblCustomCalculationRegEx.Name = "lblCustomCalculationRegEx";
            this.lblCustomCalculationRegEx.Size = new System.Drawing.Size(48, 15);
            this.lblCustomCalculationRegEx.TabIndex = 76;
            this.lblCustomCalculationRegEx.Text = "Match :";
            // 
            // txtCustomCalculationReplace
            // 
            this.txtCustomCalculationReplace.Location = new System.Drawing.Point(105, 62);
            this.txtCustomCalculationReplace.Name = "txtCustomCalculationReplace";
            this.txtCustomCalculationReplace.Size = new System.Drawing.Size(250, 23);
            this.txtCustomCalculationReplace.TabIndex = 79;
            this.txtCustomCalculationReplace.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(58, 61);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(66, 15);
            this.label9.TabIndex = 75;
            this.label9.Text = "Data Type :";
            // 
            // comboBoxDataType
            // 
            this.comboBoxDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDataType.FormattingEnabled = true;
            this.comboBoxDataType.Location = new System.Drawing.Point(130, 54);
            this.comboBoxDataType.Name = "comboBoxDataType";
            this.comboBoxDataType.Size = new System.Drawing.Size(250, 23);
            this.comboBoxDataType.TabIndex = 74;
            this.comboBoxDataType.SelectedIndexChanged += new System.EventHandler(this.comboBoxDataType_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(80, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(44, 15);
            this.label7.TabIndex = 72;
            this.label7.Text = "Name :";
            // 
            // txtCustomCalculationName
            // 
            this.txtCustomCalculationName.Location = new System.Drawing.Point(130, 14);
            this.txtCustomCalculationName.MaxLength = 20;
            this.txtCustomCalculationName.Name = "txtCustomCalculationName";
            this.txtCustomCalculationName.Size = new System.Drawing.Size(250, 23);
            this.txtCustomCalculationName.TabIndex = 73;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(48, 102);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(76, 15);
            this.label5.TabIndex = 70;
            this.label5.Text = "Calculation :";
            // 
            // CustomTabItem
            // 
            this.CustomTabItem.AttachedControl = this.CustomTabControlPanel;
            this.CustomTabItem.Name = "CustomTabItem";
            this.CustomTabItem.Text = "Custom";
            // 
            // TagPropertiesSideBar
            // 
            this.TagPropertiesSideBar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.TagPropertiesSideBar.ExpandedPanel = this.SideBarPanelGeneral;
            this.TagPropertiesSideBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.TagPropertiesSideBar.Location = new System.Drawing.Point(5, 65);
            this.TagPropertiesSideBar.Name = "TagPropertiesSideBar";
            this.TagPropertiesSideBar.Panels.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.SideBarPanelGeneral});
            this.TagPropertiesSideBar.Size = new System.Drawing.Size(88, 260);
            this.TagPropertiesSideBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.TagPropertiesSideBar.TabIndex = 79;
            this.TagPropertiesSideBar.Text = "sideBarTagTypes";
            // 
            // SideBarPanelGeneral
            // 
            this.SideBarPanelGeneral.Name = "SideBarPanelGeneral";
            this.SideBarPanelGeneral.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnTotal,
            this.btnCalculated});
            this.SideBarPanelGeneral.Text = "Properties";
            // 
            // btnTotal
            // 
            this.btnTotal.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnTotal.ImagePosition = DevComponents.DotNetBar.eImagePosition.Bottom;
            this.btnTotal.Name = "btnTotal";
            this.btnTotal.Text = "Total";
            this.btnTotal.Click += new System.EventHandler(this.btnTotal_Click);
            // 
            // btnCalculated
            // 
            this.btnCalculated.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCalculated.ImagePosition = DevComponents.DotNetBar.eImagePosition.Bottom;
            this.btnCalculated.Name = "btnCalculated";
            this.btnCalculated.Text = "Calculated";
            this.btnCalculated.Click += new System.EventHandler(this.btnCalculated_Click);
            // 
            // CalculatedTagsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(586, 391);
            this.DoubleBuffered = true;
            this.Name = "CalculatedTagsDialog";
            this.Text = "New Tag";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlCalculations)).EndInit();
            this.tabControlCalculations.ResumeLayout(false);
            this.AggregatedTabControlPanel.ResumeLayout(false);
            this.panelTotalTag.ResumeLayout(false);
            this.panelTotalTag.PerformLayout();
            this.CustomTabControlPanel.ResumeLayout(false);
            this.panelCustom.ResumeLayout(false);
            this.panelCustom.PerformLayout();
            this.groupBoxRegularExpression.ResumeLayout(false);
            this.groupBoxRegularExpression.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ButtonX CancelButton;
        private ButtonX OKButton;
        private TextBox txtAggregateCalculationName;
        private Label label3;
        private Label label4;
        private DevComponents.DotNetBar.TabControl tabControlCalculations;
        private TabControlPanel AggregatedTabControlPanel;
        private Panel panelTotalTag;
        private Label labelAggregatedFields;
        private ComboBox comboBoxAggregatedFields;
        private TabItem AggregatedTabItem;
        private TabControlPanel CustomTabControlPanel;
        private Panel panelCustom;
        private RichTextBox richtxtCustomCalculations;
        private TabItem CustomTabItem;
        private Label label5;
        private Label labelAggregateCalculationName;
        private Label label7;
        private TextBox txtCustomCalculationName;
        private Label labelAggregatedFunction;
        private ComboBox comboBoxAggregatedFunction;
        private Label labelTableName;
        private TextBox txtTableName;
        private SideBar TagPropertiesSideBar;
        private SideBarPanelItem SideBarPanelGeneral;
        private ButtonItem btnTotal;
        private ButtonItem btnCalculated;
        private Label label9;
        private ComboBox comboBoxDataType;
        private Label lblCustomCalculationRegEx;
        private TextBox txtCustomCalculationMatch;
        private TextBox txtCustomCalculationReplace;
        private CheckBox chkReplace;
        private GroupBox groupBoxRegularExpression;
        private LinkLabel pictureBoxAddField;
        private Label labelStringHint;
        private Label labelNumericHint;
    }
}
