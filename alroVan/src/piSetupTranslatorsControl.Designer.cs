namespace alroVan
{
    partial class piSetupTranslatorsControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(piSetupTranslatorsControl));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbRemove = new System.Windows.Forms.ToolStripButton();
            this.tss0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDelimiterAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbDelimiterRemove = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAssignmentUp = new System.Windows.Forms.ToolStripButton();
            this.tsbAssignmentDown = new System.Windows.Forms.ToolStripButton();
            this.tss2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbRules = new System.Windows.Forms.ToolStripButton();
            this.gbDelimiters = new System.Windows.Forms.GroupBox();
            this.lbDefaultDelimiters = new System.Windows.Forms.ListBox();
            this.pbDelimiter = new System.Windows.Forms.PictureBox();
            this.lbDelimiters = new System.Windows.Forms.CheckedListBox();
            this.gbAssignmentOrder = new System.Windows.Forms.GroupBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lbAssignments = new System.Windows.Forms.ListBox();
            this.lbTranslator = new System.Windows.Forms.ListBox();
            this.gbName = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.gbBarcode = new System.Windows.Forms.GroupBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.tbBarcode = new alroVan.BarcodeTextBox();
            this.gbObjectType = new System.Windows.Forms.GroupBox();
            this.cbObjectType = new System.Windows.Forms.ComboBox();
            this.pbObjectType = new System.Windows.Forms.PictureBox();
            this.toolStrip1.SuspendLayout();
            this.gbDelimiters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDelimiter)).BeginInit();
            this.gbAssignmentOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.gbName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbBarcode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.gbObjectType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbObjectType)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Window;
            this.toolStrip1.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAdd,
            this.tsbRemove,
            this.tss0,
            this.tsbDelimiterAdd,
            this.tsbDelimiterRemove,
            this.toolStripSeparator3,
            this.tsbAssignmentUp,
            this.tsbAssignmentDown,
            this.tss2,
            this.tsbRules});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(1053, 70);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbAdd
            // 
            this.tsbAdd.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsbAdd.Image = ((System.Drawing.Image)(resources.GetObject("tsbAdd.Image")));
            this.tsbAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Size = new System.Drawing.Size(52, 67);
            this.tsbAdd.Text = "Add";
            this.tsbAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbAdd.ToolTipText = "Add";
            this.tsbAdd.Click += new System.EventHandler(this.TsbAdd_Click);
            // 
            // tsbRemove
            // 
            this.tsbRemove.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsbRemove.Image = ((System.Drawing.Image)(resources.GetObject("tsbRemove.Image")));
            this.tsbRemove.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemove.Name = "tsbRemove";
            this.tsbRemove.Size = new System.Drawing.Size(58, 67);
            this.tsbRemove.Text = "Remove";
            this.tsbRemove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbRemove.ToolTipText = "Remove";
            this.tsbRemove.Click += new System.EventHandler(this.TsbRemove_Click);
            // 
            // tss0
            // 
            this.tss0.Name = "tss0";
            this.tss0.Size = new System.Drawing.Size(6, 70);
            // 
            // tsbDelimiterAdd
            // 
            this.tsbDelimiterAdd.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsbDelimiterAdd.Image = ((System.Drawing.Image)(resources.GetObject("tsbDelimiterAdd.Image")));
            this.tsbDelimiterAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbDelimiterAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDelimiterAdd.Name = "tsbDelimiterAdd";
            this.tsbDelimiterAdd.Size = new System.Drawing.Size(87, 67);
            this.tsbDelimiterAdd.Text = "Delimiter add";
            this.tsbDelimiterAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbDelimiterAdd.ToolTipText = "Delimiter add";
            this.tsbDelimiterAdd.Click += new System.EventHandler(this.TsbDelimiterAdd_Click);
            // 
            // tsbDelimiterRemove
            // 
            this.tsbDelimiterRemove.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsbDelimiterRemove.Image = ((System.Drawing.Image)(resources.GetObject("tsbDelimiterRemove.Image")));
            this.tsbDelimiterRemove.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbDelimiterRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDelimiterRemove.Name = "tsbDelimiterRemove";
            this.tsbDelimiterRemove.Size = new System.Drawing.Size(111, 67);
            this.tsbDelimiterRemove.Text = "Delimiter remove";
            this.tsbDelimiterRemove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbDelimiterRemove.ToolTipText = "Delimiter remove";
            this.tsbDelimiterRemove.Click += new System.EventHandler(this.TsbDelimiterRemove_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 70);
            // 
            // tsbAssignmentUp
            // 
            this.tsbAssignmentUp.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsbAssignmentUp.Image = ((System.Drawing.Image)(resources.GetObject("tsbAssignmentUp.Image")));
            this.tsbAssignmentUp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbAssignmentUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAssignmentUp.Name = "tsbAssignmentUp";
            this.tsbAssignmentUp.Size = new System.Drawing.Size(93, 67);
            this.tsbAssignmentUp.Text = "Assignment up";
            this.tsbAssignmentUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbAssignmentUp.ToolTipText = "Assignment up";
            this.tsbAssignmentUp.Click += new System.EventHandler(this.TsbAssignmentUp_Click);
            // 
            // tsbAssignmentDown
            // 
            this.tsbAssignmentDown.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsbAssignmentDown.Image = ((System.Drawing.Image)(resources.GetObject("tsbAssignmentDown.Image")));
            this.tsbAssignmentDown.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbAssignmentDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAssignmentDown.Name = "tsbAssignmentDown";
            this.tsbAssignmentDown.Size = new System.Drawing.Size(110, 67);
            this.tsbAssignmentDown.Text = "Assignment down";
            this.tsbAssignmentDown.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbAssignmentDown.ToolTipText = "Assignment down";
            this.tsbAssignmentDown.Click += new System.EventHandler(this.TsbAssignmentDown_Click);
            // 
            // tss2
            // 
            this.tss2.Name = "tss2";
            this.tss2.Size = new System.Drawing.Size(6, 70);
            // 
            // tsbRules
            // 
            this.tsbRules.AutoSize = false;
            this.tsbRules.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRules.Enabled = false;
            this.tsbRules.Image = ((System.Drawing.Image)(resources.GetObject("tsbRules.Image")));
            this.tsbRules.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbRules.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRules.Name = "tsbRules";
            this.tsbRules.Size = new System.Drawing.Size(48, 48);
            this.tsbRules.Text = "Edit selected translators rules";
            this.tsbRules.ToolTipText = "Rules";
            this.tsbRules.Visible = false;
            this.tsbRules.Click += new System.EventHandler(this.TsbRules_Click);
            // 
            // gbDelimiters
            // 
            this.gbDelimiters.Controls.Add(this.lbDefaultDelimiters);
            this.gbDelimiters.Controls.Add(this.pbDelimiter);
            this.gbDelimiters.Controls.Add(this.lbDelimiters);
            this.gbDelimiters.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.gbDelimiters.Location = new System.Drawing.Point(312, 307);
            this.gbDelimiters.Margin = new System.Windows.Forms.Padding(4);
            this.gbDelimiters.Name = "gbDelimiters";
            this.gbDelimiters.Padding = new System.Windows.Forms.Padding(4);
            this.gbDelimiters.Size = new System.Drawing.Size(318, 146);
            this.gbDelimiters.TabIndex = 9;
            this.gbDelimiters.TabStop = false;
            this.gbDelimiters.Text = "Delimiters";
            // 
            // lbDefaultDelimiters
            // 
            this.lbDefaultDelimiters.BackColor = System.Drawing.SystemColors.Info;
            this.lbDefaultDelimiters.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.lbDefaultDelimiters.FormattingEnabled = true;
            this.lbDefaultDelimiters.ItemHeight = 20;
            this.lbDefaultDelimiters.Location = new System.Drawing.Point(0, 75);
            this.lbDefaultDelimiters.Name = "lbDefaultDelimiters";
            this.lbDefaultDelimiters.Size = new System.Drawing.Size(60, 44);
            this.lbDefaultDelimiters.TabIndex = 17;
            // 
            // pbDelimiter
            // 
            this.pbDelimiter.Image = ((System.Drawing.Image)(resources.GetObject("pbDelimiter.Image")));
            this.pbDelimiter.Location = new System.Drawing.Point(1, 24);
            this.pbDelimiter.Margin = new System.Windows.Forms.Padding(0);
            this.pbDelimiter.Name = "pbDelimiter";
            this.pbDelimiter.Size = new System.Drawing.Size(48, 48);
            this.pbDelimiter.TabIndex = 16;
            this.pbDelimiter.TabStop = false;
            // 
            // lbDelimiters
            // 
            this.lbDelimiters.BackColor = System.Drawing.SystemColors.Info;
            this.lbDelimiters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbDelimiters.CheckOnClick = true;
            this.lbDelimiters.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lbDelimiters.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.lbDelimiters.FormattingEnabled = true;
            this.lbDelimiters.IntegralHeight = false;
            this.lbDelimiters.Items.AddRange(new object[] {
            ". [0x01]",
            "_ [0x01]"});
            this.lbDelimiters.Location = new System.Drawing.Point(67, 24);
            this.lbDelimiters.Margin = new System.Windows.Forms.Padding(4);
            this.lbDelimiters.Name = "lbDelimiters";
            this.lbDelimiters.Size = new System.Drawing.Size(238, 110);
            this.lbDelimiters.TabIndex = 0;
            this.lbDelimiters.SelectedValueChanged += new System.EventHandler(this.LbDelimiters_SelectedValueChanged);
            // 
            // gbAssignmentOrder
            // 
            this.gbAssignmentOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.gbAssignmentOrder.Controls.Add(this.pictureBox3);
            this.gbAssignmentOrder.Controls.Add(this.lbAssignments);
            this.gbAssignmentOrder.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.gbAssignmentOrder.Location = new System.Drawing.Point(640, 70);
            this.gbAssignmentOrder.Margin = new System.Windows.Forms.Padding(4);
            this.gbAssignmentOrder.Name = "gbAssignmentOrder";
            this.gbAssignmentOrder.Padding = new System.Windows.Forms.Padding(4);
            this.gbAssignmentOrder.Size = new System.Drawing.Size(400, 391);
            this.gbAssignmentOrder.TabIndex = 11;
            this.gbAssignmentOrder.TabStop = false;
            this.gbAssignmentOrder.Text = " Assignment order";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(1, 27);
            this.pictureBox3.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(48, 48);
            this.pictureBox3.TabIndex = 17;
            this.pictureBox3.TabStop = false;
            // 
            // lbAssignments
            // 
            this.lbAssignments.BackColor = System.Drawing.SystemColors.Info;
            this.lbAssignments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbAssignments.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lbAssignments.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lbAssignments.ForeColor = System.Drawing.Color.Black;
            this.lbAssignments.FormattingEnabled = true;
            this.lbAssignments.IntegralHeight = false;
            this.lbAssignments.ItemHeight = 48;
            this.lbAssignments.Location = new System.Drawing.Point(67, 27);
            this.lbAssignments.Name = "lbAssignments";
            this.lbAssignments.Size = new System.Drawing.Size(319, 368);
            this.lbAssignments.TabIndex = 0;
            this.lbAssignments.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.LbAssignments_DrawItem);
            // 
            // lbTranslator
            // 
            this.lbTranslator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTranslator.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbTranslator.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbTranslator.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lbTranslator.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lbTranslator.FormattingEnabled = true;
            this.lbTranslator.ItemHeight = 48;
            this.lbTranslator.Location = new System.Drawing.Point(0, 70);
            this.lbTranslator.Name = "lbTranslator";
            this.lbTranslator.Size = new System.Drawing.Size(300, 395);
            this.lbTranslator.TabIndex = 12;
            this.lbTranslator.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.LbTranslator_DrawItem);
            this.lbTranslator.SelectedIndexChanged += new System.EventHandler(this.LbTranslator_SelectedIndexChanged);
            // 
            // gbName
            // 
            this.gbName.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.gbName.Controls.Add(this.pictureBox1);
            this.gbName.Controls.Add(this.tbName);
            this.gbName.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.gbName.Location = new System.Drawing.Point(312, 74);
            this.gbName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gbName.Name = "gbName";
            this.gbName.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gbName.Size = new System.Drawing.Size(320, 70);
            this.gbName.TabIndex = 13;
            this.gbName.TabStop = false;
            this.gbName.Text = "Name";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(2, 18);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // tbName
            // 
            this.tbName.BackColor = System.Drawing.SystemColors.Info;
            this.tbName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbName.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.tbName.Location = new System.Drawing.Point(67, 28);
            this.tbName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(238, 27);
            this.tbName.TabIndex = 1;
            this.tbName.TextChanged += new System.EventHandler(this.TbName_TextChanged);
            // 
            // gbBarcode
            // 
            this.gbBarcode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.gbBarcode.Controls.Add(this.tbBarcode);
            this.gbBarcode.Controls.Add(this.pictureBox2);
            this.gbBarcode.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.gbBarcode.Location = new System.Drawing.Point(312, 140);
            this.gbBarcode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gbBarcode.Name = "gbBarcode";
            this.gbBarcode.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gbBarcode.Size = new System.Drawing.Size(320, 70);
            this.gbBarcode.TabIndex = 9;
            this.gbBarcode.TabStop = false;
            this.gbBarcode.Text = "Barcode";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(2, 18);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(48, 48);
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // tbBarcode
            // 
            this.tbBarcode.BackColor = System.Drawing.SystemColors.Info;
            this.tbBarcode.Location = new System.Drawing.Point(67, 26);
            this.tbBarcode.Name = "tbBarcode";
            this.tbBarcode.ReadOnly = true;
            this.tbBarcode.Size = new System.Drawing.Size(238, 27);
            this.tbBarcode.TabIndex = 2;
            this.tbBarcode.textASCII = "";
            this.tbBarcode.barcodeChanged += new System.EventHandler<alroVan.barcodeEventArgs>(this.TbBarcode_barcodeChanged);
            // 
            // gbObjectType
            // 
            this.gbObjectType.Controls.Add(this.cbObjectType);
            this.gbObjectType.Controls.Add(this.pbObjectType);
            this.gbObjectType.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.gbObjectType.Location = new System.Drawing.Point(312, 218);
            this.gbObjectType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gbObjectType.Name = "gbObjectType";
            this.gbObjectType.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gbObjectType.Size = new System.Drawing.Size(320, 81);
            this.gbObjectType.TabIndex = 14;
            this.gbObjectType.TabStop = false;
            this.gbObjectType.Text = "Object Type";
            // 
            // cbObjectType
            // 
            this.cbObjectType.BackColor = System.Drawing.SystemColors.Info;
            this.cbObjectType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbObjectType.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.cbObjectType.FormattingEnabled = true;
            this.cbObjectType.ItemHeight = 48;
            this.cbObjectType.Items.AddRange(new object[] {
            "RequestForm",
            "TissuePot",
            "Cassette",
            "Slide"});
            this.cbObjectType.Location = new System.Drawing.Point(67, 20);
            this.cbObjectType.Margin = new System.Windows.Forms.Padding(0);
            this.cbObjectType.Name = "cbObjectType";
            this.cbObjectType.Size = new System.Drawing.Size(238, 54);
            this.cbObjectType.TabIndex = 16;
            this.cbObjectType.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.CbObjectType_DrawItem);
            this.cbObjectType.SelectedValueChanged += new System.EventHandler(this.CbObjectType_SelectedValueChanged);
            // 
            // pbObjectType
            // 
            this.pbObjectType.Image = ((System.Drawing.Image)(resources.GetObject("pbObjectType.Image")));
            this.pbObjectType.Location = new System.Drawing.Point(2, 23);
            this.pbObjectType.Margin = new System.Windows.Forms.Padding(0);
            this.pbObjectType.Name = "pbObjectType";
            this.pbObjectType.Size = new System.Drawing.Size(48, 48);
            this.pbObjectType.TabIndex = 15;
            this.pbObjectType.TabStop = false;
            // 
            // piSetupTranslatorsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.gbBarcode);
            this.Controls.Add(this.gbName);
            this.Controls.Add(this.lbTranslator);
            this.Controls.Add(this.gbAssignmentOrder);
            this.Controls.Add(this.gbDelimiters);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.gbObjectType);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "piSetupTranslatorsControl";
            this.Size = new System.Drawing.Size(1053, 465);
            this.VisibleChanged += new System.EventHandler(this.PiSetupTranslatorsControl_VisibleChanged);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.gbDelimiters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbDelimiter)).EndInit();
            this.gbAssignmentOrder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.gbName.ResumeLayout(false);
            this.gbName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbBarcode.ResumeLayout(false);
            this.gbBarcode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.gbObjectType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbObjectType)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.GroupBox gbDelimiters;
        private System.Windows.Forms.GroupBox gbAssignmentOrder;
        private System.Windows.Forms.CheckedListBox lbDelimiters;
        private System.Windows.Forms.ToolStripButton tsbAdd;
        private System.Windows.Forms.ToolStripButton tsbRemove;
        private System.Windows.Forms.ToolStripSeparator tss0;
        private System.Windows.Forms.ToolStripButton tsbAssignmentDown;
        private System.Windows.Forms.ToolStripButton tsbAssignmentUp;
        private System.Windows.Forms.ToolStripSeparator tss2;
        private System.Windows.Forms.ToolStripButton tsbDelimiterAdd;
        private System.Windows.Forms.ToolStripButton tsbRules;
        private System.Windows.Forms.ListBox lbTranslator;
        private System.Windows.Forms.GroupBox gbName;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.GroupBox gbBarcode;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.ListBox lbAssignments;
        private System.Windows.Forms.GroupBox gbObjectType;
        private System.Windows.Forms.ComboBox cbObjectType;
        private System.Windows.Forms.PictureBox pbObjectType;
        private BarcodeTextBox tbBarcode;
        private System.Windows.Forms.ToolStripButton tsbDelimiterRemove;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.PictureBox pbDelimiter;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.ListBox lbDefaultDelimiters;
    }
}
