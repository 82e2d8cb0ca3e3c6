namespace Lanlavik.Data
{
    /// <summary>
    /// Edit state of an updatable object, from the least to the most advanced (a row shows the highest of its
    /// cells).
    /// </summary>
    public enum EditState
    {
        /// <summary>No edit.</summary>
        None = 0,

        /// <summary>An edit runs, nothing changed yet.</summary>
        Edition = 1,

        /// <summary>The edit changed values.</summary>
        Modified = 2,

        /// <summary>The edit changed values, part of which are not valid yet.</summary>
        PartiallyValid = 3,

        /// <summary>The object is a new one being added.</summary>
        New = 4,

        /// <summary>Same as <see cref="None"/>.</summary>
        Unchanged = None,

        /// <summary>Same as <see cref="Edition"/>.</summary>
        Edit = Edition,

        /// <summary>Same as <see cref="New"/>.</summary>
        Adding = New,
    }
}
