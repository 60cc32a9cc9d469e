/*
 * Moves over time positions: SetToFirst, SetToLast, Next and Previous each return an int position.
 */
using System.Collections.Generic;

namespace PluginArchitecture
{
    public interface IRepaymentsTimeIterator : IRepaymentsPlugin
    {
        void Initialize(List<IConstraintInfo> args);
        int SetToFirst();
        int SetToLast();
        int Next();
        int Previous();
    }
}
