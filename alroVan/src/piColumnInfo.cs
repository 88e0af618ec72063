/*
 * Keeps a shared static list of column settings (id, name, width, visibility, filter flag) and
 * saves it to, or loads it from, columns.xml in the config directory as a columns_root element
 * with one column element per entry. load throws away the old list and rebuilds it from the file,
 * so entries found earlier through fromName or fromID are no longer in the list after a successful
 * load. Each entry also produces two SQL pieces chosen by its id: a LEFT JOIN clause from getSql
 * and a column reference from columnName, which is qualified by the same join alias.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System;
using System.IO;
using System.Xml;

namespace alroVan {
    public class piColumnInfo {
        public const string ITEM_COLUMN_ID = "ID";
        public const string ITEM_COLUMN_WIDTH = "Width";
        public const string ITEM_COLUMN_SHOW = "Show";
        public const string ITEM_COLUMN_NAME = "Name";
        public const string ITEM_COLUMN_FILTER = "Filter";
        /// <summary>
        /// Shared by fromName, fromID, save and load. load clears it and refills it with new
        /// objects, so it is replaced in place rather than merged.
        /// </summary>
        public static List<piColumnInfo> list = new List<piColumnInfo>();
        public string name;
        public int id;
        private int _width;
        public bool filter;
        private bool _show;
        public int width {
            get { return _width; }
            set { _width = value; }
        }
        public bool show {
            get { return _show; }
            set { _show = value; }
        }
        /// <summary>
        /// Width starts at 100 and filter at false. show is not set, so it stays false until
        /// FromXML or a caller sets it.
        /// </summary>
        public piColumnInfo(string colName, int ID) {
            name = colName;
            id = ID;
            width = 100;
            filter = false;
        }
        public piColumnInfo(int ID) {
            name = "unknown";
            id = ID;
            width = 100;
            filter = false;
        }
        public piColumnInfo() {
            name = "unknown";
            id = -1;
            width = 100;
            filter = false;
        }
        /// <summary>
        /// Ordinal == comparison that returns the first match in list order, or null when nothing
        /// matches.
        /// </summary>
        public static piColumnInfo fromName(string name) {
            foreach (piColumnInfo ci in list) {
                if (ci.name == name) {
                    return ci;
                }
            }
            return null;
        }
        public static piColumnInfo fromID(int id) {
            foreach (piColumnInfo ci in list) {
                if (ci.id == id) {
                    return ci;
                }
            }
            return null;
        }
        /// <summary>
        /// Calls the static load, which rebuilds the whole shared list from the file; it does not
        /// fill this instance.
        /// </summary>
        public void init() {
            load();
        }
        /// <summary>
        /// For the ids listed below it returns an empty string, so no join is added. Any other id
        /// gets a leading-space fragment that can be appended to a FROM clause. For example, name
        /// "Status", id 111 and tableName "piItem" give " LEFT JOIN piStatus ON piItem.pi111 =
        /// piStatus.ID".
        /// </summary>
        public string getSql(string tableName) {
            string retStr = "";
            switch (id) {
                case piConstants.ITEM_PREFIX_ID:
                case piConstants.ITEM_CASENO_ID:
                case piConstants.ITEM_SUFFIX1_ID:
                case piConstants.ITEM_SUFFIX2_ID:
                case piConstants.ITEM_BARCODE_ID:
                case piConstants.ITEM_LEVEL_ID:
                case piItem.ITEM_MEDIA_SOURCE_ID:
                    break;
                default:
                    retStr = string.Format(" LEFT JOIN pi{0} ON {2}.pi{1} = pi{0}.ID", name, id, tableName);
                    break;
            }
            return retStr;
        }
        public XmlNode AddItem(ref XmlDocument xd, ref XmlNode xnMain, string item, string value) {
            XmlNode xnChild = xd.CreateNode(XmlNodeType.Element, item, "");
            xnChild.InnerText = value;
            xnMain.AppendChild(xnChild);
            return xnChild;
        }
        /// <summary>
        /// bool.ToString writes "True" or "False", and FromXML reads these back with bool.Parse.
        /// </summary>
        public XmlNode AddItem(ref XmlDocument xd, ref XmlNode xnMain, string item, bool value) {
            XmlNode xnChild = xd.CreateNode(XmlNodeType.Element, item, "");
            xnChild.InnerText = value.ToString();
            xnMain.AppendChild(xnChild);
            return xnChild;
        }
        public void ToXML(ref XmlDocument xd, ref XmlNode xn) {
            AddItem(ref xd, ref xn, ITEM_COLUMN_ID, id.ToString());
            AddItem(ref xd, ref xn, ITEM_COLUMN_WIDTH, width.ToString());
            AddItem(ref xd, ref xn, ITEM_COLUMN_SHOW, show.ToString());
            AddItem(ref xd, ref xn, ITEM_COLUMN_NAME, name);
            AddItem(ref xd, ref xn, ITEM_COLUMN_FILTER, filter);
        }
        /// <summary>
        /// Each field is parsed on its own. An unparsable value leaves that field as it was, for a
        /// new object the constructor default. Unknown element names are ignored, and if a tag
        /// appears twice the later value wins.
        /// </summary>
        public void FromXML(XmlNode xn) {
            foreach (XmlNode xc in xn.ChildNodes) {
                switch (xc.Name) {
                    case ITEM_COLUMN_FILTER:
                        try {
                            filter = bool.Parse(xc.InnerText);
                        } catch { }
                        break;
                    case ITEM_COLUMN_NAME:
                        try {
                            name = xc.InnerText;
                        } catch { }
                        break;
                    case ITEM_COLUMN_ID:
                        try {
                            id = int.Parse(xc.InnerText);
                        } catch { }
                        break;
                    case ITEM_COLUMN_WIDTH:
                        try {
                            width = int.Parse(xc.InnerText);
                        } catch { }
                        break;
                    case ITEM_COLUMN_SHOW:
                        try {
                            show = bool.Parse(xc.InnerText);
                        } catch { }
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Removes the old file and writes a new one from the current list. File.Delete does not
        /// throw when the file is missing, so the first save works. Any failure is shown in a
        /// message box and returns false.
        /// </summary>
        public static bool save() {
            try {
                string filename = piFiles.PATH_CONFIG + "\\columns.xml";
                File.Delete(filename);
                StreamWriter writer = File.CreateText(filename);
                XmlDocument xd = new XmlDocument();
                xd.PreserveWhitespace = true;
                XmlNode xnMain = xd.CreateNode(XmlNodeType.Element, "columns_root", "");
                xd.AppendChild(xnMain);
                foreach (piColumnInfo co in list) {
                    XmlNode xn = xd.CreateNode(XmlNodeType.Element, "column", "");
                    xnMain.AppendChild(xn);
                    co.ToXML(ref xd, ref xn);
                }
                xd.Save(writer);
                writer.Close();
                return true;
            } catch (Exception e) {
                MessageBox.Show(e.Message);
            }
            return false;
        }
        public static bool load() {
            bool retVal = false;
            try {
                string filename = piFiles.PATH_CONFIG + "\\columns.xml";
                // A missing file returns false and leaves the current list untouched. The list is
                // cleared only after xd.Load has parsed the file, so an unreadable file keeps the
                // old entries.
                if (File.Exists(filename)) {
                    XmlDocument xd = new XmlDocument();
                    xd.Load(filename);
                    list.Clear();
                    XmlNodeList xnl = xd.DocumentElement.GetElementsByTagName("column");
                    foreach (XmlElement xn in xnl) {
                        piColumnInfo ci = new piColumnInfo();
                        // The entry goes into the list before FromXML fills it, so it keeps its
                        // place in file order.
                        list.Add(ci);
                        ci.FromXML(xn);
                    }
                    retVal = true;
                }
            } catch (Exception) {
            }
            return retVal;
        }
        /// <summary>
        /// For the listed object ids the value comes from the table joined by getSql, e.g. name
        /// "Status" gives "piStatus.Name". Any other id refers to a column of the base table, e.g.
        /// id 5 gives "pi5".
        /// </summary>
        public string columnName {
            get {
                string retName = "";
                switch (id) {
                    case piConstants.ITEM_TRANSLATOR_ID:
                    case piConstants.ITEM_CORRECTIVE_ACTION_ID:
                    case piConstants.ITEM_NOTE_ID:
                    case piConstants.ITEM_ORIGIN_ID:
                    case piConstants.ITEM_OBJECT_ID:
                    case piConstants.ITEM_USER_ID:
                    case piConstants.ITEM_TEMPLATE_ID:
                    case piConstants.ITEM_STATUS_ID:
                    case piConstants.ITEM_PROCESS_ID:
                        retName = String.Format("pi{0}.Name", name);
                        break;
                    default:
                        retName = String.Format("pi{0}", id);
                        break;
                }
                return retName;
            }
        }
    }
}
