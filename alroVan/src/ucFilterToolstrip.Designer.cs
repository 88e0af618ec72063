namespace alroVan
{
    partial class ucFilterToolstrip
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFilterToolstrip));
            this.tsDataMain = new System.Windows.Forms.ToolStrip();
            this.tsbRefresh = new System.Windows.Forms.ToolStripButton();
            this.tsbColumnConfig = new System.Windows.Forms.ToolStripButton();
            this.tsbCSV = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbClear = new System.Windows.Forms.ToolStripButton();
            this.tsbFilter = new System.Windows.Forms.ToolStripButton();
            this.tsbSearch = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.tscbSearch = new System.Windows.Forms.ToolStripComboBox();
            this.tsbToday = new System.Windows.Forms.ToolStripButton();
            this.tslLast = new System.Windows.Forms.ToolStripLabel();
            this.tsncLastDays = new alroVan.ToolStripNumberControl();
            this.tslDays = new System.Windows.Forms.ToolStripLabel();
            this.tslFrom = new System.Windows.Forms.ToolStripLabel();
            this.tslTo = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsDataMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsDataMain
            // 
            this.tsDataMain.AutoSize = false;
            this.tsDataMain.BackColor = System.Drawing.Color.Transparent;
            this.tsDataMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tsDataMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsDataMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbRefresh,
            this.tsbColumnConfig,
            this.tsbCSV,
            this.toolStripSeparator1,
            this.tsbClear,
            this.tsbFilter,
            this.tsbSearch,
            this.toolStripLabel4,
            this.tscbSearch,
            this.tsbToday,
            this.tslLast,
            this.tsncLastDays,
            this.tslDays,
            this.tslFrom,
            this.tslTo,
            this.toolStripSeparator2});
            this.tsDataMain.Location = new System.Drawing.Point(0, 0);
            this.tsDataMain.Name = "tsDataMain";
            this.tsDataMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsDataMain.Size = new System.Drawing.Size(787, 50);
            this.tsDataMain.TabIndex = 4;
            this.tsDataMain.Text = "toolStrip1";
            // 
            // tsbRefresh
            // 
            this.tsbRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRefresh.Image = ((System.Drawing.Image)(resources.GetObject("tsbRefresh.Image")));
            this.tsbRefresh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRefresh.Name = "tsbRefresh";
            this.tsbRefresh.Size = new System.Drawing.Size(52, 47);
            this.tsbRefresh.Text = "toolStripButton1";
            this.tsbRefresh.ToolTipText = "Refresh";
            // 
            // tsbColumnConfig
            // 
            this.tsbColumnConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbColumnConfig.Image = ((System.Drawing.Image)(resources.GetObject("tsbColumnConfig.Image")));
            this.tsbColumnConfig.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbColumnConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbColumnConfig.Name = "tsbColumnConfig";
            this.tsbColumnConfig.Size = new System.Drawing.Size(52, 47);
            this.tsbColumnConfig.Text = "toolStripButton1";
            this.tsbColumnConfig.ToolTipText = "Columns edit order and width";
            this.tsbColumnConfig.Click += new System.EventHandler(this.TsbColumnConfig_Click);
            // 
            // tsbCSV
            // 
            this.tsbCSV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCSV.Image = ((System.Drawing.Image)(resources.GetObject("tsbCSV.Image")));
            this.tsbCSV.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbCSV.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCSV.Name = "tsbCSV";
            this.tsbCSV.Size = new System.Drawing.Size(52, 47);
            this.tsbCSV.Text = "toolStripButton1";
            this.tsbCSV.ToolTipText = "Output to CSV file";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 50);
            // 
            // tsbClear
            // 
            this.tsbClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbClear.Image = ((System.Drawing.Image)(resources.GetObject("tsbClear.Image")));
            this.tsbClear.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClear.Name = "tsbClear";
            this.tsbClear.Size = new System.Drawing.Size(52, 47);
            this.tsbClear.Text = "toolStripButton1";
            this.tsbClear.ToolTipText = "Clear search data";
            // 
            // tsbFilter
            // 
            this.tsbFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFilter.Enabled = false;
            this.tsbFilter.Image = ((System.Drawing.Image)(resources.GetObject("tsbFilter.Image")));
            this.tsbFilter.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFilter.Name = "tsbFilter";
            this.tsbFilter.Size = new System.Drawing.Size(52, 47);
            this.tsbFilter.Text = "toolStripButton1";
            this.tsbFilter.ToolTipText = "Clear column filter";
            // 
            // tsbSearch
            // 
            this.tsbSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSearch.Enabled = false;
            this.tsbSearch.Image = ((System.Drawing.Image)(resources.GetObject("tsbSearch.Image")));
            this.tsbSearch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSearch.Name = "tsbSearch";
            this.tsbSearch.Size = new System.Drawing.Size(52, 47);
            this.tsbSearch.Text = "toolStripButton1";
            this.tsbSearch.ToolTipText = "Update search";
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel4.ForeColor = System.Drawing.Color.White;
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new System.Drawing.Size(87, 47);
            this.toolStripLabel4.Text = "Search text";
            // 
            // tscbSearch
            // 
            this.tscbSearch.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.tscbSearch.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.tscbSearch.Margin = new System.Windows.Forms.Padding(0);
            this.tscbSearch.Name = "tscbSearch";
            this.tscbSearch.Size = new System.Drawing.Size(121, 50);
            this.tscbSearch.ToolTipText = "Type, select or scan search string into here";
            // 
            // tsbToday
            // 
            this.tsbToday.Checked = true;
            this.tsbToday.CheckOnClick = true;
            this.tsbToday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbToday.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbToday.Image = ((System.Drawing.Image)(resources.GetObject("tsbToday.Image")));
            this.tsbToday.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbToday.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbToday.Name = "tsbToday";
            this.tsbToday.Size = new System.Drawing.Size(52, 47);
            this.tsbToday.Text = "toolStripButton1";
            this.tsbToday.ToolTipText = "Use TODAY or a DATE RANGE";
            // 
            // tslLast
            // 
            this.tslLast.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.tslLast.ForeColor = System.Drawing.Color.White;
            this.tslLast.Name = "tslLast";
            this.tslLast.Size = new System.Drawing.Size(38, 47);
            this.tslLast.Text = "Last";
            // 
            // tsncLastDays
            // 
            this.tsncLastDays.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.tsncLastDays.Name = "tsncLastDays";
            this.tsncLastDays.Size = new System.Drawing.Size(49, 47);
            this.tsncLastDays.Text = "0";
            this.tsncLastDays.ToolTipText = "Number of days back from today to show";
            // 
            // tslDays
            // 
            this.tslDays.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.tslDays.ForeColor = System.Drawing.Color.White;
            this.tslDays.Name = "tslDays";
            this.tslDays.Size = new System.Drawing.Size(41, 47);
            this.tslDays.Text = "days";
            // 
            // tslFrom
            // 
            this.tslFrom.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.tslFrom.ForeColor = System.Drawing.Color.White;
            this.tslFrom.Name = "tslFrom";
            this.tslFrom.Size = new System.Drawing.Size(46, 47);
            this.tslFrom.Text = "From";
            this.tslFrom.Visible = false;
            // 
            // tslTo
            // 
            this.tslTo.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.tslTo.ForeColor = System.Drawing.Color.White;
            this.tslTo.Name = "tslTo";
            this.tslTo.Size = new System.Drawing.Size(26, 20);
            this.tslTo.Text = "To";
            this.tslTo.Visible = false;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 50);
            // 
            // ucFilterToolstrip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tsDataMain);
            this.Name = "ucFilterToolstrip";
            this.Size = new System.Drawing.Size(787, 50);
            this.tsDataMain.ResumeLayout(false);
            this.tsDataMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStrip tsDataMain;
        private System.Windows.Forms.ToolStripButton tsbRefresh;
        private System.Windows.Forms.ToolStripButton tsbColumnConfig;
        private System.Windows.Forms.ToolStripButton tsbCSV;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbClear;
        private System.Windows.Forms.ToolStripButton tsbFilter;
        private System.Windows.Forms.ToolStripButton tsbSearch;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripComboBox tscbSearch;
        private System.Windows.Forms.ToolStripButton tsbToday;
        private System.Windows.Forms.ToolStripLabel tslLast;
        private ToolStripNumberControl tsncLastDays;
        private System.Windows.Forms.ToolStripLabel tslDays;
        private System.Windows.Forms.ToolStripLabel tslFrom;
        private System.Windows.Forms.ToolStripLabel tslTo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    }
}
