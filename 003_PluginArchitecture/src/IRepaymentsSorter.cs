/*
 * A sorter plugin: Initialize with constraints, then Execute returns a debt list for an evaluation
 * year.
 */
using System.Collections.Generic;

namespace PluginArchitecture
{
    public interface IRepaymentsSorter : IRepaymentsPlugin
    {
       void Initialize(List<IConstraintInfo> Args);
       List<IDebtObject> Execute(List<IDebtObject> objs, int EvaluationYear);
    }
}
