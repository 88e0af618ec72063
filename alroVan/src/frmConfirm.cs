/*
 * Confirmation dialog: the caller sets title, caption and Icon, picks a button set with
 * setButtons, shows the form and reads DialogResult. The three buttons start hidden at fixed
 * positions. setButtons relabels and places them, and each click handler turns its button's label
 * into a DialogResult.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace alroVan
{
    public class frmConfirm : Form
    {
        private IContainer components;
        private Button btn1;
        private Button btn2;
        private Button btn3;
        private PictureBox pbIcon;
        private Label lblCaption;

        public frmConfirm()
        {
            InitializeComponent();
        }

        public string title
        {
            set
            {
                this.Text = value;
            }
        }

        public string caption
        {
            get
            {
                return lblCaption.Text;
            }
            set
            {
                this.lblCaption.Text = value;
            }
        }

        /// <summary>
        /// Hides Form.Icon, so assigning it sets the picture beside the caption, not the window
        /// icon.
        /// </summary>
        public new Image Icon
        {
            set
            {
                pbIcon.Image = value;
            }
        }

        public enum BUTTONS
        {
            Ok, OK_CANCEL, YES_NO
        }

        /// <summary>
        /// Btn1_Click and Btn3_Click compare button text against these constants, so the labels
        /// decide the result.
        /// </summary>
        const string TXT_OK = "OK";
        const string TXT_YES = "Yes";
        const string TXT_NO = "No";
        const string TXT_CANCEL = "Cancel";

        /// <summary>
        /// Every call hides all buttons first, so nothing from a previous call stays visible.
        /// </summary>
        public void setButtons(BUTTONS buttons)
        {
            btn1.Hide();
            btn2.Hide();
            btn3.Hide();
            switch (buttons)
            {
                case BUTTONS.Ok:
                    {
                        btn1.Text = TXT_OK;
                        btn1.Show();
                        break;
                    }
                case BUTTONS.OK_CANCEL:
                    {
                        btn1.Text = TXT_OK;
                        btn3.Text = TXT_CANCEL;
                        // Centres the pair with a 10-pixel gap. A form Width of 300 gives x = (300
                        // - 160) / 2 - 10 = 60, so btn1 sits at 60 and btn3 at 60 + 80 + 10 = 150.
                        int x = this.Width - (btn1.Width + btn3.Width);
                        x /= 2;
                        x -= 10;
                        btn1.Location = new Point(x, btn1.Location.Y);
                        btn3.Location = new Point(x + btn1.Width + 10, btn1.Location.Y);
                        btn1.Show();
                        btn3.Show();
                        break;
                    }
                case BUTTONS.YES_NO:
                    {
                        btn1.Text = TXT_YES;
                        btn3.Text = TXT_NO;
                        int x = this.Width - (btn1.Width + btn3.Width);
                        x /= 2;
                        x -= 10;
                        btn1.Location = new Point(x, btn1.Location.Y);
                        btn3.Location = new Point(x + btn1.Width + 10, btn1.Location.Y);
                        btn1.Show();
                        btn3.Show();
                        break;
                    }
            }
        }

        private void Btn1_Click(object sender, EventArgs e)
        {
            // The result follows the label setButtons gave btn1: "OK" gives OK, and "Yes" gives
            // Yes.
            if (btn1.Text == TXT_OK)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Yes;
            }
            Close();
        }
        private void Btn2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void Btn3_Click(object sender, EventArgs e)
        {
            // setButtons labels btn3 either "Cancel" or "No", and both of those give No.
            if (btn3.Text == TXT_YES)
            {
                this.DialogResult = DialogResult.Yes;
            }
            else
            {
                this.DialogResult = DialogResult.No;
            }
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The title bar has no control box, so the visible buttons are what set the result. All
        /// buttons share y = 130, which setButtons keeps, and pbIcon's default image comes from the
        /// form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmConfirm));
            this.btn1 = new Button();
            this.btn2 = new Button();
            this.btn3 = new Button();
            this.pbIcon = new PictureBox();
            this.lblCaption = new Label();
            ((ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();

            this.btn1.Location = new Point(13, 130);
            this.btn1.Margin = new Padding(4, 5, 4, 5);
            this.btn1.Name = "btn1";
            this.btn1.Size = new Size(80, 35);
            this.btn1.TabIndex = 0;
            this.btn1.Text = "button1";
            this.btn1.UseVisualStyleBackColor = true;
            this.btn1.Visible = false;
            this.btn1.Click += new EventHandler(this.Btn1_Click);

            this.btn2.Location = new Point(101, 130);
            this.btn2.Margin = new Padding(4, 5, 4, 5);
            this.btn2.Name = "btn2";
            this.btn2.Size = new Size(80, 35);
            this.btn2.TabIndex = 1;
            this.btn2.Text = "button2";
            this.btn2.UseVisualStyleBackColor = true;
            this.btn2.Visible = false;
            this.btn2.Click += new EventHandler(this.Btn2_Click);

            this.btn3.Location = new Point(189, 130);
            this.btn3.Margin = new Padding(4, 5, 4, 5);
            this.btn3.Name = "btn3";
            this.btn3.Size = new Size(80, 35);
            this.btn3.TabIndex = 2;
            this.btn3.Text = "button3";
            this.btn3.UseVisualStyleBackColor = true;
            this.btn3.Visible = false;
            this.btn3.Click += new EventHandler(this.Btn3_Click);

            this.pbIcon.Image = (Image)resources.GetObject("pbIcon.Image");
            this.pbIcon.Location = new Point(13, 23);
            this.pbIcon.Margin = new Padding(4, 5, 4, 5);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new Size(48, 48);
            this.pbIcon.TabIndex = 3;
            this.pbIcon.TabStop = false;

            this.lblCaption.Location = new Point(68, 23);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new Size(201, 102);
            this.lblCaption.TabIndex = 4;
            this.lblCaption.Text = "label1";
            this.lblCaption.TextAlign = ContentAlignment.MiddleCenter;

            this.AutoScaleDimensions = new SizeF(8F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 179);
            this.ControlBox = false;
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.pbIcon);
            this.Controls.Add(this.btn3);
            this.Controls.Add(this.btn2);
            this.Controls.Add(this.btn1);
            this.Font = new Font("Segoe UI", 11F);
            this.ForeColor = SystemColors.ControlText;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Margin = new Padding(4, 5, 4, 5);
            this.Name = "frmConfirm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "frmConfirm";
            ((ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
