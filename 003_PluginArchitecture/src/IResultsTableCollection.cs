/*
 * Results for one study year, with entries keyed by int; Add takes an entry.
 */
using System.Collections.Generic;

namespace PluginArchitecture
{
    public interface IResultsTableCollection
    {
        int StudyYear { get; set; }
        Dictionary<int, IResultsTableEntry> ResultsCollection { get; set; }
        void Add(IResultsTableEntry entry);
    }
}
