/*
 * Describes one saved or unsaved constraint set: its ID, name, description and five include
 * switches, each kept as a ConstraintSetType entry in a single dictionary. It fits the
 * EditableObject base by marking Changed on every property write and by supplying an ID string,
 * two kinds of copy and a validity test. A positive ID counts as saved and zero or less as new;
 * the New setting, the ID string and CopyAsNew all follow that split.
 */
using System;
using System.Collections.Generic;

namespace DynamicRepaymentsObjectModel
{
    using PluginArchitecture;
    
    [Serializable]
    public class ConstraintSetInfo : EditableObject, IConstraintSetInfo, IEditableObject, IPluginArg
    {
        private int _ConstraintSetID;
        private string _ConstraintSetName;
        private string _ConstraintSetDescription;

        /// <summary>
        /// The Include getters read this dictionary with the indexer, so each of the five keys must
        /// be present. Removing one through ConstraintSetsIncluded makes the matching getter throw
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<ConstraintSetType, bool> _ConstraintSetsIncluded;

        /// <summary>
        /// Cached NEW: ID for an unsaved set; null until GetUniqueIDString first needs it.
        /// </summary>
        private string _NewIDString;
     
        public ConstraintSetInfo(int ConstraintSetID, string name, string description)
        {
            _ConstraintSetID = ConstraintSetID;
            _ConstraintSetName = name;
            _ConstraintSetDescription = description;

            _ConstraintSetsIncluded = new Dictionary<ConstraintSetType, bool>(); 
           
            // Writing all five switches through their setters puts every key in the dictionary
            // before any getter can read it. These writes also mark Changed, and SetInitialized
            // runs only after all of them.
            this.IncludeAdjustments = false;
            this.IncludeAssignments = false;
            this.IncludeCallFilters = false;
            this.IncludeExceptions = false;
            this.IncludeUpperLimits = false;

            this.SetInitialized();
        }

        public ConstraintSetInfo(string name, string description)
        {
            // The ID is stored in the field rather than through ConstraintSetID, so this
            // constructor does not touch New; the object starts on the unsaved ID path.
            _ConstraintSetID = 0;
            _ConstraintSetName = name;
            _ConstraintSetDescription = description;

            _ConstraintSetsIncluded = new Dictionary<ConstraintSetType, bool>();

            this.IncludeAdjustments = false;
            this.IncludeAssignments = false;
            this.IncludeCallFilters = false;
            this.IncludeExceptions = false;
            this.IncludeUpperLimits = false;

            this.SetInitialized();
        }

        #region IConstraintSetInfo Members

        public int ConstraintSetID
        {
            get
            {
                return _ConstraintSetID;
            }
            // Any write marks Changed. For example, 42 marks the set as saved (New false), while 0
            // or -1 mark it new again.
            set
            {
                _ConstraintSetID = value;
                base.Changed = true;

                if (_ConstraintSetID > 0)
                {
                    this.New = false;
                }
                else
                {
                    base.New = true;
                }
            }
        }

        public string ConstraintSetName
        {
            get
            {
                return _ConstraintSetName;
            }
            set
            {
                _ConstraintSetName = value;
                base.Changed = true;
            }
        }

        public string ConstraintSetDescription
        {
            get
            {
                return _ConstraintSetDescription;
            }
            set
            {
                _ConstraintSetDescription = value;
                base.Changed = true;
            }
        }

        public bool IncludeUpperLimits
        {
            get
            {
                return _ConstraintSetsIncluded[ConstraintSetType.Limit_Processing];
            }
            set
            {
                _ConstraintSetsIncluded[ConstraintSetType.Limit_Processing] = value;
                base.Changed = true;
            }
        }

        public bool IncludeAdjustments
        {
            get
            {
                return _ConstraintSetsIncluded[ConstraintSetType.Adjustments];
            }
            set
            {
                _ConstraintSetsIncluded[ConstraintSetType.Adjustments] = value;
                base.Changed = true;
            }
        }

        public bool IncludeAssignments
        {
            get
            {
                return _ConstraintSetsIncluded[ConstraintSetType.Assignments];
            }
            set
            {
                _ConstraintSetsIncluded[ConstraintSetType.Assignments] = value;
                base.Changed = true;
            }
        }

        public bool IncludeCallFilters
        {
            get
            {
                return _ConstraintSetsIncluded[ConstraintSetType.Call_Filtering];
            }
            set
            {
                _ConstraintSetsIncluded[ConstraintSetType.Call_Filtering] = value;
                base.Changed = true;
            }
        }

        public bool IncludeExceptions
        {
            get
            {
                return _ConstraintSetsIncluded[ConstraintSetType.Exceptions];
            }
            set
            {
                _ConstraintSetsIncluded[ConstraintSetType.Exceptions] = value;
                base.Changed = true;
            }
        }

        public Dictionary<ConstraintSetType, bool> ConstraintSetsIncluded
        {
            get
            {
                return _ConstraintSetsIncluded;
            }
        }

        #endregion

        #region EditableObject Members

        /// <summary>
        /// Gets an ID string used to index the editable object
        /// </summary>
        /// <value></value>
        public override string GetUniqueIDString
        {
            get
            {
                string idString = "";
                // For example, ID 42 yields "42", while ID 0 yields "NEW:" followed by 32 hex
                // digits, the Guid in N form without hyphens. If the ID later turns positive, the
                // cached string is kept but not returned; it comes back if the ID returns to zero
                // or less.
                if (_ConstraintSetID > 0)
                {
                    idString = string.Format("{0}", _ConstraintSetID);
                }
                else
                {
                    // Unsaved sets get an ID made once per object, so repeated reads give the
                    // same string and separate objects do not clash.
                    if (_NewIDString == null)
                    {
                        _NewIDString = string.Format("NEW:{0}", Guid.NewGuid().ToString("N"));
                    }
                    idString = _NewIDString;
                }
                return idString;
            }
        }

        /// <summary>
        /// Returns a copy of this object
        /// </summary>
        /// <returns></returns>
        public override IEditableObject Copy()
        {
            // The copy goes through the ID constructor, so it keeps the ID and starts with every
            // switch off before they are copied over. _NewIDString is not carried across, so a
            // copy of an unsaved set gets its own NEW: ID.
            ConstraintSetInfo editInfo = new ConstraintSetInfo(_ConstraintSetID, _ConstraintSetName, _ConstraintSetDescription);

            editInfo.IncludeAdjustments = this.IncludeAdjustments;
            editInfo.IncludeAssignments = this.IncludeAssignments;
            editInfo.IncludeCallFilters = this.IncludeCallFilters;
            editInfo.IncludeExceptions = this.IncludeExceptions;
            editInfo.IncludeUpperLimits = this.IncludeUpperLimits;

            editInfo.SetInitialized();

            return editInfo;
        }

        /// <summary>
        /// Returns a copy of this object without an ID for use in saving
        /// </summary>
        /// <returns></returns>
        public override IEditableObject CopyAsNew()
        {
            // Passing 0 puts the copy on the unsaved ID path with its own NEW: string, whatever
            // this object's ID is; name, description and switches match this object.
            ConstraintSetInfo editInfo = new ConstraintSetInfo(0,_ConstraintSetName, _ConstraintSetDescription);

            editInfo.IncludeAdjustments = this.IncludeAdjustments;
            editInfo.IncludeAssignments = this.IncludeAssignments;
            editInfo.IncludeCallFilters = this.IncludeCallFilters;
            editInfo.IncludeExceptions = this.IncludeExceptions;
            editInfo.IncludeUpperLimits = this.IncludeUpperLimits;

            editInfo.SetInitialized();

            return editInfo;
        }

        public override bool Valid
        {
            get
            {
                // Only name and description are checked, and both must be non-null and non-empty.
                // A set with ID 0 and every switch off is still valid, and a name of spaces
                // passes.
                bool valid = false;
                if (!(String.IsNullOrEmpty(_ConstraintSetName)) &&
                    !(String.IsNullOrEmpty(_ConstraintSetDescription))
                    )
                {
                    valid = true;
                }

                return valid;
            }
        }
        #endregion
    }
}
