/*
 * Holds the hub's settings (date-range and column filters, hub identity and ping options) and
 * saves them to hub.xml under the configuration path. Save builds a hub_root element with one hub
 * child and lets ToXML add one child element per setting, named by the string constants. Load
 * reads the file back and hands that hub element to FromXML, which walks its children and sets the
 * matching members. The static current field points to the last instance constructed, and designer
 * attributes let the hub and communications settings appear in a property grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;

using System.Xml;
using System.Windows.Forms;

namespace alroVan
{
    public class piEnvironment : piBaseObject
    {
        /// <summary>
        /// These element names are used both to write and to read the settings, so renaming one
        /// stops older files from loading that value.
        /// </summary>
        public const string COLUMN_FILTER = "ColumnFilter";
        public const string TODAY_NOT_RANGE = "TodayNotRange";
        public const string LAST_DAYS = "LastDays";
        public const string FROM_DATE = "FromDate";
        public const string FROM_TIME = "FromTime";
        public const string TO_DATE = "ToDate";
        public const string TO_TIME = "ToTime";
        public string columnFilter {
            get { return _columnFilter; }
            set { _columnFilter = value; }
        }
        public string deviceFilter {
            get { return _deviceFilter; }
            set { _deviceFilter = value; }
        }
        public string userFilter {
            get { return _userFilter; }
            set { _userFilter = value; }
        }

        public bool todayNotRange {
            get { return _todayNotRange; }
            set { _todayNotRange = value; }
        }
        public int lastDays {
            get { return _lastDays; }
            set { _lastDays = value; }
        }
        public DateTime fromDate { 
            get { return _fromDate; }
            set { _fromDate = value; }
        }

        public DateTime fromTime {
            get { return _fromTime; }
            set { _fromTime = value; }
        }

        public DateTime toDate {
            get { return _toDate; }
            set { _toDate = value; }
        }

        public DateTime toTime {
            get { return _toTime; }
            set { _toTime = value; }
        }
        
        /// <summary>
        /// Name of the element that wraps each template entry written by ToXML, and the name of its
        /// id child.
        /// </summary>
        public const string ITEM_PIWRITER_TEMPLATE = "piWriterTemplate";
        public const string ITEM_TEMPLATE_ID = "templateID";

        public const string ITEM_TRANSLATOR_ID = "translatorID";

        public const string AUTO_SEND_TO_DEVICE = "autoSendToDevice";

        public bool autoSendToDevice = false;

        /// <summary>
        /// FromXML creates this the first time it reads any of the five filter-column elements.
        /// ToXML writes them only when it is not null, so a file without those elements leaves it
        /// null.
        /// </summary>
        public filterColumnInfo fci = null; 

        private bool _todayNotRange = false;

        private string _columnFilter = "";
        public string _deviceFilter = "";
        public string _userFilter = "";
        /// <summary>
        /// Starts at -1 and keeps that value unless a LastDays element holding an integer is
        /// loaded.
        /// </summary>
        private int _lastDays = -1;
        /// <summary>
        /// The from and to dates start at the widest range a DateTimePicker accepts.
        /// </summary>
        private DateTime _fromDate = DateTimePicker.MinimumDateTime;
        /// <summary>
        /// Both time fields start at midnight of dateNow's day. This works even though dateNow is
        /// declared at the end of the class, because static fields are set before any instance
        /// field initialiser runs.
        /// </summary>
        private DateTime _fromTime = new DateTime(dateNow.Year, dateNow.Month, dateNow.Day, 0, 0, 0);
        private DateTime _toDate = DateTimePicker.MaximumDateTime;
        private DateTime _toTime = new DateTime(dateNow.Year, dateNow.Month, dateNow.Day, 0, 0, 0);

        /// <summary>
        /// Set by the constructor, so it refers to the most recently constructed instance.
        /// </summary>
        public static piEnvironment current = null;

        public const string ITEM_DB_DIRECTORY = "dbDirectory";

        public string dbDirectory = "";

        public const string ITEM_HUB_ID = "hubID";
        public const string ITEM_HUB_NAME = "hubName";
        public const string ITEM_SUB_NET = "subNet";
        public const string ITEM_PING_FREQUENCY = "pingFrequency";
        public const string ITEM_PING_PORT = "pingPort";

        public Guid hubID = Guid.Empty;

        private string _hubName = "hub_00";
        [DisplayName("Name"), CategoryAttribute("Hub")]
        public string hubName
        {
            get { return _hubName; }
            set { _hubName = value; }
        }

        private List<string> _subnets = new List<string>();
        /// <summary>
        /// The list has no setter, so the collection editor and FromXML both change the same list
        /// in place.
        /// </summary>
        [DisplayName("Subnets"), CategoryAttribute("Communications"),
        Editor("System.Windows.Forms.Design.StringCollectionEditor,System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)), 
        TypeConverter(typeof(CsvConverter))]
        public List<string> subnets { get { return _subnets; } }

        private int _pingFrequency = 3000;
        [DisplayName("Ping Frequency (ms)"), CategoryAttribute("Communications"),
        TypeConverter(typeof(frequencyConverter))]
        public int pingFrequency
        {
            get { return _pingFrequency; }
            set { _pingFrequency = value; }
        }

        private int _pingPort = 35280;
        [DisplayName("Ping Port"), CategoryAttribute("Communications")]
        public int pingPort
        {
            get { return _pingPort; }
            set { _pingPort = value; }
        }

        /// <summary>
        /// Replaces any earlier instance held in current. Field initialisers have already run by
        /// this point.
        /// </summary>
        public piEnvironment()
	    {
            current = this;
        }

        /// <summary>
        /// Unknown element names are ignored and each case sets only its own member, so members
        /// with no element in the file keep their current values. Date and time elements are read
        /// as tick counts through the DateTime(long) constructor, and a value that fails to parse
        /// is swallowed, leaving the member unchanged. autoSendToDevice is parsed outside any try,
        /// so a bad value there throws out of FromXML after the earlier children have already been
        /// applied.
        /// </summary>
        public override void FromXML(XmlNode pxn)
        {
            foreach (XmlNode xn in pxn)
            {
                switch (xn.Name)
                {
                    case ITEM_PIWRITER_TEMPLATE:
                        foreach (XmlNode _xn in xn.ChildNodes)
                        {
                            switch (_xn.Name)
                            {
                                case ITEM_TEMPLATE_ID:
                                    try
                                    {
                                        int templateID = Int32.Parse(_xn.InnerText);
                                    }
                                    catch { }
                                    break;
                            }
                        }
                        break;
                    case AUTO_SEND_TO_DEVICE: autoSendToDevice = bool.Parse(xn.InnerText); break;
                    case TO_DATE: try { toDate = new DateTime(Int64.Parse(xn.InnerText));} catch {} break;
                    case TO_TIME: try { toTime = new DateTime(Int64.Parse(xn.InnerText)); } catch { } break;
                    case FROM_DATE: try { fromDate = new DateTime(Int64.Parse(xn.InnerText)); } catch { } break;
                    case FROM_TIME: try { fromTime = new DateTime(Int64.Parse(xn.InnerText)); } catch { } break;
                    case LAST_DAYS: try { lastDays = Int32.Parse(xn.InnerText); } catch { } break;
                    case TODAY_NOT_RANGE: try { todayNotRange = bool.Parse(xn.InnerText); } catch { } break;
                    case COLUMN_FILTER: try { columnFilter = xn.InnerText; } catch { } break;

                    // Each subNet element is appended, so loading into an instance that already
                    // has subnets adds to the existing entries, duplicates included.
                    case ITEM_SUB_NET: try { subnets.Add(xn.InnerText); } catch { } break;
                    case ITEM_PING_FREQUENCY: try { pingFrequency = Int32.Parse(xn.InnerText); } catch { } break;
                    case ITEM_PING_PORT: try { pingPort = Int32.Parse(xn.InnerText); } catch { } break;

                        //filter column
                    case "tableName": if (fci == null) fci = new filterColumnInfo(); fci.tableName = xn.InnerText; break;
                    // These cases and the one before them fill fci one field at a time, creating
                    // it on whichever comes first, so the elements can appear in any order.
                    case "tableColumnName": if (fci == null) fci = new filterColumnInfo(); fci.tableColumnName = xn.InnerText; break;
                    case "wipColumnName": if (fci == null) fci = new filterColumnInfo(); fci.WIPColumnName = xn.InnerText; break;
                    case "itemValue": if (fci == null) fci = new filterColumnInfo(); fci.itemValue = xn.InnerText; break;
                    case "columnName": if (fci == null) fci = new filterColumnInfo(); fci.columnName = xn.InnerText; break;
                }
            }
        }

        /// <summary>
        /// Writes the base data first, then one element per setting through AddItem. After that it
        /// writes the five fci elements when fci exists, one subNet element per list entry, and one
        /// piWriterTemplate element per template in piTemplateBase.list.
        /// </summary>
        public override void ToXML(ref XmlDocument xd, ref XmlNode xnMain)
        {
            base.ToXML(ref xd, ref xnMain);
            AddItem(ref xd, ref xnMain, AUTO_SEND_TO_DEVICE, autoSendToDevice);
            AddItem(ref xd, ref xnMain, TO_DATE, toDate);
            AddItem(ref xd, ref xnMain, FROM_DATE, fromDate);
            AddItem(ref xd, ref xnMain, TO_TIME, toTime);
            AddItem(ref xd, ref xnMain, FROM_TIME, fromTime);
            AddItem(ref xd, ref xnMain, LAST_DAYS, lastDays);
            AddItem(ref xd, ref xnMain, TODAY_NOT_RANGE, todayNotRange);
            AddItem(ref xd, ref xnMain, COLUMN_FILTER, columnFilter);

            AddItem(ref xd, ref xnMain, ITEM_PING_FREQUENCY, pingFrequency);
            AddItem(ref xd, ref xnMain, ITEM_PING_PORT, pingPort);
            if (fci != null)
            {
                AddItem(ref xd, ref xnMain, "tableName", fci.tableName);
                AddItem(ref xd, ref xnMain, "tableColumnName", fci.tableColumnName);
                AddItem(ref xd, ref xnMain, "wipColumnName", fci.WIPColumnName);
                AddItem(ref xd, ref xnMain, "itemValue", fci.itemValue);
                AddItem(ref xd, ref xnMain, "columnName", fci.columnName);
            }

            foreach (string subnet in subnets)
            {
                AddItem(ref xd, ref xnMain, ITEM_SUB_NET, subnet);
            }

            // Template elements are built by hand because each one needs a nested templateID child
            // rather than a single value.
            foreach (piTemplateBase template in piTemplateBase.list)
            {
                XmlNode xn = xd.CreateNode(XmlNodeType.Element, ITEM_PIWRITER_TEMPLATE, "");
                AddItem(ref xd, ref xn, ITEM_TEMPLATE_ID, template.id);
                xnMain.AppendChild(xn);
            }
        }

        /// <summary>
        /// Returns true after writing hub.xml, or shows the exception message in a message box and
        /// returns false.
        /// </summary>
        public bool Save()
        {
            try
            {
                string filename = piFiles.PATH_CONFIG + "\\" + "hub.xml";
                // File.Delete does not throw when the file is absent, so the first save also
                // works.
                System.IO.File.Delete(filename);
                System.IO.StreamWriter sw = System.IO.File.CreateText(filename);

                XmlDocument xd = new XmlDocument();
                // With whitespace preserved, saving adds no indentation to the nodes built here.
                xd.PreserveWhitespace = true;

                XmlNode xn = xd.CreateNode(XmlNodeType.Element, "hub_root", "");
                xd.AppendChild(xn);

                XmlNode xnMain = xd.CreateNode(XmlNodeType.Element, "hub", "");
                xn.AppendChild(xnMain);

                ToXML(ref xd, ref xnMain);
                
                xd.Save(sw);

                sw.Close();

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Reads hub.xml when it exists and passes FromXML the first child of the document's second
        /// top-level node. A missing file, or a document with only one top-level node, returns true
        /// and changes nothing. Any exception, including one from FromXML, is swallowed and gives
        /// false, and settings applied before it are kept.
        /// </summary>
        public bool Load()
        {
            try
            {
                string filename = piFiles.PATH_CONFIG + "\\" + "hub.xml";
                if (System.IO.File.Exists(filename))
                {
                    XmlDocument xd = new XmlDocument();
                    // With no resolver, external DTDs and entities that the file refers to are not
                    // fetched while loading.
                    xd.XmlResolver = null;
                    xd.Load(filename);
                    if (xd.ChildNodes.Count > 1)
                        FromXML(xd.ChildNodes[1].ChildNodes[0]);
                }

                return true;
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Captured once when the type is initialised. The time fields' defaults use this date, not
        /// the date of each construction.
        /// </summary>
        private static DateTime dateNow = DateTime.Now;

    }
}
