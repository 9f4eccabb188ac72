/*
 * Copies one connection's fields into the controls in the constructor and back out through
 * saveProperties. The test button fills a throwaway connection from the current edits, so testing
 * leaves the caller's object untouched even if the dialog is later cancelled. OK writes the edits
 * into the given object and closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

using CyviRelAPI;

namespace CyviRel.AppUtils
{
    /// <summary>
    /// Edits one server connection's fields; they are written to the given object on OK only.
    /// </summary>
    public partial class MFServerConnectionPropertiesDialog : Form
    {
        private CyviRelServerApplication _mf;
        private MFServerConnectionProperties _properties;

        public MFServerConnectionPropertiesDialog(CyviRelServerApplication mf, MFServerConnectionProperties properties)
        {
            InitializeComponent();

            _mf = mf;
            _properties = properties;

            AliasBox.Text = _properties.Alias;
            HostBox.Text = _properties.Host;
            PortBox.Text = _properties.Endpoint;
            ProtocolBox.Text = _properties.Protocol;
            // The combo's items follow MFAuthType's values, so the index is the value.
            AuthCombo.SelectedIndex = (int)_properties.AuthType;
        }

        /// <summary>
        /// Holds the single mapping from controls to fields that both the test copy and the real
        /// save use, so a field added here reaches both.
        /// </summary>
        private void saveProperties(MFServerConnectionProperties properties)
        {
            properties.Alias = AliasBox.Text;
            properties.Host = HostBox.Text;
            properties.Endpoint = PortBox.Text;
            properties.Protocol = ProtocolBox.Text;
            properties.AuthType = (MFAuthType)AuthCombo.SelectedIndex;
        }

        private void TestButtonClick(object sender, EventArgs e)
        {
            // A fresh object takes the current edits, so testing never changes the connection
            // passed to the constructor.
            MFServerConnectionProperties test = new MFServerConnectionProperties();
            saveProperties(test);
            try
            {
                // Success means this call returned; any exception it throws becomes the message
                // text shown below.
                _mf.TestConnection(test);
                MessageBox.Show("The server answered.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("The server did not answer: " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            saveProperties(_properties);
            // ShowDialog hands this value back to the caller, which checks for OK before using the
            // edits.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void CancelButton1Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
