using System;
using System.Collections.Generic;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Entity shown by <see cref="ComplementInfoView"/>.
    /// </summary>
    public class ComplementInfo
    {
        public string Label { get; set; }
        public string Value { get; set; }
    }
}
