using Lanlavik.Data;

namespace Lanlavik.Windows.Lookups
{
    /// <summary>
    /// Entity of a lookup of plain values: one value, which is also its key.
    /// </summary>
    public class ValueEntity<TValue>
    {
        public ValueEntity()
        {
        }

        public ValueEntity(TValue value)
        {
            Value = value;
        }

        [Key]
        public TValue Value { get; set; }
    }
}
