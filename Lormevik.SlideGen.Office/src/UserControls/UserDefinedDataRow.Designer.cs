namespace Lormevik.SlideGen.Office.UserControls
{
    partial class UserDefinedDataRow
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblDataType = new System.Windows.Forms.Label();
            this.OperatorContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DeletePicture = new System.Windows.Forms.PictureBox();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.txtTagName = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.DeletePicture)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDataType
            // 
            this.lblDataType.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDataType.Location = new System.Drawing.Point(189, 4);
            this.lblDataType.Name = "lblDataType";
            this.lblDataType.Size = new System.Drawing.Size(85, 18);
            this.lblDataType.TabIndex = 2;
            this.lblDataType.Text = "Data Type";
            this.lblDataType.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblDataType.MouseEnter += new System.EventHandler(this.HighlightRow);
            this.lblDataType.MouseLeave += new System.EventHandler(this.RestoreRowColor);
            this.lblDataType.MouseHover += new System.EventHandler(this.HighlightRow);
            // 
            // OperatorContextMenu
            // 
            this.OperatorContextMenu.Name = "contextMenuStrip1";
            this.OperatorContextMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // DeletePicture
            // 
            this.DeletePicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DeletePicture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DeletePicture.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Delete_16;
            this.DeletePicture.Location = new System.Drawing.Point(481, 2);
            this.DeletePicture.Name = "DeletePicture";
            this.DeletePicture.Size = new System.Drawing.Size(16, 16);
            this.DeletePicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.DeletePicture.TabIndex = 4;
            this.DeletePicture.TabStop = false;
            this.DeletePicture.MouseEnter += new System.EventHandler(this.HighlightRow);
            this.DeletePicture.MouseLeave += new System.EventHandler(this.RestoreRowColor);
            this.DeletePicture.MouseHover += new System.EventHandler(this.HighlightRow);
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(280, 0);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(195, 20);
            this.txtValue.TabIndex = 5;
            // 
            // txtTagName
            // 
            this.txtTagName.Location = new System.Drawing.Point(2, 1);
            this.txtTagName.Name = "txtTagName";
            this.txtTagName.ReadOnly = true;
            this.txtTagName.Size = new System.Drawing.Size(195, 20);
            this.txtTagName.TabIndex = 6;
            // 
            // UserDefinedDataRow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtTagName);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.DeletePicture);
            this.Controls.Add(this.lblDataType);
            this.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.Name = "UserDefinedDataRow";
            this.Size = new System.Drawing.Size(500, 22);
            this.MouseEnter += new System.EventHandler(this.HighlightRow);
            this.MouseLeave += new System.EventHandler(this.RestoreRowColor);
            this.MouseHover += new System.EventHandler(this.HighlightRow);
            ((System.ComponentModel.ISupportInitialize)(this.DeletePicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblDataType;
        private System.Windows.Forms.ContextMenuStrip OperatorContextMenu;
        private System.Windows.Forms.PictureBox DeletePicture;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.TextBox txtTagName;
    }
}
