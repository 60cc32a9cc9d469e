/*
 * Initialize with constraints, then Execute maps a debt list to a new list.
 */
using System.Collections.Generic;

namespace PluginArchitecture
{
    public interface IRepaymentsFilter : IRepaymentsPlugin
    {
        void Initialize(List<IConstraintInfo> args);
        List<IDebtObject> Execute(List<IDebtObject> objs);
    }
}
