/*
 * Shows either the current sign-in status for a template's server or a form for entering new
 * credentials, depending on which panel the constructor makes visible. The status panel is chosen
 * when template metadata has a server URL and permissions. The sign-in link switches from the
 * status panel to the login panel. Okay writes the form values into the UserSecurity instance and
 * saves them, but only while the login panel is showing. Combo box positions equal
 * AuthenticationType integer values, so the type properties depend on PopulateAuthenticationTypes
 * having filled the list.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Lormevik.Generation.Common;
using Lormevik.DocGen.Contracts;
using PermissionType = Lormevik.Generation.Common.Enumerations.TemplatePermission;
using System.ServiceModel;
using System.ServiceModel.Security;
using Microsoft.IdentityModel.SecurityTokenService;
using System.ServiceModel.Description;
using Microsoft.IdentityModel.Protocols.WSTrust;
using Lormevik.DocGen.Dialogs;
using Microsoft.IdentityModel.Protocols.WSTrust.Bindings;

namespace Lormevik.DocGen.Office.Dialogs
{
    /// <summary>
    /// Dialog to capture user credentials
    /// </summary>
    public partial class CredentialsDialog : DialogParent
    {
        #region Public Members
        /// <summary>
        /// Gets the login entered.
        /// </summary>
        /// <value>The login.</value>
        public string Login
        {
            // Splits on backslashes, dropping empty pieces, and returns the second piece.
            // "CORP\jdoe" gives "jdoe", "\jdoe" leaves one piece and gives "jdoe", "a\b\c" gives
            // "b", and a lone "\" leaves no pieces and gives an empty string.
            get
            {
                if (LoginTextBox.Text.Contains(@"\"))
                {
                    string[] parts = LoginTextBox.Text.Split(new string[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
                    return parts.Length > 1 ? parts[1] : (parts.FirstOrDefault() ?? string.Empty);

                }
                return LoginTextBox.Text;
            }
            set
            {
                LoginTextBox.Text = value;
            }
        }

        /// <summary>
        /// Gets the password entered by the user.
        /// </summary>
        /// <value>The password.</value>
        public string Password
        {
            get
            {
                return PasswordTextBox.Text;
            }
        }

        /// <summary>
        /// Gets the user domain entered by the user.
        /// </summary>
        /// <value>The domain part of the login entered as domain\user.</value>
        public string Domain
        {
            // Uses the same split as Login but returns the first piece only when there are at
            // least two. "CORP\jdoe" gives "CORP", while "\jdoe" and "jdoe" give an empty string.
            get
            {
                if (LoginTextBox.Text.Contains(@"\"))
                {
                    string[] parts = LoginTextBox.Text.Split(new string[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
                    return parts.Length > 1 ? parts[0] : string.Empty;

                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the type of the user authentication.
        /// </summary>
        /// <value>The type of the authentication.</value>
        public UserSecurity.AuthenticationType UserAuthenticationType
        {
            get
            {
                // This cast works because item i in the list is the AuthenticationType whose value
                // is i. With no selection, the index is -1.
                return (UserSecurity.AuthenticationType)AuthenticationComboBox.SelectedIndex;
            }

            set
            {
                // Assigning SelectedIndex raises SelectedIndexChanged, so the panels and fields
                // update to match. The list is filled at the end of the constructor, so set this
                // after construction.
                AuthenticationComboBox.SelectedIndex = (int)value;
            }
        }

        /// <summary>
        /// Gets or sets the secure token service URL.
        /// </summary>
        /// <value>The token service.</value>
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
        #endregion Public Members

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CredentialsDialog"/> class.
        /// </summary>
        public CredentialsDialog(TemplateMetadata templateMetadata)
        {
            InitializeComponent();

            // The login form is the default view, used when no template status can be shown.
            LoginPanel.Visible = true;
            CredentialsPanel.Visible = false;

            // The status panel needs all three: metadata, a non-empty server URL and a non-null
            // permissions value. If any is missing, the dialog stays on the login form.
            if (templateMetadata != null && !string.IsNullOrEmpty(templateMetadata.ServerUrl) && templateMetadata.Permissions != null)
            {
                LoginPanel.Visible = false;
                CredentialsPanel.Visible = true;
                ShowStatus(templateMetadata);
            }

            // Runs in both cases, so the combo box always has its items once the constructor
            // returns.
            PopulateAuthenticationTypes();
        }

        #endregion Constructors

        #region Overrides

        /// <summary>
        /// Saves the entered credentials when the sign-in panel is shown.
        /// </summary>
        /// <returns></returns>
        public override bool Okay()
        {
            // On the status panel nothing is stored and the dialog still returns true.
            if (LoginPanel.Visible)
            {
                UserSecurity.GetInstance().Username = this.Login;
                UserSecurity.GetInstance().Password = this.Password;
                UserSecurity.GetInstance().Domain = this.Domain;
                UserSecurity.GetInstance().UserAuthenticationType = this.UserAuthenticationType;
                UserSecurity.GetInstance().SecureTokenServiceUrl = this.SecureTokenServiceUrl;
                // Save runs only after all five values have been assigned, and
                // ServiceManager.Clear runs only after Save.
                UserSecurity.GetInstance().Save();
                ServiceManager.Clear();
            }
            return true;
        }

        #endregion Overrides

        #region Private Methods

        private void PopulateAuthenticationTypes()
        {
            UserSecurity.AuthenticationType authenticationWindows = UserSecurity.AuthenticationType.Windows;
            UserSecurity.AuthenticationType authenticationFormsBased = UserSecurity.AuthenticationType.Formsbased;
            UserSecurity.AuthenticationType authenticationClaimsBased = UserSecurity.AuthenticationType.Claimsbased;
            UserSecurity.AuthenticationType authenticationSiteMinder = UserSecurity.AuthenticationType.SiteMinder;
            UserSecurity.AuthenticationType authenticationFederated = UserSecurity.AuthenticationType.Federated;
            // Each item is inserted at the index equal to its enum value. Insert allows an index
            // only up to the current count, so this order works only while the values run 0 to 4
            // in this sequence.
            AuthenticationComboBox.Items.Insert((int)authenticationWindows, authenticationWindows.Display(CultureInfo.CurrentCulture));
            AuthenticationComboBox.Items.Insert((int)authenticationFormsBased, authenticationFormsBased.Display(CultureInfo.CurrentCulture));
            AuthenticationComboBox.Items.Insert((int)authenticationClaimsBased, authenticationClaimsBased.Display(CultureInfo.CurrentCulture));
            AuthenticationComboBox.Items.Insert((int)authenticationSiteMinder, authenticationSiteMinder.Display(CultureInfo.CurrentCulture));
            AuthenticationComboBox.Items.Insert((int)authenticationFederated, authenticationFederated.Display(CultureInfo.CurrentCulture));
        }

        private void ShowStatus(TemplateMetadata templateMetadata)
        {
            // Any exception is caught and ignored, so the labels keep whatever values were set
            // before the failure.
            try
            {
                // Sets defaults first: black text, the stored signed-in name, the stored
                // authentication type and the administrator permission text. The server lookup
                // below may then overwrite them.
                labelPermissions.ForeColor = Color.Black;
                labelLogin.Text = UserSecurity.GetInstance().CurrentSignedInUserName;
                labelAuthentication.Text = UserSecurity.GetInstance().UserAuthenticationType.Display(CultureInfo.CurrentCulture);
                labelPermissions.Text = ResourceManager.GetGlobalResourceObject("Name_AdministratorPermission", CultureInfo.CurrentCulture);
                if (templateMetadata != null && !string.IsNullOrEmpty(templateMetadata.ServerUrl))
                {
                    // If the lookup returns null, the defaults above stay in place. A user name
                    // from the server replaces the stored one only when it is non-empty.
                    Permissions result = CommonFunctions.GetCurrentUserPermission(templateMetadata.ServerUrl, templateMetadata.Properties);
                    if (result != null)
                    {
                        if (!string.IsNullOrEmpty(result.User.Name))
                        {
                            labelLogin.Text = result.User.Name;
                        }

                        labelPermissions.Text = result.GetTemplatePermission(CultureInfo.CurrentCulture);
                        // The Others permission is shown in the same orange-red (192, 64, 0) used
                        // for the link labels.
                        if (result.TemplatePermission == PermissionType.Others)
                        {
                            labelPermissions.ForeColor = Color.FromArgb(192, 64, 0);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion Private Methods

        #region Event Handlers

        /// <summary>
        /// Claimsbased shows the token service URL panel. Federated hides that panel and also the
        /// login and password fields with their labels. Every other type shows the login and
        /// password fields and hides the claims panel.
        /// </summary>
        private void AuthenticationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (AuthenticationComboBox.SelectedIndex == (int)UserSecurity.AuthenticationType.Claimsbased)
            {
                ClaimsBasedPanel.Visible = true;
            }
            else
            {
                ClaimsBasedPanel.Visible = false;
            }

            if (AuthenticationComboBox.SelectedIndex == (int)UserSecurity.AuthenticationType.Federated)
            {
                ClaimsBasedPanel.Visible = false;
                labelX7.Visible = false;
                LoginTextBox.Visible = false;
                labelX8.Visible = false;
                PasswordTextBox.Visible = false;
            }
            else
            {
                labelX7.Visible = true;
                LoginTextBox.Visible = true;
                labelX8.Visible = true;
                PasswordTextBox.Visible = true;
            }
        }

        /// <summary>
        /// The proxy dialog is shown modally and its result is not checked.
        /// </summary>
        private void linkLabelEditProxySettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var dialog = new ProxyServerSettingsDialog();
            dialog.ShowDialog();
        }

        /// <summary>
        /// Switching to the login panel makes Okay store the entered credentials when the dialog is
        /// confirmed.
        /// </summary>
        private void linkLabelSignIn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LoginPanel.Visible = true;
            CredentialsPanel.Visible = false;
        }
        #endregion Event Handlers
    }
}
