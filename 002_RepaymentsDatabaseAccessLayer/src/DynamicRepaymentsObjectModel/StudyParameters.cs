/*
 * Holds a study's settings as an editable record on EditableObject: names, year range, business
 * lines, a fiscal year model date, final marking and five bond set IDs. The parameterless
 * constructor puts every field at an empty or zero default and then calls SetInitialized. Each
 * setter writes its field and raises Changed, and the StudyID setter also clears New once the ID
 * is positive. Copy and CopyAsNew build a fresh object and fill it through the setters before
 * calling SetInitialized on it. Valid ties the years into a strict order and needs at least one
 * bond set.
 */
using System;
using PluginArchitecture;

namespace DynamicRepaymentsObjectModel
{
    [Serializable]
    public class StudyParameters : EditableObject, IStudyParameters
    {
        #region Member Vars and Constructors

        /// <summary>
        /// Stays 0 until the study is stored; a positive value is what GetUniqueIDString returns
        /// and what clears New.
        /// </summary>
        private int _StudyID;
        private string _StudyName;
        private string _StudyDescription;
        private string _StudyPurpose;
        private int _HistoricalYear;
        private int _StartFiscalYear;
        private int _EndFiscalYear;
        private int _NumberOfStudyYears;
        private BusinessLine _BusinessLinesIncluded;
        /// <summary>
        /// DateTime.MinValue is the unset state; Valid needs a later date.
        /// </summary>
        private DateTime _FiscalYearModel;
        private bool _MarkFinal;
        private string _MarkFinalComments;
        /// <summary>
        /// Of these five bond set IDs, Valid needs at least one to be positive; 0 means none
        /// chosen.
        /// </summary>
        private int _FederalHistoricalBondSetID;
        private int _FederalProjectedBondSetID;
        private int _NonFederalHistoricalBondSetID;
        private int _NonFederalProjectedBondSetID;
        private int _ReplacementBondSetID;

        /// <summary>
        /// With these defaults Valid is false, since for instance the name is empty and every year
        /// is 0.
        /// </summary>
        public StudyParameters()
        {
            _StudyID = 0;
            _StudyName = "";
            _StudyPurpose = "";
            _StudyDescription = "";
            _HistoricalYear = 0;
            _StartFiscalYear = 0;
            _EndFiscalYear = 0;
            _NumberOfStudyYears = 0;
            _BusinessLinesIncluded = BusinessLine.None;
            _FiscalYearModel = DateTime.MinValue;
            _MarkFinal = false;
            _MarkFinalComments = "";
            _FederalHistoricalBondSetID = 0;
            _FederalProjectedBondSetID = 0;
            _NonFederalHistoricalBondSetID = 0;
            _NonFederalProjectedBondSetID = 0;
            _ReplacementBondSetID = 0;
            // Fields are assigned directly here, so no setter raises Changed before SetInitialized
            // runs.
            SetInitialized();
        }

        public int StudyID
        {
            get { return _StudyID; }
            set
            {
                _StudyID = value;
                Changed = true;
                // Only a positive ID clears New; setting 0 or a negative value never sets New back
                // to true.
                if (_StudyID > 0)
                {
                    New = false;
                }
            }
        }

        public string StudyName
        {
            get { return _StudyName; }
            set
            {
                _StudyName = value;
                Changed = true;
            }
        }

        public string StudyDescription
        {
            get { return _StudyDescription; }
            set
            {
                _StudyDescription = value;
                Changed = true;
            }
        }

        public string StudyPurpose
        {
            get { return _StudyPurpose; }
            set
            {
                _StudyPurpose = value;
                Changed = true;
            }
        }

        public int HistoricalYear
        {
            get { return _HistoricalYear; }
            set
            {
                _HistoricalYear = value;
                Changed = true;
            }
        }

        public int StartFiscalYear
        {
            get { return _StartFiscalYear; }
            set
            {
                _StartFiscalYear = value;
                Changed = true;
            }
        }

        public int EndFiscalYear
        {
            get { return _EndFiscalYear; }
            set
            {
                _EndFiscalYear = value;
                Changed = true;
            }
        }

        /// <summary>
        /// Convenience to mark the corresponding fiscal
        /// calendar we will use
        /// </summary>
        public DateTime FiscalYearModel
        {
            get { return _FiscalYearModel; }
            set
            {
                _FiscalYearModel = value;
                Changed = true;
            }
        }

        /// <summary>
        /// Stored apart from StartFiscalYear and EndFiscalYear; nothing here derives one from the
        /// others.
        /// </summary>
        public int NumberOfStudyYears
        {
            get { return _NumberOfStudyYears; }
            set
            {
                _NumberOfStudyYears = value;
                Changed = true;
            }
        }

        public BusinessLine BusinessLinesIncluded
        {
            get { return _BusinessLinesIncluded; }
            set
            {
                _BusinessLinesIncluded = value;
                Changed = true;
            }
        }

        /// <summary>
        /// A plain flag that goes with MarkFinalComments; Copy carries both over, while CopyAsNew
        /// drops them.
        /// </summary>
        public bool MarkFinal
        {
            get { return _MarkFinal; }
            set
            {
                _MarkFinal = value;
                Changed = true;
            }
        }

        public string MarkFinalComments
        {
            get { return _MarkFinalComments; }
            set
            {
                _MarkFinalComments = value;
                Changed = true;
            }
        }

        public int FederalHistoricalBondSetID
        {
            get { return _FederalHistoricalBondSetID; }
            set
            {
                _FederalHistoricalBondSetID = value;
                Changed = true;
            }
        }

        public int FederalProjectedBondSetID
        {
            get { return _FederalProjectedBondSetID; }
            set
            {
                _FederalProjectedBondSetID = value;
                Changed = true;
            }
        }

        public int NonFederalHistoricalBondSetID
        {
            get { return _NonFederalHistoricalBondSetID; }
            set
            {
                _NonFederalHistoricalBondSetID = value;
                Changed = true;
            }
        }

        public int NonFederalProjectedBondSetID
        {
            get { return _NonFederalProjectedBondSetID; }
            set
            {
                _NonFederalProjectedBondSetID = value;
                Changed = true;
            }
        }

        public int ReplacementBondSetID
        {
            get { return _ReplacementBondSetID; }
            set
            {
                _ReplacementBondSetID = value;
                Changed = true;
            }
        }

        #endregion

        #region Utlity Methods

        public override string GetUniqueIDString
        {
            get
            {
                string UId = "";
                // A positive StudyID gives its digits; otherwise the result is "NEW:" and the
                // current tick count, which differs on each call.
                if (_StudyID > 0)
                {
                    UId = string.Format("{0}", _StudyID);
                }
                else
                {
                    UId = string.Format("NEW:{0}", DateTime.Now.Ticks);
                }
                return UId;
            }
        }

        #endregion

        #region IEditableObject Implemented Methods

        public override IEditableObject Copy()
        {
            // Each assignment below goes through a setter and so raises Changed on the copy;
            // SetInitialized runs only after all of them, as in the constructor.
            StudyParameters sp = new StudyParameters();
            sp.StudyID = _StudyID;
            sp.StudyName = _StudyName;
            sp.StudyDescription = _StudyDescription;
            sp.StudyPurpose = _StudyPurpose;
            sp.NumberOfStudyYears = _NumberOfStudyYears;
            sp.BusinessLinesIncluded = _BusinessLinesIncluded;
            sp.StartFiscalYear = _StartFiscalYear;
            sp.EndFiscalYear = _EndFiscalYear;
            sp.HistoricalYear = _HistoricalYear;
            sp.FiscalYearModel = _FiscalYearModel;
            sp.FederalHistoricalBondSetID = _FederalHistoricalBondSetID;
            sp.FederalProjectedBondSetID = _FederalProjectedBondSetID;
            sp.NonFederalHistoricalBondSetID = _NonFederalHistoricalBondSetID;
            sp.NonFederalProjectedBondSetID = _NonFederalProjectedBondSetID;
            sp.ReplacementBondSetID = _ReplacementBondSetID;
            sp.MarkFinal = _MarkFinal;
            sp.MarkFinalComments = _MarkFinalComments;
            sp.SetInitialized();
            return sp;
        }

        public override IEditableObject CopyAsNew()
        {
            // Same fill order as Copy, but MarkFinal and MarkFinalComments are not copied, so the
            // new study starts not final and with empty comments from the constructor defaults.
            StudyParameters sp = new StudyParameters();
            // Setting 0 through StudyID leaves New as the constructor left it, since the setter
            // only changes New for positive IDs.
            sp.StudyID = 0;
            sp.StudyName = _StudyName;
            sp.StudyDescription = _StudyDescription;
            sp.StudyPurpose = _StudyPurpose;
            sp.NumberOfStudyYears = _NumberOfStudyYears;
            sp.BusinessLinesIncluded = _BusinessLinesIncluded;
            sp.StartFiscalYear = _StartFiscalYear;
            sp.EndFiscalYear = _EndFiscalYear;
            sp.HistoricalYear = _HistoricalYear;
            sp.FiscalYearModel = _FiscalYearModel;
            sp.FederalHistoricalBondSetID = _FederalHistoricalBondSetID;
            sp.FederalProjectedBondSetID = _FederalProjectedBondSetID;
            sp.NonFederalHistoricalBondSetID = _NonFederalHistoricalBondSetID;
            sp.NonFederalProjectedBondSetID = _NonFederalProjectedBondSetID;
            sp.ReplacementBondSetID = _ReplacementBondSetID;
            sp.SetInitialized();
            return sp;
        }

        public override bool Valid
        {
            get
            {
                bool ret = false;
                // Every test must hold: name and purpose non-empty, at least one study year,
                // BusinessLinesIncluded not 0, years ordered so that 0 < HistoricalYear <
                // StartFiscalYear < EndFiscalYear, FiscalYearModel past MinValue, and at least one
                // of the five bond set IDs positive. E.g. historical 2009, start 2010, end 2014,
                // five study years and only ReplacementBondSetID = 3 passes; start equal to end,
                // or start equal to historical, fails.
                if ((_StudyName.Length > 0) && (_StudyPurpose.Length > 0) && 
                    (_NumberOfStudyYears > 0) && 
                    (_BusinessLinesIncluded != 0) &&
                    (_StartFiscalYear > 0) && (_EndFiscalYear > 0) && 
                    (_EndFiscalYear > _StartFiscalYear) && (_HistoricalYear > 0) &&
                    (_StartFiscalYear > _HistoricalYear) && 
                    (_FiscalYearModel > DateTime.MinValue) && ((_FederalHistoricalBondSetID > 0)
                    || (_FederalProjectedBondSetID > 0) || (_NonFederalHistoricalBondSetID > 0)
                    || (_NonFederalProjectedBondSetID > 0) || (_ReplacementBondSetID > 0)))
                {
                    ret = true;
                }           
                return ret;
            } 
        }

        #endregion
    }
}
