/*
 * Shows the shared environment settings in a property grid and writes each accepted edit to disk
 * as soon as it is made. The grid edits the settings object in place. The change handler maps the
 * edited row's label to a property, checks the text where needed, and calls Save. A toolbar offers
 * a Back button, which closes the form with an OK result, and a button that opens the license-move
 * dialog with the validator this form was given.
 */
namespace piWriter
{
    using QLM;
    using alroVan;
    using System;
    using System.IO;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    public class frmSetup : Form
    {
        /// <summary>
        /// Kept only so it can be passed on to the license-move dialog.
        /// </summary>
        private LicenseValidator lv;
        private IContainer components;
        private PropertyGrid pgSetup;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbOK;
        private ToolStripButton tsbMoveLicense;

        /// <summary>
        /// The grid edits the shared piEnvironmentLite.current directly, so every form opened this
        /// way works on the same settings instance.
        /// </summary>
        public frmSetup(LicenseValidator _lv)
        {
            this.InitializeComponent();
            this.lv = _lv;
            this.pgSetup.SelectedObject = piEnvironmentLite.current;
        }

        private void TsbOK_Click(object sender, EventArgs e)
        {
            // Lets a caller using ShowDialog see OK. With the control box turned off, this button
            // is the form's way to close.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// The grid has already written the new value into the bound object before this fires. The
        /// cases below re-assign it and call Save, so each edit is written to the XML file at once.
        /// </summary>
        private void PgSetup_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Bool values arrive as "True" or "False", which bool.TryParse accepts.
            string value = e.ChangedItem.Value.ToString();
            // Labels are the grid's display text. The scan option therefore matches its
            // DisplayName (SCAN_SCREEN_ONLY_NAME), not the property name.
            switch (e.ChangedItem.Label)
            {
                case "cache":
                    // A path to a missing folder stays in the in-memory settings, since the grid
                    // already wrote it there, but it is not saved.
                    string path = value;
                    // The settings file is written only when the chosen folder exists on disk.
                    if (System.IO.Directory.Exists(path))
                    {
                        piEnvironmentLite.current.cache = path;
                        piEnvironmentLite.current.Save();
                    }
                    break;
                case "siRecordCount":
                    // Any text, including an empty string, is accepted and saved.
                    piEnvironmentLite.current.siRecordCount = value;
                    piEnvironmentLite.current.Save();
                    break;
                case piEnvironmentLite.GRANULATION:
                    // For example, "250" parses to 250 and is saved, while "2.5" or "abc" fail the
                    // parse.
                    int granulation = 0;
                    // Text that is not an integer is ignored and nothing is saved.
                    if (int.TryParse(value, out granulation))
                    {
                        piEnvironmentLite.current.fileGranulationMS = granulation;
                        piEnvironmentLite.current.Save();
                    }
                    break;
                case piEnvironmentLite.SCAN_SCREEN_ONLY_NAME:
                    bool scanToScreen = false;
                    if (bool.TryParse(value, out scanToScreen))
                    {
                        piEnvironmentLite.current.scanDataToScreenItemsOnly = scanToScreen;
                        piEnvironmentLite.current.Save();
                    }
                    break;
            }
        }

        private void TsbMoveLicense_Click(object sender, EventArgs e)
        {
            // The same validator this form was given is passed on, and the dialog is modal.
            frmMoveLicense license = new frmMoveLicense(this.lv);
            license.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pgSetup = new System.Windows.Forms.PropertyGrid();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbOK = new System.Windows.Forms.ToolStripButton();
            this.tsbMoveLicense = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // pgSetup
            this.pgSetup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgSetup.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.pgSetup.Location = new System.Drawing.Point(0, 70);
            this.pgSetup.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pgSetup.Name = "pgSetup";
            this.pgSetup.Size = new System.Drawing.Size(1200, 726);
            this.pgSetup.TabIndex = 0;
            this.pgSetup.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.PgSetup_PropertyValueChanged);
            // toolStrip1
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOK,
            this.tsbMoveLicense});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(1200, 70);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // tsbOK
            this.tsbOK.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsbOK.Image = global::piWriter.Properties.Resources.home1;
            this.tsbOK.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOK.Name = "tsbOK";
            this.tsbOK.Size = new System.Drawing.Size(52, 67);
            this.tsbOK.Text = "Back";
            this.tsbOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbOK.ToolTipText = "Exit setup";
            this.tsbOK.Click += new System.EventHandler(this.TsbOK_Click);
            // tsbMoveLicense
            this.tsbMoveLicense.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsbMoveLicense.Image = global::piWriter.Properties.Resources.soraco;
            this.tsbMoveLicense.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbMoveLicense.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMoveLicense.Name = "tsbMoveLicense";
            this.tsbMoveLicense.Size = new System.Drawing.Size(84, 67);
            this.tsbMoveLicense.Text = "Move license";
            this.tsbMoveLicense.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbMoveLicense.ToolTipText = "Move license to another PC";
            this.tsbMoveLicense.Click += new System.EventHandler(this.TsbMoveLicense_Click);
            // frmSetup
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 23F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 796);
            this.ControlBox = false;
            this.Controls.Add(this.pgSetup);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "frmSetup";
            this.Text = "Setup";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
