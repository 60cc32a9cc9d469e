/*
 * Holds one series record (ID, study ID and name) as an EditableObject. Each property setter marks
 * the object Changed, and setting ID also sets the New flag from the ID's value. Copy keeps the ID
 * and CopyAsNew resets it to 0. GetUniqueIDString returns the database ID, or a temporary key for
 * a series that has not been saved.
 */
using System;

namespace DynamicRepaymentsObjectModel
{
    [Serializable]
    public class SeriesInfo : PluginArchitecture.EditableObject, PluginArchitecture.ISeriesInfo
    {
        private int _ID;
        private string _SeriesName;
        private int _StudyID;

        /// <summary>
        /// Leaves _ID at its default of 0 and the study at 0, which describes a series not yet
        /// saved.
        /// </summary>
        public SeriesInfo(string SName)
        {
            _StudyID = 0;
            _SeriesName = SName;
            this.SetInitialized();
        }

        public SeriesInfo(int SID,int StID,string SName)
        {
            _ID = SID;
            _StudyID = StID;
            _SeriesName = SName;
            this.SetInitialized();
        }

        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                _ID = value;
                this.Changed = true;
                // An ID above zero marks a stored series; 0 or a negative value marks it New
                // again.
                if (_ID > 0)
                {
                    this.New = false;
                }
                else
                {
                    this.New = true;
                }
            }
        }

        public int StudyID
        {
            get
            {
                return _StudyID;
            }
            set
            {
                _StudyID = value;
                this.Changed = true;
            }
        }

        public string SeriesName
        {
            get
            {
                return _SeriesName;
            }
            set
            {
                _SeriesName = value;
                this.Changed = true;
            }
        }
        
        #region EditableObject Overrides

        public override string GetUniqueIDString
        {
            get
            {
                string UID = "";
                // For ID 42 this yields "42". For an unsaved series it yields "NEW:" plus the
                // current tick count, which can differ between calls, so the key is not stable for
                // the same unsaved object.
                if(_ID > 0)
                {
                    UID = string.Format("{0}", _ID);
                }
                else
                {
                    UID = string.Format("NEW:{0}", DateTime.Now.Ticks);
                }
                return UID;
            }
        }


        public override PluginArchitecture.IEditableObject Copy()
        {
            SeriesInfo Dest = new SeriesInfo(_ID,_StudyID,_SeriesName);
            return Dest;
        }

        public override PluginArchitecture.IEditableObject CopyAsNew()
        {
            SeriesInfo Dest = new SeriesInfo(0, _StudyID, _SeriesName);
            return Dest;
        }

        /// <summary>
        /// Only the name is checked; ID and StudyID may both be 0.
        /// </summary>
        public override bool Valid
        {
            get
            {
                bool Ret = false;
                if (!string.IsNullOrEmpty(_SeriesName))
                {
                    Ret = true;
                }

                return Ret;
            }
        }
        #endregion
    }
}
