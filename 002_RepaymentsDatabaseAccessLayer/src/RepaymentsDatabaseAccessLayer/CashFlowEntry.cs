/*
 * Holds one fiscal year's cashflow record: an ID, a study ID, the fiscal year, and a dictionary of
 * debt service offsets keyed by integer. Setting any scalar property, or adding, changing,
 * removing or clearing offsets, sets Changed. The offset handlers are attached in the constructor
 * and moved over whenever the dictionary is replaced. The CashFlowID setter keeps New in step with
 * the ID. Copy and CopyAsNew fill a new entry through its setters and indexer, then call
 * SetInitialized last.
 */
using System;
using PluginArchitecture;

namespace RepaymentsDatabaseAccessLayer
{
    [Serializable]
    public class CashFlowEntry : EditableObject, ICashFlowEntry
    {
        private int _CashFlowID;
        private int _StudyID;
        private int _FiscalYear;
        private DynamicEditableDictionary<Int32, decimal> _DebtServiceOffset;

        public CashFlowEntry()
        {
            // The dictionary must exist before AttachOffsetHandlers runs, because that method
            // subscribes to its events directly.
            _DebtServiceOffset = new DynamicEditableDictionary<int, decimal>();
            _CashFlowID = 0;
            _FiscalYear = 0;
            _StudyID = 0;

            // The fields above are assigned directly rather than through the setters, and
            // SetInitialized runs before the offset handlers are attached.
            SetInitialized();
            AttachOffsetHandlers();
        }

        private void AttachOffsetHandlers()
        {
            // Add, change and remove share one handler since each only needs to set Changed; clear
            // has its own handler because its event-args type differs.
            _DebtServiceOffset.AddEvent += new DynamicEditableDictionary<int, decimal>.AddEventHandler(_DebtServiceOffset_ChangedEvent);
            _DebtServiceOffset.ChangedEvent += new DynamicEditableDictionary<int, decimal>.ChangedEventHandler(_DebtServiceOffset_ChangedEvent);
            _DebtServiceOffset.RemoveEvent += new DynamicEditableDictionary<int, decimal>.RemoveEventHandler(_DebtServiceOffset_ChangedEvent);
            _DebtServiceOffset.ClearEvent += new DynamicEditableDictionary<int, decimal>.ClearEventHandler(_DebtServiceOffset_ClearEvent);
        }

        void _DebtServiceOffset_ChangedEvent(DynamicEditableDictionary<int, decimal>.DictionaryEventArgs pChangedEventArgs)
        {
            Changed = true;
        }

        void _DebtServiceOffset_ClearEvent(DynamicEditableDictionary<int, decimal>.DictionaryClearEventArgs pClearEventArgs)
        {
            Changed = true;
        }

        public int FiscalYear
        {
            get { return _FiscalYear; }
            set { _FiscalYear = value; Changed = true; }
        }

        public int StudyID
        {
            get { return _StudyID; }
            set { _StudyID = value; Changed = true; }
        }

        public int CashFlowID
        {
            get { return _CashFlowID; }
            // A positive ID marks the entry as stored, and zero or below marks it New; for
            // example, CashFlowID = 5 sets New false.
            set { _CashFlowID = value; Changed = true; if (_CashFlowID > 0) { New = false; } else { New = true; } }
        }

        public DynamicEditableDictionary<Int32, decimal> DebtServiceOffset
        {
            get { return _DebtServiceOffset; }
            // Replacing the dictionary moves the event handlers onto the new one, so later
            // edits to it set Changed.
            set
            {
                if (_DebtServiceOffset != null)
                {
                    // Removing a newly built delegate works because delegates for the same method
                    // and target compare equal, so this detaches the handlers that were added
                    // earlier.
                    _DebtServiceOffset.AddEvent -= new DynamicEditableDictionary<int, decimal>.AddEventHandler(_DebtServiceOffset_ChangedEvent);
                    _DebtServiceOffset.ChangedEvent -= new DynamicEditableDictionary<int, decimal>.ChangedEventHandler(_DebtServiceOffset_ChangedEvent);
                    _DebtServiceOffset.RemoveEvent -= new DynamicEditableDictionary<int, decimal>.RemoveEventHandler(_DebtServiceOffset_ChangedEvent);
                    _DebtServiceOffset.ClearEvent -= new DynamicEditableDictionary<int, decimal>.ClearEventHandler(_DebtServiceOffset_ClearEvent);
                }
                _DebtServiceOffset = value;
                if (_DebtServiceOffset != null)
                {
                    AttachOffsetHandlers();
                }
                // Changed is set on every assignment, even when the same dictionary instance is
                // assigned again.
                Changed = true;
            }
        }

        public int Count
        {
            // Counts the offsets held for this fiscal year, not a number of years.
            get { return DebtServiceOffset.Count; }
        }

        public override string GetUniqueIDString
        {
            get 
            {
                string mID = "";
                if (this._CashFlowID > 0)
                {
                    mID = string.Format("{0}", _CashFlowID);
                }
                else
                {
                    // An unsaved entry gets a key from the current tick count, so the key can
                    // differ between reads.
                    mID = string.Format("NEW:{0}", DateTime.Now.Ticks);
                }
                return mID;
            }
        }

        public override IEditableObject Copy()
        {
            CashFlowEntry tCopy = new CashFlowEntry();
            // These assignments go through the setters, so the copy gets Changed set, and New is
            // derived from the copied ID.
            tCopy.CashFlowID = this._CashFlowID;
            tCopy.FiscalYear = this._FiscalYear;
            tCopy.StudyID = this._StudyID;
            foreach (int tKey in this._DebtServiceOffset.Keys)
            {
                // Offsets are written one by one into the copy's own dictionary, so later edits to
                // either dictionary do not affect the other.
                tCopy.DebtServiceOffset[tKey] = this._DebtServiceOffset[tKey];
            }
            tCopy.SetInitialized();
            return tCopy;
        }

        public override IEditableObject CopyAsNew()
        {
            CashFlowEntry tCopy = new CashFlowEntry();
            // Setting 0 through the setter marks the copy New, so it is treated as a record not
            // yet stored.
            tCopy.CashFlowID = 0;
            tCopy.FiscalYear = this._FiscalYear;
            tCopy.StudyID = this._StudyID;
            foreach (int tKey in this._DebtServiceOffset.Keys)
            {
                tCopy.DebtServiceOffset[tKey] = this._DebtServiceOffset[tKey];
            }
            tCopy.SetInitialized();
            return tCopy;
        }

        public override bool Valid
        {
            get
            {
                bool isValid = false;
                // Both conditions are required; for example, FiscalYear 2030 with no offsets is
                // invalid, and so is an entry with offsets but FiscalYear 0.
                if ((_FiscalYear > 0) && (_DebtServiceOffset.Count > 0))
                {
                    isValid = true;
                }

                return isValid;
            }
        }

    }
}
