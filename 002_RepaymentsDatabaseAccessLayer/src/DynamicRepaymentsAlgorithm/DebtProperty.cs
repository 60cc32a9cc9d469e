/*
 * Pairs a property name with a value and keeps a text tag naming the value's runtime type; the
 * constructor and the PropertyValue setter both run SetValueType, so the tag follows every
 * assignment of the value.
 */
using System;

namespace DynamicRepaymentsAlgorithm
{
    [Serializable]
    public class DebtProperty
    {
        private string _PropertyName;
        public string PropertyName
        {
            get { return _PropertyName; }
            set { _PropertyName = value; }
        }

        private object _PropertyValue;
        public object PropertyValue
        {
            get { return _PropertyValue; }
            set
            {
                _PropertyValue = value;
                SetValueType(value);
            }
        }

        private string _Type;
        public string PropertyType
        {
            get { return _Type; }
        }

        public DebtProperty(string propertyName, object value)
        {
            _PropertyName = propertyName;
            _PropertyValue = value;
            SetValueType(value);
        }

        /// <summary>
        /// Only string, decimal, int, DateTime and bool set a tag; a value of any other type, or
        /// null, leaves _Type as it was, which is null when it comes straight from the constructor.
        /// </summary>
        private void SetValueType(object value)
        {
            if (value is string)
            {
                _Type = "String";
            }
            else if (value is decimal)
            {
                _Type = "Decimal";
            }
            else if (value is int)
            {
                _Type = "Int32";
            }
            else if (value is DateTime)
            {
                _Type = "DateTime";
            }
            else if (value is bool)
            {
                _Type = "Boolean";
            }
        }

    }
}
