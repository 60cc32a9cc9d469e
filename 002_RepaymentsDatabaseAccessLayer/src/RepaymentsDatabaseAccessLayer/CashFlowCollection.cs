/*
 * Groups cashflow entries keyed by fiscal year together with a classification code, and folds any
 * change into its own Changed flag. The constructor wires the dictionary's add, change, remove and
 * clear events, and Add subscribes to each entry's ChangedEvent and DeleteEvent. As a result,
 * editing the dictionary or any entry marks the collection changed. Copy and CopyAsNew rebuild the
 * collection through Add, so the copy listens to its own new entries rather than the originals.
 * Valid needs a non-default classification and at least one entry.
 */
using System;
using System.Collections.Generic;
using PluginArchitecture;

namespace RepaymentsDatabaseAccessLayer
{
    [Serializable]
    public class CashFlowCollection : EditableObject, ICashFlowCollection
    {
        //collection of cash flow entries organized by fiscal year
        private DynamicEditableDictionary<int, ICashFlowEntry> CashflowList;
        private BondClassification _ClassificationCode;

        public CashFlowCollection()
        {
            CashflowList = new DynamicEditableDictionary<int, ICashFlowEntry>();
            // Add, change and remove share one handler because each only sets Changed; clear needs
            // its own handler because its argument type differs.
            CashflowList.AddEvent += new DynamicEditableDictionary<int, ICashFlowEntry>.AddEventHandler(CashflowList_ChangedEvent);
            CashflowList.ChangedEvent += new DynamicEditableDictionary<int, ICashFlowEntry>.ChangedEventHandler(CashflowList_ChangedEvent);
            CashflowList.RemoveEvent += new DynamicEditableDictionary<int, ICashFlowEntry>.RemoveEventHandler(CashflowList_ChangedEvent);
            CashflowList.ClearEvent += new DynamicEditableDictionary<int, ICashFlowEntry>.ClearEventHandler(CashflowList_ClearEvent);
        }

        void CashflowList_ChangedEvent(DynamicEditableDictionary<int, ICashFlowEntry>.DictionaryEventArgs pChangedEventArgs)
        {
            Changed = true;
        }

        void CashflowList_ClearEvent(DynamicEditableDictionary<int, ICashFlowEntry>.DictionaryClearEventArgs pClearEventArgs)
        {
            Changed = true;
        }

        public void Add(ICashFlowEntry entry)
        {
            // The key is taken from FiscalYear at the moment of adding, so changing an entry's
            // FiscalYear later does not move it to a new key.
            int tFYear = entry.FiscalYear;
            entry.ChangedEvent += new ChangedEventHandler(CashflowEntryEvent);
            entry.DeleteEvent += new DeleteEventHandler(CashflowEntryEvent);
            this.CashflowList.Add(tFYear, entry);
            Changed = true;
        }

        void CashflowEntryEvent(EditableObjectEventArgs pEventArgs)
        {
            Changed = true;
        }

        public ICashFlowEntry Get(int Year)
        {
            ICashFlowEntry result = null;
            // Checking the key first makes a year with no entry return null instead of indexing
            // into the dictionary.
            if (CashflowList.ContainsKey(Year))
            {
                result = CashflowList[Year];
            }
            return result;
        }
             
        public int Count
        {
            get { return CashflowList.Count; }
        }

        public void Clear()
        {
            CashflowList.Clear();
            Changed = true;
        }

        public IEnumerable<int> Keys
        {
            get { return this.CashflowList.Keys; }
        }

        public BondClassification ClassificationCode
        {
            get { return _ClassificationCode; }
            set { _ClassificationCode = value; Changed = true; }
        }

        public override string GetUniqueIDString
        {
            get
            {
                // A new tick-based key is built on every read, so this collection has no stable
                // identity string.
                string mID = string.Format("CashFlow:{0}", DateTime.Now.Ticks);
                return mID;
            }
        }

        public override IEditableObject Copy()
        {
            CashFlowCollection mCopy = new CashFlowCollection();
            // Going through the setter and Add means the copy ends up with Changed set.
            mCopy.ClassificationCode = this._ClassificationCode;
            foreach (int mKey in this.CashflowList.Keys)
            {
                ICashFlowEntry mEntry = this.CashflowList[mKey];
                // Each entry is copied by its own Copy, so edits to the copy's entries do not
                // reach this collection's handlers.
                mCopy.Add((ICashFlowEntry)mEntry.Copy());
            }
            return mCopy;
        }

        public override IEditableObject CopyAsNew()
        {
            CashFlowCollection mCopy = new CashFlowCollection();
            mCopy.ClassificationCode = this._ClassificationCode;
            foreach (int mKey in this.CashflowList.Keys)
            {
                ICashFlowEntry mEntry = this.CashflowList[mKey];
                mCopy.Add((ICashFlowEntry)mEntry.CopyAsNew());
            }
            return mCopy;
        }

        public override bool Valid
        {
            get
            {
                bool isValid = false;
                // The default value of BondClassification counts as not set, so a collection with
                // entries but no classification is invalid.
                if ((_ClassificationCode != default(BondClassification)) && (Count > 0))
                {
                    isValid = true;
                }

                return isValid;
            }
        }
    }
}
