namespace piWriter
{
    partial class frmMoveLicense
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
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnGetDeactivationCode = new System.Windows.Forms.Button();
            this.tbDeactivateCode = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnCopy = new System.Windows.Forms.Button();
            this.tbActivationKey = new System.Windows.Forms.TextBox();
            this.tbComputerID = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::piWriter.Properties.Resources.soraco;
            this.pictureBox1.Location = new System.Drawing.Point(17, 20);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(51, 59);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // btnGetDeactivationCode
            // 
            this.btnGetDeactivationCode.Location = new System.Drawing.Point(17, 89);
            this.btnGetDeactivationCode.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnGetDeactivationCode.Name = "btnGetDeactivationCode";
            this.btnGetDeactivationCode.Size = new System.Drawing.Size(167, 62);
            this.btnGetDeactivationCode.TabIndex = 1;
            this.btnGetDeactivationCode.Text = "Get Deactivate code";
            this.btnGetDeactivationCode.UseVisualStyleBackColor = true;
            this.btnGetDeactivationCode.Click += new System.EventHandler(this.BtnGetDeactivationCode_Click);
            // 
            // tbDeactivateCode
            // 
            this.tbDeactivateCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbDeactivateCode.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.tbDeactivateCode.Location = new System.Drawing.Point(208, 107);
            this.tbDeactivateCode.Name = "tbDeactivateCode";
            this.tbDeactivateCode.ReadOnly = true;
            this.tbDeactivateCode.Size = new System.Drawing.Size(300, 27);
            this.tbDeactivateCode.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(516, 369);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 38);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(208, 167);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(0, 20);
            this.lblInfo.TabIndex = 4;
            // 
            // btnCopy
            // 
            this.btnCopy.Enabled = false;
            this.btnCopy.Location = new System.Drawing.Point(17, 161);
            this.btnCopy.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(167, 62);
            this.btnCopy.TabIndex = 5;
            this.btnCopy.Text = "Copy code to clipboard";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.BtnCopy_Click);
            // 
            // tbActivationKey
            // 
            this.tbActivationKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbActivationKey.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.tbActivationKey.Location = new System.Drawing.Point(208, 20);
            this.tbActivationKey.Name = "tbActivationKey";
            this.tbActivationKey.PasswordChar = '*';
            this.tbActivationKey.ReadOnly = true;
            this.tbActivationKey.Size = new System.Drawing.Size(300, 27);
            this.tbActivationKey.TabIndex = 6;
            this.tbActivationKey.UseSystemPasswordChar = true;
            // 
            // tbComputerID
            // 
            this.tbComputerID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbComputerID.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.tbComputerID.Location = new System.Drawing.Point(208, 53);
            this.tbComputerID.Name = "tbComputerID";
            this.tbComputerID.ReadOnly = true;
            this.tbComputerID.Size = new System.Drawing.Size(300, 27);
            this.tbComputerID.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(99, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 20);
            this.label1.TabIndex = 8;
            this.label1.Text = "Activation key :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(107, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 20);
            this.label2.TabIndex = 9;
            this.label2.Text = "Computer ID :";
            // 
            // frmMoveLicense
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(617, 421);
            this.ControlBox = false;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbComputerID);
            this.Controls.Add(this.tbActivationKey);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbDeactivateCode);
            this.Controls.Add(this.btnGetDeactivationCode);
            this.Controls.Add(this.pictureBox1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "frmMoveLicense";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Move License";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnGetDeactivationCode;
        private System.Windows.Forms.TextBox tbDeactivateCode;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.TextBox tbActivationKey;
        private System.Windows.Forms.TextBox tbComputerID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
