#if SLIDEGEN
namespace Lormevik.SlideGen.Office.Dialogs
#else
namespace Lormevik.DocGen.Office.Dialogs
#endif
{
    partial class ResultsList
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

        private void InitializeComponent()
        {
            this.lstResults = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.lstResults);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.lstResults, 0);
            // 
            // HeaderPictureBox
            // 
#if SLIDEGEN
            this.HeaderPictureBox.InitialImage = global::Lormevik.SlideGen.Office.Properties.Resources.SharepointLibrary_64;
#else
            this.HeaderPictureBox.InitialImage = global::Lormevik.DocGen.Office.Properties.Resources.SharepointLibrary_64;
#endif
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Size = new System.Drawing.Size(145, 18);
            this.HeaderLabel.Text = "Dynamic Filter Results";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(86, 4);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(5, 4);
            // 
            // lstResults
            // 
            this.lstResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lstResults.FullRowSelect = true;
            this.lstResults.Location = new System.Drawing.Point(6, 65);
            this.lstResults.Name = "lstResults";
            this.lstResults.Size = new System.Drawing.Size(500, 214);
            this.lstResults.TabIndex = 34;
            this.lstResults.UseCompatibleStateImageBehavior = false;
            this.lstResults.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 173;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Title";
            this.columnHeader2.Width = 297;
            // 
            // ResultsList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(521, 325);
            this.DoubleBuffered = true;
            this.Name = "ResultsList";
            this.Text = "Results";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView lstResults;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
    }
}
