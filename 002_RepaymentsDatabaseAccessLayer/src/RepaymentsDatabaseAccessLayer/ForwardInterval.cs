/*
 * Mutable holder for an interval length and a rate, tagged with an optional period unit and rate
 * kind; unlike the EditableObject classes, it has no ID, change tracking or validity check.
 */
using System;

namespace RepaymentsDatabaseAccessLayer
{
    /// <summary>
    /// This Data Class is used entirely in the process as object used for generating
    /// forward curves.  It has no Create, Update or Delete Use.
    /// </summary>
    [Serializable]
    public class ForwardInterval
    {
        /// <summary>
        /// Both enums use 0 for None, which is also the value a new enum field starts with.
        /// </summary>
        public enum RateType
        {
            None = 0,
            Bill = 1,
            Bond = 2,
            Note = 3
        }

        public enum PeriodCode
        {
            None = 0,
            Month = 1,
            Year = 2
        }

        private decimal _Interval;
        public decimal Interval
        {
            get { return _Interval; }
            set { _Interval = value; }
        }

        private PeriodCode _PC;
        public PeriodCode PeriodCodeName
        {
            get { return _PC; }
            set { _PC = value; }
        }


        private RateType _RT;
        public RateType RateTypeName
        {
            get { return _RT; }
            set { _RT = value; }
        }

        private decimal _Rate;
        public decimal Rate
        {
            get { return _Rate; }
            set { _Rate = value; }
        }

        /// <summary>
        /// The enum fields are not assigned, so they start at 0, i.e. PeriodCode.None and
        /// RateType.None.
        /// </summary>
        public ForwardInterval()
        {
            _Interval = new decimal(0);
            _Rate = new decimal(0);
        }

        public ForwardInterval(decimal interval, decimal rate, PeriodCode Code, RateType Type)
        {
            _Rate = rate;
            _PC = Code;
            _RT = Type;
            _Interval = interval;
        }

        /// <summary>
        /// Sets both tags to None explicitly, giving the same tags as the parameterless
        /// constructor.
        /// </summary>
        public ForwardInterval(decimal interval, decimal rate)
        {
            _Interval = interval;
            _Rate = rate;
            _PC = PeriodCode.None;
            _RT = RateType.None;
        }
    }
}
