/*
 * Holds one study year's hardwired amortization and float rate as an editable record built on
 * EditableObject. Each setter writes its field and raises Changed, and the ID setter also decides
 * New from the sign of the ID. The two constructors assign fields directly and end with
 * SetInitialized: one is for rows without an ID, the other for rows loaded with their ID. Copy
 * keeps the ID, CopyAsNew goes through the ID-less constructor, and Valid checks the year and the
 * two amounts.
 */
using System;
using PluginArchitecture;

namespace DynamicRepaymentsObjectModel
{
    /// <summary>
    /// Repayments Rate FiscalYearAdjustment Data Transfer Class
    /// 
    /// </summary>
    [Serializable]
    public class FiscalYearAdjustment : EditableObject, IFiscalYearAdjustment
    {
        #region Member Vars and Constructors

        private int _FiscalYearAdjustmentID;
        private int _StudyYear;
        private decimal _HardwiredAmortization;
        private decimal _FloatRate;

        public int FiscalYearAdjustmentID
        {
            get { return _FiscalYearAdjustmentID; }
            set
            { 
                _FiscalYearAdjustmentID = value;
                // A positive ID marks a stored row, so New is cleared; zero or a negative ID marks
                // the object New again.
                if (_FiscalYearAdjustmentID > 0)
                {
                    New = false;
                }
                else
                {
                    New = true;
                }
                Changed = true;
            }
        }

        public int StudyYear
        {
            get { return _StudyYear; }
            set { _StudyYear = value; Changed = true; }
        }

        public decimal HardwiredAmortization
        {
            get { return _HardwiredAmortization; }
            set { _HardwiredAmortization = value; Changed = true; }
        }

        public decimal FloatRate
        {
            get { return _FloatRate; }
            set { _FloatRate = value; Changed = true; }
        }

        /// <summary>
        /// Used to Create New Rows
        /// </summary>
        public FiscalYearAdjustment(int StudyYear, decimal HardwiredAmort, 
            decimal Float_Rate)
        { 
            // The ID keeps its default of 0, which GetUniqueIDString reads as an unsaved row.
            _StudyYear = StudyYear;
            _HardwiredAmortization = HardwiredAmort;
            _FloatRate = Float_Rate;
            SetInitialized();
        }

        /// <summary>
        /// Used for Populating the object from the Database
        /// </summary>
        public FiscalYearAdjustment(int FYAID, int StudyYear, decimal HardwiredAmort,
            decimal Float_Rate)
        {
            _FiscalYearAdjustmentID = FYAID;
            _StudyYear = StudyYear;
            _HardwiredAmortization = HardwiredAmort;
            _FloatRate = Float_Rate;
            SetInitialized();
        }

        #endregion

        #region Public Methods used by UI, and Utility

        public override string GetUniqueIDString
        {
            get
            {
                // A positive ID gives its digits, e.g. 42 gives "42"; otherwise the result is
                // "NEW:" plus the current tick count, so two reads on an unsaved object can return
                // different strings.
                string UId = "";
                if (_FiscalYearAdjustmentID > 0)
                {
                    UId = string.Format("{0}", _FiscalYearAdjustmentID);
                }
                else
                {
                    UId = string.Format("NEW:{0}", DateTime.Now.Ticks);
                }
                return UId;
            }
        }


        /// <summary>
        /// Used when you need a copy of this object
        /// </summary>
        /// <returns>Copy of Current Class Instance</returns>
        public override IEditableObject Copy()
        {
            FiscalYearAdjustment newObj = new FiscalYearAdjustment(
                _FiscalYearAdjustmentID, _StudyYear, _HardwiredAmortization,
                _FloatRate);
            return newObj;
        }

        /// <summary>
        /// Used when you need to create a new instance without an _ID
        /// </summary>
        /// <returns>Copy of Current Class Instance</returns>
        public override IEditableObject CopyAsNew()
        {
            FiscalYearAdjustment newObj = new FiscalYearAdjustment(
                _StudyYear, _HardwiredAmortization,
                _FloatRate);
            return newObj;
        }

        public override bool Valid
        {
            get
            {
                bool ret = false;
                // Year must be above 0 and both amounts zero or more; e.g. year 2015 with
                // amortization 0 and rate 0.03 passes, while year 0 fails whatever the amounts
                // are.
                if ((_StudyYear > 0) && 
                    (_HardwiredAmortization >= new decimal(0.0)) &&
                    (_FloatRate >= new decimal(0)))
                {
                    ret = true;
                }           
                return ret;
            }
        }

        #endregion
    }
}
