/*
 * Holds one user's names, initials, scan code and PIN, loaded and saved as XML on top of the base
 * fields. A static list holds all users and a static field holds the current one. The display name
 * is built from surname and forename rather than stored. getInsertSQL writes the ID and that built
 * name to the piUser table.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace alroVan
{
    public class piUser : piBaseXML
    {
        public static piUserCollection list = new piUserCollection();

        public static piUser current = null;

        public string forename = "";
        public string surname = "";
        public string initials = "";
        public string scanCode = "";
        public string pin = "";

        public const string ITEM_FORENAME = "forname";// mispelling is intentional - backwards compatibility
        public const string ITEM_SURNAME = "surname";
        public const string ITEM_INITIALS = "initials";
        public const string ITEM_SCANCODE = "scanCode";
        public const string ITEM_PIN = "pin";

        public piUser()
            : base()
        {
            // Ends up as "user", the same value piUserCollection reports as its objectType.
            this.objectType = "User";
            this.objectType = this.objectType.ToLower();
        }

        /// <summary>
        /// Built on every read. An empty surname gives just the forename; otherwise it is surname,
        /// comma, forename with no space, so surname B and forename A give "B,A". Assignments are
        /// discarded.
        /// </summary>
        public override string name
        {
            get
            {
                if (this.surname == "")
                {
                    return (this.forename);
                }
                else
                {
                    return (string.Format("{0},{1}", this.surname, this.forename));
                }
            }
            set
            {
                //ignore this...
            }
        }

        /// <summary>
        /// True only when list holds a user with this ID.
        /// </summary>
        public static bool isValid(int userID)
        {
            piUser u = (piUser)piUser.list.fromID(userID);

            if (u != null)
            {
                return (true);
            }
            else
            {
                return (false);
            }
        }

        /// <summary>
        /// Reads base fields, then each known element. Unknown elements are skipped, and fields
        /// with no element keep their current values, which are "" on a new user.
        /// </summary>
        public override void fromXML(System.Xml.XmlNode pxn)
        {
            base.fromXML(pxn);

            foreach (System.Xml.XmlNode xn in pxn)
            {
                switch (xn.Name)
                {
                    case ITEM_FORENAME://mispelling is intentional - backwards compatibility
                        this.forename = xn.InnerText;
                        break;
                    case ITEM_SURNAME:
                        this.surname = xn.InnerText;
                        break;
                    case ITEM_INITIALS:
                        this.initials = xn.InnerText;
                        break;
                    case ITEM_SCANCODE:
                        this.scanCode = xn.InnerText;
                        break;
                    case ITEM_PIN:
                        this.pin = xn.InnerText;
                        break;
                }
            }
        }

        /// <summary>
        /// Writes all five fields as text, empty ones included.
        /// </summary>
        public override void toXML(ref XmlDocument xd, ref XmlNode xnMain)
        {
            base.toXML(ref xd, ref xnMain);

            addItem(ref xd, ref xnMain, ITEM_FORENAME, this.forename);
            addItem(ref xd, ref xnMain, ITEM_SURNAME, this.surname);
            addItem(ref xd, ref xnMain, ITEM_INITIALS, this.initials);
            addItem(ref xd, ref xnMain, ITEM_SCANCODE, this.scanCode);
            addItem(ref xd, ref xnMain, ITEM_PIN, this.pin);            
        }
        /// <summary>
        /// Uses the built name, so surname B and forename A give 'B,A'. Single quotes are doubled
        /// and a null name becomes ''.
        /// </summary>
        public override string getInsertSQL()
        {
            string s = "";

            string typeName = "User";
            string safeName = (this.name == null) ? "" : this.name.Replace("'", "''");
            s = "INSERT INTO pi" + typeName + " ('ID', 'Name') VALUES (" + this.id.ToString() + ", '" + safeName + "')";

            return (s);
        }

        /// <summary>
        /// Passes the table name piUser to pidbLite and returns its result.
        /// </summary>
        public static bool updateDBTable()
        {
            return (pidbLite.updateDBTable("piUser"));            
        }

    }
}
