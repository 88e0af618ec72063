/**********************************************************************
 * piLog
 * 
 * This class provides logging functionality that can be enabled to help 
 * debuging. It is saved to the piData directory in text format in a '.txt' file. 
 * 
 * When creating log messages, it is a good idea to go ahead and create 
 * a log message for each event that you think is important such as a 
 * packet sent, button clicked, and response received. 
 * ***********************************************************/

using System;
using System.IO;

namespace alroVan
{
 /// <summary>
 /// Debug log appended to log.txt under PATH_DATA. Each line shows the time and the milliseconds
 /// since the previous entry.
 /// </summary>
 public class piLog
 {
  /**********************************
   * PUBLIC STATIC VARAIBLES
    * *******************************/
  static public Boolean show = false;
  static public Boolean log = true;
  static public string logFile = piFiles.PATH_DATA + "log.txt";
  static public string logFileBak = piFiles.PATH_DATA + "logBak.txt";
  static public int MAX_LOG_FILESIZE = 100000;

  static public long lastTicks = 0;

  /**************************************
   * PUBLIC STATIC FUNCTIONS
   */

  /*******************************
   * add
   * 
   * Add a string to log file
   */
  static public void add(string s)
  {
   try
   {
    // Keep-alive messages are dropped so frequent heartbeats do not flood the log.
    if (s.IndexOf("KEEP_ALIVE") >= 0)
     return;

    var now = DateTime.Now;

    // The first entry has no earlier time, so it shows a 0 ms gap.
    if (lastTicks == 0)
     lastTicks = now.Ticks;

    var ticks = now.Ticks - lastTicks;
    var span = new TimeSpan(ticks);

    var entry = string.Format("\n[{0} {1}:{2}ms ({3}ms)] {4}", now.ToShortDateString(), now.ToLongTimeString(), now.Millisecond.ToString(), span.TotalMilliseconds.ToString(), s);
    lastTicks = now.Ticks;

    // Clears a read-only attribute before appending; a file that does not exist yet is made by
    // the append.
    if (File.Exists(logFile))
     File.SetAttributes(logFile, FileAttributes.Normal);

    File.AppendAllText(logFile, entry);
   }
   catch (Exception)
   {
    // Any failure sets log to false, but add does not check log, so later calls still try to
    // write.
    log = false;
   }
  }

 }
}
