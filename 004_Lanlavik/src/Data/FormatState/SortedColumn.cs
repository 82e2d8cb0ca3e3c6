namespace Lanlavik.Data.FormatState
{
    /// <summary>
    /// A sorted column in the grid settings: its name, direction and rank among the sorted ones.
    /// </summary>
    public class SortedColumn
    {
        /// <summary>Gets or sets the name of the column.</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the direction.</summary>
        public SortDirection Direction { get; set; }

        /// <summary>Gets or sets the rank among the sorted columns.</summary>
        public int SortOrder { get; set; }
    }
}
