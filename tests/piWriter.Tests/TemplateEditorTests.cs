/*
 * Tests the Edit Templates tab, where a template list control and an item editor control share tab
 * 3 and take turns being visible. Items are added through the frmGetItem dialog. The tests then
 * read the template.xml written to disk or reload piTemplateBase.list from it, so each change is
 * expected to be saved as soon as it is made. Generated names are template_ followed by a counter
 * that starts at 0, matching the ids.
 */
using System.Windows.Forms;
using alroVan;
using Xunit;

namespace piWriter.Tests
{
    public class TemplateEditorTests
    {
        // Adds a template on the Edit Templates tab and gives it Level as an Auto item and CaseNo as a User item.
        private static (piSetupTemplateBaseControl, piSetupTemplateBaseItemControl) addTemplateWithAutoAndUserItems(TestEnv env)
        {
            frmMain f = env.startMain();
            TestEnv.field<TabControl>(f, "tabEdit").SelectedIndex = 3;
            piSetupTemplateBaseControl templates = TestEnv.field<piSetupTemplateBaseControl>(f, "ucTemplates");
            piSetupTemplateBaseItemControl items = TestEnv.field<piSetupTemplateBaseItemControl>(f, "ucTemplateItems");
            // Add creates a template; Edit Items then hides the template list and shows the item
            // editor.
            TestEnv.click(templates, "tsbAdd");
            TestEnv.click(templates, "tsbEditItems");
            Assert.True(items.Visible);
            Assert.False(templates.Visible);

            foreach (var (name, type) in new[] { ("Level", "Auto"), ("CaseNo", "User") })
            {
                // The dialog callback is armed before each Add click; it picks the item by name
                // and closes with OK. The control type is then set through the combo box.
                TestEnv.answer<frmGetItem>(d => { d.list.SelectedItem = name; d.DialogResult = DialogResult.OK; });
                TestEnv.click(items, "tsbAdd");
                TestEnv.field<ComboBox>(items, "cbControlType").SelectedItem = type;
            }
            return (templates, items);
        }

        [Fact]
        public void TemplateWithAutoAndUserItemsIsSavedAndItsAutoFollowsTheItem()
        {
            using (TestEnv env = new TestEnv())
            {
                var (templates, items) = addTemplateWithAutoAndUserItems(env);

                string xml = env.xml("template.xml");
                // Level has id 5 and CaseNo id 2 in the shipped items. Only the Auto item yields
                // an auto element, so exactly one is expected.
                Assert.Contains("<templateItem><controlType>Auto</controlType><id>5</id>", xml);
                Assert.Contains("<templateItem><controlType>User</controlType><id>2</id>", xml);
                Assert.Single(System.Text.RegularExpressions.Regex.Matches(xml, "<auto>"));

                piTemplateBase.list.Clear();
                piTemplateBase.list.loadXML();
                piTemplateBase loaded = (piTemplateBase)piTemplateBase.list[0];
                Assert.Equal(new[] { "Level", "CaseNo" }, loaded.items.getAllNames());
                Assert.Equal(piItem.ITEM_LEVEL_ID, loaded.autos.fromName("Level").itemID);

                // The item editor works on its static template, so it is pointed at the reloaded
                // copy before the editor is reopened.
                piSetupTemplateBaseItemControl.template = loaded;
                TestEnv.click(items, "tsbBack");
                TestEnv.click(templates, "tsbEditItems");
                // Removing Level, the Auto item at index 0, is expected to drop its auto as well
                // and to save at once.
                TestEnv.field<ListBox>(items, "lbItems").SelectedIndex = 0;
                TestEnv.click(items, "tsbRemove");
                Assert.Empty(loaded.autos);
                Assert.DoesNotContain("<auto>", env.xml("template.xml"));

                TestEnv.click(items, "tsbBack");
                Assert.True(templates.Visible);
                Assert.False(items.Visible);
            }
        }

        [Fact]
        public void CopyGetsItsOwnIdAndNameWithTheSameItemsAndAutos()
        {
            using (TestEnv env = new TestEnv())
            {
                var (templates, items) = addTemplateWithAutoAndUserItems(env);
                TestEnv.click(items, "tsbBack");
                // Copy is clicked on the template list. The reload shows that the copy got the
                // next id and name, while its items, control types and auto match the original.
                TestEnv.click(templates, "tsbCopy");

                piTemplateBase.list.Clear();
                piTemplateBase.list.loadXML();
                Assert.Equal(new[] { "template_0", "template_1" }, piTemplateBase.list.getAllNames());
                piTemplateBase original = (piTemplateBase)piTemplateBase.list[0], copy = (piTemplateBase)piTemplateBase.list[1];
                Assert.Equal(new[] { 0, 1 }, new[] { original.id, copy.id });
                Assert.Equal(new[] { "Level", "CaseNo" }, copy.items.getAllNames());
                Assert.Equal(piTemplateItemBase.CONTROL_TYPE.AUTO, ((piTemplateItemBase)copy.items[0]).controlType);
                Assert.Equal(piTemplateItemBase.CONTROL_TYPE.USER, ((piTemplateItemBase)copy.items[1]).controlType);
                Assert.Single(copy.autos);
                Assert.Equal(piItem.ITEM_LEVEL_ID, copy.autos.fromName("Level").itemID);
            }
        }

        [Fact]
        public void UsedNameIsRefusedAndRemovalAsksFirst()
        {
            using (TestEnv env = new TestEnv())
            {
                frmMain f = env.startMain();
                TestEnv.field<TabControl>(f, "tabEdit").SelectedIndex = 3;
                piSetupTemplateBaseControl templates = TestEnv.field<piSetupTemplateBaseControl>(f, "ucTemplates");
                TestEnv.click(templates, "tsbAdd");
                // Two Adds give template_0 and template_1. Typing template_0 into the name box
                // brings up a warning and leaves both names unchanged.
                TestEnv.click(templates, "tsbAdd");

                string warning = null;
                TestEnv.answer<frmWarning>(d => { warning = d.caption; d.Close(); });
                TestEnv.field<TextBox>(templates, "tbName").Text = "template_0";

                Assert.Equal("Template name already used!", warning);
                Assert.Equal(new[] { "template_0", "template_1" }, piTemplateBase.list.getAllNames());

                // Remove acts on piTemplateBase.current and asks through frmConfirm. No keeps both
                // templates; Yes removes template_1, clears current and rewrites template.xml.
                piTemplateBase.current = (piTemplateBase)piTemplateBase.list.fromName("template_1");
                TestEnv.answer<frmConfirm>(d => d.DialogResult = DialogResult.No);
                TestEnv.click(templates, "tsbRemove");
                Assert.Equal(2, piTemplateBase.list.Count);
                TestEnv.answer<frmConfirm>(d => d.DialogResult = DialogResult.Yes);
                TestEnv.click(templates, "tsbRemove");
                Assert.Equal(new[] { "template_0" }, piTemplateBase.list.getAllNames());
                Assert.Null(piTemplateBase.current);
                Assert.DoesNotContain("template_1", env.xml("template.xml"));
            }
        }
    }
}
