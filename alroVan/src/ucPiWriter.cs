/*
 * Builds an entry screen for the current template, counts how many records its auto ranges
 * produce, and on Add writes one record per combination into the local SQLite session table or
 * hands it to cache and device hooks. Screen state lives in static lists shared with other code:
 * piTemplateBase.current, pwItems.list and ucAuto.autoCtls. So updateAutoCtlsList must fill the
 * autos before updateTemplate lays them out, and preSequence copies the from-values before
 * sequence steps them odometer-style. Scanned text is split by the template's translator and
 * sequenced the same way. Entered values and the auto-send flag are written to an XML file, which
 * a timer reloads once after startup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace alroVan
{
    public class ucPiWriter : UserControl
    {
        private ucPiWriter current;
        private ucDataGrid dgSession;

        private bool tabKeyPressed;
        private int scannerInsertion;

        public bool autosDone;


        /// <summary>
        /// Pixel layout constants for the rows built at run time. ITEM_NAME_X derives from
        /// CB_SHOW_X: 5 + 30 = 35. showPropertiesArea then puts a row's label at 35 + 4 + 13 + 3 =
        /// 55, the same x that updateAutos gives each auto's name label.
        /// </summary>
        private const int CB_SHOW_X = 5;

        private const int ITEM_NAME_X = CB_SHOW_X + 30;

        /// <summary>
        /// The Items and Autos groups both start at ITEMS_TOP_MARGIN + 10 = 40 pixels before rows
        /// are added. ITEMS_YINDEX is the row pitch of the Items group. ITEMS_BOTTOM_MARGIN is
        /// added to the template group height and is also the x offset of the properties dialog.
        /// </summary>
        private const int ITEMS_TOP_MARGIN = 30;
        private const int ITEMS_BOTTOM_MARGIN = 27;
        private const int ITEMS_YINDEX = 50;

        private const int CONTROLS_START_X = 200;
        private const int CONTROLS_WIDTH = 210;
        private const int CONTROL_RIGHT_MARGIN = 23;
        /// <summary>
        /// Item labels are 135 - 4 - 13 - 3 = 115 pixels wide and start at x 55, so they end at
        /// 170, just left of the value controls at CONTROL_X 175. Auto name labels use the full
        /// 135.
        /// </summary>
        private const int LABEL_WIDTH = 135;

        private const int CONTROL_X = 175;

        /// <summary>
        /// The Autos group height grows from these values. ay starts at AUTO_TOP_MARGIN + 30 = 60,
        /// adds AUTO_Y_STEP for each auto, and then 25 is taken off. Example: two autos give 60 +
        /// 96 - 25 = 131, so the group is 40 + 131 = 171 pixels tall.
        /// </summary>
        private const int AUTO_TOP_MARGIN = 30;
        private const int AUTO_Y_STEP = 48;

        private IContainer components;
        public ToolStrip toolStrip1;
        private ucFilterToolstrip ucFilterToolstrip1;
        private ToolStripButton tsbAdd;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsbPrint;
        private ToolStripButton tsbAutoPrint;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel toolStripLabel1;
        protected ToolStripComboBox tscbTemplates;
        private ToolStripButton tsbSelectAll;
        private ToolStripButton tsbRemoveSelected;
        private ImageList imageList2;
        private ImageList imageList1;
        private TabControl tabControl1;
        private TabPage tpSession;
        private GroupBox gbTemplate;
        private GroupBox gbAutos;
        private PictureBox pbAutos;
        protected GroupBox gbItems;
        private PictureBox pbItems;
        private GroupBox gbCount;
        private PictureBox pictureBox2;
        private TextBox tbCount;
        private GroupBox gbScanner;
        private PictureBox pictureBox1;
        private TextBox tbScanner;
        private SplitContainer splitContainer1;
        private System.Windows.Forms.Timer tmrLoadUserSettings;

        private string scannerText => GetScannerText();

        /// <summary>
        /// Each byte is turned back into a char, and tab (9) is shown as "&lt;TAB&gt;". The ASCII
        /// encoder turns non-ASCII characters into '?'.
        /// </summary>
        private string GetScannerText()
        {
            string s = "";
            foreach (byte b in ASCIIEncoding.ASCII.GetBytes(_scannerText))
            {
                if (b == 9)
                    s += "<TAB>";
                else
                    s += ((char)b).ToString();
            }
            return s;
        }

        /// <summary>
        /// Hook that updateQuantity calls with every newly computed count, including -1 for an
        /// invalid range. It does nothing here.
        /// </summary>
        public virtual void setRecordCount(int val)
        {
        }

        private string _scannerText = "";

        /// <summary>
        /// Index into ucAuto.autoCtls of the auto that incAutos tries to advance next. -1 means no
        /// position has been set, and incAutos then starts from the last auto.
        /// </summary>
        private int currentAutoPtr = -1;

        private List<ucAuto> incs = new List<ucAuto>();


        /// <summary>
        /// Order matters here. InitializeComponent creates the designer controls, then the scanner
        /// box is swapped and the left panel is fixed. Only after that does init fill the session
        /// tab and lay out the current template, because init reads those designer controls.
        /// </summary>
        public ucPiWriter()
        {
            InitializeComponent();

            // add BarcodeTextBox
            BarcodeTextBox btb = new BarcodeTextBox();
            // The replacement box copies the designer box's location, size and colour, so the
            // layout does not change. Its KeyDown goes to the same Return handler that the
            // designer box used.
            btb.ReadOnly = true;
            btb.Location = tbScanner.Location;
            btb.Size = tbScanner.Size;
            btb.BackColor = tbScanner.BackColor;

            // add scanner event handler
            btb.KeyDown += TbScanner_KeyDown;

            // remove curent component
            gbScanner.Controls.Remove(tbScanner);

            // rename current scanner box
            tbScanner.Name = "tbScanner1";
            // The designer TextBox is renamed first so that Controls["tbScanner"] resolves to this
            // BarcodeTextBox once it is added. Every scanner read and clear elsewhere goes through
            // that name lookup.
            btb.Name = "tbScanner"; 

            // add BarcodeTextBox component;
            gbScanner.Controls.Add(btb);

            // fixed size splitter panel
            this.splitContainer1.SplitterDistance = this.gbTemplate.Width + 5;
            // The left panel width comes from the template group: 410 + 5 = 415 pixels, where the
            // 5 covers Panel1's left padding. Fixing both the splitter and Panel1 keeps that width
            // when the control is resized.
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;

            init();
        }

        /// <summary>
        /// Refills the template combo box from piTemplateBase.list in list order. The clear leaves
        /// no selection, so setting SelectedIndex to 0 raises TscbTemplates_SelectedIndexChanged.
        /// That handler makes the chosen template current and rebuilds the screen. The first
        /// template is used when lastSelectedTemplate gives nothing.
        /// </summary>
        public virtual void loadTemplates()
        {
            tscbTemplates.Items.Clear();
            foreach (piTemplateBase pt in piTemplateBase.list)
            {
                tscbTemplates.Items.Add(pt.name);
            }

            if (tscbTemplates.Items.Count > 0)
            {
                if (lastSelectedTemplate == null)
                    tscbTemplates.SelectedIndex = 0;
                else
                    tscbTemplates.SelectedItem = lastSelectedTemplate;
            }
        }

        /// <summary>
        /// Reads the saved auto-send choice, puts a session grid into the Session tab, loads the
        /// templates and builds the screen. The settings timer is started last, with a one-second
        /// interval. So loadUserSettings runs after the item and auto controls it looks up by name
        /// already exist.
        /// </summary>
        private void init()
        {
            if (piEnvironment.current != null)
                tsbAutoPrint.Checked = piEnvironment.current.autoSendToDevice;

            dgSession = new ucDataGrid(null);
            dgSession.grid = ucDataGrid.GRID_TYPE.QUE_SESSION;

            // The grid sits in a fill-docked panel, and that panel replaces whatever the Session
            // tab page held before.
            Panel pn = new Panel();
            pn.Controls.Clear();
            pn.Controls.Add(dgSession);

            this.tpSession.Controls.Clear();
            this.tpSession.Controls.Add(pn);

            pn.Dock = DockStyle.Fill;
            dgSession.Dock = DockStyle.Fill;

            loadTemplates();

            dgSession.refresh();
            updateAutoCtlsList();
            updateTemplate();

            tmrLoadUserSettings.Interval = 1000;
            tmrLoadUserSettings.Start();
        }

        public bool isCurrentTemplate
        {
            get
            {
                if (piTemplateBase.current != null)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Replaces the shared ucAuto.autoCtls with one new ucAuto for each piAuto of the current
        /// template, in template order. That order matters: incAutos and inc treat the last entry
        /// as the fastest-changing auto. With no current template the list is left empty.
        /// </summary>
        public virtual void updateAutoCtlsList()
        {
            ucAuto.autoCtls.Clear();

            if (piTemplateBase.current != null)
            {
                foreach (piAuto ta in piTemplateBase.current.autos)
                {
                    ucAuto uc = new ucAuto(ta);
                    ucAuto.autoCtls.Add(uc);
                }
            }
        }

        private void _tsbRefresh_Click(object sender, EventArgs e)
        {
            refreshQueues();
        }

        /// <summary>
        /// Only a visible grid is refreshed. UcPiWriter_VisibleChanged refreshes the grid again
        /// each time the control is shown.
        /// </summary>
        public void refreshQueues()
        {
            if (dgSession.Visible)
                dgSession.refresh();
        }

        /// <summary>
        /// Throws if nothing is selected in the combo box, because SelectedItem is then null.
        /// </summary>
        protected void setCurrentTemplate()
        {
            piTemplateBase.current =
                (piTemplateBase)piTemplateBase.list.fromName(tscbTemplates.SelectedItem.ToString());
        }

        protected void showCurrentTemplate()
        {
            if (isCurrentTemplate)
            {
                piTemplateBase pt = piTemplateBase.current;
                if (pt != null)
                {
                    foreach (piTemplateItemBase pti in pt.items)
                    {
                        piItem item = (piItem)piItem.list.fromID(pti.itemID);
                        // Template items are put back to their defaults before the screen is
                        // rebuilt. This relies on every template item id existing in piItem.list.
                        item.value = item.defaultText;
                    }
                }

                // The autos are rebuilt before updateTemplate, because updateTemplate and
                // updateAutos lay out whatever ucAuto.autoCtls holds at that moment.
                updateAutoCtlsList();

                updateTemplate();
            }
        }

        protected virtual void saveNewSelectedTemplate(piTemplateBase pt)
        {
        }

        /// <summary>
        /// The derived hook sees the newly chosen template before it becomes current. After that
        /// the template is made current and the screen is rebuilt. Both lookups treat the combo
        /// box's selected text as a template name.
        /// </summary>
        private void TscbTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            saveNewSelectedTemplate(
                (piTemplateBase)piTemplateBase.list.fromName(tscbTemplates.SelectedItem.ToString()));

            setCurrentTemplate();
            showCurrentTemplate();
        }

        public virtual string currentUserInitials()
        {
            return "";
        }

        /// <summary>
        /// Builds a fresh pwItems list from the current template's items in template order, copying
        /// name, id, control type, show and reset. It returns an empty list when no template is
        /// current. Callers assign the result to pwItems.list, so each call replaces the shared
        /// list with entries built from the template.
        /// </summary>
        private List<pwItems> loadItems()
        {
            List<pwItems> list = new List<pwItems>();

            piTemplateBase pt = piTemplateBase.current;
            if (pt != null)
            {
                foreach (piTemplateItemBase pti in pt.items)
                {
                    pwItems itm;

                    itm = new pwItems(pti.name, pti.id, pti.controlType, pti.show, pti.reset);
                    list.Add(itm);
                }
            }

            return list;
        }

        /// <summary>
        /// The dialog blocks while the control is disabled. Afterwards every listed item's
        /// post-action is copied back into the template: auto items get it on their piAuto, and
        /// other items get reset set true only for RESET. The template list is then saved.
        /// </summary>
        private void editItemProperties(pwItems pwi, object sender)
        {
            if (pwi != null)
            {
                if (piTemplateBase.current != null)
                {
                    this.Enabled = false;

                    piTemplateItemBase t = (piTemplateItemBase)piTemplateBase.current.items.fromName(pwi.name);

                    frmEditItemProperties f = new frmEditItemProperties(pwi);
                    // The dialog opens 27 pixels right of and 80 pixels above the clicked button's
                    // top-left corner, in screen coordinates.
                    Point p = ((Button)sender).PointToScreen(new Point(ITEMS_BOTTOM_MARGIN, -80));
                    f.Location = p;
                    f.ShowDialog();

                    //update show in template
                    t.show = f.item.Visible;

                    // Every entry of pwItems.list is written back, not only pwi, so a post-action
                    // changed through the dialog reaches the template along with all the others.
                    // Auto names are looked up among the template's autos, and all other names
                    // among its items.
                    foreach (pwItems pw in pwItems.list)
                    {
                        if (pw.controlType == piTemplateItemBase.CONTROL_TYPE.AUTO)
                        {
                            piAuto a = piTemplateBase.current.autos.fromName(pw.name);
                            if (a != null)
                            {
                                a.postAction = pw.postAction;
                            }
                        }
                        else
                        {
                            t = (piTemplateItemBase)piTemplateBase.current.items.fromName(pw.name);
                            t.reset = false;
                            if (pw.postAction == piAuto.AUTO_POST_ACTION.RESET)
                                t.reset = true;
                        }
                    }

                    piTemplateBase.list.save();

                    this.Enabled = true;
                }
            }
        }

        private void editItemProperties(object sender, EventArgs e)
        {
            // The properties buttons are named "btn" plus the item name, as set in
            // showPropertiesArea.
            string name = ((Button)sender).Name.Replace("btn", "");

            // The dialog opens once for each entry whose name matches, so a duplicate name would
            // open it once per match.
            foreach (pwItems pi in pwItems.list)
            {
                if (pi.name == name)
                {
                    editItemProperties(pi, sender);
                }
            }
        }

        /// <summary>
        /// Adds the show checkbox, the properties button and, optionally, a bold name label at row
        /// y. The checkbox is named exactly after the item, which Cb_Click and createLabel rely on.
        /// </summary>
        public void showPropertiesArea(pwItems pwi, Button b, int y, bool showLabel = true)
        {
            int width;
            int id_tx = 3;

            CheckBox cb = new CheckBox();
            cb.Name = pwi.name;
            cb.Checked = pwi.Visible;
            // b must already have a parent, because the checkbox goes into the same container as
            // the button. For item rows that container is gbItems, and for auto rows it is the
            // ucAuto itself.
            b.Parent.Controls.Add(cb);
            width = 13;
            cb.Location = new Point(id_tx, y + 2);
            cb.Width = width;

            ToolTip toolTip1 = new ToolTip();

            string tmp = string.Format("Show/Hide {0} on template", pwi.name);
            toolTip1.SetToolTip(cb, tmp);

            cb.Click += Cb_Click;

            b.Name = "btn" + pwi.name;
            b.Image = global::alroVan.Properties.Resources.properties;
            // With a checkbox width of 13 and a left inset of 3, the button lands at x 5 + 13 + 3
            // - 2 = 19, and four pixels above the row's y.
            b.Location = new Point(CB_SHOW_X + width + id_tx - 2, y - 4);
            b.Size = new Size(36, 36);

            ToolTip t = new ToolTip();

            tmp = string.Format("Edit {0} properties", pwi.name);
            t.SetToolTip(b, tmp);

            b.Click += editItemProperties;

            if (showLabel)
            {
                Label l = new Label();
                // The label always goes into gbItems, whatever the button's parent is. updateAutos
                // passes showLabel as false, so auto rows get no label here.
                gbItems.Controls.Add(l);
                l.Name = "lbl" + pwi.name;
                l.Location = new Point(ITEM_NAME_X + 4 + width + id_tx, y + 4);

                l.Font = new Font(this.gbTemplate.Font, FontStyle.Bold);
                l.ForeColor = SystemColors.ControlText;

                l.Size = new Size((LABEL_WIDTH - 4 - width - id_tx), l.Size.Height);
                l.Text = pwi.name;
            }
        }

        /// <summary>
        /// Applies a show/hide click to the template item named by the checkbox and to the matching
        /// pwItems entry, then saves the template list. Auto rows use this handler too, because
        /// updateAutos gives them checkboxes through showPropertiesArea.
        /// </summary>
        private void Cb_Click(object sender, EventArgs e)
        {
            if (piTemplateBase.current != null)
            {
                CheckBox cb = (CheckBox)sender;
                piTemplateItemBase t = (piTemplateItemBase)piTemplateBase.current.items.fromName(cb.Name);
                if (t != null)
                {
                    t.show = cb.Checked;

                    foreach (pwItems pw in pwItems.list)
                    {
                        if (pw.name == cb.Name)
                        {
                            pw.Visible = cb.Checked;
                            // Hiding an auto sets its from, to and current values back to the item
                            // default, so that a hidden auto does not multiply the record count.
                            if (!cb.Checked)
                            {
                                foreach (ucAuto uc in ucAuto.autoCtls)
                                {
                                    if (uc.itemID == pw.itemID)
                                    {
                                        piItem item = (piItem)piItem.list.fromID(uc.itemID);
                                        if (item == null)
                                            break;
                                        uc.fromValue = item.defaultText;
                                        uc.toValue = item.defaultText;
                                        uc.value = item.defaultText;
                                        break;
                                    }
                                }
                            }
                            // Only the first pwItems entry with that name is updated.
                            break;
                        }
                    }
                    // The template list is saved whenever the template item was found, even if no
                    // pwItems entry matched.
                    piTemplateBase.list.save();
                }
            }
        }

        /// <summary>
        /// Rebuilds the Items and Autos groups for the current template and resizes the groups to
        /// fit. Item values with reset set go back to their default before the new controls read
        /// them.
        /// </summary>
        private void updateTemplate()
        {
            piTemplateBase pt = piTemplateBase.current;

            if (pt != null)
            {
                gbTemplate.Text = pt.name;
                // The group heights are set back to their base values first, because the sizes
                // computed below are added onto them.
                gbTemplate.Height = 170;
                gbItems.Height = ITEMS_TOP_MARGIN + 10;
                gbAutos.Height = ITEMS_TOP_MARGIN + 10;

                // empty columns
                gbItems.Controls.Clear();
                gbAutos.Controls.Clear();

                gbAutos.Visible = false; // hide the auto controls;

                // Controls.Clear also removed the designer picture box, so it is put back, and the
                // first row starts 5 pixels below it. With the designer values that is 13 + 48 + 5
                // = 66.
                gbItems.Controls.Add(pbItems);
                Point p;
                int y;
                p = pbItems.Location;
                y = p.Y;
                Size s = pbItems.Size;
                y += s.Height + 5;

                // clear old items values
                foreach (pwItems pwi in pwItems.list)
                {
                    piItem item = (piItem)piItem.list.fromID(pwi.itemID);
                    if (item != null)
                    {
                        piTemplateItemBase pti = (piTemplateItemBase)pt.items.fromID(pwi.itemID);
                        if (pti != null)
                        {
                            if (pti.reset)
                                item.value = item.defaultText;
                        }
                    }
                }

                int ay = AUTO_TOP_MARGIN + 30; // initial auto section y start position
                // pwItems.list is rebuilt here from the template. The reset loop above still uses
                // the previous template's list.
                pwItems.list = loadItems();
                // There are two passes over the same list. NORMAL items come first as disabled
                // display rows, and the second pass adds USER items as editable rows. So all
                // read-only rows sit above the editable ones, whatever the template order. Items
                // that are not in piItem.list get no row.
                foreach (pwItems pwi in pwItems.list)
                {
                    piItem item = (piItem) piItem.list.fromID(pwi.itemID);
                    if (item != null)
                    {
                        if (pwi.controlType == piTemplateItemBase.CONTROL_TYPE.NORMAL)
                        {
                            Button bProperties = new Button();
                            gbItems.Controls.Add(bProperties);

                            showPropertiesArea(pwi, bProperties, y, true);

                            // A NORMAL item shows its stored value in a disabled grey box with no
                            // change handler, so its value is not edited from this screen.
                            TextBox tb = new TextBox();
                            gbItems.Controls.Add(tb);
                            tb.Location = new Point(CONTROL_X, y);
                            tb.Name = "tb" + pwi.name;
                            tb.Size = new Size(CONTROLS_WIDTH, y);
                            tb.BackColor = Color.LightGray;
                            tb.Font = this.gbTemplate.Font;
                            tb.Enabled = false;
                            tb.Text = item.value;
                            tb.BorderStyle = BorderStyle.FixedSingle;

                            // Item 100 shows the current user's initials and item 108 shows the
                            // template id. These read-only boxes are disabled and ignore the
                            // stored value.
                            if (item.id == piItem.ITEM_USERINITIALS_ID)
                                tb.Text = currentUserInitials();

                            if (item.id == piItem.ITEM_TEMPLATE_ID_ID)
                                tb.Text = piTemplateBase.current.id.ToString();

                            y += ITEMS_YINDEX;
                        }
                    }
                }

                // The second pass continues from the y the first pass left. It lays out the
                // editable USER rows, while AUTO items only add to the Autos group height.
                foreach (pwItems pwi in pwItems.list)
                {
                    piItem item = (piItem)piItem.list.fromID(pwi.itemID);
                    if (item != null)
                    {
                        switch (pwi.controlType)
                        {
                            case piTemplateItemBase.CONTROL_TYPE.USER:
                                Button bProperties = new Button();
                                gbItems.Controls.Add(bProperties);
                                showPropertiesArea(pwi, bProperties, y, true);

                                switch (item.dataType)
                                {
                                    case piDatatype.DATA_TYPE.NUMERIC:
                                    case piDatatype.DATA_TYPE.TEXT:
                                        // Numeric and text items share a plain text box. It starts
                                        // at the item default rather than the stored value, and
                                        // textItem_TextChanged copies each edit back into the
                                        // piItem.
                                        TextBox txb = new TextBox();
                                        gbItems.Controls.Add(txb);
                                        txb.Location = new Point(CONTROL_X, y);
                                        txb.Name = "tb" + pwi.name;
                                        txb.Size = new Size(CONTROLS_WIDTH, y);
                                        txb.BackColor = SystemColors.Info;
                                        txb.Font = this.gbTemplate.Font;
                                        txb.Text = item.defaultText;
                                        txb.TextChanged += new EventHandler(textItem_TextChanged);
                                        break;
                                    case piDatatype.DATA_TYPE.LIST:
                                        ComboBox lbItems = new ComboBox();
                                        gbItems.Controls.Add(lbItems);
                                        lbItems.Location = new Point(CONTROL_X, y);
                                        lbItems.Name = "cb" + pwi.name;
                                        lbItems.Size = new Size(CONTROLS_WIDTH, y);
                                        lbItems.Width = CONTROLS_WIDTH;
                                        lbItems.BackColor = SystemColors.Info;
                                        lbItems.Font = this.gbTemplate.Font;

                                        // A RESET post-action puts the list back to its default
                                        // each time the screen is rebuilt.
                                        if (pwi.postAction == piAuto.AUTO_POST_ACTION.RESET)
                                            item.value = item.defaultText;

                                        foreach (string s1 in item.listItems)
                                        {
                                            // Items.Add returns the new entry's index, and that
                                            // entry is selected when it equals the item's current
                                            // value.
                                            int ptr = lbItems.Items.Add(s1);
                                            if (s1 == item.value)
                                                lbItems.SelectedIndex = ptr;
                                        }

                                        lbItems.SelectedItem = item.value;
                                        // The change handler is attached only after the initial
                                        // selection is made, so building the screen does not write
                                        // item values or save the settings file.
                                        lbItems.SelectedIndexChanged += new EventHandler(listItem_SelectedIndexChanged);
                                        break;
                                }
                                y += ITEMS_YINDEX;
                                break;
                            case piTemplateItemBase.CONTROL_TYPE.AUTO:
                                // Autos are laid out by updateAutos. Here they only add height to
                                // the Autos group.
                                ay += AUTO_Y_STEP;
                                break;
                        }
                    }
                }

                // Autos are laid out after both passes. updateAutos also makes the Autos group
                // visible again, so its height is counted in the sizes below.
                updateAutos();

                // y already includes one row step past the last row, so that step is taken off
                // again.
                gbItems.Height += y - ITEMS_YINDEX;
                gbAutos.Height += ay - 15 - 10;

                // The template group stacks the scanner and count groups (60 pixels each in the
                // designer), the Items group and a 27-pixel margin. Example: three rows leave y at
                // 66 + 150 = 216, so gbItems is 40 + 166 = 206. The template group is then 60 +
                // 206 + 60 + 27 = 353, before the Autos height is added.
                gbTemplate.Height = gbCount.Height + gbItems.Height + gbScanner.Height + ITEMS_BOTTOM_MARGIN;
                if (gbAutos.Visible)
                    gbTemplate.Height += gbAutos.Height;

                // The count is recomputed last, because updateAutos has just set every from- and
                // to-value back to its item default.
                updateQuantity();
            }
        }

        /// <summary>
        /// Controls are added in reverse order because DockStyle.Top stacks each newly added
        /// control above the earlier ones. The picture box is added last so that it sits at the
        /// top.
        /// </summary>
        private void updateAutos()
        {
            // fill autos
            gbAutos.Controls.Clear();
            gbAutos.Visible = true;
            for (int ptr = ucAuto.autoCtls.Count - 1; ptr >= 0; ptr--)
            {
                ucAuto uca = ucAuto.autoCtls[ptr];

                gbAutos.Controls.Add(uca);
                uca.Dock = DockStyle.Top;

                // Each auto needs a pwItems entry with the same item id. updateTemplate has just
                // rebuilt pwItems.list from the template, and that list holds the auto items too.
                pwItems pwi = pwItems.fromID(uca.itemID);

                int y = 10;
                // The auto's name label sits at x 55, the same as item labels, and it takes the
                // full label width.
                uca.itemName.Location = new Point(55, y - 6);
                uca.itemName.Size = new Size(LABEL_WIDTH, uca.itemName.Size.Height);

                // The show box and properties button of the last layout are dropped before new ones are added.
                uca.Controls[pwi.name]?.Dispose();
                uca.Controls["btn" + pwi.name]?.Dispose();
                Button b = new Button();
                uca.Controls.Add(b);
                showPropertiesArea(pwi, b, y, false);

                piItem autoItem = (piItem)piItem.list.fromID(uca.itemID);
                // From and to start at the item default. loadUserSettings may later overwrite them
                // from the saved file.
                uca.fromValue = autoItem.defaultText;
                uca.toValue = autoItem.defaultText;
                // The same autos are laid out again on every rebuild, so each handler is attached once.
                uca.OnFromChange -= Uca_OnFromChange;
                uca.OnFromChange += Uca_OnFromChange;
                uca.OnToChange -= Uca_OnToChange;
                uca.OnToChange += Uca_OnToChange;
            }
            gbAutos.Controls.Add(pbAutos);
            pbAutos.Dock = DockStyle.Top;
        }

        private void textItem_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = (TextBox) sender;
            // The control's name is "tb" or "cb" plus the item name, so dropping the first two
            // characters gives back the item name.
            string name = tb.Name.Substring(2);

            piItem item = (piItem) piItem.list.fromName(name);
            if (item != null)
            {
                // The item value changes on every keystroke. The settings file is not written
                // here; saveUserSettings writes these values later, for example after Add.
                item.value = tb.Text;
            }
        }

        private void listItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cbl = (ComboBox) sender;
            string name = cbl.Name.Substring(2);

            piItem item = (piItem) piItem.list.fromName(name);
            if (item != null)
            {
                // A list choice is stored in the item and written to the settings file at once.
                item.value = cbl.SelectedItem.ToString();
                saveUserSettings();
            }
        }

        /// <summary>
        /// The record count is the product of the auto ranges. A quantity of 0 or 1 does not change
        /// the product, and any -1 makes the whole count -1, which is shown in red. Example: autos
        /// of 3 and 4 give 12, and no autos give 1. When any from- or to-value is empty, the count
        /// is left as it was.
        /// </summary>
        public void updateQuantity()
        {
            bool error = false;
            // A blank from- or to-value leaves both the count box and the record count hook
            // untouched. This differs from a -1 quantity, which is shown as an error.
            foreach (ucAuto uca in ucAuto.autoCtls)
            {
                if (uca.fromValue == "")
                {
                    error = true;
                    break;
                }

                if (uca.toValue == "")
                {
                    error = true;
                    break;
                }
            }

            if (!error)
            {
                List<int> max = new List<int>();

                foreach (ucAuto uca in ucAuto.autoCtls)
                {
                    // quantity is read from each ucAuto. -1 is treated as its error marker, and
                    // values of 0 or 1 leave the product unchanged.
                    max.Add(uca.quantity);
                }

                int x = -1;

                //any errors?
                if (!max.Contains(-1))
                {
                    x = 1;
                    foreach (int v in max)
                    {
                        if (v > 1)
                            x *= v;
                    }
                }

                if (x == -1)
                    tbCount.BackColor = Color.Red;
                else
                    tbCount.BackColor = Color.LightYellow;

                tbCount.Text = x.ToString();
                // The hook receives the same value the count box shows.
                setRecordCount(x);
            }
        }


        /// <summary>
        /// Changing the from-value also moves the auto's current value and its to-value to match,
        /// which collapses the range to one value until the to-value is edited.
        /// </summary>
        private void Uca_OnFromChange(object sender, EventArgs e)
        {
            // The sender is the from text box inside a ucAuto, so its parent is the auto whose
            // range changed.
            ucAuto uca = (ucAuto)((TextBox)sender).Parent;

            uca.value = uca.fromValue;
            uca.toValue = uca.value;

            updateQuantity();
            saveUserSettings();
        }

        /// <summary>
        /// Editing only the to-value keeps the from and current values as they are; the count is
        /// recomputed and the settings saved.
        /// </summary>
        private void Uca_OnToChange(object sender, EventArgs e)
        {
            updateQuantity();
            saveUserSettings();
        }

        /// <summary>
        /// Returns no device name here, so createLabel writes an empty device name.
        /// </summary>
        public virtual string currentDeviceName()
        {
            return "";
        }

        /// <summary>
        /// Returning false sends every item in createLabel down the not-on-template branch.
        /// </summary>
        protected virtual bool templateContainsItem(int id)
        {
            return false;
        }

        /// <summary>
        /// Returns -1 here, and createLabel writes that as the template id text.
        /// </summary>
        public virtual int getTemplateID()
        {
            return -1;
        }

        public virtual int getTranslatorID()
        {
            // Returns -1 when no template is current. Otherwise the translator is found by the
            // name stored on the template. handleScannerInput uses the same id to pick the parser.
            int t = -1;
            piTemplateBase pt = piTemplateBase.current;
            if (pt != null)
                t = piTranslator.list.idFromName(pt.translatorName);
            return t;
        }

        /// <summary>
        /// Number of milliseconds that createLabel sleeps before taking its timestamp. 0 means no
        /// pause.
        /// </summary>
        public virtual int getFileGranulation()
        {
            return 0;
        }

        /// <summary>
        /// Builds one record holding a value for every known piItem and stores it in the piSession
        /// table. Items that are on the template take the current value. Items that are not on the
        /// template take fixed values, generated values or their default. Item 112 gets a new Guid
        /// per record, and TsbRemoveSelected deletes rows by that column.
        /// </summary>
        public void createLabel()
        {
            // createSessionTable is called before every record, not once per run.
            pidbLite.current.createSessionTable();
            piDataBubble db = new piDataBubble();

            // Each record gets one entry for every item in piItem.list, so every record carries
            // the same set of ids, whatever the template shows.
            foreach (piItem item in piItem.list)
            {
                piDataBubbleItem dbi = null;
                if (templateContainsItem(item.id))
                {
                    switch (item.id)
                    {
                        case piItem.ITEM_TRANSLATOR_ID_ID:
                            {
                                //translator id
                                int translatorID = getTranslatorID();
                                string s = translatorID.ToString();
                                dbi = new piDataBubbleItem(item.id, s);
                                break;
                            }
                        case piItem.ITEM_TEMPLATE_ID_ID:
                            {
                                //template id
                                int templateID = getTemplateID();
                                string s = templateID.ToString();
                                dbi = new piDataBubbleItem(item.id, s);
                                break;
                            }
                        default:
                            dbi = new piDataBubbleItem(item.id, item.value);
                            break;
                    }
                }
                else
                {
                    switch (item.id)
                    {
                        case piItem.ITEM_PROCESS_ID_ID:
                            {
                                // Process, status and origin get fixed strings. The user id falls
                                // back to "0" when piUser.current is null.
                                string s = "4";
                                dbi = new piDataBubbleItem(item.id, s);
                            }
                            break;
                        case piItem.ITEM_USER_ID_ID:
                            {
                                string s = "0";
                                if (piUser.current != null)
                                    s = piUser.current.id.ToString();
                                dbi = new piDataBubbleItem(item.id, s);
                            }
                            break;
                        case piItem.ITEM_TEMPLATE_ID_ID:
                            {
                                //template id
                                int templateID = getTemplateID();
                                string s = templateID.ToString();
                                dbi = new piDataBubbleItem(item.id, s);
                                break;
                            }
                        case piItem.ITEM_TRANSLATOR_ID_ID:
                            {
                                //translator id
                                int translatorID = getTranslatorID();
                                string s = translatorID.ToString();
                                dbi = new piDataBubbleItem(item.id, s);
                                break;
                            }
                        case piItem.ITEM_STATUS_ID_ID:
                            {
                                int prior = 3;
                                dbi = new piDataBubbleItem(item.id, prior.ToString());
                                break;
                            }
                        case piItem.ITEM_ORIGIN_ID_ID:
                            {
                                string s = "2";
                                dbi = new piDataBubbleItem(item.id, s);
                                break;
                            }
                        case piItem.ITEM_TRANSACTION_ID_ID:
                            {
                                string s = Guid.NewGuid().ToString();
                                dbi = new piDataBubbleItem(item.id, s);
                                break;
                            }
                        case piItem.ITEM_DEVICE_NAME_ID:
                            {
                                string s = currentDeviceName();
                                dbi = new piDataBubbleItem(item.id, s);
                                break;
                            }
                        default:
                            dbi = new piDataBubbleItem(item.id, item.defaultText);
                            break;
                    }
                }
                // Every branch assigns dbi, so no null entry is added to the record.
                db.items.Add(dbi);
            }

            // Item 106 is always rewritten with the current Unix time in milliseconds. Any value
            // collected above is removed first, so the record holds only one 106 entry.
            piDataBubbleItem dbi1 = db.getItem(piItem.ITEM_DATETIME_ID);
            if (dbi1 != null)
                db.items.Remove(dbi1);


            // needed so both foreach loops do not return the same time value.
            Thread.Sleep(getFileGranulation());
            // The local time is wrapped in a DateTimeOffset that carries the machine's offset, so
            // ToUnixTimeMilliseconds yields the usual UTC-based epoch count.
            DateTimeOffset dto = new DateTimeOffset(DateTime.Now);
            string millis = dto.ToUnixTimeMilliseconds().ToString();
            dbi1 = new piDataBubbleItem(piItem.ITEM_DATETIME_ID, millis);
            db.items.Add(dbi1);

            // clear the values of all unchecked items
            List<string> delenda = new List<string>();

            // Item checkboxes are named exactly after their item, so an unchecked box's name is
            // looked up below as an item name, and that record field is blanked.
            foreach (Control ctl in gbItems.Controls)
            {
                if (ctl is CheckBox)
                {
                    if (!((CheckBox)ctl).Checked)
                    {
                        delenda.Add(ctl.Name);
                    }
                }
            }

            foreach (ucAuto uca in ucAuto.autoCtls)
            {
                // Hidden autos are collected the same way, using the ucAuto name.
                if (!pwItems.fromID(uca.itemID).Visible)
                {
                    delenda.Add(uca.RuleName);
                }
            }

            foreach (string s in delenda)
            {
                // verify if it's a piItem or auto
                piItem item_d = (piItem)piItem.list.fromName(s);
                // Names that match no piItem are skipped.
                if (item_d != null)
                {
                    foreach (piDataBubbleItem dbi in db.items)
                    {
                        if (dbi.id == item_d.id)
                        {
                            // The entry is blanked, not removed, so the record still holds every
                            // item id.
                            dbi.value = "";
                            break;
                        }
                    }
                }
            }

            if (tsbAutoPrint.Checked)
            {
                string objectString = "";
                // With auto-send on, the record is flattened to comma-joined values in pwItems
                // order, each value followed by a comma. Item 108 is written as the template name,
                // not its id. Items with no entry in the record are skipped.
                foreach (pwItems pw in pwItems.list)
                {
                    piDataBubbleItem pTmp = db.fromID(pw.itemID);
                    if (pTmp != null) // will skip scanner and count items
                    {
                        // A hidden template id item was blanked and is written blank.
                        if (pw.itemID == piItem.ITEM_TEMPLATE_ID_ID && pTmp.value != "")
                        {
                            int templateID = Convert.ToInt32(pTmp.value);
                            string templateName = piTemplateBase.list.nameFromID(templateID);
                            objectString += templateName;
                        }
                        else
                        {
                            objectString += pTmp.value;
                        }
                        objectString += ",";
                    }
                }

                // try to send to cache first. if not insert into the local DB.
                if (!saveToCache(objectString, db.getItemValString(piItem.ITEM_TRANSACTION_ID_ID)))
                {
                    pidbLite.current.addDB(db, "piSession");
                    sessionGrid.refresh();
                }
                // The device is told about the flattened record whether it was cached or stored
                // locally.
                notifyDeviceOfNewObject(objectString);
            }
            else
            {
                // Without auto-send the record is only stored. addSequence refreshes the grid
                // once, after the whole run.
                pidbLite.current.addDB(db, "piSession");
            }

        }

        /// <summary>
        /// Returns false here, and createLabel treats that as not cached.
        /// </summary>
        public virtual bool saveToCache(string s, string transaction, long dti = 0)
        {
            return false;
        }

        /// <summary>
        /// Does nothing here; createLabel calls it with the flattened record when auto-send is on.
        /// </summary>
        public virtual void notifyDeviceOfNewObject(string s)
        {
        }

        /// <summary>
        /// The pointer is placed on the last auto, or left at -1 when there are none, and the done
        /// flag is cleared before a new run.
        /// </summary>
        public void resetAutosPostInc()
        {
            currentAutoPtr = -1;
            if (ucAuto.autoCtls.Count > 0)
            {
                currentAutoPtr = ucAuto.autoCtls.Count - 1;
                // The stepping state of all autos is reset only when there is at least one auto.
                ucAuto.resetAllPostInc();
            }

            autosDone = false;
        }

        /// <summary>
        /// Odometer-style stepping over ucAuto.autoCtls. The last auto changes fastest and each
        /// earlier auto advances only when everything after it rolls over. It returns true when
        /// inc() reports that no further step is possible. autosDone latches once index 0 can no
        /// longer increment, and from then on calls do nothing until resetAutosPostInc().
        /// </summary>
        public bool incAutos()
        {
            bool allAboveAutosDone = false;
            if (ucAuto.autoCtls.Count > 0)
            {
                if (currentAutoPtr == -1)
                {
                    currentAutoPtr = ucAuto.autoCtls.Count - 1;
                }

                if (!autosDone)
                {
                    if (canInc(currentAutoPtr))
                    {
                        // When the last auto can still advance, inc handles any carry itself and
                        // the method returns at once, so the reset pass below is skipped.
                        allAboveAutosDone = inc(currentAutoPtr);
                        return allAboveAutosDone;
                    }
                    else
                    {
                        // A single auto at the end of its range is done at once.
                        if (currentAutoPtr == 0)
                        {
                            autosDone = true;
                        }

                        // Moves left to the first auto that can still advance and steps it.
                        // Reaching index 0 without finding one latches autosDone.
                        while ((currentAutoPtr) > 0)
                        {
                            currentAutoPtr--;
                            if (canInc(currentAutoPtr))
                            {
                                allAboveAutosDone = inc(currentAutoPtr);
                                break;
                            }

                            if (currentAutoPtr == 0)
                            {
                                autosDone = true;
                            }
                        }
                    }

                    // Every auto after the one that just advanced is reset so that it starts its
                    // range again. This is a do/while, so the last auto is reset even when
                    // currentAutoPtr already points at it.
                    int ctr = ucAuto.autoCtls.Count - 1;
                    // Example with three autos after index 1 advanced: index 2 is reset, ctr drops
                    // to 1 and the loop stops, so indexes 1 and 0 keep their values.
                    do
                    {
                        ucAuto.autoCtls[ctr].resetRollover();
                        ctr--;
                    } while (ctr > currentAutoPtr);

                    // The pointer always returns to the fastest-changing (last) auto for the next
                    // call.
                    currentAutoPtr = ucAuto.autoCtls.Count - 1;
                }
            }

            return allAboveAutosDone;
        }

        private bool canInc(int i)
        {
            return ucAuto.autoCtls[i].canInc;
        }

        private string fromValue(int i)
        {
            return ucAuto.autoCtls[i].fromValue;
        }

        /// <summary>
        /// Advances the auto at ptr. When that auto rolls over (inc returns true), it is reset and
        /// the carry goes to ptr-1. Example with two autos, 1..2 and A..B: the order is 1A, 1B, 2A,
        /// 2B. A true result comes only when an auto cannot increment without rolling over. The
        /// result is false when the carry runs past index 0 or when there are no autos.
        /// </summary>
        private bool inc(int ptr)
        {
            bool allAboveAutosDone = false;
            if (ucAuto.autoCtls.Count > 0)
            {
                // IncrementAfterPost(false) returns true when this auto rolled over. The carry
                // then moves to the auto before it through the recursive call.
                if (ucAuto.autoCtls[ptr].IncrementAfterPost(false))
                {
                    ucAuto.autoCtls[ptr].resetRollover();
                    if (ptr > 0)
                    {
                        ptr--;
                        allAboveAutosDone = inc(ptr);
                    }
                }
                else
                {
                    allAboveAutosDone = true;
                }
            }
            else
            {
                // With no autos, a warning dialog is shown and false is returned.
                frmWarning f = new frmWarning();
                f.caption = "No Autos to Increment!";
                f.Text = "Warning";
                f.ShowDialog();
            }
            return allAboveAutosDone;
        }

        /// <summary>
        /// Adds one label per combination. createLabel runs before the first inc, so the starting
        /// values are included, and the loop stops as soon as inc returns false.
        /// </summary>
        public void subSequence(int ptr)
        {
            do
            {
                createLabel();
            } while (inc(ptr));
        }

        /// <summary>
        /// Copies each auto's current from-value into its piAuto start value before sequencing
        /// begins, so the run starts from what is on screen.
        /// </summary>
        void preSequence()
        {
            foreach (ucAuto ca in ucAuto.autoCtls)
            {
                if (ca.auto != null)
                {
                    ca.auto.startValue = ca.fromValue;
                }
            }
        }

        public virtual void sequence()
        {
            if (ucAuto.autoCtls.Count > 0)
            {
                // Stepping starts at the last auto, so it changes fastest, and each earlier auto
                // advances only on a carry.
                subSequence(ucAuto.autoCtls.Count - 1);
            }
            else // if no autos print what's been entered
            {
                createLabel();
            }
        }

        void addSequence()
        {
            sequence();
            // The session grid is refreshed once, after all records of the run have been added.
            dgSession.refresh();
            tbScanner.Text = "";
        }

        private void TsbAdd_Click(object sender, EventArgs e)
        {
            // "-1" is the marker updateQuantity writes for an invalid range, so adding is refused.
            if (tbCount.Text == "-1")
            {
                MessageBox.Show("Illegal quantity!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The scanner box is looked up by name because the constructor swaps the designer
            // TextBox for a BarcodeTextBox named "tbScanner". The tbScanner field still points at
            // the removed, renamed control, so reading tbScanner.Text here would never see scanned
            // input.
            if (gbScanner.Controls["tbScanner"].Text.TrimEnd(Environment.NewLine.ToCharArray()) != "")
            {
                // Text waiting in the scanner box takes priority over the manual entries. That
                // path parses the scan into item values and adds the records itself.
                handleScannerInput();
            }
            else
            {
                // These calls write each auto's start, from and to values to the console around
                // the sequencing steps.
                displayAutos("before pre-sequence");

                preSequence();

                displayAutos("before add-sequence");
                addSequence();
                displayAutos("after add-sequence");
            }

            // The settings file is written after either path, so the on-screen text values are
            // saved whenever records are added.
            saveUserSettings();
        }

        /// <summary>
        /// Writes the comment and one line of values for each auto to the console. Nothing is
        /// written when there are no autos.
        /// </summary>
        public void displayAutos(string comment)
        {
            foreach (ucAuto uc in ucAuto.autoCtls)
            {
                Console.WriteLine(comment);
                Console.WriteLine("startValue from to ");
                Console.WriteLine($"{uc.startValue}  {uc.fromValue}  {uc.toValue}");
                Console.WriteLine("\n");
            }

        }

        /// <summary>
        /// Runs each time visibility changes, and acts only when the control becomes visible. It
        /// refills the combo box so that templates added or removed meanwhile are picked up, then
        /// settles piTemplateBase.current.
        /// </summary>
        private void UcPiWriter_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                tscbTemplates.Items.Clear();
                if (piTemplateBase.list.Count > 0)
                {
                    foreach (piTemplateBase pt in piTemplateBase.list)
                    {
                        tscbTemplates.Items.Add(pt.name);
                    }

                    // The handler is detached while the combo box is refilled and the selection is
                    // restored. Otherwise each SelectedIndex change would save the template choice
                    // and rebuild the screen again.
                    tscbTemplates.SelectedIndexChanged -= TscbTemplates_SelectedIndexChanged;

                    if (piTemplateBase.current != null)
                    {
                        // A current template that is no longer in the list is dropped. The
                        // fallback order is the last selected template, then the first template in
                        // the list.
                        if (!tscbTemplates.Items.Contains(piTemplateBase.current.name))
                            piTemplateBase.current = null;
                    }

                    if (piTemplateBase.current == null)
                    {
                        piTemplateBase.current = lastSelectedTemplate;

                        if (piTemplateBase.current != null)
                        {
                            if (!tscbTemplates.Items.Contains(piTemplateBase.current.name))
                                piTemplateBase.current = (piTemplateBase)piTemplateBase.list[0];
                        }
                        else
                        {
                            piTemplateBase.current =
                                (piTemplateBase)piTemplateBase.list.fromName(tscbTemplates.Items[0].ToString());
                            tscbTemplates.SelectedIndex = 0;
                        }
                    }
                    // This relies on the combo box items and piTemplateBase.list having the same
                    // order, because both are filled from the same enumeration.
                    tscbTemplates.SelectedIndex = piTemplateBase.list.IndexOf(piTemplateBase.current);

                    tscbTemplates.SelectedIndexChanged += TscbTemplates_SelectedIndexChanged;
                }

                // The screen is rebuilt here even if the selection did not change, because the
                // handler was detached while the selection was set.
                showCurrentTemplate();

                // The session grid is refreshed on every show, so rows added elsewhere appear.
                dgSession.refresh();
            }
        }

        private void TsbRemoveSelected_Click(object sender, EventArgs e)
        {
            List<string> tlist = dgSession.getAllSelectedTransactions();
            string query = "";
            try
            {
                // Deletions share pidbLite's lock so they cannot interleave with other database
                // work. Each selected transaction is removed by the Guid stored in item 112.
                lock (pidbLite.current.lockDB)
                {
                    using (SQLiteConnection cn = new SQLiteConnection(pidbLite.connectString))
                    {
                        // One connection serves every delete. Because the catch sits outside the
                        // loop, a failure stops the deletes that remain.
                        cn.Open();
                        foreach (string s in tlist)
                        {
                            // The column is "pi" followed by the item id, for example pi112 for
                            // the transaction item. The Guid itself is bound as a parameter.
                            query = string.Format("DELETE FROM {0} WHERE pi{1}=@transaction",
                                "piSession", piItem.ITEM_TRANSACTION_ID_ID);
                            using (SQLiteCommand cmd = new SQLiteCommand(query, cn))
                            {
                                cmd.Parameters.AddWithValue("@transaction", s);
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is logged together with the last query text and does not stop the grid
                // from refreshing.
                piLog.add($"query: {ex.Message} [{query}]");
            }

            dgSession.refresh();
        }

        public virtual bool deviceOK => false;

        public virtual bool userOK => false;

        public virtual void print()
        {
        }

        public ucDataGrid sessionGrid => dgSession;

        private void TsbPrint_Click(object sender, EventArgs e)
        {
            print();
        }

        private void TsbAllOrSel_Click(object sender, EventArgs e)
        {
        }

        private void TsbSelectAll_Click(object sender, EventArgs e)
        {
            dgSession.selectAll();
        }

        private void TsbOrder_Click(object sender, EventArgs e)
        {
            switch (ucAuto.autoCtls.Count)
            {
                case 0:
                    new frmWarning()
                    {
                        Text = "Warning",
                        caption = "No Auto's found!"
                    }.ShowDialog();
                    break;
                case 1:
                    new frmWarning()
                    {
                        Text = "Warning",
                        caption = "Only 1 Auto found!"
                    }.ShowDialog();
                    break;
                default:
                    frmEditAutoOrder f = new frmEditAutoOrder();
                    f.ShowDialog();
                    break;
            }
        }

        private void TsbAutoPrint_Click(object sender, EventArgs e)
        {
            if (piEnvironment.current != null)
            {
                // CheckOnClick has already toggled the button when Click fires, so Checked holds
                // the new choice. Nothing is stored when piEnvironment.current is null.
                piEnvironment.current.autoSendToDevice = tsbAutoPrint.Checked;
                piEnvironment.current.Save();
                saveUserSettings();
            }
        }


        /// <summary>
        /// Does nothing here, so the scanned values that handleScannerInput parses are dropped
        /// unless a derived class stores them.
        /// </summary>
        protected virtual void setItemVal(int itemID, string val)
        {
        }

        /// <summary>
        /// The text box is tried first and then the combo box. The result is "" when the item has
        /// neither on screen.
        /// </summary>
        private string getItemOnScreenVal(string name)
        {
            string s = "";
            TextBox tb = (TextBox)gbItems.Controls["tb" + name];

            if (tb != null)
            {
                s = tb.Text;
            }
            else
            {
                ComboBox cb = (ComboBox)gbItems.Controls["cb" + name];
                if (cb != null)
                {
                    s = cb.SelectedItem.ToString();
                }
            }
            return s;
        }

        /// <summary>
        /// Returns false here, so scanned input is always sequenced and queued.
        /// </summary>
        public virtual bool scanToScreen => false;

        /// <summary>
        /// The scan is split by the current template's translator. The parts are assigned in order
        /// to the translator's items, and any extras beyond the part count are left untouched.
        /// Nothing is added when there is no translator or when parsing yields no parts.
        /// </summary>
        private void handleScannerInput()
        {
            // TrimEnd removes any trailing run of the newline characters, for example a scan that
            // ends in a carriage return and line feed.
            string s = gbScanner.Controls["tbScanner"].Text.TrimEnd(Environment.NewLine.ToCharArray());

            piTranslator t = (piTranslator) piTranslator.list.fromID(getTranslatorID());
            if (t != null)
            {
                int ptr = 0;
                List<string> items = t.parse(s);
                if (items.Count > 0)
                {
                    foreach (piTranslatorItem ti in t.items)
                    {
                        if (ptr < items.Count)
                        {
                            setItemVal(ti.assignedItemID, items[ptr]);
                            ptr++;
                        }
                    }

                    // The scanner box is cleared only after a parse that yields parts. With no
                    // translator or no parts, the text stays in the box.
                    gbScanner.Controls["tbScanner"].Text = "";
                    // When scanToScreen is true, the parsed values are only placed on screen and
                    // are not queued.
                    if (!scanToScreen)
                    {
                        preSequence();
                        addSequence();
                        // The screen is rebuilt afterwards, which also sets items marked for reset
                        // back to their defaults.
                        updateTemplate();
                    }
                }
            }
        }

        protected void clearDisplayArea()
        {
            // Hides the whole split area, that is, both the template column and the session tabs.
            splitContainer1.Hide();
        }

        /// <summary>
        /// No remembered template here, so loadTemplates and UcPiWriter_VisibleChanged fall back to
        /// the first template.
        /// </summary>
        protected virtual piTemplateBase lastSelectedTemplate => null;

        private void TbScanner_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return triggers a parse, and an empty box is ignored. Unlike TsbAdd_Click, this
            // test does not trim newlines first.
            if (e.KeyCode == Keys.Return)
            {
                if (gbScanner.Controls["tbScanner"].Text != "")
                    handleScannerInput();
            }
        }

        /// <summary>
        /// The file keeps on-screen item values under id_&lt;itemID&gt;, auto ranges under
        /// from_id_/to_id_&lt;itemID&gt;, and the auto-send flag.
        /// </summary>
        private string userSettingsFilename => piFiles.pathConfig() + "userSettings.xml";
        private void loadUserSettings()
        {
            string fn = userSettingsFilename;
            // A missing file leaves the defaults set by updateTemplate and updateAutos in place.
            if (File.Exists(fn))
            {
                // XmlResolver is set to null so that loading the file never resolves external
                // entities.
                XmlDocument xdoc = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
                xdoc.Load(fn);

                // Loading takes place only while a template is current. Controls that are missing
                // for a stored id are skipped.
                XmlNode xn = xdoc.FirstChild;
                if (xn != null)
                    if (piTemplateBase.current != null)
                    {
                        // pwItems.list is rebuilt from the template before the stored values are
                        // matched to items by id.
                        pwItems.list = loadItems();

                        XmlNode xnItems = xn["itemValues"];

                        foreach (pwItems pwi in pwItems.list)
                        {
                            int id = pwi.itemID;
                            piItem item = (piItem)piItem.list.fromID(id);
                            if (item != null)
                            {
                                string name = pwi.name;
                                string itemID = string.Format("id_{0}", id);
                                XmlNode xnItem = xnItems[itemID];
                                if (xnItem != null)
                                {
                                    switch (item.dataType)
                                    {
                                        case piDatatype.DATA_TYPE.NUMERIC:
                                        case piDatatype.DATA_TYPE.TEXT:
                                            name = "tb" + name;
                                            // Controls are found by the same "tb" and "cb"
                                            // prefixes that updateTemplate uses. Assigning the
                                            // text raises textItem_TextChanged, which copies it
                                            // into the piItem.
                                            TextBox tb = (TextBox)gbItems.Controls[name];
                                            if (tb != null)
                                            {
                                                tb.Text = xnItem.InnerText;
                                            }
                                            break;
                                        case piDatatype.DATA_TYPE.LIST:
                                            name = "cb" + name;
                                            ComboBox cbl = (ComboBox)gbItems.Controls[name];
                                            if (cbl != null)
                                            {
                                                cbl.SelectedItem = xnItem.InnerText;
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        XmlNode xnAuto = xn["autoValues"];
                        foreach (ucAuto uca in ucAuto.autoCtls)
                        {
                            int id = uca.itemID;
                            string cVal = string.Format("from_id_{0}", id);
                            // A file saved under a template without autos has no autoValues.
                            XmlNode xnItem = xnAuto?[cVal];
                            if (xnItem != null)
                            {
                                // Stored ranges replace the defaults that updateAutos set.
                                uca.fromValue = xnItem.InnerText;

                                cVal = string.Format("to_id_{0}", id);
                                xnItem = xnAuto[cVal];
                                // A to_id entry is expected whenever its from_id entry exists,
                                // because saveUserSettings always writes both as a pair.
                                uca.toValue = xnItem.InnerText;
                            }
                        }

                        XmlNode xnSettings = xn["settings"];
                        if (xnSettings != null)
                        {
                            XmlNode n = xnSettings["autoPrint"];
                            if (n != null)
                            {
                                // This compares against bool.ToString(), which is the form
                                // saveUserSettings writes.
                                if (n.InnerText == true.ToString())
                                    tsbAutoPrint.Checked = true;
                                else
                                    tsbAutoPrint.Checked = false;
                            }
                        }
                    }
            }
        }

        /// <summary>
        /// The whole file is replaced on every save. Nothing is written when no template is
        /// current.
        /// </summary>
        private void saveUserSettings()
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.PreserveWhitespace = true;
            // Values is the root element, and loadUserSettings reads it back as the document's
            // first child.
            XmlNode xn = xdoc.CreateElement("Values");
            xdoc.AppendChild(xn);

            if (piTemplateBase.current != null)
            {
                pwItems.list = loadItems();

                XmlNode xnItems = null;

                foreach (pwItems pwi in pwItems.list)
                {
                    piItem item = (piItem)piItem.list.fromID(pwi.itemID);
                    if (item != null)
                    {
                        // itemValues is created only when an item is found, so a template with no
                        // known items writes no itemValues element.
                        if (xnItems == null)
                        {
                            xnItems = xdoc.CreateElement("itemValues");
                            xn.AppendChild(xnItems);
                        }

                        string name = pwi.name;
                        int id = pwi.itemID;
                        string s = "";
                        switch (pwi.controlType)
                        {
                            // Only USER items are written. NORMAL items have no editable control,
                            // and autos are written below as from/to ranges.
                            case piTemplateItemBase.CONTROL_TYPE.USER:
                                switch (item.dataType)
                                {
                                    case piDatatype.DATA_TYPE.NUMERIC:
                                    case piDatatype.DATA_TYPE.TEXT:
                                        name = "tb" + name;
                                        s = ((TextBox)gbItems.Controls[name]).Text;
                                        piBaseXML.addItem(ref xdoc, ref xnItems, string.Format("id_{0}", id), s);
                                        break;
                                    case piDatatype.DATA_TYPE.LIST:
                                        name = "cb" + name;
                                        s = ((ComboBox)gbItems.Controls[name]).SelectedItem.ToString();
                                        piBaseXML.addItem(ref xdoc, ref xnItems, string.Format("id_{0}", id), s);
                                        break;
                                }
                                break;
                            case piTemplateItemBase.CONTROL_TYPE.AUTO:
                                break;
                        }
                    }
                }

                // The variable is reused for the autos element, which is again created only when
                // there is at least one auto.
                xnItems = null;

                foreach (ucAuto uca in ucAuto.autoCtls)
                {
                    if (xnItems == null)
                    {
                        xnItems = xdoc.CreateElement("autoValues");
                        xn.AppendChild(xnItems);
                    }

                    int id = uca.itemID;
                    string cVal = string.Format("from_id_{0}", id);
                    piBaseXML.addItem(ref xdoc, ref xnItems, cVal, uca.fromValue);

                    cVal = string.Format("to_id_{0}", id);
                    piBaseXML.addItem(ref xdoc, ref xnItems, cVal, uca.toValue);
                }

                //save settings
                xnItems = xdoc.CreateElement("settings");
                xn.AppendChild(xnItems);

                // bool.ToString writes True or False, the form that loadUserSettings compares
                // against.
                piBaseXML.addItem(ref xdoc, ref xnItems, "autoPrint", tsbAutoPrint.Checked.ToString());

                string fn = userSettingsFilename;
                xdoc.Save(fn);
            }
        }

        /// <summary>
        /// Settings are loaded once, after the timer interval set in init, and the timer is then
        /// stopped.
        /// </summary>
        private void TmrLoadUserSettings_Tick(object sender, EventArgs e)
        {
            loadUserSettings();
            tmrLoadUserSettings.Stop();
        }

        /// <summary>
        /// components holds the image lists and the timer, so they are disposed together with the
        /// control.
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
        /// Creates and arranges the designer controls. The scanner, count, items and autos groups
        /// are all docked Top inside gbTemplate. They are added in reverse order, so the scanner
        /// group ends up at the top and the autos group at the bottom. The designer tbScanner is
        /// replaced by the constructor after this runs. The timer is created enabled, and init then
        /// sets its interval to 1000 ms and starts it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPiWriter));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tscbTemplates = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAutoPrint = new System.Windows.Forms.ToolStripButton();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.tsbSelectAll = new System.Windows.Forms.ToolStripButton();
            this.tsbRemoveSelected = new System.Windows.Forms.ToolStripButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpSession = new System.Windows.Forms.TabPage();
            this.gbTemplate = new System.Windows.Forms.GroupBox();
            this.gbAutos = new System.Windows.Forms.GroupBox();
            this.pbAutos = new System.Windows.Forms.PictureBox();
            this.gbItems = new System.Windows.Forms.GroupBox();
            this.pbItems = new System.Windows.Forms.PictureBox();
            this.gbCount = new System.Windows.Forms.GroupBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.tbCount = new System.Windows.Forms.TextBox();
            this.gbScanner = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tbScanner = new System.Windows.Forms.TextBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tmrLoadUserSettings = new System.Windows.Forms.Timer(this.components);
            this.toolStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.gbTemplate.SuspendLayout();
            this.gbAutos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAutos)).BeginInit();
            this.gbItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbItems)).BeginInit();
            this.gbCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.gbScanner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolStrip1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tscbTemplates,
            this.toolStripSeparator1,
            this.tsbAdd,
            this.toolStripSeparator3,
            this.tsbAutoPrint,
            this.tsbPrint,
            this.tsbSelectAll,
            this.tsbRemoveSelected});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(1179, 70);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripLabel1.Image")));
            this.toolStripLabel1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(59, 67);
            this.toolStripLabel1.Text = "Template";
            this.toolStripLabel1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tscbTemplates
            // 
            this.tscbTemplates.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.tscbTemplates.Name = "tscbTemplates";
            this.tscbTemplates.Size = new System.Drawing.Size(121, 70);
            this.tscbTemplates.SelectedIndexChanged += new System.EventHandler(this.TscbTemplates_SelectedIndexChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 70);
            // 
            // tsbAdd
            // 
            this.tsbAdd.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsbAdd.Image = global::alroVan.Properties.Resources._01_Add_48px;
            this.tsbAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Size = new System.Drawing.Size(52, 67);
            this.tsbAdd.Text = "Add";
            this.tsbAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbAdd.ToolTipText = "Add to Session queue";
            this.tsbAdd.Click += new System.EventHandler(this.TsbAdd_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 70);
            // 
            // tsbAutoPrint
            // 
            this.tsbAutoPrint.CheckOnClick = true;
            this.tsbAutoPrint.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsbAutoPrint.Image = ((System.Drawing.Image)(resources.GetObject("tsbAutoPrint.Image")));
            this.tsbAutoPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbAutoPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAutoPrint.Name = "tsbAutoPrint";
            this.tsbAutoPrint.Size = new System.Drawing.Size(63, 67);
            this.tsbAutoPrint.Text = "Auto Add";
            this.tsbAutoPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbAutoPrint.ToolTipText = "Auto Add toggle";
            this.tsbAutoPrint.Click += new System.EventHandler(this.TsbAutoPrint_Click);
            // 
            // tsbPrint
            // 
            this.tsbPrint.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsbPrint.Image = ((System.Drawing.Image)(resources.GetObject("tsbPrint.Image")));
            this.tsbPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new System.Drawing.Size(66, 67);
            this.tsbPrint.Text = "To Printer";
            this.tsbPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbPrint.ToolTipText = "To Print queue";
            this.tsbPrint.Click += new System.EventHandler(this.TsbPrint_Click);
            // 
            // tsbSelectAll
            // 
            this.tsbSelectAll.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsbSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("tsbSelectAll.Image")));
            this.tsbSelectAll.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbSelectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSelectAll.Name = "tsbSelectAll";
            this.tsbSelectAll.Size = new System.Drawing.Size(63, 67);
            this.tsbSelectAll.Text = "Select All";
            this.tsbSelectAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbSelectAll.ToolTipText = "Select all";
            this.tsbSelectAll.Click += new System.EventHandler(this.TsbSelectAll_Click);
            // 
            // tsbRemoveSelected
            // 
            this.tsbRemoveSelected.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsbRemoveSelected.Image = global::alroVan.Properties.Resources._07_Bin_2_48px;
            this.tsbRemoveSelected.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbRemoveSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemoveSelected.Name = "tsbRemoveSelected";
            this.tsbRemoveSelected.Size = new System.Drawing.Size(52, 67);
            this.tsbRemoveSelected.Text = "Delete";
            this.tsbRemoveSelected.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbRemoveSelected.ToolTipText = "Delete selected";
            this.tsbRemoveSelected.Click += new System.EventHandler(this.TsbRemoveSelected_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "11-Session Que@48px.png");
            this.imageList1.Images.SetKeyName(1, "print.png");
            this.imageList1.Images.SetKeyName(2, "Clear-2.png");
            // 
            // imageList2
            // 
            this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpSession);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.tabControl1.ImageList = this.imageList1;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(675, 466);
            this.tabControl1.TabIndex = 2;
            // 
            // tpSession
            // 
            this.tpSession.ImageIndex = 0;
            this.tpSession.Location = new System.Drawing.Point(4, 55);
            this.tpSession.Name = "tpSession";
            this.tpSession.Padding = new System.Windows.Forms.Padding(3);
            this.tpSession.Size = new System.Drawing.Size(667, 407);
            this.tpSession.TabIndex = 0;
            this.tpSession.Text = "Session";
            this.tpSession.UseVisualStyleBackColor = true;
            // 
            // gbTemplate
            // 
            this.gbTemplate.Controls.Add(this.gbAutos);
            this.gbTemplate.Controls.Add(this.gbItems);
            this.gbTemplate.Controls.Add(this.gbCount);
            this.gbTemplate.Controls.Add(this.gbScanner);
            this.gbTemplate.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.gbTemplate.Location = new System.Drawing.Point(5, 0);
            this.gbTemplate.Name = "gbTemplate";
            this.gbTemplate.Size = new System.Drawing.Size(410, 230);
            this.gbTemplate.TabIndex = 0;
            this.gbTemplate.TabStop = false;
            // 
            // gbAutos
            // 
            this.gbAutos.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.gbAutos.Controls.Add(this.pbAutos);
            this.gbAutos.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbAutos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gbAutos.ForeColor = System.Drawing.Color.Gray;
            this.gbAutos.Location = new System.Drawing.Point(3, 183);
            this.gbAutos.Name = "gbAutos";
            this.gbAutos.Size = new System.Drawing.Size(404, 40);
            this.gbAutos.TabIndex = 2;
            this.gbAutos.TabStop = false;
            this.gbAutos.Text = "Autos";
            // 
            // pbAutos
            // 
            this.pbAutos.BackColor = System.Drawing.Color.Transparent;
            this.pbAutos.Image = ((System.Drawing.Image)(resources.GetObject("pbAutos.Image")));
            this.pbAutos.Location = new System.Drawing.Point(3, 10);
            this.pbAutos.Name = "pbAutos";
            this.pbAutos.Size = new System.Drawing.Size(48, 48);
            this.pbAutos.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbAutos.TabIndex = 3;
            this.pbAutos.TabStop = false;
            // 
            // gbItems
            // 
            this.gbItems.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.gbItems.Controls.Add(this.pbItems);
            this.gbItems.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbItems.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gbItems.ForeColor = System.Drawing.Color.Gray;
            this.gbItems.Location = new System.Drawing.Point(3, 143);
            this.gbItems.Name = "gbItems";
            this.gbItems.Padding = new System.Windows.Forms.Padding(3, 3, 23, 3);
            this.gbItems.Size = new System.Drawing.Size(404, 40);
            this.gbItems.TabIndex = 1;
            this.gbItems.TabStop = false;
            this.gbItems.Text = "Items";
            // 
            // pbItems
            // 
            this.pbItems.BackColor = System.Drawing.Color.Transparent;
            this.pbItems.Image = ((System.Drawing.Image)(resources.GetObject("pbItems.Image")));
            this.pbItems.Location = new System.Drawing.Point(3, 13);
            this.pbItems.Name = "pbItems";
            this.pbItems.Size = new System.Drawing.Size(48, 48);
            this.pbItems.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbItems.TabIndex = 2;
            this.pbItems.TabStop = false;
            // 
            // gbCount
            // 
            this.gbCount.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.gbCount.Controls.Add(this.pictureBox2);
            this.gbCount.Controls.Add(this.tbCount);
            this.gbCount.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbCount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gbCount.ForeColor = System.Drawing.Color.Gray;
            this.gbCount.Location = new System.Drawing.Point(3, 83);
            this.gbCount.Name = "gbCount";
            this.gbCount.Size = new System.Drawing.Size(404, 60);
            this.gbCount.TabIndex = 3;
            this.gbCount.TabStop = false;
            this.gbCount.Text = "Count";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(3, 14);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(48, 48);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 2;
            this.pictureBox2.TabStop = false;
            // 
            // tbCount
            // 
            this.tbCount.BackColor = System.Drawing.Color.LightGray;
            this.tbCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCount.Enabled = false;
            this.tbCount.Location = new System.Drawing.Point(327, 20);
            this.tbCount.Name = "tbCount";
            this.tbCount.ReadOnly = true;
            this.tbCount.Size = new System.Drawing.Size(60, 27);
            this.tbCount.TabIndex = 1;
            this.tbCount.Text = "0";
            // 
            // gbScanner
            // 
            this.gbScanner.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.gbScanner.Controls.Add(this.pictureBox1);
            this.gbScanner.Controls.Add(this.tbScanner);
            this.gbScanner.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbScanner.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gbScanner.ForeColor = System.Drawing.Color.DarkGray;
            this.gbScanner.Location = new System.Drawing.Point(3, 23);
            this.gbScanner.Name = "gbScanner";
            this.gbScanner.Size = new System.Drawing.Size(404, 60);
            this.gbScanner.TabIndex = 0;
            this.gbScanner.TabStop = false;
            this.gbScanner.Text = "Scanner input";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(3, 14);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // tbScanner
            // 
            this.tbScanner.BackColor = System.Drawing.SystemColors.Info;
            this.tbScanner.Location = new System.Drawing.Point(57, 24);
            this.tbScanner.Name = "tbScanner";
            this.tbScanner.Size = new System.Drawing.Size(330, 27);
            this.tbScanner.TabIndex = 0;
            this.tbScanner.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TbScanner_KeyDown);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 70);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AutoScroll = true;
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Panel1.Controls.Add(this.gbTemplate);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Size = new System.Drawing.Size(1179, 466);
            this.splitContainer1.SplitterDistance = 500;
            this.splitContainer1.TabIndex = 2;
            // 
            // tmrLoadUserSettings
            // 
            this.tmrLoadUserSettings.Enabled = true;
            this.tmrLoadUserSettings.Tick += new System.EventHandler(this.TmrLoadUserSettings_Tick);
            // 
            // ucPiWriter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.DoubleBuffered = true;
            this.Name = "ucPiWriter";
            this.Size = new System.Drawing.Size(1179, 536);
            this.VisibleChanged += new System.EventHandler(this.UcPiWriter_VisibleChanged);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.gbTemplate.ResumeLayout(false);
            this.gbAutos.ResumeLayout(false);
            this.gbAutos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAutos)).EndInit();
            this.gbItems.ResumeLayout(false);
            this.gbItems.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbItems)).EndInit();
            this.gbCount.ResumeLayout(false);
            this.gbCount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.gbScanner.ResumeLayout(false);
            this.gbScanner.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
