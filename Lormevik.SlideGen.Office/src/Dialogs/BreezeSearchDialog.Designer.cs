namespace Lormevik.SlideGen.Office.Dialogs
{
    partial class BreezeSearchDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Lormevik.SlideGen.Office.UserControls.BreezeSearch BreezeSearchPanel;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevComponents.DotNetBar.Controls.DataGridViewX SearchContentDataGridView;
        private System.Windows.Forms.PictureBox SearchPictureBox;
        private DevComponents.DotNetBar.Controls.ComboBoxEx SortByComboBox;
        private DevComponents.Editors.ComboItem TitleComboItem;
        private System.Windows.Forms.PictureBox SortOrderPictureBox;
        private DevComponents.Editors.ComboItem RelevanceComboItem;
        private DevComponents.Editors.IntegerInput PageIntegerInput;
        private DevComponents.DotNetBar.LabelX ItemCountLabel;
        private DevComponents.DotNetBar.LabelX ItemsOfLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFunction;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BreezeSearchDialog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.BreezeSearchPanel = new Lormevik.SlideGen.Office.UserControls.BreezeSearch();
            this.SearchContentDataGridView = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.ColumnFunction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SearchPictureBox = new System.Windows.Forms.PictureBox();
            this.ItemCountLabel = new DevComponents.DotNetBar.LabelX();
            this.ItemsOfLabel = new DevComponents.DotNetBar.LabelX();
            this.PageIntegerInput = new DevComponents.Editors.IntegerInput();
            this.SortOrderPictureBox = new System.Windows.Forms.PictureBox();
            this.SortByComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.TitleComboItem = new DevComponents.Editors.ComboItem();
            this.RelevanceComboItem = new DevComponents.Editors.ComboItem();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchContentDataGridView)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SearchPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PageIntegerInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SortOrderPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            this.ContentPanel.Controls.Add(this.groupBox1);
            this.ContentPanel.Controls.Add(this.BreezeSearchPanel);
            this.ContentPanel.Controls.SetChildIndex(this.BreezeSearchPanel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.groupBox1, 0);
            // 
            // HeaderPictureBox
            // 
            this.HeaderPictureBox.Image = global::Lormevik.SlideGen.Office.Properties.Resources.search_64a;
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
            // BreezeSearchPanel
            // 
            resources.ApplyResources(this.BreezeSearchPanel, "BreezeSearchPanel");
            this.BreezeSearchPanel.BackColor = System.Drawing.Color.White;
            this.BreezeSearchPanel.Name = "BreezeSearchPanel";
            // 
            // SearchContentDataGridView
            // 
            this.SearchContentDataGridView.AllowUserToAddRows = false;
            this.SearchContentDataGridView.AllowUserToDeleteRows = false;
            this.SearchContentDataGridView.AllowUserToResizeColumns = false;
            this.SearchContentDataGridView.AllowUserToResizeRows = false;
            this.SearchContentDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.SearchContentDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.SearchContentDataGridView.CausesValidation = false;
            this.SearchContentDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.SearchContentDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnFunction});
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle.Font = new System.Drawing.Font("Calibri", 9.75F);
            dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.SearchContentDataGridView.DefaultCellStyle = dataGridViewCellStyle;
            this.SearchContentDataGridView.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            resources.ApplyResources(this.SearchContentDataGridView, "SearchContentDataGridView");
            this.SearchContentDataGridView.Name = "SearchContentDataGridView";
            this.SearchContentDataGridView.ReadOnly = true;
            this.SearchContentDataGridView.RowHeadersVisible = false;
            this.SearchContentDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // ColumnFunction
            // 
            resources.ApplyResources(this.ColumnFunction, "ColumnFunction");
            this.ColumnFunction.Name = "ColumnFunction";
            this.ColumnFunction.ReadOnly = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.SearchPictureBox);
            this.groupBox1.Controls.Add(this.ItemCountLabel);
            this.groupBox1.Controls.Add(this.ItemsOfLabel);
            this.groupBox1.Controls.Add(this.PageIntegerInput);
            this.groupBox1.Controls.Add(this.SortOrderPictureBox);
            this.groupBox1.Controls.Add(this.SortByComboBox);
            this.groupBox1.Controls.Add(this.SearchContentDataGridView);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // SearchPictureBox
            // 
            this.SearchPictureBox.Image = global::Lormevik.SlideGen.Office.Properties.Resources.search_32a;
            resources.ApplyResources(this.SearchPictureBox, "SearchPictureBox");
            this.SearchPictureBox.Name = "SearchPictureBox";
            this.SearchPictureBox.TabStop = false;
            this.SearchPictureBox.Click += new System.EventHandler(this.SearchPictureBox_Click);
            // 
            // ItemCountLabel
            // 
            // 
            // 
            // 
            this.ItemCountLabel.BackgroundStyle.Class = "";
            this.ItemCountLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ItemCountLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            resources.ApplyResources(this.ItemCountLabel, "ItemCountLabel");
            this.ItemCountLabel.Name = "ItemCountLabel";
            // 
            // ItemsOfLabel
            // 
            // 
            // 
            // 
            this.ItemsOfLabel.BackgroundStyle.Class = "";
            this.ItemsOfLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ItemsOfLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            resources.ApplyResources(this.ItemsOfLabel, "ItemsOfLabel");
            this.ItemsOfLabel.Name = "ItemsOfLabel";
            // 
            // PageIntegerInput
            // 
            // 
            // 
            // 
            this.PageIntegerInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.PageIntegerInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.PageIntegerInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.PageIntegerInput, "PageIntegerInput");
            this.PageIntegerInput.MaxValue = 0;
            this.PageIntegerInput.MinValue = 0;
            this.PageIntegerInput.Name = "PageIntegerInput";
            this.PageIntegerInput.ShowUpDown = true;
            // 
            // SortOrderPictureBox
            // 
            resources.ApplyResources(this.SortOrderPictureBox, "SortOrderPictureBox");
            this.SortOrderPictureBox.Image = global::Lormevik.SlideGen.Office.Properties.Resources.down;
            this.SortOrderPictureBox.Name = "SortOrderPictureBox";
            this.SortOrderPictureBox.TabStop = false;
            this.SortOrderPictureBox.Click += new System.EventHandler(this.SortOrderPictureBox_Click);
            // 
            // SortByComboBox
            // 
            this.SortByComboBox.DisplayMember = "Text";
            this.SortByComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.SortByComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.SortByComboBox, "SortByComboBox");
            this.SortByComboBox.Items.AddRange(new object[] {
            this.TitleComboItem,
            this.RelevanceComboItem});
            this.SortByComboBox.Name = "SortByComboBox";
            this.SortByComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // TitleComboItem
            // 
            resources.ApplyResources(this.TitleComboItem, "TitleComboItem");
            // 
            // RelevanceComboItem
            // 
            resources.ApplyResources(this.RelevanceComboItem, "RelevanceComboItem");
            // 
            // BreezeSearchDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "BreezeSearchDialog";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchContentDataGridView)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SearchPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PageIntegerInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SortOrderPictureBox)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
