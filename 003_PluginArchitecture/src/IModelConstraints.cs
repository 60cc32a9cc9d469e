/*
 * The indexer returns the constraints of one ConstraintSetType, keyed by string so each key
 * appears once per set; seven Has flags report which kinds of constraint exist.
 */
using System;
using System.Collections.Generic;

namespace PluginArchitecture
{
    public interface IModelConstraints
    {
        Boolean HasLimitConstraints { get; }
        Boolean HasAdjustmentConstraints { get; }
        Boolean HasAssignmentConstraints { get; }
        Boolean HasCallFilteringConstraints { get; }
        Boolean HasCallRankingConstraints { get; }
        Boolean HasExceptionConstraints { get; }
        Boolean HasTimeframeConstraints { get; }
        Dictionary<string, IConstraintInfo> this[ConstraintSetType type] { get; set; }
    }
}
