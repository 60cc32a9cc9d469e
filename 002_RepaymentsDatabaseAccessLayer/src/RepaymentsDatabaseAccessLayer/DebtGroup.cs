/*
 * Names a group of debt classes and keeps them in a list, with a membership test and a pipe-joined
 * string of their names.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RepaymentsDatabaseAccessLayer
{
    [Serializable]
    public class DebtGroup : PluginArchitecture.IDebtGroup
    {
        private string _GroupingName;
        private List<PluginArchitecture.IDebtClass> _ClassList;

        public DebtGroup(string name)
        {
            GroupingName = name;
            _ClassList = new List<PluginArchitecture.IDebtClass>();
        }

        /// <summary>
        /// Adds a Debit Class to the list
        /// </summary>
        /// <param name="dc">Debit Class to add</param>
        public void Add(PluginArchitecture.IDebtClass dc)
        {
            // Duplicates and null are accepted as given.
            _ClassList.Add(dc);
        }

        public string GroupingName
        {
            get
            {
                return _GroupingName;
            }
            set
            {
                _GroupingName = value;
            }
        }

        public List<PluginArchitecture.IDebtClass> ClassList
        {
            get
            {
                return _ClassList;
            }
            set
            {
                _ClassList = value;
            }
        }

        /// <summary>
        /// Uses each element's Equals, which is reference equality unless the debt class type
        /// overrides it.
        /// </summary>
        public bool Contains(PluginArchitecture.IDebtClass idc)
        {
            return _ClassList.Contains(idc);
        }
        
        /// <summary>
        /// Joins names with "|": A, B, C gives "A|B|C", and an empty list gives "". A separator is
        /// added only once the string is non-empty, so a leading empty name adds none: "", "B"
        /// gives "B".
        /// </summary>
        public string ClassListString
        {
            get
            {
                string str = "";
                foreach (PluginArchitecture.IDebtClass idc in _ClassList)
                {
                    if (str != "")
                    {
                        str += "|";
                    }
                    str += idc.DebtClassName;
                    
                }

                return str;
            }
        }
    }
}
