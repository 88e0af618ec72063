/*
 * Supplies the process-specific parts of an XML-backed collection: its type tag, a factory for new
 * items, and a collection-wide info block holding a version stamp. saveObjectWideXML adds an
 * xmlInfo element under the given top node and stamps it with the current time. loadObjectWideXML
 * reads that element back into version.
 */
using System;
using System.Windows.Forms;
using System.Xml;


namespace alroVan
{
  public class piProcessCollection : piBaseXMLCollection
  {
    /// <summary>
    /// A single shared instance that any code can reach; the constructor stays public, so separate
    /// instances can still be made.
    /// </summary>
    public static piProcessCollection processes = new piProcessCollection();

    public piProcessCollection()
    {
    }

    public override string objectType
    {
      get
      {
        return "process";
      }
    }

    public override piBaseXML createObject()
    {
      return new piProcess();
    }

    public override void saveObjectWideXML( XmlDocument xd, ref XmlNode xnTop )
    {
      XmlNode xnl = null;
      XmlNode xnInfo = xd.CreateNode( XmlNodeType.Element, "xmlInfo", "" );
      xnTop.AppendChild( xnInfo );

      string sXMLVersion = piUtility.encodeDateTime( DateTime.Now );
      // The version is also kept on the object, so it matches what was just written.
      this.version = sXMLVersion;
      xnl = xd.CreateNode( XmlNodeType.Element, ITEM_XML_VERSION, "" );
      xnl.InnerText = sXMLVersion;
      xnInfo.AppendChild( xnl );
    }

    public override void loadObjectWideXML( XmlNode xn )
    {
      // Nodes other than xmlInfo, and its children other than the version item, are skipped, so
      // extra elements do not stop a load.
      switch ( xn.Name )
      {
        case "xmlInfo":
          foreach ( XmlNode xniChild in xn.ChildNodes )
          {
            switch ( xniChild.Name )
            {
              case ITEM_XML_VERSION:
                this.version = xniChild.InnerText;
                break;
            }
          }
          break;
      }
    }

  }
}
