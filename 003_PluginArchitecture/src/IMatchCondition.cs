/*
 * A condition that tests one debt and answers true or false.
 */
using System;

namespace PluginArchitecture
{
    public interface IMatchCondition : IEditableObject
    {
        Boolean CompareWith(IDebtObject obj);
    }
}
