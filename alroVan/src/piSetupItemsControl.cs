/*
 * Lets a user edit a shared list of items (piItem.list) from a settings panel. An owner-drawn list
 * box on the left shows one row per item with its type image, and group boxes on the right edit
 * the selected item's name, character count, default text and data type, plus the entries of a
 * pick list for LIST items. The selected item is found by lbItems' selected index into
 * piItem.list, so the rows must stay in the list's order; Panel1_VisibleChanged rebuilds them each
 * time the control becomes visible. Each editor handler writes into the item, calls
 * piItem.list.save(), and often calls updateProperties to push the item back into every control.
 * Because a write into a control raises that control's change handler again, each handler compares
 * the values before writing, which ends the round trip after one pass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace alroVan
{
    /// <summary>
    /// Settings panel that edits the items in piItem.list. The left list box holds item names only,
    /// and every edit finds the item again by that name through currentItem. Almost every change is
    /// saved at once with piItem.list.save().
    /// </summary>
    public class piSetupItemsControl : UserControl
    {

        /// <summary>
        /// These heights set the name and default-text group boxes in InitializeComponent.
        /// </summary>
        private const int GBNAME_NORMAL = 70;
        /// <summary>
        /// Used as gbItemName's height and as gbDefaultText's starting Y, so the default-text box
        /// begins right below the name box.
        /// </summary>
        private const int GBNAME_EXPANDED = 96;
        private const int GB_MOVE = 26;

        private const int GB_CHARACTER_COUNT_ORIGINAL = 79;
        private const int GB_DEFAULT_TEXT_ORIGINAL = 157;
        private const int GB_DATA_TYPE_ORIGINAL = 235;

        /// <summary>
        /// Names an item can take when it is marked special. GbItemName_VisibleChanged offers only
        /// the first entry in cbSpecialName.
        /// </summary>
        public static List<string> specialItemNames;

        private System.ComponentModel.IContainer components;
        private ImageList imageList1;
        private NumericUpDown nudCharacterCount;
        private GroupBox gbDefaultText;
        private PictureBox pictureBox2;
        private TextBox tbDefaultText;
        private GroupBox gbCharacterCount;
        private PictureBox pictureBox1;
        private GroupBox gbDataType;
        private ComboBox cbDataType;
        private PictureBox pbDataType;
        private ListBox lbItems;
        private ListBox lbList;
        private ToolStrip tsMain;
        private ToolStripButton tsbAdd;
        private ToolStripButton tsbRemove;
        private Panel panel1;
        private GroupBox gbItemName;
        private PictureBox pbName;
        private TextBox tbName;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbUpListItem;
        private ToolStripButton tsbDownListItem;

        private bool ignoreDataTypes = true;
        // static constructor
        static piSetupItemsControl()
        {
        }


        public piSetupItemsControl()
        {
            // Creates and wires every child control. The handlers below all read these controls,
            // so nothing may use them before this call.
            InitializeComponent();

            // The list is static, so every new instance of this control empties the list shared by
            // all instances.
            specialItemNames = new List<string>();
        }

        /// <summary>
        /// Unlike NudCharacterCount_ValueChanged, this writes the value without comparing it first
        /// and without calling save.
        /// </summary>
        private void TbCharacterCount_TextChanged(object sender, EventArgs e)
        {
            if (selected != null)
            {
                selected.characterCount = (int)nudCharacterCount.Value;
            }
        }

        private void TbDefaultText_TextChanged(object sender, EventArgs e)
        {
            // The item is read once so that every step below works on the same object.
            var item = currentItem;

            if (item != null)
            {
                if (item.defaultText != tbDefaultText.Text)
                {
                    // LIST and UNKNOWN items match no case, so their default is left as it is, but
                    // the save and refresh below still run.
                    switch (item.dataType)
                    {
                        case piDatatype.DATA_TYPE.NUMERIC:
                            if (int.TryParse(tbDefaultText.Text, out int result))
                            {
                                // The stored value is re-formatted from the parsed integer, so
                                // "007" becomes "7" and " 12" becomes "12". Text that is not a
                                // whole number, or is outside the int range, stores an empty
                                // default.
                                item.defaultText = result.ToString();
                            }
                            else
                            {
                                item.defaultText = "";
                            }
                            break;

                        case piDatatype.DATA_TYPE.DATETIME:
                            // A date/time item never keeps a typed default. Whatever is typed is
                            // replaced by an empty value, and updateProperties then clears the
                            // box.
                            item.defaultText = "";
                            break;

                        case piDatatype.DATA_TYPE.TEXT:
                            // Text items keep exactly what was typed, including spaces.
                            item.defaultText = tbDefaultText.Text;
                            break;
                    }


                    piItem.list.save();
                    // updateProperties writes the normalized value back into tbDefaultText. That
                    // raises this handler again, but the stored value now matches the box, so the
                    // second pass does nothing.
                    updateProperties();
                }
            }
        }

        /// <summary>
        /// Draws each data-type entry as its 48-pixel image followed by its name. DrawBackground
        /// paints the highlight for the selected row, so only the text colour changes with the
        /// state.
        /// </summary>
        private void CbDataType_DrawItem(object sender, DrawItemEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = e.Bounds;
            int iH = cbDataType.ItemHeight;

            // The entries are the display names added in InitializeComponent, and
            // piDatatype.imageFromName maps that text to an image.
            string data = cbDataType.Items[e.Index].ToString();
            Image image = piDatatype.imageFromName(data);
            e.DrawBackground();
            g.DrawImage(image, e.Bounds.X, e.Bounds.Y);
            // The text starts 50 pixels in, just past the 48-pixel type image drawn at the left
            // edge.
            Rectangle rect2 = new Rectangle(e.Bounds.X + 50, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
            StringFormat stringFormat2 = new StringFormat();
            stringFormat2.LineAlignment = StringAlignment.Center;

            // A selected row gets the system highlight-text brush so that it stays readable on the
            // highlight background. Other rows use black.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                g.DrawString(data, e.Font, SystemBrushes.HighlightText, rect2, stringFormat2);
            }
            else
            {
                g.DrawString(data, e.Font, Brushes.Black, rect2, stringFormat2);
            }
            
        }

        /// <summary>
        /// Draws each item row with the image for the item's data type. The row text is the item's
        /// name, and that name is used to find the item.
        /// </summary>
        private void LbItems_DrawItem(object sender, DrawItemEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = e.Bounds;
            int iH = lbItems.ItemHeight;

            // The index is -1 when the list box has no items, so there is nothing to draw.
            if (e.Index >= 0)
            {
                string data = lbItems.Items[e.Index].ToString();
                // If no item has this name, the row is left undrawn, background included.
                var item = (piItem)piItem.list.fromName(data);
                if (item != null)
                {

                    Image image = piDatatype.imageFromType(item.dataType);
                    e.DrawBackground();
                    g.DrawImage(image, e.Bounds.X, e.Bounds.Y);
                    Rectangle rect2 = new Rectangle(e.Bounds.X + 50, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                    StringFormat stringFormat2 = new StringFormat();
                    stringFormat2.LineAlignment = StringAlignment.Center;

                    if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                    {
                        g.DrawString(data, e.Font, SystemBrushes.HighlightText, rect2, stringFormat2);
                    }
                    else
                    {
                        g.DrawString(data, e.Font, Brushes.Black, rect2, stringFormat2);
                    }
                }
            }
        }

        /// <summary>
        /// Public access to the selected item. It returns null when no row is selected.
        /// </summary>
        public piItem selected
        {
            get
            {
                return currentItem;
            }
        }

        /// <summary>
        /// The index is -1 after the rows are cleared, and the editors then keep their old values
        /// until a new row is selected.
        /// </summary>
        private void LbItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbItems.SelectedIndex > -1)
            {
                updateProperties();
            }
        }

        /// <summary>
        /// Every handler here checks the result for null, which means no row is selected or the
        /// entry is not a piItem.
        /// </summary>
        piItem currentItem
        {
            get
            {
                if (lbItems.SelectedItem != null)
                {
                    // The list box holds piItem.list's names in the same order, so the selected
                    // index finds the item even while two items share a name.
                    return piItem.list[lbItems.SelectedIndex] as piItem;
                }
                else
                {
                    return null;
                }

            }
        }

        /// <summary>
        /// Shows the pick-list box and its tool strip only for LIST items, and for those items
        /// refills lbList from item.listItems.
        /// </summary>
        private void updateDatatype()
        {
            var item = currentItem;

            if (item != null)
            {
                cbDataType.SelectedItem = piDatatype.nameFromType(item.dataType);

                if (item.dataType == piDatatype.DATA_TYPE.LIST)
                {
                    lbList.Visible = true;
                    tsMain.Visible = true;
                    // The taller height makes room for the pick-list box and its tool strip. The
                    // 87 below fits only the type combo.
                    gbDataType.Height = 341;

                    // Refilling on every call keeps lbList entry-for-entry equal to
                    // item.listItems. TsbRemove_Click relies on this when it uses one index for
                    // both lists.
                    lbList.Items.Clear();
                    foreach (string listItem in item.listItems)
                    {
                        lbList.Items.Add(listItem);
                    }

                    // Clear leaves no selection, so the first entry is selected whenever the list
                    // has one.
                    if (lbList.SelectedIndex < 0 && lbList.Items.Count > 0)
                    {
                        lbList.SelectedIndex = 0;
                    }
                }
                else
                {
                    lbList.Visible = false;
                    tsMain.Visible = false;
                    gbDataType.Height = 87;
                }

            }
        }


        /// <summary>
        /// Pushes the selected item into every editor. Each write is guarded by a comparison, so
        /// the change handlers it triggers find nothing new and stop.
        /// </summary>
        private void updateProperties()
        {
            var item = currentItem;

            if (item != null)
            {
                if (tbName.Text != item.name)
                {
                    tbName.Text = item.name;
                }

                // Only items that isItemGeneric accepts get the special checkbox. A special item
                // shows the name combo in place of the name text box.
                if (piItem.isItemGeneric(item.id))
                {
                    cbSpecialItem.Visible = true;
                    cbSpecialItem.Checked = item.specialItem;

                    if (item.specialItem)
                    {
                        tbName.Hide();
                        cbSpecialName.Show();
                    }
                    else
                    {
                        tbName.Show();
                        cbSpecialName.Hide();
                    }

                }
                else
                {
                    cbSpecialItem.Visible = false;
                    cbSpecialName.Hide();
                    cbSpecialItem.Hide();
                    tbName.Show();
                }

                // item.characterCount must lie between the box's Minimum of 1 and its Maximum (100
                // unless changed), or the Value assignment throws.
                if (nudCharacterCount.Value != item.characterCount)
                {
                    nudCharacterCount.Value = item.characterCount;
                }

                // The default combo is hidden first, and only the LIST case shows it again.
                cbDefaultText.Visible = false;
                switch (item.dataType)
                {
                    // TEXT, UNKNOWN, DATETIME and NUMERIC all show the stored default in the plain
                    // text box.
                    case piDatatype.DATA_TYPE.TEXT:
                    case piDatatype.DATA_TYPE.UNKNOWN:
                        cbDefaultText.Visible = false;
                        tbDefaultText.Visible = true;
                        if (tbDefaultText.Text != item.defaultText)
                        {
                            tbDefaultText.Text = item.defaultText;
                        }
                        break;

                    case piDatatype.DATA_TYPE.DATETIME:
                        cbDefaultText.Visible = false;
                        tbDefaultText.Visible = true;
                        if (tbDefaultText.Text != item.defaultText)
                        {
                            tbDefaultText.Text = item.defaultText;
                        }
                        break;


                    case piDatatype.DATA_TYPE.NUMERIC:
                        cbDefaultText.Visible = false;
                        tbDefaultText.Visible = true;
                        if (tbDefaultText.Text != item.defaultText)
                        {
                            tbDefaultText.Text = item.defaultText;
                        }
                        break;

                    // LIST items choose their default from a combo that holds the list's entries.
                    case piDatatype.DATA_TYPE.LIST:
                        cbDefaultText.Visible = true;
                        tbDefaultText.Visible = false;

                        bool repopulate = false;
                        // A list with no entries always repopulates, which leaves the default
                        // combo empty.
                        if (item.listItems.Count == 0)
                        {
                            repopulate = true;
                        }
                        else if (item.listItems.Count != cbDefaultText.Items.Count)
                        {
                            repopulate = true;
                        }
                        else
                        {
                            // The check only tests whether each combo entry is contained in the
                            // item's list. A change of order alone does not repopulate; updateList
                            // handles reordering.
                            foreach (string s in cbDefaultText.Items)
                            {
                                if (!item.listItems.Contains(s))
                                {
                                    repopulate = true;
                                    break;
                                }
                            }
                        }

                        if (repopulate == true)
                        {
                            cbDefaultText.Items.Clear();
                            foreach (string s in item.listItems)
                            {
                                cbDefaultText.Items.Add(s);
                            }
                            // If the stored default is not one of the entries, nothing gets
                            // selected. The block below then picks the first entry, and
                            // CbDefaultText_SelectedIndexChanged makes that entry the new default.
                            cbDefaultText.SelectedItem = item.defaultText;
                        }

                        if (cbDefaultText.SelectedIndex == -1)
                        {
                            if (cbDefaultText.Items.Count > 0)
                            {
                                cbDefaultText.SelectedIndex = 0;
                            }
                        }

                        break;
                }

                // The icon beside the type combo follows the item's current type.
                pbDataType.Image = piDatatype.imageFromType(item.dataType);
                // This runs after the default editors, so the pick-list box and the group height
                // also match the item.
                updateDatatype();

                // This saves on every call, including a plain change of selection.
                piItem.list.save();

                // Forces the owner-drawn rows to repaint, so a changed name or type image shows at
                // once.
                lbItems.Invalidate();
            }
        }

        /// <summary>
        /// This tests the control's own visibility and not panel1's.
        /// </summary>
        private void Panel1_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // The item list is rebuilt each time the panel is shown. Selecting the first entry
                // raises SelectedIndexChanged, which fills the property editors.
                lbItems.Items.Clear();
                // Adding names in list order keeps row index equal to list index, which
                // currentItem depends on.
                foreach (var item in piItem.list)
                {
                    lbItems.Items.Add(item.name);
                }

                if (lbItems.Items.Count > 0)
                {
                    // Selecting row 0 fills the editors. An empty list leaves them untouched.
                    lbItems.SetSelected(0, true);
                }

                ignoreDataTypes = false;
            }
        }


        /// <summary>
        /// Appends a typed entry to the selected item's pick list. Cancelling the dialog changes
        /// nothing.
        /// </summary>
        private void TsbAdd_Click(object sender, EventArgs e)
        {
            frmGetString form = new frmGetString(false);
            form.Prompt = "Enter new List item";
            if (form.ShowDialog() == DialogResult.OK)
            {
                var item = currentItem;
                if (item != null)
                {
                    // The entry is appended to both lbList and item.listItems, so the two stay
                    // aligned. Empty or repeated text is added as given.
                    lbList.Items.Add(form.Value);
                    item.listItems.Add(form.Value);

                    piItem.list.save();
                    // The list count now differs from the default combo, so updateProperties
                    // rebuilds the combo.
                    updateProperties();
                }
            }
        }

        /// <summary>
        /// Removes the selected pick-list entry. If it was the default, updateProperties rebuilds
        /// the combo, finds no match for the stored default, and selects entry 0, which becomes the
        /// new default.
        /// </summary>
        private void TsbRemove_Click(object sender, EventArgs e)
        {
            if (lbList.SelectedIndex > -1)
            {
                var item = currentItem;

                if (item != null)
                {
                    // One index is used for both lists. This relies on lbList mirroring
                    // item.listItems entry for entry and in the same order.
                    var r = lbList.SelectedIndex;

                    lbList.Items.RemoveAt(r);
                    item.listItems.RemoveAt(r);

                    piItem.list.save();
                    updateProperties();
                }
            }
        }

        /// <summary>
        /// Renames the selected item as the user types, one save for each keystroke that changes
        /// the text.
        /// </summary>
        private void TbName_TextChanged(object sender, EventArgs e)
        {
            var item = currentItem;

            if (item != null)
            {
                if (item.name != tbName.Text)
                {
                    // The item is renamed before its list box entry is replaced. Any lookup by the
                    // new entry text then still finds this item.
                    item.name = tbName.Text;
                    // currentItem is not null here, so SelectedIndex is a valid row.
                    lbItems.Items[lbItems.SelectedIndex] = tbName.Text;

                    // The matching column info carries the same name and is kept in step. It is
                    // saved only when the name actually differs.
                    var ci = piColumnInfo.fromID(item.id);
                    if (ci != null)
                    {
                        if (ci.name != item.name)
                        {
                            ci.name = item.name;
                            piColumnInfo.save();
                        }
                    }

                    piItem.list.save();
                }
            }
        }

        /// <summary>
        /// Stores the new count only when it differs, which stops the write from updateProperties
        /// from saving again.
        /// </summary>
        private void NudCharacterCount_ValueChanged(object sender, EventArgs e)
        {
            var item = currentItem;
            if (item != null)
            {
                // The box shows no decimals, so the cast keeps the whole value.
                var iNewV = (int)nudCharacterCount.Value;
                if (item.characterCount != iNewV)
                {
                    item.characterCount = iNewV;
                    piItem.list.save();
                }
            }
        }

        private void LbList_Leave(object sender, EventArgs e)
        {
            piItem.list.save();
        }


        /// <summary>
        /// Moves the selected pick-list entry up one place. For example, with A, B, C and C
        /// selected, C is removed from index 2 and inserted at 1, giving A, C, B.
        /// </summary>
        private void TsbUpListItem_Click(object sender, EventArgs e)
        {
            if (lbList.SelectedItem != null)
            {
                // The first entry cannot move up, so index 0 is skipped.
                if (lbList.SelectedIndex > 0)
                {
                    var sel = lbList.SelectedItem.ToString();
                    var index = lbList.SelectedIndex;

                    // The entry is removed and reinserted one place higher. The selection is set
                    // again afterwards because RemoveAt clears it.
                    lbList.Items.RemoveAt(index);
                    index--;

                    lbList.Items.Insert(index, sel);
                    // updateList copies the new order from lbList into item.listItems, so the move
                    // is stored.
                    updateList();
                    lbList.SelectedIndex = index;
                }
            }
        }

        /// <summary>
        /// Moves the selected entry down one place. For example, with A, B, C and A selected, A is
        /// inserted at 1, giving B, A, C.
        /// </summary>
        private void TsbDownListItem_Click(object sender, EventArgs e)
        {
            if (lbList.SelectedItem != null)
            {
                // The last entry cannot move down.
                if (lbList.SelectedIndex < lbList.Items.Count - 1)
                {
                    var sel = lbList.SelectedItem.ToString();
                    var index = lbList.SelectedIndex;

                    lbList.Items.RemoveAt(index);
                    index += 1;

                    lbList.Items.Insert(index, sel);
                    updateList();
                    lbList.SelectedIndex = index;
                }
            }
        }


        /// <summary>
        /// Copies the order shown in lbList back into the item and saves. It is called after each
        /// move and after a special-item change.
        /// </summary>
        private void updateList()
        {
            var item = currentItem;
            if (item != null)
            {
                cbDefaultText.Items.Clear();
                // lbList is the source of truth here. item.listItems and the default combo are
                // both rebuilt from it in display order.
                item.listItems.Clear();
                foreach (string i in lbList.Items)
                {
                    item.listItems.Add(i);
                    cbDefaultText.Items.Add(i);
                }
                // Re-selecting the stored default keeps it selected after the combo is cleared and
                // refilled.
                cbDefaultText.SelectedItem = item.defaultText;

                piItem.list.save();
            }
        }

        /// <summary>
        /// Stores the picked entry as the item's default. When Clear empties the combo,
        /// SelectedItem is null and the stored default is kept rather than wiped.
        /// </summary>
        private void CbDefaultText_SelectedIndexChanged(object sender, EventArgs e)
        {
            var item = currentItem;

            if (item != null)
            {
                if (cbDefaultText.SelectedItem != null)
                {
                    if (item.defaultText != cbDefaultText.SelectedItem.ToString())
                    {
                        item.defaultText = cbDefaultText.SelectedItem.ToString();
                        piItem.list.save();
                    }
                }
            }
        }

        /// <summary>
        /// Handles the drop-down closing rather than a selection change, so setting SelectedItem in
        /// updateDatatype does not run this. Picking the current type again does nothing.
        /// </summary>
        private void CbDataType_DropDownClosed(object sender, EventArgs e)
        {
            var item = currentItem;
            if (item != null)
            {

                // typeFromName turns the display name back into a DATA_TYPE value.
                var dt = piDatatype.typeFromName(cbDataType.SelectedItem.ToString());
                if (item.dataType != dt)
                {
                    // The existing default text is kept as it is. TbDefaultText_TextChanged only
                    // normalizes it for the new type on the next edit.
                    item.dataType = dt;

                    piItem.list.save();
                    updateProperties();
                }

            }
        }

        /// <summary>
        /// Toggles whether a generic item uses a special name. Checking it takes the offered
        /// special name, and unchecking it gives the item the next free GenericN name.
        /// </summary>
        private void CbSpecialItem_Click(object sender, EventArgs e)
        {
            var item = currentItem;
            if (item != null)
            {
                bool bError = false;

                // The index is captured first so the renamed entry can be written back into the
                // same slot.
                int selectedItem = lbItems.SelectedIndex;
                item.specialItem = cbSpecialItem.Checked;

                // If the other name already exists then don't set it.
                if (item.specialItem == true)
                {
                    // The name clash is only checked when the combo holds exactly one special
                    // name, which is all GbItemName_VisibleChanged ever loads.
                    if (cbSpecialName.Items.Count == 1)
                    {
                        string name = cbSpecialName.SelectedItem.ToString();
                        // idFromName returns -1 when no item has the name, so any other value
                        // means the name is already in use.
                        if (piItem.list.idFromName(name) != -1)
                        {
                            // When the name is already taken, the item keeps its old name and
                            // nothing below runs.
                            new frmWarning() { caption = String.Format("Special name:{0} already used!", name), Text = "Warning" }.ShowDialog();
                            bError = true;
                            cbSpecialItem.Checked = item.specialItem = false;
                        }
                    }

                    // With no special name offered the item cannot become special.
                    if (cbSpecialName.SelectedItem == null)
                    {
                        bError = true;
                        cbSpecialItem.Checked = item.specialItem = false;
                    }

                    if (!bError)
                    {
                        item.name = cbSpecialName.SelectedItem.ToString();
                    }
                }
                else
                {
                    // Picks the lowest free GenericN name. For example, with Generic1 and Generic2
                    // taken, the item becomes Generic3. The loop always ends because only a finite
                    // number of names are in use.
                    int x = 1;
                    bool done = false;
                    do
                    {
                        string sGeneric = String.Format("Generic{0}", x);

                        if (piItem.list.idFromName(sGeneric) == -1)
                        {
                            item.name = sGeneric;
                            done = true;
                        }
                        x++;
                    } while (!done);
                }

                // After an error the rows and the saved file stay as they were. Only
                // item.specialItem has been set back to false in memory.
                if (!bError)
                {

                    // Replacing the entry in place keeps the selected index on the renamed item.
                    lbItems.Items[selectedItem] = item.name;

                    piItem.list.save();
                    updateProperties();
                    updateList();
                }
            }
        }

        /// <summary>
        /// Reloads the special-name choice each time the name box becomes visible, then refreshes
        /// the editors.
        /// </summary>
        private void GbItemName_VisibleChanged(object sender, EventArgs e)
        {
            if (this.gbItemName.Visible)
            {
                cbSpecialName.Items.Clear();
                // Only the first special name is offered in the combo.
                if (specialItemNames.Count > 0)
                {
                    cbSpecialName.Items.Add(specialItemNames[0]);
                    // Selecting the single entry is what lets CbSpecialItem_Click read
                    // SelectedItem.
                    cbSpecialName.SelectedItem = specialItemNames[0];
                }
                updateProperties();
            }
        }

        /// <summary>
        /// components owns imageList1, so disposing it frees the image list with this control.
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
        /// Builds the layout. The group boxes are added to panel1 in reverse order because controls
        /// docked to the top are laid out from the back of the z-order, so gbItemName, added last,
        /// sits at the top.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(piSetupItemsControl));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.nudCharacterCount = new System.Windows.Forms.NumericUpDown();
            this.gbDefaultText = new System.Windows.Forms.GroupBox();
            this.cbDefaultText = new System.Windows.Forms.ComboBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.tbDefaultText = new System.Windows.Forms.TextBox();
            this.gbCharacterCount = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.gbDataType = new System.Windows.Forms.GroupBox();
            this.lbList = new System.Windows.Forms.ListBox();
            this.cbDataType = new System.Windows.Forms.ComboBox();
            this.pbDataType = new System.Windows.Forms.PictureBox();
            this.lbItems = new System.Windows.Forms.ListBox();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsbAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbRemove = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbUpListItem = new System.Windows.Forms.ToolStripButton();
            this.tsbDownListItem = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbItemName = new System.Windows.Forms.GroupBox();
            this.cbSpecialItem = new System.Windows.Forms.CheckBox();
            this.cbSpecialName = new System.Windows.Forms.ComboBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.pbName = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudCharacterCount)).BeginInit();
            this.gbDefaultText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.gbCharacterCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbDataType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDataType)).BeginInit();
            this.tsMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbItemName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbName)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "text1.png");
            this.imageList1.Images.SetKeyName(1, "list1.png");
            this.imageList1.Images.SetKeyName(2, "datetime1.png");
            // 
            // nudCharacterCount
            // 
            this.nudCharacterCount.BackColor = System.Drawing.SystemColors.Info;
            this.nudCharacterCount.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.nudCharacterCount.Location = new System.Drawing.Point(65, 27);
            this.nudCharacterCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCharacterCount.Name = "nudCharacterCount";
            this.nudCharacterCount.Size = new System.Drawing.Size(238, 27);
            this.nudCharacterCount.TabIndex = 2;
            this.nudCharacterCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCharacterCount.ValueChanged += new System.EventHandler(this.NudCharacterCount_ValueChanged);
            // 
            // gbDefaultText
            // 
            this.gbDefaultText.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.gbDefaultText.Controls.Add(this.cbDefaultText);
            this.gbDefaultText.Controls.Add(this.pictureBox2);
            this.gbDefaultText.Controls.Add(this.tbDefaultText);
            this.gbDefaultText.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbDefaultText.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.gbDefaultText.Location = new System.Drawing.Point(0, GBNAME_EXPANDED);
            this.gbDefaultText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gbDefaultText.Name = "gbDefaultText";
            this.gbDefaultText.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gbDefaultText.Size = new System.Drawing.Size(334, GBNAME_NORMAL);
            this.gbDefaultText.TabIndex = 10;
            this.gbDefaultText.TabStop = false;
            this.gbDefaultText.Text = "Default text";
            // 
            // cbDefaultText
            // 
            this.cbDefaultText.BackColor = System.Drawing.SystemColors.Info;
            this.cbDefaultText.FormattingEnabled = true;
            this.cbDefaultText.Location = new System.Drawing.Point(65, 27);
            this.cbDefaultText.Name = "cbDefaultText";
            this.cbDefaultText.Size = new System.Drawing.Size(236, 28);
            this.cbDefaultText.TabIndex = 2;
            this.cbDefaultText.SelectedIndexChanged += new System.EventHandler(this.CbDefaultText_SelectedIndexChanged);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(2, 18);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(48, 48);
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // tbDefaultText
            // 
            this.tbDefaultText.BackColor = System.Drawing.SystemColors.Info;
            this.tbDefaultText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbDefaultText.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.tbDefaultText.Location = new System.Drawing.Point(67, 28);
            this.tbDefaultText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbDefaultText.Name = "tbDefaultText";
            this.tbDefaultText.Size = new System.Drawing.Size(234, 27);
            this.tbDefaultText.TabIndex = 1;
            this.tbDefaultText.TextChanged += new System.EventHandler(this.TbDefaultText_TextChanged);
            // 
            // gbCharacterCount
            // 
            this.gbCharacterCount.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.gbCharacterCount.Controls.Add(this.nudCharacterCount);
            this.gbCharacterCount.Controls.Add(this.pictureBox1);
            this.gbCharacterCount.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbCharacterCount.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.gbCharacterCount.Location = new System.Drawing.Point(0, 166);
            this.gbCharacterCount.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gbCharacterCount.Name = "gbCharacterCount";
            this.gbCharacterCount.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gbCharacterCount.Size = new System.Drawing.Size(334, GBNAME_NORMAL);
            this.gbCharacterCount.TabIndex = 11;
            this.gbCharacterCount.TabStop = false;
            this.gbCharacterCount.Text = "Character count";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(2, 18);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // gbDataType
            // 
            this.gbDataType.Controls.Add(this.lbList);
            this.gbDataType.Controls.Add(this.cbDataType);
            this.gbDataType.Controls.Add(this.pbDataType);
            this.gbDataType.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbDataType.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.gbDataType.Location = new System.Drawing.Point(0, 236);
            this.gbDataType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gbDataType.Name = "gbDataType";
            this.gbDataType.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gbDataType.Size = new System.Drawing.Size(334, 351);
            this.gbDataType.TabIndex = 15;
            this.gbDataType.TabStop = false;
            this.gbDataType.Text = "Data Type";
            // 
            // lbList
            // 
            this.lbList.BackColor = System.Drawing.SystemColors.Info;
            this.lbList.FormattingEnabled = true;
            this.lbList.ItemHeight = 20;
            this.lbList.Location = new System.Drawing.Point(67, 85);
            this.lbList.Name = "lbList";
            this.lbList.Size = new System.Drawing.Size(234, 244);
            this.lbList.TabIndex = 17;
            // 
            // cbDataType
            // 
            this.cbDataType.BackColor = System.Drawing.SystemColors.Info;
            this.cbDataType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDataType.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.cbDataType.FormattingEnabled = true;
            this.cbDataType.ItemHeight = 48;
            this.cbDataType.Items.AddRange(new object[] {
            "Text",
            "Numeric",
            "List",
            "Datetime"});
            this.cbDataType.Location = new System.Drawing.Point(67, 20);
            this.cbDataType.Margin = new System.Windows.Forms.Padding(0);
            this.cbDataType.Name = "cbDataType";
            this.cbDataType.Size = new System.Drawing.Size(234, 54);
            this.cbDataType.TabIndex = 16;
            this.cbDataType.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.CbDataType_DrawItem);
            this.cbDataType.DropDownClosed += new System.EventHandler(this.CbDataType_DropDownClosed);
            // 
            // pbDataType
            // 
            this.pbDataType.Image = ((System.Drawing.Image)(resources.GetObject("pbDataType.Image")));
            this.pbDataType.Location = new System.Drawing.Point(2, 23);
            this.pbDataType.Margin = new System.Windows.Forms.Padding(0);
            this.pbDataType.Name = "pbDataType";
            this.pbDataType.Size = new System.Drawing.Size(48, 48);
            this.pbDataType.TabIndex = 15;
            this.pbDataType.TabStop = false;
            // 
            // lbItems
            // 
            this.lbItems.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbItems.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lbItems.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lbItems.FormattingEnabled = true;
            this.lbItems.ItemHeight = 48;
            this.lbItems.Location = new System.Drawing.Point(1, 71);
            this.lbItems.Name = "lbItems";
            this.lbItems.Size = new System.Drawing.Size(250, 601);
            this.lbItems.TabIndex = 16;
            this.lbItems.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.LbItems_DrawItem);
            this.lbItems.SelectedIndexChanged += new System.EventHandler(this.LbItems_SelectedIndexChanged);
            // 
            // tsMain
            // 
            this.tsMain.BackColor = System.Drawing.Color.Transparent;
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAdd,
            this.tsbRemove,
            this.toolStripSeparator1,
            this.tsbUpListItem,
            this.tsbDownListItem});
            this.tsMain.Location = new System.Drawing.Point(1, 1);
            this.tsMain.Name = "tsMain";
            this.tsMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsMain.Size = new System.Drawing.Size(594, GBNAME_NORMAL);
            this.tsMain.TabIndex = 18;
            this.tsMain.Text = "toolStrip1";
            // 
            // tsbAdd
            // 
            this.tsbAdd.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsbAdd.Image = ((System.Drawing.Image)(resources.GetObject("tsbAdd.Image")));
            this.tsbAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Size = new System.Drawing.Size(52, 67);
            this.tsbAdd.Text = "Add";
            this.tsbAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbAdd.ToolTipText = "Add list item";
            this.tsbAdd.Click += new System.EventHandler(this.TsbAdd_Click);
            // 
            // tsbRemove
            // 
            this.tsbRemove.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsbRemove.Image = ((System.Drawing.Image)(resources.GetObject("tsbRemove.Image")));
            this.tsbRemove.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemove.Name = "tsbRemove";
            this.tsbRemove.Size = new System.Drawing.Size(58, 67);
            this.tsbRemove.Text = "Remove";
            this.tsbRemove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbRemove.ToolTipText = "Remove selected list item";
            this.tsbRemove.Click += new System.EventHandler(this.TsbRemove_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 53);
            // 
            // tsbUpListItem
            // 
            this.tsbUpListItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsbUpListItem.Image = ((System.Drawing.Image)(resources.GetObject("tsbUpListItem.Image")));
            this.tsbUpListItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbUpListItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUpListItem.Name = "tsbUpListItem";
            this.tsbUpListItem.Size = new System.Drawing.Size(52, 67);
            this.tsbUpListItem.Text = "Up";
            this.tsbUpListItem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbUpListItem.ToolTipText = "Move selected list item up one";
            this.tsbUpListItem.Click += new System.EventHandler(this.TsbUpListItem_Click);
            // 
            // tsbDownListItem
            // 
            this.tsbDownListItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.tsbDownListItem.Image = ((System.Drawing.Image)(resources.GetObject("tsbDownListItem.Image")));
            this.tsbDownListItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbDownListItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDownListItem.Name = "tsbDownListItem";
            this.tsbDownListItem.Size = new System.Drawing.Size(52, 67);
            this.tsbDownListItem.Text = "Down";
            this.tsbDownListItem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbDownListItem.ToolTipText = "Move selected list item down one";
            this.tsbDownListItem.Click += new System.EventHandler(this.TsbDownListItem_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gbDataType);
            this.panel1.Controls.Add(this.gbCharacterCount);
            this.panel1.Controls.Add(this.gbDefaultText);
            this.panel1.Controls.Add(this.gbItemName);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(251, 71);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(334, 601);
            this.panel1.TabIndex = 19;
            this.panel1.VisibleChanged += new System.EventHandler(this.Panel1_VisibleChanged);
            // 
            // gbItemName
            // 
            this.gbItemName.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.gbItemName.Controls.Add(this.cbSpecialItem);
            this.gbItemName.Controls.Add(this.cbSpecialName);
            this.gbItemName.Controls.Add(this.tbName);
            this.gbItemName.Controls.Add(this.pbName);
            this.gbItemName.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbItemName.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.gbItemName.Location = new System.Drawing.Point(0, 0);
            this.gbItemName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gbItemName.Name = "gbItemName";
            this.gbItemName.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gbItemName.Size = new System.Drawing.Size(334, GBNAME_EXPANDED);
            this.gbItemName.TabIndex = 12;
            this.gbItemName.TabStop = false;
            this.gbItemName.Text = "Name";
            this.gbItemName.VisibleChanged += new System.EventHandler(this.GbItemName_VisibleChanged);
            // 
            // cbSpecialItem
            // 
            this.cbSpecialItem.AutoSize = true;
            this.cbSpecialItem.Location = new System.Drawing.Point(65, 62);
            this.cbSpecialItem.Name = "cbSpecialItem";
            this.cbSpecialItem.Size = new System.Drawing.Size(110, 24);
            this.cbSpecialItem.TabIndex = 7;
            this.cbSpecialItem.Text = "Special item";
            this.cbSpecialItem.UseVisualStyleBackColor = true;
            this.cbSpecialItem.Click += new System.EventHandler(this.CbSpecialItem_Click);
            // 
            // cbSpecialName
            // 
            this.cbSpecialName.BackColor = System.Drawing.SystemColors.Info;
            this.cbSpecialName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSpecialName.FormattingEnabled = true;
            this.cbSpecialName.Location = new System.Drawing.Point(65, 27);
            this.cbSpecialName.Name = "cbSpecialName";
            this.cbSpecialName.Size = new System.Drawing.Size(238, 28);
            this.cbSpecialName.TabIndex = 6;
            // 
            // tbName
            // 
            this.tbName.BackColor = System.Drawing.SystemColors.Info;
            this.tbName.Location = new System.Drawing.Point(65, 27);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(238, 27);
            this.tbName.TabIndex = 4;
            this.tbName.TextChanged += new System.EventHandler(this.TbName_TextChanged);
            // 
            // pbName
            // 
            this.pbName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pbName.Image = ((System.Drawing.Image)(resources.GetObject("pbName.Image")));
            this.pbName.Location = new System.Drawing.Point(2, 18);
            this.pbName.Margin = new System.Windows.Forms.Padding(0);
            this.pbName.Name = "pbName";
            this.pbName.Size = new System.Drawing.Size(48, 48);
            this.pbName.TabIndex = 0;
            this.pbName.TabStop = false;
            // 
            // piSetupItemsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lbItems);
            this.Controls.Add(this.tsMain);
            this.Name = "piSetupItemsControl";
            this.Padding = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.Size = new System.Drawing.Size(595, 672);
            ((System.ComponentModel.ISupportInitialize)(this.nudCharacterCount)).EndInit();
            this.gbDefaultText.ResumeLayout(false);
            this.gbDefaultText.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.gbCharacterCount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbDataType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbDataType)).EndInit();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.gbItemName.ResumeLayout(false);
            this.gbItemName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbName)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Picks the default for LIST items. Its entries are rebuilt from item.listItems.
        /// </summary>
        private ComboBox cbDefaultText;
        /// <summary>
        /// Holds at most the first special name, and only after GbItemName_VisibleChanged has run.
        /// </summary>
        private ComboBox cbSpecialName;
        /// <summary>
        /// Shown only for generic items. Its Click handler reads Checked after the toggle.
        /// </summary>
        private CheckBox cbSpecialItem;
    }
}
