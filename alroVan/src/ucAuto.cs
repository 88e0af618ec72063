/*
 * A WinForms control that edits a from/to range for one piAuto and keeps the linked piItem's value
 * in step with the From box. Stepping goes through the auto's inc and dec by way of the private
 * wrappers. The value property reads and writes the piItem that itemID finds in piItem.list. The
 * up/down buttons change the boxes with their TextChanged handlers attached, so OnFromChange and
 * OnToChange reach subscribers, while resetPostInc, resetRollover and IncrementAfterPost detach
 * the handlers around their own writes. Many members fall back to a default such as "", -1, null
 * or false when auto is null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace alroVan
{
    /// <summary>
    /// From/to range for one piAuto. The current value lives in the piItem with the auto's itemID,
    /// and tbFrom and tbTo hold the range ends.
    /// </summary>
    public class ucAuto : UserControl
    {
        /// <summary>
        /// resetAllPostInc walks this list. The constructor does not add to it.
        /// </summary>
        public static List<ucAuto> autoCtls = new List<ucAuto>();

        /// <summary>
        /// Assigned in the constructor from its argument, which may be null. Members that read it
        /// directly check it for null first.
        /// </summary>
        public piAuto auto;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button btnToUp;
        private System.Windows.Forms.Button btnToDown;
        private System.Windows.Forms.TextBox tbTo;
        private System.Windows.Forms.TextBox tbFrom;
        private System.Windows.Forms.Button btnFromDown;
        private System.Windows.Forms.Button btnFromUp;
        private System.Windows.Forms.CheckBox cbShow;

        /// <summary>
        /// Passes straight through to the auto, and resetRollover restores From from it. Reads
        /// null, not "", when there is no auto.
        /// </summary>
        public String startValue
        {
            get
            {
                String res = null;
                if (auto != null)
                {
                    res = auto.startValue;
                }
                return res;
            }
            set
            {
                if (auto != null)
                {
                    auto.startValue = value;
                }
            }
        }

        /// <summary>
        /// Exposes the label itself, not its text, so callers can restyle or retitle it.
        /// </summary>
        public System.Windows.Forms.Label itemName
        {
            get
            {
                return lblName;
            }
        }

        /// <summary>
        /// Reads -1 when there is no auto. value, resetPostInc and resetRollover find the piItem
        /// through this id.
        /// </summary>
        public int itemID
        {
            get
            {
                int res = -1;
                if (auto != null)
                {
                    res = auto.itemID;
                }
                return res;
            }
            set
            {
                if (auto != null)
                {
                    auto.itemID = value;
                }
            }
        }

        /// <summary>
        /// Reads "" and drops writes when there is no auto or no matching piItem.
        /// </summary>
        public String value
        {
            get
            {
                String res = "";
                if (auto != null)
                {
                    // The item is looked up again on every access rather than cached, so a changed
                    // itemID takes effect at once.
                    piItem item = (piItem)piItem.list.fromID(itemID);
                    if (item != null)
                    {
                        res = item.value;
                    }
                }
                return res;
            }
            set
            {
                if (auto != null)
                {
                    piItem item = (piItem)piItem.list.fromID(itemID);
                    if (item != null)
                    {
                        item.value = value;
                    }
                }
            }
        }

        /// <summary>
        /// auto is assigned after InitializeComponent and before RuleName is read, so the label
        /// shows the auto's name, or "" when pa is null.
        /// </summary>
        public ucAuto(piAuto pa)
        {
            InitializeComponent();
            auto = pa;
            lblName.ForeColor = System.Drawing.SystemColors.ControlText;
            lblName.Text = this.RuleName;
            // The show checkbox is never displayed by this control.
            cbShow.Hide();
        }


        /// <summary>
        /// lblName copies this only in the constructor. Setting it later renames the auto but
        /// leaves the label text unchanged.
        /// </summary>
        public String RuleName
        {
            get
            {
                String res = "";
                if (auto != null)
                {
                    res = auto.name;
                }
                return res;
            }
            set
            {
                if (auto != null)
                {
                    auto.name = value;
                }
            }
        }

        /// <summary>
        /// Raw text of the From box. Setting it to different text raises OnFromChange, because the
        /// handler is attached at that point.
        /// </summary>
        public String fromValue
        {
            get
            {
                return tbFrom.Text;
            }
            set
            {
                tbFrom.Text = value;
            }
        }

        /// <summary>
        /// Raw text of the To box. canInc compares the item's value against it.
        /// </summary>
        public String toValue
        {
            get
            {
                return tbTo.Text;
            }
            set
            {
                tbTo.Text = value;
            }
        }

        /// <summary>
        /// Delegates the character test to the auto and answers false without one. isChar works the
        /// same way.
        /// </summary>
        public bool isNumber(char c)
        {
            bool res = false;
            if (auto != null)
            {
                res = auto.isNumber(c);
            }
            return res;
        }

        public bool isChar(char c)
        {
            bool res = false;
            if (auto != null)
            {
                res = auto.isChar(c);
            }
            return res;
        }

        /// <summary>
        /// Calls resetPostInc on each control in autoCtls, in list order. Controls that were never
        /// added to the list are not touched.
        /// </summary>
        public static void resetAllPostInc()
        {
            foreach (ucAuto ctl in autoCtls)
            {
                ctl.resetPostInc();
            }
        }

        /// <summary>
        /// Handlers are detached so that these programmatic text changes do not raise OnFromChange
        /// or OnToChange. INCREMENT starts the next range one step past the old To, and RESET puts
        /// both ends back to the item's defaultText.
        /// </summary>
        public void resetPostInc()
        {
            if (auto != null)
            {
                tbFrom.TextChanged -= TbFrom_TextChanged;
                tbTo.TextChanged -= TbTo_TextChanged;
                switch (this.auto.postAction)
                {
                    case piAuto.AUTO_POST_ACTION.INCREMENT:
                        // To is read before either box changes, and the result is then copied into
                        // To, so the range collapses to a single value.
                        tbFrom.Text = inc(tbTo.Text);
                        tbTo.Text = tbFrom.Text;
                        break;
                    case piAuto.AUTO_POST_ACTION.RESET:
                        // With no item, both boxes stay as they are, and the value write that
                        // follows is dropped as well.
                        piItem item = (piItem)piItem.list.fromID(itemID);
                        if (item != null)
                        {
                            tbFrom.Text = item.defaultText;
                            tbTo.Text = tbFrom.Text;
                        }
                        break;
                    case piAuto.AUTO_POST_ACTION.NOTHING:
                        break;
                    default:
                        break;
                }
                tbFrom.TextChanged += TbFrom_TextChanged;
                tbTo.TextChanged += TbTo_TextChanged;
                // Runs for every postAction, including NOTHING, so the piItem always ends up equal
                // to tbFrom.
                value = tbFrom.Text;
            }
        }

        /// <summary>
        /// tbFrom is reset to startValue only when the item exists. The value is written back
        /// either way.
        /// </summary>
        public void resetRollover()
        {
            // Unlike resetPostInc, tbTo is left alone, so after a rollover the range runs from
            // startValue to the old To.
            piItem item = (piItem)piItem.list.fromID(itemID);
            if (item != null)
            {
                tbFrom.TextChanged -= TbFrom_TextChanged;
                tbFrom.Text = startValue;
                tbFrom.TextChanged += TbFrom_TextChanged;
            }
            value = tbFrom.Text;
        }


        /// <summary>
        /// Returns true only when postAction is false and value already equals To, i.e. the range
        /// is used up, and then nothing changes. With postAction true, both boxes jump to the next
        /// value, collapsing the range to one entry.
        /// </summary>
        public bool IncrementAfterPost(bool postAction = false)
        {
            bool res = false;

            // This path steps the item's value rather than tbFrom, skips canInc, and moves To
            // along with From, so it can go past the old To.
            if (postAction)
            {
                value = inc(value);
                tbFrom.TextChanged -= TbFrom_TextChanged;
                tbFrom.Text = value;
                tbFrom.TextChanged += TbFrom_TextChanged;
                tbTo.TextChanged -= TbTo_TextChanged;
                tbTo.Text = value;
                tbTo.TextChanged += TbTo_TextChanged;
            }
            else
            {
                // Example, if inc steps by one: with value "7" and To "9", two calls bring value
                // and From to "9", and a third returns true.
                if (canInc)
                {
                    value = inc(value);
                    tbFrom.TextChanged -= TbFrom_TextChanged;
                    tbFrom.Text = value;
                    tbFrom.TextChanged += TbFrom_TextChanged;
                }
                else
                {
                    res = true;
                }
            }
            return res;
        }

       
        /// <summary>
        /// Gives "" when there is no auto. The same holds for dec.
        /// </summary>
        private String inc(String s)
        {
            String res = "";
            if (auto != null)
            {
                res = auto.inc(s);
            }
            return res;
        }

        private String dec(String s)
        {
            String res = "";
            if (auto != null)
            {
                res = auto.dec(s);
            }
            return res;
     }

        private void BtnFromUp_Click(object sender, EventArgs e)
        {
            // Handlers stay attached here, so OnFromChange and OnToChange fire. Moving From also
            // pulls To to the same value.
            if (tbFrom.Text != "")
            {
                String from = tbFrom.Text;
                value = inc(from);
                tbFrom.Text = value;
                tbTo.Text = value;
            }
        }

        /// <summary>
        /// Mirrors BtnFromUp. Both boxes take dec of From, so the range collapses to one value.
        /// </summary>
        private void BtnFromDown_Click(object sender, EventArgs e)
        {
            if (tbFrom.Text != "")
            {
                String from = tbFrom.Text;
                value = dec(from);
                tbFrom.Text = value;
                tbTo.Text = value;
            }
        }

        /// <summary>
        /// Only To moves, and the item's value and From stay as they are. An empty To is left
        /// unchanged.
        /// </summary>
        private void BtnToUp_Click(object sender, EventArgs e)
        {
            if (tbTo.Text != "")
            {
                String to = tbTo.Text;
                tbTo.Text = inc(to);
            }
        }

        private void BtnToDown_Click(object sender, EventArgs e)
        {
            // Blocks the decrement while To equals From.
            if (tbTo.Text != "" && tbTo.Text != tbFrom.Text)
            {
                String to = tbTo.Text;
                tbTo.Text = dec(to);
            }
        }

        /// <summary>
        /// Plain string comparison, so values such as "9" and "09" count as different.
        /// </summary>
        public bool canInc
        {
            get
            {
                if (value != toValue)
                {
                    return true;
                }
                return false;
            }
        }


        /// <summary>
        /// Forwards the event with the TextBox as sender, not this control. TbTo_TextChanged does
        /// the same.
        /// </summary>
        private void TbFrom_TextChanged(object sender, EventArgs e)
        {
            if (OnFromChange != null)
            {
                OnFromChange(sender, e);
            }
        }

        private void TbTo_TextChanged(object sender, EventArgs e)
        {
            if (OnToChange != null)
            {
                OnToChange(sender, e);
            }
        }

        /// <summary>
        /// Fires only while the handlers are attached. The reset and post methods detach them, so
        /// their own writes are not announced.
        /// </summary>
        public event EventHandler OnFromChange;
        public event EventHandler OnToChange;

        /// <summary>
        /// Counts the values from From to To inclusive by repeated inc, so equal ends give 1.
        /// Returns -1 once 100 is reached, which also ends the loop when inc never reaches To.
        /// </summary>
        public int quantity
        {
            get
            {
                // Example, if inc steps by one: From "5" and To "7" give s "6" with q 2, then s
                // "7" with q 3, and 3 is returned.
                int q = 1;
                String s = tbFrom.Text;
                // The strings must match exactly, so To counts as reached only when inc produces
                // its exact spelling.
                while (s != tbTo.Text)
                {
                    s = inc(s);
                    q++;
                    // Max entries is 100
                    if (q >= 100)
                    {
                        return -1;
                    }
                }
                return q;
            }
        }

        /// <summary>
        /// InitializeComponent never creates components, so it stays null and only base.Dispose
        /// does any work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls, wires the four button clicks and both TextChanged handlers,
        /// and loads the images from the control's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAuto));
            this.lblName = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.btnToUp = new System.Windows.Forms.Button();
            this.btnToDown = new System.Windows.Forms.Button();
            this.tbTo = new System.Windows.Forms.TextBox();
            this.tbFrom = new System.Windows.Forms.TextBox();
            this.btnFromDown = new System.Windows.Forms.Button();
            this.btnFromUp = new System.Windows.Forms.Button();
            this.cbShow = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.lblName.Location = new System.Drawing.Point(20, 2);
            this.lblName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(150, 40);
            this.lblName.TabIndex = 8;
            this.lblName.Text = "ItemName";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(152, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 13;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(277, 12);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(24, 24);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 14;
            this.pictureBox2.TabStop = false;
            // 
            // btnToUp
            // 
            this.btnToUp.FlatAppearance.BorderSize = 0;
            this.btnToUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnToUp.Image = ((System.Drawing.Image)(resources.GetObject("btnToUp.Image")));
            this.btnToUp.Location = new System.Drawing.Point(379, 6);
            this.btnToUp.Name = "btnToUp";
            this.btnToUp.Size = new System.Drawing.Size(20, 16);
            this.btnToUp.TabIndex = 16;
            this.btnToUp.UseVisualStyleBackColor = true;
            this.btnToUp.Click += new System.EventHandler(this.BtnToUp_Click);
            // 
            // btnToDown
            // 
            this.btnToDown.FlatAppearance.BorderSize = 0;
            this.btnToDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnToDown.Image = ((System.Drawing.Image)(resources.GetObject("btnToDown.Image")));
            this.btnToDown.Location = new System.Drawing.Point(379, 25);
            this.btnToDown.Name = "btnToDown";
            this.btnToDown.Size = new System.Drawing.Size(20, 16);
            this.btnToDown.TabIndex = 17;
            this.btnToDown.UseVisualStyleBackColor = true;
            this.btnToDown.Click += new System.EventHandler(this.BtnToDown_Click);
            // 
            // tbTo
            // 
            this.tbTo.BackColor = System.Drawing.SystemColors.Info;
            this.tbTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbTo.Location = new System.Drawing.Point(300, 11);
            this.tbTo.Name = "tbTo";
            this.tbTo.Size = new System.Drawing.Size(80, 27);
            this.tbTo.TabIndex = 18;
            this.tbTo.TextChanged += new System.EventHandler(this.TbTo_TextChanged);
            // 
            // tbFrom
            // 
            this.tbFrom.BackColor = System.Drawing.SystemColors.Info;
            this.tbFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbFrom.Location = new System.Drawing.Point(175, 11);
            this.tbFrom.Name = "tbFrom";
            this.tbFrom.Size = new System.Drawing.Size(80, 27);
            this.tbFrom.TabIndex = 21;
            this.tbFrom.TextChanged += new System.EventHandler(this.TbFrom_TextChanged);
            // 
            // btnFromDown
            // 
            this.btnFromDown.FlatAppearance.BorderSize = 0;
            this.btnFromDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFromDown.Image = ((System.Drawing.Image)(resources.GetObject("btnFromDown.Image")));
            this.btnFromDown.Location = new System.Drawing.Point(254, 25);
            this.btnFromDown.Name = "btnFromDown";
            this.btnFromDown.Size = new System.Drawing.Size(20, 16);
            this.btnFromDown.TabIndex = 20;
            this.btnFromDown.UseVisualStyleBackColor = true;
            this.btnFromDown.Click += new System.EventHandler(this.BtnFromDown_Click);
            // 
            // btnFromUp
            // 
            this.btnFromUp.FlatAppearance.BorderSize = 0;
            this.btnFromUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFromUp.Image = ((System.Drawing.Image)(resources.GetObject("btnFromUp.Image")));
            this.btnFromUp.Location = new System.Drawing.Point(254, 6);
            this.btnFromUp.Name = "btnFromUp";
            this.btnFromUp.Size = new System.Drawing.Size(20, 16);
            this.btnFromUp.TabIndex = 19;
            this.btnFromUp.UseVisualStyleBackColor = true;
            this.btnFromUp.Click += new System.EventHandler(this.BtnFromUp_Click);
            // 
            // cbShow
            // 
            this.cbShow.AutoSize = true;
            this.cbShow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbShow.Location = new System.Drawing.Point(5, 15);
            this.cbShow.Name = "cbShow";
            this.cbShow.Size = new System.Drawing.Size(12, 11);
            this.cbShow.TabIndex = 22;
            this.cbShow.UseVisualStyleBackColor = true;
            // 
            // ucAuto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbShow);
            this.Controls.Add(this.tbFrom);
            this.Controls.Add(this.btnFromDown);
            this.Controls.Add(this.btnFromUp);
            this.Controls.Add(this.tbTo);
            this.Controls.Add(this.btnToDown);
            this.Controls.Add(this.btnToUp);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblName);
            this.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "ucAuto";
            this.Size = new System.Drawing.Size(400, 48);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
