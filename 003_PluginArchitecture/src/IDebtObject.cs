/*
 * Describes one debt instance for the repayment model as a contract: typed property access,
 * date-keyed money schedules, call bookkeeping and lookups by date. Through IEditableObject it
 * carries change, delete and copy tracking, and through IPluginArg it has a Position, so a debt
 * can be passed as the argument to the filter, sorter, adjuster and calculation plugin interfaces.
 * Most accessors come in pairs that take either a string name or a DebtPropertyName, so callers
 * can work from stored text or from the enum. Each schedule is a Dictionary keyed by DateTime, so
 * it holds at most one amount per date.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace PluginArchitecture
{
    // IDebtObject interface promises all implementations of IDebtObject will provide these methods
    public interface IDebtObject : IEditableObject, IPluginArg
    {
        /// <summary>
        /// Property values come back as object, so callers cast the result, and GetPropertyType
        /// reports the type as a string rather than as a Type.
        /// </summary>
        Object GetPropertyValue(string PropertyName);
        Object GetPropertyValue(DebtPropertyName PropertyName);
        void SetPropertyValue(string PropertyName, object Value);
        void SetPropertyValue(DebtPropertyName PropertyName, object Value);
        string GetPropertyType(string PropertyName);
        string GetPropertyType(DebtPropertyName PropertyName);
        Object MergedPropertyValue(string PropertyName);
        Object MergedPropertyValue(DebtPropertyName PropertyName);
        Object MergedRollPropertyValue(string PropertyName);
        Object MergedRollPropertyValue(DebtPropertyName PropertyName);
        Object PropertyValue(DebtPropertyName PropertyName, DateTime ReferenceDate);
        void SetGlobalPropertyValue(string PropertyName, object value);
        void SetGlobalPropertyValue(DebtPropertyName PropertyName, object value);
        void SetPropertyAdjustmentValue(string PropertyName, string type, decimal value);
        /// <summary>
        /// The string overload takes the adjustment type as text, while this one takes
        /// ModifierType, the same type as IPropertyAdjustment.AdjustmentType.
        /// </summary>
        void SetPropertyAdjustmentValue(DebtPropertyName PropertyName, ModifierType type, decimal value);
        object this[string PropertyName] { get; set; }
        object this[DebtPropertyName PropertyName] { get; set; }
        IEnumerable<DebtPropertyName> Properties { get; }
        /// <summary>
        /// Compares one named property with the same property of another debt and returns an int.
        /// </summary>
        int CompareProperty(DebtPropertyName PropertyName, IDebtObject obj);

        void ClearModelCallsAfter(DateTime FiscalYearDate);
        List<IExpenseObject> RelatedExpenses { get; }
        Dictionary<DateTime, decimal> PaymentSchedule { get; set; }
        Dictionary<DateTime, decimal> ExpenseSchedule { get; set; }
        List<DateTime> PaymentDates { get; set; }
        void GeneratePaymentDates();
        void GenerateInterestRateSchedule(DateTime FiscalYearModel); 
        Boolean RequiresProcessing { get; set; }

        Dictionary<DateTime, decimal> RateSchedule { get; set; }
        Boolean AddCall(DateTime CallDate, decimal Amount);
        Boolean AddLimitCall(DateTime CallDate, decimal Amount);
        Dictionary<DateTime, decimal> CallPremiumTable { get; set; }

        decimal GetRemainingPrincipal(DateTime Date);
        decimal GetInterestRate(DateTime Date);
        DateTime GetFiscalYearCallDate(int FiscalYear);
        String ToDisplayString();


        Dictionary<DateTime, decimal> RemainingPrincipalSchedule { get; set; }
        Dictionary<DateTime, decimal> UserDefinedCallSchedule { get; set;}
        Dictionary<DateTime, decimal> ModelCallSchedule { get; set; }
        Dictionary<DateTime, decimal> MinimumCallSchedule { get; set; }
        Dictionary<DateTime, decimal> InterestPaymentSchedule { get; set; }
        Dictionary<DateTime, decimal> AdditionalInterestExpenseSchedule { get; set; }
        Dictionary<DateTime, decimal> AmortizationSchedule { get; set; }
        Dictionary<DateTime, decimal> CallCostSchedule { get; set; }
        Dictionary<DateTime, decimal> MakeWholePDSchedule { get; set; }
        /// <summary>
        /// Adds a second level under each date: an int-keyed rate table here and, in
        /// CallOscillationCounter, a decimal-keyed int count.
        /// </summary>
        Dictionary<DateTime, Dictionary<int, decimal>> MakeWholeRateSchedule { get; set; }
        Dictionary<DateTime, Dictionary<decimal, int>> CallOscillationCounter { get; set; }
    }
}
