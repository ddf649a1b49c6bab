namespace Lormevik.SlideGen.Office.UserControls
{
    partial class DynamicFilterRow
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
            this.components = new System.ComponentModel.Container();
            this.cmbSourceField = new System.Windows.Forms.ComboBox();
            this.lblAndOr = new System.Windows.Forms.Label();
            this.lblOperator = new System.Windows.Forms.Label();
            this.cmbValue = new System.Windows.Forms.ComboBox();
            this.OperatorContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DeletePicture = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.DeletePicture)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbSourceField
            // 
            this.cmbSourceField.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmbSourceField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSourceField.FormattingEnabled = true;
            this.cmbSourceField.Location = new System.Drawing.Point(0, 0);
            this.cmbSourceField.Name = "cmbSourceField";
            this.cmbSourceField.Size = new System.Drawing.Size(150, 21);
            this.cmbSourceField.TabIndex = 1;
            this.cmbSourceField.MouseEnter += new System.EventHandler(this.HighlightRow);
            this.cmbSourceField.MouseLeave += new System.EventHandler(this.RestoreRowColor);
            this.cmbSourceField.MouseHover += new System.EventHandler(this.HighlightRow);
            // 
            // lblAndOr
            // 
            this.lblAndOr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAndOr.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblAndOr.Location = new System.Drawing.Point(468, 4);
            this.lblAndOr.Name = "lblAndOr";
            this.lblAndOr.Size = new System.Drawing.Size(26, 13);
            this.lblAndOr.TabIndex = 0;
            this.lblAndOr.Text = "And";
            this.lblAndOr.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblAndOr.Click += new System.EventHandler(this.lblAndOr_Click);
            this.lblAndOr.MouseEnter += new System.EventHandler(this.HighlightRow);
            this.lblAndOr.MouseLeave += new System.EventHandler(this.RestoreRowColor);
            this.lblAndOr.MouseHover += new System.EventHandler(this.HighlightRow);
            // 
            // lblOperator
            // 
            this.lblOperator.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblOperator.Location = new System.Drawing.Point(156, 4);
            this.lblOperator.Name = "lblOperator";
            this.lblOperator.Size = new System.Drawing.Size(85, 18);
            this.lblOperator.TabIndex = 2;
            this.lblOperator.Text = "does not equal";
            this.lblOperator.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblOperator.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label2_MouseDown);
            this.lblOperator.MouseEnter += new System.EventHandler(this.HighlightRow);
            this.lblOperator.MouseLeave += new System.EventHandler(this.RestoreRowColor);
            this.lblOperator.MouseHover += new System.EventHandler(this.HighlightRow);
            // 
            // cmbValue
            // 
            this.cmbValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbValue.FormattingEnabled = true;
            this.cmbValue.Location = new System.Drawing.Point(247, 0);
            this.cmbValue.Name = "cmbValue";
            this.cmbValue.Size = new System.Drawing.Size(196, 21);
            this.cmbValue.TabIndex = 3;
            this.cmbValue.MouseEnter += new System.EventHandler(this.HighlightRow);
            this.cmbValue.MouseLeave += new System.EventHandler(this.RestoreRowColor);
            this.cmbValue.MouseHover += new System.EventHandler(this.HighlightRow);
            // 
            // OperatorContextMenu
            // 
            this.OperatorContextMenu.Name = "contextMenuStrip1";
            this.OperatorContextMenu.Size = new System.Drawing.Size(61, 4);
            this.OperatorContextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OperatorContextMenu_ItemClicked);
            // 
            // DeletePicture
            // 
            this.DeletePicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DeletePicture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DeletePicture.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Delete_16;
            this.DeletePicture.Location = new System.Drawing.Point(449, 2);
            this.DeletePicture.Name = "DeletePicture";
            this.DeletePicture.Size = new System.Drawing.Size(16, 16);
            this.DeletePicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.DeletePicture.TabIndex = 4;
            this.DeletePicture.TabStop = false;
            this.DeletePicture.Click += new System.EventHandler(this.DeletePicture_Click);
            this.DeletePicture.MouseEnter += new System.EventHandler(this.HighlightRow);
            this.DeletePicture.MouseLeave += new System.EventHandler(this.RestoreRowColor);
            this.DeletePicture.MouseHover += new System.EventHandler(this.HighlightRow);
            // 
            // DynamicFilterRow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DeletePicture);
            this.Controls.Add(this.cmbValue);
            this.Controls.Add(this.lblOperator);
            this.Controls.Add(this.lblAndOr);
            this.Controls.Add(this.cmbSourceField);
            this.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.Name = "DynamicFilterRow";
            this.Size = new System.Drawing.Size(500, 22);
            this.MouseEnter += new System.EventHandler(this.HighlightRow);
            this.MouseLeave += new System.EventHandler(this.RestoreRowColor);
            this.MouseHover += new System.EventHandler(this.HighlightRow);
            ((System.ComponentModel.ISupportInitialize)(this.DeletePicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cmbSourceField;
        private System.Windows.Forms.Label lblAndOr;
        private System.Windows.Forms.Label lblOperator;
        private System.Windows.Forms.ComboBox cmbValue;
        private System.Windows.Forms.ContextMenuStrip OperatorContextMenu;
        private System.Windows.Forms.PictureBox DeletePicture;
    }
}
