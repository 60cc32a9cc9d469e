/*
 * Mirrors the property-access part of IDebtObject for expenses, keyed by ExpensePropertyName
 * instead, and adds only a PaymentSchedule of dated amounts; expenses share the same editing and
 * copy tracking through IEditableObject.
 */
using System;
using System.Collections.Generic;

namespace PluginArchitecture
{
    public interface IExpenseObject : IEditableObject
    {
        object GetPropertyValue(string PropertyName);
        object GetPropertyValue(ExpensePropertyName PropertyName);
        void SetPropertyValue(string PropertyName, object Value);
        void SetPropertyValue(ExpensePropertyName PropertyName, object Value);
        string GetPropertyType(string PropertyName);
        string GetPropertyType(ExpensePropertyName PropertyName);
        object this[string PropertyName] { get; set; }
        object this[ExpensePropertyName PropertyName] { get; set; }
        IEnumerable<ExpensePropertyName> Properties { get; }
        Dictionary<DateTime, decimal> PaymentSchedule { get; set; }
    }
}
