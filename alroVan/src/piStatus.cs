using System.Drawing;

namespace alroVan
{
    /// <summary>
    /// State of a record, stored as its number in item 111: 2 once printed, 3 for a new session
    /// record.
    /// </summary>
    public class piStatus : piBaseXML
    {
        public enum STATUS { UNKNOWN = 0, PRINTED = 2, SESSION = 3 };

        /// <summary>
        /// Names as status.xml holds them; any other text, including null, gives UNKNOWN.
        /// </summary>
        public static STATUS fromString(string status)
        {
            STATUS returnStatus = STATUS.UNKNOWN;
            switch (status)
            {
                case "Printed":
                    returnStatus = STATUS.PRINTED;
                    break;
                case "Session":
                    returnStatus = STATUS.SESSION;
                    break;
            }
            return returnStatus;
        }

        public static Image getImage(STATUS status)
        {
            switch (status)
            {
                case STATUS.PRINTED:
                    return alroVan.Properties.Resources.printed1;
                case STATUS.SESSION:
                    return alroVan.Properties.Resources.session;
            }
            return alroVan.Properties.Resources.unknown_48x24;
        }

        public override string getInsertSQL()
        {
            return string.Format("INSERT INTO pi{0} ('ID', 'Name') VALUES ({1}, '{2}')", "Status", id, name?.Replace("'", "''"));
        }

        public static piStatusCollection list = new piStatusCollection();
    }
}
