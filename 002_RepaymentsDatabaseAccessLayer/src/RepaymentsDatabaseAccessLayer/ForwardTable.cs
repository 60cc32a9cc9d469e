/*
 * Holds forward-rate rows indexed by quarter and then year, and answers rate lookups against them.
 * AddRow fills the nested dictionaries, GetQuarters and GetQuarterYears list the stored keys in
 * ascending order, and both GetRate overloads resolve a row and ask it for a rate by interval.
 * Lookups that find nothing return null or zero instead of throwing. The class is marked
 * Serializable so instances can be serialized whole.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PluginArchitecture;

namespace RepaymentsDatabaseAccessLayer
{
    [Serializable]
    public class ForwardTable : PluginArchitecture.IForwardTable
    {
        private int _ID;
        private String _Name;
        /// <summary>
        /// The outer key is the quarter and the inner key is the year, while most methods take the
        /// year before the quarter, so keep the indexing order straight when changing lookups.
        /// </summary>
        private Dictionary<int, Dictionary<int, ForwardRow>> ForwardList;
        
        public ForwardTable()
        {
            ForwardList = new Dictionary<int, Dictionary<int, ForwardRow>>();
        }
        
        public String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }   
        }

        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                _ID = value;
            }
        }

        public void AddRow(ForwardRow entry)
        {
            int quarter = entry.Quarter;
            int year = entry.Year;

            if (ForwardList.ContainsKey(quarter) == false)
            {
                // The inner dictionary for a quarter is created when that quarter's first row
                // arrives.
                ForwardList[quarter] = new Dictionary<int, ForwardRow>();
            }

            // Adding a second row with the same quarter and year replaces the earlier row without
            // any error.
            ForwardList[quarter][year] = entry;
        }

        public List<int> GetQuarters()
        {
            List<int> returnValue = new List<int>();
            // Dictionary keys come back in no guaranteed order, so the list is sorted to make
            // quarters ascending.
            returnValue.AddRange(ForwardList.Keys);
            returnValue.Sort();
            return returnValue;
        }

        public List<int> GetQuarterYears(int quarter)
        {
            List<int> returnValue = new List<int>();
            // An unknown quarter gives an empty list rather than null.
            if (ForwardList.ContainsKey(quarter))
            {
                returnValue.AddRange(ForwardList[quarter].Keys);
                returnValue.Sort();
            }
            return returnValue;
        }

        /// <summary>
        /// Returns null when no row is stored for that year and quarter.
        /// </summary>
        public ForwardRow GetRow(int year, int quarter)
        {
            ForwardRow returnValue = null;
            if (RowExists(year, quarter))
            {
                returnValue = ForwardList[quarter][year];
            }

            return returnValue;
        }

        public Boolean RowExists(int year, int quarter)
        {
            Boolean returnValue = false;
            if (ForwardList.ContainsKey(quarter))
            {
                returnValue = ForwardList[quarter].ContainsKey(year);
            }
            return returnValue;
        }

        public Boolean IntervalExists(int year, int quarter, decimal interval)
        {
            bool returnValue = false;
            if (RowExists(year, quarter))
            {
                ForwardRow row = ForwardList[quarter][year];
                returnValue = row.IntervalExists(interval);
            }
            return returnValue;
        }

        /// <summary>
        /// Returns 0 when the row or interval is missing, and also when the method matches none of
        /// the four branches, so callers cannot tell a missing rate from a real zero.
        /// </summary>
        public decimal GetRate(int RateYear, int quarter, decimal interval, RateSelectionMethod method)
        {
            decimal returnValue = 0.0M;
            ForwardRow row = null;
            // Exact needs the interval itself in the row; the nearest methods need only the row.
            if (method == RateSelectionMethod.Exact)
            {
                if (IntervalExists(RateYear, quarter, interval))
                {
                    row = ForwardList[quarter][RateYear];
                    returnValue = row.GetRate(interval);
                }
            }
            else if (method == RateSelectionMethod.NearestBeforeInterval)
            {
                if (RowExists(RateYear, quarter))
                {
                    row = ForwardList[quarter][RateYear];
                    returnValue = row.GetNearestRateBefore(interval);
                }
            }
            else if (method == RateSelectionMethod.NearestAfterInterval)
            {
                if (RowExists(RateYear, quarter))
                {
                    row = ForwardList[quarter][RateYear];
                    returnValue = row.GetNearestRateAfter(interval);
                }
            }
            else if (method == RateSelectionMethod.Interpolate)
            {
                if (RowExists(RateYear, quarter))
                {
                    row = ForwardList[quarter][RateYear];
                }
                else
                {
                    // Find an earlier row for interpolation
                    for (int PrevYear = RateYear - 1; PrevYear >= 2000; PrevYear--)
                    {
                        if (RowExists(PrevYear, quarter))
                        {
                            row = ForwardList[quarter][PrevYear];
                            break;
                        }
                    }
                }
                // If no row was found at all, the result stays at 0.
                if (row != null)
                {
                    returnValue = row.Interpolate(interval);
                }
            }
            return returnValue;
        }

        public decimal GetRate(int RateYear, int LookupYear, int quarter)
        {
            // For example, RateYear 2010 and LookupYear 2015 give an interval of 5. A LookupYear
            // of 2010 or earlier would give 0 or less, and that is raised to 1.
            decimal interval = (decimal) (LookupYear - RateYear);
            interval = Math.Max(1M, interval);  // At least one year
            // This overload always interpolates, including the fallback to an earlier year when
            // the requested year has no row.
            return GetRate(RateYear, quarter, interval, RateSelectionMethod.Interpolate);
        }
    }
}
