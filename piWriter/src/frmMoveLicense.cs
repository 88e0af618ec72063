/*
 * Dialog that guides moving a license off this machine. It reads the stored activation key through
 * the QLM validator it is given and shows it masked beside the machine name. On request it creates
 * a deactivation code, deletes the local keys and enables copying the code to the clipboard.
 */
using System;
using System.Windows.Forms;
using QLM;
using QlmLicenseLib;

namespace piWriter
{
    public partial class frmMoveLicense : Form 
    {
        private string activationKey = "";
        private string computerKey = "";
        private string computerID = "";

        QLM.LicenseValidator lv;

        public frmMoveLicense(QLM.LicenseValidator _lv)
        {
            InitializeComponent();

            lv = _lv;

            string sBR = "\n\n";
            string sB = "o  ";

            lblInfo.Text = sB;
            lblInfo.Text += "Create deactivate code above";

            lblInfo.Text += sBR;
            lblInfo.Text += sB;
            lblInfo.Text += "Make a note of the code (this expires in 24 hours)";

            lblInfo.Text += sBR;
            lblInfo.Text += sB;
            lblInfo.Text += "Go to following URL:";
            lblInfo.Text += sBR;
            lblInfo.Text += "    https://qlm3.net/bravinix/qlmcustomersite";

            lblInfo.Text += sBR;
            lblInfo.Text += sB;
            lblInfo.Text += "Choose 'Deactivate a License'";

            // ReadKeys fills activationKey and computerKey by reference; the machine name is used
            // as the computer ID for deactivation.
            lv.QlmLicenseObject.ReadKeys(ref activationKey, ref computerKey);
            tbActivationKey.Text = activationKey;
            computerID = Environment.MachineName;
            tbComputerID.Text = computerID;

        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void BtnGetDeactivationCode_Click(object sender, EventArgs e)
        {

            if (frmMain.current != null)
            {
                // The locally stored keys are deleted right after the code is created, so the code
                // shown is what the user needs to finish deactivation; nothing happens while
                // frmMain.current is null.
                string sCode = lv.QlmLicenseObject.CreateDeactivationCode (activationKey, computerID, ~default(ELicenseBinding));
                tbDeactivateCode.Text = sCode;
                lv.QlmLicenseObject.DeleteKeys();
                btnCopy.Enabled = true;
            }
        }

        private void BtnCopy_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(tbDeactivateCode.Text);
        }
    }
}
