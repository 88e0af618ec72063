/*
 * Collection of all templates; createObject makes each loaded entry a piTemplateBase, and
 * objectType is "template".
 */
namespace alroVan
{
    public class piTemplateBaseCollection : piBaseXMLCollection
    {
        public override piBaseXML createObject()
        {
            return (new piTemplateBase());
        }
        
        public override string objectType
        {
            get { return "template"; }
        }


        public piTemplateBaseCollection()
            : base()
        {
        }

    }
}
