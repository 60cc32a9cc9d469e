/*
 * Describes one matching rule on a named property of a debt object as a min/max pair of strings,
 * and tests objects against it. Constructors pass the pair through SelectValue, so a bound given
 * on only one side is copied to the other and the rule becomes an exact match. CompareWith reads
 * the object's merged value and type name for the property, converts the stored bounds to that
 * type and tests whether the value falls inside them. Unsupported types and null values never
 * match. Setting MatchConditionId also sets New.
 */
using System;
using PluginArchitecture;

namespace DynamicRepaymentsObjectModel
{
    [Serializable()]
    public class MatchCondition : EditableObject, IMatchCondition
    {
        #region Privates

        private int _MatchConditionId;

        private string _PropertyName;

        private string _PropertyMaxValue;
        private string _PropertyMinValue;

        #endregion

        #region Publics

        public string PropertyName
        {
            get { return _PropertyName; }
            set { _PropertyName = value; Changed = true; }
        }

        public string PropertyMaxValue
        {
            get { return _PropertyMaxValue; }
            set { _PropertyMaxValue = value; Changed = true; }
        }

        public string PropertyMinValue
        {
            get { return _PropertyMinValue; }
            set { _PropertyMinValue = value; Changed = true; }
        }

        public int MatchConditionId
        {
            get { return _MatchConditionId; }
            // Any ID above 0 marks the condition as stored (New false), while 0 or a negative ID
            // marks it as new. Constructors write the field directly, so within this class New
            // changes only here.
            set
            {
                _MatchConditionId = value;
                Changed = true;
                if (_MatchConditionId > 0)
                {

                    New = false;

                }
                else
                {

                    New = true;
                }
            }
        }

        #endregion



        #region Contructors

        public MatchCondition()
        {
            _MatchConditionId = 0;
            _PropertyName = "";
            _PropertyMaxValue = "";
            _PropertyMinValue = "";

            SetInitialized();
        }

        public MatchCondition(int ID, string pName, string maxValue, string minValue)
        {
            _MatchConditionId = ID;
            _PropertyName = pName;
            // The arguments are swapped on the second call so each bound falls back to the other.
            // For example, max "" and min "5" give both bounds "5".
            _PropertyMaxValue = SelectValue(maxValue, minValue); 
            _PropertyMinValue = SelectValue(minValue, maxValue);

            SetInitialized();
        }

        public MatchCondition(string pName, string maxValue, string minValue)
        {
            _MatchConditionId =  0;
            _PropertyName = pName;
            _PropertyMaxValue = SelectValue(maxValue, minValue); 
            _PropertyMinValue = SelectValue(minValue, maxValue);

            SetInitialized();
        }

        public MatchCondition(string pName, string value)
        {
            _MatchConditionId = 0;
            _PropertyName = pName;
            _PropertyMaxValue = value;
            _PropertyMinValue = value;

            SetInitialized();
        }

        private string SelectValue(string value, string altValue)
        {
  
            string setValue = "";

            // Equal inputs are returned as they are, so two nulls give null. Otherwise a blank or
            // null value is replaced by a non-blank altValue, and if both are blank the result is
            // the empty string.
            if (value == altValue)
            {
                setValue = value;
            }
            else if (value != null && value.Trim().Length > 0)
            {
                setValue = value;
            }
            else if (altValue != null && altValue.Trim().Length > 0)
            {
                setValue = altValue;
            }

            return setValue;
        }

        #endregion



        #region Logic

        public bool CompareWith(IDebtObject obj)
        {

            bool retval = false;
            // The value is turned into trimmed text before conversion, so every branch below
            // parses a string. A null value leaves retval false.
            var tmpObj = obj.MergedPropertyValue(_PropertyName);
            object o = tmpObj != null ? tmpObj.ToString().Trim() : null;

            string sType = obj.GetPropertyType(_PropertyName);
            if (o != null)
            {
                if (sType == "String")
                {

                    // String properties match only on exact equality with the min bound; the max
                    // bound is not read.
                    if (((string)o).CompareTo(_PropertyMinValue) == 0)
                    {
                        retval = true;
                    }
                }
                else if (sType == "Decimal" || sType == "Int32")
                {

                    // Convert.ToDecimal parses with the current culture and throws on text that is
                    // not a number, and so do the bound conversions below.
                    decimal nValue = System.Convert.ToDecimal(o);
                    decimal min = decimal.MinValue;
                    decimal max = decimal.MaxValue;
                    // An empty bound stays at the type's extreme and counts as unset. With both
                    // bounds unset, none of the branches below matches and the result is false.
                    if (_PropertyMinValue != "") min = System.Convert.ToDecimal(_PropertyMinValue);
                    if (_PropertyMaxValue != "") max = System.Convert.ToDecimal(_PropertyMaxValue);

                    // Bounds are inclusive. With min "10" and max "20", the values 10, 15 and 20
                    // match but 21 does not. With only max "20", which is possible only through
                    // the property setters, any value up to 20 matches.
                    if (min != decimal.MinValue && max != decimal.MaxValue && min <= nValue && nValue <= max)
                    {

                        retval = true;
                    }
                    else if (min == decimal.MinValue && max != decimal.MaxValue && nValue <= max)
                    {
                        retval = true;


                    }
                    else if (min != decimal.MinValue && max == decimal.MaxValue && min <= nValue)
                    {
                        retval = true;

                    }
                }
                else if (sType == "DateTime")
                {

                    // Dates follow the same inclusive rule as numbers, with either bound or both
                    // bounds set.
                    DateTime nValue = System.Convert.ToDateTime(o);
                    DateTime min = DateTime.MinValue;
                    DateTime max = DateTime.MaxValue;
                    if (_PropertyMinValue != "") min = System.Convert.ToDateTime(_PropertyMinValue);
                    if (_PropertyMaxValue != "") max = System.Convert.ToDateTime(_PropertyMaxValue);

                    if (min != DateTime.MinValue && max != DateTime.MaxValue && min <= nValue && nValue <= max)
                    {

                        retval = true;
                    }
                    else if (min == DateTime.MinValue && max != DateTime.MaxValue && nValue <= max)
                    {
                        retval = true;

                    }
                    else if (min != DateTime.MinValue && max == DateTime.MaxValue && min <= nValue)
                    {
                        retval = true;

                    }
                }
                else if (sType == "Boolean")
                {
                    bool nBool = System.Convert.ToBoolean(o);
                    // Only the min bound is compared. Convert.ToBoolean accepts "True" or "False"
                    // in any case and throws a FormatException on other text, including an empty
                    // bound.
                    bool nMinValue = System.Convert.ToBoolean(_PropertyMinValue);

                    if (nMinValue == nBool)
                        retval = true;
                }


            }

            return retval;


        }



        #endregion

        #region IDebtObject Members




        public override string ToString()
        {

           
            // Formats as name, then min, then max, for example "Rate:1 <> 5".
            string sReturn = string.Format("{0}:{1} <> {2}", this._PropertyName, this._PropertyMinValue, this._PropertyMaxValue);
            return sReturn;
        }

        #endregion

        #region IEditableObject Members

        public override string GetUniqueIDString
        {
            get
            {
                string retval = "";
                // A positive ID is the key. Unsaved conditions get "NEW:" plus the current tick
                // count, which changes between reads.
                if (_MatchConditionId > 0)
                {

                    retval = string.Format("{0}", _MatchConditionId);
                }
                else
                {

                    retval = string.Format("NEW:{0}", DateTime.Now.Ticks);
                }
                return retval;
            }
        }

        public override IEditableObject Copy()
        {
            // Bounds set one-sided through the property setters pass through SelectValue again
            // here. So max "20" with min "" becomes "20" on both sides in the copy.
            MatchCondition newCondition = new MatchCondition(this.MatchConditionId, this.PropertyName, this.PropertyMaxValue, this.PropertyMinValue);
            return newCondition;
        }

        public override IEditableObject CopyAsNew()
        {
            MatchCondition newCondition =   new MatchCondition(this.PropertyName, this.PropertyMaxValue, this.PropertyMinValue); ;
            return newCondition;
        }

        public override bool Valid
        {
            get
            {
                bool retval = false;

                // Effectively requires a non-empty name and at least one non-empty bound. The
                // fields must not be null, since Length is read on each one.
                if (this._PropertyName.Length > 0 &&
                    ((this._PropertyMaxValue.Length > 0 ||
                    this._PropertyMinValue.Length > 0)||
                    (this._PropertyMaxValue.Length >= 0 &&
                    this._PropertyMinValue.Length > 0)

                    ))
                {

                    retval = true;
                }

                return retval;
            }
        }

        #endregion
    }

}
