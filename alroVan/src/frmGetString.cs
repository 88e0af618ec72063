using System;
using System.Drawing;
using System.Windows.Forms;

namespace alroVan
{
    /// <summary>
    /// Asks for one text. For a barcode or a delimiter the input box is a BarcodeTextBox, so a
    /// scanned Tab is kept and shown as {TAB}; otherwise it is a plain TextBox.
    /// </summary>
    public class frmGetString : Form
    {
        private PictureBox pbImage;
        private Label lblPrompt;
        private TextBox tbValue;
        private Button btnOK;
        private Button btnCancel;

        public frmGetString(bool barcode)
        {
            // A BarcodeTextBox inserts typed characters itself, so like the library's other barcode
            // boxes it is read-only to the plain TextBox input.
            InitializeComponent(barcode ? new BarcodeTextBox { ReadOnly = true, BackColor = SystemColors.Info } : new TextBox());
        }

        public string Prompt
        {
            get { return lblPrompt.Text; }
            set { lblPrompt.Text = value; }
        }

        /// <summary>
        /// The text as shown, a Tab as {TAB}.
        /// </summary>
        public string Value
        {
            get { return tbValue.Text; }
            set { tbValue.Text = value; }
        }

        public void setImage(Image image)
        {
            pbImage.Image = image;
        }

        private void InitializeComponent(TextBox textBox)
        {
            this.pbImage = new PictureBox();
            this.lblPrompt = new Label();
            this.tbValue = textBox;
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            this.pbImage.Location = new Point(13, 13);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new Size(48, 48);
            this.pbImage.SizeMode = PictureBoxSizeMode.Zoom;

            this.lblPrompt.Location = new Point(68, 13);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new Size(300, 25);

            this.tbValue.Location = new Point(68, 40);
            this.tbValue.Name = "tbValue";
            this.tbValue.Size = new Size(300, 27);
            this.tbValue.TabIndex = 0;

            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(198, 80);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(80, 35);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(288, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 35);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(384, 128);
            this.Controls.Add(this.pbImage);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.tbValue);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("Segoe UI", 11F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGetString";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
