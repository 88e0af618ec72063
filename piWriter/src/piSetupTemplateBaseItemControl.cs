/*
 * The control lists the static template's items in a list box and shows the selected item's
 * control type, show flag, reset flag and pad character in the fields beside it. Selection runs
 * through updateProperties, which refills those fields with their change handlers detached. Each
 * change handler writes one field into the selected item and saves piTemplateBase.list. Add,
 * remove and move change template.items, save, then rebuild the list through updateItems at a
 * chosen row. template must be set before the control becomes visible, because VisibleChanged
 * reads it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using alroVan;

namespace piWriter
{
    /// <summary>
    /// Edits the items of the template handed over by the templates view, in template order, which
    /// is the order the Writer shows them and prints their values. An Auto item has a piAuto in the
    /// template's autos, from which the Writer builds its ranges. Every change is saved at once.
    /// </summary>
    public class piSetupTemplateBaseItemControl : UserControl
    {
        /// <summary>
        /// The template being edited; set by piSetupTemplateBaseControl before it switches here.
        /// </summary>
        public static piTemplateBase template = null;

        private IContainer components = null;
        private ToolStrip tsMain;
        private ToolStripButton tsbBack;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbAdd;
        private ToolStripButton tsbRemove;
        private ToolStripButton tsbUp;
        private ToolStripButton tsbDown;
        private Label lblTitle;
        private ListBox lbItems;
        private Label lblControlType;
        private ComboBox cbControlType;
        private PictureBox pbControlType;
        private CheckBox cbShow;
        private CheckBox cbReset;
        private Label lblPadChar;
        private TextBox tbPadChar;

        public piSetupTemplateBaseItemControl()
        {
            InitializeComponent();
            // The combo holds display text in enum declaration order; updateProperties selects by
            // this text and the change handler turns it back into an enum through
            // controlTypeFromText.
            foreach (piTemplateItemBase.CONTROL_TYPE ct in Enum.GetValues(typeof(piTemplateItemBase.CONTROL_TYPE)))
            {
                cbControlType.Items.Add(piTemplateItemBase.controlTypeToText(ct));
            }
        }

        /// <summary>
        /// List rows are built in template.items order, so the selected row index is also the
        /// item's index in the template; null when there is no template or no selection.
        /// </summary>
        private piTemplateItemBase current
        {
            get
            {
                if (template == null || lbItems.SelectedIndex < 0)
                    return null;
                return (piTemplateItemBase)template.items[lbItems.SelectedIndex];
            }
        }

        private void PiSetupTemplateBaseItemControl_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                lblTitle.Text = template == null ? "" : template.name;
                // The list is rebuilt on every show, so a template switched in by the templates
                // view replaces the previous one.
                updateItems(0);
            }
        }

        private void updateItems(int selectedIndex)
        {
            lbItems.Items.Clear();
            if (template != null)
            {
                foreach (piTemplateItemBase item in template.items)
                {
                    lbItems.Items.Add(item.name);
                }
            }
            // After Clear the selection is -1, so setting an index raises SelectedIndexChanged and
            // with it updateProperties; past the end, for example index 0 in an empty template,
            // the fields are refreshed directly and end up disabled.
            if (selectedIndex < lbItems.Items.Count)
                lbItems.SelectedIndex = selectedIndex;
            else
                updateProperties();
        }

        private void updateProperties()
        {
            piTemplateItemBase item = current;
            // The handlers are detached so that filling the fields does not count as an edit.
            cbControlType.SelectedIndexChanged -= new EventHandler(CbControlType_SelectedIndexChanged);
            cbShow.CheckedChanged -= new EventHandler(CbShow_CheckedChanged);
            cbReset.CheckedChanged -= new EventHandler(CbReset_CheckedChanged);
            tbPadChar.TextChanged -= new EventHandler(TbPadChar_TextChanged);

            // With no selection the fields keep their last values but are disabled; tbPadChar is
            // left out here because it is hidden unless the item is Auto.
            cbControlType.Enabled = cbShow.Enabled = cbReset.Enabled = item != null;
            tsbRemove.Enabled = tsbUp.Enabled = tsbDown.Enabled = item != null;
            bool auto = item != null && item.controlType == piTemplateItemBase.CONTROL_TYPE.AUTO;
            lblPadChar.Visible = tbPadChar.Visible = auto;
            if (item != null)
            {
                cbControlType.SelectedItem = item.controlTypeToText();
                pbControlType.Image = item.controlTypeImage;
                cbShow.Checked = item.show;
                cbReset.Checked = item.reset;
                tbPadChar.Text = item.padChar.ToString();
            }

            cbControlType.SelectedIndexChanged += new EventHandler(CbControlType_SelectedIndexChanged);
            cbShow.CheckedChanged += new EventHandler(CbShow_CheckedChanged);
            cbReset.CheckedChanged += new EventHandler(CbReset_CheckedChanged);
            tbPadChar.TextChanged += new EventHandler(TbPadChar_TextChanged);
        }

        /// <summary>
        /// The auto is matched by item name; an item with no auto leaves template.autos unchanged.
        /// </summary>
        private void removeAuto(piTemplateItemBase item)
        {
            piAuto auto = template.autos.fromName(item.name);
            if (auto != null)
                template.autos.Remove(auto);
        }

        private void LbItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateProperties();
        }

        private void TsbBack_Click(object sender, EventArgs e)
        {
            frmMain.current.switchEdit(frmMain.DISPLAY_MODE.EDIT_TEMPLATES);
        }

        private void TsbAdd_Click(object sender, EventArgs e)
        {
            if (template == null)
                return;

            // Only items whose id the template does not already hold are offered, so each item
            // appears at most once in a template.
            frmGetItem dlg = new frmGetItem();
            dlg.title = "Select item";
            foreach (piItem item in piItem.list)
            {
                if (!template.containsItem(item.id))
                    dlg.list.Items.Add(item.name);
            }

            // A cancelled dialog or an empty choice adds nothing; the chosen name is turned back
            // into an id.
            if (dlg.ShowDialog() == DialogResult.OK && dlg.value != "")
            {
                template.items.Add(new piTemplateItemBase(piItem.list.idFromName(dlg.value)));
                piTemplateBase.list.save();
                // Count - 1 selects the new last row.
                updateItems(template.items.Count - 1);
            }
        }

        private void TsbRemove_Click(object sender, EventArgs e)
        {
            piTemplateItemBase item = current;
            if (item != null)
            {
                // The row is read before the removal; removing row 3 then selects row 2, and
                // removing row 0 selects the new row 0, or disables the fields when the list is
                // empty.
                int index = lbItems.SelectedIndex;
                // The auto goes with its item so template.autos holds no entry for an item that is
                // gone.
                removeAuto(item);
                template.items.Remove(item);
                piTemplateBase.list.save();
                updateItems(Math.Max(0, index - 1));
            }
        }

        private void moveItem(int step)
        {
            piTemplateItemBase item = current;
            int index = lbItems.SelectedIndex + step;
            // Up on the first row gives -1 and Down on the last gives Count, so both do nothing.
            if (item != null && index >= 0 && index < template.items.Count)
            {
                // Remove then Insert at the target places the item correctly in both directions;
                // moving row 2 down removes it, leaving the old row 3 at index 2, then inserts at
                // 3 after it.
                template.items.Remove(item);
                template.items.Insert(index, item);
                piTemplateBase.list.save();
                updateItems(index);
            }
        }

        private void TsbUp_Click(object sender, EventArgs e)
        {
            moveItem(-1);
        }

        private void TsbDown_Click(object sender, EventArgs e)
        {
            moveItem(1);
        }

        private void CbControlType_SelectedIndexChanged(object sender, EventArgs e)
        {
            piTemplateItemBase item = current;
            if (item != null)
            {
                item.controlType = piTemplateItemBase.controlTypeFromText((string)cbControlType.SelectedItem);
                // Leaving Auto drops the item's auto; entering Auto appends one named after the
                // item, unless one already exists, so the same name is never added twice.
                if (item.controlType != piTemplateItemBase.CONTROL_TYPE.AUTO)
                    removeAuto(item);
                else if (template.autos.fromName(item.name) == null)
                    template.autos.insert(template.autos.Count, item.name);
                piTemplateBase.list.save();
                // The refresh shows or hides the pad character field and updates the image for the
                // new type.
                updateProperties();
            }
        }

        private void CbShow_CheckedChanged(object sender, EventArgs e)
        {
            if (current != null)
            {
                current.show = cbShow.Checked;
                piTemplateBase.list.save();
            }
        }

        private void CbReset_CheckedChanged(object sender, EventArgs e)
        {
            if (current != null)
            {
                current.reset = cbReset.Checked;
                piTemplateBase.list.save();
            }
        }

        private void TbPadChar_TextChanged(object sender, EventArgs e)
        {
            // An empty box is ignored, so clearing the text keeps the stored pad character;
            // MaxLength 1 limits the input to one character.
            if (current != null && tbPadChar.Text.Length > 0)
            {
                current.padChar = tbPadChar.Text[0];
                piTemplateBase.list.save();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The handlers wired here are the same ones updateProperties detaches and attaches again.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(piSetupTemplateBaseItemControl));
            this.tsMain = new ToolStrip();
            this.tsbBack = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsbAdd = new ToolStripButton();
            this.tsbRemove = new ToolStripButton();
            this.tsbUp = new ToolStripButton();
            this.tsbDown = new ToolStripButton();
            this.lblTitle = new Label();
            this.lbItems = new ListBox();
            this.lblControlType = new Label();
            this.cbControlType = new ComboBox();
            this.pbControlType = new PictureBox();
            this.cbShow = new CheckBox();
            this.cbReset = new CheckBox();
            this.lblPadChar = new Label();
            this.tbPadChar = new TextBox();
            this.tsMain.SuspendLayout();
            ((ISupportInitialize)(this.pbControlType)).BeginInit();
            this.SuspendLayout();

            this.tsMain.ImageScalingSize = new Size(48, 48);
            this.tsMain.Items.AddRange(new ToolStripItem[] { this.tsbBack, this.toolStripSeparator1, this.tsbAdd, this.tsbRemove, this.tsbUp, this.tsbDown });
            this.tsMain.Name = "tsMain";

            this.tsbBack.Image = (Image)resources.GetObject("tsbBack.Image");
            this.tsbBack.Name = "tsbBack";
            this.tsbBack.Text = "Back";
            this.tsbBack.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbBack.ToolTipText = "Back to templates";
            this.tsbBack.Click += new EventHandler(this.TsbBack_Click);

            this.tsbAdd.Image = (Image)resources.GetObject("tsbAdd.Image");
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Text = "Add item";
            this.tsbAdd.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbAdd.ToolTipText = "Add item";
            this.tsbAdd.Click += new EventHandler(this.TsbAdd_Click);

            this.tsbRemove.Image = (Image)resources.GetObject("tsbRemove.Image");
            this.tsbRemove.Name = "tsbRemove";
            this.tsbRemove.Text = "Remove";
            this.tsbRemove.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbRemove.ToolTipText = "Remove item";
            this.tsbRemove.Click += new EventHandler(this.TsbRemove_Click);

            this.tsbUp.Image = (Image)resources.GetObject("tsbUp.Image");
            this.tsbUp.Name = "tsbUp";
            this.tsbUp.Text = "Up";
            this.tsbUp.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbUp.ToolTipText = "Move item up";
            this.tsbUp.Click += new EventHandler(this.TsbUp_Click);

            this.tsbDown.Image = (Image)resources.GetObject("tsbDown.Image");
            this.tsbDown.Name = "tsbDown";
            this.tsbDown.Text = "Down";
            this.tsbDown.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbDown.ToolTipText = "Move item down";
            this.tsbDown.Click += new EventHandler(this.TsbDown_Click);

            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(800, 35);

            this.lbItems.Dock = DockStyle.Left;
            this.lbItems.Name = "lbItems";
            this.lbItems.Size = new Size(250, 400);
            this.lbItems.SelectedIndexChanged += new EventHandler(this.LbItems_SelectedIndexChanged);

            this.lblControlType.Location = new Point(270, 110);
            this.lblControlType.Name = "lblControlType";
            this.lblControlType.Size = new Size(120, 27);
            this.lblControlType.Text = "Control type";

            this.cbControlType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbControlType.Location = new Point(400, 110);
            this.cbControlType.Name = "cbControlType";
            this.cbControlType.Size = new Size(200, 28);
            this.cbControlType.SelectedIndexChanged += new EventHandler(this.CbControlType_SelectedIndexChanged);

            this.pbControlType.Location = new Point(610, 100);
            this.pbControlType.Name = "pbControlType";
            this.pbControlType.Size = new Size(48, 48);
            this.pbControlType.SizeMode = PictureBoxSizeMode.Zoom;

            this.cbShow.Location = new Point(270, 160);
            this.cbShow.Name = "cbShow";
            this.cbShow.Size = new Size(120, 27);
            this.cbShow.Text = "Show";
            this.cbShow.CheckedChanged += new EventHandler(this.CbShow_CheckedChanged);

            this.cbReset.Location = new Point(400, 160);
            this.cbReset.Name = "cbReset";
            this.cbReset.Size = new Size(120, 27);
            this.cbReset.Text = "Reset";
            this.cbReset.CheckedChanged += new EventHandler(this.CbReset_CheckedChanged);

            this.lblPadChar.Location = new Point(270, 200);
            this.lblPadChar.Name = "lblPadChar";
            this.lblPadChar.Size = new Size(120, 27);
            this.lblPadChar.Text = "Pad character";

            this.tbPadChar.Location = new Point(400, 200);
            this.tbPadChar.MaxLength = 1;
            this.tbPadChar.Name = "tbPadChar";
            this.tbPadChar.Size = new Size(40, 27);
            this.tbPadChar.TextChanged += new EventHandler(this.TbPadChar_TextChanged);

            this.Controls.Add(this.tbPadChar);
            this.Controls.Add(this.lblPadChar);
            this.Controls.Add(this.cbReset);
            this.Controls.Add(this.cbShow);
            this.Controls.Add(this.pbControlType);
            this.Controls.Add(this.cbControlType);
            this.Controls.Add(this.lblControlType);
            this.Controls.Add(this.lbItems);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.tsMain);
            this.Font = new Font("Segoe UI", 11F);
            this.Name = "piSetupTemplateBaseItemControl";
            this.Size = new Size(800, 500);
            this.VisibleChanged += new EventHandler(this.PiSetupTemplateBaseItemControl_VisibleChanged);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            ((ISupportInitialize)(this.pbControlType)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
