namespace Lormevik.SlideGen.Office.Dialogs
{
    partial class SelectList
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
            this.SharePointTreeView = new Lormevik.SlideGen.Office.UserControls.SharePointTreeView();
            this.panel4 = new System.Windows.Forms.Panel();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.panel4);
            this.ContentPanel.Size = new System.Drawing.Size(407, 473);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.panel4, 0);
            // 
            // HeaderPictureBox
            // 
            this.HeaderPictureBox.Image = global::Lormevik.SlideGen.Office.Properties.Resources.SharepointLibrary_64;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Size = new System.Drawing.Size(68, 18);
            this.HeaderLabel.Text = "Select list";
            // 
            // panel5
            // 
            this.panel5.Location = new System.Drawing.Point(0, 483);
            this.panel5.Size = new System.Drawing.Size(417, 31);
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(237, 0);
            // 
            // BannerPictureBox
            // 
            this.BannerPictureBox.Location = new System.Drawing.Point(458, 40);
            // 
            // SharePointTreeView
            // 
            this.SharePointTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SharePointTreeView.ListTypeFilter = "";
            this.SharePointTreeView.Location = new System.Drawing.Point(0, 0);
            this.SharePointTreeView.Name = "SharePointTreeView";
            this.SharePointTreeView.ShowOnlyWebs = false;
            this.SharePointTreeView.Size = new System.Drawing.Size(391, 403);
            this.SharePointTreeView.TabIndex = 34;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.SharePointTreeView);
            this.panel4.Location = new System.Drawing.Point(8, 65);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(391, 403);
            this.panel4.TabIndex = 35;
            // 
            // SelectList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(417, 514);
            this.DoubleBuffered = true;
            this.Name = "SelectList";
            this.Text = "Select list";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Lormevik.SlideGen.Office.UserControls.SharePointTreeView SharePointTreeView;
        private System.Windows.Forms.Panel panel4;
    }
}
