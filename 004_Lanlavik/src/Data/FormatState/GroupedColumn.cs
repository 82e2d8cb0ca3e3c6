namespace Lanlavik.Data.FormatState
{
    /// <summary>
    /// A grouped column in the grid settings: its name, rank and long header.
    /// </summary>
    public class GroupedColumn
    {
        /// <summary>Gets or sets the name of the column.</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the rank among the grouped columns.</summary>
        public int Order { get; set; }

        /// <summary>Gets or sets the long header of the column.</summary>
        public object LongHeader { get; set; }
    }
}
