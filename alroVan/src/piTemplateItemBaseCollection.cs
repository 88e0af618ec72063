/*
 * Collection of template entries; createObject makes each a piTemplateItemBase.
 */
namespace alroVan
{
    public class piTemplateItemBaseCollection : piBaseXMLCollection
    {                
        public override piBaseXML createObject()
        {
            return (new piTemplateItemBase());
        }        
    }
}
