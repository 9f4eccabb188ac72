/*
 * A login dialog that edits an MFAuthCredentials object in place for the server described by
 * MFServerConnectionProperties. The constructor fills a missing auth type from the server's type,
 * or else from the first entry of _authTypes. It then copies the credentials into the controls;
 * the password box is never loaded. On OK, saveCredentials writes every control back in one batch,
 * and the dialog closes with DialogResult.OK. Each combo or text change runs FormInputChanged,
 * which enables the fields the selected type needs and enables OK only when every enabled field is
 * non-empty.
 */
using System;
using System.Windows.Forms;

using CyviRelAPI;

namespace CyviRel.AppUtils
{
    public partial class MFLoginForm : Form 
    {
        /// <summary>
        /// Order matches the combo box items, so a combo SelectedIndex indexes this array directly;
        /// the two lists must change together.
        /// </summary>
        private readonly MFAuthType[] _authTypes = { 
            MFAuthType.MFAuthTypeSpecificCyviRelUser, 
            MFAuthType.MFAuthTypeSpecificWindowsUser, 
            MFAuthType.MFAuthTypeLoggedOnWindowsUser 
        };

        private MFServerConnectionProperties _serverProps;
        private MFAuthCredentials _creds;

        public MFLoginForm(MFServerConnectionProperties serverProps, MFAuthCredentials creds)
        {
            InitializeComponent();

            _serverProps = serverProps;
            _creds = creds;

            ServerNameBox.Text = _serverProps.Alias;

            // Only an unknown type is replaced; a type the credentials already carry wins over the
            // server's default.
            if (_creds.AuthType == MFAuthType.MFAuthTypeUnknown)
            {
                if (_serverProps.AuthType == MFAuthType.MFAuthTypeUnknown)
                {
                    _creds.AuthType = MFAuthType.MFAuthTypeSpecificCyviRelUser;
                }
                else 
                {
                    _creds.AuthType = _serverProps.AuthType;
                }
            }

            loadCredentials();
        }

        public MFServerConnectionProperties ServerProperties
        {
            get { return _serverProps; }
        }

        public MFAuthCredentials Credentials
        {
            get { return _creds; }
        }

        private void loadCredentials() 
        {
            // Setting SelectedIndex fires FormInputChanged, which sets the enabled state of the
            // fields and the OK button. getAuthTypeIndex throws if the type is not in _authTypes.
            AuthCombo.SelectedIndex = getAuthTypeIndex(_creds.AuthType);
            UserBox.Text = _creds.Username;
            DomainBox.Text = _creds.Domain;
            
            // MFLoginForm_Shown calls setInputFocus again once the form is displayed.
            setInputFocus();
        }

        private int getAuthTypeIndex(MFAuthType type)
        {
            for (int i = 0; i < _authTypes.Length; i++)
            {
                if (type == _authTypes[i])
                {
                    return i;
                }
            }
            // Reached for any type absent from the array, such as MFAuthTypeUnknown.
            throw new Exception("Protocol code '" + type + "' not found.");
        }

        private void saveCredentials()
        {
            // Mutes the four setter notifications so that listeners see one "All" change after
            // EndInit.
            _creds.BeginInit();

            // Maps the combo index back to the enum through the same array; for example, index 2
            // gives MFAuthTypeLoggedOnWindowsUser.
            _creds.AuthType = _authTypes[AuthCombo.SelectedIndex];
            _creds.Username = UserBox.Text;
            _creds.Password = PasswordBox.Text;
            _creds.Domain = DomainBox.Text;

            _creds.EndInit();
        }

        private void setInputFocus() 
        {
            if (_authTypes[AuthCombo.SelectedIndex] == MFAuthType.MFAuthTypeLoggedOnWindowsUser)
            {
                OkButton.Focus();
            }
            else 
            {
                // With a username already filled in, focus goes straight to the password, which
                // loadCredentials never fills.
                if (UserBox.Text == String.Empty) UserBox.Focus();
                else PasswordBox.Focus();
            }
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            saveCredentials();

            DialogResult = DialogResult.OK;
            Close();
        }

        private void CancelButton1Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void FormInputChanged(object sender, EventArgs e)
        {
            MFAuthType authType = _authTypes[AuthCombo.SelectedIndex];
            
            UserBox.Enabled = (authType != MFAuthType.MFAuthTypeLoggedOnWindowsUser);
            PasswordBox.Enabled = (authType != MFAuthType.MFAuthTypeLoggedOnWindowsUser);
            DomainBox.Enabled = (authType == MFAuthType.MFAuthTypeSpecificWindowsUser);

            // Example: with "Specific Windows user", user "a", password "x" and an empty domain,
            // the domain term is false and OK stays disabled. With "Current Windows user", all
            // three boxes are disabled and OK is enabled.
            OkButton.Enabled = 
                ((!UserBox.Enabled || UserBox.Text != String.Empty) &&
                (!PasswordBox.Enabled || PasswordBox.Text != String.Empty) &&
                (!DomainBox.Enabled || DomainBox.Text != String.Empty));
        }

        private void MFLoginForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // PromptConnect's retry loop shows this same form instance again, so the password box
            // starts empty on each showing; the value already copied into _creds stays.
            PasswordBox.Clear();
        }

        private void MFLoginForm_Shown(object sender, EventArgs e)
        {
            setInputFocus();
        }

    }
}
