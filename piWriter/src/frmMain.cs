/*
 * Builds the main window, a left-side tab strip whose five pages host the writer control and the
 * items, translators, templates and columns editors. The constructor runs a fixed sequence: file
 * init, control creation, an optional license check, environment setup, loading the item list,
 * creating the lite database, then loadXMLs, which walks collectionTypes through getCollection to
 * load each XML collection and rewrite its database table. The static current field exposes the
 * form to other forms, and switchEdit maps a DISPLAY_MODE to a tab page, swapping the two template
 * controls that share one page. Leaving the columns page and pressing Exit both save the column
 * editor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using alroVan;
using QLM;
using QlmLicenseLib;
using System.Reflection;
using System.IO;

namespace piWriter
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// When true, the constructor validates the license at startup and the title shows the
        /// plain version; when false, validation is skipped and the title is marked as test only.
        /// </summary>
        static bool CHECK_LICENSE = true;
        /// <summary>
        /// Set near the end of the constructor, after license validation and environment setup;
        /// frmMoveLicense checks it for null before creating a deactivation code.
        /// </summary>
        public static frmMain current = null;
        /// <summary>
        /// Created only in ValidateLicense and later handed to frmSetup.
        /// </summary>
        public static QLM.LicenseValidator lv;
        /// <summary>
        /// Both paths are built in ValidateLicense next to the executing assembly;
        /// DisplayLicenseForm replaces wizardExec with a fixed install path when that file does not
        /// exist.
        /// </summary>
        private static string settingsFile;
        private static string wizardExec;

        private ucPiWriterLite ucPiWriter;                
        private alroVan.piSetupUsersControl ucUsers;
        private alroVan.piSetupObjectsControl ucObjects;
        private alroVan.piSetupItemsControl ucItems;
        private alroVan.piSetupTranslatorsControl ucTranslators;
        /// <summary>
        /// The template list and template items controls both sit on the templates page; switchEdit
        /// shows one and hides the other.
        /// </summary>
        private static piSetupTemplateBaseControl ucTemplates = null;
        private static piSetupTemplateBaseItemControl ucTemplateItems = null;
        private alroVan.ucColumnEdit ucColumns;

        /// <summary>
        /// Modes requested through switchEdit; EDIT_TEMPLATES and EDIT_TEMPLATE_ITEMS both select
        /// the templates page and differ only in which control is visible.
        /// </summary>
        public enum DISPLAY_MODE
        {
            PI_WRITER,
            EDIT_ITEMS,
            EDIT_TRANSLATORS,
            EDIT_TEMPLATES,
            EDIT_COLUMNS,
            EDIT_TEMPLATE_ITEMS,
            UNKNOWN
        }

        /// <summary>
        /// Tab page indices; the values are cast to int for TabPages and SelectedIndex, so their
        /// order must match the order pages are added in the constructor, e.g. TEMPLATES is 3, the
        /// fourth page added.
        /// </summary>
        private enum TP
        {
            WRITER,
            ITEMS,
            TRANSLATORS,
            TEMPLATES,
            COLUMNS,
            UNKNOWN
        }

        /// <summary>
        /// Creates fresh instances of the hosted controls; it must run before the constructor sets
        /// their Dock and Visible properties and adds them to pages.
        /// </summary>
        public void initControls()
        {

            ucPiWriter = new ucPiWriterLite();

            ucUsers = new piSetupUsersControl();
            ucObjects = new piSetupObjectsControl();
            ucItems = new piSetupItemsControl();
            ucTranslators = new piSetupTranslatorsControl();
            ucTemplates = new piSetupTemplateBaseControl();
            ucTemplateItems = new piSetupTemplateBaseItemControl();
            ucColumns = new ucColumnEdit();
        }

        public frmMain()
        {
            InitializeComponent();
            alroVan.piFiles.init();
            initControls();            

            // ValidateLicense ends the process if the license still fails after the wizard, so the
            // rest of the constructor only runs with a validated license or with checking turned
            // off.
            if (CHECK_LICENSE)
            {
                ValidateLicense();
            }

            new piEnvironmentLite();

            frmMain.current = this;

            // The list is static, so it is cleared first to avoid duplicate names if the form is
            // built again; loadXMLs processes the names in this order.
            frmMain.collectionTypes.Clear();
            frmMain.collectionTypes.Add("Object");
            frmMain.collectionTypes.Add("User");
            frmMain.collectionTypes.Add("CorrectiveAction");
            frmMain.collectionTypes.Add("Translator");
            frmMain.collectionTypes.Add("Template");
            frmMain.collectionTypes.Add("Note");
            frmMain.collectionTypes.Add("Origin");
            frmMain.collectionTypes.Add("Process");
            frmMain.collectionTypes.Add("Status");
            frmMain.collectionTypes.Add("Item");

            // The item list is loaded before the database exists; loadXMLs later loads it again
            // through the Item entry along with the other collections.
            piItem.list.loadXML();

            // The database must be created before loadXMLs, which updates, empties and refills its
            // tables.
            pidbLite.current = new pidbLite();
            pidbLite.current.create();
            loadXMLs();

            piEnvironment.current = new piEnvironment();

            piEnvironment.current.Load();

            ucPiWriter.Dock = DockStyle.Fill;
            ucUsers.Dock = DockStyle.Fill;
            ucItems.Dock = DockStyle.Fill;
            ucTranslators.Dock = DockStyle.Fill;
            ucTemplates.Dock = DockStyle.Fill;
            ucTemplateItems.Dock = DockStyle.Fill;
            ucColumns.Dock = DockStyle.Fill;

            ucPiWriter.Visible = true;
            ucUsers.Visible = true;
            ucItems.Visible = true;
            ucTranslators.Visible = true;
            ucTemplates.Visible = true;
            // Only the template items control starts hidden, so the templates page first shows the
            // template list.
            ucTemplateItems.Visible = false;
            ucColumns.Visible = true;

            // Overrides the designer's left docking so the tab control fills the form under the
            // tool strip.
            tabEdit.Dock = DockStyle.Fill;
            TabPage tp = null;
            // The designer's pages are removed and five captionless pages are added in TP order;
            // each shows the imageList1 icon at its index (0 to 4) and names itself only through
            // its tooltip.
            tabEdit.TabPages.Clear();

            tp = new TabPage("");
            tp.ImageIndex = 0;
            tp.ToolTipText = "PiWriter";
            tabEdit.TabPages.Add(tp);

            tp = new TabPage("");
            tp.ImageIndex = 1;
            tp.ToolTipText = "Edit Items";
            tabEdit.TabPages.Add(tp);

            tp = new TabPage("");
            tp.ImageIndex = 2;
            tp.ToolTipText = "Edit Translators";
            tabEdit.TabPages.Add(tp);

            tp = new TabPage("");
            tp.ImageIndex = 3;
            tp.ToolTipText = "Edit Templates";
            tabEdit.TabPages.Add(tp);

            tp = new TabPage("");
            tp.ImageIndex = 4;
            tp.ToolTipText = "Edit Columns";
            tabEdit.TabPages.Add(tp);


            tabEdit.TabPages[(int)TP.WRITER].Controls.Add(ucPiWriter);
            tabEdit.TabPages[(int)TP.ITEMS].Controls.Add(ucItems);
            tabEdit.TabPages[(int)TP.TRANSLATORS].Controls.Add(ucTranslators);
            tabEdit.TabPages[(int)TP.TEMPLATES].Controls.Add(ucTemplates);
            // Both controls are docked Fill on the same page, so their Visible flags decide which
            // one is seen.
            tabEdit.TabPages[(int)TP.TEMPLATES].Controls.Add(ucTemplateItems);
            tabEdit.TabPages[(int)TP.COLUMNS].Controls.Add(ucColumns);

            tabEdit.SelectedIndex = (int)TP.WRITER;

            string sVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            
            if (CHECK_LICENSE == false)
            {
                this.Text = "PiWriter - V(" + string.Format ("{0} {1}"
                    , sVersion
                    , "***TEST ONLY***") + ")";
            } else {
                this.Text = "PiWriter - V" + "1.2 (" + string.Format ("{0}", sVersion) + ")";
            }
        }

        /// <summary>
        /// Validates at startup with the default binding; on failure it shows the validator's
        /// messages, runs the license wizard and validates once more. A wizard result of 4 or a
        /// second failure ends the process through Environment.Exit.
        /// </summary>
        private static void ValidateLicense()
        {
            string appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            settingsFile = Path.Combine(appPath, "PiWriter 1.0.lw.xml");
            wizardExec = Path.Combine(appPath, "QlmLicenseWizard.exe");

            //create the license validator
            lv = new LicenseValidator(settingsFile);
            

            bool _trialMode = false;
            var _trialModeMessages = string.Empty;

            // default(ELicenseBinding) is the enum's zero value; the same binding is used for both
            // validation attempts.
            const ELicenseBinding binding = default(ELicenseBinding);

            //get your license
            if (!lv.ValidateLicenseAtStartup(binding, ref _trialMode, ref _trialModeMessages))
            {
                MessageBox.Show("1st:" + _trialModeMessages);
                var _retVal = DisplayLicenseForm();

                // A wizard result of 4 exits at once without the second validation.
                if (_retVal == 4)
                {
                    //close this app
                    Environment.Exit(0);
                }
                if (!lv.ValidateLicenseAtStartup(binding, ref _trialMode, ref _trialModeMessages))
                {
                    MessageBox.Show("2nd:" + _trialModeMessages);
                    //close this app
                    Environment.Exit(0);
                }
            }
        }

        /// <summary>
        /// Returns 0 without launching anything when the settings file fails validation, writing
        /// the error only to the console; the caller then validates again. Otherwise it returns
        /// whatever LaunchProcess reports for the wizard run.
        /// </summary>
        private static int DisplayLicenseForm()
        {
            string _err = null;

            //validate the settings
            if (!lv.QlmLicenseObject.ValidateSettingsFile(settingsFile, ref _err))
            {
                Console.WriteLine(_err);
                return 0;
            }

            // The settings path is quoted so a path containing spaces reaches the wizard as one
            // argument.
            var _arguments = string.Format("/settings \"{0}\"", settingsFile);
            if (!(File.Exists(wizardExec)))
            {
                wizardExec = @"C:\Program Files\Soraco\QuickLicenseMgr\QlmLicenseWizard.exe";
            }
            int _retVal = lv.QlmLicenseObject.LaunchProcess(wizardExec, _arguments, true, true);
            return _retVal;
        }

        /// <summary>
        /// Maps a mode to its page and selects it; only the template modes touch visibility. Going
        /// from EDIT_TEMPLATES to EDIT_TEMPLATE_ITEMS keeps the templates page selected and just
        /// swaps which control shows.
        /// </summary>
        public void switchEdit (DISPLAY_MODE dm)
        {
            TP tp = TP.UNKNOWN;

            switch (dm)
            {
                case DISPLAY_MODE.PI_WRITER: tp = TP.WRITER; break;
                case DISPLAY_MODE.EDIT_ITEMS: tp = TP.ITEMS; break;
                case DISPLAY_MODE.EDIT_TRANSLATORS: tp = TP.TRANSLATORS; break;
                case DISPLAY_MODE.EDIT_TEMPLATES: tp = TP.TEMPLATES;
                    if ( ucTemplateItems.Visible)
                    {
                        ucTemplateItems.Hide();
                    }
                    if (ucTemplates.Visible == false)
                    {
                        ucTemplates.Show();
                    }
                    break;
                case DISPLAY_MODE.EDIT_TEMPLATE_ITEMS: tp = TP.TEMPLATES;
                    if (ucTemplates.Visible)
                    {
                        ucTemplates.Hide();
                    }
                    if (ucTemplateItems.Visible == false)
                    {
                        ucTemplateItems.Show();
                    }
                    break;
                case DISPLAY_MODE.EDIT_COLUMNS: tp = TP.COLUMNS; break;
            }

            tabEdit.SelectedIndex = (int)tp;
        }

        /// <summary>
        /// Collection names filled by the constructor; a name not recognized by getCollection is
        /// skipped by loadXMLs.
        /// </summary>
        public static List<string> collectionTypes = new List<string>();


        /// <summary>
        /// Returns the static list for a collection name, matched exactly and case-sensitively; any
        /// other name, such as "item", gives null.
        /// </summary>
        public piBaseXMLCollection getCollection(string collectionType)
        {
            switch (collectionType)
            {
                case "Item": return piItem.list;
                case "User": return piUser.list;
                case "Template": return piTemplateBase.list;
                case "Translator": return piTranslator.list;
                case "CorrectiveAction": return piCorrectiveAction.list;
                case "Note": return piNote.list;
                case "Object": return piObjectType.list;
                case "Origin": return piOrigin.list;
                case "Status": return piStatus.list;
                case "Process": return piProcess.list;
            }
            return null;
        }

        /// <summary>
        /// For each named collection it loads the XML and updates the database table; for the table
        /// names listed below it also deletes every row before refilling, so the table ends up
        /// holding only the collection's current rows. Other collections get just the load and
        /// update.
        /// </summary>
        public void loadXMLs ()
        {
            foreach (string collectionType in frmMain.collectionTypes)
            {
                piBaseXMLCollection collection = getCollection(collectionType);
                if (collection != null)
                { 
                    collection.loadXML();
                    collection.updateDBTable();

                    {
                        switch (collection.tableName)
                        {
                            case "piStatus":
                            case "piObject":
                            case "piUser":
                            case "piOrigin":
                            case "piTemplate":
                            case "piTranslator":
                            case "piProcess":
                            case "piCorrectiveAction":
                                // The table name is formatted into the SQL, and only names from
                                // the fixed case list reach this line.
                                string sql = string.Format("DELETE FROM {0}", collection.tableName);
                                pidbLite.current.query(sql);
                                collection.refillTable();
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The column editor is saved before closing, since closing the form does not pass through
        /// the page deselect handler.
        /// </summary>
        private void TsbExit_Click(object sender, EventArgs e)
        {
            this.ucColumns.save();
            this.Close();
        }

        private void TsbSetup_Click(object sender, EventArgs e)
        {
            frmSetup fm = new frmSetup(lv);
            fm.ShowDialog();
        }

        private void TabEdit_Selecting(object sender, TabControlCancelEventArgs e)
        {
        }

        /// <summary>
        /// Index of the page most recently left, written on every deselect.
        /// </summary>
        TP lastTP = TP.UNKNOWN;

        private void TabEdit_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            // e.TabPageIndex is the page being left; the cast to TP relies on page order matching
            // the enum.
            lastTP = (TP)e.TabPageIndex;
            if (lastTP == TP.COLUMNS)
            {
                ucColumns.save();
            }
        }

        private void TabEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void TabEdit_Selected(object sender, TabControlEventArgs e)
        {
            // The special item names list is rebuilt each time the Edit Items tab is selected.
            if (tabEdit.SelectedIndex == (int)TP.ITEMS)
            {
                // Clearing first keeps the list at exactly one entry however many times the tab is
                // selected.
                piSetupItemsControl.specialItemNames.Clear();
                piSetupItemsControl.specialItemNames.Add(piEnvironmentLite.current.siRecordCount);
            }
        }
    }
}
