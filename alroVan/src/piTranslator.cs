/*
 * Describes a translator that cuts a scanned barcode string into fields. It holds a sample
 * barcode, an object type, a list of delimiters, and translator items that each tie one field to
 * an item through rules. toXML and fromXML save and load these, with delimiters as repeated
 * elements and translator items as nested elements. parse converts the text, gathers the
 * delimiters into one character set and splits on any of them. The static list supplies IDs to new
 * instances and names to getUniqueName, and fillTable writes its entries to the database.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;




namespace alroVan
{
    public class piTranslator : piBaseXML
    {
        public const string ITEM_BARCODE = "barcode";
        public const string ITEM_TRANSLATOR_TYPE = "objectTypeID";
        public const string ITEM_DELIMITER = "delimiter";
        public const string ITEM_TRANSLATOR_ITEM = "translatorItem";

        public static piTranslator current = null;
        public static piTranslatorCollection list = new piTranslatorCollection();

        public string barcode;

        public piObjectType.OBJECT translatorType;

        public piTranslatorItemCollection items = new piTranslatorItemCollection();
        
        public List<delimiter> delimiters = new List<delimiter>();

        public piTranslator()
            : base()
        {            
            init();
        }
        
        /// <summary>
        /// Runs from the constructor, so every new translator takes the next ID from list.
        /// objectType ends up "translatorDelimited" after the replace, and the type defaults to
        /// CASSETTE.
        /// </summary>
        public void init()
        {
            this.objectType = "TranslatorDelimited";
            this.objectType = this.objectType.Replace('T', 't');
            this.id = list.getNextID();
            
            this.translatorType = piObjectType.OBJECT.CASSETTE;
        }
        /// <summary>
        /// Tries translator_0, translator_1 and so on until list reports the name unique; with
        /// translator_0 taken the result is translator_1.
        /// </summary>
        public static string getUniqueName()
        {
            string tName = "";
            int i = 0;

            do
            {
                tName = "translator_" + i.ToString();
                ++i;

            } while (list.isNameUnique(tName) != true);


            return (tName);
        }        

        /// <summary>
        /// Order is base fields, barcode, type, one delimiter element per delimiter in list order,
        /// then one translatorItem element per item. fromXML reads the type back with Int32.Parse,
        /// so the enum has to be stored as its number.
        /// </summary>
        public override void toXML(ref System.Xml.XmlDocument xd, ref System.Xml.XmlNode xnMain)
        {
            //the base class values...
            base.toXML(ref xd, ref xnMain);

            addItem(ref xd, ref xnMain, ITEM_BARCODE, this.barcode);
            addItem(ref xd, ref xnMain, ITEM_TRANSLATOR_TYPE, this.translatorType);

            //the delimiters
            foreach (delimiter b in this.delimiters)
            {
                piBaseXML.addItem(ref xd, ref xnMain, ITEM_DELIMITER, b.Value);
            }

            //now the translator items
            foreach (piTranslatorItem ti in this.items)
            {
                System.Xml.XmlNode xn2 = xd.CreateElement(ITEM_TRANSLATOR_ITEM);
                xnMain.AppendChild(xn2);
                ti.toXML(ref xd, ref xn2);
            }

        }

        /// <summary>
        /// Delimiters and items are appended, so loading into a translator that already has some
        /// keeps the old entries as well. Int32.Parse throws on non-numeric type text.
        /// </summary>
        public override void fromXML(System.Xml.XmlNode pxn)
        {
            //the base class values...
            base.fromXML(pxn);

            //these items.
            foreach (System.Xml.XmlNode xn in pxn)
            {
                switch (xn.Name)
                {
                    case ITEM_BARCODE:
                        this.barcode = xn.InnerText;
                        break;
                    case ITEM_TRANSLATOR_TYPE:
                        this.translatorType = (piObjectType.OBJECT)Int32.Parse(xn.InnerText);
                        break;
                    case ITEM_DELIMITER:
                        delimiter d = new delimiter(xn.InnerText);
                        this.delimiters.Add(d);
                        break;
                    case ITEM_TRANSLATOR_ITEM:
                        {
                            piTranslatorItem newItem = new piTranslatorItem();
                            this.items.Add(newItem);
                            newItem.fromXML(xn);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// True when any rule of any translator item has exactly this name.
        /// </summary>
        public bool ruleNameUsed(string name)
        {
            return (this.items.isRuleNameUsed(name));
        }

        /// <summary>
        /// Passes the table name piTranslator to pidbLite and returns its result.
        /// </summary>
        public static bool updateDBTable()
        {
            return(pidbLite.updateDBTable("piTranslator"));            
        }

        /// <summary>
        /// Runs one insert per translator in list through that translator's own query.
        /// </summary>
        public static void fillTable()
        {
            foreach (piTranslator t in piTranslator.list)
            {
                string statement = t.getInsertSQL();
                t.query(statement);
            }
        }


        /// <summary>
        /// Insert into piTranslator with only ID and name. Single quotes are doubled, so a'b is
        /// written as 'a''b', and a null name is written as ''.
        /// </summary>
        public override string getInsertSQL()
        {
            string s = "";

            string typeName = "Translator";
            string safeName = (this.name == null) ? "" : this.name.Replace("'", "''");
            s = "INSERT INTO pi" + typeName + " ('ID', 'Name') VALUES (" + this.id.ToString() + ", '" + safeName + "')";

            return (s);
        }              

        /// <summary>
        /// break the string up into sections, based upon <c>translator.delimiters</c>.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public List<string> parse(string s)
        {
            // Converts the text before the empty check, so the check applies to the converted
            // string.
            s = barcodeArray.ToAscii(s);

            List<string> l = new List<string>();

            // Null or empty input gives an empty list, not a list holding one empty field.
            if (s != null && s != "")
            {

                string delimString = "";

                foreach (delimiter d in this.delimiters)
                {
                    // Each delimiter's stored value becomes a single character in delimString.
                    char c = barcodeArray.fromControlString(d.Value);
                    delimString += c;
                }

                if (delimString == "")
                {
                    // With no delimiters the whole string is the only field.
                    l.Add(s);
                }
                else
                {
                    char[] c = delimString.ToCharArray();

                    // Splits on any of the characters and keeps empty fields. With | as the
                    // delimiter, "A|B||C" gives four fields: A, B, an empty one and C.
                    string[] sa = s.Split(c);

                    l.AddRange(sa);
                }
            }
            return (l);
        }

        /// <summary>
        /// break the string up into sections, based upon <c>translator.delimiters</c>.
        /// </summary>
        /// <returns></returns>
        public List<string> parse()
        {
            // Parses the barcode field held by this translator.
            return (parse(barcode));
        }
    }
}
