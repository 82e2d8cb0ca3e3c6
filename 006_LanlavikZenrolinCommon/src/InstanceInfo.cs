using System;
using System.Collections.Generic;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Entity shown by <see cref="InstanceInfoView"/>.
    /// </summary>
    public class InstanceInfo
    {
        public bool? IsInUse { get; set; }
        public string Instance { get; set; }
    }
}
