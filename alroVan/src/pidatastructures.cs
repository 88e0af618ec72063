/*
 * Holds the shared id and type-name constants, the corrective-action record and the collection
 * that loads it from XML and inserts it into a database table through pidbLite. Also holds
 * piDataBubble, a list of id/string pairs that can be packed into a compact byte layout and read
 * back, and piDatatype, which maps the DATA_TYPE enum to display names and resource images. The
 * ITEM_*_ID constants are the ids that piColumnInfo.getSql and columnName switch on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using System.Diagnostics;
using System.Drawing;

namespace alroVan {
    public class piConstants {
        public const bool DEMO_MODE = false;
        /* table column names */
        public const int ITEM_PREFIX_ID = 1;
        public const int ITEM_CASENO_ID = 2;
        public const int ITEM_SUFFIX1_ID = 3;
        public const int ITEM_SUFFIX2_ID = 4;
        public const int ITEM_LEVEL_ID = 5;
        public const int ITEM_BARCODE_ID = 6;

        /// <summary>
        /// The generic ids count downward: GENERIC_1 is 99 and GENERIC_15 is 85.
        /// </summary>
        public const int ITEM_GENERIC_15_ID = 85;
        public const int ITEM_GENERIC_14_ID = 86;
        public const int ITEM_GENERIC_13_ID = 87;
        public const int ITEM_GENERIC_12_ID = 88;
        public const int ITEM_GENERIC_11_ID = 89;
        public const int ITEM_GENERIC_10_ID = 90;
        public const int ITEM_GENERIC_9_ID = 91;
        public const int ITEM_GENERIC_8_ID = 92;
        public const int ITEM_GENERIC_7_ID = 93;
        public const int ITEM_GENERIC_6_ID = 94;
        public const int ITEM_GENERIC_5_ID = 95;
        public const int ITEM_GENERIC_4_ID = 96;
        public const int ITEM_GENERIC_3_ID = 97;
        public const int ITEM_GENERIC_2_ID = 98;
        public const int ITEM_GENERIC_1_ID = 99;

        /* object types */
        public const string OBJECT_TYPE_ITEM = "Item";
        public const string OBJECT_TYPE_RULE = "Rule";

        public const string OBJECT_TYPE_USER = "User";
        /// <summary>
        /// Each object id below is also in piColumnInfo.columnName's list, so a column with one of
        /// these ids shows the joined table's Name.
        /// </summary>
        public const int ITEM_USER_ID = 119;

        public const string OBJECT_TYPE_CORRECTIVE_ACTION = "CorrectiveAction";
        public const int ITEM_CORRECTIVE_ACTION_ID = 103;

        public const string OBJECT_TYPE_TRANSLATOR = "Translator";
        public const string OBJECT_TYPE_TRANSLATOR_DELIMITED = "TranslatorDelimited";
        public const string OBJECT_TYPE_TRANSLATOR_MANUAL = "TranslatorManual";
        public const int ITEM_TRANSLATOR_ID = 101;

        public const string OBJECT_TYPE_TEMPLATE = "Template";
        public const int ITEM_TEMPLATE_ID = 108;

        public const string OBJECT_TYPE_NOTE = "Note";
        public const int ITEM_NOTE_ID = 102;

        public const string OBJECT_TYPE_OBJECT = "Object";
        public const int ITEM_OBJECT_ID = 107;

        public const string OBJECT_TYPE_ORIGIN = "Origin";
        public const int ITEM_ORIGIN_ID = 110;

        public const string OBJECT_TYPE_STATUS = "Status";
        public const int ITEM_STATUS_ID = 111;

        public const string OBJECT_TYPE_PROCESS = "Process";
        public const int ITEM_PROCESS_ID = 114;

        public const string ITEM_XML_INFO = "xmlInfo";
        public const string TEMPLATE_TYPE_CASSETTE = "Cassette";
        public const string TEMPLATE_TYPE_SLIDE = "Slide";
    }

    public class piCorrectiveAction : piBaseXML {
        public enum CORRECTIVE_ACTION {
            UNKNOWN = 0
        }

        public string action = "";
        public string correctiveAction = "";

        /// <summary>
        /// Reads only name and id; objectType is not read, unlike the base. int.Parse is not
        /// guarded, so a non-numeric id throws out of the loop, and piBaseXMLCollection.loadXML
        /// catches it and returns false.
        /// </summary>
        public override void fromXML(XmlNode pxn) {
            foreach (XmlNode xn in pxn) {
                switch (xn.Name) {
                    case ITEM_NAME:
                        name = xn.InnerText;
                        break;
                    case ITEM_ID:
                        id = int.Parse(xn.InnerText);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Shared collection; fillTable walks it.
        /// </summary>
        public static piCorrectiveActionCollection list = new piCorrectiveActionCollection();
        public static bool updateDBTable() {
            return pidbLite.updateDBTable("piCorrectiveAction");
        }
        /// <summary>
        /// Sends one INSERT per entry through query, which runs on pidbLite.current. Nothing is
        /// deleted first.
        /// </summary>
        public static void fillTable() {
            foreach (piBaseXML ds in list) {
                string sql = ds.getInsertSQL();
                ds.query(sql);
            }
        }
        public override string getInsertSQL() {
            // Single quotes in the name are doubled, and a null name becomes an empty string. For
            // example, id 3 with name "it's" gives INSERT INTO piCorrectiveAction ('ID', 'Name')
            // VALUES (3, 'it''s').
            return string.Format("INSERT INTO pi{0} ('ID', 'Name') VALUES ({1}, '{2}')", "CorrectiveAction", id, (name ?? "").Replace("'", "''"));
        }
    }
    public class piCorrectiveActionCollection : piBaseXMLCollection {
        public piCorrectiveActionCollection() {
        }
        /// <summary>
        /// The base class builds from this value the file name correctiveAction.xml, the element
        /// names correctiveAction and correctiveActions, and, after tableName upper-cases the first
        /// letter, the table piCorrectiveAction.
        /// </summary>
        public override string objectType {
            get { return "correctiveAction"; }
        }
        public override piBaseXML createObject() {
            return new piCorrectiveAction();
        }
        /// <summary>
        /// save calls this after writing the item elements. It appends an xmlInfo element whose
        /// version child holds the encoded current time, so each save stamps a new version.
        /// </summary>
        public override void saveObjectWideXML(XmlDocument xd, ref XmlNode xnTop) {
            XmlNode xnSub = null;

            XmlNode xn = xd.CreateNode(XmlNodeType.Element, piConstants.ITEM_XML_INFO, "");
            xnTop.AppendChild(xn);
            string timeString = piUtility.encodeDateTime(DateTime.Now);
            xnSub = xd.CreateNode(XmlNodeType.Element, ITEM_XML_VERSION, "");
            xnSub.InnerText = timeString;
            xn.AppendChild(xnSub);
        }
        /// <summary>
        /// loadXML calls this for each child of the root that is not an item element. Only
        /// xmlInfo/version is read; any other child is ignored.
        /// </summary>
        public override void loadObjectWideXML(XmlNode xn) {
            switch (xn.Name) {
                case piConstants.ITEM_XML_INFO:
                    foreach (XmlNode xc in xn.ChildNodes) {
                        switch (xc.Name) {
                            case ITEM_XML_VERSION:
                                version = xc.InnerText;
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Replaces the base refill: entries are not inserted here. It only ensures an id-0
        /// "Unknown" entry, adding it to the collection and inserting it into the database. The
        /// check uses the in-memory collection, so if id 0 is already present in memory, nothing is
        /// written to the database.
        /// </summary>
        public override void refillTable() {
            if (pidbLite.current != null) {
                /* Let's be sure there is an UNKNOWN entry */
                if (fromID(0) == null) {
                    piCorrectiveAction pid0 = new piCorrectiveAction();
                    Add(pid0);
                    pid0.id = 0;
                    pid0.name = "Unknown";
                    pid0.correctiveAction = "Unknown";
                    string sql = pid0.getInsertSQL();
                    pidbLite.current.query(sql);
                }
            }
        }
    }

    public class piDataBubble {
        public piDataBubbleItem getItem(int id) {
            foreach (piDataBubbleItem bii in items) {
                if (bii.id == id) {
                    return bii;
                }
            }
            return null;
        }
        public List<piDataBubbleItem> items = new List<piDataBubbleItem>();
        /// <summary>
        /// An empty list returns null, not an empty array. Each item is 1 id byte (the int is cast,
        /// so only its low 8 bits are kept), a 2-byte character count in BitConverter's machine
        /// byte order, then the ASCII bytes. For example, id 5 with "ab" gives 5 bytes. A count
        /// over 65535 wraps in the UInt16 cast.
        /// </summary>
        public byte[] toByteArray() {
            if (items.Count == 0) {
                return null;
            }
            List<byte> bytes = new List<byte>();
            foreach (piDataBubbleItem bii in items) {
                bytes.Add((byte) bii.id);
                byte[] l = BitConverter.GetBytes((UInt16)bii.value.Length);
                bytes.AddRange(l);
                l = Encoding.ASCII.GetBytes(bii.value);
                bytes.AddRange(l);
            }
            return bytes.ToArray();
        }
        /// <summary>
        /// Appends to the existing items without clearing them, and reads records until i reaches
        /// length. Text is decoded as UTF-8 here, while toByteArray encodes ASCII. A truncated
        /// record throws from BitConverter or GetString.
        /// </summary>
        public void fromByteArray(byte[] b, UInt16 length) {
            int i = 0;
            UInt16 ui = 0;
            while (i < length) {
                piDataBubbleItem bii = new piDataBubbleItem();
                items.Add(bii);
                bii.id = b[i++];
                ui = BitConverter.ToUInt16(b, i);
                i += 2;
                bii.value = Encoding.UTF8.GetString(b, i, ui);
                i += ui;
            }
        }
        public void add(piDataBubbleItem bii) {
            items.Add(bii);
        }
        /// <summary>
        /// Stores the enum's numeric value as decimal text.
        /// </summary>
        public void addItem(int id, piStatus.STATUS val) {
            addItem(id, (int)val);
        }
        public void addItem(int id, int val) {
            addItem(id, val.ToString());
        }
        /// <summary>
        /// Updates the first item with this id, or appends one when none matches, so ids stay
        /// unique when every item comes through here. add() does no such check.
        /// </summary>
        public void addItem(int id, string val) {
            bool found = false;
            foreach (piDataBubbleItem bii in items) {
                if (bii.id == id) {
                    found = true;
                    bii.value = val;
                    break;
                }
            }
            if (!found) {
                piDataBubbleItem b = new piDataBubbleItem(id, val);
                add(b);
            }
        }
        /// <summary>
        /// A missing id and an empty value both give "", so callers cannot tell them apart.
        /// </summary>
        public string getItemValString(int id) {
            foreach (piDataBubbleItem bii in items) {
                if (bii.id == id) {
                    return bii.value;
                }
            }
            return "";
        }
        /// <summary>
        /// The numeric getters return 0 for a missing id, an empty value, or a value Convert
        /// rejects for format or range, e.g. "70000" for Int16.
        /// </summary>
        public UInt64 getItemValUInt64(int id) {
            string str = getItemValString(id);
            if (str != "") {
                try {
                    return Convert.ToUInt64(str);
                } catch { }
            }
            return 0;
        }
        public Int16 getItemValInt16(int id) {
            string str = getItemValString(id);
            if (str != "") {
                try {
                    return Convert.ToInt16(str);
                } catch { }
            }
            return 0;
        }
        public int getItemValInt32(int id) {
            string str = getItemValString(id);
            if (str != "") {
                try {
                    return Convert.ToInt32(str);
                } catch { }
            }
            return 0;
        }
        public Int64 getItemValInt64(int id) {
            string str = getItemValString(id);
            if (str != "") {
                try {
                    return Convert.ToInt64(str);
                } catch { }
            }
            return 0;
        }
        /// <summary>
        /// Same result as getItem: the first matching item, or null.
        /// </summary>
        public piDataBubbleItem fromID(int itemID) {
            piDataBubbleItem found = null;
            foreach (piDataBubbleItem bii in items) {
                if (bii.id == itemID) {
                    found = bii;
                    break;
                }
            }
            return found;
        }
    }

    public class piDataBubbleItem {
        public int id;
        public string value;
        public piDataBubbleItem() { }
        public piDataBubbleItem(int _id, string _value) {
            id = _id;
            value = _value;
        }
    }

    public class piDatatype {
        public const string TEXT_TXT = "Text";
        public const string NUMERIC_TXT = "Numeric";
        public const string LIST_TXT = "List";
        public const string DATETIME_TXT = "Datetime";
        public const string UNKNOWN_TXT = "Unknown";
        public static string nameFromType(DATA_TYPE type) {
            string str = UNKNOWN_TXT;
            switch (type) {
                case DATA_TYPE.TEXT: str = TEXT_TXT; break;
                case DATA_TYPE.NUMERIC: str = NUMERIC_TXT; break;
                case DATA_TYPE.LIST: str = LIST_TXT; break;
                case DATA_TYPE.DATETIME: str = DATETIME_TXT; break;
                default: break;
            }
            return str;
        }
        /// <summary>
        /// Exact, case-sensitive match, so "text" gives UNKNOWN.
        /// </summary>
        public static DATA_TYPE typeFromName(string name) {
            DATA_TYPE type = DATA_TYPE.UNKNOWN;
            switch (name) {
                case TEXT_TXT: type = DATA_TYPE.TEXT; break;
                case NUMERIC_TXT: type = DATA_TYPE.NUMERIC; break;
                case LIST_TXT: type = DATA_TYPE.LIST; break;
                case DATETIME_TXT: type = DATA_TYPE.DATETIME; break;
                default: break;
            }
            return type;
        }

        /// <summary>
        /// A name that maps to UNKNOWN keeps the question image. Otherwise the name picks the same
        /// image imageFromType uses for its type.
        /// </summary>
        public static Image imageFromName(string name) {
            Image img = Properties.Resources.question1;
            DATA_TYPE type = typeFromName(name);
            if (type != DATA_TYPE.UNKNOWN) {
                if (name == TEXT_TXT) {
                    img = Properties.Resources.text1;
                }
                else if (name == NUMERIC_TXT) {
                    img = Properties.Resources.numeric2;
                }
                else if (name == LIST_TXT) {
                    img = Properties.Resources.list1;
                }
                else if (name == DATETIME_TXT) {
                    img = Properties.Resources.datetime1;
                }
            }
            return img;
        }

        public static Image imageFromType(DATA_TYPE type) {
            Image img = Properties.Resources.question1;
            switch (type) {
                case DATA_TYPE.TEXT: img = Properties.Resources.text1; break;
                case DATA_TYPE.NUMERIC: img = Properties.Resources.numeric2; break;
                case DATA_TYPE.LIST: img = Properties.Resources.list1; break;
                case DATA_TYPE.DATETIME: img = Properties.Resources.datetime1; break;
                default: break;
            }
            return img;
        }

        public enum DATA_TYPE {
            TEXT = 1,
            NUMERIC = 2,
            LIST = 4,
            DATETIME = 16,
            UNKNOWN = 17
        }
    }
}
