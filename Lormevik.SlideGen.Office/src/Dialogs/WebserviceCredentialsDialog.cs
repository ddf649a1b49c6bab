using System;
using System.Linq;
using System.Windows.Forms;

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.Dialogs {
#else
namespace Lormevik.DocGen.Office.Dialogs {
#endif
#if SLIDEGEN
    public partial class WebserviceCredentialsDialog : Lormevik.SlideGen.Dialogs.DialogParent {
#else
    public partial class WebserviceCredentialsDialog : Lormevik.DocGen.Dialogs.DialogParent {
#endif
        public string Username {
            get {
                if (LoginTextBox.Text.Contains("\\")) {
                    String[] parts = LoginTextBox.Text.Split(new String[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
                    return parts.Length > 1 ? parts[1] : (parts.Length == 1 ? parts[0] : String.Empty);
                }
                return LoginTextBox.Text;
            }
            set {
                LoginTextBox.Text = value;
            }
        }

        public string Password {
            get {
                return PasswordTextBox.Text;
            }
            set {
                PasswordTextBox.Text = value;
            }
        }

        public string Domain {
            get {
                if (LoginTextBox.Text.Contains(@"\")) {
                    String[] spl = LoginTextBox.Text.Split(new String[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
                    if ( spl.Length > 1) {
                        return spl[0];
                    }
                }
                // Without a backslash the whole login is the user name and the domain stays empty.
                return String.Empty;
            }
        }

        public WebserviceCredentialsDialog() {
            InitializeComponent();
        }

        private void LoginTextBox_TextChanged(object sender, EventArgs e) {
            // Runs on every text change, including assignments through Username, so the label
            // follows the current login.
            labelXDomain.Text = "Domain: " + Domain;
        }
    }
}
