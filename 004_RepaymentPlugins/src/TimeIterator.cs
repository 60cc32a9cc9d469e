/*
 * Turns year-range constraints into a list of evaluation years and steps through it. Initialize
 * sorts the ranges by StartYear and expands each into its start year, every IntervalYears after it
 * up to the end, and the end year itself. SetToFirst, SetToLast, Next and Previous then move one
 * shared position over that list, and each of them throws until Initialize has been given at least
 * one range.
 */
using System;
using System.Collections.Generic;
using PluginArchitecture;

namespace RepaymentPlugins
{
    [Serializable()]
    public class TimeArgSorter : System.MarshalByRefObject, System.Collections.Generic.IComparer<IConstraintInfo>
    {
        public TimeArgSorter() { }

        /// <summary>
        /// Orders ranges by ascending StartYear, so the generated years follow the ranges in that
        /// order.
        /// </summary>
        public int Compare(IConstraintInfo arg1, IConstraintInfo arg2)
        {
            return arg1.StartYear.CompareTo(arg2.StartYear);
        }
		public override object InitializeLifetimeService()
		{
			return null;
		}
    }

    [PluginOperationAttribute(PluginOperation.Time_Iterator)]
    [PluginContextAttribute(PluginContext.Timeframe)]
    public class TimeIterator : MarshalByRefObject, IRepaymentsTimeIterator
    {
        /// <summary>
        /// Index into YearList. It is -1 after Previous runs past the front and equals Count after
        /// Next runs past the end.
        /// </summary>
        private int CurrentTimePos = -1;
        private List<IConstraintInfo> TimeArgs;
        private List<int> YearList;
        private bool _Initialized = false;

        public TimeIterator()
        {
            this.YearList = new List<int>();
        }
        
        public void Initialize(List<IConstraintInfo> args)
        {
            // The caller's list is kept by reference and sorted in place.
            this.TimeArgs = args;
            if (this.TimeArgs.Count > 0)
            {
                this.TimeArgs.Sort(new TimeArgSorter());
                GenerateYearList();
                this.CurrentTimePos = 0;
                _Initialized = true;
            }
            else
            {
                _Initialized = false;
            }
        }

        /// <summary>
        /// Each range adds at least its end year, so an initialized iterator never has an empty
        /// list. Example: Start 2020, End 2030, Interval 3 gives 2020, 2023, 2026, 2029 and then
        /// 2030; with End 2029 the end is already listed and is not added twice.
        /// </summary>
        private void GenerateYearList()
        {
            this.YearList.Clear();
            int Count = this.TimeArgs.Count;

            for (int i = 0; i < Count; i++)
            {
                int Start, End, Interval;

                Start = this.TimeArgs[i].StartYear;
                End = this.TimeArgs[i].EndYear;
                Interval = this.TimeArgs[i].IntervalYears;

                // An Interval of zero or less adds no steps, only End below.
                for (int j = Start; j <= End && Interval > 0; j += Interval)
                {
                    this.YearList.Add(j);
                }

                // If End is below Start the loop adds nothing and only End is listed for that
                // range.
                if (!this.YearList.Contains(End))
                {
                    this.YearList.Add(End);
                }
            }
        }

        public int SetToFirst()
        {
            int ret;

            if (!this.Initialized)
            {
                throw new Exception("You must call Initialize before you can use this instance.");
            }
            else
            {
                this.CurrentTimePos = 0;
                ret = this.YearList[this.CurrentTimePos];
            }

            return ret;
        }

        public int SetToLast()
        {
            int ret;

            if (!this.Initialized)
            {
                throw new Exception("You must call Initialize before you can use this instance.");
            }
            else
            {
                this.CurrentTimePos = this.YearList.Count - 1;
                ret = this.YearList[this.CurrentTimePos];
            }

            return ret;
        }

        /// <summary>
        /// Advances the position and returns the year it now points to, so the first call after
        /// SetToFirst returns the second year. Returns -1 once the list is used up.
        /// </summary>
        public int Next()
        {
            int ret;

            if (!this.Initialized)
            {
                throw new Exception("You must call Initialize before you can use this instance.");
            }
            else
            {
                ret = -1;
                if (this.CurrentTimePos + 1 < this.YearList.Count)
                {
                    this.CurrentTimePos++;
                    ret = this.YearList[this.CurrentTimePos];
                }
                else
                {
                    // Parking the position at Count lets a following Previous return the last year
                    // again. Example with years 2020 and 2025 after SetToFirst: Next gives 2025,
                    // Next gives -1, Previous gives 2025, Previous gives 2020, then Previous gives
                    // -1.
                    this.CurrentTimePos = this.YearList.Count;
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the current year and then steps back. Right after Next has run off the end, the
        /// position equals Count, so it starts again from the last year.
        /// </summary>
        public int Previous()
        {
            int ret;

            if (!this.Initialized)
            {
                throw new Exception("You must call Initialize before you can use this instance.");
            }
            else
            {
                ret = -1;
                if (this.CurrentTimePos >= this.YearList.Count)
                {
                    this.CurrentTimePos = this.YearList.Count - 1;
                }
                if (this.CurrentTimePos >= 0)
                {
                    ret = this.YearList[this.CurrentTimePos];
                    // Stepping back after reading means a Next right after Previous returns the
                    // year Previous just returned.
                    this.CurrentTimePos--;
                }
                else
                {
                    this.CurrentTimePos = -1;
                }
            }

            return ret;
        }

        #region IRepaymentsTimeIterator Members

        public bool Initialized
        {
            get { return _Initialized; }
        }

        #endregion

        #region IRepaymentsPlugin Members

        public PluginContext Context
        {
            get { return PluginContext.Timeframe; }
        }

        public PluginOperation Operation
        {
            get { return PluginOperation.Time_Iterator; }
        }

        public string Name
        {
            get { return "TimeIterator"; }
        }

        public string Version
        {
            get { return "1.0"; }
        }

        public List<string> Operators
        {
            get
            {
                List<string> operators = new List<string>();


                return operators;
            }
        }

        public string Type
        {
            get { return EnumUtils.stringValueOf(PluginOperation.Time_Iterator); }
        }
		/// <summary>
		/// Returning null gives an infinite remoting lease, so the remote iterator and its position
		/// are not released when a default lease would expire.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

        #endregion
    }
}
