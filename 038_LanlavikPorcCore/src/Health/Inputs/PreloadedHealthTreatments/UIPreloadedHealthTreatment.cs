using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Health.Inputs.PreloadedHealthTreatments
{
    /// <summary>
    /// Objet de saisi des traitements pré-établis
    /// </summary>
    public class UIPreloadedHealthTreatment
    {
        /// <summary>
        /// Défini si on est dans le cas d'un traitement chez les reproducteurs ou non
        /// </summary>
        public bool IsBreederTreatment { get; set; }

        /// <summary>
        /// Défini si un ou plusieurs reproducteurs sont demandés ou non
        /// </summary>
        public bool IsBreederRequired { get; set; }

        /// <summary>
        /// Identifiant du reproducteur en cours de saisi
        /// </summary>
        public Guid? BreederId { get; set; }

        /// <summary>
        /// Défini si l'on est dans le cas d'un traitement collectif ou individuel
        /// </summary>
        public TreatmentKind Kind { get; set; }

        /// <summary>
        /// Date de faite du traitement
        /// </summary>
        public DateTime? TreatmentDate { get; set; }

        /// <summary>
        /// Identifiant du motif sanitaire sélectionné
        /// </summary>
        public Guid? HealthReasonId { get; set; }

        /// <summary>
        /// Identifiant de l'opérateur du traitement 
        /// </summary>
        public Guid? OperatorThirdId { get; set; }

        /// <summary>
        /// Identifiant du prescripteur du traitement
        /// </summary>
        public Guid? PrescriberThirdId { get; set; }

        /// <summary>
        /// Identifiant du protocole sanitaire sélectionné
        /// </summary>
        public Guid? ProtocolId { get; set; }

        /// <summary>
        /// Liste des traitements pré-établis
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<PreloadedHealthTreatment> PreloadedHealthTreatments { get; set; }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="UIPreloadedHealthTreatment" />.
        /// </summary>
        public UIPreloadedHealthTreatment()
        {
            // Only the list is initialized. All other fields start at their defaults: null ids and
            // date, false flags and the default TreatmentKind.
            PreloadedHealthTreatments = new List<PreloadedHealthTreatment>();
        }
    }
}
