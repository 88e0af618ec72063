/*
 * Holds a file path and version, and also serves as a container of child entries keyed by
 * FileName, the path without its folder and extension. All list operations lock a single static
 * object, so calls on different containers also wait for one another. xmlsSrcToDest compares two
 * containers and returns the source entries that are missing from the destination or have a
 * different version there. update, remove and getByName also match entries by FileName, while
 * contains uses reference equality because the class does not override Equals.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;

namespace alroVan
{
    public class piXMLInfo
    {
        /// <summary>
        /// Static, so a single lock guards the lists of all instances at once.
        /// </summary>
        private static object lockInfos = new object();

        private String _path;
        public String version;
        /// <summary>
        /// This field is public, so the lock only covers access made through this class's members.
        /// </summary>
        public List<piXMLInfo> infos = new List<piXMLInfo>();

        public String FilePath
        {
            get
            {
                return _path;
            }
            set
            {
                _path = value;
            }
        }
        public String FileName
        {
            get
            {
                if (FilePath != "")
                {
                    // Takes whichever separator comes last, so both Windows and slash-style paths
                    // work.
                    int pos0 = FilePath.LastIndexOf("\\");
                    int pos1 = FilePath.LastIndexOf("/");
                    int start = pos0;
                    if (pos1 > start)
                    {
                        start = pos1;
                    }
                    // Returns the text between the last separator and the last dot:
                    // "C:\cfg\pump.v2.xml" gives "pump.v2". With no separator, start is -1, so
                    // "pump.xml" gives "pump".
                    int end = FilePath.LastIndexOf(".");
                    return FilePath.Substring(start+1, end-start-1);
                }
                else
                {
                    return "";
                }
            }
        }

        public piXMLInfo()
        {            
        }

        public piXMLInfo(String path, String version)
        {
            this.FilePath = path;
            this.version = version;
        }

        /// <summary>
        /// Compare two piXMLInfos for:
        ///     Not found
        ///     Diffrent version
        /// </summary>
        /// <param name="hubXML"></param>
        /// <param name="deviceXML"></param>
        /// <returns></returns>
        public static List<piXMLInfo> deviceXMLsDifferentOrNotPresent(piXMLInfo hubXML, piXMLInfo deviceXML)
        {
            // Wraps xmlsSrcToDest with the hub as source, so the result lists hub entries that the
            // device lacks or holds in another version.
            return xmlsSrcToDest(hubXML, deviceXML);
        }

        public static List<piXMLInfo> xmlsSrcToDest(piXMLInfo src, piXMLInfo dest)
        {
            // Get all names in dest list
            String[] arrayDest = dest.getAllNames;

            // Result list
            List<piXMLInfo> result = new List<piXMLInfo>();

            // Loop through all src XMLs
            lock (lockInfos)
            {
                // Entries whose name exists in dest with an equal version are left out; break
                // means each src entry is added at most once, even if several dest entries share
                // its name.
                foreach (piXMLInfo info in src.infos)
                {
                    // If name not found
                    if (!arrayDest.Contains(info.FileName))
                    {
                        result.Add(info);
                    }
                    else
                    {
                        // Find the same name in dest XMLs
                        foreach (piXMLInfo otherInfo in dest.infos)
                        {
                            if (info.FileName == otherInfo.FileName)
                            {
                                // Compare version
                                if (info.version != otherInfo.version)
                                {
                                    // Different version
                                    result.Add(info);
                                    break;
                                }
                            }
                        }
                    }
                }
                // The returned list shares the entry objects from src rather than copies of them.
                return result;
            }
        }

        public String[] getAllNames
        {
            get
            {
                lock (lockInfos)
                {
                    List<String> result = new List<string>();
                    foreach (piXMLInfo info in infos)
                    {
                        result.Add(info.FileName);
                    }
                    return result.ToArray();
                }
            }
        }

        public bool contains(piXMLInfo xmli)
        {
            lock (lockInfos)
            {
                return infos.Contains(xmli);
            }
        }

        public void AddXml(piXMLInfo xmli)
        {
            lock (lockInfos)
            {
                infos.Add(xmli);

            }
        }

        /// <summary>
        /// Changes the version of the first entry with the same FileName and returns false when no
        /// entry matched; an unmatched entry is not added.
        /// </summary>
        public bool update(piXMLInfo xmli)
        {
            bool found = false;
            // Find name
            lock (lockInfos)
            {
                foreach (piXMLInfo info in infos)
                {
                    if (info.FileName == xmli.FileName)
                    {
                        info.version = xmli.version;
                        found = true;
                        break;
                    }
                }
            }
            return found;
        }

        public int count
        {
            get
            {
                lock (lockInfos)
                {
                    return infos.Count;
                }
            }
        }

        public void removeAt(int index)
        {
            // An index at or past the end of the list is ignored.
            lock (lockInfos)
            {
                if (index < infos.Count)
                {
                    infos.RemoveAt(index);
                }
            }
        }

        public void remove(piXMLInfo xmli)
        {
            lock (lockInfos)
            {
                // Removes only the first entry whose FileName matches, not the given object by
                // reference.
                for (int i = 0; i < infos.Count; i++)
                {
                    if (infos[i].FileName == xmli.FileName)
                    {
                        infos.RemoveAt(i);
                        return;
                    }
                }

            }
        }

        public piXMLInfo FirstInfo
        {
            get
            {
                lock (lockInfos)
                {
                    // count takes lockInfos again; Monitor locks are reentrant, so this nested
                    // lock by the same thread does not block.
                    if (count > 0)
                    {
                        return infos[0];
                    }
                    else
                    {
                        return null;
                    }
                }
            }
        }

        public void clear()
        {
            lock (lockInfos)
            {
                infos.Clear();
            }
        }

        /// <summary>
        /// Linear search that returns the first entry with this FileName, or null when none
        /// matches.
        /// </summary>
        public piXMLInfo getByName(String name)
        {
            lock (lockInfos)
            {
                foreach (piXMLInfo info in infos)
                {
                    if (info.FileName == name)
                    {
                        return info;
                    }
                }
                return null;
            }
        }
    }
}
