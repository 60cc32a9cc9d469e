/*
 * Plain holder for one bond roll record, carrying a bond ID, a set ID and a roll year. The setters
 * store values as given, with no checks. Entries like this are what BondRollCollection groups by
 * name.
 */
using System;

namespace RepaymentsDatabaseAccessLayer
{
    [Serializable]
    public class BondRollEntry: PluginArchitecture.IBondRollEntry
    {
        private int _BondID;
        private int _SetID;
        private int _RollYear;

        public int BondID
        {
            get
            {
                return _BondID;
            }
            set
            {
                _BondID = value;
            }
        }

        public int SetID
        {
            get
            {
                return _SetID;
            }
            set
            {
                _SetID = value;
            }
        }

        public int RollYear
        {
            get
            {
                return _RollYear;
            }
            set
            {
                _RollYear = value;
            }
        }
    }
}
