/*
 * Runs the database layer on one SQLite file, pidb.db, under the root path. Each operation opens
 * its own connection from connectString and closes it before returning, except execute, whose
 * reader hands its connection to the caller; this is why open and close have nothing to do. create
 * builds the file and the WIP, session and deleted tables when the file is missing, and the base
 * constructor runs it. query, execute, tableExists, create and addDBs serialise on lockDB and log
 * failures through piLog, while getAllPrintedUsers and getUniqueColumnValues take no lock and let
 * exceptions propagate.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using System.Data;

namespace alroVan
{
    public class pidbLite : pidbBase
    {
        /// <summary>
        /// updateDBTable dereferences this, so it must be assigned before that call.
        /// </summary>
        public static pidbLite current = null;
        /// <summary>
        /// It has an initialiser, so it already exists when the base constructor calls create,
        /// because C# runs derived field initialisers before the base constructor. Monitor locks
        /// are re-entrant, so create can hold this lock while the table builders call tableExists
        /// and query, which take it again.
        /// </summary>
        public object lockDB = new object();

        public pidbLite()
        {
        }

        //returns users that have printed a label for status
        public int[] getAllPrintedUsers()
        {
            List<int> data = new List<int>();

            // With, say, status item id 5 and user item id 7, this becomes SELECT pi5,pi7 FROM
            // piWip WHERE pi5=2. SQLite matches table names case-insensitively, so piWip reaches
            // the piWIP table. Each matching row adds its user id from the second column, so a
            // user can appear more than once.
            string SQL = string.Format("SELECT pi{0},pi{1} FROM piWip WHERE pi{0}={2}", piItem.ITEM_STATUS_ID_ID, piItem.ITEM_USER_ID_ID, 2);

            using (SQLiteConnection connection = new SQLiteConnection(connectString))
            {
                SQLiteCommand command = new SQLiteCommand(SQL, connection);
                connection.Open();

                // An exception from ExecuteReader leaves the using block to close the connection.
                // One raised while reading propagates after the finally block closes both the
                // reader and the connection.
                SQLiteDataReader r = command.ExecuteReader();
                 try
                {
                    while (r.Read())
                    {
                        int userID = r.GetInt32(1);
                        data.Add(userID);
                    }
                }
                finally
                {
                    r.Close();
                    connection.Close();
                }
            }

            return data.ToArray();
        }
        /// <summary>
        /// Runs the caller's full SQL text, not a column name, and returns the first column of each
        /// row as a string in row order. It removes no duplicates itself, so uniqueness depends on
        /// the query, for example a SELECT DISTINCT.
        /// </summary>
        public override string[] getUniqueColumnValues(string sql)
        {
            List<string> data = new List<string>();

            using (SQLiteConnection connection = new SQLiteConnection(connectString))
            {
                SQLiteCommand command = new SQLiteCommand(sql, connection);
                connection.Open();

                SQLiteDataReader r = command.ExecuteReader();
                 try
                    {
                        while (r.Read())
                        {
                            string value = r.GetString(0);
                            data.Add(value);
                        }
                    }
                finally
                    {
                        r.Close();
                        connection.Close();
                    }
            }

            return data.ToArray();
        }

        /// <summary>
        /// Any failure while filling the table is logged, and the caller gets an empty DataTable
        /// rather than an exception. A failure to open the connection still throws.
        /// </summary>
        public DataTable getWIPDataTable(string sqlCommand)
        {
            DataTable data = null;

            using (SQLiteConnection connection = new SQLiteConnection(connectString))
            {
                connection.Open();
                using (SQLiteCommand command = new SQLiteCommand(sqlCommand, connection))
                {
                    using (SQLiteDataAdapter adapter = new SQLiteDataAdapter())
                    {
                        adapter.SelectCommand = command;
                        // The table is created before Fill so the catch below still returns a
                        // table rather than null.
                        data = new DataTable();

                        try
                        {
                            adapter.Fill(data);
                        }
                        catch (Exception ex)
                        {
                            piLog.add(string.Format("getWIPDataTable: {0} [{1}]", ex.Message, sqlCommand));
                        }
                    }
                }
            }

            return data;
        }

        public static string filename
        {
            // No separator is inserted, so pathRoot must end with one for the file to sit inside
            // that directory.
            get { return piFiles.pathRoot() + "pidb.db"; }
        }
        public static string connectString
        {
            // DateFormat=Ticks makes System.Data.SQLite store and read DateTime values as tick
            // counts.
            get { return string.Format("Data Source = {0}; DateFormat=Ticks", filename); }
        }


        /// <summary>
        /// Connections are opened per operation, so there is no shared connection to open or close.
        /// </summary>
        public override bool open()
        {
            return true;
        }

        public override bool close()
        {
            return true;
        }

        /// <summary>
        /// Deletes the file first only when clearDB is true; during the base constructor's call
        /// clearDB is still at its initial false, so an existing file is kept. Tables are built
        /// only together with a newly created file, so an existing file's tables are neither
        /// checked nor added to. Returns false only when an exception was caught and logged.
        /// </summary>
        public override bool create()
        {
            try
            {
                lock (lockDB)
                {
                    if (clearDB == true)
                    {
                        if (System.IO.File.Exists(filename))
                        {
                            System.IO.File.Delete(filename);
                        }
                    }

                    if (!System.IO.File.Exists(filename)) //file only gets created if not exists
                    {
                        SQLiteConnection.CreateFile(filename);

                        // These builders report true even when their CREATE fails, because query
                        // logs the error and returns -1 instead of throwing.
                        createWIPTable();
                        createSessionTable();
                        createDeletedTable();
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                piLog.add("create - exception: " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Returns the ExecuteNonQuery count, or -1 after logging the error and the SQL to piLog
        /// and the console.
        /// </summary>
        public override int query(string sql)
        {
            int rowsAffected = -1;

            try
            {
                lock (lockDB)
                {
                    using (SQLiteConnection connection = new SQLiteConnection(connectString))
                    {
                        connection.Open();
                        using (SQLiteCommand command = new SQLiteCommand(sql, connection))
                        {
                            rowsAffected = command.ExecuteNonQuery();
                        }
                    }
                    return rowsAffected;
                }
            }
            catch (Exception ex)
            {
                string moreInfo = string.Format("query: {0} [{1}]", ex.Message, sql);
                piLog.add(moreInfo);
                System.Console.WriteLine(moreInfo);
            }

            return rowsAffected;
        }

        /// <summary>
        /// The returned reader keeps its connection open until the caller closes the reader, which
        /// closes the connection too. Returns null on error, with the connection closed.
        /// </summary>
        public override object execute(string sql)
        {
            object v = null;
            SQLiteConnection conn = null;
            try
            {
                // The lock covers only opening the connection and starting the reader; the
                // caller's reads happen after it is released.
                lock (lockDB)
                {
                    conn = new SQLiteConnection(connectString);
                    conn.Open();

                    SQLiteCommand c = new SQLiteCommand(sql, conn);
                    v = c.ExecuteReader(CommandBehavior.CloseConnection);
                }
            }
            catch (Exception ex)
            {
                // Disposes the connection opened before the failure. It may be null if the
                // SQLiteConnection constructor threw.
                conn?.Dispose();
                piLog.add(string.Format("execute: {0} [{1}]", ex.Message, sql));
            }

            return v;
        }

        public override bool tableExists(string table)
        {
            bool exists = false;

            string sql = "";
            try
            {
                lock (lockDB)
                {
                    // The table name is passed as a parameter, and sqlite_master compares it with
                    // SQLite's default binary collation, so its case must match the stored name.
                    // Table names are unique there, so the count is 0 or 1.
                    sql = "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = @name";

                    using (SQLiteConnection connection = new SQLiteConnection(connectString))
                    {
                        connection.Open();
                        using (SQLiteCommand command = new SQLiteCommand(sql, connection))
                        {
                            command.Parameters.Add(new SQLiteParameter("@name", table));
                            using (SQLiteDataReader reader = command.ExecuteReader())
                            {
                                if (reader != null && reader.Read() && reader.GetInt16(0) == 1) //the table
                                {
                                    exists = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                piLog.add(string.Format("tableExists: {0} [{1}]", ex.Message, sql));
            }

            return exists;
        }

        public override void updateDataTable()
        {
        }

        /// <summary>
        /// Adds a select column and a join for a lookup table. For table piUser and itemName
        /// userID, it adds piUser.user to cols and LEFT OUTER JOIN piUser ON piWIP.userID =
        /// piUser.userID to joins. Replace removes every ID from the name, which matches the
        /// two-column layout the base lookup-table builders create. No comma is added to cols, so
        /// the caller separates columns, while each join ends in a space so joins can be chained.
        /// </summary>
        public void addJoinToSQL(string table, string itemName, ref string cols, ref string joins)
        {
            cols += string.Format("{0}.{1}", table, itemName.Replace("ID", ""));
            joins += string.Format("LEFT OUTER JOIN {1} ON {0}.{2} = {1}.{2} ", TABLE_WIP, table, itemName);
        }

        public override bool removeTable(string table)
        {
            return base.removeTable(table);
        }
        /// <summary>
        /// Builds the table in the current database when it is missing; an existing table is left
        /// alone and gives false.
        /// </summary>
        public static bool updateDBTable(string tableName)
        {
            pidbBase srdb = current;
            if (srdb.tableExists(tableName))
            {
                return false;
            }
            // This line is reached only when tableExists returned false, so the DROP inside
            // removeTable is skipped. The table is then built with getCreateSQL's ID and Name
            // columns.
            srdb.removeTable(tableName);
            string SQL = srdb.getCreateSQL(tableName);
            srdb.query(SQL);
            return true;
        }

        /// <summary>
        /// Inserts each bubble as one row holding a value for every item in piItem.list, all under
        /// lockDB. Each row uses its own connection with no transaction. If one insert fails, the
        /// rows before it stay written, the rest are skipped, false is returned and the failing
        /// statement is logged. An empty list returns true without touching the database.
        /// </summary>
        public override bool addDBs(List<piDataBubble> dbs, string table)
        {
            lock (lockDB)
            {
                bool success = true;

                string SQL = "";
                try
                {
                    foreach (piDataBubble db in dbs)
                    {
                        string SQLCols = "";
                        string SQLVals = "";

                        foreach (piItem item in piItem.list)
                        {
                            if (SQLCols != "") SQLCols += ",";
                            if (SQLVals != "") SQLVals += ",";

                            string parameterName = "pi" + item.id;

                            SQLVals += "@" + parameterName;
                            SQLCols += parameterName;
                        }

                        // With items 1 and 2 and table piWIP, this gives INSERT INTO piWIP
                        // (pi1,pi2) VALUES (@pi1,@pi2). The same text is rebuilt for every bubble.
                        SQL = string.Format("INSERT INTO {0} ({1}) VALUES ({2})",
                            table, SQLCols, SQLVals);

                        using (SQLiteConnection connection = new SQLiteConnection(connectString))
                        {
                            connection.Open();
                            using (SQLiteCommand command = new SQLiteCommand(SQL, connection))
                            {
                                command.CommandText = SQL; //parameterized
                                command.CommandType = CommandType.Text;

                                foreach (piItem item in piItem.list)
                                {
                                    string parameterName = "@pi" + item.id;

                                    piDatatype.DATA_TYPE dType = item.dataType;

                                    // Each value is bound with the CLR type for the item's data
                                    // type: NUMERIC as int, DATETIME as ulong, and every other
                                    // type as string.
                                    switch (dType)
                                    {
                                        case piDatatype.DATA_TYPE.NUMERIC:
                                            int valueNumeric = db.getItemValInt32(item.id);
                                            command.Parameters.Add(new SQLiteParameter(parameterName, valueNumeric));
                                            break;
                                        case piDatatype.DATA_TYPE.DATETIME:
                                            ulong valueDateTime = db.getItemValUInt64(item.id);
                                            command.Parameters.Add(new SQLiteParameter(parameterName, valueDateTime));
                                            break;
                                        default:
                                            string valueString = db.getItemValString(item.id);
                                            command.Parameters.Add(new SQLiteParameter(parameterName, valueString));
                                            break;
                                    }
                                }

                                command.ExecuteNonQuery();
                            }
                        }
                    }
                    // The base version inserts nothing and returns false, and its result is not
                    // used.
                    base.addDBs(dbs, table);
                }
                catch (Exception ex)
                {
                    success = false;
                    piLog.add(string.Format("addDBs: {0} [{1}]", ex.Message, SQL));
                }

                return success;
            }
        }
    }
}
