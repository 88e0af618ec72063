using System;
using System.Xml;

namespace alroVan
{
 /// <summary>
 /// Workflow step of a specimen. ACCESSION is 1 and the later steps follow as 2 to 7.
 /// </summary>
 public class piProcess : piBaseXML
 {

  /********************************
   * PUBLIC ENUMS
   */
  public enum PROCESS { UNKNOWN=0, ACCESSION=1, TISSUE_BANK, GROSSING, SECTIONING, STAINING, PATHOLOGY, ARCHIVE }

  /***********************************
   * STATIC METHODS
   */
  static public PROCESS fromString(string process)
  {
   PROCESS returnProcess = PROCESS.UNKNOWN;
   switch (process)
   {
    case "Accession":
     returnProcess = PROCESS.ACCESSION;
     break;
    case "TissueBank":
     returnProcess = PROCESS.TISSUE_BANK;
     break;
    case "Grossing":
     returnProcess = PROCESS.GROSSING;
     break;
    case "Sectioning":
     returnProcess = PROCESS.SECTIONING;
     break;
    case "Staining":
     returnProcess = PROCESS.STAINING;
     break;
    case "Pathology":
     returnProcess = PROCESS.PATHOLOGY;
     break;
    case "Archive":
     returnProcess = PROCESS.ARCHIVE;
     break;
   }
   return returnProcess;
  }

  static public bool updateDBTable()
  {
   return pidbLite.updateDBTable("piProcess");
  }

  /********************************
   * OTHER PUBLIC METHODS
   */
  public override string getInsertSQL()
  {
   return string.Format("INSERT INTO pi{0} ('ID', 'Name') VALUES ({1}, '{2}')", "Process", id, name?.Replace("'", "''"));
  }

  /*******************************
   * PUBLIC VARIABLES
   */
  public static piProcessCollection list = new piProcessCollection();
 }

 public class piProcessCollection : piBaseXMLCollection
 {
  /***************************
   * PUBLIC PROPERTIES
   */
  public override string objectType
  {
   get { return "process"; }
  }

  /******************************************
   * createObject
   * 
   * create an object of the class inheriting this
   */
  public override piBaseXML createObject()
  {
   return new piProcess();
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
   // Unlike the note and origin collections, the version is also kept on the object, so it matches
   // what was just written.
   this.version = v;
   xnMain = xd.CreateNode(XmlNodeType.Element, ITEM_XML_VERSION, "");
   xnMain.InnerText = this.version;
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
