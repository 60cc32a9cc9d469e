/*
 * Groups bond cash flow entries into named lists held in one dictionary, and creates a list the
 * first time a name is added.
 */
using System;
using System.Collections.Generic;
using PluginArchitecture;

namespace RepaymentsDatabaseAccessLayer
{
    [Serializable()]
    public class BondCashFlowsCollection:IBondCashFlowsCollection
    {

         Dictionary<string, List<IBondCashflowEntry>> _Flows;

        public BondCashFlowsCollection()
        {
             _Flows = new Dictionary<string, List<IBondCashflowEntry>>();
            
        }


        public void  AddCashFlowEntry(string Name, IBondCashflowEntry Entry)
        {
            if (!_Flows.ContainsKey(Name))
            {
                _Flows[Name] = new List<IBondCashflowEntry>();

            }
            _Flows[Name].Add(Entry);
        }

        /// <summary>
        /// Flows indexer
        /// </summary>
        public List<IBondCashflowEntry> this[string Name]
        {
            // Returns null for an unknown name instead of throwing.
            get
            {
                List<IBondCashflowEntry> retEntries = null;
                if (_Flows.ContainsKey(Name))
                {
                    retEntries = _Flows[Name];
                }
                return retEntries;
            }
            // Only replaces the list of an existing name, and assigning to an unknown name does
            // nothing. New names must go through AddCashFlowEntry.
            set
            {
                if (_Flows.ContainsKey(Name))
                {
                    _Flows[Name] = value;
                }
            }
        }



        public Dictionary<string, List<IBondCashflowEntry>> Flows
        {
            get { return _Flows; }
            set { _Flows = value; }
        }

        public int Count
        {
            // Counts names, not entries.
            get { return _Flows.Count; }
        }

    }
}
