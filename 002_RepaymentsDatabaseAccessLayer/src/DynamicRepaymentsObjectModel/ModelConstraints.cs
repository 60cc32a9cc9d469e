using System;
using System.Collections.Generic;
using PluginArchitecture;
using System.Xml.Serialization;

namespace DynamicRepaymentsObjectModel
{
    /// <summary>
    /// Holds constraints grouped by set type, and keyed by name inside each group.
    /// </summary>
    [Serializable]
    public class ModelConstraints : IModelConstraints
    {
        private Dictionary<ConstraintSetType, Dictionary<String, IConstraintInfo>> _Constraints;

        /// <summary>
        /// Default ModelConstraints constructor
        /// </summary>
        public ModelConstraints()
        {
            this._Constraints = new Dictionary<ConstraintSetType, Dictionary<String, IConstraintInfo>>();
        }

        /// <summary>
        /// A kind that was never set and a kind set to an empty dictionary both give false.
        /// </summary>
        public Boolean HasLimitConstraints
        {
            get
            {
                if (this._Constraints.ContainsKey(ConstraintSetType.Limit))
                {
                    return (this._Constraints[ConstraintSetType.Limit].Count > 0);
                }
                return false;
            }
        }

        public Boolean HasAdjustmentConstraints
        {
            get
            {
                if (this._Constraints.ContainsKey(ConstraintSetType.Adjustment))
                {
                    return (this._Constraints[ConstraintSetType.Adjustment].Count > 0);
                }
                return false;
            }
        }

        public Boolean HasAssignmentConstraints
        {
            get
            {
                if (this._Constraints.ContainsKey(ConstraintSetType.Assignment))
                {
                    return (this._Constraints[ConstraintSetType.Assignment].Count > 0);
                }
                return false;
            }
        }

        public Boolean HasCallFilteringConstraints
        {
            get
            {
                if (this._Constraints.ContainsKey(ConstraintSetType.CallFiltering))
                {
                    return (this._Constraints[ConstraintSetType.CallFiltering].Count > 0);
                }
                return false;
            }
        }

        /// <summary>
        /// True when either the prioritization set or the ranking set has entries, so both kinds
        /// count as ranking constraints.
        /// </summary>
        public Boolean HasCallRankingConstraints
        {
            get
            {
                if (this._Constraints.ContainsKey(ConstraintSetType.CallPrioritization))
                {
                    if (this._Constraints[ConstraintSetType.CallPrioritization].Count > 0)
                    {
                        return true;
                    }
                }
                if (this._Constraints.ContainsKey(ConstraintSetType.CallRanking))
                {
                    return (this._Constraints[ConstraintSetType.CallRanking].Count > 0);
                }
                return false;
            }
        }

        public Boolean HasExceptionConstraints
        {
            get
            {
                if (this._Constraints.ContainsKey(ConstraintSetType.Exception))
                {
                    return (this._Constraints[ConstraintSetType.Exception].Count > 0);
                }
                return false;
            }
        }

        public Boolean HasTimeframeConstraints
        {
            get
            {
                if (this._Constraints.ContainsKey(ConstraintSetType.Timeframe))
                {
                    return (this._Constraints[ConstraintSetType.Timeframe].Count > 0);
                }
                return false;
            }
        }

        /// <summary>
        /// Returns null rather than throwing for a type with no set, so callers must check before
        /// using the result.
        /// </summary>
        public Dictionary<string, IConstraintInfo> this[ConstraintSetType type]
        {
            get
            {
                Dictionary<String, IConstraintInfo> ret = null;

                if (this._Constraints.ContainsKey(type))
                {
                    ret = this._Constraints[type];
                }

                return ret;
            }
            set
            {
                // Replaces any existing set for the type. A null value is stored as given, and the
                // Has properties would then throw on it.
                this._Constraints[type] = value;
            }
        }
    }
}
