/*
 * Holds one expense as a set of named values, each keyed by an ExpensePropertyName and kept in a
 * DebtProperty, with a month-to-amount PaymentSchedule kept beside them. Every read and write,
 * whether by string name, enum or indexer, goes through the same dictionary. String names are
 * parsed case-insensitively into the enum first. Copy and CopyAsNew rebuild a fresh object from a
 * fixed list of fifteen properties, and Valid checks that the values a calculation needs are
 * present and consistent.
 */
using System;
using System.Collections;

using PluginArchitecture;

namespace DynamicRepaymentsAlgorithm
{
	/// <summary>
	/// Summary description for ExpenseObject.
	/// </summary>
	[Serializable()]
    public class ExpenseObject : EditableObject , IExpenseObject
    {
        /// <summary>
        /// Holds at most one DebtProperty per enum key; all overloads below read and write only
        /// this dictionary.
        /// </summary>
        private System.Collections.Generic.Dictionary<ExpensePropertyName , DebtProperty> Attributes;

        /// <summary>
        /// Starts with no properties and an empty PaymentSchedule, so the getters below return
        /// their defaults until values are set.
        /// </summary>
        public ExpenseObject()
        {
            Attributes = new System.Collections.Generic.Dictionary<ExpensePropertyName , DebtProperty>();
            PaymentSchedule = new System.Collections.Generic.Dictionary<DateTime , decimal>();
        }

        /// <summary>
        /// Also serves objects not yet saved: an ExpenseID of 42 gives "42", while null or 0 gives
        /// "NEW:" plus the current tick count, so each read of an unsaved object can give a
        /// different string.
        /// </summary>
        public override string GetUniqueIDString
        {
            get
            {
                string s = "";
                // The null test runs before the cast, so a missing ID falls to the NEW branch; an
                // ID stored as any type other than int throws InvalidCastException here.
                if(this[ExpensePropertyName.ExpenseID] != null && (int) this[ExpensePropertyName.ExpenseID] > 0)
                    s = String.Format("{0}" , (int) this[ExpensePropertyName.ExpenseID]);
                else
                    s = String.Format("NEW:{0}" , DateTime.Now.Ticks);
                return s;
            }
        }

        public System.Collections.Generic.IEnumerable<ExpensePropertyName> Properties
        {
            get
            {
                // Returns the live key collection, so it reflects later additions, and adding a
                // property while enumerating it throws InvalidOperationException.
                return (Attributes.Keys);
            }
        }

        /// <summary>
        /// Unlike the Get and Set methods, the AddProperty overloads do not catch errors: an
        /// unknown name makes Enum.Parse throw ArgumentException, and a key already present makes
        /// Dictionary.Add throw.
        /// </summary>
        public void AddProperty(DebtProperty prop)
        {
            ExpensePropertyName eProp = (ExpensePropertyName) Enum.Parse(typeof(ExpensePropertyName) , prop.PropertyName , true);
            Attributes.Add(eProp , prop);
        }

        public void AddProperty(string PropertyName , object PropertyValue)
        {
            ExpensePropertyName eProp = (ExpensePropertyName) Enum.Parse(typeof(ExpensePropertyName) , PropertyName , true);
            Attributes.Add(eProp , new DebtProperty(PropertyName , PropertyValue));
        }
        /// <summary>
        /// The stored DebtProperty takes the enum member's own spelling as its name, whatever
        /// casing a string caller used elsewhere.
        /// </summary>
        public void AddProperty(ExpensePropertyName PropertyName , object PropertyValue)
        {
            Attributes.Add(PropertyName , new DebtProperty(PropertyName.ToString() , PropertyValue));
        }
        /// <summary>
        /// Returns null both when the name is not an ExpensePropertyName and when the property was
        /// never set, because the parse error is swallowed.
        /// </summary>
        public object GetPropertyValue(string PropertyName)
        {
            object rt = null;
            try
            {
                ExpensePropertyName eProp = (ExpensePropertyName) Enum.Parse(typeof(ExpensePropertyName) , PropertyName , true);
                rt = GetPropertyValue(eProp);
            }
            catch
            {
            }
            return rt;
        }
        public object GetPropertyValue(ExpensePropertyName PropertyName)
        {
            object rt = null;
            // ContainsKey guards the lookup, so a missing property gives null rather than
            // KeyNotFoundException.
            if(Attributes.ContainsKey(PropertyName))
                rt = Attributes[PropertyName].PropertyValue;
            return rt;
        }
        /// <summary>
        /// Falls back to "String" when the name cannot be parsed or the property is absent, so
        /// callers always get a type name.
        /// </summary>
        public string GetPropertyType(string PropertyName)
        {
            string rt = "String";
            try
            {
                ExpensePropertyName eProp = (ExpensePropertyName) Enum.Parse(typeof(ExpensePropertyName) , PropertyName , true);
                rt = GetPropertyType(eProp);
            }
            catch
            {
            }
            return rt;
        }
        public string GetPropertyType(ExpensePropertyName PropertyName)
        {
            string rt = "String";
            if(Attributes.ContainsKey(PropertyName))
                rt = Attributes[PropertyName].PropertyType;
            return rt;
        }
        /// <summary>
        /// An unknown name is ignored without error; the value is dropped.
        /// </summary>
        public void SetPropertyValue(string PropertyName , object Value)
        {
            try
            {
                ExpensePropertyName eProp = (ExpensePropertyName) Enum.Parse(typeof(ExpensePropertyName) , PropertyName , true);
                SetPropertyValue(eProp , Value);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Creates the entry when it is missing, so, unlike AddProperty, this acts as an upsert and
        /// never fails on a duplicate. Assigning null still creates an entry holding null.
        /// </summary>
        public void SetPropertyValue(ExpensePropertyName PropertyName , object Value)
        {
            if(Attributes.ContainsKey(PropertyName))
                Attributes[PropertyName].PropertyValue = Value;
            else
                Attributes[PropertyName] = new DebtProperty(PropertyName.ToString() , Value);
        }
        /// <summary>
        /// Indexer to retrieve values from our ExpenseObject.
        /// </summary>
        public object this[string PropertyName]
        {
            get
            {
                return GetPropertyValue(PropertyName);
            }
            set
            {
                SetPropertyValue(PropertyName , value);
            }
        }
        /// <summary>
        /// Indexer to retrieve values from our ExpenseObject.
        /// </summary>
        public object this[ExpensePropertyName PropertyName]
        {
            get
            {
                return GetPropertyValue(PropertyName);
            }
            set
            {
                SetPropertyValue(PropertyName , value);
            }
        }

		/// <summary>
		/// Expense Payment Schedule as a month/values Dictionary... used in calculations.
		/// </summary>
		private System.Collections.Generic.Dictionary<DateTime , decimal> _PaymentSchedule;
		/// <summary>
		/// The setter replaces the whole dictionary and stores null as given. Copy and CopyAsNew do
		/// not carry the schedule over, so each copy starts with the empty schedule made by its
		/// constructor.
		/// </summary>
		public System.Collections.Generic.Dictionary<DateTime , decimal> PaymentSchedule
		{
			set
			{
				_PaymentSchedule = value;
			}
			get
			{
				return _PaymentSchedule;
			}
		}
        /// <summary>
        /// Create a copy of our ExpenseObject in the appropriate state.
        /// </summary>
        /// <returns>A copy of this ExpenseObject.</returns>
		public override IEditableObject Copy()
        {
            // The indexer setter adds each listed key even when the source lacks it, so the copy
            // always has these fifteen entries, with null wherever the source had none. Properties
            // outside this list are not copied.
            ExpenseObject rt = new ExpenseObject();
            rt[ExpensePropertyName.State] = this[ExpensePropertyName.State];
            rt[ExpensePropertyName.Lender] = this[ExpensePropertyName.Lender];
            rt[ExpensePropertyName.BusinessLine] = this[ExpensePropertyName.BusinessLine];
            rt[ExpensePropertyName.PrincipalTotal] = this[ExpensePropertyName.PrincipalTotal];
            rt[ExpensePropertyName.InterestType] = this[ExpensePropertyName.InterestType];
            rt[ExpensePropertyName.ExpenseClassification] = this[ExpensePropertyName.ExpenseClassification];
            rt[ExpensePropertyName.ExpenseID] = this[ExpensePropertyName.ExpenseID];
            rt[ExpensePropertyName.PostingDate] = this[ExpensePropertyName.PostingDate];
            rt[ExpensePropertyName.CurrentInterestRate] = this[ExpensePropertyName.CurrentInterestRate];
            rt[ExpensePropertyName.PrincipalDueDate] = this[ExpensePropertyName.PrincipalDueDate];
            rt[ExpensePropertyName.PrincipalRate] = this[ExpensePropertyName.PrincipalRate];
            rt[ExpensePropertyName.CalculationDate] = this[ExpensePropertyName.CalculationDate];
            rt[ExpensePropertyName.LastWrite] = this[ExpensePropertyName.LastWrite];
            rt[ExpensePropertyName.InterestRateType] = this[ExpensePropertyName.InterestRateType];
            rt[ExpensePropertyName.LastUser] = this[ExpensePropertyName.LastUser];

            // Called only after every value is assigned, so it runs on a fully populated copy.
            rt.SetInitialized();
            return rt;
        }

        /// <summary>
        /// Create a replicated copy of our MRP in the appropriate state.
        /// </summary>
        /// <returns>A copy of this ExpenseObject without its object id.</returns>
		public override IEditableObject CopyAsNew()
        {
            // Mirrors Copy except for ExpenseID, so this list must be edited together with the one
            // in Copy.
            ExpenseObject rt = new ExpenseObject();
            rt[ExpensePropertyName.State] = this[ExpensePropertyName.State];
            rt[ExpensePropertyName.Lender] = this[ExpensePropertyName.Lender];
            rt[ExpensePropertyName.BusinessLine] = this[ExpensePropertyName.BusinessLine];
            rt[ExpensePropertyName.PrincipalTotal] = this[ExpensePropertyName.PrincipalTotal];
            rt[ExpensePropertyName.InterestType] = this[ExpensePropertyName.InterestType];
            rt[ExpensePropertyName.ExpenseClassification] = this[ExpensePropertyName.ExpenseClassification];
            // With a null ExpenseID, GetUniqueIDString on the copy takes the NEW: branch, so the
            // copy reads as unsaved.
            rt[ExpensePropertyName.ExpenseID] = null;
            rt[ExpensePropertyName.PostingDate] = this[ExpensePropertyName.PostingDate];
            rt[ExpensePropertyName.CurrentInterestRate] = this[ExpensePropertyName.CurrentInterestRate];
            rt[ExpensePropertyName.PrincipalDueDate] = this[ExpensePropertyName.PrincipalDueDate];
            rt[ExpensePropertyName.PrincipalRate] = this[ExpensePropertyName.PrincipalRate];
            rt[ExpensePropertyName.CalculationDate] = this[ExpensePropertyName.CalculationDate];
            rt[ExpensePropertyName.LastWrite] = this[ExpensePropertyName.LastWrite];
            rt[ExpensePropertyName.InterestRateType] = this[ExpensePropertyName.InterestRateType];
            rt[ExpensePropertyName.LastUser] = this[ExpensePropertyName.LastUser];

            rt.SetInitialized();
            return rt;
        }

        /// <summary>
        /// This function performs a test for whether our ExpenseObject has key values to do the Calculation.
        /// </summary>
        /// <returns>True when the key values for the calculation are present.</returns>
		public override bool Valid
		{
			get
			{
				// Stays false unless every test in the chain passes; a failing cast throws out of
				// the getter rather than returning false.
				bool rt = false;
				// Every listed property must be present. BusinessLine and ExpenseClassification must
				// not be None, every date must be later than DateTime.MinValue, and
				// PrincipalDueDate must be strictly earlier than CalculationDate. Equal due and
				// calculation dates therefore fail. Lender, PrincipalTotal and LastUser are not
				// checked. Each null test runs before its cast and && short-circuits, so a missing
				// value gives false. A value stored under a different type still throws
				// InvalidCastException.
				if(GetPropertyValue(ExpensePropertyName.State) != null &&
					GetPropertyValue(ExpensePropertyName.BusinessLine) != null &&
					(BusinessLine) GetPropertyValue(ExpensePropertyName.BusinessLine) != BusinessLine.None &&
					GetPropertyValue(ExpensePropertyName.InterestType) != null &&
					GetPropertyValue(ExpensePropertyName.ExpenseClassification) != null &&
					(PluginArchitecture.BondClassification) GetPropertyValue(ExpensePropertyName.ExpenseClassification) != PluginArchitecture.BondClassification.None &&
					GetPropertyValue(ExpensePropertyName.PostingDate) != null &&
					(DateTime) GetPropertyValue(ExpensePropertyName.PostingDate) > DateTime.MinValue &&
					GetPropertyValue(ExpensePropertyName.CurrentInterestRate) != null &&
					GetPropertyValue(ExpensePropertyName.PrincipalDueDate) != null &&
					(DateTime) GetPropertyValue(ExpensePropertyName.PrincipalDueDate) > DateTime.MinValue &&
					GetPropertyValue(ExpensePropertyName.CalculationDate) != null &&
					(DateTime) GetPropertyValue(ExpensePropertyName.CalculationDate) > DateTime.MinValue &&
					(DateTime) GetPropertyValue(ExpensePropertyName.PrincipalDueDate) < (DateTime) GetPropertyValue(ExpensePropertyName.CalculationDate) &&
					GetPropertyValue(ExpensePropertyName.PrincipalRate) != null &&
					GetPropertyValue(ExpensePropertyName.InterestRateType) != null &&
					GetPropertyValue(ExpensePropertyName.LastWrite) != null &&
					(DateTime) GetPropertyValue(ExpensePropertyName.LastWrite) > DateTime.MinValue)
					rt = true;
				return rt;
			}
		}
	}
}
