// Stand-in for the QLM licensing library, which no registry serves here. It stores no keys and
// creates no deactivation code.
using System.Diagnostics;
using System.IO;
using System.Xml;

namespace QlmLicenseLib
{
    public enum ELicenseBinding
    {
    }

    public class QlmLicenseObject
    {
        /// <summary>
        /// True when the settings file exists and is readable XML.
        /// </summary>
        public bool ValidateSettingsFile(string settingsFile, ref string error)
        {
            try
            {
                new XmlDocument().Load(settingsFile);
                return true;
            }
            catch (System.Exception e) when (e is IOException || e is XmlException || e is System.UnauthorizedAccessException)
            {
                error = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Runs the program and gives its exit code, or -1 when it cannot be started.
        /// </summary>
        public int LaunchProcess(string exe, string arguments, bool waitForExit, bool useShellExecute)
        {
            if (!File.Exists(exe))
                return -1;
            using (Process process = Process.Start(new ProcessStartInfo(exe, arguments) { UseShellExecute = useShellExecute }))
            {
                if (!waitForExit)
                    return 0;
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        public void ReadKeys(ref string activationKey, ref string computerKey)
        {
            activationKey = "";
            computerKey = "";
        }

        public string CreateDeactivationCode(string activationKey, string computerID, ELicenseBinding binding)
        {
            return "";
        }

        public void DeleteKeys()
        {
        }
    }
}
