namespace Lormevik.SlideGen.Office.Dialogs
{
    partial class AddFieldDialog
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtFieldName;
        private System.Windows.Forms.ComboBox cmbDataTypes;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox DynamicTableCheckBox;
        private System.Windows.Forms.FlowLayoutPanel FlowLayoutPanel;
        private System.Windows.Forms.Label DynamicTableLabel;
        private System.Windows.Forms.Panel TabelColumnsPanel;
        private System.Windows.Forms.LinkLabel MoveDownButton;
        private System.Windows.Forms.LinkLabel MoveUpButton;
        private System.Windows.Forms.LinkLabel RemoveColumnButton;
        private System.Windows.Forms.LinkLabel AddColumnButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListView ColumnsListView;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colType;
        private System.Windows.Forms.LinkLabel EditColumnButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddFieldDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.txtFieldName = new System.Windows.Forms.TextBox();
            this.cmbDataTypes = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.DynamicTableCheckBox = new System.Windows.Forms.CheckBox();
            this.FlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.DynamicTableLabel = new System.Windows.Forms.Label();
            this.TabelColumnsPanel = new System.Windows.Forms.Panel();
            this.EditColumnButton = new System.Windows.Forms.LinkLabel();
            this.MoveDownButton = new System.Windows.Forms.LinkLabel();
            this.MoveUpButton = new System.Windows.Forms.LinkLabel();
            this.RemoveColumnButton = new System.Windows.Forms.LinkLabel();
            this.AddColumnButton = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.ColumnsListView = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            this.FlowLayoutPanel.SuspendLayout();
            this.TabelColumnsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.FlowLayoutPanel);
            this.ContentPanel.Controls.Add(this.DynamicTableCheckBox);
            this.ContentPanel.Controls.Add(this.txtFieldName);
            this.ContentPanel.Controls.Add(this.cmbDataTypes);
            this.ContentPanel.Controls.Add(this.label2);
            this.ContentPanel.Controls.Add(this.label1);
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            this.ContentPanel.Controls.SetChildIndex(this.label1, 0);
            this.ContentPanel.Controls.SetChildIndex(this.label2, 0);
            this.ContentPanel.Controls.SetChildIndex(this.cmbDataTypes, 0);
            this.ContentPanel.Controls.SetChildIndex(this.txtFieldName, 0);
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.DynamicTableCheckBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.FlowLayoutPanel, 0);
            // 
            // HeaderPictureBox
            // 
            this.HeaderPictureBox.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Add_Tag_32;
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtFieldName
            // 
            resources.ApplyResources(this.txtFieldName, "txtFieldName");
            this.txtFieldName.Name = "txtFieldName";
            // 
            // cmbDataTypes
            // 
            this.cmbDataTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataTypes.FormattingEnabled = true;
            resources.ApplyResources(this.cmbDataTypes, "cmbDataTypes");
            this.cmbDataTypes.Name = "cmbDataTypes";
            this.cmbDataTypes.SelectedIndexChanged += new System.EventHandler(this.cmbDataTypes_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // DynamicTableCheckBox
            // 
            resources.ApplyResources(this.DynamicTableCheckBox, "DynamicTableCheckBox");
            this.DynamicTableCheckBox.Name = "DynamicTableCheckBox";
            this.DynamicTableCheckBox.UseVisualStyleBackColor = true;
            this.DynamicTableCheckBox.CheckedChanged += new System.EventHandler(this.DynamicTableCheckBox_CheckedChanged);
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.Controls.Add(this.DynamicTableLabel);
            this.FlowLayoutPanel.Controls.Add(this.TabelColumnsPanel);
            resources.ApplyResources(this.FlowLayoutPanel, "FlowLayoutPanel");
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            // 
            // DynamicTableLabel
            // 
            resources.ApplyResources(this.DynamicTableLabel, "DynamicTableLabel");
            this.DynamicTableLabel.ForeColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.DynamicTableLabel.Name = "DynamicTableLabel";
            // 
            // TabelColumnsPanel
            // 
            this.TabelColumnsPanel.Controls.Add(this.EditColumnButton);
            this.TabelColumnsPanel.Controls.Add(this.MoveDownButton);
            this.TabelColumnsPanel.Controls.Add(this.MoveUpButton);
            this.TabelColumnsPanel.Controls.Add(this.RemoveColumnButton);
            this.TabelColumnsPanel.Controls.Add(this.AddColumnButton);
            this.TabelColumnsPanel.Controls.Add(this.label3);
            this.TabelColumnsPanel.Controls.Add(this.ColumnsListView);
            resources.ApplyResources(this.TabelColumnsPanel, "TabelColumnsPanel");
            this.TabelColumnsPanel.Name = "TabelColumnsPanel";
            // 
            // EditColumnButton
            // 
            this.EditColumnButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.EditColumnButton, "EditColumnButton");
            this.EditColumnButton.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Edit_Tag_16;
            this.EditColumnButton.Name = "EditColumnButton";
            this.EditColumnButton.Click += new System.EventHandler(this.EditColumnButton_Click);
            // 
            // MoveDownButton
            // 
            this.MoveDownButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.MoveDownButton, "MoveDownButton");
            this.MoveDownButton.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Move_Down_32;
            this.MoveDownButton.Name = "MoveDownButton";
            this.MoveDownButton.Click += new System.EventHandler(this.MoveDownButton_Click);
            // 
            // MoveUpButton
            // 
            this.MoveUpButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.MoveUpButton, "MoveUpButton");
            this.MoveUpButton.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Move_Up_32;
            this.MoveUpButton.Name = "MoveUpButton";
            this.MoveUpButton.Click += new System.EventHandler(this.MoveUpButton_Click);
            // 
            // RemoveColumnButton
            // 
            this.RemoveColumnButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.RemoveColumnButton, "RemoveColumnButton");
            this.RemoveColumnButton.Image = global::Lormevik.SlideGen.Office.Properties.Resources.DeleteTag_16;
            this.RemoveColumnButton.Name = "RemoveColumnButton";
            this.RemoveColumnButton.Click += new System.EventHandler(this.RemoveColumnButton_Click);
            // 
            // AddColumnButton
            // 
            this.AddColumnButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AddColumnButton.Image = global::Lormevik.SlideGen.Office.Properties.Resources.AddTag_16;
            resources.ApplyResources(this.AddColumnButton, "AddColumnButton");
            this.AddColumnButton.Name = "AddColumnButton";
            this.AddColumnButton.Click += new System.EventHandler(this.AddColumnButton_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ColumnsListView
            // 
            this.ColumnsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colType});
            this.ColumnsListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("ColumnsListView.Groups")))});
            this.ColumnsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            resources.ApplyResources(this.ColumnsListView, "ColumnsListView");
            this.ColumnsListView.Name = "ColumnsListView";
            this.ColumnsListView.ShowGroups = false;
            this.ColumnsListView.ShowItemToolTips = true;
            this.ColumnsListView.UseCompatibleStateImageBehavior = false;
            this.ColumnsListView.View = System.Windows.Forms.View.Details;
            this.ColumnsListView.SelectedIndexChanged += new System.EventHandler(this.ColumnsListView_SelectedIndexChanged);
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            // 
            // colType
            // 
            resources.ApplyResources(this.colType, "colType");
            // 
            // AddFieldDialog
            // 
            resources.ApplyResources(this, "$this");
            this.DoubleBuffered = true;
            this.Name = "AddFieldDialog";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            this.FlowLayoutPanel.ResumeLayout(false);
            this.FlowLayoutPanel.PerformLayout();
            this.TabelColumnsPanel.ResumeLayout(false);
            this.TabelColumnsPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
