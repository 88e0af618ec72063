/*
 * Maps workflow step names to the PROCESS enum and builds the SQL insert row for one process
 * record. updateDBTable passes the table name "piProcess" to pidbLite, and the static list holds
 * the process collection.
 */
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
   // Any name not matched below stays UNKNOWN (0), including null or a different casing, so
   // "grossing" gives UNKNOWN while "Grossing" gives GROSSING (3).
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
   // Single quotes in the name are doubled, so a name O'Neil is inserted as 'O''Neil' into the
   // piProcess table.
   return string.Format("INSERT INTO pi{0} ('ID', 'Name') VALUES ({1}, '{2}')", "Process", id, name?.Replace("'", "''"));
  }

  /*******************************
   * PUBLIC VARIABLES
   */
  public static piProcessCollection list = new piProcessCollection();
 }
}
