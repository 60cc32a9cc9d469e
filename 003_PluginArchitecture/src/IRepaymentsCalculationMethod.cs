/*
 * After Initialize, computes one decimal from a debt, a date and an amount.
 */
using System;

namespace PluginArchitecture
{
    public interface IRepaymentsCalculationMethod : IRepaymentsPlugin
    {
        void Initialize(IRepaymentRuntimeContext context);
        decimal CalculateOn(IDebtObject obj, DateTime Date, decimal Amount);
    }
}
