using System;
using System.Xml;
using System.Collections.Generic;

/********************************************************
 * piItemCollection
 * 
 * This class is a collection of all available items.
 * 
 * Items are tracked pieces of data within the information
 * management system
 *******************************************************/

namespace alroVan
{
 public class piItem : piBaseXML
 {
  /**************************************
   * CONSTANTS
   */
  public const string ITEM_PREFIX_NAME = "Prefix";
  public const int ITEM_PREFIX_ID = 1;

  public const string ITEM_CASENO_NAME = "CaseNo";
  public const int ITEM_CASENO_ID = 2;


  public const string ITEM_SUFFIX1_NAME = "Suffix1";
  public const int ITEM_SUFFIX1_ID = 3;

  public const string ITEM_SUFFIX2_NAME = "Suffix2";
  public const int ITEM_SUFFIX2_ID = 4;

  public const string ITEM_LEVEL_NAME = "Level";
  public const int ITEM_LEVEL_ID = 5;

  public const string ITEM_BARCODE_NAME = "Barcode";
  public const int ITEM_BARCODE_ID = 6;

  public const string ITEM_STAIN_NAME = "Stain";
  public const int ITEM_STAIN_ID = 7;

  public const string ITEM_PRINT_JOB_NAME = "PrintJob";
  public const int ITEM_PRINT_JOB_ID = 120;

  public const string ITEM_USER_ID_NAME = "UserID";
  public const int ITEM_USER_ID_ID = 119;

  public const string ITEM_STAIN_TYPE_NAME = "StainType";
  public const int ITEM_STAIN_TYPE_ID = 118;

  public const string ITEM_TISSUE_TYPE_NAME = "TissueType";
  public const int ITEM_TISSUE_TYPE_ID = 117;

  public const string ITEM_DEVICE_NAME = "DeviceName";
  public const int ITEM_DEVICE_NAME_ID = 116;

  public const string ITEM_DEVICE_ID_NAME = "DeviceID";
  public const int ITEM_DEVICE_ID_ID = 115;

  public const string ITEM_PROCESS_ID_NAME = "ProcessID";
  public const int ITEM_PROCESS_ID_ID = 114;

  public const string ITEM_TRANSACTION_ID_NAME = "TransactionID";
  public const int ITEM_TRANSACTION_ID_ID = 112;

  public const string ITEM_TRANSACTION_NAME = "Transaction";

  public const string ITEM_STATUS_IMAGE_NAME = "Status ";
  public const string ITEM_STATUS_NAME = "Status";

  public const string ITEM_STATUS_ID_NAME = "StatusID";
  public const int ITEM_STATUS_ID_ID = 111;

  public const string ITEM_ORIGIN_ID_NAME = "OriginID";
  public const int ITEM_ORIGIN_ID_ID = 110;

  public const string ITEM_DATA_NAME = "Data";
  public const int ITEM_DATA_ID = 109;

  public const string ITEM_TEMPLATE_ID_NAME = "TemplateID";
  public const int ITEM_TEMPLATE_ID_ID = 108;

  public const string ITEM_OBJECT_ID_NAME = "ObjectID";
  public const string ITEM_OBJECT_NAME = "Object";
  public const int ITEM_OBJECT_ID_ID = 107;

  public const string ITEM_DATETIME_NAME = "Datetime";
  public const int ITEM_DATETIME_ID = 106;

  public const string ITEM_MEDIA_SOURCE_NAME = "MediaSource";
  public const int ITEM_MEDIA_SOURCE_ID = 105;

  public const string ITEM_FILENAME_NAME = "FileName";
  public const int ITEM_FILENAME_ID = 104;

  public const string ITEM_CORRECTIVE_ACTION_ID_NAME = "CorrectiveActionID";
  public const int ITEM_CORRECTIVE_ACTION_ID_ID = 103;

  public const string ITEM_NOTE_ID_NAME = "Note";
  public const int ITEM_NOTE_ID_ID = 102;

  public const string ITEM_TRANSLATOR_ID_NAME = "TranslatorID";
  public const int ITEM_TRANSLATOR_ID_ID = 101;

  public const string ITEM_USERINITIALS_NAME = "UserInitials";
  public const int ITEM_USERINITIALS_ID = 100;

  /// <summary>
  /// Element names used in each item's XML record.
  /// </summary>
  const string ITEM_DATA_TYPE = "dataType";
  const string ITEM_CHARACTER_COUNT = "characterCount";
  const string ITEM_DEFAULT_TEXT = "defaultText";
  const string ITEM_SYSTEM = "system";
  const string ITEM_ID_TYPE = "idType";
  const string ITEM_LIST_ITEM = "listItem";
  const string ITEM_SPECIAL_ITEM = "specialItem";

  /// <summary>
  /// Inclusive range reserved for generic items, 15 ids in all.
  /// </summary>
  public const int genericIDStart = 85;
  public const int genericIDEnd = 99;

  /// <summary>
  /// Only ids from genericIDStart to genericIDEnd (85 to 99) may be renamed. Fixed items use 1 to 7
  /// and 100 to 120.
  /// </summary>
  public static bool canEditName(int id)
  {
   if (id >= genericIDStart && id <= genericIDEnd)
    return true;

   return false;
  }

  /*************************************´
   * VARIABLES
   */
  public piDatatype.DATA_TYPE dataType;
  public int characterCount;
  public string defaultText;
  public bool system;

  public List<string> listItems = new List<string>();

  public  int idType;

  /// <summary>
  /// Current runtime value of the item. It is never written by toXML and never read by fromXML.
  /// </summary>
  public string value = "";

  /*****************************
   * while we are using editable items within the templating system
   * we need to track information like transactionID etc which do not
   * behave exactly the same way as the other items. Note, certain xml
   * functions like save will behave differently for special items when 
   * compared to normal items.
   */
  public bool specialItem;

  /**************************************
   * INITIALIZATION
   */
  public piItem()
  {
   this.dataType = piDatatype.DATA_TYPE.TEXT;
   this.system = false;
   this.specialItem = false;
  }

  public piItem(int id, string name, piDatatype.DATA_TYPE dataType)
  {
   this.id = id;
   this.name = name;
   this.dataType = dataType;
   this.system = false;
   this.specialItem = false;
  }
  public piItem(int id, string name)
  {
   this.id = id;
   this.name = name;
   this.dataType = piDatatype.DATA_TYPE.TEXT;
   this.system = false;
   this.specialItem = false;
  }

  /***********************************
   * STATIC METHODS
   */

  /********************************************
   * isItemGeneric
   * 
   * We have a specific range of item IDs that
   * are set aside for generic items. This is used
   * to check if an item is within that range.
   */
  static public bool isItemGeneric(int id)
  {
   if (id >= genericIDStart && id <= genericIDEnd)
    return true;

   return false;
  }

  /***********************************
   * PUBLIC METHODS
   */
  /****************************
   * fromXML
   * 
   * load object from XML including base class elements
   */

  public override void fromXML(XmlNode pxn)
  {

   // load base information
   base.fromXML(pxn);
   
   // Child elements may repeat or come in any order. For repeated scalar elements the last one
   // wins, and listItem entries are appended.
   foreach (XmlNode xn in pxn)
   {
    switch (xn.Name)
    {
        // Only the text "1" sets the flag. Any other number clears it, and non-numeric text
        // throws.
        case ITEM_SPECIAL_ITEM:
         this.specialItem = false;
         if (int.Parse(xn.InnerText) == 1)
          this.specialItem = true;
         break;

     case ITEM_NAME:
      this.name = xn.InnerText;
      break;
     case ITEM_ID:
      // int.Parse throws on empty or non-numeric text and stops loading the rest of the record.
      this.id = int.Parse(xn.InnerText);
      break;
     case ITEM_OBJECT_TYPE:
      this.objectType = xn.InnerText;
      break;
     case ITEM_CHARACTER_COUNT:
      this.characterCount = int.Parse(xn.InnerText);
      break;
     case ITEM_DEFAULT_TEXT:
      this.defaultText = xn.InnerText;
      break;
     case ITEM_ID_TYPE:
      this.idType = int.Parse(xn.InnerText);
      break;
     case ITEM_LIST_ITEM:
      // listItems is not cleared first, so calling fromXML twice on one object doubles the list.
      this.listItems.Add(xn.InnerText);
      break;
     case ITEM_DATA_TYPE:
      // An unreadable dataType is ignored and the earlier value, TEXT by default, is kept.
      try { this.dataType = (piDatatype.DATA_TYPE)int.Parse(xn.InnerText); }
      catch { }
      break;

    }
   
   }
  }

  /*********************************
   * toXML
   * 
   * save object to XML including base class elements
   */
  public override void toXML(ref XmlDocument xd, ref XmlNode xnMain)
  {
   // save base information
   base.toXML(ref xd, ref xnMain);

   // save specific information
   addItem(ref xd, ref xnMain, ITEM_SPECIAL_ITEM, this.specialItem);
   // specialItem is written with addItem. fromXML reads it back through int.Parse and expects "1"
   // for true.
   addItem(ref xd, ref xnMain, ITEM_CHARACTER_COUNT, this.characterCount);
   addItem(ref xd, ref xnMain, ITEM_DEFAULT_TEXT, this.defaultText);
   addItem(ref xd, ref xnMain, ITEM_ID_TYPE, this.idType);
   addItem(ref xd, ref xnMain, ITEM_DATA_TYPE, this.dataType);
   // "system" is always written as "1", whatever the system field holds, and fromXML does not read
   // it back.
   addItem(ref xd, ref xnMain, ITEM_SYSTEM, "1");

   if (this.listItems.Count > 0)
   {
    foreach (string s in this.listItems)
    {
     XmlNode xn2 = xd.CreateElement(ITEM_LIST_ITEM);
     xnMain.AppendChild(xn2);
     xn2.InnerText = s;
    }
   }
  }

  public override string getInsertSQL()
  {
   // Single quotes in the name are doubled so the SQL string literal stays intact. A null name
   // becomes an empty literal.
   return string.Format("INSERT INTO pi{0} ('ID', 'Name') VALUES ({1}, '{2}')", "Item", id, name?.Replace("'", "''"));
  }


  /*******************************
   * PUBLIC VARIABLES
   */
  public static piItemCollection list = new piItemCollection();
 }

 /// <summary>
 /// Collection of tracked data items, stored in item.xml.
 /// </summary>
 public class piItemCollection : piBaseXMLCollection
 {

  /*********************************
   * piItemCollection
   * 
   * This class is a collection of all available items.
   *******************************/

  /***************************
   * PUBLIC PROPERTIES
   */
  public override string objectType
  {
   get { return "item"; }
  }

  /******************************************
   * createObject
   * 
   * create an object of the class inheriting this
   */
  public override piBaseXML createObject()
  {
   return new piItem();
  }

  /***************************
   * PUBLIC METHODS
   */
  public bool exists(string name)
  {
   // Relies on idFromName returning -1 when no item has that name.
   if (idFromName(name) != -1)
    return true;
   return false;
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
