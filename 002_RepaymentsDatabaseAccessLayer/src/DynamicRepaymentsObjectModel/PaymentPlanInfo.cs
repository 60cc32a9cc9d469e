/*
 * Holds one scheduled payment, a date and an amount for a bond ID, as an editable record on
 * EditableObject. Each setter writes its field and raises Changed; unlike FiscalYearAdjustment,
 * the ID setter here leaves New alone. Both constructors assign fields directly and finish with
 * SetInitialized, and the three-argument one fixes the ID at 0 for rows not yet stored. Copy keeps
 * the ID, CopyAsNew rebuilds through the ID-less constructor, and Valid checks the date and the
 * amount.
 */
using System;
using PluginArchitecture;

namespace DynamicRepaymentsObjectModel
{
    /// <summary>
    /// Repayments Payment Plan Data Transfer Class
    /// 
    /// </summary>
    [Serializable]
    public class PaymentPlanInfo : EditableObject, IPaymentPlanInfo
    {
        #region Member Vars and Constructors

        private int _Payment_Plan_ID;
        private int _BondID;
        private DateTime _Payment_Date;
        private decimal _Payment_Amount;

        /// <summary>
        /// Used for Populating the object from the Database
        /// </summary>
        public PaymentPlanInfo(int PaymentPlanID, int BondID, DateTime PaymentDate, decimal PaymentAmount)
        {
            _Payment_Plan_ID = PaymentPlanID;
            _BondID = BondID;
            _Payment_Date = PaymentDate;
            _Payment_Amount = PaymentAmount;
            SetInitialized();
        }
        /// <summary>
        /// Used to Create New Rows
        /// </summary>
        public PaymentPlanInfo(int BondID, DateTime PaymentDate, decimal PaymentAmount)
        {
            // An ID of 0 makes GetUniqueIDString return a "NEW:" string instead of the ID.
            _Payment_Plan_ID = 0;
            _BondID = BondID;
            _Payment_Date = PaymentDate;
            _Payment_Amount = PaymentAmount;
            SetInitialized();
        }

        public int PaymentPlanID
        {
            get { return _Payment_Plan_ID; }
            set
            {
                _Payment_Plan_ID = value;
                Changed = true;
            }
        }

        public int BondID
        {
            get { return _BondID; }
            set
            {
                _BondID = value;
                Changed = true;
            }
        }

        public DateTime PaymentDate
        {
            get { return _Payment_Date; }
            set
            {
                _Payment_Date = value;
                Changed = true;
            }
        }

        public decimal PaymentAmount
        {
            get { return _Payment_Amount; }
            set
            {
                _Payment_Amount = value;
                Changed = true;
            }
        }

        #endregion

        #region Public Methods used by UI, and Utility

        public override string GetUniqueIDString
        {
            get
            {
                string UId = "";
                // Positive IDs come back as their digits; anything else yields "NEW:" plus the
                // current tick count, which changes between calls.
                if (_Payment_Plan_ID > 0)
                {
                    UId = string.Format("{0}", _Payment_Plan_ID);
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
            PaymentPlanInfo ppi = new PaymentPlanInfo(
                _Payment_Plan_ID,
                _BondID,
                _Payment_Date,
                _Payment_Amount);

            return ppi;
        }

        /// <summary>
        /// Used when you need to create a new instance without an ID
        /// </summary>
        /// <returns>Copy of Current Class Instance</returns>
        public override IEditableObject CopyAsNew()
        {
            // Going through the ID-less constructor leaves the copy's ID at 0, while the date,
            // amount and bond ID carry over.
            PaymentPlanInfo ppi = new PaymentPlanInfo(
                _BondID,
                _Payment_Date,
                _Payment_Amount);

            return ppi;
        }

        public override bool Valid
        {
            get
            {
                bool ret = false;
                // A date left at DateTime.MinValue or a negative amount makes the record invalid;
                // BondID plays no part, so a bond ID of 0 with a real date and an amount of 0
                // still passes.
                if ((_Payment_Date > DateTime.MinValue) &&
                    (_Payment_Amount >= new decimal(0)))
                {
                    ret = true;
                }
                return ret;
            }
        }

        #endregion
    }
}
