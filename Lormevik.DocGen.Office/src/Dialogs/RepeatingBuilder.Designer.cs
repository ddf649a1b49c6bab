namespace Lormevik.DocGen.Office.Dialogs
{
	partial class RepeatingBuilder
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RepeatingBuilder));
			this.TableTagLinkButton = new System.Windows.Forms.LinkLabel();
			this.txtTableName = new System.Windows.Forms.TextBox();
			this.PanelLabelExpression = new System.Windows.Forms.Label();
			this.ContentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
			this.panel5.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// ContentPanel
			// 
			this.ContentPanel.Controls.Add(this.TableTagLinkButton);
			this.ContentPanel.Controls.Add(this.txtTableName);
			this.ContentPanel.Controls.Add(this.PanelLabelExpression);
			resources.ApplyResources(this.ContentPanel, "ContentPanel");
			this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
			this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
			this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
			this.ContentPanel.Controls.SetChildIndex(this.PanelLabelExpression, 0);
			this.ContentPanel.Controls.SetChildIndex(this.txtTableName, 0);
			this.ContentPanel.Controls.SetChildIndex(this.TableTagLinkButton, 0);
			// 
			// HeaderPictureBox
			// 
			this.HeaderPictureBox.Image = global::Lormevik.DocGen.Office.Properties.Resources.Repeating_Sections_64;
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
			this.BannerPictureBox.BackgroundImage = global::Lormevik.DocGen.Office.Properties.Resources.Ribbon_57x395;
			resources.ApplyResources(this.BannerPictureBox, "BannerPictureBox");
			// 
			// TableTagLinkButton
			// 
			resources.ApplyResources(this.TableTagLinkButton, "TableTagLinkButton");
			this.TableTagLinkButton.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.TableTagLinkButton.Name = "TableTagLinkButton";
			this.TableTagLinkButton.TabStop = true;
			this.TableTagLinkButton.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.TableTagLinkButton_LinkClicked);
			// 
			// txtTableName
			// 
			resources.ApplyResources(this.txtTableName, "txtTableName");
			this.txtTableName.Name = "txtTableName";
			// 
			// PanelLabelExpression
			// 
			resources.ApplyResources(this.PanelLabelExpression, "PanelLabelExpression");
			this.PanelLabelExpression.Name = "PanelLabelExpression";
			// 
			// RepeatingBuilder
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "RepeatingBuilder";
			this.ContentPanel.ResumeLayout(false);
			this.ContentPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
			this.panel5.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.LinkLabel TableTagLinkButton;
		private System.Windows.Forms.TextBox txtTableName;
		private System.Windows.Forms.Label PanelLabelExpression;
	}
}
