/*
 * Each template appears in the list box under its name, and current finds the template by looking
 * that text up in piTemplateBase.list, so list-box text and template names must stay equal and
 * unique. Showing the control rebuilds the translator combo and the list. Selecting an entry runs
 * updateProperties, which fills the fields while their handlers are detached. Each handler edits
 * the current template and then saves the whole list, so there is no separate save step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using alroVan;

namespace piWriter
{
    /// <summary>
    /// Edits the templates: their names on the left, add, copy and remove on the tool strip, and
    /// the name, translator and type of the selected one on the right. Edit items switches frmMain
    /// to the items of the selected template. Every change is saved at once.
    /// </summary>
    public class piSetupTemplateBaseControl : UserControl
    {
        /// <summary>
        /// Listed first in the translator combo; choosing it sets translatorID to -1, and a
        /// template whose translator name is not listed shows it.
        /// </summary>
        private const string NO_TRANSLATOR = "<none>";

        private IContainer components = null;
        private ToolStrip tsMain;
        private ToolStripButton tsbAdd;
        private ToolStripButton tsbCopy;
        private ToolStripButton tsbRemove;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbEditItems;
        private ListBox lbTemplates;
        private Label lblName;
        private TextBox tbName;
        private Label lblTranslator;
        private ComboBox cbTranslator;
        private Label lblType;
        private ComboBox cbType;
        private PictureBox pbType;

        public piSetupTemplateBaseControl()
        {
            InitializeComponent();
            // Type entries are display strings; updateProperties selects one by text and
            // CbType_SelectedIndexChanged parses it back with templateTypeFromString.
            cbType.Items.Add(piTemplateBase.templateTypeToString(piTemplateBase.TEMPLATE_TYPE.CASSETTE));
            cbType.Items.Add(piTemplateBase.templateTypeToString(piTemplateBase.TEMPLATE_TYPE.SLIDE));
        }

        private piTemplateBase current
        {
            get
            {
                // Null when nothing is selected; every handler tests for this before editing.
                if (lbTemplates.SelectedItem == null)
                    return null;
                return (piTemplateBase)piTemplateBase.list.fromName(lbTemplates.SelectedItem.ToString());
            }
        }

        private void PiSetupTemplateBaseControl_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                // Rebuilt on each show so translators changed elsewhere are offered.
                cbTranslator.Items.Clear();
                cbTranslator.Items.Add(NO_TRANSLATOR);
                foreach (string name in piTranslator.list.getAllNames())
                {
                    cbTranslator.Items.Add(name);
                }

                lbTemplates.Items.Clear();
                foreach (piTemplateBase template in piTemplateBase.list)
                {
                    lbTemplates.Items.Add(template.name);
                }
                // Items.Clear left no selection, so setting index 0 raises SelectedIndexChanged
                // and runs updateProperties; with no templates it is called directly to disable
                // the fields.
                if (lbTemplates.Items.Count > 0)
                    lbTemplates.SelectedIndex = 0;
                else
                    updateProperties();
            }
        }

        private void updateProperties()
        {
            piTemplateBase template = current;
            // The handlers are detached so that filling the fields does not count as an edit.
            tbName.TextChanged -= new EventHandler(TbName_TextChanged);
            cbTranslator.SelectedIndexChanged -= new EventHandler(CbTranslator_SelectedIndexChanged);
            cbType.SelectedIndexChanged -= new EventHandler(CbType_SelectedIndexChanged);

            // With no template the fields and the Copy, Remove and Edit items buttons are
            // disabled, but the fields keep the last template's text.
            tbName.Enabled = cbTranslator.Enabled = cbType.Enabled = template != null;
            tsbCopy.Enabled = tsbRemove.Enabled = tsbEditItems.Enabled = template != null;
            if (template != null)
            {
                tbName.Text = template.name;
                string translatorName = template.translatorName;
                cbTranslator.SelectedItem = cbTranslator.Items.Contains(translatorName) ? translatorName : NO_TRANSLATOR;
                cbType.SelectedItem = piTemplateBase.templateTypeToString(template.templateType);
                pbType.Image = template.templateTypeImage();
            }

            tbName.TextChanged += new EventHandler(TbName_TextChanged);
            cbTranslator.SelectedIndexChanged += new EventHandler(CbTranslator_SelectedIndexChanged);
            cbType.SelectedIndexChanged += new EventHandler(CbType_SelectedIndexChanged);
        }

        /// <summary>
        /// The template is added to the list before its name enters the list box, because selecting
        /// the new entry runs updateProperties, whose lookup by name must already find it.
        /// </summary>
        private void addAndSelect(piTemplateBase template)
        {
            piTemplateBase.list.Add(template);
            piTemplateBase.list.save();
            lbTemplates.SelectedIndex = lbTemplates.Items.Add(template.name);
        }

        private void LbTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateProperties();
        }

        private void TsbAdd_Click(object sender, EventArgs e)
        {
            piTemplateBase template = new piTemplateBase();
            // A new template gets the next free id, a generated unique name, type SLIDE and no
            // translator (-1).
            template.id = piTemplateBase.list.getNextID();
            template.name = piTemplateBase.getUniqueName();
            template.templateType = piTemplateBase.TEMPLATE_TYPE.SLIDE;
            template.translatorID = -1;
            addAndSelect(template);
        }

        private void TsbCopy_Click(object sender, EventArgs e)
        {
            if (current != null)
                addAndSelect(current.copy());
        }

        private void TsbRemove_Click(object sender, EventArgs e)
        {
            piTemplateBase template = current;
            if (template != null)
            {
                frmConfirm dlg = new frmConfirm();
                dlg.Text = "Confirm";
                dlg.caption = string.Format("Remove template: {0}", template.name);
                dlg.setButtons(frmConfirm.BUTTONS.YES_NO);

                if (dlg.ShowDialog() == DialogResult.Yes)
                {
                    piTemplateBase.list.Remove(template);
                    // Clears the shared current template if it is the one removed, so it does not
                    // refer to a template that is no longer in the list.
                    if (piTemplateBase.current == template)
                        piTemplateBase.current = null;
                    piTemplateBase.list.save();

                    // Removing by name works because names are kept unique.
                    lbTemplates.Items.Remove(template.name);
                    if (lbTemplates.Items.Count > 0)
                        lbTemplates.SelectedIndex = 0;
                    else
                        updateProperties();
                }
            }
        }

        private void TsbEditItems_Click(object sender, EventArgs e)
        {
            if (current != null)
            {
                // The static field is set before switchEdit, so the template is in place when
                // frmMain changes to the item view.
                piSetupTemplateBaseItemControl.template = current;
                frmMain.current.switchEdit(frmMain.DISPLAY_MODE.EDIT_TEMPLATE_ITEMS);
            }
        }

        private void TbName_TextChanged(object sender, EventArgs e)
        {
            piTemplateBase template = current;
            if (template != null && template.name != tbName.Text)
            {
                // This check runs on every keystroke, so a rename that passes through a taken name
                // warns at that point. The template keeps its old name while the box shows the
                // typed text, and the next keystroke checks again.
                if (piTemplateBase.list.isNameUnique(tbName.Text) == false)
                {
                    frmWarning dlg = new frmWarning();
                    dlg.Text = "Warning";
                    dlg.caption = "Template name already used!";
                    dlg.ShowDialog();
                    return;
                }

                // From here until the list-box text is updated, current cannot find the template,
                // since its lookup uses the old text.
                template.name = tbName.Text;
                // Detached while the entry is renamed, as the lookup by name would fail mid-edit.
                lbTemplates.SelectedIndexChanged -= new EventHandler(LbTemplates_SelectedIndexChanged);
                lbTemplates.Items[lbTemplates.SelectedIndex] = tbName.Text;
                lbTemplates.SelectedIndexChanged += new EventHandler(LbTemplates_SelectedIndexChanged);
                piTemplateBase.list.save();
            }
        }

        private void CbTranslator_SelectedIndexChanged(object sender, EventArgs e)
        {
            piTemplateBase template = current;
            if (template != null)
            {
                if ((string)cbTranslator.SelectedItem == NO_TRANSLATOR)
                    template.translatorID = -1;
                else
                    template.translatorName = (string)cbTranslator.SelectedItem;
                piTemplateBase.list.save();
            }
        }

        private void CbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            piTemplateBase template = current;
            if (template != null)
            {
                template.templateType = piTemplateBase.templateTypeFromString((string)cbType.SelectedItem);
                pbType.Image = template.templateTypeImage();
                piTemplateBase.list.save();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The handlers attached here are the ones updateProperties detaches and reattaches, so
        /// each stays subscribed once. tsMain is added last, so it is docked first along the top
        /// and lbTemplates fills the left side below it.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(piSetupTemplateBaseControl));
            this.tsMain = new ToolStrip();
            this.tsbAdd = new ToolStripButton();
            this.tsbCopy = new ToolStripButton();
            this.tsbRemove = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsbEditItems = new ToolStripButton();
            this.lbTemplates = new ListBox();
            this.lblName = new Label();
            this.tbName = new TextBox();
            this.lblTranslator = new Label();
            this.cbTranslator = new ComboBox();
            this.lblType = new Label();
            this.cbType = new ComboBox();
            this.pbType = new PictureBox();
            this.tsMain.SuspendLayout();
            ((ISupportInitialize)(this.pbType)).BeginInit();
            this.SuspendLayout();

            this.tsMain.ImageScalingSize = new Size(48, 48);
            this.tsMain.Items.AddRange(new ToolStripItem[] { this.tsbAdd, this.tsbCopy, this.tsbRemove, this.toolStripSeparator1, this.tsbEditItems });
            this.tsMain.Name = "tsMain";

            this.tsbAdd.Image = (Image)resources.GetObject("tsbAdd.Image");
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Text = "Add";
            this.tsbAdd.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbAdd.ToolTipText = "Add template";
            this.tsbAdd.Click += new EventHandler(this.TsbAdd_Click);

            this.tsbCopy.Image = (Image)resources.GetObject("tsbCopy.Image");
            this.tsbCopy.Name = "tsbCopy";
            this.tsbCopy.Text = "Copy";
            this.tsbCopy.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbCopy.ToolTipText = "Copy template";
            this.tsbCopy.Click += new EventHandler(this.TsbCopy_Click);

            this.tsbRemove.Image = (Image)resources.GetObject("tsbRemove.Image");
            this.tsbRemove.Name = "tsbRemove";
            this.tsbRemove.Text = "Remove";
            this.tsbRemove.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbRemove.ToolTipText = "Remove template";
            this.tsbRemove.Click += new EventHandler(this.TsbRemove_Click);

            this.tsbEditItems.Image = (Image)resources.GetObject("tsbEditItems.Image");
            this.tsbEditItems.Name = "tsbEditItems";
            this.tsbEditItems.Text = "Edit items";
            this.tsbEditItems.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbEditItems.ToolTipText = "Edit template items";
            this.tsbEditItems.Click += new EventHandler(this.TsbEditItems_Click);

            this.lbTemplates.Dock = DockStyle.Left;
            this.lbTemplates.Name = "lbTemplates";
            this.lbTemplates.Size = new Size(250, 400);
            this.lbTemplates.SelectedIndexChanged += new EventHandler(this.LbTemplates_SelectedIndexChanged);

            this.lblName.Location = new Point(270, 70);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(100, 27);
            this.lblName.Text = "Name";

            this.tbName.Location = new Point(380, 70);
            this.tbName.Name = "tbName";
            this.tbName.Size = new Size(250, 27);
            this.tbName.TextChanged += new EventHandler(this.TbName_TextChanged);

            this.lblTranslator.Location = new Point(270, 110);
            this.lblTranslator.Name = "lblTranslator";
            this.lblTranslator.Size = new Size(100, 27);
            this.lblTranslator.Text = "Translator";

            this.cbTranslator.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbTranslator.Location = new Point(380, 110);
            this.cbTranslator.Name = "cbTranslator";
            this.cbTranslator.Size = new Size(250, 28);
            this.cbTranslator.SelectedIndexChanged += new EventHandler(this.CbTranslator_SelectedIndexChanged);

            this.lblType.Location = new Point(270, 150);
            this.lblType.Name = "lblType";
            this.lblType.Size = new Size(100, 27);
            this.lblType.Text = "Type";

            this.cbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbType.Location = new Point(380, 150);
            this.cbType.Name = "cbType";
            this.cbType.Size = new Size(250, 28);
            this.cbType.SelectedIndexChanged += new EventHandler(this.CbType_SelectedIndexChanged);

            this.pbType.Location = new Point(640, 140);
            this.pbType.Name = "pbType";
            this.pbType.Size = new Size(48, 48);
            this.pbType.SizeMode = PictureBoxSizeMode.Zoom;

            this.Controls.Add(this.pbType);
            this.Controls.Add(this.cbType);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.cbTranslator);
            this.Controls.Add(this.lblTranslator);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lbTemplates);
            this.Controls.Add(this.tsMain);
            this.Font = new Font("Segoe UI", 11F);
            this.Name = "piSetupTemplateBaseControl";
            this.Size = new Size(800, 500);
            this.VisibleChanged += new EventHandler(this.PiSetupTemplateBaseControl_VisibleChanged);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            ((ISupportInitialize)(this.pbType)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
