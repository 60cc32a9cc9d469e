/*
 * Scans one directory for files with the .plugin extension and loads each as an assembly. It
 * records every non-abstract type carrying PluginContextAttribute, grouped by context and then by
 * full file path. Results accumulate in one dictionary across Search calls until ClearSearchList
 * empties it. Search returns that same dictionary, not a copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
namespace PluginArchitecture
{
    [Serializable()]
    public class PluginFinder
    {
        // This is a list of plugin classes, grouped in dictionaries organized by
        // (1) plugin context and (2) plugin file
        // So, if we specify which context we need:
        // then this dictionary will contain the plugin files and the classes in them for that context
        private Dictionary<PluginContext, Dictionary<string, List<string>>> PluginList;
        public PluginFinder()
        {
            PluginList = new Dictionary<PluginContext, Dictionary<string, List<string>>>();
        }
        /// <summary>
        /// Clears each inner dictionary and then the outer one, so a caller still holding a
        /// dictionary returned by an earlier Search sees it emptied too; the finder then continues
        /// with a fresh one.
        /// </summary>
        public void ClearSearchList()
        {
            foreach(PluginContext cnxt in PluginList.Keys)
            {
                PluginList[cnxt].Clear();
            }
            PluginList.Clear();
            PluginList = new Dictionary<PluginContext, Dictionary<string, List<string>>>();
        }
        public Dictionary<PluginContext, Dictionary<string, List<string>>> Search(string SearchDirectory)
        {
            DirectoryInfo dir = new DirectoryInfo(SearchDirectory);
            FileInfo[] dlls = dir.GetFiles("*.plugin");
            foreach (FileInfo f in dlls)
            {
                GetPluginInfo(f.FullName);
            }
            return PluginList;
        }
        private void GetPluginInfo(string PluginFile)
        {
            if (System.IO.File.Exists(PluginFile))
            {
                Assembly ass = Assembly.LoadFile(PluginFile);
                if (ass != null)
                {
                    Type[] types = ass.GetTypes();
                    foreach (Type t in types)
                    {
                        if (t.IsAbstract == true)
                            continue;
                        // Inherit is true, so a type whose base class carries the attribute is
                        // listed as well. Nothing checks for existing names, so a second Search
                        // over the same files appends the same class names again.
                        object[] tAttributes = t.GetCustomAttributes(typeof(PluginContextAttribute), true);
                        if (tAttributes.Length > 0)
                        {
                            foreach (PluginContextAttribute attribute in tAttributes)
                            {
                                if (!PluginList.ContainsKey(attribute.Context))
                                    PluginList[attribute.Context] = new Dictionary<string, List<string>>();
                                if (!PluginList[attribute.Context].ContainsKey(PluginFile))
                                    PluginList[attribute.Context][PluginFile]=new List<string>();
                                PluginList[attribute.Context][PluginFile].Add(t.FullName);
                            }
                        }
                    }
                }
            }
        }
    }
}
