/*
 * Represents a debt class as two plain text fields, a name and a description, plus a dictionary of
 * properties keyed by DebtClassPropertyName. Each string-keyed member parses its name
 * case-insensitively into the enum and passes it to the enum-keyed member. Both indexers route to
 * GetPropertyValue and SetPropertyValue. Each change marks the inherited Changed flag, and the ID
 * setter also sets New from the sign of the stored ID. Copy and CopyAsNew rebuild a fresh instance
 * through the same setters and indexers before calling SetInitialized, and Valid reports whether
 * the required properties are present.
 */
using System;
using System.Collections.Generic;
using PluginArchitecture;

namespace DynamicRepaymentsAlgorithm
{
    [Serializable]
    public class DebtClass : EditableObject, IDebtClass
    {
        /// <summary>
        /// The name and description live in these fields, apart from any DebtClassName entry in
        /// Attributes; Valid reads only these fields.
        /// </summary>
        private string _DebtClassName;
        private string _DebtClassDesc;

        /// <summary>
        /// Holds at most one DebtProperty per enum name. The value-taking setters never store null:
        /// SetPropertyValue removes the key instead, and the AddProperty overloads that take a
        /// value skip it.
        /// </summary>
        private System.Collections.Generic.Dictionary<DebtClassPropertyName, DebtProperty> Attributes;

        /// <summary>
        /// Starts with no properties, so ID reads 0 until a DebtClassID entry is stored.
        /// </summary>
        public DebtClass()
            : base()
        {
            Attributes = new Dictionary<DebtClassPropertyName, DebtProperty>();
        }

        public Int32 ID
        {
            get
            {
                Int32 ret = 0;
                // A missing DebtClassID entry reads as 0. A present one must hold an int, because
                // the cast is an unboxing; a boxed long or a string, for example, makes it throw
                // InvalidCastException.
                if (GetPropertyValue(DebtClassPropertyName.DebtClassID) != null)
                {
                    ret = (int)GetPropertyValue(DebtClassPropertyName.DebtClassID);
                }
                return ret;
            }
            set
            {
                // A boxed int is never null, so this always stores or overwrites the entry and
                // never removes it. New then follows the sign: setting 42 gives New false, while
                // setting 0 or -1 gives New true.
                this[DebtClassPropertyName.DebtClassID] = value;
                this.Changed = true;
                if ((int)this[DebtClassPropertyName.DebtClassID] > 0)
                {
                    this.New = false;
                }
                else
                {
                    this.New = true;
                }
            }
        }

        /// <summary>
        /// Setting the name, even to the same value or to null, marks the object Changed; it does
        /// not touch the DebtClassName entry in Attributes.
        /// </summary>
        public string DebtClassName
        {
            get
            {
                return this._DebtClassName;
            }
            set
            {
                this._DebtClassName = value;
                this.Changed = true;
            }
        }
        public string DebtClassDesc
        {
            get
            {
                return this._DebtClassDesc;
            }
            set
            {
                this._DebtClassDesc = value;
                this.Changed = true;
            }
        }


        /// <summary>
        /// Parses prop.PropertyName case-insensitively, so "bondlife" keys BondLife. An unknown
        /// name makes Enum.Parse throw ArgumentException, and a key that is already present makes
        /// Dictionary.Add throw ArgumentException. Unlike the other overloads, this one stores the
        /// property even when its value is null.
        /// </summary>
        public void AddProperty(DebtProperty prop)
        {
            DebtClassPropertyName pn = (DebtClassPropertyName)Enum.Parse(typeof(DebtClassPropertyName), prop.PropertyName, true);
            this.Attributes.Add(pn, prop);
            this.Changed = true;
        }

        /// <summary>
        /// A null value is ignored and Changed stays as it was. Otherwise the new DebtProperty
        /// keeps the caller's spelling of the name, and a key that is already present makes Add
        /// throw.
        /// </summary>
        public void AddProperty(string PropertyName, Object PropertyValue)
        {
            if (PropertyValue != null)
            {
                DebtClassPropertyName pn = (DebtClassPropertyName)Enum.Parse(typeof(DebtClassPropertyName), PropertyName, true);
                this.Attributes.Add(pn, new DebtProperty(PropertyName, PropertyValue));
                this.Changed = true;
            }
        }
        /// <summary>
        /// Needs no parsing, and the stored DebtProperty is named by the enum's own spelling. Add
        /// throws on a duplicate key, so use SetPropertyValue to overwrite a property.
        /// </summary>
        public void AddProperty(DebtClassPropertyName PropertyName, Object PropertyValue)
        {
            if (PropertyValue != null)
            {
                this.Attributes.Add(PropertyName, new DebtProperty(PropertyName.ToString(), PropertyValue));
                this.Changed = true;
            }

        }

        /// <summary>
        /// The parse exception is swallowed, so an unknown or null name yields null, just as an
        /// absent key does. Enum.Parse also accepts numeric text, so "3" is looked up as the enum
        /// value 3.
        /// </summary>
        public Object GetPropertyValue(string PropertyName)
        {
            object v = null;
            try
            {
                DebtClassPropertyName pn = (DebtClassPropertyName)Enum.Parse(typeof(DebtClassPropertyName), PropertyName, true);
                v = this.GetPropertyValue(pn);
            }
            catch
            {
            }
            return v;
        }

        /// <summary>
        /// Callers cannot tell an absent key from one whose stored DebtProperty holds null; both
        /// give null.
        /// </summary>
        public Object GetPropertyValue(DebtClassPropertyName PropertyName)
        {
            object v = null;
            if (this.Attributes.ContainsKey(PropertyName))
            {
                v = this.Attributes[PropertyName].PropertyValue;
            }
            return v;
        }

        /// <summary>
        /// Falls back to "String" when the name cannot be parsed or the key is absent.
        /// </summary>
        public string GetPropertyType(string PropertyName)
        {
            string t = "String";
            try
            {
                DebtClassPropertyName pn = (DebtClassPropertyName)Enum.Parse(typeof(DebtClassPropertyName), PropertyName, true);
                t = this.GetPropertyType(pn);
            }
            catch
            {
            }
            return t;
        }

        public string GetPropertyType(DebtClassPropertyName PropertyName)
        {
            string t = "String";
            if (this.Attributes.ContainsKey(PropertyName))
            {
                t = this.Attributes[PropertyName].PropertyType;
            }
            return t;
        }

        /// <summary>
        /// If the name fails to parse, the exception is swallowed and nothing changes, not even
        /// Changed. On success the enum overload does the work and Changed is set a second time
        /// here.
        /// </summary>
        public void SetPropertyValue(string PropertyName, Object Value)
        {
            try
            {
                DebtClassPropertyName s = (DebtClassPropertyName)Enum.Parse(typeof(DebtClassPropertyName), PropertyName, true);
                this.SetPropertyValue(s, Value);
                this.Changed = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Null acts as delete: the key is removed. Removing an absent key does nothing, but
        /// Changed is still set.
        /// </summary>
        public void SetPropertyValue(DebtClassPropertyName PropertyName, Object Value)
        {
            if (Value != null)
            {
                // An existing entry is updated in place, so its DebtProperty object and the
                // spelling of its name stay. Only a missing key gets a new DebtProperty, named by
                // the enum's ToString.
                if (this.Attributes.ContainsKey(PropertyName))
                {
                    this.Attributes[PropertyName].PropertyValue = Value;
                }
                else
                {
                    this.Attributes[PropertyName] = new DebtProperty(PropertyName.ToString(), Value);
                }
            }
            else
            {
                this.Attributes.Remove(PropertyName);
            }
            this.Changed = true;
        }


        #region IDebtClass Members

        /// <summary>
        /// Both indexers keep the methods' null rules: reading an unknown or absent name yields
        /// null, and assigning null removes the property.
        /// </summary>
        public object this[string PropertyName]
        {
            get
            {
                return this.GetPropertyValue(PropertyName);
            }
            set
            {
                this.SetPropertyValue(PropertyName, value);
            }
        }

        public object this[DebtClassPropertyName PropertyName]
        {
            get
            {
                return this.GetPropertyValue(PropertyName);
            }
            set
            {
                this.SetPropertyValue(PropertyName, value);
            }
        }

        /// <summary>
        /// Returns the dictionary's live key collection, not a snapshot. Adding or removing
        /// properties while enumerating it throws InvalidOperationException.
        /// </summary>
        public IEnumerable<DebtClassPropertyName> Properties
        {
            get { return this.Attributes.Keys; }
        }

        #endregion

        /// <summary>
        /// A saved class yields its ID as text, for example "42". An unsaved one yields "NEW:" plus
        /// the current tick count, so two reads usually give different strings.
        /// </summary>
        public override string GetUniqueIDString
        {
            get
            {
                string str = "";
                if (this.ID > 0)
                {
                    str = string.Format("{0}", ID);
                }
                else
                {
                    str = string.Format("NEW:{0}", DateTime.Now.Ticks);
                }
                return str;
            }
        }

        /// <summary>
        /// Builds the copy through the public setters and indexers rather than by cloning the
        /// dictionary, so only the keys listed below are carried over. A null source value takes
        /// the remove path and leaves that key absent in the copy. The ID is copied as is, so a
        /// saved source gives a copy with New false.
        /// </summary>
        public override IEditableObject Copy()
        {
            // The casts are needed because obj is typed as the interface. Every setter call below
            // marks the copy Changed before SetInitialized is called at the end.
            IEditableObject obj = new DebtClass();
            ((DebtClass)obj).DebtClassDesc = this._DebtClassDesc;
            ((DebtClass)obj).DebtClassName = this._DebtClassName;
            ((DebtClass)obj).ID = this.ID;
            ((DebtClass)obj)[DebtClassPropertyName.BaseClassification] = this[DebtClassPropertyName.BaseClassification];
            ((DebtClass)obj)[DebtClassPropertyName.BondClassification] = this[DebtClassPropertyName.BondClassification];
            ((DebtClass)obj)[DebtClassPropertyName.BondLife] = this[DebtClassPropertyName.BondLife];
            ((DebtClass)obj)[DebtClassPropertyName.BondLifeUnits] = this[DebtClassPropertyName.BondLifeUnits];
            ((DebtClass)obj)[DebtClassPropertyName.BondRedemptionTypeID] = this[DebtClassPropertyName.BondRedemptionTypeID];
            ((DebtClass)obj)[DebtClassPropertyName.Description] = this[DebtClassPropertyName.Description];
            ((DebtClass)obj)[DebtClassPropertyName.InitialInterestRate] = this[DebtClassPropertyName.InitialInterestRate];
            ((DebtClass)obj)[DebtClassPropertyName.InterestPaymentCalculationMethod] = this[DebtClassPropertyName.InterestPaymentCalculationMethod];
            ((DebtClass)obj)[DebtClassPropertyName.InterestRate] = this[DebtClassPropertyName.InterestRate];
            ((DebtClass)obj)[DebtClassPropertyName.InterestPayOption] = this[DebtClassPropertyName.InterestPayOption];
            ((DebtClass)obj)[DebtClassPropertyName.Quantity] = this[DebtClassPropertyName.Quantity];
            ((DebtClass)obj)[DebtClassPropertyName.RepayFromBalance] = this[DebtClassPropertyName.RepayFromBalance];
            ((DebtClass)obj)[DebtClassPropertyName.SinkFirstPayPeriod] = this[DebtClassPropertyName.SinkFirstPayPeriod];
            ((DebtClass)obj)[DebtClassPropertyName.SinkFreqPayPeriod] = this[DebtClassPropertyName.SinkFreqPayPeriod];
            ((DebtClass)obj)[DebtClassPropertyName.SinkingFundPercIssue] = this[DebtClassPropertyName.SinkingFundPercIssue];
            ((DebtClass)obj)[DebtClassPropertyName.SinkingFundQuantity] = this[DebtClassPropertyName.SinkingFundQuantity];
            ((DebtClass)obj)[DebtClassPropertyName.SinkingFundType] = this[DebtClassPropertyName.SinkingFundType];
            ((DebtClass)obj)[DebtClassPropertyName.StartDate] = this[DebtClassPropertyName.StartDate];
            ((DebtClass)obj)[DebtClassPropertyName.LastUpdated] = this[DebtClassPropertyName.LastUpdated];
            ((DebtClass)obj)[DebtClassPropertyName.InterestPaymentFreqTypeID] = this[DebtClassPropertyName.InterestPaymentFreqTypeID];
            ((DebtClass)obj)[DebtClassPropertyName.CustomInterestPaymentFreq] = this[DebtClassPropertyName.CustomInterestPaymentFreq];
            ((DebtClass)obj)[DebtClassPropertyName.DebtClassName] = this[DebtClassPropertyName.DebtClassName];

            ((DebtClass)obj).SetInitialized();
            return obj;
        }

        /// <summary>
        /// Same as Copy, except that the ID is forced to 0. The copy therefore reports New true,
        /// its GetUniqueIDString starts with "NEW:", and its DebtClassID key holds 0 rather than
        /// being absent.
        /// </summary>
        public override IEditableObject CopyAsNew()
        {
            IEditableObject obj = new DebtClass();
            ((DebtClass)obj).DebtClassDesc = this._DebtClassDesc;
            ((DebtClass)obj).DebtClassName = this._DebtClassName;
            ((DebtClass)obj).ID = 0;
            ((DebtClass)obj)[DebtClassPropertyName.BaseClassification] = this[DebtClassPropertyName.BaseClassification];
            ((DebtClass)obj)[DebtClassPropertyName.BondClassification] = this[DebtClassPropertyName.BondClassification];
            ((DebtClass)obj)[DebtClassPropertyName.BondLife] = this[DebtClassPropertyName.BondLife];
            ((DebtClass)obj)[DebtClassPropertyName.BondLifeUnits] = this[DebtClassPropertyName.BondLifeUnits];
            ((DebtClass)obj)[DebtClassPropertyName.BondRedemptionTypeID] = this[DebtClassPropertyName.BondRedemptionTypeID];
            ((DebtClass)obj)[DebtClassPropertyName.Description] = this[DebtClassPropertyName.Description];
            ((DebtClass)obj)[DebtClassPropertyName.InitialInterestRate] = this[DebtClassPropertyName.InitialInterestRate];
            ((DebtClass)obj)[DebtClassPropertyName.InterestPaymentCalculationMethod] = this[DebtClassPropertyName.InterestPaymentCalculationMethod];
            ((DebtClass)obj)[DebtClassPropertyName.InterestRate] = this[DebtClassPropertyName.InterestRate];
            ((DebtClass)obj)[DebtClassPropertyName.InterestPayOption] = this[DebtClassPropertyName.InterestPayOption];
            ((DebtClass)obj)[DebtClassPropertyName.Quantity] = this[DebtClassPropertyName.Quantity];
            ((DebtClass)obj)[DebtClassPropertyName.RepayFromBalance] = this[DebtClassPropertyName.RepayFromBalance];
            ((DebtClass)obj)[DebtClassPropertyName.SinkFirstPayPeriod] = this[DebtClassPropertyName.SinkFirstPayPeriod];
            ((DebtClass)obj)[DebtClassPropertyName.SinkFreqPayPeriod] = this[DebtClassPropertyName.SinkFreqPayPeriod];
            ((DebtClass)obj)[DebtClassPropertyName.SinkingFundPercIssue] = this[DebtClassPropertyName.SinkingFundPercIssue];
            ((DebtClass)obj)[DebtClassPropertyName.SinkingFundQuantity] = this[DebtClassPropertyName.SinkingFundQuantity];
            ((DebtClass)obj)[DebtClassPropertyName.SinkingFundType] = this[DebtClassPropertyName.SinkingFundType];
            ((DebtClass)obj)[DebtClassPropertyName.StartDate] = this[DebtClassPropertyName.StartDate];
            ((DebtClass)obj)[DebtClassPropertyName.LastUpdated] = this[DebtClassPropertyName.LastUpdated];
            ((DebtClass)obj)[DebtClassPropertyName.InterestPaymentFreqTypeID] = this[DebtClassPropertyName.InterestPaymentFreqTypeID];
            ((DebtClass)obj)[DebtClassPropertyName.CustomInterestPaymentFreq] = this[DebtClassPropertyName.CustomInterestPaymentFreq];
            ((DebtClass)obj)[DebtClassPropertyName.DebtClassName] = this[DebtClassPropertyName.DebtClassName];

            ((DebtClass)obj).SetInitialized();
            return obj;
        }

        /// <summary>
        /// True only when every listed property is set. Enum-typed ones must also be something
        /// other than None. The null checks come before each cast, and &amp;&amp; short-circuits,
        /// so a cast is never applied to a missing value. The list is the part of what GetClasses
        /// loads that a class must have.
        /// </summary>
        public override bool Valid
        {
            get
            {
                bool r = false;
                // DebtClassDesc and DebtClassName are checked through the fields, not through
                // Attributes, so a DebtClassName entry in the dictionary does not satisfy the last
                // test.
                if (
                    (this.GetPropertyValue(DebtClassPropertyName.LegacyBondType) != null) &&
                    (this.GetPropertyValue(DebtClassPropertyName.BondClassification) != null) &&
                    ((BondClassification)this.GetPropertyValue(DebtClassPropertyName.BondClassification) != BondClassification.None) &&
                    (this.GetPropertyValue(DebtClassPropertyName.AmortizationRedemptionType) != null) &&
                    ((RedemptionType)this.GetPropertyValue(DebtClassPropertyName.AmortizationRedemptionType) != RedemptionType.None) &&
                    (this.DebtClassDesc != null) &&
                    (this.GetPropertyValue(DebtClassPropertyName.InterestPaymentCalculationMethod) != null) &&
                    ((InterestCalculationMethod)this.GetPropertyValue(DebtClassPropertyName.InterestPaymentCalculationMethod) != InterestCalculationMethod.None) &&
                    (this.GetPropertyValue(DebtClassPropertyName.InterestPayOption) != null) &&
                    ((InterestPaymentOption)this.GetPropertyValue(DebtClassPropertyName.InterestPayOption) != InterestPaymentOption.None) &&
                    (this.GetPropertyValue(DebtClassPropertyName.InterestPaymentFrequency) != null)
                    &&
                    (this.DebtClassName != null))
                {
                    r = true;
                }

                return r;
            }
        }
    }
}
