using System.Drawing;
using DevComponents.DotNetBar;

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.Dialogs
#else
namespace Lormevik.DocGen.Office.Dialogs
#endif
{
    partial class ImageTagDialog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox WidthTextBox;
        private System.Windows.Forms.TextBox HeightTextBox;
        private LabelX labelX2;
        private LabelX labelX1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageTagDialog));
            this.HeightTextBox = new System.Windows.Forms.TextBox();
            this.WidthTextBox = new System.Windows.Forms.TextBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.HeightTextBox);
            this.ContentPanel.Controls.Add(this.labelX2);
            this.ContentPanel.Controls.Add(this.labelX1);
            this.ContentPanel.Controls.Add(this.WidthTextBox);
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            this.ContentPanel.Controls.SetChildIndex(this.WidthTextBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.labelX1, 0);
            this.ContentPanel.Controls.SetChildIndex(this.labelX2, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeightTextBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            // 
            // HeaderPictureBox
            // 
#if SLIDEGEN
            this.HeaderPictureBox.Image = Lormevik.SlideGen.Office.Properties.Resources.ImageTag_16;
#else
            this.HeaderPictureBox.Image = Lormevik.DocGen.Office.Properties.Resources.ImageTag_16;
#endif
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
#if SLIDEGEN
            this.BannerPictureBox.BackgroundImage = Lormevik.SlideGen.Office.Properties.Resources.Ribbon57x395;
#else
            this.BannerPictureBox.BackgroundImage = Lormevik.DocGen.Office.Properties.Resources.Ribbon_57x395;
#endif
            resources.ApplyResources(this.BannerPictureBox, "BannerPictureBox");
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            // 
            // CancelButton
            // 
            resources.ApplyResources(this.CancelButton, "CancelButton");
            // 
            // HeightTextBox
            // 
            resources.ApplyResources(this.HeightTextBox, "HeightTextBox");
            this.HeightTextBox.Name = "HeightTextBox";
            this.HeightTextBox.TextChanged += new System.EventHandler(this.txtHeight_TextChanged);
            // 
            // WidthTextBox
            // 
            resources.ApplyResources(this.WidthTextBox, "WidthTextBox");
            this.WidthTextBox.Name = "WidthTextBox";
            this.WidthTextBox.TextChanged += new System.EventHandler(this.txtWidth_TextChanged);
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            this.labelX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            this.labelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // ImageTagDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "ImageTagDialog";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
