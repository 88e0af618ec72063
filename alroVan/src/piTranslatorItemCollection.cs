/*
 * Collection of translator items; createObject makes piTranslatorItem instances, and
 * isRuleNameUsed searches every item's rules for a name.
 */
namespace alroVan
{
    public class piTranslatorItemCollection : piBaseXMLCollection
    {        
        public override piBaseXML createObject()
        {
            return (new piTranslatorItem());
        }

        /// <summary>
        /// Exact, case-sensitive comparison; items with a null rules list are skipped and the first
        /// hit returns true.
        /// </summary>
        public bool isRuleNameUsed(string name)
        {
            foreach (piTranslatorItem ti in this)
            {
                if (ti.rules != null)
                {
                    foreach (piRule r in ti.rules)
                    {
                        if (r.name == name)
                        {
                            return (true);
                        }
                    }
                }
            }
            return (false);
        }
    }
}
