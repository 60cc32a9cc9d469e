/*
 * Groups bond roll entries into lists keyed by a name, creating a list the first time a name
 * receives an entry.
 */
using System;
using System.Collections.Generic;

namespace RepaymentsDatabaseAccessLayer
{
    [Serializable]
    public class BondRollCollection : PluginArchitecture.IBondRollCollection
    {
        //Dictionary<Bond Class Name, List<Entries>>
        private Dictionary<string, List<PluginArchitecture.IBondRollEntry>> _Rolls;


        public BondRollCollection()
        {
            _Rolls = new Dictionary<string, List<PluginArchitecture.IBondRollEntry>>();
        }


        public void AddRollEntry(string Name, PluginArchitecture.IBondRollEntry Entry)
        {
            if (!_Rolls.ContainsKey(Name))
            {
                _Rolls[Name] = new List<PluginArchitecture.IBondRollEntry>();
            }

            _Rolls[Name].Add(Entry);
        }

        /// <summary>
        /// Reading an unknown name returns null rather than an empty list. Assigning to an unknown
        /// name is ignored, so new names enter only through AddRollEntry or by replacing Rolls.
        /// </summary>
        public List<PluginArchitecture.IBondRollEntry> this[string Name]
        {
            get
            {
                List<PluginArchitecture.IBondRollEntry> L = null;

                if (_Rolls.ContainsKey(Name))
                {
                    L = _Rolls[Name];
                }

                return L;
            }
            set
            {
                
                if (_Rolls.ContainsKey(Name))
                {
                    _Rolls[Name] = value;
                }
            }
        }

        /// <summary>
        /// The dictionary is exposed directly, so callers can change it without going through
        /// AddRollEntry.
        /// </summary>
        public Dictionary<string, List<PluginArchitecture.IBondRollEntry>> Rolls
        {
            get
            {
                return _Rolls;
            }
            set
            {
                _Rolls = value;
            }
        }

        /// <summary>
        /// Counts names, not entries: two entries under one name give 1.
        /// </summary>
        public int Count
        {
            get
            {
                return _Rolls.Count;
            }
        }
    }
}
