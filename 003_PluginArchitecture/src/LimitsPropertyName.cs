/*
 * Limit property names; None is 0, so an unset value reads as None.
 */
using System;

namespace PluginArchitecture
{
    [Serializable]
    public enum LimitsPropertyName
    {
        None,
        TotalAmortization,
        TotalCallAmount,
        TotalCallExpense,
        TotalCallCost,
        OutstandingPrincipal,
        TotalInterestAmount
    }
}
