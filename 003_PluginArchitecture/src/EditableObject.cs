using System;
using System.Linq;
namespace PluginArchitecture
{
    // Class that supports the IEditableObject interface
    [Serializable()]
    public abstract class EditableObject : IEditableObject, IPluginArg
    {
       // Local variables
        int _Position;
        /// <summary>
        /// Any new field needs a default in the constructor below, and SetInitialized and both copy
        /// methods must be checked for whether they should set it.
        /// </summary>
        bool _New;
        bool _Changed;
        bool _Delete;
        string _UpdateUserID;
        DateTime _UpdateDttm;
        // Unique identifier for using in dictionaries in intermediate objects.
        // Alternatively, if object contains non-posted children object, then the intermediate parent object can store
        // all posted children objects in a list, remove them from the non-posted child table,
        // and then re-enter the updated list into the non-posted child table, thus triggering change events
        public abstract string GetUniqueIDString { get; }
        /// <summary>
        /// Copy keeps the object's identity; CopyAsNew is for a duplicate that will be stored as a
        /// new record.
        /// </summary>
        public abstract IEditableObject Copy();
        public abstract IEditableObject CopyAsNew();
        public abstract bool Valid { get; }
        // Constructors
        public EditableObject()
        {
            _UpdateUserID = "";
            _UpdateDttm = DateTime.MinValue;
            _New = false;
            _Changed = false;
            _Delete = false;
            _Position = 0;
        }
        public bool New
        {
            get { return _New; }
            protected set { _New = value; }
        }
        public bool Changed
        {
            get { return _Changed; }
            set { _Changed = value;
                // The event fires only when the flag turns true; clearing Changed raises nothing,
                // so listeners never learn an object went back to unchanged.
                if (_Changed && ChangedEvent != null)
                    ChangedEvent(new EditableObjectEventArgs(this));
            }
        }
        public bool Delete
        {
            get {return _Delete;}
            set { _Delete = value;
                // As with Changed, only setting Delete to true raises DeleteEvent; un-deleting is
                // silent.
                if (_Delete && DeleteEvent != null)
                    DeleteEvent(new EditableObjectEventArgs(this));
            }
        }
        public string UpdateUserId
        {
            get { return _UpdateUserID; }
            set { _UpdateUserID = value; }
        }
        public DateTime UpdateDttm
        {
            get { return _UpdateDttm; }
            set { _UpdateDttm = value; }
        }
        public int Position
        {
            get { return _Position; }
            set { _Position = value; }
        }
        // Provide a method to call when the object has been initialized (by db code)
        public void SetInitialized()
        {
            _Delete = false;
            // An empty ID or one with the "NEW:" prefix marks a row not yet stored, so New follows
            // the ID rather than any earlier setting.
            if (String.IsNullOrEmpty(GetUniqueIDString) || GetUniqueIDString.StartsWith("NEW:"))
                _New = true;
            else
                _New = false;
            // Writes the fields directly, not the properties, so loading from the database raises
            // no Changed or Delete events.
            _Changed = false;
        }
        // IEditableObject events
        public event DeleteEventHandler DeleteEvent;
        public event ChangedEventHandler ChangedEvent;
    }
    // EventArgs class for our Delete and Change events
    public class EditableObjectEventArgs: EventArgs
    {
        private EditableObject _EventObject;
        public EditableObjectEventArgs(EditableObject obj)
        {
            this._EventObject = obj;
           
        }
        public EditableObject EventObject { get { return _EventObject; } }
    }
}
