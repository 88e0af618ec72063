/*
 * Handles the file-wide XML for the "status" collection, whose entries are created as piStatus
 * objects by createObject. saveObjectWideXML appends an xmlInfo element under the top node, with a
 * version child holding piUtility.encodeDateTime of the current time. loadObjectWideXML reads that
 * child back into version. Saving leaves this.version as it was, so the in-memory value changes
 * only when a file is loaded.
 */
using System;

namespace alroVan
{
    public class piStatusCollection : piBaseXMLCollection
    {        
        public override string objectType
        {
            get { return "status"; }
        }

        public piStatusCollection() : base()
        {            
        }

        public override piBaseXML createObject()
        {
            return (new piStatus());
        }
        
        public override void saveObjectWideXML(System.Xml.XmlDocument xd, ref System.Xml.XmlNode xnTop)
        {
            System.Xml.XmlNode xn = null;
            //information for the XML file itself
            System.Xml.XmlNode xi = xd.CreateNode(System.Xml.XmlNodeType.Element, "xmlInfo", "");
            xnTop.AppendChild(xi);

            // Each save stamps the current time, so two saves a moment apart write different
            // version text.
            string timeString = piUtility.encodeDateTime(System.DateTime.Now);

            xn = xd.CreateNode(System.Xml.XmlNodeType.Element, ITEM_XML_VERSION, "");
            xn.InnerText = timeString;
            xi.AppendChild(xn);
        }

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
            }
        }

    }
}
