/*
 * Plugs rules into the XML collection machinery by tagging them as Rule and creating piRule
 * instances as items.
 */
using System.Data;

namespace alroVan
{
  public class piRuleCollection : piBaseXMLCollection
  {
    public piRuleCollection()
        : base()
    {
    }

    public override string objectType
    {
      get
      {
        return "Rule";
      }
    }

    public override piBaseXML createObject()
    {
      return new piRule();
    }
  }
}
