using System;
using System.Xml;

namespace alroVan
{
 /// <summary>
 /// Source of a record, such as scanner or gateway. The enum numbers are fixed from 1.
 /// </summary>
 public class piOrigin : piBaseXML
 {

  public enum ORIGIN { SCANNER=1, INTERNAL=2, GATEWAY=3, DRIVER=4, UNKNOWN=5 };

  /// <summary>
  /// Names match case-sensitively, and any other text, including null, gives UNKNOWN.
  /// </summary>
  public static ORIGIN fromString(string origin)
  {
   ORIGIN returnOrigin = ORIGIN.UNKNOWN;
   switch (origin)
   {
    case "Scanner":
     returnOrigin = ORIGIN.SCANNER;
     break;
    case "Internal":
     returnOrigin = ORIGIN.INTERNAL;
     break;
    case "Gateway":
     returnOrigin = ORIGIN.GATEWAY;
     break;
    case "Driver":
     returnOrigin = ORIGIN.DRIVER;
     break;
   }
   return returnOrigin;
  }

  static public bool updateDBTable()
  {
   return pidbLite.updateDBTable("piOrigin");
  }
  /********************************
   * OTHER PUBLIC METHODS
   */
  public override string getInsertSQL()
  {
   return string.Format("INSERT INTO pi{0} ('ID', 'Name') VALUES ({1}, '{2}')", "Origin", id, name?.Replace("'", "''"));
  }

  /*******************************
   * PUBLIC VARIABLES
   */
  public static piOriginCollection list = new piOriginCollection();

 }

 public class piOriginCollection : piBaseXMLCollection
 {
  /********************************
   * PUBLIC METHODS
   */
  public override string objectType
  {
   get { return "origin"; }
  }

  /******************************************
   * createObject
   * 
   * create an object of the class inheriting this
   */
  public override piBaseXML createObject()
  {
   return new piOrigin();
  }

  /***********************************
   * saveObjectWideXML
   * 
   * save xml settings that are outside the scope indiviual objects
   * isp - version number of collection
   */
  public override void saveObjectWideXML(XmlDocument xd, ref XmlNode xnTop)
  {
   // create node
   XmlNode xnMain = null;
   XmlNode xnXML = xd.CreateNode(XmlNodeType.Element, "xmlInfo", "");
   xnTop.AppendChild(xnXML);

   // set values

   // version
   string v = piUtility.encodeDateTime(DateTime.Now);
   xnMain = xd.CreateNode(XmlNodeType.Element, ITEM_XML_VERSION, "");
   xnMain.InnerText = v;
   xnXML.AppendChild(xnMain);
  }

  /***********************************
    * loadObjectWideXML
    * 
    * load xml settings that are outside the scope indiviual objects
    */
  public override void loadObjectWideXML(XmlNode xn)
  {
   switch (xn.Name)
   {
    case "xmlInfo":
     foreach (XmlNode xn2 in xn.ChildNodes)
     {
      switch (xn2.Name)
      {
       // xml version number
       case ITEM_XML_VERSION:
        this.version = xn2.InnerText;
        break;
      }
     }
     break;
   }
  }

 }
}
