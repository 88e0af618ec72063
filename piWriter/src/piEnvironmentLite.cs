/*
 * Holds a small set of persisted settings, exposed as categorized properties for a property grid,
 * and keeps them in environmentLite.xml under the config directory. Constructing an instance
 * publishes it as the static current instance and loads the file at once. Load hands the stored
 * element to FromXML, while Save builds a fresh document and fills it through ToXML, whose element
 * names match the cases FromXML handles. Failures in either direction are shown in a message box
 * and reported as false.
 */
namespace piWriter {
    using System;
    using System.IO;
    using System.Xml;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using alroVan;

    public class piEnvironmentLite : piBaseObject {

        /// <summary>
        /// Element names shared by ToXML and FromXML; renaming one stops existing files from
        /// loading that setting.
        /// </summary>
        public const string LAST_PIWRITER_TEMPLATE_ID = "lastPiWriterTemplateID";
        public const string CACHE = "cache";
        public const string SI_RECORD_COUNT = "siRecordCount";
        public const string GRANULATION = "granulation";
        public const string SCAN_SCREEN_ONLY = "scanScreenOnly";
        /// <summary>
        /// Display text for scanDataToScreenItemsOnly in the property grid; it is not an element
        /// name.
        /// </summary>
        public const string SCAN_SCREEN_ONLY_NAME = "Send scan data to screen items only";

        private string _cache;
        private bool _scanDataToScreenItemsOnly;

        [Category("File granulation (MS)")]
        [DisplayName(GRANULATION)]
        public int fileGranulationMS {
            get { return _fileGranulationMS; }
            set { _fileGranulationMS = value; } }
        /// <summary>
        /// Static, so loading any instance overwrites the single class-wide value; it stays -1 when
        /// the file has no such element.
        /// </summary>
        public static int lastPiWriterTemplateID {get { return _lastPiWriterTemplateID;}set { _lastPiWriterTemplateID = value;}}

        /// <summary>
        /// The 100 ms default remains when the file lacks a granulation element.
        /// </summary>
        private int _fileGranulationMS = 100;
        private string _siRecordCount = "";

        /// <summary>
        /// current is assigned before Load, so each new instance replaces the published one even if
        /// loading fails.
        /// </summary>
        public piEnvironmentLite() {
            current = this;
            current.Load();
        }

        public static piEnvironmentLite current = null;
        private static int _lastPiWriterTemplateID = -1;

        [Category("Directories")]
        [Editor(typeof(FolderNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string cache {
            get { return _cache; }
            set { _cache = value; } }

        [Category("Special item names")]
        public string siRecordCount {
            get { return _siRecordCount; }
            set { _siRecordCount = value; } }

        [Category("Operation")]
        [DisplayName(SCAN_SCREEN_ONLY_NAME)]
        public bool scanDataToScreenItemsOnly {
            get { return _scanDataToScreenItemsOnly; }
            set { _scanDataToScreenItemsOnly = value; } }

        public override void FromXML(XmlNode pxn) {
            // Unknown element names are skipped. A value that fails to parse throws out of the
            // loop, so earlier elements stay applied and later ones are never read; Load catches
            // the exception.
            foreach (XmlNode xnChild in pxn) {
                switch(xnChild.Name) {
                    case SCAN_SCREEN_ONLY:
                        scanDataToScreenItemsOnly = Boolean.Parse(xnChild.InnerText);
                        break;
                    case LAST_PIWRITER_TEMPLATE_ID:
                        lastPiWriterTemplateID = Int32.Parse(xnChild.InnerText);
                        break;
                    case CACHE:
                        cache = xnChild.InnerText;
                        break;
                    case SI_RECORD_COUNT:
                        siRecordCount = xnChild.InnerText;
                        break;
                    case GRANULATION:
                        fileGranulationMS = Int32.Parse(xnChild.InnerText);
                        break;
                }
            }
        }

        public override void ToXML(ref XmlDocument xd, ref XmlNode xnMain) {
            // Base content is written first, then one element per setting.
            base.ToXML(ref xd, ref xnMain);
            AddItem(ref xd, ref xnMain, LAST_PIWRITER_TEMPLATE_ID, lastPiWriterTemplateID);
            AddItem(ref xd, ref xnMain, CACHE, cache);
            AddItem(ref xd, ref xnMain, SI_RECORD_COUNT, siRecordCount);
            AddItem(ref xd, ref xnMain, GRANULATION, _fileGranulationMS);
            AddItem(ref xd, ref xnMain, SCAN_SCREEN_ONLY, _scanDataToScreenItemsOnly);
        }

        public bool Save() {
            try {
                string strPath = piFiles.PATH_CONFIG + @"\environmentLite.xml";
                // Deleting first means a failure after this point leaves no settings file;
                // File.Delete does nothing when the file is missing.
                File.Delete(strPath);
                StreamWriter writer = File.CreateText(strPath);
                XmlDocument xd = new XmlDocument { PreserveWhitespace = true };
                XmlNode xnMain = xd.CreateNode(XmlNodeType.Element, "piWriter_root", "");
                xd.AppendChild(xnMain);
                XmlNode xnObject = xd.CreateNode(XmlNodeType.Element, "piWriter", "");
                xnMain.AppendChild(xnObject);
                ToXML(ref xd, ref xnObject);
                xd.Save(writer);
                writer.Close();
                return true;
            } catch (Exception _e) {
                MessageBox.Show(_e.Message);
            }
            return false;
        }

        public bool Load() {
            try {
                string strPath = piFiles.PATH_CONFIG + @"\environmentLite.xml";
                if (File.Exists(strPath)) {
                    XmlDocument xd = new XmlDocument();
                    xd.Load(strPath);
                    // The piWriter element written by Save is read as the first child of the
                    // second top-level node, so a node such as an XML declaration must precede the
                    // root; with one top-level node nothing is applied and defaults remain.
                    if (xd.ChildNodes.Count > 1) {
                        FromXML(xd.ChildNodes[1].ChildNodes[0]);
                    }
                }
                // A missing file also counts as success, leaving every default in place.
                return true;
            } catch (Exception _e) {
                MessageBox.Show(_e.Message);
            }
            return false;
        }
    }

}
