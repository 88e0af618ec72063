/*
 * Models a template with a type, the ID of the translator it uses, and child lists of autos and
 * template items. A static list holds every template and a static field holds the current one.
 * toXML and fromXML write and read the same element names, nesting autos and items as child
 * elements that their own classes fill. copy reuses that pair: it serialises into a scratch
 * document, loads the result into a fresh object, then gives the copy the next ID and a free name.
 * Loading keeps only the cassette and slide types.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Drawing;

namespace alroVan
{
    public class piTemplateBase : piBaseXML
    {
        public enum TEMPLATE_TYPE
        {
            VIAL = 0,            
            CASSETTE = 1,
            SLIDE = 2,
            CUSTOM = 3,
            UNKNOWN = 4
        }

        public const string ITEM_TRANSLATORID = "translatorID";
        /// <summary>
        /// The template type is written under this element name as its integer value.
        /// </summary>
        public const string ITEM_TEMPLATE_TYPE = "sizeMode";
        public const string ITEM_AUTO = "auto";
        public const string ITEM_TEMPLATE_ITEM = "templateItem";

        /// <summary>
        /// list is what getUniqueName checks names against and what copy takes new IDs from.
        /// </summary>
        public static piTemplateBase current = null;
        public static piTemplateBaseCollection list = new piTemplateBaseCollection();

        public TEMPLATE_TYPE templateType;

        /// <summary>
        /// Reads and writes go through piTranslator.list, so only _translatorID is stored and the
        /// name follows any change in the translator list.
        /// </summary>
        [DisplayName("Translator Name")]
        [ReadOnly(true)]
        public string translatorName { get { return piTranslator.list.nameFromID(_translatorID); } set { _translatorID= piTranslator.list.idFromName(value); } }

        /// <summary>
        /// Stays -1 until it is set or loaded from ITEM_TRANSLATORID.
        /// </summary>
        protected int _translatorID = -1;

        public int translatorID { get { return _translatorID; } set { _translatorID = value; } }
        
        public piAutoCollection autos = new piAutoCollection();
        public piTemplateItemBaseCollection items = new piTemplateItemBaseCollection();        

        /// <summary>
        /// Only CASSETTE and SLIDE get their own text. VIAL, CUSTOM and UNKNOWN all give "Unknown",
        /// which templateTypeFromString maps back to UNKNOWN.
        /// </summary>
        public static string templateTypeToString(piTemplateBase.TEMPLATE_TYPE tt)
        {
            string s = "Unknown";                                                                                    

            switch(tt)
            {                
                case TEMPLATE_TYPE.CASSETTE:
                    s = "Cassette";
                    break;                                    
                case TEMPLATE_TYPE.SLIDE:
                    s = "Slide";
                    break;
            }

            return(s);
        }        

        /// <summary>
        /// Every type except CASSETTE and SLIDE falls back to the question image.
        /// </summary>
        public Image templateTypeImage()
        {
            Image img = alroVan.Properties.Resources.question1;

            switch (this.templateType)
            {                
                case piTemplateBase.TEMPLATE_TYPE.CASSETTE:
                    img = alroVan.Properties.Resources.cassette1;
                    break;               
                case piTemplateBase.TEMPLATE_TYPE.SLIDE:
                    img = alroVan.Properties.Resources.slide1;
                    break;                                    
            }

            return (img);
        }                        

        public piTemplateBase()
            : base()
        {
        }

        /// <summary>
        /// Reverses templateTypeToString for "Cassette" and "Slide". Null or any other text gives
        /// UNKNOWN, and so does different case such as "slide".
        /// </summary>
        public static piTemplateBase.TEMPLATE_TYPE templateTypeFromString(string s)
        {
            piTemplateBase.TEMPLATE_TYPE tt = TEMPLATE_TYPE.UNKNOWN;

            if (s != null)
            {
                switch (s)
                {                                       
                    case "Cassette":
                        tt = TEMPLATE_TYPE.CASSETTE;
                        break;
                    case "Slide":
                        tt = TEMPLATE_TYPE.SLIDE;
                        break;                   
                }
            }

            return (tt);
        }

        /// <summary>
        /// Tries template_0, template_1 and so on, and returns the first name list reports unique.
        /// With template_0 and template_1 taken it returns template_2. The name is not added to
        /// list here.
        /// </summary>
        public static string getUniqueName()
        {
            string tName = "";
            int i = 0;

            do
            {
                tName = "template_" + i.ToString();
                ++i;

            } while (list.isNameUnique(tName) != true);


            return (tName);
        }        

        /// <summary>
        /// Deep copy by XML round trip, so autos and items become new objects rather than shared
        /// references. fromXML appends to the lists, which is why the target is a freshly
        /// constructed piTemplateBase.
        /// </summary>
        public piTemplateBase copy()
        {
            piTemplateBase newTemplate = new piTemplateBase();

            System.Xml.XmlDocument xd = new XmlDocument();
            // Scratch root element, dropped once the copy is loaded.
            System.Xml.XmlNode xn = xd.CreateNode(XmlNodeType.Element, "main", "");
            xd.AppendChild(xn);

            this.toXML(ref xd, ref xn);

            newTemplate.fromXML(xn);
            // The ID and name are set after fromXML so the copied ones do not survive.
            newTemplate.id = piTemplateBase.list.getNextID();
            newTemplate.name = piTemplateBase.getUniqueName();

            return (newTemplate);
        }

        /// <summary>
        /// Writes base fields first, then the translator ID and the type as an integer. After that
        /// comes one auto element per entry in autos and one templateItem element per entry in
        /// items, in list order.
        /// </summary>
        public override void toXML(ref XmlDocument xd, ref XmlNode xnMain)
        {
            base.toXML(ref xd, ref xnMain);

            addItem(ref xd, ref xnMain, ITEM_TRANSLATORID, this._translatorID);
            addItem(ref xd, ref xnMain, ITEM_TEMPLATE_TYPE, (int)this.templateType);
            
            //autos
            foreach (piAuto auto in this.autos)
            {
                // Each auto writes its fields into its own element, keeping them apart from the
                // template's fields.
                System.Xml.XmlNode xnChild = xd.CreateNode(System.Xml.XmlNodeType.Element, ITEM_AUTO, "");
                xnMain.AppendChild(xnChild);
                auto.toXML(ref xd, ref xnChild);
            }

            //items
            foreach (piTemplateItemBase b in this.items)
            {
                System.Xml.XmlNode xnChild = xd.CreateNode(System.Xml.XmlNodeType.Element, ITEM_TEMPLATE_ITEM, "");                
                xnMain.AppendChild(xnChild);
                b.toXML(ref xd, ref xnChild);                               
            }
        }

        /// <summary>
        /// Reads base fields, then each child by element name; unknown names are skipped. autos and
        /// items are appended to, not cleared, so loading into a template that already has entries
        /// adds to them. Int32.Parse throws a FormatException on non-numeric translator ID or type
        /// text.
        /// </summary>
        public override void fromXML(System.Xml.XmlNode pxn)
        {
            base.fromXML(pxn);

            foreach (System.Xml.XmlNode xn in pxn)
            {
                switch (xn.Name)
                {
                    case ITEM_AUTO:
                        {
                            piAuto auto = new piAuto();
                            this.autos.Add(auto);
                            auto.fromXML(xn);
                        }
                        break;                    
                    case ITEM_TRANSLATORID:
                        this._translatorID = Int32.Parse(xn.InnerText);
                        break;
                    case ITEM_TEMPLATE_TYPE:
                        // Any stored type other than CASSETTE or SLIDE becomes SLIDE. Examples are
                        // 0 for VIAL or an out-of-range 9.
                        this.templateType = (TEMPLATE_TYPE)Int32.Parse(xn.InnerText);
                        switch (this.templateType)
                        {
                            case TEMPLATE_TYPE.CASSETTE:
                            case TEMPLATE_TYPE.SLIDE:
                                break;
                            default:
                                this.templateType = TEMPLATE_TYPE.SLIDE;
                                break;
                        }
                        
                        break;
                    case ITEM_TEMPLATE_ITEM:
                        {
                            piTemplateItemBase newItem = new piTemplateItemBase();
                            this.items.Add(newItem);
                            newItem.fromXML(xn);                                                                    
                        }
                        break;
                }
            }

        }

        /// <summary>
        /// Linear scan over each item's id, which for template items is the referenced item ID. It
        /// stops at the first match and returns false for an empty list.
        /// </summary>
        public virtual bool containsItem(int id)
        {
            bool hit = false;

            foreach (piTemplateItemBase item in this.items)
            {
                if (item.id == id)
                {
                    hit = true;
                    break;
                }

            }

            return (hit);
        }

        /// <summary>
        /// Builds an insert for the piTemplate table with only ID and name. Single quotes in the
        /// name are doubled: ID 3 and name a'b give VALUES (3, 'a''b'). A null name is written as
        /// ''.
        /// </summary>
        public override string getInsertSQL()
        {
            string s = "";

            string typeName = "Template";
            string safeName = (this.name == null) ? "" : this.name.Replace("'", "''");
            s = "INSERT INTO pi" + typeName + " ('ID', 'Name') VALUES (" + this.id.ToString() + ", '" + safeName + "')";

            return (s);
        }

    }
}
