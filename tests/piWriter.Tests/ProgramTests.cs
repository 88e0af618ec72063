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

                Assert.Equal(42, piItem.list.Count);
                Assert.Equal("TransactionID", piItem.list.nameFromID(112));
                Assert.True(File.Exists(pidbLite.filename.Replace('\\', '/')));
                Assert.True(pidbLite.current.tableExists(pidbBase.TABLE_SESSION));
            }
        }
    }
}
