using System;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Source du Tiers 
    /// </summary>
    public class ThirdSource
    {
        /// <summary>
        /// Identifiant du repository de Tiers
        /// </summary>
        [Key]
        public ThirdSourceKey Key { get; set; }
        /// <summary>
        /// Nom du repository de Tiers
        /// </summary>
        public String Name { get; set; }
    }
}
