/********************************************************
 * piFiles
 * 
 * This class functions as an index for global file names and structure
 * since we need to be able to share this information across
 * the entire product line, it must all be in one class.
 * 
 * Currently the shared items are:
 * 1. COMPANY_NAME
 * 2. PATH_SYSTEM
 * 3. PATH_DATA
 * **********************************************/


using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace alroVan
{
    /// <summary>
    /// Holds the shared folder layout as static strings and helpers that build full paths. Static
    /// fields are set once in declaration order, so the paths derived from PATH_DATA are fixed at
    /// type load. Assigning APPLICATION_NAME later does not change any path already built.
    /// </summary>
    public class piFiles
    {
        public const string COMPANY_NAME = "BraviNix";

        public static string APPLICATION_NAME = "piWriter";

        /// <summary>
        /// Both roots end with COMPANY_NAME\APPLICATION_NAME\ and a trailing backslash, so the
        /// names appended directly after them need no separator.
        /// </summary>
        public static string PATH_SYSTEM = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\" + COMPANY_NAME + "\\" + APPLICATION_NAME + "\\";
        public static string PATH_DATA = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + COMPANY_NAME + "\\" + APPLICATION_NAME + "\\";
        /// <summary>
        /// These three have no trailing backslash, which is why the helpers below add "\\" before
        /// their own segments.
        /// </summary>
        public static string PATH_CONFIG = PATH_DATA + "Config";
        public static string PATH_DEVICES = PATH_DATA + "Devices";
        public static string PATH_TEST = PATH_DATA + "testData";

        /// <summary>
        /// These are relative segment names. The path helpers below write their own literals
        /// instead of using these constants, so keep both in step when renaming a folder.
        /// </summary>
        public const string DIR_CONFIG = "Config";
        public const string DEVICES = "Devices";
        public const string CACHE_SYNC = "Cache\\Sync";
        public const string CACHE_ERROR = "Cache\\Error";
        public const string SOFTWARE_UPDATES = "SoftwareUpdates";
        public const string DATA_ARCHIVE = "Data\\Archive";
        public const string DATA_TRACKING = "Data\\Tracking";
        public const string DATA_XML = "Data\\XML";
        public const string CAPTURE = "Capture";

        /// <summary>
        /// Device folders carry a leading underscore. For id "7" this gives
        /// PATH_DEVICES\_7\Cache\Sync\. Every device helper returns a path ending in a backslash.
        /// </summary>
        static public string pathCacheSync(string id)
        {
            return PATH_DEVICES + "\\" + "_" + id + "\\Cache\\Sync\\";
        }

        static public string pathCacheError(string id)
        {
            return PATH_DEVICES + "\\" + "_" + id + "\\Cache\\Error\\";
        }

        static public string pathRoot()
        {
            return PATH_DATA;
        }

        static public string pathSystem()
        {
            return PATH_SYSTEM;
        }

        static public string pathSoftwareUpdates(string id)
        {
            return pathDevice(id) + "SoftwareUpdates\\";
        }

        static public string pathDataArchive(string id)
        {
            return pathDevice(id) + "Data\\Archive\\";
        }

        /// <summary>
        /// Unlike the device paths, the XML folder is shared and sits under the config folder:
        /// …\Config\Data\XML\.
        /// </summary>
        static public string pathDataXML()
        {
            return PATH_CONFIG + "\\Data\\XML\\";
        }

        static public string pathDevice(string id)
        {
            return PATH_DEVICES + "\\_" + id + "\\";
        }

        static public string pathDeviceData(string id)
        {
            return PATH_DEVICES + "\\_" + id + "\\Data\\";
        }

        static public string pathDataTracking(string id)
        {
            return pathDevice(id) + "Data\\Tracking\\";
        }

        static public string pathCapture(string id)
        {
            return PATH_DEVICES + "\\_" + id + "\\Capture\\";
        }

        static public string pathConfig()
        {
            return PATH_CONFIG + "\\";
        }

        /// <summary>
        /// Only reports a path and never creates it. It writes a line such as "[C:\x] - False", and
        /// does nothing when sw is null.
        /// </summary>
        static public void checkPath(string path, StreamWriter sw)
        {
            if (sw != null)
            {
                var exists = Directory.Exists(path);
                sw.WriteLine(String.Format("[{0}] - {1}", path, exists));
            }
        }

        /// <summary>
        /// Creates the shared data folders, then seeds the XML folder with any default files it is
        /// missing. Run this before pathDataXML() is used for reading or writing.
        /// </summary>
        static public void init()
        {
            try
            {
                Thread.Sleep(100);
        
                if (!Directory.Exists(PATH_DATA))
                {
                    Directory.CreateDirectory(PATH_DATA);
                }
                if (!Directory.Exists(PATH_CONFIG))
                {
                    Directory.CreateDirectory(PATH_CONFIG);
                
                }
                if (!Directory.Exists(PATH_DEVICES))
                {
                    Directory.CreateDirectory(PATH_DEVICES);
                }
                if (!Directory.Exists(PATH_TEST))
                {
                    Directory.CreateDirectory(PATH_TEST);
                }
                if (!Directory.Exists(pathDataXML()))
                {
                    Directory.CreateDirectory(pathDataXML());
                }

                Thread.Sleep(100);
            }
            catch(Exception e)
            {
                // A failure to create folders is only shown to the user. Execution then goes on to
                // the copy step, which may fail in turn.
                MessageBox.Show(e.Message, "ERROR Cannot create directories", MessageBoxButtons.OK);
            }

            // Copy files that don't exist from the default_xmls directory
            String srcDir = pathSystem();
            srcDir += "default_xmls";

            if (!Directory.Exists(srcDir))
            {
                // If the folder is not found, the lookup retries with " (x86)" removed. For
                // example, "C:\Program Files (x86)\…" becomes "C:\Program Files\…". If neither
                // exists, no defaults are copied.
                srcDir = srcDir.Replace(" (x86)", "");
                if (!Directory.Exists(srcDir))
                {
                    return;
                }
            }

            // Copies only files that are absent from the destination, so user-edited copies are
            // kept. The copy runs outside the try block, so a missing source file throws to the
            // caller.
            List<String> filenames = new List<string>() { "correctiveAction.xml", "data.xml", "item.xml", "note.xml", "object.xml", "origin.xml", "process.xml", "protocol.xml", "reason.xml", "status.xml", "template.xml", "translator.xml", "user.xml" };
            foreach (string file in filenames)
            {
                String destPath = pathDataXML();
                destPath += file;
                if (!File.Exists(destPath))
                {
                    File.Copy(srcDir + "\\" + file, destPath);
                }
            }

        }

        static public void checkDeviceDirectories(string id)
        {
            // An empty id or "-1" means there is no device and nothing is created. A null id is
            // not caught here and yields a folder named "_".
            if (id == "" || id == "-1")
                return;

            // CreateDirectory also makes missing parents such as _id and _id\Data, so the six leaf
            // checks below are enough to build the whole device tree.
            if (!Directory.Exists(pathCacheSync(id)))
            {
                Directory.CreateDirectory(pathCacheSync(id));
            }
            if (!Directory.Exists(pathCacheError(id)))
            {
                Directory.CreateDirectory(pathCacheError(id));
            }
            if (!Directory.Exists(pathSoftwareUpdates(id)))
            {
                Directory.CreateDirectory(pathSoftwareUpdates(id));
            }
            if (!Directory.Exists(pathDataArchive(id)))
            {
                Directory.CreateDirectory(pathDataArchive(id));
            }
            if (!Directory.Exists(pathDataTracking(id)))
            {
                Directory.CreateDirectory(pathDataTracking(id));
            }
            if (!Directory.Exists(pathCapture(id)))
            {
                Directory.CreateDirectory(pathCapture(id));
            }
        }

        public const string XML_FILE_ITEM = "item";
        public const string XML_FILE_NOTE = "note";
        public const string XML_FILE_OBJECT = "object";
        public const string XML_FILE_PROCESS = "process";
        public const string XML_FILE_PROTOCOL = "protocol";
        public const string XML_FILE_CORRECTIVE_ACTION = "correctiveAction";
        public const string XML_FILE_TEMPLATE = "template";
        public const string XML_FILE_TEMPLATELITE = "templateLite";
        public const string XML_FILE_TRANSLATOR = "translator";
        public const string XML_FILE_USER = "user";
        public const string XML_FILE_STATUS = "status";
        public const string XML_FILE_ORIGIN = "origin";
        public const string XML_FILE_FONT = "font";

    }

}
