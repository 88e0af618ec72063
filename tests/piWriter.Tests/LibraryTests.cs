/*
 * Tests the library layer without any forms: XML round trips of items and templates, the SQLite
 * session and translator tables, the log file, barcode splitting and Auto stepping. Each stateful
 * test runs inside a TestEnv, which points the file paths at a new temp folder and empties the
 * static lists. piFiles.init and loadXML therefore start from the shipped defaults, and nothing
 * carries over between tests.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using alroVan;
using Xunit;

namespace piWriter.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void XmlListsLoadWhatSaveWrote()
        {
            using (new TestEnv())
            {
                piFiles.init();
                piItem.list.loadXML();
                piItem stain = (piItem)piItem.list.fromName("Stain");
                stain.dataType = piDatatype.DATA_TYPE.LIST;
                // H&E holds an ampersand, so the round trip also covers XML escaping of list
                // entries.
                stain.listItems.AddRange(new[] { "H&E", "PAS" });
                Assert.True(piItem.list.save());

                piTemplateBase template = new piTemplateBase { id = 4, name = "slides", templateType = piTemplateBase.TEMPLATE_TYPE.CASSETTE };
                template.items.Add(new piTemplateItemBase(piItem.ITEM_STAIN_ID) { controlType = piTemplateItemBase.CONTROL_TYPE.USER, show = false });
                template.items.Add(new piTemplateItemBase(piItem.ITEM_LEVEL_ID) { controlType = piTemplateItemBase.CONTROL_TYPE.AUTO, padChar = '0' });
                // The auto is inserted by item name alone; after the reload it is expected to
                // carry the Level item's id.
                template.autos.insert(0, "Level");
                template.autos[0].postAction = piAuto.AUTO_POST_ACTION.INCREMENT;
                piTemplateBase.list.Add(template);
                Assert.True(piTemplateBase.list.save());

                // Both static lists are cleared first, so the later assertions depend only on what
                // save wrote to disk.
                piItem.list.Clear();
                piTemplateBase.list.Clear();
                Assert.True(piItem.list.loadXML());
                Assert.True(piTemplateBase.list.loadXML());

                Assert.Equal(new[] { "H&E", "PAS" }, ((piItem)piItem.list.fromName("Stain")).listItems);
                piTemplateBase loaded = (piTemplateBase)piTemplateBase.list.fromName("slides");
                Assert.Equal(piTemplateBase.TEMPLATE_TYPE.CASSETTE, loaded.templateType);
                Assert.Equal(new[] { "Stain", "Level" }, loaded.items.getAllNames());
                Assert.False(((piTemplateItemBase)loaded.items[0]).show);
                Assert.Equal('0', ((piTemplateItemBase)loaded.items[1]).padChar);
                piAuto auto = loaded.autos.fromName("Level");
                Assert.Equal(piItem.ITEM_LEVEL_ID, auto.itemID);
                Assert.Equal(piAuto.AUTO_POST_ACTION.INCREMENT, auto.postAction);
                // hasPostActionInc is expected to be true because the one auto has the INCREMENT
                // post action.
                Assert.True(loaded.autos.hasPostActionInc);
            }
        }

        [Fact]
        public void SessionTableIsMadeFromItemsAndStoresARecord()
        {
            using (new TestEnv())
            {
                piFiles.init();
                piItem.list.loadXML();
                pidbLite.current = new pidbLite();
                Assert.True(pidbLite.current.create());
                Assert.True(pidbLite.current.tableExists(pidbBase.TABLE_SESSION));

                piDataBubble db = new piDataBubble();
                db.addItem(piItem.ITEM_CASENO_ID, "C-17");
                db.addItem(piItem.ITEM_TRANSACTION_ID_ID, "t1");
                db.addItem(piItem.ITEM_STATUS_ID_ID, piStatus.STATUS.SESSION);
                Assert.True(pidbLite.current.addDBs(new List<piDataBubble> { db }, pidbBase.TABLE_SESSION));

                // Columns are named pi plus an item id: pi2 holds the case number, pi112 the
                // transaction id that the WHERE matches, and pi111 the status, which is expected
                // to be stored as the integer 3.
                using (SQLiteConnection cn = new SQLiteConnection(pidbLite.connectString))
                {
                    cn.Open();
                    SQLiteCommand cmd = new SQLiteCommand("SELECT pi2, pi111 FROM piSession WHERE pi112 = 't1'", cn);
                    using (SQLiteDataReader r = cmd.ExecuteReader())
                    {
                        Assert.True(r.Read());
                        Assert.Equal("C-17", r.GetString(0));
                        Assert.Equal(3, r.GetInt32(1));
                    }
                }
            }
        }

        [Fact]
        public void TranslatorTableIsFilledAndItsIdsAreLookedUpByName()
        {
            using (new TestEnv())
            {
                piFiles.init();
                piItem.list.loadXML();
                pidbLite.current = new pidbLite();
                pidbLite.current.create();
                piTranslator.list.Add(new piTranslator { id = 4, name = "scan" });
                Assert.True(piTranslator.updateDBTable());
                piTranslator.fillTable();

                // The lookup by name gives the translator's id, 4, and gives -1 for a name that is
                // not in the table.
                Assert.Equal(4, new filterColumnInfo { tableName = "piTranslator", itemValue = "scan" }.itemValueID);
                Assert.Equal(-1, new filterColumnInfo { tableName = "piTranslator", itemValue = "none" }.itemValueID);
                Assert.Equal(1, pidbLite.current.query("INSERT INTO piTranslator ('ID', 'Name') VALUES (5, 'more')"));
            }
        }

        [Fact]
        public void FirstLogEntryMakesTheLogFile()
        {
            using (new TestEnv())
            {
                // Deleting the file that TestEnv made checks that add creates the log file when it
                // is missing.
                System.IO.File.Delete(piLog.logFile);
                piLog.add("first entry");
                Assert.Contains("first entry", System.IO.File.ReadAllText(piLog.logFile));
            }
        }

        [Fact]
        public void TranslatorSplitsABarcodeAtItsDelimiters()
        {
            piTranslator t = new piTranslator();
            t.delimiters.Add(new delimiter(barcodeArray.TAB_STRING));
            t.delimiters.Add(new delimiter(","));
            // With a tab and a comma as delimiters, the tab and the commas end fields and the text
            // {TAB} ends one too. The comma right after {TAB} yields the empty field. Empty input
            // gives no fields, and with no delimiters the barcode stays whole.
            Assert.Equal(new[] { "S23", "1234", "A", "", "2" }, t.parse("S23\t1234,A{TAB},2"));
            Assert.Empty(t.parse(""));
            Assert.Equal(new[] { "S23,1" }, new piTranslator().parse("S23,1"));
            Assert.False(new barcodeArray { textASCII = "ab" }.remove());
        }

        [Theory]
        [InlineData("9", "10")]
        [InlineData("09", "10")]
        [InlineData("007", "008")]
        [InlineData("A", "B")]
        [InlineData("Z", "AA")]
        [InlineData("az", "ba")]
        [InlineData("A9", "B0")]
        public void AutoStepsLikeAnOdometer(string value, string next)
        {
            piAuto auto = new piAuto();
            Assert.Equal(next, auto.inc(value));
            // dec is checked only where it undoes inc. dec of 10 gives 09, not 9, so a change of
            // width is skipped unless the result starts with a letter, as with Z from AA.
            if (value.Length == next.Length || char.IsLetter(next[0]))
                Assert.Equal(value, auto.dec(next));
        }

        [Fact]
        public void AutoDoesNotStepBelowItsLowestValue()
        {
            piAuto auto = new piAuto();
            // dec returns the lowest value, 0 or A, unchanged, and keeps the width when it
            // borrows.
            Assert.Equal("0", auto.dec("0"));
            Assert.Equal("A", auto.dec("A"));
            Assert.Equal("09", auto.dec("10"));
        }
    }
}
