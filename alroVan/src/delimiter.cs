/*
 * Wraps a key name whose Keys value is parsed by KeysConverter on every read of Key. displayVal
 * shows the name with its numeric code, e.g. "Tab [9]". The static helpers find or drop list
 * entries by exact match on Value.
 */
using System.Collections.Generic;

namespace alroVan
{
    public class delimiter
    {
        public string Value{get{return _val;}}
        private string _val = "";

        public delimiter(string _val)
        {
            this._val = _val;
        }

        public System.Windows.Forms.Keys Key
        {
            get
            {
                System.Windows.Forms.KeysConverter kc = new System.Windows.Forms.KeysConverter();
                System.Windows.Forms.Keys k = (System.Windows.Forms.Keys)kc.ConvertFromString(null, Value);
                return k;
            }
        }

        public string displayVal
        {
            get
            {
                return string.Format("{0} [{1}]", Value, (int)Key);
            }
        }

        public static bool contains(List<delimiter> list, string val)
        {
            foreach (delimiter d in list)
            {
                if (d.Value == val) return true;
            }
            return false;
        }

        /// <summary>
        /// Only the first match is removed. Returning straight away means the foreach never
        /// continues over the list it has just changed.
        /// </summary>
        public static void remove(List<delimiter> list, string val)
        {
            foreach (delimiter d in list)
            {
                if(d.Value==val)
                {
                    list.Remove(d);
                    return;
                }
            }
        }
    }
}
