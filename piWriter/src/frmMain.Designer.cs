namespace piWriter
{
    partial class frmMain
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.tabEdit = new System.Windows.Forms.TabControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsbExit = new System.Windows.Forms.ToolStripButton();
            this.tsbSetup = new System.Windows.Forms.ToolStripButton();
            this.tsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabEdit
            // 
            this.tabEdit.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.tabEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabEdit.HotTrack = true;
            this.tabEdit.ImageList = this.imageList1;
            this.tabEdit.Location = new System.Drawing.Point(0, 70);
            this.tabEdit.Margin = new System.Windows.Forms.Padding(0);
            this.tabEdit.Multiline = true;
            this.tabEdit.Name = "tabEdit";
            this.tabEdit.SelectedIndex = 0;
            this.tabEdit.ShowToolTips = true;
            this.tabEdit.Size = new System.Drawing.Size(200, 692);
            this.tabEdit.TabIndex = 9;
            this.tabEdit.SelectedIndexChanged += new System.EventHandler(this.TabEdit_SelectedIndexChanged);
            this.tabEdit.Selected += new System.Windows.Forms.TabControlEventHandler(this.TabEdit_Selected);
            this.tabEdit.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.TabEdit_Deselecting);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "16-piWriter Logo@48px.png");
            this.imageList1.Images.SetKeyName(1, "004-Data-Items.png");
            this.imageList1.Images.SetKeyName(2, "translator.png");
            this.imageList1.Images.SetKeyName(3, "templates.png");
            this.imageList1.Images.SetKeyName(4, "columnEdit.ico");
            // 
            // tsMain
            // 
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbExit,
            this.tsbSetup});
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsMain.Size = new System.Drawing.Size(1240, 70);
            this.tsMain.TabIndex = 10;
            this.tsMain.Text = "toolStrip1";
            // 
            // tsbExit
            // 
            this.tsbExit.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsbExit.Image = global::piWriter.Properties.Resources.Quit;
            this.tsbExit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExit.Name = "tsbExit";
            this.tsbExit.Size = new System.Drawing.Size(52, 67);
            this.tsbExit.Text = "Exit";
            this.tsbExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbExit.ToolTipText = "Exit";
            this.tsbExit.Click += new System.EventHandler(this.TsbExit_Click);
            // 
            // tsbSetup
            // 
            this.tsbSetup.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsbSetup.Image = ((System.Drawing.Image)(resources.GetObject("tsbSetup.Image")));
            this.tsbSetup.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSetup.Name = "tsbSetup";
            this.tsbSetup.RightToLeftAutoMirrorImage = true;
            this.tsbSetup.Size = new System.Drawing.Size(52, 67);
            this.tsbSetup.Text = "Setup";
            this.tsbSetup.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbSetup.ToolTipText = "Setup";
            this.tsbSetup.Click += new System.EventHandler(this.TsbSetup_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1240, 762);
            this.Controls.Add(this.tabEdit);
            this.Controls.Add(this.tsMain);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.Text = "PiWriter";
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TabControl tabEdit;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripButton tsbExit;
        private System.Windows.Forms.ToolStripButton tsbSetup;
    }
}
