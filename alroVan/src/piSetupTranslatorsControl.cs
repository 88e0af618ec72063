/*
 * Lets the user edit barcode translators and the shared settings they start from. The left list
 * has a fixed "All Translators" row, followed by one row per translator in piTranslator.list.
 * Picking a translator stores it in the static piTranslator.current and shows its name, barcode,
 * object type, ticked delimiters and the assignment items that map barcode fields to items.
 * Picking row 0 clears it and shows the shared assignment order and shared delimiter list from
 * piTranslatorCollection instead. The view is derived from piTranslator.current, while
 * currentDisplayMode remembers what lbAssignments was last filled with, so the list is rebuilt
 * only on a change or when forced; each edit writes into the shared objects and then calls
 * piTranslator.list.save().
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace alroVan
{
    public partial class piSetupTranslatorsControl : UserControl
    {
        private bool tabKeyPressed = false;
        public int barcodeInsertion = 0;

        /// <summary>
        /// SELECTED shows one translator and ALL shows the shared settings. NONE means
        /// lbAssignments holds nothing built for either, so the next updateDisplayMode rebuilds it.
        /// </summary>
        public enum DISPLAY_MODE { SELECTED, ALL, NONE};
        /// <summary>
        /// The mode lbAssignments was last filled for; updateDisplayMode compares it with
        /// displayMode to skip rebuilding when nothing changed.
        /// </summary>
        private DISPLAY_MODE currentDisplayMode;

        /// <summary>
        /// Signature used by updateDisplayMode to repost itself onto the UI thread through
        /// BeginInvoke.
        /// </summary>
        private delegate void delUpdateDisplayMode();

        /// <summary>
        /// Designer geometry captured once in the constructor; showSelectedTranslatorInfo(true)
        /// restores these after the shared layout has moved and resized the boxes.
        /// </summary>
        private System.Drawing.Point assignmentLocation;
        private int assignmentHeight;
        private int delimitersWidth;

        public piSetupTranslatorsControl()
        {
            InitializeComponent();

            // Starting at NONE guarantees that the first updateDisplayMode fills the list,
            // whichever mode applies.
            currentDisplayMode = DISPLAY_MODE.NONE;
            assignmentLocation = gbAssignmentOrder.Location;
            assignmentHeight = gbAssignmentOrder.Height;
            delimitersWidth = gbDelimiters.Width;
        }

        /// <summary>
        /// Seeds the shared defaults when they are empty: every piItem id, in list order, becomes
        /// the assignment order, and three delimiters are added. It runs each time the control
        /// becomes visible; once both collections hold entries it changes nothing.
        /// </summary>
        public static void init()
        {
            bool save = false;

            if (piTranslatorCollection.assignmentOrders.Count == 0)
            {
                foreach(piItem itm in piItem.list)
                {
                    piTranslatorCollection.assignmentOrders.Add(itm.id);
                }
                save = true;
            }

            if (piTranslatorCollection.delimiters.Count == 0)
            {
                piTranslatorCollection.delimiters.Add(new delimiter(","));
                piTranslatorCollection.delimiters.Add(new delimiter("-"));
                piTranslatorCollection.delimiters.Add(new delimiter(";"));
                save = true;
            }

            // Writes only when a default was added, so later calls do not save.
            if (save)
                piTranslator.list.save();
        }

        private System.Windows.Forms.Timer tmrStart = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer tmrDelimiter = new System.Windows.Forms.Timer();

        /// <summary>
        /// Stops the timer first so each start gives a single tick, then refills the delimiter list
        /// for the current mode.
        /// </summary>
        private void TmrDelimiter_Tick(object sender, EventArgs e)
        {
            tmrDelimiter.Stop();

            updateDelimiters();
        }

        /// <summary>
        /// On becoming visible, reseeds defaults, refreshes the assignment list and the translator
        /// rows, then reselects row 0 or the current translator's row. updateTranslators clears the
        /// list and its selection, so the selection must come after it; a changed selection runs
        /// LbTranslator_SelectedIndexChanged, which loads the fields.
        /// </summary>
        private void PiSetupTranslatorsControl_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                piSetupTranslatorsControl.init();

                updateDisplayMode();
                updateTranslators();

                if (current == null)
                {
                    // With no translator current, row 0, the "All Translators" entry, is selected,
                    // which gives the shared view.
                    lbTranslator.SetSelected(0, true);
                }
                else
                    lbTranslator.SelectedItem = current.name;
            }
        }

        /// <summary>
        /// Fills lbAssignments for the mode given by displayMode, but only when that differs from
        /// currentDisplayMode. Called from another thread, it reposts itself with BeginInvoke and
        /// returns at once, so the list is updated later on the UI thread.
        /// </summary>
        private void updateDisplayMode()
        {
            if (lbAssignments.InvokeRequired)
            {
                lbAssignments.BeginInvoke( // in order to control from other threads
                    new delUpdateDisplayMode(updateDisplayMode), new object[] { });
            }
            else
            {
                switch (displayMode)
                {
                    case piSetupTranslatorsControl.DISPLAY_MODE.SELECTED:
                        // displayMode returns SELECTED only when piTranslator.current is non-null,
                        // so current is set here. While the control is hidden, currentDisplayMode
                        // is left unchanged, so the next visible call still rebuilds.
                        if (Visible && currentDisplayMode != piSetupTranslatorsControl.DISPLAY_MODE.SELECTED)
                        {
                            lbAssignments.Items.Clear();

                            foreach (piTranslatorItem itm in current.items)
                            {
                                // Rows hold the item objects, but LbAssignments_DrawItem paints
                                // from current.items by index, so row order has to match
                                // current.items.
                                lbAssignments.Items.Add(itm);
                            }

                            currentDisplayMode = piSetupTranslatorsControl.DISPLAY_MODE.SELECTED;
                        }
                        break;

                    case piSetupTranslatorsControl.DISPLAY_MODE.ALL:
                        if (currentDisplayMode != piSetupTranslatorsControl.DISPLAY_MODE.ALL)
                        {
                            lbAssignments.Items.Clear();

                            foreach (int itm in piTranslatorCollection.assignmentOrders)
                            {
                                // LbAssignments_DrawItem repeats this lookup by row index when
                                // painting, so the painted text comes from that lookup rather than
                                // from the row's own value.
                                piItem defaultItem = (piItem)piItem.list.fromID(itm);

                                // One row per entry, so row n stays assignment order entry n; an
                                // id with no item gives a blank row.
                                lbAssignments.Items.Add(defaultItem != null ? defaultItem.name : "");
                            }

                            currentDisplayMode = piSetupTranslatorsControl.DISPLAY_MODE.ALL;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Derived rather than stored: SELECTED whenever a translator is current, otherwise ALL. It
        /// never yields NONE.
        /// </summary>
        private DISPLAY_MODE displayMode
        {
            get
            {
                DISPLAY_MODE newDisplayMode = piSetupTranslatorsControl.DISPLAY_MODE.ALL;

                if (piTranslator.current != null)
                    newDisplayMode = piSetupTranslatorsControl.DISPLAY_MODE.SELECTED;

                return newDisplayMode;
            }
        }

        /// <summary>
        /// Stops the timer first so it acts once, then repeats the visible-time refresh without
        /// reseeding the defaults.
        /// </summary>
        private void TmrStart_Tick(object sender, EventArgs e)
        {
            tmrStart.Stop();

            if (Visible)
            {
                this.updateDisplayMode();
                this.updateTranslators();

                if (current == null)
                {
                    lbTranslator.SetSelected(0, true);
                }
                else
                    lbTranslator.SelectedItem = current.name;
            }

        }

        /// <summary>
        /// Makes the assignment under the selected row the current piTranslatorItem. The bounds
        /// check skips -1 (no row selected) and rows beyond current.items.
        /// showSelectedTranslatorInfo keeps tsbRules hidden in both layouts.
        /// </summary>
        private void TsbRules_Click(object sender, EventArgs e)
        {
            if ((current.items.Count > lbAssignments.SelectedIndex) && (lbAssignments.SelectedIndex > -1))
            {
                piTranslatorItem.current = (piTranslatorItem)current.items[lbAssignments.SelectedIndex];
            }
        }

        /// <summary>
        /// Row 0 is always the "All Translators" entry, so translator i of piTranslator.list lands
        /// at row i + 1. The selection and remove handlers treat index 0 as the shared view and any
        /// index above 0 as a translator name. Clearing the items also drops the selection.
        /// </summary>
        public void updateTranslators()
        {
            lbTranslator.Items.Clear();
            lbTranslator.Items.Add("All Translators");

            foreach (piTranslator translator in piTranslator.list)
            {
                lbTranslator.Items.Add(translator.name);
            }
        }

        /// <summary>
        /// Wraps the static piTranslator.current, so the selection is shared with any other code
        /// that reads it; setting it here also decides displayMode.
        /// </summary>
        private piTranslator current
        {
            get
            {
                return piTranslator.current;
            }
            set
            {
                piTranslator.current = value;
            }
        }

        /// <summary>
        /// Loads the current translator into the detail boxes, or switches to the shared layout
        /// when none is current. It then always forces the assignment list to rebuild, because
        /// currentDisplayMode may already be SELECTED from the previously chosen translator.
        /// </summary>
        public void updateTranslatorItems()
        {
            piTranslator translator = current;

            if (translator != null)
            {
                showSelectedTranslatorInfo(true);

                // Assigning these may raise TbName_TextChanged and
                // CbObjectType_SelectedValueChanged; both compare with the translator's own values
                // and store nothing when they match.
                tbName.Text = translator.name;
                tbBarcode.textASCII = translator.barcode;
                pbObjectType.Image = piObjectType.imageFromType(translator.translatorType);
                cbObjectType.Text = piObjectType.nameFromType(translator.translatorType);
                updateDelimiters();
            }
            else
                showSelectedTranslatorInfo(false);
            updateAssignments(true);
        }

        /// <summary>
        /// Switches between the per-translator layout (true) and the shared layout (false), then
        /// sizes the inner lists from their boxes and refills the delimiters. With the designer
        /// sizes, the shared layout gives an assignment box 391 - 146 - 10 = 235 high and a list
        /// 235 - 40 = 195 high, and a delimiter box widened from 318 to 398 with a 318-wide list;
        /// the per-translator layout gives a list 318 - 80 = 238 wide.
        /// </summary>
        public void showSelectedTranslatorInfo(bool val)
        {
            if (val)
            {
                gbName.Show();
                gbBarcode.Show();
                gbObjectType.Show();
                gbAssignmentOrder.Location = assignmentLocation;
                gbAssignmentOrder.Height = assignmentHeight;
                gbAssignmentOrder.Text = "Assignments";
                gbDelimiters.Width = delimitersWidth;
                tsbRules.Visible = false;
                tss2.Visible = true;
                lbDefaultDelimiters.Hide();
                lbDelimiters.Show();
                // Adding and removing delimiters is offered only in the shared layout; a
                // translator instead ticks entries from the shared list.
                tsbDelimiterAdd.Visible = false;
                tsbDelimiterRemove.Visible = false;
                tss0.Visible = false;
            }
            else
            {
                gbName.Hide();
                gbBarcode.Hide();
                gbObjectType.Hide();
                // Takes the place of the hidden name box and is shortened so that it ends above
                // the delimiter box.
                gbAssignmentOrder.Location = gbName.Location;
                gbAssignmentOrder.Height = assignmentHeight  - gbDelimiters.Height - 10;
                gbAssignmentOrder.Text = "Assignment order";
                tsbRules.Visible = false;
                tss2.Visible = false;
                gbDelimiters.Width = delimitersWidth + 80;
                // The default list takes the checklist's bounds, so in either layout the visible
                // list sits in the same place.
                lbDefaultDelimiters.Bounds = lbDelimiters.Bounds;
                lbDefaultDelimiters.Show();
                lbDelimiters.Hide();
                tsbDelimiterAdd.Visible = true;
                tsbDelimiterRemove.Visible = true;
                tss0.Visible = true;
            }

            lbDelimiters.Width = gbDelimiters.Width - 80;
            lbDefaultDelimiters.Width = lbDelimiters.Width;
            lbAssignments.Height = gbAssignmentOrder.Height - 40;

            updateDelimiters();
        }

        /// <summary>
        /// True when the barcode fields parsed now no longer match the stored items: either the
        /// field count differs, or a field's text differs from the item at the same position. For
        /// example, parsed fields "A","B" against item values "A","C" stop at position 1 with true.
        /// No current translator gives false.
        /// </summary>
        public bool assignmentsChanged
        {
            get
            {
                bool changed = false;
                piTranslator translator = current;

                if (translator != null)
                {
                    List<string> list = translator.parse();

                    if (list.Count != translator.items.Count)
                    {
                        changed = true;
                    }
                    else
                    {
                        int c = 0;
                        foreach (piTranslatorItem item in translator.items)
                        {
                            if (c < list.Count)
                            {
                                if (list[c] != item.val)
                                {
                                    changed = true;
                                    break;
                                }
                            }
                            else
                            {
                                changed = true;
                                break;
                            }
                            c++;
                        }
                    }
                }

                return changed;
            }
        }

        /// <summary>
        /// Creates one assignment item per parsed barcode field of the current translator, pairing
        /// field c with the c-th id of the shared assignment order; the loop stops at the shorter
        /// of the two, so 3 fields and 2 ids make 2 items. An id with no matching piItem is
        /// skipped, but delimitedIndex still uses c, so later items keep their own field. Items are
        /// appended to translator.items and lbAssignments without clearing either.
        /// </summary>
        private void calcItems() // Called by TsbAdd_Click
        {
            piTranslator translator = current;

            if (translator != null)
            {
                List<string> list = current.parse();

                for (int c = 0; c < list.Count && c < piTranslatorCollection.assignmentOrders.Count; c++)
                {
                    string value = list[c];
                    // Barcode field c maps to the c-th entry of the shared assignment order; fields
                    // past its end get no item.
                    int itemID = piTranslatorCollection.assignmentOrders[c];
                    piItem item = piItem.list.fromID(itemID) as piItem;

                    if (item != null)
                    {
                        piTranslatorItem tItem = new piTranslatorItem();
                        tItem.assignedItemID = itemID;
                        tItem.name = item.name;
                        tItem.rules = null;
                        tItem.delimitedIndex = c;
                        tItem.val = value;
                        translator.items.Add(tItem);

                        lbAssignments.Items.Add(tItem);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the assignment list for the current mode; force rebuilds it even when the mode
        /// has not changed, as after another translator is selected.
        /// </summary>
        private void updateAssignments(bool force = false)
        {
            if (force)
                currentDisplayMode = DISPLAY_MODE.NONE;
            updateDisplayMode();
        }

        /// <summary>
        /// Paints translator rows. Row 0 shows the translator1 image at the left edge with its text
        /// 50 pixels in; translator rows indent the object-type icon by 30 and the name to 80. A
        /// row whose name matches no translator is left unpainted.
        /// </summary>
        private void LbTranslator_DrawItem(object sender, DrawItemEventArgs e)
        {
            Graphics g = e.Graphics;
            string cName = lbTranslator.Items[e.Index].ToString();
            Image img;
            Brush brush;
            Rectangle r;
            StringFormat sf;



            if (e.Index == 0)
            {
                e.DrawBackground();
                img = global::alroVan.Properties.Resources.translator1;
                g.DrawImage(img, e.Bounds.X, e.Bounds.Y);

                brush = Brushes.Black;

                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                    brush = SystemBrushes.HighlightText;

                r = new Rectangle(e.Bounds.X + 50, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                sf = new StringFormat();
                sf.LineAlignment = StringAlignment.Center;
                g.DrawString(cName, e.Font, brush, r, sf);
            }
            else
            {
                piTranslator translator = (piTranslator)piTranslator.list.fromName(cName);

                if (translator != null)
                {
                    Image timg = piObjectType.imageFromType(translator.translatorType);

                    e.DrawBackground();

                    int imgX = e.Bounds.X + 30;

                    g.DrawImage(timg, imgX, e.Bounds.Y);

                    r = new Rectangle(imgX + 50, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                    sf = new StringFormat();
                    sf.LineAlignment = StringAlignment.Center;

                    brush = Brushes.Black;

                    if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                        brush = SystemBrushes.HighlightText;

                    g.DrawString(cName, e.Font, brush, r, sf);
                }
            }
        }

        /// <summary>
        /// An index above 0 makes the named translator current and loads it. Index 0 or -1 clears
        /// the current translator, but only 0 reloads the view; -1 occurs when the selection is
        /// cleared, as in updateTranslators, and the view then waits for the next selection.
        /// </summary>
        private void LbTranslator_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbTranslator.SelectedIndex > 0)
            {
                string translatorName = lbTranslator.SelectedItem.ToString();
                current = (piTranslator)piTranslator.list.fromName(translatorName);
                updateTranslatorItems();
            }
            else
            {
                current = null;

                if (lbTranslator.SelectedIndex == 0)
                {
                    updateTranslatorItems();
                }
            }
        }

        /// <summary>
        /// Paints each object-type choice as its image with the name 50 pixels to the right, in the
        /// highlight text colour when selected.
        /// </summary>
        private void CbObjectType_DrawItem(object sender, DrawItemEventArgs e)
        {
            Graphics g = e.Graphics;
            int imgheight = cbObjectType.ItemHeight;
            string cType = cbObjectType.Items[e.Index].ToString();
            Image img = piObjectType.imageFromName(cType);

            e.DrawBackground();
            g.DrawImage(img, e.Bounds.X, e.Bounds.Y);

            Rectangle r = new Rectangle(e.Bounds.X + 50, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                g.DrawString(cType, e.Font, SystemBrushes.HighlightText, r, sf);
            else
                g.DrawString(cType, e.Font, Brushes.Black, r, sf);
        }

        /// <summary>
        /// Moves the selected assignment one row up. With no translator, it swaps the id in the
        /// shared assignment order. With a translator, it moves the item and renumbers every
        /// delimitedIndex to the new position, so the item now reads that barcode field: items
        /// Name(0), Date(1), with Date moved up, become Date(0), Name(1). The list rows themselves
        /// are not reordered, because painting reads the backing list by index.
        /// </summary>
        private void TsbAssignmentUp_Click(object sender, EventArgs e)
        {
            if (lbAssignments.SelectedItem != null)
            {
                int cIndex = lbAssignments.SelectedIndex;

                if (cIndex > 0)
                {
                    if (current == null)
                    {
                        int id = piTranslatorCollection.assignmentOrders[lbAssignments.SelectedIndex];

                        piTranslatorCollection.assignmentOrders.RemoveAt(cIndex);
                        piTranslatorCollection.assignmentOrders.Insert(cIndex - 1, id);
                    }
                    else
                    {
                        piTranslatorItem item = (piTranslatorItem)current.items[lbAssignments.SelectedIndex];

                        current.items.RemoveAt(cIndex);
                        current.items.Insert(cIndex - 1, item);

                        int c = 0;
                        foreach (piTranslatorItem itm in current.items)
                        {
                            itm.delimitedIndex = c;
                            c++;
                        }
                    }

                    // The two rows whose contents swapped are the old and new selected rows, so
                    // moving the selection repaints both.
                    lbAssignments.SelectedIndex = cIndex - 1;

                    piTranslator.list.save();
                }
                else
                {
                    frmWarning dlg = new frmWarning();

                    dlg.caption = "Item at top!";
                    dlg.Text = "Warning";
                    dlg.ShowDialog();
                }
            }
            else
            {
                warningNoAssignmentSelected();
            }
        }

        /// <summary>
        /// Mirror of TsbAssignmentUp_Click, moving one row down; the bottom row is refused by
        /// comparing with the row count of lbAssignments.
        /// </summary>
        private void TsbAssignmentDown_Click(object sender, EventArgs e)
        {
            if (lbAssignments.SelectedItem != null)
            {
                int cIndex = lbAssignments.SelectedIndex;

                if (cIndex < (lbAssignments.Items.Count - 1))
                {
                    if (current == null)
                    {
                        int id = piTranslatorCollection.assignmentOrders[lbAssignments.SelectedIndex];

                        piTranslatorCollection.assignmentOrders.RemoveAt(cIndex);
                        piTranslatorCollection.assignmentOrders.Insert(cIndex + 1, id);
                    }
                    else
                    {
                        piTranslatorItem item = (piTranslatorItem)current.items[lbAssignments.SelectedIndex];

                        current.items.RemoveAt(cIndex);
                        current.items.Insert(cIndex + 1, item);

                        int c = 0;
                        foreach (piTranslatorItem itm in current.items)
                        {
                            itm.delimitedIndex = c;
                            c++;
                        }
                    }

                    lbAssignments.SelectedIndex = cIndex + 1;

                    piTranslator.list.save();
                }
                else
                {
                    frmWarning dlg = new frmWarning();

                    dlg.caption = "Item at bottom!";
                    dlg.Text = "Warning";
                    dlg.ShowDialog();
                }
            }
            else
            {
                warningNoAssignmentSelected();
            }
        }

        /// <summary>
        /// Shared warning shown by the move buttons when no assignment row is selected.
        /// </summary>
        private void warningNoAssignmentSelected()
        {
            frmWarning dlg = new frmWarning();

            dlg.caption = "Please select an assignment item";
            dlg.Text = "Warning";
            dlg.ShowDialog();
        }

        /// <summary>
        /// Asks for confirmation, then for a new delimiter string. Empty input is dropped without a
        /// message. Duplicates are checked against the shown default list, which updateDelimiters
        /// fills from the shared collection; a new value goes into both, becomes selected and is
        /// saved.
        /// </summary>
        private void TsbDelimiterAdd_Click(object sender, EventArgs e)
        {
            frmConfirm dlg = new frmConfirm();

            dlg.caption = "Confirm";
            dlg.Text = "Add delimiter?";
            dlg.setButtons(frmConfirm.BUTTONS.YES_NO);

            if (dlg.ShowDialog() == DialogResult.Yes)
            {
                frmGetString dlgGetString = new frmGetString(true);

                dlgGetString.Text = "Enter new delimiter?";
                dlgGetString.setImage(global::alroVan.Properties.Resources.delimiters);

                if (dlgGetString.ShowDialog() == DialogResult.OK)
                {
                    if (dlgGetString.Value != "")
                    {
                        if (lbDefaultDelimiters.Items.Contains(dlgGetString.Value) == false)
                        {
                            piTranslatorCollection.delimiters.Add(new delimiter( dlgGetString.Value ));
                            int c = lbDefaultDelimiters.Items.Add(dlgGetString.Value);
                            lbDefaultDelimiters.SetSelected(c, true);
                            piTranslator.list.save();
                        }
                        else
                        {
                            frmWarning dlgWarning = new frmWarning();

                            dlgWarning.caption = "This delimiter already used!";
                            dlgWarning.Text = "Warning";
                            dlgWarning.ShowDialog();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With no translator current, removes the delimiter selected in the default list from the
        /// shared collection; with one, removes the checklist's selected delimiter from that
        /// translator only. Both paths ask for confirmation and warn when nothing is selected.
        /// </summary>
        private void TsbDelimiterRemove_Click(object sender, EventArgs e)
        {
            if (current == null)
            {
                if (lbDefaultDelimiters.SelectedItem != null)
                {
                    frmConfirm dlg = new frmConfirm();

                    dlg.caption = "Confirm";
                    dlg.Text = "Remove selected delimiter?";
                    dlg.setButtons(frmConfirm.BUTTONS.YES_NO);

                    if (dlg.ShowDialog() == DialogResult.Yes)
                    {
                        string delim = (string)lbDefaultDelimiters.SelectedItem;

                        // The same string is removed from the collection and from the shown list,
                        // so the two stay in step.
                        delimiter.remove(piTranslatorCollection.delimiters, delim);
                        lbDefaultDelimiters.Items.Remove(delim);
                        piTranslator.list.save();
                    }
                }
                else
                {
                    frmWarning dlgWarning = new frmWarning();

                    dlgWarning.caption = "please select a delimiter";
                    dlgWarning.Text = "Warning";
                    dlgWarning.ShowDialog();
                }
            }
            else
            {
                string delim = (string)lbDelimiters.SelectedItem;

                if (delim != null)
                {
                    frmConfirm dlg = new frmConfirm();

                    dlg.caption = "Confirm";
                    dlg.Text = "Remove selected delimiter?";
                    dlg.setButtons(frmConfirm.BUTTONS.YES_NO);

                    if (dlg.ShowDialog() == DialogResult.Yes)
                    {
                        piTranslator translator = current;

                        delimiter.remove(translator.delimiters, delim);
                        lbDelimiters.Items.Remove(delim);
                        piTranslator.list.save();
                    }
                }
                else
                {
                    frmWarning dlgWarning = new frmWarning();

                    dlgWarning.caption = "please select a delimiter";
                    dlgWarning.Text = "Warning";
                    dlgWarning.ShowDialog();
                }
            }
       }

        /// <summary>
        /// Formats a key code as its KeysConverter name, two spaces, then the number in square
        /// brackets.
        /// </summary>
        private string getDelimiterEntry(int intDel)
        {
            KeysConverter kc = new KeysConverter();
            string val = String.Format("{0}  [{1}]", kc.ConvertToString(intDel), intDel);

            return val;
        }

        /// <summary>
        /// Refills the delimiter list for the current mode. For a translator, the checklist holds
        /// every shared delimiter, ticked where the translator's own list contains it, so a
        /// translator delimiter missing from the shared list is not shown. In the shared view, the
        /// plain list holds the shared values.
        /// </summary>
        private void updateDelimiters()
        {
            switch(displayMode)
            {
                case DISPLAY_MODE.SELECTED:
                    if (current != null)
                    {
                        lbDelimiters.Items.Clear();

                        foreach (delimiter itm in piTranslatorCollection.delimiters)
                        {
                            int ctr = lbDelimiters.Items.Add(itm.Value);

                            if (delimiter.contains(current.delimiters, itm.Value))
                                lbDelimiters.SetItemChecked(ctr, true);

                        }
                    }
                    break;

                case DISPLAY_MODE.ALL:
                    {
                        lbDefaultDelimiters.Items.Clear();

                        foreach (delimiter itm in piTranslatorCollection.delimiters)
                        {
                            lbDefaultDelimiters.Items.Add(itm.Value);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Paints an assignment row: an icon, the item name 50 pixels in and, for a translator, the
        /// parsed barcode value in brackets at 200 pixels.
        /// </summary>
        private void LbAssignments_DrawItem(object sender, DrawItemEventArgs e)
        {
            Graphics g = e.Graphics;
            Image img = null;
            string name = "";

            // An empty list still asks to draw with index -1.
            if (e.Index < 0)
                return;

            #region Assignment order
            // The branch follows the translator list's selection rather than displayMode; row n
            // paints entry n of the shared assignment order and skips painting when that id has no
            // item.
            if (lbTranslator.SelectedIndex == 0)    // Assignment order
            {
                piItem defaultItem = (piItem)piItem.list.fromID(piTranslatorCollection.assignmentOrders[e.Index]);

                if (defaultItem == null)
                    return;

                e.DrawBackground();

                img = piDatatype.imageFromType(defaultItem.dataType);

                if (img != null)
                    g.DrawImage(img, e.Bounds.X, e.Bounds.Y);

                Rectangle r1 = new Rectangle(e.Bounds.X + 50, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                StringFormat sf1 = new StringFormat();
                sf1.LineAlignment = StringAlignment.Center;

                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                    g.DrawString(defaultItem.name, e.Font, SystemBrushes.HighlightText, r1, sf1);
                else
                    g.DrawString(defaultItem.name, e.Font, Brushes.Black, r1, sf1);
            }
            #endregion
            #region Translator assignment order
            else
            {
                piTranslatorItem tItem = null;
                
                if (current == null)
                    return;

                string value = "";

                if (e.Index < current.items.Count)
                {
                    tItem = (piTranslatorItem)current.items[e.Index];

                    if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                    {
                        // Painting the selected row also makes its item the current
                        // piTranslatorItem, so that selection is tracked through drawing.
                        piTranslatorItem.current = tItem;
                    }

                    // The value shown is the barcode field at the item's delimitedIndex; an index
                    // past the parsed fields shows no value.
                    List<string> l = current.parse();

                    if (tItem.delimitedIndex < l.Count)
                        value = l[tItem.delimitedIndex];

                    // Rules with at least one enabled give the enabled-rule icon, rules with none
                    // enabled give the disabled-rule icon, and no rules give the plain assignment
                    // icon.
                    if (tItem.rules != null && tItem.rules.Count > 0)
                    {
                        bool anyChecked = tItem.anyRuleEnabled();

                        if (anyChecked)
                            img = global::alroVan.Properties.Resources.assignment_rule_enabled;
                        else
                            img = global::alroVan.Properties.Resources.assignment_rule_disabled;
                    }
                    else
                        img = global::alroVan.Properties.Resources.assignments1;
                }

                // Rows beyond current.items stay unpainted.
                if (tItem == null)
                    return;

                e.DrawBackground();

                if (img != null)
                    g.DrawImage(img, e.Bounds.X, e.Bounds.Y);

                Rectangle r = new Rectangle(e.Bounds.X + 50, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                StringFormat sf = new StringFormat();
                sf.LineAlignment = StringAlignment.Center;

                // The label is looked up by id on each paint rather than taken from tItem.name.
                name = piItem.list.nameFromID(tItem.assignedItemID);

                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    g.DrawString(name, e.Font, SystemBrushes.HighlightText, r, sf);

                    if (value != "")
                    {
                        r = new Rectangle(e.Bounds.X + (200), e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                        g.DrawString("(" + value + ")", e.Font, SystemBrushes.HighlightText, r, sf);
                    }
                }
                else
                {
                    g.DrawString(name, e.Font, Brushes.Black, r, sf);

                    if (value != "")
                    {
                        r = new Rectangle(e.Bounds.X + (200), e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                        g.DrawString("(" + value + ")", e.Font, Brushes.Green, r, sf);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Saves the translators when focus leaves the control.
        /// </summary>
        private void PiSetupTranslatorsControl_Leave(object sender, EventArgs e)
        {
            piTranslator.list.save();
        }

        /// <summary>
        /// Creates a translator in steps. A non-empty barcode is required; the user then picks one
        /// shared delimiter, presses the none button to make a manual translator without
        /// delimiters, or cancels. The new translator gets a unique name, is added to the list and
        /// given a row, becomes current and gets its items from calcItems; it is then selected,
        /// which reloads the fields through LbTranslator_SelectedIndexChanged.
        /// </summary>
        private void TsbAdd_Click(object sender, EventArgs e)
        {
            frmGetString dlgGetString = new frmGetString(true);

            dlgGetString.Text = "New translator - Enter barcode";
            dlgGetString.setImage(global::alroVan.Properties.Resources.scanCode);

            if (dlgGetString.ShowDialog() == DialogResult.OK)
            {
                if (dlgGetString.Value == "")
                {
                    frmWarning dlgWarning = new frmWarning();
                    dlgWarning.Text = "Warning";
                    dlgWarning.caption = "Translator must have a barcode!";
                    dlgWarning.ShowDialog();
                    return;
                }

                piTranslator translator = new piTranslator();
                frmGetItem dlgGetItem = new frmGetItem();
                bool cancel = false;

                foreach (delimiter del in piTranslatorCollection.delimiters)
                {
                    dlgGetItem.list.Items.Add(del.Value);
                }

                dlgGetItem.title = "New translator - Select delimiter";

                dlgGetItem.showNoneButton();
                dlgGetItem.setImage(global::alroVan.Properties.Resources.delimiters);

                switch (dlgGetItem.ShowDialog())
                {
                    case DialogResult.OK:
                        translator.delimiters.Add(new delimiter(dlgGetItem.value));
                        break;

                    // On the none path no delimiter is added, and objectType marks the translator
                    // as manual.
                    case DialogResult.None:
                        translator.objectType = "translatorManual";
                        break;

                    default:
                        cancel = true;
                        break;
                }

                if (cancel == false)
                {
                    translator.name = piTranslator.getUniqueName();
                    translator.barcode = dlgGetString.Value;

                    piTranslator.list.Add(translator);
                    int idx = this.lbTranslator.Items.Add(translator.name);

                    // The translator must be current and carry its barcode before calcItems, which
                    // parses the current translator.
                    piTranslator.current = translator;
                    tbBarcode.textASCII = translator.barcode;
                    this.calcItems();

                    // Selecting the row forces a full reload, which replaces the rows calcItems
                    // just appended to lbAssignments.
                    this.lbTranslator.SelectedIndex = idx;

                    piTranslator.list.save();
                }
            }
        }

        /// <summary>
        /// Removes the selected translator after confirmation; row 0 cannot be removed because the
        /// guard needs an index above 0. Afterwards row 0 is selected, which returns to the shared
        /// view.
        /// </summary>
        private void TsbRemove_Click(object sender, EventArgs e)
        {
            if (lbTranslator.SelectedIndex > 0)
            {
                frmConfirm dlg = new frmConfirm();

                dlg.Text = "Confirm";
                dlg.caption = string.Format("Remove translator: {0}", lbTranslator.SelectedItem.ToString());
                dlg.setButtons(frmConfirm.BUTTONS.YES_NO);

                if (dlg.ShowDialog() == DialogResult.Yes)
                {
                    string tName = lbTranslator.SelectedItem.ToString();
                    piTranslator translator = (piTranslator)piTranslator.list.fromName(tName);

                    if (translator != null)
                    {
                        piTranslator.list.Remove(translator);
                        lbTranslator.Items.Remove(tName);
                    }

                    piTranslator.list.save();

                    if (lbTranslator.Items.Count > 0)
                        lbTranslator.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Runs on every keystroke: each edit that leaves a unique name renames the translator,
        /// updates its row and saves. A name already in use shows a warning and leaves the
        /// translator's name unchanged, while the box keeps the typed text.
        /// </summary>
        private void TbName_TextChanged(object sender, EventArgs e)
        {
            piTranslator translator = current;

            if (translator != null)
            {
                if (translator.name != tbName.Text)
                {
                    if (piTranslator.list.isNameUnique(tbName.Text) == false)
                    {
                        frmWarning dlg = new frmWarning();

                        dlg.Text = "Warning";
                        dlg.caption = "Translator name already used!";
                        dlg.ShowDialog();

                        return;
                    }

                    translator.name = tbName.Text;
                    // Detached while the row text is replaced, so the change cannot reach
                    // LbTranslator_SelectedIndexChanged, which would reload the fields in the
                    // middle of the edit.
                    lbTranslator.SelectedIndexChanged -= new EventHandler(LbTranslator_SelectedIndexChanged);
                    lbTranslator.Items[lbTranslator.SelectedIndex] = tbName.Text;
                    lbTranslator.SelectedIndexChanged += new EventHandler(LbTranslator_SelectedIndexChanged);

                    piTranslator.list.save();
                }
            }
        }

        /// <summary>
        /// Stores a new object type only when it differs, then repaints the translator list because
        /// its icons come from translatorType.
        /// </summary>
        private void CbObjectType_SelectedValueChanged(object sender, EventArgs e)
        {
            piTranslator translator = current;

            if (translator != null)
            {
                string cType = cbObjectType.SelectedItem.ToString();

                piObjectType.OBJECT type = piObjectType.typeFromName(cType);

                if (translator.translatorType != type)
                {
                    translator.translatorType = type;
                    pbObjectType.Image = piObjectType.imageFromName(cType);

                    piTranslator.list.save();

                    lbTranslator.Invalidate();
                }
            }
        }

        /// <summary>
        /// Treats the tick state of the selected checklist row as whether the translator should use
        /// that delimiter, and adds or removes it to match, then repaints the assignments and
        /// saves. CheckOnClick is set in the designer, so a click both selects and toggles the row.
        /// </summary>
        private void LbDelimiters_SelectedValueChanged(object sender, EventArgs e)
        {
            piTranslator translator = current;
            
            if (translator != null && lbDelimiters.SelectedItem != null)
            {
                string delim = lbDelimiters.SelectedItem.ToString();
                int idx = lbDelimiters.SelectedIndex;

                if (lbDelimiters.CheckedItems.Contains(lbDelimiters.SelectedItem))
                {
                    // Moving the selection onto a ticked delimiter adds nothing new.
                    if (!delimiter.contains(translator.delimiters, delim))
                        translator.delimiters.Add(new delimiter (delim));
                }
                else
                {
                    delimiter.remove(translator.delimiters, delim);
                }

                lbAssignments.Refresh();    // In case the translator assignments change
                piTranslator.list.save();
            }
        }

        /// <summary>
        /// Stores the edited barcode on the current translator; with no translator current the
        /// change is ignored.
        /// </summary>
        private void TbBarcode_barcodeChanged(object sender, barcodeEventArgs e)
        {
            piTranslator translator = current;

            if (translator != null)
            {
                translator.barcode = e.barcode;
                lbAssignments.Refresh();        // In case the translator changes based on the new barcode assignment
                piTranslator.list.save();
            }
        }
    }
}
