using System;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Entity shown by <see cref="DescriptionEntityView"/>: an entry of a base's backup history.
    /// </summary>
    public class DescriptionEntity
    {
        public Guid? Id { get; set; }
        public DateTime? GeneratedDate { get; set; }
        public string UserName { get; set; }
        public int IdDomain { get; set; }
        public string BaseLabel { get; set; }
        public string FileName { get; set; }
    }
}
