using System;

namespace PluginArchitecture
{
    public interface IEditableObject: IPluginArg
    {
        // this interface promises to implementing entities that they will have all of these properties and methods
        event DeleteEventHandler DeleteEvent;
        event ChangedEventHandler ChangedEvent;
        /// <summary>
        /// Changed, New and Delete together decide what a save must do: insert, update or remove
        /// the record.
        /// </summary>
        Boolean Changed {get;set;} // if this object has been changed since we last saved it to the database, this will be TRUE
        Boolean New { get;}  // if this object doesn't have a record in the database yet, this will be TRUE
        Boolean Delete {get; set; }  // if this object has had a Delete() call that needs to be processed in the database, this will be TRUE
        String UpdateUserId { get; set; }
        DateTime UpdateDttm { get; set; }
        String GetUniqueIDString { get; }
        /// <summary>
        /// CopyAsNew is distinct from Copy, so callers choose whether the copy keeps the original's
        /// database identity.
        /// </summary>
        IEditableObject Copy();
        IEditableObject CopyAsNew();
        /// <summary>
        /// Marks the end of loading, so later edits count as changes.
        /// </summary>
        void SetInitialized();
        Boolean Valid { get; }
    }
}
