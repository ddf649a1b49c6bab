/*
 * Lets the user either enter sign-in details or see who is signed in and what template permission
 * they have. The constructor shows the status panel only when the template metadata has a server
 * URL and a permissions object; in every other case it shows the login panel. From the status
 * panel, the sign-in link switches to the login panel. Okay writes the login panel's values into
 * the shared UserSecurity instance, saves them and clears ServiceManager. The combo box index
 * doubles as the AuthenticationType value, so the items must sit in enum order.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Lormevik.Generation.Common;
using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Dialogs;
using System.Globalization;
using Lormevik.SlideGen.Office.Properties;
using static Lormevik.Generation.Common.Enumerations;

namespace Lormevik.SlideGen.Office.Dialogs
{
    public partial class CredentialsDialog : DialogParent
    {

        #region Constructor

        public CredentialsDialog(TemplateMetadata templateMetadata)
        {
            InitializeComponent();
            LoginPanel.Visible = true;
            CredentialsPanel.Visible = false;
            if (null != templateMetadata)
            {
                if (!string.IsNullOrEmpty(templateMetadata.ServerUrl))
                {
                    if (null != templateMetadata.Permissions)
                    {
                        // The status panel replaces the login panel here, so Okay will save
                        // nothing unless the user later follows the sign-in link.
                        LoginPanel.Visible = false;
                        CredentialsPanel.Visible = true;

                        ShowStatus(templateMetadata);
                    }
                }
            }
            // Items are added last, after ShowStatus, so a caller that sets UserAuthenticationType
            // after construction finds all five entries in place.
            PopulateAuthenticationTypes();
        }

        #endregion
        #region Public Properties

        public string Login
        {
            get
            {
                // Without a backslash the whole text is the login and Domain is empty.
                if (LoginTextBox.Text.Contains(@"\"))
                {
                    // With "corp\jdoe" this returns "jdoe". Empty parts are dropped, so "\jdoe"
                    // yields a single part, which is the login.
                    string[] parts = LoginTextBox.Text.Split(new[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
                    return parts.Length > 1 ? parts[1] : (parts.Length == 1 ? parts[0] : string.Empty);
                }
                return LoginTextBox.Text;
            }
            set
            {
                LoginTextBox.Text = value;
            }
        }

        /// <summary>
        /// Read on each access straight from the text box; nothing is cached.
        /// </summary>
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
                if (LoginTextBox.Text.Contains(@"\"))
                {
                    // With "corp\jdoe" this returns "corp"; anything after a second backslash is
                    // ignored by both Domain and Login. A single part is the login, not the domain.
                    string[] parts = LoginTextBox.Text.Split(new[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
                    return parts.Length > 1 ? parts[0] : string.Empty;
                }
                return string.Empty;
            }
        }
        public UserSecurity.AuthenticationType UserAuthenticationType
        {
            get
            {
                // Relies on each item's index equalling its enum value, as
                // PopulateAuthenticationTypes arranges. With no selection the index is -1, which
                // is cast as it is.
                return (UserSecurity.AuthenticationType)AuthenticationComboBox.SelectedIndex;
            }
            set
            {
                // The index must lie within the items already added, or the combo box throws.
                // Setting it raises SelectedIndexChanged, which updates which fields are visible.
                AuthenticationComboBox.SelectedIndex = (int)value;
            }
        }
        public string SecureTokenServiceUrl
        {
            get
            {
                return TokenServiceTextBox.Text;
            }
            set
            {
                TokenServiceTextBox.Text = value;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Always returns true. Credentials are written only while the login panel is visible; from
        /// the status panel the dialog closes with no changes.
        /// </summary>
        public override bool Okay()
        {
            if (LoginPanel.Visible)
            {
                UserSecurity.GetInstance().Username = Login;
                UserSecurity.GetInstance().Password = Password;
                UserSecurity.GetInstance().Domain = Domain;
                UserSecurity.GetInstance().UserAuthenticationType = UserAuthenticationType;
                UserSecurity.GetInstance().SecureTokenServiceUrl = SecureTokenServiceUrl;

                // All five values are assigned before a single Save, so they are stored together.
                UserSecurity.GetInstance().Save();

                // Runs only after the new credentials have been saved.
                ServiceManager.Clear();
            }
            return true;
        }

        #endregion
        #region Private Methods

        private void PopulateAuthenticationTypes()
        {

            const UserSecurity.AuthenticationType authenticationTypeWindows = UserSecurity.AuthenticationType.Windows;
            const UserSecurity.AuthenticationType authenticationTypeAdfsForms = UserSecurity.AuthenticationType.Formsbased;
            const UserSecurity.AuthenticationType authenticationTypeAdfsClaims = UserSecurity.AuthenticationType.Claimsbased;
            const UserSecurity.AuthenticationType authenticationTypeSiteMinder = UserSecurity.AuthenticationType.SiteMinder;
            const UserSecurity.AuthenticationType authenticationTypeFederated = UserSecurity.AuthenticationType.Federated;

            // Insert at index (int)value only works while that index is no more than the current
            // item count. So the five values must run 0 to 4 in exactly this call order, or Insert
            // throws.
            AuthenticationComboBox.Items.Insert(
                (int)authenticationTypeWindows,
                authenticationTypeWindows.Display(CultureInfo.CurrentCulture));
            AuthenticationComboBox.Items.Insert(
                (int)authenticationTypeAdfsForms,
                authenticationTypeAdfsForms.Display(CultureInfo.CurrentCulture));
            AuthenticationComboBox.Items.Insert(
                (int)authenticationTypeAdfsClaims,
                authenticationTypeAdfsClaims.Display(CultureInfo.CurrentCulture));
            AuthenticationComboBox.Items.Insert(
                (int)authenticationTypeSiteMinder,
                authenticationTypeSiteMinder.Display(CultureInfo.CurrentCulture));
            AuthenticationComboBox.Items.Insert(
                (int)authenticationTypeFederated,
                authenticationTypeFederated.Display(CultureInfo.CurrentCulture));
        }

        private void ShowStatus(TemplateMetadata templateMetadata)
        {
            try
            {
                // The colour is reset to black first; it turns red-orange only when the looked-up
                // permission is None.
                labelPermissions.ForeColor = System.Drawing.Color.Black;

                // These defaults stay on screen if the lookup below returns null or throws,
                // because the catch block swallows every exception.
                labelLogin.Text = UserSecurity.GetInstance().CurrentSignedInUserName;
                labelAuthentication.Text = UserSecurity.GetInstance().UserAuthenticationType.Display(CultureInfo.CurrentCulture);
                labelPermissions.Text = Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Name_AdministratorPermission", CultureInfo.CurrentCulture);

                if (null != templateMetadata)
                {
                    if (!string.IsNullOrEmpty(templateMetadata.ServerUrl))
                    {
                        // Queries the server for the current user's permission on this template.
                        Permissions permissions = CommonFunctions.GetCurrentUserPermission(templateMetadata.ServerUrl, templateMetadata.Properties);
                        if (null != permissions)
                        {
                            // An empty user name from the server keeps the signed-in name set
                            // above.
                            if (!string.IsNullOrEmpty(permissions.User.Name))
                            {
                                labelLogin.Text = permissions.User.Name;
                            }
                            labelPermissions.Text = permissions.GetTemplatePermission(CultureInfo.CurrentCulture);
                            if (permissions.TemplatePermission == TemplatePermission.None)
                            {
                                labelPermissions.ForeColor = System.Drawing.Color.FromArgb(192, 64, 0);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Events

        private void AuthenticationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The token service field is shown only for claims-based authentication.
            if (AuthenticationComboBox.SelectedIndex == (int)UserSecurity.AuthenticationType.Claimsbased)
            {
                ClaimsBasedPanel.Visible = true;
            }
            else
            {
                ClaimsBasedPanel.Visible = false;
            }
            // Federated sign-in hides the login and password boxes and their labels. Any other
            // choice shows them again, so switching away from Federated restores them.
            if (AuthenticationComboBox.SelectedIndex == (int)UserSecurity.AuthenticationType.Federated)
            {
                ClaimsBasedPanel.Visible = false;
                labelX7.Visible = false;
                labelX8.Visible = false;
                LoginTextBox.Visible = false;
                PasswordTextBox.Visible = false;
            }
            else
            {
                labelX7.Visible = true;
                labelX8.Visible = true;
                LoginTextBox.Visible = true; ;
                PasswordTextBox.Visible = true;
            }
        }

        private void linkLabelEditProxySettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opened modally; its result is ignored here, and the proxy settings are handled by
            // that dialog.
            var dialog = new ProxyServerSettingsDialog();
            dialog.ShowDialog();
        }

        private void linkLabelSignIn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Switches to the login panel, so a later Okay saves whatever the user enters there.
            LoginPanel.Visible = true;
            CredentialsPanel.Visible = false;
        }


        #endregion

    }
}
