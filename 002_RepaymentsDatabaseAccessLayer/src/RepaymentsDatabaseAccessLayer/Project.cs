/*
 * Describes a project with generic and specific names, report names and descriptions, plus a
 * lifetime given either as a maximum life in years or as an end date. The two modes exclude each
 * other: each constructor sets one and marks the other unset, and setting either property resets
 * the other. The unset markers are -1 for MaxLifeYears and DateTime.MinValue for the end date.
 * Copy and CopyAsNew read those markers to choose a constructor, then restore the remaining text
 * fields and StudyID through the setters. Valid needs all six text fields and one usable lifetime.
 */
using System;
using PluginArchitecture;

namespace RepaymentsDatabaseAccessLayer
{
    /// <summary>
    /// Repayments Project Data Transfer Class
    /// 
    /// </summary>
    [Serializable]
    public class Project : EditableObject, IProject
    {
        #region Member Vars and Constructors

        /// <summary>
        /// Starts at 0 in both constructors and changes only through StudyID.
        /// </summary>
        private int _ProjectID;
        private int _StudyID;
        private string _GenericProjectDescription;
        private string _SpecificProjectDescription;
        private string _GenericProjectName;
        private string _SpecificProjectName;
        private string _GenericProjectReportName;
        private string _SpecificProjectReportName;
        private DateTime _ProjectEndDate;
        private int _MaxLifeYears;

        /// <summary>
        /// Used for Populating MAX LIFE Projects
        /// </summary>
        public Project(int id, string GenName, 
            string SpecName, int maxLife)
        {
            // The generic name is reused as generic report name and description, and the specific
            // name as specific report name; the specific description is left null, so Valid fails
            // until SpecificProjectDescription is set.
            _ProjectID = id;
            _StudyID = 0;
            _GenericProjectName = GenName;
            _GenericProjectReportName = GenName;
            _GenericProjectDescription = GenName;
            _SpecificProjectName = SpecName;
            _SpecificProjectReportName = SpecName;
            _ProjectEndDate = DateTime.MinValue;
            _MaxLifeYears = maxLife;
            SetInitialized();
        }

        /// <summary>
        /// Used for Populating END DATE Projects
        /// </summary>
        public Project(int id, string GenName, string SpecName, DateTime endDate)
        {
            _ProjectID = id;
            _StudyID = 0;
            _GenericProjectName = GenName;
            _GenericProjectReportName = GenName;
            _GenericProjectDescription = GenName;
            _SpecificProjectName = SpecName;
            _SpecificProjectReportName = SpecName;
            _ProjectEndDate = endDate;
            // -1 marks end-date mode; Copy and CopyAsNew test for exactly this value.
            _MaxLifeYears = -1;
            SetInitialized();
        }

        public int ProjectID
        {
            get { return _ProjectID; }
            set {
                _ProjectID = value; Changed = true;
            }
        }

        public int StudyID
        {
            get { return _StudyID; }
            set
            {
                _StudyID = value;
                Changed = true;
            }
        }

        public string GenericProjectDescription
        {
            get { return _GenericProjectDescription; }
            set {
                _GenericProjectDescription = value; Changed = true; }
        }

        public string SpecificProjectDescription
        {
            get { return _SpecificProjectDescription; }
            set
            {
                _SpecificProjectDescription = value; Changed = true;
            }
        }

        public string GenericProjectName
        {
            get { return _GenericProjectName; }
            set { _GenericProjectName = value; Changed = true; }
        }

        public string SpecificProjectName
        {
            get { return _SpecificProjectName; }
            set { _SpecificProjectName = value; Changed = true; }
        }

        public string GenericProjectReportName
        {
            get { return _GenericProjectReportName; }
            set
            {
                _GenericProjectReportName = value; Changed = true;
            }
        }

        public string SpecificProjectReportName
        {
            get { return _SpecificProjectReportName; }
            set
            {
                _SpecificProjectReportName = value; Changed = true;
            }
        }

        public DateTime ProjectEndDate
        {
            get { return _ProjectEndDate; }
            set
            {
                _ProjectEndDate = value;
                // Setting any end date, even MinValue, switches to end-date mode by putting
                // MaxLifeYears at -1; with MinValue, both modes are then unset and Valid fails.
                _MaxLifeYears = -1;
                Changed = true;
            }
        }

        public int MaxLifeYears
        {
            get { return _MaxLifeYears; }
            set
            {
                _MaxLifeYears = value;
                // Switching to max-life mode clears the end date, so Copy no longer takes the
                // end-date branch.
                _ProjectEndDate = DateTime.MinValue;
                Changed = true;
            }
        }

        #endregion

        #region Public Methods used by UI, and Utility

        public override string GetUniqueIDString
        {
            get
            {
                string UId = "";
                // A positive ID gives its digits; otherwise the result is "NEW:" plus the current
                // tick count, which changes between calls.
                if (_ProjectID > 0)
                {
                    UId = string.Format("{0}", _ProjectID);
                }
                else
                {
                    UId = string.Format("NEW:{0}", DateTime.Now.Ticks);
                }
                return UId;
            }
        }


        /// <summary>
        /// Used when you need a copy of this object
        /// </summary>
        /// <returns>Copy of Current Class Instance</returns>
        public override IEditableObject Copy()
        {
            Project newObj = null;
            // Takes the end-date branch only when the date is past MinValue and MaxLifeYears is
            // exactly -1; e.g. an end date of 2030-09-30 with -1 keeps the date, while
            // MaxLifeYears 50 or a MinValue date goes to the max-life constructor, which carries a
            // -1 through unchanged.
            if ((_ProjectEndDate > DateTime.MinValue) &&
                (_MaxLifeYears == -1))
            {
                newObj = new Project(
                    _ProjectID, _GenericProjectName, _SpecificProjectName,
                    _ProjectEndDate);
            }
            else
            {
                newObj = new Project(
                    _ProjectID, _GenericProjectName, _SpecificProjectName,
                    _MaxLifeYears);
            }

            if (newObj != null)
            {
                // The constructors rebuild report names and descriptions from the names, so the
                // stored values are written back here; being setters, these raise Changed on the
                // copy.
                newObj.GenericProjectReportName = _GenericProjectReportName;
                newObj.GenericProjectDescription = _GenericProjectDescription;
                newObj.SpecificProjectReportName = _SpecificProjectReportName;
                newObj.SpecificProjectDescription = _SpecificProjectDescription;
                newObj.StudyID = _StudyID;
            }
            return newObj;
        }

        /// <summary>
        /// Creates a NEW Instance of Project
        /// </summary>
        /// <returns>Copy of Current Class Instance</returns>
        public override IEditableObject CopyAsNew()
        {
            Project newObj = null;
            if ((_ProjectEndDate > DateTime.MinValue) &&
                (_MaxLifeYears == -1))
            {
                // An ID of 0 makes the copy report a "NEW:" unique ID; StudyID is still copied
                // below.
                newObj = new Project(
                    0, _GenericProjectName, _SpecificProjectName,
                    _ProjectEndDate);
            }
            else
            {
                newObj = new Project(
                    0, _GenericProjectName, _SpecificProjectName,
                    _MaxLifeYears);
            }

            if (newObj != null)
            {
                newObj.GenericProjectReportName = _GenericProjectReportName;
                newObj.GenericProjectDescription = _GenericProjectDescription;
                newObj.SpecificProjectReportName = _SpecificProjectReportName;
                newObj.SpecificProjectDescription = _SpecificProjectDescription;
                newObj.StudyID = _StudyID;
            }

            return newObj;
        }

        public override bool Valid
        {
            get
            {
                bool ret = false;
                // All six strings must be non-null and non-empty, and either MaxLifeYears is above
                // 0 or the end date is past MinValue; e.g. MaxLifeYears 40 passes, while -1 with a
                // MinValue date fails.
                if ((!string.IsNullOrEmpty(_GenericProjectDescription)) &&
                    (!string.IsNullOrEmpty(_GenericProjectName)) &&
                    (!string.IsNullOrEmpty(_GenericProjectReportName)) &&
                (!string.IsNullOrEmpty(_SpecificProjectDescription)) &&
                (!string.IsNullOrEmpty(_SpecificProjectName)) &&
                (!string.IsNullOrEmpty(_SpecificProjectReportName)) &&
                ((_MaxLifeYears > 0) || (_ProjectEndDate > DateTime.MinValue)))
                {
                    ret = true;
                }           
                return ret;
            }
        }

        #endregion
    }
}
