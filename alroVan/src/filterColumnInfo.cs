using System.Data.SQLite;

namespace alroVan
{
    /// <summary>
    /// One filter column, linking a wip_array column (piN) to a row of tableName.
    /// </summary>
    public class filterColumnInfo
    {
        //  name of the table this is from: machine_type, pi1, pi2 etc.
        public string tableName = "";
        //  JSON item names
        public const string ITEM_TABLE_NAME = "tableName";
        public const string ITEM_TABLE_COLUMN_NAME = "tableColumnName";
        public const string ITEM_WIP_COLUMN_NAME = "wipColumnName";
        public const string ITEM_ITEM_VALUE = "itemValue";
        public const string ITEM_COLUMN_NAME = "columnName";
        //  name of the column from the table: if we are looking for "Y":
        // 'tableName' = "machine_type"
        // 'tableColumnName' = "Name"
        // 'WIPColumnName' = "pi2"
        // 'itemValue' = "Y"
        //  this is so we can find: machine_type.Name Where ID = pi2 AND Name = "Y"
        public string tableColumnName = "";
        //  name of this column in wip_array
        public string WIPColumnName = "";
        //  value of the filter to look for
        public string itemValue = "";
        //  column name
        public string columnName = "";

        //  numeric WIP column value for 'itemValue'
        public int itemValueID
        {
            get
            {
                // An empty tableName gives -1 without touching the database.
                if(tableName!="")
                {
                    string sql;
                    SQLiteDataReader rs;
                    // Quotes are doubled so a name containing an apostrophe stays one SQL literal;
                    // a null itemValue searches for ''. tableName is inserted unquoted.
                    sql = string.Format("SELECT ID FROM {0} WHERE Name='{1}'", tableName, (itemValue ?? "").Replace("'", "''"));
                    // Closing the reader closes its connection; a value with no row gives -1.
                    using (rs = (SQLiteDataReader)pidbLite.current.execute(sql))
                    {
                        return rs.Read() ? rs.GetInt32(0) : -1;
                    }
                }
                else return -1;
            }
        }

        //  produce a numeric value from the WIP column name (e.g. piN)
        public int itemID
        {
            get
            {
                // Example: "pi2" gives 2. A remainder that is not a number makes int.Parse throw.
                return int.Parse(WIPColumnName.Replace("pi", ""));
            }
        }
    }
}
