using DevComponents.DotNetBar;

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.Dialogs
#else
namespace Lormevik.DocGen.Office.Dialogs
#endif
{
    partial class ProxyServerSettingsDialog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtLogin;
        private LabelX labelXPassword;
        private LabelX labelXUsername;
        private System.Windows.Forms.GroupBox groupBoxCredentials;
        private System.Windows.Forms.CheckBox checkBoxUseProxySettings;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxUseDefaultCredentials;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProxyServerSettingsDialog));
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtLogin = new System.Windows.Forms.TextBox();
            this.labelXPassword = new DevComponents.DotNetBar.LabelX();
            this.labelXUsername = new DevComponents.DotNetBar.LabelX();
            this.checkBoxUseProxySettings = new System.Windows.Forms.CheckBox();
            this.groupBoxCredentials = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxUseDefaultCredentials = new System.Windows.Forms.CheckBox();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            this.groupBoxCredentials.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.groupBoxCredentials);
            this.ContentPanel.Controls.Add(this.label1);
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.label1, 0);
            this.ContentPanel.Controls.SetChildIndex(this.groupBoxCredentials, 0);
            // 
            // HeaderPictureBox
            // 
#if SLIDEGEN
            this.HeaderPictureBox.Image = global::Lormevik.SlideGen.Office.Properties.Resources.SignIn_64;
#else
            this.HeaderPictureBox.Image = global::Lormevik.DocGen.Office.Properties.Resources.Sign_In_64;
#endif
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
            // OKButton
            // 
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // BannerPictureBox
            // 
#if SLIDEGEN
            this.BannerPictureBox.Image = global::Lormevik.SlideGen.Office.Properties.Resources.Ribbon57x395;
#else
            this.BannerPictureBox.Image = global::Lormevik.DocGen.Office.Properties.Resources.Ribbon_57x395;
#endif
            resources.ApplyResources(this.BannerPictureBox, "BannerPictureBox");
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            // 
            // txtLogin
            // 
            resources.ApplyResources(this.txtLogin, "txtLogin");
            this.txtLogin.Name = "txtLogin";
            // 
            // labelXPassword
            // 
            this.labelXPassword.BackgroundStyle.Class = "";
            this.labelXPassword.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelXPassword, "labelXPassword");
            this.labelXPassword.Name = "labelXPassword";
            this.labelXPassword.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // labelXUsername
            // 
            this.labelXUsername.BackgroundStyle.Class = "";
            this.labelXUsername.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelXUsername, "labelXUsername");
            this.labelXUsername.Name = "labelXUsername";
            this.labelXUsername.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // checkBoxUseProxySettings
            // 
            resources.ApplyResources(this.checkBoxUseProxySettings, "checkBoxUseProxySettings");
            this.checkBoxUseProxySettings.Name = "checkBoxUseProxySettings";
            this.checkBoxUseProxySettings.UseVisualStyleBackColor = true;
            this.checkBoxUseProxySettings.CheckedChanged += new System.EventHandler(this.checkBoxUseProxySettings_CheckedChanged);
            // 
            // groupBoxCredentials
            // 
            this.groupBoxCredentials.Controls.Add(this.checkBoxUseDefaultCredentials);
            this.groupBoxCredentials.Controls.Add(this.checkBoxUseProxySettings);
            this.groupBoxCredentials.Controls.Add(this.labelXUsername);
            this.groupBoxCredentials.Controls.Add(this.labelXPassword);
            this.groupBoxCredentials.Controls.Add(this.txtLogin);
            this.groupBoxCredentials.Controls.Add(this.txtPassword);
            resources.ApplyResources(this.groupBoxCredentials, "groupBoxCredentials");
            this.groupBoxCredentials.Name = "groupBoxCredentials";
            this.groupBoxCredentials.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // checkBoxUseDefaultCredentials
            // 
            resources.ApplyResources(this.checkBoxUseDefaultCredentials, "checkBoxUseDefaultCredentials");
            this.checkBoxUseDefaultCredentials.Name = "checkBoxUseDefaultCredentials";
            this.checkBoxUseDefaultCredentials.UseVisualStyleBackColor = true;
            this.checkBoxUseDefaultCredentials.CheckedChanged += new System.EventHandler(this.checkBoxUseDefaultCredentials_CheckedChanged);
            // 
            // ProxyServerSettingsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "ProxyServerSettingsDialog";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            this.groupBoxCredentials.ResumeLayout(false);
            this.groupBoxCredentials.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
