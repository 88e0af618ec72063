/********************************************************
 * piNoteCollection
 * 
 * This class is a collection of all available notes
 * associated with processes.
 *******************************************************/

using System;
using System.Xml;

namespace alroVan
{
 /// <summary>
 /// Note entry, stored in note.xml and in the piNote table.
 /// </summary>
 public class piNote : piBaseXML
 {
  /***********************************
   * STATIC METHODS
   */
  static public bool updateDBTable()
  {
   // Delegates to pidbLite with the table name, which has to match the "pi" + "Note" prefix used
   // in getInsertSQL.
   return pidbLite.updateDBTable("piNote");
  }

  /*******************************
   * OTHER PUBLIC METHODS
   */
  public override string getInsertSQL()
  {
   return string.Format("INSERT INTO pi{0} ('ID', 'Name') VALUES ({1}, '{2}')", "Note", id, name?.Replace("'", "''"));
  }

  /*******************************
   * PUBLIC VARIABLES
   */
  public static piNoteCollection list = new piNoteCollection();

 }

 public class piNoteCollection : piBaseXMLCollection
 {
  /*********************************
   * NoteCollection
   * 
   * This class is a collection of all available notes
   * associated with processes.
   *******************************/

  /***************************
   * PUBLIC PROPERTIES
   */
  public override string objectType
  {
   get { return "note"; }
  }

  /******************************************
   * createObject
   * 
   * create an object of the class inheriting this
   */
  public override piBaseXML createObject()
  {
   return new piNote();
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
