/*
 * Holds a model's constraints grouped by constraint set type, each group being a name-keyed
 * dictionary of constraint info objects. Callers fill and read groups through the indexer, which
 * hands out the stored inner dictionary itself. The Has properties report whether a given group
 * exists and holds at least one entry. No group exists until one is assigned through the indexer,
 * so a new instance answers false to every Has property and null from the indexer.
 */
using System;
using System.Collections.Generic;
using PluginArchitecture;
using System.Xml.Serialization;

namespace DynamicRepaymentsObjectModel
{
    [Serializable]
    public class ModelConstraints : IModelConstraints
    {
        /// <summary>
        /// Outer key is the constraint set type; inner key is a constraint name, compared with
        /// Dictionary's default case-sensitive string comparison.
        /// </summary>
        private Dictionary<ConstraintSetType, Dictionary<String, IConstraintInfo>> _Constraints;

        /// <summary>
        /// Default ModelConstraints constructor
        /// </summary>
        public ModelConstraints()
        {
            // Starts with no groups at all rather than one empty group per type, which is why
            // every getter below tests ContainsKey before reading a group.
            this._Constraints = new Dictionary<ConstraintSetType, Dictionary<String, IConstraintInfo>>();
        }

        public Boolean HasLimitConstraints
        {
            get
            {
                // A group that was assigned but holds no entries counts as absent: an empty
                // Limit_Processing dictionary gives false, and one with a single entry gives true.
                if (this._Constraints.ContainsKey(ConstraintSetType.Limit_Processing))
                {
                    return (this._Constraints[ConstraintSetType.Limit_Processing].Count > 0);
                }
                return false;
            }
        }

        public Boolean HasAdjustmentConstraints
        {
            get
            {
                if (this._Constraints.ContainsKey(ConstraintSetType.Adjustments))
                {
                    return (this._Constraints[ConstraintSetType.Adjustments].Count > 0);
                }
                return false;
            }
        }

        public Boolean HasAssignmentConstraints
        {
            get
            {
                if (this._Constraints.ContainsKey(ConstraintSetType.Assignments))
                {
                    return (this._Constraints[ConstraintSetType.Assignments].Count > 0);
                }
                return false;
            }
        }

        public Boolean HasCallFilteringConstraints
        {
            get
            {
                if (this._Constraints.ContainsKey(ConstraintSetType.Call_Filtering))
                {
                    return (this._Constraints[ConstraintSetType.Call_Filtering].Count > 0);
                }
                return false;
            }
        }

        public Boolean HasCallRankingConstraints
        {
            get
            {
                // Two set types feed this one flag. A non-empty Call_Priority group returns true
                // at once; otherwise only Call_Ranking decides, so an empty Call_Priority group
                // with one Call_Ranking entry still gives true.
                if (this._Constraints.ContainsKey(ConstraintSetType.Call_Priority))
                {
                    if (this._Constraints[ConstraintSetType.Call_Priority].Count > 0)
                    {
                        return true;
                    }
                }
                if (this._Constraints.ContainsKey(ConstraintSetType.Call_Ranking))
                {
                    return (this._Constraints[ConstraintSetType.Call_Ranking].Count > 0);
                }
                return false;
            }
        }

        public Boolean HasExceptionConstraints
        {
            get
            {
                if (this._Constraints.ContainsKey(ConstraintSetType.Exceptions))
                {
                    return (this._Constraints[ConstraintSetType.Exceptions].Count > 0);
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

        public Dictionary<string, IConstraintInfo> this[ConstraintSetType type]
        {
            get
            {
                // A missing type yields null rather than an empty dictionary, so callers must test
                // the result before adding to it or enumerating it.
                Dictionary<String, IConstraintInfo> ret = null;

                if (this._Constraints.ContainsKey(type))
                {
                    // Returns the stored dictionary, not a copy, so entries added through the
                    // result change this model and its Has properties.
                    ret = this._Constraints[type];
                }

                return ret;
            }
            set
            {
                // Replaces any existing group for the type with the given dictionary reference, or
                // adds the group if none exists.
                this._Constraints[type] = value;
            }
        }
    }
}
