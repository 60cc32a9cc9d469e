/*
 * Orders plugin arguments by ascending Position. Its InitializeLifetimeService returns null, so a
 * remote instance's lease never expires.
 */
using System;
using System.Collections.Generic;
namespace PluginArchitecture
{
    [Serializable()]
    public class PluginArgumentSorter : MarshalByRefObject, IComparer<IPluginArg>
    {
        public PluginArgumentSorter()
        { }

        public int Compare(IPluginArg firstArg, IPluginArg secondArg)
        {
            int result = firstArg.Position.CompareTo(secondArg.Position);
            return result;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

    }
}
