/*
 * Holds a property name, a column value and a type, all as strings, set once by the constructor
 * and then exposed only through read-only properties.
 */
using System;

namespace RepaymentsDatabaseAccessLayer
{
	public class XLSColumnValue
    {
        private string _PropertyName;
        private string _ColumnValue;
        private string _Type;
		
        public string PropertyName
        {
            get { return _PropertyName; }
        }
        public string ColumnValue
        {
            get { return _ColumnValue; }
        }
        public string Type
        {
            get { return _Type; }
        }
		
        /// <summary>
        /// The arguments are stored exactly as given, with no checks, so any of the three may be
        /// null or empty.
        /// </summary>
        public XLSColumnValue(string PropertyName, string ColumnValue, string type)
        {
            _PropertyName = PropertyName;
            _ColumnValue = ColumnValue;
            _Type = type;
        }



	}
}
