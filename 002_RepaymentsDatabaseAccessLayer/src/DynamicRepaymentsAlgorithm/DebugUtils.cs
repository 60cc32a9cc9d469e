/*
 * Formats collections as multi-line text for debugging. Each method writes a "Count = n" line and
 * then one line per entry, in the collection's own enumeration order and without sorting, so an
 * empty collection yields only the count line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PluginArchitecture;

namespace DynamicRepaymentsAlgorithm
{
    public static class DebugUtils
    {
        public static String DisplayDictionaryInfo(Dictionary<System.DateTime, decimal> target)
        {
            StringBuilder returnValue = new StringBuilder();
            returnValue.AppendFormat("Count = {0}" + Environment.NewLine, target.Count);
            if (target.Count > 0)
            {
                foreach (DateTime Key in target.Keys)
                {
                    // Keys are shown as short dates, which depend on the current culture, so a
                    // key's time of day is dropped from the output.
                    returnValue.AppendFormat("{0} = {1}" + Environment.NewLine, Key.ToShortDateString(), target[Key]);
                }
            }
            return returnValue.ToString();
        }

        public static String DisplayDictionaryInfo(Dictionary<int, decimal> target)
        {
            StringBuilder returnValue = new StringBuilder();
            returnValue.AppendFormat("Count = {0}" + Environment.NewLine, target.Count);
            if (target.Count > 0)
            {
                foreach (int Key in target.Keys)
                {
                    returnValue.AppendFormat("{0} = {1}" + Environment.NewLine, Key, target[Key]);
                }
            }
            return returnValue.ToString();
        }

        public static String DisplayListInfo(List<System.DateTime> target)
        {
            StringBuilder returnValue = new StringBuilder();
            returnValue.AppendFormat("Count = {0}" + Environment.NewLine, target.Count);
            if (target.Count > 0)
            {
                foreach (DateTime Item in target)
                {
                    // Unlike the dictionary overload, each item uses the default DateTime format,
                    // so the time part is printed too.
                    returnValue.AppendFormat("{0}" + Environment.NewLine, Item);
                }
            }
            return returnValue.ToString();
        }

    }
}
