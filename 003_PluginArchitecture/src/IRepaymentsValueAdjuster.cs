/*
 * Initialize with constraint arguments, then Execute takes a debt list and returns a list.
 */
using System.Collections.Generic;

namespace PluginArchitecture
{
    public interface IRepaymentsValueAdjuster : IRepaymentsPlugin 
    {
        void Initialize(List<IConstraintInfo> args);
        List<IDebtObject> Execute(List<IDebtObject> objs);
    }
}
