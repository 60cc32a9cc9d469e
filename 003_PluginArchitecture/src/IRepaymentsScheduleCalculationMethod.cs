/*
 * CalculateOn builds a whole date-to-amount schedule for a debt or an expense, while
 * CalculateOnePayment returns one period's amount between PreviousDate and PaymentDate, optionally
 * from a given Amount.
 */
using System;
using System.Collections.Generic;

namespace PluginArchitecture
{
    public interface IRepaymentsScheduleCalculationMethod : IRepaymentsPlugin
    {
        void Initialize(IRepaymentRuntimeContext context);
        Dictionary<DateTime, decimal> CalculateOn(IDebtObject obj);
        Dictionary<DateTime, decimal> CalculateOn(IExpenseObject obj);
        decimal CalculateOnePayment(IDebtObject obj, DateTime PaymentDate, DateTime PreviousDate);
        decimal CalculateOnePayment(IDebtObject obj, DateTime PaymentDate, DateTime PreviousDate, decimal Amount);
    }
}
