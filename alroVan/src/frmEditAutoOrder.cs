/*
 * Shows each auto of the current template under its item name and lets the user reorder them with
 * Up and Down or pick a post action in the combo box. The constructor fills the combo box before
 * the list, because selecting the first row reads the chosen auto's action into that combo box.
 * Changing the combo box writes the action back to the selected auto. Up, Down and the action
 * change all work on piTemplateBase.current, so each of them expects a current template to exist.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace alroVan
{
    /// <summary>
    /// Lists piTemplateBase.current.autos by item name. List rows and autos entries share indexes,
    /// and every change is saved at once.
    /// </summary>
    public class frmEditAutoOrder : Form
    {
        private IContainer components;
        private ListBox lbAutos;
        private ToolStrip tsMain;
        private ToolStripButton tsbUp;
        private ToolStripButton tsbDown;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbOK;
        private GroupBox groupBox1;
        private ComboBox cbPostInc;
        private GroupBox groupBox2;

        public frmEditAutoOrder()
        {
            InitializeComponent();
            // Item order must follow piAuto.AUTO_POST_ACTION, because the selected index is cast
            // straight to that enum.
            cbPostInc.Items.Add("Nothing");
            cbPostInc.Items.Add("Increment");
            cbPostInc.Items.Add("Reset");
            updateListBox();
        }

        /// <summary>
        /// The list is rebuilt from scratch, and each row's text comes from piItem.list.nameFromID
        /// for that auto's itemID.
        /// </summary>
        private void updateListBox()
        {
            lbAutos.Items.Clear();
            // With no current template the list stays empty.
            if(piTemplateBase.current!=null)
            {
                foreach(piAuto a in piTemplateBase.current.autos)
                {
                    lbAutos.Items.Add(piItem.list.nameFromID(a.itemID));
                }
                // Selecting the first row raises LbAutos_SelectedIndexChanged, which fills the
                // action box.
                if (lbAutos.Items.Count > 0) lbAutos.SelectedIndex = 0;
            }
        }

        private void FrmEditAutoOrder_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Moving up removes the selected entry and inserts it one place earlier. Example: with row
        /// 2 selected, autos[2] is removed, reinserted at 1, and row 1 becomes selected. Row 0, or
        /// no selection (-1), does nothing.
        /// </summary>
        private void TsbUp_Click(object sender, EventArgs e)
        {
            if (lbAutos.SelectedIndex>0)
            {
                int i = lbAutos.SelectedIndex;
                string s = lbAutos.SelectedItem.ToString();
                piAuto a = piTemplateBase.current.autos[i];
                // The list box and autos are changed in step so their indexes stay aligned.
                lbAutos.Items.RemoveAt(i);
                piTemplateBase.current.autos.RemoveAt(i);
                i--;
                lbAutos.Items.Insert(i, s);
                piTemplateBase.current.autos.Insert(i, a);
                lbAutos.SelectedIndex = i;
                // The whole template list is saved after every move.
                piTemplateBase.list.save();
            }
        }

        /// <summary>
        /// Example: with three rows, selecting row 1 moves it to row 2, while selecting row 2 does
        /// nothing.
        /// </summary>
        private void TsbDown_Click(object sender, EventArgs e)
        {
            int i = lbAutos.SelectedIndex;
            // The last row cannot move down, and no selection (-1) is ignored.
            if (i >= 0 && i < lbAutos.Items.Count - 1)
            {
                string s = lbAutos.SelectedItem.ToString();
                piAuto a = piTemplateBase.current.autos[i];
                lbAutos.Items.RemoveAt(i);
                piTemplateBase.current.autos.RemoveAt(i);
                i++;
                lbAutos.Items.Insert(i, s);
                piTemplateBase.current.autos.Insert(i, a);
                lbAutos.SelectedIndex = i;
                piTemplateBase.list.save();
            }
        }

        private void TsbOK_Click(object sender, EventArgs e)
        {
            Close();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The combo box index is cast straight to the enum, so its item order must match
        /// AUTO_POST_ACTION.
        /// </summary>
        private void CbPostInc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The bounds check guards against the list box and autos differing in length.
            if (lbAutos.SelectedIndex > -1 && lbAutos.SelectedIndex < piTemplateBase.current.autos.Count)
            {
                piTemplateBase.current.autos[lbAutos.SelectedIndex].postAction = (piAuto.AUTO_POST_ACTION)cbPostInc.SelectedIndex;
                piTemplateBase.list.save();
            }
            // Focus goes back to the list so the arrow keys keep moving the selection.
            lbAutos.Focus();
        }

        /// <summary>
        /// Only the combo box text is set here, taken from piAuto.actionToString for the selected
        /// auto.
        /// </summary>
        private void LbAutos_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbAutos.SelectedIndex > -1 && lbAutos.SelectedIndex < piTemplateBase.current.autos.Count)
            {
                piAuto a = piTemplateBase.current.autos[lbAutos.SelectedIndex];
                cbPostInc.Text = piAuto.actionToString(a.postAction);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The post-action group box starts with Visible set to false. The button named tsbOK is
        /// labelled Quit and closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmEditAutoOrder));
            this.lbAutos = new ListBox();
            this.tsMain = new ToolStrip();
            this.tsbUp = new ToolStripButton();
            this.tsbDown = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsbOK = new ToolStripButton();
            this.groupBox1 = new GroupBox();
            this.cbPostInc = new ComboBox();
            this.groupBox2 = new GroupBox();
            this.tsMain.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();

            this.lbAutos.Dock = DockStyle.Fill;
            this.lbAutos.FormattingEnabled = true;
            this.lbAutos.IntegralHeight = false;
            this.lbAutos.ItemHeight = 20;
            this.lbAutos.Location = new Point(3, 23);
            this.lbAutos.Margin = new Padding(4, 5, 4, 5);
            this.lbAutos.Name = "lbAutos";
            this.lbAutos.Size = new Size(253, 227);
            this.lbAutos.TabIndex = 0;
            this.lbAutos.SelectedIndexChanged += new EventHandler(this.LbAutos_SelectedIndexChanged);

            this.tsMain.Font = new Font("Segoe UI", 11F);
            this.tsMain.GripStyle = ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new ToolStripItem[] { this.tsbUp, this.tsbDown, this.toolStripSeparator1, this.tsbOK });
            this.tsMain.Location = new Point(3, 3);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new Size(259, 70);
            this.tsMain.TabIndex = 5;
            this.tsMain.Text = "toolStrip1";

            this.tsbUp.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.tsbUp.Image = (Image)resources.GetObject("tsbUp.Image");
            this.tsbUp.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbUp.ImageTransparentColor = Color.Magenta;
            this.tsbUp.Name = "tsbUp";
            this.tsbUp.Size = new Size(52, 67);
            this.tsbUp.Text = "Up";
            this.tsbUp.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbUp.Click += new EventHandler(this.TsbUp_Click);

            this.tsbDown.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.tsbDown.Image = (Image)resources.GetObject("tsbDown.Image");
            this.tsbDown.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbDown.ImageTransparentColor = Color.Magenta;
            this.tsbDown.Name = "tsbDown";
            this.tsbDown.Size = new Size(52, 67);
            this.tsbDown.Text = "Down";
            this.tsbDown.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbDown.Click += new EventHandler(this.TsbDown_Click);

            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 70);

            this.tsbOK.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.tsbOK.Image = (Image)resources.GetObject("tsbOK.Image");
            this.tsbOK.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbOK.ImageTransparentColor = Color.Magenta;
            this.tsbOK.Name = "tsbOK";
            this.tsbOK.Size = new Size(52, 67);
            this.tsbOK.Text = "Quit";
            this.tsbOK.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbOK.Click += new EventHandler(this.TsbOK_Click);

            this.groupBox1.Controls.Add(this.cbPostInc);
            this.groupBox1.Location = new Point(228, 279);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(259, 47);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Post increment action";
            this.groupBox1.Visible = false;

            this.cbPostInc.FormattingEnabled = true;
            this.cbPostInc.Location = new Point(6, 26);
            this.cbPostInc.Name = "cbPostInc";
            this.cbPostInc.Size = new Size(238, 28);
            this.cbPostInc.TabIndex = 0;
            this.cbPostInc.TabStop = false;
            this.cbPostInc.SelectedIndexChanged += new EventHandler(this.CbPostInc_SelectedIndexChanged);

            this.groupBox2.Controls.Add(this.lbAutos);
            this.groupBox2.Dock = DockStyle.Top;
            this.groupBox2.Location = new Point(3, 73);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(259, 253);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Auto order";

            this.AutoScaleDimensions = new SizeF(8F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(265, 332);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.tsMain);
            this.Font = new Font("Segoe UI", 11F);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Margin = new Padding(4, 5, 4, 5);
            this.Name = "frmEditAutoOrder";
            this.Padding = new Padding(3);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Edit Auto order";
            this.Load += new EventHandler(this.FrmEditAutoOrder_Load);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

}
