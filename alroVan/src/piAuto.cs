using System;
using System.Xml;

namespace alroVan
{
    /// <summary>
    /// One counter of a template: the item it fills (name is the item's name), the value it starts
    /// from and what happens to its range after a post.
    /// </summary>
    public class piAuto : piBaseXML
    {
        /// <summary>
        /// The order matters: frmEditAutoOrder casts its combo index to this enum.
        /// </summary>
        public enum AUTO_POST_ACTION { NOTHING, INCREMENT, RESET }

        public const string ITEM_ITEM_ID = "itemID";
        public const string ITEM_START_VALUE = "startValue";
        public const string ITEM_POST_ACTION = "postAction";

        public int itemID = -1;
        public string startValue = "";
        public AUTO_POST_ACTION postAction = AUTO_POST_ACTION.NOTHING;

        public static string actionToString(AUTO_POST_ACTION action)
        {
            switch (action)
            {
                case AUTO_POST_ACTION.INCREMENT:
                    return "Increment";
                case AUTO_POST_ACTION.RESET:
                    return "Reset";
            }
            return "Nothing";
        }

        public bool isNumber(char c)
        {
            return c >= '0' && c <= '9';
        }

        public bool isChar(char c)
        {
            return (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z');
        }

        /// <summary>
        /// Steps the value like an odometer from its last character: digits roll 9 to 0 and letters
        /// Z to A (keeping their case) with a carry to the left; a carry past the first character
        /// adds a 1 or an A in front. "09" gives "10", "9" gives "10", "Z" gives "AA".
        /// </summary>
        public string inc(string s)
        {
            char[] c = s.ToCharArray();
            for (int i = c.Length - 1; i >= 0; i--)
            {
                if (isNumber(c[i]))
                {
                    if (c[i] != '9') { c[i]++; return new string(c); }
                    c[i] = '0';
                }
                else if (isChar(c[i]))
                {
                    if (c[i] != 'Z' && c[i] != 'z') { c[i]++; return new string(c); }
                    c[i] = (char)(c[i] - 25);
                }
            }
            if (c.Length == 0)
                return s;
            // carry past the first character
            return (isNumber(c[0]) ? "1" : c[0].ToString()) + new string(c);
        }

        /// <summary>
        /// The step back of inc, keeping the width of numbers ("10" gives "09"); a letter borrow past
        /// the first character drops it ("AA" gives "Z"). The lowest value stays as it is.
        /// </summary>
        public string dec(string s)
        {
            char[] c = s.ToCharArray();
            for (int i = c.Length - 1; i >= 0; i--)
            {
                if (isNumber(c[i]))
                {
                    if (c[i] != '0') { c[i]--; return new string(c); }
                    c[i] = '9';
                }
                else if (isChar(c[i]))
                {
                    if (c[i] != 'A' && c[i] != 'a') { c[i]--; return new string(c); }
                    c[i] = (char)(c[i] + 25);
                }
            }
            // borrow past the first character
            if (c.Length > 1 && isChar(c[0]))
                return new string(c, 1, c.Length - 1);
            return s;
        }

        public override void toXML(ref XmlDocument xd, ref XmlNode xnMain)
        {
            base.toXML(ref xd, ref xnMain);
            addItem(ref xd, ref xnMain, ITEM_ITEM_ID, itemID);
            addItem(ref xd, ref xnMain, ITEM_START_VALUE, startValue);
            addItem(ref xd, ref xnMain, ITEM_POST_ACTION, (int)postAction);
        }

        public override void fromXML(XmlNode pxn)
        {
            base.fromXML(pxn);
            foreach (XmlNode xn in pxn)
            {
                switch (xn.Name)
                {
                    case ITEM_ITEM_ID:
                        itemID = Int32.Parse(xn.InnerText);
                        break;
                    case ITEM_START_VALUE:
                        startValue = xn.InnerText;
                        break;
                    case ITEM_POST_ACTION:
                        postAction = (AUTO_POST_ACTION)Int32.Parse(xn.InnerText);
                        break;
                }
            }
        }
    }
}
