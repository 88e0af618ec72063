/*
 * Toolbar control that keeps the data filter settings on piEnvironment.current in step with what
 * the user sees. The constructor loads the day count, the today-or-range choice and four date and
 * time values from that object, then builds four DateTimePickers in code and inserts them into the
 * designer's strip beside the From and To labels. Each accepted edit writes its value back, calls
 * Save and enables the search button. updateToday switches between the "last N days" group and the
 * from/to range group, and public properties expose the buttons so the hosting form can handle
 * their clicks.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.Globalization;

using System.Windows.Forms;

using alroVan.Properties;

namespace alroVan
{
    public partial class ucFilterToolstrip : UserControl
    {
        /// <summary>
        /// These pickers are not part of the designer layout; the constructor formats them and
        /// hosts each one in the strip.
        /// </summary>
        public DateTimePicker dtpFromDate = new DateTimePicker();
        public DateTimePicker dtpFromTime = new DateTimePicker();
        public DateTimePicker dtpToDate = new DateTimePicker();
        public DateTimePicker dtpToTime = new DateTimePicker();

        public ucFilterToolstrip()
        {
            InitializeComponent();

            // Without a current environment the constructor stops after the designer layout, so no
            // handlers are attached and the pickers are never configured or inserted.
            if (piEnvironment.current == null) { return; }

            tsbToday.Click += TsbToday_Click;

            tsncLastDays.TextChanged += TsncLastDays_TextChanged;

            // Date pickers use the current culture's short date pattern, and time pickers use the
            // short time pattern with an up-down spinner instead of a calendar drop-down.
            dtpFromDate.Format = DateTimePickerFormat.Custom;
            dtpFromDate.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            dtpFromDate.Font = new System.Drawing.Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Point);
            dtpFromDate.Value = piEnvironment.current.fromDate;
            dtpFromDate.Width = 120;
            // The handler is attached only after Value is set, so loading the stored value neither
            // saves nor enables search.
            dtpFromDate.ValueChanged += DtpFromDate_ValueChanged;

            dtpFromTime.Format = DateTimePickerFormat.Custom;
            dtpFromTime.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
            dtpFromTime.Font = new System.Drawing.Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Point);
            dtpFromTime.Value = piEnvironment.current.fromTime;
            dtpFromTime.ShowUpDown = true;
            dtpFromTime.Width = 60;
            dtpFromTime.ValueChanged += DtpFromTime_ValueChanged;

            dtpToDate.Format = DateTimePickerFormat.Custom;
            dtpToDate.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            dtpToDate.Font = new System.Drawing.Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Point);
            dtpToDate.Value = piEnvironment.current.toDate;
            dtpToDate.Width = 120;
            dtpToDate.ValueChanged += DtpToDate_ValueChanged;

            dtpToTime.Format = DateTimePickerFormat.Custom;
            dtpToTime.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
            dtpToTime.Font = new System.Drawing.Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Point);
            dtpToTime.Value = piEnvironment.current.toTime;
            dtpToTime.ShowUpDown = true;
            dtpToTime.Width = 60;
            dtpToTime.ValueChanged += DtpToTime_ValueChanged;

            // In the designer list tslFrom is at 13 and tslTo at 14, so the from pickers go to 14
            // and 15, pushing tslTo to 16. Adding 2 then puts the to pickers at 17 and 18, giving
            // From, date, time, To, date, time before the last separator.
            int index = tsDataMain.Items.IndexOf(tslFrom);
            index++;
            ToolStripControlHost dtpFromD = new ToolStripControlHost(dtpFromDate);
            tsDataMain.Items.Insert(index, dtpFromD);
            index++;
            ToolStripControlHost dtpFromT = new ToolStripControlHost(dtpFromTime);
            tsDataMain.Items.Insert(index, dtpFromT);
            index = index + 2;
            ToolStripControlHost dtpToD = new ToolStripControlHost(dtpToDate);
            tsDataMain.Items.Insert(index, dtpToD);
            index++;
            ToolStripControlHost dtpToT = new ToolStripControlHost(dtpToTime);
            tsDataMain.Items.Insert(index, dtpToT);

            // TextChanged is already subscribed, so this assignment can save and enable search;
            // the updateToday(false) call that follows disables search again.
            tsncLastDays.Text = piEnvironment.current.lastDays.ToString();
            // Setting Checked in code raises no Click, which is why updateToday is called directly
            // here.
            tsbToday.Checked = piEnvironment.current.todayNotRange;
            updateToday(false);
        }
        /// <summary>
        /// Setters replace only the field reference; the item already placed in the strip stays
        /// where it is.
        /// </summary>
        public ToolStripButton _tsbRefresh { get { return tsbRefresh; } }
        public ToolStripButton _tsbToday { get { return tsbToday; } set { tsbToday = value; } }
        public ToolStripButton _tsbSearch { get { return tsbSearch; } set { tsbSearch = value; } }
        public ToolStripNumberControl _tsncLastDays { get { return tsncLastDays; } set { tsncLastDays = value; } }
        public ToolStripButton _tsbFilter { get { return tsbFilter; } set { tsbFilter = value; } }

        /// <summary>
        /// With CheckOnClick the button toggles Checked before Click is raised, so updateToday sees
        /// the new state.
        /// </summary>
        private void TsbToday_Click(object sender, EventArgs e)
        {
            updateToday(true);
        }

        /// <summary>
        /// A value that fails to parse is ignored, leaving the stored count unchanged.
        /// </summary>
        private void TsncLastDays_TextChanged(object sender, EventArgs e)
        {
            // Empty text, while a new number is typed, changes nothing until digits follow.
            if (int.TryParse(tsncLastDays.Text, out int lastDays))
            {
                piEnvironment.current.lastDays = lastDays;
                piEnvironment.current.Save();
                tsbSearch.Enabled = true;
            }
        }

        private void DtpToTime_ValueChanged(object sender, EventArgs e)
        {
            // Date and time are kept as separate values, so each picker stores only its own half.
            piEnvironment.current.toTime = dtpToTime.Value;
            piEnvironment.current.Save();
            tsbSearch.Enabled = true;
        }

        private void DtpToDate_ValueChanged(object sender, EventArgs e)
        {
            piEnvironment.current.toDate = dtpToDate.Value;
            piEnvironment.current.Save();
            tsbSearch.Enabled = true;
        }

        private void DtpFromTime_ValueChanged(object sender, EventArgs e)
        {
            piEnvironment.current.fromTime = dtpFromTime.Value;
            piEnvironment.current.Save();
            tsbSearch.Enabled = true;
        }

        private void DtpFromDate_ValueChanged(object sender, EventArgs e)
        {
            piEnvironment.current.fromDate = dtpFromDate.Value;
            piEnvironment.current.Save();
            tsbSearch.Enabled = true;
        }

        /// <summary>
        /// Shows exactly one of the two groups and stores the choice; search decides whether the
        /// search button is left enabled.
        /// </summary>
        private void updateToday(bool search)
        {
            if (tsbToday.Checked)
            {
                tslFrom.Visible = false;
                dtpFromDate.Visible = false;
                dtpFromTime.Visible = false;
                tslTo.Visible = false;
                dtpToDate.Visible = false;
                dtpToTime.Visible = false;
                tslLast.Visible = true;
                tsncLastDays.Visible = true;
                tslDays.Visible = true;
                tsbToday.Image = alroVan.Properties.Resources.date_today;
            }
            else
            {
                tslLast.Visible = false;
                tsncLastDays.Visible = false;
                tslDays.Visible = false;
                tslFrom.Visible = true;
                dtpFromDate.Visible = true;
                dtpFromTime.Visible = true;
                tslTo.Visible = true;
                dtpToDate.Visible = true;
                dtpToTime.Visible = true;
                tsbToday.Image = alroVan.Properties.Resources.date_range;
            }
            // This is true only after a user click, so the toolbar starts with search disabled.
            tsbSearch.Enabled = search;
            piEnvironment.current.todayNotRange = tsbToday.Checked;
            piEnvironment.current.Save();
        }

        /// <summary>
        /// Opens the column editor in a modal dialog sized to the editor plus a 20 pixel margin,
        /// which is also the minimum size.
        /// </summary>
        private void TsbColumnConfig_Click(object sender, EventArgs e)
        {
            ucColumnEdit editDG = new ucColumnEdit();
            Form frmColumnEdit = new Form()
            {
                Controls = { editDG },
                AutoScroll = true
            };
            Size frmSize = new Size(editDG.Size.Width + 20, editDG.Size.Height + 20);
            frmColumnEdit.Size = frmSize;
            frmColumnEdit.MinimumSize = frmSize;
            editDG.Dock = DockStyle.Fill;
            frmColumnEdit.Icon = Resources.columnEdit;
            frmColumnEdit.MinimizeBox = false;
            frmColumnEdit.MaximizeBox = false;
            frmColumnEdit.Text = "Column properties for main datagrid";
            frmColumnEdit.StartPosition = FormStartPosition.CenterParent;
            frmColumnEdit.FormClosed += FrmColumnEdit_FormClosed;
            frmColumnEdit.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // after the dialog returns.
            frmColumnEdit.Dispose();
        }

        private void FrmColumnEdit_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
    }
}
