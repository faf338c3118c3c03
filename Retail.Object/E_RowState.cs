namespace Retail.Object
{
    /// <summary>
    /// State of an entity row against the database. The code names each state under more than
    /// one word (Added/Add/Insert/Inserted/New, Modified/Modify/Update/Edited, Deleted/Delete, None/Default/OriginalState, Unchanged/Original/Read); each group is
    /// one state, so the data layer saves them alike.
    /// </summary>
    public enum E_RowState
    {
        /// <summary>No row stands behind the object.</summary>
        None = 0,
        Default = None,
        OriginalState = None,
        Unchanged = 1,
        Original = Unchanged,
        Read = Unchanged,
        Added = 2,
        Add = Added,
        Insert = Added,
        Inserted = Added,
        New = Added,
        Modified = 3,
        Update = Modified,
        Modify = Modified,
        Edited = Modified,
        Deleted = 4,
        Delete = Deleted,
    }

    /// <summary>
    /// Base of the entity classes: the properties of an entity are the columns of its table, and
    /// RowState tells the data layer what to do with the row when saved.
    /// </summary>
    public abstract class EntityBase
    {
        public E_RowState RowState { get; set; }
    }
}
