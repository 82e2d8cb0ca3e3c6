using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
    /// <summary>
    /// Class defining a TattooingParameter 
    /// </summary>
    public class TattooingParameter
    {
        /// <summary>
        /// Gets or sets the context.
        /// </summary>
        public IObjectProvider Context { get; set; }

        /// <summary>
        /// Gets or sets the save handler.
        /// </summary>
        public Func<TattooingFarrowing, BusinessResult> SaveHandler { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is female tattooings.
        /// </summary>
        public bool IsFemaleTattooings { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is new litter.
        /// </summary>
        public bool NewLitter { get; set; }

        /// <summary>
        /// Gets or sets the tattooing farrowing.
        /// </summary>
        public TattooingFarrowing TattooingFarrowing { get; set; }
    }
}
