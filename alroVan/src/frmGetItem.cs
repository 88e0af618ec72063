/*
 * The caller fills list, may set the title, the image and the None button, then calls ShowDialog.
 * OK and Cancel end the dialog through their DialogResult. None sets a flag and closes, and
 * ShowDialog turns that flag into DialogResult.None.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace alroVan
{
    /// <summary>
    /// Lets the user choose one entry of list, which the caller fills. OK gives DialogResult.OK,
    /// Cancel DialogResult.Cancel, and the None button, once shown, DialogResult.None.
    /// </summary>
    public class frmGetItem : Form
    {
        public ListBox list;
        private PictureBox pbImage;
        private Button btnOK;
        private Button btnNone;
        private Button btnCancel;
        private bool noneChosen = false;

        public frmGetItem()
        {
            InitializeComponent();
        }

        public string title
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        /// <summary>
        /// The chosen entry, or "" when none is selected.
        /// </summary>
        public string value
        {
            get { return list.SelectedItem == null ? "" : list.SelectedItem.ToString(); }
        }

        public void setImage(Image image)
        {
            pbImage.Image = image;
        }

        public void showNoneButton()
        {
            btnNone.Show();
        }

        /// <summary>
        /// A closed dialog cannot return DialogResult.None by itself, so the None button is
        /// reported here.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            // ShowDialog hides the base method rather than overriding it, so a call through a Form
            // reference gets the base result and never sees None.
            DialogResult result = base.ShowDialog();
            return noneChosen ? DialogResult.None : result;
        }

        private void BtnNone_Click(object sender, EventArgs e)
        {
            noneChosen = true;
            // Close ends the modal dialog with DialogResult.Cancel, which ShowDialog then
            // replaces.
            Close();
        }

        private void InitializeComponent()
        {
            this.list = new ListBox();
            this.pbImage = new PictureBox();
            this.btnOK = new Button();
            this.btnNone = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            this.pbImage.Location = new Point(13, 13);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new Size(48, 48);
            this.pbImage.SizeMode = PictureBoxSizeMode.Zoom;

            this.list.Location = new Point(68, 13);
            this.list.Name = "list";
            this.list.Size = new Size(300, 200);
            this.list.TabIndex = 0;

            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(108, 225);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(80, 35);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";

            this.btnNone.Location = new Point(198, 225);
            this.btnNone.Name = "btnNone";
            this.btnNone.Size = new Size(80, 35);
            this.btnNone.TabIndex = 2;
            this.btnNone.Text = "None";
            this.btnNone.Visible = false;
            this.btnNone.Click += new EventHandler(this.BtnNone_Click);

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(288, 225);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 35);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(384, 273);
            this.Controls.Add(this.pbImage);
            this.Controls.Add(this.list);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnNone);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("Segoe UI", 11F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGetItem";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
