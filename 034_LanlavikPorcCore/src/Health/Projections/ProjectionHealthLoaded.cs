/*
 * Bundles projected treatments with breeders keyed by Guid; the constructor starts both
 * collections empty.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Health.Lists;

namespace Lanlavik.Porc.Core.Health.Projections
{
    public class ProjectionHealthLoaded
    {
        public List<ProjectionHealthTreatment> Treatments { get; set; }

        /// <summary>
        /// Dictionary keys are unique, so Add with a Guid already present throws ArgumentException.
        /// </summary>
        public Dictionary<Guid, HealthProtocolBreeder> Breeders { get; set; }

        public ProjectionHealthLoaded()
        {
            Treatments = new List<ProjectionHealthTreatment>();
            Breeders = new Dictionary<Guid, HealthProtocolBreeder>();
        }
    }
}
