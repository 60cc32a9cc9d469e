/*
 * Initialize with constraints and PreProcess the runtime context; RuntimeCheck returns a decimal
 * for an attempted call on a bond and date.
 */
using System;
using System.Collections.Generic;

namespace PluginArchitecture
{
    public interface IRepaymentsLimitAlgorithm : IRepaymentsPlugin
    {
        void Initialize(List<IConstraintInfo> args);
        IRepaymentRuntimeContext PreProcess(IRepaymentRuntimeContext context);
        decimal RuntimeCheck(IRepaymentRuntimeContext Context,DateTime CallDate,decimal AttemptedCallAmount,IDebtObject BondAttempted);
    }
}
