#if SLIDEGEN
namespace Lormevik.SlideGen.Office.UserControls
#else
namespace Lormevik.DocGen.Office.UserControls
#endif
{
    partial class BreezeContent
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
            System.Windows.Forms.DataGridViewCellStyle columnHeadersCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeadersCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.RemoveContentButton = new System.Windows.Forms.LinkLabel();
            this.AddContentButton = new System.Windows.Forms.LinkLabel();
            this.DocumentsDownButton = new System.Windows.Forms.PictureBox();
            this.DocumentsUpButton = new System.Windows.Forms.PictureBox();
            this.ContentDataGridView = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.TitleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RuleColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.MandatoryColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DocumentsDownButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DocumentsUpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContentDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.RemoveContentButton);
            this.groupBox1.Controls.Add(this.AddContentButton);
            this.groupBox1.Controls.Add(this.DocumentsDownButton);
            this.groupBox1.Controls.Add(this.DocumentsUpButton);
            this.groupBox1.Controls.Add(this.ContentDataGridView);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(460, 245);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Static Content";
            // 
            // RemoveContentButton
            // 
            this.RemoveContentButton.BackColor = System.Drawing.Color.Transparent;
            this.RemoveContentButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RemoveContentButton.Enabled = false;
#if SLIDEGEN
            this.RemoveContentButton.Image = global::Lormevik.SlideGen.Office.Properties.Resources.DeleteTag_16;
#else
            this.RemoveContentButton.Image = global::Lormevik.DocGen.Office.Properties.Resources.DeleteTag_16;
#endif
            this.RemoveContentButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RemoveContentButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RemoveContentButton.Location = new System.Drawing.Point(421, 65);
            this.RemoveContentButton.Name = "RemoveContentButton";
            this.RemoveContentButton.Size = new System.Drawing.Size(20, 20);
            this.RemoveContentButton.TabIndex = 95;
            this.RemoveContentButton.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.RemoveContentButton.Click += new System.EventHandler(this.RemoveContentButton_Click);
            // 
            // AddContentButton
            // 
            this.AddContentButton.BackColor = System.Drawing.Color.Transparent;
            this.AddContentButton.Cursor = System.Windows.Forms.Cursors.Hand;
#if SLIDEGEN
            this.AddContentButton.Image = global::Lormevik.SlideGen.Office.Properties.Resources.AddTag_16;
#else
            this.AddContentButton.Image = global::Lormevik.DocGen.Office.Properties.Resources.AddTag_16;
#endif
            this.AddContentButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AddContentButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.AddContentButton.Location = new System.Drawing.Point(421, 45);
            this.AddContentButton.Name = "AddContentButton";
            this.AddContentButton.Size = new System.Drawing.Size(20, 20);
            this.AddContentButton.TabIndex = 94;
            this.AddContentButton.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.AddContentButton.Click += new System.EventHandler(this.AddContentButton_Click);
            // 
            // DocumentsDownButton
            // 
            this.DocumentsDownButton.Cursor = System.Windows.Forms.Cursors.Hand;
#if SLIDEGEN
            this.DocumentsDownButton.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Move_Down_32;
#else
            this.DocumentsDownButton.Image = global::Lormevik.DocGen.Office.Properties.Resources.Move_Down_32;
#endif
            this.DocumentsDownButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DocumentsDownButton.Location = new System.Drawing.Point(421, 203);
            this.DocumentsDownButton.Name = "DocumentsDownButton";
            this.DocumentsDownButton.Size = new System.Drawing.Size(32, 32);
            this.DocumentsDownButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.DocumentsDownButton.TabIndex = 90;
            this.DocumentsDownButton.TabStop = false;
            this.DocumentsDownButton.Click += new System.EventHandler(this.DocumentsDownButton_Click);
            // 
            // DocumentsUpButton
            // 
            this.DocumentsUpButton.Cursor = System.Windows.Forms.Cursors.Hand;
#if SLIDEGEN
            this.DocumentsUpButton.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Move_Up_32;
#else
            this.DocumentsUpButton.Image = global::Lormevik.DocGen.Office.Properties.Resources.Move_Up_32;
#endif
            this.DocumentsUpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DocumentsUpButton.Location = new System.Drawing.Point(421, 165);
            this.DocumentsUpButton.Name = "DocumentsUpButton";
            this.DocumentsUpButton.Size = new System.Drawing.Size(32, 32);
            this.DocumentsUpButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.DocumentsUpButton.TabIndex = 89;
            this.DocumentsUpButton.TabStop = false;
            this.DocumentsUpButton.Click += new System.EventHandler(this.DocumentsUpButton_Click);
            // 
            // ContentDataGridView
            // 
            this.ContentDataGridView.AllowUserToAddRows = false;
            this.ContentDataGridView.AllowUserToDeleteRows = false;
            this.ContentDataGridView.AllowUserToResizeColumns = false;
            this.ContentDataGridView.AllowUserToResizeRows = false;
            this.ContentDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.ContentDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ContentDataGridView.CausesValidation = false;
            this.ContentDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            columnHeadersCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            columnHeadersCellStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeadersCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            columnHeadersCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeadersCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeadersCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeadersCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ContentDataGridView.ColumnHeadersDefaultCellStyle = columnHeadersCellStyle;
            this.ContentDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TitleColumn,
            this.RuleColumn,
            this.MandatoryColumn});
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font("Calibri", 9.75F);
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ContentDataGridView.DefaultCellStyle = defaultCellStyle;
            this.ContentDataGridView.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.ContentDataGridView.Location = new System.Drawing.Point(5, 20);
            this.ContentDataGridView.MultiSelect = false;
            this.ContentDataGridView.Name = "ContentDataGridView";
            rowHeadersCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeadersCellStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeadersCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rowHeadersCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeadersCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeadersCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeadersCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ContentDataGridView.RowHeadersDefaultCellStyle = rowHeadersCellStyle;
            this.ContentDataGridView.RowHeadersVisible = false;
            this.ContentDataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ContentDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ContentDataGridView.Size = new System.Drawing.Size(410, 215);
            this.ContentDataGridView.TabIndex = 82;
            this.ContentDataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.SelectedDocumentsDataGridView_CellEndEdit);
            this.ContentDataGridView.SelectionChanged += new System.EventHandler(this.ContentDataGridView_SelectionChanged);
            // 
            // TitleColumn
            // 
            this.TitleColumn.HeaderText = "Title";
            this.TitleColumn.Name = "TitleColumn";
            this.TitleColumn.ReadOnly = true;
            this.TitleColumn.Width = 181;
            // 
            // RuleColumn
            // 
            this.RuleColumn.HeaderText = "Rule";
            this.RuleColumn.Name = "RuleColumn";
            this.RuleColumn.Width = 150;
            // 
            // MandatoryColumn
            // 
            this.MandatoryColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.MandatoryColumn.HeaderText = "Mandatory";
            this.MandatoryColumn.Name = "MandatoryColumn";
            // 
            // BreezeContent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox1);
            this.Name = "BreezeContent";
            this.Size = new System.Drawing.Size(460, 245);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DocumentsDownButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DocumentsUpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContentDataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        public DevComponents.DotNetBar.Controls.DataGridViewX ContentDataGridView;
        private System.Windows.Forms.PictureBox DocumentsDownButton;
        private System.Windows.Forms.PictureBox DocumentsUpButton;
        private System.Windows.Forms.DataGridViewCheckBoxColumn IsMandatoryColumn;
        private System.Windows.Forms.LinkLabel RemoveContentButton;
        private System.Windows.Forms.LinkLabel AddContentButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn TitleColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn RuleColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn MandatoryColumn;
    }
}
