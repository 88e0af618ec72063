/*
 * Drives the whole program through the main form that TestEnv.startMain opens: the tab layout, the
 * data loaded at start, the Setup dialog with its licence move dialog, and the column settings
 * saved on exit. Modal dialogs are answered by TestEnv.answer callbacks registered before the
 * click that opens them, because that click returns only once the dialog closes.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using alroVan;
using Xunit;

namespace piWriter.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void MainFormHoldsItsTabsAndLoadsTheShippedData()
        {
            using (TestEnv env = new TestEnv())
            {
                frmMain f = env.startMain();
                TabControl tabs = TestEnv.field<TabControl>(f, "tabEdit");
                Assert.Equal(5, tabs.TabPages.Count);
                Assert.IsType<ucPiWriterLite>(tabs.TabPages[0].Controls[0]);
                Assert.IsType<piSetupItemsControl>(tabs.TabPages[1].Controls[0]);
                Assert.IsType<piSetupTranslatorsControl>(tabs.TabPages[2].Controls[0]);
                Assert.Equal(new[] { typeof(piSetupTemplateBaseControl), typeof(piSetupTemplateBaseItemControl) },
                    tabs.TabPages[3].Controls.Cast<Control>().Select(c => c.GetType()));
                Assert.IsType<ucColumnEdit>(tabs.TabPages[4].Controls[0]);

                // The 42 items come from the shipped default XMLs that TestEnv copies; id 112 is
                // expected to be TransactionID.
                Assert.Equal(42, piItem.list.Count);
                Assert.Equal("TransactionID", piItem.list.nameFromID(112));
                // Backslashes in the database filename are turned into slashes to match the
                // slash-separated paths that TestEnv set.
                Assert.True(File.Exists(pidbLite.filename.Replace('\\', '/')));
                Assert.True(pidbLite.current.tableExists(pidbBase.TABLE_SESSION));

                // Add with no template chosen
                TestEnv.click(TestEnv.field<ucPiWriterLite>(f, "ucPiWriter"), "tsbAdd");
                // Exactly one session row is expected afterwards.
                Assert.Single(pidbLite.current.getWIPDataTable("SELECT * FROM piSession").Rows);
            }
        }
    
        static void edit(PropertyGrid grid, string label, object value)
        {
            // Climbs to the root item so the label search covers every category, then takes the
            // first item with that label; First throws if there is none. It sets the value on the
            // selected object and then calls the grid's non-public OnPropertyValueChanged, because
            // setting through the descriptor raises no PropertyValueChanged event and the dialog
            // would not react.
            GridItem root = grid.SelectedGridItem;
            while (root.Parent != null)
                root = root.Parent;
            GridItem item = all(root).First(g => g.Label == label);
            object old = item.Value;
            item.PropertyDescriptor.SetValue(grid.SelectedObject, value);
            typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(grid, new object[] { new PropertyValueChangedEventArgs(item, old) });
        }

        /// <summary>
        /// Flattens a grid item and all of its descendants in pre-order.
        /// </summary>
        static System.Collections.Generic.IEnumerable<GridItem> all(GridItem item) =>
            new[] { item }.Concat(item.GridItems.Cast<GridItem>().SelectMany(all));

        [Fact]
        public void SetupSavesEachEditAndMoveLicenseIsRefused()
        {
            using (TestEnv env = new TestEnv())
            {
                frmMain f = env.startMain();
                // the validator the licence check leaves behind it
                frmMain.lv = new QLM.LicenseValidator(Path.Combine(env.root, "licence.xml"));
                string cache = Path.Combine(env.root, "cache");
                Directory.CreateDirectory(cache);
                string computer = null, key = null, code = null;
                TestEnv.answer<frmSetup>(d =>
                {
                    PropertyGrid grid = TestEnv.field<PropertyGrid>(d, "pgSetup");
                    // A cache folder that does not exist is expected to leave environmentLite.xml
                    // unwritten; the existing folder set next is kept.
                    edit(grid, "cache", Path.Combine(env.root, "missing"));
                    Assert.False(File.Exists(env.config("environmentLite.xml")));
                    edit(grid, "cache", cache);
                    edit(grid, "siRecordCount", "Slides");
                    // The grid label granulation is saved as fileGranulationMS, as the fresh
                    // piEnvironmentLite below shows.
                    edit(grid, "granulation", 50);
                    edit(grid, piEnvironmentLite.SCAN_SCREEN_ONLY_NAME, true);

                    // Registered inside the Setup callback and before tsbMoveLicense is clicked,
                    // so the timer finds the move dialog while it is modal.
                    TestEnv.answer<frmMoveLicense>(m =>
                    {
                        computer = TestEnv.field<TextBox>(m, "tbComputerID").Text;
                        key = TestEnv.field<TextBox>(m, "tbActivationKey").Text;
                        TestEnv.field<Button>(m, "btnGetDeactivationCode").PerformClick();
                        code = TestEnv.field<TextBox>(m, "tbDeactivateCode").Text;
                        m.Close();
                    });
                    TestEnv.click(d, "tsbMoveLicense");
                    TestEnv.click(d, "tsbOK");
                });
                TestEnv.click(f, "tsbSetup");

                // The move dialog is expected to show this machine's name and an empty activation
                // key, and to give no deactivation code.
                Assert.Equal(System.Environment.MachineName, computer);
                Assert.Equal("", key);
                Assert.Equal("", code);

                // A new instance reads the saved configuration, which shows that each edit was
                // written to disk and not just kept in memory.
                piEnvironmentLite next = new piEnvironmentLite();
                Assert.Equal(cache, next.cache);
                Assert.Equal("Slides", next.siRecordCount);
                Assert.Equal(50, next.fileGranulationMS);
                Assert.True(next.scanDataToScreenItemsOnly);
            }
        }

        [Fact]
        public void ExitSavesColumnSettingsAndCloses()
        {
            using (TestEnv env = new TestEnv())
            {
                frmMain f = env.startMain();
                // Width is edited on the columns tab, index 4, and exit is expected to write it to
                // columns.xml before the form is disposed.
                TestEnv.field<TabControl>(f, "tabEdit").SelectedIndex = 4;
                DataGridView rows = TestEnv.field<DataGridView>(TestEnv.field<ucColumnEdit>(f, "ucColumns"), "dgvColumns");
                rows.Rows[0].Cells[1].Value = "180";
                TestEnv.click(f, "tsbExit");
                Assert.True(f.IsDisposed);
                Assert.Contains("<Width>180</Width>", File.ReadAllText(env.config("columns.xml")));
            }
        }
    }
}
