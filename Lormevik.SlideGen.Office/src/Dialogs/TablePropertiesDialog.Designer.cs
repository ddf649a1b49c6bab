using Lormevik.SlideGen.Office.Properties;

namespace Lormevik.SlideGen.Office.Dialogs
{
    partial class TablePropertiesDialog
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
            this.TablePropertiesSideBar = new DevComponents.DotNetBar.SideBar();
            this.SideBarPanelGeneral = new DevComponents.DotNetBar.SideBarPanelItem();
            this.btnColumns = new DevComponents.DotNetBar.ButtonItem();
            this.btnHeaders = new DevComponents.DotNetBar.ButtonItem();
            this.btnSorting = new DevComponents.DotNetBar.ButtonItem();
            this.btnFiltering = new DevComponents.DotNetBar.ButtonItem();
            this.btnDynamicColumns = new DevComponents.DotNetBar.ButtonItem();
            this.TabControlProperties = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanelColumns = new DevComponents.DotNetBar.TabControlPanel();
            this.panelColumns = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.btnColumnDown = new System.Windows.Forms.LinkLabel();
            this.btnColumnUp = new System.Windows.Forms.LinkLabel();
            this.btnAllColumnsRight = new System.Windows.Forms.PictureBox();
            this.btnAllColumnsLeft = new System.Windows.Forms.PictureBox();
            this.btnColumnRight = new System.Windows.Forms.PictureBox();
            this.btnColumnLeft = new System.Windows.Forms.PictureBox();
            this.SelectedTagsListBox = new System.Windows.Forms.ListView();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.AvailableTagsListBox = new System.Windows.Forms.ListView();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.ColumnsTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.panelDynamicColumns = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.FixedFirstCheckBox = new System.Windows.Forms.CheckBox();
            this.DynamicColumnsTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelFiltering = new DevComponents.DotNetBar.TabControlPanel();
            this.panelFiltering = new System.Windows.Forms.Panel();
            this.btnFilterRemove = new System.Windows.Forms.LinkLabel();
            this.btnFilterAdd = new System.Windows.Forms.LinkLabel();
            this.btnFilterUpdate = new System.Windows.Forms.LinkLabel();
            this.groupBoxFiltering = new System.Windows.Forms.GroupBox();
            this.SelectTagLinkButton = new System.Windows.Forms.LinkLabel();
            this.DateTimePickerFilterValue = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.FilterValueTextBox = new System.Windows.Forms.TextBox();
            this.FilterOperatorComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.FilterColumnComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.listViewFiltering = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.FilteringTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelHeaders = new DevComponents.DotNetBar.TabControlPanel();
            this.panelHeaders = new System.Windows.Forms.Panel();
            this.NoAggregatesLabel = new System.Windows.Forms.Label();
            this.groupBoxFooter = new System.Windows.Forms.GroupBox();
            this.TotalRowsLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxAddFooterRow = new System.Windows.Forms.CheckBox();
            this.groupBoxHeader = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.radioButtonTableHeaderNone = new System.Windows.Forms.RadioButton();
            this.radioButtonTableHeaderLeft = new System.Windows.Forms.RadioButton();
            this.radioButtonTableHeaderTop = new System.Windows.Forms.RadioButton();
            this.pictureBoxHeaderNone = new System.Windows.Forms.PictureBox();
            this.pictureBoxHeaderLeft = new System.Windows.Forms.PictureBox();
            this.pictureBoxHeaderTop = new System.Windows.Forms.PictureBox();
            this.HeadersTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelSorting = new DevComponents.DotNetBar.TabControlPanel();
            this.panelSorting = new System.Windows.Forms.Panel();
            this.btnAddSort = new System.Windows.Forms.PictureBox();
            this.btnRemoveSort = new System.Windows.Forms.PictureBox();
            this.btnUpSort = new System.Windows.Forms.PictureBox();
            this.btnDownSort = new System.Windows.Forms.PictureBox();
            this.groupBoxSorting = new System.Windows.Forms.GroupBox();
            this.SortingOrderComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SortingColumnComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.listViewSorting = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.SortingTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabControlProperties)).BeginInit();
            this.TabControlProperties.SuspendLayout();
            this.tabControlPanelColumns.SuspendLayout();
            this.panelColumns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAllColumnsRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAllColumnsLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnColumnRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnColumnLeft)).BeginInit();
            this.tabControlPanel1.SuspendLayout();
            this.panelDynamicColumns.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabControlPanelFiltering.SuspendLayout();
            this.panelFiltering.SuspendLayout();
            this.groupBoxFiltering.SuspendLayout();
            this.tabControlPanelHeaders.SuspendLayout();
            this.panelHeaders.SuspendLayout();
            this.groupBoxFooter.SuspendLayout();
            this.groupBoxHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeaderNone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeaderLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeaderTop)).BeginInit();
            this.tabControlPanelSorting.SuspendLayout();
            this.panelSorting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddSort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemoveSort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpSort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDownSort)).BeginInit();
            this.groupBoxSorting.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.TabControlProperties);
            this.ContentPanel.Controls.Add(this.TablePropertiesSideBar);
            this.ContentPanel.Size = new System.Drawing.Size(615, 400);
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.TablePropertiesSideBar, 0);
            this.ContentPanel.Controls.SetChildIndex(this.TabControlProperties, 0);
            // 
            // HeaderPictureBox
            // 
            this.HeaderPictureBox.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Tables_64;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Size = new System.Drawing.Size(108, 18);
            this.HeaderLabel.Text = "Table properties";
            // 
            // panel5
            // 
            this.panel5.Location = new System.Drawing.Point(0, 408);
            this.panel5.Size = new System.Drawing.Size(625, 31);
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(457, 0);
            // 
            // CancelButton
            // 
            this.CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(87, 5);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 21);
            this.CancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.CancelButton.TabIndex = 4;
            this.CancelButton.Text = "Cancel";
            // 
            // OKButton
            // 
            this.OKButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.OKButton.Location = new System.Drawing.Point(6, 5);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 21);
            this.OKButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.OKButton.TabIndex = 3;
            this.OKButton.Text = "OK";
            // 
            // BannerPictureBox
            // 
            this.BannerPictureBox.Location = new System.Drawing.Point(171, 0);
            // 
            // TablePropertiesSideBar
            // 
            this.TablePropertiesSideBar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.TablePropertiesSideBar.ExpandedPanel = this.SideBarPanelGeneral;
            this.TablePropertiesSideBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.TablePropertiesSideBar.Location = new System.Drawing.Point(6, 65);
            this.TablePropertiesSideBar.Name = "TablePropertiesSideBar";
            this.TablePropertiesSideBar.Panels.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.SideBarPanelGeneral});
            this.TablePropertiesSideBar.Size = new System.Drawing.Size(129, 328);
            this.TablePropertiesSideBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.TablePropertiesSideBar.TabIndex = 43;
            this.TablePropertiesSideBar.Text = "sideBar1";
            // 
            // SideBarPanelGeneral
            // 
            this.SideBarPanelGeneral.Name = "SideBarPanelGeneral";
            this.SideBarPanelGeneral.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnColumns,
            this.btnHeaders,
            this.btnSorting,
            this.btnFiltering,
            this.btnDynamicColumns});
            this.SideBarPanelGeneral.Text = "Properties";
            // 
            // btnColumns
            // 
            this.btnColumns.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnColumns.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnColumns.Name = "btnColumns";
            this.btnColumns.Tag = "ColumnsTabItem";
            this.btnColumns.Text = "Columns";
            this.btnColumns.Click += new System.EventHandler(this.btnTableProperties_Click);
            // 
            // btnHeaders
            // 
            this.btnHeaders.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnHeaders.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnHeaders.Name = "btnHeaders";
            this.btnHeaders.Tag = "HeadersTabItem";
            this.btnHeaders.Text = "Header and footer";
            this.btnHeaders.Click += new System.EventHandler(this.btnTableProperties_Click);
            // 
            // btnSorting
            // 
            this.btnSorting.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnSorting.Name = "btnSorting";
            this.btnSorting.Tag = "SortingTabItem";
            this.btnSorting.Text = "Sorting";
            this.btnSorting.Click += new System.EventHandler(this.btnTableProperties_Click);
            // 
            // btnFiltering
            // 
            this.btnFiltering.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnFiltering.ImagePaddingHorizontal = 4;
            this.btnFiltering.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnFiltering.Name = "btnFiltering";
            this.btnFiltering.Tag = "FilteringTabItem";
            this.btnFiltering.Text = "Filtering";
            this.btnFiltering.Click += new System.EventHandler(this.btnTableProperties_Click);
            // 
            // btnDynamicColumns
            // 
            this.btnDynamicColumns.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnDynamicColumns.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.btnDynamicColumns.Name = "btnDynamicColumns";
            this.btnDynamicColumns.Tag = "DynamicColumnsTabItem";
            this.btnDynamicColumns.Text = "Dynamic columns";
            this.btnDynamicColumns.Visible = false;
            this.btnDynamicColumns.Click += new System.EventHandler(this.btnTableProperties_Click);
            // 
            // TabControlProperties
            // 
            this.TabControlProperties.BackColor = System.Drawing.Color.White;
            this.TabControlProperties.CanReorderTabs = false;
            this.TabControlProperties.ColorScheme.TabBackground = System.Drawing.Color.White;
            this.TabControlProperties.ColorScheme.TabBackground2 = System.Drawing.Color.White;
            this.TabControlProperties.Controls.Add(this.tabControlPanelColumns);
            this.TabControlProperties.Controls.Add(this.tabControlPanel1);
            this.TabControlProperties.Controls.Add(this.tabControlPanelFiltering);
            this.TabControlProperties.Controls.Add(this.tabControlPanelHeaders);
            this.TabControlProperties.Controls.Add(this.tabControlPanelSorting);
            this.TabControlProperties.Location = new System.Drawing.Point(141, 66);
            this.TabControlProperties.Name = "TabControlProperties";
            this.TabControlProperties.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.TabControlProperties.SelectedTabIndex = 0;
            this.TabControlProperties.Size = new System.Drawing.Size(474, 327);
            this.TabControlProperties.Style = DevComponents.DotNetBar.eTabStripStyle.VisualStudio2010Dock;
            this.TabControlProperties.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.TabControlProperties.TabIndex = 44;
            this.TabControlProperties.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.TabControlProperties.Tabs.Add(this.ColumnsTabItem);
            this.TabControlProperties.Tabs.Add(this.HeadersTabItem);
            this.TabControlProperties.Tabs.Add(this.SortingTabItem);
            this.TabControlProperties.Tabs.Add(this.FilteringTabItem);
            this.TabControlProperties.Tabs.Add(this.DynamicColumnsTabItem);
            this.TabControlProperties.TabsVisible = false;
            this.TabControlProperties.Text = "tabControl";
            // 
            // tabControlPanelColumns
            // 
            this.tabControlPanelColumns.Controls.Add(this.panelColumns);
            this.tabControlPanelColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanelColumns.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanelColumns.Name = "tabControlPanelColumns";
            this.tabControlPanelColumns.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanelColumns.Size = new System.Drawing.Size(474, 327);
            this.tabControlPanelColumns.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
            this.tabControlPanelColumns.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanelColumns.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.tabControlPanelColumns.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
            this.tabControlPanelColumns.Style.GradientAngle = 180;
            this.tabControlPanelColumns.TabIndex = 2;
            this.tabControlPanelColumns.TabItem = this.ColumnsTabItem;
            // 
            // panelColumns
            // 
            this.panelColumns.BackColor = System.Drawing.Color.White;
            this.panelColumns.Controls.Add(this.label7);
            this.panelColumns.Controls.Add(this.btnColumnDown);
            this.panelColumns.Controls.Add(this.btnColumnUp);
            this.panelColumns.Controls.Add(this.btnAllColumnsRight);
            this.panelColumns.Controls.Add(this.btnAllColumnsLeft);
            this.panelColumns.Controls.Add(this.btnColumnRight);
            this.panelColumns.Controls.Add(this.btnColumnLeft);
            this.panelColumns.Controls.Add(this.SelectedTagsListBox);
            this.panelColumns.Controls.Add(this.AvailableTagsListBox);
            this.panelColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelColumns.Location = new System.Drawing.Point(1, 1);
            this.panelColumns.Name = "panelColumns";
            this.panelColumns.Size = new System.Drawing.Size(472, 325);
            this.panelColumns.TabIndex = 42;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(9, 298);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(304, 15);
            this.label7.TabIndex = 73;
            this.label7.Text = "Please note that images cannot be inserted into tables";
            this.label7.Visible = false;
            // 
            // btnColumnDown
            // 
            this.btnColumnDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnColumnDown.Enabled = false;
            this.btnColumnDown.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Move_Down_32;
            this.btnColumnDown.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnColumnDown.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnColumnDown.Location = new System.Drawing.Point(199, 221);
            this.btnColumnDown.Name = "btnColumnDown";
            this.btnColumnDown.Size = new System.Drawing.Size(34, 20);
            this.btnColumnDown.TabIndex = 72;
            this.btnColumnDown.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnColumnDown.Click += new System.EventHandler(this.btnColumnDown_Click);
            // 
            // btnColumnUp
            // 
            this.btnColumnUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnColumnUp.Enabled = false;
            this.btnColumnUp.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Move_Up_32;
            this.btnColumnUp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnColumnUp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnColumnUp.Location = new System.Drawing.Point(199, 188);
            this.btnColumnUp.Name = "btnColumnUp";
            this.btnColumnUp.Size = new System.Drawing.Size(34, 20);
            this.btnColumnUp.TabIndex = 71;
            this.btnColumnUp.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnColumnUp.Click += new System.EventHandler(this.btnColumnUp_Click);
            // 
            // btnAllColumnsRight
            // 
            this.btnAllColumnsRight.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAllColumnsRight.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Move_All_To_Right_32;
            this.btnAllColumnsRight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAllColumnsRight.Location = new System.Drawing.Point(200, 29);
            this.btnAllColumnsRight.Name = "btnAllColumnsRight";
            this.btnAllColumnsRight.Size = new System.Drawing.Size(32, 32);
            this.btnAllColumnsRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnAllColumnsRight.TabIndex = 7;
            this.btnAllColumnsRight.TabStop = false;
            this.btnAllColumnsRight.Click += new System.EventHandler(this.btnAllColumnsRight_Click);
            // 
            // btnAllColumnsLeft
            // 
            this.btnAllColumnsLeft.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAllColumnsLeft.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Move_All_To_Left_32;
            this.btnAllColumnsLeft.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAllColumnsLeft.Location = new System.Drawing.Point(200, 119);
            this.btnAllColumnsLeft.Name = "btnAllColumnsLeft";
            this.btnAllColumnsLeft.Size = new System.Drawing.Size(32, 32);
            this.btnAllColumnsLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnAllColumnsLeft.TabIndex = 6;
            this.btnAllColumnsLeft.TabStop = false;
            this.btnAllColumnsLeft.Click += new System.EventHandler(this.btnAllColumnsLeft_Click);
            // 
            // btnColumnRight
            // 
            this.btnColumnRight.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnColumnRight.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Move_1_To_Right_32;
            this.btnColumnRight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnColumnRight.Location = new System.Drawing.Point(200, 60);
            this.btnColumnRight.Name = "btnColumnRight";
            this.btnColumnRight.Size = new System.Drawing.Size(32, 32);
            this.btnColumnRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnColumnRight.TabIndex = 5;
            this.btnColumnRight.TabStop = false;
            this.btnColumnRight.Click += new System.EventHandler(this.btnColumnRight_Click);
            // 
            // btnColumnLeft
            // 
            this.btnColumnLeft.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnColumnLeft.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Move_1_To_Left_32;
            this.btnColumnLeft.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnColumnLeft.Location = new System.Drawing.Point(200, 90);
            this.btnColumnLeft.Name = "btnColumnLeft";
            this.btnColumnLeft.Size = new System.Drawing.Size(32, 32);
            this.btnColumnLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnColumnLeft.TabIndex = 4;
            this.btnColumnLeft.TabStop = false;
            this.btnColumnLeft.Click += new System.EventHandler(this.btnColumnLeft_Click);
            // 
            // SelectedTagsListBox
            // 
            this.SelectedTagsListBox.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7});
            this.SelectedTagsListBox.FullRowSelect = true;
            this.SelectedTagsListBox.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.SelectedTagsListBox.Location = new System.Drawing.Point(242, 9);
            this.SelectedTagsListBox.Name = "SelectedTagsListBox";
            this.SelectedTagsListBox.Size = new System.Drawing.Size(177, 280);
            this.SelectedTagsListBox.TabIndex = 3;
            this.SelectedTagsListBox.UseCompatibleStateImageBehavior = false;
            this.SelectedTagsListBox.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Width = 167;
            // 
            // AvailableTagsListBox
            // 
            this.AvailableTagsListBox.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6});
            this.AvailableTagsListBox.FullRowSelect = true;
            this.AvailableTagsListBox.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.AvailableTagsListBox.Location = new System.Drawing.Point(12, 9);
            this.AvailableTagsListBox.Name = "AvailableTagsListBox";
            this.AvailableTagsListBox.Size = new System.Drawing.Size(175, 280);
            this.AvailableTagsListBox.TabIndex = 2;
            this.AvailableTagsListBox.UseCompatibleStateImageBehavior = false;
            this.AvailableTagsListBox.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Width = 164;
            // 
            // ColumnsTabItem
            // 
            this.ColumnsTabItem.AttachedControl = this.tabControlPanelColumns;
            this.ColumnsTabItem.Name = "ColumnsTabItem";
            this.ColumnsTabItem.Text = "Columns";
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.panelDynamicColumns);
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(474, 327);
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
            this.tabControlPanel1.Style.GradientAngle = 180;
            this.tabControlPanel1.TabIndex = 6;
            this.tabControlPanel1.TabItem = this.DynamicColumnsTabItem;
            // 
            // panelDynamicColumns
            // 
            this.panelDynamicColumns.BackColor = System.Drawing.Color.White;
            this.panelDynamicColumns.Controls.Add(this.groupBox1);
            this.panelDynamicColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDynamicColumns.Location = new System.Drawing.Point(1, 1);
            this.panelDynamicColumns.Name = "panelDynamicColumns";
            this.panelDynamicColumns.Size = new System.Drawing.Size(472, 325);
            this.panelDynamicColumns.TabIndex = 43;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.FixedFirstCheckBox);
            this.groupBox1.Location = new System.Drawing.Point(20, 17);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(405, 291);
            this.groupBox1.TabIndex = 61;
            this.groupBox1.TabStop = false;
            // 
            // FixedFirstCheckBox
            // 
            this.FixedFirstCheckBox.AutoSize = true;
            this.FixedFirstCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.FixedFirstCheckBox.Location = new System.Drawing.Point(9, 22);
            this.FixedFirstCheckBox.Name = "FixedFirstCheckBox";
            this.FixedFirstCheckBox.Size = new System.Drawing.Size(124, 19);
            this.FixedFirstCheckBox.TabIndex = 64;
            this.FixedFirstCheckBox.Text = "Fixed first column";
            this.FixedFirstCheckBox.UseVisualStyleBackColor = true;
            // 
            // DynamicColumnsTabItem
            // 
            this.DynamicColumnsTabItem.AttachedControl = this.tabControlPanel1;
            this.DynamicColumnsTabItem.Name = "DynamicColumnsTabItem";
            this.DynamicColumnsTabItem.Text = "DynamicColumns";
            // 
            // tabControlPanelFiltering
            // 
            this.tabControlPanelFiltering.Controls.Add(this.panelFiltering);
            this.tabControlPanelFiltering.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanelFiltering.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanelFiltering.Name = "tabControlPanelFiltering";
            this.tabControlPanelFiltering.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanelFiltering.Size = new System.Drawing.Size(474, 327);
            this.tabControlPanelFiltering.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
            this.tabControlPanelFiltering.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanelFiltering.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.tabControlPanelFiltering.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
            this.tabControlPanelFiltering.Style.GradientAngle = 180;
            this.tabControlPanelFiltering.TabIndex = 5;
            this.tabControlPanelFiltering.TabItem = this.FilteringTabItem;
            // 
            // panelFiltering
            // 
            this.panelFiltering.BackColor = System.Drawing.Color.White;
            this.panelFiltering.Controls.Add(this.btnFilterRemove);
            this.panelFiltering.Controls.Add(this.btnFilterAdd);
            this.panelFiltering.Controls.Add(this.btnFilterUpdate);
            this.panelFiltering.Controls.Add(this.groupBoxFiltering);
            this.panelFiltering.Controls.Add(this.listViewFiltering);
            this.panelFiltering.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFiltering.Location = new System.Drawing.Point(1, 1);
            this.panelFiltering.Name = "panelFiltering";
            this.panelFiltering.Size = new System.Drawing.Size(472, 325);
            this.panelFiltering.TabIndex = 44;
            // 
            // btnFilterRemove
            // 
            this.btnFilterRemove.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFilterRemove.Enabled = false;
            this.btnFilterRemove.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Delete_Tag_16;
            this.btnFilterRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFilterRemove.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnFilterRemove.Location = new System.Drawing.Point(396, 210);
            this.btnFilterRemove.Name = "btnFilterRemove";
            this.btnFilterRemove.Size = new System.Drawing.Size(34, 20);
            this.btnFilterRemove.TabIndex = 72;
            this.btnFilterRemove.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnFilterRemove.Click += new System.EventHandler(this.btnFilterRemove_Click);
            // 
            // btnFilterAdd
            // 
            this.btnFilterAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFilterAdd.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Add_Tag_16;
            this.btnFilterAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFilterAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnFilterAdd.Location = new System.Drawing.Point(396, 185);
            this.btnFilterAdd.Name = "btnFilterAdd";
            this.btnFilterAdd.Size = new System.Drawing.Size(34, 20);
            this.btnFilterAdd.TabIndex = 71;
            this.btnFilterAdd.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnFilterAdd.Click += new System.EventHandler(this.btnFilterAdd_Click);
            // 
            // btnFilterUpdate
            // 
            this.btnFilterUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFilterUpdate.Enabled = false;
            this.btnFilterUpdate.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Refresh_16;
            this.btnFilterUpdate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFilterUpdate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnFilterUpdate.Location = new System.Drawing.Point(396, 161);
            this.btnFilterUpdate.Name = "btnFilterUpdate";
            this.btnFilterUpdate.Size = new System.Drawing.Size(34, 20);
            this.btnFilterUpdate.TabIndex = 70;
            this.btnFilterUpdate.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnFilterUpdate.Click += new System.EventHandler(this.btnFilterUpdate_Click);
            // 
            // groupBoxFiltering
            // 
            this.groupBoxFiltering.Controls.Add(this.SelectTagLinkButton);
            this.groupBoxFiltering.Controls.Add(this.DateTimePickerFilterValue);
            this.groupBoxFiltering.Controls.Add(this.label5);
            this.groupBoxFiltering.Controls.Add(this.FilterValueTextBox);
            this.groupBoxFiltering.Controls.Add(this.FilterOperatorComboBox);
            this.groupBoxFiltering.Controls.Add(this.label3);
            this.groupBoxFiltering.Controls.Add(this.FilterColumnComboBox);
            this.groupBoxFiltering.Controls.Add(this.label4);
            this.groupBoxFiltering.Location = new System.Drawing.Point(21, 16);
            this.groupBoxFiltering.Name = "groupBoxFiltering";
            this.groupBoxFiltering.Size = new System.Drawing.Size(425, 127);
            this.groupBoxFiltering.TabIndex = 63;
            this.groupBoxFiltering.TabStop = false;
            // 
            // SelectTagLinkButton
            // 
            this.SelectTagLinkButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.SelectTagLinkButton.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.SelectTagLinkButton.Location = new System.Drawing.Point(361, 93);
            this.SelectTagLinkButton.Name = "SelectTagLinkButton";
            this.SelectTagLinkButton.Size = new System.Drawing.Size(60, 21);
            this.SelectTagLinkButton.TabIndex = 63;
            this.SelectTagLinkButton.TabStop = true;
            this.SelectTagLinkButton.Text = "Select Tag";
            this.SelectTagLinkButton.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SelectTagLinkButton_LinkClicked);
            // 
            // DateTimePickerFilterValue
            // 
            this.DateTimePickerFilterValue.Location = new System.Drawing.Point(68, 91);
            this.DateTimePickerFilterValue.Name = "DateTimePickerFilterValue";
            this.DateTimePickerFilterValue.Size = new System.Drawing.Size(292, 23);
            this.DateTimePickerFilterValue.TabIndex = 62;
            this.DateTimePickerFilterValue.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(25, 94);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(37, 15);
            this.label5.TabIndex = 61;
            this.label5.Text = "Value";
            // 
            // FilterValueTextBox
            // 
            this.FilterValueTextBox.Location = new System.Drawing.Point(68, 91);
            this.FilterValueTextBox.Name = "FilterValueTextBox";
            this.FilterValueTextBox.Size = new System.Drawing.Size(292, 23);
            this.FilterValueTextBox.TabIndex = 60;
            this.FilterValueTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FilterValueTextBox_KeyUp);
            // 
            // FilterOperatorComboBox
            // 
            this.FilterOperatorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FilterOperatorComboBox.FormattingEnabled = true;
            this.FilterOperatorComboBox.Items.AddRange(new object[] {
            "Equal to",
            "Not equal to",
            "Less than",
            "Greater than",
            "Less than or equal to",
            "Greater than or equal to",
            "Contains"});
            this.FilterOperatorComboBox.Location = new System.Drawing.Point(68, 57);
            this.FilterOperatorComboBox.Name = "FilterOperatorComboBox";
            this.FilterOperatorComboBox.Size = new System.Drawing.Size(292, 23);
            this.FilterOperatorComboBox.TabIndex = 58;
            this.FilterOperatorComboBox.SelectedIndexChanged += new System.EventHandler(this.FilterOperatorComboBox_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(5, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 15);
            this.label3.TabIndex = 59;
            this.label3.Text = "Operator";
            // 
            // FilterColumnComboBox
            // 
            this.FilterColumnComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FilterColumnComboBox.FormattingEnabled = true;
            this.FilterColumnComboBox.Items.AddRange(new object[] {
            "Product Code",
            "Date Field"});
            this.FilterColumnComboBox.Location = new System.Drawing.Point(68, 22);
            this.FilterColumnComboBox.Name = "FilterColumnComboBox";
            this.FilterColumnComboBox.Size = new System.Drawing.Size(292, 23);
            this.FilterColumnComboBox.TabIndex = 56;
            this.FilterColumnComboBox.SelectedIndexChanged += new System.EventHandler(this.FilterColumnComboBox_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(13, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 15);
            this.label4.TabIndex = 57;
            this.label4.Text = "Column";
            // 
            // listViewFiltering
            // 
            this.listViewFiltering.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.listViewFiltering.FullRowSelect = true;
            this.listViewFiltering.Location = new System.Drawing.Point(21, 161);
            this.listViewFiltering.Name = "listViewFiltering";
            this.listViewFiltering.Size = new System.Drawing.Size(360, 147);
            this.listViewFiltering.TabIndex = 59;
            this.listViewFiltering.UseCompatibleStateImageBehavior = false;
            this.listViewFiltering.View = System.Windows.Forms.View.Details;
            this.listViewFiltering.SelectedIndexChanged += new System.EventHandler(this.listViewFiltering_SelectedIndexChanged);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Column";
            this.columnHeader3.Width = 111;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Operator";
            this.columnHeader4.Width = 97;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Value";
            this.columnHeader5.Width = 146;
            // 
            // FilteringTabItem
            // 
            this.FilteringTabItem.AttachedControl = this.tabControlPanelFiltering;
            this.FilteringTabItem.Name = "FilteringTabItem";
            this.FilteringTabItem.Text = "Filtering";
            // 
            // tabControlPanelHeaders
            // 
            this.tabControlPanelHeaders.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tabControlPanelHeaders.Controls.Add(this.panelHeaders);
            this.tabControlPanelHeaders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanelHeaders.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanelHeaders.Name = "tabControlPanelHeaders";
            this.tabControlPanelHeaders.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanelHeaders.Size = new System.Drawing.Size(474, 327);
            this.tabControlPanelHeaders.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
            this.tabControlPanelHeaders.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanelHeaders.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.tabControlPanelHeaders.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
            this.tabControlPanelHeaders.Style.GradientAngle = 180;
            this.tabControlPanelHeaders.TabIndex = 1;
            this.tabControlPanelHeaders.TabItem = this.HeadersTabItem;
            // 
            // panelHeaders
            // 
            this.panelHeaders.BackColor = System.Drawing.Color.White;
            this.panelHeaders.Controls.Add(this.NoAggregatesLabel);
            this.panelHeaders.Controls.Add(this.groupBoxFooter);
            this.panelHeaders.Controls.Add(this.checkBoxAddFooterRow);
            this.panelHeaders.Controls.Add(this.groupBoxHeader);
            this.panelHeaders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelHeaders.Location = new System.Drawing.Point(1, 1);
            this.panelHeaders.Name = "panelHeaders";
            this.panelHeaders.Size = new System.Drawing.Size(472, 325);
            this.panelHeaders.TabIndex = 42;
            // 
            // NoAggregatesLabel
            // 
            this.NoAggregatesLabel.AutoSize = true;
            this.NoAggregatesLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.NoAggregatesLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.NoAggregatesLabel.Location = new System.Drawing.Point(138, 137);
            this.NoAggregatesLabel.Name = "NoAggregatesLabel";
            this.NoAggregatesLabel.Size = new System.Drawing.Size(262, 15);
            this.NoAggregatesLabel.TabIndex = 52;
            this.NoAggregatesLabel.Text = "No aggregate columns available for footer row";
            this.NoAggregatesLabel.Visible = false;
            // 
            // groupBoxFooter
            // 
            this.groupBoxFooter.Controls.Add(this.TotalRowsLayoutPanel);
            this.groupBoxFooter.Location = new System.Drawing.Point(15, 161);
            this.groupBoxFooter.Name = "groupBoxFooter";
            this.groupBoxFooter.Size = new System.Drawing.Size(411, 153);
            this.groupBoxFooter.TabIndex = 48;
            this.groupBoxFooter.TabStop = false;
            this.groupBoxFooter.Text = "Footer";
            // 
            // TotalRowsLayoutPanel
            // 
            this.TotalRowsLayoutPanel.AutoScroll = true;
            this.TotalRowsLayoutPanel.AutoSize = true;
            this.TotalRowsLayoutPanel.BackColor = System.Drawing.Color.White;
            this.TotalRowsLayoutPanel.ColumnCount = 2;
            this.TotalRowsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TotalRowsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TotalRowsLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TotalRowsLayoutPanel.Location = new System.Drawing.Point(3, 19);
            this.TotalRowsLayoutPanel.Name = "TotalRowsLayoutPanel";
            this.TotalRowsLayoutPanel.RowCount = 1;
            this.TotalRowsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TotalRowsLayoutPanel.Size = new System.Drawing.Size(405, 131);
            this.TotalRowsLayoutPanel.TabIndex = 0;
            // 
            // checkBoxAddFooterRow
            // 
            this.checkBoxAddFooterRow.AutoSize = true;
            this.checkBoxAddFooterRow.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxAddFooterRow.Location = new System.Drawing.Point(21, 136);
            this.checkBoxAddFooterRow.Name = "checkBoxAddFooterRow";
            this.checkBoxAddFooterRow.Size = new System.Drawing.Size(111, 19);
            this.checkBoxAddFooterRow.TabIndex = 47;
            this.checkBoxAddFooterRow.Text = "Add Footer Row";
            this.checkBoxAddFooterRow.UseVisualStyleBackColor = true;
            this.checkBoxAddFooterRow.CheckedChanged += new System.EventHandler(this.checkBoxAddFooterRow_CheckedChanged);
            // 
            // groupBoxHeader
            // 
            this.groupBoxHeader.Controls.Add(this.label9);
            this.groupBoxHeader.Controls.Add(this.label8);
            this.groupBoxHeader.Controls.Add(this.label6);
            this.groupBoxHeader.Controls.Add(this.radioButtonTableHeaderNone);
            this.groupBoxHeader.Controls.Add(this.radioButtonTableHeaderLeft);
            this.groupBoxHeader.Controls.Add(this.radioButtonTableHeaderTop);
            this.groupBoxHeader.Controls.Add(this.pictureBoxHeaderNone);
            this.groupBoxHeader.Controls.Add(this.pictureBoxHeaderLeft);
            this.groupBoxHeader.Controls.Add(this.pictureBoxHeaderTop);
            this.groupBoxHeader.Location = new System.Drawing.Point(15, 12);
            this.groupBoxHeader.Name = "groupBoxHeader";
            this.groupBoxHeader.Size = new System.Drawing.Size(411, 114);
            this.groupBoxHeader.TabIndex = 44;
            this.groupBoxHeader.TabStop = false;
            this.groupBoxHeader.Text = "Header";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(294, 19);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(35, 15);
            this.label9.TabIndex = 60;
            this.label9.Text = "None";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(169, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(26, 15);
            this.label8.TabIndex = 59;
            this.label8.Text = "Left";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(54, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(26, 15);
            this.label6.TabIndex = 58;
            this.label6.Text = "Top";
            // 
            // radioButtonTableHeaderNone
            // 
            this.radioButtonTableHeaderNone.AutoSize = true;
            this.radioButtonTableHeaderNone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonTableHeaderNone.Location = new System.Drawing.Point(263, 64);
            this.radioButtonTableHeaderNone.Name = "radioButtonTableHeaderNone";
            this.radioButtonTableHeaderNone.Size = new System.Drawing.Size(14, 13);
            this.radioButtonTableHeaderNone.TabIndex = 5;
            this.radioButtonTableHeaderNone.UseVisualStyleBackColor = true;
            // 
            // radioButtonTableHeaderLeft
            // 
            this.radioButtonTableHeaderLeft.AutoSize = true;
            this.radioButtonTableHeaderLeft.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonTableHeaderLeft.Location = new System.Drawing.Point(144, 64);
            this.radioButtonTableHeaderLeft.Name = "radioButtonTableHeaderLeft";
            this.radioButtonTableHeaderLeft.Size = new System.Drawing.Size(14, 13);
            this.radioButtonTableHeaderLeft.TabIndex = 4;
            this.radioButtonTableHeaderLeft.UseVisualStyleBackColor = true;
            // 
            // radioButtonTableHeaderTop
            // 
            this.radioButtonTableHeaderTop.AutoSize = true;
            this.radioButtonTableHeaderTop.Checked = true;
            this.radioButtonTableHeaderTop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonTableHeaderTop.Location = new System.Drawing.Point(24, 64);
            this.radioButtonTableHeaderTop.Name = "radioButtonTableHeaderTop";
            this.radioButtonTableHeaderTop.Size = new System.Drawing.Size(14, 13);
            this.radioButtonTableHeaderTop.TabIndex = 3;
            this.radioButtonTableHeaderTop.TabStop = true;
            this.radioButtonTableHeaderTop.UseVisualStyleBackColor = true;
            // 
            // pictureBoxHeaderNone
            // 
            this.pictureBoxHeaderNone.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Insert_Table_32;
            this.pictureBoxHeaderNone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBoxHeaderNone.Location = new System.Drawing.Point(297, 49);
            this.pictureBoxHeaderNone.Name = "pictureBoxHeaderNone";
            this.pictureBoxHeaderNone.Size = new System.Drawing.Size(50, 50);
            this.pictureBoxHeaderNone.TabIndex = 2;
            this.pictureBoxHeaderNone.TabStop = false;
            // 
            // pictureBoxHeaderLeft
            // 
            this.pictureBoxHeaderLeft.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Insert_Table_Column_32;
            this.pictureBoxHeaderLeft.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBoxHeaderLeft.Location = new System.Drawing.Point(172, 49);
            this.pictureBoxHeaderLeft.Name = "pictureBoxHeaderLeft";
            this.pictureBoxHeaderLeft.Size = new System.Drawing.Size(52, 50);
            this.pictureBoxHeaderLeft.TabIndex = 1;
            this.pictureBoxHeaderLeft.TabStop = false;
            // 
            // pictureBoxHeaderTop
            // 
            this.pictureBoxHeaderTop.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Insert_Table_Row_32;
            this.pictureBoxHeaderTop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBoxHeaderTop.Location = new System.Drawing.Point(55, 49);
            this.pictureBoxHeaderTop.Name = "pictureBoxHeaderTop";
            this.pictureBoxHeaderTop.Size = new System.Drawing.Size(52, 50);
            this.pictureBoxHeaderTop.TabIndex = 0;
            this.pictureBoxHeaderTop.TabStop = false;
            // 
            // HeadersTabItem
            // 
            this.HeadersTabItem.AttachedControl = this.tabControlPanelHeaders;
            this.HeadersTabItem.Name = "HeadersTabItem";
            this.HeadersTabItem.Text = "Header";
            // 
            // tabControlPanelSorting
            // 
            this.tabControlPanelSorting.Controls.Add(this.panelSorting);
            this.tabControlPanelSorting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanelSorting.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanelSorting.Name = "tabControlPanelSorting";
            this.tabControlPanelSorting.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanelSorting.Size = new System.Drawing.Size(474, 327);
            this.tabControlPanelSorting.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
            this.tabControlPanelSorting.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanelSorting.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.tabControlPanelSorting.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
            this.tabControlPanelSorting.Style.GradientAngle = 180;
            this.tabControlPanelSorting.TabIndex = 4;
            this.tabControlPanelSorting.TabItem = this.SortingTabItem;
            // 
            // panelSorting
            // 
            this.panelSorting.BackColor = System.Drawing.Color.White;
            this.panelSorting.Controls.Add(this.btnAddSort);
            this.panelSorting.Controls.Add(this.btnRemoveSort);
            this.panelSorting.Controls.Add(this.btnUpSort);
            this.panelSorting.Controls.Add(this.btnDownSort);
            this.panelSorting.Controls.Add(this.groupBoxSorting);
            this.panelSorting.Controls.Add(this.listViewSorting);
            this.panelSorting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSorting.Location = new System.Drawing.Point(1, 1);
            this.panelSorting.Name = "panelSorting";
            this.panelSorting.Size = new System.Drawing.Size(472, 325);
            this.panelSorting.TabIndex = 41;
            // 
            // btnAddSort
            // 
            this.btnAddSort.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddSort.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Add_Tag_16;
            this.btnAddSort.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAddSort.Location = new System.Drawing.Point(399, 155);
            this.btnAddSort.Name = "btnAddSort";
            this.btnAddSort.Size = new System.Drawing.Size(16, 16);
            this.btnAddSort.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnAddSort.TabIndex = 69;
            this.btnAddSort.TabStop = false;
            this.btnAddSort.Click += new System.EventHandler(this.btnAddSort_Click);
            // 
            // btnRemoveSort
            // 
            this.btnRemoveSort.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRemoveSort.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Delete_Tag_16;
            this.btnRemoveSort.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRemoveSort.Location = new System.Drawing.Point(399, 179);
            this.btnRemoveSort.Name = "btnRemoveSort";
            this.btnRemoveSort.Size = new System.Drawing.Size(16, 16);
            this.btnRemoveSort.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnRemoveSort.TabIndex = 68;
            this.btnRemoveSort.TabStop = false;
            this.btnRemoveSort.Click += new System.EventHandler(this.btnRemoveSort_Click);
            // 
            // btnUpSort
            // 
            this.btnUpSort.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUpSort.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Move_Up_32;
            this.btnUpSort.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnUpSort.Location = new System.Drawing.Point(392, 233);
            this.btnUpSort.Name = "btnUpSort";
            this.btnUpSort.Size = new System.Drawing.Size(32, 32);
            this.btnUpSort.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnUpSort.TabIndex = 67;
            this.btnUpSort.TabStop = false;
            this.btnUpSort.Click += new System.EventHandler(this.btnUpSort_Click);
            // 
            // btnDownSort
            // 
            this.btnDownSort.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDownSort.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Move_Down_32;
            this.btnDownSort.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDownSort.Location = new System.Drawing.Point(392, 272);
            this.btnDownSort.Name = "btnDownSort";
            this.btnDownSort.Size = new System.Drawing.Size(32, 32);
            this.btnDownSort.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnDownSort.TabIndex = 66;
            this.btnDownSort.TabStop = false;
            this.btnDownSort.Click += new System.EventHandler(this.btnDownSort_Click);
            // 
            // groupBoxSorting
            // 
            this.groupBoxSorting.Controls.Add(this.SortingOrderComboBox);
            this.groupBoxSorting.Controls.Add(this.label2);
            this.groupBoxSorting.Controls.Add(this.SortingColumnComboBox);
            this.groupBoxSorting.Controls.Add(this.label1);
            this.groupBoxSorting.Location = new System.Drawing.Point(23, 12);
            this.groupBoxSorting.Name = "groupBoxSorting";
            this.groupBoxSorting.Size = new System.Drawing.Size(405, 98);
            this.groupBoxSorting.TabIndex = 58;
            this.groupBoxSorting.TabStop = false;
            // 
            // SortingOrderComboBox
            // 
            this.SortingOrderComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SortingOrderComboBox.FormattingEnabled = true;
            this.SortingOrderComboBox.Location = new System.Drawing.Point(84, 62);
            this.SortingOrderComboBox.Name = "SortingOrderComboBox";
            this.SortingOrderComboBox.Size = new System.Drawing.Size(308, 23);
            this.SortingOrderComboBox.TabIndex = 58;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(39, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 15);
            this.label2.TabIndex = 59;
            this.label2.Text = "Order";
            // 
            // SortingColumnComboBox
            // 
            this.SortingColumnComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SortingColumnComboBox.FormattingEnabled = true;
            this.SortingColumnComboBox.Location = new System.Drawing.Point(84, 22);
            this.SortingColumnComboBox.Name = "SortingColumnComboBox";
            this.SortingColumnComboBox.Size = new System.Drawing.Size(308, 23);
            this.SortingColumnComboBox.TabIndex = 56;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(29, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 15);
            this.label1.TabIndex = 57;
            this.label1.Text = "Column";
            // 
            // listViewSorting
            // 
            this.listViewSorting.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewSorting.FullRowSelect = true;
            this.listViewSorting.Location = new System.Drawing.Point(23, 128);
            this.listViewSorting.Name = "listViewSorting";
            this.listViewSorting.Size = new System.Drawing.Size(358, 176);
            this.listViewSorting.TabIndex = 3;
            this.listViewSorting.UseCompatibleStateImageBehavior = false;
            this.listViewSorting.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Column";
            this.columnHeader1.Width = 277;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Order";
            this.columnHeader2.Width = 77;
            // 
            // SortingTabItem
            // 
            this.SortingTabItem.AttachedControl = this.tabControlPanelSorting;
            this.SortingTabItem.Name = "SortingTabItem";
            this.SortingTabItem.Text = "Sorting";
            // 
            // TablePropertiesDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(625, 439);
            this.DoubleBuffered = true;
            this.Name = "TablePropertiesDialog";
            this.Text = "Table properties";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabControlProperties)).EndInit();
            this.TabControlProperties.ResumeLayout(false);
            this.tabControlPanelColumns.ResumeLayout(false);
            this.panelColumns.ResumeLayout(false);
            this.panelColumns.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAllColumnsRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAllColumnsLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnColumnRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnColumnLeft)).EndInit();
            this.tabControlPanel1.ResumeLayout(false);
            this.panelDynamicColumns.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabControlPanelFiltering.ResumeLayout(false);
            this.panelFiltering.ResumeLayout(false);
            this.groupBoxFiltering.ResumeLayout(false);
            this.groupBoxFiltering.PerformLayout();
            this.tabControlPanelHeaders.ResumeLayout(false);
            this.panelHeaders.ResumeLayout(false);
            this.panelHeaders.PerformLayout();
            this.groupBoxFooter.ResumeLayout(false);
            this.groupBoxFooter.PerformLayout();
            this.groupBoxHeader.ResumeLayout(false);
            this.groupBoxHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeaderNone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeaderLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHeaderTop)).EndInit();
            this.tabControlPanelSorting.ResumeLayout(false);
            this.panelSorting.ResumeLayout(false);
            this.panelSorting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddSort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemoveSort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpSort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDownSort)).EndInit();
            this.groupBoxSorting.ResumeLayout(false);
            this.groupBoxSorting.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.ButtonX CancelButton;
        private DevComponents.DotNetBar.ButtonX OKButton;
        private DevComponents.DotNetBar.SideBar TablePropertiesSideBar;
        private DevComponents.DotNetBar.SideBarPanelItem SideBarPanelGeneral;
        private DevComponents.DotNetBar.ButtonItem btnColumns;
        private DevComponents.DotNetBar.ButtonItem btnHeader;
        private DevComponents.DotNetBar.ButtonItem btnSorting;
        private DevComponents.DotNetBar.ButtonItem btnFiltering;
        private DevComponents.DotNetBar.TabControl TabControlProperties;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelSorting;
        private System.Windows.Forms.Panel panelSorting;
        private System.Windows.Forms.GroupBox groupBoxSorting;
        private System.Windows.Forms.ComboBox SortingOrderComboBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox SortingColumnComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView listViewSorting;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private DevComponents.DotNetBar.TabItem SortingTabItem;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelHeaders;
        private System.Windows.Forms.Panel panelHeaders;
        private System.Windows.Forms.GroupBox groupBoxHeader;
        private System.Windows.Forms.RadioButton radioButtonTableHeaderNone;
        private System.Windows.Forms.RadioButton radioButtonTableHeaderLeft;
        private System.Windows.Forms.RadioButton radioButtonTableHeaderTop;
        private System.Windows.Forms.PictureBox pictureBoxHeaderNone;
        private System.Windows.Forms.PictureBox pictureBoxHeaderLeft;
        private System.Windows.Forms.PictureBox pictureBoxHeaderTop;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private DevComponents.DotNetBar.TabItem HeadersTabItem;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelColumns;
        private System.Windows.Forms.Panel panelColumns;
        private System.Windows.Forms.LinkLabel btnColumnDown;
        private System.Windows.Forms.LinkLabel btnColumnUp;
        private System.Windows.Forms.PictureBox btnAllColumnsRight;
        private System.Windows.Forms.PictureBox btnAllColumnsLeft;
        private System.Windows.Forms.PictureBox btnColumnRight;
        private System.Windows.Forms.PictureBox btnColumnLeft;
        private System.Windows.Forms.ListView SelectedTagsListBox;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ListView AvailableTagsListBox;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private DevComponents.DotNetBar.TabItem ColumnsTabItem;
        private DevComponents.DotNetBar.ButtonItem btnHeaders;
        private System.Windows.Forms.GroupBox groupBoxFooter;
        private System.Windows.Forms.CheckBox checkBoxAddFooterRow;
        private System.Windows.Forms.TableLayoutPanel TotalRowsLayoutPanel;
        private System.Windows.Forms.Label NoAggregatesLabel;
        private System.Windows.Forms.Label label7;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelFiltering;
        private System.Windows.Forms.Panel panelFiltering;
        private System.Windows.Forms.LinkLabel btnFilterRemove;
        private System.Windows.Forms.LinkLabel btnFilterAdd;
        private System.Windows.Forms.LinkLabel btnFilterUpdate;
        private System.Windows.Forms.GroupBox groupBoxFiltering;
        private System.Windows.Forms.LinkLabel SelectTagLinkButton;
        private System.Windows.Forms.DateTimePicker DateTimePickerFilterValue;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox FilterValueTextBox;
        private System.Windows.Forms.ComboBox FilterOperatorComboBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox FilterColumnComboBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListView listViewFiltering;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private DevComponents.DotNetBar.TabItem FilteringTabItem;
        private System.Windows.Forms.PictureBox btnAddSort;
        private System.Windows.Forms.PictureBox btnRemoveSort;
        private System.Windows.Forms.PictureBox btnUpSort;
        private System.Windows.Forms.PictureBox btnDownSort;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem DynamicColumnsTabItem;
        private DevComponents.DotNetBar.ButtonItem btnDynamicColumns;
        private System.Windows.Forms.Panel panelDynamicColumns;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox FixedFirstCheckBox;
    }
}
