/*
 * Each test starts frmMain in a TestEnv, switches tabEdit to one editor's tab and drives that
 * editor's private controls, which it reaches with TestEnv.field, TestEnv.click and the raise
 * helper. Dialog replies are queued with TestEnv.answer before the click that opens the dialog. No
 * save button is pressed. The tests then read the saved XML from env or check the in-memory lists
 * to prove each edit was stored.
 */
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using alroVan;
using Xunit;

namespace piWriter.Tests
{
    /// <summary>
    /// The editors on frmMain's tabs, driven through their own controls.
    /// </summary>
    public class EditorTests
    {
        /// <summary>
        /// item.xml is read again on each call, so the node reflects what was last saved; null when
        /// no item has that name.
        /// </summary>
        static XmlNode itemNode(TestEnv env, string name)
        {
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(env.xml("item.xml"));
            return xd.SelectSingleNode($"/items/item[name='{name}']");
        }

        [Fact]
        public void ItemsEditorStoresCharacterCountAndDefaultText()
        {
            using (TestEnv env = new TestEnv())
            {
                frmMain f = env.startMain();
                TestEnv.field<TabControl>(f, "tabEdit").SelectedIndex = 1;
                piSetupItemsControl items = TestEnv.field<piSetupItemsControl>(f, "ucItems");
                TestEnv.field<ListBox>(items, "lbItems").SelectedItem = "CaseNo";
                TestEnv.field<NumericUpDown>(items, "nudCharacterCount").Value = 12;
                TestEnv.field<TextBox>(items, "tbDefaultText").Text = "C-1";

                XmlNode node = itemNode(env, "CaseNo");
                Assert.Equal("12", node["characterCount"].InnerText);
                Assert.Equal("C-1", node["defaultText"].InnerText);
            }
        }

        [Fact]
        public void ColumnWidthIsSavedWhenTheTabIsLeftAndShownByTheSessionGrid()
        {
            using (TestEnv env = new TestEnv())
            {
                frmMain f = env.startMain();
                TabControl tabs = TestEnv.field<TabControl>(f, "tabEdit");
                tabs.SelectedIndex = 4;
                DataGridView rows = TestEnv.field<DataGridView>(TestEnv.field<ucColumnEdit>(f, "ucColumns"), "dgvColumns");
                DataGridViewRow caseNo = rows.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "CaseNo");
                // The width goes in as the string 222 and is expected back as the int 222 in
                // piColumnInfo and in the session grid's column.
                caseNo.Cells[1].Value = "222";

                tabs.SelectedIndex = 0;
                // DoEvents processes the messages queued by the tab switch before the file and
                // grid are checked.
                Application.DoEvents();

                Assert.Contains("<Name>CaseNo</Name>", System.IO.File.ReadAllText(env.config("columns.xml")));
                Assert.Equal(222, piColumnInfo.fromName("CaseNo").width);
                ucDataGrid grid = TestEnv.field<ucPiWriterLite>(f, "ucPiWriter").sessionGrid;
                Assert.Equal(222, TestEnv.field<DataGridView>(grid, "dgvDataView").Columns["CaseNo"].Width);
            }
        }
    
        /// <summary>
        /// raise invokes a non-public instance method taking EventArgs, such as OnDropDownClosed or
        /// OnClick, to fire events that setting a property does not; a missing method makes Invoke
        /// throw on null.
        /// </summary>
        static void raise(Control c, string method) =>
            c.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new[] { typeof(System.EventArgs) }, null)
                .Invoke(c, new object[] { System.EventArgs.Empty });

        [Fact]
        public void ItemsEditorRenamesGenericsAndEditsTypesListsAndTheRecordCountItem()
        {
            using (TestEnv env = new TestEnv())
            {
                frmMain f = env.startMain();
                // Slides becomes the record count item name before the tab opens; the special item
                // checks below depend on it.
                piEnvironmentLite.current.siRecordCount = "Slides";
                TestEnv.field<TabControl>(f, "tabEdit").SelectedIndex = 1;
                piSetupItemsControl items = TestEnv.field<piSetupItemsControl>(f, "ucItems");
                ListBox lbItems = TestEnv.field<ListBox>(items, "lbItems");
                ComboBox dataType = TestEnv.field<ComboBox>(items, "cbDataType");
                TextBox defaultText = TestEnv.field<TextBox>(items, "tbDefaultText");

                lbItems.SelectedItem = "Generic15";
                TestEnv.field<TextBox>(items, "tbName").Text = "CaseNo";
                // After renaming Generic15 to the existing name CaseNo and then to Block, both
                // Block and CaseNo nodes exist, so the original CaseNo is expected to stay intact.
                TestEnv.field<TextBox>(items, "tbName").Text = "Block";
                Assert.NotNull(itemNode(env, "Block"));
                Assert.NotNull(itemNode(env, "CaseNo"));
                Assert.Contains("<ID>85</ID><Width>100</Width><Show>False</Show><Name>Block</Name>", System.IO.File.ReadAllText(env.config("columns.xml")));

                lbItems.SelectedItem = "Generic14";
                dataType.SelectedItem = "Numeric";
                // Selecting a data type is applied only once the dropdown closes, so the close is
                // raised by hand.
                raise(dataType, "OnDropDownClosed");
                // With Numeric selected the test expects the data type stored as 2 and 007 stored
                // as 7, while 7a is expected to leave the default text empty.
                defaultText.Text = "007";
                Assert.Equal("2|7", $"{itemNode(env, "Generic14")["dataType"].InnerText}|{itemNode(env, "Generic14")["defaultText"].InnerText}");
                defaultText.Text = "7a";
                Assert.Equal("", itemNode(env, "Generic14")["defaultText"].InnerText);

                lbItems.SelectedItem = "Stain";
                dataType.SelectedItem = "List";
                raise(dataType, "OnDropDownClosed");
                // H&E, PAS and IHC are added, Up on row 2 gives H&E, IHC, PAS, and removing row 0
                // leaves IHC, PAS as asserted.
                foreach (string entry in new[] { "H&E", "PAS", "IHC" })
                {
                    TestEnv.answer<frmGetString>(d => { d.Value = entry; d.DialogResult = DialogResult.OK; });
                    TestEnv.click(items, "tsbAdd");
                }
                ListBox entries = TestEnv.field<ListBox>(items, "lbList");
                entries.SelectedIndex = 2;
                TestEnv.click(items, "tsbUpListItem");
                entries.SelectedIndex = 0;
                TestEnv.click(items, "tsbRemove");
                TestEnv.field<ComboBox>(items, "cbDefaultText").SelectedItem = "PAS";
                XmlNode stain = itemNode(env, "Stain");
                Assert.Equal(new[] { "IHC", "PAS" }, stain.SelectNodes("listItem").Cast<XmlNode>().Select(n => n.InnerText));
                Assert.Equal("PAS", stain["defaultText"].InnerText);
                // Moving from the list item Stain to Suffix2 is expected to make the plain default
                // text box visible again.
                lbItems.SelectedItem = "Prefix";
                lbItems.SelectedItem = "Stain";
                lbItems.SelectedItem = "Suffix2";
                Assert.True(defaultText.Visible);

                lbItems.SelectedItem = "Generic13";
                CheckBox special = TestEnv.field<CheckBox>(items, "cbSpecialItem");
                // Clicking special on Generic13 is expected to save an item named Slides, the
                // record count name, with specialItem 1.
                raise(special, "OnClick");
                Assert.Equal("1", itemNode(env, "Slides")["specialItem"].InnerText);
                lbItems.SelectedItem = "Generic12";
                // A second special item brings up frmWarning, which is closed, and the box stays
                // unchecked.
                TestEnv.answer<frmWarning>(d => d.Close());
                raise(special, "OnClick");
                Assert.False(special.Checked);
                lbItems.SelectedItem = "Slides";
                // Unchecking Slides removes that name from item.xml; Generic1 and Generic12 are
                // then both expected to be saved as not special.
                raise(special, "OnClick");
                Assert.Null(itemNode(env, "Slides"));
                Assert.Equal("0", itemNode(env, "Generic1")["specialItem"].InnerText);
                Assert.Equal("0", itemNode(env, "Generic12")["specialItem"].InnerText);

                // no special name offered
                piSetupItemsControl.specialItemNames.Clear();
                GroupBox name = TestEnv.field<GroupBox>(items, "gbItemName");
                // Hiding and showing gbItemName comes before the click, after the list of special
                // names has been cleared.
                name.Visible = false;
                name.Visible = true;
                raise(special, "OnClick");
                // The result is read from piItem.list in memory rather than from item.xml.
                Assert.False(((piItem)piItem.list.fromName("Generic1")).specialItem);
            }
        }

        [Fact]
        public void TranslatorsEditorKeepsSharedListsAndMakesTranslatorsFromABarcode()
        {
            using (TestEnv env = new TestEnv())
            {
                frmMain f = env.startMain();
                // The extra 999 entry is counted in the later checks against
                // assignmentOrders.Count.
                piTranslatorCollection.assignmentOrders.Add(999);
                TestEnv.field<TabControl>(f, "tabEdit").SelectedIndex = 2;
                piSetupTranslatorsControl editor = TestEnv.field<piSetupTranslatorsControl>(f, "ucTranslators");

                // Adding a delimiter takes a Yes confirmation and then the delimiter text, queued
                // in that order.
                TestEnv.answer<frmConfirm>(d => d.DialogResult = DialogResult.Yes);
                TestEnv.answer<frmGetString>(d => { d.Value = "-"; d.DialogResult = DialogResult.OK; });
                TestEnv.click(editor, "tsbDelimiterAdd");
                Assert.Contains("<delimiterItem>-</delimiterItem>", env.xml("translator.xml"));
                TestEnv.field<ListBox>(editor, "lbDefaultDelimiters").SelectedItem = ",";
                TestEnv.answer<frmConfirm>(d => d.DialogResult = DialogResult.Yes);
                TestEnv.click(editor, "tsbDelimiterRemove");
                Assert.DoesNotContain("<delimiterItem>,</delimiterItem>", env.xml("translator.xml"));

                ListBox assignments = TestEnv.field<ListBox>(editor, "lbAssignments");
                assignments.SelectedIndex = 1;
                TestEnv.click(editor, "tsbAssignmentUp");
                // Up on row 1 swapping the first two entries to 2, 1, 3 implies the order began as
                // 1, 2, 3.
                Assert.Equal(new[] { 2, 1, 3 }, piTranslatorCollection.assignmentOrders.Take(3));

                // The barcode C-1-2 split at the chosen delimiter gives three fields, assigned in
                // assignment order to CaseNo, Prefix and Suffix1, and lbAssignments then shows one
                // row per field.
                TestEnv.answer<frmGetString>(d => { d.Value = "C-1-2"; d.DialogResult = DialogResult.OK; });
                TestEnv.answer<frmGetItem>(d => { d.list.SelectedItem = "-"; d.DialogResult = DialogResult.OK; });
                TestEnv.click(editor, "tsbAdd");
                piTranslator made = (piTranslator)piTranslator.list[0];
                Assert.Equal(made.name, TestEnv.field<ListBox>(editor, "lbTranslator").SelectedItem);
                Assert.Equal(new[] { "CaseNo", "Prefix", "Suffix1" }, made.items.Cast<piTranslatorItem>().Select(i => piItem.list.nameFromID(i.assignedItemID)));
                Assert.Equal(3, assignments.Items.Count);
                Assert.Contains("<barcode>C-1-2</barcode>", env.xml("translator.xml"));

                assignments.SelectedIndex = 2;
                // Moving row 2 up swaps the translator's last two items, giving CaseNo, Suffix1,
                // Prefix.
                TestEnv.click(editor, "tsbAssignmentUp");
                Assert.Equal(new[] { "CaseNo", "Suffix1", "Prefix" }, made.items.Cast<piTranslatorItem>().Select(i => piItem.list.nameFromID(i.assignedItemID)));
                TestEnv.field<TextBox>(editor, "tbName").Text = "cases";
                Assert.Contains("<name>cases</name>", env.xml("translator.xml"));

                // Row 0 of lbTranslator is expected to show the full shared assignment order,
                // while row 1 holds the made translator, whose removal empties piTranslator.list.
                TestEnv.field<ListBox>(editor, "lbTranslator").SelectedIndex = 0;
                Assert.Equal(piTranslatorCollection.assignmentOrders.Count, assignments.Items.Count);
                TestEnv.field<ListBox>(editor, "lbTranslator").SelectedIndex = 1;
                TestEnv.answer<frmConfirm>(d => d.DialogResult = DialogResult.Yes);
                TestEnv.click(editor, "tsbRemove");
                Assert.Empty(piTranslator.list);
                Assert.DoesNotContain("<name>cases</name>", env.xml("translator.xml"));

                // more fields than the assignment order has entries, then a translator without delimiter
                TestEnv.answer<frmGetString>(d => { d.Value = string.Join("-", Enumerable.Range(1, 30)); d.DialogResult = DialogResult.OK; });
                TestEnv.answer<frmGetItem>(d => { d.list.SelectedItem = "-"; d.DialogResult = DialogResult.OK; });
                TestEnv.click(editor, "tsbAdd");
                Assert.Equal(piTranslatorCollection.assignmentOrders.Count - 1, ((piTranslator)piTranslator.list[0]).items.Count);
                TestEnv.answer<frmGetString>(d => { d.Value = "C-9"; d.DialogResult = DialogResult.OK; });
                // Choosing btnNone instead of a delimiter is expected to make a translator of
                // object type translatorManual.
                TestEnv.answer<frmGetItem>(d => TestEnv.control<Button>(d, "btnNone").PerformClick());
                TestEnv.click(editor, "tsbAdd");
                Assert.Equal("translatorManual", ((piTranslator)piTranslator.list[1]).objectType);
            }
        }
    }
}
