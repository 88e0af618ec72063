/*
 * Defines the shared table names and schema builders for the database layer. The storage calls
 * query, execute and tableExists are overridable stubs that return -1, null and false. The
 * constructor runs the virtual create and open, so a derived class's overrides run before its own
 * constructor body. The WIP, session and deleted tables get one column per item in piItem.list,
 * named pi plus the item id. Lookup tables pair an integer key named after an item with a text
 * column of the same name minus ID, and all SQL is built as text and run through query.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data;

namespace alroVan
{
    public class pidbBase
    {
        public static string DATETIME_TEXT = "DateTimeText";
        public static string ITEM_DATETIME = "Datetime";

        public const string TABLE_WIP = "piWIP";
        public const string TABLE_HISTORY = "piHistory";
        public const string TABLE_OBJECT = "piObject";
        public const string TABLE_USER = "piUser";
        public const string TABLE_PROCESS = "piProcess";
        public const string TABLE_STATUS = "piStatus";
        public const string TABLE_ORIGIN = "piOrigin";
        public const string TABLE_TEMPLATE = "piTemplate";
        public const string TABLE_CORRECTIVE_ACTION = "piCorrectiveAction";
        public const string TABLE_NOTES = "piNotes";
        public const string TABLE_TRANSLATOR = "piTranslator";
        public const string TABLE_SESSION="piSession";
        public const string TABLE_DELETED = "piDeleted";

        /// <summary>
        /// Read by derived create implementations. It is still at its initial false during the
        /// constructor's call to create, since nothing can set it earlier.
        /// </summary>
        public bool clearDB = false;

        public DataTable dtWIP;

        /// <summary>
        /// Exceptions from create or open are logged, so construction still completes.
        /// </summary>
        public pidbBase()
        {
            try
            {
                create();
                open();
            }
            catch (Exception ex)
            {
                piLog.add("pidbBase - exception: " + ex.Message);
            }
        }

        public virtual bool create() { return false; }

        public virtual bool open() { return false; }

        public virtual bool close() { return false; }

        /// <summary>
        /// Returns false, changing nothing, when the table exists. Otherwise it builds one column
        /// per item: int for NUMERIC, and ntext for DATETIME and every other type, with the
        /// transaction id item as the primary key. For items 1 (numeric, the transaction id) and 2
        /// (text), the SQL is CREATE TABLE piWIP (pi1 int PRIMARY KEY ,pi2 ntext). Returns true
        /// whether or not query succeeded.
        /// </summary>
        public virtual bool createWIPTable()
        {
            if (tableExists(TABLE_WIP))
            {
                return false;
            }
            else
            {
                // tableExists has just returned false, so removeTable issues no DROP here.
                removeTable(TABLE_WIP); //just to make sure it had been wiped out

                string sql = string.Format("CREATE TABLE {0} (", TABLE_WIP);
                bool firstDone = false;

                foreach (piItem item in piItem.list)
                {
                    string dType = "ntext";

                    switch (item.dataType)
                    {
                        case piDatatype.DATA_TYPE.NUMERIC: dType = "int"; break;
                        case piDatatype.DATA_TYPE.DATETIME: dType = "ntext"; break;
                    }

                    if (firstDone == true)
                        sql += ",";
                    firstDone = true;

                    // Columns follow the order of piItem.list, and addDBs names every item's
                    // column, so its inserts fit this table and the session and deleted tables
                    // alike.
                    if (item.id == piItem.ITEM_TRANSACTION_ID_ID)
                        sql += string.Format("pi{0} {1} PRIMARY KEY ", item.id, dType);
                    else        
                        sql += string.Format("pi{0} {1}", item.id, dType);
                }
                sql += ")";
                query(sql);
            }

            return true;
        }
        /// <summary>
        /// Same layout and return rules as createWIPTable; DATETIME items also fall to the ntext
        /// default here.
        /// </summary>
        public virtual bool createSessionTable()
        {
            if (tableExists(TABLE_SESSION))
            {
                return false;
            }
            else
            {
                removeTable(TABLE_SESSION); //just to make sure it had been wiped out

                string sql = string.Format("CREATE TABLE {0} (", TABLE_SESSION);
                bool firstDone = false;

                foreach (piItem item in piItem.list)
                {
                    string dType = "ntext";

                    if (item.dataType == piDatatype.DATA_TYPE.NUMERIC) dType = "int";

                    if (firstDone == true)
                        sql += ",";
                    firstDone = true;

                    if (item.id == piItem.ITEM_TRANSACTION_ID_ID)
                        sql += string.Format("pi{0} {1} PRIMARY KEY ", item.id, dType);
                    else
                        sql += string.Format("pi{0} {1}", item.id, dType);
                }
                sql += ")";
                query(sql);
            }

            return true;
        }
        /// <summary>
        /// Same layout again, differing only in the table name.
        /// </summary>
        public virtual bool createDeletedTable()
        {
            if (tableExists(TABLE_DELETED))
            {
                return false;
            }
            else
            {
                removeTable(TABLE_DELETED);

                string sql = string.Format("CREATE TABLE {0} (", TABLE_DELETED);
                bool firstDone = false;

                foreach (piItem item in piItem.list)
                {
                    string dType = "ntext";

                    if (item.dataType == piDatatype.DATA_TYPE.NUMERIC) dType = "int";

                    if (firstDone == true)
                        sql += ",";
                    firstDone = true;

                    if (item.id == piItem.ITEM_TRANSACTION_ID_ID)
                        sql += string.Format("pi{0} {1} PRIMARY KEY ", item.id, dType);
                    else
                        sql += string.Format("pi{0} {1}", item.id, dType);
                }
                sql += ")";
                query(sql);
            }

            return true;
        }

        /// <summary>
        /// Builds a two-column lookup table from the object item's name. The name itself is the int
        /// primary key, and the name with every ID removed is an ntext column. For a name
        /// objectTypeID, the SQL would be CREATE TABLE piObject (objectTypeID int PRIMARY KEY
        /// ,objectType ntext). These are the names addJoinToSQL joins on and selects.
        /// </summary>
        public virtual bool createObjectTypesTable()
        {
            if (tableExists(TABLE_OBJECT))
            {
                return false;
            }
            else
            {
                removeTable(TABLE_OBJECT);

                string sql = string.Format("CREATE TABLE {0} (", TABLE_OBJECT);
                bool firstDone = false;

                List<string> itemNames = new List<string>();
                string ItemName = piItem.list.nameFromID(piItem.ITEM_OBJECT_ID_ID);
                itemNames.Add(ItemName);
                itemNames.Add(ItemName.Replace("ID", ""));

                foreach (string itemName in itemNames)
                {
                    string dType = "ntext";

                    if (itemName == ItemName)
                        dType = "int";

                    if (firstDone == true)
                        sql += ",";
                    firstDone = true;

                    if (itemName == ItemName)
                        sql += string.Format("{0} {1} PRIMARY KEY ", itemName, dType);
                    else
                        sql += string.Format("{0} {1}", itemName, dType);
                }
                sql += ")";
                query(sql);
            }

            return true;
        }

        /// <summary>
        /// Same pattern as createObjectTypesTable, keyed by the user item's name.
        /// </summary>
        public virtual bool createUsersTable()
        {
            if (tableExists(TABLE_USER))
            {
                return false;
            }
            else
            {
                removeTable(TABLE_USER);

                string sql = string.Format("CREATE TABLE {0} (", TABLE_USER);
                bool firstDone = false;

                List<string> itemNames = new List<string>();
                string ItemName = piItem.list.nameFromID(piItem.ITEM_USER_ID_ID);
                itemNames.Add(ItemName);
                itemNames.Add(ItemName.Replace("ID", ""));

                foreach (string itemName in itemNames)
                {
                    string dType = "ntext";

                    if (itemName == ItemName)
                        dType = "int";

                    if (firstDone == true)
                        sql += ",";
                    firstDone = true;

                    if (itemName == ItemName)
                        sql += string.Format("{0} {1} PRIMARY KEY ", itemName, dType);
                    else
                        sql += string.Format("{0} {1}", itemName, dType);
                }
                sql += ")";
                query(sql);
            }

            return true;
        }

        /// <summary>
        /// Same pattern, keyed by the process item's name.
        /// </summary>
        public virtual bool createProcessesTable()
        {
            if (tableExists(TABLE_PROCESS))
            {
                return false;
            }
            else
            {
                removeTable(TABLE_PROCESS);

                string sql = string.Format("CREATE TABLE {0} (", TABLE_PROCESS);
                bool firstDone = false;

                List<string> itemNames = new List<string>();
                string ItemName = piItem.list.nameFromID(piItem.ITEM_PROCESS_ID_ID);
                itemNames.Add(ItemName);
                itemNames.Add(ItemName.Replace("ID", ""));

                foreach (string itemName in itemNames)
                {
                    string dType = "ntext";

                    if (itemName == ItemName)
                        dType = "int";

                    if (firstDone == true)
                        sql += ",";
                    firstDone = true;

                    if (itemName == ItemName)
                        sql += string.Format("{0} {1} PRIMARY KEY ", itemName, dType);
                    else
                        sql += string.Format("{0} {1}", itemName, dType);
                }
                sql += ")";
                query(sql);
            }

            return true;
        }

        /// <summary>
        /// Unlike the other builders, this does not check tableExists. It drops any existing status
        /// table, recreates it and refills it from piStatus.list, so each call replaces the table's
        /// rows with that list's entries, and it always returns true.
        /// </summary>
        public virtual bool createStatusTable()
        {
            removeTable(TABLE_STATUS);

            string sql = string.Format("CREATE TABLE {0} (", TABLE_STATUS);
            bool firstDone = false;

            List<string> itemNames = new List<string>();
            string ItemName = piItem.list.nameFromID(piItem.ITEM_STATUS_ID_ID);
            itemNames.Add(ItemName);
            itemNames.Add(ItemName.Replace("ID", ""));

            foreach (string itemName in itemNames)
            {
                string dType = "ntext";

                if (itemName == ItemName)
                    dType = "int";

                if (firstDone == true)
                    sql += ",";
                firstDone = true;

                if (itemName == ItemName)
                    sql += string.Format("{0} {1} PRIMARY KEY ", itemName, dType);
                else
                    sql += string.Format("{0} {1}", itemName, dType);
            }
            sql += ")";
            query(sql);

            fillTable(TABLE_STATUS); //we just created it so fill it in

            return true;
        }

        /// <summary>
        /// Same pattern, keyed by the origin item's name.
        /// </summary>
        public virtual bool createOriginTable()
        {
            if (tableExists(TABLE_ORIGIN))
            {
                return false;
            }
            else
            {
                removeTable(TABLE_ORIGIN);

                string sql = string.Format("CREATE TABLE {0} (", TABLE_ORIGIN);
                bool firstDone = false;

                List<string> itemNames = new List<string>();
                string ItemName = piItem.list.nameFromID(piItem.ITEM_ORIGIN_ID_ID);
                itemNames.Add(ItemName);
                itemNames.Add(ItemName.Replace("ID", ""));

                foreach (string itemName in itemNames)
                {
                    string dType = "ntext";

                    if (itemName == ItemName)
                        dType = "int";

                    if (firstDone == true)
                        sql += ",";
                    firstDone = true;

                    if (itemName == ItemName)
                        sql += string.Format("{0} {1} PRIMARY KEY ", itemName, dType);
                    else
                        sql += string.Format("{0} {1}", itemName, dType);
                }
                sql += ")";
                query(sql);
            }

            return true;
        }


        /// <summary>
        /// Same pattern, keyed by the template item's name.
        /// </summary>
        public virtual bool createTemplateTable()
        {
            if (tableExists(TABLE_TEMPLATE))
            {
                return false;
            }
            else
            {
                removeTable(TABLE_TEMPLATE);

                string sql = string.Format("CREATE TABLE {0} (", TABLE_TEMPLATE);
                bool firstDone = false;

                List<string> itemNames = new List<string>();
                string ItemName = piItem.list.nameFromID(piItem.ITEM_TEMPLATE_ID_ID);
                itemNames.Add(ItemName);
                itemNames.Add(ItemName.Replace("ID", ""));

                foreach (string itemName in itemNames)
                {
                    string dType = "ntext";

                    if (itemName == ItemName)
                        dType = "int";

                    if (firstDone == true)
                        sql += ",";
                    firstDone = true;

                    if (itemName == ItemName)
                        sql += string.Format("{0} {1} PRIMARY KEY ", itemName, dType);
                    else
                        sql += string.Format("{0} {1}", itemName, dType);
                }
                sql += ")";
                query(sql);
            }

            return true;
        }
        /// <summary>
        /// Builds a fixed seven-column table named piTranslators that does not depend on
        /// piItem.list. ID, objectTypeID and translatorItemID are int, the rest are ntext, and Name
        /// is the primary key.
        /// </summary>
        public virtual bool createTranslatorTable()
        {
            string tableName = "piTranslators";
            if (tableExists(tableName))
            {
                return false;
            }
            else
            {
                removeTable(tableName);

                string sql = string.Format("CREATE TABLE {0} (", tableName);
                bool firstDone = false;

                List<string> itemNames = new List<string>();
                itemNames.Add("Name");
                itemNames.Add("ID");
                itemNames.Add("objectType");
                itemNames.Add("barcode");
                itemNames.Add("objectTypeID");
                itemNames.Add("delimiter");
                itemNames.Add("translatorItemID");

                foreach (string itemName in itemNames)
                {
                    string dType = "ntext";
                    switch(itemName)
                    {
                        case "ID":
                        case "objectTypeID":
                        case "translatorItemID": dType = "int"; break;
                    }

                    if (firstDone == true)
                        sql += ",";
                    firstDone = true;

                    if (itemName == "Name")
                        sql += string.Format("{0} {1} PRIMARY KEY ", itemName, dType);
                    else
                        sql += string.Format("{0} {1}", itemName, dType);
                }
                sql += ")";
                query(sql);
            }

            return true;
        }

        /// <summary>
        /// Handles only the WIP and status tables, and any other name does nothing. For WIP it
        /// builds the table only when missing, while for status it always rebuilds and refills it.
        /// </summary>
        public virtual void updateTables(string table)
        {
            switch (table)
            {
                case TABLE_WIP: createWIPTable(); break;
                case TABLE_STATUS: createStatusTable(); break;
            }
        }

        /// <summary>
        /// With these base stubs, tableExists is always false and query does nothing. The builders
        /// above therefore always take their create branch, yet change nothing until a derived
        /// class overrides these stubs.
        /// </summary>
        public virtual int query(string sql) { return -1; }
        public virtual object execute(string sql) { return null; }
        public virtual bool tableExists(string table) { return false; }

        /// <summary>
        /// Drops the table only when tableExists reports it, and returns true in either case.
        /// </summary>
        public virtual bool removeTable(string table)
        {
            if (tableExists(table))
            {
                query(string.Format("DROP TABLE {0}", table));
            }
            return true;
        }

        //Overloaded - do not use base methods
        public virtual void updateDataTable() { }

        /// <summary>
        /// Only TABLE_STATUS maps to a source collection, so any other table gets no rows. Each
        /// entry supplies its own INSERT statement, which is printed to the console before it runs.
        /// </summary>
        public virtual void fillTable(string table)
        {
            piBaseXMLCollection xml = null;
            switch(table)
            {
                case TABLE_STATUS: xml = piStatus.list; break;
            }

            if(xml!=null)
            {
                foreach(piBaseXML px in xml)
                {
                    string sql = px.getInsertSQL();
                    System.Console.WriteLine(sql);
                    query(sql);
                }
            }
        }

        private delegate void addDBsCallBack(List<piDataBubble> dbs, string table);
        
        /// <summary>
        /// Wraps one bubble in a list and sends it to the WIP table through addDBs, which returns
        /// false in this base class.
        /// </summary>
        public virtual bool addDB(piDataBubble db)
        {
            List<piDataBubble> dbs = new List<piDataBubble>();
            dbs.Add(db);

            return addDBs(dbs, TABLE_WIP);
        }

        public virtual bool addDB(piDataBubble db, string table)
        {
            List<piDataBubble> dbs = new List<piDataBubble>();
            dbs.Add(db);

            return addDBs(dbs, table);
        }

        /// <summary>
        /// The base version inserts nothing; pidbLite overrides it and calls this one after its own
        /// inserts.
        /// </summary>
        public virtual bool addDBs(List<piDataBubble> dbs, string table)
        {
            return false;
        }

        /// <summary>
        /// Default schema for tables made by updateDBTable: the quoted table name with an int ID
        /// primary key and an ntext Name, for example CREATE TABLE "piNotes" ('ID' int PRIMARY KEY,
        /// 'Name' ntext).
        /// </summary>
        public virtual string getCreateSQL(string tableName)
        {
            return string.Format("CREATE TABLE \"{0}\" ('ID' int PRIMARY KEY, 'Name' ntext)", tableName);
        }

        public virtual string getInsertSQL()
        {
            return "";
        }

        /// <summary>
        /// The base version returns null rather than an empty array; the pidbLite version takes
        /// full SQL text.
        /// </summary>
        public virtual string[] getUniqueColumnValues(string columnName)
        {
            return null;
        }
    }
}
