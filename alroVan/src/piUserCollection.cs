/*
 * Collection of all users that also stores two settings for the whole set: a user-control flag and
 * a logoff timeout. saveObjectWideXML writes both settings plus an xmlInfo block whose version is
 * a new GUID on every save. loadObjectWideXML reads each value back as it is handed top-level
 * elements one at a time. idFromForename finds a user by first name.
 */
using System;
using System.Xml;

namespace alroVan
{
    public class piUserCollection : piBaseXMLCollection
    {
        public const string ITEM_USER_CONTROL = "userControl";
        public const string ITEM_LOGOFF_TIMEOUT = "logoffTimeout";        

        

        /// <summary>
        /// Defaults that stay in force until a loaded file sets them.
        /// </summary>
        private bool _userControl = true;
        private int _logoffTimeout = 30;

        

        /// <summary>
        /// Returns the ID of the first user whose forename matches exactly, or -1 when none does.
        /// </summary>
        public int idFromForename(string forename)
        { 
            foreach(piUser u in this)
            { 
                if(u.forename == forename)
                {
                    return(u.id);
                }
            }
            return(-1);
        }

        public bool userControl { get { return (this._userControl); } set { this._userControl = value; } }
        public int logoffTimeout { get { return (this._logoffTimeout); } set { this._logoffTimeout = value; } }



    
        public piUserCollection()
            : base()
        {
        }

        public override string objectType
        {
            get { return "user"; }
        }

        public override piBaseXML createObject()
        {
            return (new piUser());
        }
        
        public override void saveObjectWideXML(System.Xml.XmlDocument xd, ref System.Xml.XmlNode xnTop)
        {
            System.Xml.XmlNode xn = null;

            // Written as "1" or "0", not as True or False.
            xn = xd.CreateNode(System.Xml.XmlNodeType.Element, ITEM_USER_CONTROL, "");
            if (this.userControl)
            {
                xn.InnerText = "1";
            }
            else
            {
                xn.InnerText = "0";
            }
            xnTop.AppendChild(xn);

            xn = xd.CreateNode(System.Xml.XmlNodeType.Element, ITEM_LOGOFF_TIMEOUT, "");
            xn.InnerText = this.logoffTimeout.ToString();
            xnTop.AppendChild(xn);

            //information for the XML file itself
            System.Xml.XmlNode xi = xd.CreateNode(System.Xml.XmlNodeType.Element, "xmlInfo", "");
            xnTop.AppendChild(xi);

            // A fresh GUID on each save, kept in version as well as written to the file, so the
            // in-memory version matches the last file written.
            this.version = piUtility.getGUID();

            xn = xd.CreateNode(System.Xml.XmlNodeType.Element, ITEM_XML_VERSION, "");
            xn.InnerText = this.version;
            xi.AppendChild(xn);

        }

        /// <summary>
        /// Called once per top-level element; unknown names are ignored.
        /// </summary>
        public override void loadObjectWideXML(System.Xml.XmlNode xn)
        {
            switch (xn.Name)
            {
                //information for the XML file itself
                case "xmlInfo":
                    foreach (System.Xml.XmlNode xn2 in xn.ChildNodes)
                    {
                        switch (xn2.Name)
                        {
                            case ITEM_XML_VERSION:
                                this.version = xn2.InnerText;
                                break;
                        }
                    }
                    break;

                case ITEM_USER_CONTROL:
                    {
                        try
                        {
                            // Boolean.Parse accepts only "True" or "False" in any case, so the "1"
                            // and "0" written by saveObjectWideXML always end up in the catch.
                            this.userControl = Boolean.Parse(xn.InnerText);
                        }
                        catch
                        {
                            // In the fallback, "0" gives false and any other text gives true, so
                            // "1" or "yes" turn user control on.
                            this.userControl = false;
                            if (xn.InnerText != "0")
                            {
                                userControl = true;
                            }
                        }
                    }

                    break;

                case ITEM_LOGOFF_TIMEOUT:                    
                    // Int32.Parse throws a FormatException on non-numeric text, and nothing here
                    // catches it.
                    this.logoffTimeout = Int32.Parse(xn.InnerText);
                    break;


            }
        }

    }

}
