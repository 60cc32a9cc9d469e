/*
 * Stores one year-and-quarter row of forward rates keyed by decimal interval and answers rate
 * lookups on it. Each lookup sorts a fresh copy of the keys. The nearest-before and nearest-after
 * searches return -1 when no key qualifies, and the rate lookups return 0 for any key that is not
 * present. Interpolate builds on these: it tries an exact rate first, then falls back to linear
 * interpolation between the neighbouring intervals.
 */
using System;
using System.Collections.Generic;

namespace RepaymentsDatabaseAccessLayer
{
    /// <summary>
    /// Summary description for ForwardRow.
    /// </summary>
    /// 
    [Serializable()]
    public class ForwardRow
    {
        private Dictionary<decimal, ForwardInterval> ForwardIntervalList;
        private int _Year;

        public int Year
        {
            get { return _Year; }
            set { _Year = value; }
        }
        private int _Quarter;

        public int Quarter
        {
            get { return _Quarter; }
            set { _Quarter = value; }
        }
        public ForwardRow()
        {
            ForwardIntervalList = new Dictionary<decimal, ForwardInterval>();

        }

        public void AddInterval(ForwardInterval entry)
        {
            decimal interval = entry.Interval;
            // Adding an interval that already exists replaces its entry.
            ForwardIntervalList[interval] = entry;

        }
        public void AddInterval(decimal interval, decimal rate)
        {
            ForwardInterval FIinstance = new ForwardInterval(interval, rate);
            ForwardIntervalList[interval] = FIinstance;
        }


        public ForwardInterval GetInterval(decimal interval)
        {

            ForwardInterval entry = null;
            if (IntervalExists(interval))
            {

                entry = ForwardIntervalList[interval];

            }


            return entry;


        }
        public bool IntervalExists(decimal interval)
        {
            return ForwardIntervalList.ContainsKey(interval);

        }

        /// <param name="interval"> Note, this interval should be computed using the lowest denomination term
        /// for both starting and ending periods, for example, t1 to t20</param>
        public decimal GetRate(decimal interval)
        {

            // A missing interval and a stored rate of 0 both return 0, so callers cannot tell them
            // apart from the result.
            decimal retval = 0.0M;
            if (IntervalExists(interval))
            {

                ForwardInterval entry = ForwardIntervalList[interval];
                retval = entry.Rate;

            }

            return retval;
        }
        /// <summary>
        /// Returns the keys in ascending order as a new list, so changing the list does not affect
        /// the row.
        /// </summary>
        public List<decimal> GetIntervals()
        {
            List<decimal> List_of_Intervals = new List<decimal>();
            List_of_Intervals.AddRange(ForwardIntervalList.Keys);
            List_of_Intervals.Sort();
            return List_of_Intervals;
        }

        public decimal GetNearestRateBefore(decimal interval)
        {
            decimal retval = 0.0M;
            // -1 means none found, so a negative key found as the neighbour also yields 0.
            decimal Closest = -1;
            List<decimal> List_of_Intervals = new List<decimal>();
            List_of_Intervals.AddRange(ForwardIntervalList.Keys);
            List_of_Intervals.Sort();

            int ItemCount = List_of_Intervals.Count;

            // Scans upward and stops at the first key that is not below interval, which leaves the
            // largest key strictly less than it. For keys 1, 5 and 10 with interval 7, Closest
            // ends at 5.
            for (int X = 0; X < ItemCount; X++)
            {
                decimal Key = List_of_Intervals[X];

                if (Key < interval)
                {

                    Closest = Key;

                }
                else
                {

                    break;
                }

            }
            if (Closest >= 0)
            {
                ForwardInterval entry = ForwardIntervalList[Closest];
                retval = entry.Rate;

            }
            return retval;
        }
        public decimal GetNearestRateAfter(decimal interval)
        {
            decimal retval = 0.0M;
            decimal Closest = -1.0M;

            List<decimal> List_of_Intervals = new List<decimal>();
            List_of_Intervals.AddRange(ForwardIntervalList.Keys);
            List_of_Intervals.Sort();

            int ItemCount = List_of_Intervals.Count;

            // Scans downward and stops at the first key that is not above interval, which leaves
            // the smallest key strictly greater than it. For keys 1, 5 and 10 with interval 7,
            // Closest ends at 10.
            for (int X = ItemCount - 1; X >= 0; X--)
            {
                decimal Key = List_of_Intervals[X];

                if (Key > interval)
                {

                    Closest = Key;

                }
                else
                {

                    break;
                }

            }
            if (Closest >= 0)
            {
                ForwardInterval entry = ForwardIntervalList[Closest];
                retval = entry.Rate;

            }

            return retval;
        }
        public decimal GetNearestIntervalBefore(decimal interval)
        {
            decimal Closest = -1.0M;
            List<decimal> List_of_Intervals = new List<decimal>();
            List_of_Intervals.AddRange(ForwardIntervalList.Keys);
            List_of_Intervals.Sort();

            int ItemCount = List_of_Intervals.Count;

            for (int X = 0; X < ItemCount; X++)
            {
                decimal Key = List_of_Intervals[X];

                if (Key < interval)
                {

                    Closest = Key;

                }
                else
                {

                    break;
                }

            }
            // Returns -1 when every key is at or above interval, or when the row is empty.
            return Closest;
        }
        public decimal GetNearestIntervalAfter(decimal interval)
        {
            decimal Closest = (decimal)-1;

            List<decimal> List_of_Intervals = new List<decimal>();
            List_of_Intervals.AddRange(ForwardIntervalList.Keys);
            List_of_Intervals.Sort();

            int ItemCount = List_of_Intervals.Count - 1;

            for (int X = ItemCount; X >= 0; X--)
            {
                decimal Key = List_of_Intervals[X];

                if (Key > interval)
                {

                    Closest = Key;

                }
                else
                {

                    break;
                }

            }
            // Returns -1 when every key is at or below interval, or when the row is empty.
            return Closest;
        }

        public decimal GetLastInterval()
        {
            decimal Closest = -1.0M;

            List<decimal> List_of_Intervals = new List<decimal>();
            List_of_Intervals.AddRange(ForwardIntervalList.Keys);
            if (List_of_Intervals.Count > 0)
            {
                List_of_Intervals.Sort();
                List_of_Intervals.Reverse();
                // Returns the largest key, or -1 for an empty row.
                Closest = List_of_Intervals[0];
            }

            return Closest;
        }

        public decimal Interpolate(decimal interval)
        {

            decimal retval = 0.0M;

            retval = GetRate(interval);
            // A stored rate of 0 is treated as missing and interpolated from its neighbours.
            if (retval == 0.0M)
            {
                // not there...

                decimal Before = GetNearestIntervalBefore(interval);
                decimal After = GetNearestIntervalAfter(interval);

                decimal BeforeEffect = GetRate(Before);
                decimal AfterEffect = GetRate(After);
                decimal span = After - Before;
                // With no neighbour below, the -1 from the lookup takes its place and
                // GetRate(-1) gives 0. The result is then an extrapolation toward 0, not a clamp
                // to the last known rate. With no neighbour above, the last known rate is kept.
                if (After < 0)
                {
                    retval = BeforeEffect;
                }
                else
                {
                    // Worked example: key 1 at rate 2, key 5 at rate 6 and interval 3 give span 4
                    // and Factor 0.5. The result is 2 + (6 − 2) × 0.5 = 4.
                    decimal Factor = (interval - Before) / span;

                    retval = BeforeEffect + ((AfterEffect - BeforeEffect) * Factor);
                }

            }


            return retval;
        }
    }

}
