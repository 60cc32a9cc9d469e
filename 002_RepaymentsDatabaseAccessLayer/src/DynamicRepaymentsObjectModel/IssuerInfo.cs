/*
 * Holds one issuer record (name, study ID, business line and timeline) as an editable object in
 * which every property setter sets Changed. The short constructor is for a record that has not
 * been stored yet, so ID and StudyID start at 0. The long constructor is for a record with a known
 * ID. The ID setter keeps New in step with the ID. Copy keeps the ID so the copy stands for the
 * same record, while CopyAsNew passes 0 so the copy is treated as unsaved.
 */
using System;
using PluginArchitecture;

namespace DynamicRepaymentsObjectModel
{
    [Serializable]
    public class IssuerInfo : EditableObject, IIssuerInfo
    {
        private int _ID;
        private string _IssuerName;
        private int _StudyID;
        private BusinessLine _BusinessLine;
        private BondTimeline _TimeLine;

        /// <summary>
        /// _ID is left at its default of 0 here, so GetUniqueIDString gives a "NEW:" key until an
        /// ID is assigned.
        /// </summary>
        public IssuerInfo(string IName, BusinessLine BLine, BondTimeline TLine)
        {
            _StudyID = 0;
            _IssuerName = IName;
            _BusinessLine = BLine;
            _TimeLine = TLine;
            SetInitialized();
        }

        public IssuerInfo(int IID, int StID, string IName, BusinessLine BLine, BondTimeline TLine)
        {
            _ID = IID;
            _StudyID = StID;
            _IssuerName = IName;
            _BusinessLine = BLine;
            _TimeLine = TLine;
            SetInitialized();
        }

        public int ID
        {
            get { return _ID; }
            // A positive ID marks the object as stored, and zero or a negative ID marks it New;
            // for example, ID = 17 sets New false and ID = 0 sets New true.
            set { _ID = value; Changed = true; if (_ID > 0) { New = false; } else { New = true; } }
        }

        public int StudyID
        {
            get { return _StudyID; }
            set { _StudyID = value; Changed = true; }
        }

        public string IssuerName
        {
            get { return _IssuerName; }
            set { _IssuerName = value; Changed = true; }
        }

        public BusinessLine BusinessLine
        {
            get { return _BusinessLine; }
            set { _BusinessLine = value; Changed = true; }
        }

        public BondTimeline TimeLine
        {
            get { return _TimeLine; }
            set { _TimeLine = value; Changed = true; }
        }
        /// <summary>
        /// Unique string identifying this object
        /// </summary>
        public override string GetUniqueIDString
        {
            get
            {
                string mID = "";
                if (this._ID > 0)
                {
                    mID = string.Format("{0}", _ID);
                }
                else
                {
                    // Unsaved objects get a key built from the current tick count, so two reads of
                    // this property can return different strings.
                    mID = string.Format("NEW:{0}", DateTime.Now.Ticks);
                }
                return mID;
            }
        }

        public override IEditableObject Copy()
        {
            IssuerInfo tCopy = new IssuerInfo(_ID, _StudyID, _IssuerName, _BusinessLine, _TimeLine);
            
            return tCopy;
        }

        public override IEditableObject CopyAsNew()
        {
            // Passing 0 as the ID makes the copy look unsaved, while StudyID, name, business line
            // and timeline are carried over unchanged.
            IssuerInfo tCopy = new IssuerInfo(0, _StudyID, _IssuerName, _BusinessLine, _TimeLine);
            
            return tCopy;
        }

        public override bool Valid
        {
            get
            {
                bool isValid = false;
                // Needs a non-empty name and both business line and timeline set to something
                // other than None.
                if(
                   (!string.IsNullOrEmpty(_IssuerName) && (_BusinessLine != BusinessLine.None)) &&
                   (_TimeLine != BondTimeline.None))
                {
                    isValid = true;
                }
                return isValid;
            }
        }

    }
}
