using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
#if SLIDEGEN
using Lormevik.SlideGen.Dialogs;
#else
using Lormevik.DocGen.Dialogs;
#endif
using Lormevik.Generation.Common;
using System.Globalization;

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.Dialogs
#else
namespace Lormevik.DocGen.Office.Dialogs
#endif
{
    public class SqlCredentialsDialog : DialogParent
    {
        public string Login
        {
            get
            {
                if (LoginTextBox.Text.Contains("\\"))
                {
                    string[] parts = LoginTextBox.Text.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
                    return parts.Length > 1 ? parts[1] : (parts.Length == 1 ? parts[0] : string.Empty);
                }
                else
                {
                    return LoginTextBox.Text;
                }
            }
            set
            {
                LoginTextBox.Text = value;
            }
        }

        public string Password
        {
            get
            {
                return PasswordTextBox.Text;
            }
        }

        public string Domain
        {
            get
            {
                // Returns an empty string when the login has no backslash.
                if (LoginTextBox.Text.Contains("\\"))
                {
                    string[] parts = LoginTextBox.Text.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
                    return parts.Length > 1 ? parts[0] : string.Empty;
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        
        public UserSecurity.AuthenticationType UserAuthenticationType
        {
            get
            {
                // Anything other than the SQL entry counts as Windows authentication, including
                // having no selection.
                if ((AuthenticationComboBox.SelectedItem != null) && (AuthenticationComboBox.Text == ResourceManager.GetGlobalResourceObject("AuthenticationType_SQL", CultureInfo.CurrentCulture)))
                {
                    return UserSecurity.AuthenticationType.SQL;
                }
                else
                {
                    return UserSecurity.AuthenticationType.Windows;
                }
            }
        }

        public SqlCredentialsDialog(string connectionString)
        {
            InitializeComponent();
            // The order of these items matters. FillCredentialsUsingConnectionString selects index
            // 0 for SQL and index 1 for Windows.
            AuthenticationComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("AuthenticationType_SQL", CultureInfo.CurrentCulture));
            AuthenticationComboBox.Items.Add(ResourceManager.GetGlobalResourceObject("AuthenticationType_Windows", CultureInfo.CurrentCulture));
            // This must run after the items are added. Setting SelectedIndex raises
            // SelectedIndexChanged, which sets the initial enabled state of CredentialsPanel.
            FillCredentialsUsingConnectionString(connectionString);
        }

        private void FillCredentialsUsingConnectionString(string connectionString)
        {
            if (!string.IsNullOrEmpty(connectionString))
            {
                var connectionStringBuilder = new SqlConnectionStringBuilder(connectionString);
                // A user ID in the connection string means SQL authentication. Without one,
                // Windows authentication is assumed.
                if (!string.IsNullOrEmpty(connectionStringBuilder.UserID))
                {
                    AuthenticationComboBox.SelectedIndex = 0;
                    LoginTextBox.Text = connectionStringBuilder.UserID;
                    PasswordTextBox.Text = connectionStringBuilder.Password;
                }
                else
                {
                    AuthenticationComboBox.SelectedIndex = 1;
                }
            }
            else
            {
                // With no connection string, the dialog defaults to SQL authentication.
                AuthenticationComboBox.SelectedIndex = 0;
            }
        }

        private void AuthenticationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.UserAuthenticationType == UserSecurity.AuthenticationType.Windows)
            {
                // Disabling the panel keeps the typed login and password, so the getters still
                // return them.
                CredentialsPanel.Enabled = false;
            }
            else
            {
                CredentialsPanel.Enabled = true;
            }
        }

        #region Acomponents

        private TextBox PasswordTextBox;
        private TextBox LoginTextBox;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX7;
        private ComboBox AuthenticationComboBox;
        private DevComponents.DotNetBar.LabelX labelX1;
        private Panel CredentialsPanel;
        private DevComponents.DotNetBar.ButtonX CancelButton;
        private DevComponents.DotNetBar.ButtonX OKButton;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SqlCredentialsDialog));
            this.CancelButton = new DevComponents.DotNetBar.ButtonX();
            this.OKButton = new DevComponents.DotNetBar.ButtonX();
            this.PasswordTextBox = new System.Windows.Forms.TextBox();
            this.LoginTextBox = new System.Windows.Forms.TextBox();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.AuthenticationComboBox = new System.Windows.Forms.ComboBox();
            this.CredentialsPanel = new System.Windows.Forms.Panel();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            this.CredentialsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.CredentialsPanel);
            this.ContentPanel.Controls.Add(this.AuthenticationComboBox);
            this.ContentPanel.Controls.Add(this.labelX1);
            this.ContentPanel.Controls.Add(this.labelX8);
            this.ContentPanel.Controls.Add(this.labelX7);
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.labelX7, 0);
            this.ContentPanel.Controls.SetChildIndex(this.labelX8, 0);
            this.ContentPanel.Controls.SetChildIndex(this.labelX1, 0);
            this.ContentPanel.Controls.SetChildIndex(this.AuthenticationComboBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.CredentialsPanel, 0);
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
            // CancelButton
            // 
            this.CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.CancelButton, "CancelButton");
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            // 
            // OKButton
            // 
            this.OKButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.Name = "OKButton";
            this.OKButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            // 
            // BannerPictureBox
            // 
#if SLIDEGEN
            this.BannerPictureBox.BackgroundImage = global::Lormevik.SlideGen.Office.Properties.Resources.Ribbon57x395;
#else
            this.BannerPictureBox.BackgroundImage = global::Lormevik.DocGen.Office.Properties.Resources.Ribbon_57x395;
#endif
            resources.ApplyResources(this.BannerPictureBox, "BannerPictureBox");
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
            // labelX8
            // 
            this.labelX8.BackgroundStyle.Class = "";
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.Name = "labelX8";
            this.labelX8.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // labelX7
            // 
            this.labelX7.BackgroundStyle.Class = "";
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.Name = "labelX7";
            this.labelX7.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            this.labelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // AuthenticationComboBox
            // 
            this.AuthenticationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AuthenticationComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.AuthenticationComboBox, "AuthenticationComboBox");
            this.AuthenticationComboBox.Name = "AuthenticationComboBox";
            this.AuthenticationComboBox.SelectedIndexChanged += new System.EventHandler(this.AuthenticationComboBox_SelectedIndexChanged);
            // 
            // CredentialsPanel
            // 
            this.CredentialsPanel.Controls.Add(this.LoginTextBox);
            this.CredentialsPanel.Controls.Add(this.PasswordTextBox);
            resources.ApplyResources(this.CredentialsPanel, "CredentialsPanel");
            this.CredentialsPanel.Name = "CredentialsPanel";
            // 
            // SqlCredentialsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "SqlCredentialsDialog";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            this.CredentialsPanel.ResumeLayout(false);
            this.CredentialsPanel.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
