using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments
{
    /// <summary>
    /// Définit un traitement sanitaire de reproductrice
    /// </summary>
    [DataContract(Name = "BreederHealthTreatment", Namespace = HealthConstants.NAMESPACE_ENTITIES)]
    public class BreederHealthTreatment : HealthTreatment
    {
        /// <summary>
        /// Nature
        /// </summary>
        [DataMember(Name = "Nature", Order = 101)]
        public TreatmentNature Nature { get; set; }

        /// <summary>
        /// Sexe si nature = cochon
        /// </summary>
        [DataMember(Name = "Sex", Order = 102)]
        public Sex? Sex { get; set; }
    }
}
