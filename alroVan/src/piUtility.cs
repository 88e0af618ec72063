/*
 * Static helpers for three jobs: a shared list of threads, a date codec, and a date format
 * builder. addThread prunes stopped threads from the shared list each time it adds one, and
 * closeThreads aborts every registered thread that is still alive. encodeDateTime writes
 * day.month.two-digit-year followed by seconds since midnight, and decodeDateTime reads that form
 * back. dateTimeFormat turns the current culture's short date pattern into a %-style date and time
 * format.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;

namespace alroVan
{
    public class piUtility
    {
        /// <summary>
        /// One list shared by every caller; a thread is only closed by closeThreads if it was
        /// registered through addThread.
        /// </summary>
        static List<Thread> threadPool = new List<Thread>();

        public static void addThread(Thread thread)
        {
            threadPool.Add(thread);
            // Clean thread from pool

            for (int i = threadPool.Count - 1; i >= 0; i--)
            {
                // Walks backwards so that RemoveAt does not shift entries not yet visited. A null
                // passed in is dropped at once, and a finished thread once it has stopped.
                if(threadPool[i] == null || (threadPool[i].ThreadState & ThreadState.Stopped) != 0)
                {
                    threadPool.RemoveAt(i);
                }
            }
        }

        public static void closeThreads()
        {
            foreach (Thread thread in threadPool)
            {
                // Only threads still alive are aborted; the list itself is not emptied.
                if(thread != null && thread.IsAlive)
                {
                    thread.Abort();
                }
            }
        }

        public static String getGUID()
        {
            return System.Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Used for decoding DateTime string encoded with encodeDateTime
        /// </summary>
        public static DateTime decodeDateTime(String s)
        {
            try
            {
                // Expects four dot-separated fields: day, month, year and seconds since midnight,
                // for example 5.3.24.45296.
                String[] parts = s.Split('.');

                int day = int.Parse(parts[0]);
                int month = int.Parse(parts[1]);
                int year = int.Parse(parts[2]);
                // Two-digit years from encodeDateTime become 20xx, for example 24 becomes 2024; a
                // four-digit year of 2000 or later passes unchanged.
                if(year < 2000)
                {
                    year += 2000;
                }
                int sec = int.Parse(parts[3]);
                // Splits the seconds into hours, minutes and seconds: 45296 gives hour 12, leaving
                // 2096, then minute 34, leaving 56, so the time is 12:34:56.
                int hour = sec / (60 * 60);
                sec = sec - (hour * 60 * 60);
                int minute = sec / 60;
                sec = sec - (minute * 60);
                return new DateTime(year, month, day, hour, minute, sec);
            }
            catch
            {
                // A parse failure, a missing field or an out-of-range part (such as seconds of
                // 86400 or more, which gives hour 24) returns DateTime.MinValue instead of
                // throwing.
                return DateTime.MinValue;
            }
        }


        /// <summary>
        /// Used for encoding DateTime string and decode with decodeDateTime
        /// </summary>
        public static string encodeDateTime(System.DateTime dt)
        {
            // The trailing dot in the pattern separates the date from the seconds, so 5 March 2024
            // 12:34:56 encodes as 5.3.24.45296.
            String date = dt.ToString("d.M.yy.");
            int sec = dt.Hour * 60 * 60;
            sec += dt.Minute * 60;
            sec += dt.Second;
            return date + sec.ToString();
        }

        public static String dateTimeFormat()
        {
            String f = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            int length = f.Count();
            int pos = 0;
            String format = "";
            // Trace for "dd.MM.yyyy": 'd' emits %d, jumps to index 2 and copies '.'; pos 3 'M'
            // emits %m and copies '.'; pos 6 'y' emits %Y. The result is "%d.%m.%Y %H:%M", and
            // "M/d/yyyy" gives "%m/%d/%Y %H:%M".
            do
            {
                switch (f[pos])
                {
                    case 'd':
                        format += "%d";
                        // Jumping past the last 'd' consumes the whole run, so "dd" produces a
                        // single %d; the separator copied here is then skipped by the pos += 1
                        // below.
                        pos = f.LastIndexOf('d') + 1;
                        if (pos < length)
                        {
                            format += f[pos];
                        }
                        break;
                    case 'M':
                        format += "%m";
                        pos = f.LastIndexOf('M') + 1;
                        if (pos < length)
                        {
                            format += f[pos];
                        }
                        break;
                    case 'y':
                        // The four-digit %Y is used even when the culture pattern has a two-digit
                        // yy.
                        format += "%Y";
                        pos = f.LastIndexOf('y') + 1;
                        if (pos < length)
                        {
                            format += f[pos];
                        }
                        break;
                    // Any other character is skipped one position at a time without being copied.
                    default:
                        break;
                }
                pos += 1;
            } while (pos < length);

            // The time part is fixed at hours and minutes, whatever the culture's time pattern.
            format += " %H:%M";

            return format;
        }
    }
}
