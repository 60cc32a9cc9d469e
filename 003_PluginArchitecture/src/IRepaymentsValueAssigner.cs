/*
 * Has the same shape as the value adjuster: constraint arguments go to Initialize, then Execute
 * goes from a debt list to a debt list.
 */
using System.Collections.Generic;

namespace PluginArchitecture
{
    public interface IRepaymentsValueAssigner : IRepaymentsPlugin
    {
        void Initialize(List<IConstraintInfo> args);
        List<IDebtObject> Execute(List<IDebtObject> objs);
    }
}
