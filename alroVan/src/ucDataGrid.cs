using alroVan.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace alroVan
{
    public class ucDataGrid : UserControl
    {
        public ucFilterToolstrip filter;

        public filterColumnInfo fci
        {
            get => piEnvironment.current.fci;
            // The column filter is stored on the shared piEnvironment.current, not on this
            // control.
            set => piEnvironment.current.fci = value;
        }

        public enum GRID_TYPE
        {
            MAIN = 0,
            QUE_SESSION = 1,
            QUE_PRINTED = 2,
            QUE_DELETED = 3
        }

        private GRID_TYPE _grid;

        /// <summary>
        /// Gets or sets the grid shown GRID_TYPE.
        /// </summary>
        /// <value>
        /// The grid.
        /// </value>
        public GRID_TYPE grid
        {
            get => _grid;
            set
            {
                _grid = value;
                // Only QUE_SESSION changes the table. Other grid types leave mainTable as it was,
                // "piWIP" by default.
                if (_grid == GRID_TYPE.QUE_SESSION)
                {
                    mainTable = pidbBase.TABLE_SESSION;
                }
            }
        }

        /// <summary>
        /// Selects all.
        /// </summary>
        public void selectAll()
        {
            dgvDataView.SelectAll();
        }

        /// <summary>
        /// Gets a value indicating whether [today].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [today]; otherwise, <c>false</c>.
        /// </value>
        public bool today => (filter != null && filter._tsbToday != null && filter._tsbToday.Checked);

        /// <summary>
        /// Gets the date from.
        /// </summary>
        /// <value>
        /// From date.
        /// </value>
        public DateTime fromDate
        {
            get
            {
                    if (filter != null && filter.dtpFromDate != null)
                {
                    return filter.dtpFromDate.Value;
                }

                // MinValue works as an open lower bound when there is no filter toolbar.
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Gets the date and time from.
        /// </summary>
        /// <value>
        /// From datetime.
        /// </value>
        public DateTime fromTime
        {
            get
            {
                if (filter != null)
                {
                    return filter.dtpFromTime.Value;
                }

                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Gets to date.
        /// </summary>
        /// <value>
        /// To date.
        /// </value>
        public DateTime toDate
        {
            get
            {
                if (filter != null)
                {
                    return filter.dtpToDate.Value;
                }

                // MaxValue works as an open upper bound when there is no filter toolbar.
                return DateTime.MaxValue;
            }
        }

        /// <summary>
        /// Gets to date and time.
        /// </summary>
        /// <value>
        /// To datetime.
        /// </value>
        public DateTime toTime
        {
            get
            {
                if (filter != null)
                {
                    return filter.dtpToTime.Value;
                }

                return DateTime.MaxValue;
            }
        }

        /// <summary>
        /// Gets the last days.
        /// </summary>
        /// <value>
        /// The last days.
        /// </value>
        public int lastDays
        {
            get
            {
                if (filter != null)
                {
                   // Int32.Parse throws if the toolbar text is empty or not a whole number.
                   return Int32.Parse(filter._tsncLastDays.Text);
                }

                return 0;
            }
        }

        public ToolStripNumberControl tsncLastDays;

        /// <summary>
        /// WIP_SQL returns its cached text while this is false. Set it to true before
        /// updateColumnConfig to force the list reload and SQL rebuild.
        /// </summary>
        public bool rebuildSQL = true;

        /// <summary>
        /// Prevent the WIP UserControl from being blank.
        /// </summary>
        public ucDataGrid() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ucDataGrid"/> class.
        /// </summary>
        public ucDataGrid(ucFilterToolstrip _filter)
        {
            // The filter must be assigned before updateColumnConfig, because header painting and
            // the date properties read it.
            filter = _filter;
            InitializeComponent();

            dgvDataView.AutoGenerateColumns = true;
            // Custom header painting draws the highlight on the filtered column.
            dgvDataView.CellPainting += DgvDataView_CellPainting;
            dgvDataView.ScrollBars = ScrollBars.Both;


            // force refresh of column config and datagrid
            updateColumnConfig();

            if (filter != null)
            {
                // With no toolbar the grid still loads, but there are no search, refresh or filter
                // buttons.
                filter._tsbSearch.Click += _tsbSearch_Click;
                filter._tsbRefresh.Click += _tsbRefresh_Click;
                filter._tsbFilter.Click += _tsbFilter_Click;
            }
        }

        /// <summary>
        /// Handles the Click event of the _tsbFilter control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void _tsbFilter_Click(object sender, EventArgs e)
        {
            // Clears both the SQL filter text and the highlighted column, then rebuilds.
            piEnvironment.current.columnFilter = "";
            fci = null;
            refresh();
        }

        /// <summary>
        /// Handles the Click event of the _tsbRefresh control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void _tsbRefresh_Click(object sender, EventArgs e)
        {
            // Only repaints; the data is not queried again.
            dgvDataView.Invalidate();
        }

        /// <summary>
        /// Handles the Click event of the _tsbSearch control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void _tsbSearch_Click(object sender, EventArgs e)
        {
            // force SQL update and reload of columns
            rebuildSQL = true;
            // Search is disabled after it runs.
            updateColumnConfig();
            filter._tsbSearch.Enabled = false;
        }

        /// <summary>
        /// Handles the CellPainting event of the dgvDataView control.
        /// This is used to draw a rectangle and text on a filter column.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewCellPaintingEventArgs"/> instance containing the event data.</param>
        private void DgvDataView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header row.
            if (e.RowIndex == -1)
            {
                // The image column that replaces the status column is named "Status " with a
                // trailing space. The swap lets that column match its header text, which still
                // reads "Status".
                string columnName = dgvDataView.Columns[e.ColumnIndex].Name;

                // hack to get around column name change on image for Status.
                if (columnName == "Status")
                    columnName = "Status ";

                // header text of the column.
                string columnText = e.Value.ToString();

                // the column name in the datagridview is set to same as text.
                if (columnName == columnText)
                {
                    // set column name so we can find it later.
                    if (columnName == "Status ")
                        columnName = "Status";

                    // enable filter
                    if (filter != null)
                    {
                        // a column filter has been selected, so paint it.
                        if (fci != null)
                        {
                            // The toolbar filter button is enabled only while a column filter is
                            // set, which gives a way to clear it.
                            filter._tsbFilter.Enabled = true;

                            // if this is the selected column, then paint it.
                            if (fci.columnName == columnText)
                            {
                                // Rectangle for cell border
                                Rectangle rectBorder = new Rectangle(
                                    e.CellBounds.X - 1, e.CellBounds.Y,
                                    e.CellBounds.Width, e.CellBounds.Height - 1);

                                // Rectangle for cell fill
                                Rectangle rectFill = new Rectangle(
                                    e.CellBounds.X, e.CellBounds.Y + 1,
                                    e.CellBounds.Width - 1, e.CellBounds.Height - 2);

                                // fill in the cell
                                e.Graphics.FillRectangle(SystemBrushes.Control, rectFill);

                                using (Pen pen = new Pen(SystemBrushes.ControlDark))
                                    e.Graphics.DrawRectangle(pen, rectBorder);

                                // paint the text in black.
                                using (Font font = new Font("Segoe UI", 11, FontStyle.Bold))
                                    e.Graphics.DrawString(columnText, font,
                                        Brushes.Black, rectFill.X + 5, rectFill.Y + 5);
                                // paint the filter ideogram.
                                e.Graphics.DrawImage(Resources.filter2_24x24, e.CellBounds.Location.X + e.CellBounds.Width - 24 - 3, 3);
                                // Marks the header as drawn here, so the grid does not paint over
                                // the custom look.
                                e.Handled = true;
                                return;
                            }
                        }
                        else
                        {
                            filter._tsbFilter.Enabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the column configuration.
        /// </summary>
        private void updateColumnConfig()
        {
            // Calls from another thread are sent to the UI thread, and this call ends after the
            // marshalled run.
            if ( dgvDataView.InvokeRequired)
            {
                updateColumnConfigCallback d = new updateColumnConfigCallback(updateColumnConfig);
                dgvDataView.Invoke(d);
                return;
            }

            // Without an open database the grid keeps whatever it last showed.
            if (pidbLite.current == null)
                return;

            // get fresh datatable with all columns.
            dt = pidbLite.current.getWIPDataTable(WIP_SQL);

            // An empty result set leaves the current grid and columns untouched.
            if (dt.Columns.Count == 0)
                return;

            // rename columns with default values from column array.
            int i = 0;
            foreach (piColumnInfo ici in piColumnInfo.list)
            {
                // Renames the data table's columns by position. This relies on WIP_SQL selecting
                // exactly one column per list entry, in list order, since both come from the same
                // list. An entry with no matching column throws.
                dt.Columns[i].ColumnName = ici.name;
                i++;
            }

            // clear columns and attach dt.
            dgvDataView.Columns.Clear();
            dgvDataView.DataSource = dt;

            // rebuild SQL so that columns are
            // only sortable for non-filterable.
            if (rebuildSQL == true)
            {
                // Cleared before the loop, so later reloads reuse the cached SQL until refresh or
                // search sets it again.
                rebuildSQL = false;

                // set sortable based on filter rules.
                foreach (piColumnInfo ici in piColumnInfo.list)
                {
                    DataGridViewColumn dgvc = dgvDataView.Columns[ici.name];
                    // A list entry with no grid column of that name makes dgvc null here.
                    if (dgvc.Visible == true && ici.filter == true)
                    {
                        dgvc.SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    else
                    {
                        dgvc.SortMode = DataGridViewColumnSortMode.Automatic;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the template count.
        /// </summary>
        /// <returns> -1 </returns>
        public virtual int getTemplateCount()
        {
            // Base grids report -1, meaning no templates.
            return -1;
        }

        /// <summary>
        /// Gets the WIP SQL string.
        /// </summary>
        /// <value>
        /// The WIP SQL.
        /// </value>
        public string WIP_SQL
        {
            get
            {
                if (rebuildSQL == true)
                {
                    // The list is cleared and reloaded on every rebuild. When nothing is loaded,
                    // the defaults below are written and saved.
                    piColumnInfo.list.Clear();
                    if (!piColumnInfo.load())
                    {
                        piColumnInfo.list.Add(new piColumnInfo("Prefix", piItem.ITEM_PREFIX_ID));
                        piColumnInfo.list.Add(new piColumnInfo("CaseNo", piItem.ITEM_CASENO_ID));
                        piColumnInfo.list.Add(new piColumnInfo("Suffix1", piItem.ITEM_SUFFIX1_ID));
                        piColumnInfo.list.Add(new piColumnInfo("Suffix2", piItem.ITEM_SUFFIX2_ID));
                        piColumnInfo.list.Add(new piColumnInfo("Level", piItem.ITEM_LEVEL_ID));
                        piColumnInfo.list.Add(new piColumnInfo("Barcode", piItem.ITEM_BARCODE_ID));
                        piColumnInfo.list.Add(new piColumnInfo("Generic15", piConstants.ITEM_GENERIC_15_ID));
                        piColumnInfo.list.Add(new piColumnInfo("Generic14", piConstants.ITEM_GENERIC_14_ID));
                        piColumnInfo.list.Add(new piColumnInfo("Generic13", piConstants.ITEM_GENERIC_13_ID));
                        piColumnInfo.list.Add(new piColumnInfo("Generic12", piConstants.ITEM_GENERIC_12_ID));
                        piColumnInfo.list.Add(new piColumnInfo("Generic11", piConstants.ITEM_GENERIC_11_ID));
                        piColumnInfo.list.Add(new piColumnInfo("Generic10", piConstants.ITEM_GENERIC_10_ID));
                        piColumnInfo.list.Add(new piColumnInfo("Generic9", piConstants.ITEM_GENERIC_9_ID));
                        piColumnInfo.list.Add(new piColumnInfo("Generic8", piConstants.ITEM_GENERIC_8_ID));
                        piColumnInfo.list.Add(new piColumnInfo("Generic7", piConstants.ITEM_GENERIC_7_ID));
                        piColumnInfo.list.Add(new piColumnInfo("Generic6", piConstants.ITEM_GENERIC_6_ID));
                        piColumnInfo.list.Add(new piColumnInfo("Generic5", piConstants.ITEM_GENERIC_5_ID));
                        piColumnInfo.list.Add(new piColumnInfo("Generic4", piConstants.ITEM_GENERIC_4_ID));
                        piColumnInfo.list.Add(new piColumnInfo("Generic3", piConstants.ITEM_GENERIC_3_ID));
                        piColumnInfo.list.Add(new piColumnInfo("Generic2", piConstants.ITEM_GENERIC_2_ID));
                        piColumnInfo.list.Add(new piColumnInfo("Generic1", piConstants.ITEM_GENERIC_1_ID));
                        piColumnInfo.list.Add(new piColumnInfo("Transaction", piItem.ITEM_TRANSACTION_ID_ID));
                        piColumnInfo.list.Add(new piColumnInfo("Data", piItem.ITEM_DATA_ID));
                        piColumnInfo.list.Add(new piColumnInfo("DeviceName", piItem.ITEM_DEVICE_NAME_ID));
                        // Optional lookup columns are only added by default when their lookup list
                        // has entries.
                        if (piTranslator.list.Count > 0)
                        {
                            piColumnInfo.list.Add(new piColumnInfo("Translator", piItem.ITEM_TRANSLATOR_ID_ID));

                        }
                        // With the base value of -1 no Template column is added; a derived grid
                        // must return more than 0.
                        if (getTemplateCount() > 0)
                        {
                            piColumnInfo.list.Add(new piColumnInfo("Template", piItem.ITEM_TEMPLATE_ID_ID));
                        }
                        if (piCorrectiveAction.list.Count > 0)
                        {
                            piColumnInfo.list.Add(new piColumnInfo("CorrectiveAction", piItem.ITEM_CORRECTIVE_ACTION_ID_ID));
                        }
                        if (piNote.list.Count > 0)
                        {
                            piColumnInfo.list.Add(new piColumnInfo("Note", piItem.ITEM_NOTE_ID_ID));
                        }
                        if (piObjectType.list.Count > 0)
                        {
                            piColumnInfo.list.Add(new piColumnInfo("Object", piItem.ITEM_OBJECT_ID_ID));
                        }
                        if (piUser.list.Count > 0)
                        {
                            piColumnInfo.list.Add(new piColumnInfo("User", piItem.ITEM_USER_ID_ID));

                        }
                        if (piOrigin.list.Count > 0)
                        {
                            piColumnInfo.list.Add(new piColumnInfo("Origin", piItem.ITEM_ORIGIN_ID_ID));
                        }
                        if (piStatus.list.Count > 0)
                        {
                            piColumnInfo.list.Add(new piColumnInfo("Status", piItem.ITEM_STATUS_ID_ID));
                        }
                        if (piProcess.list.Count > 0)
                        {
                            piColumnInfo.list.Add(new piColumnInfo("Process", piItem.ITEM_PROCESS_ID_ID));
                        }



                        piColumnInfo.save();
                    }

                    string columns = "";
                    string tables = "";

                    // has to be last column, always hidden.
                    bool transactionPresent = false;
                    foreach(piColumnInfo ici in piColumnInfo.list)
                    {
                        // The Transaction column (id 112) must be in the list, because selected
                        // transactions are read from it. If it is missing it is appended at the
                        // end and the list is saved.
                        if (ici.id == piItem.ITEM_TRANSACTION_ID_ID)
                        {
                            transactionPresent = true;
                            break;
                        }
                    }
                    if (transactionPresent == false)
                    {
                        piColumnInfo.list.Add(new piColumnInfo("Transaction", piItem.ITEM_TRANSACTION_ID_ID));
                        piColumnInfo.save();
                    }

                    // add all columns.
                    foreach (piColumnInfo ici in piColumnInfo.list)
                    {
                        // skip tables with no entries.
                        if (ici.id == piItem.ITEM_TRANSLATOR_ID_ID || ici.id == piItem.ITEM_NOTE_ID_ID ||
                            ici.id == piItem.ITEM_CORRECTIVE_ACTION_ID_ID || ici.id == piItem.ITEM_OBJECT_ID_ID ||
                            ici.id == piItem.ITEM_TEMPLATE_ID_ID || ici.id == piItem.ITEM_ORIGIN_ID_ID ||
                            ici.id == piItem.ITEM_STATUS_ID_ID || ici.id == piItem.ITEM_PROCESS_ID_ID ||
                            ici.id == piItem.ITEM_USER_ID_ID)
                        {
                            if (columns != "")
                                columns += "," ;

                            // some tables we only want the Name.
                            columns += string.Format("pi{0}.Name", ici.name);
                            tables += ici.getSql(mainTable);
                        }
                        else
                        {
                            if (columns != "")
                                columns += ",";

                            // DateTime.
                            if (ici.id == piItem.ITEM_DATETIME_ID)
                            {
                                string dt = piUtility.dateTimeFormat();
                                // The stored value is in milliseconds, so it is divided by 1000
                                // for unixepoch. For example, 1500000000000 becomes 1500000000
                                // seconds, formatted in local time and aliased back to pi106.
                                columns += string.Format("strftime('{0}',pi{1}/1000, 'unixepoch', 'localtime') AS pi{1}", dt, ici.id);
                            } else
                            {
                                // actual column numbers.
                                columns += string.Format("pi{0}", ici.id);
                            }
                        }
                    }

                    // filter by column filter and device.
                    string filter = "";
                    if (piEnvironment.current != null)
                    {
                        // WIP table
                        // column filter
                        string cf = piEnvironment.current.columnFilter;
                        string df = piEnvironment.current.deviceFilter;
                        string uf = piEnvironment.current.userFilter;

                        // this could be more compact, but it's easier to follow with the explicit tests.
                        // column filter None, device None, filter None
                        if (cf == "" && df == "" && uf == "")
                        {
                            filter = "";
                        }
                        else
                        {
                            if (cf == "")
                            {
                                if (df == "")
                                {
                                    if (uf != "")
                                    {
                                        filter = uf;
                                    }

                                } else  // column filter none, device filter exists,
                                {
                                    if (uf == "")
                                    {
                                        filter = df;
                                    }
                                    else
                                    {
                                        filter = df + " AND " + uf;
                                    }
                                }
                            } else // column filter exists
                            {
                                if (df == "")
                                {
                                    if (uf != "")
                                    {
                                        filter = cf + " AND " + uf;
                                    }
                                    else
                                    {
                                        filter = cf;
                                    }
                                }
                                else
                                {
                                    if (uf == "")
                                    {
                                        filter = cf + " AND " + df;
                                    }
                                    else
                                    {
                                        filter = cf + " AND " + df + " AND " + uf;
                                    }
                                }
                            }
                        }

                        if (filter != "")
                        {
                            filter = string.Format(" WHERE {0}", filter);
                        }

                    }

                    // Produces "SELECT <columns> FROM <mainTable> <joins> WHERE <filter>". The join
                    // text follows the table name directly; with no filter there is no WHERE.
                    _WIP_SQL = string.Format("SELECT {0} FROM {3} {1}{4}",
                                columns, tables, piItem.ITEM_DATETIME_ID, mainTable, filter);
                }

                // The cached text is returned unchanged until rebuildSQL is set again.
                return _WIP_SQL;
            } // get {}
        } // wip_sql

        /// <summary>
        /// DataBindingComplete override event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DataGridViewBindingCompleteEventArgs"/> instance containing the event data.</param>
        private void DgvDataView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // find status columns, the image column is called "Status "
            int ci_status = -1;
            int ci_image = -1;

            // hide status column (test with fast.api will not hide.
            if (dgvDataView.Columns.Contains("Status") == true) {
                // The status text column is hidden and an image column named "Status " takes its
                // display position. On later bindings the existing image column is reused rather
                // than added again.
                ci_status = dgvDataView.Columns["Status"].Index;
                if (dgvDataView.Columns["Status "] == null)
                {
                    // add an image column.
                    ci_image = dgvDataView.Columns.Add(new DataGridViewImageColumn());
                    dgvDataView.Columns[ci_image].Name = "Status ";
                    dgvDataView.Columns[ci_image].Width = 80;

                    // Copying the DisplayIndex puts the icon where the text column used to appear.
                    dgvDataView.Columns[ci_image].DisplayIndex = dgvDataView.Columns[ci_status].DisplayIndex;
                    dgvDataView.Columns[ci_status].Visible = false;
                }
                else
                {
                    ci_image = dgvDataView.Columns["Status "].Index;
                }
            }

            // iterate through each row and get the status.
            for (int rc = 0; rc < dgvDataView.Rows.Count; rc++ ) {
                string status_text = "";
                // Database NULLs come through as DBNull and are treated as empty status text.
                if (ci_status != -1 && (dgvDataView[ci_status, rc].Value is DBNull) == false)
                {
                    status_text = (string)dgvDataView[ci_status, rc].Value;
                }

                // The image is looked up for every row, including empty status text.
                Image image = piStatus.getImage(piStatus.fromString(status_text));
                if (ci_image != -1) {
                    dgvDataView[ci_image, rc].ToolTipText = status_text;
                    dgvDataView[ci_image, rc].Value = image;
                }
            }

            // set column widths from the piColumnInfo
            foreach (piColumnInfo ici in piColumnInfo.list)
            {
                // Saved widths are skipped for list entries that have no grid column.
                if (dgvDataView.Columns[ici.name] != null)
                {
                    dgvDataView.Columns[ici.name].Width = ici.width;
                }
            }

        }

        /// <summary>
        /// Gets the datatable of WIP.
        /// </summary>
        /// <value>
        /// The dt.
        /// </value>
        public DataTable dt = new DataTable();

        /// <summary>
        /// Used by Invoke to re-enter updateColumnConfig on the UI thread.
        /// </summary>
        private delegate void updateColumnConfigCallback();

        /// <summary>
        /// Refreshes the WIP data grid view.
        /// </summary>
        public void refresh()
        {
            // Forces a full rebuild; without this the cached SQL and column list would be reused.
            rebuildSQL = true;
            updateColumnConfig();
        }

        // main table.
        private string mainTable = pidbBase.TABLE_WIP;

        // cached SQL text.
        private string _WIP_SQL = "";


        /// <summary>
        /// Gets all selected transactions.
        /// </summary>
        /// <returns></returns>
        public List<string> getAllSelectedTransactions()
        {
            List<string> rows = new List<string>();
            // get all rows selected.
            foreach (DataGridViewRow dgvr in dgvDataView.SelectedRows)
            {
                // "Transaction" is the name the rename loop gives the transaction id column. The
                // grid row's own data row stays right after the grid is sorted.
                string s = ((DataRowView)dgvr.DataBoundItem).Row[piItem.ITEM_TRANSACTION_NAME].ToString();
                rows.Add(s);
            }

            // so the list is in ascending order,
            // reverse it in case the user selects more
            // than one desc.
            rows.Reverse();

            return rows;
        }

        /// <summary>
        /// Handles the ColumnHeaderMouseClick event of the dgvDataView control.
        /// Used to trigger the filter control on a column.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewCellMouseEventArgs"/> instance containing the event data.</param>
        private void DgvDataView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            int index = e.ColumnIndex;

            // the status column is hidden, so if its status, then
            // set the index to status.
            if (dgvDataView.Columns[index].Name == "Status ")
                index = dgvDataView.Columns["Status"].Index;

            // don't allow filtering on image column.
            if (index > -1 && index < piColumnInfo.list.Count)
            {
                piColumnInfo ici = piColumnInfo.list[index];
                if (ici != null)
                {
                    piEnvironment.current.columnFilter = "";
                    cbColumn.Tag = ici;
                    string s_column = ici.columnName;
                    string s_cfg = ici.getSql(mainTable);
                    if (ici.filter == true)
                    {
                        string s_sql = string.Format("SELECT DISTINCT {0} FROM {1} {2}", s_column, mainTable, s_cfg);
                        string[] list = pidbLite.current.getUniqueColumnValues(s_sql);

                        // don't show if there's no results, because they may filter on
                        // a column with an unknown entry.
                        if (list.Length > 0)
                        {
                            // find the dimensions of the column header.
                            Rectangle displayrectangle = dgvDataView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                            int x = displayrectangle.X + 1;
                            int width = displayrectangle.Width - 2;
                            int y = displayrectangle.Y + 1;
                            int height = displayrectangle.Height - 2;
                            cbColumn.SetBounds(x, y, width, height);

                            // show the control.
                            cbColumn.Visible = true;

                            // remove the event while we populate.
                            cbColumn.SelectedIndexChanged -= CbColumn_SelectedIndexChanged;

                            // populate the combobox.
                            cbColumn.Items.Clear();
                            cbColumn.Items.AddRange(list);

                            // a little hack to pre-select the list.
                            cbColumn.DroppedDown = true;
                            // The list is dropped down and its first value pre-selected before the
                            // selection handler is attached, so showing it does not apply a
                            // filter.
                            cbColumn.SelectedItem = list[0];

                            // set the selected event.
                            cbColumn.SelectedIndexChanged += CbColumn_SelectedIndexChanged;

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cbColumn control.
        /// Uses the filter control settings to set and re-render the main viewer.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void CbColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo box is hidden first so it does not stay over the header after the grid is
            // rebuilt.
            cbColumn.Visible = false;
            piColumnInfo ici = (piColumnInfo)cbColumn.Tag;
            // The replaced fci makes the header painter highlight this column and enables the
            // filter button.
            fci = new filterColumnInfo();
            fci.columnName = ici.name;
            fci.tableColumnName = ici.columnName;
            fci.itemValue = cbColumn.SelectedItem.ToString();
            piEnvironment.current.columnFilter = 
                string.Format(" {0}='{1}'", fci.tableColumnName, fci.itemValue.Replace("'", "''"));
            refresh();
        }



        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvDataView = new System.Windows.Forms.DataGridView();
            this.cbColumn = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataView)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvDataView
            // 
            this.dgvDataView.AllowUserToAddRows = false;
            this.dgvDataView.AllowUserToDeleteRows = false;
            this.dgvDataView.AllowUserToResizeColumns = false;
            this.dgvDataView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.AliceBlue;
            this.dgvDataView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDataView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDataView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDataView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDataView.ColumnHeadersHeight = 30;
            this.dgvDataView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 11F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDataView.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDataView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDataView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvDataView.EnableHeadersVisualStyles = false;
            this.dgvDataView.Location = new System.Drawing.Point(0, 0);
            this.dgvDataView.Name = "dgvDataView";
            this.dgvDataView.ReadOnly = true;
            this.dgvDataView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 11F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDataView.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvDataView.RowHeadersVisible = false;
            this.dgvDataView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvDataView.RowTemplate.Height = 30;
            this.dgvDataView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDataView.Size = new System.Drawing.Size(794, 472);
            this.dgvDataView.TabIndex = 1;
            this.dgvDataView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvDataView_ColumnHeaderMouseClick);
            this.dgvDataView.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.DgvDataView_DataBindingComplete);
            // 
            // cbColumn
            // 
            this.cbColumn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbColumn.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.cbColumn.FormattingEnabled = true;
            this.cbColumn.Location = new System.Drawing.Point(26, 35);
            this.cbColumn.Name = "cbColumn";
            this.cbColumn.Size = new System.Drawing.Size(121, 28);
            this.cbColumn.TabIndex = 2;
            this.cbColumn.Visible = false;
            this.cbColumn.SelectedIndexChanged += new System.EventHandler(this.CbColumn_SelectedIndexChanged);
            // 
            // ucDataGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.cbColumn);
            this.Controls.Add(this.dgvDataView);
            this.Name = "ucDataGrid";
            this.Size = new System.Drawing.Size(794, 472);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataView)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private DataGridView dgvDataView;
        private ComboBox cbColumn;
        #endregion

    }
}
