namespace Lormevik.DocGen.Office.Dialogs
{
    partial class CredentialsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CredentialsDialog));
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.linkLabelEditProxySettings = new System.Windows.Forms.LinkLabel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.ClaimsBasedPanel = new System.Windows.Forms.Panel();
            this.TokenServiceTextBox = new System.Windows.Forms.TextBox();
            this.AuthenticationComboBox = new System.Windows.Forms.ComboBox();
            this.balloonTipLearnMore = new DevComponents.DotNetBar.BalloonTip();
            this.LoginPanel = new System.Windows.Forms.Panel();
            this.PasswordTextBox = new System.Windows.Forms.TextBox();
            this.LoginTextBox = new System.Windows.Forms.TextBox();
            this.CredentialsPanel = new System.Windows.Forms.Panel();
            this.linkLabelSignIn = new System.Windows.Forms.LinkLabel();
            this.labelPermissions = new DevComponents.DotNetBar.LabelX();
            this.labelAuthentication = new DevComponents.DotNetBar.LabelX();
            this.labelLogin = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            this.ClaimsBasedPanel.SuspendLayout();
            this.LoginPanel.SuspendLayout();
            this.CredentialsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.LoginPanel);
            this.ContentPanel.Controls.Add(this.CredentialsPanel);
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            this.ContentPanel.Controls.SetChildIndex(this.CredentialsPanel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.LoginPanel, 0);
            // 
            // HeaderPictureBox
            // 
            this.HeaderPictureBox.Image = global::Lormevik.DocGen.Office.Properties.Resources.Sign_In_64;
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
            this.BannerPictureBox.BackgroundImage = global::Lormevik.DocGen.Office.Properties.Resources.Ribbon_57x395;
            resources.ApplyResources(this.BannerPictureBox, "BannerPictureBox");
            // 
            // labelX8
            // 
            this.labelX8.BackgroundStyle.Class = "";
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.Name = "labelX8";
            this.labelX8.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // labelX7
            // 
            this.labelX7.BackgroundStyle.Class = "";
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.Name = "labelX7";
            this.labelX7.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // linkLabelEditProxySettings
            // 
            resources.ApplyResources(this.linkLabelEditProxySettings, "linkLabelEditProxySettings");
            this.linkLabelEditProxySettings.LinkColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.linkLabelEditProxySettings.Name = "linkLabelEditProxySettings";
            this.linkLabelEditProxySettings.TabStop = true;
            this.linkLabelEditProxySettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelEditProxySettings_LinkClicked);
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            this.labelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            this.labelX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // ClaimsBasedPanel
            // 
            this.ClaimsBasedPanel.Controls.Add(this.TokenServiceTextBox);
            this.ClaimsBasedPanel.Controls.Add(this.labelX2);
            resources.ApplyResources(this.ClaimsBasedPanel, "ClaimsBasedPanel");
            this.ClaimsBasedPanel.Name = "ClaimsBasedPanel";
            // 
            // TokenServiceTextBox
            // 
            resources.ApplyResources(this.TokenServiceTextBox, "TokenServiceTextBox");
            this.TokenServiceTextBox.Name = "TokenServiceTextBox";
            // 
            // AuthenticationComboBox
            // 
            this.AuthenticationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AuthenticationComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.AuthenticationComboBox, "AuthenticationComboBox");
            this.AuthenticationComboBox.Name = "AuthenticationComboBox";
            this.AuthenticationComboBox.SelectedIndexChanged += new System.EventHandler(this.AuthenticationComboBox_SelectedIndexChanged);
            // 
            // balloonTipLearnMore
            // 
            this.balloonTipLearnMore.CaptionImage = global::Lormevik.DocGen.Office.Properties.Resources.Help2;
            this.balloonTipLearnMore.Enabled = false;
            // 
            // LoginPanel
            // 
            this.LoginPanel.Controls.Add(this.PasswordTextBox);
            this.LoginPanel.Controls.Add(this.LoginTextBox);
            this.LoginPanel.Controls.Add(this.labelX1);
            this.LoginPanel.Controls.Add(this.labelX7);
            this.LoginPanel.Controls.Add(this.AuthenticationComboBox);
            this.LoginPanel.Controls.Add(this.labelX8);
            this.LoginPanel.Controls.Add(this.ClaimsBasedPanel);
            this.LoginPanel.Controls.Add(this.linkLabelEditProxySettings);
            resources.ApplyResources(this.LoginPanel, "LoginPanel");
            this.LoginPanel.Name = "LoginPanel";
            // 
            // PasswordTextBox
            // 
            resources.ApplyResources(this.PasswordTextBox, "PasswordTextBox");
            this.PasswordTextBox.Name = "PasswordTextBox";
            // 
            // LoginTextBox
            // 
            resources.ApplyResources(this.LoginTextBox, "LoginTextBox");
            this.LoginTextBox.Name = "LoginTextBox";
            // 
            // CredentialsPanel
            // 
            this.CredentialsPanel.Controls.Add(this.linkLabelSignIn);
            this.CredentialsPanel.Controls.Add(this.labelPermissions);
            this.CredentialsPanel.Controls.Add(this.labelAuthentication);
            this.CredentialsPanel.Controls.Add(this.labelLogin);
            this.CredentialsPanel.Controls.Add(this.labelX5);
            this.CredentialsPanel.Controls.Add(this.labelX4);
            this.CredentialsPanel.Controls.Add(this.labelX3);
            resources.ApplyResources(this.CredentialsPanel, "CredentialsPanel");
            this.CredentialsPanel.Name = "CredentialsPanel";
            // 
            // linkLabelSignIn
            // 
            resources.ApplyResources(this.linkLabelSignIn, "linkLabelSignIn");
            this.linkLabelSignIn.LinkColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.linkLabelSignIn.Name = "linkLabelSignIn";
            this.linkLabelSignIn.TabStop = true;
            this.linkLabelSignIn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSignIn_LinkClicked);
            // 
            // labelPermissions
            // 
            this.labelPermissions.BackgroundStyle.Class = "";
            this.labelPermissions.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelPermissions, "labelPermissions");
            this.labelPermissions.Name = "labelPermissions";
            this.labelPermissions.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // labelAuthentication
            // 
            this.labelAuthentication.BackgroundStyle.Class = "";
            this.labelAuthentication.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelAuthentication, "labelAuthentication");
            this.labelAuthentication.Name = "labelAuthentication";
            this.labelAuthentication.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // labelLogin
            // 
            this.labelLogin.BackgroundStyle.Class = "";
            this.labelLogin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelLogin, "labelLogin");
            this.labelLogin.Name = "labelLogin";
            this.labelLogin.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // labelX5
            // 
            this.labelX5.BackgroundStyle.Class = "";
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.Name = "labelX5";
            this.labelX5.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.Class = "";
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.Name = "labelX4";
            this.labelX4.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            this.labelX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // CredentialsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "CredentialsDialog";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            this.ClaimsBasedPanel.ResumeLayout(false);
            this.ClaimsBasedPanel.PerformLayout();
            this.LoginPanel.ResumeLayout(false);
            this.LoginPanel.PerformLayout();
            this.CredentialsPanel.ResumeLayout(false);
            this.CredentialsPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX7;
        private System.Windows.Forms.LinkLabel linkLabelEditProxySettings;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private System.Windows.Forms.Panel ClaimsBasedPanel;
        private System.Windows.Forms.ComboBox AuthenticationComboBox;
        private DevComponents.DotNetBar.BalloonTip balloonTipLearnMore;
        private System.Windows.Forms.Panel LoginPanel;
        private System.Windows.Forms.Panel CredentialsPanel;
        private DevComponents.DotNetBar.LabelX labelPermissions;
        private DevComponents.DotNetBar.LabelX labelAuthentication;
        private DevComponents.DotNetBar.LabelX labelLogin;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX3;
        private System.Windows.Forms.LinkLabel linkLabelSignIn;
        private System.Windows.Forms.TextBox PasswordTextBox;
        private System.Windows.Forms.TextBox LoginTextBox;
        private System.Windows.Forms.TextBox TokenServiceTextBox;
    }
}
