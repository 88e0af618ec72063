/*
 * Ties one field of a delimited barcode, chosen by delimitedIndex, to the item assignedItemID, and
 * carries a list of rules. These values and nested rule elements are saved and loaded on top of
 * the base fields. rules may be null, and each method here checks for that before using it.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace alroVan
{    
    public class piTranslatorItem : piBaseXML
    {
        public static piTranslatorItem current;

        public string val = "";

        public piRuleCollection rules = new piRuleCollection();
        private const string ITEM_ASSIGNED_ITEM_ID = "assignedItemID";
        private const string ITEM_DELIMITED_INDEX = "delimitedIndex";
        public int assignedItemID;        
        public int delimitedIndex;
        private const string ITEM_RULE = "rule";

        /// <summary>
        /// Base fields load first, then this class's elements. Rules are appended, and the list is
        /// created if it was null.
        /// </summary>
        public override void fromXML(System.Xml.XmlNode pxn)
        {
            base.fromXML(pxn);

            foreach (System.Xml.XmlNode xn in pxn)
            {
                switch (xn.Name)
                {
                    case ITEM_ASSIGNED_ITEM_ID:
                        this.assignedItemID = Int32.Parse(xn.InnerText);
                        break;

                    case ITEM_DELIMITED_INDEX:
                        this.delimitedIndex = Int32.Parse(xn.InnerText);
                        break;

                    case ITEM_RULE:
                        {
                            piRule rule = new piRule();

                            if(this.rules == null)
                            {
                                this.rules = new piRuleCollection();
                            }

                            // The rule is added before it loads, so it stays in the list even if
                            // its fromXML throws.
                            this.rules.Add(rule);
                            rule.fromXML(xn);
                        }
                        break;
                }
            }
 
        }

        public override void toXML(ref System.Xml.XmlDocument xd, ref System.Xml.XmlNode xnMain)
        {
            //just to make things more predictable, I'll say that the id = assignedItemID...
            this.id = this.assignedItemID;

            // Runs after the assignment, so the id the base class writes equals assignedItemID.
            base.toXML(ref xd, ref xnMain);
            
            addItem(ref xd, ref xnMain, ITEM_ASSIGNED_ITEM_ID, this.assignedItemID);
            addItem(ref xd, ref xnMain, ITEM_DELIMITED_INDEX, this.delimitedIndex);

            // A null rules list writes no rule elements.
            if (this.rules != null)
            {
                foreach (piRule r in this.rules)
                {
                    System.Xml.XmlNode xn = xd.CreateElement(ITEM_RULE);
                    xnMain.AppendChild(xn);
                    r.toXML(ref xd, ref xn);
                }
            }
        }

        /// <summary>
        /// Stops at the first enabled rule; a null or empty list gives false.
        /// </summary>
        public bool anyRuleEnabled()
        {
            bool any = false;

            if (this.rules != null)
            {
                foreach (piRule r in this.rules)
                {
                    if (r.enabled)
                    {
                        any = true;
                        break;
                    }
                }
            }
            return (any);
        }
    }
}
