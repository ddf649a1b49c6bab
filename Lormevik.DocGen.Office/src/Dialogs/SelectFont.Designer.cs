namespace Lormevik.DocGen.Office.Dialogs
{
    partial class SelectFont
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectFont));
            this.checkBoxFont = new System.Windows.Forms.CheckBox();
            this.comboBoxFont = new System.Windows.Forms.ComboBox();
            this.checkBoxSize = new System.Windows.Forms.CheckBox();
            this.comboBoxSize = new System.Windows.Forms.ComboBox();
            this.checkBoxForeColour = new System.Windows.Forms.CheckBox();
            this.checkBoxUnderline = new System.Windows.Forms.CheckBox();
            this.checkBoxBold = new System.Windows.Forms.CheckBox();
            this.checkBoxBackColour = new System.Windows.Forms.CheckBox();
            this.checkBoxItalic = new System.Windows.Forms.CheckBox();
            this.radioButtonUnderlineAdd = new System.Windows.Forms.RadioButton();
            this.radioButtonUnderlineRemove = new System.Windows.Forms.RadioButton();
            this.panelUnderline = new System.Windows.Forms.Panel();
            this.panelBold = new System.Windows.Forms.Panel();
            this.radioButtonBoldRemove = new System.Windows.Forms.RadioButton();
            this.radioButtonBoldAdd = new System.Windows.Forms.RadioButton();
            this.panelItalic = new System.Windows.Forms.Panel();
            this.radioButtonItalicRemove = new System.Windows.Forms.RadioButton();
            this.radioButtonItalicAdd = new System.Windows.Forms.RadioButton();
            this.labelPreview = new System.Windows.Forms.Label();
            this.foreColourPickerButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.backColourPickerButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.SideBar = new DevComponents.DotNetBar.SideBar();
            this.sideBarPanelItem1 = new DevComponents.DotNetBar.SideBarPanelItem();
            this.FontButton = new DevComponents.DotNetBar.ButtonItem();
            this.ParagraphButton = new DevComponents.DotNetBar.ButtonItem();
            this.TabControlBuilders = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanelHeaders = new DevComponents.DotNetBar.TabControlPanel();
            this.panelHeaders = new System.Windows.Forms.Panel();
            this.LineSpacingPanel = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.LineSpacingComboBox = new System.Windows.Forms.ComboBox();
            this.PointsAfterUpDown = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.PointsBeforeUpDown = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.PageBreakPanel = new System.Windows.Forms.Panel();
            this.RemovePageBreakRadioButton = new System.Windows.Forms.RadioButton();
            this.AddPageBreakRadioButton = new System.Windows.Forms.RadioButton();
            this.LinesTogetherPanel = new System.Windows.Forms.Panel();
            this.RemoveKeepLinesRadioButton = new System.Windows.Forms.RadioButton();
            this.AddKeepLinesRadioButton = new System.Windows.Forms.RadioButton();
            this.WithNextPanel = new System.Windows.Forms.Panel();
            this.RemoveWithNextRadioButton = new System.Windows.Forms.RadioButton();
            this.AddWithNextRadioButton = new System.Windows.Forms.RadioButton();
            this.LineSpacingCheckBox = new System.Windows.Forms.CheckBox();
            this.PageBreakBeforeCheckBox = new System.Windows.Forms.CheckBox();
            this.KeepWithNextCheckBox = new System.Windows.Forms.CheckBox();
            this.KeepLinesTogetherCheckBox = new System.Windows.Forms.CheckBox();
            this.ParagraphTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelColumns = new DevComponents.DotNetBar.TabControlPanel();
            this.panelColumns = new System.Windows.Forms.Panel();
            this.FontTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            this.panelUnderline.SuspendLayout();
            this.panelBold.SuspendLayout();
            this.panelItalic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TabControlBuilders)).BeginInit();
            this.TabControlBuilders.SuspendLayout();
            this.tabControlPanelHeaders.SuspendLayout();
            this.panelHeaders.SuspendLayout();
            this.LineSpacingPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PointsAfterUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointsBeforeUpDown)).BeginInit();
            this.PageBreakPanel.SuspendLayout();
            this.LinesTogetherPanel.SuspendLayout();
            this.WithNextPanel.SuspendLayout();
            this.tabControlPanelColumns.SuspendLayout();
            this.panelColumns.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.SideBar);
            this.ContentPanel.Controls.Add(this.TabControlBuilders);
            this.ContentPanel.Size = new System.Drawing.Size(632, 437);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.TabControlBuilders, 0);
            this.ContentPanel.Controls.SetChildIndex(this.SideBar, 0);
            // 
            // HeaderPictureBox
            // 
            this.HeaderPictureBox.Image = global::Lormevik.DocGen.Office.Properties.Resources.Select_Font_64;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Size = new System.Drawing.Size(101, 18);
            this.HeaderLabel.Text = "Configure style";
            // 
            // panel5
            // 
            this.panel5.Location = new System.Drawing.Point(0, 447);
            this.panel5.Size = new System.Drawing.Size(642, 31);
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(462, 0);
            // 
            // BannerPictureBox
            // 
            this.BannerPictureBox.Location = new System.Drawing.Point(430, 4);
            this.BannerPictureBox.Size = new System.Drawing.Size(18, 21);
            // 
            // checkBoxFont
            // 
            this.checkBoxFont.AutoSize = true;
            this.checkBoxFont.Location = new System.Drawing.Point(16, 20);
            this.checkBoxFont.Name = "checkBoxFont";
            this.checkBoxFont.Size = new System.Drawing.Size(50, 19);
            this.checkBoxFont.TabIndex = 34;
            this.checkBoxFont.Text = "Font";
            this.checkBoxFont.UseVisualStyleBackColor = true;
            this.checkBoxFont.CheckedChanged += new System.EventHandler(this.checkBoxFont_CheckedChanged);
            // 
            // comboBoxFont
            // 
            this.comboBoxFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFont.Enabled = false;
            this.comboBoxFont.FormattingEnabled = true;
            this.comboBoxFont.Location = new System.Drawing.Point(122, 18);
            this.comboBoxFont.Name = "comboBoxFont";
            this.comboBoxFont.Size = new System.Drawing.Size(259, 23);
            this.comboBoxFont.TabIndex = 60;
            this.comboBoxFont.SelectedValueChanged += new System.EventHandler(this.comboBoxFont_SelectedValueChanged);
            // 
            // checkBoxSize
            // 
            this.checkBoxSize.AutoSize = true;
            this.checkBoxSize.Location = new System.Drawing.Point(16, 62);
            this.checkBoxSize.Name = "checkBoxSize";
            this.checkBoxSize.Size = new System.Drawing.Size(47, 19);
            this.checkBoxSize.TabIndex = 63;
            this.checkBoxSize.Text = "Size";
            this.checkBoxSize.UseVisualStyleBackColor = true;
            this.checkBoxSize.CheckedChanged += new System.EventHandler(this.checkBoxSize_CheckedChanged);
            // 
            // comboBoxSize
            // 
            this.comboBoxSize.Enabled = false;
            this.comboBoxSize.FormattingEnabled = true;
            this.comboBoxSize.Items.AddRange(new object[] {
            "8",
            "9",
            "10",
            "11",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "24",
            "26",
            "28",
            "36",
            "48",
            "72"});
            this.comboBoxSize.Location = new System.Drawing.Point(122, 58);
            this.comboBoxSize.Name = "comboBoxSize";
            this.comboBoxSize.Size = new System.Drawing.Size(259, 23);
            this.comboBoxSize.TabIndex = 64;
            this.comboBoxSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxSize_SelectedIndexChanged);
            this.comboBoxSize.TextChanged += new System.EventHandler(this.comboBoxSize_TextChanged);
            // 
            // checkBoxForeColour
            // 
            this.checkBoxForeColour.AutoSize = true;
            this.checkBoxForeColour.Location = new System.Drawing.Point(16, 104);
            this.checkBoxForeColour.Name = "checkBoxForeColour";
            this.checkBoxForeColour.Size = new System.Drawing.Size(90, 19);
            this.checkBoxForeColour.TabIndex = 65;
            this.checkBoxForeColour.Text = "Fore Colour";
            this.checkBoxForeColour.UseVisualStyleBackColor = true;
            this.checkBoxForeColour.CheckedChanged += new System.EventHandler(this.checkBoxForeColour_CheckedChanged);
            // 
            // checkBoxUnderline
            // 
            this.checkBoxUnderline.AutoSize = true;
            this.checkBoxUnderline.Location = new System.Drawing.Point(16, 146);
            this.checkBoxUnderline.Name = "checkBoxUnderline";
            this.checkBoxUnderline.Size = new System.Drawing.Size(80, 19);
            this.checkBoxUnderline.TabIndex = 68;
            this.checkBoxUnderline.Text = "Underline";
            this.checkBoxUnderline.UseVisualStyleBackColor = true;
            this.checkBoxUnderline.CheckedChanged += new System.EventHandler(this.checkBoxUnderline_CheckedChanged);
            // 
            // checkBoxBold
            // 
            this.checkBoxBold.AutoSize = true;
            this.checkBoxBold.Location = new System.Drawing.Point(16, 188);
            this.checkBoxBold.Name = "checkBoxBold";
            this.checkBoxBold.Size = new System.Drawing.Size(51, 19);
            this.checkBoxBold.TabIndex = 68;
            this.checkBoxBold.Text = "Bold";
            this.checkBoxBold.UseVisualStyleBackColor = true;
            this.checkBoxBold.CheckedChanged += new System.EventHandler(this.checkBoxBold_CheckedChanged);
            // 
            // checkBoxBackColour
            // 
            this.checkBoxBackColour.AutoSize = true;
            this.checkBoxBackColour.Location = new System.Drawing.Point(171, 104);
            this.checkBoxBackColour.Name = "checkBoxBackColour";
            this.checkBoxBackColour.Size = new System.Drawing.Size(92, 19);
            this.checkBoxBackColour.TabIndex = 70;
            this.checkBoxBackColour.Text = "Back Colour";
            this.checkBoxBackColour.UseVisualStyleBackColor = true;
            this.checkBoxBackColour.CheckedChanged += new System.EventHandler(this.checkBoxBackColour_CheckedChanged);
            // 
            // checkBoxItalic
            // 
            this.checkBoxItalic.AutoSize = true;
            this.checkBoxItalic.Location = new System.Drawing.Point(16, 230);
            this.checkBoxItalic.Name = "checkBoxItalic";
            this.checkBoxItalic.Size = new System.Drawing.Size(55, 19);
            this.checkBoxItalic.TabIndex = 69;
            this.checkBoxItalic.Text = "Italic";
            this.checkBoxItalic.UseVisualStyleBackColor = true;
            this.checkBoxItalic.CheckedChanged += new System.EventHandler(this.checkBoxItalic_CheckedChanged);
            // 
            // radioButtonUnderlineAdd
            // 
            this.radioButtonUnderlineAdd.AutoSize = true;
            this.radioButtonUnderlineAdd.Checked = true;
            this.radioButtonUnderlineAdd.Location = new System.Drawing.Point(3, 3);
            this.radioButtonUnderlineAdd.Name = "radioButtonUnderlineAdd";
            this.radioButtonUnderlineAdd.Size = new System.Drawing.Size(46, 19);
            this.radioButtonUnderlineAdd.TabIndex = 71;
            this.radioButtonUnderlineAdd.TabStop = true;
            this.radioButtonUnderlineAdd.Text = "Add";
            this.radioButtonUnderlineAdd.UseVisualStyleBackColor = true;
            this.radioButtonUnderlineAdd.CheckedChanged += new System.EventHandler(this.radioButtonUnderlineAdd_CheckedChanged);
            // 
            // radioButtonUnderlineRemove
            // 
            this.radioButtonUnderlineRemove.AutoSize = true;
            this.radioButtonUnderlineRemove.Location = new System.Drawing.Point(67, 3);
            this.radioButtonUnderlineRemove.Name = "radioButtonUnderlineRemove";
            this.radioButtonUnderlineRemove.Size = new System.Drawing.Size(67, 19);
            this.radioButtonUnderlineRemove.TabIndex = 72;
            this.radioButtonUnderlineRemove.Text = "Remove";
            this.radioButtonUnderlineRemove.UseVisualStyleBackColor = true;
            // 
            // panelUnderline
            // 
            this.panelUnderline.Controls.Add(this.radioButtonUnderlineRemove);
            this.panelUnderline.Controls.Add(this.radioButtonUnderlineAdd);
            this.panelUnderline.Enabled = false;
            this.panelUnderline.Location = new System.Drawing.Point(122, 139);
            this.panelUnderline.Name = "panelUnderline";
            this.panelUnderline.Size = new System.Drawing.Size(140, 26);
            this.panelUnderline.TabIndex = 73;
            // 
            // panelBold
            // 
            this.panelBold.Controls.Add(this.radioButtonBoldRemove);
            this.panelBold.Controls.Add(this.radioButtonBoldAdd);
            this.panelBold.Enabled = false;
            this.panelBold.Location = new System.Drawing.Point(122, 181);
            this.panelBold.Name = "panelBold";
            this.panelBold.Size = new System.Drawing.Size(140, 26);
            this.panelBold.TabIndex = 74;
            // 
            // radioButtonBoldRemove
            // 
            this.radioButtonBoldRemove.AutoSize = true;
            this.radioButtonBoldRemove.Location = new System.Drawing.Point(67, 3);
            this.radioButtonBoldRemove.Name = "radioButtonBoldRemove";
            this.radioButtonBoldRemove.Size = new System.Drawing.Size(67, 19);
            this.radioButtonBoldRemove.TabIndex = 72;
            this.radioButtonBoldRemove.Text = "Remove";
            this.radioButtonBoldRemove.UseVisualStyleBackColor = true;
            // 
            // radioButtonBoldAdd
            // 
            this.radioButtonBoldAdd.AutoSize = true;
            this.radioButtonBoldAdd.Checked = true;
            this.radioButtonBoldAdd.Location = new System.Drawing.Point(3, 3);
            this.radioButtonBoldAdd.Name = "radioButtonBoldAdd";
            this.radioButtonBoldAdd.Size = new System.Drawing.Size(46, 19);
            this.radioButtonBoldAdd.TabIndex = 71;
            this.radioButtonBoldAdd.TabStop = true;
            this.radioButtonBoldAdd.Text = "Add";
            this.radioButtonBoldAdd.UseVisualStyleBackColor = true;
            this.radioButtonBoldAdd.CheckedChanged += new System.EventHandler(this.radioButtonBoldAdd_CheckedChanged);
            // 
            // panelItalic
            // 
            this.panelItalic.Controls.Add(this.radioButtonItalicRemove);
            this.panelItalic.Controls.Add(this.radioButtonItalicAdd);
            this.panelItalic.Enabled = false;
            this.panelItalic.Location = new System.Drawing.Point(122, 223);
            this.panelItalic.Name = "panelItalic";
            this.panelItalic.Size = new System.Drawing.Size(140, 26);
            this.panelItalic.TabIndex = 74;
            // 
            // radioButtonItalicRemove
            // 
            this.radioButtonItalicRemove.AutoSize = true;
            this.radioButtonItalicRemove.Location = new System.Drawing.Point(67, 3);
            this.radioButtonItalicRemove.Name = "radioButtonItalicRemove";
            this.radioButtonItalicRemove.Size = new System.Drawing.Size(67, 19);
            this.radioButtonItalicRemove.TabIndex = 72;
            this.radioButtonItalicRemove.Text = "Remove";
            this.radioButtonItalicRemove.UseVisualStyleBackColor = true;
            // 
            // radioButtonItalicAdd
            // 
            this.radioButtonItalicAdd.AutoSize = true;
            this.radioButtonItalicAdd.Checked = true;
            this.radioButtonItalicAdd.Location = new System.Drawing.Point(3, 3);
            this.radioButtonItalicAdd.Name = "radioButtonItalicAdd";
            this.radioButtonItalicAdd.Size = new System.Drawing.Size(46, 19);
            this.radioButtonItalicAdd.TabIndex = 71;
            this.radioButtonItalicAdd.TabStop = true;
            this.radioButtonItalicAdd.Text = "Add";
            this.radioButtonItalicAdd.UseVisualStyleBackColor = true;
            this.radioButtonItalicAdd.CheckedChanged += new System.EventHandler(this.radioButtonItalicAdd_CheckedChanged);
            // 
            // labelPreview
            // 
            this.labelPreview.AutoSize = true;
            this.labelPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelPreview.Location = new System.Drawing.Point(119, 269);
            this.labelPreview.Name = "labelPreview";
            this.labelPreview.Size = new System.Drawing.Size(52, 17);
            this.labelPreview.TabIndex = 76;
            this.labelPreview.Text = "Preview";
            // 
            // foreColourPickerButton
            // 
            this.foreColourPickerButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.foreColourPickerButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.foreColourPickerButton.Enabled = false;
            this.foreColourPickerButton.Image = ((System.Drawing.Image)(resources.GetObject("foreColourPickerButton.Image")));
            this.foreColourPickerButton.Location = new System.Drawing.Point(122, 100);
            this.foreColourPickerButton.Name = "foreColourPickerButton";
            this.foreColourPickerButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.foreColourPickerButton.Size = new System.Drawing.Size(37, 23);
            this.foreColourPickerButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.foreColourPickerButton.TabIndex = 77;
            this.foreColourPickerButton.SelectedColorChanged += new System.EventHandler(this.foreColourPickerButton_SelectedColorChanged);
            // 
            // backColourPickerButton
            // 
            this.backColourPickerButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.backColourPickerButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.backColourPickerButton.Enabled = false;
            this.backColourPickerButton.Image = ((System.Drawing.Image)(resources.GetObject("backColourPickerButton.Image")));
            this.backColourPickerButton.Location = new System.Drawing.Point(269, 100);
            this.backColourPickerButton.Name = "backColourPickerButton";
            this.backColourPickerButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.backColourPickerButton.Size = new System.Drawing.Size(37, 23);
            this.backColourPickerButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.backColourPickerButton.TabIndex = 78;
            this.backColourPickerButton.SelectedColorChanged += new System.EventHandler(this.backColourPickerButton_SelectedColorChanged);
            // 
            // SideBar
            // 
            this.SideBar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.SideBar.ExpandedPanel = this.sideBarPanelItem1;
            this.SideBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.SideBar.Location = new System.Drawing.Point(6, 65);
            this.SideBar.Name = "SideBar";
            this.SideBar.Panels.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.sideBarPanelItem1});
            this.SideBar.Size = new System.Drawing.Size(129, 358);
            this.SideBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.SideBar.TabIndex = 80;
            this.SideBar.Text = "sideBar1";
            // 
            // sideBarPanelItem1
            // 
            this.sideBarPanelItem1.Name = "sideBarPanelItem1";
            this.sideBarPanelItem1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.FontButton,
            this.ParagraphButton});
            this.sideBarPanelItem1.Text = "Properties";
            // 
            // FontButton
            // 
            this.FontButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.FontButton.Checked = true;
            this.FontButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.FontButton.Name = "FontButton";
            this.FontButton.Tag = "FontTabItem";
            this.FontButton.Text = "Font";
            this.FontButton.Click += new System.EventHandler(this.SidebarButton_Click);
            // 
            // ParagraphButton
            // 
            this.ParagraphButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ParagraphButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ParagraphButton.Name = "ParagraphButton";
            this.ParagraphButton.Tag = "ParagraphTabItem";
            this.ParagraphButton.Text = "Paragraph";
            this.ParagraphButton.Click += new System.EventHandler(this.SidebarButton_Click);
            // 
            // TabControlBuilders
            // 
            this.TabControlBuilders.BackColor = System.Drawing.Color.White;
            this.TabControlBuilders.CanReorderTabs = false;
            this.TabControlBuilders.ColorScheme.TabBackground = System.Drawing.Color.White;
            this.TabControlBuilders.ColorScheme.TabBackground2 = System.Drawing.Color.White;
            this.TabControlBuilders.Controls.Add(this.tabControlPanelColumns);
            this.TabControlBuilders.Controls.Add(this.tabControlPanelHeaders);
            this.TabControlBuilders.Location = new System.Drawing.Point(140, 66);
            this.TabControlBuilders.Name = "TabControlBuilders";
            this.TabControlBuilders.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.TabControlBuilders.SelectedTabIndex = 0;
            this.TabControlBuilders.Size = new System.Drawing.Size(474, 358);
            this.TabControlBuilders.Style = DevComponents.DotNetBar.eTabStripStyle.VS2005Document;
            this.TabControlBuilders.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Right;
            this.TabControlBuilders.TabIndex = 79;
            this.TabControlBuilders.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.TabControlBuilders.Tabs.Add(this.FontTabItem);
            this.TabControlBuilders.Tabs.Add(this.ParagraphTabItem);
            this.TabControlBuilders.TabsVisible = false;
            this.TabControlBuilders.Text = "tabControl";
            // 
            // tabControlPanelHeaders
            // 
            this.tabControlPanelHeaders.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.tabControlPanelHeaders.Controls.Add(this.panelHeaders);
            this.tabControlPanelHeaders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanelHeaders.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanelHeaders.Name = "tabControlPanelHeaders";
            this.tabControlPanelHeaders.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanelHeaders.Size = new System.Drawing.Size(445, 358);
            this.tabControlPanelHeaders.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
            this.tabControlPanelHeaders.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanelHeaders.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelHeaders.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
            this.tabControlPanelHeaders.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanelHeaders.Style.GradientAngle = 180;
            this.tabControlPanelHeaders.TabIndex = 1;
            this.tabControlPanelHeaders.TabItem = this.ParagraphTabItem;
            // 
            // panelHeaders
            // 
            this.panelHeaders.BackColor = System.Drawing.Color.White;
            this.panelHeaders.Controls.Add(this.LineSpacingPanel);
            this.panelHeaders.Controls.Add(this.PageBreakPanel);
            this.panelHeaders.Controls.Add(this.LinesTogetherPanel);
            this.panelHeaders.Controls.Add(this.WithNextPanel);
            this.panelHeaders.Controls.Add(this.LineSpacingCheckBox);
            this.panelHeaders.Controls.Add(this.PageBreakBeforeCheckBox);
            this.panelHeaders.Controls.Add(this.KeepWithNextCheckBox);
            this.panelHeaders.Controls.Add(this.KeepLinesTogetherCheckBox);
            this.panelHeaders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelHeaders.Location = new System.Drawing.Point(1, 1);
            this.panelHeaders.Name = "panelHeaders";
            this.panelHeaders.Size = new System.Drawing.Size(443, 356);
            this.panelHeaders.TabIndex = 42;
            // 
            // LineSpacingPanel
            // 
            this.LineSpacingPanel.Controls.Add(this.label4);
            this.LineSpacingPanel.Controls.Add(this.label3);
            this.LineSpacingPanel.Controls.Add(this.LineSpacingComboBox);
            this.LineSpacingPanel.Controls.Add(this.PointsAfterUpDown);
            this.LineSpacingPanel.Controls.Add(this.label2);
            this.LineSpacingPanel.Controls.Add(this.PointsBeforeUpDown);
            this.LineSpacingPanel.Controls.Add(this.label5);
            this.LineSpacingPanel.Enabled = false;
            this.LineSpacingPanel.Location = new System.Drawing.Point(166, 14);
            this.LineSpacingPanel.Name = "LineSpacingPanel";
            this.LineSpacingPanel.Size = new System.Drawing.Size(274, 110);
            this.LineSpacingPanel.TabIndex = 81;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(119, 86);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(18, 15);
            this.label4.TabIndex = 82;
            this.label4.Text = "pt";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(119, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(18, 15);
            this.label3.TabIndex = 81;
            this.label3.Text = "pt";
            // 
            // LineSpacingComboBox
            // 
            this.LineSpacingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LineSpacingComboBox.FormattingEnabled = true;
            this.LineSpacingComboBox.Location = new System.Drawing.Point(3, 2);
            this.LineSpacingComboBox.Name = "LineSpacingComboBox";
            this.LineSpacingComboBox.Size = new System.Drawing.Size(259, 23);
            this.LineSpacingComboBox.TabIndex = 68;
            // 
            // PointsAfterUpDown
            // 
            this.PointsAfterUpDown.Location = new System.Drawing.Point(50, 78);
            this.PointsAfterUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.PointsAfterUpDown.Name = "PointsAfterUpDown";
            this.PointsAfterUpDown.Size = new System.Drawing.Size(66, 23);
            this.PointsAfterUpDown.TabIndex = 80;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(1, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 15);
            this.label2.TabIndex = 77;
            this.label2.Text = "Before:";
            // 
            // PointsBeforeUpDown
            // 
            this.PointsBeforeUpDown.Location = new System.Drawing.Point(50, 44);
            this.PointsBeforeUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.PointsBeforeUpDown.Name = "PointsBeforeUpDown";
            this.PointsBeforeUpDown.Size = new System.Drawing.Size(66, 23);
            this.PointsBeforeUpDown.TabIndex = 79;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(1, 83);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(36, 15);
            this.label5.TabIndex = 78;
            this.label5.Text = "After:";
            // 
            // PageBreakPanel
            // 
            this.PageBreakPanel.Controls.Add(this.RemovePageBreakRadioButton);
            this.PageBreakPanel.Controls.Add(this.AddPageBreakRadioButton);
            this.PageBreakPanel.Enabled = false;
            this.PageBreakPanel.Location = new System.Drawing.Point(165, 229);
            this.PageBreakPanel.Name = "PageBreakPanel";
            this.PageBreakPanel.Size = new System.Drawing.Size(140, 26);
            this.PageBreakPanel.TabIndex = 76;
            // 
            // RemovePageBreakRadioButton
            // 
            this.RemovePageBreakRadioButton.AutoSize = true;
            this.RemovePageBreakRadioButton.Location = new System.Drawing.Point(67, 3);
            this.RemovePageBreakRadioButton.Name = "RemovePageBreakRadioButton";
            this.RemovePageBreakRadioButton.Size = new System.Drawing.Size(67, 19);
            this.RemovePageBreakRadioButton.TabIndex = 72;
            this.RemovePageBreakRadioButton.Text = "Remove";
            this.RemovePageBreakRadioButton.UseVisualStyleBackColor = true;
            // 
            // AddPageBreakRadioButton
            // 
            this.AddPageBreakRadioButton.AutoSize = true;
            this.AddPageBreakRadioButton.Checked = true;
            this.AddPageBreakRadioButton.Location = new System.Drawing.Point(3, 3);
            this.AddPageBreakRadioButton.Name = "AddPageBreakRadioButton";
            this.AddPageBreakRadioButton.Size = new System.Drawing.Size(46, 19);
            this.AddPageBreakRadioButton.TabIndex = 71;
            this.AddPageBreakRadioButton.TabStop = true;
            this.AddPageBreakRadioButton.Text = "Add";
            this.AddPageBreakRadioButton.UseVisualStyleBackColor = true;
            // 
            // LinesTogetherPanel
            // 
            this.LinesTogetherPanel.Controls.Add(this.RemoveKeepLinesRadioButton);
            this.LinesTogetherPanel.Controls.Add(this.AddKeepLinesRadioButton);
            this.LinesTogetherPanel.Enabled = false;
            this.LinesTogetherPanel.Location = new System.Drawing.Point(165, 187);
            this.LinesTogetherPanel.Name = "LinesTogetherPanel";
            this.LinesTogetherPanel.Size = new System.Drawing.Size(140, 26);
            this.LinesTogetherPanel.TabIndex = 75;
            // 
            // RemoveKeepLinesRadioButton
            // 
            this.RemoveKeepLinesRadioButton.AutoSize = true;
            this.RemoveKeepLinesRadioButton.Location = new System.Drawing.Point(67, 3);
            this.RemoveKeepLinesRadioButton.Name = "RemoveKeepLinesRadioButton";
            this.RemoveKeepLinesRadioButton.Size = new System.Drawing.Size(67, 19);
            this.RemoveKeepLinesRadioButton.TabIndex = 72;
            this.RemoveKeepLinesRadioButton.Text = "Remove";
            this.RemoveKeepLinesRadioButton.UseVisualStyleBackColor = true;
            // 
            // AddKeepLinesRadioButton
            // 
            this.AddKeepLinesRadioButton.AutoSize = true;
            this.AddKeepLinesRadioButton.Checked = true;
            this.AddKeepLinesRadioButton.Location = new System.Drawing.Point(3, 3);
            this.AddKeepLinesRadioButton.Name = "AddKeepLinesRadioButton";
            this.AddKeepLinesRadioButton.Size = new System.Drawing.Size(46, 19);
            this.AddKeepLinesRadioButton.TabIndex = 71;
            this.AddKeepLinesRadioButton.TabStop = true;
            this.AddKeepLinesRadioButton.Text = "Add";
            this.AddKeepLinesRadioButton.UseVisualStyleBackColor = true;
            // 
            // WithNextPanel
            // 
            this.WithNextPanel.Controls.Add(this.RemoveWithNextRadioButton);
            this.WithNextPanel.Controls.Add(this.AddWithNextRadioButton);
            this.WithNextPanel.Enabled = false;
            this.WithNextPanel.Location = new System.Drawing.Point(166, 145);
            this.WithNextPanel.Name = "WithNextPanel";
            this.WithNextPanel.Size = new System.Drawing.Size(140, 26);
            this.WithNextPanel.TabIndex = 74;
            // 
            // RemoveWithNextRadioButton
            // 
            this.RemoveWithNextRadioButton.AutoSize = true;
            this.RemoveWithNextRadioButton.Location = new System.Drawing.Point(67, 3);
            this.RemoveWithNextRadioButton.Name = "RemoveWithNextRadioButton";
            this.RemoveWithNextRadioButton.Size = new System.Drawing.Size(67, 19);
            this.RemoveWithNextRadioButton.TabIndex = 72;
            this.RemoveWithNextRadioButton.Text = "Remove";
            this.RemoveWithNextRadioButton.UseVisualStyleBackColor = true;
            // 
            // AddWithNextRadioButton
            // 
            this.AddWithNextRadioButton.AutoSize = true;
            this.AddWithNextRadioButton.Checked = true;
            this.AddWithNextRadioButton.Location = new System.Drawing.Point(3, 3);
            this.AddWithNextRadioButton.Name = "AddWithNextRadioButton";
            this.AddWithNextRadioButton.Size = new System.Drawing.Size(46, 19);
            this.AddWithNextRadioButton.TabIndex = 71;
            this.AddWithNextRadioButton.TabStop = true;
            this.AddWithNextRadioButton.Text = "Add";
            this.AddWithNextRadioButton.UseVisualStyleBackColor = true;
            // 
            // LineSpacingCheckBox
            // 
            this.LineSpacingCheckBox.AutoSize = true;
            this.LineSpacingCheckBox.Location = new System.Drawing.Point(20, 18);
            this.LineSpacingCheckBox.Name = "LineSpacingCheckBox";
            this.LineSpacingCheckBox.Size = new System.Drawing.Size(94, 19);
            this.LineSpacingCheckBox.TabIndex = 69;
            this.LineSpacingCheckBox.Text = "Line spacing";
            this.LineSpacingCheckBox.UseVisualStyleBackColor = true;
            this.LineSpacingCheckBox.CheckedChanged += new System.EventHandler(this.LineSpacingCheckBox_CheckedChanged);
            // 
            // PageBreakBeforeCheckBox
            // 
            this.PageBreakBeforeCheckBox.AutoSize = true;
            this.PageBreakBeforeCheckBox.Location = new System.Drawing.Point(19, 236);
            this.PageBreakBeforeCheckBox.Name = "PageBreakBeforeCheckBox";
            this.PageBreakBeforeCheckBox.Size = new System.Drawing.Size(124, 19);
            this.PageBreakBeforeCheckBox.TabIndex = 66;
            this.PageBreakBeforeCheckBox.Text = "Page break before";
            this.PageBreakBeforeCheckBox.UseVisualStyleBackColor = true;
            this.PageBreakBeforeCheckBox.CheckedChanged += new System.EventHandler(this.PageBreakBeforeCheckBox_CheckedChanged);
            // 
            // KeepWithNextCheckBox
            // 
            this.KeepWithNextCheckBox.AutoSize = true;
            this.KeepWithNextCheckBox.Location = new System.Drawing.Point(19, 152);
            this.KeepWithNextCheckBox.Name = "KeepWithNextCheckBox";
            this.KeepWithNextCheckBox.Size = new System.Drawing.Size(105, 19);
            this.KeepWithNextCheckBox.TabIndex = 64;
            this.KeepWithNextCheckBox.Text = "Keep with next";
            this.KeepWithNextCheckBox.UseVisualStyleBackColor = true;
            this.KeepWithNextCheckBox.CheckedChanged += new System.EventHandler(this.KeepWithNextCheckBox_CheckedChanged);
            // 
            // KeepLinesTogetherCheckBox
            // 
            this.KeepLinesTogetherCheckBox.AutoSize = true;
            this.KeepLinesTogetherCheckBox.Location = new System.Drawing.Point(19, 194);
            this.KeepLinesTogetherCheckBox.Name = "KeepLinesTogetherCheckBox";
            this.KeepLinesTogetherCheckBox.Size = new System.Drawing.Size(130, 19);
            this.KeepLinesTogetherCheckBox.TabIndex = 65;
            this.KeepLinesTogetherCheckBox.Text = "Keep lines together";
            this.KeepLinesTogetherCheckBox.UseVisualStyleBackColor = true;
            this.KeepLinesTogetherCheckBox.CheckedChanged += new System.EventHandler(this.KeepLinesTogetherCheckBox_CheckedChanged);
            // 
            // ParagraphTabItem
            // 
            this.ParagraphTabItem.AttachedControl = this.tabControlPanelHeaders;
            this.ParagraphTabItem.Name = "ParagraphTabItem";
            this.ParagraphTabItem.Text = "Paragraph";
            // 
            // tabControlPanelColumns
            // 
            this.tabControlPanelColumns.Controls.Add(this.panelColumns);
            this.tabControlPanelColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanelColumns.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanelColumns.Name = "tabControlPanelColumns";
            this.tabControlPanelColumns.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanelColumns.Size = new System.Drawing.Size(445, 358);
            this.tabControlPanelColumns.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
            this.tabControlPanelColumns.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanelColumns.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelColumns.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
            this.tabControlPanelColumns.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanelColumns.Style.GradientAngle = 180;
            this.tabControlPanelColumns.TabIndex = 2;
            this.tabControlPanelColumns.TabItem = this.FontTabItem;
            // 
            // panelColumns
            // 
            this.panelColumns.BackColor = System.Drawing.Color.White;
            this.panelColumns.Controls.Add(this.comboBoxFont);
            this.panelColumns.Controls.Add(this.checkBoxFont);
            this.panelColumns.Controls.Add(this.backColourPickerButton);
            this.panelColumns.Controls.Add(this.checkBoxSize);
            this.panelColumns.Controls.Add(this.foreColourPickerButton);
            this.panelColumns.Controls.Add(this.comboBoxSize);
            this.panelColumns.Controls.Add(this.labelPreview);
            this.panelColumns.Controls.Add(this.checkBoxForeColour);
            this.panelColumns.Controls.Add(this.panelItalic);
            this.panelColumns.Controls.Add(this.checkBoxUnderline);
            this.panelColumns.Controls.Add(this.panelBold);
            this.panelColumns.Controls.Add(this.checkBoxBold);
            this.panelColumns.Controls.Add(this.panelUnderline);
            this.panelColumns.Controls.Add(this.checkBoxBackColour);
            this.panelColumns.Controls.Add(this.checkBoxItalic);
            this.panelColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelColumns.Location = new System.Drawing.Point(1, 1);
            this.panelColumns.Name = "panelColumns";
            this.panelColumns.Size = new System.Drawing.Size(443, 356);
            this.panelColumns.TabIndex = 41;
            // 
            // FontTabItem
            // 
            this.FontTabItem.AttachedControl = this.tabControlPanelColumns;
            this.FontTabItem.Name = "FontTabItem";
            this.FontTabItem.Text = "Font";
            this.FontTabItem.Click += new System.EventHandler(this.SidebarButton_Click);
            // 
            // SelectFont
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(642, 478);
            this.DoubleBuffered = true;
            this.Name = "SelectFont";
            this.Text = "Configure style";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            this.panelUnderline.ResumeLayout(false);
            this.panelUnderline.PerformLayout();
            this.panelBold.ResumeLayout(false);
            this.panelBold.PerformLayout();
            this.panelItalic.ResumeLayout(false);
            this.panelItalic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TabControlBuilders)).EndInit();
            this.TabControlBuilders.ResumeLayout(false);
            this.tabControlPanelHeaders.ResumeLayout(false);
            this.panelHeaders.ResumeLayout(false);
            this.panelHeaders.PerformLayout();
            this.LineSpacingPanel.ResumeLayout(false);
            this.LineSpacingPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PointsAfterUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PointsBeforeUpDown)).EndInit();
            this.PageBreakPanel.ResumeLayout(false);
            this.PageBreakPanel.PerformLayout();
            this.LinesTogetherPanel.ResumeLayout(false);
            this.LinesTogetherPanel.PerformLayout();
            this.WithNextPanel.ResumeLayout(false);
            this.WithNextPanel.PerformLayout();
            this.tabControlPanelColumns.ResumeLayout(false);
            this.panelColumns.ResumeLayout(false);
            this.panelColumns.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxFont;
        private System.Windows.Forms.CheckBox checkBoxForeColour;
        private System.Windows.Forms.ComboBox comboBoxSize;
        private System.Windows.Forms.CheckBox checkBoxSize;
        private System.Windows.Forms.ComboBox comboBoxFont;
        private System.Windows.Forms.Panel panelUnderline;
        private System.Windows.Forms.RadioButton radioButtonUnderlineRemove;
        private System.Windows.Forms.RadioButton radioButtonUnderlineAdd;
        private System.Windows.Forms.CheckBox checkBoxItalic;
        private System.Windows.Forms.CheckBox checkBoxBackColour;
        private System.Windows.Forms.CheckBox checkBoxBold;
        private System.Windows.Forms.CheckBox checkBoxUnderline;
        private System.Windows.Forms.Panel panelItalic;
        private System.Windows.Forms.RadioButton radioButtonItalicRemove;
        private System.Windows.Forms.RadioButton radioButtonItalicAdd;
        private System.Windows.Forms.Panel panelBold;
        private System.Windows.Forms.RadioButton radioButtonBoldRemove;
        private System.Windows.Forms.RadioButton radioButtonBoldAdd;
        private System.Windows.Forms.Label labelPreview;
        private DevComponents.DotNetBar.ColorPickerButton backColourPickerButton;
        private DevComponents.DotNetBar.ColorPickerButton foreColourPickerButton;
        private DevComponents.DotNetBar.SideBar SideBar;
        private DevComponents.DotNetBar.SideBarPanelItem sideBarPanelItem1;
        private DevComponents.DotNetBar.ButtonItem FontButton;
        private DevComponents.DotNetBar.ButtonItem ParagraphButton;
        private DevComponents.DotNetBar.TabControl TabControlBuilders;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelColumns;
        private System.Windows.Forms.Panel panelColumns;
        private DevComponents.DotNetBar.TabItem FontTabItem;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelHeaders;
        private System.Windows.Forms.Panel panelHeaders;
        private System.Windows.Forms.Panel LineSpacingPanel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox LineSpacingComboBox;
        private System.Windows.Forms.NumericUpDown PointsAfterUpDown;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown PointsBeforeUpDown;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel PageBreakPanel;
        private System.Windows.Forms.RadioButton RemovePageBreakRadioButton;
        private System.Windows.Forms.RadioButton AddPageBreakRadioButton;
        private System.Windows.Forms.Panel LinesTogetherPanel;
        private System.Windows.Forms.RadioButton RemoveKeepLinesRadioButton;
        private System.Windows.Forms.RadioButton AddKeepLinesRadioButton;
        private System.Windows.Forms.Panel WithNextPanel;
        private System.Windows.Forms.RadioButton RemoveWithNextRadioButton;
        private System.Windows.Forms.RadioButton AddWithNextRadioButton;
        private System.Windows.Forms.CheckBox LineSpacingCheckBox;
        private System.Windows.Forms.CheckBox PageBreakBeforeCheckBox;
        private System.Windows.Forms.CheckBox KeepWithNextCheckBox;
        private System.Windows.Forms.CheckBox KeepLinesTogetherCheckBox;
        private DevComponents.DotNetBar.TabItem ParagraphTabItem;
    }
}
