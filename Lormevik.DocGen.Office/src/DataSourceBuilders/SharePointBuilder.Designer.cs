namespace Lormevik.DocGen.Office.DataSourceBuilders
{
    partial class SharePointBuilder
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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SharePointBuilder));
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      this.SplitContainerTreeViewFileView = new System.Windows.Forms.SplitContainer();
      this.SplitContainerSiteTreeView = new System.Windows.Forms.SplitContainer();
      this.SplitContainerSitePicker = new System.Windows.Forms.SplitContainer();
      this.labelX3 = new DevComponents.DotNetBar.LabelX();
      this.SitesComboBox = new System.Windows.Forms.ComboBox();
      this.FoldersTreeView = new Lormevik.DocGen.Office.UserControls.SharePointTreeView();
      this.CreateDefaultDataSourceLinkButton = new System.Windows.Forms.LinkLabel();
      this.FieldGridView = new System.Windows.Forms.DataGridView();
      this.Use = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.Field = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.IsImageTag = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ImageWidth = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ImageHeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.SplitContainerViewsSettings = new System.Windows.Forms.SplitContainer();
      this.SplitContainerTableTagsHelp = new System.Windows.Forms.SplitContainer();
      this.SplitContainerTableTagsGrid = new System.Windows.Forms.SplitContainer();
      this.chkViewFolderItems = new System.Windows.Forms.CheckBox();
      this.lblIncludeItemsInFolders = new DevComponents.DotNetBar.LabelX();
      this.TableNameTextBox = new System.Windows.Forms.TextBox();
      this.TableTagCheckBox = new System.Windows.Forms.CheckBox();
      this.labelX2 = new DevComponents.DotNetBar.LabelX();
      this.labelX1 = new DevComponents.DotNetBar.LabelX();
      this.CriteriaGridView = new System.Windows.Forms.DataGridView();
      this.ExpressionColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.OperatorColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.CriteriaColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.OrColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.OrColumn2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.OrColumn3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.lnkLearnMoreSharePointBuilder = new System.Windows.Forms.LinkLabel();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.balloonTipLearnMore = new DevComponents.DotNetBar.BalloonTip();
      ((System.ComponentModel.ISupportInitialize)(this.SplitContainerTreeViewFileView)).BeginInit();
      this.SplitContainerTreeViewFileView.Panel1.SuspendLayout();
      this.SplitContainerTreeViewFileView.Panel2.SuspendLayout();
      this.SplitContainerTreeViewFileView.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.SplitContainerSiteTreeView)).BeginInit();
      this.SplitContainerSiteTreeView.Panel1.SuspendLayout();
      this.SplitContainerSiteTreeView.Panel2.SuspendLayout();
      this.SplitContainerSiteTreeView.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.SplitContainerSitePicker)).BeginInit();
      this.SplitContainerSitePicker.Panel1.SuspendLayout();
      this.SplitContainerSitePicker.Panel2.SuspendLayout();
      this.SplitContainerSitePicker.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.FieldGridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.SplitContainerViewsSettings)).BeginInit();
      this.SplitContainerViewsSettings.Panel1.SuspendLayout();
      this.SplitContainerViewsSettings.Panel2.SuspendLayout();
      this.SplitContainerViewsSettings.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.SplitContainerTableTagsHelp)).BeginInit();
      this.SplitContainerTableTagsHelp.Panel1.SuspendLayout();
      this.SplitContainerTableTagsHelp.Panel2.SuspendLayout();
      this.SplitContainerTableTagsHelp.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.SplitContainerTableTagsGrid)).BeginInit();
      this.SplitContainerTableTagsGrid.Panel1.SuspendLayout();
      this.SplitContainerTableTagsGrid.Panel2.SuspendLayout();
      this.SplitContainerTableTagsGrid.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.CriteriaGridView)).BeginInit();
      this.SuspendLayout();
      // 
      // SplitContainerTreeViewFileView
      // 
      resources.ApplyResources(this.SplitContainerTreeViewFileView, "SplitContainerTreeViewFileView");
      this.SplitContainerTreeViewFileView.Name = "SplitContainerTreeViewFileView";
      // 
      // SplitContainerTreeViewFileView.Panel1
      // 
      this.SplitContainerTreeViewFileView.Panel1.Controls.Add(this.SplitContainerSiteTreeView);
      // 
      // SplitContainerTreeViewFileView.Panel2
      // 
      this.SplitContainerTreeViewFileView.Panel2.Controls.Add(this.CreateDefaultDataSourceLinkButton);
      this.SplitContainerTreeViewFileView.Panel2.Controls.Add(this.FieldGridView);

      // 
      // SplitContainerSiteTreeView
      // 
      resources.ApplyResources(this.SplitContainerSiteTreeView, "SplitContainerSiteTreeView");
      this.SplitContainerSiteTreeView.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
      this.SplitContainerSiteTreeView.Name = "SplitContainerSiteTreeView";
      // 
      // SplitContainerSiteTreeView.Panel1
      // 
      this.SplitContainerSiteTreeView.Panel1.Controls.Add(this.SplitContainerSitePicker);
      // 
      // SplitContainerSiteTreeView.Panel2
      // 
      this.SplitContainerSiteTreeView.Panel2.Controls.Add(this.FoldersTreeView);
      // 
      // SplitContainerSitePicker
      // 
      resources.ApplyResources(this.SplitContainerSitePicker, "SplitContainerSitePicker");
      this.SplitContainerSitePicker.Name = "SplitContainerSitePicker";
      // 
      // SplitContainerSitePicker.Panel1
      // 
      this.SplitContainerSitePicker.Panel1.Controls.Add(this.labelX3);
      // 
      // SplitContainerSitePicker.Panel2
      // 
      this.SplitContainerSitePicker.Panel2.Controls.Add(this.SitesComboBox);
      // 
      // labelX3
      // 
      // 
      // 
      // 
      this.labelX3.BackgroundStyle.Class = "";
      this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.labelX3, "labelX3");
      this.labelX3.Name = "labelX3";
      this.labelX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
      // 
      // SitesComboBox
      // 
      resources.ApplyResources(this.SitesComboBox, "SitesComboBox");
      this.SitesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.SitesComboBox.FormattingEnabled = true;
      this.SitesComboBox.Name = "SitesComboBox";
      // 
      // FoldersTreeView
      // 
      resources.ApplyResources(this.FoldersTreeView, "FoldersTreeView");
      this.FoldersTreeView.ListTypeFilter = "";
      this.FoldersTreeView.Name = "FoldersTreeView";
      this.FoldersTreeView.ShowFolders = true;
      this.FoldersTreeView.ShowOnlyWebs = false;
      this.FoldersTreeView.ShowSubWebs = true;
      this.FoldersTreeView.WebFilter = new System.Guid("00000000-0000-0000-0000-000000000000");
      this.FoldersTreeView.AfterSelect += new Lormevik.DocGen.Office.UserControls.SharePointTreeView.OnAfterSelectHandler(this.tvwFolders_AfterSelect);
      // 
      // CreateDefaultDataSourceLinkButton
      // 
      resources.ApplyResources(this.CreateDefaultDataSourceLinkButton, "CreateDefaultDataSourceLinkButton");
      this.CreateDefaultDataSourceLinkButton.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
      this.CreateDefaultDataSourceLinkButton.Name = "CreateDefaultDataSourceLinkButton";
      this.CreateDefaultDataSourceLinkButton.TabStop = true;
      this.CreateDefaultDataSourceLinkButton.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CreateDefaultDataSourceLinkButton_LinkClicked);

      // 
      // FieldGridView
      // 
      this.FieldGridView.AllowUserToAddRows = false;
      this.FieldGridView.AllowUserToDeleteRows = false;
      this.FieldGridView.AllowUserToResizeColumns = false;
      this.FieldGridView.AllowUserToResizeRows = false;
      this.FieldGridView.BackgroundColor = System.Drawing.Color.White;
      this.FieldGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.FieldGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Use,
            this.Field,
            this.Type,
            this.IsImageTag,
            this.ImageWidth,
            this.ImageHeight});
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.FieldGridView.DefaultCellStyle = dataGridViewCellStyle1;
      resources.ApplyResources(this.FieldGridView, "FieldGridView");
      this.FieldGridView.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
      this.FieldGridView.MultiSelect = false;
      this.FieldGridView.Name = "FieldGridView";
      this.FieldGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.FieldGridView_CellContentClick);
      // 
      // Use
      // 
      this.Use.FalseValue = "false";
      resources.ApplyResources(this.Use, "Use");
      this.Use.Name = "Use";
      this.Use.TrueValue = "true";
      // 
      // Field
      // 
      this.Field.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      resources.ApplyResources(this.Field, "Field");
      this.Field.Name = "Field";
      this.Field.ReadOnly = true;
      this.Field.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.Field.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

      // 
      // Type
      // 
      resources.ApplyResources(this.Type, "Type");
      this.Type.Name = "Type";
      // 
      // IsImageTag
      // 
      this.IsImageTag.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      resources.ApplyResources(this.IsImageTag, "IsImageTag");
      this.IsImageTag.Name = "IsImageTag";
      this.IsImageTag.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      // 
      // ImageWidth
      // 
      this.ImageWidth.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      resources.ApplyResources(this.ImageWidth, "ImageWidth");
      this.ImageWidth.Name = "ImageWidth";
      this.ImageWidth.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      // 
      // ImageHeight
      // 
      this.ImageHeight.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      resources.ApplyResources(this.ImageHeight, "ImageHeight");
      this.ImageHeight.Name = "ImageHeight";
      this.ImageHeight.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      // 
      // SplitContainerViewsSettings
      // 
      resources.ApplyResources(this.SplitContainerViewsSettings, "SplitContainerViewsSettings");
      this.SplitContainerViewsSettings.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
      this.SplitContainerViewsSettings.Name = "SplitContainerViewsSettings";
      // 
      // SplitContainerViewsSettings.Panel1
      // 
      this.SplitContainerViewsSettings.Panel1.Controls.Add(this.SplitContainerTreeViewFileView);
      // 
      // SplitContainerViewsSettings.Panel2
      // 
      this.SplitContainerViewsSettings.Panel2.Controls.Add(this.SplitContainerTableTagsHelp);
      // 
      // SplitContainerTableTagsHelp
      // 
      resources.ApplyResources(this.SplitContainerTableTagsHelp, "SplitContainerTableTagsHelp");
      this.SplitContainerTableTagsHelp.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
      this.SplitContainerTableTagsHelp.Name = "SplitContainerTableTagsHelp";
      // 
      // SplitContainerTableTagsHelp.Panel1
      // 
      this.SplitContainerTableTagsHelp.Panel1.Controls.Add(this.SplitContainerTableTagsGrid);
      // 
      // SplitContainerTableTagsHelp.Panel2
      // 
      this.SplitContainerTableTagsHelp.Panel2.Controls.Add(this.lnkLearnMoreSharePointBuilder);
      // 
      // SplitContainerTableTagsGrid
      // 
      resources.ApplyResources(this.SplitContainerTableTagsGrid, "SplitContainerTableTagsGrid");
      this.SplitContainerTableTagsGrid.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
      this.SplitContainerTableTagsGrid.Name = "SplitContainerTableTagsGrid";
      // 
      // SplitContainerTableTagsGrid.Panel1
      // 
      this.SplitContainerTableTagsGrid.Panel1.Controls.Add(this.chkViewFolderItems);
      this.SplitContainerTableTagsGrid.Panel1.Controls.Add(this.lblIncludeItemsInFolders);
      this.SplitContainerTableTagsGrid.Panel1.Controls.Add(this.TableNameTextBox);
      this.SplitContainerTableTagsGrid.Panel1.Controls.Add(this.TableTagCheckBox);
      this.SplitContainerTableTagsGrid.Panel1.Controls.Add(this.labelX2);
      this.SplitContainerTableTagsGrid.Panel1.Controls.Add(this.labelX1);
      // 
      // SplitContainerTableTagsGrid.Panel2
      // 
      this.SplitContainerTableTagsGrid.Panel2.Controls.Add(this.CriteriaGridView);
      // 
      // chkViewFolderItems
      // 
      resources.ApplyResources(this.chkViewFolderItems, "chkViewFolderItems");
      this.chkViewFolderItems.Name = "chkViewFolderItems";
      // 
      // lblIncludeItemsInFolders
      // 
      // 
      // 
      // 
      this.lblIncludeItemsInFolders.BackgroundStyle.Class = "";
      this.lblIncludeItemsInFolders.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.lblIncludeItemsInFolders, "lblIncludeItemsInFolders");
      this.lblIncludeItemsInFolders.Name = "lblIncludeItemsInFolders";
      this.lblIncludeItemsInFolders.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
      // 
      // TableNameTextBox
      // 
      resources.ApplyResources(this.TableNameTextBox, "TableNameTextBox");
      this.TableNameTextBox.Name = "TableNameTextBox";
      // 
      // TableTagCheckBox
      // 
      resources.ApplyResources(this.TableTagCheckBox, "TableTagCheckBox");
      this.TableTagCheckBox.Name = "TableTagCheckBox";
      this.TableTagCheckBox.CheckedChanged += new System.EventHandler(this.chkTableTag_CheckedChanged);
      // 
      // labelX2
      // 
      // 
      // 
      // 
      this.labelX2.BackgroundStyle.Class = "";
      this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.labelX2, "labelX2");
      this.labelX2.Name = "labelX2";
      this.labelX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
      // 
      // labelX1
      // 
      // 
      // 
      // 
      this.labelX1.BackgroundStyle.Class = "";
      this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.labelX1, "labelX1");
      this.labelX1.Name = "labelX1";
      this.labelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;

      // 
      // CriteriaGridView
      // 
      this.CriteriaGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.CriteriaGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ExpressionColumn,
            this.OperatorColumn,
            this.CriteriaColumn,
            this.OrColumn1,
            this.OrColumn2,
            this.OrColumn3});
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.CriteriaGridView.DefaultCellStyle = dataGridViewCellStyle2;
      resources.ApplyResources(this.CriteriaGridView, "CriteriaGridView");
      this.CriteriaGridView.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
      this.CriteriaGridView.Name = "CriteriaGridView";
      this.CriteriaGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.CriteriaGridView_CurrentCellDirtyStateChanged);
      this.CriteriaGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.CriteriaGridView_DataError);
      this.CriteriaGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.CriteriaGridView_RowsAdded);
      this.CriteriaGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CriteriaGridView_KeyDown);
      // 
      // ExpressionColumn
      // 
      resources.ApplyResources(this.ExpressionColumn, "ExpressionColumn");
      this.ExpressionColumn.Name = "ExpressionColumn";
      // 
      // OperatorColumn
      // 
      resources.ApplyResources(this.OperatorColumn, "OperatorColumn");
      this.OperatorColumn.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "!="});
      this.OperatorColumn.Name = "OperatorColumn";
      // 
      // CriteriaColumn
      // 
      resources.ApplyResources(this.CriteriaColumn, "CriteriaColumn");
      this.CriteriaColumn.Name = "CriteriaColumn";
      this.CriteriaColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.CriteriaColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      // 
      // OrColumn1
      // 
      resources.ApplyResources(this.OrColumn1, "OrColumn1");
      this.OrColumn1.Name = "OrColumn1";
      this.OrColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.OrColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      // 
      // OrColumn2
      // 
      resources.ApplyResources(this.OrColumn2, "OrColumn2");
      this.OrColumn2.Name = "OrColumn2";
      this.OrColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.OrColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      // 
      // OrColumn3
      // 
      resources.ApplyResources(this.OrColumn3, "OrColumn3");
      this.OrColumn3.Name = "OrColumn3";
      this.OrColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.OrColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      // 
      // lnkLearnMoreSharePointBuilder
      // 
      this.lnkLearnMoreSharePointBuilder.Image = global::Lormevik.DocGen.Office.Properties.Resources.Help;
      resources.ApplyResources(this.lnkLearnMoreSharePointBuilder, "lnkLearnMoreSharePointBuilder");
      this.lnkLearnMoreSharePointBuilder.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
      this.lnkLearnMoreSharePointBuilder.Name = "lnkLearnMoreSharePointBuilder";
      this.lnkLearnMoreSharePointBuilder.TabStop = true;
      this.lnkLearnMoreSharePointBuilder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLearnMoreSharePointBuilder_LinkClicked);
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "Globe.png");
      this.imageList1.Images.SetKeyName(1, "FolderClosed.png");
      this.imageList1.Images.SetKeyName(2, "Report.png");
      this.imageList1.Images.SetKeyName(3, "Remember.png");
      // 
      // balloonTipLearnMore
      // 
      this.balloonTipLearnMore.CaptionImage = global::Lormevik.DocGen.Office.Properties.Resources.Help2;
      this.balloonTipLearnMore.Enabled = false;
      // 
      // SharePointBuilder
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.SplitContainerViewsSettings);
      this.Name = "SharePointBuilder";
      this.SplitContainerTreeViewFileView.Panel1.ResumeLayout(false);
      this.SplitContainerTreeViewFileView.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.SplitContainerTreeViewFileView)).EndInit();
      this.SplitContainerTreeViewFileView.ResumeLayout(false);
      this.SplitContainerSiteTreeView.Panel1.ResumeLayout(false);
      this.SplitContainerSiteTreeView.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.SplitContainerSiteTreeView)).EndInit();
      this.SplitContainerSiteTreeView.ResumeLayout(false);
      this.SplitContainerSitePicker.Panel1.ResumeLayout(false);
      this.SplitContainerSitePicker.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.SplitContainerSitePicker)).EndInit();
      this.SplitContainerSitePicker.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.FieldGridView)).EndInit();
      this.SplitContainerViewsSettings.Panel1.ResumeLayout(false);
      this.SplitContainerViewsSettings.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.SplitContainerViewsSettings)).EndInit();
      this.SplitContainerViewsSettings.ResumeLayout(false);
      this.SplitContainerTableTagsHelp.Panel1.ResumeLayout(false);
      this.SplitContainerTableTagsHelp.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.SplitContainerTableTagsHelp)).EndInit();
      this.SplitContainerTableTagsHelp.ResumeLayout(false);
      this.SplitContainerTableTagsGrid.Panel1.ResumeLayout(false);
      this.SplitContainerTableTagsGrid.Panel1.PerformLayout();
      this.SplitContainerTableTagsGrid.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.SplitContainerTableTagsGrid)).EndInit();
      this.SplitContainerTableTagsGrid.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.CriteriaGridView)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.DataGridView FieldGridView;
    private System.Windows.Forms.DataGridView CriteriaGridView;
    private System.Windows.Forms.ImageList imageList1;
    private UserControls.SharePointTreeView FoldersTreeView;
    private System.Windows.Forms.SplitContainer SplitContainerTreeViewFileView;
    private System.Windows.Forms.SplitContainer SplitContainerViewsSettings;
    private System.Windows.Forms.SplitContainer SplitContainerTableTagsGrid;
    private System.Windows.Forms.CheckBox TableTagCheckBox;
    private System.Windows.Forms.TextBox TableNameTextBox;
    private DevComponents.DotNetBar.LabelX labelX2;
    private DevComponents.DotNetBar.LabelX labelX1;
    private System.Windows.Forms.SplitContainer SplitContainerSiteTreeView;
    private DevComponents.DotNetBar.LabelX labelX3;
    private System.Windows.Forms.SplitContainer SplitContainerSitePicker;
    private System.Windows.Forms.SplitContainer SplitContainerTableTagsHelp;
    private System.Windows.Forms.LinkLabel lnkLearnMoreSharePointBuilder;
    private DevComponents.DotNetBar.BalloonTip balloonTipLearnMore;
    private System.Windows.Forms.DataGridViewCheckBoxColumn Use;
    private System.Windows.Forms.DataGridViewTextBoxColumn Field;
    private System.Windows.Forms.DataGridViewTextBoxColumn Type;
    private System.Windows.Forms.DataGridViewTextBoxColumn IsImageTag;
    private System.Windows.Forms.DataGridViewTextBoxColumn ImageWidth;
    private System.Windows.Forms.DataGridViewTextBoxColumn ImageHeight;
    private System.Windows.Forms.DataGridViewComboBoxColumn ExpressionColumn;
    private System.Windows.Forms.DataGridViewComboBoxColumn OperatorColumn;
    private System.Windows.Forms.DataGridViewComboBoxColumn CriteriaColumn;
    private System.Windows.Forms.DataGridViewComboBoxColumn OrColumn1;
    private System.Windows.Forms.DataGridViewComboBoxColumn OrColumn2;
    private System.Windows.Forms.DataGridViewComboBoxColumn OrColumn3;
    private System.Windows.Forms.ComboBox SitesComboBox;
    private System.Windows.Forms.LinkLabel CreateDefaultDataSourceLinkButton;
    private System.Windows.Forms.CheckBox chkViewFolderItems;
    private DevComponents.DotNetBar.LabelX lblIncludeItemsInFolders;
  }
}
