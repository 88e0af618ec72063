/*
 * Defines a base record with id, name and objectType plus static helpers that write typed values
 * as child XML elements. It also defines a base collection that keeps one XML file per object type
 * under piFiles.pathDataXML() and copies entries into a database table through pidbLite.current.
 * Subclasses supply objectType, createObject and, if they need them, the object-wide XML hooks.
 * loadXML builds each entry with createObject and then fromXML. save writes an objectType+"s" root
 * with one element per entry and then calls saveObjectWideXML. The file path, root and element
 * names, and table name all come from objectType.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Drawing;

namespace alroVan {
    public class piBaseXML {
        public const string ITEM_NAME = "name";
        public const string ITEM_ID = "id";
        public const string ITEM_OBJECT_TYPE = "objectType";
        public int id;
        private string _name;
        public virtual string name {
            get { return _name; }
            set { _name = value; }
        }
        private string _objectType = "";
        public virtual string objectType {
            get { return _objectType; }
            set { _objectType = value; }
        }
        /// <summary>
        /// -1 is the same no-match value that idFromName returns.
        /// </summary>
        public piBaseXML() {
            id = -1;
            name = "";
        }
        public void fillTable(string tableName) {
            pidbLite.current.fillTable(tableName);
        }
        public virtual string getInsertSQL() {
            return pidbLite.current.getInsertSQL();
        }
        public int query(string sql) {
            return pidbLite.current.query(sql);
        }
        public virtual bool updateDBTable(string tableName) {
            return pidbLite.updateDBTable(tableName);
        }
        public static XmlNode addItem(ref XmlDocument xd, ref XmlNode xnMain, string item, string value) {
            XmlNode xnChild = xd.CreateNode(XmlNodeType.Element, item, "");
            xnChild.InnerText = value;
            xnMain.AppendChild(xnChild);
            return xnChild;
        }
        /// <summary>
        /// Guid.Empty writes no element and returns null.
        /// </summary>
        public static XmlNode addItem(ref XmlDocument xd, ref XmlNode xnMain, string item, Guid value) {
            if (value != Guid.Empty) {
                return addItem(ref xd, ref xnMain, item, value.ToString());
            }
            return null;
        }
        public static XmlNode addItem(ref XmlDocument xd, ref XmlNode xnMain, string item, piDatatype.DATA_TYPE value) {
            return addItem(ref xd, ref xnMain, item, (int) value);
        }
        public static XmlNode addItem(ref XmlDocument xd, ref XmlNode xnMain, string item, piObjectType.OBJECT value) {
            return addItem(ref xd, ref xnMain, item, (int) value);
        }
        public static XmlNode addItem(ref XmlDocument xd, ref XmlNode xnMain, string item, int value) {
            return addItem(ref xd, ref xnMain, item, value.ToString());
        }
        /// <summary>
        /// Written as "1" or "0", not "True"/"False" as in piColumnInfo, so reading it back with
        /// bool.Parse would throw.
        /// </summary>
        public static XmlNode addItem(ref XmlDocument xd, ref XmlNode xnMain, string item, bool value) {
            int nVal = 0;
            if (value)
                nVal = 1;
            return addItem(ref xd, ref xnMain, item, nVal);
        }
        /// <summary>
        /// Stored as the signed ARGB int; opaque red, for example, is written as -65536.
        /// </summary>
        public static XmlNode addItem(ref XmlDocument xd, ref XmlNode xnMain, string item, Color value) {
            return addItem(ref xd, ref xnMain, item, value.ToArgb());
        }
        public static XmlNode addItem(ref XmlDocument xd, ref XmlNode xnMain, string item, Font value) {
            TypeConverter tc = TypeDescriptor.GetConverter(typeof(Font));
            return addItem(ref xd, ref xnMain, item, tc.ConvertToString(value));
        }
        public virtual void toXML(ref XmlDocument xd, ref XmlNode xnMain) {
            addItem(ref xd, ref xnMain, ITEM_NAME, name);
            addItem(ref xd, ref xnMain, ITEM_ID, id);
            addItem(ref xd, ref xnMain, ITEM_OBJECT_TYPE, objectType);
        }
        /// <summary>
        /// A non-numeric id keeps the previous id, which for a new object is -1. Other element
        /// names are left for overrides.
        /// </summary>
        public virtual void fromXML(XmlNode pxn) {
            foreach (XmlNode xn in pxn) {
                switch (xn.Name) {
                    case ITEM_ID:
                        try {
                            id = int.Parse(xn.InnerText);
                        } catch { }
                        break;
                    case ITEM_NAME:
                        name = xn.InnerText;
                        break;
                    case ITEM_OBJECT_TYPE:
                        objectType = xn.InnerText;
                        break;
                    default:
                        break;
                }
            }
        }
        public void saveXmlInfo() {

        }
    }
    public class piBaseXMLCollection : List<piBaseXML> {
        private string _path = "";
        public string path {
            get { return _path; }
            set { _path = value; }
        }
        public string version;
        public piBaseXMLCollection() {
        }
        /// <summary>
        /// The lookups below return the first match in list order. On no match they return null, ""
        /// or -1.
        /// </summary>
        public virtual piBaseXML fromID(int id) {
            foreach (piBaseXML pix in this) {
                if (pix.id == id) {
                    return pix;
                }
            }
            return null;
        }
        public virtual piBaseXML fromName(string name) {
            foreach (piBaseXML pix in this) {
                if (pix.name == name) {
                    return pix;
                }
            }
            return null;
        }
        public virtual string nameFromID(int id) {
            foreach (piBaseXML pix in this) {
                if (pix.id == id) {
                    return pix.name;
                }
            }
            return "";
        }
        public virtual int idFromName(string name) {
            foreach (piBaseXML pix in this) {
                if (pix.name == name) {
                    return pix.id;
                }
            }
            return -1;
        }
        /// <summary>
        /// Subclasses must override this. With the null default, loadXML fails at its first element
        /// and returns false.
        /// </summary>
        public virtual piBaseXML createObject() {
            return null;
        }
        public virtual string objectType {
            get { return ""; }
        }
        public const string ITEM_XML_VERSION = "version";
        public const string ITEM_XML_TIMESTAMP = "timestamp";
        /// <summary>
        /// Reads only version; timestamp and any other child are ignored.
        /// </summary>
        private void loadXMLInfo(XmlNode pxn) {
            foreach (XmlNode xn in pxn) {
                switch (xn.Name) {
                    case ITEM_XML_VERSION:
                        version = xn.InnerText;
                        break;
                    default:
                        /* timestamp, et al */
                        break;
                }
            }
        }
        /// <summary>
        /// Sets path as a side effect. It searches the whole document for the first xmlInfo element
        /// and refreshes only version, without touching the loaded entries.
        /// </summary>
        public bool reLoadXMLInfo() {
            /* check the file first */
            bool retVal = false;
            try {
                path = string.Format("{0}{1}.xml", piFiles.pathDataXML(), objectType);
                if (File.Exists(path)) {
                    XmlDocument xd = new XmlDocument();
                    xd.Load(path);
                    XmlNodeList xnl = xd.GetElementsByTagName("xmlInfo");
                    if (xnl.Count > 0) {
                        loadXMLInfo(xnl[0]);
                        retVal = true;
                    }
                }
            } catch (Exception e) {
            }
            return retVal;
        }
        /// <summary>
        /// Returns the parsed file written out again as one string, or "" when the file is missing
        /// or cannot be parsed.
        /// </summary>
        public string getXML() {
            string sXML = "";
            try {
                path = string.Format("{0}{1}.xml", piFiles.pathDataXML(), objectType);
                if (File.Exists(path)) {
                    XmlDocument xd = new XmlDocument();
                    xd.Load(path);
                    sXML = xd.OuterXml;
                }
            } catch {
            }
            return sXML;
        }
        public bool loadXML() {
            /* check the file first */
            bool retVal = false;
            try {
                path = string.Format("{0}{1}.xml", piFiles.pathDataXML(), objectType);
                if (File.Exists(path)) {
                    // The collection is cleared only when the file exists, so a missing file
                    // leaves the current entries in place.
                    this.Clear();
                    XmlDocument xd = new XmlDocument();
                    xd.Load(path);
                    // Searches descendants at any depth. When nothing matches, it retries with the
                    // lower-cased name, e.g. "correctiveAction" falls back to "correctiveaction".
                    XmlNodeList xnl = xd.DocumentElement.GetElementsByTagName(objectType);
                    if (xnl.Count == 0)
                        xnl = xd.DocumentElement.GetElementsByTagName(objectType.ToLower());
                    foreach (XmlElement xn in xnl) {
                        piBaseXML pi = createObject();
                        Add(pi);
                        pi.fromXML(xn);
                    }
                    /* check for object wide data */
                    xnl = xd.GetElementsByTagName(objectType + "s");
                    foreach (XmlElement xe in xnl) {
                        foreach (XmlNode xn in xe.ChildNodes) {
                            if (xn.Name != objectType) {
                                loadObjectWideXML(xn);
                            }
                        }
                    }
                    retVal = true;
                }
            } catch (Exception) {
            }
            return retVal;
        }
        public virtual void loadObjectWideXML(XmlNode xn) { }
        /// <summary>
        /// Exact, case-sensitive match against every entry's name.
        /// </summary>
        public bool isNameUnique(string name) {
            List<string> names = getAllNames();
            if (names.Contains(name)) {
                return false;
            }
            return true;
        }
        public virtual void saveObjectWideXML(XmlDocument xd, ref XmlNode xn) { }
        public bool save() {
            bool retVal = false;
            try {
                path = string.Format("{0}{1}.xml", piFiles.pathDataXML(), objectType);
                if (Directory.Exists(path)) {
                    File.Delete(path);
                }
                StreamWriter writer = File.CreateText(path);
                XmlDocument xd = new XmlDocument();
                xd.PreserveWhitespace = true;
                XmlNode xnMain = xd.CreateNode(XmlNodeType.Element, objectType + "s", "");
                xd.AppendChild(xnMain);
                XmlNode xn;
                foreach (piBaseXML pi in this) {
                    xn = xd.CreateNode(XmlNodeType.Element, objectType, "");
                    xnMain.AppendChild(xn);
                    pi.toXML(ref xd, ref xn);
                }
                saveObjectWideXML(xd, ref xnMain);
                // Writes OuterXml directly, so the file has no XML declaration. Exceptions are
                // swallowed and return false.
                writer.Write(xd.OuterXml);
                writer.Close();
                retVal = true;
            } catch (Exception e) {
            }
            return retVal;
        }
        /// <summary>
        /// Find the next UNUSED id from an existing collection
        /// </summary>
        public int getNextID() {
            // Returns the smallest id from 0 to 999 not used in memory, e.g. ids {0, 1, 3} give 2.
            // It returns -1 when all 1000 are taken.
            int i = 0;
            do {
                if (fromID(i) == null) {
                    return i;
                }
                i++;
            }
            while (i != 1000);
            return -1;
        }
        public List<string> getAllNames(bool sort = false) {
            List<string> names = new List<string>();
            foreach (piBaseXML pi in this) {
                names.Add(pi.name);
            }
            if (sort) {
                names.Sort();
            }
            return names;
        }
        public List<int> getAllIDS() {
            List<int> ids = new List<int>();
            foreach (piBaseXML pi in this) {
                ids.Add(pi.id);
            }
            return ids;
        }
        /// <summary>
        /// Upper-cases the first character and adds a "pi" prefix, e.g. "correctiveAction" becomes
        /// "piCorrectiveAction". An empty objectType gives "pi".
        /// </summary>
        public string tableName {
            get {
                if (objectType != "") {
                    string  n = objectType;
                    n = n[0].ToString().ToUpper() + objectType.Substring(1, objectType.Length - 1);
                    return "pi" + n;
                }
                return "pi";
            }
        }
        public bool updateDBTable() {
            /* if table does not exist, we need to create it */
            if (pidbLite.current.tableExists(tableName)) {
                return true;
            }
            // Before creating the table, drops a variant named in a different case, e.g.
            // "picorrectiveaction", plus the mixed-case variant checked below. The method returns
            // true on every path, whatever query returns.
            if (pidbLite.current.tableExists(tableName.ToLower())) {
                pidbLite.current.removeTable(tableName.ToLower());
            }
            if (tableName == "piCorrectiveAction") {
                if (pidbLite.current.tableExists("picorrectiveAction")) {
                    pidbLite.current.removeTable("picorrectiveAction");
                }
            }
            string sql = pidbLite.current.getCreateSQL(tableName);
            pidbLite.current.query(sql);
            return true;
        }
        /// <summary>
        /// Inserts every entry without clearing the table first. It does nothing when no database
        /// is current.
        /// </summary>
        public virtual void refillTable() {
            if (pidbLite.current != null) {
                foreach (piBaseXML pi in this) {
                    string sql = pi.getInsertSQL();
                    pidbLite.current.query(sql);
                }
            }
        }
        /// <summary>
        /// Replaces version with a new GUID string, so it no longer matches the version read from
        /// the file's xmlInfo.
        /// </summary>
        public void setDirty() {
            version = piUtility.getGUID();
        }
    }
}
