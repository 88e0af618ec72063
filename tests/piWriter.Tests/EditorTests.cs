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
                caseNo.Cells[1].Value = "222";

                tabs.SelectedIndex = 0;
                Application.DoEvents();

                Assert.Contains("<Name>CaseNo</Name>", System.IO.File.ReadAllText(env.config("columns.xml")));
                Assert.Equal(222, piColumnInfo.fromName("CaseNo").width);
                ucDataGrid grid = TestEnv.field<ucPiWriterLite>(f, "ucPiWriter").sessionGrid;
                Assert.Equal(222, TestEnv.field<DataGridView>(grid, "dgvDataView").Columns["CaseNo"].Width);
            }
        }
    }
}
