using System;
using System.Collections.Generic;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Entity shown by <see cref="TemporaryFileView"/>.
    /// </summary>
    public class TemporaryFile
    {
        public string Name { get; set; }
        public long? Size { get; set; }
    }
}
