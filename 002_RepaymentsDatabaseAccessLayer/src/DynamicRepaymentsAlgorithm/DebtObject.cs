/*
 * Holds one bond's values in a keyed store and resolves each read through a fallback chain: the
 * bond's own value, then a shared default in Globals, then its debt class, with any registered
 * adjustment applied last. Date-dependent reads pick between that chain and a roll chain, which
 * reads RollClass instead of Class once RefinanceConversionDate has passed. Payment dates are
 * built from the resolved dates and frequencies, and the rate schedule is then built over those
 * dates, so GeneratePaymentDates must run before GenerateInterestRateSchedule. Calls are accepted
 * into ModelCallSchedule or MinimumCallSchedule under date, callability, amount and denomination
 * rules. Both copy methods rebuild a bond from its own stored values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RepaymentsDatabaseAccessLayer;

namespace DynamicRepaymentsAlgorithm
{
    /// <summary>
    /// Serializable marks the type for runtime serialization, so every stored value, schedule and
    /// referenced object it holds must itself be serializable for that to work. The debugger
    /// display calls ToDisplayString, which runs the full merged lookup chain each time it is
    /// shown.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("DebtObject( {ToDisplayString()} )")]
    public class DebtObject : PluginArchitecture.EditableObject, PluginArchitecture.IDebtObject
    {
        #region Debt Properties
        /// <summary>
        /// Starts true and is set true again by AddCall and AddLimitCall whenever they accept a
        /// call. Nothing in this class sets it back to false; that happens only through the public
        /// RequiresProcessing setter.
        /// </summary>
        private bool _RequiresProcessing = true;
        /// <summary>
        /// The bond's own values, at most one per DebtPropertyName. A missing key reads as null,
        /// and both indexers read and write only this dictionary.
        /// </summary>
        private Dictionary<PluginArchitecture.DebtPropertyName, DebtProperty> Attributes = new Dictionary<PluginArchitecture.DebtPropertyName, DebtProperty>();
        /// <summary>
        /// Shared defaults keyed by the assignable name. MergedPropertyValue consults them only
        /// when the bond has no own value, and only for names that
        /// ConvertPropertyToAssignableProperty maps to something other than None.
        /// </summary>
        private Dictionary<PluginArchitecture.AssignableDebtPropertyName, DebtProperty> Globals = new Dictionary<PluginArchitecture.AssignableDebtPropertyName, DebtProperty>();
        /// <summary>
        /// Adjustments applied to a merged value after the fallback chain has picked it, whichever
        /// source supplied it. Keys come from ConvertPropertyToAdjustableProperty.
        /// </summary>
        private Dictionary<PluginArchitecture.AdjustableDebtPropertyName, DynamicRepaymentsObjectModel.PropertyAdjustment> Adjustments = new Dictionary<PluginArchitecture.AdjustableDebtPropertyName, DynamicRepaymentsObjectModel.PropertyAdjustment>();

        #region Attribute Handling
        /// <summary>
        /// The name is parsed case-insensitively, so an unknown name throws ArgumentException from
        /// Enum.Parse. Dictionary.Add also throws on a name that is already stored, unlike
        /// SetPropertyValue, which overwrites. No AddProperty overload marks the object changed.
        /// </summary>
        public void AddProperty(DebtProperty prop)
        {
            PluginArchitecture.DebtPropertyName PropName = (PluginArchitecture.DebtPropertyName)Enum.Parse(typeof(PluginArchitecture.DebtPropertyName), prop.PropertyName, true);
            Attributes.Add(PropName, prop);
        }
        /// <summary>
        /// The DebtProperty keeps the name string exactly as the caller passed it, while the
        /// dictionary key is the parsed enum. The throw rules are the same as the overload above.
        /// </summary>
        public void AddProperty(string PropertyName, object PropertyValue)
        {
            PluginArchitecture.DebtPropertyName PropName = (PluginArchitecture.DebtPropertyName)Enum.Parse(typeof(PluginArchitecture.DebtPropertyName), PropertyName, true);
            Attributes.Add(PropName, new DebtProperty(PropertyName, PropertyValue));
        }
        /// <summary>
        /// Skips parsing, and the stored name is the enum's own ToString spelling. It still throws
        /// if the name is already present.
        /// </summary>
        public void AddProperty(PluginArchitecture.DebtPropertyName PropertyName, object PropertyValue)
        {
            Attributes.Add(PropertyName, new DebtProperty(PropertyName.ToString(), PropertyValue));
        }
        /// <summary>
        /// Any parse failure is swallowed and null is returned, so an unknown name reads the same
        /// as a value that was never stored.
        /// </summary>
        public object GetPropertyValue(string PropertyName)
        {
            object result = null;
            try
            {
                PluginArchitecture.DebtPropertyName key = (PluginArchitecture.DebtPropertyName)Enum.Parse(typeof(PluginArchitecture.DebtPropertyName), PropertyName, true);
                result = GetPropertyValue(key);
            }
            catch
            {
            }
            return result;
        }
        /// <summary>
        /// Returns only the bond's own stored value, with no Globals, class fallback or adjustment.
        /// Use MergedPropertyValue for the resolved value.
        /// </summary>
        public object GetPropertyValue(PluginArchitecture.DebtPropertyName PropertyName)
        {
            object result = null;
            if (this.Attributes.ContainsKey(PropertyName)) result = Attributes[PropertyName].PropertyValue;
            return result;
        }
        /// <summary>
        /// Falls back to "String" both for an unknown name and for a name with no stored value.
        /// CompareProperty chooses its comparison from this string.
        /// </summary>
        public string GetPropertyType(string PropertyName)
        {
            string result = "String";
            try
            {
                PluginArchitecture.DebtPropertyName key = (PluginArchitecture.DebtPropertyName)Enum.Parse(typeof(PluginArchitecture.DebtPropertyName), PropertyName, true);
                result = GetPropertyType(key);
            }
            catch
            {
            }
            return result;
        }
        /// <summary>
        /// The type string comes from the stored DebtProperty, so a value that is only supplied by
        /// Globals or the class still reports "String".
        /// </summary>
        public string GetPropertyType(PluginArchitecture.DebtPropertyName PropertyName)
        {
            string result = "String";
            if (this.Attributes.ContainsKey(PropertyName))
            {
                result = Attributes[PropertyName].PropertyType;
            }
            return result;
        }
        /// <summary>
        /// An unknown name is silently ignored: no value is written and the object is not marked
        /// changed.
        /// </summary>
        public void SetPropertyValue(string PropertyName,object Value)
        {
            try
            {
                PluginArchitecture.DebtPropertyName key = (PluginArchitecture.DebtPropertyName)Enum.Parse(typeof(PluginArchitecture.DebtPropertyName), PropertyName, true);
                SetPropertyValue(key, Value);
            }
            catch
            {
            }
        }
        /// <summary>
        /// A null value removes the entry instead of storing null, so later merged reads fall
        /// through to Globals and the class. A non-null write to an existing name mutates the
        /// existing DebtProperty in place rather than replacing it.
        /// </summary>
        public void SetPropertyValue(PluginArchitecture.DebtPropertyName PropertyName, object Value)
        {
            if (Value != null)
            {
                if (!Attributes.ContainsKey(PropertyName))
                    Attributes[PropertyName] = new DebtProperty(PropertyName.ToString(), Value);
                else
                    this.Attributes[PropertyName].PropertyValue = Value;
            }
            else
            {
                Attributes.Remove(PropertyName);
            }
            // Marks the object changed on every call, including a null write for a name that was
            // never stored.
            Changed = true;
        }
        #endregion

        #region MergedValues
        /// <summary>
        /// Unlike the string getters and setters above, this overload lets the Enum.Parse exception
        /// reach the caller.
        /// </summary>
        public object MergedPropertyValue(string PropertyName)
        {
            PluginArchitecture.DebtPropertyName p = (PluginArchitecture.DebtPropertyName)Enum.Parse(typeof(PluginArchitecture.DebtPropertyName), PropertyName, true);
            return MergedPropertyValue(p);
        }
        /// <summary>
        /// Resolution order: own value, then the Globals entry, then the debt class. For example,
        /// if Name is not stored but Globals holds Name "A", the result is "A"; with no Globals
        /// entry the class's Name is used. Weight has no class mapping, so a Weight missing from
        /// both the bond and Globals resolves to null.
        /// </summary>
        public object MergedPropertyValue(PluginArchitecture.DebtPropertyName PropertyName)
        {
            object result = this[PropertyName];
            if (result == null)
            {
                // Names outside the assignable map, such as IssueAmount or Nickname, come back as
                // None and skip the Globals step entirely.
                PluginArchitecture.AssignableDebtPropertyName assign = ConvertPropertyToAssignableProperty(PropertyName);
                if ( (assign != PluginArchitecture.AssignableDebtPropertyName.None) && (Globals.ContainsKey(assign)))
                {
                    // A Globals entry whose value is null is treated like a missing entry, so the
                    // class step below still runs.
                    result = Globals[assign].PropertyValue;
                }
                if (result == null)
                {
                    PluginArchitecture.DebtClassPropertyName debtProp = ConvertPropertyToDebtClassProperty(PropertyName);
                    // Class is read through the indexer, that is, only as the bond's own value; it
                    // is never itself taken from Globals. If the stored Class is not an
                    // IDebtClass, the cast throws InvalidCastException.
                    if ((debtProp != PluginArchitecture.DebtClassPropertyName.None) && (this[PluginArchitecture.DebtPropertyName.Class] != null))
                    {
                        result = ((PluginArchitecture.IDebtClass)this[PluginArchitecture.DebtPropertyName.Class])[debtProp];
                    }
                }
            }
            // The adjustment runs on whichever source supplied the value, including a class
            // default, so a Globals value and an own value are adjusted the same way.
            PluginArchitecture.AdjustableDebtPropertyName adjustable = ConvertPropertyToAdjustableProperty(PropertyName);
            result = PerformAdjustment(adjustable, result);
            return result;
        }
        /// <summary>
        /// Returns the value unchanged when the name is not adjustable, when no adjustment is
        /// registered for it, or when the value is null, so Perform never receives null.
        /// </summary>
        private object PerformAdjustment(PluginArchitecture.AdjustableDebtPropertyName PropertyName, object value)
        {
            if ((PropertyName != PluginArchitecture.AdjustableDebtPropertyName.None) && Adjustments.ContainsKey(PropertyName) && (value != null))
            {
                value = Adjustments[PropertyName].Perform(value);
            }
            return value;
        }
        /// <summary>
        /// The parse exception propagates here as well.
        /// </summary>
        public object MergedRollPropertyValue(string PropertyName)
        {
            PluginArchitecture.DebtPropertyName p = (PluginArchitecture.DebtPropertyName)Enum.Parse(typeof(PluginArchitecture.DebtPropertyName), PropertyName, true);
            return MergedRollPropertyValue(p);
        }
        /// <summary>
        /// Like MergedPropertyValue, but when Roll resolves to true the debt class fallback reads
        /// RollClass instead of Class. Roll must resolve to a bool, or the cast throws; when it
        /// is false the original chain is used unchanged.
        /// </summary>
        public object MergedRollPropertyValue(PluginArchitecture.DebtPropertyName PropertyName)
        {
            object result = null;
            // Roll is resolved through the ordinary chain: the own value, then the Globals Roll
            // entry, then the class's Rollability.
            bool roll = (bool)MergedPropertyValue(PluginArchitecture.DebtPropertyName.Roll);
            if (roll)
            {
                // In the roll branch the bond's own value and its Globals entry still win over the
                // roll class; only the class fallback differs from MergedPropertyValue.
                result = this[PropertyName];
                if (result == null)
                {
                    PluginArchitecture.AssignableDebtPropertyName assign = ConvertPropertyToAssignableProperty(PropertyName);
                    if ((assign != PluginArchitecture.AssignableDebtPropertyName.None) && (Globals.ContainsKey(assign)))
                    {
                        result = Globals[assign].PropertyValue;
                    }
                    if (result == null)
                    {
                        PluginArchitecture.DebtClassPropertyName debtProp = ConvertPropertyToDebtClassProperty(PropertyName);
                        if ((debtProp != PluginArchitecture.DebtClassPropertyName.None) && (this[PluginArchitecture.DebtPropertyName.RollClass] != null))
                        {
                            result = ((PluginArchitecture.IDebtClass)this[PluginArchitecture.DebtPropertyName.RollClass])[debtProp];
                        }
                    }
                }
            }
            else
            {
                // Returns at once because MergedPropertyValue has already applied the adjustment;
                // falling through to the lines below would apply it a second time.
                return MergedPropertyValue(PropertyName);
            }
            PluginArchitecture.AdjustableDebtPropertyName adjustable = ConvertPropertyToAdjustableProperty(PropertyName);
            result = PerformAdjustment(adjustable, result);
            return result;
        }

        /// <summary>
        /// An unknown name throws from Enum.Parse.
        /// </summary>
        public void SetGlobalPropertyValue(string PropertyName, object value)
        {
            PluginArchitecture.DebtPropertyName p = (PluginArchitecture.DebtPropertyName)Enum.Parse(typeof(PluginArchitecture.DebtPropertyName), PropertyName, true);
            SetGlobalPropertyValue(p, value);
        }
        /// <summary>
        /// Names outside the assignable map all land under the single None key. MergedPropertyValue
        /// skips None, so values stored there are never read back by the merge.
        /// </summary>
        public void SetGlobalPropertyValue(PluginArchitecture.DebtPropertyName PropertyName, object value)
        {
            PluginArchitecture.AssignableDebtPropertyName assign = ConvertPropertyToAssignableProperty(PropertyName);
            if (Globals.ContainsKey(assign))
            {
                Globals[assign].PropertyValue = value;
            }
            else
            {
                // A new entry is named by the DebtPropertyName spelling, not by the assignable
                // name it is keyed under.
                Globals[assign] = new DebtProperty(PropertyName.ToString(), value);
            }
        }

        /// <summary>
        /// Both the property name and the modifier type are parsed case-insensitively; either
        /// unknown string throws ArgumentException.
        /// </summary>
        public void SetPropertyAdjustmentValue(string PropertyName, string type, decimal value)
        {
            PluginArchitecture.DebtPropertyName p = (PluginArchitecture.DebtPropertyName)Enum.Parse(typeof(PluginArchitecture.DebtPropertyName), PropertyName, true);
            PluginArchitecture.ModifierType mType = (PluginArchitecture.ModifierType)Enum.Parse(typeof(PluginArchitecture.ModifierType), type, true);
            SetPropertyAdjustmentValue(p, mType, value);
        }
        /// <summary>
        /// For an adjustment that already exists only the amount changes, and the ModifierType it
        /// was created with is kept, so passing a different type has no effect on it. A
        /// non-adjustable name is stored under None, which PerformAdjustment skips.
        /// </summary>
        public void SetPropertyAdjustmentValue(PluginArchitecture.DebtPropertyName PropertyName, PluginArchitecture.ModifierType type, decimal value)
        {
            PluginArchitecture.AdjustableDebtPropertyName adj = ConvertPropertyToAdjustableProperty(PropertyName);
            if ((adj != PluginArchitecture.AdjustableDebtPropertyName.None) && Adjustments.ContainsKey(adj))
            {
                Adjustments[adj].AdjustmentAmount = value;
            }
            else
            {
                Adjustments[adj] = new DynamicRepaymentsObjectModel.PropertyAdjustment(adj, type, value);
            }
        }


        #region Property Conversions
        /// <summary>
        /// Most names map one to one, but four are renamed: RepaymentsMethod to RepaymentsName,
        /// AmortizationMethod to AmortizationName, Roll to Rollability and AssignableToProject to
        /// Assignable. Any unlisted name returns None, which turns off the class fallback for it.
        /// </summary>
        private PluginArchitecture.DebtClassPropertyName ConvertPropertyToDebtClassProperty(PluginArchitecture.DebtPropertyName PropertyName)
        {
            PluginArchitecture.DebtClassPropertyName result = PluginArchitecture.DebtClassPropertyName.None;
            switch (PropertyName)
            {
                case PluginArchitecture.DebtPropertyName.Name: result = PluginArchitecture.DebtClassPropertyName.Name; break;
                case PluginArchitecture.DebtPropertyName.Nickname: result = PluginArchitecture.DebtClassPropertyName.Nickname; break;
                case PluginArchitecture.DebtPropertyName.Active: result = PluginArchitecture.DebtClassPropertyName.Active; break;
                case PluginArchitecture.DebtPropertyName.RepaymentsMethod: result = PluginArchitecture.DebtClassPropertyName.RepaymentsName; break;
                case PluginArchitecture.DebtPropertyName.AmortizationMethod: result = PluginArchitecture.DebtClassPropertyName.AmortizationName; break;
                case PluginArchitecture.DebtPropertyName.BondClassification: result = PluginArchitecture.DebtClassPropertyName.BondClassification; break;
                case PluginArchitecture.DebtPropertyName.InterestPaymentCalculationMethod: result = PluginArchitecture.DebtClassPropertyName.InterestPaymentCalculationMethod; break;
                case PluginArchitecture.DebtPropertyName.Treasury: result = PluginArchitecture.DebtClassPropertyName.Treasury; break;
                case PluginArchitecture.DebtPropertyName.InterestPaymentFrequency: result = PluginArchitecture.DebtClassPropertyName.InterestPaymentFrequency; break;
                case PluginArchitecture.DebtPropertyName.InterestRateForwardTable: result = PluginArchitecture.DebtClassPropertyName.InterestRateForwardTable; break;
                case PluginArchitecture.DebtPropertyName.RollForwardTable: result = PluginArchitecture.DebtClassPropertyName.RollForwardTable; break;
                case PluginArchitecture.DebtPropertyName.CallMethodName: result = PluginArchitecture.DebtClassPropertyName.CallMethodName; break;
                case PluginArchitecture.DebtPropertyName.RoundingFactor: result = PluginArchitecture.DebtClassPropertyName.RoundingFactor; break;
                case PluginArchitecture.DebtPropertyName.CallTreasury: result = PluginArchitecture.DebtClassPropertyName.CallTreasury; break;
                case PluginArchitecture.DebtPropertyName.PartialCallAllowed: result = PluginArchitecture.DebtClassPropertyName.PartialCallAllowed; break;
                case PluginArchitecture.DebtPropertyName.RecordCallDate: result = PluginArchitecture.DebtClassPropertyName.RecordCallDate; break;
                case PluginArchitecture.DebtPropertyName.ForwardRateTerm: result = PluginArchitecture.DebtClassPropertyName.ForwardRateTerm; break;
                case PluginArchitecture.DebtPropertyName.Roll: result = PluginArchitecture.DebtClassPropertyName.Rollability; break;
                case PluginArchitecture.DebtPropertyName.RollClass: result = PluginArchitecture.DebtClassPropertyName.RollClass; break;
                case PluginArchitecture.DebtPropertyName.AssignableToProject: result = PluginArchitecture.DebtClassPropertyName.Assignable; break;
            }
            return result;
        }

        /// <summary>
        /// Every mapped pair shares the same member name, which Copy relies on when it re-parses
        /// the Globals keys as DebtPropertyName. Names such as Nickname, IssueAmount or RollClass
        /// map to None.
        /// </summary>
        private PluginArchitecture.AssignableDebtPropertyName ConvertPropertyToAssignableProperty(PluginArchitecture.DebtPropertyName PropertyName)
        {
            PluginArchitecture.AssignableDebtPropertyName result = PluginArchitecture.AssignableDebtPropertyName.None;
            switch (PropertyName)
            {
                case PluginArchitecture.DebtPropertyName.Name: result = PluginArchitecture.AssignableDebtPropertyName.Name; break;
                case PluginArchitecture.DebtPropertyName.Active: result = PluginArchitecture.AssignableDebtPropertyName.Active; break;
                case PluginArchitecture.DebtPropertyName.Weight: result = PluginArchitecture.AssignableDebtPropertyName.Weight; break;
                case PluginArchitecture.DebtPropertyName.RepaymentsMethod: result = PluginArchitecture.AssignableDebtPropertyName.RepaymentsMethod; break;
                case PluginArchitecture.DebtPropertyName.AmortizationMethod: result = PluginArchitecture.AssignableDebtPropertyName.AmortizationMethod; break;
                case PluginArchitecture.DebtPropertyName.BondClassification: result = PluginArchitecture.AssignableDebtPropertyName.BondClassification; break;
                case PluginArchitecture.DebtPropertyName.StartingBalance: result = PluginArchitecture.AssignableDebtPropertyName.StartingBalance; break;
                case PluginArchitecture.DebtPropertyName.InterestPaymentCalculationMethod: result = PluginArchitecture.AssignableDebtPropertyName.InterestPaymentCalculationMethod; break;
                case PluginArchitecture.DebtPropertyName.InterestPaymentFrequency: result = PluginArchitecture.AssignableDebtPropertyName.InterestPaymentFrequency; break;
                case PluginArchitecture.DebtPropertyName.Treasury: result = PluginArchitecture.AssignableDebtPropertyName.Treasury; break;
                case PluginArchitecture.DebtPropertyName.InterestRate: result = PluginArchitecture.AssignableDebtPropertyName.InterestRate; break;
                case PluginArchitecture.DebtPropertyName.MaturityDate: result = PluginArchitecture.AssignableDebtPropertyName.MaturityDate; break;
                case PluginArchitecture.DebtPropertyName.DatedDate: result = PluginArchitecture.AssignableDebtPropertyName.DatedDate; break;
                case PluginArchitecture.DebtPropertyName.FirstCouponDate: result = PluginArchitecture.AssignableDebtPropertyName.FirstCouponDate; break;
                case PluginArchitecture.DebtPropertyName.StepCallDate: result = PluginArchitecture.AssignableDebtPropertyName.StepCallDate; break;
                case PluginArchitecture.DebtPropertyName.CallMaturityDate: result = PluginArchitecture.AssignableDebtPropertyName.CallMaturityDate; break;
                case PluginArchitecture.DebtPropertyName.TreasuryMaturity: result = PluginArchitecture.AssignableDebtPropertyName.TreasuryMaturity; break;
                case PluginArchitecture.DebtPropertyName.CallMethodName: result = PluginArchitecture.AssignableDebtPropertyName.CallMethodName; break;
                case PluginArchitecture.DebtPropertyName.MinimumYTM: result = PluginArchitecture.AssignableDebtPropertyName.MinimumYTM; break;
                case PluginArchitecture.DebtPropertyName.RoundingFactor: result = PluginArchitecture.AssignableDebtPropertyName.RoundingFactor; break;
                case PluginArchitecture.DebtPropertyName.CallTreasury: result = PluginArchitecture.AssignableDebtPropertyName.CallTreasury; break;
                case PluginArchitecture.DebtPropertyName.PartialCallAllowed: result = PluginArchitecture.AssignableDebtPropertyName.PartialCallAllowed; break;
                case PluginArchitecture.DebtPropertyName.RecordCallDate: result = PluginArchitecture.AssignableDebtPropertyName.RecordCallDate; break;
                case PluginArchitecture.DebtPropertyName.ForwardRateTerm: result = PluginArchitecture.AssignableDebtPropertyName.ForwardRateTerm; break;
                case PluginArchitecture.DebtPropertyName.Roll: result = PluginArchitecture.AssignableDebtPropertyName.Roll; break;
            }
            return result;
        }

        /// <summary>
        /// Covers amounts, dates and rates. Names left out, such as Name or Roll, return None and
        /// are never adjusted.
        /// </summary>
        private PluginArchitecture.AdjustableDebtPropertyName ConvertPropertyToAdjustableProperty(PluginArchitecture.DebtPropertyName PropertyName)
        {
            PluginArchitecture.AdjustableDebtPropertyName result = PluginArchitecture.AdjustableDebtPropertyName.None;
            switch (PropertyName)
            {
                case PluginArchitecture.DebtPropertyName.Weight: result = PluginArchitecture.AdjustableDebtPropertyName.Weight; break;
                case PluginArchitecture.DebtPropertyName.IssueAmount: result = PluginArchitecture.AdjustableDebtPropertyName.IssueAmount; break;
                case PluginArchitecture.DebtPropertyName.StartingBalance: result = PluginArchitecture.AdjustableDebtPropertyName.StartingBalance; break;
                case PluginArchitecture.DebtPropertyName.MaturityDate: result = PluginArchitecture.AdjustableDebtPropertyName.MaturityDate; break;
                case PluginArchitecture.DebtPropertyName.DatedDate: result = PluginArchitecture.AdjustableDebtPropertyName.DatedDate; break;
                case PluginArchitecture.DebtPropertyName.FirstCouponDate: result = PluginArchitecture.AdjustableDebtPropertyName.FirstCouponDate; break;
                case PluginArchitecture.DebtPropertyName.StepCallDate: result = PluginArchitecture.AdjustableDebtPropertyName.StepCallDate; break;
                case PluginArchitecture.DebtPropertyName.OriginalParamount: result = PluginArchitecture.AdjustableDebtPropertyName.OriginalParamount; break;
                case PluginArchitecture.DebtPropertyName.InterestPaymentFrequency: result = PluginArchitecture.AdjustableDebtPropertyName.InterestPaymentFrequency; break;
                case PluginArchitecture.DebtPropertyName.InterestRate: result = PluginArchitecture.AdjustableDebtPropertyName.InterestRate; break;
                case PluginArchitecture.DebtPropertyName.IssueDate: result = PluginArchitecture.AdjustableDebtPropertyName.IssueDate; break;
                case PluginArchitecture.DebtPropertyName.CallMaturityDate: result = PluginArchitecture.AdjustableDebtPropertyName.CallMaturityDate; break;
                case PluginArchitecture.DebtPropertyName.TreasuryMaturity: result = PluginArchitecture.AdjustableDebtPropertyName.TreasuryMaturity; break;
                case PluginArchitecture.DebtPropertyName.RollActiveDate: result = PluginArchitecture.AdjustableDebtPropertyName.RollActiveDate; break;
                case PluginArchitecture.DebtPropertyName.MinimumYTM: result = PluginArchitecture.AdjustableDebtPropertyName.MinimumYTM; break;
                case PluginArchitecture.DebtPropertyName.RoundingFactor: result = PluginArchitecture.AdjustableDebtPropertyName.RoundingFactor; break;
                case PluginArchitecture.DebtPropertyName.CallTreasury: result = PluginArchitecture.AdjustableDebtPropertyName.CallTreasury; break;
                case PluginArchitecture.DebtPropertyName.RecordCallDate: result = PluginArchitecture.AdjustableDebtPropertyName.RecordCallDate; break;
            }
            return result;
        }
        #endregion
        #endregion

        #region ProjectedProperties - time dependent values
        /// <summary>
        /// An unknown name throws from Enum.Parse.
        /// </summary>
        public object PropertyValue(string PropertyName, DateTime ReferenceDate)
        {
            PluginArchitecture.DebtPropertyName p = (PluginArchitecture.DebtPropertyName)Enum.Parse(typeof(PluginArchitecture.DebtPropertyName), PropertyName, true);
            return PropertyValue(p, ReferenceDate);
        }
        /// <summary>
        /// Resolves a value as it applies on ReferenceDate. After RefinanceConversionDate up to and including
        /// MaturityDate the roll chain is used; from IssueDate up to and including RefinanceConversionDate the
        /// original chain is used; outside both windows the result is null. For example, with issue
        /// 1 Jan 2010, roll 1 Jan 2020 and maturity 1 Jan 2030, a reference date of 1 Jan 2020
        /// still reads the original value and 2 Jan 2020 reads the roll value. IssueDate, RefinanceConversionDate
        /// and MaturityDate must all resolve to dates, or the casts below throw.
        /// </summary>
        public object PropertyValue(PluginArchitecture.DebtPropertyName PropertyName, DateTime ReferenceDate)
        {
            #region Setup Date Variables
            object result = null;
            DateTime IssueDate = (DateTime)MergedPropertyValue(PluginArchitecture.DebtPropertyName.IssueDate);
            DateTime RefinancingDate = (DateTime)MergedPropertyValue(PluginArchitecture.DebtPropertyName.RefinanceConversionDate);
            DateTime MaturityDate = (DateTime)MergedPropertyValue(PluginArchitecture.DebtPropertyName.MaturityDate);
            #endregion

            // The roll window is tested first. A reference date before IssueDate or after
            // MaturityDate matches neither test and gives null, so callers that cast the result to
            // a value type, as AddCall does, fail for such dates.
            if ((RefinancingDate < ReferenceDate) && (ReferenceDate <= MaturityDate))
            {
                result = MergedRollPropertyValue(PropertyName);
            }
            else if ((IssueDate <= ReferenceDate) && (ReferenceDate <= RefinancingDate))
            {
                result = MergedPropertyValue(PropertyName);
            }

            return result;
        }

        #endregion


        /// <summary>
        /// Routes through the string overloads, so an unknown name reads as null and a write to it
        /// is ignored.
        /// </summary>
        public object this[string PropertyName]
        {
            get { return GetPropertyValue(PropertyName); }
            set { SetPropertyValue(PropertyName,value); }
        }

        /// <summary>
        /// Reads and writes only the bond's own store; assigning null removes the stored value.
        /// </summary>
        public object this[PluginArchitecture.DebtPropertyName PropertyName]
        {
            get { return GetPropertyValue(PropertyName); }
            set { SetPropertyValue(PropertyName, value); }
        }

        /// <summary>
        /// Returns the live key collection of the own store, so it lists only stored names, and
        /// setting or removing a value while enumerating it throws InvalidOperationException.
        /// </summary>
        public IEnumerable<PluginArchitecture.DebtPropertyName> Properties
        {
            get { return Attributes.Keys; }
        }

        /// <summary>
        /// Compares merged values, with adjustments applied, of this bond against obj. It returns 0
        /// when either value is null or when the type string is none of the four handled ones.
        /// </summary>
        public int CompareProperty(PluginArchitecture.DebtPropertyName PropertyName, PluginArchitecture.IDebtObject obj)
        {
            int result = 0;

            object otherValue = obj.MergedPropertyValue(PropertyName);
            object thisValue = MergedPropertyValue(PropertyName);

            // The type is taken from obj's own stored entry. If obj has no own entry the type
            // reads as "String", and both merged values are then cast to string.
            string pType = obj.GetPropertyType(PropertyName);

            if (!((otherValue == null) || (thisValue == null)))
            {
                // string.CompareTo is culture-sensitive, so the order can depend on the current
                // culture.
                if (pType == "String")
                    result = ((string)thisValue).CompareTo((string)otherValue);
                else if ((pType == "Decimal") || (pType == "Int32"))
                {
                    // Converting both sides lets Int32 and Decimal values compare with each other;
                    // for example, a Weight of 2 against 3.5 gives -1.
                    decimal otherVal = Convert.ToDecimal(otherValue);
                    decimal thisVal = Convert.ToDecimal(thisValue);
                    result = thisVal.CompareTo(otherVal);
                }
                else if (pType == "DateTime")
                {
                    DateTime otherVal = (DateTime)otherValue;
                    DateTime thisVal = (DateTime)thisValue;
                    result = thisVal.CompareTo(otherVal);
                }
                else if (pType == "Boolean")
                {
                    bool otherVal = (bool)otherValue;
                    bool thisVal = (bool)thisValue;
                    result = thisVal.CompareTo(otherVal);
                }
            }
            return result;
        }
        #endregion

        #region UpdateOperations
        
        #region ModelCallManipulation
        /// <summary>
        /// Keeps only calls dated on or before FiscalYearDate. The old dictionary is cleared before
        /// the filtered copy replaces it, so any other holder of the old reference sees it empty.
        /// </summary>
        public void ClearModelCallsAfter(DateTime FiscalYearDate)
        {
            Dictionary<DateTime, decimal> temp = new Dictionary<DateTime, decimal>();
            foreach (DateTime key in ModelCallSchedule.Keys)
            {
                if (key <= FiscalYearDate)
                {
                    temp[key] = ModelCallSchedule[key];
                }
            }
            ModelCallSchedule.Clear();
            ModelCallSchedule = temp;
        }

        #endregion


        #region PaymentDates
        /// <summary>
        /// Builds the payment dates from FirstCouponDate to MaturityDate, stepping by
        /// InterestPaymentFrequency months. The step is 6 when the frequency is missing or not positive.
        /// The dates come out in ascending order, which GenerateInterestRateSchedule relies on.
        /// </summary>
        public void GeneratePaymentDates()
        {
            // Becomes true when maturity falls on the last day of its month, which makes every
            // generated date pass through AdjustDate.
            bool adjust = false;
            // Regenerating dates also empties PaymentSchedule, so any payment amounts computed
            // earlier are lost.
            _PaymentSchedule.Clear();
            _PaymentDates.Clear();
            // FirstCouponDate, RefinanceConversionDate and MaturityDate must all resolve to
            // DateTime; a null unboxes with a NullReferenceException.
            DateTime start = (DateTime)MergedPropertyValue(PluginArchitecture.DebtPropertyName.FirstCouponDate);
            DateTime refinDate = (DateTime)MergedPropertyValue(PluginArchitecture.DebtPropertyName.RefinanceConversionDate);
            DateTime end = (DateTime)MergedPropertyValue(PluginArchitecture.DebtPropertyName.MaturityDate);
            if (end.Day == DateTime.DaysInMonth(end.Year,end.Month))
            {
                adjust = true;
            }
            int paymentIntervalMonths = 6;
            // The frequency must resolve to a boxed int; a decimal or other numeric type makes the
            // (int) cast throw InvalidCastException.
            if ((MergedPropertyValue(PluginArchitecture.DebtPropertyName.InterestPaymentFrequency) != null) && (0 < (int)MergedPropertyValue(PluginArchitecture.DebtPropertyName.InterestPaymentFrequency)) )
            {
                paymentIntervalMonths = (int)MergedPropertyValue(PluginArchitecture.DebtPropertyName.InterestPaymentFrequency);
            }
            bool rolled = false;
            // Example: first coupon 15 Jan 2010, RefinanceConversionDate 1 Jul 2011, maturity 31
            // Dec 2012, frequency 6 and roll frequency 12. The dates are 15 Jan 2010, 15 Jul 2010
            // and 15 Jan 2011. Then 15 Jul 2011 is replaced by 1 Jul 2011, followed by 1 Jul 2012,
            // and finally maturity is appended. Maturity is on a month end, so each date also
            // passes through AdjustDate, which changes none of these.
            while (start <= end)
            {
                // The switch to the roll schedule happens once. The first date on or after
                // RefinanceConversionDate is replaced by RefinanceConversionDate itself, and from then on the step is the roll
                // frequency, with the same default of 6. When RefinanceConversionDate equals maturity there is no
                // switch.
                if (!rolled && (start >= refinDate ) && (refinDate != end))
                {
                    start = refinDate;
                    paymentIntervalMonths = 6;
                    if ((MergedRollPropertyValue(PluginArchitecture.DebtPropertyName.InterestPaymentFrequency) != null) && (0 < (int)MergedRollPropertyValue(PluginArchitecture.DebtPropertyName.InterestPaymentFrequency)) )
                    {
                        paymentIntervalMonths = (int)MergedRollPropertyValue(PluginArchitecture.DebtPropertyName.InterestPaymentFrequency);
                    }
                    rolled = true;
                }
                if (adjust)
                {
                    // Snapping happens after the roll substitution, so RefinanceConversionDate
                    // itself can be moved to its month end when it falls one day short of it.
                    start = AdjustDate(start);
                }
                _PaymentDates.Add(start);
                // AddMonths clamps to the end of shorter months. For example, 31 Dec plus 6 months
                // gives 30 Jun, and that date, together with AdjustDate, sets the day for the
                // following steps.
                start = start.AddMonths(paymentIntervalMonths);
            }
            // Maturity is added when the stepping did not land on it exactly, so the schedule
            // always ends at MaturityDate.
            if (!_PaymentDates.Contains(end))
            {
                _PaymentDates.Add(end);
            }
        }
        /// <summary>
        /// Builds a rate for each payment date. Once a date reaches RefinanceConversionDate, the roll interest
        /// method is used for that date and every later one, because the dates are walked in
        /// ascending order. With no payment dates the schedule stays empty.
        /// </summary>
        public void GenerateInterestRateSchedule(DateTime FiscalYearModel)
        {
            // The keys of the new schedule are exactly the current payment dates, so stale or
            // empty PaymentDates give a stale or empty schedule.
            _RateSchedule.Clear();
            DateTime rollDate = (DateTime)MergedPropertyValue(PluginArchitecture.DebtPropertyName.RefinanceConversionDate);
            // Both methods unbox from merged values, so a null method throws
            // NullReferenceException here, before any rate is built.
            PluginArchitecture.InterestCalculationMethod currentMethod = (PluginArchitecture.InterestCalculationMethod)MergedPropertyValue(PluginArchitecture.DebtPropertyName.InterestPaymentCalculationMethod);
            // When Roll resolves to false this is the same as the original method, so the switch
            // below changes nothing.
            PluginArchitecture.InterestCalculationMethod roll = (PluginArchitecture.InterestCalculationMethod)MergedRollPropertyValue(PluginArchitecture.DebtPropertyName.InterestPaymentCalculationMethod);
            //generate rate schedule
            if (_PaymentDates.Count > 0)
            {
                foreach (DateTime PDate in _PaymentDates)
                {
                    if (PDate >= rollDate)
                    {
                        currentMethod = roll;
                    }
                    // GetNewRate turns any failure into 0, so a failed lookup shows up as a zero
                    // rate for that date instead of an exception.
                    _RateSchedule[PDate] = GetNewRate(currentMethod, PDate, rollDate, FiscalYearModel);
                }
            }
        }
        /// <summary>
        /// Any InterestCalculationMethod other than Fixed or Variable leaves the result at 0.
        /// </summary>
        private decimal GetNewRate(PluginArchitecture.InterestCalculationMethod icm, DateTime PDate, DateTime RefinanceDate, DateTime FiscalYearModel)
        {
            decimal result = 0.0M;
            try
            {
                switch (icm)
                {
                    case PluginArchitecture.InterestCalculationMethod.Fixed:
                        // A stored InterestRate of 0 still counts as present, so it is returned as
                        // is and no lookup is made.
                        if (PDate < RefinanceDate)
                        {
                            if (MergedPropertyValue(PluginArchitecture.DebtPropertyName.InterestRate) != null)
                            {
                                result = (decimal)MergedPropertyValue(PluginArchitecture.DebtPropertyName.InterestRate);
                            }
                            else
                            {
                                DateTime orig = (DateTime)MergedPropertyValue(PluginArchitecture.DebtPropertyName.IssueDate);
                                DateTime termEndDate = (DateTime)MergedPropertyValue(PluginArchitecture.DebtPropertyName.RollActiveDate);
                                string termtype = (string)MergedPropertyValue(PluginArchitecture.DebtPropertyName.ForwardRateTerm);
                                int issueYear = Utils.MapDateTimeToModelYear(orig, FiscalYearModel);
                                int termEndYear = Utils.MapDateTimeToModelYear(termEndDate, FiscalYearModel);
                                // Example: issue model year 2010 and RollActiveDate model year
                                // 2030 give a term of 20. A ForwardRateTerm of "10" overrides it
                                // with 10, while "Term" in any case or with surrounding spaces
                                // keeps 20. A string that does not parse sets the term to 0,
                                // because TryParse writes 0 on failure.
                                int term = termEndYear - issueYear;
                                if (termtype.ToLower().Trim() != "term") int.TryParse(termtype, out term);
                                result = LookupRate(issueYear, term);
                                // Caches the looked-up rate as the bond's own InterestRate, which
                                // marks the object changed. Later payment dates then take the
                                // stored branch above, and the cached rate is carried over by
                                // Copy.
                                this[PluginArchitecture.DebtPropertyName.InterestRate] = result;
                            }
                        }
                        else
                        {
                            // After the roll the same pattern applies to RollRate: a
                            // looked-up rate is cached in that property, and the term runs from
                            // RefinanceConversionDate to MaturityDate.
                            if (MergedPropertyValue(PluginArchitecture.DebtPropertyName.RollRate) != null)
                            {
                                // Must be a boxed decimal; any other type throws inside the try,
                                // and the rate becomes 0.
                                result = (decimal)MergedPropertyValue(PluginArchitecture.DebtPropertyName.RollRate);
                            }
                            else
                            {
                                DateTime rdate = (DateTime)MergedPropertyValue(PluginArchitecture.DebtPropertyName.RefinanceConversionDate);
                                DateTime termEndDate = (DateTime)MergedPropertyValue(PluginArchitecture.DebtPropertyName.MaturityDate);
                                string termtype = (string)MergedPropertyValue(PluginArchitecture.DebtPropertyName.ForwardRateTerm);
                                int conversionYear = Utils.MapDateTimeToModelYear(rdate, FiscalYearModel);
                                int termEndYear = Utils.MapDateTimeToModelYear(termEndDate, FiscalYearModel);
                                int term = termEndYear - conversionYear;
                                if (termtype.ToLower().Trim() != "term") int.TryParse(termtype, out term);
                                result = LookupRate(conversionYear, term);
                                this[PluginArchitecture.DebtPropertyName.RollRate] = result;
                            }
                        }
                        break;
                    case PluginArchitecture.InterestCalculationMethod.Variable:
                        // get rate from interest date if needed.
                        if (MergedPropertyValue(PluginArchitecture.DebtPropertyName.RollInterestDataTable) != null)
                        {
                            // Rates are keyed by effective date and walked in ascending order.
                            // Example: 3% from 1 Jan 2012 and 4% from 1 Jan 2014. A payment on 1
                            // Jul 2013 gets 3%, and a payment on 1 Jul 2011 meets a later key
                            // first and gets the starting InterestRate. An empty table leaves the
                            // result at 0, not at InterestRate.
                            Dictionary<DateTime, PluginArchitecture.IVariableRateInfo> table = (Dictionary<DateTime, PluginArchitecture.IVariableRateInfo>)MergedPropertyValue(PluginArchitecture.DebtPropertyName.RollInterestDataTable);
                            List<DateTime> sorted = new List<DateTime>();
                            sorted.AddRange(table.Keys);
                            sorted.Sort();
                            // InterestRate must resolve to a decimal even when the table covers
                            // every date; a null here throws, and the whole rate becomes 0.
                            decimal newrate = (decimal)MergedPropertyValue(PluginArchitecture.DebtPropertyName.InterestRate);
                            foreach (DateTime d in sorted)
                            {
                                if (d > PDate)
                                {
                                    result = newrate;
                                    break;
                                }
                                else
                                {
                                    PluginArchitecture.IVariableRateInfo val = table[d];
                                    newrate = val.InterestRate;
                                    result = newrate;
                                }
                            }
                        }
                        else
                        {
                            // With no rate table, the rate comes from the forward tables. Before
                            // RefinanceDate the year is the issue model year and the term runs to
                            // RollActiveDate; on or after it the year and term are taken from
                            // RefinanceConversionDate to MaturityDate. The ForwardRateTerm override applies only
                            // before the roll.
                            DateTime issueDate = (DateTime)MergedPropertyValue(PluginArchitecture.DebtPropertyName.IssueDate);
                            DateTime rollActiveDate = (DateTime)MergedPropertyValue(PluginArchitecture.DebtPropertyName.RollActiveDate);
                            int issueYear = Utils.MapDateTimeToModelYear(issueDate, FiscalYearModel);
                            int rollActiveYear = Utils.MapDateTimeToModelYear(rollActiveDate, FiscalYearModel);
                            // Example: issue model year 2012 and RollActiveDate model year 2022
                            // give a term of 10 with rate year 2012, unless ForwardRateTerm
                            // overrides the term.
                            int term = rollActiveYear - issueYear;
                            int RateYear = issueYear;
                            string termtype = (string)MergedPropertyValue(PluginArchitecture.DebtPropertyName.ForwardRateTerm);
                            if (termtype.ToLower().Trim() != "term") int.TryParse(termtype, out term);
                            //till we hit refinancing date, use original roll methods
                            if (PDate >= RefinanceDate)
                            {
                                DateTime conversionDate = (DateTime)MergedPropertyValue(PluginArchitecture.DebtPropertyName.RefinanceConversionDate);
                                DateTime maturityDate = (DateTime)MergedPropertyValue(PluginArchitecture.DebtPropertyName.MaturityDate);
                                int conversionYear = Utils.MapDateTimeToModelYear(conversionDate, FiscalYearModel);
                                int maturityYear = Utils.MapDateTimeToModelYear(maturityDate, FiscalYearModel);
                                // Example: conversion model year 2022 and maturity model year 2032
                                // give a term of 10 with rate year 2022, and this replaces any
                                // earlier override.
                                term = maturityYear - conversionYear;
                                RateYear = conversionYear;
                            }
                            result = LookupRate(RateYear, term);
                        }
                        break;
                }
            }
            catch (Exception) { }
            return result;
        }
        /// <summary>
        /// Returns the sum of the linearly interpolated rates from InterestRateForwardTable and
        /// RollForwardTable for the given year and term. A missing table adds 0; if a lookup
        /// throws, whatever was summed before it is returned.
        /// </summary>
        private decimal LookupRate(int RateYear, decimal ForwardNumber)
        {
            ForwardTable forwards = null;
            ForwardTable rollforwards = null;
            decimal rateA = 0.0M;
            decimal rateB = 0.0M;
            try
            {
                if (MergedPropertyValue(PluginArchitecture.DebtPropertyName.InterestRateForwardTable) != null)
                    forwards = (ForwardTable)MergedPropertyValue(PluginArchitecture.DebtPropertyName.InterestRateForwardTable);
                if (MergedPropertyValue(PluginArchitecture.DebtPropertyName.RollForwardTable) != null)
                    rollforwards = (ForwardTable)MergedPropertyValue(PluginArchitecture.DebtPropertyName.RollForwardTable);
                // The base table is read first, so if the roll table throws, rateA is already kept
                // in the returned sum.
                if (forwards != null)
                    rateA = forwards.GetRate(RateYear, 1, ForwardNumber, PluginArchitecture.RateSelectionMethod.Interpolate);
                if (rollforwards != null)
                    rateB = rollforwards.GetRate(RateYear, 1, ForwardNumber, PluginArchitecture.RateSelectionMethod.Interpolate);
            }
            catch (Exception) { }
            return (rateA+rateB);
        }

        /// <summary>
        /// Moves a date that is exactly one day short of its month end to the month end. Example:
        /// 30 Dec becomes 31 Dec, while 30 Jun stays because June ends on the 30th. In a leap year
        /// 28 Feb becomes 29 Feb, but 27 Feb and earlier days are not touched.
        /// </summary>
        private DateTime AdjustDate(DateTime InterestDate)
        {
            int day = InterestDate.Day;
            int monthDays = DateTime.DaysInMonth(InterestDate.Year, InterestDate.Month);
            if (day == monthDays - 1)
            {
                day = monthDays;
            }
            return new DateTime(InterestDate.Year, InterestDate.Month, day);
        }
        #endregion
        #region PublicProperties
        /// <summary>
        /// Each schedule field starts empty, and the public setters below replace the reference
        /// without copying, so callers that assign a dictionary share it with this bond.
        /// </summary>
        private List<PluginArchitecture.IExpenseObject> _ExpenseList = new List<PluginArchitecture.IExpenseObject>();
        private List<DateTime> _PaymentDates = new List<DateTime>();
        private Dictionary<DateTime, decimal> _PaymentSchedule = new Dictionary<DateTime, decimal>();
        private Dictionary<DateTime, decimal> _ExpenseSchedule = new Dictionary<DateTime, decimal>();
        private Dictionary<DateTime, decimal> _RateSchedule = new Dictionary<DateTime, decimal>();

        /// <summary>
        /// Getter only, but the list itself can be changed in place. Copy gives the new bond its
        /// own copy of each expense.
        /// </summary>
        public List<PluginArchitecture.IExpenseObject> RelatedExpenses
        {
            get { return _ExpenseList; }
        }

        /// <summary>
        /// Cleared by GeneratePaymentDates and never filled here.
        /// </summary>
        public Dictionary<DateTime, decimal> PaymentSchedule
        {
            get { return _PaymentSchedule; }
            set { _PaymentSchedule = value; }
        }

        public Dictionary<DateTime, decimal> ExpenseSchedule
        {
            get { return _ExpenseSchedule; }
            set { _ExpenseSchedule = value; }
        }
        /// <summary>
        /// Filled by GeneratePaymentDates and read by GenerateInterestRateSchedule.
        /// </summary>
        public List<DateTime> PaymentDates
        {
            get { return _PaymentDates; }
            set { this._PaymentDates = value; }
        }
        public bool RequiresProcessing
        {
            get { return _RequiresProcessing; }
            set { _RequiresProcessing = value; }
        }
        /// <summary>
        /// Keys are payment dates; GetInterestRate reads between them by taking the most recent
        /// earlier key.
        /// </summary>
        public Dictionary<DateTime, decimal> RateSchedule
        {
            get
            {
                return _RateSchedule;
            }
            set { _RateSchedule = value; }
        }
        #endregion
        #endregion

        #region CallDataMethods
        /// <summary>
        /// Accepts an early call into ModelCallSchedule only if all of these hold. The call date is
        /// after the last user defined call and before the first minimum call. It lies between the
        /// issue date and the maturity date as they apply on that day. The bond is callable, and
        /// the amount is positive. A partial call is accepted only when partial calls are allowed.
        /// RemainingPrincipalSchedule must hold an entry for CallDate, or the lookup throws.
        /// </summary>
        public bool AddCall(DateTime CallDate, decimal Amount)
        {
            bool success = false;
            // Each value is read as it applies on CallDate, so after RefinanceConversionDate the
            // roll values are used. A CallDate outside both windows of PropertyValue gives null,
            // and these casts throw before any rule is checked.
            DateTime issueDate = (DateTime)PropertyValue(PluginArchitecture.DebtPropertyName.IssueDate, CallDate);
            DateTime maturityDate = (DateTime)PropertyValue(PluginArchitecture.DebtPropertyName.MaturityDate, CallDate);
            decimal denomination = (decimal)PropertyValue(PluginArchitecture.DebtPropertyName.Denomination, CallDate);
            bool partial = (bool)PropertyValue(PluginArchitecture.DebtPropertyName.PartialCallAllowed, CallDate);
            bool isCallable = (bool)PropertyValue(PluginArchitecture.DebtPropertyName.Callability, CallDate);
            // LastUserDefinedCallDate starts at DateTime.MinValue, and FirstMinimumCallDate starts
            // at DateTime.MaxValue until AddLimitCall lowers it, so at first these two bounds
            // admit any date.
            if (     (CallDate > LastUserDefinedCallDate)
                &&   (CallDate < FirstMinimumCallDate)
                &&   (issueDate <= CallDate)
                &&   (CallDate <= maturityDate)
                &&   (isCallable)
                &&   (Amount > 0)
                &&  ( ((Amount < RemainingPrincipalSchedule[CallDate]) && (partial)) || (Amount >= RemainingPrincipalSchedule[CallDate]) ) )
            {
                // The amount is clamped only after the partial rule passes, so an over-large
                // amount is treated as a full call of what remains.
                Amount = Math.Min(Amount, RemainingPrincipalSchedule[CallDate]);
                // Either the clamped amount covers at least one denomination, or the remaining
                // principal is below one denomination and the call takes all of it.
                if (  (   ((Amount >= denomination) && (denomination <= RemainingPrincipalSchedule[CallDate]))
                      ||  ((RemainingPrincipalSchedule[CallDate] < denomination) && (Amount == RemainingPrincipalSchedule[CallDate])) )
                    &&  (GetCallOscillationCount(CallDate,Amount) < 3) )
                {
                    // Repeated accepted calls on the same date add up instead of replacing each
                    // other.
                    if (ModelCallSchedule.ContainsKey(CallDate))
                        ModelCallSchedule[CallDate] += Amount;
                    else
                        ModelCallSchedule[CallDate] = Amount;
                    success = true;
                    _RequiresProcessing = true;
                    //track oscillation counts
                    AddCallOscillationCount(CallDate, Amount);
                }
            }
            return success;
        }
        /// <summary>
        /// Uses the same checks as AddCall, but with no upper bound from FirstMinimumCallDate and
        /// no oscillation limit. Each accepted call can lower FirstMinimumCallDate, and AddCall
        /// then only accepts model calls strictly before the earliest minimum call.
        /// </summary>
        public bool AddLimitCall(DateTime CallDate, decimal Amount)
        {
            bool success = false;
            DateTime issueDate = (DateTime)PropertyValue(PluginArchitecture.DebtPropertyName.IssueDate, CallDate);
            DateTime maturityDate = (DateTime)PropertyValue(PluginArchitecture.DebtPropertyName.MaturityDate, CallDate);
            decimal denomination = (decimal)PropertyValue(PluginArchitecture.DebtPropertyName.Denomination, CallDate);
            bool partial = (bool)PropertyValue(PluginArchitecture.DebtPropertyName.PartialCallAllowed, CallDate);
            bool isCallable = (bool)PropertyValue(PluginArchitecture.DebtPropertyName.Callability, CallDate);
            if ((CallDate > LastUserDefinedCallDate)
                && (issueDate <= CallDate)
                && (CallDate <= maturityDate)
                && (isCallable)
                && (Amount > 0)
                && (((Amount < RemainingPrincipalSchedule[CallDate]) && (partial)) || (Amount >= RemainingPrincipalSchedule[CallDate]))
                )
            {
                Amount = Math.Min(Amount, RemainingPrincipalSchedule[CallDate]);
                if (((Amount >= denomination) && (denomination <= RemainingPrincipalSchedule[CallDate]))
                    || ((RemainingPrincipalSchedule[CallDate] < denomination) && (Amount == RemainingPrincipalSchedule[CallDate])))
                {
                    if (MinimumCallSchedule.ContainsKey(CallDate))
                        MinimumCallSchedule[CallDate] += Amount;
                    else
                        MinimumCallSchedule[CallDate] = Amount;
                    if (CallDate < _FirstMinimumCallDate)
                    {
                        _FirstMinimumCallDate = CallDate;
                    }
                    success = true;
                    _RequiresProcessing = true;
                }
            }
            return success;
        }
        #region OscillationCounter
        /// <summary>
        /// The first accepted call for a date and amount records 0, and each later one adds 1. With
        /// the limit of 3 in AddCall, the same pair is accepted four times (counts 0, 1, 2, 3) and
        /// the fifth attempt is refused.
        /// </summary>
        private void AddCallOscillationCount(DateTime CallDate, decimal Amount)
        {
            if (!CallOscillationCounter.ContainsKey(CallDate))
                CallOscillationCounter[CallDate] = new Dictionary<decimal, int>();
            if (!CallOscillationCounter[CallDate].ContainsKey(Amount))
                CallOscillationCounter[CallDate][Amount] = 0;
            else
                CallOscillationCounter[CallDate][Amount] += 1;
        }
        /// <summary>
        /// Returns 0 for a date and amount never seen, the same as after a single acceptance.
        /// </summary>
        private int GetCallOscillationCount(DateTime CallDate, decimal Amount)
        {
            int result = 0;
            if ( (CallOscillationCounter.ContainsKey(CallDate)) && (CallOscillationCounter[CallDate].ContainsKey(Amount)) )
            {
                result = CallOscillationCounter[CallDate][Amount];
            }
            return result;
        }
        #endregion
        #region CallCost
        /// <summary>
        /// The repayments method is read as it applies on CallDate, so a rolled bond uses its roll
        /// method. With no method the cost is 0. Math.Round uses banker's rounding to four places,
        /// so 12.34565 becomes 12.3456.
        /// </summary>
        public decimal CalculateCallCost(PluginArchitecture.IDebtObject bond, decimal CallAmount, DateTime CallDate)
        {
            decimal result = 0.0M;
            PluginArchitecture.IRepaymentsCalculationMethod method = (PluginArchitecture.IRepaymentsCalculationMethod)PropertyValue(PluginArchitecture.DebtPropertyName.RepaymentsMethod, CallDate);
            if (method != null)
            {
                result = method.CalculateOn(this, CallDate, CallAmount);
            }
            return Math.Round(result,4);
        }
        #endregion

        #region CallPremiumTableAccess
        /// <summary>
        /// Copied entry by entry into the new bond by both copy methods.
        /// </summary>
        private Dictionary<DateTime, decimal> _CallPremiumTable = new Dictionary<DateTime, decimal>();
        public Dictionary<DateTime, decimal> CallPremiumTable
        {
            get { return _CallPremiumTable; }
            set { _CallPremiumTable = value; }
        }
        #endregion
        #region RemainingPrincipalSchedule
        /// <summary>
        /// AddCall and AddLimitCall index this by CallDate directly, while GetRemainingPrincipal
        /// falls back to the latest earlier entry.
        /// </summary>
        private Dictionary<DateTime, decimal> _RemainingPrincipalSchedule = new Dictionary<DateTime, decimal>();
        public Dictionary<DateTime, decimal> RemainingPrincipalSchedule
        {
            get { return _RemainingPrincipalSchedule; }
            set { _RemainingPrincipalSchedule = value; }
        }
        #endregion
        #region UserDefinedCallSchedule
        private Dictionary<DateTime, decimal> _UserDefinedCallSchedule = new Dictionary<DateTime, decimal>();
        public Dictionary<DateTime, decimal> UserDefinedCallSchedule
        {
            get { return _UserDefinedCallSchedule; }
            set { _UserDefinedCallSchedule = value; }
        }
        #endregion
        #region LastUserDefinedCall
        /// <summary>
        /// Nothing in this class assigns it, so the lower bound in AddCall and AddLimitCall stays
        /// at DateTime.MinValue.
        /// </summary>
        private DateTime _LastUserDefinedCallDate = DateTime.MinValue;
        private DateTime LastUserDefinedCallDate
        {
            get { return _LastUserDefinedCallDate; }
        }
        #endregion
        #region MinimumCallSchedule
        private Dictionary<DateTime, decimal> _MinimumCallSchedule = new Dictionary<DateTime, decimal>();
        public Dictionary<DateTime, decimal> MinimumCallSchedule
        {
            get { return _MinimumCallSchedule; }
            set { _MinimumCallSchedule = value; }
        }
        #endregion
        #region FirstMinimumCallDate
        /// <summary>
        /// Lowered only by AddLimitCall. Replacing MinimumCallSchedule through its setter leaves it
        /// unchanged.
        /// </summary>
        private DateTime _FirstMinimumCallDate = DateTime.MaxValue;
        private DateTime FirstMinimumCallDate
        {
            get { return _FirstMinimumCallDate; }
        }
        #endregion
        #region ModelCallSchedule
        /// <summary>
        /// ClearModelCallsAfter replaces this dictionary. Both copy methods leave it empty on the
        /// new bond.
        /// </summary>
        private Dictionary<DateTime, decimal> _ModelCallSchedule = new Dictionary<DateTime, decimal>();
        public Dictionary<DateTime, decimal> ModelCallSchedule
        {
            get
            {
                return _ModelCallSchedule;
            }
            set { _ModelCallSchedule = value; }
        }
        #endregion
        #region InterestPaymentSchedule
        private Dictionary<DateTime, decimal> _InterestPaymentSchedule = new Dictionary<DateTime, decimal>();
        public Dictionary<DateTime, decimal> InterestPaymentSchedule
        {
            get
            {
                return _InterestPaymentSchedule;
            }
            set { _InterestPaymentSchedule = value; }
        }
        #endregion
        #region AdditionalInterestExpenseSchedule
        private Dictionary<DateTime, decimal> _AdditionalInterestExpenseSchedule = new Dictionary<DateTime, decimal>();
        public Dictionary<DateTime, decimal> AdditionalInterestExpenseSchedule
        {
            get
            {
                return _AdditionalInterestExpenseSchedule;
            }
            set { _AdditionalInterestExpenseSchedule = value; }
        }
        #endregion
        #region AmortizationSchedule
        private Dictionary<DateTime, decimal> _AmortizationSchedule = new Dictionary<DateTime, decimal>();
        public Dictionary<DateTime, decimal> AmortizationSchedule
        {
            get
            {
                return _AmortizationSchedule;
            }
            set { _AmortizationSchedule = value; }
        }
        #endregion
        #region CallCostSchedule
        private Dictionary<DateTime, decimal> _CallCostSchedule = new Dictionary<DateTime, decimal>();
        public Dictionary<DateTime, decimal> CallCostSchedule
        {
            get
            {
                return _CallCostSchedule;
            }
            set { _CallCostSchedule = value; }
        }
        #endregion
        #region MakeWholePDSchedule
        private Dictionary<DateTime, decimal> _MakeWholePDSchedule = new Dictionary<DateTime, decimal>();
        public Dictionary<DateTime, decimal> MakeWholePDSchedule
        {
            get
            {
                return _MakeWholePDSchedule;
            }
            set { _MakeWholePDSchedule = value; }
        }
        #endregion
        #region MakeWholeRateSchedule
        /// <summary>
        /// An outer key per date, each holding its own inner dictionary keyed by int.
        /// </summary>
        private Dictionary<DateTime, Dictionary<int,decimal>> _MakeWholeRateSchedule = new Dictionary<DateTime, Dictionary<int,decimal>>();
        public Dictionary<DateTime, Dictionary<int, decimal>> MakeWholeRateSchedule
        {
            get
            {
                return _MakeWholeRateSchedule;
            }
            set { _MakeWholeRateSchedule = value; }
        }
        #endregion
        #region CallOscillationCounter
        /// <summary>
        /// Public and replaceable; assigning a new, empty dictionary resets every repeat limit used
        /// by AddCall.
        /// </summary>
        private Dictionary<DateTime, Dictionary<decimal, int>> _CallOscillationCounter = new Dictionary<DateTime, Dictionary<decimal, int>>();
        public Dictionary<DateTime, Dictionary<decimal, int>> CallOscillationCounter
        {
            get { return _CallOscillationCounter; }
            set { _CallOscillationCounter = value; }
        }
        #endregion
        #endregion

        #region OtherSupportingMethods
        /// <summary>
        /// An exact key wins. Otherwise the loop keeps the last value at or before Date and stops
        /// at the first later key, which assumes keys enumerate in ascending order. Example: 1 Jan
        /// 2020 with 100 and 1 Jan 2021 with 80, inserted in that order; 1 Jun 2020 gives 100, and
        /// any date before 1 Jan 2020 gives 0.
        /// </summary>
        public decimal GetRemainingPrincipal(DateTime Date)
        {
            decimal result = 0.0M;
            if (RemainingPrincipalSchedule.ContainsKey(Date))
            {
                result = RemainingPrincipalSchedule[Date];
            }
            else
            {
                foreach (DateTime key in RemainingPrincipalSchedule.Keys)
                {
                    if (key > Date)
                    {
                        break;
                    }
                    if (key <= Date)
                    {
                        result = RemainingPrincipalSchedule[key];
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Unlike GetRemainingPrincipal, this sorts the keys first, so insertion order does not
        /// matter. Example: rates 3% on 1 Jan and 4% on 1 Jul; 15 Mar gives 3%, and a date before 1
        /// Jan gives 0.
        /// </summary>
        public decimal GetInterestRate(DateTime Date)
        {
            decimal result = 0.0M;
            if (RateSchedule.Count > 0)
            {
                if (RateSchedule.ContainsKey(Date))
                {
                    result = RateSchedule[Date];
                }
                else
                {
                    List<DateTime> sorted = new List<DateTime>();
                    sorted.AddRange(RateSchedule.Keys);
                    sorted.Sort();
                    foreach (DateTime d in sorted)
                    {
                        if (d > Date)
                        {
                            break;
                        }
                        result = RateSchedule[d];
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Maps RecordCallDate into the fiscal year in two passes. The first uses the merged value
        /// to find a date in that year. The second re-reads the track date as it applies on that
        /// date, which may be the roll value, and maps again. Without a track date the result is
        /// DateTime.MinValue.
        /// </summary>
        public DateTime GetFiscalYearCallDate(int FiscalYear)
        {
            DateTime result = DateTime.MinValue;
            //get "tracking" call date
            object tdate = MergedPropertyValue(PluginArchitecture.DebtPropertyName.RecordCallDate);
            if (tdate != null)
            {
                DateTime tDate = (DateTime)tdate;
                result = Utils.MapYearToModelDateTime(FiscalYear, tDate);
                // When the first mapped date lies outside both windows of PropertyValue, the
                // result is null and the first mapping is kept.
                tdate = PropertyValue(PluginArchitecture.DebtPropertyName.RecordCallDate, result);
                if (tdate != null)
                {
                    tDate = (DateTime)tdate;
                    result = Utils.MapYearToModelDateTime(FiscalYear, tDate);
                }
            }
            return result;
        }
        #endregion

        #region EditableObject
        /// <summary>
        /// A positive BondID gives its digits, for example "42". Otherwise the string is "NEW:"
        /// plus the current ticks, so an unsaved bond gets a different string on every read. BondID
        /// must resolve to a boxed int for the casts.
        /// </summary>
        public override string GetUniqueIDString
        {
            get 
            {
                string result = "";
                if ((MergedPropertyValue(PluginArchitecture.DebtPropertyName.BondID) != null) && (0 < (int)MergedPropertyValue(PluginArchitecture.DebtPropertyName.BondID)) )
                {
                    result = string.Format("{0}", (int)MergedPropertyValue(PluginArchitecture.DebtPropertyName.BondID));
                }
                else
                {
                    result = string.Format("NEW:{0}", DateTime.Now.Ticks);
                }
                return result;
            }
        }

        /// <summary>
        /// Copies the bond's own stored values through the indexer, so values that are null in the
        /// source are simply absent in the copy. Referenced values such as Class, tables and
        /// Project are assigned as references. Shared defaults and adjustments are rebuilt on the
        /// copy.
        /// </summary>
        public override PluginArchitecture.IEditableObject Copy()
        {
            // Call schedules, payment dates, remaining principal and the oscillation counter are
            // not copied, so the new bond starts with them empty and FirstMinimumCallDate at
            // DateTime.MaxValue.
            DebtObject newObj = new DebtObject();
            #region Copyvalues
            newObj[PluginArchitecture.DebtPropertyName.Name] = this[PluginArchitecture.DebtPropertyName.Name];
            newObj[PluginArchitecture.DebtPropertyName.Nickname] = this[PluginArchitecture.DebtPropertyName.Nickname];
            newObj[PluginArchitecture.DebtPropertyName.BondID] = this[PluginArchitecture.DebtPropertyName.BondID];
            newObj[PluginArchitecture.DebtPropertyName.BondTimeline] = this[PluginArchitecture.DebtPropertyName.BondTimeline];
            newObj[PluginArchitecture.DebtPropertyName.BondType] = this[PluginArchitecture.DebtPropertyName.BondType];
            newObj[PluginArchitecture.DebtPropertyName.BusinessLine] = this[PluginArchitecture.DebtPropertyName.BusinessLine];
            newObj[PluginArchitecture.DebtPropertyName.Active] = this[PluginArchitecture.DebtPropertyName.Active];
            newObj[PluginArchitecture.DebtPropertyName.Weight] = this[PluginArchitecture.DebtPropertyName.Weight];
            newObj[PluginArchitecture.DebtPropertyName.RepaymentsMethod] = this[PluginArchitecture.DebtPropertyName.RepaymentsMethod];
            newObj[PluginArchitecture.DebtPropertyName.AmortizationMethod] = this[PluginArchitecture.DebtPropertyName.AmortizationMethod];
            newObj[PluginArchitecture.DebtPropertyName.Class] = this[PluginArchitecture.DebtPropertyName.Class];
            newObj[PluginArchitecture.DebtPropertyName.Issuer] = this[PluginArchitecture.DebtPropertyName.Issuer];
            newObj[PluginArchitecture.DebtPropertyName.IssueAmount] = this[PluginArchitecture.DebtPropertyName.IssueAmount];
            newObj[PluginArchitecture.DebtPropertyName.BondClassification] = this[PluginArchitecture.DebtPropertyName.BondClassification];
            newObj[PluginArchitecture.DebtPropertyName.CUSIP] = this[PluginArchitecture.DebtPropertyName.CUSIP];
            newObj[PluginArchitecture.DebtPropertyName.StartingBalance] = this[PluginArchitecture.DebtPropertyName.StartingBalance];
            newObj[PluginArchitecture.DebtPropertyName.MaturityDate] = this[PluginArchitecture.DebtPropertyName.MaturityDate];
            newObj[PluginArchitecture.DebtPropertyName.DatedDate] = this[PluginArchitecture.DebtPropertyName.DatedDate];
            newObj[PluginArchitecture.DebtPropertyName.FirstCouponDate] = this[PluginArchitecture.DebtPropertyName.FirstCouponDate];
            newObj[PluginArchitecture.DebtPropertyName.StepCallDate] = this[PluginArchitecture.DebtPropertyName.StepCallDate];
            newObj[PluginArchitecture.DebtPropertyName.OriginalParamount] = this[PluginArchitecture.DebtPropertyName.OriginalParamount];
            newObj[PluginArchitecture.DebtPropertyName.InterestDataTable] = this[PluginArchitecture.DebtPropertyName.InterestDataTable];
            newObj[PluginArchitecture.DebtPropertyName.BlockedPayments] = this[PluginArchitecture.DebtPropertyName.BlockedPayments];
            newObj[PluginArchitecture.DebtPropertyName.InterestPaymentCalculationMethod] = this[PluginArchitecture.DebtPropertyName.InterestPaymentCalculationMethod];
            newObj[PluginArchitecture.DebtPropertyName.InterestMethodID] = this[PluginArchitecture.DebtPropertyName.InterestMethodID];
            newObj[PluginArchitecture.DebtPropertyName.InterestPaymentFrequency] = this[PluginArchitecture.DebtPropertyName.InterestPaymentFrequency];
            newObj[PluginArchitecture.DebtPropertyName.Treasury] = this[PluginArchitecture.DebtPropertyName.Treasury];
            newObj[PluginArchitecture.DebtPropertyName.InterestRate] = this[PluginArchitecture.DebtPropertyName.InterestRate];
            newObj[PluginArchitecture.DebtPropertyName.InterestRateForwardTable] = this[PluginArchitecture.DebtPropertyName.InterestRateForwardTable];
            newObj[PluginArchitecture.DebtPropertyName.ForwardRateDate] = this[PluginArchitecture.DebtPropertyName.ForwardRateDate];
            newObj[PluginArchitecture.DebtPropertyName.RollForwardTable] = this[PluginArchitecture.DebtPropertyName.RollForwardTable];
            newObj[PluginArchitecture.DebtPropertyName.IssueDate] = this[PluginArchitecture.DebtPropertyName.IssueDate];
            newObj[PluginArchitecture.DebtPropertyName.StatusChange] = this[PluginArchitecture.DebtPropertyName.StatusChange];
            newObj[PluginArchitecture.DebtPropertyName.CallMaturityDate] = this[PluginArchitecture.DebtPropertyName.CallMaturityDate];
            newObj[PluginArchitecture.DebtPropertyName.TreasuryMaturity] = this[PluginArchitecture.DebtPropertyName.TreasuryMaturity];
            newObj[PluginArchitecture.DebtPropertyName.CallMethodName] = this[PluginArchitecture.DebtPropertyName.CallMethodName];
            newObj[PluginArchitecture.DebtPropertyName.RollActiveDate] = this[PluginArchitecture.DebtPropertyName.RollActiveDate];
            newObj[PluginArchitecture.DebtPropertyName.MinimumYTM] = this[PluginArchitecture.DebtPropertyName.MinimumYTM];
            newObj[PluginArchitecture.DebtPropertyName.RoundingFactor] = this[PluginArchitecture.DebtPropertyName.RoundingFactor];
            newObj[PluginArchitecture.DebtPropertyName.CallTreasury] = this[PluginArchitecture.DebtPropertyName.CallTreasury];
            newObj[PluginArchitecture.DebtPropertyName.PartialCallAllowed] = this[PluginArchitecture.DebtPropertyName.PartialCallAllowed];
            newObj[PluginArchitecture.DebtPropertyName.ProhibitionYears] = this[PluginArchitecture.DebtPropertyName.ProhibitionYears];
            newObj[PluginArchitecture.DebtPropertyName.Project] = this[PluginArchitecture.DebtPropertyName.Project];
            newObj[PluginArchitecture.DebtPropertyName.CallDataTable] = this[PluginArchitecture.DebtPropertyName.CallDataTable];
            newObj[PluginArchitecture.DebtPropertyName.RecordCallDate] = this[PluginArchitecture.DebtPropertyName.RecordCallDate];
            newObj[PluginArchitecture.DebtPropertyName.RefinanceConversionDate] = this[PluginArchitecture.DebtPropertyName.RefinanceConversionDate];
            newObj[PluginArchitecture.DebtPropertyName.ForwardRateTerm] = this[PluginArchitecture.DebtPropertyName.ForwardRateTerm];
            newObj[PluginArchitecture.DebtPropertyName.Roll] = this[PluginArchitecture.DebtPropertyName.Roll];
            newObj[PluginArchitecture.DebtPropertyName.RollClass] = this[PluginArchitecture.DebtPropertyName.RollClass];
            newObj[PluginArchitecture.DebtPropertyName.RollNote] = this[PluginArchitecture.DebtPropertyName.RollNote];
            newObj[PluginArchitecture.DebtPropertyName.NumberOfAssignableBonds] = this[PluginArchitecture.DebtPropertyName.NumberOfAssignableBonds];
            newObj[PluginArchitecture.DebtPropertyName.AllowCall] = this[PluginArchitecture.DebtPropertyName.AllowCall];
            newObj[PluginArchitecture.DebtPropertyName.AssignableToProject] = this[PluginArchitecture.DebtPropertyName.AssignableToProject];
            
            // Unlike InterestDataTable, which is assigned by reference, the roll rate table is
            // rebuilt with a Copy of each entry, so edits to the copy's rates do not reach the
            // source.
            if (this[PluginArchitecture.DebtPropertyName.RollInterestDataTable] != null)
            {
                Dictionary<DateTime, PluginArchitecture.IVariableRateInfo> table = new Dictionary<DateTime, PluginArchitecture.IVariableRateInfo>();
                Dictionary<DateTime, PluginArchitecture.IVariableRateInfo> temp = (Dictionary<DateTime, PluginArchitecture.IVariableRateInfo>)this[PluginArchitecture.DebtPropertyName.RollInterestDataTable];
                foreach (DateTime key in temp.Keys)
                {
                    PluginArchitecture.IVariableRateInfo val = temp[key];
                    table[key] = (PluginArchitecture.IVariableRateInfo)val.Copy();
                }
                newObj[PluginArchitecture.DebtPropertyName.RollInterestDataTable] = table;
            }

            // A fresh dictionary is filled, so the two bonds do not share a rate schedule.
            if (_RateSchedule.Count > 0)
            {
                foreach (DateTime key in this._RateSchedule.Keys)
                {
                    newObj.RateSchedule[key] = this._RateSchedule[key];
                }
            }
            if (_CallPremiumTable.Count > 0)
            {
                foreach (DateTime key in this._CallPremiumTable.Keys)
                {
                    newObj.CallPremiumTable[key] = this._CallPremiumTable[key];
                }
            }
            if (this.UserDefinedCallSchedule.Count > 0)
            {
                foreach (DateTime key in this.UserDefinedCallSchedule.Keys)
                {
                    newObj.UserDefinedCallSchedule[key] = this.UserDefinedCallSchedule[key];
                }
            }
            if (RelatedExpenses.Count > 0)
            {
                foreach (PluginArchitecture.IExpenseObject ex in RelatedExpenses)
                {
                    newObj.RelatedExpenses.Add((PluginArchitecture.IExpenseObject)ex.Copy() );
                }
            }
            // Each assignable name is parsed back as a DebtPropertyName and mapped again, which
            // works because every mapped pair shares its member name.
            if (Globals.Count > 0)
            {
                foreach (PluginArchitecture.AssignableDebtPropertyName p in Globals.Keys)
                {
                    newObj.SetGlobalPropertyValue(p.ToString(), Globals[p].PropertyValue);
                }
            }
            if (Adjustments.Count > 0)
            {
                foreach (PluginArchitecture.AdjustableDebtPropertyName p in Adjustments.Keys)
                {
                    // The new bond has no adjustments yet, so each one is created with the
                    // source's type and amount rather than only having its amount updated.
                    newObj.SetPropertyAdjustmentValue(p.ToString(), Adjustments[p].AdjustmentType.ToString(), Adjustments[p].AdjustmentAmount);
                }
            }
            #endregion
            // Called only after every value has been written; each indexer write above has marked
            // the new object changed.
            newObj.SetInitialized();
            return newObj;
        }

        /// <summary>
        /// Same as Copy, except that BondID is forced to 0, so GetUniqueIDString gives the "NEW:"
        /// form for the result.
        /// </summary>
        public override PluginArchitecture.IEditableObject CopyAsNew()
        {
            DebtObject newObj = new DebtObject();
            #region Copyvalues
            newObj[PluginArchitecture.DebtPropertyName.Name] = this[PluginArchitecture.DebtPropertyName.Name];
            newObj[PluginArchitecture.DebtPropertyName.Nickname] = this[PluginArchitecture.DebtPropertyName.Nickname];
            // Stored as a boxed int so that the int cast in GetUniqueIDString succeeds and 0 fails
            // its positive test.
            newObj[PluginArchitecture.DebtPropertyName.BondID] = (int)0;
            newObj[PluginArchitecture.DebtPropertyName.BondTimeline] = this[PluginArchitecture.DebtPropertyName.BondTimeline];
            newObj[PluginArchitecture.DebtPropertyName.BondType] = this[PluginArchitecture.DebtPropertyName.BondType];
            newObj[PluginArchitecture.DebtPropertyName.BusinessLine] = this[PluginArchitecture.DebtPropertyName.BusinessLine];
            newObj[PluginArchitecture.DebtPropertyName.Active] = this[PluginArchitecture.DebtPropertyName.Active];
            newObj[PluginArchitecture.DebtPropertyName.Weight] = this[PluginArchitecture.DebtPropertyName.Weight];
            newObj[PluginArchitecture.DebtPropertyName.RepaymentsMethod] = this[PluginArchitecture.DebtPropertyName.RepaymentsMethod];
            newObj[PluginArchitecture.DebtPropertyName.AmortizationMethod] = this[PluginArchitecture.DebtPropertyName.AmortizationMethod];
            newObj[PluginArchitecture.DebtPropertyName.Class] = this[PluginArchitecture.DebtPropertyName.Class];
            newObj[PluginArchitecture.DebtPropertyName.Issuer] = this[PluginArchitecture.DebtPropertyName.Issuer];
            newObj[PluginArchitecture.DebtPropertyName.IssueAmount] = this[PluginArchitecture.DebtPropertyName.IssueAmount];
            newObj[PluginArchitecture.DebtPropertyName.BondClassification] = this[PluginArchitecture.DebtPropertyName.BondClassification];
            newObj[PluginArchitecture.DebtPropertyName.CUSIP] = this[PluginArchitecture.DebtPropertyName.CUSIP];
            newObj[PluginArchitecture.DebtPropertyName.StartingBalance] = this[PluginArchitecture.DebtPropertyName.StartingBalance];
            newObj[PluginArchitecture.DebtPropertyName.MaturityDate] = this[PluginArchitecture.DebtPropertyName.MaturityDate];
            newObj[PluginArchitecture.DebtPropertyName.DatedDate] = this[PluginArchitecture.DebtPropertyName.DatedDate];
            newObj[PluginArchitecture.DebtPropertyName.FirstCouponDate] = this[PluginArchitecture.DebtPropertyName.FirstCouponDate];
            newObj[PluginArchitecture.DebtPropertyName.StepCallDate] = this[PluginArchitecture.DebtPropertyName.StepCallDate];
            newObj[PluginArchitecture.DebtPropertyName.OriginalParamount] = this[PluginArchitecture.DebtPropertyName.OriginalParamount];
            newObj[PluginArchitecture.DebtPropertyName.InterestDataTable] = this[PluginArchitecture.DebtPropertyName.InterestDataTable];
            newObj[PluginArchitecture.DebtPropertyName.BlockedPayments] = this[PluginArchitecture.DebtPropertyName.BlockedPayments];
            newObj[PluginArchitecture.DebtPropertyName.InterestPaymentCalculationMethod] = this[PluginArchitecture.DebtPropertyName.InterestPaymentCalculationMethod];
            newObj[PluginArchitecture.DebtPropertyName.InterestMethodID] = this[PluginArchitecture.DebtPropertyName.InterestMethodID];
            newObj[PluginArchitecture.DebtPropertyName.InterestPaymentFrequency] = this[PluginArchitecture.DebtPropertyName.InterestPaymentFrequency];
            newObj[PluginArchitecture.DebtPropertyName.Treasury] = this[PluginArchitecture.DebtPropertyName.Treasury];
            newObj[PluginArchitecture.DebtPropertyName.InterestRate] = this[PluginArchitecture.DebtPropertyName.InterestRate];
            newObj[PluginArchitecture.DebtPropertyName.InterestRateForwardTable] = this[PluginArchitecture.DebtPropertyName.InterestRateForwardTable];
            newObj[PluginArchitecture.DebtPropertyName.ForwardRateDate] = this[PluginArchitecture.DebtPropertyName.ForwardRateDate];
            newObj[PluginArchitecture.DebtPropertyName.RollForwardTable] = this[PluginArchitecture.DebtPropertyName.RollForwardTable];
            newObj[PluginArchitecture.DebtPropertyName.IssueDate] = this[PluginArchitecture.DebtPropertyName.IssueDate];
            newObj[PluginArchitecture.DebtPropertyName.StatusChange] = this[PluginArchitecture.DebtPropertyName.StatusChange];
            newObj[PluginArchitecture.DebtPropertyName.CallMaturityDate] = this[PluginArchitecture.DebtPropertyName.CallMaturityDate];
            newObj[PluginArchitecture.DebtPropertyName.TreasuryMaturity] = this[PluginArchitecture.DebtPropertyName.TreasuryMaturity];
            newObj[PluginArchitecture.DebtPropertyName.CallMethodName] = this[PluginArchitecture.DebtPropertyName.CallMethodName];
            newObj[PluginArchitecture.DebtPropertyName.RollActiveDate] = this[PluginArchitecture.DebtPropertyName.RollActiveDate];
            newObj[PluginArchitecture.DebtPropertyName.MinimumYTM] = this[PluginArchitecture.DebtPropertyName.MinimumYTM];
            newObj[PluginArchitecture.DebtPropertyName.RoundingFactor] = this[PluginArchitecture.DebtPropertyName.RoundingFactor];
            newObj[PluginArchitecture.DebtPropertyName.CallTreasury] = this[PluginArchitecture.DebtPropertyName.CallTreasury];
            newObj[PluginArchitecture.DebtPropertyName.PartialCallAllowed] = this[PluginArchitecture.DebtPropertyName.PartialCallAllowed];
            newObj[PluginArchitecture.DebtPropertyName.ProhibitionYears] = this[PluginArchitecture.DebtPropertyName.ProhibitionYears];
            newObj[PluginArchitecture.DebtPropertyName.Project] = this[PluginArchitecture.DebtPropertyName.Project];
            newObj[PluginArchitecture.DebtPropertyName.CallDataTable] = this[PluginArchitecture.DebtPropertyName.CallDataTable];
            newObj[PluginArchitecture.DebtPropertyName.RecordCallDate] = this[PluginArchitecture.DebtPropertyName.RecordCallDate];
            newObj[PluginArchitecture.DebtPropertyName.RefinanceConversionDate] = this[PluginArchitecture.DebtPropertyName.RefinanceConversionDate];
            newObj[PluginArchitecture.DebtPropertyName.ForwardRateTerm] = this[PluginArchitecture.DebtPropertyName.ForwardRateTerm];
            newObj[PluginArchitecture.DebtPropertyName.Roll] = this[PluginArchitecture.DebtPropertyName.Roll];
            newObj[PluginArchitecture.DebtPropertyName.RollClass] = this[PluginArchitecture.DebtPropertyName.RollClass];
            newObj[PluginArchitecture.DebtPropertyName.RollNote] = this[PluginArchitecture.DebtPropertyName.RollNote];
            newObj[PluginArchitecture.DebtPropertyName.NumberOfAssignableBonds] = this[PluginArchitecture.DebtPropertyName.NumberOfAssignableBonds];
            newObj[PluginArchitecture.DebtPropertyName.AllowCall] = this[PluginArchitecture.DebtPropertyName.AllowCall];
            newObj[PluginArchitecture.DebtPropertyName.AssignableToProject] = this[PluginArchitecture.DebtPropertyName.AssignableToProject];

            if (this[PluginArchitecture.DebtPropertyName.RollInterestDataTable] != null)
            {
                Dictionary<DateTime, PluginArchitecture.IVariableRateInfo> table = new Dictionary<DateTime, PluginArchitecture.IVariableRateInfo>();
                Dictionary<DateTime, PluginArchitecture.IVariableRateInfo> temp = (Dictionary<DateTime, PluginArchitecture.IVariableRateInfo>)this[PluginArchitecture.DebtPropertyName.RollInterestDataTable];
                foreach (DateTime key in temp.Keys)
                {
                    PluginArchitecture.IVariableRateInfo val = temp[key];
                    table[key] = (PluginArchitecture.IVariableRateInfo)val.Copy();
                }
                newObj[PluginArchitecture.DebtPropertyName.RollInterestDataTable] = table;
            }

            if (_RateSchedule.Count > 0)
            {
                foreach (DateTime key in this._RateSchedule.Keys)
                {
                    newObj.RateSchedule[key] = this._RateSchedule[key];
                }
            }
            if (_CallPremiumTable.Count > 0)
            {
                foreach (DateTime key in this._CallPremiumTable.Keys)
                {
                    newObj.CallPremiumTable[key] = this._CallPremiumTable[key];
                }
            }
            if (this.UserDefinedCallSchedule.Count > 0)
            {
                foreach (DateTime key in this.UserDefinedCallSchedule.Keys)
                {
                    newObj.UserDefinedCallSchedule[key] = this.UserDefinedCallSchedule[key];
                }
            }
            if (RelatedExpenses.Count > 0)
            {
                foreach (PluginArchitecture.IExpenseObject ex in RelatedExpenses)
                {
                    newObj.RelatedExpenses.Add((PluginArchitecture.IExpenseObject)ex.Copy() );
                }
            }
            if (Globals.Count > 0)
            {
                foreach (PluginArchitecture.AssignableDebtPropertyName p in Globals.Keys)
                {
                    newObj.SetGlobalPropertyValue(p.ToString(), Globals[p].PropertyValue);
                }
            }
            if (Adjustments.Count > 0)
            {
                foreach (PluginArchitecture.AdjustableDebtPropertyName p in Adjustments.Keys)
                {
                    newObj.SetPropertyAdjustmentValue(p.ToString(), Adjustments[p].AdjustmentType.ToString(), Adjustments[p].AdjustmentAmount);
                }
            }
            #endregion
            newObj.SetInitialized();
            return newObj;
        }

        /// <summary>
        /// Checks only the bond's own stored values and ignores Globals and the debt class, so a
        /// bond that leans on defaults for these fields is not valid. The dates must run in this
        /// order: IssueDate &lt; RollActiveDate &lt;= MaturityDate, IssueDate &lt;= RefinanceConversionDate &lt;=
        /// RollActiveDate, IssueDate &lt;= DatedDate &lt;= CallMaturityDate, and DatedDate &lt;
        /// RollActiveDate.
        /// </summary>
        public override bool Valid
        {
            get
            {
                bool result = false;
                // A stored Class that is not an IDebtClass throws InvalidCastException here
                // instead of giving false.
                PluginArchitecture.IDebtClass debtClass = (PluginArchitecture.IDebtClass)GetPropertyValue(PluginArchitecture.DebtPropertyName.Class);
                // The && chain stops at the first failure, so each null check guards the cast
                // after it. RefinanceConversionDate has no null check of its own and must be stored before this
                // is read.
                if (((debtClass != null)
                         && (debtClass.Valid)
                         && (GetPropertyValue(PluginArchitecture.DebtPropertyName.BondTimeline) != null)
                         && ((PluginArchitecture.BondTimeline)GetPropertyValue(PluginArchitecture.DebtPropertyName.BondTimeline) != PluginArchitecture.BondTimeline.None)
                         && (GetPropertyValue(PluginArchitecture.DebtPropertyName.BondType) != null)
                         && ((PluginArchitecture.BondType)GetPropertyValue(PluginArchitecture.DebtPropertyName.BondType) != PluginArchitecture.BondType.None)
                         && (GetPropertyValue(PluginArchitecture.DebtPropertyName.BusinessLine) != null)
                         && ((PluginArchitecture.BusinessLine)GetPropertyValue(PluginArchitecture.DebtPropertyName.BusinessLine) != PluginArchitecture.BusinessLine.None)
                         && (GetPropertyValue(PluginArchitecture.DebtPropertyName.OriginalParamount) != null)
                         && (0 != (decimal)GetPropertyValue(PluginArchitecture.DebtPropertyName.OriginalParamount))
                         && (GetPropertyValue(PluginArchitecture.DebtPropertyName.IssueAmount) != null)
                         && (0 != (decimal)GetPropertyValue(PluginArchitecture.DebtPropertyName.IssueAmount))
                         && (GetPropertyValue(PluginArchitecture.DebtPropertyName.InterestRate) != null)
                         && (0 <= (decimal)GetPropertyValue(PluginArchitecture.DebtPropertyName.InterestRate))
                         && (GetPropertyValue(PluginArchitecture.DebtPropertyName.IssueDate) != null)
                         && (DateTime.MinValue < ((DateTime)GetPropertyValue(PluginArchitecture.DebtPropertyName.IssueDate)))
                         && (GetPropertyValue(PluginArchitecture.DebtPropertyName.RollActiveDate) != null)
                         && (DateTime.MinValue < ((DateTime)GetPropertyValue(PluginArchitecture.DebtPropertyName.RollActiveDate)))
                         && (GetPropertyValue(PluginArchitecture.DebtPropertyName.MaturityDate) != null)
                         && (DateTime.MinValue < ((DateTime)GetPropertyValue(PluginArchitecture.DebtPropertyName.MaturityDate)))
                         && (((DateTime)GetPropertyValue(PluginArchitecture.DebtPropertyName.IssueDate)) < ((DateTime)GetPropertyValue(PluginArchitecture.DebtPropertyName.RollActiveDate)))
                         && (((DateTime)GetPropertyValue(PluginArchitecture.DebtPropertyName.RollActiveDate)) <= ((DateTime)GetPropertyValue(PluginArchitecture.DebtPropertyName.MaturityDate)))
                         && (((DateTime)GetPropertyValue(PluginArchitecture.DebtPropertyName.IssueDate)) <= ((DateTime)GetPropertyValue(PluginArchitecture.DebtPropertyName.RefinanceConversionDate)))
                         && (((DateTime)GetPropertyValue(PluginArchitecture.DebtPropertyName.RefinanceConversionDate)) <= ((DateTime)GetPropertyValue(PluginArchitecture.DebtPropertyName.RollActiveDate)))
                         && (GetPropertyValue(PluginArchitecture.DebtPropertyName.DatedDate) != null)
                         && (GetPropertyValue(PluginArchitecture.DebtPropertyName.FirstCouponDate) != null)
                         && (GetPropertyValue(PluginArchitecture.DebtPropertyName.CallMaturityDate) != null)
                         && (((DateTime)GetPropertyValue(PluginArchitecture.DebtPropertyName.DatedDate)) <= ((DateTime)GetPropertyValue(PluginArchitecture.DebtPropertyName.CallMaturityDate)))
                         && (((DateTime)GetPropertyValue(PluginArchitecture.DebtPropertyName.IssueDate)) <= ((DateTime)GetPropertyValue(PluginArchitecture.DebtPropertyName.DatedDate)))
                         && (((DateTime)GetPropertyValue(PluginArchitecture.DebtPropertyName.DatedDate)) < ((DateTime)GetPropertyValue(PluginArchitecture.DebtPropertyName.RollActiveDate)))
                         && (GetPropertyValue(PluginArchitecture.DebtPropertyName.ProhibitionYears) != null)
                         && (GetPropertyValue(PluginArchitecture.DebtPropertyName.Project) != null)
                         && (((PluginArchitecture.IEditableObject)(PluginArchitecture.IProject)GetPropertyValue(PluginArchitecture.DebtPropertyName.Project)).Valid)
                         && (GetPropertyValue(PluginArchitecture.DebtPropertyName.StatusChange) != null)
                         )

                     && (GetPropertyValue(PluginArchitecture.DebtPropertyName.NumberOfAssignableBonds) != null)
                    )
                {
                    // Reached only when every check passes. OriginalParamount and IssueAmount may
                    // be negative but not zero, and InterestRate may be zero. FirstCouponDate,
                    // ProhibitionYears, StatusChange and NumberOfAssignableBonds need only to be
                    // stored.
                    result = true;
                }
                return result;
            }
        }

        /// <summary>
        /// Joins nine merged values with ", " in a fixed order, using an empty field for null.
        /// Dates use ToShortDateString, so their format follows the current culture. Each value is
        /// resolved twice: once for the null test and once for the text.
        /// </summary>
        public string ToDisplayString()
        {
            StringBuilder result = new StringBuilder();
            result.Append(MergedPropertyValue(PluginArchitecture.DebtPropertyName.OriginalParamount) == null ? string.Empty : ((decimal)MergedPropertyValue(PluginArchitecture.DebtPropertyName.OriginalParamount)).ToString() );
            result.Append(", ");
            result.Append(MergedPropertyValue(PluginArchitecture.DebtPropertyName.IssueAmount) == null ? string.Empty : ((decimal)MergedPropertyValue(PluginArchitecture.DebtPropertyName.IssueAmount)).ToString());
            result.Append(", ");
            result.Append(MergedPropertyValue(PluginArchitecture.DebtPropertyName.InterestRate) == null ? string.Empty : ((decimal)MergedPropertyValue(PluginArchitecture.DebtPropertyName.InterestRate)).ToString());
            result.Append(", ");
            result.Append(MergedPropertyValue(PluginArchitecture.DebtPropertyName.IssueDate) == null ? string.Empty : ((DateTime)MergedPropertyValue(PluginArchitecture.DebtPropertyName.IssueDate)).ToShortDateString());
            result.Append(", ");
            result.Append(MergedPropertyValue(PluginArchitecture.DebtPropertyName.DatedDate) == null ? string.Empty : ((DateTime)MergedPropertyValue(PluginArchitecture.DebtPropertyName.DatedDate)).ToShortDateString());
            result.Append(", ");
            result.Append(MergedPropertyValue(PluginArchitecture.DebtPropertyName.RollActiveDate) == null ? string.Empty : ((DateTime)MergedPropertyValue(PluginArchitecture.DebtPropertyName.RollActiveDate)).ToShortDateString());
            result.Append(", ");
            result.Append(MergedPropertyValue(PluginArchitecture.DebtPropertyName.MaturityDate)==null? string.Empty:((DateTime)MergedPropertyValue(PluginArchitecture.DebtPropertyName.MaturityDate)).ToShortDateString());
            result.Append(", ");
            result.Append(MergedPropertyValue(PluginArchitecture.DebtPropertyName.Active)==null? string.Empty:((bool)MergedPropertyValue(PluginArchitecture.DebtPropertyName.Active)).ToString());
            result.Append(", ");
            result.Append(MergedPropertyValue(PluginArchitecture.DebtPropertyName.Roll) == null ? string.Empty : ((bool)MergedPropertyValue(PluginArchitecture.DebtPropertyName.Roll)).ToString());
            return result.ToString();
        }

        #endregion

    }
}
