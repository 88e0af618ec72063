/*
 * Each time the control is shown it reloads piColumnInfo from file and rebuilds one row per column
 * in list order, so grid edits not yet saved are lost. save() copies the Width cells back by row
 * index and writes the list. Rows cannot be added or deleted and names are read-only, which keeps
 * rows and list aligned.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace alroVan
{
    /// <summary>
    /// Lists the session grid's columns (piColumnInfo.list) with their widths, loaded from
    /// columns.xml whenever it is shown; save() stores the edited widths.
    /// </summary>
    public class ucColumnEdit : UserControl
    {
        private DataGridView dgvColumns;

        public ucColumnEdit()
        {
            InitializeComponent();
        }

        private void UcColumnEdit_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                piColumnInfo.load();
                dgvColumns.Rows.Clear();
                foreach (piColumnInfo ci in piColumnInfo.list)
                {
                    dgvColumns.Rows.Add(ci.name, ci.width);
                }
            }
        }

        /// <summary>
        /// Rows match piColumnInfo.list by position; a width that is not a whole number is left as
        /// it was.
        /// </summary>
        public void save()
        {
            for (int i = 0; i < dgvColumns.Rows.Count && i < piColumnInfo.list.Count; i++)
            {
                int width;
                // An empty cell converts to "", which fails to parse; "120" sets 120.
                if (int.TryParse(Convert.ToString(dgvColumns.Rows[i].Cells[1].Value), out width))
                    piColumnInfo.list[i].width = width;
            }
            piColumnInfo.save();
        }

        private void InitializeComponent()
        {
            this.dgvColumns = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvColumns)).BeginInit();
            this.SuspendLayout();

            this.dgvColumns.AllowUserToAddRows = false;
            this.dgvColumns.AllowUserToDeleteRows = false;
            this.dgvColumns.Columns.Add("Name", "Name");
            this.dgvColumns.Columns.Add("Width", "Width");
            this.dgvColumns.Columns[0].ReadOnly = true;
            this.dgvColumns.Columns[0].Width = 200;
            this.dgvColumns.Dock = DockStyle.Fill;
            this.dgvColumns.Name = "dgvColumns";
            this.dgvColumns.RowHeadersVisible = false;

            this.Controls.Add(this.dgvColumns);
            this.Font = new Font("Segoe UI", 11F);
            this.Name = "ucColumnEdit";
            this.Size = new Size(400, 300);
            this.VisibleChanged += new EventHandler(this.UcColumnEdit_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dgvColumns)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
