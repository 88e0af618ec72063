/*
 * Saves and loads the object-wide part of the translator XML file, alongside the translators that
 * the base collection handles. Saving writes every shared delimiter, then every assignment order,
 * then an xmlInfo block with a fresh version. Loading is called per element and dispatches on the
 * element name. The two lists are static, so every instance of this collection shares them, and
 * this code only appends to them on load and never clears them.
 */
using System;
using System.Collections.Generic;
using System.Xml;


namespace alroVan
{
    /// <summary>
    /// Besides the translators, saves the shared delimiter list and assignment orders in the same
    /// file.
    /// </summary>
    public class piTranslatorCollection: piBaseXMLCollection
    {
        /// <summary>
        /// Static, so it is shared by piTranslator.list and any other instance; it is separate from
        /// each translator's own delimiters list.
        /// </summary>
        public static List<delimiter> delimiters = new List<delimiter>();

        public static List<int> assignmentOrders = new List<int>();

        public const string ITEM_DELIMITER_ITEM = "delimiterItem";
        public const string ITEM_ASSIGNMENT_ORDER = "assignmentOrderItem";        

        public piTranslatorCollection()
            : base()
        {
        }

        public override string objectType
        {
            get { return "translator"; }
        }

        /// <summary>
        /// Each new piTranslator takes the next ID from piTranslator.list in its init, even when it
        /// is about to be loaded from XML.
        /// </summary>
        public override piBaseXML createObject()
        {
            return (new piTranslator());
        }

        public override void saveObjectWideXML(System.Xml.XmlDocument xd, ref System.Xml.XmlNode xnTop)
        {
            System.Xml.XmlNode xn = null;

            // Written as top-level elements before xmlInfo; each holds the delimiter's Value as
            // text.
            foreach (delimiter d in piTranslatorCollection.delimiters)
            {                
                xn = xd.CreateNode(System.Xml.XmlNodeType.Element, ITEM_DELIMITER_ITEM, "");
                xn.InnerText = d.Value;
                xnTop.AppendChild(xn);
            }

            // Saved in list order as decimal text so that Int32.Parse can read them back on load.
            foreach (int o in piTranslatorCollection.assignmentOrders)
            {                
                xn = xd.CreateNode(System.Xml.XmlNodeType.Element, ITEM_ASSIGNMENT_ORDER, "");
                xn.InnerText = o.ToString();
                xnTop.AppendChild(xn);
            }

            //information for the XML file itself
            System.Xml.XmlNode xi = xd.CreateNode(System.Xml.XmlNodeType.Element, "xmlInfo", "");
            xnTop.AppendChild(xi);

            // A new GUID is made on every save, so the version changes each time the file is
            // written.
            this.version = piUtility.getGUID();

            xn = xd.CreateNode(System.Xml.XmlNodeType.Element, ITEM_XML_VERSION, "");
            xn.InnerText = this.version;
            xi.AppendChild(xn);

        }

        public override void loadObjectWideXML(System.Xml.XmlNode xn)
        {
            // Any element name not matched here is ignored.
            switch (xn.Name)
            {
                case "xmlInfo":
                    //information for the XML file itself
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
                case ITEM_DELIMITER_ITEM:
                {
                    string s = xn.InnerText;
                    // Duplicate delimiters in the file are added only once.
                    if (delimiter.contains(piTranslatorCollection.delimiters, s) != true)
                    {
                        piTranslatorCollection.delimiters.Add(new delimiter(s));
                    }
                        break;
                }
                case ITEM_ASSIGNMENT_ORDER:
                {
                    // Entries equal to 113 are dropped on load.
                    if (Int32.Parse(xn.InnerText) != 113)
                    {
                        // Text that is not a number makes Int32.Parse throw a FormatException
                        // rather than the entry being skipped.
                        piTranslatorCollection.assignmentOrders.Add(Int32.Parse(xn.InnerText));
                    }
                        break;
                }
            }
        }

        
    }

}
