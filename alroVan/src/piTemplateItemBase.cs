/*
 * Represents one entry of a template: a reference to an item by ID, a control type, a show flag, a
 * reset flag and, for auto entries, a pad character. The item ID lives in the inherited id, and
 * name is looked up in piItem.list rather than stored. Control types convert to and from display
 * text. The text lookups also accept the older templateItem element names, so older data still
 * maps to the right type. toXML writes only this class's fields, and fromXML reads them back in
 * any element order.
 */
using System;
using System.Drawing;
using System.Xml;

namespace alroVan
{
    public class piTemplateItemBase : piBaseXML
    {
        /// <summary>
        /// Saved as its display text (the CT_*_TXT values), not as a number.
        /// </summary>
        public enum CONTROL_TYPE
        {
            NORMAL = 0,
            AUTO = 1,
            BARCODE = 2,
            USER = 3
        }

        /// <summary>
        /// Display text for each control type; toXML writes these same strings to the file.
        /// </summary>
        public const string CT_NORMAL_TXT = "Normal";
        public const string CT_AUTO_TXT = "Auto";
        public const string CT_BARCODE_TXT = "Barcode";
        public const string CT_USER_TXT = "User";

        public CONTROL_TYPE controlType;
        //backwards compatibility
        public const string ITEM_CONTROL_TYPE = "controlType";
        public const string ITEM_PAD_CHAR = "padChar";

        public bool show;
        public Char padChar;

        public static piTemplateItemBase current;
        /// <summary>
        /// Defaults to true in init; saved and loaded under ITEM_RESET.
        /// </summary>
        public bool reset;
        private const string ITEM_RESET = "reset";
        private const string ITEM_SHOW = "show";

        //backwards compatibility
        public const string CTXML_NORMAL_TXT = "templateItemNormal";
        /// <summary>
        /// Accepted alongside the CT_*_TXT values by controlTypeImageFromText, controlTypeFromText
        /// and controlTypeToID; toXML never writes them.
        /// </summary>
        public const string CTXML_AUTO_TXT = "templateItemAuto";
        public const string CTXML_BARCODE_TXT = "templateItemBarcode";
        public const string CTXML_USER_TXT = "templateItemUser";

        public piTemplateItemBase()
        {
            init();
        }

        /// <summary>
        /// init does not touch id, so the given item ID survives the call that follows.
        /// </summary>
        public piTemplateItemBase(int itemID)
        {
            this.itemID = itemID;            
            init();
        }
        
        //default piTemplateItemBase name to be the name of an item.
        public override string name
        {
            // Looks the item up in piItem.list on every read, so the name follows the current
            // item. An ID with no matching item gives "".
            get
            {
                piItem li = (piItem)piItem.list.fromID(this.itemID);

                if (li != null)
                {
                    return (li.name);
                }
                else
                {
                    return ("");
                }
            }
        }
    
        /// <summary>
        /// Called from both constructors. Because it is virtual, a subclass override runs before
        /// that subclass's own constructor body.
        /// </summary>
        public virtual void init()
        {
            this.controlType = CONTROL_TYPE.NORMAL;
            this.padChar = ' ';
            this.show = true;
            this.reset = true;
        }

        /// <summary>
        /// Alias for the inherited id, which is why containsItem in piTemplateBase matches on the
        /// referenced item ID.
        /// </summary>
        public int itemID { get { return id; } set { id = value; } }

        /// <summary>
        /// Accepts either the display text or the older XML name. Any other text, including null,
        /// gives the question image.
        /// </summary>
        public static Image controlTypeImageFromText(string name)
        {
            Image img = alroVan.Properties.Resources.question1;

            switch (name)
            { 
                case CTXML_AUTO_TXT:
                case CT_AUTO_TXT:
                    img = alroVan.Properties.Resources.incrementor1;                    
                    break;
                case CTXML_BARCODE_TXT:
                case CT_BARCODE_TXT:
                    img = alroVan.Properties.Resources.barcode1;
                    break;
                case CTXML_NORMAL_TXT:
                case CT_NORMAL_TXT:
                    img = alroVan.Properties.Resources.normal1;
                    break;
                case CTXML_USER_TXT:
                case CT_USER_TXT:
                    img = alroVan.Properties.Resources.userEdit1;
                    break;
            }

            return (img);
        }

        /// <summary>
        /// Same mapping as controlTypeImageFromText, but from the enum; a value outside the four
        /// members gives the question image.
        /// </summary>
        public Image controlTypeImage
        {
            get
            {
                Image img = alroVan.Properties.Resources.question1;

                switch (this.controlType)
                {
                    case CONTROL_TYPE.AUTO:
                        img = alroVan.Properties.Resources.incrementor1;
                        break;
                    case CONTROL_TYPE.BARCODE:
                        img = alroVan.Properties.Resources.barcode1;
                        break;
                    case CONTROL_TYPE.NORMAL:
                        img = alroVan.Properties.Resources.normal1;
                        break;
                    case CONTROL_TYPE.USER:
                        img = alroVan.Properties.Resources.userEdit1;
                        break;
                }

                return (img);
            }
        }                
        
        /// <summary>
        /// Returns "" for a value outside the four members; toXML writes this text.
        /// </summary>
        public string controlTypeToText()
        {
            string s = "";

            switch (this.controlType)
            {
                case CONTROL_TYPE.AUTO:
                    s = CT_AUTO_TXT;
                    break;
                case CONTROL_TYPE.BARCODE:
                    s = CT_BARCODE_TXT;
                    break;
                case CONTROL_TYPE.NORMAL:
                    s = CT_NORMAL_TXT;
                    break;
                case CONTROL_TYPE.USER:
                    s = CT_USER_TXT;
                    break;
            }

            return (s);
        }


        /// <summary>
        /// Static form of the instance method, for any given value.
        /// </summary>
        public static string controlTypeToText(CONTROL_TYPE ct)
        {
            string s = "";

            switch (ct)
            {
                case CONTROL_TYPE.AUTO:
                    s = CT_AUTO_TXT;
                    break;
                case CONTROL_TYPE.BARCODE:
                    s = CT_BARCODE_TXT;
                    break;
                case CONTROL_TYPE.NORMAL:
                    s = CT_NORMAL_TXT;
                    break;
                case CONTROL_TYPE.USER:
                    s = CT_USER_TXT;
                    break;
            }

            return (s);
        }                
        
        /// <summary>
        /// Null or unmatched text gives NORMAL, so "Normal" and "templateItemNormal" need no case
        /// of their own. Matching is case-sensitive, so "auto" also gives NORMAL.
        /// </summary>
        public static CONTROL_TYPE controlTypeFromText(string s)
        {
            CONTROL_TYPE ct = CONTROL_TYPE.NORMAL;

            if (s != null)
            {
                switch (s)
                {
                    case CT_AUTO_TXT:
                    case CTXML_AUTO_TXT:
                        ct = CONTROL_TYPE.AUTO;
                        break;
                    case CT_BARCODE_TXT:
                    case CTXML_BARCODE_TXT:
                        ct = CONTROL_TYPE.BARCODE;
                        break;                        
                    case CT_USER_TXT:
                    case CTXML_USER_TXT:
                        ct = CONTROL_TYPE.USER;
                        break;                    
                }
            }

            return (ct);
        }

        /// <summary>
        /// Same mapping as controlTypeFromText, as an instance method; fromXML uses this one.
        /// </summary>
        public CONTROL_TYPE controlTypeToID(string cts)
        {
            CONTROL_TYPE ct = CONTROL_TYPE.NORMAL;

            if (cts != null)
            {
                switch (cts)
                {
                    case CT_AUTO_TXT:
                    case CTXML_AUTO_TXT:
                        ct = CONTROL_TYPE.AUTO;
                        break;
                    case CT_BARCODE_TXT:
                    case CTXML_BARCODE_TXT:
                        ct = CONTROL_TYPE.BARCODE;
                        break;
                    case CT_USER_TXT:
                    case CTXML_USER_TXT:
                        ct = CONTROL_TYPE.USER;
                        break;
                }
            }

            return (ct);
        }

        /// <summary>
        /// Writes the control type as text, the item ID, reset and show. The pad character is
        /// written as its integer code, and only for AUTO items: a '0' pad is written as 48.
        /// base.toXML is not called, so only these fields are stored.
        /// </summary>
        public override void toXML(ref XmlDocument xd, ref XmlNode xn)
        {
            addItem(ref xd, ref xn, ITEM_CONTROL_TYPE, this.controlTypeToText());
            addItem(ref xd, ref xn, ITEM_ID, this.itemID);
            addItem(ref xd, ref xn, ITEM_RESET, this.reset);      
            addItem(ref xd, ref xn, ITEM_SHOW, this.show);       

            if (this.controlType == CONTROL_TYPE.AUTO)
            {                
                addItem(ref xd, ref xn, ITEM_PAD_CHAR, (int)this.padChar);
            }
        }

        /// <summary>
        /// Only "0" and "false" in any case give false. Every other text gives true, including ""
        /// from an empty element, "1" or "yes".
        /// </summary>
        public bool getBoolValue(string s)
        {            
            if (s == "0")
            {
                return (false);
            }
            if (s.ToUpper() == "FALSE")
            {
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// Reads children by name and ignores unknown ones. base.fromXML is not called, so id is
        /// set only through ITEM_ID.
        /// </summary>
        public override void fromXML(System.Xml.XmlNode pxn)
        {
            foreach (System.Xml.XmlNode xn in pxn)
            {
                switch (xn.Name)
                {
                    case ITEM_CONTROL_TYPE:
                        this.controlType = this.controlTypeToID(xn.InnerText);

                        //if its an auto, get the padChar.
                        if (this.controlType == CONTROL_TYPE.AUTO)
                        {
                            // Scans all siblings again for padChar, so it is found whether it
                            // comes before or after the control type element. For non-AUTO items a
                            // stored padChar is ignored and padChar keeps its current value.
                            foreach (System.Xml.XmlNode xn2 in pxn)
                            {
                                switch (xn2.Name)
                                {
                                    case ITEM_PAD_CHAR:
                                        {
                                            // Stored as an integer code, so 48 becomes '0'.
                                            // Int32.Parse throws on non-numeric text, and
                                            // Convert.ToChar throws an OverflowException outside 0
                                            // to 65535.
                                            int padint = Int32.Parse(xn2.InnerText);
                                            this.padChar = Convert.ToChar(padint);
                                        }
                                        break;
                                }
                            }
                        }
                        break;
                    case ITEM_ID:
                        this.itemID = Int32.Parse(xn.InnerText);
                        break;
                    case ITEM_SHOW:
                        this.show = getBoolValue(xn.InnerText);
                        break;
                    case ITEM_RESET:
                        this.reset = getBoolValue(xn.InnerText);
                        break;
                }
            }
        }
    }
}
