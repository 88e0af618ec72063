/*
 * Tests construct a TestEnv first, then call startMain and drive the forms through field, control,
 * click and answer. Dispose ends each test by disposing every open form and deleting the temp
 * folder. The program keeps its paths, lists and current objects in statics, so parallel test runs
 * are turned off for the assembly.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using alroVan;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace piWriter.Tests
{
    /// <summary>
    /// A fresh data folder for each test: piFiles' paths point into a temp folder whose system
    /// folder holds the shipped default XMLs, and the shared lists start empty.
    /// </summary>
    public class TestEnv : IDisposable
    {
        /// <summary>
        /// A GUID in the name keeps each test's folder apart.
        /// </summary>
        public readonly string root = Path.Combine(Path.GetTempPath(), "piWriterTest_" + Guid.NewGuid().ToString("N"));

        public TestEnv()
        {
            string defaults = Path.Combine(repoRoot(), "piWriter", "default_xmls");
            string system = Path.Combine(root, "system");
            Directory.CreateDirectory(Path.Combine(system, "default_xmls"));
            foreach (string f in Directory.GetFiles(defaults))
                File.Copy(f, Path.Combine(system, "default_xmls", Path.GetFileName(f)));

            piFiles.PATH_SYSTEM = system + "/";
            piFiles.PATH_DATA = root + "/";
            piFiles.PATH_CONFIG = piFiles.PATH_DATA + "Config";
            piFiles.PATH_DEVICES = piFiles.PATH_DATA + "Devices";
            piFiles.PATH_TEST = piFiles.PATH_DATA + "testData";
            piLog.logFile = root + "/log.txt";
            piLog.logFileBak = root + "/logBak.txt";
            Directory.CreateDirectory(root);
            // The log file starts empty, so a test reads only its own entries.
            File.WriteAllText(piLog.logFile, "");

            // Static collections and current objects are reset so that data from an earlier test
            // cannot leak in.
            piTranslatorCollection.delimiters.Clear();
            piTranslatorCollection.assignmentOrders.Clear();
            piTemplateBase.current = null;
            pidbLite.current = null;
            piEnvironment.current = null;
            piEnvironmentLite.current = null;
            piTranslator.current = null;
            piColumnInfo.list.Clear();
            pwItems.list.Clear();
            ucAuto.autoCtls.Clear();
            piEnvironmentLite.lastPiWriterTemplateID = -1;
            foreach (piBaseXMLCollection list in new piBaseXMLCollection[] { piItem.list, piTemplateBase.list, piTranslator.list, piStatus.list, piUser.list })
                list.Clear();
        }

        static string repoRoot()
        {
            // Walks up from the test binaries until it finds a folder that holds piWriter. If none
            // does, GetDirectoryName returns null at the root and Path.Combine throws.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "piWriter")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        /// <summary>
        /// Reads a saved data XML by file name, turning backslashes from pathDataXML into slashes.
        /// </summary>
        public string xml(string name) => File.ReadAllText(Path.Combine(piFiles.pathDataXML().Replace('\\', '/'), name));

        /// <summary>
        /// Returns only the path; tests read or write the file themselves.
        /// </summary>
        public string config(string name) => Path.Combine(piFiles.PATH_CONFIG, name);

        /// <summary>
        /// frmMain as the program builds it, behind the licence check, shown so that its tabs run
        /// their VisibleChanged handlers.
        /// </summary>
        public frmMain startMain()
        {
            // CHECK_LICENSE is a private static, so it is switched off by reflection before the
            // constructor runs.
            typeof(frmMain).GetField("CHECK_LICENSE", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            frmMain f = new frmMain();
            f.Show();
            Application.DoEvents();
            return f;
        }

        public void Dispose()
        {
            // OpenForms is copied with ToList first because disposing a form removes it from that
            // collection. A folder that is still in use is left behind rather than failing the
            // test.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Dispose();
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        public static T field<T>(object o, string name)
        {
            Type t = o.GetType();
            // GetField does not return private fields declared on a base class, so the search
            // climbs the base types. An unknown name ends in a NullReferenceException once the
            // climb passes object.
            while (t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static) == null)
                t = t.BaseType;
            return (T)t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(o);
        }

        /// <summary>
        /// Searches child controls recursively and takes the first one of type T, since a name may
        /// also match controls of other types.
        /// </summary>
        public static T control<T>(Control parent, string name) where T : Control =>
            (T)parent.Controls.Find(name, true).First(c => c is T);

        public static void click(object owner, string buttonField) => field<ToolStripButton>(owner, buttonField).PerformClick();

        /// <summary>
        /// Answers the next dialog of type T while it is shown modally.
        /// </summary>
        public static void answer<T>(Action<T> act, string text = null) where T : Form
        {
            // A forms Timer ticks on the UI thread even inside a modal dialog's message loop, so
            // it finds the dialog while the click that opened it is still blocked. It stops before
            // act so the callback runs once, and it keeps polling if no matching dialog appears.
            Timer t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal && (text == null || f.Text == text));
                if (dlg != null)
                {
                    t.Stop();
                    act(dlg);
                }
            };
            t.Start();
        }
    }
}
