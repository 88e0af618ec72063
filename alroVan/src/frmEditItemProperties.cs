/*
 * Shows one item's visibility and post action and writes each change into that item as it happens,
 * so the edits stand however the form is closed. The constructor fills the combo with display
 * strings before it attaches the handlers. The post-action handler maps the chosen string back to
 * its enum value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace alroVan
{
    /// <summary>
    /// Edits one Writer item in place: whether it is shown and what follows a post. An AUTO item
    /// can be incremented; any item can be left as it is or reset.
    /// </summary>
    public class frmEditItemProperties : Form
    {
        public pwItems item;
        private CheckBox cbShow;
        private Label lblPostAction;
        private ComboBox cbPostAction;
        private Button btnOK;

        public frmEditItemProperties(pwItems item)
        {
            this.item = item;
            InitializeComponent();
            this.Text = item.name;
            cbShow.Checked = item.Visible;
            cbPostAction.Items.Add(piAuto.actionToString(piAuto.AUTO_POST_ACTION.NOTHING));
            if (item.controlType == piTemplateItemBase.CONTROL_TYPE.AUTO)
                cbPostAction.Items.Add(piAuto.actionToString(piAuto.AUTO_POST_ACTION.INCREMENT));
            cbPostAction.Items.Add(piAuto.actionToString(piAuto.AUTO_POST_ACTION.RESET));
            // An INCREMENT action on an item that is not AUTO has no entry in the list, so the
            // combo then shows no selection.
            cbPostAction.SelectedItem = piAuto.actionToString(item.postAction);
            cbShow.CheckedChanged += new EventHandler(this.CbShow_CheckedChanged);
            cbPostAction.SelectedIndexChanged += new EventHandler(this.CbPostAction_SelectedIndexChanged);
        }

        private void CbShow_CheckedChanged(object sender, EventArgs e)
        {
            item.Visible = cbShow.Checked;
        }

        private void CbPostAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each action's display string is distinct, so at most one matches; with no selection
            // nothing matches and postAction stays as it was.
            foreach (piAuto.AUTO_POST_ACTION action in Enum.GetValues(typeof(piAuto.AUTO_POST_ACTION)))
            {
                if (piAuto.actionToString(action) == (string)cbPostAction.SelectedItem)
                    item.postAction = action;
            }
        }

        /// <summary>
        /// StartPosition is Manual, so the form opens at whatever Location the caller sets.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbShow = new CheckBox();
            this.lblPostAction = new Label();
            this.cbPostAction = new ComboBox();
            this.btnOK = new Button();
            this.SuspendLayout();

            this.cbShow.Location = new Point(13, 13);
            this.cbShow.Name = "cbShow";
            this.cbShow.Size = new Size(200, 27);
            this.cbShow.TabIndex = 0;
            this.cbShow.Text = "Show";

            this.lblPostAction.Location = new Point(13, 48);
            this.lblPostAction.Name = "lblPostAction";
            this.lblPostAction.Size = new Size(200, 25);
            this.lblPostAction.Text = "After post";

            this.cbPostAction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPostAction.Location = new Point(13, 76);
            this.cbPostAction.Name = "cbPostAction";
            this.cbPostAction.Size = new Size(200, 28);
            this.cbPostAction.TabIndex = 1;

            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(133, 116);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(80, 35);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";

            this.AcceptButton = this.btnOK;
            this.ClientSize = new Size(226, 164);
            this.Controls.Add(this.cbShow);
            this.Controls.Add(this.lblPostAction);
            this.Controls.Add(this.cbPostAction);
            this.Controls.Add(this.btnOK);
            this.Font = new Font("Segoe UI", 11F);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmEditItemProperties";
            this.StartPosition = FormStartPosition.Manual;
            this.ResumeLayout(false);
        }
    }
}
