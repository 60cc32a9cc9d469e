/*
 * Initialize takes constraint arguments; Execute maps a debt list to a new list for an evaluation
 * year.
 */
using System.Collections.Generic;

namespace PluginArchitecture
{
    public interface IRepaymentsCallFilter : IRepaymentsPlugin
    {
        void Initialize(List<IConstraintInfo> args);
        List<IDebtObject> Execute(List<IDebtObject> objs, int EvaluationYear);
    }
}
