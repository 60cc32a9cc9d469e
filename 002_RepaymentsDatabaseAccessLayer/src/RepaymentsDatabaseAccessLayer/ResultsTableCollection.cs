/*
 * Holds result table entries for one study year, keyed by each entry's fiscal year.
 */
using System;
using System.Collections.Generic;

namespace RepaymentsDatabaseAccessLayer
{
    [Serializable]
    public class ResultsTableCollection : PluginArchitecture.IResultsTableCollection
    {
        private int _StudyYear;
        private Dictionary<int, PluginArchitecture.IResultsTableEntry> _ResultsCollection;

        public int StudyYear
        {
            get
            {
                return _StudyYear;
            }
            set
            {
                _StudyYear = value;
            }
        }

        /// <summary>
        /// Replacing the dictionary through this setter bypasses the null check in Add.
        /// </summary>
        public Dictionary<int, PluginArchitecture.IResultsTableEntry> ResultsCollection
        {
            get
            {
                return _ResultsCollection;
            }
            set
            {
                _ResultsCollection = value;
            }
        }

        public ResultsTableCollection()
        {
            _StudyYear = 0;
            _ResultsCollection = new Dictionary<int, PluginArchitecture.IResultsTableEntry>();

        }

        /// <summary>
        /// A null entry is skipped. An entry whose fiscal year is already present makes
        /// Dictionary.Add throw an ArgumentException instead of replacing the existing entry, so
        /// each fiscal year holds one entry.
        /// </summary>
        public void Add(PluginArchitecture.IResultsTableEntry entry)
        {
            if (entry != null)
            {
                _ResultsCollection.Add(entry.FiscalYear, entry);
            }
        }
        
    }
}
