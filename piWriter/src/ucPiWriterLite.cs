/*
 * Specialises the shared piWriter control for the lite environment, reading its settings from the
 * static piEnvironmentLite.current and its template from piTemplateBase.current instead of holding
 * its own copies. Item values reach the form through controls in gbItems that are looked up by
 * name: "tb" plus a name for text boxes and "cb" plus a name for combo boxes. A template item
 * named by siRecordCount acts as a record count, which sequence uses to decide how many labels to
 * create. print takes the session rows the user selected in the SQLite database, writes each as a
 * comma-separated line to its own cache file through saveToCache, and deletes the row only after
 * that write succeeds.
 */
namespace piWriter
{
    using alroVan;
    using System;
    using System.Collections.Generic;
    using System.Data.SQLite;
    using System.IO;
    using System.Windows.Forms;

    internal class ucPiWriterLite : ucPiWriter
    {
        public ucPiWriterLite()
        {
        }

        public override string currentDeviceName() => 
            base.currentDeviceName();

        public override string currentUserInitials() => 
            base.currentUserInitials();

        public override bool deviceOK =>
            base.deviceOK;

        /// <summary>
        /// False whenever no lite environment is loaded, so scanned data is not sent to the screen.
        /// </summary>
        public override bool scanToScreen =>
            ((piEnvironmentLite.current != null) && piEnvironmentLite.current.scanDataToScreenItemsOnly);

        public override bool userOK =>
            base.userOK;

        /// <summary>
        /// True only when a current template exists and one of its items has the name held in
        /// siRecordCount.
        /// </summary>
        public bool hasRange =>
            ((piTemplateBase.current != null) && (piTemplateBase.current.items.fromName(piEnvironmentLite.current.siRecordCount) is piTemplateItemBase));

        /// <summary>
        /// Finds the record count item by name in the global piItem.list, not in the template, and
        /// parses its value. Returns -1 when there is no template, no such item, or a value that is
        /// not an integer: "12" gives 12, while "abc", "" or null make int.Parse throw, and the
        /// catch turns that into -1.
        /// </summary>
        public int rangeValue
        {
            get
            {
                int value = -1;
                if (piTemplateBase.current != null)
                {
                    piItem item = (piItem) piItem.list.fromName(piEnvironmentLite.current.siRecordCount);
                    if (item != null)
                    {
                        try
                        {
                            value = int.Parse(item.value);
                        }
                        catch
                        {
                            value = -1;
                        }
                    }
                }
                return value;
            }
        }

        /// <summary>
        /// Resolves the template whose ID was last stored in the lite environment by
        /// saveNewSelectedTemplate.
        /// </summary>
        protected override piTemplateBase lastSelectedTemplate =>
            ((piTemplateBase) piTemplateBase.list.fromID(piEnvironmentLite.lastPiWriterTemplateID));

        /// <summary>
        /// Stores the ID and then calls Save on the current environment, so lastSelectedTemplate
        /// can read it back later.
        /// </summary>
        protected override void saveNewSelectedTemplate(piTemplateBase pt)
        {
            piEnvironmentLite.lastPiWriterTemplateID = pt.id;
            piEnvironmentLite.current.Save();
        }

        protected override bool templateContainsItem(int id) =>
            ((piTemplateBase.current != null) && piTemplateBase.current.containsItem(id));

        /// <summary>
        /// Each overload ends in the piTemplateBase version, and a missing template gives an empty
        /// list rather than null.
        /// </summary>
        protected List<pwItems> loadItemsLite()
        {
            return this.loadItemsLite(piTemplateBase.current);
        }

        protected List<pwItems> loadItemsLite(int templateID)
        {
            piTemplateBase ptb = (piTemplateBase) piTemplateBase.list.fromID(templateID);
            return this.loadItemsLite(ptb);
        }

        protected List<pwItems> loadItemsLite(piTemplateBase ptb)
        {
            List<pwItems> list = new List<pwItems>();
            if (ptb != null)
            {
                // Copies the items in template order. That order sets the column order of the
                // lines print writes.
                foreach (piTemplateItemBase pti in ptb.items)
                {
                    list.Add(new pwItems(pti.name, pti.id, pti.controlType, pti.show, pti.reset));
                }
            }
            return list;
        }

        /// <summary>
        /// -1 stands for "no template selected".
        /// </summary>
        public override int getTemplateID()
        {
            if (piTemplateBase.current != null)
            {
                return piTemplateBase.current.id;
            }
            return -1;
        }

        private void warningCacheNotValid()
        {
            // Modal, so the caller waits until the user closes the warning.
            new frmWarning { 
                caption = "Please select a valid Cache directory!",
                Text = "Warning"
            }.ShowDialog();
        }

        /// <summary>
        /// dti is a DateTime tick count, and 0 means "use the current time". Returns false after
        /// warning when the cache directory does not exist, or after showing the message of any
        /// exception. File.CreateText overwrites an existing file, so saving the same transaction
        /// again replaces it.
        /// </summary>
        public override bool saveToCache(string s, string transaction, long dti)
        {
            try
            {
                DateTime now = DateTime.Now;
                if (dti != 0L)
                {
                    now = new DateTime(dti);
                }
                if (!Directory.Exists(piEnvironmentLite.current.cache))
                {
                    this.warningCacheNotValid();
                    return false;
                }
                // For cache "C:\cache" and transaction "T5" this gives "C:\cache\_T5.txt".
                string path = string.Format("{0}\\_{1}.txt", piEnvironmentLite.current.cache, transaction);
                StreamWriter writer = File.CreateText(path);
                writer.WriteLine(s);
                writer.Close();
                // All three file times are set to the record's time, so the file dates show when
                // the record was made rather than when it was written.
                File.SetCreationTime(path, now);
                File.SetLastWriteTime(path, now);
                File.SetLastAccessTime(path, now);
                return true;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
            return false;
        }

        /// <summary>
        /// Updates both the stored item value and its text box so they stay in step. It does
        /// nothing when the template has no record count item.
        /// </summary>
        public override void setRecordCount(int val)
        {
            if (this.hasRange)
            {
                piItem item = (piItem) piItem.list.fromName(piEnvironmentLite.current.siRecordCount);
                if (item != null)
                {
                    item.value = val.ToString();
                    // The string indexer of the control collection returns null when no control
                    // has that name, which the null check covers.
                    TextBox box = (TextBox) gbItems.Controls[$"tb{piEnvironmentLite.current.siRecordCount}"];
                    if (box != null)
                    {
                        box.Text = val.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on items of the current template that are shown. An auto item updates the
        /// first ucAuto whose itemID matches. A user item is written to its text box or combo box
        /// according to the data type of the global piItem.
        /// </summary>
        protected override void setItemVal(int itemID, string val)
        {
            if (piTemplateBase.current != null)
            {
                // Used only in the USER branch, to read dataType and listItems.
                piItem item = (piItem) piItem.list.fromID(itemID);
                if ((piTemplateBase.current.items.fromID(itemID) is piTemplateItemBase itemBase) && itemBase.show)
                {
                    switch (itemBase.controlType)
                    {
                        case piTemplateItemBase.CONTROL_TYPE.AUTO:
                            foreach (ucAuto uca in ucAuto.autoCtls)
                            {
                                if (uca.itemID == itemBase.id)
                                {
                                    // An auto item sets both ends of its auto range to the same
                                    // value.
                                    uca.fromValue = val;
                                    uca.toValue = val;
                                    uca.Refresh();
                                    return;
                                }
                            }
                            break;

                        case piTemplateItemBase.CONTROL_TYPE.USER:
                        {
                            switch (item.dataType)
                            {
                                case piDatatype.DATA_TYPE.TEXT:
                                case piDatatype.DATA_TYPE.NUMERIC:
                                {
                                    TextBox box = (TextBox) gbItems.Controls[$"tb{itemBase.name}"];
                                    if (box != null)
                                    {
                                        box.Text = val;
                                    }
                                    return;
                                }
                                // List items go on to the combo box, which is set only when the
                                // value is one of the item's list entries.
                                case piDatatype.DATA_TYPE.LIST:
                                    break;

                                default:
                                    return;
                            }
                            // A value outside the item's list entries leaves the combo box
                            // unchanged.
                            if (item.listItems.Contains(val))
                            {
                                ComboBox box = (ComboBox) gbItems.Controls[$"cb{itemBase.name}"];
                                if (box != null)
                                {
                                    box.Text = val;
                                }
                            }
                            break;
                        }
                        default:
                            break;
                    }
                }
            }
        }

        public override void print()
        {
            // Nothing happens when no transactions are selected in the session grid.
            List<string> allSelectedTransactions = sessionGrid.getAllSelectedTransactions();
            if (allSelectedTransactions.Count > 0)
            {
                if (!Directory.Exists(piEnvironmentLite.current.cache))
                {
                    this.warningCacheNotValid();
                }
                else
                {
                    string s = "";
                    string cmdText = "";
                    // The session column holding the transaction key, which is also used in the
                    // DELETE below.
                    string piWriterTransactionField = "pi112";
                    try
                    {
                        // The lock is held for the whole read, write and delete pass, so other
                        // code locking lockDB waits until every selected row is handled.
                        lock (pidbLite.current.lockDB)
                        {
                            using (SQLiteConnection connection = new SQLiteConnection(pidbLite.connectString))
                            {
                                connection.Open();
                                // Rows are read oldest first by pi106, which holds the record time
                                // in Unix milliseconds.
                                cmdText = "SELECT * FROM piSession ORDER BY pi106 ASC";
                                using (SQLiteCommand command = new SQLiteCommand(cmdText, connection))
                                {
                                    SQLiteDataReader reader = command.ExecuteReader();
                                    while (reader.Read())
                                    {
                                        piTemplateBase pt;
                                        string transaction = Convert.ToString(reader[piWriterTransactionField]);
                                        if (!allSelectedTransactions.Contains(transaction))
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            pt = piTemplateBase.current;
                                            int id = Convert.ToInt32(reader["pi108"]);
                                            // A negative pi108 keeps the current template. Any
                                            // other value picks the row's own template; a row with
                                            // no such template stays in the session.
                                            if (id >= 0)
                                            {
                                                pt = (piTemplateBase) piTemplateBase.list.fromID(id);
                                            }
                                            if (pt == null)
                                            {
                                                continue;
                                            }
                                            // Replaces the shared static pwItems.list with the
                                            // items of this row's template, so each row is
                                            // formatted with its own columns.
                                            pwItems.list = this.loadItemsLite(pt);
                                            s = "";
                                            // Builds one value per template item, each followed by
                                            // a comma. For items 3 and 7 holding "A" and "5" the
                                            // line is "A,5,". The template ID item is written as
                                            // the template's name rather than its number.
                                            foreach (pwItems pw in pwItems.list)
                                            {
                                                if (pw.itemID == piItem.ITEM_TEMPLATE_ID_ID)
                                                {
                                                    int templateID = Convert.ToInt32(reader[$"pi{pw.itemID}"]);
                                                    s = s + piTemplateBase.list.nameFromID(templateID);
                                                }
                                                else
                                                {
                                                    s = s + Convert.ToString(reader[$"pi{pw.itemID}"]);
                                                }
                                                s = s + ",";
                                            }
                                            // The offset's DateTime has unspecified kind, which
                                            // ToLocalTime treats as UTC, turning the stored UTC
                                            // milliseconds into local time.
                                            DateTime time = DateTimeOffset.FromUnixTimeMilliseconds(Convert.ToInt64(reader["pi106"])).DateTime;
                                            time = time.ToLocalTime();
                                            // The local time is passed as ticks, and saveToCache
                                            // rebuilds the same DateTime from them. A tick count
                                            // of zero would make saveToCache use the current time
                                            // instead.
                                            // The session row is deleted only once its cache file
                                            // is written, so each record moves out of the database
                                            // only once per print and none is lost.
                                            if (!this.saveToCache(s, transaction, time.Ticks))
                                            {
                                                continue;
                                            }
                                            cmdText = "DELETE FROM piSession WHERE pi112=@transaction";
                                            using (SQLiteCommand command2 = new SQLiteCommand(cmdText, connection))
                                            {
                                                command2.Parameters.AddWithValue("@transaction", transaction);
                                                command2.ExecuteNonQuery();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        piLog.add($"query: {exception.Message} [{cmdText}]");
                    }
                    // Runs after success or failure, so the grid matches what is still in the
                    // session table.
                    sessionGrid.refresh();
                }
            }
        }

        public override int getFileGranulation() => 
            piEnvironmentLite.current.fileGranulationMS;

        /// <summary>
        /// With a record count item holding a valid count, labels are created until the count is
        /// reached or incAutos returns false. Because the check follows createLabel, a count of 0
        /// still gives one label, a count of 3 gives at most three, and -1 gives none.
        /// </summary>
        public override void sequence()
        {
            if (this.hasRange)
            {
                int rangeValue = this.rangeValue;
                if (rangeValue > -1)
                {
                    int count = 0;
                    do
                    {
                        createLabel();
                        count++;
                        if (count >= rangeValue)
                        {
                            break;
                        }
                    }
                    while (incAutos());
                }
            }
            else
            {
                // Templates without a record count item use the base sequencing.
                base.sequence();
            }
            // When the template has post-action increments, the record count text box is also set
            // back to "1" after the autos are reset.
            resetAutosPostInc();
            if (piTemplateBase.current != null && piTemplateBase.current.autos.hasPostActionInc)
            {
                TextBox box = (TextBox) gbItems.Controls[$"tb{piEnvironmentLite.current.siRecordCount}"];
                if (box != null)
                {
                    box.Text = "1";
                }
            }
            // Called on every path, including when no labels were created.
            updateQuantity();
        }

        /// <summary>
        /// Designer layout: sets the scaling dimensions and the control name between SuspendLayout
        /// and ResumeLayout.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ucPiWriterLite";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
