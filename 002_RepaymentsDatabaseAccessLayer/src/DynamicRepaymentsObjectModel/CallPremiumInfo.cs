/*
 * Holds two kinds of per-bond schedule rows as editable objects: a call date with its call price,
 * and a variable interest rate over a date span. Each class keeps a bond ID alongside its data,
 * and the constructor without an ID sets it to 0. With ID 0, GetUniqueIDString returns a "NEW:"
 * key instead of one built from the ID and a date. Property setters flag Changed on every write,
 * Copy keeps the bond ID and CopyAsNew drops it. Valid checks only that the dates were set and the
 * amount is not negative.
 */
using System;
using PluginArchitecture;

namespace DynamicRepaymentsObjectModel
{
    [Serializable()]
    public class CallPremiumInfo : EditableObject, ICallPremiumInfo
    {
        int _BondID;
        DateTime _Call_Date;
        decimal _Call_Price;

        /// <summary>
        /// Every constructor writes the fields directly rather than through the setters, then calls
        /// SetInitialized last, once all fields hold their starting values.
        /// </summary>
        public CallPremiumInfo(int BondID, DateTime CallDate, decimal CallPrice)
        {
            _BondID = BondID;
            _Call_Date = CallDate;
            _Call_Price = CallPrice;

            SetInitialized();
        }

        public CallPremiumInfo(DateTime CallDate, decimal CallPrice)
        {
            _BondID = 0;
            _Call_Date = CallDate;
            _Call_Price = CallPrice;

            SetInitialized();
        }

        #region Bean-Like Properties

        public int BondID
        {
            get { return _BondID; }
            // Changed is set on every write, even when the new value equals the old one.
            set { _BondID = value; Changed = true; }
        }

        public DateTime CallDate
        {
            get { return _Call_Date; }
            set { _Call_Date = value; Changed = true; }
        }

        public decimal CallPrice
        {
            get { return _Call_Price; }
            set { _Call_Price = value; Changed = true; }
        }

        #endregion

        #region IEditableObject Members

        public override string GetUniqueIDString
        {
            get
            {
                string retval = "";
                // A positive bond ID gives a stable key such as "42:" followed by the call date in
                // the current culture's short date format. Without one, the key carries the
                // current tick count, so two reads on an unsaved row can return different strings.
                if (_BondID > 0)
                {
                    retval = string.Format("{0}:{1}", _BondID, _Call_Date.ToShortDateString());
                }
                else
                {
                    retval = string.Format("NEW:{0}", DateTime.Now.Ticks); ;
                }
                return retval;

            }
        }

        public override IEditableObject Copy()
        {
            CallPremiumInfo newObj = new CallPremiumInfo(this.BondID, this.CallDate, this.CallPrice);
            return newObj;
        }

        public override IEditableObject CopyAsNew()
        {
            // Built through the constructor without an ID, so the copy has BondID 0 and takes the
            // NEW: branch of GetUniqueIDString.
            CallPremiumInfo newObj = new CallPremiumInfo(this.CallDate, this.CallPrice);
            return newObj;
        }

        public override bool Valid
        {
            get
            {
                bool retval = false;

                // A default DateTime equals DateTime.MinValue, so a row whose call date was never
                // set fails, while a price of exactly 0 passes.
                if (this._Call_Date > DateTime.MinValue &&
                    this._Call_Price >= 0)
                {
                    retval = true;
                }

                return retval;
            }
        }



        #endregion
    }

    [Serializable()]
    public class VariableRateInfo : EditableObject, IVariableRateInfo
    {
        int _BondID;
        DateTime _Begin_Date;
        DateTime _End_Date;
        decimal _Interest_Rate;

        public VariableRateInfo(int BondID, DateTime Begin, DateTime End, decimal Rate)
        {
            _BondID = BondID;
            _Begin_Date = Begin;
            _End_Date = End;
            _Interest_Rate = Rate;

            SetInitialized();
        }

        public VariableRateInfo ( DateTime Begin, DateTime End, decimal Rate)
        {
            _BondID = 0;
            _Begin_Date = Begin;
            _End_Date = End;
            _Interest_Rate = Rate;

            SetInitialized();
        }

        #region Bean-Like

        public int BondID
        {
            get { return _BondID; }
            set { _BondID = value; Changed = true; }
        }

        public DateTime BeginDate
        {
            get { return _Begin_Date; }
            set { _Begin_Date = value; Changed = true; }
        }

        public DateTime EndDate
        {
            get { return _End_Date; }
            set { _End_Date = value; Changed = true; }
        }

        public decimal InterestRate
        {
            get { return _Interest_Rate; }
            set { _Interest_Rate = value; Changed = true; }
        }

        #endregion

        #region IEditableObject Members

        public override string GetUniqueIDString
        {
            get
            {
                string retval = "";
                if (_BondID > 0)
                {
                    // The key uses the begin date, so two rate periods for the same bond that
                    // start on the same day produce the same key.
                    retval = string.Format("{0}:{1}", _BondID, _Begin_Date.ToShortDateString());
                }
                else
                {
                    retval = string.Format("NEW:{0}", DateTime.Now.Ticks); ;
                }
                return retval;

            }
        }

        public override IEditableObject Copy()
        {
            VariableRateInfo newObj = new VariableRateInfo(this.BondID, this.BeginDate, this.EndDate, this.InterestRate);
            return newObj;
        }

        public override IEditableObject CopyAsNew()
        {
            VariableRateInfo newObj = new VariableRateInfo(this.BeginDate, this.EndDate, this.InterestRate);
            return newObj;
        }

        public override bool Valid
        {
            get
            {
                bool retval = false;

                // The end date must be strictly later than the begin date, so equal begin and end
                // dates fail. A negative rate fails whatever the dates are.
                if (this._Begin_Date > DateTime.MinValue &&
                    this._End_Date > DateTime.MinValue &&
                    this._End_Date > this._Begin_Date &&
                    this._Interest_Rate >= 0)
                {
                    retval = true;
                }

                return retval;
            }
        }



        #endregion
    }
}
