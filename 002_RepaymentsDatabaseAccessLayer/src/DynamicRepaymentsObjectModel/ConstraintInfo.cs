/*
 * Describes one repayment constraint: a context from ConstraintSetType, a list of debt class
 * names, a property name, a modifier and a value held as text, start, end and interval years, and
 * a keyed set of match conditions. ApplyConstraint tests one debt object against the class names
 * and then against every condition. CountMatching runs it over a list and keeps the tally in
 * NumAffected. Valid requires a different set of fields for each context, and then that every
 * condition is itself valid. The setters mark the inherited Changed flag, and Copy and CopyAsNew
 * rebuild an instance through them, duplicating each condition too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PluginArchitecture;

namespace DynamicRepaymentsObjectModel
{
    [Serializable]
    public class ConstraintInfo : EditableObject, IConstraintInfo
    {
        private int _DynamicConstraintID;
        private PluginArchitecture.ConstraintSetType _Context;
        private int _OperatorID;
        private List<string> _DebtClassNames;
        private string _DebtPropertyName;
        
        private string _ConstraintModifierName;
        private string _ConstraintValue;
        private int _StartYear;
        private int _EndYear;
        private int _IntervalYears;
        private Dictionary<string, IMatchCondition> _MatchCollection;

        /// <summary>
        /// Holds the result of the last CountMatching call. Unlike the other setters, its setter
        /// leaves Changed alone, and Copy does not carry it over.
        /// </summary>
        private int _NumAffected = 0;
        
        public int DynamicConstraintID
        {
            get
            {
                return _DynamicConstraintID;
            }
            set
            {
                _DynamicConstraintID = value;
                this.Changed = true;
                // New follows the sign of the ID: 15 gives New false, while 0 or a negative number
                // gives New true.
                if (_DynamicConstraintID > 0)
                {
                    this.New = false;
                }
                else
                {
                    this.New = true;
                }
            }
        }
        public PluginArchitecture.ConstraintSetType Context
        {
            get { return _Context; }
            set
            {
                _Context = value;
                this.Changed = true;
            }
        }
        public int OperatorID
        {
            get { return _OperatorID; }
            set
            {
                _OperatorID = value;
                this.Changed = true;
            }
        }
        public string DebtPropertyName
        {
            get { return _DebtPropertyName; }
            set
            {
                _DebtPropertyName = value;
                this.Changed = true;
            }
        }
        /// <summary>
        /// Null or empty names are dropped without marking Changed. Duplicates are not checked, so
        /// adding "A" twice keeps two entries.
        /// </summary>
        public void AddClassName(string classname)
        {
            if (!string.IsNullOrEmpty(classname))
            {
                this.Changed = true;
                _DebtClassNames.Add(classname);
            }
        }
        public void ClearClassNames()
        {
            this.Changed = true;
            _DebtClassNames.Clear();
        }
        /// <summary>
        /// Marks Changed even when the name is absent. List.Remove drops only the first occurrence
        /// of a name that appears more than once.
        /// </summary>
        public void RemoveClassName(string classname)
        {
            this.Changed = true;
            _DebtClassNames.Remove(classname);
        }
        /// <summary>
        /// Returns the live list, so changes made through it bypass both Changed and the empty-name
        /// check in AddClassName.
        /// </summary>
        public List<string> DebtClassNames
        {
            get
            {
                return _DebtClassNames;
            }
        }

        public string ConstraintModifierName
        {
            get { return _ConstraintModifierName; }
            set
            {
                _ConstraintModifierName = value;
                this.Changed = true;
            }
        }
        public string ConstraintValue
        {
            get { return _ConstraintValue; }
            set
            {
                _ConstraintValue = value;
                this.Changed = true;
            }
        }
        public int StartYear
        {
            get { return _StartYear; }
            set
            {
                _StartYear = value;
                this.Changed = true;
            }
        }
        public int EndYear
        {
            get { return _EndYear; }
            set
            {
                _EndYear = value;
                this.Changed = true;
            }
        }
        public int IntervalYears
        {
            get { return _IntervalYears; }
            set
            {
                _IntervalYears = value;
                this.Changed = true;
            }
        }

        /// <summary>
        /// The setter keeps the caller's dictionary itself. A null value would make NumFilters,
        /// Copy and MatchConditionsString throw NullReferenceException, and ApplyConstraint and
        /// Valid too once they reach their condition checks.
        /// </summary>
        public Dictionary<string, IMatchCondition> MatchCollection
        {
            get
            {
                return _MatchCollection;
            }
            set
            {
                _MatchCollection = value;
                this.Changed = true;

            }
        }

        public int NumFilters
        {
            get
            {
                return _MatchCollection.Count;
            }
        }

        public int NumAffected
        {
            get { return _NumAffected; }
            set { _NumAffected = value; }
        }

        /// <summary>
        /// Text fields start as empty strings and the class list and condition map start empty, so
        /// Valid is false for every context until the required members are filled. New is set here
        /// directly because no ID setter runs.
        /// </summary>
        public ConstraintInfo()
        {
            _DynamicConstraintID = 0;
            _Context = ConstraintSetType.None;
            _ConstraintModifierName = "";

            _OperatorID = 0;

            _IntervalYears = 0;
            _StartYear = 0;
            _EndYear = 0;
            
            _DebtPropertyName = "";
            _ConstraintValue = "";

            _DebtClassNames = new List<string>();

            _MatchCollection = new Dictionary<string, IMatchCondition>();

            _NumAffected = 0;

            this.New = true;

        }

        /// <summary>
        /// Returns false outright when Context is None. An empty class list matches every class;
        /// otherwise the object's class name must be in the list, compared case-sensitively. When
        /// conditions exist, all of them must pass. For example, classes {"A","B"}, an object of
        /// class "B" and two conditions where the second fails give false; with no conditions, the
        /// same object gives true.
        /// </summary>
        public bool ApplyConstraint(IDebtObject obj)
        {
            bool bRet = false;

            bool classMatches = false;
            if (this.Context != PluginArchitecture.ConstraintSetType.None)
            {
                if (this.DebtClassNames.Count > 0)
                {
                    // The Class merged property is expected to hold the IDebtClass object
                    // itself rather than a number.
                    IDebtClass dc = (IDebtClass)obj.MergedPropertyValue(PluginArchitecture.DebtPropertyName.Class);
                    // If the merged Class value is null, reading its name here throws
                    // NullReferenceException.
                    string classname = dc.DebtClassName;
                    if (this.DebtClassNames.Contains(classname))
                    {
                        classMatches = true;
                    }
                }
                else
                {
                    classMatches = true;
                }
                if ((classMatches) && (this.MatchCollection.Count > 0))
                {
                    // bRet is overwritten on each pass and the loop stops at the first failing
                    // condition, so the result is true only if every condition passes. Conditions
                    // are tried in the dictionary's enumeration order.
                    foreach (IMatchCondition cond in this.MatchCollection.Values)
                    {
                        if (cond.CompareWith(obj))
                        {
                            bRet = true;
                        }
                        else
                        {
                            bRet = false;
                            break;
                        }
                    }
                }
                else
                {
                    bRet = classMatches;
                }
            }
            return bRet;

        }

        /// <summary>
        /// Resets the count before looping, so repeated calls do not add up. With 5 objects of
        /// which 3 pass ApplyConstraint, NumAffected ends at 3. A null list throws
        /// NullReferenceException.
        /// </summary>
        public int CountMatching(List<IDebtObject> DebtList)
        {
            this._NumAffected = 0;
            foreach (IDebtObject obj in DebtList)
            {
                if (this.ApplyConstraint(obj))
                {
                    this._NumAffected++;
                }
            }
            return this._NumAffected;
        }


        #region IDefinedObject Members

        /// <summary>
        /// A saved constraint gives its ID as text. An unsaved one gives "NEW:" plus the current
        /// tick count, which changes between reads.
        /// </summary>
        public override string GetUniqueIDString
        {
            get {
                string str = "";
                if (this._DynamicConstraintID > 0)
                {
                    str = string.Format("{0}", this._DynamicConstraintID);
                }
                else
                {
                    str = string.Format("NEW:{0}", DateTime.Now.Ticks);
                }
                return str;
             }
        }
        /// <summary>
        /// Builds the copy through its setters, so class names pass through AddClassName's
        /// empty-name filter and the ID setter sets New from the copied ID. Each condition is
        /// copied by its own Copy under the same key; every condition must also be an
        /// IEditableObject, or the cast throws InvalidCastException. NumAffected starts at 0 in the
        /// copy.
        /// </summary>
        public override IEditableObject Copy()
        {
            IEditableObject obj = new ConstraintInfo();
            ((ConstraintInfo)obj).ConstraintModifierName = this._ConstraintModifierName;
            ((ConstraintInfo)obj).ConstraintValue = this._ConstraintValue;
            ((ConstraintInfo)obj).Context = this._Context;
            foreach (string classname in _DebtClassNames)
            {
                ((ConstraintInfo)obj).AddClassName(classname);
            }
            ((ConstraintInfo)obj).DebtPropertyName = this._DebtPropertyName;
            ((ConstraintInfo)obj).DynamicConstraintID = this._DynamicConstraintID;
            ((ConstraintInfo)obj).StartYear = this._StartYear;
            ((ConstraintInfo)obj).EndYear = this._EndYear;
            ((ConstraintInfo)obj).IntervalYears = this._IntervalYears;
            foreach (string str in this._MatchCollection.Keys)
            {
                IMatchCondition cond = this._MatchCollection[str];
                ((ConstraintInfo)obj).MatchCollection[str] = (IMatchCondition)((IEditableObject)cond).Copy();
            }
            ((ConstraintInfo)obj).OperatorID = this._OperatorID;

            ((ConstraintInfo)obj).SetInitialized();
            return obj;
        }

        /// <summary>
        /// Same as Copy, except that the ID is 0, so the copy reports New true, and each condition
        /// is duplicated with its own CopyAsNew.
        /// </summary>
        public override IEditableObject CopyAsNew()
        {
            IEditableObject obj = new ConstraintInfo();
            ((ConstraintInfo)obj).ConstraintModifierName = this._ConstraintModifierName;
            ((ConstraintInfo)obj).ConstraintValue = this._ConstraintValue;
            ((ConstraintInfo)obj).Context = this._Context;
            foreach (string classname in _DebtClassNames)
            {
                ((ConstraintInfo)obj).AddClassName(classname);
            }
            ((ConstraintInfo)obj).DebtPropertyName = this._DebtPropertyName;
            ((ConstraintInfo)obj).DynamicConstraintID = 0;
            ((ConstraintInfo)obj).StartYear = this._StartYear;
            ((ConstraintInfo)obj).EndYear = this._EndYear;
            ((ConstraintInfo)obj).IntervalYears = this._IntervalYears;
            foreach (string str in this._MatchCollection.Keys)
            {
                IMatchCondition cond = this._MatchCollection[str];
                ((ConstraintInfo)obj).MatchCollection[str] = (IMatchCondition)((IEditableObject)cond).CopyAsNew();
            }
            ((ConstraintInfo)obj).OperatorID = this._OperatorID;

            ((ConstraintInfo)obj).SetInitialized();
            return obj;
        }

        /// <summary>
        /// Each context has its own required fields, and None or any context not listed gives
        /// false. Limit_Processing and Timeframe need both years positive with EndYear strictly
        /// after StartYear, so 2020 to 2030 passes and 2020 to 2020 fails. Timeframe also needs
        /// IntervalYears above 0. Call_Ranking and Timeframe are the only contexts that need no
        /// class names.
        /// </summary>
        public override bool Valid
        {
            get
            {
                bool bRet = false;
                switch (_Context)
                {
                    case PluginArchitecture.ConstraintSetType.Adjustments:

                        if (
                            (_DebtClassNames.Count > 0) &&
                            (!string.IsNullOrEmpty(_DebtPropertyName)) &&
                            (!string.IsNullOrEmpty(ConstraintModifierName)) &&
                            (!string.IsNullOrEmpty(ConstraintValue))
                            )
                        {
                            bRet = true;
                        }
                        break;
                    case PluginArchitecture.ConstraintSetType.Assignments:
                        if ((_DebtClassNames.Count > 0) && (!string.IsNullOrEmpty(_DebtPropertyName)) && (!string.IsNullOrEmpty(_ConstraintValue)))
                        {
                            bRet = true;
                        }
                        break;
                    case PluginArchitecture.ConstraintSetType.Exceptions:
                        if ((_DebtClassNames.Count > 0) && (!string.IsNullOrEmpty(_ConstraintValue)))
                        {
                            bRet = true;
                        }
                        break;
                    case PluginArchitecture.ConstraintSetType.Call_Ranking:
                        if ((!string.IsNullOrEmpty(_DebtPropertyName)) && (!string.IsNullOrEmpty(_ConstraintValue)))
                        {
                            bRet = true;
                        }
                        break;
                    case PluginArchitecture.ConstraintSetType.Call_Priority:
                        if ((_DebtClassNames.Count > 0) && (!string.IsNullOrEmpty(_ConstraintValue)))
                        {
                            bRet = true;
                        }
                        break;
                    case PluginArchitecture.ConstraintSetType.Call_Filtering:
                        if ((_DebtClassNames.Count > 0) && (!string.IsNullOrEmpty(_ConstraintValue)))
                        {
                            bRet = true;
                        }
                        break;
                    case PluginArchitecture.ConstraintSetType.Limit_Processing:
                        if (
                            (_DebtClassNames.Count > 0) &&
                            (!string.IsNullOrEmpty(_DebtPropertyName)) &&
                            (!string.IsNullOrEmpty(ConstraintModifierName)) &&
                            (!string.IsNullOrEmpty(ConstraintValue)) &&
                            (_StartYear>0) &&
                            (_EndYear>0) &&
                            (_EndYear>_StartYear)
                            )
                        {
                            bRet = true;
                        }
                        break;
                    case PluginArchitecture.ConstraintSetType.Timeframe:
                        if (
                            (_IntervalYears > 0) &&
                            (_StartYear>0) &&
                            (_EndYear>0) &&
                            (_EndYear>_StartYear)
                            )
                        {
                            bRet = true;
                        }
                        break;
                }

                // Conditions are checked only after the context test passes. One invalid condition
                // makes the whole constraint invalid, while having no conditions at all is
                // accepted.
                if ((bRet) && (this._MatchCollection.Count > 0))
                {
                    foreach (IMatchCondition cond in this._MatchCollection.Values)
                    {
                        if (!((IEditableObject)cond).Valid)
                        {
                            bRet = false;
                            break;
                        }
                    }
                }

                return bRet;
            }
        }


        #endregion

        /// <summary>
        /// Joins each condition's ToString with "|" in dictionary enumeration order, for example
        /// "c1|c2" for two conditions. An empty collection gives an empty string.
        /// </summary>
        public string MatchConditionsString
        {
            get
            {
                string result = "";
                foreach (IMatchCondition cond in this._MatchCollection.Values)
                {
                    if (result != "")
                        result += "|";
                    result += cond.ToString();

                }
                return result;
            }
        }

        

    }

}
