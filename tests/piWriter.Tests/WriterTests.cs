/*
 * Drives the Writer tab against one template built in the constructor, checking the session queue
 * through SQL on piSession and the files written to the cache folder. xUnit makes a new instance
 * per test, so the constructor's TestEnv, main form and template are fresh each time, and each
 * test wraps its body in using (env). The helpers type values into the writer's boxes and Auto
 * ranges, fake a barcode scan, and read the queue back. Session columns are named pi plus an item
 * id; the assertions read pi2 as CaseNo, pi99 as Generic1, pi7 as Stain, pi5 as Level, pi3 as
 * Suffix1, pi108 as the template id and pi112 as the transaction id.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using alroVan;
using Xunit;

namespace piWriter.Tests
{
    /// <summary>
    /// The Writer tab on a template with a translator, User items (text, number, list) and two
    /// Auto items: Level (Increment after a post) and Suffix1 (Reset).
    /// </summary>
    public class WriterTests
    {
        readonly TestEnv env = new TestEnv();
        readonly frmMain main;
        readonly ucPiWriterLite writer;
        readonly piTemplateBase template;

        public WriterTests()
        {
            main = env.startMain();
            // Level and Suffix1 get the defaults 1 and A; Suffix1's RESET later returns it to A.
            // Generic1 becomes numeric, and Stain becomes a list whose default is H&E.
            item("Level").defaultText = "1";
            item("Suffix1").defaultText = "A";
            item("Generic1").dataType = piDatatype.DATA_TYPE.NUMERIC;
            piItem stain = item("Stain");
            stain.dataType = piDatatype.DATA_TYPE.LIST;
            stain.listItems.AddRange(new[] { "H&E", "PAS" });
            stain.defaultText = "H&E";
            piItem.list.save();

            // The translator splits at commas and assigns the fields in order to CaseNo, Generic1
            // and Stain; its id 0 is the template's translatorID.
            piTranslator translator = new piTranslator { id = 0, name = "scan" };
            translator.delimiters.Add(new delimiter(","));
            foreach (string name in new[] { "CaseNo", "Generic1", "Stain" })
                translator.items.Add(new piTranslatorItem { name = name, assignedItemID = item(name).id });
            piTranslator.list.Add(translator);
            piTranslator.list.save();

            template = new piTemplateBase { id = 0, name = "slides", templateType = piTemplateBase.TEMPLATE_TYPE.SLIDE, translatorID = 0 };
            // This item order is the field order of the cache files, as the print test expects.
            // UserInitials comes first and stays blank, then CaseNo, Generic1, Stain, Level and
            // Suffix1, and last TemplateID, which is written as the template name.
            foreach (var (name, type) in new[] { ("UserInitials", "Normal"), ("CaseNo", "User"), ("Generic1", "User"), ("Stain", "User"), ("Level", "Auto"), ("Suffix1", "Auto"), ("TemplateID", "Normal") })
                template.items.Add(new piTemplateItemBase(item(name).id) { controlType = piTemplateItemBase.controlTypeFromText(type) });
            // Level is the first auto and Suffix1 the second. Add steps the second one fastest,
            // giving 1A, 1B, 2A, 2B, and the order test swaps the two.
            template.autos.insert(0, "Level");
            template.autos.insert(1, "Suffix1");
            template.autos[0].postAction = piAuto.AUTO_POST_ACTION.INCREMENT;
            template.autos[1].postAction = piAuto.AUTO_POST_ACTION.RESET;
            piTemplateBase.list.Add(template);
            piTemplateBase.list.save();

            writer = TestEnv.field<ucPiWriterLite>(main, "ucPiWriter");
            // The form was shown before this template existed, so the writer tab is made visible
            // again to pick it up; the first test expects the tbCaseNo box to exist afterwards.
            showWriterAgain();
        }

        static piItem item(string name) => (piItem)piItem.list.fromName(name);

        void showWriterAgain()
        {
            TabControl tabs = TestEnv.field<TabControl>(main, "tabEdit");
            // Leaving for the templates tab and coming back runs the writer's visibility handling
            // again.
            tabs.SelectedIndex = 3;
            tabs.SelectedIndex = 0;
            settingsLoaded(writer);
        }

        // the saved user settings are loaded once, a second after the start
        static void settingsLoaded(ucPiWriterLite writer)
        {
            Timer settings = TestEnv.field<Timer>(writer, "tmrLoadUserSettings");
            // Spins the message loop until the timer has disabled itself; it keeps blocking for as
            // long as the timer stays enabled.
            while (settings.Enabled)
                Application.DoEvents();
        }

        T box<T>(string name) where T : Control => TestEnv.control<T>(writer, name);

        /// <summary>
        /// ucAuto.autoCtls is a static list of the Auto controls, searched here by rule name.
        /// </summary>
        ucAuto auto(string name) => ucAuto.autoCtls.First(a => a.RuleName == name);

        void type(string caseNo, string number, string stain, string levels, string suffixes)
        {
            box<TextBox>("tbCaseNo").Text = caseNo;
            box<TextBox>("tbGeneric1").Text = number;
            box<ComboBox>("cbStain").SelectedItem = stain;
            // Ranges are written as from.to, so 1.2 sets Level from 1 to 2. The value must contain
            // a dot, or Split has no second element.
            auto("Level").fromValue = levels.Split('.')[0];
            auto("Level").toValue = levels.Split('.')[1];
            auto("Suffix1").fromValue = suffixes.Split('.')[0];
            auto("Suffix1").toValue = suffixes.Split('.')[1];
        }

        /// <summary>
        /// pi106, which the print test reads as Unix milliseconds, orders the rows.
        /// </summary>
        List<DataRow> session() =>
            pidbLite.current.getWIPDataTable("SELECT * FROM piSession ORDER BY pi106").Rows.Cast<DataRow>().ToList();

        [Fact]
        public void AddQueuesOneRecordPerAutoCombinationThenAppliesPostActions()
        {
            using (env)
            {
                Assert.Single(writer.Controls.Find("tbCaseNo", true));
                type("C-17", "5", "PAS", "1.2", "A.B");
                // The count box shows 2 Levels times 2 suffixes, which is 4.
                Assert.Equal("4", TestEnv.field<TextBox>(writer, "tbCount").Text);

                TestEnv.click(writer, "tsbAdd");

                List<DataRow> rows = session();
                // Each record repeats the User values and template id 0, but gets its own
                // transaction id and pi106 value.
                Assert.Equal(new[] { "1A", "1B", "2A", "2B" }, rows.Select(r => $"{r["pi5"]}{r["pi3"]}"));
                Assert.All(rows, r => Assert.Equal("C-17|5|PAS|0", $"{r["pi2"]}|{r["pi99"]}|{r["pi7"]}|{r["pi108"]}"));
                Assert.Equal(4, rows.Select(r => r["pi112"]).Distinct().Count());
                Assert.Equal(4, rows.Select(r => r["pi106"]).Distinct().Count());
                // After Add, Level's INCREMENT starts it at 3, one past the old end 2, and
                // Suffix1's RESET sets both ends back to its default A.
                Assert.Equal("3", auto("Level").fromValue);
                Assert.Equal("A", auto("Suffix1").fromValue);
                Assert.Equal("A", auto("Suffix1").toValue);
            }
        }

        [Fact]
        public void UnmeasurableRangeIsRefused()
        {
            using (env)
            {
                // A Level range from B to A cannot be counted, so the count box shows -1 in red.
                type("C-17", "5", "PAS", "B.A", "A.A");
                TextBox count = TestEnv.field<TextBox>(writer, "tbCount");
                Assert.Equal("-1", count.Text);
                Assert.Equal(System.Drawing.Color.Red, count.BackColor);

                bool asked = false;
                // The refusal appears as a modal form titled Warning, which is matched by caption
                // rather than by type; no row is queued.
                TestEnv.answer<Form>(d => { asked = true; d.Close(); }, "Warning");
                TestEnv.click(writer, "tsbAdd");
                Assert.True(asked);
                Assert.Empty(session());
            }
        }

        [Fact]
        public void RecordCountItemSetsHowManyRecordsAreAdded()
        {
            using (env)
            {
                // With siRecordCount naming Generic1, its value 3 sets the number of records, so
                // Level steps 1, 2, 3 even though its range reaches 9.
                piEnvironmentLite.current.siRecordCount = "Generic1";
                type("C-17", "3", "PAS", "1.9", "A.A");
                box<TextBox>("tbGeneric1").Text = "3";
                TestEnv.click(writer, "tsbAdd");
                Assert.Equal(new[] { "1", "2", "3" }, session().Select(r => (string)r["pi5"]));
            }
        }
    
        void scan(string barcode)
        {
            // OnKeyDown is protected, so Return is delivered by reflection after the barcode text
            // is set.
            Control scanner = TestEnv.control<BarcodeTextBox>(writer, "tbScanner");
            scanner.Text = barcode;
            typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(scanner, new object[] { new KeyEventArgs(Keys.Return) });
        }

        [Fact]
        public void ScanIsSplitIntoItsItemsAndAdded()
        {
            using (env)
            {
                type("", "", "H&E", "1.1", "A.A");
                // C-20,7,PAS splits into CaseNo, Generic1 and Stain and queues one record with the
                // current Auto values 1 and A.
                scan("C-20,7,PAS");
                Assert.Equal("C-20|7|PAS|1|A", string.Join("|", session().Select(r => $"{r["pi2"]}|{r["pi99"]}|{r["pi7"]}|{r["pi5"]}|{r["pi3"]}")));

                // With scanDataToScreenItemsOnly set, the scan only fills the boxes and queues
                // nothing.
                piEnvironmentLite.current.scanDataToScreenItemsOnly = true;
                scan("C-21,8,H&E");
                Assert.Single(session());
                Assert.Equal("C-21", box<TextBox>("tbCaseNo").Text);
                Assert.Equal("8", box<TextBox>("tbGeneric1").Text);
                Assert.Equal("H&E", box<ComboBox>("cbStain").SelectedItem);

                // a scan that sets the inner auto: the outer range 1..2 adds two records with its value
                piEnvironmentLite.current.scanDataToScreenItemsOnly = false;
                ((piTranslator)piTranslator.list.fromID(0)).items.Add(new piTranslatorItem { name = "Suffix1", assignedItemID = item("Suffix1").id });
                type("", "", "H&E", "1.2", "A.B");
                scan("C-22,9,PAS,D");
                // Skip(1) passes over the row from the first scan.
                Assert.Equal(new[] { "1D", "2D" }, session().Skip(1).Select(r => $"{r["pi5"]}{r["pi3"]}"));
            }
        }

        [Fact]
        public void ToPrinterWritesSelectedRowsToCacheFilesAndTakesThemOffTheQueue()
        {
            using (env)
            {
                type("C-17", "5", "PAS", "1.2", "A.A");
                // Two records are queued, with Level 1 and Level 2.
                TestEnv.click(writer, "tsbAdd");
                List<DataRow> rows = session();

                string warning = null;
                TestEnv.answer<frmWarning>(d => { warning = d.caption; d.Close(); });
                // With no cache directory set, Print warns and leaves both rows queued.
                writer.sessionGrid.selectAll();
                TestEnv.click(writer, "tsbPrint");
                Assert.Equal("Please select a valid Cache directory!", warning);
                Assert.Equal(2, session().Count);

                string cache = System.IO.Path.Combine(env.root, "cache");
                System.IO.Directory.CreateDirectory(cache);
                piEnvironmentLite.current.cache = cache;
                writer.sessionGrid.selectAll();
                TestEnv.click(writer, "tsbPrint");

                Assert.Empty(session());
                foreach (DataRow row in rows)
                {
                    // Each file is named after the row's pi112 transaction id. It holds the row's
                    // fields separated by commas, with a blank UserInitials first and the template
                    // name last, and it gets the row's pi106 time as its last write time.
                    string file = System.IO.Path.Combine(cache, $"_{row["pi112"]}.txt");
                    Assert.Equal($",C-17,5,PAS,{row["pi5"]},A,slides,", System.IO.File.ReadAllText(file).TrimEnd());
                    System.DateTime time = System.DateTimeOffset.FromUnixTimeMilliseconds(System.Convert.ToInt64(row["pi106"])).LocalDateTime;
                    Assert.Equal(time, System.IO.File.GetLastWriteTime(file));
                }

                // the row selected in a grid sorted by Level, from 2 down
                type("C-18", "5", "PAS", "1.2", "A.A");
                TestEnv.click(writer, "tsbAdd");
                DataGridView grid = TestEnv.field<DataGridView>(writer.sessionGrid, "dgvDataView");
                // Sorted descending, grid row 0 is Level 2, so the Level 1 row that remains shows
                // that Print maps the selection through the sort.
                grid.Sort(grid.Columns["Level"], System.ComponentModel.ListSortDirection.Descending);
                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                TestEnv.click(writer, "tsbPrint");
                Assert.Equal("1", (string)session().Single()["pi5"]);

                // a cache file that cannot be written, and a row whose template is gone, stay queued
                string blocked = System.IO.Path.Combine(cache, $"_{session().Single()["pi112"]}.txt");
                // A directory with the cache file's name makes the write fail. Whatever modal form
                // appears is closed, and the row stays queued.
                System.IO.Directory.CreateDirectory(blocked);
                TestEnv.answer<Form>(d => d.Close());
                writer.sessionGrid.selectAll();
                TestEnv.click(writer, "tsbPrint");
                Assert.Single(session());
                System.IO.Directory.Delete(blocked);
                // No template has id 9, so the row's template cannot be found and Print leaves the
                // row queued.
                pidbLite.current.query("UPDATE piSession SET pi108 = 9");
                writer.sessionGrid.selectAll();
                TestEnv.click(writer, "tsbPrint");
                Assert.Single(session());
            }
        }

        [Fact]
        public void ColumnFilterShowsOnlyTheRowsWithTheChosenValue()
        {
            using (env)
            {
                foreach (string caseNo in new[] { "C-17", "C-18" })
                {
                    type(caseNo, "5", "PAS", "1.1", "A.A");
                    TestEnv.click(writer, "tsbAdd");
                }
                // Turning on the filter flag and sending a header click by reflection fills
                // cbColumn with the column's values. Choosing one value hides the other rows.
                piColumnInfo.fromName("CaseNo").filter = true;
                DataGridView grid = TestEnv.field<DataGridView>(writer.sessionGrid, "dgvDataView");
                typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(grid.Columns["CaseNo"].Index, -1, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)) });
                ComboBox values = TestEnv.field<ComboBox>(writer.sessionGrid, "cbColumn");
                Assert.Equal(new[] { "C-17", "C-18" }, values.Items.Cast<string>().OrderBy(v => v));
                values.SelectedItem = "C-18";
                Assert.Equal(new[] { "C-18" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["CaseNo"].Value));
            }
        }

        [Fact]
        public void AutoOrderMovesEachAutoWithItsPostAction()
        {
            using (env)
            {
                frmEditAutoOrder order = new frmEditAutoOrder();
                order.Show();
                // Index 1 is Suffix1. Moving it up is expected to save the new order, with each
                // post action kept on its own auto.
                TestEnv.field<ListBox>(order, "lbAutos").SelectedIndex = 1;
                TestEnv.click(order, "tsbUp");
                piTemplateBase.list.Clear();
                piTemplateBase.list.loadXML();
                Assert.Equal(new[] { "Suffix1 RESET", "Level INCREMENT" },
                    ((piTemplateBase)piTemplateBase.list[0]).autos.Select(a => $"{piItem.list.nameFromID(a.itemID)} {a.postAction}"));
            }
        }

        [Fact]
        public void SelectAllAndDeleteEmptyTheQueue()
        {
            using (env)
            {
                type("C-17", "5", "PAS", "1.3", "A.A");
                TestEnv.click(writer, "tsbAdd");
                // The range 1.3 queues three rows; Select All selects all three, and Remove
                // Selected deletes them.
                Assert.Equal(3, session().Count);
                TestEnv.click(writer, "tsbSelectAll");
                Assert.Equal(3, TestEnv.field<DataGridView>(writer.sessionGrid, "dgvDataView").SelectedRows.Count);
                TestEnv.click(writer, "tsbRemoveSelected");
                Assert.Empty(session());
            }
        }
    
        [Fact]
        public void AutoAddIsSavedAndWritesEachNewRecordToTheCache()
        {
            using (env)
            {
                // Turning on auto print writes both hub.xml and userSettings.xml at once.
                TestEnv.click(writer, "tsbAutoPrint");
                Assert.Contains("<autoSendToDevice>True</autoSendToDevice>", System.IO.File.ReadAllText(env.config("hub.xml")));
                Assert.Contains("<autoPrint>True</autoPrint>", System.IO.File.ReadAllText(env.config("userSettings.xml")));

                type("C-17", "5", "PAS", "1.1", "A.A");
                // Without a cache folder, the automatic send warns and the new record stays
                // queued.
                TestEnv.answer<frmWarning>(d => d.Close());
                TestEnv.click(writer, "tsbAdd");
                Assert.Single(session());

                string cache = System.IO.Path.Combine(env.root, "cache");
                System.IO.Directory.CreateDirectory(cache);
                piEnvironmentLite.current.cache = cache;
                // With a cache, the new record, Level 2 after the increment, goes straight to a
                // file and leaves the queue, so only the first record remains.
                TestEnv.click(writer, "tsbAdd");
                Assert.Single(session());
                Assert.Equal(",C-17,5,PAS,2,A,slides,", System.IO.File.ReadAllText(System.IO.Directory.GetFiles(cache).Single()).TrimEnd());

                // a hidden template id is sent blank
                System.IO.File.Delete(System.IO.Directory.GetFiles(cache).Single());
                // OnClick is protected, so the checkbox click is raised by reflection; the next
                // record has Level 3.
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(TestEnv.control<CheckBox>(writer, "TemplateID"), new object[] { System.EventArgs.Empty });
                TestEnv.click(writer, "tsbAdd");
                Assert.Equal(",C-17,5,PAS,3,A,,", System.IO.File.ReadAllText(System.IO.Directory.GetFiles(cache).Single()).TrimEnd());
            }
        }

        [Fact]
        public void HiddenItemIsBlankedAndPostActionsAreSavedInTheTemplate()
        {
            using (env)
            {
                type("C-17", "5", "PAS", "1.1", "A.A");
                CheckBox show = TestEnv.control<CheckBox>(writer, "CaseNo");
                // The CaseNo checkbox is expected to uncheck, blank pi2 in the queued record, and
                // save show 0 for item 2 in template.xml at once.
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(show, new object[] { System.EventArgs.Empty });
                Assert.False(show.Checked);
                TestEnv.click(writer, "tsbAdd");
                Assert.Equal("", session().Single()["pi2"]);
                Assert.Contains("<controlType>User</controlType><id>2</id><reset>1</reset><show>0</show>", env.xml("template.xml"));

                foreach (var (name, action) in new[] { ("Stain", "Nothing"), ("Level", "Reset") })
                {
                    // Each item's button opens frmEditItemProperties, which is answered with the
                    // chosen post action. Stain's Nothing is saved as reset 0, and Level's Reset
                    // reaches its auto.
                    TestEnv.answer<frmEditItemProperties>(d => { TestEnv.control<ComboBox>(d, "cbPostAction").SelectedItem = action; d.DialogResult = DialogResult.OK; });
                    TestEnv.control<Button>(writer, "btn" + name).PerformClick();
                }
                Assert.Contains("<controlType>User</controlType><id>7</id><reset>0</reset>", env.xml("template.xml"));
                piTemplateBase.list.Clear();
                piTemplateBase.list.loadXML();
                Assert.Equal(piAuto.AUTO_POST_ACTION.RESET, ((piTemplateBase)piTemplateBase.list[0]).autos.fromName("Level").postAction);
            }
        }

        [Fact]
        public void UserSettingsComeBackAfterTheNextStart()
        {
            using (env)
            {
                type("C-17", "5", "PAS", "2.3", "B.C");
                TestEnv.click(writer, "tsbAutoPrint");
                // Disposing the form and starting a new one stands for the next program start;
                // settingsLoaded then waits for the timer to bring the settings back.
                main.Dispose();

                frmMain again = env.startMain();
                ucPiWriterLite next = TestEnv.field<ucPiWriterLite>(again, "ucPiWriter");
                settingsLoaded(next);

                Assert.Equal("C-17", TestEnv.control<TextBox>(next, "tbCaseNo").Text);
                Assert.Equal("5", TestEnv.control<TextBox>(next, "tbGeneric1").Text);
                Assert.Equal("PAS", TestEnv.control<ComboBox>(next, "cbStain").SelectedItem);
                Assert.Equal("2-3 B-C", $"{auto("Level").fromValue}-{auto("Level").toValue} {auto("Suffix1").fromValue}-{auto("Suffix1").toValue}");
                Assert.True(TestEnv.field<ToolStripButton>(next, "tsbAutoPrint").Checked);

                // settings saved under a template without autos
                again.Dispose();
                // A hand-written settings file holding only CaseNo under id_2 and autoPrint False
                // is still expected to load.
                System.IO.File.WriteAllText(env.config("userSettings.xml"), "<Values><itemValues><id_2>C-19</id_2></itemValues><settings><autoPrint>False</autoPrint></settings></Values>");
                next = TestEnv.field<ucPiWriterLite>(env.startMain(), "ucPiWriter");
                settingsLoaded(next);
                Assert.Equal("C-19", TestEnv.control<TextBox>(next, "tbCaseNo").Text);
                Assert.False(TestEnv.field<ToolStripButton>(next, "tsbAutoPrint").Checked);
            }
        }
    }
}
