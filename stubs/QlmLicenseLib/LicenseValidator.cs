// Stand-in for the QLM licensing library, which no registry serves here. It always refuses:
// no licence is ever present, and nothing turns it into a yes.
using QlmLicenseLib;

namespace QLM
{
    public class LicenseValidator
    {
        public LicenseValidator(string settingsFile)
        {
        }

        public QlmLicenseObject QlmLicenseObject { get; } = new QlmLicenseObject();

        public bool ValidateLicenseAtStartup(ELicenseBinding binding, ref bool trialMode, ref string messages)
        {
            trialMode = false;
            messages = "No license is present on this computer.";
            return false;
        }
    }
}
