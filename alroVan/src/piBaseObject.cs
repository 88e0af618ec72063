using System;
using System.Xml;

namespace alroVan
{
    /// <summary>
    /// Base of settings objects that are saved as one XML element with one child element per
    /// value. AddItem writes each value in the form the subclasses' FromXML reads back.
    /// </summary>
    public class piBaseObject
    {
        public virtual void FromXML(XmlNode pxn)
        {
        }

        public virtual void ToXML(ref XmlDocument xd, ref XmlNode xnMain)
        {
        }

        public static XmlNode AddItem(ref XmlDocument xd, ref XmlNode xnMain, string item, string value)
        {
            return piBaseXML.addItem(ref xd, ref xnMain, item, value);
        }

        public static XmlNode AddItem(ref XmlDocument xd, ref XmlNode xnMain, string item, int value)
        {
            return AddItem(ref xd, ref xnMain, item, value.ToString());
        }

        /// <summary>
        /// Written as "True" or "False", read back with bool.Parse.
        /// </summary>
        public static XmlNode AddItem(ref XmlDocument xd, ref XmlNode xnMain, string item, bool value)
        {
            return AddItem(ref xd, ref xnMain, item, value.ToString());
        }

        /// <summary>
        /// Written as its tick count, read back with new DateTime(Int64.Parse(...)).
        /// </summary>
        public static XmlNode AddItem(ref XmlDocument xd, ref XmlNode xnMain, string item, DateTime value)
        {
            return AddItem(ref xd, ref xnMain, item, value.Ticks.ToString());
        }
    }
}
