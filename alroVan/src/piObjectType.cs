/*
 * Describes kinds of tracked objects. It maps an OBJECT enum value to its text name and to an
 * image resource, and back from a name to the enum. On top of the piBaseXML fields, each instance
 * persists a parent type, an icon name and a list of item ids. piObjectTypeCollection builds these
 * instances on load and writes a new GUID version on each save. The static list is shared.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;

namespace alroVan
{
 public class piObjectType : piBaseXML
 {
  /********************************
   * CONSTANTS
   */
  public const string REQUEST_FORM_TXT = "RequestForm";
  /// <summary>
  /// These strings are the names used in both directions by nameFromType, typeFromName and
  /// imageFromName, so changing one changes what stored names map to.
  /// </summary>
  public const string POT_TXT = "TissuePot";
  public const string CASSETTE_TXT = "Cassette";
  public const string SLIDE_TXT = "Slide";
  public const string UNKNOWN_TXT = "Unknown";
  public const string CUSTOM_TXT = "Custom";

  public const string ITEM_PARENTID = "parentID";
  public const string ITEM_ICON_NAME = "iconName";

  /**************************
   * PUBLIC ENUMS
   */
  public enum OBJECT { REQUEST_FORM, POT, CASSETTE, SLIDE, UNKNOWN, CUSTOM };

  /*************************
   * CLASS VARIABLES
   */
  public OBJECT parentID = OBJECT.UNKNOWN;
  public string iconName = UNKNOWN_TXT;

  /// <summary>
  /// Item ids read back from repeated ITEM_ID children. Negative ids are dropped on load.
  /// </summary>
  public List<int> items = new List<int>();

  /***********************************
   * STATIC METHODS
   */
  static public string nameFromType(OBJECT type)
  {
   // UNKNOWN and any enum value not listed, such as (OBJECT)42, both return "Unknown".
   string name = UNKNOWN_TXT;
   switch (type)
   {
    case OBJECT.REQUEST_FORM:
     name = REQUEST_FORM_TXT;
     break;
    case OBJECT.POT:
     name = POT_TXT;
     break;
    case OBJECT.CASSETTE:
     name = CASSETTE_TXT;
     break;
    case OBJECT.SLIDE:
     name = SLIDE_TXT;
     break;
    case OBJECT.CUSTOM:
     name = CUSTOM_TXT;
     break;
   }
   return name;
  }

  /// <summary>
  /// The reverse of nameFromType; an unknown name gives UNKNOWN.
  /// </summary>
  static public OBJECT typeFromName(string name)
  {
   OBJECT type = OBJECT.UNKNOWN;
   // Matching is exact and case-sensitive. "slide" or null gives UNKNOWN.
   switch (name)
   {
    case REQUEST_FORM_TXT:
     type = OBJECT.REQUEST_FORM;
     break;
    case POT_TXT:
     type = OBJECT.POT;
     break;
    case CASSETTE_TXT:
     type = OBJECT.CASSETTE;
     break;
    case SLIDE_TXT:
     type = OBJECT.SLIDE;
     break;
    case CUSTOM_TXT:
     type = OBJECT.CUSTOM;
     break;
   }
   return type;
  }

  static public Image imageFromName(string name)
  {
   // Custom and unrecognised names all keep the question-mark image.
   Image img = Properties.Resources.question1;
   switch (name)
   {
    case REQUEST_FORM_TXT:
     img = Properties.Resources.requestForm1;
     break;
    case POT_TXT:
     img = Properties.Resources.pot1;
     break;
    case CASSETTE_TXT:
     img = Properties.Resources.cassette1;
     break;
    case SLIDE_TXT:
     img = Properties.Resources.slide1;
     break;
    case CUSTOM_TXT:
     break;
   }

   return img;
  }
  static public Image imageFromType(OBJECT type)
  {
   Image img = Properties.Resources.question1;
   switch (type)
   {
    case OBJECT.REQUEST_FORM:
     img = Properties.Resources.requestForm1;
     break;
    case OBJECT.POT:
     img = Properties.Resources.pot1;
     break;
    case OBJECT.CASSETTE:
     img = Properties.Resources.cassette1;
     break;
    case OBJECT.SLIDE:
     img = Properties.Resources.slide1;
     break;
    case OBJECT.UNKNOWN:
     break;
    case OBJECT.CUSTOM:
     break;
   }

   return img;
  }


  static public bool updateDBTable()
  {
   // The table name is "piObject", not the class name.
   return pidbLite.updateDBTable("piObject");
  }

  /***********************************
   * PUBLIC METHODS
   */
  public override string getInsertSQL()
  {
   return string.Format("INSERT INTO pi{0} ('ID', 'Name') VALUES ({1}, '{2}')", "Object", id, name?.Replace("'", "''"));
  }
  public override void fromXML(XmlNode pxn)
  {
   // The base class reads the shared fields first, and this loop then picks out this class's own
   // elements.
   base.fromXML(pxn);

   foreach (XmlNode xn in pxn)
   {
    switch (xn.Name)
    {
     case ITEM_PARENTID:
      // The value is read as a number and cast without a range check. int.Parse throws on
      // non-numeric text, and an integer outside the enum is kept as-is.
      this.parentID = (OBJECT)int.Parse(xn.InnerText);
      break;
     case ITEM_ICON_NAME:
      this.iconName = xn.InnerText;
      break;
     case ITEM_ID:
      // Every ITEM_ID child with a value of 0 or more is appended. Loading into an instance that
      // already has items adds to them rather than replacing them.
      int id = int.Parse(xn.InnerText);
      if (id > -1)
       this.items.Add(id);
      break;
    }
   }
  }
  public override void toXML(ref XmlDocument xd, ref XmlNode xnMain)
  {
   base.toXML(ref xd, ref xnMain);

   // fromXML reads this element back with int.Parse, so it must be stored in numeric form.
   addItem(ref xd, ref xnMain, ITEM_PARENTID, parentID);
   addItem(ref xd, ref xnMain, ITEM_ICON_NAME, iconName);
   if (items.Count > 0)
   {
    foreach (int i in items)
    {
     // One ITEM_ID element is written per entry in list order, which is what the fromXML loop
     // reads back.
     addItem(ref xd, ref xnMain, ITEM_ID, i);
    }
   }
  }

  /*******************************
   * PUBLIC VARIABLES
   */
  public static piObjectTypeCollection list = new piObjectTypeCollection();


 }

 public class piObjectTypeCollection : piBaseXMLCollection
 {

  /******************************
   * PUBLIC PROPERTIES
   */
  public override string objectType
  {
   get { return "object"; }
  }

  /******************************************
   * createObject
   * 
   * create an object of the class inheriting this
   */
  public override piBaseXML createObject()
  {
   return new piObjectType();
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
   // Version data sits in an xmlInfo element. A new GUID is assigned on every save, so the version
   // changes even when nothing was edited.
   XmlNode xnXML = xd.CreateNode(XmlNodeType.Element, "xmlInfo", "");
   xnTop.AppendChild(xnXML);

   // set values

   // version
   this.version = piUtility.getGUID();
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
   // Only xmlInfo nodes are handled, and inside them only the version element. Any other node is
   // ignored.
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
