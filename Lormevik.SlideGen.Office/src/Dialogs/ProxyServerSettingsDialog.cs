using System;
using System.Globalization;
using System.Windows.Forms;
using Lormevik.Generation.Common;
#if SLIDEGEN
using Lormevik.SlideGen.Dialogs;
#else
using Lormevik.DocGen.Dialogs;
#endif
using Lormevik.SystemFramework.Exceptions;

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.Dialogs
#else
namespace Lormevik.DocGen.Office.Dialogs
#endif
{
    public partial class ProxyServerSettingsDialog : DialogParent
    {
        #region Property.
        /// <summary>
        /// Gets the login by textbox.
        /// </summary>
        /// <value>The login.</value>
        public string Login
        {
            get
            {
                if (!txtLogin.Text.Contains("\\"))
                    return txtLogin.Text;
                else
                {
                    String[] parts = txtLogin.Text.Split(new String[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
                    return parts.Length > 1 ? parts[1] : (parts.Length == 1 ? parts[0] : String.Empty);
                }
            }
        }

        /// <summary>
        /// Gets the Domain by textbox
        /// </summary>
        /// <value>The domain.</value>
        public String Domain
        {
            get
            {
                if (!txtLogin.Text.Contains("\\"))
                    return String.Empty;
                else
                {
                    String[] parts = txtLogin.Text.Split(new String[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
                    return parts.Length > 1 ? parts[0] : String.Empty;
                }
            }
        }
        #endregion Property.

        public ProxyServerSettingsDialog()
        {
            InitializeComponent();
            // These assignments run after InitializeComponent has wired the CheckedChanged
            // handlers. A loaded value that differs from the designer default therefore also
            // updates which fields are enabled.
            checkBoxUseProxySettings.Checked = UserSecurity.GetInstance().UseProxySettings;
            checkBoxUseDefaultCredentials.Checked = UserSecurity.GetInstance().UseDefaultCredentials;
            if (String.IsNullOrEmpty(UserSecurity.GetInstance().ProxyDomain))
            {
                txtLogin.Text = UserSecurity.GetInstance().ProxyUsername;
            }
            else
            {
                txtLogin.Text = UserSecurity.GetInstance().ProxyDomain + "\\" + UserSecurity.GetInstance().ProxyUsername;
            }
            txtPassword.Text = UserSecurity.GetInstance().ProxyPassword;
        }

        #region Event Handler Function.
        /// <summary>
        /// Event for Use Proxy Settings checkbox.
        /// </summary>
        /// <param name="sender">Instanse of any caller object.</param>
        /// <param name="e">Store event information related to event object.</param>
        private void checkBoxUseProxySettings_CheckedChanged(object sender, EventArgs e)
        {
            // Every proxy input follows the proxy checkbox. With proxy use off, nothing else can
            // be edited.
            checkBoxUseDefaultCredentials.Enabled = checkBoxUseProxySettings.Checked;
            txtLogin.Enabled = checkBoxUseProxySettings.Checked;
            txtPassword.Enabled = checkBoxUseProxySettings.Checked;
        }

        /// <summary>
        /// Event for Ok button.
        /// </summary>
        /// <param name="sender">Instanse of any caller object.</param>
        /// <param name="e">Store event information related to event object.</param>
        private void OKButton_Click(object sender, EventArgs e)
        {
            try
            {
                UserSecurity.GetInstance().UseProxySettings = checkBoxUseProxySettings.Checked;
                // Default credentials are stored as on only while proxy use is on, even if their
                // box stays checked.
                UserSecurity.GetInstance().UseDefaultCredentials = checkBoxUseProxySettings.Checked && checkBoxUseDefaultCredentials.Checked;
                UserSecurity.GetInstance().ProxyUsername = Login;
                UserSecurity.GetInstance().ProxyPassword = txtPassword.Text.Trim();
                UserSecurity.GetInstance().ProxyDomain = Domain;
                // Save runs only after every field is assigned, so an exception from any setter
                // skips it.
                UserSecurity.GetInstance().Save();
            }
            catch (LormevikBusinessException businessException)
            {
                CommonFunctions.ShowError(
                    "LormevikBusinessException", 
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + businessException.Message);
            }
            catch (LormevikSystemException sysException)
            {
                CommonFunctions.ShowError(
                    "LormevikSystemException", 
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + sysException.Message);
            }
            catch (LormevikValidationException validationException)
            {
                CommonFunctions.ShowError(
                    "LormevikValidationException", 
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + validationException.Message);
            }
            catch (Exception exception)
            {
                // Any other exception is reported under the system heading so it is shown to the
                // user rather than escaping the click handler.
                CommonFunctions.ShowError(
                    "LormevikSystemException", 
                    ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + exception.Message);
            }
        }

        /// <summary>
        /// Event for Use Default Credentials checkbox.
        /// </summary>
        /// <param name="sender">Instanse of any caller object.</param>
        /// <param name="e">Store event information related to event object.</param>
        private void checkBoxUseDefaultCredentials_CheckedChanged(object sender, EventArgs e)
        {
            // Using the default credentials makes the typed login and password irrelevant, so both
            // are locked.
            txtLogin.Enabled = !checkBoxUseDefaultCredentials.Checked;
            txtPassword.Enabled = !checkBoxUseDefaultCredentials.Checked;
        }
        #endregion Event Handler Function.
    }
}
